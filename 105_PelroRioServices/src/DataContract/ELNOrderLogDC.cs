/*
 * Holds one order pool log row for transport, with every member a string, including Created_At and
 * the _YN-suffixed members, so callers compare or parse text rather than typed values. No member
 * sets an Order value, so DataContractSerializer writes the elements in alphabetical order of
 * their names rather than in the order declared here, and any reader that depends on element
 * sequence must follow that order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    /// <summary>
    /// A null string property is still a data member, and EmitDefaultValue keeps its default of
    /// true, so an unset field travels as an explicit nil element rather than being left out.
    /// </summary>
    [DataContract]
    public class ELNOrderLogDC
    {
        [DataMember]
        public string EOP_OrderPoolId { get; set; }

        [DataMember]
        public string EOP_OrderPoolCode { get; set; }

        [DataMember]
        public string EOP_OrderPoolName { get; set; }

        [DataMember]
        public string Internal_Order_ID1 { get; set; }

        [DataMember]
        public string Solvefor { get; set; }

        [DataMember]
        public string ProviderID { get; set; }

        [DataMember]
        public string Provider { get; set; }

        [DataMember]
        public string StrikePercentage { get; set; }

        [DataMember]
        public string Upfront { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Underlying { get; set; }

        [DataMember]
        public string EOP_TenorType { get; set; }

        [DataMember]
        public string ER_Tenor { get; set; }

        [DataMember]
        public string CashCurrency { get; set; }

        [DataMember]
        public string Ordered_qty { get; set; }

        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }

        [DataMember]
        public string GuaranteedDuration { get; set; }

        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string EOP_PP_ID { get; set; }

        [DataMember]
        public string EOP_ER_QuoteRequestId { get; set; }

        [DataMember]
        public string KOPercentage { get; set; }

        [DataMember]
        public string KOSettlement { get; set; }

        [DataMember]
        public string LeverageRatio { get; set; }

        [DataMember]
        public string Frequency { get; set; }

        [DataMember]
        public string EOP_PoolOpen_YN { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string EOP_Edit_Lock_Val { get; set; }

        [DataMember]
        public string EOP_HedgeYN { get; set; }

        [DataMember]
        public string HedgeOrderId { get; set; }

        [DataMember]
        public string Department_Name { get; set; }
    }
}
