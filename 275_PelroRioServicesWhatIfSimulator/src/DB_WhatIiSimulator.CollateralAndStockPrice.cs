/*
 * Reads and writes simulation data for a what-if simulator: settlement instructions, equity asset
 * definitions, credit-limit portfolios, simulated stock prices, and simulated collateral and
 * exposure deals. The read methods build parameterised SELECT text and hand it to a database
 * accessor from PELRORIO_DB_FACTORY. The save methods open a transaction, build a batch of INSERT
 * statements with literal values, run it in one ExecuteSQL call, and then commit or roll back.
 * Most methods store their builder and accessor in the strSQL and I_dbConn fields of the class,
 * and reassign both before use. InsertSimulationStockPrice and DeleteSimulationStockPriceRecords
 * use locals instead. EscapeSql and ToSqlList prepare literal text for the statements that are not
 * parameterised.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;


namespace PelroRio.Services.WhatIfSimulator
{
    public partial class DB_WhatIiSimulator
    {
        /// <summary>
        /// Returns the distinct currency and account-number pairs from SSIDefinition for one
        /// customer and portfolio, limited to rows whose activation flag is 1 and sorted by
        /// currency. All three inputs are bound as parameters rather than pasted into the text.
        /// </summary>
        public DataTable Get_SettlementCcy(string CustID, string AccType, string portfolio)
        {
            DataTable dt = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] dp = new IDbDataParameter[3];
                dp[0] = new SqlParameter("@CustID", CustID);
                dp[1] = new SqlParameter("@AccType", AccType);
                dp[2] = new SqlParameter("@portfolio", portfolio);
                strSQL.AppendLine("select distinct sicurrency ,accountno from " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where customerid = @CustID");
                strSQL.AppendLine("and  activationflag = 1 ");
                // An empty AccType drops the SIRule condition, so every active rule type for the
                // customer and portfolio is returned. The @AccType parameter is still attached to
                // the command but not referenced in the SQL.
                if (AccType != "")
                {

                    strSQL.AppendLine("and SIRule =@AccType");
                }
                strSQL.AppendLine("and facility_description = @portfolio");
                strSQL.AppendLine("Order by sicurrency Asc ");
                dt = I_dbConn.GetDataTable(strSQL.ToString(), dp);
                return dt;
            }
            catch (Exception ex)
            {
                // The table is created before the try, so on any exception the caller gets an
                // empty DataTable instead of null and cannot tell a failure from a customer with
                // no rows.
                return dt;
            }

        }

        /// <summary>
        /// Lists the distinct SIRule values in active SSIDefinition rows for a customer and
        /// portfolio. Only the rule codes LN, OD and MA can appear. An empty table means either no
        /// match or a swallowed exception.
        /// </summary>
        public DataTable Get_AccountType(string I_CustID,string I_strPortfolio)
        {
            DataTable dt = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] dp = new IDbDataParameter[2];
                dp[0] = new SqlParameter("@I_CustID", I_CustID);
                dp[1] = new SqlParameter("@I_strPortfolio", I_strPortfolio);
                strSQL.AppendLine("select distinct SIRule from " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition ");
                strSQL.AppendLine("where customerid = @I_CustID  and  activationflag=1 and facility_description = @I_strPortfolio");
                strSQL.AppendLine("and SIRule in ('LN','OD','MA')");
                
                dt = I_dbConn.GetDataTable(strSQL.ToString(), dp);
                return dt;
            }
            catch (Exception ex)
            {
                return dt;
            }
        }

        /// <summary>
        /// Looks up one account number from active SSIDefinition rows. Currency, account type and
        /// portfolio each narrow the search only when they are non-empty, so passing empty strings
        /// for all three matches on customer alone.
        /// </summary>
        public string Get_AccountNo(string I_CustID, string I_Ccy, string I_AccType, string I_Portfolio)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] dp = new IDbDataParameter[4];
                dp[0] = new SqlParameter("@I_CustID", I_CustID);
                dp[1] = new SqlParameter("@I_Ccy", I_Ccy);
                dp[2] = new SqlParameter("@I_AccType", I_AccType);
                dp[3] = new SqlParameter("@I_Portfolio", I_Portfolio);
                strSQL.AppendLine("select distinct accountno from " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition ");
                strSQL.AppendLine("where customerid = @I_CustID and  activationflag=1 ");
                // The @I_Ccy, @I_AccType and @I_Portfolio parameters are always attached. The
                // conditions are added independently, so any combination of the three filters can
                // be in force.
                if (I_Ccy != "")
                {
                    strSQL.AppendLine(" and sicurrency = @I_Ccy ");
                }
                if (I_AccType != "")
                {
                    strSQL.AppendLine(" and SIRule = @I_AccType ");
                }
                if (I_Portfolio != "")
                {
                    strSQL.AppendLine(" and facility_description = @I_Portfolio ");
                }

                // Only the scalar result is used, so if several distinct account numbers match,
                // the caller sees just the one the accessor returns. If the scalar comes back
                // null, ToString throws and the catch below turns that into an empty string.
                return I_dbConn.ExecuteScalar(strSQL.ToString(), dp, "").ToString();
            }
            catch(Exception ex)
            {
                // An empty string stands for both no match and a database failure.
                return "";
            }

        }

        /// <summary>
        /// Returns code, long name, settlement mode, market type, asset type and quoted-against
        /// values from AssetDef. Only equity market and equity asset rows with the given settlement
        /// mode are returned, ordered by long name. The accessor here points at the definition
        /// database, not the DCD one.
        /// </summary>
        public DataTable Get_ShareCode(string strCcy, string strSettlementMode)
        {
            DataTable dt = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                IDbDataParameter[] dp = new IDbDataParameter[2];
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                dp[0] = new SqlParameter("@strCcy", strCcy);
                dp[1] = new SqlParameter("@strSettlementMode", strSettlementMode);
                strSQL = new StringBuilder(" ");

                strSQL.AppendLine("SELECT Code ,LongName ,SettlementMode, TypeMarket, TypeAsset, QuotedAgainst  FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE TypeMarket = 'EQ'");
                strSQL.AppendLine(" AND TypeAsset = 'EQ'");
                strSQL.AppendLine(" AND SettlementMode = @strSettlementMode ");
                strSQL.AppendLine("  order by AssetDef.LongName");
                dt = I_dbConn.GetDataTable(strSQL.ToString(), dp);
                return dt;
            }
            catch (Exception ex)
            {
                return dt;
            }
        }

        /// <summary>
        /// Reads LotSize from AssetDef for one stock code. This query is not parameterised, so the
        /// code is quote-escaped and inlined as a literal.
        /// </summary>
        public int GetOddLotSize(string stockCode)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                strSQL = new StringBuilder();
                strSQL.AppendLine("Select LotSize from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef ");
                // EscapeSql doubles any single quote, so a code such as A'B becomes 'A''B' inside
                // the literal and stays one string.
                strSQL.AppendLine("where Code='" + EscapeSql(stockCode) + "'");
                return I_dbConn.ExecuteIntegerScalar(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // Zero is returned on any exception. Callers that divide by the lot size, or use
                // it as a step, need to handle 0.
                return 0;
            }
        }

        /// <summary>
        /// Records one simulated stock movement for a customer. Each call writes a Collateral_Deals
        /// row, and BUY or SELL also writes a matching Exposure_Deals row with the same signs and
        /// simulation id. Direction is matched case-insensitively against BUY, SELL, TI and TO.
        /// Both inserts go to the server as one batch inside one transaction, so they are committed
        /// or rolled back together.
        /// </summary>
        public bool Save_Exposure_Collateral_Stock(string Entity_ID, DC_CollateralDeals dc_collDeals, string direction)
        {
            bool blnSave = false;

            try
            {

                strSQL = new StringBuilder(" ");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                // The transaction is opened before the simulation id is fetched and before any SQL
                // is built. The commit or rollback at the end therefore closes it on every path
                // that reaches ExecuteSQL.
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                // The same id is written into Char8 of the collateral row and of the exposure row.
                // This is what ties the two rows of one simulated trade together.
                double intNextSimulation_Id = GetNextSimulation_Id(Entity_ID);

                #region Insert the records in to Collateral_Deals table

                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals " + DB_Com_Methods.WRLC());
                strSQL.AppendLine(" ( ");
                strSQL.AppendLine(" Collateral_Code ");
                strSQL.AppendLine(" ,ColType ");
                strSQL.AppendLine(" ,ColRef ");
                strSQL.AppendLine(" ,AccNo ");
                strSQL.AppendLine(" ,Currency ");
                strSQL.AppendLine(" ,num1 ");
                strSQL.AppendLine(" ,ColAmt ");
                strSQL.AppendLine(" ,CollateralDesc ");
                strSQL.AppendLine(" ,Date1 ");
                strSQL.AppendLine(" ,Date2 ");
                strSQL.AppendLine(" ,char5 ");
                strSQL.AppendLine(" ,char10 ");
                strSQL.AppendLine(" ,Inserted_At ");
                strSQL.AppendLine(" ,Inserted_By ");
                strSQL.AppendLine(" ,Updated_At ");
                strSQL.AppendLine(" ,Updated_By ");
                strSQL.AppendLine(" ,LiquidYN ");
                strSQL.AppendLine(" ,Active_YN ");
                strSQL.AppendLine(" ,Draft_YN ");
                strSQL.AppendLine(" ,Customer_ID ");
                strSQL.AppendLine(" ,SysCode ");
                strSQL.AppendLine(" ,Verified_YN ");
                strSQL.AppendLine(" ,Char8 ");
                strSQL.AppendLine(" ,Char7 ");
                strSQL.AppendLine(",Num10");
                // The char2 and char6 column names are added only when Currency is non-empty. The
                // matching values further down use the same test. Both checks must stay in step,
                // or the column and value counts will differ.
                if(dc_collDeals.Currency!="")
                {
                    strSQL.AppendLine(",char2");
                    strSQL.AppendLine(",char6");
                }
                strSQL.AppendLine(" ) VALUES (");

                // Transfers (TI or TO) are coded EQC in both Collateral_Code and ColType. Buys and
                // sells are coded STK.
                if (direction.ToUpper() == "TI" | direction.ToUpper() == "TO")
                    strSQL.AppendLine("'EQC'");
                else
                    strSQL.AppendLine("'STK'");

                if (direction.ToUpper() == "TI" | direction.ToUpper() == "TO")
                    strSQL.AppendLine(",'EQC'");
                else
                    strSQL.AppendLine(",'STK'");

                strSQL.AppendLine(" ,'" + EscapeSql(dc_collDeals.ColRef.ToString().Trim()) + "'");
                strSQL.AppendLine(",'" + EscapeSql(dc_collDeals.AccNo.ToString()) + "'");
                strSQL.AppendLine(" ,'" + EscapeSql(dc_collDeals.Currency.ToString().Trim()) + "'");

                // num1 holds the signed share quantity. Stock coming in (BUY, TI) is positive and
                // stock going out (SELL, TO) is negative. For example, SELL of 100 writes -100.
                if (direction.ToUpper() == "BUY")
                    strSQL.AppendLine(" ," + dc_collDeals.quantity.ToString().Trim() + "");
                else if (direction.ToUpper() == "SELL")
                    strSQL.AppendLine(" ,-" + dc_collDeals.quantity.ToString().Trim() + "");
                else if (direction.ToUpper() == "TI")
                    strSQL.AppendLine(" ," + dc_collDeals.quantity.ToString().Trim() + "");
                else if (direction.ToUpper() == "TO")
                    strSQL.AppendLine(" ,-" + dc_collDeals.quantity.ToString().Trim() + "");


                // ColAmt is quantity times unit price, with its own sign rule. BUY gives a
                // negative amount, SELL and TI give a positive one, and TO gives a negative one.
                // For example, BUY of 100 at 2.5 writes num1 100 and ColAmt -250, while TI of the
                // same stock writes 100 and 250.
                if (direction.ToUpper() == "BUY")
                    strSQL.AppendLine(" ,-" + (Convert.ToDouble(dc_collDeals.quantity.ToString()) * Convert.ToDouble(dc_collDeals.unitPrice.ToString())).ToString() + "");
                else if (direction.ToUpper() == "SELL")
                    strSQL.AppendLine(" ," + (Convert.ToDouble(dc_collDeals.quantity.ToString()) * Convert.ToDouble(dc_collDeals.unitPrice.ToString())).ToString() + "");
                else if (direction.ToUpper() == "TI")
                    strSQL.AppendLine(" ," + (Convert.ToDouble(dc_collDeals.quantity.ToString()) * Convert.ToDouble(dc_collDeals.unitPrice.ToString())).ToString() + "");
                else if (direction.ToUpper() == "TO")
                    strSQL.AppendLine(" ,-" + (Convert.ToDouble(dc_collDeals.quantity.ToString()) * Convert.ToDouble(dc_collDeals.unitPrice.ToString())).ToString() + "");
                else
                    strSQL.AppendLine("" + 0 + "");


                // For transfers the description is built as Transfer In or Transfer Out, then the
                // quantity joined directly to the trimmed description, then the word shares. For
                // example, 100 and XYZ give Transfer In 100XYZ shares.
                if (direction.ToUpper() == "TI")
                    strSQL.AppendLine(" ,'Transfer In " + EscapeSql(dc_collDeals.quantity.ToString() + dc_collDeals.CollateralDesc.ToString().Trim()) + " shares'");
                else if (direction.ToUpper() == "TO")
                    strSQL.AppendLine(" ,'Transfer Out " + EscapeSql(dc_collDeals.quantity.ToString() + dc_collDeals.CollateralDesc.ToString().Trim()) + " shares'");
                else
                    strSQL.AppendLine(" ,'" + EscapeSql(dc_collDeals.CollateralDesc.ToString().Trim()) + "'");

                // The values that follow must stay in the order of the column list: Date1, Date2,
                // char5, char10 (set to SIMULATION), the insert and update stamps, then the three
                // Y flags for LiquidYN, Active_YN and Draft_YN.
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" ,'" + EscapeSql(dc_collDeals.char5.ToString().Trim()) + "'");
                strSQL.AppendLine(" , 'SIMULATION'");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" , '" + EscapeSql(dc_collDeals.Inserted_By) + "'");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" , '" + EscapeSql(dc_collDeals.Updated_By) + "'");
                strSQL.AppendLine(" , 'Y'");
                strSQL.AppendLine(" , 'Y'");
                strSQL.AppendLine(" , 'Y'");
                // Customer_ID is written without quotes, so it must be text that SQL reads as a
                // number.
                strSQL.AppendLine("," + dc_collDeals.Customer_ID.ToString() + "");

                // SysCode is DCS for transfers and FNQ for buys and sells.
                if (direction.ToUpper() == "TI" | direction.ToUpper() == "TO")
                    strSQL.AppendLine(",'DCS'");
                else
                    strSQL.AppendLine(" ,'FNQ'");

                strSQL.AppendLine(" ,'Y' ");
                // The simulation id goes into Char8, the Char7 text follows, and the unit price is
                // written unquoted into Num10.
                strSQL.AppendLine(" ," + intNextSimulation_Id.ToString() + "");
                strSQL.AppendLine(",'" + EscapeSql(dc_collDeals.Char7) + "'");
                strSQL.AppendLine("," +dc_collDeals.unitPrice.ToString() + "");
                // Currency fills char2, and AccNo fills char6 without quotes. The exposure insert
                // below repeats this.
                if (dc_collDeals.Currency != "")
                { 
                strSQL.AppendLine(",'" + EscapeSql(dc_collDeals.Currency) + "'");
                strSQL.AppendLine("," +dc_collDeals.AccNo + "");
                }
                strSQL.AppendLine(")");
                strSQL.AppendLine(";");
                
                #endregion

                #region Insert the records in to Exposure_Deals table

                // Only buys and sells create an exposure. A transfer changes collateral alone.
                if (direction.ToUpper() == "BUY" | direction.ToUpper() == "SELL")
                {
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals " + DB_Com_Methods.WRLC());
                    strSQL.AppendLine(" ( ");
                    strSQL.AppendLine(" ExpoType  ");
                    strSQL.AppendLine(" ,ExpoRef ");
                    strSQL.AppendLine(" ,AccNo ");
                    strSQL.AppendLine(" ,Currency ");
                    strSQL.AppendLine(" ,num1 ");
                    strSQL.AppendLine(" ,Exposure_Code ");
                    strSQL.AppendLine(" ,ExpoAmt  ");
                    strSQL.AppendLine(" ,[Desc]");
                    strSQL.AppendLine(" ,Date1 ");
                    strSQL.AppendLine(" ,Date2 ");
                    strSQL.AppendLine(" ,facility_type ");
                    strSQL.AppendLine(" ,char10 ");
                    strSQL.AppendLine(" ,Inserted_At ");
                    strSQL.AppendLine(" ,Inserted_By ");
                    strSQL.AppendLine(" ,Updated_At ");
                    strSQL.AppendLine(" ,Updated_By ");
                    strSQL.AppendLine(" ,LiquidYN ");
                    strSQL.AppendLine(" ,Active_YN ");
                    strSQL.AppendLine(" ,Draft_YN ");
                    strSQL.AppendLine(" ,SysCode ");
                    strSQL.AppendLine(" ,Customer_ID");
                    strSQL.AppendLine(" ,Verified_YN ");
                    strSQL.AppendLine(" ,Char8 ");
                    strSQL.AppendLine(" ,Char7 ");
                    strSQL.AppendLine(",Num10");
                    if (dc_collDeals.Currency != "")
                    {
                        strSQL.AppendLine(",char2");
                        strSQL.AppendLine(",char6");
                    }
                    // Both ExpoType and Exposure_Code are STK. The account, currency, signed
                    // quantity and signed amount are the same as in the collateral row above.
                    strSQL.AppendLine(" ) VALUES (");
                    strSQL.AppendLine("'STK'");
                    strSQL.AppendLine(" ,'" + EscapeSql(dc_collDeals.ColRef.ToString().Trim()) + "'");
                    strSQL.AppendLine(",'" + EscapeSql(dc_collDeals.AccNo.ToString()) + "'");
                    strSQL.AppendLine(" ,'" + EscapeSql(dc_collDeals.Currency.ToString().Trim()) + "'");

                    if (direction.ToUpper() == "BUY")
                        strSQL.AppendLine(" ," + dc_collDeals.quantity.ToString().Trim() + "");
                    else if (direction.ToUpper() == "SELL")
                        strSQL.AppendLine(" ,-" + dc_collDeals.quantity.ToString().Trim() + "");

                    strSQL.AppendLine(" ,'STK'");

                    // The exposure amount uses the same signs as ColAmt. For example, SELL of 100
                    // at 2.5 gives ExpoAmt 250.
                    if (direction.ToUpper() == "BUY")
                        strSQL.AppendLine(" ,-" + (Convert.ToDouble(dc_collDeals.quantity.ToString()) * Convert.ToDouble(dc_collDeals.unitPrice.ToString())).ToString() + "");
                    else if (direction.ToUpper() == "SELL")
                        strSQL.AppendLine(" ," + (Convert.ToDouble(dc_collDeals.quantity.ToString()) * Convert.ToDouble(dc_collDeals.unitPrice.ToString())).ToString() + "");

                    strSQL.AppendLine(" ,'" + EscapeSql(dc_collDeals.CollateralDesc.ToString().Trim()) + "'");
                    strSQL.AppendLine(" , GETDATE()");
                    strSQL.AppendLine(" , GETDATE()");
                    // In Exposure_Deals, char5 from the deal is stored as facility_type, and
                    // SIMULATION goes into char10.
                    strSQL.AppendLine(" ,'" + EscapeSql(dc_collDeals.char5.ToString().Trim()) + "'");
                    strSQL.AppendLine(" , 'SIMULATION'");
                    strSQL.AppendLine(" , GETDATE()");
                    strSQL.AppendLine(" , '" + EscapeSql(dc_collDeals.Inserted_By) + "'");
                    strSQL.AppendLine(" , GETDATE()");
                    strSQL.AppendLine(" , '" + EscapeSql(dc_collDeals.Updated_By) + "'");
                    strSQL.AppendLine(" , 'Y'");
                    strSQL.AppendLine(" , 'Y'");
                    strSQL.AppendLine(" , 'Y'");
                    // SysCode comes before Customer_ID here, which matches this table's column
                    // list, the reverse of the collateral insert.
                    strSQL.AppendLine(" , 'FNQ'");
                    strSQL.AppendLine("," + dc_collDeals.Customer_ID.ToString() + "");
                    strSQL.AppendLine(" ,'Y' ");
                    strSQL.AppendLine(" ," + intNextSimulation_Id.ToString() + "");
                    strSQL.AppendLine(",'" + EscapeSql(dc_collDeals.Char7) + "'");
                    strSQL.AppendLine("," + dc_collDeals.unitPrice.ToString() + "");
                    if (dc_collDeals.Currency != "")
                    {
                        strSQL.AppendLine(",'" + EscapeSql(dc_collDeals.Currency) + "'");
                        strSQL.AppendLine("," + dc_collDeals.AccNo + "");
                    }
                    strSQL.AppendLine(")");
                }
                #endregion

                // The whole batch, one or two INSERT statements, runs in a single ExecuteSQL call,
                // so a single boolean covers both rows.
                if (I_dbConn.ExecuteSQL(strSQL.ToString()))
                    blnSave = true;
                else
                    blnSave = false;


                if (!blnSave)
                {
                    I_dbConn.RollBackTransaction(true);
                    return blnSave;
                }
                // The commit happens only after the batch reports success. A failed batch has
                // already been rolled back and returned false.
                I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                return blnSave;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed number conversion of quantity or price,
                // returns false.
                return blnSave;
            }
            finally
            {
                // Both shared fields are cleared on every exit, so later methods must assign them
                // again, as each method here does.
                strSQL = null;
                I_dbConn = null;
            }

        }

        /// <summary>
        /// Writes one simulated cash row into Exposure_Deals inside its own transaction. The
        /// ExpoType, Exposure_Code and description are all CASH, ExpoRef is empty, and the quantity
        /// and amount are taken from the deal as given, with no sign rule applied.
        /// </summary>
        public bool Save_Cash_Collateral(DC_ExposureDeals strCollCash,string entity)
        {
            bool blnSave = false;

            try
            {

                strSQL = new StringBuilder(" ");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                // The entity is used both to get the next simulation id and as the inserting and
                // updating user.
                double intNextSimulation_Id = GetNextSimulation_Id(entity);

                #region Insert the records in to Exposure_Deals table

                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals " + DB_Com_Methods.WRLC());
                strSQL.AppendLine(" ( ");
                strSQL.AppendLine(" Exposure_Code ");
                strSQL.AppendLine(" ,ExpoType ");
                strSQL.AppendLine(" ,ExpoRef ");
                strSQL.AppendLine(" ,AccNo ");
                strSQL.AppendLine(" ,Currency ");
                strSQL.AppendLine(" ,num1 ");
                strSQL.AppendLine(" ,ExpoAmt ");
                strSQL.AppendLine(" ,[Desc] ");
                strSQL.AppendLine(" ,Date1 ");
                strSQL.AppendLine(" ,Date2 ");
                strSQL.AppendLine(" ,facility_type ");
                strSQL.AppendLine(" ,char10 ");
                strSQL.AppendLine(" ,LiquidYN ");
                strSQL.AppendLine(" ,Active_YN ");
                strSQL.AppendLine(" ,Draft_YN ");
                strSQL.AppendLine(" ,Customer_ID ");
                strSQL.AppendLine(" ,SysCode ");
                strSQL.AppendLine(" ,Verified_YN ");
                strSQL.AppendLine(" ,Char8 ");
                strSQL.AppendLine(" ,Char7 ");
                strSQL.AppendLine(" ,Updated_By ");
                strSQL.AppendLine(" ,Updated_At ");
                strSQL.AppendLine(" ,Inserted_By ");
                strSQL.AppendLine(" ,Inserted_At ");
                strSQL.AppendLine(" ,Num10 ");
                strSQL.AppendLine(" ) VALUES (");
                strSQL.AppendLine("'CASH'");
                strSQL.AppendLine(",'CASH'");
                strSQL.AppendLine(" ,''");
                strSQL.AppendLine(",'" + EscapeSql(strCollCash.AccNo.ToString()) + "'");
                strSQL.AppendLine(" ,'" + EscapeSql(strCollCash.Currency.ToString().Trim()) + "'");
                // Num1 and ExpoAmt are written unquoted, so they must format as SQL numbers.
                strSQL.AppendLine(" ," + (Convert.ToString(strCollCash.Num1.ToString())));
                strSQL.AppendLine(" ," + (Convert.ToString(strCollCash.ExpoAmt.ToString())));
                strSQL.AppendLine(" ,'CASH'");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" ,'" + EscapeSql(strCollCash.char5.ToString().Trim()) + "'");
                strSQL.AppendLine(" , 'SIMULATION'");
                strSQL.AppendLine(" , 'Y'");
                strSQL.AppendLine(" , 'Y'");
                strSQL.AppendLine(" , 'Y'");
                strSQL.AppendLine("," + strCollCash.Customer_id.ToString() + "");
                // FNQ goes into SysCode, and the final Y into Verified_YN.
                strSQL.AppendLine(" , 'FNQ'");
                strSQL.AppendLine(" ,'Y'");
                // The simulation id lands in Char8, as in the stock save, so cash rows can be
                // grouped with a simulation in the same way.
                strSQL.AppendLine(" ," + intNextSimulation_Id.ToString() + "");
                strSQL.AppendLine(" ,'" + EscapeSql(strCollCash.char7) + "'");
                strSQL.AppendLine(" ,'" + EscapeSql(entity) + "'");
                // Here the update and insert times come from Core_Date.PelroRioCurrentDateTime as
                // quoted text, not from GETDATE(). Date1 and Date2 still use GETDATE().
                strSQL.AppendLine(" ,'"+ Core_Date.PelroRioCurrentDateTime() + "'");
                strSQL.AppendLine(" ,'" + EscapeSql(entity) + "'");
                strSQL.AppendLine(" ,'" + Core_Date.PelroRioCurrentDateTime() + "'");
                // Num10 is fixed at 0.0 for cash.
                strSQL.AppendLine(" ,'0.0'");
                strSQL.AppendLine(")");
                strSQL.AppendLine(";");

                #endregion

                if (I_dbConn.ExecuteSQL(strSQL.ToString()))
                    blnSave = true;
                else
                    blnSave = false;


                if (!blnSave)
                {

                    I_dbConn.RollBackTransaction(true);
                    return blnSave;
                }

                I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);

                return blnSave;

            }
            catch (Exception ex)
            {
                // Unlike the stock save, the exception path here also rolls back the open
                // transaction before returning false.
                I_dbConn.RollBackTransaction(true);
                return blnSave;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }

        }

        /// <summary>
        /// Returns every Limit_Deals row for the customer, ordered by facility description. FacDesc
        /// is selected first and then again among all columns, so the table carries it at index 0.
        /// </summary>
        public DataTable Get_Portfolio(string customerID)
        {
            DataTable dt = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                IDbDataParameter[] dp = new IDbDataParameter[1];
                dp[0] = new SqlParameter("@customerID", customerID);

                strSQL = new StringBuilder(" ");
                strSQL.AppendLine("SELECT FacDesc,* FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CollateralDBName + "..Limit_Deals " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE Customer_Id = @customerID");
                strSQL.AppendLine(" order by Limit_Deals.facdesc ");
                dt = I_dbConn.GetDataTable(strSQL.ToString(), dp);
                return dt;
            }
            catch (Exception ex)
            {
                // No transaction is opened in this method, yet the catch still calls
                // RollBackTransaction and then returns the empty table.
                I_dbConn.RollBackTransaction(true);
                return dt;
            }
        }

        /// <summary>
        /// Returns the simulated stock prices last updated by the given user, newest creation time
        /// first.
        /// </summary>
        public DataTable DB_GetAll_PriceChange_Data(string userID)
        {
            DataTable dt = new DataTable();

            try
            {
                IDbDataParameter[] dp = new IDbDataParameter[1];
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                strSQL = new StringBuilder();
                dp[0] = new SqlParameter("@userID", userID);
                strSQL.AppendLine(" SELECT PS_ID  ");
                strSQL.AppendLine(" ,ExchangeName ");
                strSQL.AppendLine(" ,Stock_Code  ");
                strSQL.AppendLine(" ,Price  ");
                strSQL.AppendLine(" ,Active_YN  ");
                strSQL.AppendLine(" ,SSP.Created_At  ");
                strSQL.AppendLine(" ,SSP.Created_By ");
                strSQL.AppendLine(" ,SSP.Updated_At ");
                strSQL.AppendLine(" ,SSP.Updated_by ");
                strSQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price SSP " + DB_Com_Methods.WNLC());

                // The filter uses Updated_by, so a price created by one user and later updated by
                // another appears only in the second user's list.
                strSQL.AppendLine(" WHERE SSP.Updated_by = @userID ");
                strSQL.AppendLine(" ORDER BY SSP.Created_At DESC");

                dt = I_dbConn.GetDataTable(strSQL.ToString(), dp);

                Int32 count = dt.Rows.Count;
                return dt;
            }
            catch (Exception ex)
            {
                I_dbConn.RollBackTransaction(true);
                return dt;
            }
            finally
            {
                I_dbConn = null;
                
            }
        }
        /// <summary>
        /// Upserts one simulated price keyed on exchange name, stock code and updating user. It
        /// first checks for a row with that key, then updates the price of the matching rows or
        /// inserts a new active row, each inside its own short transaction.
        /// </summary>
        public bool InsertSimulationStockPrice(DC_SimulationPrice dc_collDeals)
        {
            // These are locals that hide the class fields, so this method leaves the shared strSQL
            // and I_dbConn untouched.
            IFINIQDBAccess I_dbConn = null;
            StringBuilder strSB = null;
            DataTable dt = null;
            Boolean saved = false;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                strSB = new StringBuilder();
                strSB.Append("SELECT Price,ExchangeName,Stock_Code ");
                strSB.AppendLine(" FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price " + DB_Com_Methods.WNLC());

                strSB.AppendLine(" WHERE exchangename = '" + EscapeSql(dc_collDeals.ExchangeName) + "'");
                strSB.AppendLine(" AND Stock_Code = '" + EscapeSql(dc_collDeals.Stock_Code) + "'");
                strSB.AppendLine(" AND Updated_by = '" + EscapeSql(dc_collDeals.Updated_By) + "'");

                // The lookup runs outside any transaction. If the accessor returns null, nothing
                // is written and the method returns false.
                dt = I_dbConn.GetDataTable(strSB.ToString());
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        strSB = new StringBuilder();
                        I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                        strSB.Append(" UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price " + DB_Com_Methods.WRLC());
                        // unitPrice is written unquoted, so it must be text that SQL reads as a
                        // number.
                        strSB.AppendLine(" SET Price = " + dc_collDeals.unitPrice);

                        strSB.AppendLine(" WHERE exchangename = '" + EscapeSql(dc_collDeals.ExchangeName) + "'");
                        strSB.AppendLine(" AND Stock_Code = '" + EscapeSql(dc_collDeals.Stock_Code) + "'");
                        strSB.AppendLine(" AND Updated_by = '" + EscapeSql(dc_collDeals.Updated_By) + "'");

                        if (I_dbConn.ExecuteSQL(strSB.ToString()))
                        {
                            I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                            saved = true;
                        }
                        else
                        {
                            I_dbConn.RollBackTransaction(true);
                            saved = false;
                        }
                    }
                    else
                    {
                        strSB = new StringBuilder();
                        // The insert path sets Active_YN to Y and records both the creating and
                        // the updating user.
                        I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                        strSB.AppendLine("INSERT INTO");
                        strSB.AppendLine(PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price " + DB_Com_Methods.WRLC());
                        strSB.AppendLine(" ( ");
                        strSB.AppendLine("   ExchangeName  ");
                        strSB.AppendLine("   ,Stock_Code  ");
                        strSB.AppendLine("   ,Price  ");
                        strSB.AppendLine("  ,Active_YN  ");
                        strSB.AppendLine("  ,Created_At  ");
                        strSB.AppendLine("  ,Created_By  ");
                        strSB.AppendLine(", Updated_At ");
                        strSB.AppendLine(", Updated_By ");
                        strSB.AppendLine(" ) ");
                        strSB.AppendLine("   VALUES ");
                        strSB.AppendLine(" ( " + GetDBString(dc_collDeals.ExchangeName));
                        strSB.AppendLine("," + GetDBString(dc_collDeals.Stock_Code));
                        strSB.AppendLine("," + GetDBString(dc_collDeals.unitPrice));
                        strSB.AppendLine("," + GetDBString("Y"));
                        // Created_At and Updated_At are pasted into the statement as they stand,
                        // with no quotes. Callers must therefore pass text that is already valid
                        // SQL, such as a quoted date literal or GETDATE().
                        strSB.AppendLine("," + dc_collDeals.Created_At);
                        strSB.AppendLine(", '" + EscapeSql(dc_collDeals.Created_By) + "'");
                        strSB.AppendLine("," + dc_collDeals.Updated_At);
                        strSB.AppendLine(", '" + EscapeSql(dc_collDeals.Updated_By) + "'");
                        strSB.AppendLine(" ) ");
                        if (I_dbConn.ExecuteSQL(strSB.ToString()))
                        {
                            I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                            saved = true;
                        }
                        else
                        {
                            I_dbConn.RollBackTransaction(true);
                            saved = false;
                        }

                    }
                }
                return saved;
            }
            catch (Exception ex)
            {
                I_dbConn.RollBackTransaction(true);
                return false;
            }
        }
        /// <summary>
        /// Deletes simulated price rows inside one transaction. Each array element may hold one id
        /// or a comma-separated list of ids. The first failing delete rolls back everything already
        /// deleted in this call and returns false.
        /// </summary>
        public bool DeleteSimulationStockPriceRecords(string[] PSID)
        {
            IFINIQDBAccess I_dbConn = null;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                StringBuilder strSB = new StringBuilder();
                // Each element gets its own DELETE statement, and the builder is cleared so that
                // statements do not build up. An empty array skips the loop and commits with
                // nothing deleted, returning true.
                for (int i = 0; i < PSID.Length; i++)
                {
                    strSB.Clear();
                    strSB.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price ");
                    strSB.AppendLine("   WHERE ");

                    // ToSqlList turns an element such as 12, 15 into '12','15', giving PS_ID in
                    // ('12','15').
                    strSB.AppendLine("   PS_ID  in ( " + ToSqlList(PSID[i]) + ")");
                    if (!I_dbConn.ExecuteSQL(strSB.ToString()))
                    {
                        I_dbConn.RollBackTransaction(true);
                        return false;
                    }
                }

                I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
            }
            catch (Exception ex)
            {
                I_dbConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Doubles each single quote so that text can sit inside a quoted SQL literal, for example
        /// it's becomes it''s. Null becomes an empty string. The result only has this meaning when
        /// the caller wraps it in single quotes.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated id string into a list of quoted, escaped literals for an IN
        /// clause, for example 7, 9 becomes '7','9'. Null gives an empty string. An empty string
        /// gives a single empty literal, because Split returns one empty part.
        /// </summary>
        private static string ToSqlList(string ids)
        {
            if (ids == null)
                return "";
            string[] parts = ids.Split(',');
            for (int j = 0; j < parts.Length; j++)
            {
                // Each part is trimmed before it is escaped and quoted, so spaces around the
                // commas do not end up inside the literal.
                parts[j] = "'" + EscapeSql(parts[j].Trim()) + "'";
            }
            return string.Join(",", parts);
        }
    }
}
