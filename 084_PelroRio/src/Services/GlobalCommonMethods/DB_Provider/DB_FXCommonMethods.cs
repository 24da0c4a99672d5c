/*
 * Runs the SQL behind merging FX deals. It reads split and mergeable deals, marks parent and child
 * deal rows with merge, send and verify states, calls the move and remove stored procedures, and
 * reads holiday, tenor and currency-pair data. Except for GetTenorDays, each method that queries
 * builds a fresh StringBuilder in SQL, asks the factory for an accessor only when oConn is null,
 * and sets both fields to null in its finally block, so the next call starts with a new accessor.
 * Multi-statement writes open a transaction on that accessor and commit or roll back within the
 * same call. Most methods turn exceptions into a Database_Transaction_Response, false or null,
 * while GetTenorDays, IsStandardPair and GetStandardPair rethrow.
 */
namespace PelroRio.Services.GlobalCommonMethods.DB_Provider {
    using DealEntry.FX.DB_Provider;
    using PelroRio.SVCLib.Core.DB;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    
    
    internal class DB_FXCommonMethods {
        
        /// <summary>
        /// Holds the query text for the current call. Every method that uses it assigns a new
        /// builder first, and most set it back to null in finally.
        /// </summary>
        private StringBuilder SQL;
        
        /// <summary>
        /// Database accessor shared by the methods below. DCDDBName is used for deal tables,
        /// DefinitionDBName for holidays and RatesDBName for tenors.
        /// </summary>
        private IFINIQDBAccess oConn;
        
        /// <summary>
        /// Loads VW_SplitDeal rows for one or more deal numbers. strdealno is a comma-separated
        /// list that the common database's ToList function splits, so "D1,D2" selects both deals in
        /// one query. Returns Success whenever the accessor returns a table, even one with zero
        /// rows, and Db_No_Data only when it returns null. Any exception is swallowed and returns
        /// DB_FAIL.
        /// </summary>
        internal Database_Transaction_Response GetMerge(string strdealno, ref DataTable dtmergedeal) {
            IDbDataParameter[] parms = new IDbDataParameter[1];
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                this.SQL.Append("select * ");
                this.SQL.Append("From ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..VW_SplitDeal ").AppendLine(DB_Com_Methods.WNLC());
                // The whole list goes in as one parameter and is expanded on the server, not
                // concatenated into the IN clause.
                this.SQL.Append("Where  Deal_No in (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ToList(@strdealno, \',\')) ");
                parms[0] = oConn.GetINParameter("@strdealno", strdealno, System.Data.DbType.String);
                dtmergedeal = this.oConn.GetDataTable(this.SQL.ToString(), parms);
                if ((dtmergedeal != null)) {
                    return Database_Transaction_Response.Success;
                }
                else {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally {
                // Clearing the accessor here makes the next call fetch a new one from the factory
                // instead of reusing this one.
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Passes the deal number, login, action button name and token to
        /// USP_MoveMergeTransactions. Returns Success when the call reports true, Db_Error when it
        /// reports false and DB_FAIL on any exception. No transaction is opened in this method.
        /// </summary>
        internal Database_Transaction_Response MoveSplitTranscactions_Merge(string strdealno, string strloginID, string strbtname, string strTokenID) {
            IDbDataParameter[] parms = new IDbDataParameter[4];
            DataTable dtsp = new DataTable("DataTable1");
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // These are built as SqlParameter directly rather than through GetINParameter, so
                // their names must match the procedure's parameter names exactly.
                parms[0] = new SqlParameter("@CS_dealNo", strdealno);
                parms[1] = new SqlParameter("@login_Id", strloginID);
                parms[2] = new SqlParameter("@Action_Button_Name", strbtname);
                parms[3] = new SqlParameter("@CS_TokenID", strTokenID);
                if (oConn.ExecuteStoredProc("USP_MoveMergeTransactions", parms)) {
                    return Database_Transaction_Response.Success;
                }
                else {
                    return Database_Transaction_Response.Db_Error;
                }
            }
            catch {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Writes new CCY1/CCY2 amounts to a child deal's dealsfx row. It copies the same amounts
        /// into the available and original amount columns of its dealsfx_misc row and stamps who
        /// merged it and when. Both UPDATE statements go in one batch through a single ExecuteSQL
        /// call, with no transaction opened here. Returns true only when ExecuteSQL reports
        /// success, and false on failure or any exception.
        /// </summary>
        internal bool Web_UpdateChildWithNewValues(string strChldID, string CCYAmt1, string CCYAmt2, string strMergedBy) {
            IDbDataParameter[] parms = new IDbDataParameter[4];
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                this.SQL.AppendLine(" update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WRLC());
                this.SQL.AppendLine(" set Ccy1_Amt=@CCYAmt1  ");
                this.SQL.AppendLine(" ,Ccy2_Amt=@CCYAmt2 ");
                // FORMAT with this pattern stores server time as text: a two-digit day,
                // abbreviated month name and four-digit year, then 24-hour hours, minutes and
                // seconds with an AM/PM designator.
                this.SQL.AppendLine(" ,Entered_At=FORMAT(GETDATE(),\'dd-MMM-yyyy HH:mm:ss tt\') ");
                this.SQL.AppendLine(" ,Entered_By=@strMergedBy  ");
                this.SQL.AppendLine(" where deal_No=@strChldID ");
                this.SQL.AppendLine(" Update  ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").AppendLine(DB_Com_Methods.WRLC());
                this.SQL.AppendLine("  set AvailableAmtCCY1=@CCYAmt1 ");
                this.SQL.AppendLine(" ,AvailableAmtCCY2=@CCYAmt2 ");
                this.SQL.AppendLine(" ,OrgAmtCCY1=@CCYAmt1 ");
                this.SQL.AppendLine(" ,OrgAmtCCY2=@CCYAmt2 ");
                this.SQL.AppendLine(" ,Merged_At=FORMAT(GETDATE(),\'dd-MMM-yyyy HH:mm:ss tt\')");
                this.SQL.AppendLine(" ,Merged_By=@strMergedBy ");
                this.SQL.AppendLine(" where DFM_Deal_No=@strChldID ");
                // The amounts are sent as string-typed parameters, exactly as the caller formatted
                // them.
                parms[0] = this.oConn.GetINParameter("@CCYAmt1", CCYAmt1, System.Data.DbType.String);
                parms[1] = this.oConn.GetINParameter("@CCYAmt2", CCYAmt2, System.Data.DbType.String);
                parms[2] = this.oConn.GetINParameter("@strMergedBy", strMergedBy, System.Data.DbType.String);
                parms[3] = this.oConn.GetINParameter("@strChldID", strChldID, System.Data.DbType.String);
                if (this.oConn.ExecuteSQL(this.SQL.ToString(), parms)) {
                    return true;
                }
                else {
                    return false;
                }
            }
            catch {
                return false;
            }
            finally {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Records strdealno as the child reference on the parent's dealsfx_misc row, inside a
        /// transaction that is committed when the update succeeds. Returns Db_No_Data when
        /// ExecuteSQL reports false and DB_FAIL on any exception.
        /// </summary>
        internal Database_Transaction_Response UpdateChild_Merge(string strdealno, string strparentdealno) {
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // The transaction is opened before the statement is built, so the commit below
                // covers just this one update.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").Append(DB_Com_Methods.WRLC()).AppendLine(" set ");
                this.SQL.AppendLine(" Child_Ref_DealsFX= @strdealno ");
                this.SQL.AppendLine(" where DFM_Deal_No =@strparentdealno ");
                parms[0] = oConn.GetINParameter("@strdealno", strdealno, System.Data.DbType.String);
                parms[1] = oConn.GetINParameter("@strparentdealno", strparentdealno, System.Data.DbType.String);
                if (this.oConn.ExecuteSQL(this.SQL.ToString(), parms)) {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return Database_Transaction_Response.Success;
                }
                else {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Removes a child FX deal from its parent through USP_RemoveFxDeals, run inside a
        /// transaction. The transaction is committed when the procedure reports true and rolled
        /// back when it reports false or throws. A false return therefore covers both a procedure
        /// failure and an exception.
        /// </summary>
        internal bool WEB_Remove_FXDEAL(string strChldID, string strParentID, string strUserId) {
            IDbDataParameter[] parms = new IDbDataParameter[3];
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                parms[0] = new SqlParameter("@ChildTradeid", strChldID);
                parms[1] = new SqlParameter("@ParentTradeid", strParentID);
                parms[2] = new SqlParameter("@Action_BY", strUserId);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                bool val = oConn.ExecuteStoredProc("USP_RemoveFxDeals", parms);
                if (val) {
                    this.oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Deal-entry helper that IsStandardPair uses to fetch an entity's currency-pair table.
        /// </summary>
        private DealEntry oDB = new DealEntry();
        
        /// <summary>
        /// Lists deals that can be merged with those already chosen. A VW_SplitDeal row qualifies
        /// when its customer name, PAN, direction, pair, trade date and maturity date all equal the
        /// given values. Its queue must also be one of three merge states, its available CCY1
        /// amount must be positive, and its deal number must not be in the comma-separated
        /// strdealno list. Returns Success whenever a table comes back, even an empty one.
        /// </summary>
        internal Database_Transaction_Response Get_DealMergeall_popup(string strcustname, string strcustid, string strbank, string strcurr, string strtrade, string strsett, string strdealno, ref DataTable dtdealmergepopup) {
            IDbDataParameter[] parms = new IDbDataParameter[7];
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // The CASE maps stored direction 'S' to Buy and 'B' to Sell. Any other stored
                // value comes out as NULL because there is no ELSE branch.
                this.SQL.AppendLine(" select Deal_No,Deal_Dir=case when Deal_Dir = \'S\' then \'Buy\' when Deal_Dir = \'B\' then \'Sell\' end,Cust_Name, ");
                this.SQL.AppendLine(" Cust_PAN, Deal_Pair, Deal_Rate, AvailableAmtCCY1, AvailableAmtCCY2, ");
                this.SQL.AppendLine(" Ccy1_Amt,Ccy2_Amt,Trade_Date,Maturity_Date FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..VW_SplitDeal ").AppendLine(DB_Com_Methods.WNLC());
                // NOT IN drops the deals already selected, so a chosen deal is never offered again
                // as its own merge partner.
                this.SQL.AppendLine(" where Deal_No not in (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ToList(@strdealno, \',\')) and Cust_Name =@strcustname  and Cust_PAN =@strcustid ");
                // In the WHERE clause Deal_Dir refers to the view's stored code, not the Buy/Sell
                // label built in the select list, so strbank is compared with the raw code.
                this.SQL.AppendLine("  and Deal_Dir = @strbank and Deal_Pair =@strcurr ");
                this.SQL.AppendLine(" and Trade_Date = @strtrade and Maturity_Date =@strsett ");
                this.SQL.AppendLine(" AND QM_Name in('Partially Merged','Split Outstanding','To Merge') ");
                this.SQL.AppendLine(" AND AvailableAmtCCY1 > 0 ");

                parms[0] = oConn.GetINParameter("@strdealno", strdealno, System.Data.DbType.String);
                parms[1] = oConn.GetINParameter("@strcustname", strcustname, System.Data.DbType.String);
                // Calling ToString on a null strcustid throws, and the catch turns that into
                // DB_FAIL.
                parms[2] = this.oConn.GetINParameter("@strcustid", strcustid.ToString(), System.Data.DbType.String);
                parms[3] = this.oConn.GetINParameter("@strbank", strbank, System.Data.DbType.String);
                parms[4] = this.oConn.GetINParameter("@strcurr", strcurr, System.Data.DbType.String);
                parms[5] = this.oConn.GetINParameter("@strtrade", strtrade, System.Data.DbType.String);
                parms[6] = this.oConn.GetINParameter("@strsett", strsett, System.Data.DbType.String);
                dtdealmergepopup = this.oConn.GetDataTable(this.SQL.ToString(), parms);
                if ((dtdealmergepopup != null)) {
                    return Database_Transaction_Response.Success;
                }
                else {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Returns the distinct parent trade ids recorded in fxtradehistory for a child deal. A
        /// parent is kept only if its dealsfx row's reason code is not 'Merge Removed'. A child
        /// with no such parents gives an empty table and any exception gives null, so callers must
        /// check both.
        /// </summary>
        internal DataTable GetViewModeParentDeals(string strChldID) {
            IDbDataParameter[] parms = new IDbDataParameter[1];
            DataTable dtParentDeal = new DataTable("Dummy");
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                this.SQL.AppendLine(" select distinct(Trade_id) from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..fxtradehistory ").AppendLine(DB_Com_Methods.WNLC());
                this.SQL.AppendLine(" Where Child_Trade_ID= @ChildDeal ");
                // The subquery is correlated on Trade_id, so a history row survives only when its
                // own trade has a dealsfx row whose Reason_code is non-null and differs from
                // 'Merge Removed'.
                this.SQL.AppendLine(" AND Trade_id = (Select Deal_no from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx  ").AppendLine(DB_Com_Methods.WNLC());
                this.SQL.AppendLine(" Where Deal_no = Trade_id and Reason_code <> \'Merge Removed\') ");
                parms[0] = oConn.GetINParameter("@ChildDeal", strChldID, System.Data.DbType.String);
                return this.oConn.GetDataTable(this.SQL.ToString(), parms);
            }
            catch {
                return null;
            }
            finally {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Marks a parent deal as merged in three tables inside one transaction: Reason_code in
        /// dealsfx, then merge flags, amounts and child reference in dealsfx_misc, then the merge
        /// stamp in FX_Processing_Status. Each update runs only if the previous one succeeded, and
        /// the commit comes only after the third. dtSpecificParentData must contain at least one
        /// row with the four amount columns, and only its first row is read. A missing row or
        /// column throws into the catch, which rolls back and returns DB_FAIL.
        /// </summary>
        internal Database_Transaction_Response updateparent_merge(string strmergeyn, char strpartialmergeyn, string strmergedat, string strmergedby, string strdealno, string strChildNo, DataTable dtSpecificParentData) {
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // The flag is upper-cased first, so 'y' and 'Y' both give PARTMERGE, and 'n' and
                // 'N' both give MERGE.
                if (strpartialmergeyn.ToString().ToUpper() == "Y") {
                    this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WRLC()).AppendLine("  set Reason_code =\'PARTMERGE\'");
                    this.SQL.AppendLine(" where Deal_No =@strdealno ");
                }
                else if (strpartialmergeyn.ToString().ToUpper() == "N") {
                    this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WRLC()).AppendLine("  set Reason_code =\'MERGE\'");
                    this.SQL.AppendLine(" where Deal_No =@strdealno ");
                }
                parms[0] = oConn.GetINParameter("@strdealno", strdealno, System.Data.DbType.String);
                if (this.oConn.ExecuteSQL(this.SQL.ToString(), parms)) {
                    // A new builder is needed because ExecuteSQL sends the whole builder, and the
                    // first statement's text is still in it.
                    SQL = new StringBuilder();
                    this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").AppendLine(DB_Com_Methods.WRLC()).AppendLine(" set Merged_YN =@strmergeyn ");
                    this.SQL.AppendLine(" ,Partial_Merged_YN =@strpartialmergeyn , ");
                    this.SQL.AppendLine(" Merged_At=FORMAT(GETDATE(),\'dd-MMM-yyyy HH:mm:ss tt\') ,Merged_By= @strmergedby ,");
                    this.SQL.AppendLine(" MergedAmtCCY1= @strMergedAmt1 ,MergedAmtCCY2= @strMergedAmt2 ,");
                    this.SQL.AppendLine(" AvailableAmtCCY1=@strAvailAmt1 ,AvailableAmtCCY2=@strAvailAmt2 ");
                    this.SQL.AppendLine(" ,Child_Ref_DealsFX= @strChildNo  ");
                    this.SQL.AppendLine(" where DFM_Deal_No = @strdealno ");
                    // Array.Resize copies the two existing slots into a nine-slot array, and every
                    // slot is then assigned below to match the nine placeholders.
                    Array.Resize(ref parms, 9);
                    parms[0] = oConn.GetINParameter("@strmergeyn", strmergeyn, System.Data.DbType.String);
                    // The char flag is sent as a one-character string, the same value that chose
                    // the Reason_code above.
                    parms[1] = oConn.GetINParameter("@strpartialmergeyn", Convert.ToString(strpartialmergeyn), System.Data.DbType.String);
                    parms[2] = oConn.GetINParameter("@strmergedby", strmergedby, System.Data.DbType.String);
                    parms[3] = oConn.GetINParameter("@strChildNo", strChildNo, System.Data.DbType.String);
                    parms[4] = oConn.GetINParameter("@strdealno", strdealno, System.Data.DbType.String);
                    parms[5] = oConn.GetINParameter("@strMergedAmt1", dtSpecificParentData.Rows[0]["MergedAmtCCY1"].ToString(), System.Data.DbType.String);
                    parms[6] = oConn.GetINParameter("@strMergedAmt2", dtSpecificParentData.Rows[0]["MergedAmtCCY2"].ToString(), System.Data.DbType.String);
                    parms[7] = oConn.GetINParameter("@strAvailAmt1", dtSpecificParentData.Rows[0]["AvailableAmtCCY1"].ToString(), System.Data.DbType.String);
                    parms[8] = oConn.GetINParameter("@strAvailAmt2 ", dtSpecificParentData.Rows[0]["AvailableAmtCCY2"].ToString(), System.Data.DbType.String);
                    if (this.oConn.ExecuteSQL(this.SQL.ToString(), parms)) {
                        SQL = new StringBuilder();
                        this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..FX_Processing_Status ").AppendLine(DB_Com_Methods.WRLC()).AppendLine(" set Merged_At=FORMAT(GETDATE(),\'dd-MMM-yyyy HH:mm:ss tt\'), ");
                        this.SQL.AppendLine(" Merged_By=@strmergedby  where Deal_NO =@strdealno ");
                        // Shrinking the array to two leaves just the user and deal number that the
                        // third statement references.
                        Array.Resize(ref parms, 2);
                        parms[0] = oConn.GetINParameter("@strmergedby", strmergedby, System.Data.DbType.String);
                        parms[1] = oConn.GetINParameter("@strdealno", strdealno, System.Data.DbType.String);
                        if (this.oConn.ExecuteSQL(this.SQL.ToString(), parms)) {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            return Database_Transaction_Response.Success;
                        }
                        else {
                            oConn.RollBackTransaction(true);
                            return Database_Transaction_Response.Db_Error;
                        }
                    }
                    else {
                        return Database_Transaction_Response.Db_Error;
                    }
                }
                else {
                    oConn.RollBackTransaction(true);
                    return Database_Transaction_Response.Db_Error;
                }
            }
            catch {
                oConn.RollBackTransaction(true);
                return Database_Transaction_Response.DB_FAIL;
            }
            finally {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Moves a deal into the send-for-verification state. It first runs a statement against
        /// vw_splitdeal for the deal, and if that reports false it returns Db_Error without
        /// changing either table. Otherwise it opens a transaction, sets FX_Deal_Type to 'To
        /// verify' in dealsfx and Merge_Send_YN to 'Y' in dealsfx_misc, and commits only when both
        /// updates succeed. The catch calls RollBackTransaction and returns DB_FAIL.
        /// </summary>
        internal Database_Transaction_Response CheckSaveSend_merge(string strdealno, ref DataTable dtmerge) {
            IDbDataParameter[] parms = new IDbDataParameter[1];
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                this.SQL.AppendLine(" select * FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..vw_splitdeal ").Append(DB_Com_Methods.WNLC()).AppendLine(" where Deal_No = @strdealno ");
                parms[0] = oConn.GetINParameter("@strdealno", strdealno, System.Data.DbType.String);
                if (this.oConn.ExecuteSQL(this.SQL.ToString(), parms)) {
                    this.SQL = new StringBuilder();
                    // The transaction starts only after the first statement, so just the two
                    // updates below are committed or rolled back together.
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").Append(DB_Com_Methods.WRLC()).AppendLine("  set FX_Deal_Type = \'To verify\'");
                    this.SQL.AppendLine(" where Deal_NO = @strdealno ");
                    parms[0] = oConn.GetINParameter("@strdealno", strdealno, System.Data.DbType.String);
                    if (this.oConn.ExecuteSQL(this.SQL.ToString(), parms)) {
                        SQL = new StringBuilder();
                        this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").Append(DB_Com_Methods.WRLC()).AppendLine(" set Merge_Send_YN = \'Y\' ");
                        this.SQL.AppendLine(" where DFM_Deal_No =@strdealno ");
                        parms[0] = oConn.GetINParameter("@strdealno", strdealno, System.Data.DbType.String);
                        if (this.oConn.ExecuteSQL(this.SQL.ToString(), parms)) {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            return Database_Transaction_Response.Success;
                        }
                        else {
                            oConn.RollBackTransaction(true);
                            return Database_Transaction_Response.Db_Error;
                        }
                    }
                    else {
                        oConn.RollBackTransaction(true);
                        return Database_Transaction_Response.Db_Error;
                    }
                }
                else {
                    return Database_Transaction_Response.Db_Error;
                }
            }
            catch {
                oConn.RollBackTransaction(true);
                return Database_Transaction_Response.DB_FAIL;
            }
            finally {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Verifies a merged child deal. It sets FX_Deal_Type to 'Verified' and BO_Verified_YN to
        /// 'Y' in dealsfx, writes the verify time and user to dealsfx_misc, then reads vw_splitdeal
        /// rows into dtmerge. No transaction is opened in this method. Returns Success when the
        /// final read has rows, NodataFound when it has none, Db_Error when either update reports
        /// false, and DB_FAIL on exceptions, including a null table from the read.
        /// </summary>
        internal Database_Transaction_Response VerifyDeal_ForMerge(string strmergeverifyat, string strmergeverifyby, string strchild, ref DataTable dtmerge) {
            IDbDataParameter[] parms = new IDbDataParameter[1];
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").Append(DB_Com_Methods.WRLC()).AppendLine(" set FX_Deal_Type = \'Verified\'");
                this.SQL.AppendLine(" , BO_Verified_YN = \'Y\' where Deal_NO =@strchild ");
                parms[0] = oConn.GetINParameter("@strchild", strchild, System.Data.DbType.String);
                if (this.oConn.ExecuteSQL(this.SQL.ToString(), parms)) {
                    SQL = new StringBuilder();
                    // Merge_Verified_At takes the caller's strmergeverifyat value as given, while
                    // the other methods stamp time on the server with GETDATE.
                    this.SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").Append(DB_Com_Methods.WRLC()).AppendLine(" set Merge_Verified_At=@strmergeverifyat ");
                    this.SQL.AppendLine(" ,Merge_Verified_By=@strmergeverifyby  ");
                    this.SQL.AppendLine(" where DFM_Deal_No =@strchild ");
                    Array.Resize(ref parms, 3);
                    parms[0] = oConn.GetINParameter("@strmergeverifyat", strmergeverifyat, System.Data.DbType.String);
                    parms[1] = oConn.GetINParameter("@strmergeverifyby", strmergeverifyby, System.Data.DbType.String);
                    parms[2] = oConn.GetINParameter("@strchild", strchild, System.Data.DbType.String);
                    if (this.oConn.ExecuteSQL(this.SQL.ToString(), parms)) {
                        SQL = new StringBuilder();
                        this.SQL.AppendLine(" select * FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..vw_splitdeal ").AppendLine(" where ");
                        this.SQL.AppendLine(" FX_Deal_Type = \'Merge Send\' or FX_Deal_Type = \'Verified\'");
                        this.SQL.AppendLine(" and Child_Ref_DealsFX =@strchild ");
                        // Resizing to one slot keeps the first element, which is then replaced by
                        // the single parameter the read needs.
                        Array.Resize(ref parms, 1);
                        parms[0] = oConn.GetINParameter("@strchild", strchild, System.Data.DbType.String);
                        dtmerge = this.oConn.GetDataTable(this.SQL.ToString(), parms);
                        if ((dtmerge.Rows.Count > 0)) {
                            return Database_Transaction_Response.Success;
                        }
                        else {
                            return Database_Transaction_Response.NodataFound;
                        }
                    }
                    else {
                        return Database_Transaction_Response.Db_Error;
                    }
                }
                else {
                    return Database_Transaction_Response.Db_Error;
                }
            }
            catch {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Reads every HolidayCalendar row (currency, date, name and type). It is the only method
        /// that asks the factory for a DefinitionDBName accessor. Returns Success when rows come
        /// back, NodataFound for an empty table, and DB_FAIL on exceptions, including a null table.
        /// </summary>
        internal Database_Transaction_Response GetHolidayCcyPairs(ref DataTable _dtHolidayCcyPairsDetails) {
            try {
                this.SQL = new StringBuilder();
                if ((this.oConn == null)) {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                this.SQL.AppendLine(" Select HolidayCcy,HolidayDate, HolidayName, HolidayType FROM  ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WRLC());
                _dtHolidayCcyPairsDetails = this.oConn.GetDataTable(this.SQL.ToString());
                if ((_dtHolidayCcyPairsDetails.Rows.Count > 0)) {
                    return Database_Transaction_Response.Success;
                }
                else {
                    return Database_Transaction_Response.NodataFound;
                }
            }
            catch {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Returns the largest total tenor length across the given currency pairs. For each pair in
        /// PairCSV, the inner query adds the absolute RSP_TenorDays of rows whose tenor code is in
        /// TenorCodeCSV and whose swap-points code equals SwappointCode. The outer query then takes
        /// the maximum of those sums. For example, if pair A has rows of 30 and -61 days it sums to
        /// 91, and pair B with one 92-day row gives 92, so the result is 92.
        /// </summary>
        internal int GetTenorDays(string PairCSV, string TenorCodeCSV, string SwappointCode) {
            string TenorDays = string.Empty;
            try {
                // Unlike the other methods, this one always assigns a new RatesDBName accessor,
                // with no null check or finally, so oConn is still set when it returns.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                IDbDataParameter[] parms = new IDbDataParameter[3];
                parms[0] = oConn.GetINParameter("@PairCSV", PairCSV, System.Data.DbType.String);
                parms[1] = oConn.GetINParameter("@Code", TenorCodeCSV, System.Data.DbType.String);
                parms[2] = oConn.GetINParameter("@SwapCode", SwappointCode, System.Data.DbType.String);
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT MAX(Tenor) FROM");
                // The table has no database prefix, so it resolves in the current database of
                // oConn's connection, while both lists are split by ParmsToList in the deal
                // database.
                SQL.Append("(SELECT SUM(Abs(Cast((RSP_TenorDays) as INT))) [Tenor] FROM dbo.RatesSwapPoints").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE RSP_Ccy_Pair IN (SELECT Value FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(".dbo.ParmsToList(@PairCSV,\',\')) AND ");
                SQL.AppendLine("RSP_TenorCode IN (SELECT Value FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(".dbo.ParmsToList(@Code,\',\')) AND ");
                SQL.AppendLine("RSP_SwapPointsCode=@SwapCode").Append("Group by RSP_Ccy_Pair) A");
                TenorDays = Convert.ToString(oConn.ExecuteScalar(SQL.ToString(), parms, "0"));
                // MAX over no matching rows yields NULL, and Convert.ToString turns that DBNull or
                // null into an empty string, so this case returns 0 instead of reaching
                // Convert.ToInt32.
                if (string.IsNullOrEmpty(TenorDays)) {
                    return 0;
                }
                else {
                    return Convert.ToInt32(TenorDays);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when the entity's currency-pair table has a row whose Pair text equals this
        /// value exactly and whose Pair_GoodOrderYN is 'Y'. The pair is embedded in a
        /// DataTable.Select filter, so single quotes are doubled and null becomes an empty string;
        /// for example, O'X becomes 'O''X' in the filter. Any exception, including one from
        /// GetCcyPairDetails, is rethrown.
        /// </summary>
        internal bool IsStandardPair(string pair, string EntityID) {

            try {

                DataTable dtpair = new DataTable("Pairs");
                DataRow[] rows = oDB.GetCcyPairDetails(EntityID).Select("Pair = '" + (pair ?? string.Empty).Replace("'", "''") + "' AND Pair_GoodOrderYN= 'Y'");

                if (rows != null && rows.Length > 0) {
                    return true;
                }
                else {
                    return false;
                }

            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a pair in whichever currency order the entity marks as standard, formatted with
        /// " - " between the codes. For "USD-EUR" it tries "USD - EUR" first, then "EUR - USD", and
        /// returns the first one IsStandardPair accepts. If neither order is accepted it throws an
        /// exception whose message names the pair.
        /// </summary>
        internal string GetStandardPair(string pair, string EntityID)
        {

            try {

                // The split happens at the first hyphen. A pair with no hyphen makes IndexOf
                // return -1, so Substring(0, -1) throws, and the catch rethrows it.
                string Ccy1 = pair.Substring(0, pair.IndexOf("-")).Trim();
                // The length pair.Length - 1 - index takes everything after the hyphen. For
                // "USD-EUR", 7 - 1 - 3 = 3 characters starting at index 4 gives "EUR", and Trim
                // removes any spaces around it.
                string Ccy2 = pair.Substring(pair.IndexOf("-") + 1, pair.Length - 1 - pair.IndexOf("-")).Trim();

                // Both codes are trimmed and rejoined with " - ", so input written as "USD-EUR" or
                // "USD - EUR" produces the same exact-text lookup.
                if (IsStandardPair(Ccy1 + " - " + Ccy2, EntityID)) {
                    return Ccy1 + " - " + Ccy2;
                }
                else if (IsStandardPair(Ccy2 + " - " + Ccy1, EntityID)) {
                    return Ccy2 + " - " + Ccy1;
                }
                else {
                    throw new Exception(Ccy1 + " - " + Ccy2 + " is not standard pair");
                }
            }
            catch (Exception exp) {
                throw exp;
            }
        }

    }
}
