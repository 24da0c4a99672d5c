/*
 * Holds the request and response shapes for a set of FX checks and lookups, plus one service
 * contract whose operations return currency and pair data. The checks cover deal rules, sales
 * spreads, special-spread bounds, pair online/offline state, system state, holidays, quote
 * validity, staff-based special spreads, maturity bands, assessments, customer book and group, and
 * scheme/template ids. Every class here holds only auto-properties with DataMember attributes and
 * has no logic, so filling and reading the values is left to the callers. Several values are typed
 * differently from one shape to the next, such as numbers kept as strings in some shapes and as
 * doubles in others, so copying between these types needs explicit conversion. IAssetInfo is
 * marked as a WCF service contract, and each of its methods is an operation contract.
 */
using System.Data.Common;
using System.Security.Cryptography;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Net.Security;
using System.ServiceModel.Channels;
using PelroRio.SVCLib.Core;
using System.Runtime.ExceptionServices;
namespace PelroRio.Service.FXCommonFunction.DataContract
{
    /// <summary>
    /// Request for a rule check on one deal. It gathers currencies, tenor in days, yield, delta,
    /// counterparty, book, dealer, the customer profile, product ids, amount, mode and the
    /// logged-in user into a single object. Members at Order 20 to 26 are declared optional; the
    /// rest carry no IsRequired setting.
    /// </summary>
    public class DCReq_RuleValidation
    {
        /// <summary>
        /// DepoCcy and AltCcy are plain strings. Nothing in this type checks the code format or
        /// that the two currencies differ.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string DepoCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string AltCcy { get; set; }
        /// <summary>
        /// DealDepoDays is a double, so a fractional day count passes through as it is;
        /// DCReq_CheckHoliday carries its day count, NoDays, as a string instead.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public double DealDepoDays { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public double CalculatedYield { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public double EnteredDelta { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string CounterpartyCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string BookName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string DealerName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string CustomerName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public string CustomerPan { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public string CustomerIdType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public string CustomerRelPckCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public string CustomerStaffIndicator { get; set; }
        /// <summary>
        /// SalesSpread is a string here, while DC_CaptureData and
        /// DC_SpecialSpreadDCD_StaffBasedResp hold SalesSpread as a double. Moving a value between
        /// them needs parsing, and any empty or non-numeric text has to be handled by whoever
        /// converts it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public string SalesSpread { get; set; }
        /// <summary>
        /// EntityId and ProductID are ints and read 0 when never set. DCReq_QuoteValidityPeriod
        /// carries its EntityId as a string, so the two requests cannot share the value without
        /// conversion.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public int EntityId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public int ProductID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public string ProductCode { get; set; }
        /// <summary>
        /// DealAmount is a double. For example, a notional of 1,000,000 arrives as 1000000.0, and
        /// an unset amount reads 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        public double DealAmount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        public string Mode { get; set; }
        /// <summary>
        /// The members from Order 20 through 26 are declared IsRequired = false, so an incoming
        /// message may leave them out. An omitted string member stays null, so readers should treat
        /// null as "not supplied" and not compare it to an empty value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 20, IsRequired = false)]
        public string Accredited_Investor_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 21, IsRequired = false)]
        public string CustDocType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 22, IsRequired = false)]
        public string ManagedCenter { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 23, IsRequired = false)]
        public string StanderPairCurrencyPair { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 24, IsRequired = false)]
        public string CrossBroder { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 25, IsRequired = false)]
        public string BarrierType { get; set; }

        /// <summary>
        /// IncludeRouteToDealerRules is a string, not a bool, and this type does not fix which
        /// values it accepts.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 26, IsRequired = false)]
        public string IncludeRouteToDealerRules { get; set; }
        
        /// <summary>
        /// Order resumes at 27 after the optional block. A new member should take the next unused
        /// value, 31, so that the existing sequence stays as it is.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 27)]
        public string BuySellFlag { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 28)]
        public string CallPutFlag { get; set; }

        /// <summary>
        /// The caller's user ID and group travel inside the request body, next to the deal data.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 29)]
        public string LoginUserID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 30)]
        public string LoginUserGroup { get; set; }
    }
    /// <summary>
    /// Result of one rule check. ExceptionType and Remarks describe the outcome and status is free
    /// text. IsHardBlock defaults to false, so a response built without setting it reads as
    /// non-blocking.
    /// </summary>
    public class DCRes_RuleExceptionValidation
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string ExceptionType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Remarks { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public bool IsHardBlock { get; set; }
    }

    /// <summary>
    /// Spread limits returned as strings. This includes the percentage, notional and amount bounds,
    /// which DC_SpecialSpreadDCD_StaffBasedResp carries as doubles. No member here uses Order 7;
    /// the members follow in ascending Order values.
    /// </summary>
    public class DCRes_SpreadValidation
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string Spread_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string sRemarks { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string SalesSpread { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string MaxSpreadPct { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string MaxDealNotional { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string MinDealNotional { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string MinSpreadPct { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string MaxSpreadAmount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public string MinSpreadAmount { get; set; }
        /// <summary>
        /// Status is a string here, whereas DCRes_ValidatePairOnlineOffline and
        /// DCRes_ValidateSystemState use a bool Status.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public string Status { get; set; }
    }
    //SpecialSpread
    public class DCReq_MinMaxSpecialSpreadValidation
    {
        /// <summary>
        /// The special-spread request carries the proposed Spread together with its minimum and
        /// maximum percentage bounds and its amount bounds, plus entity, mode, product, deposit
        /// currency and the margin amount in that currency. All numeric members are doubles or ints
        /// that read 0 when unset, so a bound left out cannot be told apart from a bound of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public double Spread { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public double MinSpecialSpreadPct { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public double MaxSpecialSpreadPct { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public double MaxSpecialSpreadAmt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public double MinSpecialSpreadAmt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public int EntityID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string Mode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string ProductCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public int ProductId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public string DepoCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public double MarginAmtInDepoCcy { get; set; }

        /// <summary>
        /// Book is declared optional, so it stays null when a message leaves it out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order =11,IsRequired =false)]
        public string Book { get; set; }
    }
    /// <summary>
    /// Outcome of the special-spread check. Result and IsHardBlock both default to false and
    /// ValidationMsg stays null until set, so a response that was never filled in reads as a
    /// failed, non-blocking result with no message.
    /// </summary>
    public class DCRes_MinMaxSpecialSpreadValidation
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public bool Result { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string ValidationMsg { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public bool IsHardBlock { get; set; }
    }
    /// <summary>
    /// Identifies a currency pair by two separate currency strings, together with entity, mode and
    /// product. The matching response returns only a bool Status and a message.
    /// </summary>
    public class DCReq_ValidatePairOnlineOffline
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public int EntityID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Mode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string ProductCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public int ProductId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string DepoCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string AltCcy { get; set; }
    }
    /// <summary>
    /// Status is a bool defaulting to false, so an unfilled response reads as a negative answer.
    /// </summary>
    public class DCRes_ValidatePairOnlineOffline
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public bool Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Msg { get; set; }
    }
    /// <summary>
    /// Carries the same identifying fields as the pair online/offline request plus a combined Pair
    /// string and AppMode. Both the combined pair and the two single currencies are present, and
    /// nothing in this type keeps them consistent with each other.
    /// </summary>
    public class DCReq_ValidateSystemState
    {

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public int EntityID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Mode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string ProductCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public int ProductId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string DepoCcy { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string AltCcy { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string Pair { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string AppMode { get; set; }
    }
    /// <summary>
    /// Besides Status and Msg, the system-state result returns a key/value record: Key_Field,
    /// Key_Value and Current_Value, an action type and prompt, and who last updated it and when.
    /// </summary>
    public class DCRes_ValidateSystemState
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public bool Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Msg { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string Current_Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string Key_Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string Action_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string Action_Prompt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string Key_Field { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string Updated_By { get; set; }
        /// <summary>
        /// Updated_At is a string, so no date type or format is enforced by this shape.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string Updated_At { get; set; }
    }
    /// <summary>
    /// Holiday-check request. It can name up to four currencies (deposit, alternate, local and
    /// global) along with a date, a date mode and entity/product ids.
    /// </summary>
    public class DCReq_CheckHoliday
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public int ProductId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public int EntityId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string DealEntry_Mode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string DateMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string DepoCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string AltCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string LocalCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string GlobalCcy { get; set; }
        /// <summary>
        /// SelectedDate is a string; parsing it and choosing its expected format are left to
        /// whoever reads the request.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string SelectedDate { get; set; }
        /// <summary>
        /// Both weekend-check switches are bools and arrive as false when a caller does not set
        /// them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public bool EnableDynamicWeekendCheck { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public bool CurrencyBasedWeekendHolidayCheck { get; set; }
        /// <summary>
        /// NoDays is text even though it names a day count. A value such as "30" must be parsed
        /// before any arithmetic.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public string NoDays { get; set; }
    }
    /// <summary>
    /// Holiday-check result. IsHoliday defaults to false, so an unfilled response reads as "not a
    /// holiday". HolidayCcy and HolidayReason explain a hit, and MaturityDate comes back as a
    /// string.
    /// </summary>
    public class DCRes_CheckHoliday
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public bool IsHoliday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string HolidayCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string HolidayReason { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string MaturityDate { get; set; }
    }
    /// <summary>
    /// Quote-validity request in which every member except the last is a string. This includes the
    /// numeric-looking Notional, CalculatedYield and EnteredDelta and the flag EnableMultiEntity,
    /// whereas DCReq_RuleValidation types yield and delta as doubles.
    /// </summary>
    public class DCReq_QuoteValidityPeriod
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string EntityId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string UserId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string DepoCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string AltCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string Notional { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string Tenor { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string CalculatedYield { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string EnteredDelta { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string CounterpartyCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public string BookName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public string DealerName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public string CustomerName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public string CustomerGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public string CustomerType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public string EnableMultiEntity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public string sProductCode { get; set; }
        /// <summary>
        /// DCDDEN_CaptureExceptionsByProduct is the only bool in this request and arrives as false
        /// when not set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public bool DCDDEN_CaptureExceptionsByProduct { get; set; }
    }

    /// <summary>
    /// ValidityPeriod is a double that reads 0 when unset, and the type fixes no unit for it.
    /// ret_msg carries any accompanying text.
    /// </summary>
    public class DCResp_QuoteValidityPeriod
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public double ValidityPeriod { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string ret_msg { get; set; }
    }

    /// <summary>
    /// A flat record that combines three cfg_ switches, the deal fields and seven spread and
    /// notional limits. Its names match DC_SpecialSpreadDCD_StaffBasedReq and
    /// DC_SpecialSpreadDCD_StaffBasedResp, except that this record adds CtptName and has no
    /// sRemarks. Notional here is a string while the staff-based request holds Notional as a
    /// double.
    /// </summary>
    public class DC_CaptureData
    {
        /// <summary>
        /// The cfg_ bools default to false, so a record built without setting them has all three
        /// switches off.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public bool cfg_CaptureSalesSpreadByProduct { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public bool cfg_EnableAdvancedSpreadRulesFeature { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public bool cfg_UseSpecialSpreadForBankStaff { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string Entity_Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string ProductCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string DepoCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string AltCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string Notional { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public double Tenor { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public double CalcYield { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public double EnteredDelta { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public string Dealer { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public string Book { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public string CtptCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public string CtptName { get; set; }
        /// <summary>
        /// strStaffYN is a string rather than a bool, and this type does not fix the values it
        /// accepts.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public string strStaffYN { get; set; }
        /// <summary>
        /// EnableMultiEntity is a bool here but a string in DCReq_QuoteValidityPeriod.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public bool EnableMultiEntity { get; set; }
        /// <summary>
        /// The seven limit members are doubles that default to 0, so a limit that was never filled
        /// in looks the same as a limit of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        public double SalesSpread { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        public double MinSpreadPct { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
        public double MaxSpreadPct { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
        public double MaxDealNotional { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 22)]
        public double MinDealNotional { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 23)]
        public double MinSpreadAmt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 24)]
        public double MaxSpreadAmt { get; set; }
    }

    /// <summary>
    /// Input side of the staff-based special-spread lookup. It holds the deal currencies, notional
    /// as a double, entity, product, tenor, yield, delta, dealer, book, the three cfg_ switches,
    /// EnableMultiEntity, strStaffYN and the counterparty code.
    /// </summary>
    public class DC_SpecialSpreadDCD_StaffBasedReq
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string DepoCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string AltCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public double Notional { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string Entity_Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string ProductCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public double Tenor { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public double CalcYield { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public double EnteredDelta { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string Dealer { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public string Book { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public bool cfg_EnableAdvancedSpreadRulesFeature { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public bool cfg_CaptureSalesSpreadByProduct { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public bool EnableMultiEntity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public bool cfg_UseSpecialSpreadForBankStaff { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public string strStaffYN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public string CtptCode { get; set; }
    }

    /// <summary>
    /// Output side of the staff-based lookup. It holds seven doubles for the spread and its
    /// notional and amount limits, plus sRemarks for free text.
    /// </summary>
    public class DC_SpecialSpreadDCD_StaffBasedResp
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public double SalesSpread { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public double MinSpreadPct { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public double MaxSpreadPct { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public double MaxDealNotional { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public double MinDealNotional { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public double MinSpreadAmt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public double MaxSpreadAmt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string sRemarks { get; set; }
    }
    /// <summary>
    /// Returns the maturity band as a string together with a return message.
    /// </summary>
    public class DC_GetMaturityBandByNoDaysResp
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string MaturityBandByNoDays { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Return_msg { get; set; }
    }
    /// <summary>
    /// Assessment-details request in which every member is a string, including IPAddress,
    /// KYCStatus, SuitabilityLevel and CSCTokenId. None of them is parsed or checked by this type.
    /// </summary>
    public class DC_AssessmentDetailsReq
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string sViewMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string CustomerId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string IPAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string LoginUser { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string OrderNo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string KYCStatus { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string SuitabilityLevel { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string CSCTokenId { get; set; }
    }
   
    /// <summary>
    /// Customer name, book name, book id and group name, all returned as strings.
    /// </summary>
    public class DC_CustomerBookAndGroupResp
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string CustomerName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string CustomerBookName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string CustomerBooKId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string CustomerGroupName { get; set; }

    }
    /// <summary>
    /// Scheme id and template id for a product, both carried as strings.
    /// </summary>
    public class DC_GetSchemeAndTemplateIdForProductResp
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string sSchemeId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string sTemplateId { get; set; }
    }

    /// <summary>
    /// One option-strip product row. Exotic_ID is a string and VisibilityBitMap is kept exactly as
    /// received, with no bit handling in this type.
    /// </summary>
    public class DC_OptionStripProducts
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string Exotic_ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Exotic_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string Exotic_Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string VisibilityBitMap { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string Internal_Product_code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string Internal_Product_Class { get; set; }
    }

    /// <summary>
    /// ActivateLowerBarrier and ActivateUpperBarrier are strings, not bools, so callers compare
    /// their text.
    /// </summary>
    public class DC_ActivateLowerUpperBarrier
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string ActivateLowerBarrier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string ActivateUpperBarrier { get; set; }
    }
}
namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// The WCF service contract for asset lookups. Each of its members carries [OperationContract]
    /// and so is exposed as an operation, and most lookups filter by entity id, product id, product
    /// code and mode plus one key value.
    /// </summary>
    [ServiceContract]
    public interface IAssetInfo
    {

        /// <summary>
        /// DB_Get_Currency_Details returns an array of currency records filtered by the Ccy
        /// argument.
        /// </summary>
        [OperationContract]
        DataContract.DC_CurrencyInfo[] DB_Get_Currency_Details(int iEntityID, int iProductId, string ProductCode, string Mode, string Ccy);

        /// <summary>
        /// DB_Get_CurrencyPair_Details has the same filter shape but takes a pair string, CcyPair,
        /// in place of a single currency.
        /// </summary>
        [OperationContract]
        DataContract.DC_PairInfo[] DB_Get_CurrencyPair_Details(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair);

        /// <summary>
        /// DB_Get_Tradable_Pair_Details adds an asset identifier, a FetchOnlyStandardPairs switch
        /// passed as a string, and the selected deposit and alternate currencies to the common
        /// filters.
        /// </summary>
        [OperationContract]
        DataContract.Pair_Tradable_Details[] DB_Get_Tradable_Pair_Details(
         int iEntityID,
         int iProductId,
         string ProductCode,
         string Mode,
         string sAssetIdentifier,
         string FetchOnlyStandardPairs,
         string selectedDepoCcy,
         string selectedAlternatCcy
     );

        /// <summary>
        /// Write_Deals_UnderlyingText is the one operation here that takes a single request object,
        /// and it returns a string.
        /// </summary>
        [OperationContract]
        string Write_Deals_UnderlyingText(DataContract.DC_UnderlyingText ObjReq);

        /// <summary>
        /// Get_CcyPair_Object_Additional_Information takes the same arguments as
        /// DB_Get_Currency_Details but returns the additional-information records for currency
        /// pairs.
        /// </summary>
        [OperationContract]
        DataContract.DC_ResOAICcyPair[] Get_CcyPair_Object_Additional_Information(int iEntityID, int iProductId, string ProductCode, string Mode, string Ccy);

        /// <summary>
        /// Get_Currency_Pair takes no arguments, so a call to it cannot be narrowed by entity,
        /// product or mode.
        /// </summary>
        [OperationContract]
        DataContract.DC_CcyPair[] Get_Currency_Pair();

    }
}
