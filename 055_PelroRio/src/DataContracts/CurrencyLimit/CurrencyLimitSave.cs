/*
 * Carries currency limit rows into the delete, insert/update, verify and reject operations of
 * ICurrencyLimit, each of which takes an array of them. ID, EntityID and every amount are strings,
 * so this contract does no numeric checking of its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CurrencyLimit
{
    /// <summary>
    /// No Order is set, so DataContractSerializer writes the members alphabetically by name rather
    /// than in declared order.
    /// </summary>
    [DataContract]
    public class CurrencyLimitSave 
    {
        [DataMember]
        public String ID { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string Limit { get; set; }

        [DataMember]
        public string LimitUtilized { get; set; }
        [DataMember]
        public string LimitRemaining { get; set; }
        [DataMember]
        public DateTime? LimitLastUtilizedAt { get; set; }
        [DataMember]
        public string ActiveYN { get; set; }
        [DataMember]
        public string BankCcyEqvt { get; set; }
        [DataMember]
        public string EntityID { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        /// <summary>
        /// CreatedAt is a string here, while LimitLastUtilizedAt and the verify and reject times
        /// are DateTime?.
        /// </summary>
        [DataMember]
        public string CreatedAt { get; set; }
        [DataMember]
        public string Buy_LimitRemaining { get; set; }
        [DataMember]
        public string Sell_LimitRemaining { get; set; }
        [DataMember]
        public String Verify_YN { get; set; }
        [DataMember]
        public DateTime? Verified_At { get; set; }
        [DataMember]
        public String Verified_By { get; set; }
        [DataMember]
        public String Rejected_YN { get; set; }
        [DataMember]
        public DateTime? Rejected_At { get; set; }
        [DataMember]
        public String Rejected_By { get; set; }

        

    }
}
