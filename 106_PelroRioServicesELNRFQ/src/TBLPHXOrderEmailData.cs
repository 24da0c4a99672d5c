/*
 * Holds the string fields for one order email as a flat data contract, with 28 members, the most
 * of any email-data class. They cover the non-call period, KO and KI barriers with their types,
 * coupon barrier and type, guaranteed duration, FixedCoupon, CouponPA, StepDown, Couponfreq, up to
 * four underlyings, issuer data and pricing. Every member is a [DataMember] serialized under its
 * own name, in alphabetical order since no Order is given.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class TBLPHXOrderEmailData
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
        /// <summary>
        /// CouponBarrier, CouponType, GuaranteedDuration, FixedCoupon and StepDown do not appear in
        /// TBLDRAFCNOrderEmailData, which has Guaranteed instead. Otherwise the two classes match
        /// by member name but remain separate types.
        /// </summary>
        [DataMember]
        public String CouponBarrier { get; set; }
        [DataMember]
        public String CouponType { get; set; }
        [DataMember]
        public String GuaranteedDuration { get; set; }
        [DataMember]
        public String FixedCoupon { get; set; }
        [DataMember]
        public String CouponPA { get; set; }
        [DataMember]
        public String StepDown { get; set; }
        [DataMember]
        public String Tenor { get; set; }
        [DataMember]
        public String Couponfreq { get; set; }        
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
