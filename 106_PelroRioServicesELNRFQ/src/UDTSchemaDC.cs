/*
 * Carries one record as a data contract of mostly string members, with one int and one double
 * among them. No member sets an Order, so the serializer uses alphabetical order of names and
 * places the EP_ members ahead of the ER_ ones wherever they are declared. Element names are the
 * property names as written, so a rename breaks any peer that still uses the old name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class UDTSchemaDC
    {
        [DataMember]
        public string ER_PP_ID { get; set; }

        [DataMember]
        public string ER_Type { get; set; }

        /// <summary>
        /// Percentages and levels are strings, so their format is set by whoever fills them and
        /// checked by whoever parses them.
        /// </summary>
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
        /// ER_TransactionTime is text here, whereas the RFQ contract holds the member of the same
        /// name as a DateTime, so a value copied between the two must be parsed or formatted.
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


        /// <summary>
        /// The KO and KI members each hold a level, type or setting as a separate string, and
        /// nothing in the class ties them together.
        /// </summary>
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
        /// EP_ members such as this one are serialized before every ER_ member.
        /// EP_StrikePercentage, for example, goes ahead of ER_StrikePercentage even though it is
        /// declared later.
        /// </summary>
        [DataMember]
        public string EP_StrikePercentage { get; set; }

        [DataMember]
        public string EP_Upfront { get; set; }

        [DataMember]
        public string EP_Remark2 { get; set; }

        [DataMember]
        public string EP_CustomerID { get; set; }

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

        /// <summary>
        /// ER_NoncallDuration is an int, unlike the text members, so it can never be null. An
        /// absent element leaves 0, and a non-numeric value makes deserialization fail instead of
        /// passing through as text.
        /// </summary>
        [DataMember]
        public int ER_NoncallDuration { get; set; }

        [DataMember]
        public string ER_StepDown { get; set; }

        [DataMember]
        public string ER_CouponBarrier { get; set; }

        [DataMember]
        public string ER_CouponType { get; set; }

        [DataMember]
        public string ER_Fixed_Coupon { get; set; }

        [DataMember]
        public string ER_QuantoYN { get; set; }

        /// <summary>
        /// ER_EstimatedNotional is a double, so, like ER_NoncallDuration, it is 0 when its element
        /// is absent, and that 0 cannot be told apart from a notional sent as zero.
        /// </summary>
        [DataMember]
        public double ER_EstimatedNotional { get; set; }
    }


}
