/*
 * Holds the string fields for one order email as a flat data contract: identifiers, currency,
 * strike, barrier and coupon terms, up to four underlyings, issuer details, OrderEmailClick,
 * Upfront and IBPrice. Every member is a serialized [DataMember], and values pass through as text
 * with no checks.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{

    [DataContract]
    public class TBLBENOrderEmailData
    {
        [DataMember]
        public String RFQID { get; set; }
        [DataMember]
        public String PDDRef { get; set; }
        [DataMember]
        public String Product { get; set; }
        [DataMember]
        public String Currency { get; set; }
        [DataMember]
        public String Strike { get; set; }
        [DataMember]
        public String Exchange { get; set; }
        [DataMember]
        public String KIBarrier { get; set; }
        [DataMember]
        public String KIType { get; set; }
        [DataMember]
        public String Coupon { get; set; }
        [DataMember]
        public String Tenor { get; set; }
        /// <summary>
        /// Underlying1 to Underlying4 are fixed slots, so at most four underlyings fit; any slot
        /// the caller does not set stays null.
        /// </summary>
        [DataMember]
        public String Underlying1 { get; set; }
        [DataMember]
        public String Underlying2 { get; set; }
        [DataMember]
        public String Underlying3 { get; set; }
        [DataMember]
        public String Underlying4 { get; set; }
        [DataMember]
        public String Issuer { get; set; }
        [DataMember]
        public String CreditRating { get; set; }
        [DataMember]
        public String OrderEmailClick { get; set; }
        [DataMember]
        public String Upfront { get; set; }
        [DataMember]
        public String IBPrice { get; set; }
    }
}
