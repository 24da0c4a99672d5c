/*
 * Retires one deal and writes its replacement in a single unit of work. It audits the old deal,
 * sets its OptionActivationFlag to '1', stamps its DealsMisc, Processing_Status and Deals_Info
 * rows, and audits again. It then inserts the deal under O_lngOptionID into Deals, DealsMisc,
 * Deals_Info and Processing_Status with flag '0', and adds FX export, age and KYC rows as the
 * settings ask. Every statement runs on one accessor and is built in the shared SQL field. Any
 * failed step or exception rolls back a transaction this method opened and returns false.
 */
using PelroRio.Services.DealsFreeFormat.DataContract;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.DealsFreeFormat.DB_Provider
{
    public partial class DB_DealsFreeFormat
    {
        /// <summary>
        /// With no accessor passed in, the method opens one on DCDDBName and owns the transaction;
        /// otherwise every statement joins the caller's transaction and nothing is committed or
        /// rolled back here. Deals_OptionId is the deal being retired and O_lngOptionID the ID the
        /// new rows are written under. oParameterForDealDataContract supplies column-exists flags,
        /// oConfigsDataContract the switches, and oCIPInfoDataContract is changed by the KYC step.
        /// Deals_OptionTime, Deals_OptionActivationFlag and DealsMisc_Misc5 on the save contract
        /// are overwritten along the way, so the caller sees those values afterwards.
        /// </summary>
        public bool DB_Insert_DeActivate_Deal_From_Screen(SaveDealDataDataContract oSaveDealDataDataContract, ConfigsDataContract oConfigsDataContract, ParameterForDealDataContract oParameterForDealDataContract, CIPInfoDataContract oCIPInfoDataContract, IFINIQDBAccess oConn = null)
        {
            // Starts false and is set true by a successful FX parent-reference update, age-row
            // insert or KYC output step; each failure path sets it false again just before
            // returning, so its last value is what the method hands back.
            bool blnSuccess = false;
            // Records who owns the transaction: true means this method opened the accessor and
            // must begin, commit or roll back; false means the statements ride on the caller's
            // transaction and are left for the caller to finish.
            bool blnLocalConnection = false;
            // Declared outside the try so the catch block can roll back. If the factory call
            // throws, this stays null while blnLocalConnection is still false, so the catch never
            // calls RollBackTransaction on a null accessor.
            IFINIQDBAccess iFINIQDBAccess = null;
            try
            {
                // SQL is an instance field shared by the whole partial class, so it is replaced
                // with a fresh builder before each statement; appending to the old one would glue
                // this call's text onto whatever an earlier call or step left there.
                this.SQL = new StringBuilder();
                DataTable dataTable = new DataTable();
                IDbDataParameter[] seqIdParams = new IDbDataParameter[7];
                // Stays 0 unless AutogenOptionExportDetails is "Y". Later it is the Option_Link_No
                // written to Deals_Info and the key handed to the DealsFX insert, so a 0 here
                // reaches those rows as 0.
                long fxDealNo = 0L;
                // The accessor decides transaction ownership: a passed accessor is used as is, and
                // the flag stays false so the begin, commit and rollback calls below are all
                // skipped.
                if (oConn != null)
                {
                    iFINIQDBAccess = oConn;
                    blnLocalConnection = false;
                }
                else
                {
                    // Opens a new accessor on the DCD database; unqualified table names below
                    // (Deals, Processing_Status) resolve against the database this accessor points
                    // at.
                    iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnLocalConnection = true;
                }
                if (blnLocalConnection)
                {
                    // Only a locally opened accessor starts a transaction, so every write from
                    // here to the final commit can be undone together by the RollBackTransaction
                    // calls on each failure path.
                    iFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
                }
                this.SQL = new StringBuilder();
                // The FX deal number is drawn before any deal row is touched, on the same
                // accessor. Get_Next_FX_DealNo raises the FXO counter with a ROWLOCK update and
                // reads it back, so the number belongs to this transaction; it returns 0 when the
                // raise fails, and that 0 is carried on unchecked.
                if (oConfigsDataContract.AutogenOptionExportDetails == "Y")
                {
                    fxDealNo = this.Get_Next_FX_DealNo(iFINIQDBAccess);
                }
                // One sequence ID is computed once and passed to all three audit calls
                // (pre-update, post-update and insert), so the three audit rows for this
                // replacement share the same Seq_ID.
                long auditSequenceId = 0L;
                // Accepts "Y" or "YES" in any case. In this branch the next ID runs over the whole
                // Deals_Audit table; in the other branch it restarts per OptionID. For example,
                // with audit rows 1 to 7 across all deals and rows 1 to 3 for this deal, the
                // running mode yields 8 and the per-deal mode yields 4.
                if (oConfigsDataContract.DealsAuditTrailRunningSequenceID.ToUpper() == "Y" || oConfigsDataContract.DealsAuditTrailRunningSequenceID.ToUpper() == "YES")
                {
                    this.SQL = new StringBuilder();
                    this.SQL.Append("SELECT Seq_ID = CASE ");
                    // MAX over no matching rows is NULL, so the CASE turns that into '1';
                    // otherwise it is the highest existing sequence plus one. The read uses
                    // NOLOCK, so it does not wait on rows other sessions are writing.
                    this.SQL.Append(" WHEN MAX(DA.DA_Sequence_ID) IS NULL THEN '1' ELSE MAX(DA.DA_Sequence_ID) + 1 END ");
                    this.SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals_Audit DA WITH (NOLOCK)");
                }
                else
                {
                    this.SQL = new StringBuilder();
                    this.SQL.Append("SELECT Seq_ID = CASE ");
                    this.SQL.Append(" WHEN MAX(DA.DA_Sequence_ID) IS NULL THEN '1' ELSE MAX(DA.DA_Sequence_ID) + 1 END ");
                    this.SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals_Audit DA WITH (NOLOCK)");
                    // Narrows the MAX to the audit rows of the deal being retired
                    // (Deals_OptionId), so each deal's audit history numbers from 1 on its own.
                    this.SQL.Append(" WHERE OptionID =@OptionID");
                }
                // The parameter is bound in both branches, though only the per-deal query names
                // @OptionID; the OptionId is passed as a string parameter rather than concatenated
                // into the text.
                seqIdParams[0] = iFINIQDBAccess.GetINParameter("@OptionID", oSaveDealDataDataContract.Deals_OptionId.ToString(), DbType.String);
                DataTable seqIdTable = new DataTable();
                seqIdTable = iFINIQDBAccess.GetDataTable(this.SQL.ToString(), seqIdParams);
                // An aggregate query with no GROUP BY returns one row even when Deals_Audit is
                // empty, so this check normally passes and Seq_ID comes from the CASE above; if it
                // did not, the sequence ID would stay 0.
                if (seqIdTable.Rows.Count > 0)
                {
                    // Seq_ID may come back as the text '1' from the CASE or as MAX+1 from the
                    // column; Convert.ToInt32 accepts either form.
                    auditSequenceId = Convert.ToInt32(seqIdTable.Rows[0]["Seq_ID"]);
                }
                // The pre-update audit runs before any UPDATE so it records the old deal as it
                // stands. The audit type is passed as the literal text
                // "AuditType.Audit_PreUpdate", and the new O_lngOptionID goes with it so the audit
                // rows can be tied to the replacement.
                if (this.DB_Insert_DeActivate_Deal_From_Screen_AuditTrail(oSaveDealDataDataContract, oConfigsDataContract, "AuditType.Audit_PreUpdate", auditSequenceId, oSaveDealDataDataContract.O_lngOptionID, iFINIQDBAccess))
                {
                    this.SQL = new StringBuilder();
                    // Flag '1' is written on the old deal; the replacement row inserted later gets
                    // '0'. The OptionId is concatenated unquoted, so it must be numeric text for
                    // the statement to parse.
                    this.SQL.Append("UPDATE Deals WITH(ROWLOCK) SET OptionActivationFlag = '1'");
                    this.SQL.Append(" WHERE OptionID = " + oSaveDealDataDataContract.Deals_OptionId);
                    if (iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                    {
                        this.SQL = new StringBuilder();
                        // Links the old deal forward: Child_Deal_Num gets the new O_lngOptionID,
                        // Misc5 is set to 'Amendment' and Misc2 records the acting user. UserID is
                        // placed inside quotes as is.
                        this.SQL.Append("UPDATE DealsMisc WITH(ROWLOCK) SET Child_Deal_Num ='").Append(oSaveDealDataDataContract.O_lngOptionID).Append("'");
                        this.SQL.Append(" , Misc5 = 'Amendment', Misc2 = '").Append(oConfigsDataContract.UserID).Append("'");
                        // Remarks on the old DealsMisc row are overwritten only when break-fund
                        // fee capture is on; the text passes through gFixSQLString before being
                        // quoted, as the free-text fields in the inserts below do.
                        if (oConfigsDataContract.DCDAMD_CaptureBreakFundFee)
                        {
                            this.SQL.Append(" , Remarks = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oSaveDealDataDataContract.DealsMisc_Remarks) + "'");
                        }
                        this.SQL.Append(" WHERE OptionID = " + oSaveDealDataDataContract.Deals_OptionId);
                        if (iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                        {
                            this.SQL = new StringBuilder();
                            // All three stamps (status updated, amended, deleted) use the same
                            // GetDate() call pattern, so they land on the same server time.
                            // Casting to smalldatetime rounds to the minute, so two runs within
                            // one minute can carry equal stamps.
                            this.SQL.Append("UPDATE Processing_Status WITH(ROWLOCK) SET StatusUpdated_At = CONVERT(smalldatetime, GetDate())");
                            this.SQL.Append(" , StatusUpdated_By = '").Append(oConfigsDataContract.UserID).Append("'");
                            this.SQL.Append(" , Amended_At = CONVERT(smalldatetime, GetDate())");
                            this.SQL.Append(" , Amended_By = '").Append(oConfigsDataContract.UserID).Append("'");
                            this.SQL.Append(" , Deleted_At = CONVERT(smalldatetime, GetDate())");
                            this.SQL.Append(" , Deleted_By = '").Append(oConfigsDataContract.UserID).Append("'");
                            // Processing_Status is keyed by Deal_Num rather than OptionID; the old
                            // deal's OptionId goes in unquoted.
                            this.SQL.Append(" WHERE Deal_Num = " + oSaveDealDataDataContract.Deals_OptionId);
                            if (iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                            {
                                this.SQL = new StringBuilder();
                                // Misc10 is rewritten from DealsInfo_Misc10_OldReasonPIDLogin; the
                                // same value is inserted into the new Deals_Info row further down,
                                // so both rows carry it.
                                this.SQL.Append("UPDATE Deals_Info WITH(ROWLOCK) SET Misc10 ='" + oSaveDealDataDataContract.DealsInfo_Misc10_OldReasonPIDLogin.ToString() + "'");
                                if (oConfigsDataContract.DCDAMD_CaptureBreakFundFee)
                                {
                                    // The unwinding cost percent is written with 15 decimals and
                                    // the culture's group separator, e.g. 1.25 becomes
                                    // "1.250000000000000". Convert.ToInt32(15) is simply 15.
                                    this.SQL.Append(" , Unwinding_Cost = '").Append(oSaveDealDataDataContract.DealsInfo_Unwinding_Cost_Percent.ToString("N" + Convert.ToInt32(15))).Append("'");
                                    this.SQL.Append(" , Unwinding_PL_Amount = '").Append(oSaveDealDataDataContract.DealsInfo_Unwinding_PL_Amount).Append("'");
                                    this.SQL.Append(" , Unwinding_PL_Currency = '").Append(oSaveDealDataDataContract.DealsInfo_Unwinding_PL_Currency).Append("'");
                                    this.SQL.Append(" , DI_Penalty_Applicable = '").Append(oSaveDealDataDataContract.DealsInfo_DI_Penalty_Applicable).Append("'");
                                }
                                // Both the setting and the live schema must agree before the
                                // column is named, so the same statement runs on databases that
                                // lack DI_CP_Penalty_Fee; ColumnExists is asked of DCDDBName's
                                // Deals_Info each time it is called.
                                if (oConfigsDataContract.DCDAMD_CaptureCounterPartyPenaltyFee && iFINIQDBAccess.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Deals_Info", "DI_CP_Penalty_Fee"))
                                {
                                    this.SQL.Append(" , DI_CP_Penalty_Fee = '").Append(oSaveDealDataDataContract.DealsInfo_DI_CP_Penalty_Fee_For_Old_Deal).Append("'");
                                }
                                // The buy-back price and its financial position impact are set
                                // together, under one setting and one column check on
                                // DI_Buy_Back_Price only; DI_Financial_Position_Impact is assumed
                                // to exist whenever that column does.
                                if (oConfigsDataContract.DCDAMD_CaptureBuyBackPrice && iFINIQDBAccess.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Deals_Info", "DI_Buy_Back_Price"))
                                {
                                    this.SQL.Append(" , DI_Buy_Back_Price = '").Append(oSaveDealDataDataContract.DealsInfo_DI_Buy_Back_Price_For_Old_Deal).Append("'");
                                    this.SQL.Append(" , DI_Financial_Position_Impact = '").Append(oSaveDealDataDataContract.DealsInfo_DI_Financial_Position_Impact_For_Old_Deal).Append("'");
                                }
                                // The desk cancellation fee group writes six columns with no
                                // schema check, so these columns must exist whenever
                                // DCDAMD_CaptureCancellationFeeByDesk is on. The admin-fee split
                                // percentage comes from configuration, not from the deal.
                                if (oConfigsDataContract.DCDAMD_CaptureCancellationFeeByDesk)
                                {
                                    this.SQL.Append(" , DI_UW_Opt_Penalty = '").Append(oSaveDealDataDataContract.DealsInfo_DI_UW_Opt_Penalty).Append("'");
                                    this.SQL.Append(" , DI_UW_Depo_Penalty = '").Append(oSaveDealDataDataContract.DealsInfo_DI_UW_Depo_Penalty).Append("'");
                                    this.SQL.Append(" , DI_Admin_Fee_1 = '").Append(oSaveDealDataDataContract.DealsInfo_DI_Admin_Fee_1).Append("'");
                                    this.SQL.Append(" , DI_Admin_Fee_2 = '").Append(oSaveDealDataDataContract.DealsInfo_DI_Admin_Fee_2).Append("'");
                                    this.SQL.Append(" , DI_UW_Customer_Penalty = '").Append(oSaveDealDataDataContract.DealsInfo_DI_UW_Customer_Penalty).Append("'");
                                    this.SQL.Append(" , DI_Unwinding_AF_Sharing_Pct = '").Append(oConfigsDataContract.DCDDEN_UnwindingAdminFeeSplitPercentage).Append("'");
                                }
                                // This column depends only on the schema, not on any setting:
                                // where DI_Unwinding_Cost_Amount exists, the old deal's row always
                                // receives the unwinding cost amount.
                                if (iFINIQDBAccess.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Deals_Info", "DI_Unwinding_Cost_Amount"))
                                {
                                    this.SQL.Append(" , DI_Unwinding_Cost_Amount = '").Append(oSaveDealDataDataContract.DealsInfo_Unwinding_Cost_Amount).Append("'");
                                }
                                // Both local-deletion columns must exist and time zones be
                                // enabled; checking only one would let the UPDATE name a missing
                                // column. The values are the configured business date and the
                                // offset server date, not the database clock.
                                if (oConfigsDataContract.EnableTimeZone && iFINIQDBAccess.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Deals_Info", "DI_Local_Business_Date_On_Deletion") && iFINIQDBAccess.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "Deals_Info", "DI_Local_Business_DateTime_On_Deletion"))
                                {
                                    this.SQL.Append(" , DI_Local_Business_Date_On_Deletion = '").Append(oConfigsDataContract.Global_Business_Date).Append("'");
                                    this.SQL.Append(" , DI_Local_Business_DateTime_On_Deletion = '").Append(oConfigsDataContract.Global_Server_Date_PostOffSet).Append("'");
                                }
                                // Every optional SET clause above is appended before this WHERE,
                                // so any new column for the old deal's Deals_Info row has to be
                                // added above this line.
                                this.SQL.Append(" WHERE OptionID = '").Append(oSaveDealDataDataContract.Deals_OptionId).Append("'");
                                // Unlike the earlier steps, which fall through to the failure
                                // blocks at the end of the method, a failed Deals_Info update
                                // returns right here, after rolling back a locally owned
                                // transaction.
                                if (!iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                                {
                                    blnSuccess = false;
                                    if (blnLocalConnection)
                                    {
                                        iFINIQDBAccess.RollBackTransaction(true);
                                    }
                                    return blnSuccess;
                                }
                                // The post-update audit runs once all four UPDATEs have succeeded,
                                // using the same sequence ID as the pre-update audit, so the pair
                                // brackets the changes to the old deal.
                                if (this.DB_Insert_DeActivate_Deal_From_Screen_AuditTrail(oSaveDealDataDataContract, oConfigsDataContract, "AuditType.Audit_PostUpdate", auditSequenceId, oSaveDealDataDataContract.O_lngOptionID, iFINIQDBAccess))
                                {
                                    // The contract's flag is set to "0" before the insert; the
                                    // INSERT itself writes a literal '0' further down, and this
                                    // assignment leaves the caller's contract matching the stored
                                    // value.
                                    oSaveDealDataDataContract.Deals_OptionActivationFlag = "0";
                                    string entityCode = "";
                                    string referenceNumber = "";
                                    // The entity code is looked up only when multi-entity is "Y";
                                    // otherwise it stays empty. lngEntityId is concatenated into
                                    // the query, and when no Entity_Master row matches, entityCode
                                    // also stays empty.
                                    if (oConfigsDataContract.IsMultiEntityEnabled == "Y")
                                    {
                                        this.SQL = new StringBuilder();
                                        this.SQL.AppendLine("SELECT Entity_Code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master WITH(NOLOCK) WHERE Entity_ID = " + oConfigsDataContract.lngEntityId);
                                        DataTable entityCodeTable = new DataTable();
                                        entityCodeTable = iFINIQDBAccess.GetDataTable(this.SQL.ToString());
                                        if (entityCodeTable.Rows.Count > 0)
                                        {
                                            entityCode = entityCodeTable.Rows[0]["Entity_Code"].ToString();
                                        }
                                    }
                                    // Deal references by entity are on for "Y" or "YES", after
                                    // trimming and upper-casing. Otherwise the reference falls
                                    // back to the "DC" plus year form below.
                                    if (oConfigsDataContract.DealReferenceByEntity.Trim().ToUpper() == "Y" || oConfigsDataContract.DealReferenceByEntity.Trim().ToUpper() == "YES")
                                    {
                                        // The entity code must have exactly the configured length.
                                        // For example, code "SG", length 2 and new ID 1234 give
                                        // "SG00001234", because "#00000000" pads to eight digits.
                                        // With multi-entity off the code is empty, so this passes
                                        // only when the configured length is 0.
                                        if (entityCode.Trim().Length == oConfigsDataContract.Entity_Code_Character_Length)
                                        {
                                            referenceNumber = entityCode + oSaveDealDataDataContract.O_lngOptionID.ToString("#00000000");
                                        }
                                        else
                                        {
                                            // The message is written into the first row of this
                                            // instance's dtReturnDataAMD, so that table must
                                            // already hold a row with a strMessage column; the
                                            // transaction is then rolled back and false returned.
                                            this.dtReturnDataAMD.Rows[0]["strMessage"] = "Entity code must be " + oConfigsDataContract.Entity_Code_Character_Length.ToString() + " character in length, please contact System Administrator";
                                            blnSuccess = false;
                                            if (blnLocalConnection)
                                            {
                                                iFINIQDBAccess.RollBackTransaction(true);
                                            }
                                            return blnSuccess;
                                        }
                                    }
                                    else
                                    {
                                        // Takes the two digits after the century from the server
                                        // date's year and pads the new ID to six digits. For
                                        // example, ID 1234 gives "DC", then those two year digits,
                                        // then "001234". An ID with seven or more digits keeps all
                                        // its digits, because "#000000" only sets a minimum.
                                        referenceNumber = "DC" + Convert.ToDateTime(oConfigsDataContract.Global_Server_Date).Year.ToString().Substring(2) + oSaveDealDataDataContract.O_lngOptionID.ToString("#000000");
                                    }
                                    this.SQL = new StringBuilder();
                                    // The Deals column list and the VALUES list are built in two
                                    // passes. Each optional column below has a value appended
                                    // under the very same condition and at the same position
                                    // later; adding, removing or reordering a column means
                                    // changing both passes in step, or the INSERT fails or shifts
                                    // values into the wrong columns.
                                    this.SQL.AppendLine("INSERT INTO Deals (");
                                    this.SQL.AppendLine("OptionID");
                                    this.SQL.AppendLine(",OptionDate");
                                    this.SQL.AppendLine(",OptionTime");
                                    this.SQL.AppendLine(",CustomerId");
                                    this.SQL.AppendLine(",Customer");
                                    this.SQL.AppendLine(",CurrencyPairId");
                                    this.SQL.AppendLine(",CurrencyPairMnemonic");
                                    this.SQL.AppendLine(",DepositCurrency");
                                    this.SQL.AppendLine(",AlternateCurrency");
                                    this.SQL.AppendLine(",OptionNotional");
                                    this.SQL.AppendLine(",OptionSpotRate");
                                    this.SQL.AppendLine(",OptionStrikeRate");
                                    this.SQL.AppendLine(",ValueDays");
                                    this.SQL.AppendLine(",OptionValueDate");
                                    this.SQL.AppendLine(",MaturityDays");
                                    this.SQL.AppendLine(",OptionMaturity");
                                    this.SQL.AppendLine(",DealerId");
                                    this.SQL.AppendLine(",DealerName");
                                    this.SQL.AppendLine(",BookId");
                                    this.SQL.AppendLine(",BookName");
                                    this.SQL.AppendLine(",MktPremium");
                                    this.SQL.AppendLine(",PremSpread");
                                    this.SQL.AppendLine(",MktYield");
                                    this.SQL.AppendLine(",MMSpread");
                                    this.SQL.AppendLine(",TotalPremium");
                                    this.SQL.AppendLine(",AnnualPremium");
                                    this.SQL.AppendLine(",RoundingFactor");
                                    this.SQL.AppendLine(",TotalYield");
                                    this.SQL.AppendLine(",OptionEnhancedYield");
                                    this.SQL.AppendLine(",OptionEmailCounter");
                                    this.SQL.AppendLine(",OptionLowerBarrier");
                                    this.SQL.AppendLine(",OptionUpperBarrier");
                                    this.SQL.AppendLine(",OptionBarrierCrossDate");
                                    this.SQL.AppendLine(",PI_Type1");
                                    this.SQL.AppendLine(",PI_Account1");
                                    this.SQL.AppendLine(",PI_Type2");
                                    this.SQL.AppendLine(",PI_Account2");
                                    this.SQL.AppendLine(",PI_Type3");
                                    this.SQL.AppendLine(",PI_Account3");
                                    this.SQL.AppendLine(",PI_Type4");
                                    this.SQL.AppendLine(",PI_Account4");
                                    this.SQL.AppendLine(",OptionActivationFlag");
                                    // The p_blnIsExist and p_blnIs flags in
                                    // oParameterForDealDataContract say whether a column exists in
                                    // this database; they are read as given, with no schema query
                                    // here.
                                    if (oParameterForDealDataContract.p_blnIsRMIdExists)
                                    {
                                        this.SQL.AppendLine(",RM_ID");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsValueDaysType)
                                    {
                                        this.SQL.AppendLine(",Value_Days_Type");
                                    }
                                    // Exact, case-sensitive "Y" compare, unlike the "Y"/"YES"
                                    // checks above; "y" or "Yes" leaves Loan_To_Value out of both
                                    // lists.
                                    if (oConfigsDataContract.CaptureLTVAtDealLevel == "Y")
                                    {
                                        this.SQL.AppendLine(",Loan_To_Value");
                                    }
                                    // Four time-zone columns are added together. Their values
                                    // further down are two database-clock expressions for the hub
                                    // fields and two configured dates for the local fields.
                                    if (oConfigsDataContract.EnableTimeZone)
                                    {
                                        this.SQL.AppendLine(",Hub_Business_Date");
                                        this.SQL.AppendLine(",Hub_Deal_Creation_Time");
                                        this.SQL.AppendLine(",Local_Business_Date");
                                        this.SQL.AppendLine(",Local_Deal_Creation_Time");
                                    }
                                    // The metal flags and sub-product code are each gated twice,
                                    // by the metals setting and by their own column flag, and the
                                    // value pass repeats the same nesting.
                                    if (oConfigsDataContract.AllowSpecialProcessingForMetalsInDCD == "Y")
                                    {
                                        if (oParameterForDealDataContract.p_blnIsExistDepoCcyMetalYN)
                                        {
                                            this.SQL.AppendLine(",DepoCcyMetalYN");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistAltCcyMetalYN)
                                        {
                                            this.SQL.AppendLine(",AltCcyMetalYN");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistSubProductCode)
                                        {
                                            this.SQL.AppendLine(",SubProductCode");
                                        }
                                    }
                                    if (oConfigsDataContract.CaptureDealingRMsBookNameIDAtDealLevel == "Y")
                                    {
                                        this.SQL.AppendLine(",DRM_BookId");
                                        this.SQL.AppendLine(",DRM_BookName");
                                    }
                                    if (oConfigsDataContract.CaptureCustomersBookNameIDAtDealLevel == "Y")
                                    {
                                        this.SQL.AppendLine(",Customer_BookId");
                                        this.SQL.AppendLine(",Customer_BookName");
                                    }
                                    // SoftTenor_WithMonthDays needs both the day-count method
                                    // "30_DAYS_PER_MONTH", matched exactly, and the column flag;
                                    // any other day-count method omits it.
                                    if (oConfigsDataContract.Default_Day_Count_Method == "30_DAYS_PER_MONTH" && oParameterForDealDataContract.p_blnIsExistSoftTenor_WithMonthDays)
                                    {
                                        this.SQL.AppendLine(",SoftTenor_WithMonthDays");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDealsDCDeltaAmt)
                                    {
                                        this.SQL.AppendLine(",DC_Delta_Amount");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDealsACDeltaAmt)
                                    {
                                        this.SQL.AppendLine(",AC_Delta_Amount");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustYield_BeforeTax)
                                    {
                                        this.SQL.AppendLine(",CustYield_BeforeTax");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustPremiumPct_BeforeTax)
                                    {
                                        this.SQL.AppendLine(",CustPremiumPct_BeforeTax");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustAnnPremium_BeforeTax)
                                    {
                                        this.SQL.AppendLine(",CustAnnPremium_BeforeTax");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustPremiumPct)
                                    {
                                        this.SQL.AppendLine(",CustPremiumPct");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustAnnPremium)
                                    {
                                        this.SQL.AppendLine(",CustAnnPremium");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_MktYield_AfterTax)
                                    {
                                        this.SQL.AppendLine(",MktYield_AfterTax");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_NetFDRate_BeforeTax)
                                    {
                                        this.SQL.AppendLine(",NetFDRate_BeforeTax");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_NetFDRate_AfterTax)
                                    {
                                        this.SQL.AppendLine(",NetFDRate_AfterTax");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustYield_AfterTax)
                                    {
                                        this.SQL.AppendLine(",CustYield_AfterTax");
                                    }
                                    // Principal protection adds five columns as a block with no
                                    // per-column schema check, and the value pass writes five
                                    // values in the same order.
                                    if (oConfigsDataContract.EnablePrincipalProtection == "Y")
                                    {
                                        this.SQL.AppendLine(",PrincipalProtected_YN");
                                        this.SQL.AppendLine(",Actual_RM_Margin_Pct");
                                        this.SQL.AppendLine(",Principal_Protection_Pct");
                                        this.SQL.AppendLine(",Principal_Protection_Cost");
                                        this.SQL.AppendLine(",Principal_Protection_Cost_Amt");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Trade_Date)
                                    {
                                        this.SQL.AppendLine(",DT_Trade_Date");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Value_Date)
                                    {
                                        this.SQL.AppendLine(",DT_Value_Date");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Maturity_Date)
                                    {
                                        this.SQL.AppendLine(",DT_Maturity_Date");
                                    }
                                    // These twelve columns are written on every call, so they must
                                    // exist in Deals. The text is added with Append rather than
                                    // AppendLine, and the leading space keeps it apart from the
                                    // previous line.
                                    this.SQL.Append(" ,Vega_Value_Amt,Gamma_Value_Amt,Theta_Value_Amt,Rho_Value_Amt,PI_Type5,PI_Account5,Vega_Value,Gamma_Value,Theta_Value,Rho_Value,StaticField1,NewToDCI");
                                    // The far-strike bank buy and sell option premiums are
                                    // captured only when net premium for principal protection is
                                    // calculated; both columns are added or left out together.
                                    if (oConfigsDataContract.DCDDEN_CalculatePrincipalProtectedNetPremium)
                                    {
                                        this.SQL.Append(" ,MktPrem_FS_BankBuy_Option");
                                        this.SQL.Append(" ,MktPrem_FS_BankSell_Option");
                                    }
                                    // The nine exotic columns depend only on product type "DCX",
                                    // matched exactly and case-sensitively, with no configuration
                                    // switch.
                                    if (oSaveDealDataDataContract.Deals_Info_Product_Type == "DCX")
                                    {
                                        this.SQL.Append(" ,Exotic_DigitalRiskYN");
                                        this.SQL.Append(" ,Exotic_Original_DigitalRiskYN");
                                        this.SQL.Append(" ,Exotic_Spreading_Method");
                                        this.SQL.Append(" ,Exotic_PremSpread_In_Vol");
                                        this.SQL.Append(" ,Exotic_Spread_Multipler");
                                        this.SQL.Append(" ,Exotic_Fixed_PremSpread");
                                        this.SQL.Append(" ,Exotic_Stealth_Factor");
                                        this.SQL.Append(" ,Exotic_Stealth_Charge");
                                        this.SQL.Append(" ,Exotic_Fixed_Stealth_Charge");
                                    }
                                    // TCD's second-pair columns need both the multi-product switch
                                    // and product type "TCD"; a TCD deal with the switch off is
                                    // saved without them.
                                    if (oConfigsDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TCD")
                                    {
                                        this.SQL.Append(" ,Pair2_CurrencyPair");
                                        this.SQL.Append(" ,Pair2_CallPut");
                                        this.SQL.Append(" ,Pair2_GoodOrderYN");
                                        this.SQL.Append(" ,Product_SubType");
                                        this.SQL.Append(" ,Pair2_Spot");
                                        this.SQL.Append(" ,Pair2_Strike");
                                        this.SQL.Append(" ,Pair12_Corelation");
                                        this.SQL.Append(" ,Pair2_GoodOrderLabel");
                                        this.SQL.Append(" ,Pair2_Volatility");
                                        this.SQL.Append(" ,Pair2_Ccy2_IR");
                                        this.SQL.Append(" ,Pair12_CrossVolatility");
                                        this.SQL.Append(" ,D_Alternate_Ccy2");
                                        this.SQL.Append(" ,Pair2_ForwardRate");
                                    }
                                    // TWX barrier columns follow the same double gate as TCD:
                                    // multi-product on and product type exactly "TWX".
                                    if (oConfigsDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TWX")
                                    {
                                        this.SQL.Append(" ,OptionUpperBarrierType");
                                        this.SQL.Append(" ,OptionUpperBarrier_2");
                                        this.SQL.Append(" ,OptionLowerBarrierType");
                                        this.SQL.Append(" ,OptionLowerBarrier_2");
                                        this.SQL.Append(" ,OptionUpperBarrier_3");
                                        this.SQL.Append(" ,OptionLowerBarrier_3");
                                        this.SQL.Append(" ,OptionUpperBarrier_4");
                                        this.SQL.Append(" ,OptionLowerBarrier_4");
                                    }
                                    this.SQL.Append(" ) VALUES (");
                                    // The new OptionID is written as a bare number, first in
                                    // VALUES to match the first column.
                                    this.SQL.Append(oSaveDealDataDataContract.O_lngOptionID);
                                    // OptionDate is built in SQL from Deals_OptionDate: the first
                                    // seven characters of its CHAR(12) conversion, then ", " and
                                    // the year SQL Server reads from the same text.
                                    // Deals_OptionDate is therefore parsed twice by the server and
                                    // must be a string it can read as a date.
                                    this.SQL.Append(" ,SUBSTRING(CONVERT(CHAR(12),'").Append(oSaveDealDataDataContract.Deals_OptionDate).Append("'").Append(" ,106),1,7) + ', ' + CAST(YEAR('").Append(oSaveDealDataDataContract.Deals_OptionDate).Append("'").Append(") AS VARCHAR) ");
                                    DataTable serverTimeTable = new DataTable();
                                    // The option time is read from the database clock in hh:mi:ss
                                    // form (style 8), not from the application server, and
                                    // overwrites Deals_OptionTime on the caller's contract when a
                                    // row comes back; otherwise the contract's existing time is
                                    // used.
                                    serverTimeTable = iFINIQDBAccess.GetDataTable("SELECT CONVERT(Char(8), GetDate(), 8) AS ServerTime");
                                    if (serverTimeTable.Rows.Count > 0)
                                    {
                                        oSaveDealDataDataContract.Deals_OptionTime = serverTimeTable.Rows[0]["ServerTime"].ToString();
                                    }
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionTime).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustomerId).Append("'");
                                    // Free-text names (customer, dealer, book) pass through
                                    // gFixSQLString before being quoted; codes, IDs and numbers
                                    // are placed inside quotes unchanged, and the database
                                    // converts them to the column types.
                                    this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oSaveDealDataDataContract.Deals_Customer)).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CurrencyPairId).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CurrencyPairMnemonic).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DepositCurrency).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_AlternateCurrency).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionNotional).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionSpotRate).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionStrikeRate).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_ValueDays).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionValueDate).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MaturityDays).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionMaturity).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DealerId).Append("'");
                                    this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oSaveDealDataDataContract.Deals_DealerName)).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_BookId).Append("'");
                                    this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oSaveDealDataDataContract.Deals_BookName)).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MktPremium).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PremSpread).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MktYield).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MMSpread).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_TotalPremium).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_AnnualPremium).Append("'");
                                    // The rounding factor is written with ten decimals and the
                                    // culture's group separator, e.g. 0.0001 becomes
                                    // "0.0001000000".
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_RoundingFactor.ToString("N10")).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_TotalYield).Append("'");
                                    int yieldRoundingDecimals;
                                    // The yield is rounded only when CustomerYieldRoundingDecimals
                                    // is non-blank and parses as an int. For example, setting 2
                                    // turns yield "5.4567" into "5.46"; a setting like "two" or ""
                                    // writes the yield text unchanged.
                                    bool isYieldRoundingNumeric = int.TryParse(oConfigsDataContract.CustomerYieldRoundingDecimals.ToString(), out yieldRoundingDecimals);
                                    if (!string.IsNullOrEmpty(oConfigsDataContract.CustomerYieldRoundingDecimals.ToString().Trim()) && isYieldRoundingNumeric)
                                    {
                                        this.SQL.Append(" ,'").Append(Convert.ToDouble(oSaveDealDataDataContract.Deals_OptionEnhancedYield).ToString("N" + oConfigsDataContract.CustomerYieldRoundingDecimals.ToString())).Append("'");
                                    }
                                    else
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionEnhancedYield).Append("'");
                                    }
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionEmailCounter).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrier).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrier).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionBarrierCrossDate).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Type1).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Account1).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Type2).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Account2).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Type3).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Account3).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Type4).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Account4).Append("'");
                                    // The literal '0' fills OptionActivationFlag for the new row,
                                    // independent of the contract field set to "0" earlier.
                                    this.SQL.Append(" ,'0'");
                                    if (oParameterForDealDataContract.p_blnIsRMIdExists)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.RM_ID).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsValueDaysType)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Value_Days_Type).Append("'");
                                    }
                                    if (oConfigsDataContract.CaptureLTVAtDealLevel == "Y")
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Loan_To_Value).Append("'");
                                    }
                                    if (oConfigsDataContract.EnableTimeZone)
                                    {
                                        // The hub business date is formatted by the server as
                                        // style 106 with spaces replaced by dashes, giving a
                                        // dd-Mon-yyyy text; the hub creation time is the same
                                        // GetDate() kept as a DATETIME.
                                        this.SQL.Append(" ,REPLACE(CONVERT(NVARCHAR(11),getDate(),106),' ','-')");
                                        this.SQL.Append(" ,CONVERT(DATETIME,getDate())");
                                        // The two local time-zone values are the configured
                                        // business date and offset server date passed through
                                        // Core_Date.PelroRioDate, so they follow configuration
                                        // rather than the database clock.
                                        this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(oConfigsDataContract.Global_Business_Date)).Append("'");
                                        this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(oConfigsDataContract.Global_Server_Date_PostOffSet)).Append("'");
                                    }
                                    if (oConfigsDataContract.AllowSpecialProcessingForMetalsInDCD == "Y")
                                    {
                                        if (oParameterForDealDataContract.p_blnIsExistDepoCcyMetalYN)
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DepoCcyMetalYN).Append("'");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistAltCcyMetalYN)
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_AltCcyMetalYN).Append("'");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistSubProductCode)
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_SubProductCode).Append("'");
                                        }
                                    }
                                    if (oConfigsDataContract.CaptureDealingRMsBookNameIDAtDealLevel == "Y")
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DRM_BookId).Append("'");
                                        // Book names pass through gFixSQLString like the other
                                        // free-text names; the matching book IDs are quoted
                                        // unchanged.
                                        this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oSaveDealDataDataContract.Deals_DRM_BookName)).Append("'");
                                    }
                                    if (oConfigsDataContract.CaptureCustomersBookNameIDAtDealLevel == "Y")
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Customer_BookId).Append("'");
                                        this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oSaveDealDataDataContract.Deals_Customer_BookName)).Append("'");
                                    }
                                    if (oConfigsDataContract.Default_Day_Count_Method == "30_DAYS_PER_MONTH" && oParameterForDealDataContract.p_blnIsExistSoftTenor_WithMonthDays)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_SoftTenor_WithMonthDays).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDealsDCDeltaAmt)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DC_Delta_Amount).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDealsACDeltaAmt)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_AC_Delta_Amount).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustYield_BeforeTax)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustYield_BeforeTax).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustPremiumPct_BeforeTax)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustPremiumPct_BeforeTax).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustAnnPremium_BeforeTax)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustAnnPremium_BeforeTax).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustPremiumPct)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustPremiumPct).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustAnnPremium)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustAnnPremium).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_MktYield_AfterTax)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MktYield_AfterTax).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_NetFDRate_BeforeTax)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_NetFDRate_BeforeTax).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_NetFDRate_AfterTax)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_NetFDRate_AfterTax).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustYield_AfterTax)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustYield_AfterTax).Append("'");
                                    }
                                    if (oConfigsDataContract.EnablePrincipalProtection == "Y")
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PrincipalProtected_YN).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Actual_RM_Margin_Pct).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Principal_Protection_Pct).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Principal_Protection_Cost).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Principal_Protection_Cost_Amt).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Trade_Date)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DT_Trade_Date).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Value_Date)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DT_Value_Date).Append("'");
                                    }
                                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Maturity_Date)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DT_Maturity_Date).Append("'");
                                    }
                                    // The twelve always-present values, in the same order as the
                                    // fixed column list: the four amount greeks, PI type and
                                    // account 5, the four plain greeks, StaticField1 and NewToDCI.
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Vega_Value_Amt).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Gamma_Value_Amt).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Theta_Value_Amt).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Rho_Value_Amt).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Type5).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Account5).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Vega_Value).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Gamma_Value).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Theta_Value).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Rho_Value).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Static_Field1).Append("'");
                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_NewToDCI).Append("'");
                                    if (oConfigsDataContract.DCDDEN_CalculatePrincipalProtectedNetPremium)
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MktPrem_FS_BankBuy_Option).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MktPrem_FS_BankSell_Option).Append("'");
                                    }
                                    if (oSaveDealDataDataContract.Deals_Info_Product_Type == "DCX")
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_DigitalRiskYN).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Original_DigitalRiskYN).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Spreading_Method).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_PremSpread_In_Vol).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Spread_Multipler).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Fixed_PremSpread).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Stealth_Factor).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Stealth_Charge).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Fixed_Stealth_Charge).Append("'");
                                    }
                                    if (oConfigsDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TCD")
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_CurrencyPair).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_CallPut).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_GoodOrderYN).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Product_SubType).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_Spot).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_Strike).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair12_Corelation).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_GoodOrderLabel).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_Volatility).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_Ccy2_IR).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair12_CrossVolatility).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_D_Alternate_Ccy2).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Pair2_ForwardRate).Append("'");
                                    }
                                    if (oConfigsDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TWX")
                                    {
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrierType).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrier_2).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrierType).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrier_2).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrier_3).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrier_3).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrier_4).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrier_4).Append("'");
                                    }
                                    // Closing the VALUES list; at this point the value count must
                                    // equal the column count built above, or the INSERT fails and
                                    // the Deals-insert failure path rolls back.
                                    this.SQL.Append(" )");
                                    if (iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                                    {
                                        this.SQL = new StringBuilder();
                                        // DealsMisc is qualified with DCDDBName, whereas the Deals
                                        // insert above used the accessor's own database; both
                                        // resolve to the same place when the accessor is the local
                                        // one opened on DCDDBName.
                                        this.SQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc ( ");
                                        this.SQL.Append(" OptionID ,OptionFixingDate,Remarks,OptionNotionalBasis,OptionNotionalPercent,Repayment1,Repayment2,ResidualAtMat,FullRepayment,InterestAtMat, ");
                                        this.SQL.Append(" DailyAccrual,NotionalCcy2,MMInterestAmount1,MMInterestAmount2,OptionPremiumAmount1,OptionPremiumAmount2,TotalMarginAmount,ResidualNotional,TaxAmount, ");
                                        this.SQL.Append(" UnderlyingPair,UnderlyingText,OptionType,OriginalSpotRate,OriginalDelta,EnteredDelta,OriginalMktPremium,OriginalPremSpread,OriginalMktYield,OriginalMMSpread, ");
                                        this.SQL.Append(" OriginalMktYieldCcy2,OriginalSalesSpread,OriginalVol,BestQuotedYld,Reference_Number,Parent_Deal_Num,Child_Deal_Num,Spot_Days,Spot_Date,Customer_Type,Contracted_Person, ");
                                        this.SQL.Append(" Contracted_Tel_Num,Authoriser_ID,Authoriser_Name,Confirmation_YN_Flag,Profit_Centre,Business_Unit,Authorised_Flag,STP_Flag,First_Deal_Flag,Discounted_YN_Flag,");
                                        this.SQL.Append(" Deal_Direction,Matured_Flag,Reversed_Flag,Reinvested_Flag,Completed_Flag,Converted_Flag,GoodOrderYN,GoodOrderLabel,GoodOrderSpotRate,GoodOrderStrikeRate,GoodOrderCcy1,");
                                        this.SQL.Append(" GoodOrderCcy2,GoodOrderInfo,ExtKey_MM_WithCustomer,ExtKey_OPT_WithCustomer,ExtKey_MM_WithInternal,ExtKey_PREM_WithInternal,ExtKey_OPT_WithInternal,ExtKey_RCF_WithCustomer, ");
                                        this.SQL.Append(" ExtKey_MCF_WithCustomer,Misc1,Misc2,Misc3,Misc4,Misc5 ");
                                        // The optional DealsMisc columns follow the same two-pass
                                        // rule as Deals: each column here has a value appended
                                        // later under the same condition and in the same order.
                                        if (oParameterForDealDataContract.p_blnIsExistRepayment1_AfterTax_NonRounded)
                                        {
                                            this.SQL.Append(" ,Repayment1_AfterTax_NonRounded");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistRepayment2_AfterTax_NonRounded)
                                        {
                                            this.SQL.Append(" ,Repayment2_AfterTax_NonRounded");
                                        }
                                        // Customer_Tax_Status is not taken from the contract; its
                                        // value is looked up from the customer database during the
                                        // value pass.
                                        if (oConfigsDataContract.AllowTaxExemptionForSpecialCustomers == "Y")
                                        {
                                            this.SQL.Append(" ,Customer_Tax_Status");
                                        }
                                        // The equivalent-amount block adds twenty-three columns at
                                        // once, in deposit, base and local currency, with no
                                        // schema check.
                                        if (oConfigsDataContract.CaptureEquivalentAmountsAtDealLevel == "Y")
                                        {
                                            this.SQL.Append(" ,DC_MM_Spread_Amt");
                                            this.SQL.Append(" ,BC_MM_Spread_Amt");
                                            this.SQL.Append(" ,LC_MM_Spread_Amt");
                                            this.SQL.Append(" ,DC_RM_Spread_Amt");
                                            this.SQL.Append(" ,BC_RM_Spread_Amt");
                                            this.SQL.Append(" ,LC_RM_Spread_Amt");
                                            this.SQL.Append(" ,DC_Prem_Spread_Amt");
                                            this.SQL.Append(" ,BC_Prem_Spread_Amt");
                                            this.SQL.Append(" ,LC_Prem_Spread_Amt");
                                            this.SQL.Append(" ,BC_TotalMarginAmount");
                                            this.SQL.Append(" ,LC_TotalMarginAmount");
                                            this.SQL.Append(" ,Depo_Base_Pair_GO_Rate");
                                            this.SQL.Append(" ,Depo_Base_Pair_GO_YN");
                                            this.SQL.Append(" ,Depo_Local_Pair_GO_Rate");
                                            this.SQL.Append(" ,Depo_Local_Pair_GO_YN");
                                            this.SQL.Append(" ,Base_Equivalent_Deposit_Amount");
                                            this.SQL.Append(" ,Base_Equivalent_Option_Amount");
                                            this.SQL.Append(" ,Base_Equivalent_Repayment1_Amount");
                                            this.SQL.Append(" ,Base_Equivalent_Repayment2_Amount");
                                            this.SQL.Append(" ,Local_Equivalent_Deposit_Amount");
                                            this.SQL.Append(" ,Local_Equivalent_Option_Amount");
                                            this.SQL.Append(" ,Local_Equivalent_Repayment1_Amount");
                                            this.SQL.Append(" ,Local_Equivalent_Repayment2_Amount");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_Repayment1_BeforeTax)
                                        {
                                            this.SQL.Append(" ,Repayment1_BeforeTax");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_Repayment2_BeforeTax)
                                        {
                                            this.SQL.Append(" ,Repayment2_BeforeTax");
                                        }
                                        if (oConfigsDataContract.EnablePrincipalProtection == "Y")
                                        {
                                            this.SQL.Append(" ,GoodOrderStrikeRate_FS");
                                            this.SQL.Append(" ,RepaymentFS");
                                            this.SQL.Append(" ,Converted_Flag_FS");
                                            this.SQL.Append(" ,DC_Actual_RM_Margin_Amt");
                                            this.SQL.Append(" ,BC_Actual_RM_Margin_Amt");
                                            this.SQL.Append(" ,Notional_FS");
                                            this.SQL.Append(" ,InterestAmount_FS");
                                            this.SQL.Append(" ,OrdinaryIntAmount_FS");
                                            this.SQL.Append(" ,PremiumReceivable_FS");
                                            this.SQL.Append(" ,PremiumPayable_FS");
                                            // The non-rounded far strike is nested inside
                                            // principal protection, so it is written only when
                                            // both settings are on.
                                            if (oConfigsDataContract.DCDDEN_CaptureNonRoundedFarStrike)
                                            {
                                                this.SQL.Append(" ,GoodOrderStrikeRate_FS_NonRounded");
                                            }
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_DT_Fixing_Date)
                                        {
                                            this.SQL.Append(" ,DT_Fixing_Date");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_DT_Spot_Date)
                                        {
                                            this.SQL.Append(" ,DT_Spot_Date");
                                        }
                                        // The pre-spread spot columns need the pricer setting plus
                                        // each column's own flag; any one can be missing without
                                        // affecting the others.
                                        if (oConfigsDataContract.Use_Prespread_Spot_In_Pricer)
                                        {
                                            if (oParameterForDealDataContract.p_IsDM_Spot_Spread_ColumnExists)
                                            {
                                                this.SQL.Append(" ,Spot_Spread");
                                            }
                                            if (oParameterForDealDataContract.p_IsDM_PRS_Current_Mkt_Spot_ColumnExists)
                                            {
                                                this.SQL.Append(" ,PRS_Current_Mkt_Spot");
                                            }
                                            if (oParameterForDealDataContract.p_IsDM_PRS_Deal_Vol_ColumnExists)
                                            {
                                                this.SQL.Append(" ,PRS_Deal_Vol");
                                            }
                                            if (oParameterForDealDataContract.p_IsDM_PRS_Mkt_Prem_ColumnExists)
                                            {
                                                this.SQL.Append(" ,PRS_Mkt_Prem");
                                            }
                                            if (oParameterForDealDataContract.p_IsDM_PRS_Premium_Receivable_ColumnExists)
                                            {
                                                this.SQL.Append(" ,PRS_Premium_Receivable");
                                            }
                                        }
                                        if (oParameterForDealDataContract.p_IsDM_GoodOrderSpotRate_SF_ColumnExists)
                                        {
                                            this.SQL.Append(" ,GoodOrderSpotRate_SF");
                                        }
                                        if (oParameterForDealDataContract.p_IsDM_GoodOrderStrikeRate_SF_ColumnExists)
                                        {
                                            this.SQL.Append(" ,GoodOrderStrikeRate_SF");
                                        }
                                        if (oParameterForDealDataContract.p_IsDM_SpotFactor_ColumnExists)
                                        {
                                            this.SQL.Append(" ,SpotFactor");
                                        }
                                        // CalculatedVol is written only for product type "DCX"
                                        // when the column exists.
                                        if (oSaveDealDataDataContract.Deals_Info_Product_Type == "DCX" && oParameterForDealDataContract.p_ISDM_CalculatedVol_ColumnExists)
                                        {
                                            this.SQL.Append(" ,CalculatedVol");
                                        }
                                        if (oConfigsDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TCD")
                                        {
                                            this.SQL.Append(" ,Pair2_Repayment2");
                                            this.SQL.Append(" ,Repayment3_AfterTax_NonRounded");
                                            this.SQL.Append(" ,Delta1_DepoCcy");
                                            this.SQL.Append(" ,Delta1_AltCcy");
                                            this.SQL.Append(" ,Delta2_DepoCcy");
                                            this.SQL.Append(" ,Delta2_AltCcy");
                                            this.SQL.Append(" ,Delta1_DepoPct");
                                            this.SQL.Append(" ,Delta1_AltPct");
                                            this.SQL.Append(" ,Delta2_DepoPct");
                                            this.SQL.Append(" ,Delta2_AltPct");
                                            this.SQL.Append(" ,Delta1_DepoAmt");
                                            this.SQL.Append(" ,Delta1_AltAmt");
                                            this.SQL.Append(" ,Delta2_DepoAmt");
                                            this.SQL.Append(" ,Delta2_AltAmt");
                                            this.SQL.Append(" ,DC_Spot_Spread_Amt");
                                            this.SQL.Append(" ,BC_Spot_Spread_Amt");
                                            this.SQL.Append(" ,LC_Spot_Spread_Amt");
                                        }
                                        if (oConfigsDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TWX")
                                        {
                                            this.SQL.Append(" ,Funding_Percentage");
                                            this.SQL.Append(" ,Tower_ATM_Vol");
                                            this.SQL.Append(" ,Minimum_Yield");
                                            this.SQL.Append(" ,Tower_Payout");
                                            this.SQL.Append(" ,Tower_Premium");
                                            this.SQL.Append(" ,Minimum_Repay");
                                            this.SQL.Append(" ,Range_Type");
                                            this.SQL.Append(" ,TotalRanges");
                                            this.SQL.Append(" ,FundingPerRange");
                                            this.SQL.Append(" ,Tower_Premium_Range_2");
                                            this.SQL.Append(" ,Tower_Premium_Range_3");
                                            this.SQL.Append(" ,Tower_Premium_Range_4");
                                            this.SQL.Append(" ,Tower_Payout_Range_2");
                                            this.SQL.Append(" ,Tower_Payout_Range_3");
                                            this.SQL.Append(" ,Tower_Payout_Range_4");
                                            this.SQL.Append(" ,Repayment_Range_1");
                                            this.SQL.Append(" ,Repayment_Range_2");
                                            this.SQL.Append(" ,Repayment_Range_3");
                                            this.SQL.Append(" ,Repayment_Range_4");
                                            this.SQL.Append(" ,Yield_Range");
                                            this.SQL.Append(" ,Yield_Range_2");
                                            this.SQL.Append(" ,Yield_Range_3");
                                            this.SQL.Append(" ,Yield_Range_4");
                                            this.SQL.Append(" ,MaximumRepayment");
                                        }
                                        else if (oParameterForDealDataContract.p_IsDM_TotalRanges_ColumnExists)
                                        {
                                            // TotalRanges appears outside the TWX block only when
                                            // that block is not used, so the column is never named
                                            // twice.
                                            this.SQL.Append(" ,TotalRanges");
                                        }
                                        this.SQL.Append(" ) VALUES (");
                                        this.SQL.Append(oSaveDealDataDataContract.O_lngOptionID);
                                        // The first value after the new ID is the fixing date;
                                        // from here the values follow the fixed column list
                                        // exactly, Remarks through Misc5.
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OptionFixingDate).Append("'");
                                        this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oSaveDealDataDataContract.DealsMisc_Remarks)).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OptionNotionalBasis).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OptionNotionalPercent).Append("'");
                                        // Each amount is parsed, rounded to its currency's
                                        // decimals with group separators, then stripped of commas.
                                        // For example, 1234567.891 with two deposit decimals gives
                                        // "1,234,567.89" and is written as "1234567.89". Amounts
                                        // in the first currency use the deposit decimals, those in
                                        // the second currency the alternate decimals.
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_Repayment1.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                                        // Repayment2 is paid in the second currency, so it is
                                        // rounded with p_intAssetDefDecimalAmountAlt; a pair with
                                        // zero alternate decimals stores whole units, e.g. 98765.4
                                        // becomes "98765".
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_Repayment2.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ResidualAtMat).Append("'");
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_FullRepayment.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_InterestAtMat.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                                        // Daily accrual is rounded to the deposit currency's
                                        // decimals like the repayment and interest amounts; a
                                        // finer accrual is cut to that scale before storage.
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_DailyAccrual.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_NotionalCcy2.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_MMInterestAmount1.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_MMInterestAmount2.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount2.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                                        this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_TotalMarginAmount.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                                        // Residual notional, tax amount and the original pricing
                                        // values below are written as the contract holds them,
                                        // with no decimal formatting.
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ResidualNotional).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_TaxAmount).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_UnderlyingPair).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_UnderlyingText).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OptionType).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalSpotRate).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalDelta).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_EnteredDelta).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalMktPremium).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalPremSpread).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalMktYield).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalMMSpread).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalMktYieldCcy2).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalSalesSpread).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalVol).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BestQuotedYld).Append("'");
                                        // The reference built earlier, either entity code plus
                                        // eight digits or "DC" plus year plus six digits, goes
                                        // into Reference_Number.
                                        this.SQL.Append(" ,'").Append(referenceNumber).Append("'");
                                        // With FX export on, a MultiEntry deal under consolidated
                                        // FX option info, or a Split deal, gets an empty parent
                                        // number when p_blnIsDataChanged is set; every other case
                                        // keeps DealsMisc_Parent_Deal_Num.
                                        if (oConfigsDataContract.AutogenOptionExportDetails == "Y")
                                        {
                                            if ((oSaveDealDataDataContract.DealsMisc_Misc5 == "MultiEntry" && oConfigsDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo) || oSaveDealDataDataContract.DealsMisc_Misc5 == "Split")
                                            {
                                                if (oParameterForDealDataContract.p_blnIsDataChanged)
                                                {
                                                    this.SQL.Append(" ,''");
                                                }
                                                else
                                                {
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Parent_Deal_Num).Append("'");
                                                }
                                            }
                                            else
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Parent_Deal_Num).Append("'");
                                            }
                                        }
                                        else
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Parent_Deal_Num).Append("'");
                                        }
                                        // Child_Deal_Num is written empty for the new deal; only
                                        // the old deal's DealsMisc row received a child number,
                                        // set by the update earlier.
                                        this.SQL.Append(" ,'' ");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Spot_Days).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Spot_Date).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Customer_Type).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Contracted_Person).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Contracted_Tel_Num).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Authoriser_ID).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Authoriser_Name).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Confirmation_YN_Flag).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Profit_Centre).Append("'");
                                        this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oSaveDealDataDataContract.DealsMisc_Business_Unit)).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Authorised_Flag).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_STP_Flag).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_First_Deal_Flag).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Discounted_YN_Flag).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Deal_Direction).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Matured_Flag).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Reversed_Flag).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Reinvested_Flag).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Completed_Flag).Append("'");
                                        this.SQL.Append(" ,'NULL' ");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderYN).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderLabel).Append("'");
                                        // Both good-order rates use the decimal count of
                                        // strGoodOrderCcyPair from this instance's dtCrossDef;
                                        // when that table is empty or holds no such pair,
                                        // CrossDefDecimalRate gives 4.
                                        int goodOrderRateDecimals = Convert.ToInt32(this.CrossDefDecimalRate(this.dtCrossDef, oSaveDealDataDataContract.strGoodOrderCcyPair));
                                        // The rate is parsed and rounded to that count, e.g.
                                        // "1.234567" with 4 decimals gives "1.2346"; unlike the
                                        // amounts, the result is not stripped of commas.
                                        this.SQL.Append(" ,'").Append(this.FormatRateUsingAssetDecimalRate(oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate, goodOrderRateDecimals)).Append("'");
                                        this.SQL.Append(" ,'").Append(this.FormatRateUsingAssetDecimalRate(oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate, goodOrderRateDecimals)).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderCcy1).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderCcy2).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderInfo).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_MM_WithCustomer).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_OPT_WithCustomer).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_MM_WithInternal).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_PREM_WithInternal).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_OPT_WithInternal).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_RCF_WithCustomer).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_MCF_WithCustomer).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Misc1).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Misc2).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Misc3).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Misc4).Append("'");
                                        this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Misc5).Append("'");
                                        if (oParameterForDealDataContract.p_blnIsExistRepayment1_AfterTax_NonRounded)
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Repayment1_AfterTax_NonRounded).Append("' ");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistRepayment2_AfterTax_NonRounded)
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Repayment2_AfterTax_NonRounded).Append("' ");
                                        }
                                        if (oConfigsDataContract.AllowTaxExemptionForSpecialCustomers == "Y")
                                        {
                                            // The tax status is read from CustomerDetails by a
                                            // parameterized query on CustomerID; a null customer
                                            // ID is sent as an empty string.
                                            StringBuilder stringBuilder = new StringBuilder();
                                            DataTable taxStatusTable = new DataTable();
                                            IDbDataParameter[] customerIdParams = new IDbDataParameter[1];
                                            stringBuilder.Append("SELECT Customer_Tax_Status FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails WITH(NOLOCK)");
                                            stringBuilder.Append(" WHERE CustomerID = @CustomerID");
                                            customerIdParams[0] = iFINIQDBAccess.GetINParameter("@CustomerID", oSaveDealDataDataContract.Deals_CustomerId ?? string.Empty, DbType.String);
                                            taxStatusTable = iFINIQDBAccess.GetDataTable(stringBuilder.ToString(), customerIdParams);
                                            if (taxStatusTable.Rows.Count > 0)
                                            {
                                                // The status value is appended only when a
                                                // CustomerDetails row is found.
                                                this.SQL.Append(" ,'" + taxStatusTable.Rows[0]["Customer_Tax_Status"].ToString() + "' ");
                                            }
                                        }
                                        if (oConfigsDataContract.CaptureEquivalentAmountsAtDealLevel == "Y")
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DC_MM_Spread_Amt).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BC_MM_Spread_Amt).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_LC_MM_Spread_Amt).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DC_RM_Spread_Amt).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BC_RM_Spread_Amt).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_LC_RM_Spread_Amt).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DC_Prem_Spread_Amt).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BC_Prem_Spread_Amt).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_LC_Prem_Spread_Amt).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BC_TotalMarginAmount).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_LC_TotalMarginAmount).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Depo_Base_Pair_GO_Rate).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Depo_Base_Pair_GO_YN).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Depo_Local_Pair_GO_Rate).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Depo_Local_Pair_GO_YN).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Base_Equivalent_Deposit_Amount).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Base_Equivalent_Option_Amount).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Base_Equivalent_Repayment1_Amount).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Base_Equivalent_Repayment2_Amount).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Local_Equivalent_Deposit_Amount).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Local_Equivalent_Option_Amount).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Local_Equivalent_Repayment1_Amount).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Local_Equivalent_Repayment2_Amount).Append("'");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_Repayment1_BeforeTax)
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Repayment1_BeforeTax).Append("'");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_Repayment2_BeforeTax)
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Repayment2_BeforeTax).Append("'");
                                        }
                                        if (oConfigsDataContract.EnablePrincipalProtection == "Y")
                                        {
                                            // The far-strike values are converted with ToString
                                            // and stripped of commas before quoting, so a
                                            // formatted "1,250.5" is stored as "1250.5".
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate_FS.ToString().Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_RepaymentFS.ToString().Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Converted_Flag_FS).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DC_Actual_RM_Margin_Amt.ToString().Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BC_Actual_RM_Margin_Amt.ToString().Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Notional_FS.ToString().Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_InterestAmount_FS.ToString().Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OrdinaryIntAmount_FS.ToString().Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_PremiumReceivable_FS.ToString().Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_PremiumPayable_FS.ToString().Replace(",", "")).Append("'");
                                            if (oConfigsDataContract.DCDDEN_CaptureNonRoundedFarStrike)
                                            {
                                                // Only the exact text "0" becomes NULL; "0.0" or
                                                // "0.00" is written as a value.
                                                if (oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate_FS_NonRounded == "0")
                                                {
                                                    this.SQL.Append(" ,NULL ");
                                                }
                                                else
                                                {
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate_FS_NonRounded.ToString().Replace(",", "")).Append("'");
                                                }
                                            }
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_DT_Fixing_Date)
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DT_Fixing_Date).Append("' ");
                                        }
                                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_DT_Spot_Date)
                                        {
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DT_Spot_Date).Append("' ");
                                        }
                                        if (oConfigsDataContract.Use_Prespread_Spot_In_Pricer)
                                        {
                                            if (oParameterForDealDataContract.p_IsDM_Spot_Spread_ColumnExists)
                                            {
                                                this.SQL.Append(" ,'" + oSaveDealDataDataContract.DealsMisc_Spot_Spread + "'");
                                            }
                                            if (oParameterForDealDataContract.p_IsDM_PRS_Current_Mkt_Spot_ColumnExists)
                                            {
                                                this.SQL.Append(" ,'" + (Convert.ToDouble(oSaveDealDataDataContract.DealsMisc_PRS_Mkt_Spot) / Convert.ToDouble(oSaveDealDataDataContract.p_dblSpotFactor)).ToString() + "'");
                                            }
                                            if (oParameterForDealDataContract.p_IsDM_PRS_Deal_Vol_ColumnExists)
                                            {
                                                this.SQL.Append(" ,'" + oSaveDealDataDataContract.DealsMisc_PRS_Deal_Vol + "'");
                                            }
                                            if (oParameterForDealDataContract.p_IsDM_PRS_Mkt_Prem_ColumnExists)
                                            {
                                                this.SQL.Append(" ,'" + oSaveDealDataDataContract.DealsMisc_PRS_Mkt_Prem + "'");
                                            }
                                            if (oParameterForDealDataContract.p_IsDM_PRS_Premium_Receivable_ColumnExists)
                                            {
                                                this.SQL.Append(" ,'" + oSaveDealDataDataContract.DealsMisc_PRS_Premium_Receivable + "'");
                                            }
                                        }
                                        if (oParameterForDealDataContract.p_IsDM_GoodOrderSpotRate_SF_ColumnExists)
                                        {
                                            // The spot-factor-adjusted good-order rates and the
                                            // spot factor are written as the contract holds them,
                                            // each only when its column flag is set.
                                            this.SQL.Append(" ,'" + oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate_SF + "'");
                                        }
                                        if (oParameterForDealDataContract.p_IsDM_GoodOrderStrikeRate_SF_ColumnExists)
                                        {
                                            this.SQL.Append(" ,'" + oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate_SF + "'");
                                        }
                                        if (oParameterForDealDataContract.p_IsDM_SpotFactor_ColumnExists)
                                        {
                                            this.SQL.Append(" ,'" + oSaveDealDataDataContract.DealsMisc_Spot_Factor + "'");
                                        }
                                        if (oSaveDealDataDataContract.Deals_Info_Product_Type == "DCX" && oParameterForDealDataContract.p_ISDM_CalculatedVol_ColumnExists)
                                        {
                                            this.SQL.Append(" ,'" + oSaveDealDataDataContract.DealsMisc_CalculatedVol + "'");
                                        }
                                        if (oConfigsDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TCD")
                                        {
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.Pair2_Repayment2 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Pair2_UnderlyingPair + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Repayment3_AfterTax_NonRounded + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta1_DepoCcy + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta1_AltCcy + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta2_DepoCcy + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta2_AltCcy + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta1_DepoPct + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta1_AltPct + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta2_DepoPct + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta2_AltPct + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta1_DepoAmt + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta1_AltAmt + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta2_DepoAmt + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Delta2_AltAmt + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_DC_Spot_Spread_Amt + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_BC_Spot_Spread_Amt + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_LC_Spot_Spread_Amt + "'");
                                        }
                                        if (oConfigsDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TWX")
                                        {
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Funding_Percentage + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Tower_ATM_Vol + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Minimum_Yield + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Tower_Payout + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Tower_Premium + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Minimum_Repay + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Range_Type + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_TotalRanges + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_FundingPerRange + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_2 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_3 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_4 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_2 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_3 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_4 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Repayment_Range_1 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Repayment_Range_2 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Repayment_Range_3 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Repayment_Range_4 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Yield_Range + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Yield_Range_2 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Yield_Range_3 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_Yield_Range_4 + "'");
                                            this.SQL.Append(" ," + oSaveDealDataDataContract.DealsMisc_MaximumRepayment + "'");
                                        }
                                        else if (oParameterForDealDataContract.p_IsDM_TotalRanges_ColumnExists)
                                        {
                                            // This pairs with the TotalRanges column added when
                                            // the TWX block is not used; the value is the
                                            // contract's DealsMisc_TotalRanges.
                                            this.SQL.Append(" ,'" + oSaveDealDataDataContract.DealsMisc_TotalRanges + "'");
                                        }
                                        this.SQL.Append(" )");
                                        // A failed DealsMisc insert skips the rest of this branch
                                        // and reaches the DealsMisc failure block near the end,
                                        // which rolls back and returns false.
                                        if (iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                                        {
                                            this.SQL = new StringBuilder();
                                            // The Deals_Info insert for the new deal starts with
                                            // product type and the Misc fields; Misc10 carries the
                                            // same old-reason value just written onto the old
                                            // deal.
                                            this.SQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals_Info ( ");
                                            this.SQL.Append(" OptionID ,Product_Type,Misc1,Misc3,Misc4,Misc8,Misc9,Misc10 ");
                                            // Misc12 holds the tax rate and is included only where
                                            // the column exists; its value is appended under the
                                            // same flag.
                                            if (oParameterForDealDataContract.p_IsMisc12_ColumnExists)
                                            {
                                                this.SQL.Append(", Misc12 ");
                                            }
                                            if (oConfigsDataContract.SaveAdditionalFieldsInDcdDeals.Trim().ToUpper().Substring(0, 1) == "Y")
                                            {
                                                this.SQL.Append(" ,Delta_Amount1,Delta_Amount2,Ordinary_Interest_Amount,Premium_Payable,Premium_Receivable,PPlusOrdinaryInterest,Solicited_Flag,GO_IR1,GO_IR2, ");
                                                this.SQL.Append(" Base_Equivalent_Deposit_Amount,Base_Equivalent_Option_Amount,GO_Hedge_Direction,LCY_USD_Rate,LCY_USD_Position,RCY_USD_Rate,RCY_USD_Position, ");
                                                this.SQL.Append(" LCY_To_RCY_Divide_Multiply,LCY_USD_Pair,RCY_USD_Pair,LCY_USD_Hedge_Buy_Sell,RCY_USD_Hedge_Buy_Sell,USD_Equivalent_Delta_Amount,Hedge_Remark, ");
                                                this.SQL.Append(" Pre_Hedge_YN,Pre_Hedge_External_Ref,Hedge_Misc1,Hedge_Misc2,Hedge_Misc3,Hedge_Misc4,Hedge_Misc5,GO_LCY_Pair_YN,GO_RCY_Pair_YN,Result_Bid_Ask ");
                                                if (oConfigsDataContract.ShowNetRevenue == "Y")
                                                {
                                                    this.SQL.Append(" ,Support_Net_Margin_BaseCcy,Home_Net_Margin_BaseCcy,Support_Net_Margin_DepoCcy,Home_Net_Margin_DepoCcy,Depo_Base_Pair_GO_Rate,Depo_Base_Pair_GO_YN ");
                                                }
                                            }
                                            if (oConfigsDataContract.CaptureThirdPartyPriceProvider == "Y")
                                            {
                                                this.SQL.Append(", Price_Provider_ID ");
                                            }
                                            // Option_Link_No is named whenever FX export is on;
                                            // its value is either the FX deal number or NULL,
                                            // decided in the value pass.
                                            if (oConfigsDataContract.AutogenOptionExportDetails == "Y")
                                            {
                                                this.SQL.Append(", Option_Link_No ");
                                            }
                                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_AC_OrdIntAmt_BeforeTax)
                                            {
                                                this.SQL.Append(", AC_OrdIntAmt_BeforeTax ");
                                            }
                                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_DC_OrdIntAmt_AfterTax)
                                            {
                                                this.SQL.Append(", DC_OrdIntAmt_AfterTax ");
                                            }
                                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_AC_OrdIntAmt_AfterTax)
                                            {
                                                this.SQL.Append(", AC_OrdIntAmt_AfterTax ");
                                            }
                                            if (oConfigsDataContract.SaveBreakEvenRateInDatabase == "Y")
                                            {
                                                this.SQL.Append(", BreakEvenRate ");
                                            }
                                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_Product_ID)
                                            {
                                                this.SQL.Append(", Product_ID ");
                                            }
                                            // These five DHI/DHU columns are always written, so
                                            // they must exist in Deals_Info.
                                            this.SQL.Append(" ,DI_OPB2B_Deal_Dir,DI_OPB2B_Prem_Ccy,DI_DHISPT_Deal_Dir,DI_DHUSPT_Deal_Dir,DI_DHI_SpotRate ");
                                            // Backward compatibility removes the DHU
                                            // second-currency amount, export-ready and
                                            // exported-by/at columns from this list, and the value
                                            // pass drops the same four values under the same test,
                                            // keeping both lists aligned.
                                            if (oConfigsDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                                            {
                                                this.SQL.Append(" ,DI_DHU_Ccy2_Amount ");
                                            }
                                            this.SQL.Append("  ,DI_B2C_CounterpartyName,DI_DHI_Export_Ready_YN,DI_DHI_Exported_YN,");
                                            this.SQL.Append(" DI_DHI_Exported_By,DI_DHI_Exported_At ");
                                            if (oConfigsDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                                            {
                                                this.SQL.Append(" ,DI_DHU_Export_Ready_YN ");
                                            }
                                            this.SQL.Append(" ,DI_DHU_Exported_YN");
                                            if (oConfigsDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                                            {
                                                this.SQL.Append(" ,DI_DHU_Exported_By,DI_DHU_Exported_At ");
                                            }
                                            this.SQL.Append(" ,Source_Screen,");
                                            this.SQL.Append(" Depo_Local_Pair_GO_Rate,Depo_Local_Pair_GO_YN,DI_DHU_Ccy1_Amount ");
                                            // A non-empty sales profit-sharing percentage setting
                                            // adds the three profit-sharing columns; the value
                                            // pass repeats the same non-empty test.
                                            if (!string.IsNullOrEmpty(oConfigsDataContract.DCDDEN_SalesProfitSharingPercentage))
                                            {
                                                this.SQL.Append(" ,Profit_Sharing_Pct,Profit_Sharing1_Amt,Profit_Sharing2_Amt ");
                                            }
                                            this.SQL.Append(" ) VALUES ( ");
                                            this.SQL.Append(oSaveDealDataDataContract.O_lngOptionID);
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Info_Product_Type).Append("'");
                                            // The Deals_Info interest fields get the same parse,
                                            // round and strip-commas treatment as the DealsMisc
                                            // amounts, with the alternate or deposit decimals
                                            // matching each field's currency.
                                            this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsInfo_Misc1_InterestAtMat_AltCcy.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsInfo_Misc3_InterestAtMat_BeforeTax.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(this.FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsInfo_Misc4_InterestBeforeTax_AltCcy.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Misc8_ReferralSourceClosingID).Append("'");
                                            // The ARM code is free text and goes through
                                            // gFixSQLString; the referral and old-reason fields
                                            // are quoted unchanged.
                                            this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oSaveDealDataDataContract.DealsInfo_Misc9_ARMCode)).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Misc10_OldReasonPIDLogin).Append("'");
                                            if (oParameterForDealDataContract.p_IsMisc12_ColumnExists)
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Misc12_TaxRate).Append("' ");
                                            }
                                            if (oConfigsDataContract.SaveAdditionalFieldsInDcdDeals == "Y")
                                            {
                                                // High-precision delta amounts use the configured
                                                // precision, e.g. precision 6 turns 1234.5 into
                                                // "1,234.500000" and then, with commas stripped,
                                                // "1234.500000"; otherwise the deltas are written as
                                                // the contract holds them.
                                                if (oConfigsDataContract.DCDDEN_CaptureHighPrecisionDeltaAmount)
                                                {
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Delta_Amount1.ToString("N" + oConfigsDataContract.DCDDEN_DeltaAmountPrecisionValue).Replace(",", "")).Append("'");
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Delta_Amount2.ToString("N" + oConfigsDataContract.DCDDEN_DeltaAmountPrecisionValue).Replace(",", "")).Append("'");
                                                }
                                                else
                                                {
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Delta_Amount1).Append("'");
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Delta_Amount2).Append("'");
                                                }
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Ordinary_Interest_Amount).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Premium_Payable).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Premium_Receivable).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_PPlusOrdinaryInterest).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Solicited_Flag).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_GO_IR1).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_GO_IR2).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Base_Equivalent_Deposit_Amount).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Base_Equivalent_Option_Amount).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_GO_Hedge_Direction).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_LCY_USD_Rate).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_LCY_USD_Position).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_RCY_USD_Rate).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_RCY_USD_Position).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_LCY_To_RCY_Divide_Multiply).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_LCY_USD_Pair).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_RCY_USD_Pair).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_LCY_USD_Hedge_Buy_Sell).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_RCY_USD_Hedge_Buy_Sell).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_USD_Equivalent_Delta_Amount).Append("'");
                                                // The hedge remark is the one free-text field in
                                                // this block and passes through gFixSQLString.
                                                this.SQL.Append(" ,'").Append(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oSaveDealDataDataContract.DealsInfo_Hedge_Remark)).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Pre_Hedge_YN).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Pre_Hedge_External_Ref).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Hedge_Misc1).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Hedge_Misc2).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Hedge_Misc3).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Hedge_Misc4).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Hedge_Misc5).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_GO_LCY_Pair_YN).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_GO_RCY_Pair_YN).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Result_Bid_Ask).Append("'");
                                                if (oConfigsDataContract.ShowNetRevenue == "Y")
                                                {
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Support_Net_Margin_BaseCcy).Append("'");
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Home_Net_Margin_BaseCcy).Append("'");
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Support_Net_Margin_DepoCcy).Append("'");
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Home_Net_Margin_DepoCcy).Append("'");
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Depo_Base_Pair_GO_Rate).Append("'");
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Depo_Base_Pair_GO_YN).Append("'");
                                                }
                                            }
                                            if (oConfigsDataContract.AllowFinancialDealAmendmentOnExternalSourceDeal == "Y")
                                            {
                                                // A price provider ID above 0 is written quoted; 0
                                                // or a negative ID is written as NULL.
                                                if (oSaveDealDataDataContract.DealsInfo_PriceProvider_ID > 0L)
                                                {
                                                    this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_PriceProvider_ID).Append("'");
                                                }
                                                else
                                                {
                                                    this.SQL.Append(" ,NULL ");
                                                }
                                            }
                                            // Option_Link_No is NULL for a consolidated MultiEntry
                                            // or a Split deal, whose link is set by the sibling
                                            // update after the FX insert; every other deal gets
                                            // the FX number drawn at the start, unquoted, possibly
                                            // 0.
                                            if (oConfigsDataContract.AutogenOptionExportDetails == "Y")
                                            {
                                                if ((oSaveDealDataDataContract.DealsMisc_Misc5 == "MultiEntry" && oConfigsDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo) || oSaveDealDataDataContract.DealsMisc_Misc5 == "Split")
                                                {
                                                    this.SQL.Append(" ,NULL ");
                                                }
                                                else
                                                {
                                                    this.SQL.Append(" ," + fxDealNo + "");
                                                }
                                            }
                                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_AC_OrdIntAmt_BeforeTax)
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_AC_OrdIntAmt_BeforeTax).Append("'");
                                            }
                                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_DC_OrdIntAmt_AfterTax)
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DC_OrdIntAmt_AfterTax).Append("'");
                                            }
                                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_AC_OrdIntAmt_AfterTax)
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_AC_OrdIntAmt_AfterTax).Append("'");
                                            }
                                            if (oConfigsDataContract.SaveBreakEvenRateInDatabase == "Y")
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Break_Even_Rate).Append("'");
                                            }
                                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_Product_ID)
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Product_ID).Append("'");
                                            }
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_OPB2B_Deal_Dir).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_OPB2B_Prem_Ccy).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHISPT_Deal_Dir).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHUSPT_Deal_Dir).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHI_SpotRate).Append("'");
                                            if (oConfigsDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHU_Ccy2_Amount).Append("'");
                                            }
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_B2C_CounterpartyName).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHI_Export_Ready_YN).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHI_Exported_YN).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHI_Exported_By).Append("'");
                                            // The DHI exported-at time is always NULL for the new
                                            // row; the DHU exported-at below is NULL likewise when
                                            // backward compatibility is off.
                                            this.SQL.Append(" ,NULL ");
                                            if (oConfigsDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHU_Export_Ready_YN).Append("'");
                                            }
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHU_Exported_YN).Append("'");
                                            if (oConfigsDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHU_Exported_By).Append("'");
                                                this.SQL.Append(" ,NULL ");
                                            }
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Source_Screen).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Depo_Local_Pair_GO_Rate).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Depo_Local_Pair_GO_YN).Append("'");
                                            this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHU_Ccy1_Amount).Append("'");
                                            if (!string.IsNullOrEmpty(oConfigsDataContract.DCDDEN_SalesProfitSharingPercentage))
                                            {
                                                // The profit-sharing percentage goes through
                                                // Core_String.QuotedString instead of the literal
                                                // quote wrapping used for the two amounts after it.
                                                this.SQL.Append(" ," + PelroRio.NDLib.Core.Com.Core_String.QuotedString(oSaveDealDataDataContract.DealsInfo_Profit_Sharing_Pct) + "");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Profit_Sharing1_Amt).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Profit_Sharing2_Amt).Append("'");
                                            }
                                            if (oConfigsDataContract.DCDMOD_EnableKYCCheck)
                                            {
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Cust_CIP_Liquidity_Concertration1).Append("'");
                                                this.SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Cust_CIP_Liquidity_Concertration2).Append("'");
                                            }
                                            this.SQL.Append(" ) ");
                                            if (iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                                            {
                                                this.SQL = new StringBuilder();
                                                // A fresh Processing_Status row for the new deal
                                                // with Deal_Type 'D'; entered and status-updated
                                                // stamps share the same server time at minute
                                                // precision and the same user.
                                                this.SQL.Append("INSERT INTO Processing_Status (");
                                                this.SQL.Append(" Deal_Num,Deal_Type,Entered_At,Entered_By,StatusUpdated_At,StatusUpdated_By)");
                                                this.SQL.Append(" VALUES (").Append(oSaveDealDataDataContract.O_lngOptionID).Append(",'D',");
                                                this.SQL.Append(" CONVERT(smalldatetime, GetDate())");
                                                this.SQL.Append(" ,'").Append(oConfigsDataContract.UserID).Append("'");
                                                this.SQL.Append(" ,CONVERT(smalldatetime, GetDate())");
                                                this.SQL.Append(" ,'").Append(oConfigsDataContract.UserID).Append("')");
                                                if (iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                                                {
                                                    // The insert audit uses the same sequence ID as the
                                                    // pre- and post-update audits, so all three rows for
                                                    // this replacement share one Seq_ID.
                                                    if (this.DB_Insert_DeActivate_Deal_From_Screen_AuditTrail(oSaveDealDataDataContract, oConfigsDataContract, "AuditType.Audit_Insert", auditSequenceId, oSaveDealDataDataContract.O_lngOptionID, iFINIQDBAccess))
                                                    {
                                                        // FX export steps run only when
                                                        // AutogenOptionExportDetails is "Y", using the FX
                                                        // deal number drawn at the start.
                                                        if (oConfigsDataContract.AutogenOptionExportDetails == "Y")
                                                        {
                                                            // A new output contract is filled by SetDealsFXData
                                                            // through ref in mode 1; its Process_Status,
                                                            // Misc_Long4 and Parent_Ref steer the steps that
                                                            // follow.
                                                            OutputSaveDealDataDataContract outputSaveDealDataDataContract = new OutputSaveDealDataDataContract();
                                                            this.SetDealsFXData(oSaveDealDataDataContract.O_lngOptionID, fxDealNo, 1, oSaveDealDataDataContract, oParameterForDealDataContract, oConfigsDataContract, ref outputSaveDealDataDataContract, iFINIQDBAccess);
                                                            if (outputSaveDealDataDataContract.Process_Status)
                                                            {
                                                                // The DealsFX row is written under fxDealNo from the
                                                                // filled output contract; a false return lands in
                                                                // the failure block that rolls back and returns
                                                                // false.
                                                                if (this.DB_Insert_DealsFX_Table(fxDealNo, outputSaveDealDataDataContract, oParameterForDealDataContract, oConfigsDataContract, oSaveDealDataDataContract, iFINIQDBAccess))
                                                                {
                                                                    // For a consolidated MultiEntry or a Split deal,
                                                                    // every live sibling sharing the parent number gets
                                                                    // the new FX number as its Option_Link_No.
                                                                    if ((oSaveDealDataDataContract.DealsMisc_Misc5 == "MultiEntry" && oConfigsDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo) || oSaveDealDataDataContract.DealsMisc_Misc5 == "Split")
                                                                    {
                                                                        this.SQL = new StringBuilder();
                                                                        // An UPDATE with FROM over Deals_Info, DealsMisc and
                                                                        // Deals: it joins on OptionID, keeps rows whose
                                                                        // DealsMisc.Parent_Deal_Num equals the output
                                                                        // contract's Misc_Long4, and limits them to deals
                                                                        // whose OptionActivationFlag is '0'.
                                                                        this.SQL.Append("UPDATE DI");
                                                                        this.SQL.Append(" SET Option_Link_No ='").Append(fxDealNo).Append("'");
                                                                        this.SQL.Append(" FROM");
                                                                        this.SQL.Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals_Info DI With(NOLOCK),");
                                                                        this.SQL.Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc DM With(NOLOCK),");
                                                                        this.SQL.Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals D With(NOLOCK)");
                                                                        this.SQL.Append(" WHERE DI.OptionID = DM.OptionID");
                                                                        this.SQL.Append(" AND DM.Parent_Deal_Num = '").Append(outputSaveDealDataDataContract.Misc_Long4).Append("'");
                                                                        // The flag filter leaves retired deals untouched,
                                                                        // including the old deal set to '1' at the start of
                                                                        // this method, so only live siblings are relinked.
                                                                        this.SQL.Append(" AND D.OptionID = DM.OptionID AND D.OptionActivationFlag = '0'");
                                                                        if (!iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                                                                        {
                                                                            blnSuccess = false;
                                                                            if (blnLocalConnection)
                                                                            {
                                                                                iFINIQDBAccess.RollBackTransaction(true);
                                                                            }
                                                                            return blnSuccess;
                                                                        }
                                                                    }
                                                                    int parentRefNumber;
                                                                    // Parent_Ref is linked only when it is non-empty and
                                                                    // parses as an int, e.g. "4711" updates DealsFX
                                                                    // while "FX-4711" or "" is skipped without error.
                                                                    bool isParentRefNumeric = int.TryParse(outputSaveDealDataDataContract.Parent_Ref.ToString(), out parentRefNumber);
                                                                    if (!string.IsNullOrEmpty(outputSaveDealDataDataContract.Parent_Ref))
                                                                    {
                                                                        if (isParentRefNumeric)
                                                                        {
                                                                            // DB_Update_DealsFX_Table receives the parent
                                                                            // reference and the new FX number; a false return
                                                                            // rolls back and returns false, and a true return is
                                                                            // one of the places that sets the result to true.
                                                                            if (this.DB_Update_DealsFX_Table(outputSaveDealDataDataContract.Parent_Ref, fxDealNo, oSaveDealDataDataContract, oConfigsDataContract, oParameterForDealDataContract, iFINIQDBAccess))
                                                                            {
                                                                                blnSuccess = true;
                                                                            }
                                                                            else
                                                                            {
                                                                                blnSuccess = false;
                                                                                if (blnLocalConnection)
                                                                                {
                                                                                    iFINIQDBAccess.RollBackTransaction(true);
                                                                                }
                                                                                return blnSuccess;
                                                                            }
                                                                        }
                                                                    }
                                                                    // When the data changed for a Split or consolidated
                                                                    // MultiEntry deal, a second FX entry is made under
                                                                    // its own freshly drawn FX number.
                                                                    if (oParameterForDealDataContract.p_blnIsDataChanged && (oSaveDealDataDataContract.DealsMisc_Misc5 == "Split" || (oSaveDealDataDataContract.DealsMisc_Misc5 == "MultiEntry" && oConfigsDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo)))
                                                                    {
                                                                        fxDealNo = 0L;
                                                                        // The second number comes from the same counter
                                                                        // inside the same transaction, so it is higher than
                                                                        // the first unless the counter raise fails and 0
                                                                        // comes back.
                                                                        fxDealNo = this.Get_Next_FX_DealNo(iFINIQDBAccess);
                                                                        // Misc5 on the caller's contract is set to
                                                                        // "Amendment" before the second SetDealsFXData call,
                                                                        // so that call and the caller both see "Amendment"
                                                                        // from here on.
                                                                        oSaveDealDataDataContract.DealsMisc_Misc5 = "Amendment";
                                                                        // Mode 2 reuses the same output contract through
                                                                        // ref, so the Parent_Ref and Misc_Long4 read below
                                                                        // come from this second call, not the first.
                                                                        this.SetDealsFXData(oSaveDealDataDataContract.O_lngOptionID, fxDealNo, 2, oSaveDealDataDataContract, oParameterForDealDataContract, oConfigsDataContract, ref outputSaveDealDataDataContract, iFINIQDBAccess);
                                                                        if (outputSaveDealDataDataContract.Process_Status)
                                                                        {
                                                                            // The four knock-in option types are linked through
                                                                            // DealsFX by parent reference; every other option
                                                                            // type is linked by setting Option_Link_No on one
                                                                            // Deals_Info row.
                                                                            if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                                                                            {
                                                                                int amendedParentRefNumber;
                                                                                bool isAmendedParentRefNumeric = int.TryParse(outputSaveDealDataDataContract.Parent_Ref.ToString(), out amendedParentRefNumber);
                                                                                // Short-circuit order matters: the DealsFX update
                                                                                // runs only when Parent_Ref is non-empty and
                                                                                // numeric, and only its false result triggers the
                                                                                // rollback; a non-numeric reference is skipped
                                                                                // without error.
                                                                                if (!string.IsNullOrEmpty(outputSaveDealDataDataContract.Parent_Ref) && isAmendedParentRefNumeric && !this.DB_Update_DealsFX_Table(outputSaveDealDataDataContract.Parent_Ref, fxDealNo, oSaveDealDataDataContract, oConfigsDataContract, oParameterForDealDataContract, iFINIQDBAccess))
                                                                                {
                                                                                    blnSuccess = false;
                                                                                    if (blnLocalConnection)
                                                                                    {
                                                                                        iFINIQDBAccess.RollBackTransaction(true);
                                                                                    }
                                                                                    return blnSuccess;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // Non-knock-in types get the second FX number on the
                                                                                // Deals_Info row whose OptionID equals Misc_Long4,
                                                                                // concatenated unquoted, so Misc_Long4 must be
                                                                                // numeric.
                                                                                this.SQL = new StringBuilder();
                                                                                this.SQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals_Info WITH(ROWLOCK)");
                                                                                this.SQL.Append(" SET Option_Link_No = '").Append(fxDealNo).Append("'");
                                                                                this.SQL.Append(" WHERE OptionID = " + outputSaveDealDataDataContract.Misc_Long4);
                                                                                if (!iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                                                                                {
                                                                                    blnSuccess = false;
                                                                                    if (blnLocalConnection)
                                                                                    {
                                                                                        iFINIQDBAccess.RollBackTransaction(true);
                                                                                    }
                                                                                    return blnSuccess;
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // Reached when the second SetDealsFXData call
                                                                            // reports Process_Status false; rolls back a local
                                                                            // transaction and returns false.
                                                                            blnSuccess = false;
                                                                            if (blnLocalConnection)
                                                                            {
                                                                                iFINIQDBAccess.RollBackTransaction(true);
                                                                            }
                                                                            return blnSuccess;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Reached when the DealsFX insert returns false.
                                                                    blnSuccess = false;
                                                                    if (blnLocalConnection)
                                                                    {
                                                                        iFINIQDBAccess.RollBackTransaction(true);
                                                                    }
                                                                    return blnSuccess;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Reached when the first SetDealsFXData call reports
                                                                // Process_Status false; nothing from the FX steps
                                                                // has been written yet, but the deal rows inserted
                                                                // above are rolled back with the local transaction.
                                                                blnSuccess = false;
                                                                if (blnLocalConnection)
                                                                {
                                                                    iFINIQDBAccess.RollBackTransaction(true);
                                                                }
                                                                return blnSuccess;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            blnSuccess = false;
                                                            if (blnLocalConnection)
                                                            {
                                                                iFINIQDBAccess.RollBackTransaction(true);
                                                            }
                                                            return blnSuccess;
                                                        }
                                                    }
                                                    // The age document rows are written for every
                                                    // customer type except the exact text
                                                    // "NON-INDIVIDUAL", and only when age validation is
                                                    // "Y"; any other spelling of the type counts as
                                                    // individual.
                                                    if (oSaveDealDataDataContract.p_strCustomerType != "NON-INDIVIDUAL" && oConfigsDataContract.ValidateAccountHoldersAge == "Y")
                                                    {
                                                        this.SQL = new StringBuilder();
                                                        this.SQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals_Output ");
                                                        this.SQL.Append(" (OptionID,Cust_Age_DocGen_Info1,Cust_Age_DocGen_Info2,Cust_Age_DocGen_Info3,Cust_Age_DocGen_Info4,Cust_Age_DocGen_Info5)");
                                                        this.SQL.Append(" VALUES (");
                                                        this.SQL.Append(oSaveDealDataDataContract.O_lngOptionID);
                                                        // The five DocGen info texts are quoted unchanged; a
                                                        // successful insert is one of the places that sets
                                                        // the result to true.
                                                        this.SQL.Append(",'").Append(oSaveDealDataDataContract.DealsOutput_Cust_Age_DocGen_Info1).Append("'");
                                                        this.SQL.Append(",'").Append(oSaveDealDataDataContract.DealsOutput_Cust_Age_DocGen_Info2).Append("'");
                                                        this.SQL.Append(",'").Append(oSaveDealDataDataContract.DealsOutput_Cust_Age_DocGen_Info3).Append("'");
                                                        this.SQL.Append(",'").Append(oSaveDealDataDataContract.DealsOutput_Cust_Age_DocGen_Info4).Append("'");
                                                        this.SQL.Append(",'").Append(oSaveDealDataDataContract.DealsOutput_Cust_Age_DocGen_Info5).Append("'");
                                                        this.SQL.Append(" )");
                                                        if (iFINIQDBAccess.ExecuteSQL(this.SQL.ToString()))
                                                        {
                                                            blnSuccess = true;
                                                        }
                                                        else
                                                        {
                                                            blnSuccess = false;
                                                            if (blnLocalConnection)
                                                            {
                                                                iFINIQDBAccess.RollBackTransaction(true);
                                                            }
                                                            return blnSuccess;
                                                        }
                                                    }
                                                    // The KYC step writes Deals_Output for the new deal
                                                    // in one of two ways, depending on whether the
                                                    // customer changed in this amendment.
                                                    if (oConfigsDataContract.DCDMOD_EnableKYCCheck)
                                                    {
                                                        bool blnIsIndividual = false;
                                                        // The compare is between texts: Old_Customer_ID 1001
                                                        // and Deals_CustomerId "1001" count as the same
                                                        // customer and take the PAN branch, while " 1001"
                                                        // with a space counts as a change.
                                                        if (oSaveDealDataDataContract.Old_Customer_ID.ToString() != oSaveDealDataDataContract.Deals_CustomerId)
                                                        {
                                                            // For a changed customer the output row is written
                                                            // straight away with the CIP contract as passed,
                                                            // without the individual-account check.
                                                            if (this.DB_IUD_DealsOutput(oSaveDealDataDataContract.O_lngOptionID, oConfigsDataContract, oSaveDealDataDataContract, oCIPInfoDataContract, iFINIQDBAccess))
                                                            {
                                                                blnSuccess = true;
                                                            }
                                                            else
                                                            {
                                                                blnSuccess = false;
                                                                if (blnLocalConnection)
                                                                {
                                                                    iFINIQDBAccess.RollBackTransaction(true);
                                                                }
                                                                return blnSuccess;
                                                            }
                                                        }
                                                        else if (this.DB_Is_PAN_Individual(oSaveDealDataDataContract.Deals_CustomerId.ToString(), ref blnIsIndividual, iFINIQDBAccess))
                                                        {
                                                            blnSuccess = true;
                                                            if (blnIsIndividual)
                                                            {
                                                                // The CIP contract is flagged as individual before
                                                                // DB_IUD_DealsOutput is called, so that call, and
                                                                // the caller afterwards, sees the flag.
                                                                oCIPInfoDataContract.IsIndividualAccount = blnIsIndividual;
                                                                if (this.DB_IUD_DealsOutput(oSaveDealDataDataContract.O_lngOptionID, oConfigsDataContract, oSaveDealDataDataContract, oCIPInfoDataContract, iFINIQDBAccess))
                                                                {
                                                                    blnSuccess = true;
                                                                }
                                                                else
                                                                {
                                                                    blnSuccess = false;
                                                                    if (blnLocalConnection)
                                                                    {
                                                                        iFINIQDBAccess.RollBackTransaction(true);
                                                                    }
                                                                    return blnSuccess;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // A non-individual PAN writes no output row and sets
                                                                // the caller's CIP contract flag to false.
                                                                oCIPInfoDataContract.IsIndividualAccount = false;
                                                            }
                                                        }
                                                    }
                                                    // Only a locally opened transaction is committed
                                                    // here; with the caller's accessor, every write
                                                    // above stays pending until the caller commits or
                                                    // rolls back.
                                                    if (blnLocalConnection)
                                                    {
                                                        iFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                                                    }
                                                    return blnSuccess;
                                                }
                                                // Reached when the Processing_Status insert for the
                                                // new deal fails; everything written so far is
                                                // rolled back when this method owns the transaction.
                                                blnSuccess = false;
                                                if (blnLocalConnection)
                                                {
                                                    iFINIQDBAccess.RollBackTransaction(true);
                                                }
                                                return blnSuccess;
                                            }
                                            // Reached when the Deals_Info insert for the new deal
                                            // fails.
                                            blnSuccess = false;
                                            if (blnLocalConnection)
                                            {
                                                iFINIQDBAccess.RollBackTransaction(true);
                                            }
                                            return blnSuccess;
                                        }
                                        // Reached when the DealsMisc insert for the new deal
                                        // fails.
                                        blnSuccess = false;
                                        if (blnLocalConnection)
                                        {
                                            iFINIQDBAccess.RollBackTransaction(true);
                                        }
                                        return blnSuccess;
                                    }
                                    // Reached when the Deals insert for the new deal fails; the
                                    // old deal's updates and audits are undone with the local
                                    // transaction.
                                    blnSuccess = false;
                                    if (blnLocalConnection)
                                    {
                                        iFINIQDBAccess.RollBackTransaction(true);
                                    }
                                    return blnSuccess;
                                }
                                // Reached when the post-update audit returns false, after all four
                                // updates on the old deal have run.
                                blnSuccess = false;
                                if (blnLocalConnection)
                                {
                                    iFINIQDBAccess.RollBackTransaction(true);
                                }
                                return blnSuccess;
                            }
                            // Reached when the Processing_Status update on the old deal fails.
                            blnSuccess = false;
                            if (blnLocalConnection)
                            {
                                iFINIQDBAccess.RollBackTransaction(true);
                            }
                            return blnSuccess;
                        }
                        // Reached when the DealsMisc update on the old deal fails.
                        blnSuccess = false;
                        if (blnLocalConnection)
                        {
                            iFINIQDBAccess.RollBackTransaction(true);
                        }
                        return blnSuccess;
                    }
                    // Reached when setting the old deal's OptionActivationFlag to '1' fails.
                    blnSuccess = false;
                    if (blnLocalConnection)
                    {
                        iFINIQDBAccess.RollBackTransaction(true);
                    }
                    return blnSuccess;
                }
                // Reached when the pre-update audit returns false, before any row of the old deal
                // is changed.
                blnSuccess = false;
                if (blnLocalConnection)
                {
                    iFINIQDBAccess.RollBackTransaction(true);
                }
                return blnSuccess;
            }
            catch (Exception)
            {
                // Any exception in the try, such as a failed number or date parse, a null setting
                // or a database error thrown by the accessor, ends here; a local transaction is
                // rolled back, and the exception itself is not rethrown, so the caller only sees
                // false.
                blnSuccess = false;
                if (blnLocalConnection)
                {
                    iFINIQDBAccess.RollBackTransaction(true);
                }
                return blnSuccess;
            }
        }
    }
}
