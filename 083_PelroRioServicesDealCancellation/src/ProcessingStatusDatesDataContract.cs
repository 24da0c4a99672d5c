/*
 * Holds a set of flags, one for each processing status or event, carried as a serializable data
 * contract. Every member is a bool auto-property marked DataMember, so each one serializes as true
 * or false and nothing here stores a time value. The class has no logic, constructor or
 * validation, so callers set and read the flags directly.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DealCancellation
{
    [DataContract]
    public class ProcessingStatusDatesDataContract
    {
        #region "---------- Dates ----------"
        /// <summary>
        /// These DataMember attributes set no Name, so each serialized element takes its property
        /// name exactly, underscores included, and renaming a property changes the wire contract.
        /// </summary>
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
        /// <summary>
        /// The ExtKey_ members are separate bools, one for each prefix and With suffix combination,
        /// and no member covers them as a group.
        /// </summary>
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
        [DataMember]
        public bool CRSIAttached_At { get; set; }
        /// <summary>
        /// CRSIAttached_By sits in the same region and is a bool like the _At members, so it
        /// serializes the same way.
        /// </summary>
        [DataMember]
        public bool CRSIAttached_By { get; set; }
        #endregion //----- Dates -----

    }
}
