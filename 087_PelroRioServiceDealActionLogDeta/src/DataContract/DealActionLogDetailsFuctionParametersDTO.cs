/*
 * Bundles every filter input that DB_Get_TrancheDeals_Details takes as its single argument. These
 * are a date range with a date-type selector, free-text criteria, product and entity ids,
 * customer, branch, issuer, scheme, RM and login names, a deal number, an ISIN, and two flags.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.DealActionLogDetails.DataContract
{
    public class DealActionLogDetailsFuctionParametersDTO
    {
        /// <summary>
        /// Dates arrive as strings, so the caller and the service must agree on their format;
        /// nothing in this contract parses or checks them.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string fromDate { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string toDate { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string strCriteria { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string strDateType { get; set; }

        /// <summary>
        /// The ids are numeric longs, so a value never assigned defaults to 0.
        /// </summary>
        [DataMember(IsRequired = true, Order = 5)]
        public long lngProductId { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public long lngEntityId { get; set; }

        /// <summary>
        /// This is the only bool member; left unset, it is false.
        /// </summary>
        [DataMember(IsRequired = true, Order = 7)]
        public bool CHKLRC { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public String StrCustID { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public String PrdType { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public String Branch { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public String Issuer { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public String Scheme { get; set; }

        [DataMember(IsRequired = true, Order = 13)]
        public String RM { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public String LoginName { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public string DealNo { get; set; }

        /// <summary>
        /// This flag is a string rather than a bool, so any text value passes through the contract.
        /// </summary>
        [DataMember(IsRequired = true, Order = 16)]
        public string DocGenYN { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public string strisin { get; set; }
    }
}
