/*
 * Saves edits to special spread rules, deletes them, and runs a few lookup queries for the screens
 * that manage them. Update and delete follow the same order: read the current SpecialSpread row
 * into a table, change the database, then pass that snapshot to DB_AuditTrailSpecialSpread_Log so
 * the audit trail gets the row as it was. The UPDATE statement is built piece by piece.
 * Configuration flags, read by their first letter, and ColumnExists probes decide which columns it
 * sets. The other methods return lookup tables for signing authority, asset codes and customer
 * types, plus a column-existence check.
 */
using PelroRio.DataContracts.RuleSpread.SpecialSpreadContract;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;

namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{
    internal partial class DB_Spreads
    {
        /// <summary>
        /// Updates one SpecialSpread row, found by drproduct.ColFix and l_EntityId, and writes
        /// audit entries before and after the change. The flag strings are read by their first
        /// character, so each must be non-null and non-empty. An empty flag makes Substring throw,
        /// and that exception reaches the caller wrapped by the catch below. It returns true only
        /// when the UPDATE runs and the audit of the new values also succeeds. A false result after
        /// a successful UPDATE still leaves the row changed.
        /// </summary>
        internal bool DB_Update_SpecialSpread(SpreadDetails drproduct, int I_SpreadID, long l_EntityId, string strproductCode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strEntityID, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            // One accessor on the DCD database serves the snapshot read, the location lookup and
            // the UPDATE.
            IFINIQDBAccess idbSpec = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dt = new DataTable("dtSpecialSpread");
            DataTable dtresults = new DataTable("dtspread");
            System.Text.StringBuilder strSqlCmd = new System.Text.StringBuilder();
            DataTable dtLocationId = new DataTable("dtLocationId");
            string strrest = "";
            // Has room for exactly one parameter, enough for the single-parameter location query
            // below.
            IDbDataParameter[] objParm = new IDbDataParameter[1];
            List<IDbDataParameter> lstUpdateParm = new List<IDbDataParameter>();
            try
            {
                // Reads the row before it changes, so the "O" audit entry and the later "N" entry
                // both work from this snapshot in dt.
                strSqlCmd.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH (NOLOCK)");
                strSqlCmd.AppendLine(" WHERE SpreadID = @SpreadID");
                // l_EntityId is a long, so the text placed between the quotes is only digits and
                // an optional minus sign.
                strSqlCmd.AppendLine(" AND " + "Spread_Entity_Id ='" + l_EntityId + "'");
                dt = idbSpec.GetDataTable(strSqlCmd.ToString(), new IDbDataParameter[] { idbSpec.GetINParameter("@SpreadID", drproduct.ColFix ?? "", DbType.String) });
                // The old-values audit entry is written only when the row exists. A missing row
                // still goes on to the UPDATE, and the result of ExecuteSQL decides the return
                // value.
                if (dt.Rows.Count > 0)
                {
                    DB_AuditTrailSpecialSpread_Log(strEntityID, "O", dt, drproduct, "U", strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, l_EntityId, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
                }

                // Only names other than "Default" are looked up in Location_Master. A null
                // location name is treated as an empty string, so it is looked up too.
                if (Core_String.gFixSQLString(drproduct.ColLocationName == null ? "" : drproduct.ColLocationName) != "Default")
                {
                    // DISTINCT can still return several CM_Id values for one city name. Only the
                    // first row is used later, for BookLocation.
                    strrest = "SELECT Distinct CM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Location_Master with (NOLOCK) WHERE CM_City_Name =@LocationName";
                    objParm[0] = idbSpec.GetINParameter("@LocationName", Core_String.gFixSQLString(drproduct.ColLocationName == null ? "" : drproduct.ColLocationName), DbType.String);
                    dtLocationId = idbSpec.GetDataTable(strrest, objParm);
                    if (dtLocationId.Rows.Count > 0)
                    {
                        dtLocationId.Rows[0]["CM_Id"].ToString();
                    }
                }
                // A fresh builder is used so the SELECT text does not end up in front of the
                // UPDATE.
                strSqlCmd = new System.Text.StringBuilder();

                // Every fixed SET line up to Max_Deal_Notional ends with a comma.
                // Max_Deal_Notional has none, and every clause after it starts with a comma. This
                // lets any mix of optional trailing columns still form valid SQL.
                strSqlCmd.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH(ROWLOCK) SET ");
                // A null ManualPriority writes the literal '' with no parameter. Otherwise the
                // value is bound as a string parameter.
                if (drproduct.ColManPriority == null)
                {
                    strSqlCmd.AppendLine(" ManualPriority ='',");
                }
                else
                    if (drproduct.ColManPriority == null)
                {
                    strSqlCmd.AppendLine(" ManualPriority ='',");
                }
                else
                {
                    strSqlCmd.AppendLine(" ManualPriority =@ManualPriority,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@ManualPriority", drproduct.ColManPriority, DbType.String));
                }
                // SystemPriority follows the same rule: null gives the literal '', otherwise a
                // bound parameter.
                if (drproduct.ColSysPrty == null)
                {
                    strSqlCmd.AppendLine(" SystemPriority ='',");
                }
                else
                {
                    strSqlCmd.AppendLine(" SystemPriority =@SystemPriority,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@SystemPriority", drproduct.ColSysPrty, DbType.String));
                }
                // Null text fields in drproduct are bound as empty strings from here on, so
                // columns are set to '' rather than left unchanged.
                strSqlCmd.AppendLine(" Product =@Product,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@Product", drproduct.ColProduct == null ? "" : drproduct.ColProduct, DbType.String));
                strSqlCmd.AppendLine(" Rateset =@Rateset,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@Rateset", drproduct.ColRateSet == null ? "" : drproduct.ColRateSet, DbType.String));
                // Bid and ask spreads are written only when the hide flag starts with N. For
                // example, " no " trims and uppercases to "NO", so the first letter is "N" and
                // both are written. For any other first letter both columns are left out, and
                // their stored values stay as they were.
                if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0, 1) == "N")
                {
                    strSqlCmd.AppendLine(" Bid_Spread =@Bid_Spread,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Bid_Spread", drproduct.ColBidSpread == null ? "" : drproduct.ColBidSpread, DbType.String));
                    strSqlCmd.AppendLine(" Ask_Spread =@Ask_Spread,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Ask_Spread", drproduct.ColAskSpread == null ? "" : drproduct.ColAskSpread, DbType.String));
                }
                strSqlCmd.AppendLine(" CustomerKey =@CustomerKey,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@CustomerKey", drproduct.ColCKey == null ? "" : drproduct.ColCKey, DbType.String));
                strSqlCmd.AppendLine(" CustomerCode =@CustomerCode,");
                // CustomerCode takes the edited formatted value, while CustomerName below takes
                // ColCustomerCode. DealerName and BookName likewise reuse the dealer and book code
                // fields.
                lstUpdateParm.Add(idbSpec.GetINParameter("@CustomerCode", drproduct.ColCustomerCode_EditedFormattedValue == null ? "" : drproduct.ColCustomerCode_EditedFormattedValue, DbType.String));
                strSqlCmd.AppendLine(" CustomerName =@CustomerName,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@CustomerName", drproduct.ColCustomerCode == null ? "" : drproduct.ColCustomerCode, DbType.String));
                strSqlCmd.AppendLine(" DealerKey =@DealerKey,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@DealerKey", drproduct.ColDKey == null ? "" : drproduct.ColDKey, DbType.String));
                strSqlCmd.AppendLine(" DealerCode =@DealerCode,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@DealerCode", drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode, DbType.String));
                strSqlCmd.AppendLine(" DealerName =@DealerName,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@DealerName", drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode, DbType.String));
                strSqlCmd.AppendLine(" BookKey =@BookKey,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@BookKey", drproduct.ColBKey == null ? "" : drproduct.ColBKey, DbType.String));
                strSqlCmd.AppendLine(" BookCode =@BookCode,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@BookCode", drproduct.ColBookCode == null ? "" : drproduct.ColBookCode, DbType.String));
                strSqlCmd.AppendLine(" BookName =@BookName,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@BookName", drproduct.ColBookCode == null ? "" : drproduct.ColBookCode, DbType.String));
                strSqlCmd.AppendLine(" LocationName =@LocationName,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@LocationName", drproduct.ColLocationName == null ? "" : drproduct.ColLocationName, DbType.String));
                // BookLocation takes the CM_Id found earlier for a named location. "Default",
                // or a name that Location_Master does not hold, stores 0, matching the earlier
                // lookup, which runs only for names other than "Default".
                if (Core_String.gFixSQLString(drproduct.ColLocationName == null ? "" : drproduct.ColLocationName) != "Default" && dtLocationId.Rows.Count > 0)
                {
                    strSqlCmd.AppendLine(" BookLocation = '" + dtLocationId.Rows[0]["CM_Id"].ToString() + "',");
                }
                else
                {
                    strSqlCmd.AppendLine(" BookLocation = 0,");
                }
                strSqlCmd.AppendLine(" MaturityBand =@MaturityBand,");
                // The band values are ToString'd formatted values. A null band becomes an empty
                // string.
                lstUpdateParm.Add(idbSpec.GetINParameter("@MaturityBand", drproduct.ColMaturityBand_FormattedValue == null ? "" : drproduct.ColMaturityBand_FormattedValue.ToString(), DbType.String));
                strSqlCmd.AppendLine(" NotionalBand =@NotionalBand,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@NotionalBand", drproduct.ColNotionalBand_FormattedValue == null ? "" : drproduct.ColNotionalBand_FormattedValue.ToString(), DbType.String));
                strSqlCmd.AppendLine(" DeltaBand =@DeltaBand,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@DeltaBand", drproduct.ColDeltaBand_FormattedValue == null ? "" : drproduct.ColDeltaBand_FormattedValue.ToString(), DbType.String));
                strSqlCmd.AppendLine(" BidType =@BidType,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@BidType", drproduct.ColBidType_EditedFormattedValue == null ? "" : drproduct.ColBidType_EditedFormattedValue, DbType.String));
                strSqlCmd.AppendLine(" BidValue =@BidValue,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@BidValue", drproduct.ColBidValue == null ? "" : drproduct.ColBidValue, DbType.String));
                strSqlCmd.AppendLine(" OfferType =@OfferType,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@OfferType", drproduct.ColOfferType_EditedFormattedValue == null ? "" : drproduct.ColOfferType_EditedFormattedValue, DbType.String));
                strSqlCmd.AppendLine(" OfferValue =@OfferValue,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@OfferValue", drproduct.ColOfferValue == null ? "" : drproduct.ColOfferValue, DbType.String));
                // With the advanced rules flag set to Y, TimeBand and CurrencyKey are written.
                // Otherwise both keep their stored values.
                if (strEnableAdvancedSpreadRulesFeature.ToUpper().Trim().Substring(0, 1) == "Y")
                {
                    strSqlCmd.AppendLine(" TimeBand =@TimeBand,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@TimeBand", drproduct.ColTimeBand == null ? "" : drproduct.ColTimeBand, DbType.String));
                    strSqlCmd.AppendLine(" CurrencyKey =@CurrencyKey,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@CurrencyKey", drproduct.ColCurrencykey_EditedFormattedValue == null ? "" : drproduct.ColCurrencykey_EditedFormattedValue, DbType.String));
                }
                strSqlCmd.AppendLine(" DepositCurrency =@DepositCurrency,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@DepositCurrency", drproduct.ColCurrency == null ? "" : drproduct.ColCurrency, DbType.String));
                // Some columns are set only if the table has them, so the same code runs against
                // schemas with or without those columns. Each probe makes its own call through the
                // factory.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "SpreadDefault"))
                {
                    strSqlCmd.AppendLine(" SpreadDefault =@SpreadDefault,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@SpreadDefault", drproduct.SpreadDefault == null ? "" : drproduct.SpreadDefault, DbType.String));
                }
                strSqlCmd.AppendLine(" CurrencyPair =@CurrencyPair,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@CurrencyPair", drproduct.ColCurrencyPair == null ? "" : drproduct.ColCurrencyPair, DbType.String));
                strSqlCmd.AppendLine(" SalesSpread =@SalesSpread,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@SalesSpread", drproduct.ColSpecialSpread == null ? "" : drproduct.ColSpecialSpread, DbType.String));
                // Spread_Type is updated only when the based-on-type flag starts with Y.
                if (strSpecialSpreadBasedOnType.ToUpper().Trim().Substring(0, 1) == "Y")
                {
                    strSqlCmd.AppendLine(" Spread_Type =@Spread_Type,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Spread_Type", drproduct.ColSpreadTyp == null ? "" : drproduct.ColSpreadTyp, DbType.String));
                }
                strSqlCmd.AppendLine(" CheckedBy =@CheckedBy,");
                // The updating user is recorded as the checker. A null user is stored as an empty
                // string.
                lstUpdateParm.Add(idbSpec.GetINParameter("@CheckedBy", strUser == null ? "" : strUser, DbType.String));
                // CheckedAt is the current time from Core_Date, reformatted by PelroRioDateTime
                // and placed in the SQL text as a quoted literal rather than a parameter.
                strSqlCmd.AppendLine(" CheckedAt ='" + Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()) + "',");
                // A null DisabledEntry writes the literal ''. Otherwise the value is bound.
                if (drproduct.ColDisable == null)
                {
                    strSqlCmd.AppendLine(" DisabledEntry ='',");
                }
                else
                {
                    strSqlCmd.AppendLine(" DisabledEntry =@DisabledEntry,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@DisabledEntry", drproduct.ColDisable == null ? "" : drproduct.ColDisable, DbType.String));
                }
                // ValidFrom and ValidTo take the literal '' when null. Otherwise the date is
                // converted to text through PelroRioDateTime and placed in the SQL as a quoted
                // literal.
                if (drproduct.ColStartDate == null)
                {
                    strSqlCmd.AppendLine(" ValidFrom ='',");
                }
                else
                {
                    strSqlCmd.AppendLine(" ValidFrom ='" + Core_Date.PelroRioDateTime(drproduct.ColStartDate.ToString()) + "',");
                }

                if (drproduct.ColEndDate == null)
                {
                    strSqlCmd.AppendLine(" ValidTo ='',");
                }
                else
                {
                    strSqlCmd.AppendLine(" ValidTo ='" + Core_Date.PelroRioDateTime(drproduct.ColEndDate.ToString()) + "',");
                }
                if (strEnableAdvancedSpreadRulesFeature.ToUpper().Trim().Substring(0, 1) == "Y")
                {
                    strSqlCmd.AppendLine(" CustomerID_Type =@CustomerID_Type,");
                    // CustomerID_Type always gets a trailing space. For example, "ABC" is stored
                    // as "ABC " and null as a single space.
                    lstUpdateParm.Add(idbSpec.GetINParameter("@CustomerID_Type", (drproduct.ColIDType == null ? "" : drproduct.ColIDType) + " ", DbType.String));
                    strSqlCmd.AppendLine(" DealerGroup =@DealerGroup,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@DealerGroup", drproduct.ColDealerGroup == null ? "" : drproduct.ColDealerGroup, DbType.String));
                    strSqlCmd.AppendLine(" Relationship_Package_Code =@Relationship_Package_Code,");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Relationship_Package_Code", drproduct.ColRelPC == null ? "" : drproduct.ColRelPC, DbType.String));
                }
                strSqlCmd.AppendLine(" Remarks =@Remarks,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@Remarks", drproduct.ColRuleMsg == null ? "" : drproduct.ColRuleMsg, DbType.String));
                strSqlCmd.AppendLine(" Min_Spread_Percentage =@Min_Spread_Percentage,");
                // Thousands separators are removed before binding. For example, "1,250.50" becomes
                // "1250.50". Max_Spread_Percentage and Max_Deal_Notional are handled the same way.
                lstUpdateParm.Add(idbSpec.GetINParameter("@Min_Spread_Percentage", (drproduct.ColMinSP == null ? "" : drproduct.ColMinSP).Replace(",", ""), DbType.String));
                strSqlCmd.AppendLine(" Max_Spread_Percentage =@Max_Spread_Percentage,");
                lstUpdateParm.Add(idbSpec.GetINParameter("@Max_Spread_Percentage", (drproduct.ColMaxSP == null ? "" : drproduct.ColMaxSP).Replace(",", ""), DbType.String));
                // This is the last clause without a leading comma, and it is always present, so
                // the comma-led clauses below can follow it directly.
                strSqlCmd.AppendLine(" Max_Deal_Notional =@Max_Deal_Notional");
                lstUpdateParm.Add(idbSpec.GetINParameter("@Max_Deal_Notional", (drproduct.ColMaxDN == null ? "" : drproduct.ColMaxDN).Replace(",", ""), DbType.String));

                // The accredited-investor column is included only when the validation flag starts
                // with Y. Its value is trimmed before binding.
                if (strValidateAccreditedInvestorStatusDuringDealBooking.ToUpper().Trim().Substring(0, 1) == "Y")
                {
                    strSqlCmd.AppendLine(" ,Accredited_Investor_YN = @Accredited_Investor_YN");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Accredited_Investor_YN", drproduct.ColAccInvestYN == null ? "" : drproduct.ColAccInvestYN.ToString().Trim(), DbType.String));
                }
                // Customer_Type is always written. A null value becomes an empty string.
                strSqlCmd.AppendLine(" ,Customer_Type = @Customer_Type");
                lstUpdateParm.Add(idbSpec.GetINParameter("@Customer_Type", drproduct.ColCustomerType ?? "", DbType.String));
                // Min_Deal_Notional needs only the column to exist. It is written without its
                // commas, like the other notional and percentage fields.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Min_Deal_Notional"))
                {
                    strSqlCmd.AppendLine(" ,Min_Deal_Notional =@Min_Deal_Notional");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Min_Deal_Notional", (drproduct.colMinDN == null ? "" : drproduct.colMinDN).Replace(",", ""), DbType.String));
                }
                // The spread amount limits need both the show-additional-column flag set to Y and
                // each column present. If the flag is Y but a column is missing, only that column
                // is left out.
                if (strRULSPR_ShowAdditionalColumn.ToUpper().Trim().Substring(0, 1) == "Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Min_Spread_Amount"))
                    {
                        strSqlCmd.AppendLine(" ,Min_Spread_Amount =@Min_Spread_Amount");
                        lstUpdateParm.Add(idbSpec.GetINParameter("@Min_Spread_Amount", (drproduct.colMinSA == null ? "" : drproduct.colMinSA).Replace(",", ""), DbType.String));
                    }
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Max_Spread_Amount"))
                    {
                        strSqlCmd.AppendLine(" ,Max_Spread_Amount =@Max_Spread_Amount");
                        lstUpdateParm.Add(idbSpec.GetINParameter("@Max_Spread_Amount", (drproduct.colMaxSA == null ? "" : drproduct.colMaxSA).Replace(",", ""), DbType.String));
                    }
                }
                // Bank_Staff_YN and Direction each need their flag to start with Y and their
                // column to exist in SpecialSpread.
                if (strUseSpecialSpreadForBankStaff.ToUpper().Trim().Substring(0, 1) == "Y" && PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Bank_Staff_YN"))
                {
                    strSqlCmd.AppendLine(" ,Bank_Staff_YN = @Bank_Staff_YN");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Bank_Staff_YN", drproduct.colBankStaffYN == null ? "" : drproduct.colBankStaffYN, DbType.String));
                }
                if (strRULSPR_ShowCustDirection.ToUpper().Trim().Substring(0, 1) == "Y" && PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Direction"))
                {
                    strSqlCmd.AppendLine(" ,Direction = @Direction");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Direction", drproduct.ColDirection_EditedFormattedValue == null ? "" : drproduct.ColDirection_EditedFormattedValue, DbType.String));
                }
                // Exchange_Name, FundClass, Blocktype, Pricethreshold and SpreadCcy are written
                // whenever SpecialSpread has the matching column. Pricethreshold is written
                // without its commas.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Exchange_Name"))
                {
                    strSqlCmd.AppendLine(" , Exchange_Name = @Exchange_Name");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Exchange_Name", drproduct.Exchange_Name == null ? "" : drproduct.Exchange_Name.ToString().Trim(), DbType.String));
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Fundclass"))
                {
                    strSqlCmd.AppendLine(" , FundClass = @FundClass");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@FundClass", drproduct.Fundclass == null ? "" : drproduct.Fundclass, DbType.String));
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Blocktype"))
                {
                    strSqlCmd.AppendLine(" , Blocktype = @Blocktype");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Blocktype", drproduct.Blocktype == null ? "" : drproduct.Blocktype, DbType.String));
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Pricethreshold"))
                {
                    strSqlCmd.AppendLine(" , Pricethreshold = @Pricethreshold");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Pricethreshold", drproduct.Pricethreshold == null ? "" : drproduct.Pricethreshold.Replace(",", ""), DbType.String));
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "SpreadCcy"))
                {
                    strSqlCmd.AppendLine(" , SpreadCcy = @SpreadCcy");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@SpreadCcy", drproduct.SpreadCcy == null ? "" : drproduct.SpreadCcy, DbType.String));
                }
                // The next five columns are included based on whether SpecialSpread_Log has them,
                // yet their values are set on SpecialSpread.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "PayOff"))
                {
                    strSqlCmd.AppendLine(" , PayOff = @PayOff");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@PayOff", drproduct.PayOff == null ? "" : drproduct.PayOff, DbType.String));
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Isin_List"))
                {
                    strSqlCmd.AppendLine(" , Isin_List = @Isin_List");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Isin_List", drproduct.Isin_List == null ? "" : drproduct.Isin_List, DbType.String));
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Channel_List"))
                {
                    strSqlCmd.AppendLine(" , Channel_List = @Channel_List");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Channel_List", drproduct.Channel_List == null ? "" : drproduct.Channel_List, DbType.String));
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Location_List"))
                {
                    strSqlCmd.AppendLine(" , Location_List = @Location_List");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Location_List", drproduct.Location_List == null ? "" : drproduct.Location_List, DbType.String));
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Cut_Off_Time_YN"))
                {
                    strSqlCmd.AppendLine(" , Cut_Off_Time_YN = @Cut_Off_Time_YN");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Cut_Off_Time_YN", drproduct.Cut_Off_Time_YN == null ? "" : drproduct.Cut_Off_Time_YN, DbType.String));
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Holiday_YN"))
                {
                    strSqlCmd.AppendLine(" , Holiday_YN = @Holiday_YN");
                    lstUpdateParm.Add(idbSpec.GetINParameter("@Holiday_YN", drproduct.Holiday_YN == null ? "" : drproduct.Holiday_YN, DbType.String));
                }
                // The WHERE clause matches the snapshot query, ColFix as @SpreadID plus the entity
                // id, so the audit snapshot and the updated row refer to the same key.
                strSqlCmd.AppendLine(" WHERE SpreadID = @SpreadID");
                lstUpdateParm.Add(idbSpec.GetINParameter("@SpreadID", drproduct.ColFix ?? "", DbType.String));
                strSqlCmd.AppendLine(" AND " + "Spread_Entity_Id ='" + l_EntityId + "'");
                // ExecuteSQL's boolean decides between going on to the new-values audit and
                // returning false straight away.
                if (idbSpec.ExecuteSQL(strSqlCmd.ToString(), lstUpdateParm.ToArray()))
                {
                    // The "N" audit entry is written only after the UPDATE succeeds. It gets the
                    // same pre-update snapshot dt and the same flags as the "O" entry.
                    if (DB_AuditTrailSpecialSpread_Log(strEntityID, "N", dt, drproduct, "U", strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, l_EntityId, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread))
                    {
                        return true; ;
                    }
                }
                else
                {
                    return false;
                }
                // This is reached when the UPDATE ran but the new-values audit returned false.
                return false;
            }
            catch (Exception ex)
            {

                // Any failure, including an empty flag string, is rethrown as a plain Exception
                // that carries only the original message text.
                throw new Exception("Error in function DB_Update_SpecialSpread!.." + ex.Message.ToString());
            }

        }
        /// <summary>
        /// Deletes one SpecialSpread row by I_SpreadID and entity id, then logs the removed values.
        /// It returns true only when the delete runs and the audit succeeds. A false result after a
        /// successful delete still means the row is gone.
        /// </summary>
        internal bool DB_Delete_SpecialSpread(int I_SpreadID, long l_EntityId, SpreadDetails drproduct, string strUser, string strIPAdd, string strSpecialSpreadBasedOnType, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {

            System.Text.StringBuilder strSqlCmd = new System.Text.StringBuilder();
            DataTable dtresults = new DataTable("dtspread");
            IFINIQDBAccess idbSpec = null;
            DataTable dt = new DataTable();

            IDbDataParameter[] objParm = new IDbDataParameter[2];
            try
            {
                // idbSpec was set to null just above, so this branch always runs and opens a DCD
                // accessor.
                if (idbSpec == null)
                {
                    idbSpec = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // The row is read before deletion because the audit below needs its values, and
                // after the DELETE the row no longer exists.
                strSqlCmd.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH (NOLOCK)");
                strSqlCmd.AppendLine(" WHERE SpreadID =@I_SpreadID");
                strSqlCmd.AppendLine(" AND " + "Spread_Entity_Id =@l_EntityId");
                objParm[0] = idbSpec.GetINParameter("@I_SpreadID", I_SpreadID.ToString(), DbType.String);
                objParm[1] = idbSpec.GetINParameter("@l_EntityId", l_EntityId.ToString(), DbType.String);
                dt = idbSpec.GetDataTable(strSqlCmd.ToString(), objParm);
                //Delete Query
                strSqlCmd = new System.Text.StringBuilder();
                objParm = new IDbDataParameter[2];

                // The table name has no database prefix, so it resolves in whichever database the
                // DCD accessor is connected to.
                strSqlCmd.AppendLine("DELETE FROM SpecialSpread ");
                // Both ids come from numeric types, so the text placed in the statement is only
                // digits and an optional minus sign.
                strSqlCmd.AppendLine(" WHERE Spread_Entity_Id = '" + l_EntityId + "' AND SpreadID IN (" + I_SpreadID.ToString() + ")");

                objParm[0] = idbSpec.GetINParameter("@I_SpreadID", I_SpreadID.ToString(), DbType.String);
                objParm[1] = idbSpec.GetINParameter("@l_EntityId", l_EntityId.ToString(), DbType.String);
                // The audit runs only after a successful delete, using dt, the snapshot taken
                // before the row was removed.
                if (idbSpec.ExecuteSQL(strSqlCmd.ToString(), objParm))
                {
                    // The audit is written with action "D", the "O" marker and the pre-delete
                    // snapshot, so it records the removed values.
                    if (DB_AuditTrailSpecialSpread_Log("123", "O", dt, drproduct, "D", strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, l_EntityId, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread))
                    {
                        return true; ;
                    }
                }
                else
                {
                    return false;
                }
                return false;

            }
            catch (Exception ex)
            {
                // Any exception rolls back through the accessor before it is rethrown with only
                // the original message text.
                idbSpec.RollBackTransaction(true);
                throw new Exception("Error in function DB_Delete_SpecialSpread!.." + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Returns the Data_Value column for every Common_Data row of type SIGN_AUTH. An empty
        /// table means no signing authority is configured.
        /// </summary>
        internal DataTable DB_GetAuthSign()
        {
            System.Text.StringBuilder strSqlCmd = new System.Text.StringBuilder();

            IFINIQDBAccess idb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // The text from DB_Com_Methods.WNLC() follows the table name directly, so it must
                // be valid SQL in that place.
                strSqlCmd.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());

                strSqlCmd.AppendLine(" WHERE Data_Type='SIGN_AUTH'");
                return idb.GetDataTable(strSqlCmd.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error in function DB_GetAuthSign!.." + ex.Message.ToString());
            }
            finally
            {
                // Both locals are cleared in finally, which runs after the return value or the
                // wrapped exception has been produced.
                strSqlCmd = null;
                idb = null;
            }

        }
        /// <summary>
        /// Returns asset codes in ascending order. When the flag's first letter is Y, only active
        /// FX assets are returned. Any other first letter returns every code. A null or empty flag
        /// fails before any query and comes back as the wrapped exception.
        /// </summary>
        internal DataTable DB_FillAssetsControl(string ShowOnlyCurrencyOnSpecialSpread)
        {
            System.Text.StringBuilder strSqlCmd = new System.Text.StringBuilder();
            try
            {
                // For example, "yes " becomes "YES", so the first letter is "Y" and the FX-only
                // filter applies.
                if (ShowOnlyCurrencyOnSpecialSpread.ToUpper().Trim().Substring(0, 1) == "Y")
                {

                    strSqlCmd.AppendLine("SELECT Code FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef With(NOLOCK) ");
                    strSqlCmd.AppendLine(" where 1=1 ");
                    strSqlCmd.AppendLine(" and TypeAsset ='FX' and ActivationFlag ='1' ");
                    strSqlCmd.AppendLine("ORDER BY Code ASC");
                }
                else
                {
                    strSqlCmd.AppendLine("SELECT Code FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef With(NOLOCK) ORDER BY Code ASC");
                }
                // The query runs on the Definition database accessor, matching the
                // DefinitionDBName prefix used in the SQL text.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName).GetDataTable(strSqlCmd.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error in function DB_FillAssetsControl!.." + ex.Message.ToString());
            }
            finally
            {
                strSqlCmd = null;
            }
        }

        /// <summary>
        /// Lists the distinct Misc1 values of the customer types mapped to an entity. i_strACType
        /// is accepted but not used in the query.
        /// </summary>
        internal DataTable DB_Read_Customer_Types(Int64 I_intEntityId, string i_strACType)
        {
            System.Text.StringBuilder strSqlCmd = new System.Text.StringBuilder();
            IFINIQDBAccess idbCDDSALL = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {
                // Entity_Member_Map rows of member type CT are joined to Customer_Types on
                // Member_Id, and both tables are filtered by the same entity id. A type is
                // returned only when it is both mapped to the entity and defined for it.
                strSqlCmd.AppendLine("SELECT  DISTINCT CT.Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM " + DB_Com_Methods.WNLC());
                strSqlCmd.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types CT " + DB_Com_Methods.WNLC());
                strSqlCmd.AppendLine(" WHERE EMM.Entity_Id=@I_intEntityId AND Member_Type='CT'");
                strSqlCmd.AppendLine(" AND EMM.Member_Id = CT.Customer_Type");
                strSqlCmd.AppendLine(" AND CT.Entity_Id=@I_intEntityId");
                // The single parameter is reused for both entity filters and is bound as the
                // string form of the numeric id.
                param[0] = idbCDDSALL.GetINParameter("@I_intEntityId", I_intEntityId.ToString(), DbType.String);

                return idbCDDSALL.GetDataTable(strSqlCmd.ToString(), param);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in function DB_Read_Customer_Types!.." + ex.Message.ToString());
            }
        }
        /// <summary>
        /// A thin pass-through so callers can probe the schema on any of the named databases before
        /// choosing columns, as the update method does for SpecialSpread.
        /// </summary>
        internal bool IsColumnExist(string TableName, string ColumnName, DBN DbName)
        {
            return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DbName).ColumnExists(TableName, ColumnName);
        }
    }
}
