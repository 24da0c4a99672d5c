/*
 * Declares the WCF data contracts that carry deal, deletion-reason, calendar,
 * cancellation-parameter and configuration data for deal cancellation. Each class is a flat bag of
 * auto-properties marked [DataMember], so DataContractSerializer writes each marked property as an
 * element named after the property, or after its Name setting when one is given. Nearly every
 * value is a string, so numbers, dates and flags travel as text and callers must parse them. The
 * classes have no behaviour, validation or shared state, and none depends on another.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DealCancellation
{
    #region DC_Based_DataContracts_Starts Here
    /// <summary>
    /// Holds one deal's details for reading and display: parties, currencies, rates, dates, payment
    /// instructions and deletion fields, all as strings. Because no member sets Order, the
    /// serializer emits the members alphabetically rather than in declaration order. A property
    /// left unset serializes as null, and an element missing on read leaves its property null,
    /// since no member is marked IsRequired.
    /// </summary>
    [DataContract]
    internal class DC_DealDetails
    {
        /// <summary>
        /// The wire element name is the property name exactly as written, so renaming any property
        /// here changes the contract unless a Name is added to keep the old element name.
        /// </summary>
        [DataMember]
        public string OptionID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string DepositCurrency { get; set; }

        [DataMember]
        public string AlternateCurrency { get; set; }

        [DataMember]
        public string CurrencyPairMnemonic { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string BookName { get; set; }

        /// <summary>
        /// Option date, value date and maturity are strings, so their format is whatever the
        /// producer writes; nothing here checks or converts them.
        /// </summary>
        [DataMember]
        public string OptionDate { get; set; }

        [DataMember]
        public string OptionValueDate { get; set; }

        [DataMember]
        public string OptionMaturity { get; set; }

        /// <summary>
        /// Lower-case names such as mktPremium and premSpread go on the wire with that casing, and
        /// XML element names are case-sensitive, so the peer must match it exactly.
        /// </summary>
        [DataMember]
        public string mktPremium { get; set; }

        [DataMember]
        public string premSpread { get; set; }

        [DataMember]
        public string AnnualPremium { get; set; }

        [DataMember]
        public string mktYield { get; set; }

        [DataMember]
        public string MMSpread { get; set; }

        /// <summary>
        /// Payment instructions come as four fixed type/account pairs (PI_Type1 with PI_Account1 up
        /// to PI_Type4 with PI_Account4) rather than a list, so a fifth instruction has no slot
        /// without a contract change.
        /// </summary>
        [DataMember]
        public string PI_Type1 { get; set; }

        [DataMember]
        public string PI_Account1 { get; set; }

        [DataMember]
        public string PI_Type2 { get; set; }

        [DataMember]
        public string PI_Account2 { get; set; }

        [DataMember]
        public string PI_Type3 { get; set; }

        [DataMember]
        public string PI_Account3 { get; set; }

        [DataMember]
        public string PI_Type4 { get; set; }

        [DataMember]
        public string PI_Account4 { get; set; }

        [DataMember]
        public string OptionSpotRate { get; set; }

        [DataMember]
        public string optionStrikeRate { get; set; }

        [DataMember]
        public string CustomerId { get; set; }

        [DataMember]
        public string OptionLowerBarrier { get; set; }

        [DataMember]
        public string optionUpperBarrier { get; set; }

        [DataMember]
        public string OptionEnhancedYield { get; set; }

        [DataMember]
        public string OptionNotional { get; set; }

        [DataMember]
        public string Reference_Number { get; set; }

        [DataMember]
        public string TotalYield { get; set; }

        [DataMember]
        public string RoundingFactor { get; set; }

        [DataMember]
        public string Spot_Date { get; set; }

        [DataMember]
        public string OptionFixingDate { get; set; }

        [DataMember]
        public string UnderlyingPair { get; set; }

        [DataMember]
        public string Business_Unit { get; set; }

        /// <summary>
        /// The Misc members are declared out of numeric order and with no Misc2; declaration order
        /// has no effect on the wire because members sort alphabetically.
        /// </summary>
        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc4 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Misc5 { get; set; }

        [DataMember]
        public string Spot_Days { get; set; }

        [DataMember]
        public string ValueDays { get; set; }

        [DataMember]
        public string MaturityDays { get; set; }

        [DataMember]
        public string Repayment1 { get; set; }

        [DataMember]
        public string Repayment2 { get; set; }

        [DataMember]
        public string ResidualAtMat { get; set; }

        [DataMember]
        public string FullRePayment { get; set; }

        [DataMember]
        public string Parent_Deal_Num { get; set; }

        /// <summary>
        /// Serialized under the element name LONGDEALERNAME, not MISC1, so this member both sorts
        /// and matches on LONGDEALERNAME. It stays a separate member from Misc1 above, which keeps
        /// its own name. Renaming the property leaves the wire name unchanged.
        /// </summary>
        [DataMember(Name = "LONGDEALERNAME")]
        public string MISC1 { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        [DataMember]
        public string InterestAtMat { get; set; }

        [DataMember]
        public string GoodOrderCcy1 { get; set; }

        [DataMember]
        public string GoodOrderCcy2 { get; set; }

        [DataMember]
        public string GoodOrderStrikeRate { get; set; }

        [DataMember]
        public string GoodOrderSpotRate { get; set; }

        [DataMember]
        public string GoodOrderYN { get; set; }

        [DataMember]
        public string DealerId { get; set; }

        [DataMember]
        public string OptionActivationFlag { get; set; }

        [DataMember]
        public string Profit_Centre { get; set; }

        [DataMember]
        public string TaxAmount { get; set; }

        [DataMember]
        public string D_Alternate_Ccy2 { get; set; }

        [DataMember]
        public string Pair2_Strike { get; set; }

        [DataMember]
        public string Pair2_Spot { get; set; }

        [DataMember]
        public string Pair2_Repayment2 { get; set; }

        [DataMember]
        public string PrincipalProtected_YN { get; set; }

        [DataMember]
        public string Principal_Protection_Pct { get; set; }

        [DataMember]
        public string Principal_Protection_Cost { get; set; }

        [DataMember]
        public string Principal_Protection_Cost_Amt { get; set; }

        [DataMember]
        public string GoodOrderStrikeRate_FS { get; set; }

        [DataMember]
        public string RepaymentFS { get; set; }

        [DataMember]
        public string Pair2_CurrencyPair { get; set; }

        [DataMember]
        public string Pair2_CallPut { get; set; }

        [DataMember]
        public string Pair2_GoodOrderYN { get; set; }

        [DataMember]
        public string Product_SubType { get; set; }

        [DataMember]
        public string Product_Type { get; set; }

        [DataMember]
        public string OptionType { get; set; }

        /// <summary>
        /// Sub-reason, penalty charges and the deletion stamp pair belong to the cancellation
        /// itself rather than to the original booking.
        /// </summary>
        [DataMember]
        public string SubReason { get; set; }


        [DataMember]
        public string PenaltyCharges { get; set; }


        /// <summary>
        /// Deletion time is a string like every other date here, so its format is set by whoever
        /// fills it.
        /// </summary>
        [DataMember]
        public string Deleted_At { get; set; }


        [DataMember]
        public string Deleted_By { get; set; }


    }      
    #endregion

    #region DCD_DataContracts_Starts
    /// <summary>
    /// Holds only the short-term year basis as text, so any day-count arithmetic that uses it must
    /// first parse the string.
    /// </summary>
    [DataContract]
    internal class DC_YearBasis
    {
        [DataMember]
        public string YearBasisShortTerm { get; set; }
    }

    /// <summary>
    /// Pairs a deletion reason's identifier with its long description, both as strings.
    /// </summary>
    [DataContract]
    internal class DC_DeletionReason
    {
        [DataMember]
        public string FXO_Reason_ID { get; set; }

        /// <summary>
        /// The explicit Name equals the property name, so it changes nothing on the wire today, but
        /// it keeps the element name fixed if the property is ever renamed.
        /// </summary>
        [DataMember(Name = "FXO_Reason_Long_Name")]
        public string FXO_Reason_Long_Name { get; set; }
    }

    /// <summary>
    /// Describes an offset between two named events: each event name has its own offset string. The
    /// offsets are text, so the unit and sign convention come from the producer, and a caller must
    /// parse them before doing date arithmetic.
    /// </summary>
    [DataContract]
    internal class DC_EventOffsetDaySetting
    {
        [DataMember]
        public string From_Event { get; set; }

        [DataMember]
        public string From_Event_Offset { get; set; }

        [DataMember]
        public string To_Event { get; set; }

        [DataMember]
        public string To_Event_Offset { get; set; }
    }
    /// <summary>
    /// One holiday entry: a currency and a date as strings. A list of these gives one row per
    /// currency per date, and nothing here stops duplicates.
    /// </summary>
    [DataContract]
    internal class DC_HolidayCcyPairs
    {
        [DataMember]
        public string HolidayCcy { get; set; }


        [DataMember]
        public string HolidayDate { get; set; }
    }

   
    #endregion

    #region DLA Based DataContracts
    /// <summary>
    /// Public, unlike the DC_ classes, so code in other assemblies can use this type. It carries a
    /// deal's cancellation status, reason, penalty flag, product code and two optional dates.
    /// Alphabetical serialization puts CancellationStatus before Deal_No, for example, whatever the
    /// declaration order.
    /// </summary>
    [DataContract]
    public class ReadAttachedACDetailsDLADataContract
    {
        [DataMember]
        public string Deal_No { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public string CancellationStatus { get; set; }

        [DataMember]
        public string DI_Penalty_Applicable { get; set; }

        [DataMember]
        public string Misc_DM { get; set; }

        /// <summary>
        /// Nullable, so a deal with no value date serializes an element marked nil instead of
        /// DateTime.MinValue, and reading a nil element gives null. These two dates are the only
        /// typed values in the file, so callers parse them nowhere but must check HasValue.
        /// </summary>
        [DataMember]
        public DateTime? Valuedate { get; set; }

        /// <summary>
        /// Maturity date follows the same nullable rule as the value date above.
        /// </summary>
        [DataMember]
        public DateTime? MaturityDate { get; set; }

        [DataMember]
        public string ProductCode { get; set; }


    }
    #endregion

    #region DLP Based DataContracts
    /// <summary>
    /// A wide, flat record of a saved deal: booking terms, market and current revaluation figures,
    /// customer premium and margin, links, export flags and audit stamps, all carried as strings.
    /// Any amount, rate or date must be parsed by the receiver, and an absent element leaves its
    /// property null.
    /// </summary>
    [DataContract]
    public class OutputSaveDealDataDataContract
    {
        [DataMember]
        public string Deal_Class { get; set; }

        [DataMember]
        public string Deal_Product { get; set; }

        [DataMember]
        public string Deal_Dir { get; set; }

        [DataMember]
        public string Deal_Type_Code { get; set; }

        [DataMember]
        public string Deal_Type { get; set; }

        /// <summary>
        /// Deal_No has the same element name as in ReadAttachedACDetailsDLADataContract, but the
        /// two classes are separate contracts and nothing here ties their values together.
        /// </summary>
        [DataMember]
        public string Deal_No { get; set; }

        [DataMember]
        public string Deal_Pair { get; set; }

        [DataMember]
        public string Ccy1_Amt { get; set; }

        [DataMember]
        public string Deal_Rate { get; set; }

        [DataMember]
        public string Ccy2_Amt { get; set; }

        [DataMember]
        public string Prem_Pts { get; set; }

        [DataMember]
        public string Prem_Ccy2_Amt { get; set; }

        [DataMember]
        public string Value_Date { get; set; }

        [DataMember]
        public string Option_Days { get; set; }

        [DataMember]
        public string Fixing_Date { get; set; }

        [DataMember]
        public string Fwd_Days { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string Mkt_Spot { get; set; }

        [DataMember]
        public string Mkt_Pts { get; set; }

        [DataMember]
        public string Mkt_Fwd { get; set; }

        [DataMember]
        public string Mkt_Prem { get; set; }

        /// <summary>
        /// Market figures (Mkt_*, Delta_Amt, Deal_Vol, Ccy1_IR, Ccy2_IR) sit beside the Current_*
        /// figures further down, so a record can hold both booking-time and later values at once.
        /// </summary>
        [DataMember]
        public string Delta_Amt { get; set; }

        [DataMember]
        public string Deal_Vol { get; set; }

        [DataMember]
        public string Ccy1_IR { get; set; }

        [DataMember]
        public string Ccy2_IR { get; set; }

        [DataMember]
        public string Reason_Code { get; set; }

        [DataMember]
        public string Parent_Ref { get; set; }

        [DataMember]
        public string Child_Ref { get; set; }

        [DataMember]
        public string Entered_At { get; set; }

        [DataMember]
        public string Entered_By { get; set; }

        [DataMember]
        public string Source_System { get; set; }

        [DataMember]
        public string Option_Type { get; set; }

        [DataMember]
        public string Exercise_Type { get; set; }

        [DataMember]
        public string Cust_PAN { get; set; }

        [DataMember]
        public string Cust_Name { get; set; }

        [DataMember]
        public string ActiveYN_Flag { get; set; }

        [DataMember]
        public string Deal_Status { get; set; }

        /// <summary>
        /// Deleted_At and Deleted_By mirror the same-named members of DC_DealDetails; both are
        /// plain strings.
        /// </summary>
        [DataMember]
        public string Deleted_At { get; set; }

        [DataMember]
        public string Deleted_By { get; set; }

        [DataMember]
        public string Current_Mkt_Spot { get; set; }

        [DataMember]
        public string Lower_Barrier { get; set; }

        [DataMember]
        public string Upper_Barrier { get; set; }

        [DataMember]
        public string Board_rate { get; set; }

        [DataMember]
        public string Premium_per_annum { get; set; }

        [DataMember]
        public string Enhanced_yield { get; set; }

        [DataMember]
        public string Margin_per_annum { get; set; }

        [DataMember]
        public string Customer_yield { get; set; }

        [DataMember]
        public string Margin_in_USD { get; set; }

        [DataMember]
        public string Product_Type { get; set; }

        [DataMember]
        public string Spot_Date { get; set; }

        [DataMember]
        public string Book_ID { get; set; }

        [DataMember]
        public string TypeAsset { get; set; }

        [DataMember]
        public string Current_Spot { get; set; }

        [DataMember]
        public string Current_IR1 { get; set; }

        [DataMember]
        public string Current_IR2 { get; set; }

        [DataMember]
        public string Current_Vol { get; set; }

        [DataMember]
        public string Current_Prem { get; set; }

        [DataMember]
        public string Current_Prem_Amt { get; set; }

        [DataMember]
        public string Current_Delta { get; set; }

        [DataMember]
        public string Current_Delta_Amt { get; set; }

        /// <summary>
        /// Property names are used exactly as spelled, including Remainig_Maturity and
        /// Prem_Spread_Percentgae below, so the peer must use that spelling too.
        /// </summary>
        [DataMember]
        public string Remainig_Maturity { get; set; }

        [DataMember]
        public string Mark_To_MarketDoneAt { get; set; }

        [DataMember]
        public string Net_USD_Delta_Amt { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string Entity_ID { get; set; }

        [DataMember]
        public string Mkt_Prem_Amt { get; set; }

        [DataMember]
        public string Customer_Prem { get; set; }

        [DataMember]
        public string Customer_Prem_Amt { get; set; }

        [DataMember]
        public string Customer_Prem_USD { get; set; }

        [DataMember]
        public string Prem_Spread_Percentgae { get; set; }

        [DataMember]
        public string Prem_Spread_Amt { get; set; }

        [DataMember]
        public string Prem_Ccy { get; set; }

        [DataMember]
        public string Link_Type { get; set; }

        [DataMember]
        public string Link_Created_At { get; set; }

        [DataMember]
        public string Link_Created_By { get; set; }

        [DataMember]
        public string CounterParty { get; set; }

        [DataMember]
        public string Mkt_Prem_Amt_USD { get; set; }

        [DataMember]
        public string DigitalYN { get; set; }

        [DataMember]
        public string Margin_IN_SGD { get; set; }

        [DataMember]
        public string Deposit_Ccy { get; set; }

        [DataMember]
        public string Alternate_Ccy { get; set; }

        [DataMember]
        public string Option_Cut { get; set; }

        [DataMember]
        public string Knocked_In_At { get; set; }

        [DataMember]
        public string Knocked_Out_At { get; set; }

        [DataMember]
        public string Underlying_Info { get; set; }

        [DataMember]
        public string DRM_ID { get; set; }

        [DataMember]
        public string MRM_ID { get; set; }

        [DataMember]
        public string TSMRM_ID { get; set; }

        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Delta_Amount1 { get; set; }

        [DataMember]
        public string Delta_Amount2 { get; set; }

        /// <summary>
        /// The Misc_Short and Misc_long members differ in letter case as well as number, and each
        /// case form is its own element name on the wire.
        /// </summary>
        [DataMember]
        public string Misc_Short1 { get; set; }

        [DataMember]
        public string Misc_long4 { get; set; }

        [DataMember]
        public string Misc_Short4 { get; set; }

        [DataMember]
        public string Misc_Long1 { get; set; }

        [DataMember]
        public string Opt_Export_Ready_YN { get; set; }

        [DataMember]
        public string Opt_MX_Export_YN { get; set; }

        [DataMember]
        public string Premium_Payable { get; set; }

        [DataMember]
        public string Premium_Receivable { get; set; }

        [DataMember]
        public string Pricing_Ref1 { get; set; }

        [DataMember]
        public string FX_Notional_Amt { get; set; }

        [DataMember]
        public string FX_MM_Spread { get; set; }

        [DataMember]
        public string FX_MM_Spread_Amt { get; set; }

        [DataMember]
        public string FX_Local_Business_Date_On_Creation { get; set; }

        [DataMember]
        public string FX_Local_Business_DateTime_On_Creation { get; set; }

        /// <summary>
        /// Pricing_ref1 and Pricing_Ref1 differ only in case, so they serialize as two distinct
        /// elements and can hold different values; setting one leaves the other as it was.
        /// </summary>
        [DataMember]
        public string Pricing_ref1 { get; set; }

    }
    #endregion

    #region Common Config Parameter Classes
    /// <summary>
    /// Carries every input for a delete or cancel request: reason codes, server and business dates,
    /// entity, user, host, profit-and-loss and penalty amounts, repayment and termination details.
    /// All are strings, so a blank or missing field arrives as null or empty, and the receiver
    /// decides what that means.
    /// </summary>
    [DataContract]
    public class ParameterForDeleteDataContract
    {
        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public string GlobalServerDate { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string GlobalBusinessDate { get; set; }

        /// <summary>
        /// The date offset is text, so a receiver must parse it before applying it to
        /// GlobalServerDate or GlobalBusinessDate, which are text too.
        /// </summary>
        [DataMember]
        public string strDateOffSet { get; set; }

        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string udtRounding_Method { get; set; }

        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public string SubReason { get; set; }

        /// <summary>
        /// Cost percent, P&amp;L amount and currency are strings, and amount and currency are
        /// separate members, so consistency between them is not enforced here.
        /// </summary>
        [DataMember]
        public string Cost_Percent { get; set; }

        [DataMember]
        public string PL_Amount { get; set; }

        [DataMember]
        public string PL_Currency { get; set; }

        [DataMember]
        public string Deal_Status { get; set; }

        [DataMember]
        public string DI_Penalty_Applicable { get; set; }

        [DataMember]
        public string buybackOpt { get; set; }

        /// <summary>
        /// Accrued interest and the option and deposit penalties are separate string members, so
        /// any total has to be computed by the receiver.
        /// </summary>
        [DataMember]
        public string AccruedInterest { get; set; }

        [DataMember]
        public string OptPenalty { get; set; }

        [DataMember]
        public string DepoPenalty { get; set; }

        [DataMember]
        public string Repayment { get; set; }

        [DataMember]
        public string Terminationdt { get; set; }

        [DataMember]
        public string Paymentdt { get; set; }

        [DataMember]
        public string ReasonCode { get; set; }

        [DataMember]
        public string sourcescreen { get; set; }

        [DataMember]
        public string DIUnwindingCostAmount { get; set; }

        [DataMember]
        public string CancellationExternalReason { get; set; }

        [DataMember]
        public string UnwindingPLAmountPUnit { get; set; }
    }
    #endregion

    #region Configs
    /// <summary>
    /// Holds configuration values as strings, including flags such as EnableMultiEntity and
    /// OverdraftFeatureEnabled. Because a flag is text, its truth test depends on how the reader
    /// compares it, for example which spellings or cases count as enabled.
    /// </summary>
    [DataContract]
    public class ConfigsDataContract
    {
        [DataMember]
        public string EnableMultiEntity { get; set; }

        [DataMember]
        public string AutogenOptionExportDetails { get; set; }

        [DataMember]
        public string OverdraftFeatureEnabled { get; set; }

        [DataMember]
        public string DCDDEL_EnableBackwardCompatibility { get; set; }

        [DataMember]
        public string EnableTimeZone { get; set; }

        [DataMember]
        public string AutoExportReadyCancelledDeals { get; set; }

        /// <summary>
        /// The bank base currency is a plain string, as are the tax and leap-year interest settings
        /// next to it.
        /// </summary>
        [DataMember]
        public string BankBaseCcy { get; set; }

        [DataMember]
        public string CalculateSplitInterestWithSpecialLeapYearBasis { get; set; }

        [DataMember]
        public string AllowTaxRateDefinition { get; set; }

        [DataMember]
        public string OptionExportCustomerPremiumValue { get; set; }

        /// <summary>
        /// The mail settings (action, host, sender, recipient, copy and reply addresses) are single
        /// strings, so any multi-address value must be packed into one string by the producer.
        /// </summary>
        [DataMember]
        public string EmailDealDeletionAction { get; set; }

        [DataMember]
        public string DefaultMailHostName { get; set; }

        [DataMember]
        public string SendMail_Sender_Mail { get; set; }

        [DataMember]
        public string SendMail_To_Mail { get; set; }

        [DataMember]
        public string DefaultMailCcAddress { get; set; }

        [DataMember]
        public string DefaultMailReplayAddress { get; set; }

        /// <summary>
        /// strMode is free text with no set of allowed values declared here.
        /// </summary>
        [DataMember]
        public string strMode { get; set; }

        /// <summary>
        /// Capture-by-desk flags exist separately for the DCDAMD and DCDCAN prefixes, so each can
        /// be set on its own.
        /// </summary>
        [DataMember]
        public string DCDAMD_CaptureCancellationFeeByDesk { get; set; }

        [DataMember]
        public string DCDCAN_CaptureCancellationFeeByDesk { get; set; }

        /// <summary>
        /// Both DCDDEL_EnableBackwardCompatibility above and DCDCAN_BackwardCompatibility here are
        /// present, as separate string members for separate prefixes.
        /// </summary>
        [DataMember]
        public string DCDCAN_BackwardCompatibility { get; set; }
    }
    #endregion
}
