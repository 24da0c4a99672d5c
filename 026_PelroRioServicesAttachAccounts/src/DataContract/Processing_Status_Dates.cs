/*
 * Carries one yes/no flag per deal processing step, covering entry, amendment, confirmation, cash
 * in and out, knock-in and knock-out, rate fixing, accrual and MTM runs, advices and instruction
 * attachment. Every property is a bool data member, so each one serializes and none holds an
 * actual date or time despite the _At suffix. A flag that is left unset, or is missing from an
 * incoming message, reads as false.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.Services.AttachAccounts.DataContract
{
    [DataContract()]
    public class Processing_Status_Dates
    {
        [DataMember()]
        public bool Entered_At { get; set; }

        [DataMember()]
        public bool Completed_At { get; set; }

        [DataMember()]
        public bool Amended_At { get; set; }

        [DataMember()]
        public bool PreConfirmed_At { get; set; }

        [DataMember()]
        public bool Confirmed_At { get; set; }

        [DataMember()]
        public bool CashIn_At { get; set; }

        [DataMember()]
        public bool CashOut_At { get; set; }

        [DataMember()]
        public bool KnockedIn_At { get; set; }

        [DataMember()]
        public bool KnockedOut_At { get; set; }

        [DataMember()]
        public bool PreMatured_At { get; set; }

        [DataMember()]
        public bool RateFixed_At { get; set; }

        [DataMember()]
        public bool FixingConfirmed_At { get; set; }

        [DataMember()]
        public bool Deleted_At { get; set; }
        
        [DataMember()]
        public bool MTMGen_At { get;set;}

        [DataMember()]
        public bool B2BGen_At { get;set;}

        [DataMember()]
        public bool Rollover_At { get;set;}

        [DataMember()]
        public bool MM_Accrual_At { get;set;}

        [DataMember()]
        public bool MM_MTM_At { get;set;}

        [DataMember()]
        public bool Option_Accrual_At { get;set;}

        [DataMember()]
        public bool Option_MTM_At { get;set;}

        [DataMember()]
        public bool FOSIAttached_At { get;set;}

        [DataMember()]
        public bool BOSIAttached_At { get;set;}

        /// <summary>
        /// The ExtKey flags pair a short code with a WithCustomer or WithInternal side, and not
        /// every pairing exists: PREM appears only with internal, while RCF and MCF appear only
        /// with customer.
        /// </summary>
        [DataMember()]
        public bool ExtKey_MM_WithCustomer_At { get;set;}

        [DataMember()]
        public bool ExtKey_OPT_WithCustomer_At { get;set;}

        [DataMember()]
        public bool ExtKey_MM_WithInternal_At { get;set;}

        [DataMember()]
        public bool ExtKey_PREM_WithInternal_At { get;set;}
        
        [DataMember()]
        public bool ExtKey_OPT_WithInternal_At { get;set;}

        [DataMember()]
        public bool ExtKey_RCF_WithCustomer_At { get;set;}

        [DataMember()]
        public bool ExtKey_MCF_WithCustomer_At { get;set;}

        [DataMember()]
        public bool Fixing_Advice_Generated_At { get;set;}

        [DataMember()]
        public bool Cancellation_Advice_Generated_At { get;set;}

        [DataMember()]
        public bool Internal_Termsheet_Generated_At {get;set;}
        
        [DataMember()]
        public bool CRSIAttached_At { get;set;}
        
        /// <summary>
        /// Ends in _By rather than _At but, like every other member, is a bool, so it records no
        /// user.
        /// </summary>
        [DataMember()]
        public bool CRSIAttached_By {get;set;} 
    }

}
