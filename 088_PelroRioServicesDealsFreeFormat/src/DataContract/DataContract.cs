/*
 * Defines plain data-transfer classes for the data contract serializer: parameters for a
 * trading-limit check, a deal rejection, customer information rows, a copy result, a block of
 * configuration values, a captured option record and per-leg ticket settings. None of the classes
 * has methods, constructors or shared state, so there is no call order to keep; callers fill
 * properties and the serializer reads or writes them. Every property carries DataMember, and no
 * Name, Order or IsRequired is set anywhere. Wire element names therefore equal the property
 * names, and members go out in the serializer's default alphabetical order, not the order declared
 * here.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DealsFreeFormat.DataContract
{
    /// <summary>
    /// Request shape for a trading-limit check or update; the DataContract attribute sets no Name
    /// or Namespace, so the contract name comes from the class name and CLR namespace, and renaming
    /// either breaks existing clients. Only Nominal_Amt, a double, and CheckStatus, a bool, are not
    /// strings. Amounts such as PME_Amount or Prem_Amt travel as text and must be parsed by whoever
    /// consumes them.
    /// </summary>
    [DataContract]
    public class ParameterForCheckUpdateTradingLimitDataContract
    {

        [DataMember]
        public string CustomerID { get; set; }
        /// <summary>
        /// The _YN members here (Update_YN, B2B_Deal_YN, BankWide_YN, KOFlag_YN, Tod_YN) are
        /// strings rather than bools, so this class accepts any text; nothing here limits them to
        /// two values or fixes their case.
        /// </summary>
        [DataMember]
        public string Update_YN { get; set; }
        [DataMember]
        public string B2B_Deal_YN { get; set; }
        [DataMember]
        public string LoginID { get; set; }
        [DataMember]
        public string Deal_Pair { get; set; }
        [DataMember]
        public string Short_Ccy { get; set; }
        /// <summary>
        /// Because Nominal_Amt is a non-nullable double and not marked IsRequired, a message that
        /// omits it deserializes to 0, which a receiver cannot tell apart from an explicit zero
        /// nominal.
        /// </summary>
        [DataMember]
        public double Nominal_Amt { get; set; }
        [DataMember]
        public string Deal_Tenor { get; set; }
        [DataMember]
        public string Asset_Class { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string Deal_Id { get; set; }
        [DataMember]
        public string BankWide_YN { get; set; }
        [DataMember]
        public string Book_Id { get; set; }
        [DataMember]
        public string KOFlag_YN { get; set; }
        [DataMember]
        public string PME_Amount { get; set; }
        [DataMember]
        public string PME_Ccy { get; set; }
        [DataMember]
        public string Counterparty_Id { get; set; }
        [DataMember]
        public string Prod_Identifier { get; set; }
        /// <summary>
        /// BizDate, Maturity_Date, Value_Date and Fixing_Date are plain strings; this class imposes
        /// no date format, so sender and receiver must agree on one outside this code.
        /// </summary>
        [DataMember]
        public string BizDate { get; set; }
        [DataMember]
        public string Deal_Direction { get; set; }
        [DataMember]
        public string Depo_Ccy { get; set; }
        [DataMember]
        public string Entity_Id { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string Tod_YN { get; set; }
        [DataMember]
        public string T24_Amt { get; set; }
        [DataMember]
        public string T24_CCY { get; set; }
        [DataMember]
        public string Service_Type { get; set; }
        [DataMember]
        public string DLC_ID { get; set; }
        /// <summary>
        /// A missing CheckStatus element deserializes as false, the bool default.
        /// </summary>
        [DataMember]
        public bool CheckStatus { get; set; }        
        [DataMember]
        public string Prem_CCY { get; set; }
        [DataMember]
        public string Prem_Amt { get; set; }
        [DataMember]
        public string Value_Date { get; set; }
        [DataMember]
        public string Fixing_Date { get; set; }
        [DataMember]
        public string Release_Type { get; set; }



    }

    /// <summary>
    /// Input for rejecting a deal: an identifier, two reason values and the acting user, with no
    /// validation of any of them.
    /// </summary>
    [DataContract]
    public class ParameterForDLCRejectDealDataContract
    {
        [DataMember]
        public string iRFQId { get; set; }
        /// <summary>
        /// Reason
        /// </summary>
        [DataMember]
        public double sLimitCheckFailedReason { get; set; }
        /// <summary>
        /// Like sLimitCheckFailedReason above, this is a double despite the s prefix, so the wire
        /// value must parse as a number; textual content fails deserialization, and an absent
        /// element yields 0.
        /// </summary>
        [DataMember]
        public double  sRejectionReason { get; set; }

        /// <summary>
        /// The Base user who is loged in application who is making the action
        /// </summary>
        [DataMember]
        public string UserID { get; set; }

    }

    /// <summary>
    /// Customer information laid out as fixed slots rather than collections: five groups of seven
    /// members prefixed AH0 through AH4, then RM_Action0..4 and Trader_Action0..4. The shape holds
    /// at most five entries per group, and a sixth would need new members on both ends. This class
    /// does not link index n in one group to index n in another.
    /// </summary>
    [DataContract]
    public class CIPInfoDataContract
    {
        [DataMember]
        public string PAN { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string AH0_KAD_ID { get; set; }
        [DataMember]
        public string AH0_RiskProfileStatus { get; set; }
        [DataMember]
        public string AH0_SuitabilityStatus { get; set; }
        [DataMember]
        public string AH0_AlertMessage { get; set; }
        [DataMember]
        public string AH0_AdviceAlertMessage { get; set; }
        [DataMember]
        public string AH0_AdviceAlertMessage1 { get; set; }
        /// <summary>
        /// AH0_KAD_ID1 is a member separate from AH0_KAD_ID, serialized as its own element; setting
        /// one leaves the other untouched. The same pairing repeats in each AH group.
        /// </summary>
        [DataMember]
        public string AH0_KAD_ID1 { get; set; }

        /// <summary>
        /// The AH1 group repeats the AH0 layout member for member; the AH2, AH3 and AH4 groups
        /// below follow the same seven-member pattern.
        /// </summary>
        [DataMember]
        public string AH1_KAD_ID { get; set; }
        [DataMember]
        public string AH1_RiskProfileStatus { get; set; }
        [DataMember]
        public string AH1_SuitabilityStatus { get; set; }
        [DataMember]
        public string AH1_AlertMessage { get; set; }
        [DataMember]
        public string AH1_AdviceAlertMessage { get; set; }
        [DataMember]
        public string AH1_AdviceAlertMessage1 { get; set; }
        [DataMember]
        public string AH1_KAD_ID1 { get; set; }

        [DataMember]
        public string AH2_KAD_ID { get; set; }
        [DataMember]
        public string AH2_RiskProfileStatus { get; set; }
        [DataMember]
        public string AH2_SuitabilityStatus { get; set; }
        [DataMember]
        public string AH2_AlertMessage { get; set; }
        [DataMember]
        public string AH2_AdviceAlertMessage { get; set; }
        [DataMember]
        public string AH2_AdviceAlertMessage1 { get; set; }
        [DataMember]
        public string AH2_KAD_ID1 { get; set; }

        [DataMember]
        public string AH3_KAD_ID { get; set; }
        [DataMember]
        public string AH3_RiskProfileStatus { get; set; }
        [DataMember]
        public string AH3_SuitabilityStatus { get; set; }
        [DataMember]
        public string AH3_AlertMessage { get; set; }
        [DataMember]
        public string AH3_AdviceAlertMessage { get; set; }
        [DataMember]
        public string AH3_AdviceAlertMessage1 { get; set; }
        [DataMember]
        public string AH3_KAD_ID1 { get; set; }

        [DataMember]
        public string AH4_KAD_ID { get; set; }
        [DataMember]
        public string AH4_RiskProfileStatus { get; set; }
        [DataMember]
        public string AH4_SuitabilityStatus { get; set; }
        [DataMember]
        public string AH4_AlertMessage { get; set; }
        [DataMember]
        public string AH4_AdviceAlertMessage { get; set; }
        [DataMember]
        public string AH4_AdviceAlertMessage1 { get; set; }
        [DataMember]
        public string AH4_KAD_ID1 { get; set; }

        /// <summary>
        /// Five independent string slots numbered 0 to 4, matching the count of AH groups above;
        /// unset slots serialize as null elements by default, since EmitDefaultValue is not turned
        /// off.
        /// </summary>
        [DataMember]
        public string RM_Action0 { get; set; }
        [DataMember]
        public string RM_Action1 { get; set; }
        [DataMember]
        public string RM_Action2 { get; set; }
        [DataMember]
        public string RM_Action3 { get; set; }
        [DataMember]
        public string RM_Action4 { get; set; }

        /// <summary>
        /// Trader_Action0..4 mirror the RM_Action slots in count and type.
        /// </summary>
        [DataMember]
        public string Trader_Action0 { get; set; }
        [DataMember]
        public string Trader_Action1 { get; set; }
        [DataMember]
        public string Trader_Action2 { get; set; }
        [DataMember]
        public string Trader_Action3 { get; set; }
        [DataMember]
        public string Trader_Action4 { get; set; }

        /// <summary>
        /// The two Cust_CIP_Liquidity_Concertration members form part of the wire contract exactly
        /// as spelled, so any rename must be made on every client at once.
        /// </summary>
        [DataMember]
        public string Cust_CIP_Liquidity_Concertration1 { get; set; }
        [DataMember]
        public string Cust_CIP_Liquidity_Concertration2 { get; set; }
        /// <summary>
        /// IsIndividualAccount is the only non-string member in this class and reads as false when
        /// the element is absent.
        /// </summary>
        [DataMember]
        public bool   IsIndividualAccount { get; set; }


    }
    
    /// <summary>
    /// Result of a create-copy step: two account strings, a message and a flag. Despite its str
    /// prefix, strFlag is a bool and defaults to false when missing, so an absent flag looks the
    /// same as a negative one.
    /// </summary>
    [DataContract]
    public class OutputCreateCopyDataContract
    {
        [DataMember]
        public string strMX_SOURCE_AC{ get; set; }
        [DataMember]
        public string strEntity_MX_Source_Account { get; set; }
        [DataMember]
        public string strMessage { get; set; }
        [DataMember]
        public bool strFlag { get; set; }
    }
    /// <summary>
    /// Configuration bag whose every member is a string, including values that look numeric, such
    /// as strike and premium parts, and flag-like entries such as USE_FIXED_MARKETER_IN_MX_STRING.
    /// Any conversion or default handling belongs to the code that reads it, not to this class.
    /// </summary>
    [DataContract]
    public class ConfigsForMurexDataContract
    {
        [DataMember]
        public string ROUND_MUREX_AMOUNTS_METHOD { get; set; }
        /// <summary>
        /// The USE_FIXED_* entries are strings paired with default values such as
        /// DEFAULT_MX_SOURCE_TRADER; this class only carries both and does not decide between them.
        /// </summary>
        [DataMember]
        public string USE_FIXED_MARKETER_IN_MX_STRING { get; set; }

        /// <summary>
        /// DEFAULT_MX_TRANSACTION_TYPE sits alongside the single-barrier and double-barrier
        /// variants further down; all three are independent members, and nothing here picks one.
        /// </summary>
        [DataMember]
        public string DEFAULT_MX_TRANSACTION_TYPE { get; set; }
        [DataMember]
        public string DEFAULT_MX_PELRORIO_INT_DEAL_NUM { get; set; }
        [DataMember]
        public string DEFAULT_MX_SOURCE_ACC { get; set; }
        [DataMember]
        public string DEFAULT_MX_DEST_ACC { get; set; }
        [DataMember]
        public string DEFAULT_MX_UDT1104_SALES_TRADER { get; set; }
        [DataMember]
        public string DEFAULT_MX_DEST_INT_EXT { get; set; }

        [DataMember]
        public string DEFAULT_MX_SOURCE_TRADER { get; set; }
        [DataMember]
        public string USE_FIXED_SOURCE_TRADER_IN_MX_STRING { get; set; }
        [DataMember]
        public string DEFAULT_MX_DEST_TRADER { get; set; }

        [DataMember]
        public string DEFAULT_MX_CONTRACT_DATE { get; set; }
        [DataMember]
        public string DEFAULT_MX_COMMENT_SOURCE_1 { get; set; }
        [DataMember]
        public string DEFAULT_MX_COMMENT_SOURCE_2 { get; set; }
        [DataMember]
        public string DEFAULT_MX_COMMENT_SOURCE_3 { get; set; }
        [DataMember]
        public string DEFAULT_MX_COMMENT_DESTINATION_1 { get; set; }
        [DataMember]
        public string DEFAULT_MX_COMMENT_DESTINATION_2 { get; set; }
        [DataMember]
        public string DEFAULT_MX_COMMENT_DESTINATION_3 { get; set; }
        [DataMember]
        public string DEFAULT_MX_CALL_PUT_INDICATOR { get; set; }
        [DataMember]
        public string DEFAULT_MX_CALL_PUT_CURRENCY { get; set; }
        [DataMember]
        public string DEFAULT_MX_CALL_PUT_QUANTITY { get; set; }
        [DataMember]
        public string DEFAULT_MX_OTHER_CURRENCY { get; set; }
        [DataMember]
        public string DEFAULT_MX_STRIKE { get; set; }
        /// <summary>
        /// Strike and premium values each come as separate numerator, denominator and form-factor
        /// strings; no arithmetic between them happens in this class.
        /// </summary>
        [DataMember]
        public string DEFAULT_MX_STRIKE_NUMERATOR { get; set; }
        [DataMember]
        public string DEFAULT_MX_STRIKE_DENOMINATOR { get; set; }
        [DataMember]
        public string DEFAULT_MX_STRIKE_FORM_FACTOR { get; set; }
        [DataMember]
        public string DEFAULT_MX_MATURITY_DATE { get; set; }
        [DataMember]
        public string DEFAULT_MX_MATURITY_VALUE_DATE { get; set; }
        [DataMember]
        public string DEFAULT_MX_PREMIUM_RATE { get; set; }
        [DataMember]
        public string DEFAULT_MX_PREMIUM_NUMERATOR { get; set; }
        [DataMember]
        public string DEFAULT_MX_PREMIUM_DENOMINATOR { get; set; }
        [DataMember]
        public string DEFAULT_MX_PREMIUM_FORM_FACTOR { get; set; }        
        [DataMember]
        public string DEFAULT_MX_PREMIUM_DATE { get; set; }
        [DataMember]
        public string DEFAULT_MX_PREMIUM_FLAT_AMOUNT { get; set; }
        [DataMember]
        public string DEFAULT_MX_PREMIUM_FLAT_CURRENCY { get; set; }
        [DataMember]
        public string DEFAULT_MX_PREMIUM_MARGIN { get; set; }
        [DataMember]
        public string DEFAULT_MX_CASH_SETTLE_DELIVERY { get; set; }
        [DataMember]
        public string DEFAULT_MX_CUTOFF_CODE { get; set; }
        [DataMember]
        public string DEFAULT_MX_OTHER_QUANTITY { get; set; }
        [DataMember]
        public string DEFAULT_MX_UDT1100_EXTERNAL_REFERENCE { get; set; }
        [DataMember]
        public string DEFAULT_MX_UDT1101_SOURCE_SYSTEM { get; set; }
        [DataMember]
        public string DEFAULT_MX_UDT1105_SALES_MARGIN { get; set; }
        [DataMember]
        public string DEFAULT_MX_UDT1118_MARGIN_CURRENCY { get; set; }
        [DataMember]
        public string DEFAULT_MX_UDT1128_PLEDGE_INDICATOR { get; set; }
        [DataMember]
        public string DEFAULT_MX_UPPER_BARRIER { get; set; }
        [DataMember]
        public string DEFAULT_MX_LOWER_BARRIER { get; set; }
        [DataMember]
        public string DEFAULT_MX_PAYOUT_TYPE { get; set; }
        [DataMember]
        public string DEFAULT_MX_DIG_PAYOUT { get; set; }
        [DataMember]
        public string DEFAULT_MX_DIG_PAYOUT_CUR { get; set; }
        [DataMember]
        public string DEFAULT_MX_DIG_PAYOUT_AMOUNT { get; set; }
        [DataMember]
        public string DEFAULT_MX_INPUT_QTY_FLAG { get; set; }
        [DataMember]
        public string DEFAULT_MX_PREMIUM_HEDGE_TCKNB { get; set; }
        [DataMember]
        public string DEFAULT_MX_DELTA_HEDGE_TCKNB { get; set; }
        [DataMember]
        public string DEFAULT_MX_WARRANT_CODE { get; set; }
        [DataMember]
        public string DEFAULT_MX_WARRANT_NB { get; set; }
        [DataMember]
        public string DEFAULT_MX_WINDOW_START_DATE { get; set; }
        [DataMember]
        public string DEFAULT_MX_WINDOW_END_DATE { get; set; }
        [DataMember]
        public string DEFAULT_MX_PRICING_IND { get; set; }
        /// <summary>
        /// The two KIKO leg members are separate strings, one per leg; this class does not require
        /// them to differ or to agree.
        /// </summary>
        [DataMember]
        public string DEFAULT_MX_MX_BUY_SELL_KIKO_LEG1 { get; set; }
        [DataMember]
        public string DEFAULT_MX_MX_BUY_SELL_KIKO_LEG2 { get; set; }
        [DataMember]
        public string DEFAULT_MX_TRANSACTION_TYPE_FOR_SINGLE_BARRIER { get; set; }
        [DataMember]
        public string DEFAULT_MX_TRANSACTION_TYPE_FOR_DOUBLE_BARRIER { get; set; }
        [DataMember]
        public string DEFAULT_MX_MARGIN_CURRENCY { get; set; }
        [DataMember]
        public string DEFAULT_MX_OPTION_TYPE { get; set; }
        [DataMember]
        public string DEFAULT_MX_BARRIER { get; set; }
        /// <summary>
        /// str_MX_UDT1104_SALES_TRADER, DEFAULT_MX_UDT1104_SALES_TRADER and
        /// strDEFAULT_MX_UDT1104_SALES_TRADER are three distinct serialized members; writing one
        /// does not update the others.
        /// </summary>
        [DataMember]
        public string str_MX_UDT1104_SALES_TRADER { get; set; }
        [DataMember]
        public string DEFAULT_MX_BUY_SELL { get; set; }
        [DataMember]
        public string DEFAULT_MX_OPTION_STYLE { get; set; }
        [DataMember]
        public string DEFAULT_MX_ACTION { get; set; }
        /// <summary>
        /// strMX_SOURCE_AC also exists on OutputCreateCopyDataContract, but the two classes share
        /// nothing at runtime; carrying a value across is up to the caller.
        /// </summary>
        [DataMember]
        public string strMX_SOURCE_AC { get; set; }
        [DataMember]
        public string strMX_DEST_AC { get; set; }
        [DataMember]
        public string strDEFAULT_MX_UDT1104_SALES_TRADER { get; set; }
        /// <summary>
        /// B2B_Option_Tickets_Count is a string, so a count arrives as text and must be parsed
        /// before use, for example "2" becoming 2.
        /// </summary>
        [DataMember]
        public string B2B_Option_Tickets_Count { get; set; }
        [DataMember]
        public string B2B_Input_System { get; set; }
        [DataMember]
        public string B2B_Output_System { get; set; }

    }

    /// <summary>
    /// Captured option record in which every member is a string, including numeric quantities such
    /// as OptionNotional, MktYield, MaturityDays and PremAmount. Formatting and parsing therefore
    /// sit entirely with sender and receiver.
    /// </summary>
    [DataContract]
    public class MXCaptureDataContract
    {
        [DataMember]
        public string OptionID { get; set; }
        [DataMember]
        public string OptionDate { get; set; }
        [DataMember]
        public string OptionValueDate { get; set; }
        [DataMember]
        public string CustomerID { get; set; }
        [DataMember]
        public string Customer { get; set; }
        [DataMember]
        public string OptionMaturity { get; set; }
        [DataMember]
        public string CurrencyPairMnemonic { get; set; }
        [DataMember]
        public string DepositCurrency { get; set; }
        [DataMember]
        public string AlternateCurrency { get; set; }
        [DataMember]
        public string OptionNotional { get; set; }
        [DataMember]
        public string MktYield { get; set; }
        [DataMember]
        public string MktPremium { get; set; }
        /// <summary>
        /// MaturityDays travels as text like the other figures here; this class does not check it
        /// against OptionDate or OptionMaturity.
        /// </summary>
        [DataMember]
        public string MaturityDays { get; set; }
        [DataMember]
        public string MMSpread { get; set; }
        [DataMember]
        public string OptionEnhancedYield { get; set; }
        [DataMember]
        public string GoodOrderSpotRate { get; set; }
        [DataMember]
        public string OptionFixingDate { get; set; }
        [DataMember]
        public string GoodOrderStrikeRate { get; set; }
        [DataMember]
        public string GoodOrderLabel { get; set; }
        [DataMember]
        public string Repayment1 { get; set; }
        [DataMember]
        public string Repayment2 { get; set; }
        [DataMember]
        public string InterestAtMat { get; set; }
        [DataMember]
        public string OriginalVol { get; set; }
        [DataMember]
        public string PremAmount { get; set; }
        [DataMember]
        public string Business_Unit { get; set; }
        [DataMember]
        public string Reference_Number { get; set; }
        [DataMember]
        public string DM_Remarks { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Misc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string ExtKey_OPT_WithInternal_At { get; set; }
        [DataMember]
        public string ExternalId { get; set; }
        [DataMember]
        public string DealerName { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        /// <summary>
        /// GoodOrderYN is a string flag, like the _YN members elsewhere in this file, with no
        /// restriction on its content here.
        /// </summary>
        [DataMember]
        public string GoodOrderYN { get; set; }
        [DataMember]
        public string OptionPremiumAmount1 { get; set; }
        [DataMember]
        public string ToalMarginAmount { get; set; }
        [DataMember]
        public string Parent_Deal_Num { get; set; }
        [DataMember]
        public string Upper_Barrier { get; set; }
        [DataMember]
        public string Lower_Barrier { get; set; }
        /// <summary>
        /// The NonRounded members keep whatever text the sender supplies; since they are strings,
        /// no rounding or precision loss happens in this class. The second member is spelled
        /// Repayment2_AterTax_NonRounded, and that spelling is its wire name.
        /// </summary>
        [DataMember]
        public string Repayment1_AfterTax_NonRounded { get; set; }
        [DataMember]
        public string Repayment2_AterTax_NonRounded { get; set; }
    }
    /// <summary>
    /// Settings for one back-to-back option leg, all strings and all prefixed B2B_Leg_. Several of
    /// them, such as the USE_FIXED_* entries, mirror members of the configuration class, but no
    /// link between the two exists here.
    /// </summary>
    [DataContract]
    public class MultiLegOptionTicketDataContract
    {
        [DataMember]
        public string B2B_Leg_Generate_Ticket { get; set; }
        [DataMember]
        public string B2B_Leg_Direction { get; set; }
        [DataMember]
        public string B2B_Leg_Portfolio { get; set; }
        [DataMember]
        public string B2B_Leg_Counterparty { get; set; }
        [DataMember]
        public string B2B_Leg_Export { get; set; }
        /// <summary>
        /// B2B_Leg_TicketString holds a whole ticket as one opaque string; this class neither
        /// builds nor checks it.
        /// </summary>
        [DataMember]
        public string B2B_Leg_TicketString { get; set; }
        [DataMember]
        public string B2B_Leg_USE_FIXED_MARKETER_IN_MX_STRING { get; set; }
        [DataMember]
        public string B2B_Leg_Sales_Trader { get; set; }
        [DataMember]
        public string B2B_Leg_USE_FIXED_SOURCE_TRADER_IN_MX_STRING { get; set; }
        [DataMember]
        public string B2B_Leg_Source_Trader { get; set; }
        /// <summary>
        /// B2B_Leg_BlankOff_Source_Comments_Fields and B2B_Leg_Export_Zero_Sales_Margin are
        /// flag-like strings; interpreting their values is left to the consumer.
        /// </summary>
        [DataMember]
        public string B2B_Leg_BlankOff_Source_Comments_Fields { get; set; }
        [DataMember]
        public string B2B_Leg_Export_Zero_Sales_Margin { get; set; }
        /// <summary>
        /// The LinkType and AtCustomerLevel members for portfolio and counterparty are four
        /// separate strings. This class enforces no relation between a link type and its
        /// customer-level value.
        /// </summary>
        [DataMember]
        public string B2B_Leg_OptionPortfolioLinkType { get; set; }
        [DataMember]
        public string B2B_Leg_OptionCounterpartyLinkType { get; set; }
        [DataMember]
        public string B2B_Leg_OptionCounterpartyAtCustomerLevel { get; set; }
        [DataMember]
        public string B2B_Leg_OptionPortfolioAtCustomerLevel { get; set; }
    }


}
