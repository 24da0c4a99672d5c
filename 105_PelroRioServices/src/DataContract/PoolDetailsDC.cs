/*
 * Carries the full record of one order pool, covering product terms, quote fields, pool limits,
 * audit members and pool state members, as a WCF data contract. Every member is a string, so
 * dates, prices, percentages, sizes and _YN members travel as text, and any format rules live in
 * the code that fills or reads the object. Members serialize under their exact property names, and
 * since no Order is set, DataContractSerializer emits them alphabetically rather than in the
 * grouping shown here. Many names repeat those in OrderPoolDataDC and ELNOrderLogDC, but no code
 * here links the types.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    [DataContract]
    public class PoolDetailsDC
    {
      
        /// <summary>
        /// TotalCashOrderQuantity and OrderCount are stored values, not sums over orders; this
        /// class does no aggregation, so the producer must set them consistently with
        /// EOP_CashOrderQuantity.
        /// </summary>
        [DataMember]
        public string TotalCashOrderQuantity { get; set; }

        [DataMember]
        public string OrderCount { get; set; }


        [DataMember]
        public string EOP_OrderPoolId { get; set; }
        [DataMember]
        public string EOP_PP_ID { get; set; }

        [DataMember]
        public string EOP_Type { get; set; }
       

        /// <summary>
        /// The wire name keeps the spelling EOP_SettlmentDate, so a client must use that exact
        /// name, or the member stays null when the object is deserialized.
        /// </summary>
        [DataMember]
        public string EOP_SettlmentDate { get; set; }

        /// <summary>
        /// EOP_ExpiryDate, EOP_MaturityDate and EOP_TradeDate are separate strings, and this class
        /// enforces no ordering between them.
        /// </summary>
        [DataMember]
        public string EOP_ExpiryDate { get; set; }
        [DataMember]
        public string EOP_MaturityDate { get; set; }

        [DataMember]
        public string EOP_StrikePercentage { get; set; }
        
        [DataMember]
        public string EOP_BarrierPercentage { get; set; }
    
        [DataMember]
        public string EOP_BarrierMonitoringMode { get; set; }

        /// <summary>
        /// EOP_InterBankPrice and its _YN companion are independent members, so setting one does
        /// not change the other.
        /// </summary>
        [DataMember]
        public string EOP_InterBankPrice { get; set; }

        [DataMember]
        public string EOP_InterBankPriceSolve_YN { get; set; }

        [DataMember]
        public string EOP_UnderlyingCode_Type { get; set; }

        [DataMember]
        public string EOP_UnderlyingCode { get; set; }

        [DataMember]
        public string Short_Name { get; set; }
      
        [DataMember]
        public string EOP_TenorType { get; set; }

        [DataMember]
        public string EOP_Tenor { get; set; }

        [DataMember]
        public string EOP_TradeDate { get; set; }

        /// <summary>
        /// EOP_Price, EOP_BidPrice, EOP_OfferPrice, EOP_AveragePrice and the EP_Execution_Price
        /// members are all distinct strings, and this class applies no shared rule to them.
        /// </summary>
        [DataMember]
        public string EOP_Price { get; set; }

        [DataMember]
        public string EOP_ER_QuoteRequestId { get; set; }

        [DataMember]
        public string EOP_SecurityDescription { get; set; }

        [DataMember]
        public string EOP_QuoteType { get; set; }

        [DataMember]
        public string EOP_BuySell { get; set; }

        [DataMember]
        public string EOP_CashOrderQuantity { get; set; }

        [DataMember]
        public string EOP_CashCurrency { get; set; }

        [DataMember]
        public string EOP_TransactionTime { get; set; }

        [DataMember]
        public string EOP_BidPrice { get; set; }

        [DataMember]
        public string EOP_OfferPrice { get; set; }

        [DataMember]
        public string EOP_ProductDefinition { get; set; }

        [DataMember]
        public string EOP_Text { get; set; }

        [DataMember]
        public string EOP_Symbol { get; set; }

        [DataMember]
        public string EOP_AveragePrice { get; set; }

        /// <summary>
        /// The created and updated audit members are strings here, unlike PoolOrderFilledDetailsDC,
        /// which uses DateTime for its own timestamps.
        /// </summary>
        [DataMember]
        public string EOP_Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string EOP_Updated_At { get; set; }

        [DataMember]
        public string EOP_Updated_By { get; set; }

        [DataMember]
        public string EOP_Remark1 { get; set; }

        [DataMember]
        public string EOP_Remark2 { get; set; }

        [DataMember]
        public string EOP_Misc1 { get; set; }

        [DataMember]
        public string EOP_Misc2 { get; set; }

        [DataMember]
        public string EOP_Active_YN { get; set; }

        [DataMember]
        public string EOP_SubScheme { get; set; }

        [DataMember]
        public string EOP_Exchange { get; set; }

        [DataMember]
        public string EOP_Quote_Request_YN { get; set; }

        [DataMember]
        public string EOP_Quote_Response_YN { get; set; }

        [DataMember]
        public string EOP_Entity_ID { get; set; }

        [DataMember]
        public string EOP_Issuer_Date_Offset { get; set; }

        [DataMember]
        public string EOP_Template_ID { get; set; }

        [DataMember]
        public string EOP_Frequency { get; set; }

        [DataMember]
        public string EOP_Nominal_Amount { get; set; }

        [DataMember]
        public string EOP_LeverageRatio { get; set; }

        [DataMember]
        public string EOP_Upfront { get; set; }

        [DataMember]
        public string EOP_UseSoftTenor_YN { get; set; }

        [DataMember]
        public string EOP_GuaranteedDuration { get; set; }

        [DataMember]
        public string EOP_SolveFor { get; set; }

        [DataMember]
        public string EOP_KOSettlement { get; set; }

        [DataMember]
        public string EOP_GuaranteedDurationType { get; set; }

        [DataMember]
        public string EOP_KOPercentage { get; set; }

        [DataMember]
        public string EOP_Mode { get; set; }

        [DataMember]
        public string EOP_Quanto_Currency { get; set; }

        [DataMember]
        public string EOP_KI_Type { get; set; }

        [DataMember]
        public string EOP_KI_Level { get; set; }

        [DataMember]
        public string EOP_KI_ObservationFrequency { get; set; }

        [DataMember]
        public string EOP_CouponPercentage { get; set; }

        [DataMember]
        public string EOP_KO_Type { get; set; }

        [DataMember]
        public string EOP_KO_Level { get; set; }

        [DataMember]
        public string EOP_OTC_YN { get; set; }

        /// <summary>
        /// The three limit prices are numbered 1 to 3 rather than held in a list, so adding a
        /// fourth would need a new member and a contract change.
        /// </summary>
        [DataMember]
        public string EOP_LimitPrice1 { get; set; }

        [DataMember]
        public string EOP_LimitPrice2 { get; set; }

        [DataMember]
        public string EOP_LimitPrice3 { get; set; }

        [DataMember]
        public string EOP_EntityName { get; set; }

        [DataMember]
        public string EOP_High_Coupon { get; set; }

        [DataMember]
        public string EOP_Low_Coupon { get; set; }

        [DataMember]
        public string EOP_Spot { get; set; }

        [DataMember]
        public string EOP_Coupon_Frequency { get; set; }

        [DataMember]
        public string EOP_Barrier_Level { get; set; }

        [DataMember]
        public string EOP_Barrier_Type { get; set; }

        [DataMember]
        public string EOP_Day_Count_Basis { get; set; }

        [DataMember]
        public string EOP_Interest_Start_Date { get; set; }

        [DataMember]
        public string EOP_Fixed_Coupon { get; set; }

        [DataMember]
        public string EOP_NoOfGUFixing { get; set; }

        /// <summary>
        /// These size limits arrive as strings, while OrderPoolLimitsDC carries its limits as
        /// Double, so moving values between the two types needs parsing and a rule for empty
        /// strings.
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
        public string EP_Execution_Price1 { get; set; }

        /// <summary>
        /// EOP_PoolOpen_YN, EOP_PoolAction and the _At and _By members that follow are stored side
        /// by side as text. The class enforces no link between a flag and its _At and _By members,
        /// so they can disagree if the producer sets only one of them.
        /// </summary>
        [DataMember]
        public string EOP_PoolOpen_YN { get; set; }

        [DataMember]
        public string EOP_PoolAction { get; set; }

        [DataMember]
        public string EOP_PoolOpen_At { get; set; }

        [DataMember]
        public string EOP_PoolOpen_By { get; set; }

        [DataMember]
        public string EOP_PoolRecommended_YN { get; set; }

        [DataMember]
        public string EOP_PoolRecommended_At { get; set; }

        [DataMember]
        public string EOP_PoolRecommended_By { get; set; }

        [DataMember]
        public string EOP_OrderPoolCode { get; set; }

        [DataMember]
        public string EOP_Edit_Lock_Val { get; set; }

        [DataMember]
        public string EOP_Yield { get; set; }

        /// <summary>
        /// EOP_NewPrice and EOP_NewPrice_At are set independently, so a price may arrive without
        /// its time, or a time without its price.
        /// </summary>
        [DataMember]
        public string EOP_NewPrice { get; set; }

        [DataMember]
        public string EOP_NewPrice_At { get; set; }
        [DataMember]
        public string ProviderCode { get; set; }

        [DataMember]
        public string EOP_OrderPoolName { get; set; }

        [DataMember]
        public string EOP_ManualHedgeYN { get; set; }

        [DataMember]
        public string EOP_HedgeYN { get; set; }

        [DataMember]
        public string Tenormths { get; set; }
        [DataMember]
        public string Department_Name { get; set; }

        [DataMember]
        public string EOP_Pool_StartDate { get; set; }
        /// <summary>
        /// EOP_Pool_ENDDate uses this exact casing, which differs from eop_Pool_EndDate in
        /// OrderPoolDataDC; data contract names are case sensitive, so the two do not map onto each
        /// other by name.
        /// </summary>
        [DataMember]
        public string EOP_Pool_ENDDate { get; set; }

        /// <summary>
        /// EP_Execution_Price2 and EP_Execution_Price3 continue from EP_Execution_Price1, which is
        /// declared earlier next to the pool size members.
        /// </summary>
        [DataMember]
        public string EP_Execution_Price2 { get; set; }

        [DataMember]
        public string EP_Execution_Price3 { get; set; }

        [DataMember]
        public string EOP_NumberOfDaysAccrual { get; set; }

        [DataMember]
        public string EOP_BookingCenter { get; set; }

        [DataMember]
        public string EOP_OrderType { get; set; }

        /// <summary>
        /// EOP_PoolClosureReason and EOP_Issuer are ordinary optional strings, and a null value is
        /// written as a nil element because EmitDefaultValue is left at true.
        /// </summary>
        [DataMember]
        public string EOP_PoolClosureReason { get; set; }

        [DataMember]
        public string EOP_Issuer { get; set; }

    }
}
