/*
 * Builds and runs audit-trail report queries against log tables in the common, rates and
 * definition databases, and returns each result as a DataTable. A caller gets an object from
 * GetInstance and calls one method per report; each method assembles SQL text, binds its inputs as
 * string parameters through the shared oConn accessor, and passes both to GetDataTable. The four
 * report methods follow the same steps: an optional login filter, an IN list of action-and-image
 * codes chosen by four flags, an optional inclusive date range, and CASE expressions that turn
 * single-letter codes into words. The entity-logins lookup lists the login members mapped to one
 * entity.
 */
using PelroRio.SVCLib.Core;
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Collections.Generic;

namespace PelroRio.Services.MarketServices
{
    /// <summary>
    /// Holds one lazily created database accessor in oConn, which every method on an instance
    /// reuses. Whichever method runs first picks the database name passed to the factory, and later
    /// calls keep that accessor. The methods that use the SQL and parameters fields replace them at
    /// their start, so no query text or parameter from an earlier call carries over.
    /// </summary>
    [Serializable]
	internal class DB_Audit_Trail_Report
	{
        /// <summary>
        /// Used only by DB_Get_Entity_Logins, which replaces it with a new builder on each call.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Replaced by a new list at the start of DB_Get_Entity_Logins, DB_Rates_Yeild_Curve_Rpt
        /// and DB_Rates_Spot_Bid_Ask_Rpt. The two definition reports use a local array instead.
        /// </summary>
        List<IDbDataParameter> parameters;
        IFINIQDBAccess oConn = null;
        private string strMarketbaseCurrencyIXVITO = string.Empty;
        static DB_Audit_Trail_Report _Instance;
        /// <summary>
        /// Builds a new object on every call and stores it in _Instance, so each caller gets its
        /// own oConn, SQL and parameters. The stored static is overwritten, not handed back again.
        /// </summary>
        internal static DB_Audit_Trail_Report GetInstance()
        {
            try
            {
                _Instance = new DB_Audit_Trail_Report();
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return _Instance;
        }
        /// <summary>
        /// Returns a one-column table whose column is aliased Value. It lists the Member_Id of each
        /// Entity_Member_Map row with Member_Type 'L' for the given entity, sorted by Member_Id.
        /// Null stands both for no matching rows and for any exception, which is caught and not
        /// rethrown.
        /// </summary>
        public DataTable DB_Get_Entity_Logins(long I_EntityId)
        {
            DataTable dataTableRoot = new DataTable("data");
            try
            {
                DataTable dataTableRoot1 = new DataTable("Data");
                SQL = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                if (oConn == null)
                {
                    // Runs only when no earlier call on this instance has set oConn. Otherwise the
                    // existing accessor is reused, even if it was created for a different database
                    // name.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.Append("");
                // The table is named with the common database name from PELRORIO_DBN followed by
                // "..", so the query names its database in the text.
                SQL.Append("SELECT Member_Id as Value FROM " + PELRORIO_DBN.Instance().CommonDBName);
                SQL.Append("..Entity_Member_Map " + DB_Com_Methods.WNLC() + " WHERE Member_Type='L'");
                SQL.Append(" AND Entity_Id= @I_EntityId ");
                SQL.Append(" Order by Member_Id");

                // The long id is bound as text, so 42 becomes "42", and the SQL compares Entity_Id
                // with that string parameter.
                parameters.Add(oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String));

                dataTableRoot = oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
                // An empty result becomes null rather than an empty table, matching the catch
                // branch below.
                if (dataTableRoot.Rows.Count != 0)
                {
                    return dataTableRoot;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Reads RatesYieldCurve_log rows that match the chosen action flags and the optional login
        /// and date filters. It returns them sorted for display, or null when nothing matches. Any
        /// exception is rethrown as a new Exception whose message starts with this method's name
        /// and whose inner exception is the original.
        /// </summary>
        public DataTable DB_Rates_Yeild_Curve_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strSQL = null;
            string strFilterLogin = null;
            string strFilterClause = null;

            string strInsertFlag = null;
            string strUpdateFlag = null;
            string strDeleteFlag = null;
            string strRInsertFlag = null;
            string strRUpdateFlag = null;
            string strRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strROldFlag = null;
            string strRNewFlag = null;
            try
            {
                DataTable objMaster = new DataTable("Data");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
                }

                // Exact, case-sensitive comparison with "All". Any other value, null included,
                // adds the login clause. For null, the value bound later is an empty string.
                if (I_strLogin == "All")
                    strFilterLogin = "";
                else
                    strFilterLogin = " AND  main.RYH_Audit_Action_By = @I_strLogin";

                // The trimmed IUD type and old/new flag are joined into a two-letter code that
                // must appear in the list. Each true flag adds one code, so insert plus update-new
                // gives (' ', 'IN','UN', ' '). The leading and closing blank entries keep the list
                // valid SQL for any mix of flags, and the closing blank follows the last code's
                // trailing comma.
                strFilterClause = " rtrim(ltrim(main.RYH_IUDType)) + rtrim(ltrim(main.RYH_Old_New_Flag)) in  (' ', ";
                if (I_blnInsertFlag)
                    strFilterClause += "'IN',";
                if (I_blnDeleteFlag)
                    strFilterClause += "'DO',";
                if (I_blnUpdateOldFlag)
                    strFilterClause += "'UO',";
                if (I_blnUpdateNewFlag)
                    strFilterClause += "'UN',";
                strFilterClause += " ' ') ";
                // Single-letter codes as stored in the log, and the words the report shows for
                // them. Below, they are spliced into the CASE expressions as quoted literals, not
                // bound as parameters.
                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";
                strRInsertFlag = "Insert";
                strRUpdateFlag = "Update";
                strRDeleteFlag = "Delete";
                strOldFlag = "O";
                strNewFlag = "N";
                strROldFlag = "Old";
                strRNewFlag = "New";

                strSQL = "";
                parameters = new List<IDbDataParameter>();            
                // Record_Id joins the RSR id and the sequence id with a dot: RSR 12 and sequence 3
                // give "12.3".
                strSQL +=  " SELECT main.RYH_AuditId ,CONVERT(varchar, main.RYH_RSR_Id) + '.' + CONVERT(varchar,main.RYH_Sequence_Id) Record_Id, main.RYH_RSR_Id RSR_Id,";
                strSQL +=  " main.RYH_YCIndex YC_Index, ";
                strSQL +=    "main.RYH_YCMasterCurveYN YC_MAsterCurve_YN, ";
                strSQL +=  "main.RYH_YCCurrency YC_Currency ,";
                strSQL +=  "main.RYH_YCTenorCode YC_Tenor_Code,";
                strSQL +=  "main.RYH_YCTenorDays YC_Tenor_Days, ";
                strSQL +=  "main.RYH_YCRateMid YC_Rate_Mid,";
                // Maps I, U and D to Insert, Update and Delete. Any other code yields NULL,
                // because the CASE has no ELSE.
                strSQL += " Action = CASE Main.RYH_iudtype";
                strSQL = strSQL + " WHEN '" + strInsertFlag + "' THEN '" + strRInsertFlag + "'";
                strSQL = strSQL + " WHEN '" + strUpdateFlag + "' THEN '" + strRUpdateFlag + "'";
                strSQL = strSQL + " WHEN '" + strDeleteFlag + "' THEN '" + strRDeleteFlag + "' END, ";
                strSQL +=  "main.RYH_audit_ip Audit_IP,";
                // Maps O and N to Old and New. Any other flag yields NULL.
                strSQL += " Image = CASE main.RYH_old_new_flag ";
                strSQL = strSQL + " WHEN '" + strOldFlag + "' THEN '" + strROldFlag + "'";
                strSQL = strSQL + " WHEN '" + strNewFlag + "' THEN '" + strRNewFlag + "' END, ";
                // Formats the timestamp as dd-mon-yyyy hh:mi:ss followed by AM or PM. Style 13 cut
                // to 11 characters gives day, month and year, and the spaces are replaced by
                // dashes. Style 109 ends in the time with milliseconds plus AM or PM. Its last 14
                // characters therefore begin with the 8-character hh:mi:ss, and its last 2 are the
                // AM/PM marker.
                strSQL += " AuditActionAt = Replace(CONVERT(Varchar(11) ,main.RYH_audit_action_at,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.RYH_audit_action_at,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.RYH_audit_action_at,109),8),2),";
                strSQL += "main.RYH_audit_action_by AuditActionBy";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve_log main " + DB_Com_Methods.WNLC();
                strSQL +=  " WHERE ";
                strSQL +=  strFilterClause;
                if (I_blnDateFlag)
                {
                    // Only the first 11 characters of the timestamp are turned back into a date,
                    // which drops the time of day. BETWEEN then includes whole days at both ends.
                    // Both bounds are parsed with style 106: day, abbreviated month, year.
                    strSQL +=  " AND CONVERT(SMALLDATETIME,LEFT(main.RYH_audit_action_at,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date,106) AND CONVERT(smalldatetime,@I_To_Date,106) ";
                    // Date parameters are bound only when the date clause is appended, so the list
                    // holds just the placeholders that appear in the text.
                    parameters.Add(oConn.GetINParameter("@I_From_Date", I_From_Date, DbType.String));
                    parameters.Add(oConn.GetINParameter("@I_To_Date", I_To_Date, DbType.String));
                }
                strSQL += strFilterLogin;
                // The login parameter is bound only when the login clause was appended above.
                if (strFilterLogin != "")
                    parameters.Add(oConn.GetINParameter("@I_strLogin", I_strLogin ?? string.Empty, DbType.String));
                // Sorting old_new_flag descending puts 'O' ahead of 'N' when two rows share a
                // sequence id and audit id, so a before image precedes its after image.
                strSQL += " ORDER BY RYH_Sequence_Id,RYH_AuditId,RYH_old_new_flag desc  ";



                objMaster = oConn.GetDataTable(strSQL, parameters.ToArray());
                // As in the other rates report, an empty result is returned as null.
                if (objMaster.Rows.Count != 0)
                {
                    return objMaster;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw new Exception("Error occurred at DB_Rates_Yeild_Curve_Rpt :" + exp.Message, exp);
            }
            finally
            {
                // Runs after both the return and the throw. It clears only the local strings and
                // does not touch the table handed back.
                strSQL = null;
                strFilterClause = null;
                strFilterLogin = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strRInsertFlag = null;
                strRUpdateFlag = null;
                strRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strROldFlag = null;
                strRNewFlag = null;
            }
        }


        /// <summary>
        /// Reads spot or board-rate audit rows with the same flag, login and date filters as the
        /// yield-curve report. It returns them ordered by sequence id, or null when none match.
        /// Both branches use mostly the same column aliases. The board-rate branch starts with
        /// RBR_ID instead of ID and has no Direct_Quote_YN or Quote_Type. Exceptions are wrapped
        /// with this method's name.
        /// </summary>
        public DataTable DB_Rates_Spot_Bid_Ask_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strSQL = null;
            string strFilterLogin = null;
            string strFilterClause = null;

            string strInsertFlag = null;
            string strUpdateFlag = null;
            string strDeleteFlag = null;
            string strRInsertFlag = null;
            string strRUpdateFlag = null;
            string strRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strROldFlag = null;
            string strRNewFlag = null;
            try
            {
                DataTable objMaster = new DataTable("Data");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
                }

                // The login column name differs between the two log tables, so the clause is
                // chosen with the same "USD" comparison that picks the query below.
                if (I_strLogin == "All")
                    strFilterLogin = "";
                else
                    strFilterLogin = strMarketbaseCurrencyIXVITO == "USD" ? " AND  main.audit_action_by = @I_strLogin" : " AND  main.AuditActionby = @I_strLogin";

                // Same two-letter code list as the yield-curve report, built from this table's
                // trimmed IUDType and Old_New_Flag.
                strFilterClause = " rtrim(ltrim(main.IUDType)) + rtrim(ltrim(main.Old_New_Flag)) in  (' ', ";
                if (I_blnInsertFlag)
                    strFilterClause += "'IN',";
                if (I_blnDeleteFlag)
                    strFilterClause += "'DO',";
                if (I_blnUpdateOldFlag)
                    strFilterClause += "'UO',";
                if (I_blnUpdateNewFlag)
                    strFilterClause += "'UN',";
                strFilterClause += " ' ') ";
                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";
                strRInsertFlag = "Insert";
                strRUpdateFlag = "Update";
                strRDeleteFlag = "Delete";
                strOldFlag = "O";
                strNewFlag = "N";
                strROldFlag = "Old";
                strRNewFlag = "New";
                // One list serves both branches. Date parameters are added inside whichever branch
                // runs, and the login parameter is added once after the branch.
                parameters = new List<IDbDataParameter>();
                // The query source depends on strMarketbaseCurrencyIXVITO. This field is only ever
                // initialised to empty and is not assigned anywhere in this class, so the
                // board-rates branch below is the one that runs.
                if (strMarketbaseCurrencyIXVITO == "USD"){
                strSQL = "";
               
                strSQL +=  " SELECT main.ID , main.PairCode Pair_Code,";
                strSQL +=  " main.DirectQuoteYN Direct_Quote_YN, ";
                strSQL +=   "main.SpotBidQuote Bid_Quote, ";
                strSQL +=   "main.SpotAskQuote Ask_Quote ,";
                // Same day-month-year plus 12-hour time formatting as AuditActionAt, applied here
                // to the spot update time.
                strSQL +=   "Updtaed_At = Replace(CONVERT(Varchar(11) ,main.UpdatedAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.UpdatedAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.UpdatedAt,109),8),2),";
                strSQL +=   "main.SpotQuoteType Quote_Type, ";
                strSQL +=   "main.Retail_Bid Retail_Bid,";
                strSQL += "main.Retail_Ask Retail_Ask,";
                strSQL += "main.Retail_Rate_Updated_By Retail_Rate_Updated_By,";
                strSQL += " Retail_Rate_Updated_At = Replace(CONVERT(Varchar(11) ,main.Retail_Rate_Updated_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.Retail_Rate_Updated_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.Retail_Rate_Updated_At,109),8),2),";
                strSQL += "main.Audit_ID Audit_ID,";
                strSQL +=  "main.Sequence_Id Sequence_Id,";
                strSQL += " Action = CASE Main.iudtype";
                strSQL = strSQL + " WHEN '" + strInsertFlag + "' THEN '" + strRInsertFlag + "'";
                strSQL = strSQL + " WHEN '" + strUpdateFlag + "' THEN '" + strRUpdateFlag + "'";
                strSQL = strSQL + " WHEN '" + strDeleteFlag + "' THEN '" + strRDeleteFlag + "' END, ";
                strSQL += " Image = CASE main.old_new_flag ";
                strSQL = strSQL + " WHEN '" + strOldFlag + "' THEN '" + strROldFlag + "'";
                strSQL = strSQL + " WHEN '" + strNewFlag + "' THEN '" + strRNewFlag + "' END, ";
                strSQL += " AuditActionAt = Replace(CONVERT(Varchar(11) ,main.audit_action_at,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.audit_action_at,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.audit_action_at,109),8),2),";
                strSQL += "main.audit_action_by AuditActionBy";
                strSQL = strSQL + @" FROM " + PELRORIO_DBN.Instance().RatesDBName + @"..RatesSpotBidAsk_Log main " + DB_Com_Methods.WNLC();
                strSQL +=  " WHERE ";
                strSQL +=  strFilterClause;
                if (I_blnDateFlag)
                {
                    // Whole-day inclusive range, parsed with style 106, as in the yield-curve
                    // report.
                    strSQL +=  " AND CONVERT(SMALLDATETIME,LEFT(main.audit_action_at,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date,106) AND CONVERT(smalldatetime,@I_To_Date,106) ";
                     parameters.Add(oConn.GetINParameter("@I_From_Date", I_From_Date, DbType.String));
                    parameters.Add(oConn.GetINParameter("@I_To_Date", I_To_Date, DbType.String));
                }
                strSQL += strFilterLogin;
                strSQL +=  " ORDER BY Sequence_Id";
                }
                else
                {
                    strSQL = "";

                    // RBR_Bid and RBR_Ask are each selected twice, feeding both the quote columns
                    // and the retail columns, and RBR_Updated_At feeds both update timestamps.
                    // Each pair therefore holds equal values in every row.
                    strSQL += " SELECT main.RBR_ID , main.CurrencyPairMnemonic Pair_Code,";
                    strSQL += "main.RBR_Bid Bid_Quote, ";
                    strSQL += "main.RBR_Ask Ask_Quote ,";
                    strSQL += "Updtaed_At = Replace(CONVERT(Varchar(11) ,main.RBR_Updated_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.RBR_Updated_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.RBR_Updated_At,109),8),2),";
                    strSQL += "main.RBR_Bid Retail_Bid,";
                    strSQL += "main.RBR_Ask Retail_Ask,";
                    strSQL += "main.RBR_Updated_By Retail_Rate_Updated_By,";
                    strSQL += " Retail_Rate_Updated_At = Replace(CONVERT(Varchar(11) ,main.RBR_Updated_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.RBR_Updated_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.RBR_Updated_At,109),8),2),";
                    strSQL += "main.AuditID Audit_ID,";
                    strSQL += "main.Sequenceid Sequence_Id,";
                    strSQL += " Action = CASE Main.IUDType";
                    strSQL = strSQL + " WHEN '" + strInsertFlag + "' THEN '" + strRInsertFlag + "'";
                    strSQL = strSQL + " WHEN '" + strUpdateFlag + "' THEN '" + strRUpdateFlag + "'";
                    strSQL = strSQL + " WHEN '" + strDeleteFlag + "' THEN '" + strRDeleteFlag + "' END, ";
                    strSQL += " Image = CASE main.old_new_flag ";
                    strSQL = strSQL + " WHEN '" + strOldFlag + "' THEN '" + strROldFlag + "'";
                    strSQL = strSQL + " WHEN '" + strNewFlag + "' THEN '" + strRNewFlag + "' END, ";
                    strSQL += " AuditActionAt = Replace(CONVERT(Varchar(11) ,main.AuditActionat,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.AuditActionat,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.AuditActionat,109),8),2),";
                    strSQL += "main.AuditActionby AuditActionBy";
                    strSQL = strSQL + @" FROM " + PELRORIO_DBN.Instance().RatesDBName + @"..RatesBoardRates_Log main " + DB_Com_Methods.WNLC();
                    strSQL += " WHERE ";
                    strSQL += strFilterClause;
                    if (I_blnDateFlag)
                    {
                        // Same whole-day date test as the other branch, applied to AuditActionat.
                        strSQL += " AND CONVERT(SMALLDATETIME,LEFT(main.AuditActionat,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date,106) AND CONVERT(smalldatetime,@I_To_Date,106) ";
                        parameters.Add(oConn.GetINParameter("@I_From_Date", I_From_Date, DbType.String));
                        parameters.Add(oConn.GetINParameter("@I_To_Date", I_To_Date, DbType.String));
                    }
                    strSQL += strFilterLogin;
                    // Sorted by sequence id alone, so rows that share a sequence id come back in
                    // whatever order the server returns them.
                    strSQL += " ORDER BY Sequenceid";
                }
                // Placed after both branches because each one appends strFilterLogin. The bound
                // value is the login, or an empty string when it is null.
                if (strFilterLogin != "")
                    parameters.Add(oConn.GetINParameter("@I_strLogin", I_strLogin ?? string.Empty, DbType.String));

                objMaster = oConn.GetDataTable(strSQL, parameters.ToArray());
                // An empty result is reported as null, not as an empty table.
                if (objMaster.Rows.Count != 0)
                {
                    return objMaster;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw new Exception("Error occurred at DB_Rates_Spot_Bid_Ask_Rpt :" + exp.Message, exp);
            }
            finally
            {
                strSQL = null;
                strFilterClause = null;
                strFilterLogin = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strRInsertFlag = null;
                strRUpdateFlag = null;
                strRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strROldFlag = null;
                strRNewFlag = null;
            }
        }


        /// <summary>
        /// Reads AssetDef_Log rows from the definition database with the shared flag, login and
        /// date filters, sorted by AuditID. Unlike the rates reports, it binds the CASE codes and
        /// labels as parameters, and it returns the table whether or not it has rows. Exceptions
        /// are wrapped with this method's name.
        /// </summary>
        public DataTable DB_AssetDef_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strSQL = null;
            string strFilterLogin = null;
            string strFilterClause = null;

            string strInsertFlag = null;
            string strUpdateFlag = null;
            string strDeleteFlag = null;
            string strRInsertFlag = null;
            string strRUpdateFlag = null;
            string strRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strROldFlag = null;
            string strRNewFlag = null;

            // Fixed array of 14 slots, filled in the order below. Every slot is bound on each call
            // whether or not its placeholder is in the text, so date, login and entity values are
            // sent even when their clauses are left out.
            IDbDataParameter[] oPrams = new IDbDataParameter[14];


            try
            {
                DataTable objMaster = new DataTable("Data");
                if (oConn == null)
                {
                    // Runs only if oConn is still null. An accessor already opened by another
                    // method on this instance is kept.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                }

                if (I_strLogin == "All")
                    strFilterLogin = "";
                else
                    strFilterLogin = " AND  main.AuditActionBy = @I_strLogin";

                // The two code columns are joined as stored, without the trimming the rates
                // reports apply, and then matched against the same blank-padded code list.
                strFilterClause = " main.IUDType + main.Old_New_Flag in  (' ', ";
                if (I_blnInsertFlag)
                    strFilterClause += "'IN',";
                if (I_blnDeleteFlag)
                    strFilterClause += "'DO',";
                if (I_blnUpdateOldFlag)
                    strFilterClause += "'UO',";
                if (I_blnUpdateNewFlag)
                    strFilterClause += "'UN',";
                strFilterClause += " ' ') ";
                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";
                strRInsertFlag = "Insert";
                strRUpdateFlag = "Update";
                strRDeleteFlag = "Delete";
                strOldFlag = "O";
                strNewFlag = "N";
                strROldFlag = "Old";
                strRNewFlag = "New";

                strSQL = "";
                strSQL +=  " SELECT main.ID , main.Code ,";
                strSQL +=  " main.LongName , ";
                strSQL +=  "main.QuotedAgainst, ";
                strSQL +=  "main.DecimalAmount  ,DecimalRate,YearBasisShortTerm,YearBasisLongTerm,GeoCity ,GeoCountry,SettlementMode,TypeAsset,TypeMarket,";
                strSQL +=  "QuoteType ,CategoryRisk ,LotSize ,Unit , Remark ,main.AuditID AuditID,";
                strSQL +=  "AuditIP,AlternateIdentifierAlias, AlternateIdentifierAmount ,AlternateIdentifierNumeric , ActivationFlag,LotSize ,FixedHolidayMonday , FixedHolidayTuesday ,FixedHolidayWednesday ,";
                strSQL += "FixedHolidayThursday ,FixedHolidayFriday ,FixedHolidaySaturday ,FixedHolidaySunday, ";
                strSQL +=  "main.SequenceId Sequence_Id,";
                strSQL += " Action = CASE Main.IUDType";
                // Codes and labels are placeholders here, bound from slots 0 to 9 below, rather
                // than spliced into the text.
                strSQL +=  " WHEN @strInsertFlag THEN @strRInsertFlag ";
                strSQL +=  " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                strSQL +=  " WHEN @strDeleteFlag  THEN @strRDeleteFlag  END, ";
                strSQL += " Image = CASE main.Old_New_Flag ";
                strSQL +=  " WHEN @strOldFlag THEN @strROldFlag";
                strSQL +=  " WHEN @strNewFlag  THEN @strRNewFlag END, ";
                strSQL += " AuditActionAt = Replace(CONVERT(Varchar(11) ,main.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.AuditActionAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.AuditActionAt,109),8),2),";
                strSQL += "main.AuditActionBy AuditActionBy";
                strSQL = strSQL + @" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + @"..AssetDef_Log main " + DB_Com_Methods.WNLC();
                strSQL +=  @" WHERE ";
                strSQL +=  @"" + strFilterClause;
                if (I_blnDateFlag)
                {
                    // Whole days at both ends of the range; the bounds come from slots 10 and 11
                    // and are parsed with style 106.
                    strSQL +=  @" AND CONVERT(SMALLDATETIME,LEFT(main.AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date ,106) ";
                }
                strSQL += "" + strFilterLogin;
                strSQL += @" ORDER BY AuditID ";
                // Each value passes through ToString. A null I_From_Date, I_To_Date or I_strLogin
                // therefore throws before the query runs, and the catch below wraps that with this
                // method's name.
                oPrams[0] = oConn.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
                oPrams[1] = oConn.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
                oPrams[2] = oConn.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
                oPrams[3] = oConn.GetINParameter("@strRInsertFlag", strRInsertFlag.ToString(), DbType.String);
                oPrams[4] = oConn.GetINParameter("@strRUpdateFlag", strRUpdateFlag.ToString(), DbType.String);
                oPrams[5] = oConn.GetINParameter("@strRDeleteFlag", strRDeleteFlag.ToString(), DbType.String);
                oPrams[6] = oConn.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
                oPrams[7] = oConn.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
                oPrams[8] = oConn.GetINParameter("@strROldFlag", strROldFlag.ToString(), DbType.String);
                oPrams[9] = oConn.GetINParameter("@strRNewFlag", strRNewFlag.ToString(), DbType.String);
                oPrams[10] = oConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                oPrams[11] = oConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
                oPrams[12] = oConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                // The entity id is bound as its decimal text, so 7 becomes "7".
                oPrams[13] = oConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);

                // Unlike the rates reports, an empty result comes back as a table with no rows,
                // not as null.
                objMaster = oConn.GetDataTable(strSQL, oPrams);
                int ndatathjkttt = objMaster.Rows.Count;
                return objMaster;
            }
            catch (Exception exp)
            {
                throw new Exception("Error occurred at DB_AssetDef_Rpt :" + exp.Message, exp);
            }
            finally
            {
                strSQL = null;
                strFilterClause = null;
                strFilterLogin = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strRInsertFlag = null;
                strRUpdateFlag = null;
                strRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strROldFlag = null;
                strRNewFlag = null;
            }
        }
        /// <summary>
        /// Same query shape and parameter binding as DB_AssetDef_Rpt, read from CrossDef_Log in the
        /// definition database. The column set describes a cross pair: two assets, their order and
        /// cross, the rate-save flag, and the spot and swap factors with point shift. It returns
        /// the table even when it has no rows.
        /// </summary>
        public DataTable DB_CrossDef_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strSQL = null;
            string strFilterLogin = null;
            string strFilterClause = null;

            string strInsertFlag = null;
            string strUpdateFlag = null;
            string strDeleteFlag = null;
            string strRInsertFlag = null;
            string strRUpdateFlag = null;
            string strRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strROldFlag = null;
            string strRNewFlag = null;

            IDbDataParameter[] oPrams = new IDbDataParameter[14];


            try
            {
                DataTable objMaster = new DataTable("Data");
                if (oConn == null)
                {
                    // Reuses any accessor an earlier call on this instance opened, whatever its
                    // database name.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                }

                if (I_strLogin == "All")
                    strFilterLogin = "";
                else
                    strFilterLogin = " AND  main.AuditActionBy = @I_strLogin";

                // Untrimmed code columns joined and matched against the blank-padded list built
                // from the four flags.
                strFilterClause = " main.IUDType + main.Old_New_Flag in  (' ', ";
                if (I_blnInsertFlag)
                    strFilterClause += "'IN',";
                if (I_blnDeleteFlag)
                    strFilterClause += "'DO',";
                if (I_blnUpdateOldFlag)
                    strFilterClause += "'UO',";
                if (I_blnUpdateNewFlag)
                    strFilterClause += "'UN',";
                strFilterClause += " ' ') ";
                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";
                strRInsertFlag = "Insert";
                strRUpdateFlag = "Update";
                strRDeleteFlag = "Delete";
                strOldFlag = "O";
                strNewFlag = "N";
                strROldFlag = "Old";
                strRNewFlag = "New";

                strSQL = "";
                strSQL +=  " SELECT main.ID , main.Code ,";
                strSQL +=  " main.LongName , ";
                strSQL +=  "main.Asset1,Asset2, ";
                strSQL +=  "main.DecimalAmount  ,DecimalRate,AssetOrder,AssetCross,YearBasisShortTerm,YearBasisLongTerm,GeoCity,GeoCountry,SettlementMode,TypeAsset,TypeMarket,";
                strSQL +=  "QuoteType ,main.AuditID AuditID,";
                strSQL +=  "AuditIP,Unit ,AlternateIdentifierAlias ,AlternateIdentifierAmount ,AlternateIdentifierNumeric ,ActivationFlag ,LotSize ,RateSave ,Spot_Factor ,FX_Spot_DecimalRate ,FX_Spot_Factor ,FX_Swap_Factor ,PointShift ,Remark, ";
                strSQL +=  "main.SequenceId Sequence_Id,";
                strSQL += " Action = CASE Main.IUDType";
                strSQL +=  " WHEN @strInsertFlag THEN @strRInsertFlag ";
                strSQL +=  " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                strSQL +=  " WHEN @strDeleteFlag  THEN @strRDeleteFlag  END, ";
                strSQL += " Image = CASE main.Old_New_Flag ";
                strSQL +=  " WHEN @strOldFlag THEN @strROldFlag";
                strSQL +=  " WHEN @strNewFlag  THEN @strRNewFlag END, ";
                strSQL += " AuditActionAt = Replace(CONVERT(Varchar(11) ,main.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,main.AuditActionAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,main.AuditActionAt,109),8),2),";
                strSQL += "main.AuditActionBy AuditActionBy";
                strSQL = strSQL + @" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + @"..CrossDef_Log main " + DB_Com_Methods.WNLC();
                strSQL +=  @" WHERE ";
                strSQL +=  @"" + strFilterClause;
                if (I_blnDateFlag)
                {
                    // Same whole-day inclusive date test as the asset report, using slots 10 and
                    // 11.
                    strSQL +=  @" AND CONVERT(SMALLDATETIME,LEFT(main.AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date ,106) ";
                }
                strSQL += "" + strFilterLogin;
                strSQL +=  @" ORDER BY AuditID ";

                 // All 14 slots are filled on every call, in the same order as the asset report. A
                 // null date or login string throws at its ToString call, and the catch wraps it.
                 oPrams[0] = oConn.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
                 oPrams[1] = oConn.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
                 oPrams[2] = oConn.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
                 oPrams[3] = oConn.GetINParameter("@strRInsertFlag", strRInsertFlag.ToString(), DbType.String);
                 oPrams[4] = oConn.GetINParameter("@strRUpdateFlag", strRUpdateFlag.ToString(), DbType.String);
                 oPrams[5] = oConn.GetINParameter("@strRDeleteFlag", strRDeleteFlag.ToString(), DbType.String);
                 oPrams[6] = oConn.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
                 oPrams[7] = oConn.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
                 oPrams[8] = oConn.GetINParameter("@strROldFlag", strROldFlag.ToString(), DbType.String);
                 oPrams[9] = oConn.GetINParameter("@strRNewFlag", strRNewFlag.ToString(), DbType.String);
                 oPrams[10] = oConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                 oPrams[11] = oConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
                 oPrams[12] = oConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                 oPrams[13] = oConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);

                // Returns the table even when it is empty.
                objMaster = oConn.GetDataTable(strSQL, oPrams);
                int ndatathjkttt = objMaster.Rows.Count;
                return objMaster;
            }
            catch (Exception exp)
            {
                throw new Exception("Error occurred at DB_CrossDef_Rpt :" + exp.Message, exp);
            }
            finally
            {
                strSQL = null;
                strFilterClause = null;
                strFilterLogin = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strRInsertFlag = null;
                strRUpdateFlag = null;
                strRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strROldFlag = null;
                strRNewFlag = null;
            }
        }

    }
}
