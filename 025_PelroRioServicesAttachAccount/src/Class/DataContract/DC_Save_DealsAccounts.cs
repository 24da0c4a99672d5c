/*
 * Defines three WCF data contracts used when saving deal accounts. DC_Save_DealsAccounts is the
 * single argument of DB_Save_DealsAccounts and bundles the rows to save, the rows to delete, an
 * overdraft detail object, the deal number, and a set of switches carried as strings or bools.
 * DC_Overdraft_Collateral_Master describes one overdraft collateral record with identifiers, audit
 * who/when pairs, export markers and spare text fields. DC_Processing_Status_Dates holds one
 * boolean per processing status.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AttachAccount.Class.DataContract
{
    /// <summary>
    /// Carries the deal's rows and the settings that govern the save in one message, so this one
    /// object is everything the save operation receives.
    /// </summary>
    [DataContract]
    public class DC_Save_DealsAccounts
    {
        /// <summary>
        /// Rows to write and rows to remove travel as two separate arrays of the same type, and
        /// either may be null if the sender leaves it unset.
        /// </summary>
        [DataMember]
        public DC_SI_Capture[] i_udt_SI_Save_Capture { get; set; }
        [DataMember]
        public DC_SI_Capture[] i_udt_SI_Delete_Capture { get; set; }
        /// <summary>
        /// A single object rather than an array, so one set of overdraft details applies to the
        /// whole deal.
        /// </summary>
        [DataMember]
        public DC_SI_OD_Details i_udt_SI_OD_Details { get; set; }

        /// <summary>
        /// The deal number is a long and deserializes to 0 when the sender omits it.
        /// </summary>
        [DataMember]
        public long lngDealNo { get; set; }
        /// <summary>
        /// These feature switches are strings, not bools, so the spellings they accept are decided
        /// by the code that compares them, not by this contract.
        /// </summary>
        [DataMember]
        public string EnableAttachAccountTrail { get; set; }
        [DataMember]
        public string UseProductTypeInDealsAccounts { get; set; }
        /// <summary>
        /// blnCloseConn and blnUpdateODFlag are real bools and default to false when omitted.
        /// </summary>
        [DataMember]
        public bool blnCloseConn { get; set; }
        [DataMember]
        public bool blnUpdateODFlag { get; set; }
        /// <summary>
        /// strODFlag is separate from blnUpdateODFlag, and the bool places no limit on the string's
        /// value here.
        /// </summary>
        [DataMember]
        public string strODFlag { get; set; }
        [DataMember]
        public long lngDealsMainDealerBookID { get; set; }
        /// <summary>
        /// Declared beside the inputs; DB_Save_DealsAccounts returns only a bool, so this member is
        /// not part of that operation's result.
        /// </summary>
        [DataMember]
        public string o_strWarningMessage { get; set; }
        /// <summary>
        /// The bool and the reason string travel separately, and nothing here requires a reason
        /// when the bool is true.
        /// </summary>
        [DataMember]
        public bool i_blnUpdateConfoReason { get; set; }
        [DataMember]
        public string i_strConfoReason { get; set; }
        [DataMember]
        public string Enable_Auto_PCI_FD_Account_Number_Preallocation { get; set; }
        [DataMember]
        public string FDAccountTransactionMismatchAllowed { get; set; }
        [DataMember]
        public string CaptureDebitRemarkInATTACC { get; set; }
        [DataMember]
        public string OverdraftFeatureEnabled { get; set; }
        [DataMember]
        public string Auto_Verify_In_OD_PCI { get; set; }
        [DataMember]
        public string SaveAccountsInOldTable { get; set; }
        [DataMember]
        public string AddConfoTypeDetailsFromATTACC { get; set; }
        [DataMember]
        public string g_AP_User { get; set; }
        [DataMember]
        public string AccountNumberValidationMethod { get; set; }
        [DataMember]
        public string NewFDCreatedAccountSize { get; set; }
        /// <summary>
        /// The entity ID is a string here, while DC_Overdraft_Collateral_Master and
        /// SI_AC_Lookup_Struct hold it as a long, so a conversion is needed where they meet.
        /// </summary>
        [DataMember]
        public string strEntityID { get; set; }
    }

    /// <summary>
    /// One collateral record. Identifiers are longs, every date and time (including the audit At
    /// members) is a string, and each YN marker is also a string.
    /// </summary>
    [DataContract]
    public class DC_Overdraft_Collateral_Master
    {
        [DataMember]
        public long lngOCM_ID { get; set; }
        /// <summary>
        /// lngOCM_Link_No has a companion bool, blnSkip_Link_No, at the end of the class.
        /// </summary>
        [DataMember]
        public long lngOCM_Link_No { get; set; }
        [DataMember]
        public string strOCM_Collateral_Type { get; set; }
        [DataMember]
        public string strOCM_OD_Account_No { get; set; }
        [DataMember]
        public string strOCM_Reference_No { get; set; }
        [DataMember]
        public string strOCM_Parent_Ref_Type { get; set; }
        [DataMember]
        public string strOCM_Parent_Ref_ID { get; set; }
        [DataMember]
        public string strOCM_Action { get; set; }
        [DataMember]
        public string strOCM_Start_Date { get; set; }
        [DataMember]
        public string strOCM_End_Date { get; set; }
        [DataMember]
        public string strOCM_Depo_Ccy { get; set; }
        [DataMember]
        public string strOCM_Alt_Ccy { get; set; }
        [DataMember]
        public string strOCM_Repayment1 { get; set; }
        [DataMember]
        public string strOCM_Repayment2 { get; set; }
        [DataMember]
        public string strOCM_Deal_Ref_No { get; set; }
        [DataMember]
        public string strOCM_Product_Type { get; set; }
        [DataMember]
        public string strOCM_External_Ac_Type { get; set; }
        [DataMember]
        public string strOCM_Remark1 { get; set; }
        [DataMember]
        public string strOCM_Remark2 { get; set; }
        [DataMember]
        public long lngOCM_Entity_ID { get; set; }
        /// <summary>
        /// Each audit step (created, updated, deleted, released, link verification, delink
        /// verification and the two export steps) is stored as a who string and a when string, and
        /// nothing here forces both halves to be set together.
        /// </summary>
        [DataMember]
        public string strOCM_Created_By { get; set; }
        [DataMember]
        public string strOCM_Created_At { get; set; }
        [DataMember]
        public string strOCM_Updated_By { get; set; }
        [DataMember]
        public string strOCM_Updated_At { get; set; }
        [DataMember]
        public string strOCM_Deleted_By { get; set; }
        [DataMember]
        public string strOCM_Deleted_At { get; set; }
        [DataMember]
        public string strOCM_Released_By { get; set; }
        [DataMember]
        public string strOCM_Released_At { get; set; }
        [DataMember]
        public string strOCM_Link_Verified_YN { get; set; }
        [DataMember]
        public string strOCM_Link_Verified_By { get; set; }
        [DataMember]
        public string strOCM_Link_Verified_At { get; set; }
        [DataMember]
        public string strOCM_Delink_Verified_YN { get; set; }
        [DataMember]
        public string strOCM_Delink_Verified_By { get; set; }
        [DataMember]
        public string strOCM_Delink_Verified_At { get; set; }
        [DataMember]
        public string strOCM_Hogan_Lien_Exported_YN { get; set; }
        [DataMember]
        public string strOCM_Hogan_Lien_Exported_At { get; set; }
        [DataMember]
        public string strOCM_Hogan_Lien_Exported_By { get; set; }
        [DataMember]
        public string strOCM_Hogan_Maturity_Exported_YN { get; set; }
        [DataMember]
        public string strOCM_Hogan_Maturity_Exported_At { get; set; }
        [DataMember]
        public string strOCM_Hogan_Maturity_Exported_By { get; set; }
        [DataMember]
        public string strOCM_Source { get; set; }
        [DataMember]
        public string strOCM_Misc1 { get; set; }
        [DataMember]
        public string strOCM_Misc2 { get; set; }
        [DataMember]
        public string strOCM_Misc3 { get; set; }
        [DataMember]
        public string strOCM_Misc4 { get; set; }
        [DataMember]
        public string strOCM_Misc5 { get; set; }
        /// <summary>
        /// The only bool in the class; it defaults to false when omitted.
        /// </summary>
        [DataMember]
        public bool blnSkip_Link_No { get; set; }

    }

    /// <summary>
    /// Despite the _At names, every member is a bool and not a timestamp, so this marks yes or no
    /// per processing status; a new or unset instance has all of them false.
    /// </summary>
    [DataContract]
    public class DC_Processing_Status_Dates
    {
        [DataMember]
        public bool Entered_At { get; set; }
        [DataMember]
        public bool Completed_At { get; set; }
        [DataMember]
        public bool Amended_At { get; set; }
        [DataMember]
        public bool PreConfirmed_At { get; set; }
        [DataMember]
        public bool Confirmed_At { get; set; }
        [DataMember]
        public bool CashIn_At { get; set; }
        [DataMember]
        public bool CashOut_At { get; set; }
        [DataMember]
        public bool KnockedIn_At { get; set; }
        [DataMember]
        public bool KnockedOut_At { get; set; }
        [DataMember]
        public bool PreMatured_At { get; set; }
        [DataMember]
        public bool RateFixed_At { get; set; }
        [DataMember]
        public bool FixingConfirmed_At { get; set; }
        [DataMember]
        public bool Deleted_At { get; set; }
        [DataMember]
        public bool MTMGen_At { get; set; }
        [DataMember]
        public bool B2BGen_At { get; set; }
        [DataMember]
        public bool Rollover_At { get; set; }
        [DataMember]
        public bool MM_Accrual_At { get; set; }
        [DataMember]
        public bool MM_MTM_At { get; set; }
        [DataMember]
        public bool Option_Accrual_At { get; set; }
        [DataMember]
        public bool Option_MTM_At { get; set; }
        [DataMember]
        public bool FOSIAttached_At { get; set; }
        [DataMember]
        public bool BOSIAttached_At { get; set; }
        [DataMember]
        public bool ExtKey_MM_WithCustomer_At { get; set; }
        [DataMember]
        public bool ExtKey_OPT_WithCustomer_At { get; set; }
        [DataMember]
        public bool ExtKey_MM_WithInternal_At { get; set; }
        [DataMember]
        public bool ExtKey_PREM_WithInternal_At { get; set; }
        [DataMember]
        public bool ExtKey_OPT_WithInternal_At { get; set; }
        [DataMember]
        public bool ExtKey_RCF_WithCustomer_At { get; set; }
        [DataMember]
        public bool ExtKey_MCF_WithCustomer_At { get; set; }
        [DataMember]
        public bool Fixing_Advice_Generated_At { get; set; }
        [DataMember]
        public bool Cancellation_Advice_Generated_At { get; set; }
        [DataMember]
        public bool Internal_Termsheet_Generated_At { get; set; }
    }

}
