/*
 * Defines OrderUDT, a flat record that carries one order from end to end: identity, audit trail,
 * watch and trigger levels, pricing breakdowns, limit figures and account details. It has no
 * behavior; every value is an auto-property marked DataMember, and the data contract serializer
 * writes each one under its exact property name. The Order values fix the element order on the
 * wire. Members with no Order come first, in alphabetical order, and ties are broken
 * alphabetically, so renaming, reordering or renumbering a member changes the shape that both ends
 * must agree on. Value-type members that are never set read as zero, '\0' or DateTime.MinValue, so
 * on the wire they look the same as members set to those values.
 */
namespace PelroRio.DataContracts.OrderEntry
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using PelroRio.SVCLib.Core;

    /// <summary>
    /// No Name or Namespace is given, so the contract is named OrderUDT and its namespace comes
    /// from the CLR namespace; renaming or moving the class changes what existing peers expect to
    /// receive.
    /// </summary>
    [DataContract()]
    public class OrderUDT
    {
        /// <summary>
        /// Expand has the lowest Order, yet it is still written after every member that has no
        /// Order at all.
        /// </summary>
        [DataMember(Order = 1)]
        public string Expand { get; set; }
        /// <summary>
        /// OrderID is a long, so an order with no identifier carries 0 rather than null.
        /// </summary>
        [DataMember(Order = 2)]
        public long OrderID { get; set; }

        /// <summary>
        /// Backward Compatible FX Orders Field.Keep this one filled following a set of rules originated from FxPayment Order.
        /// </summary>
        [DataMember(Order = 3)]
        public string BCFX_Order_ID { get; set; }
        /// <summary>
        /// CustomerID and CustomerName are independent members; nothing here keeps the name in step
        /// with the id.
        /// </summary>
        [DataMember(Order = 4)]
        public long CustomerID { get; set; }
        [DataMember(Order = 5)]
        public string CustomerName { get; set; }
        [DataMember(Order = 6)]
        public long RM_ID { get; set; }
        /// <summary>
        /// ExpiryType is plain text with no allowed values enforced here. ExpiryDateTime,
        /// Order_Expiry_At and ExpiryDateTimeFormatted are separate members, and nothing here keeps
        /// them consistent.
        /// </summary>
        [DataMember(Order = 7)]
        public string ExpiryType { get; set; }

        /// <summary>
        /// On insert we will have to set the Order_Status_Code as well. This is a reference color from E2E spec document that will be handled by SWIFT BO Message for Internal and FI Message for External. Not sure if this field may be handled by OM or BE so leaving it here.
        /// </summary>
        [DataMember(Order = 8)]
        public string OM_Status { get; set; }
        /// <summary>
        /// Flags declared as char hold a single character, and one that is never set is '\0', which
        /// is neither 'Y' nor 'N'. A check that looks only for 'N' therefore misses an unset flag.
        /// </summary>
        [DataMember(Order = 9)]
        public char ActiveYN { get; set; }
        /// <summary>
        /// OrderDirection is a string, while Order_Dir further down is a char and BankDirection is
        /// a separate string; setting one leaves the others unchanged.
        /// </summary>
        [DataMember(Order = 10)]
        public string OrderDirection { get; set; }
        /// <summary>
        /// Each Defined/Tripped pair is two independent flags, so the type does not stop a Tripped
        /// flag reading 'Y' while its Defined flag does not.
        /// </summary>
        [DataMember(Order = 11)]
        public char Main_OCO_Defined_YN { get; set; }
        [DataMember(Order = 12)]
        public char Main_OCO_Tripped_YN { get; set; }
        [DataMember(Order = 13)]
        public char IfThen_Defined_YN { get; set; }
        [DataMember(Order = 14)]
        public char IfThen_Tripped_YN { get; set; }

        /// <summary>
        /// Hold a value of N if did not trigger the Then order yet Y if it did.
        /// </summary>
        [DataMember(Order = 15)]
        public char Then_Triggered_YN { get; set; }
        /// <summary>
        /// The IfThen OCO flags follow the same Defined/Tripped pattern as the pairs above, with
        /// the same lack of linkage between them.
        /// </summary>
        [DataMember(Order = 16)]
        public char IfThen_OCO_Defined_YN { get; set; }
        [DataMember(Order = 17)]
        public char IfThen_OCO_Tripped_YN { get; set; }
        /// <summary>
        /// The audit members come in By/At pairs: a string for who acted and a DateTime for when.
        /// An At value that is never set is DateTime.MinValue, not null.
        /// </summary>
        [DataMember(Order = 18)]
        public string Order_Created_By { get; set; }
        /// <summary>
        /// Nothing here fixes whether these DateTime values are local or UTC. Timezone further down
        /// is a separate text member that is not applied to them.
        /// </summary>
        [DataMember(Order = 19)]
        public DateTime Order_Created_At { get; set; }
        [DataMember(Order = 20)]
        public string Order_Confirmed_by { get; set; }
        [DataMember(Order = 21)]
        public DateTime Order_Confirmed_At { get; set; }
        [DataMember(Order = 22)]
        public string Order_Amended_By { get; set; }
        [DataMember(Order = 23)]
        public DateTime Order_Amended_At { get; set; }
        [DataMember(Order = 24)]
        public string Order_Deleted_By { get; set; }
        [DataMember(Order = 25)]
        public DateTime Order_Deleted_At { get; set; }
        [DataMember(Order = 26)]
        public string Order_Verified_By { get; set; }
        /// <summary>
        /// Unlike the other At members, this one is a string, so the serializer carries it as text
        /// and does no date conversion or validation on it.
        /// </summary>
        [DataMember(Order = 27)]
        public string Order_Verified_At { get; set; }
        [DataMember(Order = 28)]
        public long Order_Template_Id { get; set; }
        /// <summary>
        /// The internal and external confirmation pairs are stored apart from Order_Confirmed_by
        /// and Order_Confirmed_At, so filling one pair does not fill the others.
        /// </summary>
        [DataMember(Order = 29)]
        public string InternalOrder_Confirmed_By { get; set; }
        [DataMember(Order = 30)]
        public DateTime InternalOrder_Confirmed_At { get; set; }
        [DataMember(Order = 31)]
        public string ExternalOrder_Confirmed_By { get; set; }
        [DataMember(Order = 32)]
        public DateTime ExternalOrder_Confirmed_At { get; set; }
        /// <summary>
        /// Order_Expiry_At is a DateTime held separately from ExpiryDateTime, and the serializer
        /// treats the two as unrelated values.
        /// </summary>
        [DataMember(Order = 33)]
        public DateTime Order_Expiry_At { get; set; }
        [DataMember(Order = 34)]
        public string Order_Extended_By { get; set; }
        [DataMember(Order = 35)]
        public DateTime Order_Extended_At { get; set; }

        /// <summary>
        /// Could not find right info from E2E pages to determine directly where to fill the field with either OBO or SBO but having the field will allow to hold some relevant information on which entity the Order Requested against.
        /// </summary>
        [DataMember(Order = 36)]
        public long OM_Entity_Id { get; set; }
        /// <summary>
        /// Misc1 to Misc5 are general string slots whose meaning this class does not define.
        /// </summary>
        [DataMember(Order = 37)]
        public string Misc1 { get; set; }
        [DataMember(Order = 38)]
        public string Misc2 { get; set; }
        [DataMember(Order = 39)]
        public string Misc3 { get; set; }
        [DataMember(Order = 40)]
        public string Misc4 { get; set; }
        [DataMember(Order = 41)]
        public string Misc5 { get; set; }
        /// <summary>
        /// OM_RFQ_ID, OM_Link_RFQ_ID, RFQ_ID and ORFQ_ID are four separate long members with no
        /// relation enforced between them.
        /// </summary>
        [DataMember(Order = 42)]
        public long OM_RFQ_ID { get; set; }
        [DataMember(Order = 43)]
        public long OM_Link_RFQ_ID { get; set; }

        /// <summary>
        /// Concatenation of Entity, BranchCode and PostingDate of Order_Deal_Created_At will determine the OM_Deal_No.
        /// </summary>
        [DataMember(Order = 44)]
        public string OM_Deal_No { get; set; }
        [DataMember(Order = 45)]
        public string OM_Deal_Created_By { get; set; }
        [DataMember(Order = 46)]
        public DateTime OM_Deal_Created_At { get; set; }
        /// <summary>
        /// Block_No and Leg_No are longs that read 0 when unset, and Block_Type is free text.
        /// </summary>
        [DataMember(Order = 47)]
        public long Block_No { get; set; }
        [DataMember(Order = 48)]
        public long Leg_No { get; set; }
        [DataMember(Order = 49)]
        public string Block_Type { get; set; }
        /// <summary>
        /// OrderPair and the unordered Order_Pair at the end are distinct members with distinct
        /// wire names, so a client that fills only one leaves the other null.
        /// </summary>
        [DataMember(Order = 50)]
        public string OrderPair { get; set; }
        [DataMember(Order = 51)]
        public string Watch_Pair { get; set; }
        [DataMember(Order = 52)]
        public string Watch_Type { get; set; }
        /// <summary>
        /// This flag, like Ready_YN, Repeat_Order_YN, Trailing_Stop_YN and LimitBreachedYN, is a
        /// string, whereas the flags above are char. These can be null and are not limited to one
        /// character.
        /// </summary>
        [DataMember(Order = 53)]
        public string Deal_Watch_Mismatch_YN { get; set; }
        [DataMember(Order = 54)]
        public string OrderType { get; set; }
        /// <summary>
        /// Rates and amounts are double, so decimal values such as 0.1 are stored as binary
        /// approximations, and exact comparisons can fail by tiny amounts.
        /// </summary>
        [DataMember(Order = 55)]
        public double Spot_Ref { get; set; }
        [DataMember(Order = 56)]
        public double Strike_Rate { get; set; }
        [DataMember(Order = 57)]
        public string Period_Code { get; set; }
        /// <summary>
        /// Watch_Level1 and Watch_Level2 are independent; no ordering between the two levels is
        /// checked here.
        /// </summary>
        [DataMember(Order = 58)]
        public double Watch_Level1 { get; set; }
        [DataMember(Order = 59)]
        public double Watch_Level2 { get; set; }
        /// <summary>
        /// Order_Amount, Order_Ccy1Amount, Order_Ccy2Amount and Order_Remaining are all stored as
        /// given, and none is computed from the others.
        /// </summary>
        [DataMember(Order = 60)]
        public double Order_Amount { get; set; }
        [DataMember(Order = 61)]
        public string Ready_YN { get; set; }
        [DataMember(Order = 62)]
        public string Product_Type { get; set; }
        /// <summary>
        /// OrderStatus, OM_Status, Trigger_Status, Order_Fill_Status and the unordered
        /// OrderFillStatus are separate strings that nothing here keeps in agreement.
        /// </summary>
        [DataMember(Order = 63)]
        public string OrderStatus { get; set; }
        [DataMember(Order = 64)]
        public string Trigger_Status { get; set; }
        /// <summary>
        /// FillAmount is a string while Fill_Rate and Order_Remaining are doubles, so the
        /// serializer does not parse or check FillAmount as a number.
        /// </summary>
        [DataMember(Order = 65)]
        public string Order_Triggered_By { get; set; }
        [DataMember(Order = 66)]
        public DateTime Order_Triggered_At { get; set; }
        [DataMember(Order = 67)]
        public string Order_Filled_By { get; set; }
        [DataMember(Order = 68)]
        public DateTime Order_Filled_At { get; set; }
        [DataMember(Order = 69)]
        public double Fill_Rate { get; set; }
        [DataMember(Order = 70)]
        public string Order_Cancelled_By { get; set; }
        [DataMember(Order = 71)]
        public DateTime Order_Cancelled_At { get; set; }
        [DataMember(Order = 72)]
        public string Order_Updated_By { get; set; }
        [DataMember(Order = 73)]
        public DateTime Order_Updated_At { get; set; }
        /// <summary>
        /// OD_Entity_Id is a separate long from OM_Entity_Id above; each is written under its own
        /// name.
        /// </summary>
        [DataMember(Order = 74)]
        public long OD_Entity_Id { get; set; }
        [DataMember(Order = 75)]
        public double Order_Ccy1Amount { get; set; }
        [DataMember(Order = 76)]
        public double Order_Ccy2Amount { get; set; }
        /// <summary>
        /// The Cust_, CNTR_, CVR_ and SM_ groups repeat a rate, spot, far swap and near swap
        /// layout. Each member is an independent double, and no relation among them is computed
        /// here.
        /// </summary>
        [DataMember(Order = 77)]
        public double Cust_ALLinFarSwap { get; set; }
        [DataMember(Order = 78)]
        public double Cust_ALLinNearSwap { get; set; }
        [DataMember(Order = 79)]
        public double CNTR_Rate { get; set; }
        [DataMember(Order = 80)]
        public double CNTR_SBSPOT { get; set; }
        [DataMember(Order = 81)]
        public double CNTR_TTSPOT { get; set; }
        [DataMember(Order = 82)]
        public double CNTR_ALLinFarSwap { get; set; }
        [DataMember(Order = 83)]
        public double CNTR_ALLinNearSwap { get; set; }
        [DataMember(Order = 84)]
        public double CVR_Rate { get; set; }
        [DataMember(Order = 85)]
        public double CVR_SBSPOT { get; set; }
        [DataMember(Order = 86)]
        public double CVR_TTSPOT { get; set; }
        [DataMember(Order = 87)]
        public double CVR_ALLinFarSwap { get; set; }
        [DataMember(Order = 88)]
        public double CVR_ALLinNearSwap { get; set; }
        [DataMember(Order = 89)]
        public double SM_Rate { get; set; }
        [DataMember(Order = 90)]
        public double SM_SBMargin { get; set; }
        [DataMember(Order = 91)]
        public double SM_SPOTMargin { get; set; }
        [DataMember(Order = 92)]
        public double SM_FarSwapMargin { get; set; }
        [DataMember(Order = 93)]
        public double SM_NearSwapMargin { get; set; }
        [DataMember(Order = 94)]
        public double SB_Funding { get; set; }
        [DataMember(Order = 95)]
        public string Data_Input { get; set; }

        /// <summary>
        /// Total amount for each selected limit need to be fetched from Limit Page.
        /// </summary>
        [DataMember(Order = 96)]
        public double Limit_AfterDeal { get; set; }
        /// <summary>
        /// None of the limit figures is derived in this class. Before and after values are stored
        /// as given, so Limit_AfterDeal is not recomputed from Limit_BeforeDeal and Limit_Assigned.
        /// </summary>
        [DataMember(Order = 97)]
        public long Limit_ID { get; set; }
        [DataMember(Order = 98)]
        public double Limit_Assigned { get; set; }

        /// <summary>
        /// Real time applicable Limit amount against selected limit. Highlight entire row in the Limit table and hightlight selected checked item from the Limit table.
        /// </summary>
        [DataMember(Order = 99)]
        public double Limit_BeforeDeal { get; set; }
        /// <summary>
        /// USD_Eqvi and THB_Eqvi are plain doubles set by the sender, with no conversion done here.
        /// </summary>
        [DataMember(Order = 100)]
        public double USD_Eqvi { get; set; }
        [DataMember(Order = 101)]
        public double THB_Eqvi { get; set; }
        [DataMember(Order = 102)]
        public double DFM_RollbackMargin { get; set; }
        /// <summary>
        /// The CCY_PAIR_1 and CCY_PAIR_2 blocks each hold cover and counter values for SB, TT, near
        /// swap and far swap: eight doubles per pair.
        /// </summary>
        [DataMember(Order = 103)]
        public double CCY_PAIR_1_COVER_RATE_SB { get; set; }
        [DataMember(Order = 104)]
        public double CCY_PAIR_1_COVER_RATE_TT { get; set; }
        [DataMember(Order = 105)]
        public double CCY_PAIR_1_COVER_NEARSWAP { get; set; }
        [DataMember(Order = 106)]
        public double CCY_PAIR_1_COVER_FARSWAP { get; set; }
        [DataMember(Order = 107)]
        public double CCY_PAIR_1_COUNTER_RATE_SB { get; set; }
        [DataMember(Order = 108)]
        public double CCY_PAIR_1_COUNTER_RATE_TT { get; set; }
        /// <summary>
        /// This member's name has a double underscore and no pair number, and that exact text is
        /// its element name on the wire, so peers must match it character for character.
        /// </summary>
        [DataMember(Order = 109)]
        public double CCY_PAIR__COUNTER_NEARSWAP { get; set; }
        [DataMember(Order = 110)]
        public double CCY_PAIR_1_COUNTER_FARSWAP { get; set; }
        [DataMember(Order = 111)]
        public double CCY_PAIR_2_COVER_RATE_SB { get; set; }
        [DataMember(Order = 112)]
        public double CCY_PAIR_2_COVER_RATE_TT { get; set; }
        [DataMember(Order = 113)]
        public double CCY_PAIR_2_COVER_NEARSWAP { get; set; }
        [DataMember(Order = 114)]
        public double CCY_PAIR_2_COVER_FARSWAP { get; set; }
        [DataMember(Order = 115)]
        public double CCY_PAIR_2_COUNTER_RATE_SB { get; set; }
        [DataMember(Order = 116)]
        public double CCY_PAIR_2_COUNTER_RATE_TT { get; set; }
        [DataMember(Order = 117)]
        public double CCY_PAIR_2_COUNTER_NEARSWAP { get; set; }
        [DataMember(Order = 118)]
        public double CCY_PAIR_2_COUNTER_FARSWAP { get; set; }
        /// <summary>
        /// The cross-currency counter members and the accounting members below are strings, unlike
        /// the numeric pair rates above.
        /// </summary>
        [DataMember(Order = 119)]
        public string CROSS_CCY_COUNTER_SB { get; set; }
        [DataMember(Order = 120)]
        public string CROSS_CCY_COUNTER_TT { get; set; }
        [DataMember(Order = 121)]
        public string CCY_PAIR_1_ACCOUNTING_SB { get; set; }
        [DataMember(Order = 122)]
        public string CCY_PAIR_1_ACCOUNTING_TT { get; set; }
        [DataMember(Order = 123)]
        public string CCY_PAIR_2_ACCOUNTING_SB { get; set; }
        [DataMember(Order = 124)]
        public string CCY_PAIR_2_ACCOUNTING_TT { get; set; }
        [DataMember(Order = 125)]
        public string CROSS_CCY_ACCOUNTING_SB { get; set; }
        [DataMember(Order = 126)]
        public string CROSS_CCY_ACCOUNTING_TT { get; set; }
        /// <summary>
        /// The FR_ block repeats the CCY_PAIR layout as sixteen doubles, pair 1 first and then pair
        /// 2.
        /// </summary>
        [DataMember(Order = 127)]
        public double FR_CCY_PAIR_1_COVER_SB { get; set; }
        [DataMember(Order = 128)]
        public double FR_CCY_PAIR_1_COVER_TT { get; set; }
        [DataMember(Order = 129)]
        public double FR_CCY_PAIR_1_COVER_NEARSWAP { get; set; }
        [DataMember(Order = 130)]
        public double FR_CCY_PAIR_1_COVER_FARSWAP { get; set; }
        [DataMember(Order = 131)]
        public double FR_CCY_PAIR_1_COUNTER_SB { get; set; }
        [DataMember(Order = 132)]
        public double FR_CCY_PAIR_1_COUNTER_TT { get; set; }
        [DataMember(Order = 133)]
        public double FR_CCY_PAIR_1_COUNTER_NEARSWAP { get; set; }
        [DataMember(Order = 134)]
        public double FR_CCY_PAIR_1_COUNTER_FARSWAP { get; set; }
        [DataMember(Order = 135)]
        public double FR_CCY_PAIR_2_COVER_SB { get; set; }
        [DataMember(Order = 136)]
        public double FR_CCY_PAIR_2_COVER_TT { get; set; }
        [DataMember(Order = 137)]
        public double FR_CCY_PAIR_2_COVER_NEARSWAP { get; set; }
        [DataMember(Order = 138)]
        public double FR_CCY_PAIR_2_COVER_FARSWAP { get; set; }
        [DataMember(Order = 139)]
        public double FR_CCY_PAIR_2_COUNTER_SB { get; set; }
        [DataMember(Order = 140)]
        public double FR_CCY_PAIR_2_COUNTER_TT { get; set; }
        [DataMember(Order = 141)]
        public double FR_CCY_PAIR_2_COUNTER_NEARSWAP { get; set; }
        [DataMember(Order = 142)]
        public double FR_CCY_PAIR_2_COUNTER_FARSWAP { get; set; }
        [DataMember(Order = 143)]
        public string Transaction_Type { get; set; }
        [DataMember(Order = 144)]
        public string ordervalidity_type { get; set; }
        /// <summary>
        /// Timezone is free text that is not applied to any DateTime member by the serializer.
        /// </summary>
        [DataMember(Order = 145)]
        public string Timezone { get; set; }
        [DataMember(Order = 146)]
        public DateTime ExpiryDateTime { get; set; }
        /// <summary>
        /// This flag is a char like the ones near the top, so an unset value is '\0'.
        /// </summary>
        [DataMember(Order = 147)]
        public char Roll_to_Next_Business_day { get; set; }
        [DataMember(Order = 148)]
        public string Order_Class { get; set; }
        [DataMember(Order = 149)]
        public string FX_product_Code { get; set; }
        /// <summary>
        /// Value_Date, Spot_Date and Maturity_Date are independent; no ordering between them is
        /// enforced here.
        /// </summary>
        [DataMember(Order = 150)]
        public DateTime Value_Date { get; set; }
        [DataMember(Order = 151)]
        public DateTime Spot_Date { get; set; }
        [DataMember(Order = 152)]
        public DateTime Maturity_Date { get; set; }
        [DataMember(Order = 153)]
        public string Order_Product { get; set; }
        [DataMember(Order = 154)]
        public char Order_Dir { get; set; }

        /// <summary>
        /// Fill up with "OH" for Order/House for E2E.
        /// </summary>
        [DataMember(Order = 155)]
        public string Deal_Type_Code { get; set; }
        /// <summary>
        /// CUST_SBSPOT and Cust_TTSPOT differ in casing, and XML element names are case-sensitive,
        /// so peers must use each spelling exactly.
        /// </summary>
        [DataMember(Order = 156)]
        public double CUST_SBSPOT { get; set; }
        [DataMember(Order = 157)]
        public double Cust_TTSPOT { get; set; }
        [DataMember(Order = 158)]
        public double Cust_Rate { get; set; }
        /// <summary>
        /// The left and right USD pair names are strings, and their forward and spot rates are
        /// separate doubles set alongside them.
        /// </summary>
        [DataMember(Order = 159)]
        public string LeftUSD_Pair { get; set; }
        [DataMember(Order = 160)]
        public string RightUSD_Pair { get; set; }
        [DataMember(Order = 161)]
        public double LeftUSD_fwdRate { get; set; }
        [DataMember(Order = 162)]
        public double RightUSD_fwdRate { get; set; }
        [DataMember(Order = 163)]
        public double LeftUSD_SptRate { get; set; }
        [DataMember(Order = 164)]
        public double RightUSD_SptRate { get; set; }
        [DataMember(Order = 165)]
        public double USD_LocalCCY { get; set; }
        [DataMember(Order = 166)]
        public double USD_CCY_Spot { get; set; }
        [DataMember(Order = 167)]
        public double USD_CCY_Fwd { get; set; }
        [DataMember(Order = 168)]
        public char Cover_override_YN { get; set; }
        [DataMember(Order = 169)]
        public string TypeAsset { get; set; }
        [DataMember(Order = 170)]
        public string UserGroup { get; set; }
        [DataMember(Order = 171)]
        public string Order_Fill_Status { get; set; }
        [DataMember(Order = 172)]
        public double OrderRate { get; set; }
        [DataMember(Order = 173)]
        public double Order_Remaining { get; set; }
        [DataMember(Order = 174)]
        public DateTime Order_Date { get; set; }
        /// <summary>
        /// CUSTAllinSwap and CVRAllinSwap are separate from the Cust_ALLin and CVR_ALLin near and
        /// far swap members above.
        /// </summary>
        [DataMember(Order = 175)]
        public double CUSTAllinSwap { get; set; }
        [DataMember(Order = 176)]
        public double CustRollback { get; set; }
        [DataMember(Order = 177)]
        public double CVRAllinSwap { get; set; }
        [DataMember(Order = 178)]
        public double CoverRollback { get; set; }
        [DataMember(Order = 179)]
        public string Tenor { get; set; }
        [DataMember(Order = 180)]
        public long RFQ_ID { get; set; }
        [DataMember(Order = 181)]
        public double Target_Swap_Margin { get; set; }
        [DataMember(Order = 182)]
        public double Min_spot_Margin { get; set; }
        [DataMember(Order = 183)]
        public double Target_Spot { get; set; }

        /// <summary>
        /// Total of what being allocated against what has been selected which is a total of all the Limit breakdown.
        /// </summary>
        [DataMember(Order = 184)]
        public double Limit_Earmark_Amt { get; set; }
        [DataMember(Order = 185)]
        public double Limit_Before_Order { get; set; }
        [DataMember(Order = 186)]
        public double Limit_After_Order { get; set; }
        /// <summary>
        /// Trade_ID is a string, while most other identifiers in this class are long.
        /// </summary>
        [DataMember(Order = 187)]
        public string Trade_ID { get; set; }
        [DataMember(Order = 188)]
        public string FXType { get; set; }
        [DataMember(Order = 189)]
        public string FillAmount { get; set; }
        [DataMember(Order = 190)]
        public long ORFQ_ID { get; set; }
        [DataMember(Order = 191)]
        public string Allocation_Code { get; set; }
        /// <summary>
        /// RowCount, LimitBreachedYN and LimitBreachedReason share Order 192, so the serializer
        /// writes them alphabetically: LimitBreachedReason, then LimitBreachedYN, then RowCount.
        /// Changing any of these three Order values moves them relative to one another.
        /// </summary>
        [DataMember(Order = 192)]
        public int RowCount { get; set; }
        [DataMember(Order = 192)]
        public string LimitBreachedYN { get; set; }
        [DataMember(Order = 192)]
        public string LimitBreachedReason { get; set; }
        [DataMember(Order = 193)]
        public string Repeat_Order_YN { get; set; }
        [DataMember(Order = 194)]
        public string Trailing_Stop_YN { get; set; }
        /// <summary>
        /// No range is enforced on Trailing_Percent, and this class does not fix whether 1.5 means
        /// 1.5 percent or 150 percent.
        /// </summary>
        [DataMember(Order = 195)]
        public double Trailing_Percent { get; set; }
        /// <summary>
        /// ExpiryDateTimeFormatted is a separate string and is not refreshed when ExpiryDateTime
        /// changes.
        /// </summary>
        [DataMember(Order = 196)]
        public string ExpiryDateTimeFormatted { get; set; }
        /// <summary>
        /// From here on, members carry no Order, so the serializer writes them before every ordered
        /// member, in alphabetical order: Bank, then BankDirection, CreditAccountNumber and so on.
        /// A new unordered member lands wherever its name sorts within that run.
        /// </summary>
        [DataMember()]
        public double MarketRate { get; set; }
        [DataMember()]
        public string BankDirection { get; set; }
        [DataMember()]
        public string OrderFillStatus { get; set; }
        [DataMember()]
        public string RateSpread { get; set; }
        [DataMember()]
        public string LoginId { get; set; }
        /// <summary>
        /// OrderBookingRequestDateTime is a string, so it gets no date handling from the
        /// serializer, unlike the DateTime members.
        /// </summary>
        [DataMember()]
        public string OrderBookingRequestDateTime { get; set; }
        [DataMember()]
        public string CustomerSegment { get; set; }
        /// <summary>
        /// The debit and credit account members are parallel strings; nothing here requires both
        /// sides to be filled.
        /// </summary>
        [DataMember()]
        public string DebitAccountNumber { get; set; }
        [DataMember()]
        public string DebitAccountType { get; set; }
        [DataMember()]
        public string DebitProductType { get; set; }
        [DataMember()]
        public string CreditAccountNumber { get; set; }
        [DataMember()]
        public string CreditAccountType { get; set; }
        [DataMember()]
        public string CreditProductType { get; set; }
        [DataMember()]
        public string SpreadProduct { get; set; }
        /// <summary>
        /// WactchOnlyOrder and WatchOnly are two separate string members, and the wire uses these
        /// exact spellings.
        /// </summary>
        [DataMember()]
        public string WactchOnlyOrder { get; set; }
        /// <summary>
        /// SourceChannel and SourceChannelRefNo are independent strings. A null reference member
        /// such as these is written as a nil element unless EmitDefaultValue is turned off.
        /// </summary>
        [DataMember()]
        public string SourceChannel { get; set; }
        [DataMember()]
        public string SourceChannelRefNo { get; set; }
        [DataMember()]
        public string WatchOnly { get; set; }
        [DataMember()]
        public string Bank { get; set; }
        /// <summary>
        /// Order_Pair sorts after the other unordered names, so it is written just before Expand,
        /// the first ordered member.
        /// </summary>
        [DataMember()]
        public string Order_Pair { get; set; }
    }
}
