/*
 * A flat data contract for one record in which every member is a string marked IsRequired, so
 * DataContractSerializer throws a SerializationException for any incoming message that omits one
 * of the elements. Dates, prices, quantities and flags all travel as text, and the code that fills
 * or reads an instance owns their formats and conversions. No Name, Namespace or Order is set, so
 * element names equal property names, the contract namespace follows the CLR namespace, and
 * members are written alphabetically.
 */
using System.Web;
using System.Runtime.Serialization;



namespace PelroRio.Services.ELNRFQ
{
    [DataContract()]
    public class Top_Five_Shares_DC
    {
        /// <summary>
        /// IsRequired only demands that the element be present: a null string is still written as a
        /// nil element and read back as null, so a required member can arrive empty.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_ID { get; set; }

        /// <summary>
        /// Held as text like the key above; nothing in the contract ties it to another record, so
        /// any lookup it implies happens in the consuming code.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_PP_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Type { get; set; }



       
        /// <summary>
        /// The misspelled name is also the XML element name because the attribute gives no Name, so
        /// correcting it would break every peer that sends or expects ER_SettlmentDate.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_SettlmentDate { get; set; }

        /// <summary>
        /// Dates are plain strings with no format or culture fixed here, so sender and receiver
        /// must agree on one; any string, including an empty one, is accepted.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_ExpiryDate { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_MaturityDate { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_StrikePercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_BarrierPercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_BarrierMonitoringMode { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_InterBankPrice { get; set; }

        /// <summary>
        /// Members ending in _YN are strings, not booleans, so the serializer accepts any text in
        /// them, and the meaning of each value is decided wherever the flag is read.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_InterBankPriceSolve_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UnderlyingCode_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UnderlyingCode { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_TenorType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Tenor { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_TradeDate { get; set; }

        /// <summary>
        /// Prices and amounts stay strings, so the serializer neither rounds them nor applies a
        /// culture; turning 101.25 into a decimal is left to the reader, who must use the same
        /// decimal separator as the writer.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_Price { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_QuoteRequestId { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_SecurityDescription { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_QuoteType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_BuySell { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_CashOrderQuantity { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_CashCurrency { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_TransactionTime { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_BidPrice { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_OfferPrice { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_ProductDefinition { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Text { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Symbol { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_AveragePrice { get; set; }

        /// <summary>
        /// Audit timestamps and user names are free text as well; nothing here stamps them, so they
        /// hold whatever the sender set.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_Created_At { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Created_By { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Updated_At { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Updated_By { get; set; }

        /// <summary>
        /// Remark and Misc members are general strings with no structure imposed by the contract.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_Remark1 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Remark2 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Misc1 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Misc2 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Active_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_SubScheme { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Exchange { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Quote_Request_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Quote_Response_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Entity_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Issuer_Date_Offset { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Template_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Frequency { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Nominal_Amount { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_LeverageRatio { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Upfront { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UseSoftTenor_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_GuaranteedDuration { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_SolveFor { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KOSettlement { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_GuaranteedDurationType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KOPercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Mode { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Quanto_Currency { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KI_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KI_Level { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KI_ObservationFrequency { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_CouponPercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KO_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KO_Level { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_OTC_YN { get; set; }

        /// <summary>
        /// The three numbered limit prices are separate members rather than a collection, so adding
        /// a fourth would mean a new element and a contract change for every peer.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_LimitPrice1 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_LimitPrice2 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_LimitPrice3 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_EntityName { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_RMName { get; set; }

        /// <summary>
        /// The e-mail address is an unvalidated string carried as received.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_EmailId { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Branch { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_High_Coupon { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Low_Coupon { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Spot { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Coupon_Frequency { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Barrier_Level { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Barrier_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Day_Count_Basis { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Interest_Start_Date { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Fixed_Coupon { get; set; }

        /// <summary>
        /// Counts such as this one are text too, so a non-numeric value passes deserialization and
        /// fails only where it is parsed.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_NoOfGUFixing { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_RFQ_RMName { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_SecuritySubType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_ExerciseType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_SettlementType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UnderlyingAltCode { get; set; }

        
        /// <summary>
        /// The alternate code and its type are independent strings; being required means only that
        /// both elements appear, not that either holds a value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_UnderlyingAltCodeType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_StrikeType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_LotSize { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Premium { get; set; }
        [DataMember(IsRequired = true)]
        public string ER_DailyRun_YN { get; set; }

        /// <summary>
        /// The EP_ prefix differs from every other member, and because EP sorts before ER this
        /// element is written first; its name must stay as is for peers to bind it.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_RedirectYN { get; set; }

        /// <summary>
        /// Declaration order does not set wire order: with alphabetical writing, ER_Alt_Exchange,
        /// declared near the end, is written before ER_ID.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_Alt_Exchange { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UnderlyingCcy { get; set; }
        [DataMember(IsRequired = true)]
        public string ER_UnderlyingProduct { get; set; }
        [DataMember(IsRequired = true)]
        public string ER_RFQ_Source { get; set; }
        [DataMember(IsRequired = true)]
        public string ER_EQO_Quantity_Type { get; set; }
        [DataMember(IsRequired = true)]
        public string ER_LongDays { get; set; }
        /// <summary>
        /// A new member marked IsRequired would make deserialization throw for any sender still
        /// sending the older shape; with IsRequired = false, older messages still load and the new
        /// property stays null.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_USD_Eqv_Notional { get; set; }

    }
}
