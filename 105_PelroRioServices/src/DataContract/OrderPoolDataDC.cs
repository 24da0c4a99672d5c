/*
 * Describes one order pool as a summary row, combining pool settings with the aggregates
 * TotalCashOrderQuantity and OrderCount. Every member is a string, so sizes, counts, prices and
 * dates arrive as text, and nothing inside the class validates or derives them. Many member names
 * match those in PoolDetailsDC, but the two types are separate contracts, so a change to one does
 * not carry over to the other.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    [DataContract]
    public class OrderPoolDataDC
    {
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
        public string EOP_StrikePercentage { get; set; }

        [DataMember]
        public string EOP_Upfront { get; set; }

        [DataMember]
        public string EOP_Type { get; set; }

        [DataMember]
        public string EOP_UnderlyingCode { get; set; }

        [DataMember]
        public string EOP_TenorType { get; set; }

        [DataMember]
        public string EOP_Tenor { get; set; }

        [DataMember]
        public string Tenormths { get; set; }

        [DataMember]
        public string EOP_CashCurrency { get; set; }

        [DataMember]
        public string EOP_CashOrderQuantity { get; set; }

        /// <summary>
        /// TotalCashOrderQuantity and OrderCount sit beside the single EOP_CashOrderQuantity, but
        /// this class does not compute them, so whatever fills the object must keep them
        /// consistent.
        /// </summary>
        [DataMember]
        public string TotalCashOrderQuantity { get; set; }

        [DataMember]
        public string OrderCount { get; set; }

        [DataMember]
        public string EOP_GuaranteedDuration { get; set; }

        [DataMember]
        public string EOP_GuaranteedDurationType { get; set; }

        [DataMember]
        public string EOP_NumberOfDaysAccrual { get; set; }

        [DataMember]
        public string EOP_Exchange { get; set; }

        [DataMember]
        public string EOP_ER_QuoteRequestId { get; set; }

        [DataMember]
        public string EOP_KOPercentage { get; set; }

        [DataMember]
        public string EOP_KOSettlement { get; set; }

        [DataMember]
        public string EOP_LeverageRatio { get; set; }

        [DataMember]
        public string EOP_Frequency { get; set; }

        /// <summary>
        /// The pool and order size limits are strings here, while OrderPoolLimitsDC carries its
        /// limits as Double, so converting between the two needs an explicit parse and a rule for
        /// empty values.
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
        public string EOP_ManualHedgeYN { get; set; }

        /// <summary>
        /// EP_Execution_Price1 keeps the EP_ prefix rather than EOP_, and the serialized element
        /// uses that name exactly as written.
        /// </summary>
        [DataMember]
        public string EP_Execution_Price1 { get; set; }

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
        public string EOP_Edit_Lock_Val { get; set; }

        [DataMember]
        public string EOP_HedgeYN { get; set; }

        [DataMember]
        public string Department_Name { get; set; }

        [DataMember]
        public string EOP_Pool_StartDate { get; set; }

        /// <summary>
        /// The wire name is eop_Pool_EndDate in exactly this casing, and data contract names are
        /// case sensitive, so it does not match EOP_Pool_ENDDate in PoolDetailsDC.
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
