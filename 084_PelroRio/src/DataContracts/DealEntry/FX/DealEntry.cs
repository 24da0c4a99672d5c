/*
 * Declares the serializable request and response shapes for FX deal entry: rate-set lookup, RFQ
 * records and replies, personal settings, officer and non-financial deal details, threshold,
 * duplicate, off-market and exception checks, deal locking, past-due cost, holidays, release
 * updates and user data. None of the types holds logic, and every property is a public
 * auto-property marked [DataMember], so each is written and read under its own property name. The
 * contract namespace comes from the CLR namespace, so moving or renaming a class changes the wire
 * contract. The several namespace blocks all reopen the same namespace, and the #region markers
 * only group code for the editor. Values that describe the same thing often differ in type between
 * classes, such as deal numbers held as long in some and as string in others, so copying between
 * them takes explicit conversion.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.FX
{
    #region RATE SET METHOD 

    /// <summary>
    /// Amount is a double, so a notional such as 0.1 is held as the nearest binary value and not
    /// exactly. An unset Amount is sent as 0, not left out, so a receiver cannot tell a missing
    /// amount from zero.
    /// </summary>
    [DataContract]
    public class RateSetCodeNotionalReq
    {
        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public double Amount { get; set; }

        [DataMember]
        public string CustomerSegment { get; set; }

        [DataMember]
        public string FXTransactionType { get; set; }

        [DataMember]
        public string EntryMode { get; set; }
    }
    /// <summary>
    /// RFQ_YN is a char and defaults to '\0' when never set, while OverrideYN is a bool and can
    /// hold only true or false, unlike the string flags used by other classes here.
    /// </summary>
    [DataContract]
    public class RateSetCodeNotionalResp
    {

        [DataMember]
        public char RFQ_YN { get; set; }
        [DataMember]
        public string RateSetCode { get; set; }

        [DataMember]
        public string RateSetDisplayName { get; set; }

        [DataMember]
        public string RateSetType { get; set; }

        [DataMember]
        public long RateSetID { get; set; }

        [DataMember]
        public string ParentCode { get; set; }

        [DataMember]
        public bool OverrideYN { get; set; }
    }

    /// <summary>
    /// No DataMember sets Order, so DataContractSerializer writes these members in ordinal
    /// alphabetical order, not declaration order. Reordering the properties changes nothing on the
    /// wire, but renaming any of them does.
    /// </summary>
    [DataContract]
    public class RFQDealerInfo
    {
        #region Members


        [DataMember]
        public long FX_RFQ_ID { get; set; }

        [DataMember]
        public string FX_RFQ_Request { get; set; }

        /// <summary>
        /// The quote is a double here, while RFQReply carries DealerQuote as text, so moving a
        /// reply into this member takes parsing, which fails on empty or non-numeric text.
        /// </summary>
        [DataMember]
        public double FX_Dealers_Quote { get; set; }

        [DataMember]
        public long FX_RFQ_Entity_ID { get; set; }

        [DataMember]
        public long FX_RFQ_Product_ID { get; set; }

        [DataMember]
        public string FX_RFQ_Bank_Deal_Dir { get; set; }

        [DataMember]
        public string FX_RFQ_Arrived_Remark { get; set; }

        [DataMember]
        public string FX_RFQ_Reply_Remark { get; set; }

        [DataMember]
        public string FX_RFQ_Replied_YN { get; set; }

        /// <summary>
        /// The arrival, reply and rejection times are plain DateTime and never null, so a record
        /// that was never replied to or rejected still carries a date, DateTime.MinValue unless
        /// something sets it. Whether a date means anything can only be judged from the matching
        /// _YN text.
        /// </summary>
        [DataMember]
        public DateTime FX_RFQ_Arrived_At { get; set; }

        [DataMember]
        public string FX_RFQ_Arrived_By { get; set; }

        [DataMember]
        public DateTime FX_RFQ_Replied_At { get; set; }

        [DataMember]
        public string FX_RFQ_Replied_By { get; set; }

        [DataMember]
        public string FX_RFQ_Misc1 { get; set; }

        [DataMember]
        public string FX_RFQ_Misc2 { get; set; }

        [DataMember]
        public string FX_RFQ_Misc3 { get; set; }

        [DataMember]
        public string FX_RFQ_Misc4 { get; set; }

        [DataMember]
        public string FX_RFQ_Misc5 { get; set; }

        [DataMember]
        public long FX_RFQ_CustomerID { get; set; }

        [DataMember]
        public string FX_RFQ_Rejected_YN { get; set; }

        [DataMember]
        public DateTime FX_RFQ_Rejected_At { get; set; }

        [DataMember]
        public string FX_RFQ_Rejected_By { get; set; }

        /// <summary>
        /// The requested rate is text while the dealer quote above is a double, so comparing the
        /// two needs a parse first.
        /// </summary>
        [DataMember]
        public string FX_RFQ_Requested_Rate { get; set; }


        [DataMember]
        public string FX_RFQ_REPLY_TO { get; set; }

        [DataMember]
        public string FX_RFQ_Pair { get; set; }

        [DataMember]
        public string FX_RFQ_Transaction_Type { get; set; }

        /// <summary>
        /// The two currency amounts are independent doubles; nothing in this class ties them to
        /// each other or to any rate.
        /// </summary>
        [DataMember]
        public double FX_RFQ_Ccy1Amt { get; set; }

        [DataMember]
        public double FX_RFQ_Ccy2Amt { get; set; }

        [DataMember]
        public string Response_User_Group { get; set; }

        [DataMember]
        public long Deal_No { get; set; }

        [DataMember]
        public string FX_RFQ_RATE_TYPE { get; set; }

        [DataMember]
        public string FX_RFQ_RATESET_NAME { get; set; }

        [DataMember]
        public string FX_RFQ_PARENT_CODE { get; set; }

        [DataMember]
        public string FX_RFQ_Reason { get; set; }

        #endregion
    }
    #endregion
}


namespace  PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// Tenor and Notional are text here, while FXExceptionReq carries Tenor as long and Notional as
    /// double, so filling one from the other needs parsing. Each name member sits beside a separate
    /// id, such as DealingRM and DealingRMId, and only the sender keeps the pairs consistent.
    /// </summary>
    [DataContract]
    public class PersonalSettingsResp
    {
        [DataMember]
        public string DepoCcy { get; set; }
        [DataMember]
        public string AltCcy { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string Notional { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        /// <summary>
        /// Pan is a long, the same type as DuplucateCheckRequest.CustomerPan, so it copies across
        /// without conversion.
        /// </summary>
        [DataMember]
        public long Pan { get; set; }
        [DataMember]
        public string DealingRM { get; set; }
        [DataMember]
        public string Book { get; set; }
        [DataMember]
        public long DealerID { get; set; }
        [DataMember]
        public long BookID { get; set; }
        [DataMember]
        public string MainRM { get; set; }
        [DataMember]
        public long MainRMId { get; set; }
        [DataMember]
        public long DealingRMId { get; set; }
        [DataMember]
        public string Product { get; set; }
    }
}


namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// Officer_code and Officer_Employee_Id are text, while Phone_No is a long that defaults to 0
    /// when unset.
    /// </summary>
    [DataContract]
    public class RMOfficerDetails
    {
        #region Members

        [DataMember]
        public string Officer_code { get; set; }

        [DataMember]
        public string Officer_Employee_Id { get; set; }

        [DataMember]
        public string Th_Name { get; set; }

        [DataMember]
        public string Eng_Name { get; set; }

        [DataMember]
        public string Email_Id { get; set; }

        [DataMember]
        public long Phone_No { get; set; }

        [DataMember]
        public string OfficerDisplayName { get; set; }

        #endregion
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// The four Nullable&lt;long&gt; members can be null, unlike the long members of the same names
    /// in UpdateReleasedetails. Copying into those takes .Value, which throws
    /// InvalidOperationException on null, or GetValueOrDefault(), which turns null into 0.
    /// </summary>
    [DataContract]
    public class NonFinancialInfo
    {
        #region Members
        [DataMember]
        public string DealonPhone_Type { get; set; }
        [DataMember]
        public string DealonPhone_Name { get; set; }
        [DataMember]
        public string Product_Acronym { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        /// <summary>
        /// DealNo is text here but a long in RFQDealerInfo, DealLockRequest and
        /// ThresholdCheckRequest, so it has to be parsed before it is passed on.
        /// </summary>
        [DataMember]
        public string DealNo { get; set; }
        [DataMember]
        public string Branch { get; set; }
        [DataMember]
        public long RM_ID { get; set; }
        /// <summary>
        /// Purpose_Code is text here but Purpose_code is a long in UpdateReleasedetails.
        /// </summary>
        [DataMember]
        public string Purpose_Code { get; set; }
        [DataMember]
        public string DFM_TakeupPurposeID { get; set; }
        [DataMember]
        public string Book_ID { get; set; }
        /// <summary>
        /// UnderlyingYN is a true bool, while most other _YN members in this namespace are strings
        /// that accept any text, including null.
        /// </summary>
        [DataMember]
        public bool UnderlyingYN { get; set; }
        [DataMember]
        public string CustomerContact { get; set; }
        [DataMember]
        public string BanchContact { get; set; }
        [DataMember]
        public string CreditOfficerContact { get; set; }
        [DataMember]
        public string Deal_Book { get; set; }
        [DataMember]
        public string PerBot { get; set; }
        [DataMember]
        public Nullable<long> BOT_tempId { get; set; }
        [DataMember]
        public Nullable<long> BOT_SrNo { get; set; }
        [DataMember]
        public Nullable<long> WFL_tempId { get; set; }
        [DataMember]
        public Nullable<long> WFL_SrNo { get; set; }
        [DataMember]
        public string Applied_Reason { get; set; }
        [DataMember]
        public string Transaction_Type { get; set; }
        [DataMember]
        public string PurposeCode_Description { get; set; }
        #endregion
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// Only TenorDays is carried, as text, so any arithmetic on it needs a parse first.
    /// </summary>
    [DataContract]
    public class GetRatesForAllTenorsResp
    {
        [DataMember]
        public string TenorDays{ get; set; }
 
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// Market, standard and customer cost each come as separate USD and THB doubles; nothing here
    /// derives one currency figure from the other, so the sender sets all six. An unset DEALNO is
    /// sent as 0.
    /// </summary>
    [DataContract]
    public class ThresholdCheckRequest
    {
        #region Members
        [DataMember]
        public string ACTIONTYPE { get; set; }

        [DataMember]
        public string PRODUCT { get; set; }

        [DataMember]
        public string Department { get; set; }

        [DataMember]
        public string LOGINID { get; set; }

        [DataMember]
        public long DEALNO { get; set; }

        [DataMember]
        public double MarketCostUSD { get; set; }

        [DataMember]
        public double MarketCostTHB { get; set; }

        [DataMember]
        public double ChangedAmount { get; set; }

        [DataMember]
        public string NotionalCCY { get; set; }

        [DataMember]
        public double StandardCostUSD { get; set; }

        [DataMember]
        public double StandardCostTHB { get; set; }

        [DataMember]
        public double CustomerCostUSD { get; set; }

        [DataMember]
        public double CustomerCostTHB { get; set; }


        #endregion
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// LOGINID, ACTIONTYPE and DEALNO match ThresholdCheckRequest in name and type, but the classes
    /// share no base type, so each must be filled on its own.
    /// </summary>
    [DataContract]
    public class GeneratePaymentTokensRequest
    {
        #region Members
        [DataMember]
        public string LOGINID { get; set; }

        [DataMember]
        public string ACTIONTYPE { get; set; }

        [DataMember]
        public long DEALNO { get; set; }

        #endregion
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
     /// <summary>
     /// Three text members only; Purpose_Code here is a string, unlike the long Purpose_code in
     /// UpdateReleasedetails.
     /// </summary>
     [DataContract]
    public class ProductDetails
    {
        #region Members

        [DataMember]
        public string Side { get; set; }

        [DataMember]
        public string Rate_type { get; set; }

        [DataMember]
        public string Purpose_Code { get; set; }

        #endregion
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    #region Members

    /// <summary>
    /// TradeDate is a DateTime and carries a time of day and a Kind along with the date. Two trades
    /// on the same day compare equal only after taking .Date from each. DealDirection is a single
    /// char and defaults to '\0' when unset.
    /// </summary>
    [DataContract]
    public class DuplucateCheckRequest
    {
        [DataMember]
        public double Amount { get; set; }

        [DataMember]
        public string CcyPair { get; set; }

        [DataMember]
        public char DealDirection { get; set; }

        [DataMember]
        public long CustomerPan { get; set; }

        [DataMember]
        public DateTime TradeDate { get; set; }

        [DataMember]
        public string SoftTenor { get; set; }
    }
    #endregion
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// Carries rate-set display name, name, id, type and parent name much like
    /// RateSetCodeNotionalResp, but under other member names. The two types are not interchangeable
    /// on the wire.
    /// </summary>
    [DataContract]
    public class RateSetResponse
    {
        [DataMember]
        public string FXRateSet_DisplayName { get; set; }

        [DataMember]
        public string FXRateSet_Name { get; set; }

        [DataMember]
        public long FXRateSet_Id { get; set; }

        [DataMember]
        public string RateType { get; set; }

        [DataMember]
        public string ParentRatesetName { get; set; }
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// The twenty doubles form a grid of two sides (Cover, Counter) by five kinds (TT, SB,
    /// RollBack, NearSwap, FarSwap) by two sources (MKT, Usr). For example, Counter_NearSwap_Usr is
    /// the Counter side, NearSwap kind, Usr source. Any unset member is sent as 0, so a receiver
    /// cannot tell a missing figure from zero.
    /// </summary>
    [DataContract]
    public class OffMarketLimtReq
    {
        [DataMember]
        public string Ccy_Pair { get; set; }

        [DataMember]
        public string SB_TT { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public double Cover_TT_MKT { get; set; }

        [DataMember]
        public double Cover_SB_MKT { get; set; }

        [DataMember]
        public double Cover_RollBack_MKT { get; set; }

        [DataMember]
        public double Cover_NearSwap_MKT { get; set; }

        [DataMember]
        public double Cover_FarSwap_MKT { get; set; }

        [DataMember]
        public double Cover_TT_Usr { get; set; }

        [DataMember]
        public double Cover_SB_Usr { get; set; }

        [DataMember]
        public double Cover_RollBack_Usr { get; set; }

        [DataMember]
        public double Cover_NearSwap_Usr { get; set; }

        [DataMember]
        public double Cover_FarSwap_Usr { get; set; }

        [DataMember]
        public double Counter_TT_MKT { get; set; }

        [DataMember]
        public double Counter_SB_MKT { get; set; }

        [DataMember]
        public double Counter_RollBack_MKT { get; set; }

        [DataMember]
        public double Counter_NearSwap_MKT { get; set; }

        [DataMember]
        public double Counter_FarSwap_MKT { get; set; }

        [DataMember]
        public double Counter_TT_Usr { get; set; }

        [DataMember]
        public double Counter_SB_Usr { get; set; }

        [DataMember]
        public double Counter_RollBack_Usr { get; set; }

        [DataMember]
        public double Counter_NearSwap_Usr { get; set; }

        [DataMember]
        public double Counter_FarSwap_Usr { get; set; }

        [DataMember]
        public string Login { get; set; }
    }

    /// <summary>
    /// All three results are text, so Failed_YN has no fixed set of values at this level and may be
    /// null.
    /// </summary>
    [DataContract]
    public class OffMarketResp
    {
        [DataMember]
        public string Block_Warning { get; set; }

        [DataMember]
        public string Failed_YN { get; set; }

        [DataMember]
        public string Failed_reason { get; set; }
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// Notional and Notional_Ccy2 are independent doubles, and Tenor is a long, unlike the text
    /// Tenor in PersonalSettingsResp.
    /// </summary>
    [DataContract]
    public class FXExceptionReq
    {
        [DataMember]
        public string DepositCcy { get; set; }

        [DataMember]
        public string AlternateCcy { get; set; }

        [DataMember]
        public double Notional { get; set; }

        [DataMember]
        public long Tenor { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string BookName { get; set; }

        [DataMember]
        public string ProductCode { get; set; }

        [DataMember]
        public string RateSetCode { get; set; }

        [DataMember]
        public string Accredited_Investor_YN { get; set; }

        [DataMember]
        public string TransactionType { get; set; }

        [DataMember]
        public long EntityID { get; set; }

        [DataMember]
        public string User { get; set; }

        [DataMember]
        public double Notional_Ccy2 { get; set; }

    }

    [DataContract]
    public class FXExceptionResp
    {
        [DataMember]
        public string ExceptionType { get; set; }

        [DataMember]
        public string ReturnMessageReason { get; set; }

        [DataMember]
        public string ReturnPassword { get; set; }

    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// Deal_Lock_At is nullable, so an unset lock time arrives as null rather than
    /// DateTime.MinValue, unlike the RFQ dates in RFQDealerInfo. DealLockYN, LockType and
    /// LockAction are separate members, and nothing in this class keeps them consistent.
    /// </summary>
    [DataContract]
    public class DealLockRequest
    {
        [DataMember]
        public long Deal_LockID { get; set; }

        [DataMember]
        public long Deal_No { get; set; }

        [DataMember]
        public string Deal_Status { get; set; }

        [DataMember]
        public string Deal_Remark { get; set; }

        [DataMember]
        public string Deal_Lock_By { get; set; }

        [DataMember]
        public Nullable<DateTime> Deal_Lock_At { get; set; }

        [DataMember]
        public bool DealLockYN { get; set; }

        [DataMember]
        public DealLockType LockType { get; set; }

        [DataMember]
        public DealLockAction LockAction { get; set; }
    }

    /// <summary>
    /// DealLockYN and LockUnlockSuccessful are independent booleans that both default to false, and
    /// LockDescription is free text.
    /// </summary>
    [DataContract]
    public class DealLockResponse
    {
        [DataMember]
        public long Deal_No { get; set; }

        [DataMember]
        public bool DealLockYN { get; set; }

        [DataMember]
        public bool LockUnlockSuccessful { get; set; }

        [DataMember]
        public string LockDescription { get; set; }
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// UpdatedAt is a DateTime in this request, while PastDueCostResp returns UPDATEDAT as text, so
    /// a round trip needs formatting one way and parsing the other.
    /// </summary>
    [DataContract]
    public class PastDueCostReq
    {
        [DataMember]
        public string Pair { get; set; }

        [DataMember]
        public double Carrycost { get; set; }

        [DataMember]
        public string ActiveYN { get; set; }

        [DataMember]
        public DateTime UpdatedAt { get; set; }

        [DataMember]
        public string updatedBy { get; set; }
    }

    [DataContract]
    public class PastDueCostResp
    {
        [DataMember]
        public string CODE { get; set; }

        [DataMember]
        public double CARRYCOST { get; set; }

        [DataMember]
        public string ACTIVE_YN { get; set; }

        [DataMember]
        public string UPDATEDAT { get; set; }

        [DataMember]
        public string UPDATEDBY { get; set; }

    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// The request names the pair Pair_request while the response returns it as PAIR_History, so
    /// the two do not map by name.
    /// </summary>
    [DataContract]
    public class PastDueCostHistoryReq
    {
        [DataMember]
        public string Pair_request { get; set; }
    }

    [DataContract]
    public class PastDueCostHistoryResp
    {
        [DataMember]
        public string PAIR_History { get; set; }

        [DataMember]
        public double CARRYCOST_History { get; set; }

        /// <summary>
        /// Firm_Rate is a double sent as 0 when unset, and it sits beside the text flag Firm_YN;
        /// nothing here links them.
        /// </summary>
        [DataMember]
        public double Firm_Rate { get; set; }

        [DataMember]
        public string Firm_YN { get; set; }

        [DataMember]
        public string UPDATEDAT_History { get; set; }

        [DataMember]
        public string UPDATEDBY_History { get; set; }

    }
}
namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// Holds one date per instance, so a holiday list is a collection of these. Each DateTime also
    /// carries a time and a Kind, so date comparisons should use .Date.
    /// </summary>
    [DataContract]
    public class CcyHolidays
    {
        #region Members

        [DataMember]
        public DateTime HolidayDate { get; set; }
        #endregion
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// BOT_tempId, BOT_SrNo, WFL_tempId and WFL_SrNo are plain long here and default to 0, whereas
    /// NonFinancialInfo allows null for them. Takeup_percent is a double whose scale is not fixed
    /// by this class.
    /// </summary>
    [DataContract]
    public class UpdateReleasedetails
    {

        [DataMember]
        public string DealNo { get; set; }

        [DataMember]
        public string Released_YN { get; set; }

        [DataMember]
        public string Released_By { get; set; }

        [DataMember]
        public long BOT_tempId { get; set; }

        [DataMember]
        public long BOT_SrNo { get; set; }

        [DataMember]
        public long WFL_tempId { get; set; }

        [DataMember]
        public long WFL_SrNo { get; set; }

        [DataMember]
        public string deal_product { get; set; }

        [DataMember]
        public string CustomerContact { get; set; }

        [DataMember]
        public string BranchContact { get; set; }

        [DataMember]
        public string CreditOfficerContact { get; set; }

        /// <summary>
        /// Purpose_code is a long here, while NonFinancialInfo and ProductDetails hold it as text,
        /// so copying between them needs conversion.
        /// </summary>
        [DataMember]
        public long Purpose_code { get; set; }

        [DataMember]
        public string PerBot { get; set; }

        [DataMember]
        public long BookId { get; set; }

        [DataMember]
        public string BookName { get; set; }

        [DataMember]
        public string PurCodeDescription { get; set; }

        [DataMember]
        public double Takeup_percent { get; set; }

        [DataMember]
        public string Deal_Remark1 { get; set; }

        [DataMember]
        public string Forward_Remark { get; set; }
    }

    /// <summary>
    /// Wraps a single text member so it can travel as its own data contract.
    /// </summary>
    [DataContract]
    public class SSI_Info
    {
        #region Members

        [DataMember]
        public string SSI { get; set; }

        #endregion
    }
    /// <summary>
    /// Both email members are plain text, and either may be null.
    /// </summary>
    [DataContract]
    public class UserInfo
    {
        #region Members

        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string Primary_Email_Address { get; set; }

        [DataMember]
        public string Secondary_Email_Address { get; set; }

        [DataMember]
        public string UserGroup { get; set; }

        #endregion
    }
}

namespace PelroRio.DataContracts.DealEntry.FX
{
    /// <summary>
    /// RFQID is text here but FX_RFQ_ID is a long in RFQDealerInfo, so matching a reply to its
    /// record needs a parse. The three customer rates are float and hold only about seven
    /// significant digits, so a value such as 1.23456789 cannot be kept exactly.
    /// </summary>
    [DataContract]
    public class RFQReply
    {
        #region Members

        [DataMember]
        public string RFQID { get; set; }

        [DataMember]
        public string Mode { get; set; }

        [DataMember]
        public string DealerQuote { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public string L_ID { get; set; }

        [DataMember]
        public string UserGroup { get; set; }

        [DataMember]
        public float Cust_SBSpot { get; set; }

        [DataMember]
        public float Cust_TTSpot { get; set; }

        [DataMember]
        public float Cust_RollBack { get; set; }

        #endregion
    }
}
