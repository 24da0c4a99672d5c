/*
 * Writes one audit row into the SpecialSpread_Log table for a special spread change. It builds a
 * parameterised INSERT whose column list and VALUES list grow under the same feature flags and
 * table-column probes, then runs it on the DCD database accessor. The values come from one of two
 * sources. When the supplied table has rows and the call is an old image, or a new image whose
 * verification status contains REJECT, they are read from the first row of dtSpecialSpread.
 * Otherwise they come from the SpreadDetails object. The result of ExecuteSQL is returned, and any
 * failure is rethrown with the method name in the message.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using PelroRio.DataContracts;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.RuleSpread.SpecialSpreadContract;

namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{
    internal partial class DB_Spreads
    {

        /// <summary>
        /// Returns whatever ExecuteSQL reports for the single INSERT; it makes no other database
        /// change. Each string flag is read only by its first character after Trim and ToUpper, so
        /// "yes", " Y" and "Yes" all count as Y. Every flag must be non-null and keep at least one
        /// character after trimming. Otherwise Trim or Substring throws, and the catch block turns
        /// that into the wrapped exception. strIUDType is compared exactly against "I", "U" and
        /// "D", so a lowercase value takes the non-insert paths.
        /// </summary>
        internal bool DB_AuditTrailSpecialSpread_Log_MakerChecker(String strEntityID, String strOLDFlag, DataTable dtSpecialSpread, SpreadDetails drproduct, String strIUDType, String strSpecialSpreadBasedOnType, 
                                                                 String strEnableAdvancedSpreadRulesFeature, String strValidateAccreditedInvestorStatusDuringDealBooking, String strUseSpecialSpreadForBankStaff, 
                                                                 String strUser, String strIPAdd, long l_EntityId,String strRULSPR_ShowAdditionalColumn, String strRULSPR_ShowCustDirection, String strRULSPR_HideBidAskSpread, IFINIQDBAccess I_objDBConn = null)
            {
                // Holds the whole SQL text. Column names and value placeholders are appended line
                // by line, because AppendLine adds a line break after each fragment and SQL treats
                // line breaks as whitespace.
                StringBuilder sbQuery_MakerCheckerLog = null;
                // This accessor checks the identity column, supplies the next AuditId, builds each
                // parameter and runs the statement. The ColumnExists probes below each request a
                // fresh accessor from the factory instead of reusing this one.
                IFINIQDBAccess objDBConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                 // Added for parameterized query 
                List<IDbDataParameter> params_li = new List<IDbDataParameter>();

                // Everything from building the text through execution sits inside this try. A
                // failed schema probe, a missing DataTable column or a failed execution all
                // surface as the same wrapped exception.
                try
                {
                    // The statement has two halves that must stay in step. Each column appended to
                    // the INSERT list needs a value appended at the same position in the VALUES
                    // list, guarded by the same flag or ColumnExists check. Adding or moving a
                    // column in one half without the other shifts every later value into the wrong
                    // column, or makes the counts differ.
                    sbQuery_MakerCheckerLog = new StringBuilder("");
                    // The table is named as database..SpecialSpread_Log. In SQL Server the empty
                    // middle part means the default schema, and the database name comes from
                    // PELRORIO_DBN at run time.
                    sbQuery_MakerCheckerLog.AppendLine("INSERT INTO "+PELRORIO_DBN.Instance().DCDDBName+" ..SpecialSpread_Log(");

                    // AuditId is listed only when the column is not an identity. In that case the
                    // code supplies the key itself; for an identity column SQL Server generates it
                    // and an explicit value would be rejected unless IDENTITY_INSERT were on. Both
                    // VALUES branches repeat this check before writing the number.
                    if (!objDBConn.IsIdentitySet("SpecialSpread_Log", "AuditId"))
                    {
                        // The column list uses trailing commas up to this point and leading commas
                        // for most optional columns after it. Keep that convention when inserting
                        // a column so that no double or missing comma appears.
                        sbQuery_MakerCheckerLog.AppendLine("AuditId,");
                    }

                    // These core columns are always written. They line up, in this order, with the
                    // first group of placeholders in whichever VALUES branch runs.
                    sbQuery_MakerCheckerLog.AppendLine("SpreadId,ManualPriority,SystemPriority, Product, RateSet, CustomerKey,");
                    sbQuery_MakerCheckerLog.AppendLine("CustomerCode,CustomerName,DealerKey,DealerCode,DealerName,");
                    // YieldBand is listed here, but both VALUES branches write an empty string
                    // literal in its position rather than a parameter.
                    sbQuery_MakerCheckerLog.AppendLine("BookKey,BookCode,BookName,MaturityBand,NotionalBand,DeltaBand,YieldBand,");
                    sbQuery_MakerCheckerLog.AppendLine("DepositCurrency,SpreadDefault,CurrencyPair");
                    // The test is inverted here: the bid and ask spread columns are written only
                    // when the hide flag starts with N. For example, " no " trims to "no",
                    // uppercases to "NO", and its first character "N" includes both columns. "Yes"
                    // excludes them.
                    if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0,1)=="N")
                    {
                    sbQuery_MakerCheckerLog.AppendLine(", Bid_Spread ");
                    sbQuery_MakerCheckerLog.AppendLine(", ASk_Spread ");
                    }
                    sbQuery_MakerCheckerLog.AppendLine(", BidType ");
                    sbQuery_MakerCheckerLog.AppendLine(", BidValue ");
                    sbQuery_MakerCheckerLog.AppendLine(", OfferType ");
                    sbQuery_MakerCheckerLog.AppendLine(", OfferValue ");
                    // With the flag on, Spread_Type is added after OfferValue. Each VALUES branch
                    // adds its spread-type placeholder under the same test so the positions stay
                    // aligned.
                    if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        sbQuery_MakerCheckerLog.AppendLine(",Spread_Type");
                    }
                    // SalesSpread, Denomination and PermissionMask appear here and on the next
                    // line. In both VALUES branches SalesSpread gets the ColSpecialSpread value,
                    // while Denomination and PermissionMask get empty string literals.
                    sbQuery_MakerCheckerLog.AppendLine(",SalesSpread,Denomination,EnteredBy,");
                    sbQuery_MakerCheckerLog.AppendLine("EnteredAt,CheckedBy,CheckedAt,PermissionMask,DisabledEntry,");
                    sbQuery_MakerCheckerLog.AppendLine("ValidFrom,ValidTo,Remarks");
                    // The three advanced-rule columns are written together or not at all. Both
                    // VALUES branches add the ID type, dealer group and relationship package
                    // placeholders as a group under the same flag.
                    if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0,1) == "Y")
                    {
                    sbQuery_MakerCheckerLog.AppendLine(",CustomerID_Type,DealerGroup,Relationship_Package_Code");
                    }
                    // The min and max spread percentage, max deal notional and entity id columns
                    // are always present. Only the sources of their values differ between the two
                    // branches.
                    sbQuery_MakerCheckerLog.AppendLine(",Min_Spread_Percentage,Max_Spread_Percentage,Max_Deal_Notional");
                    sbQuery_MakerCheckerLog.AppendLine(" ,Spread_Entity_Id");
                    // The accredited-investor column depends only on this flag, not on a schema
                    // probe. The flag must therefore be Y only where the log table has the column.
                    if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        sbQuery_MakerCheckerLog.AppendLine(" ,Accredited_Investor_YN");
                    }

                    sbQuery_MakerCheckerLog.AppendLine(",Customer_Type ");

                    // Columns from here on are checked against the live table with ColumnExists,
                    // so the statement matches log tables that do or do not have them. The check
                    // is repeated in each VALUES branch instead of being stored. Both calls must
                    // give the same answer or the column and value counts will differ.
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Min_Deal_Notional"))
                        sbQuery_MakerCheckerLog.AppendLine(" ,Min_Deal_Notional");

                    // Min and max spread amount need both the flag and the column to exist. When
                    // the flag is Y but only one column exists, only that one is listed, and the
                    // VALUES side follows the same per-column rule.
                    if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Min_Spread_Amount"))
                        sbQuery_MakerCheckerLog.AppendLine(" ,Min_Spread_Amount");
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Max_Spread_Amount"))
                        sbQuery_MakerCheckerLog.AppendLine(" ,Max_Spread_Amount");
                    }
                    // Bank_Staff_YN needs both the bank-staff flag and the column. The flag alone
                    // is not enough.
                    if(strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0, 1) == "Y")
                    {
                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Bank_Staff_YN"))
                            sbQuery_MakerCheckerLog.AppendLine(" ,Bank_Staff_YN");
                    }

                    // Direction is written only when the show-direction flag is Y and the log
                    // table has the column.
                    if(strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0,1)=="Y")
                    {
                        if(PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Direction"))
                            sbQuery_MakerCheckerLog.AppendLine(" ,Direction");
                    }

                    // The columns from Exchange_Name through Holiday_YN depend only on whether
                    // they exist in SpecialSpread_Log; no feature flag is involved. Each one is
                    // matched by an identical probe in both VALUES branches.
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Exchange_Name"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Exchange_Name ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Fundclass"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Fundclass ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Blocktype"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Blocktype ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Pricethreshold"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Pricethreshold ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "SpreadCcy"))
                        sbQuery_MakerCheckerLog.AppendLine(" , SpreadCcy ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "PayOff"))
                        sbQuery_MakerCheckerLog.AppendLine(" , PayOff ");

                    // Verification_status is probed with this lower-case spelling. The branch
                    // choice further down reads the row value through the key
                    // "Verification_Status".
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Verification_status"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Verification_status ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Active_YN"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Active_YN ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Isin_List"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Isin_List ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Channel_List"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Channel_List ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Location_List"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Location_List ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Cut_Off_Time_YN"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Cut_Off_Time_YN ");

                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Holiday_YN"))
                        sbQuery_MakerCheckerLog.AppendLine(" , Holiday_YN ");

                    // These six audit columns close the list. Both branches fill them with the
                    // change type, the acting user, one shared timestamp, the old/new flag, a
                    // sequence number and the caller's IP.
                    sbQuery_MakerCheckerLog.AppendLine(" ,IUDType,AuditActionBy,AuditActionAt,OLD_New_Flag,SequenceId,AuditIp)");
                    // The VALUES list follows. Exactly one of the two branches below writes it,
                    // chosen by where the values come from.
                    sbQuery_MakerCheckerLog.AppendLine("VALUES(");

                    // Row values are used when the table has at least one row and either the old
                    // flag trims and uppercases to "O", or the flag is exactly "N" and the row's
                    // Verification_Status contains REJECT. For example, a flag of "o " with one
                    // row takes this branch. A flag of "N" with status "Rejected" uppercases to
                    // "REJECTED" and also takes it. A flag of "n" does not, because "N" is
                    // compared without case folding. An empty table always goes to the else
                    // branch.
                    if (dtSpecialSpread.Rows.Count > 0 && (((strOLDFlag.ToUpper().Trim() == "O")) || (strOLDFlag == "N" && (Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Verification_Status"] == null ? "" : dtSpecialSpread.Rows[0]["Verification_Status"].ToString()).ToUpper().Contains("REJECT")))))
                    {
                            
                            // Here the next AuditId is fetched as a number and written straight
                            // into the SQL text, not bound as a parameter. Its position matches
                            // the AuditId column added under the same identity check above.
                            if (!objDBConn.IsIdentitySet("SpecialSpread_Log", "AuditId"))
                            {
                                sbQuery_MakerCheckerLog.AppendLine((DB_Com_Methods.GetNextValue(objDBConn, "SpecialSpread_Log", "AuditId")).ToString() + ",");
                            }

                            // For an insert, the SpreadId is read from SpecialSpread at execution
                            // time instead of coming from the caller. For updates and deletes it
                            // is the ColFix value.
                            if (strIUDType == "I")
                            {
                                // The subquery takes the highest SpreadID in SpecialSpread, or 1
                                // when the table is empty because MAX returns NULL and isnull
                                // replaces it. The NOLOCK hint reads without shared locks, so
                                // uncommitted rows are visible. The new spread must already be
                                // inserted for this to be its id.
                                sbQuery_MakerCheckerLog.AppendLine("(SELECT isnull(MAX(SpreadID),1) FROM "+PELRORIO_DBN.Instance().DCDDBName+"..SpecialSpread WITH(NOLOCK)),");
                            }
                            else
                            {
                                // For updates and deletes, @ColFix supplies SpreadId. It is used
                                // again in the SequenceId subquery, and SQL Server allows one
                                // named parameter to appear several times.
                                sbQuery_MakerCheckerLog.AppendLine("@ColFix, ");
                            }
                            // From here most placeholders carry a trailing comma, up to the audit
                            // block at the end, which supplies its own separators.
                            sbQuery_MakerCheckerLog.AppendLine("@ColManPriority,");
                            sbQuery_MakerCheckerLog.AppendLine("@ColSysPrty,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColProduct,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColRateSet, ");

                            sbQuery_MakerCheckerLog.AppendLine(" @CustomerKey,");
                            sbQuery_MakerCheckerLog.AppendLine(" @CustomerCode,");
                            sbQuery_MakerCheckerLog.AppendLine(" @CustomerName,");

                            sbQuery_MakerCheckerLog.AppendLine(" @DealerKey,");
                            sbQuery_MakerCheckerLog.AppendLine(" @DealerCode,");
                            sbQuery_MakerCheckerLog.AppendLine(" @DealerName,");

                            sbQuery_MakerCheckerLog.AppendLine(" @BookKey,");
                            sbQuery_MakerCheckerLog.AppendLine(" @BookCode,");
                            sbQuery_MakerCheckerLog.AppendLine(" @BookName,");

                            sbQuery_MakerCheckerLog.AppendLine(" @MaturityBand,");
                            sbQuery_MakerCheckerLog.AppendLine(" @NotionalBand,");
                            // DeltaBand comes from the SpreadDetails object even in this row-based
                            // branch, while the maturity and notional bands come from the
                            // DataTable row.
                            sbQuery_MakerCheckerLog.AppendLine(" @ColDeltaBand_EditedFormattedValue,");
                            // The empty literal fills the YieldBand column.
                            sbQuery_MakerCheckerLog.AppendLine("'',");

                            sbQuery_MakerCheckerLog.AppendLine(" @DepositCurrency,");
                            sbQuery_MakerCheckerLog.AppendLine(" @SpreadDefault,");
                            sbQuery_MakerCheckerLog.AppendLine(" @CurrencyPair,");
                            // This mirrors the header test for the bid and ask spread columns. It
                            // must stay identical to it or every later value shifts by two
                            // positions.
                            if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0,1) =="N")
                            {
                            sbQuery_MakerCheckerLog.AppendLine(" @Bid_Spread,");
                            sbQuery_MakerCheckerLog.AppendLine(" @Ask_Spread,");
                            }

                            // For updates and deletes the bid and offer fields come from the
                            // stored row. For inserts the edited values on SpreadDetails are used.
                            // The non-short-circuit | and & operators evaluate both sides, and the
                            // row-count part is already true because of the branch test above.
                            if ((strIUDType == "D" | strIUDType == "U") & dtSpecialSpread.Rows.Count > 0)
                            {
                                sbQuery_MakerCheckerLog.AppendLine(" @BidType,");
                                sbQuery_MakerCheckerLog.AppendLine(" @BidValue,");
                                sbQuery_MakerCheckerLog.AppendLine(" @OfferType,");
                                sbQuery_MakerCheckerLog.AppendLine(" @OfferValue,");
                            }
                            else
                            {
                                // These are the edited values from SpreadDetails, bound through
                                // the @Col... parameters added further down.
                                sbQuery_MakerCheckerLog.AppendLine(" @ColBidType_EditedFormattedValue,");
                                sbQuery_MakerCheckerLog.AppendLine(" @ColBidValue,");
                                sbQuery_MakerCheckerLog.AppendLine(" @ColOfferType_EditedFormattedValue,");
                                sbQuery_MakerCheckerLog.AppendLine(" @ColOfferValue,");
                            }

                            // The spread-type placeholder appears under the same flag as the
                            // Spread_Type column.
                            if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0, 1) == "Y")
                            {
                                sbQuery_MakerCheckerLog.AppendLine(" @Spread_Type,");
                            }

                            // ColSpecialSpread fills SalesSpread. The next literal fills
                            // Denomination.
                            sbQuery_MakerCheckerLog.AppendLine(" @ColSpecialSpread,");
                            // Empty literal for the Denomination column.
                            sbQuery_MakerCheckerLog.AppendLine("'',");
                            sbQuery_MakerCheckerLog.AppendLine(" @EnteredBy,");
                            // @CurrentDateTime is bound once and reused for EnteredAt, CheckedAt
                            // and the audit time. All three therefore hold the same value within
                            // one row.
                            sbQuery_MakerCheckerLog.AppendLine(" @CurrentDateTime,");
                            sbQuery_MakerCheckerLog.AppendLine(" @CheckedBy,");
                            sbQuery_MakerCheckerLog.AppendLine(" @CurrentDateTime,");
                            // Empty literal for the PermissionMask column. The next three
                            // placeholders fill DisabledEntry, ValidFrom and ValidTo.
                            sbQuery_MakerCheckerLog.AppendLine("'',");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColDisable,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColStartDate,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColEndDate,");
                            sbQuery_MakerCheckerLog.AppendLine(" @Remarks,");

                            if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "Y")
                            {
                                sbQuery_MakerCheckerLog.AppendLine(" @ColIDType,");
                                sbQuery_MakerCheckerLog.AppendLine(" @ColDealerGroup,");
                                sbQuery_MakerCheckerLog.AppendLine(" @ColRelPC,");
                            }

                            // The min and max spread percentage, max deal notional and entity id
                            // values here are read from the DataTable row, not from the method's
                            // l_EntityId argument.
                            sbQuery_MakerCheckerLog.AppendLine(" @Min_Spread_Percentage,");
                            sbQuery_MakerCheckerLog.AppendLine(" @Max_Spread_Percentage,");
                            sbQuery_MakerCheckerLog.AppendLine(" @Max_Deal_Notional,");
                            // Spread_Entity_Id takes the row value, while the SequenceId subquery
                            // below filters on the l_EntityId argument. The two match only if the
                            // caller passes the same entity.
                            sbQuery_MakerCheckerLog.AppendLine(" @Spread_Entity_Id,");
                            if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0, 1) == "Y")
                            {
                                sbQuery_MakerCheckerLog.AppendLine(" @ColAccInvestYN,");
                            }

                            sbQuery_MakerCheckerLog.AppendLine(" @Customer_Type,");

                            // Each probe from here repeats its header counterpart. A value is
                            // written only when its column was listed.
                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Min_Deal_Notional"))
                                sbQuery_MakerCheckerLog.AppendLine(" @Min_Deal_Notional,");

                            if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0, 1) == "Y")
                            {
                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Min_Spread_Amount"))
                                sbQuery_MakerCheckerLog.AppendLine(" @Min_Spread_Amount,");
                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Max_Spread_Amount"))
                                sbQuery_MakerCheckerLog.AppendLine(" @Max_Spread_Amount,");
                            }
                            if (strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0, 1) == "Y")
                            {
                                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Bank_Staff_YN"))
                                    sbQuery_MakerCheckerLog.AppendLine(" @Bank_Staff_YN,");
                            }

                            if (strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0,1)=="Y")
                            {
                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Direction"))
                                sbQuery_MakerCheckerLog.AppendLine(" @Direction,");
                            }

                            // The schema-driven placeholders repeat the header's probe order
                            // exactly: Exchange_Name, Fundclass, Blocktype, Pricethreshold,
                            // SpreadCcy, PayOff, Verification_status and Active_YN.
                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Exchange_Name"))
                                sbQuery_MakerCheckerLog.AppendLine(" @Exchange_Name,");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Fundclass"))
                                sbQuery_MakerCheckerLog.AppendLine(" @Fundclass,");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Blocktype"))
                                sbQuery_MakerCheckerLog.AppendLine(" @Blocktype,");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Pricethreshold"))
                                sbQuery_MakerCheckerLog.AppendLine(" @Pricethreshold,");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "SpreadCcy"))
                                sbQuery_MakerCheckerLog.AppendLine(" @SpreadCcy,");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "PayOff"))
                                sbQuery_MakerCheckerLog.AppendLine(" @PayOff,");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Verification_status"))
                                sbQuery_MakerCheckerLog.AppendLine(" @Verification_status,");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Active_YN"))
                                sbQuery_MakerCheckerLog.AppendLine(" @Active_YN,");

                            // The list columns and the two Y/N columns follow, still with trailing
                            // commas. The last of them leaves a comma that the audit block below
                            // relies on.
                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Isin_List"))
                                sbQuery_MakerCheckerLog.AppendLine("  @Isin_List , ");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Channel_List"))
                                sbQuery_MakerCheckerLog.AppendLine("  @Channel_List , ");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Location_List"))
                                sbQuery_MakerCheckerLog.AppendLine("  @Location_List , ");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Cut_Off_Time_YN"))
                                sbQuery_MakerCheckerLog.AppendLine("  @Cut_Off_Time_YN , ");

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Holiday_YN"))
                                sbQuery_MakerCheckerLog.AppendLine("  @Holiday_YN , ");

                            // This starts without a leading comma because every placeholder above
                            // already ends with one. The four values fill IUDType, AuditActionBy,
                            // AuditActionAt and OLD_New_Flag.
                            sbQuery_MakerCheckerLog.AppendLine(" @strIUDType , @strUser ,@CurrentDateTime,@strOLDFlag ");

                            // An insert always starts its sequence at the string '1', which SQL
                            // Server converts to the column's type. Other change types compute the
                            // sequence from earlier log rows.
                            if (strIUDType == "I")
                            {
                                sbQuery_MakerCheckerLog.AppendLine("  ,'1'");
                            }
                            else
                            {
                                // The next sequence number is the highest SequenceId already
                                // logged for this spread and entity, plus one. For example, with
                                // earlier rows numbered 1, 2 and 3 the new row gets 4. With none,
                                // MAX is NULL, isnull gives 0, and the row gets 1.
                                sbQuery_MakerCheckerLog.AppendLine("  ,(SELECT isnull(MAX(SequenceId),0) +1 FROM "+PELRORIO_DBN.Instance().DCDDBName+"..SpecialSpread_Log WITH(NOLOCK)");
                                sbQuery_MakerCheckerLog.AppendLine(" WHERE SpreadID = @ColFix ");
                                sbQuery_MakerCheckerLog.AppendLine(" AND Spread_Entity_Id = @l_EntityId )");
                            }
                            // The IP address closes both the VALUES list and the statement.
                            sbQuery_MakerCheckerLog.AppendLine("  ,@strIPAdd )");

                            // All values are bound as strings and left to SQL Server to convert to
                            // the column types. ColFix is passed without the null-to-empty guard
                            // used on the neighbouring fields.
                            params_li.Add(objDBConn.GetINParameter("@ColFix", Core_String.gFixSQLString(drproduct.ColFix), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColManPriority", Core_String.gFixSQLString(drproduct.ColManPriority == null ? "" : drproduct.ColManPriority), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColSysPrty", Core_String.gFixSQLString(drproduct.ColSysPrty == null ? "" : drproduct.ColSysPrty), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColProduct", Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColRateSet", Core_String.gFixSQLString(drproduct.ColRateSet == null ? "" : drproduct.ColRateSet), DbType.String));
                            // Each row read checks for null first. A DBNull cell is not null, but
                            // DBNull.ToString() returns an empty string, so both null and DBNull
                            // reach gFixSQLString as "". The indexer throws when the DataTable
                            // lacks a named column, so the table must carry every column read
                            // here.
                            params_li.Add(objDBConn.GetINParameter("@CustomerKey", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["CustomerKey"] == null ? "" : dtSpecialSpread.Rows[0]["CustomerKey"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@CustomerCode", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["CustomerCode"] == null ? "" : dtSpecialSpread.Rows[0]["CustomerCode"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@CustomerName", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["CustomerName"] == null ? "" : dtSpecialSpread.Rows[0]["CustomerName"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@DealerKey", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["DealerKey"] == null ? "" : dtSpecialSpread.Rows[0]["DealerKey"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@DealerCode", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["DealerCode"] == null ? "" : dtSpecialSpread.Rows[0]["DealerCode"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@DealerName", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["DealerName"] == null ? "" : dtSpecialSpread.Rows[0]["DealerName"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@BookKey", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["BookKey"] == null ? "" : dtSpecialSpread.Rows[0]["BookKey"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@BookCode", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["BookCode"] == null ? "" : dtSpecialSpread.Rows[0]["BookCode"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@BookName", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["BookName"] == null ? "" : dtSpecialSpread.Rows[0]["BookName"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@MaturityBand", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["MaturityBand"] == null ? "" : dtSpecialSpread.Rows[0]["MaturityBand"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@NotionalBand", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["NotionalBand"] == null ? "" : dtSpecialSpread.Rows[0]["NotionalBand"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColDeltaBand_EditedFormattedValue", Core_String.gFixSQLString(drproduct.ColDeltaBand_EditedFormattedValue == null ? "" : drproduct.ColDeltaBand_EditedFormattedValue.ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@DepositCurrency", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["DepositCurrency"] == null ? "" : dtSpecialSpread.Rows[0]["DepositCurrency"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@SpreadDefault", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["SpreadDefault"] == null ? "" : dtSpecialSpread.Rows[0]["SpreadDefault"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@CurrencyPair", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["CurrencyPair"] == null ? "" : dtSpecialSpread.Rows[0]["CurrencyPair"].ToString()), DbType.String));
                            // The bid and ask spread parameters are added whether or not their
                            // placeholders were written. Only names that appear in the SQL text
                            // are used by the statement.
                            params_li.Add(objDBConn.GetINParameter("@Bid_Spread", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Bid_Spread"] == null ? "" : dtSpecialSpread.Rows[0]["Bid_Spread"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Ask_Spread", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Ask_Spread"] == null ? "" : dtSpecialSpread.Rows[0]["ASk_Spread"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@BidType", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["BidType"] == null ? "" : dtSpecialSpread.Rows[0]["BidType"].ToString()), DbType.String));
                            // BidValue is explicitly checked for DBNull and converted through
                            // double before becoming text. For example, a stored 1.50 becomes
                            // "1.5" in the current culture's format. OfferValue below follows the
                            // same pattern.
                            params_li.Add(objDBConn.GetINParameter("@BidValue", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["BidValue"] == null || dtSpecialSpread.Rows[0]["BidValue"] == DBNull.Value ? "" :Convert.ToDouble(dtSpecialSpread.Rows[0]["BidValue"]).ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@OfferType", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["OfferType"] == null ? "" : dtSpecialSpread.Rows[0]["OfferType"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@OfferValue", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["OfferValue"] == null || dtSpecialSpread.Rows[0]["OfferValue"] == DBNull.Value ? "" : Convert.ToDouble(dtSpecialSpread.Rows[0]["OfferValue"]).ToString()), DbType.String));
                            // These four edited values from SpreadDetails supply the insert path's
                            // bid and offer placeholders.
                            params_li.Add(objDBConn.GetINParameter("@ColBidType_EditedFormattedValue", Core_String.gFixSQLString(drproduct.ColBidType_EditedFormattedValue == null ? "" : drproduct.ColBidType_EditedFormattedValue), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColBidValue", Core_String.gFixSQLString(drproduct.ColBidValue == null ? "" : drproduct.ColBidValue), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColOfferType_EditedFormattedValue", Core_String.gFixSQLString(drproduct.ColOfferType_EditedFormattedValue == null ? "" : drproduct.ColOfferType_EditedFormattedValue), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColOfferValue", Core_String.gFixSQLString(drproduct.ColOfferValue == null ? "" : drproduct.ColOfferValue), DbType.String));
                            // Spread_Type is read from the row whenever this branch runs, which
                            // means the row must carry that column even when the spread-type flag
                            // is off.
                            params_li.Add(objDBConn.GetINParameter("@Spread_Type", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Spread_Type"] == null ? "" : dtSpecialSpread.Rows[0]["Spread_Type"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColSpecialSpread", Core_String.gFixSQLString(drproduct.ColSpecialSpread == null ? "" : drproduct.ColSpecialSpread), DbType.String));
                            // The row-based branch keeps the original EnteredBy and CheckedBy from
                            // the stored row, while the audit columns record strUser.
                            params_li.Add(objDBConn.GetINParameter("@EnteredBy", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["EnteredBy"] == null ? "" : dtSpecialSpread.Rows[0]["EnteredBy"].ToString()), DbType.String));
                            // The current time from Core_Date is turned into a string and passed
                            // through PelroRioDateTime. The result is bound once for every
                            // @CurrentDateTime occurrence.
                            params_li.Add(objDBConn.GetINParameter("@CurrentDateTime", Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@CheckedBy", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["CheckedBy"] == null ? "" : dtSpecialSpread.Rows[0]["CheckedBy"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColDisable", Core_String.gFixSQLString(drproduct.ColDisable == null ? "" : drproduct.ColDisable), DbType.String));
                            // Start and end dates go through gFixSQLString before
                            // PelroRioDateTime. Unlike the other drproduct fields, they have no
                            // null-to-empty guard here.
                            params_li.Add(objDBConn.GetINParameter("@ColStartDate", Core_Date.PelroRioDateTime(Core_String.gFixSQLString(drproduct.ColStartDate)), DbType.String));
                            // The end date goes through the same two calls as the start date
                            // above.
                            params_li.Add(objDBConn.GetINParameter("@ColEndDate", Core_Date.PelroRioDateTime(Core_String.gFixSQLString(drproduct.ColEndDate)), DbType.String));
                            // Remarks comes from the row here; the other branch fills that column
                            // from ColRuleMsg.
                            params_li.Add(objDBConn.GetINParameter("@Remarks", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Remarks"] == null ? "" : dtSpecialSpread.Rows[0]["Remarks"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColIDType", Core_String.gFixSQLString(drproduct.ColIDType == null ? "" : drproduct.ColIDType), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColDealerGroup", Core_String.gFixSQLString(drproduct.ColDealerGroup == null ? "" : drproduct.ColDealerGroup), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@ColRelPC", Core_String.gFixSQLString(drproduct.ColRelPC == null ? "" : drproduct.ColRelPC), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Min_Spread_Percentage", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Min_Spread_Percentage"] == null ? "" : dtSpecialSpread.Rows[0]["Min_Spread_Percentage"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Max_Spread_Percentage", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Max_Spread_Percentage"] == null ? "" : dtSpecialSpread.Rows[0]["Max_Spread_Percentage"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Max_Deal_Notional", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Max_Deal_Notional"] == null ? "" : dtSpecialSpread.Rows[0]["Max_Deal_Notional"].ToString()), DbType.String));
                            // This entity id is the row's own value, kept separate from
                            // @l_EntityId, which is bound further down.
                            params_li.Add(objDBConn.GetINParameter("@Spread_Entity_Id", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Spread_Entity_Id"] == null ? "" : dtSpecialSpread.Rows[0]["Spread_Entity_Id"].ToString()), DbType.String));
                            // The accredited-investor value is trimmed after ToString before
                            // gFixSQLString runs.
                            params_li.Add(objDBConn.GetINParameter("@ColAccInvestYN", Core_String.gFixSQLString(drproduct.ColAccInvestYN == null ? "" : drproduct.ColAccInvestYN.ToString().Trim()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Customer_Type", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Customer_Type"] == null ? "" : dtSpecialSpread.Rows[0]["Customer_Type"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Min_Deal_Notional", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Min_Deal_Notional"] == null ? "" : dtSpecialSpread.Rows[0]["Min_Deal_Notional"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Min_Spread_Amount", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Min_Spread_Amount"] == null ? "" : dtSpecialSpread.Rows[0]["Min_Spread_Amount"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Max_Spread_Amount", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Max_Spread_Amount"] == null ? "" : dtSpecialSpread.Rows[0]["Max_Spread_Amount"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Bank_Staff_YN", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Bank_Staff_YN"] == null ? "" : dtSpecialSpread.Rows[0]["Bank_Staff_YN"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Direction", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Direction"] == null ? "" : dtSpecialSpread.Rows[0]["Direction"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Exchange_Name", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Exchange_Name"] == null ? "" : dtSpecialSpread.Rows[0]["Exchange_Name"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Fundclass", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Fundclass"] == null ? "" : dtSpecialSpread.Rows[0]["Fundclass"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Blocktype", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Blocktype"] == null ? "" : dtSpecialSpread.Rows[0]["Blocktype"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Pricethreshold", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Pricethreshold"] == null ? "" : dtSpecialSpread.Rows[0]["Pricethreshold"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@SpreadCcy", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["SpreadCcy"] == null ? "" : dtSpecialSpread.Rows[0]["SpreadCcy"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@PayOff", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["PayOff"] == null ? "" : dtSpecialSpread.Rows[0]["PayOff"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Verification_status", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Verification_status"] == null ? "" : dtSpecialSpread.Rows[0]["Verification_status"].ToString()), DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@Active_YN", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Active_YN"] == null ? "" : dtSpecialSpread.Rows[0]["Active_YN"].ToString()), DbType.String));
                            // Unlike the parameters above, the five list and Y/N parameters are
                            // added only when their columns exist. Their DataTable columns are
                            // read only in that case.
                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Isin_List"))
                                params_li.Add(objDBConn.GetINParameter("@Isin_List", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Isin_List"] == null ? "" : dtSpecialSpread.Rows[0]["Isin_List"].ToString()), DbType.String));

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Channel_List"))
                                params_li.Add(objDBConn.GetINParameter("@Channel_List", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Channel_List"] == null ? "" : dtSpecialSpread.Rows[0]["Channel_List"].ToString()), DbType.String));

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Location_List"))
                                params_li.Add(objDBConn.GetINParameter("@Location_List", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Location_List"] == null ? "" : dtSpecialSpread.Rows[0]["Location_List"].ToString()), DbType.String));

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Cut_Off_Time_YN"))
                                params_li.Add(objDBConn.GetINParameter("@Cut_Off_Time_YN", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Cut_Off_Time_YN"] == null ? "" : dtSpecialSpread.Rows[0]["Cut_Off_Time_YN"].ToString()), DbType.String));

                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Holiday_YN"))
                                params_li.Add(objDBConn.GetINParameter("@Holiday_YN", Core_String.gFixSQLString(dtSpecialSpread.Rows[0]["Holiday_YN"] == null ? "" : dtSpecialSpread.Rows[0]["Holiday_YN"].ToString()), DbType.String));

                            // The audit values are bound as passed, without gFixSQLString or null
                            // guards.
                            params_li.Add(objDBConn.GetINParameter("@strIUDType", strIUDType, DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@strUser", strUser, DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@strOLDFlag", strOLDFlag, DbType.String));
                            params_li.Add(objDBConn.GetINParameter("@strIPAdd", strIPAdd, DbType.String));
                            // l_EntityId is bound as a string and used only by the SequenceId
                            // subquery in this branch.
                            params_li.Add(objDBConn.GetINParameter("@l_EntityId", l_EntityId.ToString(), DbType.String));
                    }
                    else
                    {
                        // In this branch the values come from the SpreadDetails object. The
                        // statement is built the same way but with different placeholder names, so
                        // each name here must match a parameter added further down.
                        if (!objDBConn.IsIdentitySet("SpecialSpread_Log", "AuditId"))
                        {
                            sbQuery_MakerCheckerLog.AppendLine((DB_Com_Methods.GetNextValue(objDBConn, "SpecialSpread_Log", "AuditId")).ToString() + ",");
                        }

                        // SpreadId follows the same rule as in the first branch: the highest
                        // SpecialSpread id for inserts, @ColFix otherwise.
                        if (strIUDType == "I")
                        {
                            sbQuery_MakerCheckerLog.AppendLine("(SELECT isnull(MAX(SpreadID),1) FROM "+PELRORIO_DBN.Instance().DCDDBName+"..SpecialSpread WITH(NOLOCK)),");
                        }
                        else
                        {
                            sbQuery_MakerCheckerLog.AppendLine(" @ColFix, ");
                        }
                        sbQuery_MakerCheckerLog.AppendLine(" @ColManPriority, ");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColSysPrty,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColProduct,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColRateSet, ");
                        // The key and code placeholders take their values from the ColCKey,
                        // ColDKey and ColBKey style fields on SpreadDetails rather than from a
                        // DataTable row.
                        sbQuery_MakerCheckerLog.AppendLine(" @ColCKey, ");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColCustomerCode,");
                        // In this branch CustomerName receives @ColCustomerCode2, which is bound
                        // to ColCustomerCode. BookName below gets @ColBookCode2 in the same way.
                        sbQuery_MakerCheckerLog.AppendLine(" @ColCustomerCode2,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColDKey,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColDealerCode,");
                        // DealerName receives the same @ColDealerCode value as DealerCode.
                        sbQuery_MakerCheckerLog.AppendLine(" @ColDealerCode,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColBKey,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColBookCode,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColBookCode2,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColMaturityBand_EditedFormattedValue,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColNotionalBand_EditedFormattedValue,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColDeltaBand_EditedFormattedValue,");
                        // Empty literal for YieldBand. The next placeholder, @ColCurrency, fills
                        // DepositCurrency.
                        sbQuery_MakerCheckerLog.AppendLine("'',");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColCurrency,");
                        sbQuery_MakerCheckerLog.AppendLine(" @SpreadDefault,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColCurrencyPair,");
                        if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0,1) == "N")
                        {
                        sbQuery_MakerCheckerLog.AppendLine(" @ColBidSpread,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColAskSpread,");
                        }
                        // The bid, offer and spread-type placeholders follow, matching the header
                        // positions. Both outcomes of this test append the edited values.
                        if (strIUDType == "D" | strIUDType == "U")
                        {
                            sbQuery_MakerCheckerLog.AppendLine(" @ColBidType_EditedFormattedValue,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColBidValue,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColOfferType_EditedFormattedValue,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColOfferValue,");
                        }
                        else
                        {
                            sbQuery_MakerCheckerLog.AppendLine(" @ColBidType_EditedFormattedValue,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColBidValue,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColOfferType_EditedFormattedValue,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColOfferValue,");
                        }
                        // ColSpreadTyp fills Spread_Type under the same flag as the header.
                        if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0, 1) == "Y")
                        {
                            sbQuery_MakerCheckerLog.AppendLine(" @ColSpreadTyp,");
                        }
                        sbQuery_MakerCheckerLog.AppendLine(" @ColSpecialSpread,");
                        sbQuery_MakerCheckerLog.AppendLine("'',");
                        // One @LoginID parameter, bound to strUser, fills both EnteredBy and
                        // CheckedBy. The next two lines use the shared timestamp for EnteredAt and
                        // CheckedAt.
                        sbQuery_MakerCheckerLog.AppendLine(" @LoginID,");
                        sbQuery_MakerCheckerLog.AppendLine(" @CurrentDateTime,");
                        sbQuery_MakerCheckerLog.AppendLine(" @LoginID,");

                        sbQuery_MakerCheckerLog.AppendLine(" @CurrentDateTime,");
                        sbQuery_MakerCheckerLog.AppendLine("'',");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColDisable,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColStartDate,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColEndDate,");
                        // The rule message fills the Remarks column.
                        sbQuery_MakerCheckerLog.AppendLine(" @ColRuleMsg,");

                        if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "Y")
                        {
                            sbQuery_MakerCheckerLog.AppendLine(" @ColIDType,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColDealerGroup,");
                            sbQuery_MakerCheckerLog.AppendLine(" @ColRelPC,");
                        }

                        // The min and max spread percentage and max deal notional use short
                        // placeholder names. Their bound values have thousands separators removed.
                        sbQuery_MakerCheckerLog.AppendLine(" @ColMinSP,");
                        sbQuery_MakerCheckerLog.AppendLine(" @ColMaxSP,");
                        // Commas switch to leading position from here, so the previous placeholder
                        // ends without one.
                        sbQuery_MakerCheckerLog.AppendLine(" @ColMaxDN  ");
                        // In this branch Spread_Entity_Id is filled from the l_EntityId argument,
                        // and the same parameter feeds the SequenceId filter.
                        sbQuery_MakerCheckerLog.AppendLine(", @l_EntityId ");

                        if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0, 1) == "Y")
                        {
                            sbQuery_MakerCheckerLog.AppendLine(" , @ColAccInvestYN");
                        }
                        // Customer_Type comes from ColCustomerType on SpreadDetails.
                        sbQuery_MakerCheckerLog.AppendLine(" , @ColCustomerType");

                        // The optional placeholders below mirror the header probes and flags one
                        // for one, each with a leading comma.
                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Min_Deal_Notional"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @colMinDN");

                        if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0, 1) == "Y")
                        {
                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Min_Spread_Amount"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @colMinSA");
                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Max_Spread_Amount"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @colMaxSA");
                        }
                        if (strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0, 1) == "Y")
                        {
                            // For bank staff and direction, the edited display values from
                            // SpreadDetails are logged.
                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Bank_Staff_YN"))
                                sbQuery_MakerCheckerLog.AppendLine(" , @colBankStaffYN_EditedFormattedValue ");
                        }

                        if (strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0,1) == "Y")
                        {
                            if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Direction"))
                                sbQuery_MakerCheckerLog.AppendLine(" , @ColDirection_EditedFormattedValue");
                        }

                        // From Exchange_Name through Holiday_YN the placeholder names match those
                        // of the first branch, but they are bound to SpreadDetails fields.
                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Exchange_Name"))
                            sbQuery_MakerCheckerLog.AppendLine(" ,  @Exchange_Name");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Fundclass"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @Fundclass");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Blocktype"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @Blocktype");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Pricethreshold"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @Pricethreshold");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "SpreadCcy"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @SpreadCcy");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "PayOff"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @PayOff");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Verification_status"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @Verification_status ");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Active_YN"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @Active_YN");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Isin_List"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @Isin_List ");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Channel_List"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @Channel_List ");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Location_List"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @Location_List ");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Cut_Off_Time_YN"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @Cut_Off_Time_YN ");

                        if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Holiday_YN"))
                            sbQuery_MakerCheckerLog.AppendLine(" , @Holiday_YN ");

                        // The leading comma continues the convention of this branch. The four
                        // values fill the same audit columns as in the first branch.
                        sbQuery_MakerCheckerLog.AppendLine(" , @strIUDType,@strUser ,@CurrentDateTime,@strOLDFlag ");

                        // Inserts again start at the string '1'.
                        if (strIUDType == "I")
                        {
                            sbQuery_MakerCheckerLog.AppendLine("  ,'1'");
                        }
                        else
                        {
                            // This subquery returns the highest SequenceId logged so far for this
                            // spread and entity, or 0 when there is none, without adding one. For
                            // example, existing rows numbered 1 to 3 give 3 here.
                            sbQuery_MakerCheckerLog.AppendLine("  ,(SELECT isnull(MAX(SequenceId),0)  FROM "+PELRORIO_DBN.Instance().DCDDBName+"..SpecialSpread_Log WITH(NOLOCK)");
                            sbQuery_MakerCheckerLog.AppendLine(" WHERE SpreadID = @ColFix ");
                            sbQuery_MakerCheckerLog.AppendLine(" AND Spread_Entity_Id = @l_EntityId  )");
                        }

                        // This closes the VALUES list and the statement.
                        sbQuery_MakerCheckerLog.AppendLine(" , @strIPAdd    )");
                        // The parameters for this branch follow, read from SpreadDetails. Strings
                        // are null-guarded to empty, except ColFix and the two dates.
                        params_li.Add(objDBConn.GetINParameter("@ColFix", Core_String.gFixSQLString(drproduct.ColFix), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColManPriority", Core_String.gFixSQLString(drproduct.ColManPriority == null ? "" : drproduct.ColManPriority), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColSysPrty", Core_String.gFixSQLString(drproduct.ColSysPrty == null ? "" : drproduct.ColSysPrty), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColProduct", Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColRateSet", Core_String.gFixSQLString(drproduct.ColRateSet == null ? "" : drproduct.ColRateSet), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColCKey", Core_String.gFixSQLString(drproduct.ColCKey == null ? "" : drproduct.ColCKey), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColCustomerCode", Core_String.gFixSQLString(drproduct.ColCustomerCode == null ? "" : drproduct.ColCustomerCode), DbType.String));
                        // @ColCustomerCode2, @ColDealerCode2 and @ColBookCode2 are all bound from
                        // the plain code fields.
                        params_li.Add(objDBConn.GetINParameter("@ColCustomerCode2", Core_String.gFixSQLString(drproduct.ColCustomerCode == null ? "" : drproduct.ColCustomerCode), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColDKey", Core_String.gFixSQLString(drproduct.ColDKey == null ? "" : drproduct.ColDKey), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColDealerCode", Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColDealerCode2", Core_String.gFixSQLString(drproduct.ColDealerCode == null ? "" : drproduct.ColDealerCode), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColBKey", Core_String.gFixSQLString(drproduct.ColBKey == null ? "" : drproduct.ColBKey), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColBookCode", Core_String.gFixSQLString(drproduct.ColBookCode == null ? "" : drproduct.ColBookCode), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColBookCode2", Core_String.gFixSQLString(drproduct.ColBookCode == null ? "" : drproduct.ColBookCode), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColMaturityBand_EditedFormattedValue", Core_String.gFixSQLString(drproduct.ColMaturityBand_EditedFormattedValue == null ? "" : drproduct.ColMaturityBand_EditedFormattedValue.ToString()), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColNotionalBand_EditedFormattedValue", Core_String.gFixSQLString(drproduct.ColNotionalBand_EditedFormattedValue == null ? "" : drproduct.ColNotionalBand_EditedFormattedValue.ToString()), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColDeltaBand_EditedFormattedValue", Core_String.gFixSQLString(drproduct.ColDeltaBand_EditedFormattedValue == null ? "" : drproduct.ColDeltaBand_EditedFormattedValue.ToString()), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColCurrency", Core_String.gFixSQLString(drproduct.ColCurrency == null ? "" : drproduct.ColCurrency), DbType.String));
                        // Commas are removed from the default spread before gFixSQLString runs.
                        // For example, "1,250.5" becomes "1250.5". Pricethreshold is handled the
                        // same way.
                        params_li.Add(objDBConn.GetINParameter("@SpreadDefault", Core_String.gFixSQLString(drproduct.SpreadDefault == null ? "" : drproduct.SpreadDefault.Replace(",", "")), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColCurrencyPair", Core_String.gFixSQLString(drproduct.ColCurrencyPair == null ? "" : drproduct.ColCurrencyPair), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColBidSpread", Core_String.gFixSQLString(drproduct.ColBidSpread == null ? "" : drproduct.ColBidSpread), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColAskSpread", Core_String.gFixSQLString(drproduct.ColAskSpread == null ? "" : drproduct.ColAskSpread), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColBidType_EditedFormattedValue", Core_String.gFixSQLString(drproduct.ColBidType_EditedFormattedValue == null ? "" : drproduct.ColBidType_EditedFormattedValue), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColBidValue", Core_String.gFixSQLString(drproduct.ColBidValue == null ? "" : drproduct.ColBidValue), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColOfferType_EditedFormattedValue", Core_String.gFixSQLString(drproduct.ColOfferType_EditedFormattedValue == null ? "" : drproduct.ColOfferType_EditedFormattedValue), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColOfferValue", Core_String.gFixSQLString(drproduct.ColOfferValue == null ? "" : drproduct.ColOfferValue), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColSpreadTyp", Core_String.gFixSQLString(drproduct.ColSpreadTyp == null ? "" : drproduct.ColSpreadTyp), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColSpecialSpread", Core_String.gFixSQLString(drproduct.ColSpecialSpread == null ? "" : drproduct.ColSpecialSpread), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@LoginID", strUser, DbType.String));
                        // The timestamp is built the same way as in the first branch and shared by
                        // every @CurrentDateTime in the text.
                        params_li.Add(objDBConn.GetINParameter("@CurrentDateTime", Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColDisable", Core_String.gFixSQLString(drproduct.ColDisable == null ? "" : drproduct.ColDisable), DbType.String));
                        // The start and end dates follow the same path as in the row-based branch,
                        // with no null guard.
                        params_li.Add(objDBConn.GetINParameter("@ColStartDate", Core_Date.PelroRioDateTime(Core_String.gFixSQLString(drproduct.ColStartDate)), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColEndDate", Core_Date.PelroRioDateTime(Core_String.gFixSQLString(drproduct.ColEndDate)), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColRuleMsg", Core_String.gFixSQLString(drproduct.ColRuleMsg == null ? "" : drproduct.ColRuleMsg), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColIDType", Core_String.gFixSQLString(drproduct.ColIDType == null ? "" : drproduct.ColIDType), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColDealerGroup", Core_String.gFixSQLString(drproduct.ColDealerGroup == null ? "" : drproduct.ColDealerGroup), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColRelPC", Core_String.gFixSQLString(drproduct.ColRelPC == null ? "" : drproduct.ColRelPC), DbType.String));
                        // Here commas are removed after gFixSQLString rather than before it. For
                        // example, "10,000" is bound as "10000". The same order applies to
                        // ColMaxSP, ColMaxDN and the colMin and colMax amounts below.
                        params_li.Add(objDBConn.GetINParameter("@ColMinSP", Core_String.gFixSQLString(drproduct.ColMinSP == null ? "" : drproduct.ColMinSP).Replace(",", ""), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColMaxSP", Core_String.gFixSQLString(drproduct.ColMaxSP == null ? "" : drproduct.ColMaxSP).Replace(",", ""), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColMaxDN", Core_String.gFixSQLString(drproduct.ColMaxDN == null ? "" : drproduct.ColMaxDN).Replace(",", ""), DbType.String));

                        // This single l_EntityId value serves both the Spread_Entity_Id column and
                        // the SequenceId subquery.
                        params_li.Add(objDBConn.GetINParameter("@l_EntityId", l_EntityId.ToString(), DbType.String));

                        params_li.Add(objDBConn.GetINParameter("@ColAccInvestYN", Core_String.gFixSQLString(drproduct.ColAccInvestYN == null ? "" : drproduct.ColAccInvestYN.ToString().Trim()), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColCustomerType", Core_String.gFixSQLString(drproduct.ColCustomerType == null ? "" : drproduct.ColCustomerType), DbType.String));
                        // The optional-column parameters are added without schema checks. They
                        // take effect only where their placeholders were written.
                        params_li.Add(objDBConn.GetINParameter("@colMinDN", Core_String.gFixSQLString(drproduct.colMinDN == null ? "" : drproduct.colMinDN).Replace(",", ""), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@colMinSA", Core_String.gFixSQLString(drproduct.colMinSA == null ? "" : drproduct.colMinSA).Replace(",", ""), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@colMaxSA", Core_String.gFixSQLString(drproduct.colMaxSA == null ? "" : drproduct.colMaxSA).Replace(",", ""), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@colBankStaffYN_EditedFormattedValue", Core_String.gFixSQLString(drproduct.colBankStaffYN_EditedFormattedValue == null ? "" : drproduct.colBankStaffYN_EditedFormattedValue), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@ColDirection_EditedFormattedValue", Core_String.gFixSQLString(drproduct.ColDirection_EditedFormattedValue == null ? "" : drproduct.ColDirection_EditedFormattedValue), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@Exchange_Name", Core_String.gFixSQLString(drproduct.Exchange_Name == null ? "" : drproduct.Exchange_Name), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@Fundclass", Core_String.gFixSQLString(drproduct.Fundclass == null ? "" : drproduct.Fundclass), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@Blocktype", Core_String.gFixSQLString(drproduct.Blocktype == null ? "" : drproduct.Blocktype), DbType.String));
                        // Pricethreshold has its commas removed before gFixSQLString, like the
                        // default spread.
                        params_li.Add(objDBConn.GetINParameter("@Pricethreshold", Core_String.gFixSQLString(drproduct.Pricethreshold == null ? "" : drproduct.Pricethreshold.Replace(",", "")), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@SpreadCcy", Core_String.gFixSQLString(drproduct.SpreadCcy == null ? "" : drproduct.SpreadCcy), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@PayOff", Core_String.gFixSQLString(drproduct.PayOff == null ? "" : drproduct.PayOff), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@Verification_status", Core_String.gFixSQLString(drproduct.Verification_status == null ? "" : drproduct.Verification_status), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@Active_YN", Core_String.gFixSQLString(drproduct.Active_YN == null ? "" : drproduct.Active_YN), DbType.String));
                        // Unlike the first branch, the list and Y/N parameters here are bound
                        // unconditionally from SpreadDetails.
                        params_li.Add(objDBConn.GetINParameter("@Isin_List", Core_String.gFixSQLString(drproduct.Isin_List == null ? "" : drproduct.Isin_List), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@Channel_List", Core_String.gFixSQLString(drproduct.Channel_List == null ? "" : drproduct.Channel_List), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@Location_List", Core_String.gFixSQLString(drproduct.Location_List == null ? "" : drproduct.Location_List), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@Cut_Off_Time_YN", Core_String.gFixSQLString(drproduct.Cut_Off_Time_YN == null ? "" : drproduct.Cut_Off_Time_YN), DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@Holiday_YN", Core_String.gFixSQLString(drproduct.Holiday_YN == null ? "" : drproduct.Holiday_YN), DbType.String));
                        // The audit values are bound as passed, the same as in the other branch.
                        params_li.Add(objDBConn.GetINParameter("@strIUDType", strIUDType, DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@strUser", strUser, DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@strOLDFlag", strOLDFlag, DbType.String));
                        params_li.Add(objDBConn.GetINParameter("@strIPAdd", strIPAdd, DbType.String));
                    }

                    // The statement runs once with the collected parameters. Its true or false
                    // result passes straight through as the method's result.
                    if (objDBConn.ExecuteSQL(sbQuery_MakerCheckerLog.ToString(), params_li.ToArray()))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Every failure becomes a plain Exception whose message is this prefix
                    // followed by the original message. The original exception is not attached as
                    // an inner exception.
                    throw new Exception("Error in function DB_AuditTrailSpecialSpread_Log_MakerChecker!.." + ex.Message.ToString());
                }
                finally
                {
                    // Only the local references are cleared here; the method does nothing else on
                    // the way out.
                    objDBConn = null;
                    sbQuery_MakerCheckerLog = null;
                }
            }

     }
}
