/*
 * Builds audit-trail report queries as SQL text, runs them through a database accessor, and
 * returns each result as a DataTable, or null when no rows come back. The report methods share one
 * flow: choose a login clause, build an action filter from the four insert/delete/update flags,
 * add an optional day-range clause, then bind parameters and fetch. The accessor is held in the
 * instance field oConn and created the first time any method finds it null. Whichever method runs
 * first on an instance therefore chooses the database name passed to the factory, and later calls
 * on that instance reuse that accessor. The rates and definition reports wrap failures in a new
 * Exception named after the method, while the login lookup returns null instead.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.MarketServices.SpreadEngine
{
    /// <summary>
    /// Report builder obtained through GetInstance; its fields hold the accessor and query-building
    /// state that the report methods reuse.
    /// </summary>
    [Serializable]
    class DB_Audit_Trail_Report
    {
        #region "Variables"

        /// <summary>
        /// Query buffer used only by DB_Get_Entity_Logins; it is rebuilt at the start of that call
        /// and set back to null in its finally block.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Parameter list reassigned to a new list at the start of each call that uses it, so
        /// values bound by an earlier call are not carried over. The definition reports declare a
        /// local array of the same name instead and never touch this field.
        /// </summary>
        private List<IDbDataParameter> parameters;

        /// <summary>
        /// Database accessor created on first use by whichever method finds it null; every later
        /// call on the same instance reuses it.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        /// <summary>
        /// Holds the instance most recently built by GetInstance.
        /// </summary>
        private static DB_Audit_Trail_Report _Instance;

        /// <summary>
        /// Chooses the source table in DB_Rates_Spot_Bid_Ask_Rpt: "USD" selects the spot bid/ask
        /// log, and any other value selects the board-rates log. It starts as an empty string.
        /// </summary>
        private string strMarketbaseCurrencyIXVITO = string.Empty;

        #endregion

        #region "GetInstance"

        /// <summary>
        /// Builds a new instance on every call and stores it in _Instance, so each caller gets its
        /// own oConn, which starts out null.
        /// </summary>
        internal static DB_Audit_Trail_Report GetInstance()
        {
            try
            {
                _Instance = new DB_Audit_Trail_Report();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _Instance;
        }

        #endregion

        #region "DB_Get_Entity_Logins"

        /// <summary>
        /// Returns the Member_Id values, aliased as Value, that are mapped to the given entity with
        /// member type 'L', sorted by Member_Id. It returns null when the entity has no such rows
        /// and also when any exception occurs, so a caller cannot tell an empty result from a
        /// failure.
        /// </summary>
        public DataTable DB_Get_Entity_Logins(long I_EntityId)
        {
            DataTable rs_LoginInfo = new DataTable("data");

            try
            {
                DataTable record_set = new DataTable("Data");
                SQL = new StringBuilder();
                parameters = new List<IDbDataParameter>();

                // The accessor is created only if no earlier call on this instance made one;
                // otherwise the existing accessor is reused as it is.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.Append("");
                // The database name comes from PELRORIO_DBN and is followed by "..", which makes a
                // SQL Server three-part name with the default schema.
                SQL.Append("SELECT Member_Id as Value FROM " + PELRORIO_DBN.Instance().CommonDBName);
                SQL.Append("..Entity_Member_Map " + DB_Com_Methods.WNLC() + " WHERE Member_Type='L'");
                SQL.Append(" AND Entity_Id= @I_EntityId ");
                SQL.Append(" Order by Member_Id");

                // The long entity id is bound as a string parameter, for example 42 becomes "42",
                // so the value is never spliced into the SQL text.
                parameters.Add(oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String));

                rs_LoginInfo = oConn.GetDataTable(SQL.ToString(), parameters.ToArray());

                // An empty result is turned into null, so callers must check for null before
                // reading Rows.
                if (rs_LoginInfo.Rows.Count != 0)
                {
                    return rs_LoginInfo;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                // Any failure, whether in building the accessor or in running the query, is
                // swallowed here and reported as null.
                return null;
            }
            finally
            {
                SQL = null;
            }
        }

        #endregion

        #region "DB_Rates_Yeild_Curve_Rpt"

        /// <summary>
        /// Returns yield-curve audit rows from RatesYieldCurve_log, with each action code and image
        /// code turned into a word. The rows are filtered by the selected action flags, by an
        /// optional inclusive day range and by an optional login. I_Type and I_lngEntity take no
        /// part in the query built here. It returns null when nothing matches.
        /// </summary>
        public DataTable DB_Rates_Yeild_Curve_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strSql = null;
            string strFilter = null;
            string strLogin = null;
            string strInsertFlag = null;
            string strUpdateFlag = null;
            string strDeleteFlag = null;
            string strIRInsertFlag = null;
            string strIRUpdateFlag = null;
            string strIRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strIROldFlag = null;
            string strIRNewFlag = null;
            try
            {
                DataTable dtAuditTrail = new DataTable("Data");
                if (oConn == null)
                {
                    // An accessor already created by another method on this instance is reused;
                    // the rates database name only matters when this call is the first to need
                    // one.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                }
                // The literal "All" is compared case-sensitively and removes the login
                // restriction; any other value, null included, adds an equality clause on the
                // audit user.
                if (I_strLogin == "All")
                {
                    strLogin = "";
                }
                else
                {
                    strLogin = " AND  main.RYH_Audit_Action_By = @I_strLogin";
                }

                // Each log row's action code (I/U/D) and image code (O/N) are trimmed and joined
                // into a two-letter key, which must appear in the IN list. IN is an insert's new
                // image, DO a delete's old image, and UO/UN the old and new images of an update.
                strFilter = " rtrim(ltrim(main.RYH_IUDType)) + rtrim(ltrim(main.RYH_Old_New_Flag)) in  (' ', ";

                if (I_blnInsertFlag)
                {
                    strFilter += "'IN',";
                }

                if (I_blnDeleteFlag)
                {
                    strFilter += "'DO',";
                }

                if (I_blnUpdateOldFlag)
                {
                    strFilter += "'UO',";
                }

                if (I_blnUpdateNewFlag)
                {
                    strFilter += "'UN',";
                }

                // The blank entries at the head and tail of the list keep it valid in every case.
                // With insert and new-update chosen it reads (' ', 'IN','UN', ' '), where the
                // final ' ' follows the trailing comma. With no flag set, only the blank entries
                // remain.
                strFilter += " ' ') ";


                // The single-letter codes stored in the log are paired with the words shown in the
                // report; they are placed as literals into the CASE expressions below.
                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";
                strIRInsertFlag = "Insert";
                strIRUpdateFlag = "Update";
                strIRDeleteFlag = "Delete";
                strOldFlag = "O";
                strNewFlag = "N";
                strIROldFlag = "Old";
                strIRNewFlag = "New";

                strSql = "";
                parameters = new List<IDbDataParameter>();

                // Record_Id joins RSR_Id and Sequence_Id with a dot, so RSR_Id 12 and Sequence_Id
                // 3 become "12.3".
                strSql += " SELECT main.RYH_AuditId ,CONVERT(varchar, main.RYH_RSR_Id) + '.' + CONVERT(varchar,main.RYH_Sequence_Id) Record_Id, main.RYH_RSR_Id RSR_Id,";


                strSql += " main.RYH_YCIndex YC_Index, ";


                strSql += "main.RYH_YCMasterCurveYN YC_MAsterCurve_YN, ";


                strSql += "main.RYH_YCCurrency YC_Currency ,";


                strSql += "main.RYH_YCTenorCode YC_Tenor_Code,";


                strSql += "main.RYH_YCTenorDays YC_Tenor_Days, ";


                strSql += "main.RYH_YCRateMid YC_Rate_Mid,";


                // Action maps I/U/D to Insert/Update/Delete. Any other code yields NULL because
                // the CASE has no ELSE branch.
                strSql += " Action = CASE Main.RYH_iudtype";
                strSql += " WHEN '" + strInsertFlag + "' THEN '" + strIRInsertFlag + "'";
                strSql += " WHEN '" + strUpdateFlag + "' THEN '" + strIRUpdateFlag + "'";
                strSql += " WHEN '" + strDeleteFlag + "' THEN '" + strIRDeleteFlag + "' END, ";
                strSql += "main.RYH_audit_ip Audit_IP,";
                strSql += " Image = CASE main.RYH_old_new_flag ";
                strSql += " WHEN '" + strOldFlag + "' THEN '" + strIROldFlag + "'";
                strSql += " WHEN '" + strNewFlag + "' THEN '" + strIRNewFlag + "' END, ";
                // Style 13 cut to 11 characters keeps day, month and year, and its spaces become
                // dashes. Of the style-109 text, the last 14 characters hold hh:mi:ss:mmm plus
                // AM/PM. The first 8 of those give the time, and the last 2 of the final 8 give
                // the AM/PM marker.
                strSql += " AuditActionAt = Replace(CONVERT(Varchar(11) ,main.RYH_audit_action_at,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.RYH_audit_action_at,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.RYH_audit_action_at,109),8),2),";
                strSql += "main.RYH_audit_action_by AuditActionBy";
                strSql += " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve_log main " + DB_Com_Methods.WNLC();
                strSql += " WHERE ";
                strSql += strFilter;

                // The audit timestamp is cut to its first 11 characters and cast to smalldatetime,
                // which drops the time of day. BETWEEN then compares whole days, so rows from the
                // end day are included. The bounds are parsed with style 106, so the input strings
                // must be day, abbreviated month and year.
                if (I_blnDateFlag)
                {
                    strSql += " AND CONVERT(SMALLDATETIME,LEFT(main.RYH_audit_action_at,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date,106) AND CONVERT(smalldatetime,@I_To_Date,106) ";

                    parameters.Add(oConn.GetINParameter("@I_From_Date", I_From_Date, DbType.String));
                    parameters.Add(oConn.GetINParameter("@I_To_Date", I_To_Date, DbType.String));
                }

                strSql += strLogin;
                // The login parameter is bound only in the same case that adds the @I_strLogin
                // clause, so the bound names always match the SQL text. A null login is bound as
                // an empty string.
                if (I_strLogin != "All")
                {
                    parameters.Add(oConn.GetINParameter("@I_strLogin", I_strLogin ?? string.Empty, DbType.String));
                }
                // Rows are grouped by sequence and then audit id. Within one audit, descending
                // old_new_flag puts 'O' before 'N', so the old image comes before the new one.
                strSql += " ORDER BY RYH_Sequence_Id,RYH_AuditId,RYH_old_new_flag desc  ";

                dtAuditTrail = oConn.GetDataTable(strSql, parameters.ToArray());

                // No matching rows gives null rather than an empty table.
                if (dtAuditTrail.Rows.Count != 0)
                {
                    return dtAuditTrail;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The original exception stays as InnerException, and its message is prefixed with
                // the method name.
                throw new Exception("Error occurred at DB_Rates_Yeild_Curve_Rpt :" + ex.Message, ex);
            }
            finally
            {
                strSql = null;
                strFilter = null;
                strLogin = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strIRInsertFlag = null;
                strIRUpdateFlag = null;
                strIRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strIROldFlag = null;
                strIRNewFlag = null;
            }
        }
        #endregion

        #region "DB_Rates_Spot_Bid_Ask_Rpt"

        /// <summary>
        /// Returns spot-rate audit rows from one of two log tables chosen by
        /// strMarketbaseCurrencyIXVITO. Both branches alias their columns to shared names such as
        /// Pair_Code, Bid_Quote and Retail_Bid, so one consumer can read either result. Filtering
        /// by action flags, day range and login follows the same rules as the yield-curve report.
        /// It returns null when nothing matches.
        /// </summary>
        public DataTable DB_Rates_Spot_Bid_Ask_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strSql = null;
            string strFilter = null;
            string strLogin = null;
            string strInsertFlag = null;
            string strUpdateFlag = null;
            string strDeleteFlag = null;
            string strIRInsertFlag = null;
            string strIRUpdateFlag = null;
            string strIRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strIROldFlag = null;
            string strIRNewFlag = null;
            try
            {
                DataTable dtAuditTrail = new DataTable("Data");

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                }
                if (I_strLogin == "All")
                {
                    strLogin = "";
                }
                else
                {
                    // The audit-user column is named differently in the two log tables, so the
                    // login clause must follow the same currency test as the table choice below.
                    strLogin = strMarketbaseCurrencyIXVITO == "USD" ? " AND  main.audit_action_by = @I_strLogin" : " AND  main.AuditActionby = @I_strLogin";
                }

                // The filter is the same two-letter action/image key check as in the yield-curve
                // report, applied to this table's IUDType and Old_New_Flag columns.
                strFilter = " rtrim(ltrim(main.IUDType)) + rtrim(ltrim(main.Old_New_Flag)) in  (' ', ";

                if (I_blnInsertFlag)
                {
                    strFilter += "'IN',";
                }

                if (I_blnDeleteFlag)
                {
                    strFilter += "'DO',";
                }

                if (I_blnUpdateOldFlag)
                {
                    strFilter += "'UO',";
                }

                if (I_blnUpdateNewFlag)
                {
                    strFilter += "'UN',";
                }

                strFilter += " ' ') ";


                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";
                strIRInsertFlag = "Insert";
                strIRUpdateFlag = "Update";
                strIRDeleteFlag = "Delete";
                strOldFlag = "O";
                strNewFlag = "N";
                strIROldFlag = "Old";
                strIRNewFlag = "New";

                parameters = new List<IDbDataParameter>();

                // "USD" reads RatesSpotBidAsk_Log, which has direct-quote, quote-type and separate
                // retail columns. Any other value reads RatesBoardRates_Log, ordered by its own
                // sequence column.
                if (strMarketbaseCurrencyIXVITO == "USD")
                {

                    strSql = "";

                    strSql += " SELECT main.ID , main.PairCode Pair_Code,";

                    strSql += " main.DirectQuoteYN Direct_Quote_YN, ";

                    strSql += "main.SpotBidQuote Bid_Quote, ";

                    strSql += "main.SpotAskQuote Ask_Quote ,";

                    // The alias Updtaed_At is the column name that callers receive and must match
                    // exactly.
                    strSql += "Updtaed_At = Replace(CONVERT(Varchar(11) ,main.UpdatedAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.UpdatedAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.UpdatedAt,109),8),2),";

                    strSql += "main.SpotQuoteType Quote_Type, ";

                    strSql += "main.Retail_Bid Retail_Bid,";

                    strSql += "main.Retail_Ask Retail_Ask,";


                    strSql += "main.Retail_Rate_Updated_By Retail_Rate_Updated_By,";

                    strSql += " Retail_Rate_Updated_At = Replace(CONVERT(Varchar(11) ,main.Retail_Rate_Updated_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.Retail_Rate_Updated_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.Retail_Rate_Updated_At,109),8),2),";

                    strSql += "main.Audit_ID Audit_ID,";

                    strSql += "main.Sequence_Id Sequence_Id,";

                    strSql += " Action = CASE Main.iudtype";
                    strSql += " WHEN '" + strInsertFlag + "' THEN '" + strIRInsertFlag + "'";
                    strSql += " WHEN '" + strUpdateFlag + "' THEN '" + strIRUpdateFlag + "'";
                    strSql += " WHEN '" + strDeleteFlag + "' THEN '" + strIRDeleteFlag + "' END, ";
                    strSql += " Image = CASE main.old_new_flag ";
                    strSql += " WHEN '" + strOldFlag + "' THEN '" + strIROldFlag + "'";
                    strSql += " WHEN '" + strNewFlag + "' THEN '" + strIRNewFlag + "' END, ";
                    strSql += " AuditActionAt = Replace(CONVERT(Varchar(11) ,main.audit_action_at,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.audit_action_at,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.audit_action_at,109),8),2),";
                    strSql += "main.audit_action_by AuditActionBy";
                    strSql += " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_Log main " + DB_Com_Methods.WNLC();
                    strSql += " WHERE ";
                    strSql += strFilter;

                    if (I_blnDateFlag)
                    {
                        strSql += " AND CONVERT(SMALLDATETIME,LEFT(main.audit_action_at,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date,106) AND CONVERT(smalldatetime,@I_To_Date,106) ";

                        parameters.Add(oConn.GetINParameter("@I_From_Date", I_From_Date, DbType.String));
                        parameters.Add(oConn.GetINParameter("@I_To_Date", I_To_Date, DbType.String));
                    }

                    strSql += strLogin;
                    // Rows are sorted by sequence only, so the order of the old and new images
                    // within one update is left to the database.
                    strSql += " ORDER BY Sequence_Id";
                }
                else
                {
                    // The board-rates log has single bid, ask and update-time columns. They are
                    // selected under both the quote aliases and the retail aliases, so both sets
                    // of columns hold the same values. Direct_Quote_YN and Quote_Type are absent
                    // from this result.
                    strSql = "";

                    strSql += " SELECT main.RBR_ID , main.CurrencyPairMnemonic Pair_Code,";


                    strSql += "main.RBR_Bid Bid_Quote, ";

                    strSql += "main.RBR_Ask Ask_Quote ,";

                    strSql += "Updtaed_At = Replace(CONVERT(Varchar(11) ,main.RBR_Updated_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.RBR_Updated_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.RBR_Updated_At,109),8),2),";

                    strSql += "main.RBR_Bid Retail_Bid,";

                    strSql += "main.RBR_Ask Retail_Ask,";


                    strSql += "main.RBR_Updated_By Retail_Rate_Updated_By,";

                    strSql += " Retail_Rate_Updated_At = Replace(CONVERT(Varchar(11) ,main.RBR_Updated_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.RBR_Updated_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.RBR_Updated_At,109),8),2),";

                    strSql += "main.AuditID Audit_ID,";

                    strSql += "main.Sequenceid Sequence_Id,";

                    strSql += " Action = CASE Main.IUDType";
                    strSql += " WHEN '" + strInsertFlag + "' THEN '" + strIRInsertFlag + "'";
                    strSql += " WHEN '" + strUpdateFlag + "' THEN '" + strIRUpdateFlag + "'";
                    strSql += " WHEN '" + strDeleteFlag + "' THEN '" + strIRDeleteFlag + "' END, ";
                    strSql += " Image = CASE main.old_new_flag ";
                    strSql += " WHEN '" + strOldFlag + "' THEN '" + strIROldFlag + "'";
                    strSql += " WHEN '" + strNewFlag + "' THEN '" + strIRNewFlag + "' END, ";
                    strSql += " AuditActionAt = Replace(CONVERT(Varchar(11) ,main.AuditActionat,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.AuditActionat,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.AuditActionat,109),8),2),";
                    strSql += "main.AuditActionby AuditActionBy";
                    strSql += " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates_Log main " + DB_Com_Methods.WNLC();
                    strSql += " WHERE ";
                    strSql += strFilter;

                    if (I_blnDateFlag)
                    {
                        // The day-range clause is the same as in the USD branch but uses this
                        // table's AuditActionat column; it is bound only when the flag is set.
                        strSql += " AND CONVERT(SMALLDATETIME,LEFT(main.AuditActionat,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date,106) AND CONVERT(smalldatetime,@I_To_Date,106) ";

                        parameters.Add(oConn.GetINParameter("@I_From_Date", I_From_Date, DbType.String));
                        parameters.Add(oConn.GetINParameter("@I_To_Date", I_To_Date, DbType.String));
                    }

                    strSql += strLogin;
                    strSql += " ORDER BY Sequenceid";

                }

                // The login parameter is bound after the branch because both branches place
                // @I_strLogin into the SQL text whenever the login is not "All".
                if (I_strLogin != "All")
                {
                    parameters.Add(oConn.GetINParameter("@I_strLogin", I_strLogin ?? string.Empty, DbType.String));
                }

                dtAuditTrail = oConn.GetDataTable(strSql, parameters.ToArray());

                // No matching rows gives null rather than an empty table.
                if (dtAuditTrail.Rows.Count != 0)
                {
                    return dtAuditTrail;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The failure is wrapped with the method name, and the original is kept as
                // InnerException.
                throw new Exception("Error occurred at DB_Rates_Spot_Bid_Ask_Rpt :" + ex.Message, ex);
            }
            finally
            {


                strSql = null;
                strFilter = null;
                strLogin = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strIRInsertFlag = null;
                strIRUpdateFlag = null;
                strIRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strIROldFlag = null;
                strIRNewFlag = null;

            }
        }

        #endregion

        #region "DB_AssetDef_Rpt"

        /// <summary>
        /// Returns asset-definition audit rows from AssetDef_Log in the definition database,
        /// ordered by AuditID. Unlike the rates reports, the action and image words are passed as
        /// bound parameters, and every parameter is bound whether or not its clause is present. It
        /// returns null when nothing matches.
        /// </summary>
        public DataTable DB_AssetDef_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strSql = null;
            string strFilter = null;
            string strLogin = null;
            string strInsertFlag = null;
            string strUpdateFlag = null;
            string strDeleteFlag = null;
            string strIRInsertFlag = null;
            string strIRUpdateFlag = null;
            string strIRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strIROldFlag = null;
            string strIRNewFlag = null;

            // A local fixed array of 14 slots hides the parameters field; the slot indexes at the
            // end must match this size.
            IDbDataParameter[] parameters = new IDbDataParameter[14];
            try
            {

                DataTable dtAuditTrail = new DataTable("Data");

                if (oConn == null)
                {
                    // The definition database name is used only if no earlier call on this
                    // instance created the accessor.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                }
                if (I_strLogin == "All")
                {
                    strLogin = "";
                }
                else
                {
                    strLogin = " AND  main.AuditActionBy = @I_strLogin";
                }

                // Unlike the rates reports, the action and image codes are joined without
                // trimming, so a stored code with padding would not match 'IN', 'DO', 'UO' or
                // 'UN'.
                strFilter = " main.IUDType + main.Old_New_Flag in  (' ', ";

                if (I_blnInsertFlag)
                {
                    strFilter += "'IN',";
                }

                if (I_blnDeleteFlag)
                {
                    strFilter += "'DO',";
                }

                if (I_blnUpdateOldFlag)
                {
                    strFilter += "'UO',";
                }

                if (I_blnUpdateNewFlag)
                {
                    strFilter += "'UN',";
                }

                strFilter += " ' ') ";

                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";
                strIRInsertFlag = "Insert";
                strIRUpdateFlag = "Update";
                strIRDeleteFlag = "Delete";
                strOldFlag = "O";
                strNewFlag = "N";
                strIROldFlag = "Old";
                strIRNewFlag = "New";

                strSql = "";

                strSql += " SELECT main.ID , main.Code ,";

                strSql += " main.LongName , ";

                strSql += "main.QuotedAgainst, ";

                strSql += "main.DecimalAmount  ,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,GeoCity ,GeoCountry,SettlementMode,TypeAsset,TypeMarket,";

                strSql += "QuoteType ,CategoryRisk ,LotSize ,Unit , Remark ,main.AuditID AuditID,";

                // SQL Server's zero datetime, once formatted, equals the compared text, so an
                // unset Verified_At is shown as an empty string and any other value is shown in
                // the report format.
                strSql += " Case When Replace(CONVERT(Varchar(11) ,main.Verified_At,13),' ', '-') + ' ' + Left(Right(CONVERT(nVarchar ,main.Verified_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.Verified_At,109),8),2) = '01-Jan-1900 12:00:00 AM' Then '' ";
                strSql += " Else Replace(CONVERT(Varchar(11) ,main.Verified_At,13),' ', '-') + ' ' + Left(Right(CONVERT(nVarchar ,main.Verified_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.Verified_At,109),8),2) END ";
                strSql += " AS Verified_At, ";

                strSql += " Verified_By,";
                // Rejected_At gets the same treatment: the formatted zero datetime becomes an
                // empty string.
                strSql += " Case When Replace(CONVERT(Varchar(11) ,main.Rejected_At,13),' ', '-') + ' ' + Left(Right(CONVERT(nVarchar ,main.Rejected_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.Rejected_At,109),8),2) = '01-Jan-1900 12:00:00 AM' Then '' ";
                strSql += " Else Replace(CONVERT(Varchar(11) ,main.Rejected_At,13),' ', '-') + ' ' + Left(Right(CONVERT(nVarchar ,main.Rejected_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.Rejected_At,109),8),2) END ";
                strSql += " AS Rejected_At,";

                strSql += " Rejected_By,IsVerify,Rejected_YN,";

                strSql += "AuditIP,AlternateIdentifierAlias, AlternateIdentifierAmount ,AlternateIdentifierNumeric , ActivationFlag,LotSize ,FixedHolidayMonday , FixedHolidayTuesday ,FixedHolidayWednesday ,";

                strSql += "FixedHolidayThursday ,FixedHolidayFriday ,FixedHolidaySaturday ,FixedHolidaySunday, ";


                strSql += "main.SequenceId Sequence_Id,";

                // The CASE compares IUDType with bound parameters rather than inline literals; a
                // code that matches no WHEN yields NULL.
                strSql += " Action = CASE Main.IUDType";
                strSql += " WHEN @strInsertFlag THEN @strRInsertFlag ";
                strSql += " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                strSql += " WHEN @strDeleteFlag  THEN @strRDeleteFlag  END, ";


                strSql += " Image = CASE main.Old_New_Flag ";
                strSql += " WHEN @strOldFlag THEN @strROldFlag";
                strSql += " WHEN @strNewFlag  THEN @strRNewFlag END, ";

                strSql += " AuditActionAt = Replace(CONVERT(Varchar(11) ,main.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.AuditActionAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.AuditActionAt,109),8),2),";

                strSql += "main.AuditActionBy AuditActionBy,";

                // These raw columns come after the formatted ones. IsVerify, Verified_At,
                // Rejected_YN and Rejected_At therefore appear twice in the result, and the
                // duplicated Verified_At and Rejected_At names carry the raw datetimes.
                strSql += "main.IsVerify,";
                strSql += "main.Verified_At,";
                strSql += "main.Rejected_YN ,";
                strSql += "main.Rejected_At";


                strSql += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef_Log main " + DB_Com_Methods.WNLC();
                strSql += " WHERE ";
                strSql += strFilter;

                if (I_blnDateFlag)
                {
                    // The day range works as in the rates reports: the timestamp is cut to its
                    // date and both bounds are parsed with style 106.
                    strSql += " AND CONVERT(SMALLDATETIME,LEFT(main.AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date ,106) ";

                }

                strSql += strLogin;
                // Sorted by AuditID alone, so the two images of an update keep whatever order the
                // database returns.
                strSql += " ORDER BY AuditID ";

                // All 14 parameters are bound every time, including the date and login parameters
                // when their clauses are absent.
                parameters[0] = oConn.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
                parameters[1] = oConn.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
                parameters[2] = oConn.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@strRInsertFlag", strIRInsertFlag.ToString(), DbType.String);
                parameters[4] = oConn.GetINParameter("@strRUpdateFlag", strIRUpdateFlag.ToString(), DbType.String);
                parameters[5] = oConn.GetINParameter("@strRDeleteFlag", strIRDeleteFlag.ToString(), DbType.String);
                parameters[6] = oConn.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
                parameters[7] = oConn.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
                parameters[8] = oConn.GetINParameter("@strROldFlag", strIROldFlag.ToString(), DbType.String);
                parameters[9] = oConn.GetINParameter("@strRNewFlag", strIRNewFlag.ToString(), DbType.String);
                // ToString is called on I_From_Date, I_To_Date and I_strLogin, so each must be
                // non-null even when its filter is off. A null raises an exception, which is then
                // wrapped below.
                parameters[10] = oConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                parameters[11] = oConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
                parameters[12] = oConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                parameters[13] = oConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);

                // The array is passed whole, so every slot from 0 to 13 must be filled before this
                // call.
                dtAuditTrail = oConn.GetDataTable(strSql, parameters);

                // No matching rows gives null.
                if (dtAuditTrail.Rows.Count != 0)
                {
                    return dtAuditTrail;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The failure is wrapped with the method name, and the original is kept as
                // InnerException.
                throw new Exception("Error occurred at DB_AssetDef_Rpt :" + ex.Message, ex);
            }
            finally
            {

                strSql = null;
                strFilter = null;
                strLogin = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strIRInsertFlag = null;
                strIRUpdateFlag = null;
                strIRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strIROldFlag = null;
                strIRNewFlag = null;

            }
        }


        #endregion

        #region "DB_CrossDef_Rpt"

        /// <summary>
        /// Returns cross-definition audit rows from CrossDef_Log in the definition database. It
        /// builds the query the same way as DB_AssetDef_Rpt, with cross-specific columns and the
        /// highest AuditID first. It returns null when nothing matches.
        /// </summary>
        public DataTable DB_CrossDef_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strSql = null;
            string strFilter = null;
            string strLogin = null;
            string strInsertFlag = null;
            string strUpdateFlag = null;
            string strDeleteFlag = null;
            string strIRInsertFlag = null;
            string strIRUpdateFlag = null;
            string strIRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strIROldFlag = null;
            string strIRNewFlag = null;

            // A local 14-slot array hides the parameters field; every slot is filled before the
            // query runs.
            IDbDataParameter[] parameters = new IDbDataParameter[14];
            try
            {

                DataTable dtAuditTrail = new DataTable("Data");

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                }
                if (I_strLogin == "All")
                {
                    strLogin = "";
                }
                else
                {
                    strLogin = " AND  main.AuditActionBy = @I_strLogin";
                }

                // The action and image codes are joined untrimmed, the same as in the asset
                // report.
                strFilter = " main.IUDType + main.Old_New_Flag in  (' ', ";

                if (I_blnInsertFlag)
                {
                    strFilter += "'IN',";
                }

                if (I_blnDeleteFlag)
                {
                    strFilter += "'DO',";
                }

                if (I_blnUpdateOldFlag)
                {
                    strFilter += "'UO',";
                }

                if (I_blnUpdateNewFlag)
                {
                    strFilter += "'UN',";
                }

                strFilter += " ' ') ";

                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";
                strIRInsertFlag = "Insert";
                strIRUpdateFlag = "Update";
                strIRDeleteFlag = "Delete";
                strOldFlag = "O";
                strNewFlag = "N";
                strIROldFlag = "Old";
                strIRNewFlag = "New";

                strSql = "";

                strSql += " SELECT main.ID , main.Code ,";

                strSql += " main.LongName , ";

                // Asset1 and Asset2 are the two sides of the cross, taken from the log table
                // alongside its other definition columns.
                strSql += "main.Asset1,Asset2, ";

                strSql += "main.DecimalAmount  ,DecimalRate,AssetOrder,AssetCross,YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry,SettlementMode,TypeAsset,TypeMarket,";

                strSql += "QuoteType ,main.AuditID AuditID,";

                // An unset Verified_At, which formats as the zero datetime, is shown as an empty
                // string; otherwise the report date format is used.
                strSql += " Case When Replace(CONVERT(Varchar(11) ,main.Verified_At,13),' ', '-') + ' ' + Left(Right(CONVERT(nVarchar ,main.Verified_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.Verified_At,109),8),2) = '01-Jan-1900 12:00:00 AM' Then '' ";
                strSql += " Else Replace(CONVERT(Varchar(11) ,main.Verified_At,13),' ', '-') + ' ' + Left(Right(CONVERT(nVarchar ,main.Verified_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.Verified_At,109),8),2) END ";
                strSql += " AS Verified_At, ";

                strSql += " Verified_By,";
                // Rejected_At gets the same treatment: the formatted zero datetime becomes an
                // empty string.
                strSql += " Case When Replace(CONVERT(Varchar(11) ,main.Rejected_At,13),' ', '-') + ' ' + Left(Right(CONVERT(nVarchar ,main.Rejected_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.Rejected_At,109),8),2) = '01-Jan-1900 12:00:00 AM' Then '' ";
                strSql += " Else Replace(CONVERT(Varchar(11) ,main.Rejected_At,13),' ', '-') + ' ' + Left(Right(CONVERT(nVarchar ,main.Rejected_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.Rejected_At,109),8),2) END ";
                strSql += " AS Rejected_At,";


                strSql += " Rejected_By,IsVerify,Rejected_YN,";

                // Unlike the asset report, Unit and Remark are listed here after AuditIP, so their
                // position in the result table differs.
                strSql += "AuditIP,Unit ,AlternateIdentifierAlias ,AlternateIdentifierAmount ,AlternateIdentifierNumeric ,ActivationFlag ,LotSize ,RateSave ,Spot_Factor ,FX_Spot_DecimalRate ,FX_Spot_Factor ,FX_Swap_Factor ,PointShift ,Remark, ";

                strSql += "main.SequenceId Sequence_Id,";

                strSql += " Action = CASE Main.IUDType";
                strSql += " WHEN @strInsertFlag THEN @strRInsertFlag ";
                strSql += " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                strSql += " WHEN @strDeleteFlag  THEN @strRDeleteFlag  END, ";


                strSql += " Image = CASE main.Old_New_Flag ";
                strSql += " WHEN @strOldFlag THEN @strROldFlag";
                strSql += " WHEN @strNewFlag  THEN @strRNewFlag END, ";

                strSql += " AuditActionAt = Replace(CONVERT(Varchar(11) ,main.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.AuditActionAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.AuditActionAt,109),8),2),";

                strSql += "main.AuditActionBy AuditActionBy";


                // The table name is built as database..CrossDef_Log with the default schema,
                // followed by the text from DB_Com_Methods.WNLC().
                strSql += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log main " + DB_Com_Methods.WNLC();
                strSql += " WHERE ";
                strSql += strFilter;

                if (I_blnDateFlag)
                {
                    // The day-range clause is added only when the flag is set, but both date
                    // parameters are still bound below.
                    strSql += " AND CONVERT(SMALLDATETIME,LEFT(main.AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date ,106) ";

                }

                strSql += strLogin;
                // Descending AuditID puts the highest audit ids first, the reverse of the asset
                // report.
                strSql += " ORDER BY AuditID desc ";

                // The parameter bindings match DB_AssetDef_Rpt slot for slot, so the same 14 names
                // must stay in step with the SQL text above.
                parameters[0] = oConn.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
                parameters[1] = oConn.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
                parameters[2] = oConn.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@strRInsertFlag", strIRInsertFlag.ToString(), DbType.String);
                parameters[4] = oConn.GetINParameter("@strRUpdateFlag", strIRUpdateFlag.ToString(), DbType.String);
                parameters[5] = oConn.GetINParameter("@strRDeleteFlag", strIRDeleteFlag.ToString(), DbType.String);
                parameters[6] = oConn.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
                parameters[7] = oConn.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
                parameters[8] = oConn.GetINParameter("@strROldFlag", strIROldFlag.ToString(), DbType.String);
                parameters[9] = oConn.GetINParameter("@strRNewFlag", strIRNewFlag.ToString(), DbType.String);
                // The dates and the login are converted with ToString, so null inputs throw here
                // even when the date or login filter is off.
                parameters[10] = oConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                parameters[11] = oConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
                parameters[12] = oConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                parameters[13] = oConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);

                dtAuditTrail = oConn.GetDataTable(strSql, parameters);

                // No matching rows gives null.
                if (dtAuditTrail.Rows.Count != 0)
                {
                    return dtAuditTrail;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The failure is wrapped with the method name, and the original is kept as
                // InnerException.
                throw new Exception("Error occurred at DB_CrossDef_Rpt :" + ex.Message, ex);
            }
            finally
            {

                strSql = null;
                strFilter = null;
                strLogin = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strIRInsertFlag = null;
                strIRUpdateFlag = null;
                strIRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strIROldFlag = null;
                strIRNewFlag = null;

            }
        }


        #endregion

    }
}
