/*
 * Reads and saves FX rateset spreads by currency pair, and looks up the ratesets, transaction
 * types and entities used to pick them. GetCurrency lists the pairs that have spot rates and
 * left-joins any spread row for a transaction type. DB_InsertRateSetData saves spreads item by
 * item. In one mode it writes pending values; in the other it copies pending values into the
 * verified columns, and each mode adds rows to FX_Rateset_Spread_Log. The methods share the strSQL
 * builder and the oConn accessor fields. Only some methods clear oConn when they finish, so the
 * database an accessor was requested for depends on which method ran before.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using DBManager = PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.Services.MarketServices;

namespace PelroRio.Services.MarketServices.DB
{
    /// <summary>
    /// Builds SQL text with database-qualified table names and runs it through a DBManager
    /// accessor, passing values as parameters. Every public method returns a DataTable, a string or
    /// a bool.
    /// </summary>
    class DB_RatesetSpreadSetup
    {
        #region Variable Definition
        /// <summary>
        /// Query text builder shared by the methods. Each query replaces it with a new builder.
        /// GetCurrency and DB_InsertRateSetData set it to null in their finally blocks.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor created lazily when null. GetCurrency and DB_Get_TransactionType reset it to
        /// null in finally. GetRateSetData and GetRateSetID leave it set. A later GetCurrency on
        /// the same instance then reuses that accessor, which was requested for CommonDBName
        /// instead of DefinitionDBName.
        /// </summary>
        DBManager.IFINIQDBAccess oConn;
        
        #endregion
        #region Variable Declaration
        /// <summary>
        /// Overwritten by every GetInstance call, so it only ever holds the most recently created
        /// object.
        /// </summary>
        private static DB_RatesetSpreadSetup _Instance;
        #endregion
        #region Get Instancee
        /// <summary>
        /// Constructs a fresh instance on every call rather than reusing _Instance. Two callers
        /// therefore share field state only if they pass the same returned reference around.
        /// </summary>
        internal static DB_RatesetSpreadSetup GetInstance()
        {
            try
            {
                _Instance = new DB_RatesetSpreadSetup();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _Instance;
        }
        #endregion

        /// <summary>
        /// Returns one row per qualifying currency pair, with Code and ID from CrossDef, plus that
        /// pair's spread row for TransactionType if there is one. Status decides whether verified
        /// or pending spread columns are read. BankLocalCurrency and StrShowAllCurrencyPair narrow
        /// the pair list.
        /// </summary>
        public DataTable GetCurrency(string TransactionType, string Status, string BankLocalCurrency, string StrShowAllCurrencyPair)
        {
            // Both parameters are always supplied, including @BankLocalCurrency when the built SQL
            // does not reference it.
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            // Extra join condition, set only in the "P" case; otherwise it stays empty and adds
            // nothing to the ON clause.
            string strincond = string.Empty;
            try
            {
                // Created only when null, so an accessor left by GetRateSetData, GetRateSetID or
                // DB_GetEntity on this instance is reused here.
                if (oConn == null)
                {
                    oConn = DBManager.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBManager.DBN.DefinitionDBName);
                }
                strSQL = new StringBuilder();
               // The select list ends with a comma here; the Status switch appends the spread
               // columns and the IsPending column that complete it.
               strSQL.AppendLine("Select FRS.FRS_Rateset_ID As RateSetID, ID ,Code, ");
                switch(Status)
                
            {
                    // "V" reads the verified spread columns and tags every row with the literal
                    // 'V' under the name IsPending.
                    case "V":strSQL.AppendLine("FRS.FRS_Bid_Spread As BidSpread,FRS.FRS_Bid_Spread_2 as TTBidSpread,FRS.FRS_Offer_Spread AS AskSpread");
                        strSQL.AppendLine(" ,'V' IsPending ");
                        break;
                        // "UV" reads the unverified columns under the same aliases, BidSpread,
                        // TTBidSpread and AskSpread, so callers read one set of names for either
                        // status. The literal 'UV' and the stored IsPending column are both
                        // selected under the name IsPending, together with IsVerify.
                        case "UV":strSQL.AppendLine("FRS.FRS_Bid_Spread_UnVerified As BidSpread,FRS.FRS_Bid_Spread_UnVerified_2 as TTBidSpread,FRS.FRS_Offer_Spread_UnVerified AS AskSpread");
                        strSQL.AppendLine(" ,'UV' IsPending,IsVerify,IsPending ");
                        break;
                        // "P" reads the same unverified columns as "UV". It also sets strincond so
                        // that only spread rows with IsPending = 'P' are joined.
                        case "P":strSQL.AppendLine("FRS.FRS_Bid_Spread_UnVerified As BidSpread,FRS.FRS_Bid_Spread_UnVerified_2 as TTBidSpread,FRS.FRS_Offer_Spread_UnVerified AS AskSpread");
                        strSQL.AppendLine(" ,'P' IsPending ");
                        strincond = " AND FRS.IsPending = 'P' ";
                        break;
            }
                // Derived table CD: the distinct (Code, ID) pairs from a two-branch UNION, which
                // the spread table is joined to further down.
                strSQL.AppendLine(" FROM ");
                strSQL.AppendLine("( SELECT CD.code,CD.ID");
                strSQL.AppendLine("FROM " + DBManager.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD ");
                // First branch: non-cross pairs (AssetCross = 'N') whose code has a matching
                // PairCode row in RatesSpotBidAsk. The comma join is resolved by the WHERE
                // conditions that follow.
                strSQL.AppendLine("WITH (NOLOCK) \t," + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk R");
                strSQL.AppendLine("WITH (NOLOCK) WHERE CD.AssetCross = 'N'");
                strSQL.AppendLine("AND UPPER(CD.AssetOrder) = 'STANDARD'");
                strSQL.AppendLine("AND CD.Code = R.PairCode");
                strSQL.AppendLine("AND CD.TypeMarket = 'FX'");
                strSQL.AppendLine("AND (");
                // A NULL TypeAsset fails both inequalities under SQL comparison rules, so such
                // pairs are left out as well as 'BS' and ''.
                strSQL.AppendLine("CD.TypeAsset <> 'BS'");
                strSQL.AppendLine("AND CD.TypeAsset <> '')");
                strSQL.AppendLine("AND CD.ActivationFlag = 1");
                // UNION, not UNION ALL, so a (Code, ID) pair produced by both branches appears
                // once.
                strSQL.AppendLine(" UNION ");
                strSQL.AppendLine("Select CD.Code");
                strSQL.AppendLine(",CD.ID ");
                strSQL.AppendLine("FROM " + DBManager.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD");
                // Second branch: cross pairs are kept only when both their left and right USD legs
                // have a spot row. The table is joined twice, as LR and RR.
                strSQL.AppendLine("WITH (NOLOCK)\t," + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk LR");
                strSQL.AppendLine("WITH (NOLOCK)\t," + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RR ");
                strSQL.AppendLine("WITH (NOLOCK) WHERE CD.AssetCross = 'Y'");
                strSQL.AppendLine("AND UPPER(CD.AssetOrder) = 'STANDARD'");
                strSQL.AppendLine("AND CD.Left_USD_Pair = LR.PairCode");
                strSQL.AppendLine("AND CD.Right_USD_Pair = RR.PairCode");
                strSQL.AppendLine("AND CD.ActivationFlag = 1");
                strSQL.AppendLine("AND CD.TypeMarket = 'FX'");
                // The match on "Y" or "YES" ignores case, so "yes" or "Y" skips the currency
                // filter entirely. The filter is appended after the cross-pair branch's WHERE,
                // inside the derived table, so it restricts only the second UNION branch.
                if (!(StrShowAllCurrencyPair.ToUpper() == "Y" | StrShowAllCurrencyPair.ToUpper() == "YES"))
                {
                    // A non-empty bank local currency keeps cross pairs that have it on either
                    // side. With no local currency given, 'USD' is used in the same way.
                    if (!string.IsNullOrEmpty(BankLocalCurrency))
                    {
                        strSQL.AppendLine("AND (");
                        strSQL.AppendLine(" CD.Asset1 = @BankLocalCurrency ");
                        strSQL.AppendLine("OR CD.Asset2 = @BankLocalCurrency ");
                    }
                    else
                    {
                        strSQL.AppendLine("AND (");
                        strSQL.AppendLine("CD.Asset1 = 'USD'");
                        strSQL.AppendLine("OR CD.Asset2 = 'USD'");
                    }
                    strSQL.AppendLine(" )");
                }
                // The LEFT OUTER JOIN keeps every pair from CD even without a spread row. Those
                // rows come back with RateSetID and the spread columns as NULL.
                strSQL.AppendLine(") CD LEFT OUTER JOIN ");
                strSQL.AppendLine(DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread FRS");
                // The transaction type and, for "P", the pending test sit in the ON clause, not in
                // a WHERE clause. For example, under Status "P" a pair whose row has IsPending =
                // 'V' is still listed, with NULL spreads.
                strSQL.AppendLine("ON CD.ID = FRS.FRS_Pair_ID AND FRS.FRS_TransactionType = @FRS_TransactionType " + strincond);
                
                strSQL.AppendLine("order by Code");
                parameters[0] = oConn.GetINParameter("@FRS_TransactionType", TransactionType, DbType.String);
                parameters[1] = oConn.GetINParameter("@BankLocalCurrency", BankLocalCurrency, DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing oConn makes the next call on this instance request a new accessor.
                oConn = null;
                strSQL = null;
                parameters = null;
            }
        }

        /// <summary>
        /// Saves each item's spreads, keyed by pair code, rateset ID and transaction type. With
        /// isVerified false, it inserts a new pending row or updates the pending columns of an
        /// existing row. With isVerified true, it promotes the item's pending values into the
        /// verified columns. Every write is followed by audit rows. Returns true only when no item
        /// raised an exception.
        /// </summary>
        public bool DB_InsertRateSetData(DCInsertRateSetData[] INRateSetSpreadData, string EntityID, string UserID, string UserIP,bool isVerified)
        {
            DBManager.IFINIQDBAccess objDBConnection = null;
            string strTempLogString = string.Empty;
            try
            {
                strSQL = new StringBuilder();
                IDbDataParameter[] temPara;
                // objDBConnection was set to null just above, so every call creates a new accessor
                // on the rates database.
                if (objDBConnection == null)
                { objDBConnection = DBManager.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBManager.DBN.RatesDBName); }
                foreach (DCInsertRateSetData item in INRateSetSpreadData)
                {
                    try
                    {
                        temPara = new IDbDataParameter[4];
                        
                        strSQL = new StringBuilder();
                        // Finds an existing spread row for this item's pair code, rateset and
                        // transaction type. Its FRS_ID decides between insert and update below.
                        strSQL.AppendLine("select FRS_ID from " + DBManager.PELRORIO_DBN.Instance().RatesDBName);
                        strSQL.AppendLine("..FX_Rateset_Spread where FRS_Pair_Code = @FRS_Pair_Code  ");
                        strSQL.AppendLine("AND FRS_RateSet_ID = @FRS_Rateset_ID");
                        strSQL.AppendLine("AND FRS_TransactionType = @FRS_TransactionType ");
                        temPara[0] = objDBConnection.GetINParameter("@FRS_Pair_Code", item.FRS_Pair_Code, DbType.String);
                        temPara[1] = objDBConnection.GetINParameter("@FRS_Rateset_ID", item.FRS_Rateset_ID, DbType.String);
                        temPara[2] = objDBConnection.GetINParameter("@FRS_TransactionType", item.FRS_TransactionType, DbType.String);
                        // strId holds the found FRS_ID, converted to a string; the next branch
                        // treats a null or empty value as no existing row.
                        string strId = Convert.ToString(objDBConnection.ExecuteStringScalar(strSQL.ToString(), temPara, ""));
                        
                        // Pending save. A new row gets both verified and unverified columns from
                        // the item. An existing row gets only its unverified columns changed.
                        if (!isVerified)
                        {
                            if (string.IsNullOrEmpty(strId))
                            {
                                // A new FRS_ID is taken from DB_Com_Methods for FX_Rateset_Spread
                                // before the insert.
                                strId = DBManager.DB_Com_Methods.GetNextValueString(objDBConnection, "FX_Rateset_Spread", "FRS_ID");
                                temPara = new IDbDataParameter[23];
                                strSQL = new StringBuilder();
                                // New rows are written with entity NULL, creation time from
                                // GETDATE(), and Verified_At and Updated_At NULL. IsVerify is 'N'
                                // and IsPending is 'P', so they show up under GetCurrency status
                                // "P".
                                strSQL.AppendLine("INSERT INTO " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread ");
                                strSQL.AppendLine("(FRS_ID,FRS_Entity_ID,FRS_RateSet_ID,FRS_Pair_ID,FRS_Pair_Code,FRS_TransactionType,");
                                strSQL.AppendLine("FRS_Bid_Spread,FRS_Bid_Spread_2,FRS_Offer_Spread,FRS_Mid_Spread,FRS_Bid_Spread_UnVerified,FRS_Bid_Spread_UnVerified_2,");
                                strSQL.AppendLine("FRS_Offer_Spread_UnVerified,FRS_Mid_Spread_UnVerified,FRS_Misc1,FRS_Misc2,FRS_Misc3,");
                                strSQL.AppendLine("FRS_Misc4,FRS_Misc5,FRS_Created_At,FRS_Created_By,FRS_Verified_At,FRS_Verified_By,");
                                strSQL.AppendLine("FRS_Updated_At,FRS_Updated_By,IsVerify,IsPending)");
                                strSQL.AppendLine("VALUES");
                                strSQL.AppendLine(" (@FRS_ID,NULL,@FRS_Rateset_ID,@FRS_Pair_ID,@FRS_Pair_Code,@FRS_TransactionType,");
                                strSQL.AppendLine("@FRS_Bid_Spread,@FRS_TT_Bid_Spread,@FRS_Offer_Spread,@FRS_Mid_Spread,@FRS_Bid_Spread_UnVerified,@FRS_TT_Bid_Spread_UnVerified,");
                                strSQL.AppendLine("@FRS_Offer_Spread_UnVerified,@FRS_Mid_Spread_UnVerified,@FRS_Misc1,@FRS_Misc2,@FRS_Misc3,");
                                strSQL.AppendLine("@FRS_Misc4,@FRS_Misc5,GETDATE(),@FRS_Created_By, NULL,@FRS_Verified_By, NULL,@FRS_Updated_By,'N','P')");
                                temPara[0] = objDBConnection.GetINParameter("@FRS_ID", strId.Trim(), DbType.String);
                                temPara[1] = objDBConnection.GetINParameter("@FRS_Entity_ID", EntityID, DbType.String);
                                temPara[2] = objDBConnection.GetINParameter("@FRS_Rateset_ID", item.FRS_Rateset_ID, DbType.String);
                                temPara[3] = objDBConnection.GetINParameter("@FRS_Pair_ID", item.FRS_Pair_ID, DbType.String);
                                temPara[4] = objDBConnection.GetINParameter("@FRS_Pair_Code", item.FRS_Pair_Code, DbType.String);
                                temPara[5] = objDBConnection.GetINParameter("@FRS_TransactionType", item.FRS_TransactionType, DbType.String);
                                // CheckForNullEmptyString turns a missing or empty spread into a
                                // database NULL instead of an empty string.
                                temPara[6] = objDBConnection.GetINObjectParameter("@FRS_Bid_Spread", CheckForNullEmptyString(item.FRS_Bid_Spread), DbType.String);
                                temPara[7] = objDBConnection.GetINObjectParameter("@FRS_Offer_Spread", CheckForNullEmptyString(item.FRS_Offer_Spread), DbType.String);
                                temPara[8] = objDBConnection.GetINObjectParameter("@FRS_Mid_Spread", CheckForNullEmptyString(item.FRS_Mid_Spread), DbType.String);
                                temPara[9] = objDBConnection.GetINObjectParameter("@FRS_Bid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Bid_Spread_UnVerified), DbType.String);
                                temPara[10] = objDBConnection.GetINObjectParameter("@FRS_Offer_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Offer_Spread_UnVerified), DbType.String);
                                temPara[11] = objDBConnection.GetINObjectParameter("@FRS_Mid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Mid_Spread_UnVerified), DbType.String);
                                temPara[12] = objDBConnection.GetINParameter("@FRS_Misc1", item.FRS_Misc1, DbType.String);
                                temPara[13] = objDBConnection.GetINParameter("@FRS_Misc2", item.FRS_Misc2, DbType.String);
                                temPara[14] = objDBConnection.GetINParameter("@FRS_Misc3", item.FRS_Misc3, DbType.String);
                                temPara[15] = objDBConnection.GetINParameter("@FRS_Misc4", item.FRS_Misc4, DbType.String);
                                temPara[16] = objDBConnection.GetINParameter("@FRS_Misc5", item.FRS_Misc5, DbType.String);
                                temPara[17] = objDBConnection.GetINParameter("@FRS_Created_By", item.FRS_Created_By, DbType.String);
                                temPara[18] = objDBConnection.GetINParameter("@FRS_Verified_By", item.FRS_Verified_By, DbType.String);
                                temPara[19] = objDBConnection.GetINParameter("@FRS_Updated_By", item.FRS_Updated_By, DbType.String);
                                temPara[20] = objDBConnection.GetINObjectParameter("@FRS_TT_Bid_Spread", CheckForNullEmptyString(item.FRS_TT_Bid_Spread), DbType.String);
                                temPara[21] = objDBConnection.GetINObjectParameter("@FRS_TT_Bid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_TT_Bid_Spread_UnVerified), DbType.String);
                                objDBConnection.ExecuteSQL(strSQL.ToString(), temPara);
                                IDbDataParameter[] temPara1 = new IDbDataParameter[24];
                                strSQL = new StringBuilder();
                                // Audit copy of the inserted row, built from the same parameter
                                // values. It is marked IUDType 'I', Old_New_Flag 'N' and
                                // Sequence_Id 1, with the acting UserID and UserIP.
                                strSQL.AppendLine("INSERT INTO " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread_Log ");
                                strSQL.AppendLine("(FRS_ID,FRS_Entity_ID,FRS_RateSet_ID,FRS_Pair_ID,FRS_Pair_Code,FRS_TransactionType,");
                                strSQL.AppendLine("FRS_Bid_Spread,FRS_Bid_Spread_2,FRS_Offer_Spread,FRS_Mid_Spread,FRS_Bid_Spread_UnVerified,FRS_Bid_Spread_UnVerified_2,");
                                strSQL.AppendLine("FRS_Offer_Spread_UnVerified,FRS_Mid_Spread_UnVerified,FRS_Misc1,FRS_Misc2,FRS_Misc3,");
                                strSQL.AppendLine("FRS_Misc4,FRS_Misc5,FRS_Created_At,FRS_Created_By,FRS_Verified_At,FRS_Verified_By,");
                                strSQL.AppendLine("FRS_Updated_At,FRS_Updated_By,IsVerify,IsPending, ");
                                strSQL.AppendLine("Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,");
                                strSQL.AppendLine("Audit_Ip,Audit_Misc1,Audit_Misc2,Audit_Misc3)");
                                strSQL.AppendLine("VALUES");
                                strSQL.AppendLine(" (@FRS_ID,NULL,@FRS_Rateset_ID,@FRS_Pair_ID,@FRS_Pair_Code,@FRS_TransactionType,");
                                strSQL.AppendLine("@FRS_Bid_Spread,@FRS_TT_Bid_Spread,@FRS_Offer_Spread,@FRS_Mid_Spread,@FRS_Bid_Spread_UnVerified,@FRS_TT_Bid_Spread_UnVerified,");
                                strSQL.AppendLine("@FRS_Offer_Spread_UnVerified,@FRS_Mid_Spread_UnVerified,@FRS_Misc1,@FRS_Misc2,@FRS_Misc3,");
                                strSQL.AppendLine("@FRS_Misc4,@FRS_Misc5,GETDATE(),@FRS_Created_By, NULL,@FRS_Verified_By, NULL,@FRS_Updated_By,'N','P',");
                                // Audit_Id is the current maximum plus one, computed inside the
                                // insert. With an empty log it is 1; with a maximum of 41 it is
                                // 42.
                                strSQL.AppendLine("(SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread_Log), ");
                                strSQL.AppendLine("'I','N',@Audit_Action_By,GETDATE(),");
                                strSQL.AppendLine("1,@Audit_Ip,NULL,NULL,NULL)");

                                temPara1[0] = objDBConnection.GetINParameter("@FRS_ID", strId.Trim(), DbType.String);
                                temPara1[1] = objDBConnection.GetINParameter("@FRS_Entity_ID", EntityID, DbType.String);
                                temPara1[2] = objDBConnection.GetINParameter("@FRS_Rateset_ID", item.FRS_Rateset_ID, DbType.String);
                                temPara1[3] = objDBConnection.GetINParameter("@FRS_Pair_ID", item.FRS_Pair_ID, DbType.String);
                                temPara1[4] = objDBConnection.GetINParameter("@FRS_Pair_Code", item.FRS_Pair_Code, DbType.String);
                                temPara1[5] = objDBConnection.GetINParameter("@FRS_TransactionType", item.FRS_TransactionType, DbType.String);
                                temPara1[6] = objDBConnection.GetINObjectParameter("@FRS_Bid_Spread", CheckForNullEmptyString(item.FRS_Bid_Spread), DbType.String);
                                temPara1[7] = objDBConnection.GetINObjectParameter("@FRS_Offer_Spread", CheckForNullEmptyString(item.FRS_Offer_Spread), DbType.String);
                                temPara1[8] = objDBConnection.GetINParameter("@FRS_Mid_Spread", item.FRS_Mid_Spread, DbType.String);
                                temPara1[9] = objDBConnection.GetINObjectParameter("@FRS_Bid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Bid_Spread_UnVerified), DbType.String);
                                temPara1[10] = objDBConnection.GetINObjectParameter("@FRS_Offer_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Offer_Spread_UnVerified), DbType.String);
                                temPara1[11] = objDBConnection.GetINParameter("@FRS_Mid_Spread_UnVerified", item.FRS_Mid_Spread_UnVerified, DbType.String);
                                temPara1[12] = objDBConnection.GetINParameter("@FRS_Misc1", item.FRS_Misc1, DbType.String);
                                temPara1[13] = objDBConnection.GetINParameter("@FRS_Misc2", item.FRS_Misc2, DbType.String);
                                temPara1[14] = objDBConnection.GetINParameter("@FRS_Misc3", item.FRS_Misc3, DbType.String);
                                temPara1[15] = objDBConnection.GetINParameter("@FRS_Misc4", item.FRS_Misc4, DbType.String);
                                temPara1[16] = objDBConnection.GetINParameter("@FRS_Misc5", item.FRS_Misc5, DbType.String);
                                temPara1[17] = objDBConnection.GetINParameter("@FRS_Created_By", item.FRS_Created_By, DbType.String);
                                temPara1[18] = objDBConnection.GetINParameter("@FRS_Verified_By", item.FRS_Verified_By, DbType.String);
                                temPara1[19] = objDBConnection.GetINParameter("@FRS_Updated_By", item.FRS_Updated_By, DbType.String);
                                temPara1[20] = objDBConnection.GetINObjectParameter("@FRS_TT_Bid_Spread", CheckForNullEmptyString(item.FRS_TT_Bid_Spread), DbType.String);
                                temPara1[21] = objDBConnection.GetINObjectParameter("@FRS_TT_Bid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_TT_Bid_Spread_UnVerified), DbType.String);
                                temPara1[22] = objDBConnection.GetINParameter("@Audit_Action_By", UserID, DbType.String);
                                temPara1[23] = objDBConnection.GetINParameter("@Audit_Ip", UserIP, DbType.String);
                                objDBConnection.ExecuteSQL(strSQL.ToString(), temPara1);
                            }
                            else
                            {
                                // Existing row, pending save: only the unverified spreads and
                                // Misc1 to Misc5 are overwritten. The verified columns keep their
                                // values until a verified save. IsVerify is set to 'N' and
                                // IsPending to 'p'.
                                IDbDataParameter[] temPara1 = new IDbDataParameter[20];
                                strSQL = new StringBuilder();
                                strSQL.AppendLine("UPDATE " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread ");
                                strSQL.AppendLine("SET");
                                strSQL.AppendLine("FRS_Entity_ID=NULL,FRS_RateSet_ID=@FRS_Rateset_ID,FRS_Pair_ID=@FRS_Pair_ID,");
                                strSQL.AppendLine("FRS_Pair_Code=@FRS_Pair_Code,FRS_TransactionType=@FRS_TransactionType,");
                                strSQL.AppendLine("FRS_Bid_Spread_UnVerified=@FRS_Bid_Spread_UnVerified,");
                                strSQL.AppendLine("FRS_Bid_Spread_UnVerified_2=@FRS_TT_Bid_Spread_UnVerified,");
                                strSQL.AppendLine("FRS_Offer_Spread_UnVerified=@FRS_Offer_Spread_UnVerified,");
                                strSQL.AppendLine("FRS_Mid_Spread_UnVerified=@FRS_Mid_Spread_UnVerified,FRS_Misc1=@FRS_Misc1,");
                                strSQL.AppendLine("FRS_Misc2=@FRS_Misc2,FRS_Misc3=@FRS_Misc3,FRS_Misc4=@FRS_Misc4,FRS_Misc5=@FRS_Misc5,");
                                strSQL.AppendLine("FRS_Updated_At = GETDATE(), FRS_Updated_By=@FRS_Updated_By,IsVerify='N',IsPending='p'");
                                strSQL.AppendLine(" WHERE FRS_ID = @FRS_ID");

                                temPara1[0] = objDBConnection.GetINParameter("@FRS_Entity_ID", EntityID, DbType.String);
                                temPara1[1] = objDBConnection.GetINParameter("@FRS_Rateset_ID", item.FRS_Rateset_ID, DbType.String);
                                temPara1[2] = objDBConnection.GetINParameter("@FRS_Pair_ID", item.FRS_Pair_ID, DbType.String);
                                temPara1[3] = objDBConnection.GetINParameter("@FRS_Pair_Code", item.FRS_Pair_Code, DbType.String);
                                temPara1[4] = objDBConnection.GetINParameter("@FRS_TransactionType", item.FRS_TransactionType, DbType.String);
                                temPara1[5] = objDBConnection.GetINObjectParameter("@FRS_Bid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Bid_Spread_UnVerified), DbType.String);
                                temPara1[6] = objDBConnection.GetINObjectParameter("@FRS_Offer_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Offer_Spread_UnVerified), DbType.String);
                                temPara1[7] = objDBConnection.GetINObjectParameter("@FRS_Mid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Mid_Spread_UnVerified), DbType.String);
                                temPara1[8] = objDBConnection.GetINParameter("@FRS_Misc1", item.FRS_Misc1, DbType.String);
                                temPara1[9] = objDBConnection.GetINParameter("@FRS_Misc2", item.FRS_Misc2, DbType.String);
                                temPara1[10] = objDBConnection.GetINParameter("@FRS_Misc3", item.FRS_Misc3, DbType.String);
                                temPara1[11] = objDBConnection.GetINParameter("@FRS_Misc4", item.FRS_Misc4, DbType.String);
                                temPara1[12] = objDBConnection.GetINParameter("@FRS_Misc5", item.FRS_Misc5, DbType.String);
                                // Updated_By comes from the UserID argument, not from the item's
                                // FRS_Updated_By.
                                temPara1[13] = objDBConnection.GetINParameter("@FRS_Updated_By", UserID, DbType.String);
                                temPara1[14] = objDBConnection.GetINParameter("@FRS_ID", strId, DbType.String);
                                temPara1[15] = objDBConnection.GetINObjectParameter("@FRS_TT_Bid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_TT_Bid_Spread_UnVerified), DbType.String);
                                objDBConnection.ExecuteSQL(strSQL.ToString(), temPara1);
                                // After the update, the audit row is copied from the base row as
                                // it now stands. It is marked 'U', 'N' and Sequence_Id 2, so it
                                // records the new pending values.
                                IDbDataParameter[] temPara2 = new IDbDataParameter[3];
                                strSQL = new StringBuilder();
                                strSQL.AppendLine("INSERT INTO " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread_Log ");
                                strSQL.AppendLine("(FRS_ID,FRS_Entity_ID,FRS_RateSet_ID,FRS_Pair_ID,FRS_Pair_Code,FRS_TransactionType,");
                                strSQL.AppendLine("FRS_Bid_Spread,FRS_Bid_Spread_2,FRS_Offer_Spread,FRS_Mid_Spread,FRS_Bid_Spread_UnVerified,FRS_Bid_Spread_UnVerified_2,");
                                strSQL.AppendLine("FRS_Offer_Spread_UnVerified,FRS_Mid_Spread_UnVerified,FRS_Misc1,FRS_Misc2,FRS_Misc3,");
                                strSQL.AppendLine("FRS_Misc4,FRS_Misc5,FRS_Created_At,FRS_Created_By,FRS_Verified_At,FRS_Verified_By,");
                                strSQL.AppendLine("FRS_Updated_At,FRS_Updated_By,IsVerify,IsPending, ");
                                strSQL.AppendLine("Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,");
                                strSQL.AppendLine("Audit_Ip,Audit_Misc1,Audit_Misc2,Audit_Misc3)");
                                // The base row's columns are selected by name, in the order of the
                                // first 25 names in this list, so other columns of the base table
                                // are not fed into the log.
                                strSQL.AppendLine("select FRS_ID,FRS_Entity_ID,FRS_RateSet_ID,FRS_Pair_ID,FRS_Pair_Code,FRS_TransactionType,");
                                strSQL.AppendLine("FRS_Bid_Spread,FRS_Bid_Spread_2,FRS_Offer_Spread,FRS_Mid_Spread,FRS_Bid_Spread_UnVerified,FRS_Bid_Spread_UnVerified_2,");
                                strSQL.AppendLine("FRS_Offer_Spread_UnVerified,FRS_Mid_Spread_UnVerified,FRS_Misc1,FRS_Misc2,FRS_Misc3,");
                                strSQL.AppendLine("FRS_Misc4,FRS_Misc5,FRS_Created_At,FRS_Created_By,FRS_Verified_At,FRS_Verified_By,");
                                strSQL.AppendLine("FRS_Updated_At,FRS_Updated_By,IsVerify,IsPending,");
                                strSQL.AppendLine("(SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread_Log),");
                                strSQL.AppendLine("'U','N',@Audit_Action_By,GETDATE(),2,@Audit_Ip,NULL,NULL,NULL from");
                                // The FROM names FX_Rateset_Spread without a database prefix, so
                                // it is read from the connection's current database. This accessor
                                // was requested with DBN.RatesDBName.
                                strSQL.AppendLine("FX_Rateset_Spread where FRS_ID = @FRS_ID");

                                temPara2[0] = objDBConnection.GetINParameter("@FRS_ID", strId.Trim(), DbType.String);
                                temPara2[1] = objDBConnection.GetINParameter("@Audit_Action_By", UserID, DbType.String);
                                temPara2[2] = objDBConnection.GetINParameter("@Audit_Ip", UserIP, DbType.String);
                                objDBConnection.ExecuteSQL(strSQL.ToString(), temPara2);
                            }
                        }
                        else
                        {
                            // Verified save: first log the row as it was before promotion. It is
                            // marked 'U', Old_New_Flag 'O' and Sequence_Id 1, with IsVerify and
                            // IsPending written as the literals 'Y' and 'V' rather than the stored
                            // values.
                            IDbDataParameter[] temPara2 = new IDbDataParameter[3];
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("INSERT INTO " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread_Log ");
                            strSQL.AppendLine("(FRS_ID,FRS_Entity_ID,FRS_RateSet_ID,FRS_Pair_ID,FRS_Pair_Code,FRS_TransactionType,");
                            strSQL.AppendLine("FRS_Bid_Spread,FRS_Bid_Spread_2,FRS_Offer_Spread,FRS_Mid_Spread,FRS_Bid_Spread_UnVerified,FRS_Bid_Spread_UnVerified_2,");
                            strSQL.AppendLine("FRS_Offer_Spread_UnVerified,FRS_Mid_Spread_UnVerified,FRS_Misc1,FRS_Misc2,FRS_Misc3,");
                            strSQL.AppendLine("FRS_Misc4,FRS_Misc5,FRS_Created_At,FRS_Created_By,FRS_Verified_At,FRS_Verified_By,");
                            strSQL.AppendLine("FRS_Updated_At,FRS_Updated_By,IsVerify,IsPending, ");
                            strSQL.AppendLine("Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,");
                            strSQL.AppendLine("Audit_Ip,Audit_Misc1,Audit_Misc2,Audit_Misc3)");
                            strSQL.AppendLine("select RS.FRS_ID, RS.FRS_Entity_ID, RS.FRS_Rateset_ID, RS.FRS_Pair_ID,");
                            strSQL.AppendLine(" RS.FRS_Pair_Code,RS.FRS_TransactionType,RS.FRS_Bid_Spread,RS.FRS_Bid_Spread_2 ,RS.FRS_Offer_Spread ,");
                            strSQL.AppendLine("RS.FRS_Mid_Spread ,RS.FRS_Bid_Spread_UnVerified,RS.FRS_Bid_Spread_UnVerified_2 ,RS.FRS_Offer_Spread_UnVerified , ");
                            strSQL.AppendLine("RS.FRS_Mid_Spread_UnVerified,RS.FRS_Misc1 ,RS.FRS_Misc2 ,");
                            strSQL.AppendLine("RS.FRS_Misc3 ,RS.FRS_Misc4 ,RS.FRS_Misc5 ,RS.FRS_Created_At ,");
                            strSQL.AppendLine("RS.FRS_Created_By ,RS.FRS_Verified_At,RS.FRS_Verified_By ,RS.FRS_Updated_At ,");
                            strSQL.AppendLine("RS.FRS_Updated_By ,'Y','V'");
                            strSQL.AppendLine(",(SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread_Log),");
                            strSQL.AppendLine("'U','O',@Audit_Action_By,GETDATE(),1,@Audit_Ip,NULL,NULL,NULL from");
                            strSQL.AppendLine("FX_Rateset_Spread RS where FRS_ID = @FRS_ID");

                            temPara2[0] = objDBConnection.GetINParameter("@FRS_ID", strId.Trim(), DbType.String);
                            temPara2[1] = objDBConnection.GetINParameter("@Audit_Action_By", UserID, DbType.String);
                            temPara2[2] = objDBConnection.GetINParameter("@Audit_Ip", UserIP, DbType.String);
                            objDBConnection.ExecuteSQL(strSQL.ToString(), temPara2);

                            IDbDataParameter[] temPara1 = new IDbDataParameter[23];
                            strSQL = new StringBuilder();
                            // Promotes the pending values. The verified and unverified columns are
                            // both set from the item's unverified fields, and the row is stamped
                            // with verifier and time, IsVerify 'Y' and IsPending 'V'.
                            strSQL.AppendLine("UPDATE " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread ");
                            strSQL.AppendLine("SET");
                            strSQL.AppendLine("FRS_Entity_ID=NULL ,FRS_RateSet_ID=@FRS_Rateset_ID,FRS_Pair_ID=@FRS_Pair_ID,");
                            strSQL.AppendLine("FRS_Pair_Code=@FRS_Pair_Code,FRS_TransactionType=@FRS_TransactionType,");
                            // FRS_Bid_Spread_2 takes the TT unverified bid spread, and
                            // FRS_Offer_Spread_2 receives the same value as FRS_Offer_Spread.
                            strSQL.AppendLine("FRS_Bid_Spread=@FRS_Bid_Spread,FRS_Bid_Spread_2  = @FRS_TT_Bid_Spread_UnVerified,FRS_Offer_Spread=@FRS_Offer_Spread,FRS_Offer_Spread_2=@FRS_Offer_Spread,FRS_Mid_Spread=@FRS_Mid_Spread,");
                            strSQL.AppendLine("FRS_Bid_Spread_UnVerified=@FRS_Bid_Spread_UnVerified,FRS_Bid_Spread_UnVerified_2 = @FRS_TT_Bid_Spread_UnVerified,FRS_Offer_Spread_UnVerified=@FRS_Offer_Spread_UnVerified,");
                            strSQL.AppendLine("FRS_Mid_Spread_UnVerified=@FRS_Mid_Spread_UnVerified,FRS_Misc1=@FRS_Misc1,FRS_Misc2=@FRS_Misc2,");
                            strSQL.AppendLine("FRS_Misc3=@FRS_Misc3,FRS_Misc4=@FRS_Misc4,FRS_Misc5=@FRS_Misc5,FRS_Updated_At = GETDATE(),");
                            strSQL.AppendLine(" FRS_Updated_By=@FRS_Updated_By,FRS_Verified_At = GETDATE(), FRS_Verified_By=@FRS_Verified_By,IsVerify='Y',IsPending='V'");
                            strSQL.AppendLine(" WHERE FRS_ID =@FRS_ID ");
                            temPara1[0] = objDBConnection.GetINParameter("@FRS_Entity_ID", EntityID, DbType.String);
                            temPara1[1] = objDBConnection.GetINParameter("@FRS_Rateset_ID", item.FRS_Rateset_ID, DbType.String);
                            temPara1[2] = objDBConnection.GetINParameter("@FRS_Pair_ID", item.FRS_Pair_ID, DbType.String);
                            temPara1[3] = objDBConnection.GetINParameter("@FRS_Pair_Code", item.FRS_Pair_Code, DbType.String);
                            temPara1[4] = objDBConnection.GetINParameter("@FRS_TransactionType", item.FRS_TransactionType, DbType.String);
                            // The @FRS_Bid_Spread, @FRS_Offer_Spread and @FRS_Mid_Spread
                            // parameters are filled from the item's UnVerified fields. For
                            // example, an item with FRS_Bid_Spread_UnVerified "0.5" leaves both
                            // FRS_Bid_Spread and FRS_Bid_Spread_UnVerified at 0.5.
                            temPara1[5] = objDBConnection.GetINObjectParameter("@FRS_Bid_Spread", CheckForNullEmptyString(item.FRS_Bid_Spread_UnVerified), DbType.String);
                            temPara1[6] = objDBConnection.GetINObjectParameter("@FRS_Offer_Spread", CheckForNullEmptyString(item.FRS_Offer_Spread_UnVerified), DbType.String);
                            temPara1[7] = objDBConnection.GetINObjectParameter("@FRS_Mid_Spread", CheckForNullEmptyString(item.FRS_Mid_Spread_UnVerified), DbType.String);
                            temPara1[8] = objDBConnection.GetINObjectParameter("@FRS_Bid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Bid_Spread_UnVerified), DbType.String);
                            temPara1[9] = objDBConnection.GetINObjectParameter("@FRS_Offer_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Offer_Spread_UnVerified), DbType.String);
                            temPara1[10] = objDBConnection.GetINObjectParameter("@FRS_Mid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_Mid_Spread_UnVerified), DbType.String);
                            temPara1[11] = objDBConnection.GetINParameter("@FRS_Misc1", item.FRS_Misc1, DbType.String);
                            temPara1[12] = objDBConnection.GetINParameter("@FRS_Misc2", item.FRS_Misc2, DbType.String);
                            temPara1[13] = objDBConnection.GetINParameter("@FRS_Misc3", item.FRS_Misc3, DbType.String);
                            temPara1[14] = objDBConnection.GetINParameter("@FRS_Misc4", item.FRS_Misc4, DbType.String);
                            temPara1[15] = objDBConnection.GetINParameter("@FRS_Misc5", item.FRS_Misc5, DbType.String);
                            temPara1[16] = objDBConnection.GetINParameter("@FRS_Updated_By", UserID, DbType.String);
                            // The same UserID is recorded as both updater and verifier.
                            temPara1[17] = objDBConnection.GetINParameter("@FRS_Verified_By", UserID, DbType.String);
                            temPara1[18] = objDBConnection.GetINParameter("@FRS_ID", strId, DbType.String);
                            temPara1[19] = objDBConnection.GetINObjectParameter("@FRS_TT_Bid_Spread", CheckForNullEmptyString(item.FRS_TT_Bid_Spread), DbType.String);
                            temPara1[20] = objDBConnection.GetINObjectParameter("@FRS_TT_Bid_Spread_UnVerified", CheckForNullEmptyString(item.FRS_TT_Bid_Spread_UnVerified), DbType.String);
                            objDBConnection.ExecuteSQL(strSQL.ToString(), temPara1);
                            IDbDataParameter[] temPara3 = new IDbDataParameter[3];
                            strSQL = new StringBuilder();
                            // Second audit row, copied from the promoted base row. It is marked
                            // 'U', 'N' and Sequence_Id 2, so Sequence_Id 1 and 2 form the before
                            // and after pair of this verification.
                            strSQL.AppendLine("INSERT INTO " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread_Log ");
                            strSQL.AppendLine("(FRS_ID,FRS_Entity_ID,FRS_RateSet_ID,FRS_Pair_ID,FRS_Pair_Code,FRS_TransactionType,");
                            strSQL.AppendLine("FRS_Bid_Spread,FRS_Bid_Spread_2,FRS_Offer_Spread,FRS_Mid_Spread,FRS_Bid_Spread_UnVerified,FRS_Bid_Spread_UnVerified_2,");
                            strSQL.AppendLine("FRS_Offer_Spread_UnVerified,FRS_Mid_Spread_UnVerified,FRS_Misc1,FRS_Misc2,FRS_Misc3,");
                            strSQL.AppendLine("FRS_Misc4 , FRS_Misc5,FRS_Created_At,FRS_Created_By,FRS_Verified_At,FRS_Verified_By,");
                            strSQL.AppendLine("FRS_Updated_At,FRS_Updated_By,IsVerify,IsPending, ");
                            strSQL.AppendLine("Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,");
                            strSQL.AppendLine("Audit_Ip,Audit_Misc1,Audit_Misc2,Audit_Misc3)");
                            strSQL.AppendLine("select RS.FRS_ID, RS.FRS_Entity_ID, RS.FRS_Rateset_ID, RS.FRS_Pair_ID,");
                            strSQL.AppendLine(" RS.FRS_Pair_Code,RS.FRS_TransactionType,RS.FRS_Bid_Spread,RS.FRS_Bid_Spread_2 ,RS.FRS_Offer_Spread ,");
                            strSQL.AppendLine("RS.FRS_Mid_Spread ,RS.FRS_Bid_Spread_UnVerified ,RS.FRS_Bid_Spread_UnVerified_2 ,RS.FRS_Offer_Spread_UnVerified , ");
                            strSQL.AppendLine("RS.FRS_Mid_Spread_UnVerified,RS.FRS_Misc1 ,RS.FRS_Misc2 ,");
                            strSQL.AppendLine("RS.FRS_Misc3 ,RS.FRS_Misc4 ,RS.FRS_Misc5 ,RS.FRS_Created_At ,");
                            strSQL.AppendLine("RS.FRS_Created_By ,RS.FRS_Verified_At,RS.FRS_Verified_By ,RS.FRS_Updated_At ,");
                            strSQL.AppendLine("RS.FRS_Updated_By ,'Y','V'");
                            strSQL.AppendLine(",(SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + DBManager.PELRORIO_DBN.Instance().RatesDBName + "..FX_Rateset_Spread_Log),");
                            strSQL.AppendLine("'U','N',@Audit_Action_By,GETDATE(),2,@Audit_Ip,NULL,NULL,NULL from");
                            strSQL.AppendLine("FX_Rateset_Spread RS where FRS_ID = @FRS_ID");

                            temPara3[0] = objDBConnection.GetINParameter("@FRS_ID", strId, DbType.String);
                            temPara3[1] = objDBConnection.GetINParameter("@Audit_Action_By", UserID, DbType.String);
                            temPara3[2] = objDBConnection.GetINParameter("@Audit_Ip", UserIP, DbType.String);
                            objDBConnection.ExecuteSQL(strSQL.ToString(), temPara3);
                        }

                    }
                    catch (Exception Ex)
                    {
                        // A failure on one item is appended to this text and the loop moves on to
                        // the next item. Items already written stay written, and the method then
                        // returns false.
                        strTempLogString = strTempLogString + Ex.ToString() + "\r\n";
                        strTempLogString = strTempLogString + "----------------------------------------------------------------------------------------------------------------\r\n";
                    }

                }

                // An empty error log means every item completed, so the result is true; any caught
                // item failure makes it false.
                return string.IsNullOrEmpty(strTempLogString);
            }
            catch (Exception ex)
            {
                // Reached only by failures outside the per-item try, such as creating the
                // accessor. Those propagate to the caller instead of producing false.
                throw ex;
            }
            finally
            {
                objDBConnection = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists the selectable ratesets for one TTS_or_Fwd value as Value (FXRateSet_Id) and Code
        /// (FXRateSet_Name), sorted by name.
        /// </summary>
        public DataTable GetRateSetData(string strTranType)
        {
            try
            {
                if (oConn == null)
                {
                    // oConn is left set after this method, so later calls on this instance reuse
                    // this accessor.
                    oConn = DBManager.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBManager.DBN.CommonDBName);
                }
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = oConn.GetINParameter("@TTS_or_Fwd", strTranType, DbType.String);
                // The filter keeps active child ratesets that are not marked RFQ. It drops SPECIAL
                // in any letter case and the exact names DEFAULT, REUTER and REUTERS.
                return oConn.GetDataTable("SELECT FXRateSet_Id as Value, FXRateSet_Name as Code  FROM " + DBManager.PELRORIO_DBN.Instance().CommonDBName + "..FX_RateSet_Master WITH(NOLOCK) WHERE UPPER(FXRateSet_Name) <> 'SPECIAL' and FXActiveYN='Y' and FXRateSet_Name not in('DEFAULT','REUTER','REUTERS') AND IS_Child_Rateset='Y' AND  RFQ_YN <>'Y' AND TTS_or_Fwd=@TTS_or_Fwd  ORDER BY FXRateSet_Name ASC", parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up a rateset by exact name and returns the scalar result of the query, whose first
        /// selected column is FXRateSet_Id.
        /// </summary>
        public string GetRateSetID(string FXRateSet_Name)
        {
            StringBuilder oSb = new StringBuilder();
            List<IDbDataParameter> temPara = new List<IDbDataParameter>();
            try
            {

                if (oConn == null)
                {
                    oConn = DBManager.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBManager.DBN.CommonDBName);
                }
                oSb.AppendLine("SELECT FXRateSet_Id as Value, FXRateSet_Name as Code  FROM " + DBManager.PELRORIO_DBN.Instance().CommonDBName + "..FX_RateSet_Master WITH(NOLOCK) WHERE FXRateSet_Name= @FXRateSet_Name ");
                temPara.Add(oConn.GetINParameter("@FXRateSet_Name", FXRateSet_Name, DbType.String));
            
                // The "" argument is passed through to ExecuteStringScalar along with the query
                // and parameters; oConn is not cleared afterwards.
                return oConn.ExecuteStringScalar(oSb.ToString(), temPara.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps null or empty text to DBNull.Value, so a parameter built from it writes SQL NULL;
        /// any other string is passed through unchanged.
        /// </summary>
        private object CheckForNullEmptyString(string s)
        {
            try
            {
                // Whitespace such as " " is not empty, so it is returned as the string itself
                // rather than as NULL.
                if (string.IsNullOrEmpty(s))
                {
                    return DBNull.Value;
                }
                return s;
            }
            catch (Exception)
            {
                return s;
            }
        }

        #region "Transaction Type"
        /// <summary>
        /// Returns the distinct FX_TransactionType values from Common_Data in ascending order, in
        /// one column named Value.
        /// </summary>
        public DataTable DB_Get_TransactionType()
        {
            string strSql = null;
            DataTable objTransResult = null;
            try
            {
                objTransResult = new DataTable("TransactionType");
                if (oConn == null)
                {
                    oConn = DBManager.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBManager.DBN.CommonDBName);
                }

                strSql = "SELECT DISTINCT  data_value as Value ";
                strSql += " FROM " + DBManager.PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) WHERE Data_Type='FX_TransactionType' Order By data_value ASC";
                return oConn.GetDataTable(strSql);
            }
            catch (Exception)
            {
                // Any failure yields null instead of an exception, so callers have to check for
                // null as well as for an empty table.
                return null;
            }
            finally
            {
                // oConn is cleared so a later call starts with a new accessor.
                oConn = null;
            }
        }
        #endregion

        /// <summary>
        /// Returns active entities, excluding the aliases Adm, Aut and Reg, ordered by name;
        /// returns null both when none are found and on any error.
        /// </summary>
        public DataTable DB_GetEntity()
        {
            try
            {
                DataTable Entity_dt = new DataTable("Entity_dt");
                strSQL = new StringBuilder();
                // Unlike the other methods, this always creates a new accessor and overwrites
                // oConn, which it then leaves set.
                oConn = DBManager.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBManager.DBN.CommonDBName);
                // Code and Value are aliases added for binding, and * adds every column as well,
                // so entity_name and entity_id appear twice in the result.
                strSQL.Append("select entity_name as Code ,entity_id as Value  ,* ");
                strSQL.Append("from ").Append(DBManager.PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM with(NOLOCK) where ActiveYN='y' and entity_alias not in ('Adm','Aut','Reg') order by EM.entity_name ASC ");
                Entity_dt = oConn.GetDataTable(strSQL.ToString());
                // An empty result is returned as null, not as a table with no rows.
                if (Entity_dt.Rows.Count > 0)
                {
                    return Entity_dt;
                }
                else { return null; }

            }
            catch (Exception)
            {
                // Errors also return null, which callers cannot tell apart from finding no
                // entities.
                return null;
            }


        }
    }
}
