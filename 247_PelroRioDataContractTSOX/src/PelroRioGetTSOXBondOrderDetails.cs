/*
 * Reports one bond order with its status and reject reason, plus the order terms: quantity, price,
 * ISIN, settlement, trade date, party, time in force and expiry. Every member is required.
 * Elements appear in ascending Order under their own namespace, with wire names pinned in upper
 * case.
 */
using System;
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXBondOrderDetails/")]
    public class PelroRioGetTSOXBondOrderDetails
    {
        /// <summary>
        /// ORDER_ID is a 64-bit long, while CLIENT_ORDER_ID is free text and is not parsed.
        /// </summary>
        [DataMember(Name = "ORDER_ID", IsRequired = true, Order = 1)]
        public long ORDER_ID { get; set; }

        [DataMember(Name = "CLIENT_ORDER_ID", IsRequired = true, Order = 2)]
        public string CLIENT_ORDER_ID { get; set; }

        [DataMember(Name = "Status", IsRequired = true, Order = 3)]
        public string Status { get; set; }

        /// <summary>
        /// Reject_Reason is required even for orders that were not rejected. A null value is sent
        /// as a nil element, which still satisfies the check.
        /// </summary>
        [DataMember(Name = "Reject_Reason", IsRequired = true, Order = 4)]
        public string Reject_Reason { get; set; }

        [DataMember(Name = "ISINCODE_TYPE", IsRequired = true, Order = 5)]
        public string ISINCODE_TYPE { get; set; }

        /// <summary>
        /// ORDER_QTY and PRICE are float values, so a value like 12345678.5 is stored as 12345678.
        /// </summary>
        [DataMember(Name = "ORDER_QTY", IsRequired = true, Order = 6)]
        public float ORDER_QTY { get; set; }

        [DataMember(Name = "ORDER_TYPE", IsRequired = true, Order = 7)]
        public string ORDER_TYPE { get; set; }

        [DataMember(Name = "CLIENT_DIRECTION", IsRequired = true, Order = 8)]
        public string CLIENT_DIRECTION { get; set; }

        [DataMember(Name = "PRICE", IsRequired = true, Order = 9)]
        public float PRICE { get; set; }

        [DataMember(Name = "ISIN_CODE", IsRequired = true, Order = 10)]
        public string ISIN_CODE { get; set; }

        [DataMember(Name = "SYMBOL", IsRequired = true, Order = 11)]
        public string SYMBOL { get; set; }

        [DataMember(Name = "TRANS_TIME", IsRequired = true, Order = 12)]
        public DateTime TRANS_TIME { get; set; }

        /// <summary>
        /// Order values only fix relative position. The step from 12 to 14 leaves the element
        /// sequence unchanged.
        /// </summary>
        [DataMember(Name = "SETTLEMENT_TYPE", IsRequired = true, Order = 14)]
        public string SETTLEMENT_TYPE { get; set; }

        [DataMember(Name = "SETTLEMENT_DATE", IsRequired = true, Order = 15)]
        public DateTime SETTLEMENT_DATE { get; set; }

        [DataMember(Name = "TRADE_DATE", IsRequired = true, Order = 16)]
        public DateTime TRADE_DATE { get; set; }

        [DataMember(Name = "PRICE_TYPE", IsRequired = true, Order = 17)]
        public string PRICE_TYPE { get; set; }

        /// <summary>
        /// QTY_TYPE must be a whole 32-bit number in the XML, otherwise reading fails.
        /// </summary>
        [DataMember(Name = "QTY_TYPE", IsRequired = true, Order = 18)]
        public int QTY_TYPE { get; set; }

        [DataMember(Name = "ORDER_INQUIRY", IsRequired = true, Order = 19)]
        public string ORDER_INQUIRY { get; set; }

        [DataMember(Name = "SETTLEMENT_CURRENCY", IsRequired = true, Order = 20)]
        public string SETTLEMENT_CURRENCY { get; set; }

        
        [DataMember(Name = "PARTY_ID", IsRequired = true, Order = 21)]
        public string PARTY_ID { get; set; }


        [DataMember(Name = "TIME_IN_FORCE", IsRequired = true, Order = 22)]
        public string TIME_IN_FORCE { get; set; }

        [DataMember(Name = "ORDER_REQUESTED_YN", IsRequired = true, Order = 23)]
        public string ORDER_REQUESTED_YN { get; set; }

        /// <summary>
        /// EXPIRY_DATE is a non-nullable DateTime, so an order with no expiry still sends
        /// DateTime.MinValue unless a value is assigned.
        /// </summary>
        [DataMember(Name = "EXPIRY_DATE", IsRequired = true, Order = 24)]
        public DateTime EXPIRY_DATE { get; set; }


    }

}
