/*
 * Inserts one special spread row into the SpecialSpread table with dynamically built SQL and then
 * records it in the audit trail. The method first asks IsSpreadValue_Exist whether an identical
 * rule is already stored and stops with false if so. When the location is not "Default", it looks
 * up a location id. It then builds the column list and the VALUES list in two passes that must
 * test the same feature flags and schema checks in the same order. The finished statement runs
 * through the DCD database accessor, and only a successful insert followed by a successful
 * DB_AuditTrailSpecialSpread_Log call returns true.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.RuleSpread.SpecialSpreadContract;
using System;
using System.Text;
using System.Data;
namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{

    internal partial class DB_Spreads
    {
        /// <summary>
        /// Inserts a special spread record and copies it to the audit trail table
        /// </summary>
        /// <param name="l_EntityID">Entity the spread belongs to</param>
        /// <param name="drproduct">Spread details to insert</param>
        /// <returns> True for Insert</returns>
        internal bool DB_Insert_SpecialSpread(Int64 l_EntityID, SpreadDetails drproduct, string strproductcode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            // Receives the whole INSERT statement piece by piece; it is not run until every column
            // and value has been appended.
            StringBuilder sbInsert = new StringBuilder();
            // Accessor for the DCD database, used for the location lookup, the identity check,
            // next-value generation and the final execute; the ColumnExists checks further down
            // each obtain a fresh accessor from the factory instead.
            IFINIQDBAccess dba = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            // Stays empty throughout this method and is handed to the audit logging call as its
            // existing-rows table.
            DataTable dtexist = new DataTable("dtSpecialSpread");
            // Holds the location lookup result; the VALUES pass reads it again to decide between
            // the looked-up CM_Id and 0 for BookLocation.
            DataTable dtB = new DataTable("dtLocationId");
            string strsql = "";
            // A single parameter slot, which is enough because the location query is the only
            // parameterised statement here.
            IDbDataParameter[] dbParams = new IDbDataParameter[1];

                // Everything, including the flag parsing below, sits inside this try so that any
                // failure surfaces as the wrapped exception at the bottom.
                try
            {
                #region "Sp Insert"

                // Duplicate guard: IsSpreadValue_Exist receives the rule's key fields, with null
                // strings turned into "" before the call. A true result returns false at once, so
                // nothing is inserted and no audit row is written.
                if (IsSpreadValue_Exist(drproduct.ColProduct.ToString(), drproduct.ColCurrency.ToString(), drproduct.ColCKey.ToString(), drproduct.ColCustomerCode.ToString(), drproduct.ColBKey.ToString(), drproduct.ColBookCode.ToString(), drproduct.ColSpecialSpread.ToString(),
                    drproduct.ColCurrencyPair.ToString(), Core_String.gFixSQLString(drproduct.ColMaturityBand==null? "" : drproduct.ColMaturityBand), Core_String.gFixSQLString(drproduct.ColNotionalBand == null? "" : drproduct.ColNotionalBand), Core_String.gFixSQLString(drproduct.ColDeltaBand == null? "" : drproduct.ColDeltaBand),
                    drproduct.ColCurrencykey.ToString(), Core_String.gFixSQLString(drproduct.ColCustomerType == null ? "" : drproduct.ColCustomerType), Core_String.gFixSQLString(drproduct.ColDealerGroup == null ? "" : drproduct.ColDealerGroup), Core_String.gFixSQLString(drproduct.ColMinSP == null? "" : drproduct.ColMinSP), Core_String.gFixSQLString(drproduct.ColMaxSP == null? "" : drproduct.ColMaxSP), Core_String.gFixSQLString(drproduct.ColMaxDN == null? "" : drproduct.ColMaxDN),
                    Core_String.gFixSQLString(drproduct.ColRuleMsg == null? "" : drproduct.ColRuleMsg), Core_String.gFixSQLString(drproduct.ColIDType == null? "" : drproduct.ColIDType), Core_String.gFixSQLString(drproduct.ColRelPC == null? "" : drproduct.ColRelPC), Core_String.gFixSQLString(drproduct.ColDKey == null? "" : drproduct.ColDKey), Core_String.gFixSQLString(drproduct.ColDealerCode == null? "" : drproduct.ColDealerCode), Core_String.gFixSQLString(drproduct.ColLocationName == null? "" : drproduct.ColLocationName),
                    Core_String.gFixSQLString(drproduct.ColSpecialSpread == null ? "" : drproduct.ColSpecialSpread), Convert.ToString(l_EntityID), Core_String.gFixSQLString(drproduct.Exchange_Name == null? "": drproduct.Exchange_Name), Core_String.gFixSQLString(drproduct.Fundclass == null ? "" : drproduct.Fundclass), Core_String.gFixSQLString(drproduct.Blocktype == null ? "" : drproduct.Blocktype), Core_String.gFixSQLString(drproduct.SpreadCcy == null ? "" : drproduct.SpreadCcy), Core_String.gFixSQLString(drproduct.PayOff == null ? "" : drproduct.PayOff),
                    Core_String.gFixSQLString(drproduct.ColDirection_EditedFormattedValue == null ? "" : drproduct.ColDirection_EditedFormattedValue), Core_String.gFixSQLString(drproduct.SpreadDefault == null ? "" : drproduct.SpreadDefault), Core_String.gFixSQLString(drproduct.Pricethreshold == null ? "" : drproduct.Pricethreshold), Core_String.gFixSQLString(drproduct.ColSpreadTyp == null ? "" : drproduct.ColSpreadTyp)) == true)
                    return false;


                // Only a location other than "Default" needs an id lookup; "Default" rows later
                // get BookLocation 0.
                if (Core_String.gFixSQLString(drproduct.ColLocationName==null ? "" : drproduct.ColLocationName) != "Default")
                {
                    // DISTINCT CM_Id from the common database's Location_Master, matched on city
                    // name; the WITH (NOLOCK) hint reads without taking shared locks.
                    strsql = @"SELECT Distinct CM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Location_Master with (NOLOCK) WHERE CM_City_Name =@LocationName";
                    // The location name is bound as a parameter here, unlike the values of the
                    // INSERT built below, which are concatenated into the text.
                    dbParams[0] = dba.GetINParameter("@LocationName", Core_String.gFixSQLString(drproduct.ColLocationName == null ? "" : drproduct.ColLocationName), DbType.String);
                    dtB = dba.GetDataTable(strsql, dbParams);
                    // When no city matches, dtB stays empty and the VALUES pass falls back to 0
                    // for BookLocation.
                    if (dtB.Rows.Count > 0)
                    {
                        dtB.Rows[0]["CM_Id"].ToString();
                    }
                }

                // Column-list pass: every column appended from here to the closing parenthesis
                // needs exactly one value, in the same position, in the VALUES pass that starts
                // later.
                sbInsert.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread(");
                // If SpreadID is not an identity column, the statement must supply it itself; the
                // same check is repeated before the first value so that column and value stay
                // paired.
                if (!dba.IsIdentitySet(" SpecialSpread", "SpreadID"))
                    sbInsert.AppendLine(" " + "SpreadID" + ",");
                // Fixed columns that are always present; YieldBand is among them and always
                // receives an empty string.
                sbInsert.AppendLine(" ManualPriority,SystemPriority, Product,RateSet, CustomerKey,CustomerCode,CustomerName,DealerKey,DealerCode,DealerName,BookKey,BookCode,BookName,MaturityBand,NotionalBand,DeltaBand,YieldBand,DepositCurrency,SpreadDefault,CurrencyPair");
                sbInsert.AppendLine(", LocationName " );
                sbInsert.AppendLine(", BookLocation ");
                // Each flag is judged by its first character after trimming and upper-casing, so
                // "no" or "N" both count. This flag is tested for "N", meaning Bid_Spread and
                // Ask_Spread are written only when the flag is not set to hide them. An empty flag
                // string makes Substring(0,1) throw, which ends up in the catch below.
                if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0,1) == "N")
                {
                    sbInsert.AppendLine(", Bid_Spread ");
                    sbInsert.AppendLine(", Ask_Spread ");
                }
                sbInsert.AppendLine(", BidType ");
                sbInsert.AppendLine(", BidValue ");
                sbInsert.AppendLine(", OfferType ");
                sbInsert.AppendLine(", OfferValue ");
                // The advanced-rules flag adds CurrencyKey and TimeBand here and three more
                // columns after Remarks; the VALUES pass tests the same flag at the matching two
                // places.
                if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0,1) == "Y")
                {
                    sbInsert.AppendLine(", CurrencyKey ");
                    sbInsert.AppendLine(", TimeBand ");
                }
                // Spread_Type is added only when spreads are typed; its value is appended under
                // the same test after TimeBand.
                if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0,1) == "Y")
                {
                    sbInsert.AppendLine(",Spread_Type");
                }
                // SalesSpread through Remarks are always present; their values run from
                // ColSpecialSpread to ColRuleMsg in the VALUES pass.
                sbInsert.AppendLine(",SalesSpread,Denomination,EnteredBy,EnteredAt,PermissionMask,DisabledEntry,ValidFrom,ValidTo,Remarks");
                if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0,1) == "Y")
                {
                    sbInsert.AppendLine(",CustomerID_Type,DealerGroup,Relationship_Package_Code");
                }
                // These three percentage and notional limits have their commas removed in the
                // VALUES pass, so for example "1,000,000" is stored as '1000000'.
                sbInsert.AppendLine(",Min_Spread_Percentage,Max_Spread_Percentage,Max_Deal_Notional");
                sbInsert.AppendLine(" ,Spread_Entity_Id");
                // Accredited_Investor_YN comes between Spread_Entity_Id and Customer_Type, and its
                // value is placed at the same point.
                if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0,1) == "Y")
                    sbInsert.AppendLine(" ,Accredited_Investor_YN");
                sbInsert.AppendLine(",Customer_Type ");

                // Columns from here on depend on the live schema: a column is named only if
                // ColumnExists finds it on SpecialSpread, and its value is appended only after the
                // same check succeeds again.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Min_Deal_Notional"))
                        sbInsert.AppendLine(" ,Min_Deal_Notional");

                // The minimum and maximum spread amount columns need both the
                // show-additional-column flag and the column's existence in the schema.
                if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Min_Spread_Amount"))
                        sbInsert.AppendLine(" ,Min_Spread_Amount");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Max_Spread_Amount"))
                        sbInsert.AppendLine(" ,Max_Spread_Amount");
                }

                // Bank_Staff_YN needs the bank-staff flag set to "Y" and the column to exist; the
                // && skips the schema query when the flag is off.
                if (strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0,1) == "Y" && PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Bank_Staff_YN"))
                    sbInsert.AppendLine(" ,Bank_Staff_YN");


                // Direction is written only when customer direction is shown and the column
                // exists; the same pair of tests guards its value.
                if (strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0, 1) == "Y" && PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Direction"))
                    sbInsert.AppendLine(" ,Direction");

                // Exchange_Name through Holiday_YN depend on the schema alone; their values follow
                // the same order, from Exchange_Name to Holiday_YN.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Exchange_Name"))
                    sbInsert.AppendLine(" ,Exchange_Name");

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Fundclass"))
                    sbInsert.AppendLine(", Fundclass ");

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Blocktype"))
                    sbInsert.AppendLine(", Blocktype ");

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Pricethreshold"))
                    sbInsert.AppendLine(", Pricethreshold ");

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "SpreadCcy"))
                    sbInsert.AppendLine(", SpreadCcy ");

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "PayOff"))
                    sbInsert.AppendLine(", PayOff ");

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Isin_List"))
                    sbInsert.AppendLine(", Isin_List ");

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Channel_List"))
                    sbInsert.AppendLine(", Channel_List ");

                 if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Location_List"))
                    sbInsert.AppendLine(", Location_List ");

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Cut_Off_Time_YN"))
                    sbInsert.AppendLine(", Cut_Off_Time_YN ");

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Holiday_YN"))
                    sbInsert.AppendLine(", Holiday_YN ");


                // VALUES pass: entries up to Max_Deal_Notional carry a trailing comma, while
                // entries after Spread_Entity_Id carry a leading comma, so the optional tail can
                // be skipped without leaving a stray separator.
                sbInsert.AppendLine(" )VALUES(");
                // Supplies SpreadID from DB_Com_Methods.GetNextValue only when the column list
                // above included it.
                if (!dba.IsIdentitySet(" SpecialSpread", "SpreadID"))
                    sbInsert.AppendLine(DB_Com_Methods.GetNextValue(dba, "SpecialSpread", "SpreadID").ToString() + ", ");
                // From here on, each string value is null-coalesced to "", passed through
                // Core_String.gFixSQLString and wrapped in single quotes.
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColManPriority==null ? "" :drproduct.ColManPriority)  + "', ");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColSysPrty==null ? "" :drproduct.ColSysPrty)  + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct ) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColRateSet==null ? "" : drproduct.ColRateSet) + "', ");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCKey==null ? "" : drproduct.ColCKey ) + "', ");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCustomerCode==null ? "" : drproduct.ColCustomerCode ) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCustomerCode==null ? "" : drproduct.ColCustomerCode ) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDKey==null ? "" : drproduct.ColDKey ) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode ) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode ) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBKey==null ? "" : drproduct.ColBKey) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBookCode==null ? "" : drproduct.ColBookCode ) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBookCode==null ? "" : drproduct.ColBookCode ) + "',");
                // The maturity, notional and delta bands are taken from their EditedFormattedValue
                // members, not from the ColMaturityBand-style fields that the duplicate check
                // used.
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMaturityBand_EditedFormattedValue==null ? "" : (drproduct.ColMaturityBand_EditedFormattedValue).ToString() ) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColNotionalBand_EditedFormattedValue==null ? "" : (drproduct.ColNotionalBand_EditedFormattedValue).ToString() ) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDeltaBand_EditedFormattedValue==null ? "" : (drproduct.ColDeltaBand_EditedFormattedValue).ToString() ) + "',");
                // YieldBand is always stored as an empty string.
                sbInsert.AppendLine(" '', ");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCurrency==null ? "" : drproduct.ColCurrency) + "',");
                // Thousands separators are removed before storing, so "2,500.75" becomes
                // '2500.75'.
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.SpreadDefault==null ? "" : drproduct.SpreadDefault.Replace(",","")) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCurrencyPair==null ? "" : drproduct.ColCurrencyPair ) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColLocationName==null ? "" : drproduct.ColLocationName ) + "',");
                // Repeats the lookup condition and also requires a match, so a named location with
                // no Location_Master row gets 0 like "Default".
                if (Core_String.gFixSQLString(drproduct.ColLocationName==null ? "" : drproduct.ColLocationName) != "Default" && dtB.Rows.Count > 0)
                {
                    // The looked-up CM_Id is quoted as a string here, while the fallback 0 is
                    // written unquoted.
                    sbInsert.AppendLine(" '" + dtB.Rows[0]["CM_Id"].ToString() + "',");
                }
                else
                {
                    sbInsert.AppendLine(" 0" + ",");
                }

                // The same "N" test as the column pass, so the two bid/ask values appear exactly
                // when their columns do.
                if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0, 1) == "N")
                {
                    sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidSpread==null ? "" :drproduct.ColBidSpread ) + "',");
                    sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColAskSpread==null ? "" :drproduct.ColAskSpread ) + "',");
                }
                // Bid and offer types come from their edited formatted values, while the bid and
                // offer values are taken as they are.
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidType_EditedFormattedValue==null ? "" :drproduct.ColBidType_EditedFormattedValue) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidValue==null ? "" :drproduct.ColBidValue) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColOfferType_EditedFormattedValue==null ? "" :drproduct.ColOfferType_EditedFormattedValue) + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColOfferValue==null ? "" :drproduct.ColOfferValue) + "',");

                // Values for CurrencyKey and TimeBand, matching the first advanced-rules block of
                // columns.
                if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0,1) == "Y")
                {
                    sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCurrencykey_EditedFormattedValue==null ? "" :drproduct.ColCurrencykey_EditedFormattedValue) + "',");
                    sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColTimeBand==null ? "" :drproduct.ColTimeBand) + "',");
                }
                if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0,1) == "Y")
                {
                    sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColSpreadTyp==null ? "" :drproduct.ColSpreadTyp) + "',");
                }
                // SalesSpread receives the special spread value, and Denomination on the next line
                // is always empty.
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColSpecialSpread==null ? "" :drproduct.ColSpecialSpread) + "',");
                sbInsert.AppendLine(" '',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(strUser == null ? "" : strUser) + "',");
                // EnteredAt is the current time from Core_Date, formatted by PelroRioDateTime.
                sbInsert.AppendLine(" '" + Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()) + "',");
                // PermissionMask is always written as an empty string.
                sbInsert.AppendLine(" '',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDisable==null ? "" :drproduct.ColDisable)  + "',");
                // ValidFrom and ValidTo take the start and end dates through PelroRioDateTime.
                sbInsert.AppendLine(" '" + Core_Date.PelroRioDateTime(Core_String.gFixSQLString(drproduct.ColStartDate))  + "',");
                sbInsert.AppendLine(" '" + Core_Date.PelroRioDateTime(Core_String.gFixSQLString(drproduct.ColEndDate))  + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColRuleMsg==null ? "" :drproduct.ColRuleMsg ) + "',");

                // Values for CustomerID_Type, DealerGroup and Relationship_Package_Code, matching
                // the second advanced-rules block of columns.
                if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0,1) == "Y")
                {
                    sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColIDType==null ? "" :drproduct.ColIDType ) + "',");
                    sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDealerGroup==null ? "" :drproduct.ColDealerGroup ) + "',");
                    sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColRelPC==null ? "" :drproduct.ColRelPC ) + "',");
                }
                // Here the comma removal runs after gFixSQLString, whereas SpreadDefault above has
                // its commas removed before it.
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMinSP == null ? "" : drproduct.ColMinSP).Replace(",","") + "',");
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMaxSP==null ? "" :drproduct.ColMaxSP).Replace(",","") + "',");
                // The trailing comma on Max_Deal_Notional is the last one; Spread_Entity_Id
                // follows unquoted as the numeric entity id.
                sbInsert.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMaxDN==null ? "" :drproduct.ColMaxDN).Replace(",","") + "' , ");
                sbInsert.AppendLine(l_EntityID.ToString());
                // The accredited-investor value is trimmed before storing, and it is written only
                // when its column was included.
                if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0,1) == "Y")
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.ColAccInvestYN==null ? "" :drproduct.ColAccInvestYN.ToString().Trim()) + "'");
                // Customer_Type is always present, so it always opens with a leading comma.
                sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.ColCustomerType==null ? "" :drproduct.ColCustomerType) + "'");
                // Repeats the schema check from the column pass so that the Min_Deal_Notional
                // value appears only when its column was listed; its commas are removed as well.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Min_Deal_Notional"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colMinDN == null ? "" : drproduct.colMinDN).Replace(",","") + "'");

                // Same nesting as the column pass: the flag first, then each column's own
                // existence check.
                if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Min_Spread_Amount"))
                        sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colMinSA==null ? "" :drproduct.colMinSA).Replace(",","") + "'");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Max_Spread_Amount"))
                        sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colMaxSA==null ? "" :drproduct.colMaxSA).Replace(",","") + "'");
                }
                // Repeats the bank-staff flag and schema test from the column pass; the value
                // comes from the edited formatted field.
                if (strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0,1) == "Y" && PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Bank_Staff_YN"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colBankStaffYN_EditedFormattedValue==null ? "" :drproduct.colBankStaffYN_EditedFormattedValue ) + "'");
                // Direction uses the same edited formatted value that the duplicate check
                // received.
                if (strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0, 1) == "Y" && PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Direction"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.ColDirection_EditedFormattedValue==null ? "" :drproduct.ColDirection_EditedFormattedValue ) + "'");
                // The schema-only values are trimmed; Pricethreshold also has its commas removed,
                // so "1,500" becomes '1500'.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Exchange_Name"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Exchange_Name == null ? "" : drproduct.Exchange_Name.ToString().Trim()) + "'");
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Fundclass"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Fundclass == null ? "" : drproduct.Fundclass.ToString().Trim()) + "'");
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Blocktype"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Blocktype == null ? "" : drproduct.Blocktype.ToString().Trim()) + "'");
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Pricethreshold"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Pricethreshold == null ? "" : drproduct.Pricethreshold.ToString().Trim().Replace(",","")) + "'");
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "SpreadCcy"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.SpreadCcy == null ? "" : drproduct.SpreadCcy.ToString().Trim()) + "'");
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "PayOff"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.PayOff == null ? "" : drproduct.PayOff.ToString().Trim()) + "'");
                // Isin_List, Channel_List and Location_List are stored as the trimmed strings held
                // on the contract.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Isin_List"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Isin_List == null ? "" : drproduct.Isin_List.ToString().Trim()) + "'");
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Channel_List"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Channel_List == null ? "" : drproduct.Channel_List.ToString().Trim()) + "'");
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Location_List"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Location_List == null ? "" : drproduct.Location_List.ToString().Trim()) + "'");
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Cut_Off_Time_YN"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Cut_Off_Time_YN == null ? "" : drproduct.Cut_Off_Time_YN.ToString().Trim()) + "'");
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Holiday_YN"))
                    sbInsert.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Holiday_YN == null ? "" : drproduct.Holiday_YN.ToString().Trim()) + "'");
                // Closes VALUES; a mismatch in count or order between the two passes would show up
                // only when the statement executes.
                sbInsert.AppendLine(")");
                // ExecuteSQL's boolean result decides the outcome; a false result returns false
                // without writing any audit row.
                if (dba.ExecuteSQL(sbInsert.ToString()))
                {//Copy values to auditrail table

                    // The audit call receives the same flag strings and user details as this
                    // method, along with the empty dtexist table and the literal arguments shown.
                    if (DB_AuditTrailSpecialSpread_Log("123", "N", dtexist, drproduct, "I",strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, l_EntityID, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread))
                    {
                        // True only when both the insert and the audit logging report success.
                        return true;
                    }
                    // Reached when the insert has already run but audit logging reports failure;
                    // the inserted row is not removed here.
                    return false;
                }
                else
                {
                    return false;
                }
                #endregion
              }
            catch (Exception ex)
            {
              // Every failure, from the duplicate check, the lookup, flag parsing or execution, is
              // rethrown as a plain Exception that carries only the original message with a
              // prefix; no inner exception is attached.
              throw new Exception("Error in function DB_Insert_SpecialSpread!.." + ex.Message.ToString());
            }
       }
    }
}
