/*
 * Declares the data contracts that carry requests and replies for date calculation, volatility
 * queries, daily or period volatility, and volatility source lookups across a serialization
 * boundary; none of these types holds logic or references another type declared here. Each
 * property's wire name is the Name given in its DataMember attribute, or otherwise the property
 * name itself, so renaming a property changes the wire format only where no Name is set. Members
 * marked IsRequired must appear in incoming data, or DataContractSerializer rejects the whole
 * message while deserializing it.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.VolQuery
{
    /// <summary>
    /// No member here sets Name or IsRequired, so the wire names are the property names exactly,
    /// prefixes included, and any member left out of a message arrives as its default: null for
    /// strings, 0 for the numbers.
    /// </summary>
    [DataContract]
    public class CalculateDateRequest
    {
        [DataMember]
        public string strTenorCode { get; set; }
        [DataMember]
        public int sProductId { get; set; }
        [DataMember]
        public int EntityID { get; set; }
        [DataMember]
        public string sProductCode { get; set; }
        /// <summary>
        /// The transaction, spot and value dates travel as plain strings and nothing here parses
        /// them, so their format is whatever sender and receiver agree on.
        /// </summary>
        [DataMember]
        public string strTransactionDate { get; set; }
        [DataMember]
        public double dblValueDays { get; set; }
        [DataMember]
        public double dblSpotDays { get; set; }
        /// <summary>
        /// Day counts are doubles rather than integers, so fractional values pass through
        /// deserialization unchanged.
        /// </summary>
        [DataMember]
        public double dblFixing2MaturityDays { get; set; }
        /// <summary>
        /// The five currency slots are independent optional strings; a message can fill any subset,
        /// and the unused ones stay null.
        /// </summary>
        [DataMember]
        public string Ccy1 { get; set; }
        [DataMember]
        public string Ccy2 { get; set; }
        [DataMember]
        public string Ccy3 { get; set; }
        [DataMember]
        public string Ccy4 { get; set; }
        [DataMember]
        public string Ccy5 { get; set; }
        /// <summary>
        /// A string rather than a bool, so the serializer accepts any text here; what counts as yes
        /// is decided by the code that reads it.
        /// </summary>
        [DataMember]
        public string AllowHoliday_YN { get; set; }
        [DataMember]
        public string strSpotDate { get; set; }
        [DataMember]
        public string strValueDate { get; set; }
    }

    /// <summary>
    /// Property names start in lower case while the wire names are capitalised, for example
    /// inputVolType travels as InputVolType. A property can therefore be renamed without changing
    /// the contract, but editing a Name string changes what clients must send.
    /// </summary>
    [DataContract]
    public class DailyVolRequest
    {
        [DataMember(Name = "InputVolType", IsRequired = true)]
        public string inputVolType { get; set; }
        [DataMember(Name = "InputTSDFlag", IsRequired = true)]
        public string inputTSDFlag { get; set; }
        [DataMember(Name = "InputCcyPair", IsRequired = true)]
        public string inputCcyPair { get; set; }
        [DataMember(Name = "InputCPFlag", IsRequired = true)]
        public string inputCPFlag { get; set; }
        [DataMember(Name = "BankBuySellFlag", IsRequired = true)]
        public string bankBuySellFlag { get; set; }
        [DataMember(Name = "InputSDFlag", IsRequired = true)]
        public string inputSDFlag { get; set; }
        /// <summary>
        /// IsRequired only demands that the element appears, so a message can carry an explicit nil
        /// and leave this array null; code reading the arrays cannot assume they are non-null or of
        /// any length.
        /// </summary>
        [DataMember(Name = "InputSDValue", IsRequired = true)]
        public double[] inputSDValue { get; set; }
        [DataMember(Name = "InputSpot", IsRequired = true)]
        public double inputSpot { get; set; }
        [DataMember(Name = "InputIR1", IsRequired = true)]
        public double[] inputIR1 { get; set; }
        [DataMember(Name = "InputIR2", IsRequired = true)]
        public double[] inputIR2 { get; set; }
        [DataMember(Name = "InputCcy1Basis", IsRequired = true)]
        public double inputCcy1Basis { get; set; }
        [DataMember(Name = "InputCcy2Basis", IsRequired = true)]
        public double inputCcy2Basis { get; set; }
        [DataMember(Name = "InputActivateFlag", IsRequired = true)]
        public string inputActivateFlag { get; set; }
        [DataMember(Name = "InputBidAskATMVolSpread", IsRequired = true)]
        public string inputBidAskATMVolSpread { get; set; }
        [DataMember(Name = "InputInterpolationMethod", IsRequired = true)]
        public string inputInterpolationMethod { get; set; }
        [DataMember(Name = "APUser", IsRequired = true)]
        public string APUser { get; set; }
        /// <summary>
        /// EntityID is a string in this contract, but the EntityID and EntityId members of
        /// CalculateDateRequest, VolQuerySourceRequest and VolRequest are ints, so moving a value
        /// between these contracts needs a conversion.
        /// </summary>
        [DataMember(Name = "EntityID", IsRequired = true)]
        public string EntityID { get; set; }
        [DataMember(Name = "InputMisc1", IsRequired = true)]
        public double inputMisc1 { get; set; }
        [DataMember(Name = "InputMisc2", IsRequired = true)]
        public double[] inputMisc2 { get; set; }
        [DataMember(Name = "RateInterpolationBasis", IsRequired = true)]
        public double RateInterpolationBasis { get; set; }
        /// <summary>
        /// From here through Password the members are optional in this contract. A missing flag
        /// deserializes as null and a missing amount as 0, so a 0 notional cannot be told apart
        /// from one that was never sent.
        /// </summary>
        [DataMember(Name = "CustomerBuySellFlag")]
        public string CustomerBuySellFlag { get; set; }
        [DataMember(Name = "InputCustBuySellFlag")]
        public string inputCustBuySellFlag { get; set; }
        /// <summary>
        /// The property is named notional but travels as NotionalValue.
        /// </summary>
        [DataMember(Name = "NotionalValue")]
        public double notional { get; set; }
        [DataMember(Name = "USDNotional")]
        public double USDNotional { get; set; }
        [DataMember(Name = "AdjustedSpread")]
        public double adjustedSpread { get; set; }
        [DataMember(Name = "VolqueryMethodType")]
        public string VolqueryMethodType { get; set; }
        [DataMember(Name = "Password")]
        public string AP_Password { get; set; }
        /// <summary>
        /// StrikeCount is required even though it sits after the optional block; being a double, it
        /// can also carry a non-integral count.
        /// </summary>
        [DataMember(Name = "StrikeCount", IsRequired = true)]
        public double StrikeCount { get; set; }
    }

    /// <summary>
    /// Shares every wire name with DailyVolRequest and adds InputFixingDays, InputForwardDays and
    /// DeltaAdjType. It also makes CustomerBuySellFlag, InputCustBuySellFlag and VolqueryMethodType
    /// required, where DailyVolRequest leaves them optional, so a message valid for one contract
    /// can be rejected by the other.
    /// </summary>
    [DataContract]
    public class VolQueryRequest
    {
        [DataMember(Name = "InputVolType", IsRequired = true)]
        public string inputVolType { get; set; }
        [DataMember(Name = "InputTSDFlag", IsRequired = true)]
        public string inputTSDFlag { get; set; }
        [DataMember(Name = "InputCcyPair", IsRequired = true)]
        public string inputCcyPair { get; set; }
        [DataMember(Name = "InputCPFlag", IsRequired = true)]
        public string inputCPFlag { get; set; }
        [DataMember(Name = "BankBuySellFlag", IsRequired = true)]
        public string bankBuySellFlag { get; set; }
        [DataMember(Name = "InputSDFlag", IsRequired = true)]
        public string inputSDFlag { get; set; }
        [DataMember(Name = "InputSDValue", IsRequired = true)]
        public double[] inputSDValue { get; set; }
        [DataMember(Name = "InputSpot", IsRequired = true)]
        public double inputSpot { get; set; }
        [DataMember(Name = "InputIR1", IsRequired = true)]
        public double[] inputIR1 { get; set; }
        [DataMember(Name = "InputIR2", IsRequired = true)]
        public double[] inputIR2 { get; set; }
        [DataMember(Name = "InputCcy1Basis", IsRequired = true)]
        public double inputCcy1Basis { get; set; }
        [DataMember(Name = "InputCcy2Basis", IsRequired = true)]
        public double inputCcy2Basis { get; set; }
        [DataMember(Name = "InputActivateFlag", IsRequired = true)]
        public string inputActivateFlag { get; set; }
        /// <summary>
        /// Fixing days and forward days are separate arrays. Nothing in this type makes them the
        /// same length or matches them to InputSDValue or the rate arrays.
        /// </summary>
        [DataMember(Name = "InputFixingDays", IsRequired = true)]
        public double[] inputFixingDays { get; set; }
        [DataMember(Name = "InputForwardDays", IsRequired = true)]
        public double[] inputForwardDays { get; set; }
        [DataMember(Name = "InputBidAskATMVolSpread", IsRequired = true)]
        public string inputBidAskATMVolSpread { get; set; }
        [DataMember(Name = "InputInterpolationMethod", IsRequired = true)]
        public string inputInterpolationMethod { get; set; }
        [DataMember(Name = "APUser", IsRequired = true)]
        public string APUser { get; set; }
        [DataMember(Name = "EntityID", IsRequired = true)]
        public string EntityID { get; set; }
        [DataMember(Name = "InputMisc1", IsRequired = true)]
        public double inputMisc1 { get; set; }
        [DataMember(Name = "InputMisc2", IsRequired = true)]
        public double[] inputMisc2 { get; set; }
        [DataMember(Name = "RateInterpolationBasis", IsRequired = true)]
        public double RateInterpolationBasis { get; set; }
        /// <summary>
        /// Required here, so an omitted customer buy/sell flag fails deserialization instead of
        /// arriving as null, unlike the same member in DailyVolRequest.
        /// </summary>
        [DataMember(Name = "CustomerBuySellFlag", IsRequired = true)]
        public string CustomerBuySellFlag { get; set; }
        [DataMember(Name = "InputCustBuySellFlag", IsRequired = true)]
        public string inputCustBuySellFlag { get; set; }
        [DataMember(Name = "NotionalValue")]
        public double notional { get; set; }
        [DataMember(Name = "USDNotional")]
        public double USDNotional { get; set; }
        [DataMember(Name = "AdjustedSpread")]
        public double adjustedSpread { get; set; }
        [DataMember(Name = "VolqueryMethodType", IsRequired = true)]
        public string VolqueryMethodType { get; set; }
        [DataMember(Name = "Password")]
        public string AP_Password { get; set; }
        [DataMember(Name = "StrikeCount", IsRequired = true)]
        public double StrikeCount { get; set; }
        [DataMember(Name = "DeltaAdjType", IsRequired = true)]
        public string DeltaAdjType { get; set; }
    }

    /// <summary>
    /// No member sets Name or IsRequired, so the wire names are the property names, the leading
    /// underscore of _Expirydays included, and absent members default to null or 0.
    /// </summary>
    [DataContract]
    public class VolQuerySourceRequest
    {
        [DataMember]
        public string I_strCcyPair { get; set; }
        [DataMember]
        public string I_strvolset { get; set; }
        /// <summary>
        /// Declared as short, so expiry days are limited to the range -32768 to 32767; a larger
        /// number in a message fails deserialization for this member.
        /// </summary>
        [DataMember]
        public short _Expirydays { get; set; }
        [DataMember]
        public string I_strUserMode { get; set; }
        [DataMember]
        public int EntityId { get; set; }
    }

    /// <summary>
    /// Every member is required, the bools included, so a sender must write out even false flags
    /// explicitly; leaving any flag out rejects the message instead of defaulting it to false.
    /// </summary>
    [DataContract]
    public class VolRequest
    {
        [DataMember(Name = "CurrencyPair", IsRequired = true)]
        public string CurrencyPair { get; set; }
        [DataMember(Name = "EntityId", IsRequired = true)]
        public int EntityId { get; set; }
        [DataMember(Name = "BankLocalCurrency", IsRequired = true)]
        public string BankLocalCurrency { get; set; }
        /// <summary>
        /// TradeDate is a real DateTime here, unlike the string dates in CalculateDateRequest, so
        /// the serializer itself parses it and rejects text it cannot read as a date.
        /// </summary>
        [DataMember(Name = "TradeDate", IsRequired = true)]
        public DateTime TradeDate { get; set; }
        [DataMember(Name = "DateCalculationLogic", IsRequired = true)]
        public string DateCalculationLogic { get; set; }
        [DataMember(Name = "UseDateLookUp", IsRequired = true)]
        public bool UseDateLookUp { get; set; }
        /// <summary>
        /// RollOverValueDays is an int count, while RollOverValueDate further down is a bool flag;
        /// the two are separate members with separate wire names.
        /// </summary>
        [DataMember(Name = "RollOverValueDays", IsRequired = true)]
        public int RollOverValueDays { get; set; }
        [DataMember(Name = "EnableDynamicWeekendCheck", IsRequired = true)]
        public bool EnableDynamicWeekendCheck { get; set; }
        [DataMember(Name = "CheckHomeLocalCcyHoliday", IsRequired = true)]
        public bool CheckHomeLocalCcyHoliday { get; set; }
        [DataMember(Name = "EnableMonthEndConcept", IsRequired = true)]
        public bool EnableMonthEndConcept { get; set; }
        [DataMember(Name = "UseSoftTenorForCalc", IsRequired = true)]
        public bool UseSoftTenorForCalc { get; set; }
        [DataMember(Name = "EnableMonthEndConceptForYear", IsRequired = true)]
        public bool EnableMonthEndConceptForYear { get; set; }
        [DataMember(Name = "EnableMonthEndConceptForFixingFirst", IsRequired = true)]
        public bool EnableMonthEndConceptForFixingFirst { get; set; }
        [DataMember(Name = "DCDDEN_CheckValueDateHolidayForTPlus0Deal", IsRequired = true)]
        public bool DCDDEN_CheckValueDateHolidayForTPlus0Deal { get; set; }
        [DataMember(Name = "EnableModifiedFollowingLogic", IsRequired = true)]
        public bool EnableModifiedFollowingLogic { get; set; }
        [DataMember(Name = "IsRollOverMode", IsRequired = true)]
        public bool IsRollOverMode { get; set; }
        [DataMember(Name = "RollOverValueDate", IsRequired = true)]
        public bool RollOverValueDate { get; set; }
    }

    /// <summary>
    /// Every member is a string, the day counts included, so callers parse ExpiryDays, FwdDays and
    /// DepositDays themselves. No member is required, so a reply may leave any of them null.
    /// </summary>
    [DataContract]
    public class CalulateDateResponse
    {
        [DataMember]
        public string SpotDate { get; set; }
        [DataMember]
        public string ValueDate { get; set; }
        [DataMember]
        public string FixingDate { get; set; }
        [DataMember]
        public string MaturityDate { get; set; }
        [DataMember]
        public string ExpiryDays { get; set; }
        [DataMember]
        public string FwdDays { get; set; }
        [DataMember]
        public string DepositDays { get; set; }
        /// <summary>
        /// Carries the date-lookup outcome as a string, whereas the matching input UseDateLookUp in
        /// VolRequest is a bool.
        /// </summary>
        [DataMember]
        public string IsDateLookUpUsed { get; set; }
    }

    /// <summary>
    /// The two output arrays are optional and can be null, while responseMsg is required, so a
    /// client deserializing this reply rejects it if the status element is missing.
    /// </summary>
    [DataContract]
    public class DailyVolResponse
    {
        [DataMember(Name = "OutputDailyVol")]
        public double[] Output_DailyVol { get; set; }
        [DataMember(Name = "OutputPeriodVol")]
        public double[] Output_PeriodVol { get; set; }
        /// <summary>
        /// Despite its name, responseMsg is a bool status rather than message text.
        /// </summary>
        [DataMember(Name = "responseMsg", IsRequired = true)]
        public bool responseMsg { get; set; }
    }

    /// <summary>
    /// Most outputs are double arrays. Nothing in this type ties their lengths together or to any
    /// request array, so readers should check each array's length before indexing across them. No
    /// member is required, so missing arrays arrive as null.
    /// </summary>
    [DataContract]
    public class VolQueryResponse
    {
        /// <summary>
        /// RequestStatus is a plain bool, while ResponseFlag carries a ProcessStatus value; the two
        /// are set independently.
        /// </summary>
        [DataMember(Name = "RequestStatus")]
        public bool RequestStatus { get; set; }
        [DataMember(Name = "ResponseFlag")]
        public ProcessStatus ResponseFlag { get; set; }
        [DataMember(Name = "InputIR1")]
        public double[] inputIR1 { get; set; }
        [DataMember(Name = "InputIR2")]
        public double[] inputIR2 { get; set; }
        /// <summary>
        /// Wire names such as 10dCall and 25dPut begin with a digit, which no C# identifier can, so
        /// the property names here add a leading underscore and the Name attribute alone keeps the
        /// wire form.
        /// </summary>
        [DataMember(Name = "10dCall")]
        public double[] _10dCall { get; set; }
        [DataMember(Name = "25dCall")]
        public double[] _25dCall { get; set; }
        [DataMember(Name = "OutputATMVolPC")]
        public double[] Output_ATM_Vol_PC { get; set; }
        [DataMember(Name = "25dPut")]
        public double[] _25dPut { get; set; }
        [DataMember(Name = "10dPut")]
        public double[] _10dPut { get; set; }
        [DataMember(Name = "OutputMidVolPC")]
        public double[] Output_Mid_Vol_PC { get; set; }
        [DataMember(Name = "OutputBidVolPC")]
        public double[] Output_Bid_Vol_PC { get; set; }
        [DataMember(Name = "OutputAskVolPC")]
        public double[] Output_Ask_Vol_PC { get; set; }
        [DataMember(Name = "OutputMidPremPC")]
        public double[] Output_Mid_Prem_PC { get; set; }
        [DataMember(Name = "OutputBidPremPC")]
        public double[] Output_Bid_Prem_PC { get; set; }
        [DataMember(Name = "OutputAskPremPC")]
        public double[] Output_Ask_Prem_PC { get; set; }
        [DataMember(Name = "OutputRawDeltaPC")]
        public double[] Output_Raw_Delta_PC { get; set; }
        [DataMember(Name = "OutputMarketDeltaPC")]
        public double[] Output_Market_Delta_PC { get; set; }
        [DataMember(Name = "OutputGammaPC")]
        public double[] Output_Gamma_PC { get; set; }
        [DataMember(Name = "OutputVegaPC")]
        public double[] Output_Vega_PC { get; set; }
        [DataMember(Name = "OutputPremCcy")]
        public string Output_Prem_Ccy { get; set; }
        [DataMember(Name = "OutputPremiumCcyPostion")]
        public double Output_PremiumCcy_Postion { get; set; }
        [DataMember(Name = "OutputDeltaCcy")]
        public string Output_Delta_Ccy { get; set; }
        [DataMember(Name = "OutputDeltaCcyPosition")]
        public double Output_DeltaCcy_Position { get; set; }
        [DataMember(Name = "OutputDailyVol10DPut")]
        public double[] Output_DailyVol_10D_Put { get; set; }
        [DataMember(Name = "OutputDailyVol25DPut")]
        public double[] Output_DailyVol_25D_Put { get; set; }
        [DataMember(Name = "OutputDailyVolATM")]
        public double[] Output_DailyVol_ATM { get; set; }
        [DataMember(Name = "OutputDailyVol25DCall")]
        public double[] Output_DailyVol_25D_Call { get; set; }
        [DataMember(Name = "OutputDailyVol10DCall")]
        public double[] Output_DailyVol_10D_Call { get; set; }
        /// <summary>
        /// This wire name keeps an underscore, OutputPeriodVol10D_Put, while its siblings such as
        /// OutputPeriodVol25DPut have none; clients must match each spelling exactly.
        /// </summary>
        [DataMember(Name = "OutputPeriodVol10D_Put")]
        public double[] Output_PeriodVol_10D_Put { get; set; }
        [DataMember(Name = "OutputPeriodVol25DPut")]
        public double[] Output_PeriodVol_25DPut { get; set; }
        [DataMember(Name = "OutputPeriodVolATM")]
        public double[] Output_PeriodVol_ATM { get; set; }
        [DataMember(Name = "OutputPeriodVol25DCall")]
        public double[] Output_PeriodVol_25D_Call { get; set; }
        [DataMember(Name = "OutputPeriodVol10DCall")]
        public double[] Output_PeriodVol_10D_Call { get; set; }
        /// <summary>
        /// OutputDailyVol and OutputPeriodVol reuse the wire names of DailyVolResponse, so a reader
        /// keyed on those names can read either reply type.
        /// </summary>
        [DataMember(Name = "OutputDailyVol")]
        public double[] Output_DailyVol { get; set; }
        [DataMember(Name = "OutputPeriodVol")]
        public double[] Output_PeriodVol { get; set; }
        /// <summary>
        /// The property Rate_Interpolation_Basis travels as RateInterpolationBasis, the same wire
        /// name as the request member, so the value can be matched by name between request and
        /// reply.
        /// </summary>
        [DataMember(Name = "RateInterpolationBasis")]
        public double Rate_Interpolation_Basis { get; set; }
        [DataMember(Name = "DNS_Strikerate")]
        public double DNS_Strikerate { get; set; }
        /// <summary>
        /// The o prefix appears only on the properties; on the wire these are DNSDelta, Delta1 and
        /// Delta2.
        /// </summary>
        [DataMember(Name = "DNSDelta")]
        public double oDNSDelta { get; set; }
        [DataMember(Name = "Delta1")]
        public double oDelta1 { get; set; }
        [DataMember(Name = "Delta2")]
        public double oDelta2 { get; set; }
        [DataMember(Name = "StrikeForDelta")]
        public double StrikeForDelta { get; set; }
        [DataMember(Name = "Message")]
        public string Message { get; set; }
        [DataMember(Name = "VolDeltaType")]
        public string VolDeltaType { get; set; }
        [DataMember(Name = "UpperQuotedTenor")]
        public double UpperQuotedTenor { get; set; }
        /// <summary>
        /// An int rather than a bool; the meaning of each value is set by the code that fills this
        /// reply.
        /// </summary>
        [DataMember(Name = "SanityResponse")]
        public int SanityResponse { get; set; }

    }

    /// <summary>
    /// No member sets Name, so each wire name is the property name spelled exactly as declared, and
    /// changing any of these identifiers changes the contract clients see.
    /// </summary>
    [DataContract]
    public class VolQuerySourceResponse
    {
        [DataMember]
        public string I_strSoureSmileInputTerm { get; set; }
        [DataMember]
        public string I_strSoureDeltaInputTerm { get; set; }
        [DataMember]
        public string I_strSoureATMInputTerm { get; set; }
        [DataMember]
        public string I_strSourceDeltaCcy { get; set; }
        [DataMember]
        public string I_strInterpolationMethod { get; set; }
    }
}
