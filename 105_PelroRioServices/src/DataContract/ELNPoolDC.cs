/*
 * Defines the WCF data contract that Get_ELN_Pool in IELNPoolOrderFilling returns as an array.
 * Every member is a string property marked DataMember, so numbers, dates and flags all cross the
 * wire as text, and any parsing or validation belongs to the code on either side. No Name or Order
 * is given on any member, so each property's identifier is its serialized element name. The
 * DataContractSerializer therefore writes the members in alphabetical order, not in the order they
 * are declared here.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    /// <summary>
    /// Without a Name or Namespace argument, the contract name is the class name, so renaming the
    /// class changes what clients bind to.
    /// </summary>
    [DataContract]
    public class ELNPoolDC
    {
        /// <summary>
        /// No member sets IsRequired, so a message missing any of them still deserializes and
        /// simply leaves that property null.
        /// </summary>
        [DataMember]
        public string EOP_PoolRecommended_YN { get; set; }
	    [DataMember]
        public string EOP_OrderPoolName { get; set; }
	    [DataMember]
        public string EOP_SolveFor { get; set; }
	    [DataMember]
        public string EOP_PP_ID { get; set; }
        [DataMember]
        public string ProviderCode { get; set; }
	    [DataMember]
        public string EOP_OfferPrice { get; set; }
	    [DataMember]
        public string EOP_StrikePercentage { get; set; }
	    [DataMember]
        public string EOP_Upfront { get; set; }
	    [DataMember]
        public string EOP_Yield { get; set; }
	    [DataMember]
        public string EOP_Type { get; set; }
	    [DataMember]
        public string EOP_UnderlyingCode { get; set; }
	    [DataMember]
        public string EOP_TenorType { get; set; }
	    [DataMember]
        public string Tenormths { get; set; }
	    [DataMember]
        public string EOP_CashCurrency { get; set; }
	    [DataMember]
        public string TotalCashOrderQuantity { get; set; }
	    [DataMember]
        public string OrderCount { get; set; }
	    [DataMember]
        public string EOP_TradeDate { get; set; }
        [DataMember]
        public string EOP_SettlmentDate { get; set; }
	    [DataMember]
        public string EOP_ExpiryDate { get; set; }
	    [DataMember]
        public string EOP_MaturityDate { get; set; }
	    [DataMember]
        public string EOP_Exchange { get; set; }
	    [DataMember]
        public string EOP_ER_QuoteRequestId { get; set; }
        [DataMember]
        public string EOP_Issuer_Date_Offset { get; set; }
	    [DataMember]
        public string EOP_BarrierMonitoringMode { get; set; }
	    [DataMember]
        public string EOP_BarrierPercentage { get; set; }
	    /// <summary>
	    /// The pool and order size limits are strings like everything else here, so a client
	    /// comparing them must parse them first, and an empty or null value reaches it unchanged.
	    /// </summary>
	    [DataMember]
        public string EOP_Min_Pool_Size { get; set; }
	    [DataMember]
        public string EOP_Max_Pool_Size { get; set; }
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
        [DataMember]
        public string EP_Execution_Price1 { get; set; }
        [DataMember]
        public string EOP_Edit_Lock_Val { get; set; }
        [DataMember]
        public string EOP_HedgeYN { get; set; }
        [DataMember]
        public string Department_Name { get; set; }
        [DataMember]
        public string EOP_Pool_StartDate { get; set; }
        /// <summary>
        /// The lower-case prefix is part of the serialized name, so changing its casing would break
        /// clients that match on the exact element name.
        /// </summary>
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
