/*
 * Inserts one special-spread rule into the SpecialSpread table and then writes a maker-checker
 * audit record for it. DB_Insert_SpecialSpread_MakerChecker first stops when IsSpreadValue_Exist
 * reports an equal rule. It then resolves a location id and builds an INSERT statement. The column
 * list and the VALUES list of that statement are both shaped by Y/N feature flags and by
 * ColumnExists probes of SpecialSpread. Values travel as named string parameters built from the
 * SpreadDetails fields. Only after ExecuteSQL succeeds is
 * DB_AuditTrailSpecialSpread_Log_MakerChecker called, with the same accessor and flags, so the
 * result is true only when both the insert and the audit step succeed.
 */
using PelroRio.DataContracts.RuleSpread.SpecialSpreadContract;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{
    internal partial class DB_Spreads
    {
        /// <summary>
        /// Adds the rule described by drproduct for entity l_EntityID. The string flags are read by
        /// their first character only, after Trim and ToUpper: " yes " becomes "YES" and counts as
        /// Y. Each flag must hold at least one non-blank character, because Substring(0, 1) on an
        /// empty string throws and the catch block rethrows that. strUser is stored as the entry
        /// author, and strIPAdd is only passed on to the audit step. Returns false for a duplicate,
        /// a failed insert or a failed audit. Returns true only when all three checks pass.
        /// </summary>
        internal bool DB_Insert_SpecialSpread_MakerChecker(long l_EntityID, SpreadDetails drproduct, string strproductcode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType,
          string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            StringBuilder strQuery = new StringBuilder();
            // This one accessor serves the location lookup, both identity checks, the SpreadID
            // generation and the insert itself, and it is handed to the audit method. The audit
            // step therefore runs on the same accessor as the insert.
            IFINIQDBAccess fnqaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
            // The table is created empty and is not filled anywhere in this method. It reaches the
            // audit call in that empty state.
            DataTable dtchkspread = new DataTable("dtSpecialSpread");

            string strSql;
            DataTable dtspreadvalue = new DataTable("dtLocationId");
            strSql = "";
            // The location id stays "0" when the location is "Default" or when the lookup finds no
            // row. In both cases BookLocation ends up as 0.
            string strlocationid = "0";

            // This one-slot array is used only for the location lookup. The insert builds its own
            // parameter list further down.
            IDbDataParameter[] parameters2 = new IDbDataParameter[1];
            try
            {
                // The duplicate test receives the rule's matching fields. Most are null-guarded to
                // "" and passed through gFixSQLString. Several fields use a plain ToString()
                // instead: product, currency, customer and book keys and codes, currency pair and
                // currency key. Those fields are expected to be non-null here. Note that the band
                // arguments here are ColMaturityBand, ColNotionalBand and ColDeltaBand, while the
                // insert stores their _EditedFormattedValue variants.
                if (IsSpreadValue_Exist(drproduct.ColProduct.ToString(), drproduct.ColCurrency.ToString(), drproduct.ColCKey.ToString(), drproduct.ColCustomerCode.ToString(), drproduct.ColBKey.ToString(), drproduct.ColBookCode.ToString(), drproduct.ColSpecialSpread.ToString(), drproduct.ColCurrencyPair.ToString(), Core_String.gFixSQLString(drproduct.ColMaturityBand == null ? "" : drproduct.ColMaturityBand), Core_String.gFixSQLString(drproduct.ColNotionalBand == null ? "" : drproduct.ColNotionalBand), Core_String.gFixSQLString(drproduct.ColDeltaBand == null ? "" : drproduct.ColDeltaBand), drproduct.ColCurrencykey.ToString(), Core_String.gFixSQLString(drproduct.ColCustomerType == null ? "" : drproduct.ColCustomerType), Core_String.gFixSQLString(drproduct.ColDealerGroup == null ? "" : drproduct.ColDealerGroup), Core_String.gFixSQLString(drproduct.ColMinSP == null ? "" : drproduct.ColMinSP), Core_String.gFixSQLString(drproduct.ColMaxSP == null ? "" : drproduct.ColMaxSP), Core_String.gFixSQLString(drproduct.ColMaxDN == null ? "" : drproduct.ColMaxDN), Core_String.gFixSQLString(drproduct.ColRuleMsg == null ? "" : drproduct.ColRuleMsg), Core_String.gFixSQLString(drproduct.ColIDType == null ? "" : drproduct.ColIDType), Core_String.gFixSQLString(drproduct.ColRelPC == null ? "" : drproduct.ColRelPC), Core_String.gFixSQLString(drproduct.ColDKey == null ? "" : drproduct.ColDKey), Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode), Core_String.gFixSQLString(drproduct.ColLocationName == null ? "" : drproduct.ColLocationName), Core_String.gFixSQLString(drproduct.ColSpecialSpread == null ? "" : drproduct.ColSpecialSpread), Convert.ToString(l_EntityID), Core_String.gFixSQLString(drproduct.Exchange_Name == null ? "" : drproduct.Exchange_Name), Core_String.gFixSQLString(drproduct.Fundclass == null ? "" : drproduct.Fundclass), Core_String.gFixSQLString(drproduct.Blocktype == null ? "" : drproduct.Blocktype), Core_String.gFixSQLString(drproduct.SpreadCcy == null ? "" : drproduct.SpreadCcy), Core_String.gFixSQLString(drproduct.PayOff == null ? "" : drproduct.PayOff), Core_String.gFixSQLString(drproduct.ColDirection_EditedFormattedValue == null ? "" : drproduct.ColDirection_EditedFormattedValue), Core_String.gFixSQLString(drproduct.SpreadDefault == null ? "" : drproduct.SpreadDefault), Core_String.gFixSQLString(drproduct.Pricethreshold == null ? "" : drproduct.Pricethreshold), Core_String.gFixSQLString(drproduct.ColSpreadTyp == null ? "" : drproduct.ColSpreadTyp)) == true)
                {
                    // A duplicate returns false before anything is written or audited. The caller
                    // gets the same false that a failed insert gives.
                    return false;
                }

                // The comparison is ordinal and case-sensitive against "Default". A null location
                // name becomes "", which is not "Default", so the lookup still runs, using an
                // empty city name.
                if (Core_String.gFixSQLString(drproduct.ColLocationName == null ? "" : drproduct.ColLocationName) != "Default")
                {
                    // Distinct collapses repeated ids, but if several different CM_Id values match
                    // the city name, only the first returned row is used.
                    strSql = "SELECT Distinct CM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Location_Master with (NOLOCK) WHERE CM_City_Name =@LocationName";
                    parameters2[0] = fnqaccessor.GetINParameter("@LocationName", Core_String.gFixSQLString(drproduct.ColLocationName == null ? "" : drproduct.ColLocationName), DbType.String);
                    dtspreadvalue = fnqaccessor.GetDataTable(strSql, parameters2);

                    if (dtspreadvalue.Rows.Count > 0)
                    {
                        // A value found here reaches the insert through the @CM_Id parameter and
                        // is stored in BookLocation.
                        strlocationid = dtspreadvalue.Rows[0]["CM_Id"].ToString();
                    }
                }
                // The row goes into SpecialSpread in the database named by DCDDBName. The location
                // lookup above reads Location_Master from the database named by CommonDBName.
                strQuery.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread(");
                // SpreadID is listed only when the column is not an identity column. The same
                // IsIdentitySet check before the VALUES list must give the same answer, or the
                // column count and the value count differ.
                if (fnqaccessor.IsIdentitySet(" SpecialSpread", "SpreadID") == false)
                {
                    strQuery.AppendLine(" SpreadID,");
                }
                // These fixed columns pair one-to-one with the unconditional placeholders below.
                // CustomerName, DealerName and BookName receive the code values again through the
                // @ColCustomerCode2, @ColDealerCode2 and @ColBookCode2 parameters. YieldBand
                // receives a literal empty string.
                strQuery.AppendLine(" ManualPriority,SystemPriority, Product,RateSet, CustomerKey,CustomerCode,CustomerName,DealerKey,DealerCode,DealerName,BookKey,BookCode,BookName,MaturityBand,NotionalBand,DeltaBand,YieldBand,DepositCurrency,SpreadDefault,CurrencyPair");
                // The location name goes to LocationName, and the resolved id goes to
                // BookLocation.
                strQuery.AppendLine(", LocationName ");
                strQuery.AppendLine(", BookLocation ");
                // This flag works the other way round from the rest. Bid_Spread and Ask_Spread are
                // written only when the first letter is N. Any other first letter, such as Y,
                // leaves both columns out.
                if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0, 1) == "N")
                {
                    strQuery.AppendLine(", Bid_Spread ");
                    strQuery.AppendLine(", Ask_Spread ");
                }
                strQuery.AppendLine(", BidType ");
                strQuery.AppendLine(", BidValue ");
                strQuery.AppendLine(", OfferType ");
                strQuery.AppendLine(", OfferValue ");
                // The advanced-rules flag gates two groups of columns: CurrencyKey with TimeBand,
                // and later CustomerID_Type with DealerGroup and Relationship_Package_Code. The
                // same flag gates the matching placeholder groups in the VALUES list.
                if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    strQuery.AppendLine(", CurrencyKey ");
                    strQuery.AppendLine(", TimeBand ");
                }
                // Spread_Type is listed only when the spread-by-type flag starts with Y. It is
                // filled from ColSpreadTyp.
                if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    strQuery.AppendLine(",Spread_Type");
                }
                // SalesSpread is filled from ColSpecialSpread, EnteredBy from strUser, EnteredAt
                // from the current time, and Remarks from ColRuleMsg. Denomination and
                // PermissionMask get literal empty strings.
                strQuery.AppendLine(",SalesSpread,Denomination,EnteredBy,EnteredAt,PermissionMask,DisabledEntry,ValidFrom,ValidTo,Remarks");
                if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    strQuery.AppendLine(",CustomerID_Type,DealerGroup,Relationship_Package_Code");
                }
                // The three limit columns receive their values with commas stripped, so
                // "1,000,000" is stored as "1000000".
                strQuery.AppendLine(",Min_Spread_Percentage,Max_Spread_Percentage,Max_Deal_Notional");
                strQuery.AppendLine(" ,Spread_Entity_Id");
                // Accredited_Investor_YN is listed only when the accredited-investor validation
                // flag starts with Y.
                if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    strQuery.AppendLine(" ,Accredited_Investor_YN");
                }
                strQuery.AppendLine(",Customer_Type ");
                // From here on, optional columns are listed only when ColumnExists finds them in
                // SpecialSpread. Each probe builds a fresh accessor from the factory. Every probe
                // is repeated with the same column name and in the same order in the VALUES
                // section, and the two must stay in step for the statement to line up.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Min_Deal_Notional") == true)
                {
                    strQuery.AppendLine(" ,Min_Deal_Notional");
                }
                // The two spread-amount columns need both conditions: the flag must start with Y
                // and the column must exist. When the flag is N, neither column is probed.
                if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Min_Spread_Amount") == true)
                    {
                        strQuery.AppendLine(" ,Min_Spread_Amount");
                    }
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Max_Spread_Amount") == true)
                    {
                        strQuery.AppendLine(" ,Max_Spread_Amount");
                    }
                }
                // Bank_Staff_YN likewise needs both the bank-staff flag and the column to be
                // present.
                if (strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Bank_Staff_YN") == true)
                    {
                        strQuery.AppendLine(" ,Bank_Staff_YN");
                    }
                }
                // Direction needs both the customer-direction flag and the column. Its value comes
                // from ColDirection_EditedFormattedValue.
                if (strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Direction") == true)
                    {
                        strQuery.AppendLine(" ,Direction");
                    }
                }
                // The columns from here to the end of the list have no feature flag. Whether they
                // are written depends only on the table schema.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Exchange_Name") == true)
                {
                    strQuery.AppendLine(" ,Exchange_Name");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Fundclass") == true)
                {
                    strQuery.AppendLine(", Fundclass ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Blocktype") == true)
                {
                    strQuery.AppendLine(", Blocktype ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Pricethreshold") == true)
                {
                    strQuery.AppendLine(", Pricethreshold ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "SpreadCcy") == true)
                {
                    strQuery.AppendLine(", SpreadCcy ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "PayOff") == true)
                {
                    strQuery.AppendLine(", PayOff ");
                }
                // Verification_status and Active_YN are copied from drproduct as trimmed strings.
                // This method sets neither of them itself.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Verification_status") == true)
                {
                    strQuery.AppendLine(", Verification_status ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Active_YN") == true)
                {
                    strQuery.AppendLine(", Active_YN ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Isin_List") == true)
                {
                    strQuery.AppendLine(" , Isin_List ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Channel_List") == true)
                {
                    strQuery.AppendLine(" , Channel_List ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Location_List") == true)
                {
                    strQuery.AppendLine(" , Location_List ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Cut_Off_Time_YN") == true)
                {
                    strQuery.AppendLine(" , Cut_Off_Time_YN ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Holiday_YN") == true)
                {
                    strQuery.AppendLine(" , Holiday_YN ");
                }
                // Every optional entry in the column list began with a comma, and so does every
                // optional entry in the value list. That lets the list close without a trailing
                // comma whichever options were included.
                strQuery.AppendLine(" )VALUES(");
                if (fnqaccessor.IsIdentitySet(" SpecialSpread", "SpreadID") == false)
                {
                    // When SpreadID is not an identity column, the next id comes from
                    // DB_Com_Methods.GetNextValue. It is written into the statement as a literal
                    // number, not as a parameter.
                    strQuery.AppendLine(DB_Com_Methods.GetNextValue(fnqaccessor, "SpecialSpread", "SpreadID").ToString() + ", ");
                }
                // The placeholders must follow the column list exactly, one for one and in the
                // same order. Any column added above needs its placeholder added at the matching
                // position here.
                strQuery.AppendLine(" @ColManPriority , ");
                strQuery.AppendLine(" @ColSysPrty ,");
                strQuery.AppendLine(" @ColProduct,");
                strQuery.AppendLine(" @ColRateSet , ");
                strQuery.AppendLine(" @ColCKey , ");
                strQuery.AppendLine(" @ColCustomerCode,");
                strQuery.AppendLine(" @ColCustomerCode2 ,");
                strQuery.AppendLine(" @ColDKey,");
                strQuery.AppendLine(" @ColDealerCode,");
                strQuery.AppendLine(" @ColDealerCode2,");
                strQuery.AppendLine(" @ColBKey,");
                strQuery.AppendLine(" @ColBookCode,");
                strQuery.AppendLine(" @ColBookCode2 ,");
                strQuery.AppendLine(" @ColMaturityBand_EditedFormattedValue,");
                strQuery.AppendLine(" @ColNotionalBand_EditedFormattedValue,");
                strQuery.AppendLine(" @ColDeltaBand_EditedFormattedValue,");
                // This literal empty string is the value for YieldBand.
                strQuery.AppendLine(" '', ");
                strQuery.AppendLine(" @ColCurrency ,");
                strQuery.AppendLine(" @SpreadDefault,");
                strQuery.AppendLine(" @ColCurrencyPair,");
                strQuery.AppendLine(" @ColLocationName,");
                // This repeats the Default test made before the lookup. A "Default" location
                // writes a literal 0. Any other name writes @CM_Id, which is "0" when no
                // Location_Master row matched.
                if (Core_String.gFixSQLString(drproduct.ColLocationName == null ? "" : drproduct.ColLocationName) != "Default")
                {
                    strQuery.AppendLine(" @CM_Id,");
                }
                else
                {
                    strQuery.AppendLine(" 0,");
                }
                // This must use the same N test as the column list, or Bid_Spread and Ask_Spread
                // would have no values, or values with no columns.
                if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0, 1) == "N")
                {
                    strQuery.AppendLine(" @ColBidSpread,");
                    strQuery.AppendLine(" @ColAskSpread,");
                }
                strQuery.AppendLine(" @ColBidType_EditedFormattedValue,");
                strQuery.AppendLine(" @ColBidValue,");
                strQuery.AppendLine(" @ColOfferType_EditedFormattedValue,");
                strQuery.AppendLine(" @ColOfferValue,");
                if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    strQuery.AppendLine(" @ColCurrencykey_EditedFormattedValue,");
                    strQuery.AppendLine(" @ColTimeBand,");
                }
                if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    strQuery.AppendLine(" @ColSpreadTyp,");
                }
                // ColSpecialSpread fills SalesSpread. The two literal empty strings that follow
                // are the values for Denomination and PermissionMask.
                strQuery.AppendLine(" @ColSpecialSpread,");
                strQuery.AppendLine(" '',");
                strQuery.AppendLine(" @strUser,");
                strQuery.AppendLine(" @CurrentDateTime,");
                strQuery.AppendLine(" '',");
                strQuery.AppendLine(" @ColDisable,");
                strQuery.AppendLine(" @ColStartDate,");
                strQuery.AppendLine(" @ColEndDate,");
                strQuery.AppendLine(" @ColRuleMsg,");
                if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    strQuery.AppendLine(" @ColIDType,");
                    strQuery.AppendLine(" @ColDealerGroup,");
                    strQuery.AppendLine(" @ColRelPC,");
                }
                strQuery.AppendLine(" @ColMinSP,");
                strQuery.AppendLine(" @ColMaxSP,");
                strQuery.AppendLine(" @ColMaxDN , ");
                // The entity id is the last unconditional value. Every optional value after it
                // starts with its own comma.
                strQuery.AppendLine(" @l_EntityID  ");
                if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    strQuery.AppendLine(" ,@ColAccInvestYN ");
                }
                strQuery.AppendLine(" ,@ColCustomerType ");
                // This probe and all probes below mirror the column-list probes one for one,
                // including the flag-and-column nesting for spread amounts, bank staff and
                // direction.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Min_Deal_Notional") == true)
                {
                    strQuery.AppendLine(" ,@colMinDN ");
                }

                if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Min_Spread_Amount") == true)
                    {
                        strQuery.AppendLine(" ,@colMinSA ");
                    }
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Max_Spread_Amount") == true)
                    {
                        strQuery.AppendLine(" ,@colMaxSA ");
                    }
                }
                if (strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Bank_Staff_YN") == true)
                    {
                        strQuery.AppendLine(" ,@colBankStaffYN_EditedFormattedValue ");
                    }
                }
                if (strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Direction") == true)
                    {
                        strQuery.AppendLine(" ,@ColDirection_EditedFormattedValue ");
                    }
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Exchange_Name") == true)
                {
                    strQuery.AppendLine(" ,@Exchange_Name ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Fundclass") == true)
                {
                    strQuery.AppendLine(" ,@Fundclass ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Blocktype") == true)
                {
                    strQuery.AppendLine(" ,@Blocktype ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Pricethreshold") == true)
                {
                    strQuery.AppendLine(" ,@Pricethreshold ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "SpreadCcy") == true)
                {
                    strQuery.AppendLine(" ,@SpreadCcy ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "PayOff") == true)
                {
                    strQuery.AppendLine(" ,@PayOff ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Verification_status") == true)
                {
                    strQuery.AppendLine(" ,@Verification_status ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Active_YN") == true)
                {
                    strQuery.AppendLine(" ,@Active_YN ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Isin_List") == true)
                {
                    strQuery.AppendLine(" ,@Isin_List ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Channel_List") == true)
                {
                    strQuery.AppendLine(" ,@Channel_List ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Location_List") == true)
                {
                    strQuery.AppendLine(" ,@Location_List ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Cut_Off_Time_YN") == true)
                {
                    strQuery.AppendLine(" ,@Cut_Off_Time_YN ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName).ColumnExists("SpecialSpread", "Holiday_YN") == true)
                {
                    strQuery.AppendLine(" ,@Holiday_YN ");
                }
                // This closes the VALUES list. The statement text is now complete and is only run
                // after the parameter list below is built.
                strQuery.AppendLine(")");

                // Every parameter is added whether or not its placeholder was appended. For
                // example, @ColBidSpread is present even when the bid/ask flag left it out of the
                // statement, and @CM_Id is present for the Default location. All values are sent
                // as DbType.String, including dates, numbers and the entity id.
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(fnqaccessor.GetINParameter("@ColManPriority", ((Core_String.gFixSQLString(drproduct.ColManPriority == null ? "" : drproduct.ColManPriority))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColSysPrty", ((Core_String.gFixSQLString(drproduct.ColSysPrty == null ? "" : drproduct.ColSysPrty))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColProduct", ((Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColRateSet", ((Core_String.gFixSQLString(drproduct.ColRateSet == null ? "" : drproduct.ColRateSet))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColCKey", ((Core_String.gFixSQLString(drproduct.ColCKey == null ? "" : drproduct.ColCKey))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColCustomerCode", ((Core_String.gFixSQLString(drproduct.ColCustomerCode == null ? "" : drproduct.ColCustomerCode))), DbType.String));

                // CustomerCode is bound a second time under its own name so that CustomerName
                // receives the same value. The dealer and book codes follow the same pattern
                // below.
                parameters.Add(fnqaccessor.GetINParameter("@ColCustomerCode2", ((Core_String.gFixSQLString(drproduct.ColCustomerCode == null ? "" : drproduct.ColCustomerCode))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColDKey", ((Core_String.gFixSQLString(drproduct.ColDKey == null ? "" : drproduct.ColDKey))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColDealerCode", ((Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColDealerCode2", ((Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColBKey", ((Core_String.gFixSQLString(drproduct.ColBKey == null ? "" : drproduct.ColBKey))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColBookCode", ((Core_String.gFixSQLString(drproduct.ColBookCode == null ? "" : drproduct.ColBookCode))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColBookCode2", ((Core_String.gFixSQLString(drproduct.ColBookCode == null ? "" : drproduct.ColBookCode))), DbType.String));

                // The band columns take the edited formatted values, read with ToString() after a
                // null check.
                parameters.Add(fnqaccessor.GetINParameter("@ColMaturityBand_EditedFormattedValue", ((Core_String.gFixSQLString(drproduct.ColMaturityBand_EditedFormattedValue == null ? "" : drproduct.ColMaturityBand_EditedFormattedValue.ToString()))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColNotionalBand_EditedFormattedValue", ((Core_String.gFixSQLString(drproduct.ColNotionalBand_EditedFormattedValue == null ? "" : drproduct.ColNotionalBand_EditedFormattedValue.ToString()))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColDeltaBand_EditedFormattedValue", ((Core_String.gFixSQLString(drproduct.ColDeltaBand_EditedFormattedValue == null ? "" : drproduct.ColDeltaBand_EditedFormattedValue.ToString()))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColCurrency", ((Core_String.gFixSQLString(drproduct.ColCurrency == null ? "" : drproduct.ColCurrency))), DbType.String));

                // Commas are removed before gFixSQLString here, so "2,500" is sent as "2500". The
                // other numeric fields below strip commas after gFixSQLString instead.
                parameters.Add(fnqaccessor.GetINParameter("@SpreadDefault", (Core_String.gFixSQLString(drproduct.SpreadDefault == null ? "" : drproduct.SpreadDefault.Replace(",", ""))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColCurrencyPair", (Core_String.gFixSQLString(drproduct.ColCurrencyPair == null ? "" : drproduct.ColCurrencyPair)), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColLocationName", ((Core_String.gFixSQLString(drproduct.ColLocationName == null ? "" : drproduct.ColLocationName))), DbType.String));
                // strlocationid is bound as it stands, without gFixSQLString. It is either the
                // CM_Id text read from Location_Master or the initial "0".
                parameters.Add(fnqaccessor.GetINParameter("@CM_Id", strlocationid, DbType.String));
                parameters.Add(fnqaccessor.GetINParameter("@ColBidSpread", ((Core_String.gFixSQLString(drproduct.ColBidSpread == null ? "" : drproduct.ColBidSpread))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColAskSpread", ((Core_String.gFixSQLString(drproduct.ColAskSpread == null ? "" : drproduct.ColAskSpread))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColBidType_EditedFormattedValue", ((Core_String.gFixSQLString(drproduct.ColBidType_EditedFormattedValue == null ? "" : drproduct.ColBidType_EditedFormattedValue))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColBidValue", ((Core_String.gFixSQLString(drproduct.ColBidValue == null ? "" : drproduct.ColBidValue))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColOfferType_EditedFormattedValue", ((Core_String.gFixSQLString(drproduct.ColOfferType_EditedFormattedValue == null ? "" : drproduct.ColOfferType_EditedFormattedValue))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColOfferValue", ((Core_String.gFixSQLString(drproduct.ColOfferValue == null ? "" : drproduct.ColOfferValue))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColCurrencykey_EditedFormattedValue", ((Core_String.gFixSQLString(drproduct.ColCurrencykey_EditedFormattedValue == null ? "" : drproduct.ColCurrencykey_EditedFormattedValue))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColTimeBand", (Core_String.gFixSQLString(drproduct.ColTimeBand == null ? "" : drproduct.ColTimeBand)), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColSpreadTyp", ((Core_String.gFixSQLString(drproduct.ColSpreadTyp == null ? "" : drproduct.ColSpreadTyp))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColSpecialSpread", ((Core_String.gFixSQLString(drproduct.ColSpecialSpread == null ? "" : drproduct.ColSpecialSpread))), DbType.String));

                // strUser is bound as received, with no null guard and no gFixSQLString. The audit
                // call gets the same strUser value.
                parameters.Add(fnqaccessor.GetINParameter("@strUser", (strUser), DbType.String));

                // The entry time is the system's current date and time, formatted by
                // PelroRioDateTime and sent as a string.
                parameters.Add(fnqaccessor.GetINParameter("@CurrentDateTime", Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColDisable", ((Core_String.gFixSQLString(drproduct.ColDisable == null ? "" : drproduct.ColDisable))), DbType.String));

                // Unlike the other fields, the start and end dates are not null-guarded before
                // gFixSQLString. Their handling of null depends on gFixSQLString and
                // PelroRioDateTime.
                parameters.Add(fnqaccessor.GetINParameter("@ColStartDate", Core_Date.PelroRioDateTime(Core_String.gFixSQLString(drproduct.ColStartDate)), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColEndDate", Core_Date.PelroRioDateTime(Core_String.gFixSQLString(drproduct.ColEndDate)), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColRuleMsg", ((Core_String.gFixSQLString(drproduct.ColRuleMsg == null ? "" : drproduct.ColRuleMsg))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColIDType", ((Core_String.gFixSQLString(drproduct.ColIDType == null ? "" : drproduct.ColIDType))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColDealerGroup", ((Core_String.gFixSQLString(drproduct.ColDealerGroup == null ? "" : drproduct.ColDealerGroup))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColRelPC", ((Core_String.gFixSQLString(drproduct.ColRelPC == null ? "" : drproduct.ColRelPC))), DbType.String));

                // The three limits are cleaned by gFixSQLString first and then have their commas
                // removed. The min/max amount fields and the minimum deal notional below use the
                // same order.
                parameters.Add(fnqaccessor.GetINParameter("@ColMinSP", ((Core_String.gFixSQLString(drproduct.ColMinSP == null ? "" : drproduct.ColMinSP)).Replace(",", "")), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColMaxSP", Core_String.gFixSQLString(drproduct.ColMaxSP == null ? "" : drproduct.ColMaxSP).Replace(",", ""), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColMaxDN", ((Core_String.gFixSQLString(drproduct.ColMaxDN == null ? "" : drproduct.ColMaxDN)).Replace(",", "")), DbType.String));

                // The entity id is sent as its decimal string, for example 42 becomes "42". The
                // duplicate test above received the same value through Convert.ToString.
                parameters.Add(fnqaccessor.GetINParameter("@l_EntityID", (l_EntityID.ToString()), DbType.String));

                // The accredited-investor value is trimmed before gFixSQLString, and so are the
                // exchange, fund class, block type, spread currency, pay-off, status and list
                // fields below.
                parameters.Add(fnqaccessor.GetINParameter("@ColAccInvestYN", ((Core_String.gFixSQLString(drproduct.ColAccInvestYN == null ? "" : drproduct.ColAccInvestYN.ToString().Trim()))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColCustomerType", ((Core_String.gFixSQLString(drproduct.ColCustomerType == null ? "" : drproduct.ColCustomerType))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@colMinDN", ((Core_String.gFixSQLString(drproduct.colMinDN == null ? "" : drproduct.colMinDN).Replace(",", ""))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@colMinSA", ((Core_String.gFixSQLString(drproduct.colMinSA == null ? "" : drproduct.colMinSA).Replace(",", ""))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@colMaxSA", ((Core_String.gFixSQLString(drproduct.colMaxSA == null ? "" : drproduct.colMaxSA).Replace(",", ""))), DbType.String));


                parameters.Add(fnqaccessor.GetINParameter("@colBankStaffYN_EditedFormattedValue", ((Core_String.gFixSQLString(drproduct.colBankStaffYN_EditedFormattedValue == null ? "" : drproduct.colBankStaffYN_EditedFormattedValue))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@ColDirection_EditedFormattedValue", ((Core_String.gFixSQLString(drproduct.ColDirection_EditedFormattedValue == null ? "" : drproduct.ColDirection_EditedFormattedValue))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@Exchange_Name", ((Core_String.gFixSQLString(drproduct.Exchange_Name == null ? "" : drproduct.Exchange_Name.ToString().Trim()))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@Fundclass", ((Core_String.gFixSQLString(drproduct.Fundclass == null ? "" : drproduct.Fundclass.ToString().Trim()))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@Blocktype", ((Core_String.gFixSQLString(drproduct.Blocktype == null ? "" : drproduct.Blocktype.ToString().Trim()))), DbType.String));

                // The price threshold is both trimmed and stripped of commas, so " 1,250.5 " is
                // sent as "1250.5".
                parameters.Add(fnqaccessor.GetINParameter("@Pricethreshold", (Core_String.gFixSQLString(drproduct.Pricethreshold == null ? "" : drproduct.Pricethreshold.ToString().Trim().Replace(",", ""))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@SpreadCcy", ((Core_String.gFixSQLString(drproduct.SpreadCcy == null ? "" : drproduct.SpreadCcy.ToString().Trim()))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@PayOff", ((Core_String.gFixSQLString(drproduct.PayOff == null ? "" : drproduct.PayOff.ToString().Trim()))), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@Verification_status", ((Core_String.gFixSQLString(drproduct.Verification_status == null ? "" : drproduct.Verification_status.ToString().Trim()))), DbType.String));


                parameters.Add(fnqaccessor.GetINParameter("@Active_YN", ((Core_String.gFixSQLString(drproduct.Active_YN == null ? "" : drproduct.Active_YN.ToString().Trim()))), DbType.String));

                // The ISIN, channel and location lists are each stored as one trimmed string. This
                // method does not split or check them.
                parameters.Add(fnqaccessor.GetINParameter("@Isin_List", (Core_String.gFixSQLString(drproduct.Isin_List == null ? "" : drproduct.Isin_List.ToString().Trim())), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@Channel_List", (Core_String.gFixSQLString(drproduct.Channel_List == null ? "" : drproduct.Channel_List.ToString().Trim())), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@Location_List", (Core_String.gFixSQLString(drproduct.Location_List == null ? "" : drproduct.Location_List.ToString().Trim())), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@Cut_Off_Time_YN", (Core_String.gFixSQLString(drproduct.Cut_Off_Time_YN == null ? "" : drproduct.Cut_Off_Time_YN.ToString().Trim())), DbType.String));

                parameters.Add(fnqaccessor.GetINParameter("@Holiday_YN", (Core_String.gFixSQLString(drproduct.Holiday_YN == null ? "" : drproduct.Holiday_YN.ToString().Trim())), DbType.String));

                // ExecuteSQL decides the outcome of the insert. A false return from it skips the
                // audit step and ends the method with false.
                if (fnqaccessor.ExecuteSQL(strQuery.ToString(), parameters.ToArray()))
                {
                    // The audit step receives the same flags, user, IP address, entity id and
                    // accessor, so it follows the same feature settings as the insert. It also
                    // receives the empty dtchkspread table and the fixed literal arguments shown.
                    if (DB_AuditTrailSpecialSpread_Log_MakerChecker("123", "N", dtchkspread, drproduct, "I", strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, l_EntityID, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread, fnqaccessor) == false)
                    {
                        // At this point the row has already been inserted. Nothing in this method
                        // removes it when the audit step fails.
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                // True is reached only after a new row was inserted and its audit record was
                // written without a failure result.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, the probes, the insert or the audit step is
                // rethrown as a new Exception. The new exception carries only this prefix and the
                // original message, not the original exception object.
                throw new Exception("Error in function DB_Insert_SpecialSpread_MakerChecker!.." + ex.Message.ToString());
            }
            finally
            {
                // The finally block runs on every path, including the early returns. Its only work
                // is to clear the two local references.
                fnqaccessor = null;
                strQuery = null;
            }
        }



    }
}
