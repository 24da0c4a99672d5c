/*
 * Defines the WCF message contracts for a maths and pricing service. The request classes cover
 * premium and enhanced-yield calculation, interpolation, interest-rate compounding, strike
 * backsolving, delta and barrier inputs, and most of them have a matching response class. Every
 * class holds only auto-properties, with no logic or validation. The first property of every
 * request, and the RequestStatus flag of every response, is placed in the SOAP header; all other
 * properties become message body parts. A member the sender leaves unset keeps its default: 0 for
 * numbers, null for strings and arrays, false for booleans. Several classes repeat the same field
 * list, so a change to one usually has to be copied to its twin.
 */
using System;
using System.ServiceModel;

namespace PelroRio.DataContracts.Maths
{
    /// <summary>
    /// Inputs for the combined premium and enhanced-yield calculation. Premium appears both here
    /// and on the matching response, so a caller can supply a premium and also read one back. None
    /// of the body members set an Order, so WCF lays them out by its default ordering rather than
    /// by declaration order. Renaming any property renames its wire element and breaks existing
    /// clients.
    /// </summary>
    [MessageContract()]
    public class CalPremiumAndEnhancedYieldRequest
    {
        /// <summary>
        /// S0 is a SOAP header rather than a body part, so it is matched by name in the header
        /// block. Moving it into the body would change the message layout that clients build
        /// against.
        /// </summary>
        [MessageHeader()]
        public double S0 { get; set; }

        [MessageBodyMember()]
        public double X { get; set; }

        [MessageBodyMember()]
        public double FwdDays { get; set; }

        [MessageBodyMember()]
        public double OptionDays { get; set; }

        [MessageBodyMember()]
        public double DepositDays { get; set; }

        [MessageBodyMember()]
        public double Basis1 { get; set; }

        [MessageBodyMember()]
        public double Basis2 { get; set; }

        [MessageBodyMember()]
        public double Vol { get; set; }

        [MessageBodyMember()]
        public double IR1 { get; set; }

        [MessageBodyMember()]
        public double IR2 { get; set; }

        [MessageBodyMember()]
        public double PremiumSpread { get; set; }

        [MessageBodyMember()]
        public double BoardRate { get; set; }

        [MessageBodyMember()]
        public double MMSpread { get; set; }

        [MessageBodyMember()]
        public double RMMargin { get; set; }

        /// <summary>
        /// CPFlag and the three *BasedOn fields are free-text strings, not enums. The contract
        /// accepts any value, so callers must send exactly the text the service compares against.
        /// </summary>
        [MessageBodyMember()]
        public string CPFlag { get; set; }

        [MessageBodyMember()]
        public string PremSpreadBasedOn { get; set; }

        [MessageBodyMember()]
        public string OptionPremBasedOn { get; set; }

        [MessageBodyMember()]
        public string ProductCode { get; set; }

        /// <summary>
        /// This is a string rather than a bool, so a yes/no choice travels as whatever text the
        /// service expects, and a missing element arrives as null instead of false.
        /// </summary>
        [MessageBodyMember()]
        public string useNotionalTiers { get; set; }

        [MessageBodyMember()]
        public string notionalTiersForPremSpreadIn { get; set; }

        [MessageBodyMember()]
        public double premSpreadMultiplier { get; set; }

        /// <summary>
        /// The version number is a double, so values such as 1 and 1.0 are the same on the wire.
        /// </summary>
        [MessageBodyMember()]
        public double version { get; set; }

        [MessageBodyMember()]
        public string EntityID { get; set; }

        [MessageBodyMember()]
        public string MethodType { get; set; }

        [MessageBodyMember()]
        public double Premium { get; set; }
    }

    /// <summary>
    /// Results of the premium and enhanced-yield calculation. RequestStatus sits in the header, so
    /// a caller can check success without reading the body. The body values stay at 0 when the
    /// service leaves them unset.
    /// </summary>
    [MessageContract()]
    public class CalPremiumAndEnhancedYieldResponse
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }

        [MessageBodyMember()]
        public double BS_Premium_Perc { get; set; }

        [MessageBodyMember()]
        public double Annualized_BS_Premium_Enhanced { get; set; }

        [MessageBodyMember()]
        public double TotalYield { get; set; }

        [MessageBodyMember()]
        public double CustomerYield { get; set; }

        [MessageBodyMember()]
        public double calculatedPremSpread { get; set; }

        [MessageBodyMember()]
        public double scalingFactor { get; set; }

        [MessageBodyMember()]
        public double Premium { get; set; }
    }

    /// <summary>
    /// Interpolation input: matching X and Y sample arrays plus a target X value. The field list
    /// matches perform_Interpolation_Request except for the casing of the count names, so the two
    /// produce different wire element names.
    /// </summary>
    [MessageContract()]
    public class BoardRate_InterpolationRequest
    {
        [MessageHeader()]
        public string MethodUsed { get; set; }
        [MessageBodyMember()]
        public double[] X { get; set; }
        [MessageBodyMember()]
        public double[] Y { get; set; }
        /// <summary>
        /// The counts are doubles, and nothing in the contract ties them to the lengths of X and Y.
        /// The sender must keep them consistent, for example xCount = 3 with an X array of 3
        /// elements.
        /// </summary>
        [MessageBodyMember()]
        public double xCount { get; set; }
        [MessageBodyMember()]
        public double yCount { get; set; }
        [MessageBodyMember()]
        public double TgtValue { get; set; }
    }

    /// <summary>
    /// Carries only the interpolated BoardRate; the generic interpolation response returns the same
    /// kind of value under the name Result.
    /// </summary>
    [MessageContract()]
    public class BoardRate_InterpolationResponse
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }
        [MessageBodyMember()]
        public double BoardRate { get; set; }
    }

    /// <summary>
    /// T_day travels in the header, and the year basis and annualized rate travel in the body. The
    /// field list is identical to IR_Compounding_365BasisRequest, which also carries a YearBasis
    /// member.
    /// </summary>
    [MessageContract()]
    public class IR_Compounding_YearBasisRequest
    {
        [MessageHeader()]
        public double T_day { get; set; }
        [MessageBodyMember()]
        public double YearBasis { get; set; }
        [MessageBodyMember()]
        public double IR_Annualized { get; set; }

    }

    [MessageContract()]
    public class IR_Compounding_YearBasis_Response
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }
        /// <summary>
        /// This property name is also the wire element name; renaming it here or in the 365-basis
        /// response changes what clients read.
        /// </summary>
        [MessageBodyMember()]
        public double Coumponded_IR { get; set; }
    }

    /// <summary>
    /// This class is field-for-field the same as the year-basis request, so both must change
    /// together if their operations are meant to keep the same input shape.
    /// </summary>
    [MessageContract()]
    public class IR_Compounding_365BasisRequest
    {
        [MessageHeader()]
        public double T_day { get; set; }
        [MessageBodyMember()]
        public double YearBasis { get; set; }
        [MessageBodyMember()]
        public double IR_Annualized { get; set; }

    }

    [MessageContract()]
    public class IR_Compounding_365Basis_Response
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }
        [MessageBodyMember()]
        public double Coumponded_IR { get; set; }
    }

    /// <summary>
    /// Inputs for the iterative strike backsolve, which are mostly numbers plus several mode
    /// strings. The four day and spot arrays are independent body parts, and no rule here keeps
    /// their lengths equal. The answer comes back as Volatility and Strike on
    /// Backsolve_Strike_Using_Iterations_Response.
    /// </summary>
    [MessageContract()]
    public class Backsolve_Strike_Using_Iterations_Request
    {
        [MessageHeader()]
        public double S0 { get; set; }
        [MessageBodyMember()]
        public string CPFlag { get; set; }
        [MessageBodyMember()]
        public double Q { get; set; }
        [MessageBodyMember()]
        public double R { get; set; }
        [MessageBodyMember()]
        public double Vol { get; set; }
        [MessageBodyMember()]
        public double T_set { get; set; }
        [MessageBodyMember()]
        public double T_mat { get; set; }
        [MessageBodyMember()]
        public double T_fwd { get; set; }
        [MessageBodyMember()]
        public double FD { get; set; }
        [MessageBodyMember()]
        public double RMMargin { get; set; }
        [MessageBodyMember()]
        public double MMSpread { get; set; }
        [MessageBodyMember()]
        public double PremSpread { get; set; }
        [MessageBodyMember()]
        public double CustomerYield { get; set; }
        [MessageBodyMember()]
        public string PremSpreadBasedOn { get; set; }
        [MessageBodyMember()]
        public string OptionPremBasedOn { get; set; }
        /// <summary>
        /// volType_Bid_Mid_Ask, CcyPair, TSDFlag, VIM and IRIM are unconstrained strings; an
        /// omitted one arrives as null.
        /// </summary>
        [MessageBodyMember()]
        public string volType_Bid_Mid_Ask { get; set; }
        [MessageBodyMember()]
        public double volMultiplier { get; set; }
        [MessageBodyMember()]
        public string CcyPair { get; set; }
        [MessageBodyMember()]
        public string TSDFlag { get; set; }
        [MessageBodyMember()]
        public double Expiry { get; set; }
        [MessageBodyMember()]
        public double CcyBasis1 { get; set; }
        [MessageBodyMember()]
        public double CcyBasis2 { get; set; }
        [MessageBodyMember()]
        public string VIM { get; set; }
        [MessageBodyMember()]
        public string IRIM { get; set; }
        /// <summary>
        /// FixingDays, ForwardDays, Adjspot and Todtospot are separate arrays; if any is not sent
        /// it is null rather than empty.
        /// </summary>
        [MessageBodyMember()]
        public double[] FixingDays { get; set; }
        [MessageBodyMember()]
        public double[] ForwardDays { get; set; }
        [MessageBodyMember()]
        public double[] Adjspot { get; set; }
        [MessageBodyMember()]
        public double[] Todtospot { get; set; }
        [MessageBodyMember()]
        public string AP_User { get; set; }
        [MessageBodyMember()]
        public double Version { get; set; }
        [MessageBodyMember()]
        public string EntityID { get; set; }
        [MessageBodyMember()]
        public double notional { get; set; }
        [MessageBodyMember()]
        public double USDNotional { get; set; }
        [MessageBodyMember()]
        public double adjustedSpread { get; set; }
        [MessageBodyMember()]
        public double dailyBasisFactor { get; set; }
        [MessageBodyMember()]
        public string VolqueryMethodType { get; set; }
        [MessageBodyMember()]
        public double Premium { get; set; }
    }

    /// <summary>
    /// Unlike the other responses, this one returns two solved values, the volatility and the
    /// strike, next to the header status flag.
    /// </summary>
    [MessageContract()]
    public class Backsolve_Strike_Using_Iterations_Response
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }
        [MessageBodyMember()]
        public double Volatility { get; set; }
        [MessageBodyMember()]
        public double Strike { get; set; }
    }

    /// <summary>
    /// Inputs for the enhanced-yield calculation, led by Premium in the header. The field list is a
    /// subset of the CalEnhancedYieldAndTotalYield requests, which add two string switches for how
    /// RMMargin is applied.
    /// </summary>
    [MessageContract()]
    public class CalEnhancedYield_Request
    {
        [MessageHeader()]
        public double Premium { get; set; }

        [MessageBodyMember()]
        public double BoardRate { get; set; }

        [MessageBodyMember()]
        public double T_Days { get; set; }

        [MessageBodyMember()]
        public double CcyBasis { get; set; }

        [MessageBodyMember()]
        public double PremiumSpread { get; set; }

        [MessageBodyMember()]
        public double MMSpread { get; set; }

        [MessageBodyMember()]
        public double RMMargin { get; set; }
    }

    /// <summary>
    /// Besides the yield, this response returns the scaled-up premium and its scaling factor. Misc1
    /// and Misc2 are untyped doubles whose meaning is set only by the service that fills them.
    /// </summary>
    [MessageContract()]
    public class CalEnhancedYield_Response
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }
        [MessageBodyMember()]
        public double EnhancedYield { get; set; }
        [MessageBodyMember()]
        public double ScaledUpPremium { get; set; }
        [MessageBodyMember()]
        public double ScalingFactor { get; set; }
        [MessageBodyMember()]
        public double Misc1 { get; set; }
        [MessageBodyMember()]
        public double Misc2 { get; set; }
    }

    /// <summary>
    /// Delta inputs, with CPFlag in the header. IR2 is declared before IR1, but because no Order is
    /// set, declaration order does not decide where they appear in the body.
    /// </summary>
    [MessageContract()]
    public class DeltaCalc_Request
    {
        [MessageHeader()]
        public string CPFlag { get; set; }
        [MessageBodyMember()]
        public double Spot { get; set; }
        [MessageBodyMember()]
        public double Strike { get; set; }
        [MessageBodyMember()]
        public double IR2 { get; set; }
        [MessageBodyMember()]
        public double IR1 { get; set; }
        [MessageBodyMember()]
        public double Volatility { get; set; }
        [MessageBodyMember()]
        public double OptionDays { get; set; }
        [MessageBodyMember()]
        public double DepoYearBasis { get; set; }
        /// <summary>
        /// The day count, the deposit year basis and a separate basis factor for option days are
        /// all passed in, so the contract itself does no day-count conversion.
        /// </summary>
        [MessageBodyMember()]
        public double OptionDaysBasisFactor { get; set; }
    }

    [MessageContract()]
    public class DeltaCalc_Response
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }
        [MessageBodyMember()]
        public double Delta { get; set; }
    }

    /// <summary>
    /// A truncating variant of the premium and enhanced-yield request. It drops ProductCode,
    /// EntityID, MethodType and Premium, and adds config and digits, both sent as doubles.
    /// </summary>
    [MessageContract()]
    public class CalPremiumAndEnhancedYield_Truncate_Request
    {
        [MessageHeader()]
        public double S0 { get; set; }
        [MessageBodyMember()]
        public double X { get; set; }
        [MessageBodyMember()]
        public double FwdDays { get; set; }
        [MessageBodyMember()]
        public double OptionDays { get; set; }
        [MessageBodyMember()]
        public double DepositDays { get; set; }
        [MessageBodyMember()]
        public double Basis1 { get; set; }
        [MessageBodyMember()]
        public double Basis2 { get; set; }
        [MessageBodyMember()]
        public double Vol { get; set; }
        [MessageBodyMember()]
        public double IR1 { get; set; }
        [MessageBodyMember()]
        public double IR2 { get; set; }
        [MessageBodyMember()]
        public double PremiumSpread { get; set; }
        [MessageBodyMember()]
        public double BoardRate { get; set; }
        [MessageBodyMember()]
        public double MMSpread { get; set; }
        [MessageBodyMember()]
        public double RMMargin { get; set; }
        [MessageBodyMember()]
        public string CPFlag { get; set; }
        [MessageBodyMember()]
        public string PremSpreadBasedOn { get; set; }
        [MessageBodyMember()]
        public string OptionPremBasedOn { get; set; }
        [MessageBodyMember()]
        public string useNotionalTiers { get; set; }
        [MessageBodyMember()]
        public string notionalTiersForPremSpreadIn { get; set; }
        [MessageBodyMember()]
        public double premSpreadMultiplier { get; set; }
        [MessageBodyMember()]
        public double version { get; set; }
        [MessageBodyMember()]
        public double config { get; set; }
        /// <summary>
        /// digits is a double even though it presumably counts decimal places, so a caller sending
        /// 4 sends 4.0 on the wire.
        /// </summary>
        [MessageBodyMember()]
        public double digits { get; set; }
    }

    /// <summary>
    /// Returns BS_Premium_Perc_tr beside BS_Premium_Perc, so both the untruncated and the truncated
    /// premium come back. Unlike the untruncated response, it has no Premium or scalingFactor.
    /// </summary>
    [MessageContract()]
    public class CalPremiumAndEnhancedYield_Truncate_Response
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }
        [MessageBodyMember()]
        public double BS_Premium_Perc { get; set; }
        [MessageBodyMember()]
        public double BS_Premium_Perc_tr { get; set; }
        [MessageBodyMember()]
        public double Annualized_BS_Premium_Enhanced { get; set; }
        [MessageBodyMember()]
        public double TotalYield { get; set; }
        [MessageBodyMember()]
        public double CustomerYield { get; set; }
        [MessageBodyMember()]
        public double calculatedPremSpread { get; set; }
    }

    /// <summary>
    /// Generic interpolation input; its members match BoardRate_InterpolationRequest apart from
    /// Xcount and Ycount using a capital first letter.
    /// </summary>
    [MessageContract()]
    public class perform_Interpolation_Request
    {
        [MessageHeader()]
        public string MethodUsed { get; set; }
        [MessageBodyMember()]
        public double[] X { get; set; }
        [MessageBodyMember()]
        public double[] Y { get; set; }
        [MessageBodyMember()]
        public double Xcount { get; set; }
        [MessageBodyMember()]
        public double Ycount { get; set; }
        [MessageBodyMember()]
        public double TgtValue { get; set; }
    }

    /// <summary>
    /// Returns the interpolated value as Result; only RequestStatus in the header shows whether the
    /// value can be used.
    /// </summary>
    [MessageContract()]
    public class perform_Interpolation_Response
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }
        [MessageBodyMember()]
        public double Result { get; set; }
    }

    /// <summary>
    /// Enhanced and total yield inputs. excludeRMMarginFromInternalCost and
    /// UseRMMarginToCalculateScaledUpYield are string switches, so an omitted switch is null, not
    /// false.
    /// </summary>
    [MessageContract()]
    public class CalEnhancedYieldAndTotalYieldRequest
    {
        [MessageHeader()]
        public double Premium { get; set; }

        [MessageBodyMember()]
        public double BoardRate { get; set; }

        [MessageBodyMember()]
        public double T_Days { get; set; }

        [MessageBodyMember()]
        public double CcyBasis { get; set; }

        [MessageBodyMember()]
        public double PremiumSpread { get; set; }

        [MessageBodyMember()]
        public double MMSpread { get; set; }

        [MessageBodyMember()]
        public double RMMargin { get; set; }

        [MessageBodyMember()]
        public string excludeRMMarginFromInternalCost { get; set; }

        [MessageBodyMember()]
        public string UseRMMarginToCalculateScaledUpYield { get; set; }

    }

    /// <summary>
    /// optionBasedOn is a double here, while the requests use strings for their *BasedOn fields, so
    /// the two cannot be copied across directly.
    /// </summary>
    [MessageContract()]
    public class CalEnhancedYieldAndTotalYieldResponse
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }
        [MessageBodyMember()]
        public double EnhancedYield { get; set; }
        [MessageBodyMember()]
        public double ScaledUpPremium { get; set; }
        [MessageBodyMember()]
        public double ScalingFactor { get; set; }
        [MessageBodyMember()]
        public double optionBasedOn { get; set; }
        [MessageBodyMember()]
        public double Misc2 { get; set; }
        [MessageBodyMember()]
        public double TotalYield { get; set; }
    }

    /// <summary>
    /// The V2 request has exactly the same members as CalEnhancedYieldAndTotalYieldRequest. Only
    /// the class name differs, so the two operations can diverge without changing the message
    /// shape.
    /// </summary>
    [MessageContract()]
    public class CalEnhancedYieldAndTotalYield_V2_Request
    {
        [MessageHeader()]
        public double Premium { get; set; }

        [MessageBodyMember()]
        public double BoardRate { get; set; }

        [MessageBodyMember()]
        public double T_Days { get; set; }

        [MessageBodyMember()]
        public double CcyBasis { get; set; }

        [MessageBodyMember()]
        public double PremiumSpread { get; set; }

        [MessageBodyMember()]
        public double MMSpread { get; set; }

        [MessageBodyMember()]
        public double RMMargin { get; set; }

        [MessageBodyMember()]
        public string excludeRMMarginFromInternalCost { get; set; }

        [MessageBodyMember()]
        public string UseRMMarginToCalculateScaledUpYield { get; set; }

    }

    /// <summary>
    /// This response is member-for-member the same as the first CalEnhancedYieldAndTotalYield
    /// response, including TotalYield as the last member.
    /// </summary>
    [MessageContract()]
    public class CalEnhancedYieldAndTotalYield_V2_Response
    {
        [MessageHeader()]
        public bool RequestStatus { get; set; }
        [MessageBodyMember()]
        public double EnhancedYield { get; set; }
        [MessageBodyMember()]
        public double ScaledUpPremium { get; set; }
        [MessageBodyMember()]
        public double ScalingFactor { get; set; }
        [MessageBodyMember()]
        public double optionBasedOn { get; set; }
        [MessageBodyMember()]
        public double Misc2 { get; set; }
        [MessageBodyMember()]
        public double TotalYield { get; set; }
    }

    /// <summary>
    /// A large input bag for barrier pricing, with inputVolType in the header and everything else
    /// in the body. The class has no matching response type. CurrentDate is a string, so no date
    /// parsing or format check happens at the contract level.
    /// </summary>
    [MessageContract()]
    public class BarrierRequest
    {
        [MessageHeader()]
        public string inputVolType { get; set; }

        [MessageBodyMember()]
        public string CurrentDate { get; set; }

        [MessageBodyMember()]
        public string inputTSDFlag { get; set; }

        [MessageBodyMember()]
        public string inputCcyPair { get; set; }

        [MessageBodyMember()]
        public string inputCPFlag { get; set; }

        [MessageBodyMember()]
        public string bankBuySellFlag { get; set; }

        [MessageBodyMember()]
        public string inputSDFlag { get; set; }

        /// <summary>
        /// inputSDValue is an array while inputSDFlag is a single string; nothing links the flag to
        /// how many values are sent.
        /// </summary>
        [MessageBodyMember()]
        public double[] inputSDValue { get; set; }

        [MessageBodyMember()]
        public double inputExpiryDays { get; set; }

        [MessageBodyMember()]
        public double inputSpot { get; set; }

        /// <summary>
        /// All five barrier levels are plain doubles, so a level the sender does not supply arrives
        /// as 0, not as absent.
        /// </summary>
        [MessageBodyMember()]
        public double KIbarrier { get; set; }

        [MessageBodyMember()]
        public double KObarrier { get; set; }

        [MessageBodyMember()]
        public double LowerBarrier { get; set; }

        [MessageBodyMember()]
        public double UpperBarrier { get; set; }

        [MessageBodyMember()]
        public double Barrier { get; set; }

        [MessageBodyMember()]
        public double inputCcy1Basis { get; set; }

        [MessageBodyMember()]
        public double inputCcy2Basis { get; set; }

        [MessageBodyMember()]
        public string inputInterpolationMethod { get; set; }

        [MessageBodyMember()]
        public string inputIR_Interpolation_Method { get; set; }

        [MessageBodyMember()]
        public string inputActivateFlag { get; set; }

        /// <summary>
        /// As with the backsolve request, the fixing-day and forward-day arrays are independent and
        /// may be null.
        /// </summary>
        [MessageBodyMember()]
        public double[] inputFixing_Days { get; set; }

        [MessageBodyMember()]
        public double[] inputForward_Days { get; set; }

        /// <summary>
        /// StrikeCount is a double count and is not checked against any array length.
        /// </summary>
        [MessageBodyMember()]
        public double StrikeCount { get; set; }

        [MessageBodyMember()]
        public string inputBidAsk_ATMVol_Spread { get; set; }

        /// <summary>
        /// The AP_* strings and the SS_* and ID_* fields are carried verbatim as body parts, with
        /// no encoding or structure imposed here.
        /// </summary>
        [MessageBodyMember()]
        public string AP_User { get; set; }

        [MessageBodyMember()]
        public string AP_Password { get; set; }

        [MessageBodyMember()]
        public string AP_Mode { get; set; }

        [MessageBodyMember()]
        public string AP_Path { get; set; }

        [MessageBodyMember()]
        public string SS_Time { get; set; }

        [MessageBodyMember()]
        public string SS_IP { get; set; }

        [MessageBodyMember()]
        public string SS_OS { get; set; }

        [MessageBodyMember()]
        public string ID_1 { get; set; }

        [MessageBodyMember()]
        public string ID_2 { get; set; }

        [MessageBodyMember()]
        public string ID_3 { get; set; }

        [MessageBodyMember()]
        public double Notional { get; set; }

        [MessageBodyMember()]
        public double StealthFactor { get; set; }

        [MessageBodyMember()]
        public double Fixed_StealthCharge { get; set; }

        [MessageBodyMember()]
        public string LogFile { get; set; }

        [MessageBodyMember()]
        public string PricingModel { get; set; }

        [MessageBodyMember()]
        public string optiontype { get; set; }

        [MessageBodyMember()]
        public string InvestmentCurrency { get; set; }

        [MessageBodyMember()]
        public string premiumccy { get; set; }

        [MessageBodyMember()]
        public double Rate_Interpolation_Basis { get; set; }

        [MessageBodyMember()]
        public double Fixed_PremSpread { get; set; }

        [MessageBodyMember()]
        public string BarrierSytle { get; set; }

        [MessageBodyMember()]
        public string VolqueryMethodType { get; set; }

        [MessageBodyMember()]
        public string VolatilityType { get; set; }

        [MessageBodyMember()]
        public string StealthDenominator { get; set; }

        [MessageBodyMember()]
        public string BarrierList { get; set; }

        [MessageBodyMember()]
        public string SoftTenorCode { get; set; }

        /// <summary>
        /// boardRate starts with a lower-case letter here, unlike BoardRate in the other requests,
        /// so its wire element name differs from theirs.
        /// </summary>
        [MessageBodyMember()]
        public double boardRate { get; set; }

        [MessageBodyMember()]
        public double MMSpread { get; set; }

        [MessageBodyMember()]
        public double premiumSpread_cal { get; set; }

        [MessageBodyMember()]
        public double RMmargin { get; set; }

        [MessageBodyMember()]
        public double InputVol { get; set; }

        [MessageBodyMember()]
        public double InputRR25 { get; set; }

        [MessageBodyMember()]
        public double InputBF25 { get; set; }

        [MessageBodyMember()]
        public double InputIR1 { get; set; }

        [MessageBodyMember()]
        public double InputIR2 { get; set; }

        /// <summary>
        /// ConnectionTest defaults to false when omitted, so only a sender that explicitly sets it
        /// gets a true value.
        /// </summary>
        [MessageBodyMember()]
        public bool ConnectionTest { get; set; }

        [MessageBodyMember()]
        public double Rebate { get; set; }

        [MessageBodyMember()]
        public string MarketValue { get; set; }

        /// <summary>
        /// TodToSpotDays is a single double, whereas the backsolve request carries a Todtospot
        /// array.
        /// </summary>
        [MessageBodyMember()]
        public double TodToSpotDays { get; set; }
    }
}
