/*
 * Serializable record of a customer group: a numeric CustomerId and name plus created, deleted and
 * verified audit pairs.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class CustomerGroup
    {
        [DataMember]
        public long CustomerId { get; set; }
        [DataMember]
        public String CustomerName { get; set; }
        /// <summary>
        /// The audit timestamps are strings, not DateTime, so their format is set by whoever fills
        /// them.
        /// </summary>
        [DataMember]
        public string CreatedAt { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        [DataMember]
        public string DeletedAt { get; set; }
        [DataMember]
        public string DeletedBy { get; set; }
        [DataMember]
        public string VerifiedAt { get; set; }
        [DataMember]
        public string VerifiedBy { get; set; }
       
    }
}
