/*
 * Reads and writes bid and ask price history for notes in the common database's
 * Note_MTM_Price_History table. Each method gets its own accessor in a local variable and builds
 * its parameters as SqlParameter objects. DB_Insert_MTMPriceDetails works row by row. For each
 * input it calls DB_Check_NMPH_ID to see whether the note already has a price on that calendar
 * day, then runs an UPDATE of that day's row or an INSERT of a new one. Errors in every method are
 * wrapped in PelroRioServiceException.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.DataContract.UCP_NoteMTMPrice;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using System.Data.SqlClient;

namespace PelroRio.DB_Provider.UCP_NoteMTMPrice
{
    class DB_UCP_NoteMTMPrice
    {
        /// <summary>
        /// Returns the price rows of one note whose NMPH_Price_Date falls between From_Date and
        /// To_Date, both ends included. The dates are compared as sent, with no conversion to date,
        /// so any time part on the stored value or on the bounds affects the match.
        /// </summary>
        internal DataTable DB_GetMTMPriceDetails(MTM_Price_Input_Data MTM_Input)
        {
            IFINIQDBAccess provider = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder stringBuilder = null;

            IDbDataParameter[] parameterList = new IDbDataParameter[3];

            try
            {
                stringBuilder = new StringBuilder();
                stringBuilder.Append("select NMPH_ID, NMPH_Note_Master_Id ,NMPH_Price_Date,NMPH_Bid_Price,NMPH_Ask_Price,NMPH_Updated_At,NMPH_Updated_By");

                stringBuilder.Append(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MTM_Price_History WITH (NOLOCK)");

                stringBuilder.Append(" where NMPH_Note_Master_Id =@NoteMaster and NMPH_Price_Date between @fromdate and @todate ");

                parameterList[0] = new SqlParameter("@NoteMaster", MTM_Input.NMPH_Note_Master_Id);
                parameterList[1] = new SqlParameter("@fromdate", MTM_Input.From_Date);
                parameterList[2] = new SqlParameter("@todate", MTM_Input.To_Date);

                return provider.GetDataTable(stringBuilder.ToString(), parameterList);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                provider = null;
                stringBuilder = null;
            }
        }

        /// <summary>
        /// Changes bid and ask on the single row chosen by NMPH_ID. It sets NMPH_Updated_At to the
        /// server's GETDATE() and NMPH_Updated_By to the given user, and leaves the price date
        /// unchanged.
        /// </summary>
        internal bool DB_UpdateMTMPriceDetails(MTM_Price_Edit_Data MTM_Edit)
        {
            IFINIQDBAccess provider = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder stringBuilder = null;

            IDbDataParameter[] parameterList = new IDbDataParameter[4];

            try
            {
                stringBuilder = new StringBuilder();
                stringBuilder.Append("update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MTM_Price_History WITH (ROWLOCK)");

                stringBuilder.Append(" set  NMPH_Bid_Price = @Bid_price, NMPH_Ask_Price = @Ask_price,");

                stringBuilder.Append(" NMPH_Updated_At =GETDATE(), NMPH_Updated_By= @dealer ");

                stringBuilder.Append(" where nmph_id =@nmphid");
                parameterList[0] = new SqlParameter("@Bid_price", MTM_Edit.Bid_Price);
                parameterList[1] = new SqlParameter("@Ask_price", MTM_Edit.Ask_Price);
                parameterList[2] = new SqlParameter("@dealer", MTM_Edit.Updated_By);
                parameterList[3] = new SqlParameter("@nmphid", MTM_Edit.NMPH_ID);
                if (provider.ExecuteSQL(stringBuilder.ToString(), parameterList) == true)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                provider = null;
                stringBuilder = null;
            }
        }


        /// <summary>
        /// Sends each input row as its own command, choosing UPDATE or INSERT per row from the
        /// result of DB_Check_NMPH_ID.
        /// </summary>
        internal bool DB_Insert_MTMPriceDetails(MTM_Price_Insert_Data[] MTM_Insert)
        {
            IFINIQDBAccess provider = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder stringBuilder;

            // One five-slot array is reused on every pass. Both branches fill all five slots, so
            // no value from an earlier row is carried into the next command.
            IDbDataParameter[] parameterList = new IDbDataParameter[5];

            try
            {
                // flag is overwritten on every pass, so the method returns the outcome of the last
                // row only. With an empty array the loop never runs and false is returned.
                bool Sts_Add = false;
                bool flag = false;

                for (int j = 0; j <= MTM_Insert.Length - 1; j++)
                {
                    stringBuilder = new StringBuilder();

                    Sts_Add = false;
                    // A match means the note already has a row on the same calendar day, whatever
                    // its time. For example, an existing 15:00 price and an input at 10:00 on the
                    // same day take the update branch.
                    if (DB_Check_NMPH_ID(MTM_Insert[j].NMPH_Note_Master_Id, MTM_Insert[j].NMPH_Price_Date))
                    {
                        Sts_Add = true;
                    }
                    else { Sts_Add = false; }


                    if (Sts_Add == true)
                    {
                        stringBuilder.Append(" update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MTM_Price_History WITH (ROWLOCK)");
                        // The update also writes the input's NMPH_Price_Date, so the stored time
                        // becomes the one just sent. Rows are found by note id and day, not by
                        // NMPH_ID, so every row of that note on that day is changed.
                        stringBuilder.Append(" set  NMPH_Bid_Price = @Bid_price, NMPH_Ask_Price = @Ask_price, NMPH_Price_Date=@Price_Date,");

                        stringBuilder.Append(" NMPH_Updated_At =GETDATE(), NMPH_Updated_By= @dealer ");

                        stringBuilder.Append(" where NMPH_Note_Master_Id =@NMID AND CONVERT(DATE,NMPH_Price_Date)=CONVERT(DATE,@Price_Date)");

                        parameterList[0] = new SqlParameter("@Bid_price", MTM_Insert[j].Bid_Price);
                        parameterList[1] = new SqlParameter("@Ask_price", MTM_Insert[j].Ask_Price);
                        parameterList[2] = new SqlParameter("@dealer", MTM_Insert[j].Updated_By);
                        parameterList[3] = new SqlParameter("@Price_Date", MTM_Insert[j].NMPH_Price_Date);
                        parameterList[4] = new SqlParameter("@NMID", MTM_Insert[j].NMPH_Note_Master_Id);
                    }
                    else
                    {
                        // New rows record the user in NMPH_Created_By and set NMPH_Updated_At to
                        // GETDATE(). NMPH_ID is not in the column list.
                        stringBuilder.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MTM_Price_History WITH (ROWLOCK)  ");
                        stringBuilder.AppendLine("(NMPH_Bid_Price, NMPH_Ask_Price, NMPH_Price_Date,NMPH_Created_By,NMPH_Note_Master_Id,NMPH_Updated_At) VALUES (");
                        stringBuilder.AppendLine("@Bid_price,@Ask_price,@Price_Date,@dealer,@NMID,GETDATE() )");


                        parameterList[0] = new SqlParameter("@Bid_price", MTM_Insert[j].Bid_Price);
                        parameterList[1] = new SqlParameter("@Ask_price", MTM_Insert[j].Ask_Price);
                        parameterList[2] = new SqlParameter("@dealer", MTM_Insert[j].Updated_By);
                        parameterList[3] = new SqlParameter("@Price_Date", MTM_Insert[j].NMPH_Price_Date);
                        parameterList[4] = new SqlParameter("@NMID", MTM_Insert[j].NMPH_Note_Master_Id);
                    }


                    if (provider.ExecuteSQL(stringBuilder.ToString(), parameterList) == true)
                    {
                        flag = true;
                    }
                    else { flag = false; }




                }

                return flag;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                provider = null;
                stringBuilder = null;
            }
        }
        /// <summary>
        /// Reports whether any price row exists for the note on the same day as date, converting
        /// both sides to DATE so time of day is ignored. It opens its own accessor on each call, so
        /// an insert batch of n rows makes n lookups as well as n writes.
        /// </summary>
        public bool DB_Check_NMPH_ID(string id, string date)
        {
            IFINIQDBAccess provider = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                IDbDataParameter[] parameterList = new IDbDataParameter[2];

                stringBuilder.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MTM_Price_History");
                stringBuilder.AppendLine(" Where NMPH_Note_Master_Id=@NMID");
                stringBuilder.AppendLine(" And CONVERT(DATE,NMPH_Price_Date) = CONVERT(DATE,@date)");
                parameterList[0] = new SqlParameter("@NMID", id);
                parameterList[1] = new SqlParameter("@date", date);

                DataTable dt = new DataTable();
                dt = provider.GetDataTable(stringBuilder.ToString(), parameterList);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
    }
}
