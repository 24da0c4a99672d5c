/*
 * Defines the WCF data contract returned as an array by Get_OrderPoolData_DRAFCN. Many members
 * repeat names from ELNPoolDC, such as EOP_OrderPoolName, the pool size limits, EOP_Edit_Lock_Val
 * and eop_Pool_EndDate, yet the two classes are unrelated, so shared fields must be kept in step
 * in both. Every value, including counts, prices and dates, is a string. The serialized element
 * names are the property names exactly as written.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    /// <summary>
    /// Member order is not set, so the serializer emits the fields alphabetically and their order
    /// in this class has no effect on the message.
    /// </summary>
    [DataContract]
    public class OrderPool_DRAFCNDC
    {
        [DataMember]
        public string EOP_PoolRecommended_YN { get; set; }
	    [DataMember]
        public string EOP_OrderPoolName { get; set; }
	    [DataMember]
        public string EOP_SecurityDescription { get; set; }
	    [DataMember]
        public string EOP_Type { get; set; }
	    [DataMember]
        public string EOP_PP_ID { get; set; }
        [DataMember]
        public string ProviderCode { get; set; }
	    [DataMember]
        public string EOP_UnderlyingCode_Exchange { get; set; }
	    [DataMember]
        public string EOP_UnderlyingCode { get; set; }
	    [DataMember]
        public string EOP_Exchange { get; set; }
        /// <summary>
        /// EOP_AllCurrency sits beside EOP_CashCurrency further down; they are distinct members,
        /// and the class does not derive one from the other.
        /// </summary>
        [DataMember]
        public string EOP_AllCurrency { get; set; }
        [DataMember]
        public string EOP_Issuer_Date_Offset { get; set; }
	    [DataMember]
        public string EOP_BarrierPercentage { get; set; }
	    [DataMember]
        public string EOP_Tenor { get; set; }
	    [DataMember]
        public string EOP_TenorType { get; set; }
	    [DataMember]
        public string Tenormths { get; set; }
	    [DataMember]
        public string EOP_SolveFor { get; set; }
	    [DataMember]
        public string EOP_StrikePercentage { get; set; }
	    [DataMember]
        public string EOP_InterBankPrice { get; set; }
	    [DataMember]
        public string EOP_Upfront { get; set; }
	    [DataMember]
        public string EOP_CouponPercentage { get; set; }
        [DataMember]
        public string EOP_CashCurrency { get; set; }
	    [DataMember]
        public string TotalCashOrderQuantity { get; set; }
	    [DataMember]
        public string OrderCount { get; set; }
	    [DataMember]
        public string EOP_Min_Pool_Size { get; set; }
        [DataMember]
        public string EOP_KI_Type { get; set; }
        [DataMember]
        public string EOP_KI_Level { get; set; }
        /// <summary>
        /// EOP_GuaranteedDuration is a single string here, whereas DRAFCN_PoolRFQDetailsDC splits
        /// it into GuDuration and GuDurationType, so the two contracts do not map field for field.
        /// </summary>
        [DataMember]
        public string EOP_GuaranteedDuration { get; set; }
        [DataMember]
        public string EOP_KI_ObservationFrequency { get; set; }
	    [DataMember]
        public string EOP_KO_Level { get; set; }
	    [DataMember]
        public string EOP_KO_Type { get; set; }
	    [DataMember]
        public string EOP_Max_Pool_Size { get; set; }
	    [DataMember]
        public string EOP_ER_QuoteRequestId { get; set; }
	    [DataMember]
        public string EOP_Min_Order_Size { get; set; }
	    [DataMember]
        public string EOP_Min_Increment_Size { get; set; }
	    [DataMember]
        public string EOP_NewPrice { get; set; }
	    [DataMember]
        public string EOP_PoolOpen_YN { get; set; }
        [DataMember]
        public string EOP_NewPrice_At { get; set; }
	    [DataMember]
        public string EOP_Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string EOP_ManualHedgeYN { get; set; }
        /// <summary>
        /// ELNPoolDC carries only EP_Execution_Price1, but this contract has three execution price
        /// members, and a client reading a pool must handle any of them being null.
        /// </summary>
        [DataMember]
        public string EP_Execution_Price1 { get; set; }
        [DataMember]
        public string EP_Execution_Price2 { get; set; }
        [DataMember]
        public string EP_Execution_Price3 { get; set; }
        [DataMember]
        public string EOP_Edit_Lock_Val { get; set; }
        [DataMember]
        public string EOP_HedgeYN { get; set; }
        [DataMember]
        public string Department_Name { get; set; }
        [DataMember]
        public string EOP_Pool_StartDate { get; set; }
        [DataMember]
        public string eop_Pool_EndDate { get; set; }
        [DataMember]
        public string EOP_OrderPoolId { get; set; }
        [DataMember]
        public string EOP_OrderPoolCode { get; set; }
        [DataMember]
        public string EOP_BookingCenter { get; set; }
        [DataMember]
        public string RM_Name { get; set; }
    }
}
