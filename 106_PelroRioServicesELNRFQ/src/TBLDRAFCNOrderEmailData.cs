/*
 * Holds the string fields for one order email as a flat data contract: identifiers, strike and
 * exchange, non-call period, KO and KI barriers with their types, CouponPA and Couponfreq, up to
 * four underlyings, issuer details and pricing fields. It shares no base type with the other
 * email-data classes, so a field they have in common, such as RFQID or Upfront, must be changed in
 * each class separately.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class TBLDRAFCNOrderEmailData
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
        public String NonCallPeriod { get; set; }
        [DataMember]
        public String KOBarrier { get; set; }
        [DataMember]
        public String KOType { get; set; }
        [DataMember]
        public String KIBarrier { get; set; }
        [DataMember]
        public String KIType { get; set; }
        [DataMember]
        public String CouponPA { get; set; }
        [DataMember]
        public String Tenor { get; set; }
        [DataMember]
        public String Couponfreq { get; set; }
        /// <summary>
        /// Only four underlying slots exist, so a fifth underlying has no member to go into.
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
        public String Guaranteed { get; set; }
        [DataMember]
        public String OrderEmailClick { get; set; }
        [DataMember]
        public String Upfront { get; set; }
        [DataMember]
        public String IBPrice { get; set; }
    }
}
