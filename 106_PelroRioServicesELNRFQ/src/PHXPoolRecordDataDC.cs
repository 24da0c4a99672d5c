/*
 * Describes one pool record for a product as a data contract of string members. It covers the
 * product and its underlying share, tenor, currency, solve-for and pricing terms, KI and KO
 * settings, pool limits, and the codes that tie the record to an RFQ and pool. As with the other
 * contracts here, each property name is the wire name and no value is validated or typed.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class PHXPoolRecordDataDC
    {
        [DataMember]
        public string PHXType { get; set; }

        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string Share { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string TenorType { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string SolveFor { get; set; }

        [DataMember]
        public string StrikePercentage { get; set; }

        /// <summary>
        /// The price member here is OfferPrice, and guaranteed duration is GuDuration and
        /// GuDurationType, where the detail contracts use other names, so copying between them must
        /// be mapped by hand.
        /// </summary>
        [DataMember]
        public string OfferPrice { get; set; }

        [DataMember]
        public string CouponPercentage { get; set; }

        [DataMember]
        public string Upfront { get; set; }

        [DataMember]
        public string KI_Level { get; set; }

        [DataMember]
        public string KI_Type { get; set; }

        [DataMember]
        public string KO_Level { get; set; }

        [DataMember]
        public string KO_Type { get; set; }

        [DataMember]
        public string GuDuration { get; set; }

        [DataMember]
        public string GuDurationType { get; set; }

        [DataMember]
        public string KI_ObservationFrequency { get; set; }

        [DataMember]
        public string RecommendedFlag { get; set; }

        [DataMember]
        public string Notional { get; set; }

        [DataMember]
        public string PPCODE { get; set; }

        /// <summary>
        /// PPCODE and PPID are distinct members, and RFQID is spelled differently from
        /// Internal_RFQ_ID elsewhere.
        /// </summary>
        [DataMember]
        public string RFQID { get; set; }

        [DataMember]
        public string PPID { get; set; }

        [DataMember]
        public string LockVal { get; set; }

        [DataMember]
        public string EOP_OrderPoolCode { get; set; }

        /// <summary>
        /// Pool minimum, maximum, minimum order size and increment are plain strings, so nothing
        /// here checks that minimum does not exceed maximum.
        /// </summary>
        [DataMember]
        public string PoolMinimum { get; set; }

        [DataMember]
        public string PoolMaximum { get; set; }

        [DataMember]
        public string MinOrderSize { get; set; }

        [DataMember]
        public string MinIncrement { get; set; }

        [DataMember]
        public string ELNType { get; set; }

        [DataMember]
        public string EOP_BookingCenter { get; set; }

    }
}
