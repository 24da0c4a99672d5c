/*
 * Pairs an order's execution type and status with its pricing figures in a data contract of
 * thirteen required members. The members are serialized in ascending Order from 1 to 13 under the
 * class namespace. Numeric amounts are float properties, while the client yield and the free text
 * are carried as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXExecutionTypeStatus/")]
    public class PelroRioGetTSOXExecutionTypeStatus
    {
        [DataMember(Name = "OrderId", IsRequired = true, Order = 1)]
        public long OrderId { get; set; }
        [DataMember(Name = "CounterParty", IsRequired = true, Order = 2)]
        public string CounterParty { get; set; }
        [DataMember(Name = "BS_Direction", IsRequired = true, Order = 3)]
        public string BS_Direction { get; set; }
        [DataMember(Name = "Price", IsRequired = true, Order = 4)]
        public float Price { get; set; }
        [DataMember(Name = "OrderQuantity", IsRequired = true, Order = 5)]
        public float OrderQuantity { get; set; }
        [DataMember(Name = "ExecutionType", IsRequired = true, Order = 6)]
        public string ExecutionType { get; set; }
        [DataMember(Name = "Status", IsRequired = true, Order = 7)]
        public string Status { get; set; }
        /// <summary>
        /// The yield is typed as string, unlike the float amounts around it, so the serializer
        /// passes its text through without parsing it as a number.
        /// </summary>
        [DataMember(Name = "FBORes_Client_Yield", IsRequired = true, Order = 8)]
        public string FBORes_Client_Yield { get; set; }
        [DataMember(Name = "FBORes_AveragePrice", IsRequired = true, Order = 9)]
        public float FBORes_AveragePrice { get; set; }
        [DataMember(Name = "FBORes_AccruedInterestAmt", IsRequired = true, Order = 10)]
        public float FBORes_AccruedInterestAmt { get; set; }
        [DataMember(Name = "FBORes_NetMoney", IsRequired = true, Order = 11)]
        public float FBORes_NetMoney { get; set; }
        [DataMember(Name = "FBORes_Coupon_Rate", IsRequired = true, Order = 12)]
        public float FBORes_Coupon_Rate { get; set; }
        /// <summary>
        /// Members are read in Order. An FBORes_Text element that comes before FBORes_Coupon_Rate
        /// in incoming XML is not matched, and because the member is required, that raises an
        /// error.
        /// </summary>
        [DataMember(Name = "FBORes_Text", IsRequired = true, Order = 13)]
        public string FBORes_Text { get; set; }
    }
}
