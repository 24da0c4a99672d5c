/*
 * Holds the request and response shapes for FX deal entry, verification, limit use, past-due and
 * roll-over lookups and audit rows, as property bags with no logic of their own. Each class is
 * marked [DataContract] and every property [DataMember], so DataContractSerializer writes exactly
 * these properties. Each element is named after its property and, with no Order set, written in
 * alphabetical order. Nothing here checks or converts values. Dates, amounts and flags often
 * travel as strings or chars, in whatever format the code that fills them chooses.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    using System;
    using System.Runtime.Serialization;
    /// <summary>
    /// No Name or Namespace is given, so the contract name is the class name and the contract
    /// namespace comes from the CLR namespace above. Renaming either one changes what clients must
    /// send.
    /// </summary>
    [DataContract]
    
    public class DealVerificationDTO
    {
        #region Deal_No
        /// <summary>
        /// Deal_No is a string here, while PastDueDealDetail and TODDealDetails carry it as a long,
        /// so code that passes a deal number between them has to convert it.
        /// </summary>
        [DataMember]
        public string Deal_No { get; set; }
        #endregion
        #region BO_Verified_YN
        /// <summary>
        /// The _YN members are plain strings with no allowed values enforced, so whatever flag text
        /// the caller sets is passed through unchanged.
        /// </summary>
        [DataMember]
        public string BO_Verified_YN { get; set; }
        #endregion
        #region BO_Verified_Remark
        [DataMember]
        public string BO_Verified_Remark { get; set; }
        #endregion
        #region BO_Verified_By
        [DataMember]
        public string BO_Verified_By { get; set; }
        #endregion
        #region BO_Verified_At
        /// <summary>
        /// The verified and rejected timestamps are strings, so serialization does no date parsing
        /// or time zone handling; the text format is set by whoever fills them.
        /// </summary>
        [DataMember]
        public string BO_Verified_At { get; set; }
        #endregion
        #region BO_Rejected_At
        [DataMember]
        public string BO_Rejected_At { get; set; }
        #endregion
        #region BO_Rejected_YN
        [DataMember]
        public string BO_Rejected_YN { get; set; }
        #endregion
        #region BO_Rejected_Reason
        [DataMember]
        public string BO_Rejected_Reason { get; set; }
        #endregion
        #region BO_Rejected_Remark
        [DataMember]
        public string BO_Rejected_Remark { get; set; }
        #endregion
        #region BO_Rejected_By
        [DataMember]
        public string BO_Rejected_By { get; set; }
        #endregion
        #region BO_Verified_Reason
        [DataMember]
        public string BO_Verified_Reason { get; set; }
        #endregion
        #region Mode
        /// <summary>
        /// Mode has the DealInsertionMode type rather than a string, so it can hold only what that
        /// type represents, and the serializer must be able to handle that type for this contract
        /// to work.
        /// </summary>
        [DataMember]
        public DealInsertionMode Mode { get; set; }
        #endregion
        #region temp_id
        [DataMember]
        public string temp_id { get; set; }
        #endregion
        #region TM_SR_No
        [DataMember]
        public string TM_SR_No { get; set; }
        #endregion
        #region Forward_Remark
        [DataMember]
        public string Forward_Remark { get; set; }
        #endregion

    }
    /// <summary>
    /// The three string members arrive as null when omitted, but CS_TokenID is a long, so an absent
    /// token deserializes as 0 rather than null.
    /// </summary>
    [DataContract]
    public class MoveDiscardedTransactionsdetails
    {
        #region CS_dealNo
        [DataMember]
        public string CS_dealNo { get; set; }
        #endregion
        #region login_Id
        [DataMember]
        public string login_Id { get; set; }
        #endregion
        #region Action_Button_Name
        [DataMember]
        public string Action_Button_Name { get; set; }
        #endregion
        #region CS_TokenID
        [DataMember]
        public long CS_TokenID { get; set; }
        #endregion
    }

    /// <summary>
    /// The members are non-nullable value types, so a missing element deserializes to a default
    /// rather than null. Numbers become 0 and Trade_Date, Maturity_Date and Entered_At become
    /// DateTime.MinValue, so an unset date looks the same as that minimum date.
    /// </summary>
    [DataContract]
    public class PastDueDealDetail
    {
        #region Deal_No
        [DataMember]
        public long Deal_No { get; set; }
        #endregion
        #region Cust_PAN
        /// <summary>
        /// Cust_PAN is held as a long, so leading zeros are not kept: a source value of 0012345
        /// round-trips as 12345.
        /// </summary>
        [DataMember]
        public long Cust_PAN { get; set; }
        #endregion
        #region Cust_Name
        [DataMember]
        public string Cust_Name { get; set; }
        #endregion
        #region Deal_Product
        [DataMember]
        public string Deal_Product { get; set; }
        #endregion
        #region Deal_Direction
        [DataMember]
        public string Deal_Direction { get; set; }
        #endregion
        #region Deal_Pair
        [DataMember]
        public string Deal_Pair { get; set; }
        #endregion
        #region Ccy1_Amt
        /// <summary>
        /// Amounts and rates are doubles, so decimal fractions are binary approximations. For
        /// example, 0.1 + 0.2 gives 0.30000000000000004, so rounding for display is left to the
        /// consumer.
        /// </summary>
        [DataMember]
        public double Ccy1_Amt { get; set; }

        #endregion
        #region Deal_Rate
        [DataMember]
        public double Deal_Rate { get; set; }
        #endregion
        #region Ccy2_Amt
        [DataMember]
        public double Ccy2_Amt { get; set; }
        #endregion
        #region Trade_Date
        [DataMember]
        public DateTime Trade_Date { get; set; }
        #endregion
        #region Maturity_Date
        [DataMember]
        public DateTime Maturity_Date { get; set; }
        #endregion
        #region Overdue_Days
        /// <summary>
        /// Overdue_Days and Overdue_Cost are supplied values; this class computes neither from
        /// Maturity_Date or any other member.
        /// </summary>
        [DataMember]
        public long Overdue_Days { get; set; }
        #endregion
        #region Overdue_Cost
        [DataMember]
        public double Overdue_Cost { get; set; }
        #endregion
        #region FWD_Contract_No
        [DataMember]
        public string FWD_Contract_No { get; set; }
        #endregion
        #region Entered_At
        [DataMember]
        public DateTime Entered_At { get; set; }
        #endregion
        #region Entered_By
        [DataMember]
        public string Entered_By { get; set; }
        #endregion
        #region Entity_ID
        /// <summary>
        /// Entity_ID is an Int32 here, while OutstandingContractsRequest has a long Entity_id and
        /// the limit requests use strings. The different casing also gives these members different
        /// element names on the wire.
        /// </summary>
        [DataMember]
        public Int32 Entity_ID { get; set; }
        #endregion
        #region Acc_ON_CTR
        [DataMember]
        public double Acc_ON_CTR { get; set; }
        #endregion
        #region Acc_ON_CVR
        [DataMember]
        public double Acc_ON_CVR { get; set; }
        #endregion
        #region Acc_Ccy
        [DataMember]
        public string Acc_Ccy { get; set; }
        #endregion
        #region Acc_Unit
        [DataMember]
        public string Acc_Unit { get; set; }
        #endregion
        #region Mkt_Fwd
        [DataMember]
        public double Mkt_Fwd { get; set; }
        #endregion
    }

    /// <summary>
    /// SequenceNo and ParentDeal_No both default to 0 when omitted, so a zero ParentDeal_No can't
    /// be told apart from a missing one.
    /// </summary>
    [DataContract]
    public class RollOverDealsDetails
    {
        #region SequenceNo
        [DataMember]
        public Int32 SequenceNo { get; set; }
        #endregion
        #region ParentDeal_No
        [DataMember]
        public long ParentDeal_No { get; set; }
        #endregion
        #region Fwd_Contract_No
        [DataMember]
        public string Fwd_Contract_No { get; set; }
        #endregion
        #region RollOverType
        [DataMember]
        public string RollOverType { get; set; }
        #endregion
    }

    /// <summary>
    /// Customer_ID and Entity_id default to 0 when omitted. BizDate is free text whose format this
    /// class does not fix.
    /// </summary>
    [DataContract]
    public class OutstandingContractsRequest
    {
        #region Customer_ID
        [DataMember]
        public long Customer_ID { get; set; }
        #endregion
        #region Pair
        [DataMember]
        public string Pair { get; set; }
        #endregion
        #region Bank_Direction
        [DataMember]
        public string Bank_Direction { get; set; }
        #endregion
        #region BizDate
        [DataMember]
        public string BizDate { get; set; }
        #endregion
        #region Entity_id
        [DataMember]
        public long Entity_id { get; set; }
        #endregion
    }

    /// <summary>
    /// Each flag is a char, which defaults to '\0' when it is not set. The characters actually used
    /// are chosen by the code that fills the response.
    /// </summary>
    [DataContract]
    public class OutstandingContractsResponse
    {
        #region OverDue
        [DataMember]
        public char OverDue { get; set; }
        #endregion
        #region Outstanding
        [DataMember]
        public char Outstanding { get; set; }
        #endregion
        #region Unsettled
        [DataMember]
        public char Unsettled { get; set; }
        #endregion
    }

/// <summary>
/// Amounts and rates here are floats, which keep about seven significant digits. For example,
/// 12345678.9 stored in Amount1 reads back as 12345679, unlike the double amounts in
/// PastDueDealDetail.
/// </summary>
[DataContract]
    public class Audit_Details
    {
        #region Deal_Audit
        [DataMember]
        public string Deal_Audit { get; set; }
        #endregion
        #region FR_RFQ_ID
        [DataMember]
        public long FR_RFQ_ID { get; set; }
        #endregion
        #region Deal_Pair
        [DataMember]
        public string Deal_Pair { get; set; }
        #endregion
        #region Deal_Dir
        [DataMember]
        public string Deal_Dir { get; set; }
        #endregion
        #region Amount1
        [DataMember]
        public float Amount1 { get; set; }
        #endregion
        #region Amount2
        [DataMember]
        public float Amount2 { get; set; }
        #endregion
        #region Transaction_Type
        [DataMember]
        public string Transaction_Type { get; set; }
        #endregion
        #region Cust_Rate
        [DataMember]
        public float Cust_Rate { get; set; }
        #endregion
        #region Cover_Rate
        [DataMember]
        public float Cover_Rate { get; set; }
        #endregion
        #region Counter_Rate
        [DataMember]
        public float Counter_Rate { get; set; }
        #endregion
        #region ActionAt
        [DataMember]
        public DateTime ActionAt { get; set; }
        #endregion
        #region Deal_No
        [DataMember]
        public string Deal_No { get; set; }
        #endregion
    }

    /// <summary>
    /// Almost every value-typed member is nullable here, so a missing value stays null instead of
    /// becoming 0 or DateTime.MinValue. Deal_No is the exception: it stays a plain long and
    /// defaults to 0.
    /// </summary>
    [DataContract]
    public class TODDealDetails
    {
        #region Deal_No
        [DataMember]
        public long Deal_No { get; set; }
        #endregion
        #region Deal_Dir
        [DataMember]
        public string Deal_Dir { get; set; }
        #endregion
        #region Deal_Pair
        [DataMember]
        public string Deal_Pair { get; set; }
        #endregion
        #region Ccy1_Amt
        [DataMember]
        public Double? Ccy1_Amt { get; set; }
        #endregion
        #region Ccy2_Amt
        [DataMember]
        public Double? Ccy2_Amt { get; set; }
        #endregion
        #region Deal_Rate
        [DataMember]
        public double? Deal_Rate { get; set; }
        #endregion
        #region Product_Acronym
        [DataMember]
        public string Product_Acronym { get; set; }
        #endregion
        #region Trade_Date
        [DataMember]
        public System.DateTime? Trade_Date { get; set; }
        #endregion
        #region Value_Date
        [DataMember]
        public System.DateTime? Value_Date { get; set; }
        #endregion
        #region Entered_By
        [DataMember]
        public string Entered_By { get; set; }
        #endregion
        #region Book_Name
        [DataMember]
        public string Book_Name { get; set; }
        #endregion
        #region Promo_Code_Name
        [DataMember]
        public string Promo_Code_Name { get; set; }
        #endregion
        #region Duplicate_YN
        [DataMember]
        public string Duplicate_YN { get; set; }
        #endregion
        #region Cust_PAN
        [DataMember]
        public long? Cust_PAN { get; set; }
        #endregion
    }
    /// <summary>
    /// All three members are free strings and nothing here ties them together, so a consumer reads
    /// State, Success_Type and Error_Msg independently.
    /// </summary>
    [DataContract]
    public class Entity_System_StateDetails
    {
        #region State
        [DataMember]
        public string State { get; set; }
        #endregion
        #region Success_Type
        [DataMember]
        public string Success_Type { get; set; }
        #endregion
        #region Error_Msg
        [DataMember]
        public string Error_Msg { get; set; }
        #endregion
    }
    /// <summary>
    /// Every member of this request is a string and none is marked required, so any omitted field
    /// arrives as null.
    /// </summary>
    [DataContract]
    public class Entity_System_StateReq
    {
        #region Source_System
        [DataMember]
        public string Source_System { get; set; }
        #endregion
        #region Product
        [DataMember]
        public string Product { get; set; }
        #endregion
        #region Pair
        [DataMember]
        public string Pair { get; set; }
        #endregion
        #region Login_Id
        [DataMember]
        public string Login_Id { get; set; }
        #endregion
        #region Rate_Type
        [DataMember]
        public string Rate_Type { get; set; }
        #endregion
    }

    /// <summary>
    /// Both amounts default to 0 when omitted, so an absent amount reads the same as a zero one.
    /// </summary>
    [DataContract]
    public class AvailableAmounts
    {
        #region AvailableAmtCCY1
        [DataMember]
        public double AvailableAmtCCY1 { get; set; }
        #endregion
        #region AvailableAmtCCY2
        [DataMember]
        public double AvailableAmtCCY2 { get; set; }
        #endregion
    }

    /// <summary>
    /// Both rates are non-nullable doubles, so an unset rate arrives as 0, and dividing by it gives
    /// Infinity rather than throwing an exception.
    /// </summary>
    [DataContract]
    public class RatesForCostGridUnwind
    {
        #region Cust_Rate
        [DataMember]
        public Double Cust_Rate { get; set; }
        #endregion
        #region CNTR_Rate
        [DataMember]
        public Double CNTR_Rate { get; set; }
        #endregion
    }
    /// <summary>
    /// Mode is a string here, unlike the DealInsertionMode of DealVerificationDTO and the char Mode
    /// of UtiliseLimitReq, so a mode can't move between these classes without conversion.
    /// </summary>
    [DataContract]
    public class RemarksANDNotes
    {
        #region Remarks
        [DataMember]
        public string Remarks { get; set; }
        #endregion
        #region Notes
        [DataMember]
        public string Notes { get; set; }
        #endregion
        #region DealNo
        [DataMember]
        public string DealNo { get; set; }
        #endregion
        #region Mode
        [DataMember]
        public string Mode { get; set; }
        #endregion
    }
    /// <summary>
    /// BOT_tempId and BOT_SrNo are nullable longs, so they stay null when not supplied, just as the
    /// three string members do.
    /// </summary>
    [DataContract]
    public class UpdateperBOTFieldsONVerify
    {
        #region PerBOt
        [DataMember]
        public string PerBOt { get; set; }
        #endregion
        #region PurposeCode_Description
        [DataMember]
        public string PurposeCode_Description { get; set; }
        #endregion
        #region Purpose_Code
        [DataMember]
        public string Purpose_Code { get; set; }
        #endregion
        #region BOT_tempId
        [DataMember]
        public long? BOT_tempId { get; set; }
        #endregion
        #region BOT_SrNo
        [DataMember]
        public long? BOT_SrNo { get; set; }
        #endregion
    }

    [DataContract]
    public class ParentRefSettledCountRequest
    {
        #region Deal_No
        [DataMember]
        public long Deal_No { get; set; }
        #endregion
    }

    /// <summary>
    /// Success is a separate member from the count, so a Parent_Ref_DealsFX of 0 can come with
    /// Success either true or false; read the two together.
    /// </summary>
    [DataContract]
    public class ParentRefSettledCountResponse
    {
        #region Parent_Ref_DealsFX
        [DataMember]
        public long Parent_Ref_DealsFX { get; set; }
        #endregion
        #region Success
        [DataMember]
        public bool Success { get; set; }
        #endregion
    }

    [DataContract]
    public class CounterParty
    {
        #region Code
        [DataMember]
        public string Code { get; set; }
        #endregion
    }

    /// <summary>
    /// RateDecimal and AmountDecimal are doubles carried next to the values they sit beside.
    /// Nothing in this class applies them to Amount or SpotRate.
    /// </summary>
    [DataContract]
    public class CPSpotDealDetailsResp
    {
        #region Amount
        [DataMember]
        public double Amount { get; set; }
        #endregion
        #region Value_Date
        [DataMember]
        public DateTime Value_Date { get; set; }
        #endregion
        #region Pair
        [DataMember]
        public string Pair { get; set; }
        #endregion
        #region Direction
        [DataMember]
        public string Direction { get; set; }
        #endregion
        #region SpotRate
        [DataMember]
        public double SpotRate { get; set; }
        #endregion
        #region Spot_Date
        [DataMember]
        public DateTime Spot_Date { get; set; }
        #endregion
        #region RateDecimal
        [DataMember]
        public double RateDecimal { get; set; }
        #endregion
        #region AmountDecimal
        [DataMember]
        public double AmountDecimal { get; set; }
        #endregion
    }

    /// <summary>
    /// These members are internal but still marked [DataMember]. DataContractSerializer reads and
    /// writes non-public data members, so they cross the wire even though code outside this
    /// assembly can't set them directly.
    /// </summary>
    [DataContract]
    public class LimitDetailsReq
    {
        #region BankDirection
        [DataMember]
        internal string BankDirection { get; set; }
        #endregion
        #region FirstCurrency
        [DataMember]
        internal string FirstCurrency { get; set; }
        #endregion
        #region SecondCurrency
        [DataMember]
        internal string SecondCurrency { get; set; }
        #endregion
        #region CustomerID
        [DataMember]
        internal string CustomerID { get; set; }
        #endregion
        #region Product
        [DataMember]
        internal string Product { get; set; }
        #endregion
        #region TradeDate
        [DataMember]
        internal string TradeDate { get; set; }
        #endregion
        #region SpotDate
        [DataMember]
        internal string SpotDate { get; set; }
        #endregion
        #region MaturityDate
        [DataMember]
        internal string MaturityDate { get; set; }
        #endregion
        #region EntityID
        [DataMember]
        internal string EntityID { get; set; }
        #endregion
        #region LoginID
        [DataMember]
        internal string LoginID { get; set; }
        #endregion
        #region BizDate
        [DataMember]
        internal string BizDate { get; set; }
        #endregion
        #region SoftTenor
        [DataMember]
        internal string SoftTenor { get; set; }
        #endregion
        #region Tenor_Days
        /// <summary>
        /// Tenor_Days is the only member that is not a string, and it defaults to 0 when omitted.
        /// </summary>
        [DataMember]
        internal int Tenor_Days { get; set; }
        #endregion
    }

    [DataContract]
    public class LimitDetailsResponse
    {
        #region LimitID
        [DataMember]
        public long LimitID { get; set; }
        #endregion
        #region Limit_Ccy
        [DataMember]
        public string Limit_Ccy { get; set; }
        #endregion
        #region Rounding
        [DataMember]
        public double Rounding { get; set; }
        #endregion
        #region Blocked_YN
        [DataMember]
        public string Blocked_YN { get; set; }
        #endregion
    }

    /// <summary>
    /// Notionals, dates and IDs are all strings, so building this request performs no numeric or
    /// date checks. UpdateDeal, Mode and NL_TOD_YN are the only members that are not strings.
    /// </summary>
    [DataContract]
    public class UtiliseLimitReq
    {
        #region LimitID
        [DataMember]
        public string LimitID { get; set; }
        #endregion
        #region BankDirection
        [DataMember]
        public string BankDirection { get; set; }
        #endregion
        #region BuyCurrency
        [DataMember]
        public string BuyCurrency { get; set; }
        #endregion
        #region BuyNotional
        [DataMember]
        public string BuyNotional { get; set; }
        #endregion
        #region SellCurrency
        [DataMember]
        public string SellCurrency { get; set; }
        #endregion
        #region NotionalCurrency
        [DataMember]
        public string NotionalCurrency { get; set; }
        #endregion
        #region SellNotional
        [DataMember]
        public string SellNotional { get; set; }
        #endregion
        #region CustomerID
        [DataMember]
        public string CustomerID { get; set; }
        #endregion
        #region Product
        [DataMember]
        public string Product { get; set; }
        #endregion
        #region TradeDate
        [DataMember]
        public string TradeDate { get; set; }
        #endregion
        #region SpotDate
        [DataMember]
        public string SpotDate { get; set; }
        #endregion
        #region MaturityDate
        [DataMember]
        public string MaturityDate { get; set; }
        #endregion
        #region EntityID
        [DataMember]
        public string EntityID { get; set; }
        #endregion
        #region TransactionID
        [DataMember]
        public string TransactionID { get; set; }
        #endregion
        #region UpdateDeal
        /// <summary>
        /// UpdateDeal is a bool, so leaving it out of the message yields false.
        /// </summary>
        [DataMember]
        public bool UpdateDeal { get; set; }
        #endregion
        #region LoginID
        [DataMember]
        public string LoginID { get; set; }
        #endregion
        #region BizDate
        [DataMember]
        public string BizDate { get; set; }
        #endregion
        #region Mode
        /// <summary>
        /// Mode and NL_TOD_YN are chars that default to '\0' when unset, which differs from any
        /// letter a caller means to send.
        /// </summary>
        [DataMember]
        public char Mode { get; set; }
        #endregion
        #region NL_Buy_Ccy
        [DataMember]
        public string NL_Buy_Ccy { get; set; }
        #endregion
        #region NL_Buy_Notional
        [DataMember]
        public string NL_Buy_Notional { get; set; }
        #endregion
        #region NL_Sell_Ccy
        [DataMember]
        public string NL_Sell_Ccy { get; set; }
        #endregion
        #region NL_Sell_Notional
        [DataMember]
        public string NL_Sell_Notional { get; set; }
        #endregion
        #region NL_TOD_YN
        [DataMember]
        public char NL_TOD_YN { get; set; }
        #endregion
    }

    /// <summary>
    /// Success and FailReason are set independently, so FailReason stays null unless it is filled,
    /// whatever Success holds. Limit, PreDealAmt and PostDealAmt default to 0 when omitted.
    /// </summary>
    [DataContract]
    public class UtiliseLimitResp
    {
        #region Success
        [DataMember]
        public bool Success { get; set; }
        #endregion
        #region FailReason
        [DataMember]
        public string FailReason { get; set; }
        #endregion
        #region Limit
        [DataMember]
        public double Limit { get; set; }
        #endregion
        #region PreDealAmt
        [DataMember]
        public double PreDealAmt { get; set; }
        #endregion
        #region PostDealAmt
        [DataMember]
        public double PostDealAmt { get; set; }
        #endregion
    }
    /// <summary>
    /// Local_Eqv and USD_Eqv default to 0 when omitted, so they mean something only when read
    /// together with Success.
    /// </summary>
    [DataContract]
    public class USDTHBEquivalentResp
    {
        #region Success
        [DataMember]
        public bool Success { get; set; }
        #endregion
        #region Local_Eqv
        [DataMember]
        public double Local_Eqv { get; set; }
        #endregion
        #region USD_Eqv
        [DataMember]
        public double USD_Eqv { get; set; }
        #endregion
    }

    /// <summary>
    /// This class has the same first four members as CPSpotDealDetailsResp, except that its date
    /// member is named Value_Data. Its element name therefore differs from the response's
    /// Value_Date, and the two types aren't interchangeable on the wire.
    /// </summary>
    [DataContract]
    public class CPSpotDealDetails
    {
        #region Amount
        [DataMember]
        public double Amount { get; set; }
        #endregion
        #region Value_Data
        [DataMember]
        public DateTime Value_Data { get; set; }
        #endregion
        #region Pair
        [DataMember]
        public string Pair { get; set; }
        #endregion
        #region Direction
        [DataMember]
        public string Direction { get; set; }
        #endregion
    }
}
