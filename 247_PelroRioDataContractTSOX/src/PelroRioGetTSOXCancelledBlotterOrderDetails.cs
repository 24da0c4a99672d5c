/*
 * Describes the serialized shape of a cancelled-order record. DataContractSerializer writes each
 * property as an XML element named by its DataMember Name, sorted by Order, under the namespace
 * declared on the class. All seven members are required, so any input that lacks one of the
 * elements fails to deserialize.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXCancelledOrderDetails/")]
    public class PelroRioGetTSOXCancelledBlotterOrderDetails
    {
        [DataMember(Name = "FBORes_OrigClOrdID", IsRequired = true, Order = 1)]
        public long FBORes_OrigClOrdID { get; set; }
        [DataMember(Name = "FBORes_BuySell", IsRequired = true, Order = 2)]
        public string FBORes_BuySell { get; set; }
        [DataMember(Name = "FBORes_CashCurrency", IsRequired = true, Order = 3)]
        public string FBORes_CashCurrency { get; set; }
        [DataMember(Name = "FBORes_CashOrderQuantity", IsRequired = true, Order = 4)]
        public float FBORes_CashOrderQuantity { get; set; }
        [DataMember(Name = "FBORes_ExecutionID", IsRequired = true, Order = 5)]
        public string FBORes_ExecutionID { get; set; }
        /// <summary>
        /// DateTime is a value type, so a missing element would otherwise be read as its default
        /// value; IsRequired makes the absence an error instead.
        /// </summary>
        [DataMember(Name = "FBORes_Order_Cancel_Response_At", IsRequired = true, Order = 6)]
        public DateTime FBORes_Order_Cancel_Response_At { get; set; }
        [DataMember(Name = "FBORes_Order_Response_By", IsRequired = true, Order = 7)]
        public string FBORes_Order_Response_By { get; set; }
    }
}
