/*
 * Writes one audit row into SpecialSpread_Log for a special spread rule, as a single INSERT built
 * from literal SQL text rather than parameters. The column list is assembled first, then a VALUES
 * list that must add values in the same order, under the same feature-flag and ColumnExists
 * checks, so both lists always have the same length. Values come mostly from the SpreadDetails
 * object passed in, while the flag strings decide which optional columns take part. The row count
 * of the passed DataTable selects one of two VALUES blocks. The method returns the bool from
 * ExecuteSQL and rethrows any exception.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.RuleSpread.SpecialSpreadContract;

namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{
    partial class DB_Spreads
    {
        /// <summary>
        /// Builds and runs the audit INSERT for one spread. strIUDType is compared to "I", "U" and
        /// "D"; strOLDFlag goes into OLD_New_Flag unchanged. Every flag string must have at least
        /// one character: Substring(0, 1) throws ArgumentOutOfRangeException on an empty string and
        /// a NullReferenceException on null, and either one reaches the catch block. Only the first
        /// character of each trimmed, upper-cased flag is tested, so "yes", " Y" and "Y" all count
        /// as enabled.
        /// </summary>
        internal bool DB_AuditTrailSpecialSpread_Log(string strEntityID, string strOLDFlag, DataTable dtSpecialSpread, SpreadDetails drproduct, string strIUDType, string strSpecialSpreadBasedOnType, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, long l_EntityId, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            // Starts as null and is created inside the try, so the whole SQL text is built only
            // once the accessor has been obtained.
            StringBuilder query = null;
            // This accessor is used for the identity check, for every ColumnExists check, for the
            // AuditId lookup and for the final execute; it is created fresh on each call and is
            // not passed in by the caller.
            IFINIQDBAccess objAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);//Database Access
            try
            {

                // Column list first: each AppendLine adds one or more column names, and the VALUES
                // section below must add the matching values in exactly this order.
                query = new StringBuilder("");
                query.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + " ..SpecialSpread_Log(");
                if (!objAccess.IsIdentitySet("SpecialSpread_Log", "AuditId")) // if it is not an identity, then only insert autoincrement column
                    query.AppendLine("AuditId,");
                // The fixed columns run from SpreadId through CurrencyPair; they are always
                // present, whatever the flags or the schema look like.
                query.AppendLine("SpreadId,ManualPriority,SystemPriority, Product, RateSet, CustomerKey,");
                query.AppendLine("CustomerCode,CustomerName,DealerKey,DealerCode,DealerName,");
                // YieldBand sits in this fixed list, and its value in both VALUES blocks is always
                // an empty string literal.
                query.AppendLine("BookKey,BookCode,BookName,MaturityBand,NotionalBand,DeltaBand,YieldBand,");
                query.AppendLine("DepositCurrency,SpreadDefault,CurrencyPair");
                // The bid and ask spread columns are added only when the flag starts with "N", so
                // any other first letter, "Y" included, leaves both columns out of the INSERT.
                if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0, 1) == "N")
                {
                    query.AppendLine(", Bid_Spread ");
                    query.AppendLine(", ASk_Spread ");
                }
                query.AppendLine(", BidType ");
                query.AppendLine(", BidValue ");
                query.AppendLine(", OfferType ");
                query.AppendLine(", OfferValue ");
                // Spread_Type is written only when special spreads are keyed by type. The same
                // test guards its value further down, so the two lists stay aligned.
                if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    query.AppendLine(",Spread_Type");
                }
                // Denomination and PermissionMask are listed here; both always receive empty
                // string literals in the VALUES blocks.
                query.AppendLine(",SalesSpread,Denomination,EnteredBy,");
                query.AppendLine("EnteredAt,CheckedBy,CheckedAt,PermissionMask,DisabledEntry,");
                query.AppendLine("ValidFrom,ValidTo,Remarks");
                // Three advanced-rule columns are added together; the matching values block adds
                // three values under the same test.
                if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    query.AppendLine(",CustomerID_Type,DealerGroup,Relationship_Package_Code");
                }
                query.AppendLine(",Min_Spread_Percentage,Max_Spread_Percentage,Max_Deal_Notional");
                query.AppendLine(" ,Spread_Entity_Id");
                // Accredited_Investor_YN joins only when deal booking validates accredited
                // investor status.
                if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    query.AppendLine(" ,Accredited_Investor_YN");
                }
                // Customer_Type is always written. The optional columns that follow depend on the
                // schema, on a flag, or on both.
                query.AppendLine(",Customer_Type ");

                //START SSRULEADDITIONALFIELD
                if (objAccess.ColumnExists("SpecialSpread_Log", "Min_Deal_Notional"))
                {
                    // Min_Deal_Notional depends only on the column existing in SpecialSpread_Log,
                    // not on any flag.
                    query.AppendLine(" ,Min_Deal_Notional");
                }
                // Min and max spread amounts need the additional-column flag and also their own
                // column to exist; either one can be present without the other.
                if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Min_Spread_Amount"))
                    {
                        query.AppendLine(" ,Min_Spread_Amount");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Max_Spread_Amount"))
                    {
                        query.AppendLine(" ,Max_Spread_Amount");
                    }
                }
                //END


                //START : SS_BANK_STAFF
                if (strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0, 1) == "Y" && objAccess.ColumnExists("SpecialSpread_Log", "Bank_Staff_YN"))
                {
                    // Bank_Staff_YN needs both the bank-staff flag and the column. The && means
                    // ColumnExists is not called at all when the flag is off.
                    query.AppendLine(" ,Bank_Staff_YN");
                }
                //END
                //START: DIRECTION
                if (strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0, 1) == "Y" && objAccess.ColumnExists("SpecialSpread_Log", "Direction"))
                {
                    // Direction likewise needs both the customer-direction flag and the column to
                    // be present.
                    query.AppendLine(" ,Direction");
                }
                // From Exchange_Name to Holiday_YN, each column is included purely on whether it
                // exists in the log table, so a schema without some of them still gets a valid
                // INSERT.
                if (objAccess.ColumnExists("SpecialSpread_Log", "Exchange_Name"))
                {
                    query.AppendLine(" , Exchange_Name ");
                }
                if (objAccess.ColumnExists("SpecialSpread_Log", "Fundclass"))
                {
                    query.AppendLine(" , Fundclass ");
                }
                if (objAccess.ColumnExists("SpecialSpread_Log", "Blocktype"))
                {
                    query.AppendLine(" , Blocktype ");
                }
                if (objAccess.ColumnExists("SpecialSpread_Log", "Pricethreshold"))
                {
                    query.AppendLine(" , Pricethreshold ");
                }
                if (objAccess.ColumnExists("SpecialSpread_Log", "SpreadCcy"))
                {
                    query.AppendLine(" , SpreadCcy ");
                }
                if (objAccess.ColumnExists("SpecialSpread_Log", "PayOff"))
                {
                    query.AppendLine(" , PayOff ");
                }
                if (objAccess.ColumnExists("SpecialSpread_Log", "Isin_List"))
                {
                    query.AppendLine(" , Isin_List ");
                }
                if (objAccess.ColumnExists("SpecialSpread_Log", "Channel_List"))
                {
                    query.AppendLine(" , Channel_List ");
                }
                if (objAccess.ColumnExists("SpecialSpread_Log", "Location_List"))
                {
                    query.AppendLine(" , Location_List ");
                }
                if (objAccess.ColumnExists("SpecialSpread_Log", "Cut_Off_Time_YN"))
                {
                    query.AppendLine(" , Cut_Off_Time_YN ");
                }
                if (objAccess.ColumnExists("SpecialSpread_Log", "Holiday_YN"))
                {
                    query.AppendLine(" , Holiday_YN ");
                }

                //END

                query.AppendLine(" ,IUDType,AuditActionBy,AuditActionAt,OLD_New_Flag,SequenceId,AuditIp)");
                // The closing parenthesis of the column list comes from the line above, which
                // always ends with the IUDType, AuditActionBy, AuditActionAt, OLD_New_Flag,
                // SequenceId and AuditIp columns.
                query.AppendLine("VALUES(");
                // Chooses between two VALUES blocks by whether the DataTable has any rows. Both
                // blocks take almost every value from drproduct and must match the column list
                // item for item.
                if (dtSpecialSpread.Rows.Count == 0)
                {
                    // Uses the same identity test as the column list, so AuditId gets a value
                    // exactly when it was listed; GetNextValue supplies the number and a comma
                    // follows it.
                    if (!objAccess.IsIdentitySet("SpecialSpread_Log", "AuditId"))
                        query.AppendLine(DB_Com_Methods.GetNextValue(objAccess, "SpecialSpread_Log", "AuditId").ToString() + ",");
                    // For an insert, the spread id is not known from drproduct, so it is read as
                    // the highest SpreadID in SpecialSpread; the audit call therefore has to come
                    // after the SpecialSpread row is inserted.
                    if (strIUDType == "I")
                    {
                        // isnull turns an empty SpecialSpread table into SpreadId 1. For example,
                        // with SpreadIDs 5, 9 and 12 stored, the log row gets 12.
                        query.AppendLine("(SELECT isnull(MAX(SpreadID),1) FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH(NOLOCK)),");
                    }
                    else
                    {
                        // For updates and deletes the id comes from ColFix and is written as a
                        // quoted string; ColFix is not null-checked the way the other fields are.
                        query.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColFix) + "', ");
                    }


                    // Each text field is replaced by an empty string when null, passed through
                    // gFixSQLString and wrapped in single quotes, followed by a comma.
                    query.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColManPriority == null ? "" : drproduct.ColManPriority) + "',");
                    query.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColSysPrty == null ? "" : drproduct.ColSysPrty) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct) + "',");

                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColRateSet == null ? "" : drproduct.ColRateSet) + "', ");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCKey == null ? "" : drproduct.ColCKey) + "', ");
                    // CustomerCode and CustomerName both receive ColCustomerCode in this block, so
                    // the log stores the code in both columns.
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCustomerCode == null ? "" : drproduct.ColCustomerCode) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCustomerCode == null ? "" : drproduct.ColCustomerCode) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDKey == null ? "" : drproduct.ColDKey) + "',");
                    // DealerCode and DealerName both receive ColDealerCode in the same way.
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode) + "',");

                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBKey == null ? "" : drproduct.ColBKey) + "',");
                    // BookCode and BookName both receive ColBookCode.
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBookCode == null ? "" : drproduct.ColBookCode) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBookCode == null ? "" : drproduct.ColBookCode) + "',");


                    // The three band columns take the edited formatted values, turned into strings
                    // with ToString when not null.
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMaturityBand_EditedFormattedValue == null ? "" : drproduct.ColMaturityBand_EditedFormattedValue.ToString()) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColNotionalBand_EditedFormattedValue == null ? "" : drproduct.ColNotionalBand_EditedFormattedValue.ToString()) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDeltaBand_EditedFormattedValue == null ? "" : drproduct.ColDeltaBand_EditedFormattedValue.ToString()) + "',");
                    // This empty literal fills YieldBand.
                    query.AppendLine("'',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCurrency == null ? "" : drproduct.ColCurrency) + "',");

                    // Commas are stripped from the default spread, so a value such as "1,250.5" is
                    // stored as "1250.5".
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.SpreadDefault == null ? "" : drproduct.SpreadDefault.Replace(",", "")) + "',");

                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCurrencyPair == null ? "" : drproduct.ColCurrencyPair) + "',");
                    // Repeats the "N" test from the column list, adding two values only when
                    // Bid_Spread and ASk_Spread were listed.
                    if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0, 1) == "N")
                    {
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidSpread == null ? "" : drproduct.ColBidSpread) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColAskSpread == null ? "" : drproduct.ColAskSpread) + "',");
                    }

                    if ((strIUDType == "D" | strIUDType == "U") & dtSpecialSpread.Rows.Count > 0)
                    {
                        query.AppendLine("'" + Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["BidType"] == null ? "" : dtSpecialSpread.Rows[0]["BidType"].ToString()) + "',");
                        query.AppendLine("'" + Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["BidValue"] == null ? "" : Convert.ToDouble(dtSpecialSpread.Rows[0]["BidValue"]).ToString()) + "',");
                        query.AppendLine("'" + Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["OfferType"] == null ? "" : dtSpecialSpread.Rows[0]["OfferType"].ToString()) + "',");
                        query.AppendLine("'" + Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["OfferValue"] == null ? "" : Convert.ToDouble(dtSpecialSpread.Rows[0]["OfferValue"]).ToString()) + "',");
                    }
                    else
                    {
                        // This arm takes bid type, bid value, offer type and offer value from
                        // drproduct's edited and raw fields, in that order.
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidType_EditedFormattedValue == null ? "" : drproduct.ColBidType_EditedFormattedValue) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidValue == null ? "" : drproduct.ColBidValue) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColOfferType_EditedFormattedValue == null ? "" : drproduct.ColOfferType_EditedFormattedValue) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColOfferValue == null ? "" : drproduct.ColOfferValue) + "',");
                    }
                    // Matches the Spread_Type column test above.
                    if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColSpreadTyp == null ? "" : drproduct.ColSpreadTyp) + "',");
                    }

                    // Here Replace runs on the result of gFixSQLString, so commas are removed
                    // after that call rather than before it.
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColSpecialSpread == null ? "" : drproduct.ColSpecialSpread).Replace(",", "") + "',");
                    // This empty literal fills Denomination.
                    query.AppendLine("'',");
                    // EnteredBy and CheckedBy (two lines down) both receive drproduct.LoginID, so
                    // maker and checker are recorded as the same login in this row.
                    query.AppendLine("'" + Core_String.gFixSQLString(drproduct.LoginID == null ? "" : drproduct.LoginID.ToString()) + "',");
                    // EnteredAt and CheckedAt are both set to the current time formatted by
                    // Core_Date, unlike AuditActionAt, which uses the database's getdate().
                    query.AppendLine(" '" + Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()) + "',");

                    query.AppendLine("'" + Core_String.gFixSQLString(drproduct.LoginID == null ? "" : drproduct.LoginID.ToString()) + "',");
                    query.AppendLine(" '" + Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()) + "',");
                    // This empty literal fills PermissionMask.
                    query.AppendLine("'',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDisable == null ? "" : drproduct.ColDisable) + "',");
                    // ValidFrom and ValidTo are formatted by Core_Date.PelroRioDateTime, with no
                    // null substitution before the call.
                    query.AppendLine(" '" + Core_String.gFixSQLString(Core_Date.PelroRioDateTime(drproduct.ColStartDate)) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(Core_Date.PelroRioDateTime(drproduct.ColEndDate)) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColRuleMsg == null ? "" : drproduct.ColRuleMsg) + "',");
                    if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColIDType == null ? "" : drproduct.ColIDType) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDealerGroup == null ? "" : drproduct.ColDealerGroup) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColRelPC == null ? "" : drproduct.ColRelPC) + "',");

                    }
                    // Minimum spread percentage, maximum spread percentage and maximum deal
                    // notional are all stripped of commas, so "5,000,000" becomes "5000000".
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMinSP == null ? "" : drproduct.ColMinSP).Replace(",", "") + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMaxSP == null ? "" : drproduct.ColMaxSP).Replace(",", "") + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMaxDN == null ? "" : drproduct.ColMaxDN).Replace(",", "") + "' ");
                    // Spread_Entity_Id comes from the l_EntityId argument, quoted as text, not
                    // from drproduct.
                    query.AppendLine(",'" + l_EntityId.ToString() + "'");
                    // Trims the accredited-investor value after ToString; this is added only when
                    // the column was listed.
                    if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.ColAccInvestYN == null ? "" : drproduct.ColAccInvestYN.ToString().Trim()) + "'");
                    }
                    // Customer_Type is always present, matching its fixed place in the column
                    // list.
                    query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.ColCustomerType == null ? "" : drproduct.ColCustomerType) + "'");

                    //START SSRULEADDITIONALFIELD
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Min_Deal_Notional"))
                    {
                        // Re-checks ColumnExists instead of reusing the earlier answer, so both
                        // lists depend on the schema looking the same at the two calls.
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colMinDN == null ? "" : drproduct.colMinDN).Replace(",", "") + "'");
                    }
                    if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        if (objAccess.ColumnExists("SpecialSpread_Log", "Min_Spread_Amount"))
                        {
                            query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colMinSA == null ? "" : drproduct.colMinSA).Replace(",", "") + "'");
                        }
                        if (objAccess.ColumnExists("SpecialSpread_Log", "Max_Spread_Amount"))
                        {
                            query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colMaxSA == null ? "" : drproduct.colMaxSA).Replace(",", "") + "'");
                        }
                    }
                    //END

                    //START : SS_BANK_STAFF
                    if (strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0, 1) == "Y" && objAccess.ColumnExists("SpecialSpread_Log", "Bank_Staff_YN"))
                    {
                        // The bank-staff value is the edited formatted field, written under the
                        // same combined flag and column test as the column list.
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colBankStaffYN_EditedFormattedValue == null ? "" : drproduct.colBankStaffYN_EditedFormattedValue) + "'");
                    }
                    //END
                    //START: DIRECTION
                    if (strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0, 1) == "Y" && objAccess.ColumnExists("SpecialSpread_Log", "Direction"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.ColDirection_EditedFormattedValue == null ? "" : drproduct.ColDirection_EditedFormattedValue) + "'");
                    }
                    // Each schema-only column from here to Holiday_YN mirrors its column-list
                    // test, and each value begins with a comma because Customer_Type was written
                    // before it.
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Exchange_Name"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Exchange_Name == null ? "" : drproduct.Exchange_Name) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Fundclass"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Fundclass == null ? "" : drproduct.Fundclass) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Blocktype"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Blocktype == null ? "" : drproduct.Blocktype) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Pricethreshold"))
                    {
                        // Only Pricethreshold among these schema-only values has its commas
                        // removed.
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Pricethreshold == null ? "" : drproduct.Pricethreshold.Replace(",", "")) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "SpreadCcy"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.SpreadCcy == null ? "" : drproduct.SpreadCcy) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "PayOff"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.PayOff == null ? "" : drproduct.PayOff) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Isin_List"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Isin_List == null ? "" : drproduct.Isin_List) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Channel_List"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Channel_List == null ? "" : drproduct.Channel_List) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Location_List"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Location_List == null ? "" : drproduct.Location_List) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Cut_Off_Time_YN"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Cut_Off_Time_YN == null ? "" : drproduct.Cut_Off_Time_YN) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Holiday_YN"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Holiday_YN == null ? "" : drproduct.Holiday_YN) + "'");
                    }
                    //END

                    query.AppendLine(" ,'" + Core_String.gFixSQLString(strIUDType == null ? "" : strIUDType) + "','" + Core_String.gFixSQLString(strUser == null ? "" : strUser) + "',getdate(),'" + Core_String.gFixSQLString(strOLDFlag == null ? "" : strOLDFlag) + "'");
                    // An insert starts the spread's sequence at 1.
                    if (strIUDType == "I")
                    {
                        query.AppendLine("  ,'1'");
                    }
                    else
                    {
                        // Other actions take the spread's current highest SequenceId plus one, so
                        // with existing rows 1, 2 and 3 the new row gets 4. With no rows for that
                        // spread, MAX returns NULL and NULL + 1 stays NULL.
                        query.AppendLine("  ,(SELECT MAX(SequenceId)+1 FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread_Log WITH(NOLOCK)");
                        query.AppendLine(" WHERE SpreadID = '" + Core_String.gFixSQLString(drproduct.ColFix) + "'");
                        // This filter uses drproduct.EntityID, while Spread_Entity_Id above is
                        // filled from l_EntityId.
                        query.AppendLine(" AND Spread_Entity_Id ='" + Core_String.gFixSQLString(drproduct.EntityID == null ? "" : drproduct.EntityID.ToString()) + "')");
                    }
                    // The IP address is the final value and closes the VALUES parenthesis.
                    query.AppendLine("  ,'" + Core_String.gFixSQLString(strIPAdd == null ? "" : strIPAdd) + "'  )");
                }
                else
                {
                    // Used when the DataTable has rows; from here on it follows the same column
                    // order as the first block.
                    if (!objAccess.IsIdentitySet("SpecialSpread_Log", "AuditId"))
                        query.AppendLine(DB_Com_Methods.GetNextValue(objAccess, "SpecialSpread_Log", "AuditId").ToString() + ",");

                    if (strIUDType == "I")
                    {
                        query.AppendLine("(SELECT isnull(MAX(SpreadID),1) FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH(NOLOCK)),");
                    }
                    else
                    {
                        // The same ColFix rule as the other block: updates and deletes reuse the
                        // id that drproduct carries.
                        query.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColFix) + "', ");
                    }
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColManPriority == null ? "" : drproduct.ColManPriority) + "', ");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColSysPrty == null ? "" : drproduct.ColSysPrty) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColRateSet == null ? "" : drproduct.ColRateSet) + "', ");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCKey == null ? "" : drproduct.ColCKey) + "', ");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCustomerCode == null ? "" : drproduct.ColCustomerCode) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCustomerCode == null ? "" : drproduct.ColCustomerCode) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDKey == null ? "" : drproduct.ColDKey) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBKey == null ? "" : drproduct.ColBKey) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBookCode == null ? "" : drproduct.ColBookCode) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBookCode == null ? "" : drproduct.ColBookCode) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMaturityBand_EditedFormattedValue == null ? "" : drproduct.ColMaturityBand_EditedFormattedValue.ToString()) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColNotionalBand_EditedFormattedValue == null ? "" : drproduct.ColNotionalBand_EditedFormattedValue.ToString()) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDeltaBand_EditedFormattedValue == null ? "" : drproduct.ColDeltaBand_EditedFormattedValue.ToString()) + "',");
                    query.AppendLine("'',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCurrency == null ? "" : drproduct.ColCurrency) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.SpreadDefault == null ? "" : drproduct.SpreadDefault.Replace(",", "")) + "',");

                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColCurrencyPair == null ? "" : drproduct.ColCurrencyPair) + "',");
                    if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0, 1) == "N")
                    {
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidSpread == null ? "" : drproduct.ColBidSpread) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColAskSpread == null ? "" : drproduct.ColAskSpread) + "',");
                    }

                    // Both arms read bid type, bid value, offer type and offer value from
                    // drproduct, so this block never reads values from the DataTable.
                    if (strIUDType == "D" | strIUDType == "U")
                    {
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidType_EditedFormattedValue == null ? "" : drproduct.ColBidType_EditedFormattedValue) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidValue == null ? "" : drproduct.ColBidValue) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColOfferType_EditedFormattedValue == null ? "" : drproduct.ColOfferType_EditedFormattedValue) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColOfferValue == null ? "" : drproduct.ColOfferValue) + "',");
                    }
                    else
                    {
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidType_EditedFormattedValue == null ? "" : drproduct.ColBidType_EditedFormattedValue) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColBidValue == null ? "" : drproduct.ColBidValue) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColOfferType_EditedFormattedValue == null ? "" : drproduct.ColOfferType_EditedFormattedValue) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColOfferValue == null ? "" : drproduct.ColOfferValue) + "',");
                    }
                    if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColSpreadTyp == null ? "" : drproduct.ColSpreadTyp) + "',");
                    }

                    // Here commas are removed before gFixSQLString is applied, the reverse of the
                    // order in the first block.
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColSpecialSpread == null ? "" : drproduct.ColSpecialSpread.Replace(",", "")) + "',");
                    query.AppendLine("'',");
                    query.AppendLine("'" + Core_String.gFixSQLString(drproduct.LoginID == null ? "" : drproduct.LoginID.ToString()) + "',");
                    query.AppendLine(" '" + Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()) + "',");
                    query.AppendLine("'" + Core_String.gFixSQLString(drproduct.LoginID == null ? "" : drproduct.LoginID.ToString()) + "',");
                    query.AppendLine(" '" + Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()) + "',");
                    query.AppendLine("'',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDisable == null ? "" : drproduct.ColDisable) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(Core_Date.PelroRioDateTime(drproduct.ColStartDate)) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(Core_Date.PelroRioDateTime(drproduct.ColEndDate)) + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColRuleMsg == null ? "" : drproduct.ColRuleMsg) + "',");
                    if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColIDType == null ? "" : drproduct.ColIDType) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColDealerGroup == null ? "" : drproduct.ColDealerGroup) + "',");
                        query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColRelPC == null ? "" : drproduct.ColRelPC) + "',");
                    }
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMinSP == null ? "" : drproduct.ColMinSP).Replace(",", "") + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMaxSP == null ? "" : drproduct.ColMaxSP).Replace(",", "") + "',");
                    query.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColMaxDN == null ? "" : drproduct.ColMaxDN).Replace(",", "") + "'  ");
                    // The entity id is quoted as text, exactly as in the first block.
                    query.AppendLine(",'" + l_EntityId.ToString() + "'");
                    if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.ColAccInvestYN == null ? "" : drproduct.ColAccInvestYN.ToString().Trim()) + "'");
                    }
                    query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.ColCustomerType == null ? "" : drproduct.ColCustomerType) + "'");
                    //START SSRULEADDITIONALFIELD
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Min_Deal_Notional"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colMinDN == null ? "" : drproduct.colMinDN).Replace(",", "") + "'");
                    }
                    if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        if (objAccess.ColumnExists("SpecialSpread_Log", "Min_Spread_Amount"))
                        {
                            query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colMinSA == null ? "" : drproduct.colMinSA).Replace(",", "") + "'");
                        }
                        if (objAccess.ColumnExists("SpecialSpread_Log", "Max_Spread_Amount"))
                        {
                            query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colMaxSA == null ? "" : drproduct.colMaxSA).Replace(",", "") + "'");
                        }
                    }
                    //END

                    //START : SS_BANK_STAFF
                    if (strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0, 1) == "Y" && objAccess.ColumnExists("SpecialSpread_Log", "Bank_Staff_YN"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.colBankStaffYN_EditedFormattedValue == null ? "" : drproduct.colBankStaffYN_EditedFormattedValue) + "'");
                    }
                    //END
                    //START: DIRECTION
                    if (strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0, 1) == "Y" && objAccess.ColumnExists("SpecialSpread_Log", "Direction"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.ColDirection_EditedFormattedValue == null ? "" : drproduct.ColDirection_EditedFormattedValue) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Exchange_Name"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Exchange_Name == null ? "" : drproduct.Exchange_Name) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Fundclass"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Fundclass == null ? "" : drproduct.Fundclass) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Blocktype"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Blocktype == null ? "" : drproduct.Blocktype) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Pricethreshold"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Pricethreshold == null ? "" : drproduct.Pricethreshold.Replace(",", "")) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "SpreadCcy"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.SpreadCcy == null ? "" : drproduct.SpreadCcy) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "PayOff"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.PayOff == null ? "" : drproduct.PayOff) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Isin_List"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Isin_List == null ? "" : drproduct.Isin_List) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Channel_List"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Channel_List == null ? "" : drproduct.Channel_List) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Location_List"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Location_List == null ? "" : drproduct.Location_List) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Cut_Off_Time_YN"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Cut_Off_Time_YN == null ? "" : drproduct.Cut_Off_Time_YN) + "'");
                    }
                    if (objAccess.ColumnExists("SpecialSpread_Log", "Holiday_YN"))
                    {
                        query.AppendLine(" ,'" + Core_String.gFixSQLString(drproduct.Holiday_YN == null ? "" : drproduct.Holiday_YN) + "'");
                    }
                    //END
                    query.AppendLine(" ,'" + Core_String.gFixSQLString(strIUDType == null ? "" : strIUDType) + "','" + Core_String.gFixSQLString(strUser == null ? "" : strUser) + "',getdate(),'" + Core_String.gFixSQLString(strOLDFlag == null ? "" : strOLDFlag) + "'");
                    // Sequence rules match the first block: "I" gives 1, any other type gives the
                    // spread's highest sequence plus one.
                    if (strIUDType == "I")
                    {
                        query.AppendLine("  ,'1'");
                    }
                    else
                    {
                        // Reads the log without locks, so two audit writes for the same spread at
                        // the same moment can compute the same sequence value.
                        query.AppendLine("  ,(SELECT MAX(SequenceId)+1 FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread_Log WITH(NOLOCK)");
                        query.AppendLine(" WHERE SpreadID = '" + Core_String.gFixSQLString(drproduct.ColFix) + "'");
                        query.AppendLine(" AND Spread_Entity_Id ='" + Core_String.gFixSQLString(drproduct.EntityID == null ? "" : drproduct.EntityID.ToString()) + "')");
                    }
                    // Closes the VALUES list and leaves exactly one statement in the builder.
                    query.AppendLine(" ,'" + Core_String.gFixSQLString(strIPAdd == null ? "" : strIPAdd) + "'   )");
                }
                // ExecuteSQL runs the text without a parameter array, since every value is already
                // embedded in it.
                if (objAccess.ExecuteSQL(query.ToString()))
                    return true;
                // A false result from ExecuteSQL is passed on unchanged, so callers have to check
                // the return value as well as catch exceptions.
                return false;

            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object, but its stack trace is reset to
                // start at this method.
                throw ex;
            }

        }

    }
}
