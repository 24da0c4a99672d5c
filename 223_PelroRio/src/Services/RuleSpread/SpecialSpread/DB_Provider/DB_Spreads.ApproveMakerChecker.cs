/*
 * Approves a batch of special-spread rows in a maker-checker flow: each stored SpecialSpread row
 * is rewritten from the submitted values and stamped as checked by the approving user. For each
 * element the code reads the current row by spread ID and entity, then writes an audit entry with
 * that snapshot. It then builds a parameterised UPDATE whose column list depends on several Y/N
 * flag strings and on which optional columns the table has, runs it, and writes a second audit
 * entry. One accessor is shared by the read, both audit calls and the update. Processing stops at
 * the first failed audit or update and returns false, and exceptions are rethrown with a prefixed
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.DataContracts.RuleSpread.SpecialSpreadContract;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{
    
    internal partial class DB_Spreads
    {       
        
        /// <summary>
        /// Method Desc : To Approve the Special Spread Details
        /// </summary>
        internal bool DB_Approve_Status_MakerChecker(PelroRio.DataContracts.RuleSpread.SpecialSpreadContract.SpreadDetails[] objUpdate, Int64 l_EntityId, string strproductCode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff,
                                                                    string strUser,string strIPAdd,string strEntityID,string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            // This accessor instance is used for the snapshot read and the update, and is passed
            // to both DB_AuditTrailSpecialSpread_Log_MakerChecker calls. The ColumnExists checks
            // further down call the factory again each time instead of using it.
            IFINIQDBAccess objSpreadAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
            StringBuilder strSQL = new StringBuilder();
            // Holds the row as read before the update; both audit calls for an element receive
            // this same pre-update snapshot.
            DataTable oDSSpreadTable = new DataTable();
            try
            {
                // Elements are handled in array order, and each one is read, audited, updated and
                // audited again before the next starts. A false return therefore leaves earlier
                // elements already processed and later ones untouched. An empty array skips the
                // loop and returns true without any database call.
                for (long i = 0; i < objUpdate.Length; i++)
                {
                    // strmanual ends up referring to the current element; every value bound into
                    // the UPDATE below comes from it.
                    SpreadDetails strmanual = new SpreadDetails();
                    strmanual = objUpdate[i];
                    // The builder is recreated for each element so no SQL text from the previous
                    // element carries over.
                    strSQL = new StringBuilder();
                    // Two slots, one per placeholder in the snapshot query.
                    IDbDataParameter[] IReader1 = new IDbDataParameter[2];

                    // Only the database name from PELRORIO_DBN is spliced into the text; row
                    // values are bound as parameters. The NOLOCK hint lets the snapshot read
                    // proceed without waiting on locks held by other writers.
                    strSQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH (NOLOCK)");
                    strSQL.AppendLine(" WHERE SpreadID =@I_SpreadID");
                    strSQL.AppendLine(" AND Spread_Entity_Id =@l_EntityId");

                    // The spread ID (ColFix) and entity ID are both bound as strings. The UPDATE's
                    // WHERE clause uses the same pair, so the audited row and the updated row are
                    // the same one.
                    IReader1[0] = objSpreadAccess.GetINParameter("@I_SpreadID", objUpdate[i].ColFix.ToString(), DbType.String);
                    IReader1[1] = objSpreadAccess.GetINParameter("@l_EntityId", l_EntityId.ToString(), System.Data.DbType.String);
                    // If no row matches, the table is simply empty, and that empty table is what
                    // both audit calls receive.
                    oDSSpreadTable = objSpreadAccess.GetDataTable(strSQL.ToString(), IReader1);

                    // First audit call, made before the update: it passes "O", the snapshot, the
                    // submitted element and every flag string. A false result aborts the batch
                    // before this element's row is changed.
                    if (DB_AuditTrailSpecialSpread_Log_MakerChecker(strEntityID, "O", oDSSpreadTable, strmanual, "U", strSpecialSpreadBasedOnType,
                                                        strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff,
                                                       strUser, strIPAdd,l_EntityId, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread, objSpreadAccess) == false)

                        return false;


                    strSQL = new StringBuilder();

                    // ROWLOCK asks SQL Server for row-level locks. Every SET entry up to
                    // Max_Deal_Notional ends with a comma; from there on, each optional entry
                    // starts with a comma instead. A new column must follow the pattern for the
                    // position it is inserted at.
                    strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH(ROWLOCK) SET ");
                    // A null manual priority writes an empty string literal instead of using
                    // @ColManPriority, although that parameter is still added to the list below.
                    if (strmanual.ColManPriority == null)
                        strSQL.AppendLine(" ManualPriority ='',");
                    else
                        strSQL.AppendLine(" ManualPriority = @ColManPriority,");

                    // Same rule for the system priority: null writes an empty string literal.
                    if (strmanual.ColSysPrty == null)
                        strSQL.AppendLine(" SystemPriority ='',");
                    else
                        strSQL.AppendLine(" SystemPriority =@ColSysPrty,");

                    // Product and rate set are always written.
                    strSQL.AppendLine(" Product = @ColProduct,");
                    strSQL.AppendLine(" Rateset = @ColRateSet,");

                    // Each flag string is tested on its first character after trimming and
                    // upper-casing, so "no" and " N" both count as N. Bid and ask spreads are
                    // written only when this flag starts with N; any other first character leaves
                    // the stored values unchanged. An empty flag makes Substring throw, and a null
                    // flag makes Trim throw; the catch below wraps either.
                    if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0, 1) == "N")
                    {
                        strSQL.AppendLine(" Bid_Spread =@ColBidSpread,");
                        strSQL.AppendLine(" Ask_Spread =@ColAskSpread,");
                    }

                    // CustomerCode takes the edited formatted value while CustomerName takes
                    // ColCustomerCode. DealerCode and DealerName both receive ColDealerCode
                    // through two parameters holding the same value, and BookCode and BookName
                    // both bind @ColBookCode.
                    strSQL.AppendLine(" CustomerKey =@ColCKey,");
                    strSQL.AppendLine(" CustomerCode =@ColCustomerCode_EditedFormattedValue,");
                    strSQL.AppendLine(" CustomerName =@ColCustomerCode,");
                    strSQL.AppendLine(" DealerKey =@ColDKey,");
                    strSQL.AppendLine(" DealerCode =@ColDealerCode,");
                    strSQL.AppendLine(" DealerName =@ColDealerCode2,");
                    strSQL.AppendLine(" BookKey =@ColBKey,");
                    strSQL.AppendLine(" BookCode =@ColBookCode,");
                    strSQL.AppendLine(" BookName =@ColBookCode,");
                    strSQL.AppendLine(" LocationName =@ColLocationName,");
                    // BookLocation becomes 0 only when the location name, after gFixSQLString, is
                    // exactly "Default", with a null name turned into an empty string first. The
                    // comparison is case-sensitive, so "default" or any other value writes an
                    // empty string.
                    if (Core_String.gFixSQLString(strmanual.ColLocationName == null ? "" : strmanual.ColLocationName) != "Default")
                        strSQL.AppendLine(" BookLocation = '',");
                    else
                        strSQL.AppendLine(" BookLocation = 0,");
                    // The three band columns take the formatted values, converted with ToString
                    // when binding below.
                    strSQL.AppendLine(" MaturityBand =@ColMaturityBand_FormattedValue,");
                    strSQL.AppendLine(" NotionalBand =@ColNotionalBand_FormattedValue,");
                    strSQL.AppendLine(" DeltaBand =@ColDeltaBand_FormattedValue,");
                    // Bid and offer types take the edited formatted values; bid and offer amounts
                    // are bound as given.
                    strSQL.AppendLine(" BidType =@ColBidType_EditedFormattedValue,");
                    strSQL.AppendLine(" BidValue =@ColBidValue,");
                    strSQL.AppendLine(" OfferType =@ColOfferType_EditedFormattedValue,");
                    strSQL.AppendLine(" OfferValue =@ColOfferValue,");
                    // Time band and currency key are written only when the advanced spread rules
                    // flag starts with Y. The same test is repeated before CustomerID_Type, so all
                    // five advanced columns appear together or not at all.
                    if (strEnableAdvancedSpreadRulesFeature.ToUpper().Trim().Substring(0, 1) == "Y")
                    {
                        strSQL.AppendLine(" TimeBand =@ColTimeBand,");
                        strSQL.AppendLine(" CurrencyKey =@ColCurrencykey_EditedFormattedValue,");
                    }
                    strSQL.AppendLine(" DepositCurrency =@ColCurrency,");
                    // SpreadDefault is included only when the SpecialSpread table actually has
                    // that column, so the statement runs against schemas with or without it.
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "SpreadDefault"))
                        strSQL.AppendLine(" SpreadDefault =@SpreadDefault,");
                    strSQL.AppendLine(" CurrencyPair =@ColCurrencyPair,");
                    strSQL.AppendLine(" SalesSpread =@ColSpecialSpread,");
                    // Spread_Type is written only when the special-spread-based-on-type flag
                    // starts with Y.
                    if (strSpecialSpreadBasedOnType.ToUpper().Trim().Substring(0, 1) == "Y")
                        strSQL.AppendLine(" Spread_Type =@ColSpreadTyp,");
                    // The approval stamp (approving user and current time) is written on every
                    // updated row, whatever the flags are.
                    strSQL.AppendLine(" CheckedBy = @strUser ,");
                    strSQL.AppendLine(" CheckedAt = @CurrentDateTime,");
                    // A null disabled marker writes an empty string instead of binding
                    // @ColDisable.
                    if (strmanual.ColDisable == null)
                        strSQL.AppendLine(" DisabledEntry ='',");
                    else
                        strSQL.AppendLine(" DisabledEntry =@ColDisable,");
                    // Null dates store '' instead of a date value. Non-null dates go through
                    // Core_Date.PelroRioDateTime before binding.
                    if (strmanual.ColStartDate == null)
                        strSQL.AppendLine(" ValidFrom ='',");
                    else
                        strSQL.AppendLine(" ValidFrom =@ColStartDate,");
                    // Same rule as ValidFrom: a null end date writes an empty string literal.
                    if (strmanual.ColEndDate == null)
                        strSQL.AppendLine(" ValidTo ='',");
                    else
                        strSQL.AppendLine(" ValidTo =@ColEndDate,");
                    // Second half of the advanced-rules block, using the same test as TimeBand and
                    // CurrencyKey.
                    if (strEnableAdvancedSpreadRulesFeature.ToUpper().Trim().Substring(0, 1) == "Y")
                    {
                        strSQL.AppendLine(" CustomerID_Type =@ColIDType,");
                        strSQL.AppendLine(" DealerGroup =@ColDealerGroup,");
                        strSQL.AppendLine(" Relationship_Package_Code =@ColRelPC,");
                    }

                    // Remarks and the spread percentage limits are always written.
                    strSQL.AppendLine(" Remarks = @ColRuleMsg,");
                    strSQL.AppendLine(" Min_Spread_Percentage =@ColMinSP,");
                    strSQL.AppendLine(" Max_Spread_Percentage =@ColMaxSP,");
                    // This is the last fixed entry and has no trailing comma, so every entry
                    // appended after it begins with a comma.
                    strSQL.AppendLine(" Max_Deal_Notional =@ColMaxDN");
                    // The accredited investor marker is written only when the accredited-investor
                    // validation flag starts with Y.
                    if (strValidateAccreditedInvestorStatusDuringDealBooking.ToUpper().Trim().Substring(0, 1) == "Y")
                    {
                        strSQL.AppendLine(" ,Accredited_Investor_YN = @ColAccInvestYN");
                    }
                    // Customer_Type is always written, with its leading comma.
                    strSQL.AppendLine(" ,Customer_Type = @ColCustomerType");

                    // The minimum deal notional depends only on whether the column exists, not on
                    // any flag.
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Min_Deal_Notional"))
                        strSQL.AppendLine(" ,Min_Deal_Notional =@colMinDN");
                    // The spread amount limits need two things: the additional-column flag must
                    // start with Y, and the column must exist. If either is missing, the stored
                    // value stays as it was.
                    if (strRULSPR_ShowAdditionalColumn.ToUpper().Trim().Substring(0, 1) == "Y")
                    {
                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Min_Spread_Amount"))
                            strSQL.AppendLine(" ,Min_Spread_Amount =@colMinSA");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Max_Spread_Amount"))
                            strSQL.AppendLine(" ,Max_Spread_Amount = @colMaxSA");
                    }
                    // The bank staff marker needs the bank-staff flag to start with Y and the
                    // Bank_Staff_YN column to be present.
                    if (strUseSpecialSpreadForBankStaff.ToUpper().Trim().Substring(0, 1) == "Y")
                    {
                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Bank_Staff_YN"))
                            strSQL.AppendLine(" ,Bank_Staff_YN = @colBankStaffYN");
                    }
                    // Direction needs the customer-direction flag to start with Y and the
                    // Direction column to be present.
                    if (strRULSPR_ShowCustDirection.ToUpper().Trim().Substring(0, 1) == "Y")
                    {
                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Direction"))
                            strSQL.AppendLine(" ,Direction = @ColDirection_EditedFormattedValue");
                    }

                    // The remaining columns depend only on the schema check. Each check calls the
                    // factory again, so it runs once per column for every element in the batch.
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Exchange_Name"))
                        strSQL.AppendLine(" , Exchange_Name = @Exchange_Name");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Fundclass"))
                        strSQL.AppendLine(" , FundClass = @Fundclass");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Blocktype"))
                        strSQL.AppendLine(" , Blocktype = @Blocktype");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Pricethreshold"))
                        strSQL.AppendLine(" , Pricethreshold = @Pricethreshold");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "SpreadCcy"))
                        strSQL.AppendLine(" , SpreadCcy = @SpreadCcy");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "PayOff"))
                        strSQL.AppendLine(" , PayOff = @PayOff");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Verification_status"))
                        strSQL.AppendLine(" , Verification_status = @Verification_status");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Active_YN"))
                        strSQL.AppendLine(" , Active_YN = @Active_YN");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Isin_List"))
                        strSQL.AppendLine(" , Isin_List = @Isin_List");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Channel_List"))
                        strSQL.AppendLine(" , Channel_List = @Channel_List");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Location_List"))
                        strSQL.AppendLine(" , Location_List = @Location_List");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Cut_Off_Time_YN"))
                        strSQL.AppendLine(" , Cut_Off_Time_YN = @Cut_Off_Time_YN");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().ColumnExists("SpecialSpread", "Holiday_YN"))
                        strSQL.AppendLine(" , Holiday_YN = @Holiday_YN");

                    // Same key pair as the snapshot query, bound here as @ColFix and @l_EntityId.
                    strSQL.AppendLine(" WHERE SpreadID = @ColFix");
                    strSQL.AppendLine(" AND Spread_Entity_Id = @l_EntityId ");

                    // The list always holds every parameter, whether or not the SQL built above
                    // refers to it, so binding does not have to track which optional columns were
                    // added.
                    List<IDbDataParameter> oIDataParameterList = new List<IDbDataParameter>();

                    // Text values go through Core_String.gFixSQLString, and in most cases null is
                    // first replaced by an empty string.
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColManPriority", Core_String.gFixSQLString(strmanual.ColManPriority == null ? "" : strmanual.ColManPriority), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColSysPrty", Core_String.gFixSQLString(strmanual.ColSysPrty), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColProduct", Core_String.gFixSQLString(strmanual.ColProduct == null ? "" : strmanual.ColProduct), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColRateSet", Core_String.gFixSQLString(strmanual.ColRateSet == null ? "" : strmanual.ColRateSet), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColBidSpread", Core_String.gFixSQLString(strmanual.ColBidSpread == null ? "" : strmanual.ColBidSpread), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColAskSpread", Core_String.gFixSQLString(strmanual.ColAskSpread == null ? "" : strmanual.ColAskSpread), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColCKey", Core_String.gFixSQLString(strmanual.ColCKey == null ? "" : strmanual.ColCKey), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColCustomerCode_EditedFormattedValue", Core_String.gFixSQLString(strmanual.ColCustomerCode_EditedFormattedValue == null ? "" : strmanual.ColCustomerCode_EditedFormattedValue), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColCustomerCode", Core_String.gFixSQLString(strmanual.ColCustomerCode == null ? "" : strmanual.ColCustomerCode), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColDKey", Core_String.gFixSQLString(strmanual.ColDKey == null ? "" : strmanual.ColDKey), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColDealerCode", Core_String.gFixSQLString(strmanual.ColDealerCode == null ? "" : strmanual.ColDealerCode), System.Data.DbType.String));
                    // Same source as @ColDealerCode, so DealerCode and DealerName end up equal.
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColDealerCode2", Core_String.gFixSQLString(strmanual.ColDealerCode == null ? "" : strmanual.ColDealerCode), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColBKey", Core_String.gFixSQLString(strmanual.ColBKey == null ? "" : strmanual.ColBKey), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColBookCode", Core_String.gFixSQLString(strmanual.ColBookCode == null ? "" : strmanual.ColBookCode), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColBookCode2", Core_String.gFixSQLString(strmanual.ColBookCode == null ? "" : strmanual.ColBookCode), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColLocationName", Core_String.gFixSQLString(strmanual.ColLocationName == null ? "" : strmanual.ColLocationName), System.Data.DbType.String));
                    // The formatted band values are converted with ToString before escaping, so
                    // non-string values are bound as text.
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColMaturityBand_FormattedValue", Core_String.gFixSQLString(strmanual.ColMaturityBand_FormattedValue == null ? "" : strmanual.ColMaturityBand_FormattedValue.ToString()), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColNotionalBand_FormattedValue", Core_String.gFixSQLString(strmanual.ColNotionalBand_FormattedValue == null ? "" : strmanual.ColNotionalBand_FormattedValue.ToString()), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColDeltaBand_FormattedValue", Core_String.gFixSQLString(strmanual.ColDeltaBand_FormattedValue == null ? "" : strmanual.ColDeltaBand_FormattedValue.ToString()), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColBidType_EditedFormattedValue", Core_String.gFixSQLString(strmanual.ColBidType_EditedFormattedValue == null ? "" : strmanual.ColBidType_EditedFormattedValue), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColBidValue", Core_String.gFixSQLString(strmanual.ColBidValue == null ? "" : strmanual.ColBidValue), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColOfferType_EditedFormattedValue", Core_String.gFixSQLString(strmanual.ColOfferType_EditedFormattedValue == null ? "" : strmanual.ColOfferType_EditedFormattedValue), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColOfferValue", Core_String.gFixSQLString(strmanual.ColOfferValue == null ? "" : strmanual.ColOfferValue), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColTimeBand", Core_String.gFixSQLString(strmanual.ColTimeBand == null ? "" : strmanual.ColTimeBand), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColCurrencykey_EditedFormattedValue", Core_String.gFixSQLString(strmanual.ColCurrencykey_EditedFormattedValue == null ? "" : strmanual.ColCurrencykey_EditedFormattedValue), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColCurrency", Core_String.gFixSQLString(strmanual.ColCurrency == null ? "" : strmanual.ColCurrency), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@SpreadDefault", Core_String.gFixSQLString(strmanual.SpreadDefault == null ? "" : strmanual.SpreadDefault), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColCurrencyPair", Core_String.gFixSQLString(strmanual.ColCurrencyPair == null ? "" : strmanual.ColCurrencyPair), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColSpecialSpread", Core_String.gFixSQLString(strmanual.ColSpecialSpread == null ? "" : strmanual.ColSpecialSpread), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColSpreadTyp", Core_String.gFixSQLString(strmanual.ColSpreadTyp == null ? "" : strmanual.ColSpreadTyp), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@strUser", strUser, System.Data.DbType.String));
                    // The current date-time is turned into a string, passed through
                    // Core_Date.PelroRioDateTime and bound as a string, the same way the start and
                    // end dates are bound below.
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@CurrentDateTime", Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColDisable", Core_String.gFixSQLString(strmanual.ColDisable == null ? "" : strmanual.ColDisable), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColStartDate", Core_Date.PelroRioDateTime(strmanual.ColStartDate), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColEndDate", Core_Date.PelroRioDateTime(strmanual.ColEndDate), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColIDType", Core_String.gFixSQLString(strmanual.ColIDType == null ? "" : strmanual.ColIDType), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColDealerGroup", Core_String.gFixSQLString(strmanual.ColDealerGroup == null ? "" : strmanual.ColDealerGroup), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColRelPC", Core_String.gFixSQLString(strmanual.ColRelPC == null ? "" : strmanual.ColRelPC), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColRuleMsg", Core_String.gFixSQLString(strmanual.ColRuleMsg == null ? "" : strmanual.ColRuleMsg), System.Data.DbType.String));
                    // Commas are removed after escaping, so "1,250,000" is bound as "1250000". The
                    // maximum deal notional, minimum deal notional and spread amount limits get
                    // the same treatment.
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColMinSP", Core_String.gFixSQLString(strmanual.ColMinSP == null ? "" : strmanual.ColMinSP).Replace(",", ""), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColMaxSP", Core_String.gFixSQLString(strmanual.ColMaxSP == null ? "" : strmanual.ColMaxSP).Replace(",", ""), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColMaxDN", Core_String.gFixSQLString(strmanual.ColMaxDN == null ? "" : strmanual.ColMaxDN).Replace(",", ""), System.Data.DbType.String));
                    // The accredited investor value is converted to a string and trimmed before
                    // escaping.
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColAccInvestYN", Core_String.gFixSQLString(strmanual.ColAccInvestYN == null ? "" : strmanual.ColAccInvestYN.ToString().Trim()), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColCustomerType", Core_String.gFixSQLString(strmanual.ColCustomerType), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@colMinDN", Core_String.gFixSQLString(strmanual.colMinDN == null ? "" : strmanual.colMinDN).Replace(",", ""), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@colMinSA", Core_String.gFixSQLString(strmanual.colMinSA == null ? "" : strmanual.colMinSA).Replace(",", ""), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@colMaxSA", Core_String.gFixSQLString(strmanual.colMaxSA == null ? "" : strmanual.colMaxSA).Replace(",", ""), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@colBankStaffYN", Core_String.gFixSQLString(strmanual.colBankStaffYN == null ? "" : strmanual.colBankStaffYN), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColDirection_EditedFormattedValue", Core_String.gFixSQLString(strmanual.ColDirection_EditedFormattedValue == null ? "" : strmanual.ColDirection_EditedFormattedValue), System.Data.DbType.String));

                    // The exchange name is also converted to a string and trimmed before escaping.
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Exchange_Name", Core_String.gFixSQLString(strmanual.Exchange_Name == null ? "" : strmanual.Exchange_Name.ToString().Trim()), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Fundclass", Core_String.gFixSQLString(strmanual.Fundclass == null ? "" : strmanual.Fundclass), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Blocktype", Core_String.gFixSQLString(strmanual.Blocktype == null ? "" : strmanual.Blocktype), System.Data.DbType.String));
                    // Here commas are removed before gFixSQLString rather than after; "12,500.50"
                    // is bound as "12500.50".
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Pricethreshold", Core_String.gFixSQLString(strmanual.Pricethreshold == null ? "" : strmanual.Pricethreshold.Replace(",", "")), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@SpreadCcy", Core_String.gFixSQLString(strmanual.SpreadCcy == null ? "" : strmanual.SpreadCcy), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@PayOff", Core_String.gFixSQLString(strmanual.PayOff == null ? "" : strmanual.PayOff), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Verification_status", Core_String.gFixSQLString(strmanual.Verification_status == null ? "" : strmanual.Verification_status), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Active_YN", Core_String.gFixSQLString(strmanual.Active_YN == null ? "" : strmanual.Active_YN), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Isin_List", Core_String.gFixSQLString(strmanual.Isin_List == null ? "" : strmanual.Isin_List), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Channel_List", Core_String.gFixSQLString(strmanual.Channel_List == null ? "" : strmanual.Channel_List), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Location_List", Core_String.gFixSQLString(strmanual.Location_List == null ? "" : strmanual.Location_List), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Cut_Off_Time_YN", Core_String.gFixSQLString(strmanual.Cut_Off_Time_YN == null ? "" : strmanual.Cut_Off_Time_YN), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@Holiday_YN", Core_String.gFixSQLString(strmanual.Holiday_YN == null ? "" : strmanual.Holiday_YN), System.Data.DbType.String));

                    // WHERE-clause key: ColFix is escaped here, whereas the snapshot query bound
                    // ColFix.ToString() directly.
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@ColFix", Core_String.gFixSQLString(strmanual.ColFix), System.Data.DbType.String));
                    oIDataParameterList.Add(objSpreadAccess.GetINParameter("@l_EntityId", l_EntityId.ToString(), System.Data.DbType.String));

                    // The second audit entry is written only when ExecuteSQL reports true. A false
                    // result returns false at once, and this element gets no second audit entry.
                    if (objSpreadAccess.ExecuteSQL(strSQL.ToString(), oIDataParameterList.ToArray()) == true)
                    {
                        // Second audit call: it passes "N" with the same pre-update snapshot and
                        // the submitted element, so both entries for an element share one
                        // snapshot.
                        if (DB_AuditTrailSpecialSpread_Log_MakerChecker(strEntityID, "N", oDSSpreadTable, strmanual, "U", strSpecialSpreadBasedOnType,
                                                            strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff,
                                                           strUser, strIPAdd,l_EntityId, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread, objSpreadAccess) == false)

                            return false;
                    }

                    else
                        return false;
                }

                // Reached only after every element has passed both audit calls and its update.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one raised by an empty or null flag string, is replaced
                // by a new Exception. Its message is this prefix plus the original message, and
                // the original exception is not attached as an inner exception.
                throw new Exception("Error in function DB_Approve_Status_MakerChecker!.." + ex.Message.ToString());
            }
            finally
            {
                // Only clears the local references; this runs on success, on a false return and on
                // an exception alike.
                objSpreadAccess = null;
                strSQL = null;
            }

        }
    }
}
