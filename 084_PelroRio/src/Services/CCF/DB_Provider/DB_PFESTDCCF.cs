/*
 * Reads, inserts, updates and deletes rows of the PFESTD table in the common database, where each
 * row holds a currency pair, direction, tenor in days, CCF value and CCF type. Each method builds
 * parameterised SQL in the shared SQL builder, gets a database accessor from the factory when
 * oConn is empty, runs the statement, and clears both fields in its finally block. Before writing,
 * the insert/update method checks for a duplicate on type, pair, direction and tenor, and it
 * reports the outcome through a text status on its response object.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.PFESTD;
using System.ServiceModel;

namespace PelroRio.Services.CCF.DB_Provider
{
    /// <summary>
    /// Data-access helper for PFESTD CCF rows; its methods share the SQL and oConn fields, so one
    /// instance runs one call at a time.
    /// </summary>
    internal class DB_PFESTDCCF
    {
        #region "Class Variables"
        /// <summary>
        /// Rebuilt at the start of every method and set to null in every finally block.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Set to null after every call, so the next call fetches a new accessor from the factory.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        
        #endregion


        #region "Functions"
        #region"FillPFESTD"

        /// <summary>
        /// Returns the rows of one CCF type, ordered by ascending ID, and narrows them by currency
        /// pair and direction when those are given.
        /// </summary>
        internal DataTable DB_FillPFESTDGrid(string CCFType,string CCYPair,string Direction)
        {
            IDbDataParameter[] INates = new
              IDbDataParameter[3];

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                SQL.Append(" select ID,ccyPair,Direction,Tenor_Days,CCF,CCF_Type from ")
                .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PFESTD").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" where CCF_Type=@StrCCFType");

                // The pair filter is skipped for null, empty or "ALL" in any case after trimming;
                // for example, " all " becomes "ALL", so every pair is returned.
                if (!(string.IsNullOrEmpty(CCYPair)) && CCYPair.ToString().ToUpper().Trim() != "ALL")
                {
                    SQL.Append(" AND  ccyPair =@CCYPair");

                }

                // An empty or null direction adds no filter, so both directions are returned.
                if (!(string.IsNullOrEmpty(Direction) ))
                {
                    SQL.Append(" AND Direction=@Direction");

                }

                SQL.Append(" order by  id asc ");
                // The CCF type is always bound because the where clause always uses it.
                INates[0] = oConn.GetINParameter("@StrCCFType", CCFType, DbType.String);

                // Uses the same test as the clause above, so @CCYPair is bound exactly when the
                // SQL refers to it.
                if (!(string.IsNullOrEmpty(CCYPair)) && CCYPair.ToString().ToUpper().Trim() != "ALL")
                {
                    INates[1] = oConn.GetINParameter("@CCYPair", CCYPair, DbType.String);

                }

                if (!(string.IsNullOrEmpty(Direction)))
                {
                    INates[2] = oConn.GetINParameter("@Direction", Direction, DbType.String);

                }

                // The accessor runs the query, and its table is passed back unchanged.
                return oConn.GetDataTable(SQL.ToString(), INates);
                
            }
            catch (Exception ex)
            {          
                throw ex;            
            }
            finally
            {
                // Clearing the accessor here forces the next call to request a new one from the
                // factory.
                oConn = null;
                SQL = null;
             }
        }

        #endregion





        #region "InsertPFESTD"

        /// <summary>
        /// Inserts a new PFESTD row when no ID is given and otherwise updates the row with that ID.
        /// The result is reported in DBResponse as "Duplicate", "Successful" or "Unsuccessful".
        /// </summary>
        internal PFESTDInputDetailsForInsertUpdateResponse DB_InsertPFESTD(PFESTDInputDetailsForInsertUpdate PFEData)
        {
            PFESTDInputDetailsForInsertUpdateResponse objmethodresponse = new PFESTDInputDetailsForInsertUpdateResponse();
            IDbDataParameter[] INpara = new
            IDbDataParameter[4];
            DataTable DTDup = new DataTable("dtduplicatecheck");
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // A blank or whitespace-only ID selects the insert path; any other ID selects the
                // update path keyed on that ID.
                if (string.IsNullOrEmpty(PFEData.ID) || string.IsNullOrWhiteSpace(PFEData.ID))
                {
                    SQL = new StringBuilder();
                    // The duplicate check reads with NOLOCK, so it does not wait on locks held by
                    // other writers.
                    SQL.Append("select ID,ccyPair,Direction,Tenor_Days,CCF,CCF_Type from " + PELRORIO_DBN.Instance().CommonDBName + "..PFESTD WITH (NOLOCK) ");
                    SQL.Append(" where CCF_Type=@strCCFType AND  ccyPair =@strCurrencyPair AND Direction=@strDirection  and Tenor_Days =@strTenorInDays");
                    Array.Resize(ref INpara, 4);
                    INpara[0] = oConn.GetINParameter("@strCurrencyPair", PFEData.CurrencyPair, DbType.String);
                    INpara[1] = oConn.GetINParameter("@strDirection", PFEData.BankDirection, DbType.String);
                    INpara[2] = oConn.GetINParameter("@strTenorInDays", PFEData.TenorInDays, DbType.String);
                    INpara[3] = oConn.GetINParameter("@strCCFType", PFEData.CCFType, DbType.String);
                    DTDup = oConn.GetDataTable(SQL.ToString(), INpara);
                    // Any existing row with the same type, pair, direction and tenor stops the
                    // insert and returns "Duplicate" without writing.
                    if ((DTDup != null) && (DTDup.Rows.Count > 0))
                    {
                        objmethodresponse.DBResponse = "Duplicate";
                        return objmethodresponse;
                    }
                    SQL = new StringBuilder();
                    SQL.Append(" insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PFESTD (CCYPair,Direction,CCF_Type ,Tenor_Days ,CCF )");
                    SQL.Append(" values(@strCurrencyPair, @strDirection, @strCCFType ,@strTenorInDays,@strPFESTDCCF )");
                    // The array grows to five for the insert, and every slot is reassigned below;
                    // the statement refers to each parameter by its @ name, so the array order
                    // differs from the column list.
                    Array.Resize(ref INpara, 5);
                    INpara[0] = oConn.GetINParameter("@strCurrencyPair", PFEData.CurrencyPair, DbType.String);
                    INpara[1] = oConn.GetINParameter("@strDirection", PFEData.BankDirection, DbType.String);
                    INpara[2] = oConn.GetINParameter("@strCCFType", PFEData.CCFType, DbType.String);
                    INpara[3] = oConn.GetINParameter("@strPFESTDCCF", PFEData.CCF, DbType.String);
                    INpara[4] = oConn.GetINParameter("@strTenorInDays", PFEData.TenorInDays, DbType.String);


                    // The status follows the boolean that ExecuteSQL returns.
                    if (oConn.ExecuteSQL(SQL.ToString(), INpara))
                    {

                        objmethodresponse.DBResponse = "Successful";
                    }
                    else
                    {
                        objmethodresponse.DBResponse = "Unsuccessful";
                    }
                }
                else
                {
                    SQL = new StringBuilder();
                    SQL.Append("select ID,ccyPair,Direction,Tenor_Days,CCF,CCF_Type from " + PELRORIO_DBN.Instance().CommonDBName + "..PFESTD WITH (NOLOCK) ");
                    // The id<>@strID condition leaves out the row being edited, so saving a row
                    // with its own unchanged key fields is not flagged as a duplicate.
                    SQL.Append(" where CCF_Type=@strCCFType AND  ccyPair =@strCurrencyPair AND Direction=@strDirection  and Tenor_Days =@strTenorInDays and id<>@strID ");
                    Array.Resize(ref INpara, 5);
                    INpara[0] = oConn.GetINParameter("@strCurrencyPair", PFEData.CurrencyPair, DbType.String);
                    INpara[1] = oConn.GetINParameter("@strDirection", PFEData.BankDirection, DbType.String);
                    INpara[2] = oConn.GetINParameter("@strTenorInDays", PFEData.TenorInDays, DbType.String);
                    INpara[3] = oConn.GetINParameter("@strCCFType", PFEData.CCFType, DbType.String);
                    INpara[4] = oConn.GetINParameter("@strID", PFEData.ID, DbType.String);
                    DTDup = oConn.GetDataTable(SQL.ToString(), INpara);
                    // A different row already holding the same type, pair, direction and tenor
                    // blocks the update with "Duplicate".
                    if ((DTDup != null) && (DTDup.Rows.Count > 0))
                    {
                        objmethodresponse.DBResponse = "Duplicate";
                        return objmethodresponse;
                    }

                    SQL.Append(" update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PFESTD  WITH (ROWLOCK)  set ccyPair=@strCurrencyPair  ,direction=@strDirection ,CCF_Type=@strCCFType,Tenor_Days=@strTenorInDays,CCF=@strPFESTDCCF ");
                    SQL.Append(" where id=@strID  ");
                    // The array grows to six so that the ID is bound alongside the five column
                    // values.
                    Array.Resize(ref INpara, 6);
                    INpara[0] = oConn.GetINParameter("@strCurrencyPair", PFEData.CurrencyPair, DbType.String);
                    INpara[1] = oConn.GetINParameter("@strDirection", PFEData.BankDirection, DbType.String);
                    INpara[2] = oConn.GetINParameter("@strCCFType", PFEData.CCFType, DbType.String);
                    INpara[3] = oConn.GetINParameter("@strPFESTDCCF", PFEData.CCF, DbType.String);
                    INpara[4] = oConn.GetINParameter("@strID", PFEData.ID, DbType.String);
                    INpara[5] = oConn.GetINParameter("@strTenorInDays", PFEData.TenorInDays, DbType.String);

                    // The status follows the boolean that ExecuteSQL returns, as on the insert
                    // path.
                    if (oConn.ExecuteSQL(SQL.ToString(), INpara))
                    {

                        objmethodresponse.DBResponse = "Successful";
                    }
                    else
                    {
                        objmethodresponse.DBResponse = "Unsuccessful";
                    }
                }
                // Reached after either the insert or the update, carrying the status set above.
                return objmethodresponse;
            }
            catch (Exception ex)
            {
                objmethodresponse.DBResponse = "Error";
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region "DeletePFESTD"

        /// <summary>
        /// Deletes the row whose ID, currency pair, direction, tenor and CCF type all match, and
        /// returns the boolean from ExecuteSQL.
        /// </summary>
        internal bool DB_DeletePFESTD(PFESTDInputDetailsForDelete PFEDataDelete)
        {
            IDbDataParameter[] INpara = new
        IDbDataParameter[5];

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                SQL.Append(" Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PFESTD  ");
                // Every key column must match as well as the ID, so a stale pair, direction, tenor
                // or type in the request leaves the row in place.
                SQL.Append(" where ccyPair=@strCurrencyPair and Direction=@strDirection and Tenor_Days=@strTenorInDays ");
                SQL.Append(" and CCF_Type=@strCCFType  and ID=@strID ");

                INpara[0] = oConn.GetINParameter("@strCurrencyPair", PFEDataDelete.CurrencyPair, DbType.String);
                INpara[1] = oConn.GetINParameter("@strDirection", PFEDataDelete.BankDirection, DbType.String);
                INpara[2] = oConn.GetINParameter("@strTenorInDays", PFEDataDelete.TenorInDays, DbType.String);
                INpara[3] = oConn.GetINParameter("@strCCFType", PFEDataDelete.CCFType, DbType.String);
                INpara[4] = oConn.GetINParameter("@strID", PFEDataDelete.ID, DbType.String);


                // The result is passed straight back to the caller as the delete outcome.
                if (oConn.ExecuteSQL(SQL.ToString(), INpara))
                {

                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Like the other methods, this clears the shared accessor and builder after each
                // delete.
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #endregion
    }
}
