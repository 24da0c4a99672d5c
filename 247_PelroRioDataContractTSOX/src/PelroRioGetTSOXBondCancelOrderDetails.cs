/*
 * Describes one bond order together with the state of its cancel request. It is a data contract of
 * twenty-eight members, each marked required and written in the fixed sequence Order 1 to 28 under
 * its own namespace URI. Codes such as the fields ending in YN or YNR, direction, settlement type
 * and time in force travel as plain strings. Nothing in this class checks their values.
 */
using System;
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    /// <summary>
    /// Changing this namespace URI or any Name below changes the XML that clients must produce.
    /// Renaming only a C# property does not, because each Name pins the element name.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXBondCancelOrderDetails/")]
    public class PelroRioGetTSOXBondCancelOrderDetails
    {
        /// <summary>
        /// IsRequired makes deserialization throw when the element is absent. A null string is
        /// still written as a nil element, so it passes that check.
        /// </summary>
        [DataMember(Name = "FBOReq_Order_Cancel_Request_YNR", IsRequired = true, Order = 1)]
        public string FBOReq_Order_Cancel_Request_YNR { get; set; }

        [DataMember(Name = "FBOReq_Order_Cancel_Replace_YN", IsRequired = true, Order = 2)]
        public string FBOReq_Order_Cancel_Replace_YN { get; set; }

        /// <summary>
        /// DateTime cannot be null. A value never assigned is sent as DateTime.MinValue
        /// (0001-01-01) instead of being left out.
        /// </summary>
        [DataMember(Name = "FBOReq_Order_Cancel_Requested_At", IsRequired = true, Order = 3)]
        public DateTime FBOReq_Order_Cancel_Requested_At { get; set; }

        /// <summary>
        /// Order_ID and respOrder_ID are 64-bit, so an id above int.MaxValue (2147483647)
        /// round-trips without loss.
        /// </summary>
        [DataMember(Name = "Order_ID", IsRequired = true, Order = 4)]
        public long Order_ID { get; set; }

        [DataMember(Name = "respOrder_ID", IsRequired = true, Order = 5)]
        public long respOrder_ID { get; set; }

        [DataMember(Name = "Client_Order_ID", IsRequired = true, Order = 6)]
        public string Client_Order_ID { get; set; }

        [DataMember(Name = "ISINCode_Type", IsRequired = true, Order = 7)]
        public string ISINCode_Type { get; set; }

        /// <summary>
        /// float keeps about seven significant digits. For example, a quantity of 12345678.5 comes
        /// back as 12345678, and the same holds for Price, Leaves_Qty and CashOrder_Qty.
        /// </summary>
        [DataMember(Name = "Order_Qty", IsRequired = true, Order = 8)]
        public float Order_Qty { get; set; }

        [DataMember(Name = "Order_Type", IsRequired = true, Order = 9)]
        public string Order_Type { get; set; }

        [DataMember(Name = "Price", IsRequired = true, Order = 10)]
        public float Price { get; set; }

        [DataMember(Name = "ISIN_Code", IsRequired = true, Order = 11)]
        public string ISIN_Code { get; set; }

        [DataMember(Name = "Client_Direction", IsRequired = true, Order = 12)]
        public string Client_Direction { get; set; }

        [DataMember(Name = "Symbol", IsRequired = true, Order = 13)]
        public string Symbol { get; set; }

        [DataMember(Name = "TRANS_TIME", IsRequired = true, Order = 14)]
        public DateTime TRANS_TIME { get; set; }

        [DataMember(Name = "SETTLEMENT_TYPE", IsRequired = true, Order = 15)]
        public string SETTLEMENT_TYPE { get; set; }

        [DataMember(Name = "SETTLEMENT_DATE", IsRequired = true, Order = 16)]
        public DateTime SETTLEMENT_DATE { get; set; }

        [DataMember(Name = "TRADE_DATE", IsRequired = true, Order = 17)]
        public DateTime TRADE_DATE { get; set; }

        [DataMember(Name = "PRICE_TYPE", IsRequired = true, Order = 18)]
        public string PRICE_TYPE { get; set; }

        /// <summary>
        /// QTY_TYPE is an int, so its element must parse as a whole 32-bit number or reading the
        /// message fails.
        /// </summary>
        [DataMember(Name = "QTY_TYPE", IsRequired = true, Order = 19)]
        public int QTY_TYPE { get; set; }

        [DataMember(Name = "ORDER_INQUIRY", IsRequired = true, Order = 20)]
        public string ORDER_INQUIRY { get; set; }

        [DataMember(Name = "SETTLEMENT_CURRENCY", IsRequired = true, Order = 21)]
        public string SETTLEMENT_CURRENCY { get; set; }


        [DataMember(Name = "PARTY_ID", IsRequired = true, Order = 22)]
        public string PARTY_ID { get; set; }

        [DataMember(Name = "TIME_IN_FORCE", IsRequired = true, Order = 23)]
        public string TIME_IN_FORCE { get; set; }

        [DataMember(Name = "ORDER_REQUESTED_YN", IsRequired = true, Order = 24)]
        public string ORDER_REQUESTED_YN { get; set; }

        [DataMember(Name = "EXPIRY_DATE", IsRequired = true, Order = 25)]
        public DateTime EXPIRY_DATE { get; set; }

        /// <summary>
        /// A member added at Order 29 keeps the existing sequence. If it is marked required,
        /// senders that omit it will fail to deserialize.
        /// </summary>
        [DataMember(Name = "Exec_Type", IsRequired = true, Order = 26)]
        public string Exec_Type { get; set; }

        [DataMember(Name = "Leaves_Qty", IsRequired = true, Order = 27)]
        public float Leaves_Qty { get; set; }

        [DataMember(Name = "CashOrder_Qty", IsRequired = true, Order = 28)]
        public float CashOrder_Qty { get; set; }
    }

}
