/*
 * Reads, saves, deletes and duplicate-checks quote validity timer rows for one entity in the
 * common database's QuoteValidityTimer table. Every method fetches an accessor from
 * PELRORIO_DB_FACTORY into the shared I_dbConn field when it is null and clears it again in its
 * finally block, so each call starts with a fresh accessor. Reads and the duplicate check run
 * inline parameterised SQL. Saves go row by row through the USP_InsertUpdateQuoteValidityTimer
 * stored procedure inside one transaction. Deletes run one DELETE per row and commit only when the
 * loop ends on success.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data;

namespace PelroRio.Services.Quote_Validity_Timer
{
    internal class DB_QuoteValidityTimer
    {
        /// <summary>
        /// Builder for the SQL text, shared between methods on this instance; DB_DeleteRow replaces
        /// it for each row and DB_GetQuoteValidityTimer sets it to null when it finishes.
        /// </summary>
        StringBuilder sbSql;
        /// <summary>
        /// Database accessor created on demand and reset to null in all four finally blocks, so no
        /// accessor is kept from one call to the next.
        /// </summary>
        IFINIQDBAccess I_dbConn;

        /// <summary>
        /// Returns the timer rows for Entity_Id sorted by Customer_Segment ascending; a null
        /// Entity_Id throws NullReferenceException at the ToString call before the query runs.
        /// </summary>
        internal DataTable DB_GetQuoteValidityTimer(string Entity_Id)
        {
            IDbDataParameter[] I_InPar = new IDbDataParameter[1];
            try
            {
                sbSql = new StringBuilder();
                if (I_dbConn == null)
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                I_InPar = new IDbDataParameter[1];

                sbSql.AppendLine(" Select ID,Entity_Id,Customer_Segment,Quote_Validity_Times,Created_At,Created_By,Updated_At,Updated_By  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[QuoteValidityTimer]").Append(DB_Com_Methods.WNLC());
                sbSql.AppendLine(" Where Entity_Id = @Entity_Id ");
                sbSql.AppendLine(" ORDER BY Customer_Segment ASC ");

                I_InPar[0] = I_dbConn.GetINParameter("@Entity_Id", Entity_Id.ToString(), DbType.String);

                return I_dbConn.GetDataTable(sbSql.ToString(), I_InPar);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing these after the table is handed back means the next call rebuilds both
                // the accessor and the builder.
                I_dbConn = null;
                I_InPar = null;
                sbSql = null;
            }
        }

        /// <summary>
        /// Saves each element through the stored procedure inside a single transaction. The
        /// procedure receives ID, Entity_Id, Customer_Segment, Quote_Validity_Times and the two
        /// user names, all as strings; Created_At and Updated_At are not sent. An empty array
        /// leaves flgEx false, so the transaction is rolled back and false is returned.
        /// </summary>
        internal bool DB_InsertUpdateQuoteValidityTimer(DC_QuoteValidityTimer[] objQuoteValidityTimer, string Entity_Id)
        {
            int Count = 0;
            bool flgEx = false;
            IDbDataParameter[] I_InPar = null;
            try
            {
                if (I_dbConn == null)
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                I_InPar = new IDbDataParameter[6];

                I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                for (Count = 0; Count <= objQuoteValidityTimer.Length - 1; Count++)
                {
                    // The six parameter slots are refilled for every row; long fields such as
                    // Entity_Id 42 and Quote_Validity_Times 30 go over as the strings "42" and
                    // "30", and a null Created_By or Updated_By throws NullReferenceException,
                    // which the catch block turns into a rollback and rethrow.
                    I_InPar[0] = I_dbConn.GetINParameter("@ID", objQuoteValidityTimer[Count].ID.ToString(), DbType.String);
                    I_InPar[1] = I_dbConn.GetINParameter("@Entity_Id", objQuoteValidityTimer[Count].Entity_Id.ToString(), DbType.String);
                    I_InPar[2] = I_dbConn.GetINParameter("@Customer_Segment", objQuoteValidityTimer[Count].Customer_Segment.ToString(), DbType.String);
                    I_InPar[3] = I_dbConn.GetINParameter("@Quote_Validity_Times", objQuoteValidityTimer[Count].Quote_Validity_Times.ToString(), DbType.String);
                    I_InPar[4] = I_dbConn.GetINParameter("@Created_By", objQuoteValidityTimer[Count].Created_By.ToString(), DbType.String);
                    I_InPar[5] = I_dbConn.GetINParameter("@Updated_By", objQuoteValidityTimer[Count].Updated_By.ToString(), DbType.String);

                    if (I_dbConn.ExecuteStoredProc("USP_InsertUpdateQuoteValidityTimer", I_InPar.ToArray()))
                    {
                        flgEx = true;
                    }
                    else
                    {
                        flgEx = false;
                    }
                }

                if (flgEx)
                {
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    I_dbConn.RollBackTransaction(true);
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                // Undoes any rows already saved in this transaction, then rethrows the original
                // exception with its stack trace intact.
                I_dbConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                I_dbConn = null;
                I_InPar = null;
            }
        }

        /// <summary>
        /// Deletes each listed row matched on both its own trimmed ID and its own Entity_Id,
        /// stopping at the first statement that ExecuteSQL reports as failed. With an empty array
        /// flgEx stays false and the method returns false.
        /// </summary>
        internal bool DB_DeleteRow(DC_QuoteValidityTimer[] strAddQueue, string Entity_Id)
        {
            int Count = 0;
            bool flgEx = false;
            IDbDataParameter[] I_InPar = new IDbDataParameter[3];
            try
            {
                if (I_dbConn == null)
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (Count = 0; Count <= strAddQueue.Length - 1; Count++)
                {
                    sbSql = new StringBuilder();

                    sbSql.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[QuoteValidityTimer] ");
                    sbSql.AppendLine(" where ID = @ID");
                    sbSql.AppendLine(" And Entity_Id = @Entity_Id");

                    I_InPar[0] = I_dbConn.GetINParameter("@ID", strAddQueue[Count].ID.ToString().Trim(), DbType.String);
                    I_InPar[1] = I_dbConn.GetINParameter("@Entity_Id", strAddQueue[Count].Entity_Id.ToString().Trim(), DbType.String);
                    
                    if (I_dbConn.ExecuteSQL(sbSql.ToString(), I_InPar) == true)
                    {
                        flgEx = true;
                    }
                    else
                    {
                        flgEx = false;
                        // Leaving the loop here keeps flgEx false, so the rollback branch below
                        // runs instead of the commit.
                        break;
                    }
                }
                if (flgEx)
                {
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    I_dbConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                I_dbConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                I_dbConn = null;
                I_InPar = null;
            }
        }

        /// <summary>
        /// Returns true when another row of the same entity already has this Customer_Segment and
        /// Quote_Validity_Times; the ID NOT IN filter leaves out the row being edited. For example,
        /// checking ID 5 with segment A and 30 reports a clash only if some row other than 5 in
        /// that entity also has A and 30.
        /// </summary>
        internal bool DB_CheckDuplicate(string ID, string Entity_Id,string Customer_Segment, string Quote_Validity_Times)
        {
            IDbDataParameter[] I_InPar = null;
            DataTable dt = null;
            // This local builder shadows the sbSql field, so the duplicate check leaves the shared
            // builder untouched.
            StringBuilder sbSql = null;
            try
            {
                sbSql = new StringBuilder();
                if (I_dbConn == null)
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbSql.AppendLine(" Select Customer_Segment, Quote_Validity_Times  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[QuoteValidityTimer] ").Append(DB_Com_Methods.WNLC());
                sbSql.AppendLine(" WHERE [Customer_Segment] = @Customer_Segment ");
                sbSql.AppendLine(" AND [Quote_Validity_Times] = @Quote_Validity_Times ");
                sbSql.AppendLine(" AND ID NOT IN (@ID) ");
                sbSql.AppendLine(" AND Entity_Id = @Entity_Id ");

                I_InPar = new IDbDataParameter[4];
                I_InPar[0] = I_dbConn.GetINParameter("@Customer_Segment", Customer_Segment.ToString().Trim(), DbType.String);
                I_InPar[1] = I_dbConn.GetINParameter("@Quote_Validity_Times", Quote_Validity_Times.ToString().Trim(), DbType.String);
                I_InPar[2] = I_dbConn.GetINParameter("@ID", ID.ToString().Trim(), DbType.String);
                I_InPar[3] = I_dbConn.GetINParameter("@Entity_Id", Entity_Id.ToString().Trim(), DbType.String);


                dt = I_dbConn.GetDataTable(sbSql.ToString(), I_InPar);

                // A null table is treated the same as a table with no matching rows.
                if (dt != null && dt.Rows.Count > 0)
                    return true;
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                I_InPar = null;
                // The bool has already been taken from the row count, so the table can be disposed
                // before the method returns.
                dt?.Dispose();
            }
        }
    }

}
