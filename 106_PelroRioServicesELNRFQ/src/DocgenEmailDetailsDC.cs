/*
 * Carries the details of one quote request as a flat record that DataContractSerializer can send
 * across a service boundary. Every member is a string marked DataMember. Dates, percentages,
 * notionals and prices therefore travel as text, and nothing here parses, validates or converts
 * them. Whatever format the code filling the object uses is what the reader gets back. The class
 * has no constructor or logic, so an unset member is null both on the wire and after
 * deserialization. Several members come in numbered groups that hold parallel values for up to
 * three slots.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// No Name or Namespace is given, so the contract name comes from the class name and its CLR
    /// namespace. Renaming or moving the class changes the contract that peers must match.
    /// </summary>
    [DataContract]
    public class DocgenEmailDetailsDC
    {
        /// <summary>
        /// No DataMember sets Name or Order. Each property name is therefore its serialized element
        /// name, and members are written in alphabetical order. Renaming a property breaks any peer
        /// that still uses the old name.
        /// </summary>
        [DataMember]
        public String Exchange { get; set; }
        [DataMember]
        public String ER_UnderlyingCode { get; set; }
        /// <summary>
        /// BBGShare, LongShare, Stock_CCY and the other numbered groups below stop at 3, so a
        /// fourth entry has no member to go into, and slots left unfilled stay null.
        /// </summary>
        [DataMember]
        public String BBGShare1 { get; set; }
        [DataMember]
        public String BBGShare2 { get; set; }
        [DataMember]
        public String BBGShare3 { get; set; }
        [DataMember]
        public String LongShare1 { get; set; }
        [DataMember]
        public String LongShare2 { get; set; }
        [DataMember]
        public String LongShare3 { get; set; }
        [DataMember]
        public String Stock_CCY1 { get; set; }
        [DataMember]
        public String Stock_CCY2 { get; set; }
        [DataMember]
        public String Stock_CCY3 { get; set; }
        /// <summary>
        /// Values such as SolveFor and StrikePercentage arrive exactly as the sender wrote them, so
        /// "95" and "95.00" stay different strings and consumers must agree on one format.
        /// </summary>
        [DataMember]
        public String SolveFor { get; set; }
        [DataMember]
        public String StrikePercentage { get; set; }
        [DataMember]
        public String PricePercentage { get; set; }
        [DataMember]
        public String Upfront { get; set; }
        [DataMember]
        public String Tenor { get; set; }
        [DataMember]
        public String TenorType { get; set; }
        [DataMember]
        public String ELNType { get; set; }
        [DataMember]
        public String SettlementWeeks { get; set; }
        [DataMember]
        public String SettlementDays { get; set; }
        [DataMember]
        public String Currency { get; set; }
        [DataMember]
        public String Notional { get; set; }
        [DataMember]
        public String BarrierPercentage { get; set; }
        [DataMember]
        public String BarrierType { get; set; }
        /// <summary>
        /// The date members are strings rather than DateTime, so serialization applies no culture
        /// or time zone conversion and the text passes through unchanged.
        /// </summary>
        [DataMember]
        public String TradeDate { get; set; }
        [DataMember]
        public String SettlementDate { get; set; }
        [DataMember]
        public String ExpiryDate { get; set; }
        [DataMember]
        public String MaturityDate { get; set; }
        [DataMember]
        public String ER_ExerciseType { get; set; }
        [DataMember]
        public String ER_SecuritySubType { get; set; }
        [DataMember]
        public String ER_StrikeType { get; set; }
        [DataMember]
        public String ER_BarrierPercentage { get; set; }
        [DataMember]
        public String ER_BarrierMonitoringMode { get; set; }
        [DataMember]
        public String ER_BuySell { get; set; }
        [DataMember]
        public String ER_Quanto_Currency { get; set; }
        [DataMember]
        public String ER_UnderlyingCcy { get; set; }
        [DataMember]
        public String ER_SettlementType { get; set; }
        [DataMember]
        public String ER_EQO_Quantity_Type { get; set; }
        /// <summary>
        /// ER_EmailId and ER_EmailIdnvarchar are separate members with separate elements, and
        /// setting one does not fill the other.
        /// </summary>
        [DataMember]
        public String ER_EmailId { get; set; }
        [DataMember]
        public String RFQID { get; set; }
        [DataMember]
        public String PPID { get; set; }
        [DataMember]
        public String EP_OrderType { get; set; }
        [DataMember]
        public String EP_RM_Margin { get; set; }
        [DataMember]
        public String EP_Client_Price { get; set; }
        [DataMember]
        public String EP_Client_Yield { get; set; }
        [DataMember]
        public String EP_Deal_Booking_Branch { get; set; }
        [DataMember]
        public String ER_CashOrderQuantity { get; set; }
        [DataMember]
        public String ER_LimitPrice1 { get; set; }
        [DataMember]
        public String ER_LimitPrice2 { get; set; }
        [DataMember]
        public String ER_LimitPrice3 { get; set; }
        [DataMember]
        public String ER_RMName { get; set; }
        [DataMember]
        public String ER_EmailIdnvarchar { get; set; }
        [DataMember]
        public String Provider { get; set; }
        [DataMember]
        public String Requested_At { get; set; }
        [DataMember]
        public String ObservationFrequency { get; set; }
        [DataMember]
        public String CouponPercentage { get; set; }
        [DataMember]
        public String ER_KO_Level { get; set; }
        [DataMember]
        public String ER_KI_Level { get; set; }
        [DataMember]
        public String ER_KO_Type { get; set; }
        [DataMember]
        public String ER_KI_Type { get; set; }
        /// <summary>
        /// EP_Abs_Strike, EP_Abs_KO and EP_Abs_KI each come in slots 1 to 3, which makes nine
        /// independent strings. This class derives none of them from the percentage members.
        /// </summary>
        [DataMember]
        public String EP_Abs_Strike1 { get; set; }
        [DataMember]
        public String EP_Abs_Strike2 { get; set; }
        [DataMember]
        public String EP_Abs_Strike3 { get; set; }
        [DataMember]
        public String EP_Abs_KO1 { get; set; }
        [DataMember]
        public String EP_Abs_KO2 { get; set; }
        [DataMember]
        public String EP_Abs_KO3 { get; set; }
        [DataMember]
        public String EP_Abs_KI1 { get; set; }
        [DataMember]
        public String EP_Abs_KI2 { get; set; }
        [DataMember]
        public String EP_Abs_KI3 { get; set; }
        [DataMember]
        public String ER_Created_At { get; set; }
        /// <summary>
        /// Underlying_Risk_Rating has no suffix for its first slot, while the second and third end
        /// in 2 and 3, unlike the other numbered groups, which start at 1.
        /// </summary>
        [DataMember]
        public String Underlying_Risk_Rating { get; set; }
        [DataMember]
        public String Underlying_Risk_Rating2 { get; set; }
        [DataMember]
        public String Underlying_Risk_Rating3 { get; set; }
        [DataMember]
        public String EP_RFQLevelIssuerYield { get; set; }
        [DataMember]
        public String ER_LongDays { get; set; }
        [DataMember]
        public String Day_Count_Basis { get; set; }
        /// <summary>
        /// client_Price starts with a lowercase letter. Serialized names are case-sensitive, and it
        /// is a separate element from EP_Client_Price and Client_Price_DRA.
        /// </summary>
        [DataMember]
        public String client_Price { get; set; }
        [DataMember]
        public String EP_RFQLevelYield { get; set; }
        [DataMember]
        public String ELN_Upfront { get; set; }
        [DataMember]
        public String DRA_Price { get; set; }
        [DataMember]
        public String ER_GuaranteedDuration { get; set; }
        [DataMember]
        public String ER_Type { get; set; }
        [DataMember]
        public String Issue_Price { get; set; }
        [DataMember]
        public String Gaurantor { get; set; }
        [DataMember]
        public String MoodysRating { get; set; }
        [DataMember]
        public String SnPRating { get; set; }
        [DataMember]
        public String IssuerRating_ByGua { get; set; }
        [DataMember]
        public String IssuerRating_ByIssu { get; set; }
        [DataMember]
        public String Discount_Interest { get; set; }
        [DataMember]
        public String MaxRiskRating { get; set; }
        [DataMember]
        public String RatingRefersTo { get; set; }
        [DataMember]
        public String EP_UserInputUpfront { get; set; }
        [DataMember]
        public String Calc_Agent { get; set; }
        [DataMember]
        public String KO_Observation_Frq { get; set; }
        [DataMember]
        public String Client_Price_DRA { get; set; }
        [DataMember]
        public String QuotedAgainst { get; set; }
        [DataMember]
        public String AccrualPutStrike { get; set; }
        [DataMember]
        public String IssuerLongName { get; set; }
        /// <summary>
        /// ER_KI_Level_grid is serialized apart from ER_KI_Level, and nothing here keeps the two in
        /// step.
        /// </summary>
        [DataMember]
        public String ER_KI_Level_grid { get; set; }
        [DataMember]
        public String CurrencyHeader { get; set; }
        [DataMember]
        public String ER_CouponBarrier { get; set; }
        [DataMember]
        public String ER_couponType { get; set; }
        [DataMember]
        public String ObservationFrequency_inMonths { get; set; }
        [DataMember]
        public String ER_StepDown { get; set; }
        [DataMember]
        public String ER_CashCurrency { get; set; }
        [DataMember]
        public String ABSPrice { get; set; }
        /// <summary>
        /// Because members are ordered alphabetically, adding a property at the end of the class
        /// does not put it last in the serialized output.
        /// </summary>
        [DataMember]
        public String ABSBBG { get; set; }
    }
}
