/*
 * Holds one record as a flat data contract whose members are all strings prefixed ER_ or EP_. They
 * cover product and template ids, underlying, tenor, buy/sell side, quantity and currency,
 * barrier, coupon and KO terms, customer, entity and branch details, and interbank price data.
 * Every property is a [DataMember], serialized under its own name in alphabetical order since no
 * Order is given, and a missing element leaves that member null. All values, flags and times
 * included, are strings, so any conversion happens outside this class.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class UDTSchemaDC_Phx
    {
        [DataMember]
        public string ER_PP_ID { get; set; }

        [DataMember]
        public string ER_Type { get; set; }

        [DataMember]
        public string ER_CouponPercentage { get; set; }

        [DataMember]
        public string ER_StrikePercentage { get; set; }

        [DataMember]
        public string ER_UnderlyingCode_Type { get; set; }

        [DataMember]
        public string ER_UnderlyingCode { get; set; }

        [DataMember]
        public string ER_TenorType { get; set; }

        [DataMember]
        public string ER_Tenor { get; set; }

        [DataMember]
        public string ER_SecurityDescription { get; set; }

        [DataMember]
        public string ER_QuoteType { get; set; }

        [DataMember]
        public string ER_BuySell { get; set; }

        [DataMember]
        public string ER_CashOrderQuantity { get; set; }

        [DataMember]
        public string ER_CashCurrency { get; set; }

        /// <summary>
        /// ER_TransactionTime is a string here but a DateTime in ProductBasedOrderHistoryDC_Phx, so
        /// moving a value between the two needs an explicit parse or format.
        /// </summary>
        [DataMember]
        public string ER_TransactionTime { get; set; }

        [DataMember]
        public string ER_ProductDefinition { get; set; }

        [DataMember]
        public string ER_Text { get; set; }

        [DataMember]
        public string ER_Symbol { get; set; }

        [DataMember]
        public string ER_Created_By { get; set; }

        [DataMember]
        public string ER_Exchange { get; set; }

        /// <summary>
        /// The members ending in YN (ER_Quote_Request_YN, ER_InterBankPriceSolve_YN, ER_OTC_YN and
        /// ER_QuantoYN) are plain strings, and nothing here restricts what values they may hold.
        /// </summary>
        [DataMember]
        public string ER_Quote_Request_YN { get; set; }

        [DataMember]
        public string ER_Entity_ID { get; set; }

        [DataMember]
        public string ER_Template_ID { get; set; }

        [DataMember]
        public string ER_Frequency { get; set; }

        [DataMember]
        public string ER_LeverageRatio { get; set; }

        [DataMember]
        public string ER_Upfront { get; set; }

        [DataMember]
        public string ER_GuaranteedDuration { get; set; }

        [DataMember]
        public string ER_SolveFor { get; set; }

        [DataMember]
        public string ER_KOSettlement { get; set; }

        [DataMember]
        public string ER_GuaranteedDurationType { get; set; }

        [DataMember]
        public string ER_KOPercentage { get; set; }

        [DataMember]
        public string ER_EntityName { get; set; }
        [DataMember]
        public string ER_EmailId { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string ER_RFQ_RMName { get; set; }
        [DataMember]
        public string ER_RFQ_Source { get; set; }
        /// <summary>
        /// ER_StrikePercentage and EP_StrikePercentage are distinct members with no link between
        /// them, as are the ER_ and EP_ pairs for Upfront and CouponPercentage, so setting one
        /// member of a pair leaves the other untouched.
        /// </summary>
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string EP_Upfront { get; set; }
        [DataMember]
        public string EP_Remark2 { get; set; }
        [DataMember]
        public string EP_CustomerID{ get; set; }
        [DataMember]
        public string ER_InterBankPrice { get; set; }
        [DataMember]
        public string ER_InterBankPriceSolve_YN { get; set; }
        [DataMember]
        public string ER_KI_ObservationFrequency { get; set; }
        [DataMember]
        public string ER_KI_Type { get; set; }
        [DataMember]
        public string ER_KO_Type { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_KI_Level { get; set; }
        [DataMember]
        public string EP_RM_Margin { get; set; }
        [DataMember]
        public string ER_KO_Level { get; set; }
        [DataMember]
        public string ER_OTC_YN { get; set; }
        [DataMember]
        public string ER_Host { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember]
        public string ER_NoncallDuration { get; set; }
        [DataMember]
        public string ER_StepDown { get; set; }
        [DataMember]
        public string ER_CouponBarrier { get; set; }
        [DataMember]
        public string ER_CouponType { get; set; }
        [DataMember]
        public string ER_Fixed_Coupon { get; set; }
        /// <summary>
        /// ER_QuantoYN and ER_SettlementType are optional like every other member, so a serialized
        /// payload without them deserializes with both left null.
        /// </summary>
        [DataMember]
        public string ER_QuantoYN { get; set; }
        [DataMember]
        public string ER_SettlementType { get; set; }

    }
}
