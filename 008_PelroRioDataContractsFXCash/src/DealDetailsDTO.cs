/*
 * Defines the flat record that carries one FX deal's details across a data contract boundary.
 * Every public auto-property is a DataMember with an explicit Order. DataContractSerializer
 * therefore writes each one as an XML element, in ascending Order, inside the namespace declared
 * on the class, and reads them back in that same sequence. The type holds no logic, validation or
 * derived values, so whatever a sender assigns is what a receiver gets. Most value members are
 * nullable and travel as nil when unset, while a block of later members are plain long, int or
 * double and come back as zero when absent. Element names, Order values and the namespace together
 * form the wire contract both ends must share.
 */
namespace PelroRio.DataContracts.FXCash
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The Namespace argument becomes the XML namespace of this contract and of each member
    /// element, and the contract name defaults to the class name because no Name is given. Both
    /// ends must agree on both exactly, or a peer no longer matches these elements. The class does
    /// not implement IExtensionDataObject, so elements a receiver does not recognise are discarded
    /// and are not written back if the object is sent on again.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/DealDetailsDTO")]
    public class DealDetailsDTO
    {
        /// <summary>
        /// No DataMember here sets a Name, so each element is named exactly after its property, and
        /// renaming a property changes the wire name even when its Order is kept. Deal_No is a
        /// non-nullable Int64 and IsRequired is left false, so a message lacking this element still
        /// deserializes, with Deal_No at 0. DataContractSerializer creates instances without
        /// running a constructor, so a field initializer added to this class would not apply to
        /// received objects.
        /// </summary>
        [DataMember(Order = 1)]
        public Int64 Deal_No {get; set; }
        /// <summary>
        /// Elements are written in ascending Order, and the reader expects them in that sequence.
        /// Suppose a sender emits Deal_Product before Deal_Class: the reader reaches Deal_Product
        /// first, treats Deal_Class as absent and leaves it null, then ignores the late Deal_Class
        /// element. Inserting a member in the middle means renumbering later members on both ends
        /// together, while appending one above the highest Order leaves every existing position as
        /// it is.
        /// </summary>
        [DataMember(Order = 2)]
        public string Deal_Class {get; set; }
        [DataMember(Order = 3)]
        public string Deal_Product {get; set; }
        /// <summary>
        /// Deal_Dir, Deal_Type_Code and Deal_Type are unconstrained strings, and the contract lists
        /// no allowed values, so any text, an empty string or null passes through. EmitDefaultValue
        /// stays at its default of true on every member, so a null string is still written, as an
        /// element marked nil, rather than omitted.
        /// </summary>
        [DataMember(Order = 4)]
        public string Deal_Dir {get; set; }
        [DataMember(Order = 5)]
        public string Deal_Type_Code {get; set; }
        [DataMember(Order = 6)]
        public string Deal_Type {get; set; }
        [DataMember(Order = 7)]
        public string Deal_Pair {get; set; }
        /// <summary>
        /// Amounts and the deal rate are nullable doubles carried as xs:double, so they hold binary
        /// floating-point values; 0.1, for instance, is stored as the nearest double rather than
        /// exactly one tenth. Because null is sent as nil, an unset amount and an amount of 0 stay
        /// distinguishable here, unlike the non-nullable numeric members near the end of the class.
        /// </summary>
        [DataMember(Order = 8)]
        public Nullable<double> Ccy1_Amt {get; set; }
        [DataMember(Order = 9)]
        public Nullable<double> Deal_Rate {get; set; }
        [DataMember(Order = 10)]
        public Nullable<double> Ccy2_Amt {get; set; }
        /// <summary>
        /// Value_Date is a string rather than a DateTime, as are Fixing_Date and Trade_Date, so the
        /// serializer does no date parsing or time-zone handling on them. Their text format is
        /// whatever the sender writes, and each reader must parse it itself.
        /// </summary>
        [DataMember(Order = 11)]
        public string Value_Date {get; set; }
        [DataMember(Order = 12)]
        public Nullable<int> Option_Days {get; set; }
        [DataMember(Order = 13)]
        public string Fixing_Date {get; set; }
        [DataMember(Order = 14)]
        public Nullable<int> Fwd_Days {get; set; }
        /// <summary>
        /// Maturity_Date is a nullable DateTime, so unlike the string dates it is written in
        /// xs:dateTime form, which depends on the value's Kind. A Utc value ends in Z, a Local
        /// value carries the sending machine's offset, and an Unspecified value carries neither.
        /// Ends in different time zones can therefore read a Local value as different local clock
        /// times for the same instant.
        /// </summary>
        [DataMember(Order = 15)]
        public Nullable<DateTime> Maturity_Date {get; set; }
        [DataMember(Order = 16)]
        public Nullable<double> Mkt_Spot {get; set; }
        /// <summary>
        /// Mkt_Pts is a nullable decimal while its neighbouring market members are doubles, so it
        /// is written as xs:decimal and keeps its decimal digits exactly. Changing its type on one
        /// end alone changes the schema type of this element and how the other end parses it.
        /// </summary>
        [DataMember(Order = 17)]
        public Nullable<decimal> Mkt_Pts {get; set; }
        [DataMember(Order = 18)]
        public Nullable<double> Mkt_Fwd {get; set; }
        [DataMember(Order = 19)]
        public Nullable<double> Mkt_Prem {get; set; }
        [DataMember(Order = 20)]
        public Nullable<double> Profit_Pts {get; set; }
        [DataMember(Order = 21)]
        public Nullable<double> Profit_Ccy2_Amt {get; set; }
        /// <summary>
        /// No member here is computed from another. Profit_USD is not derived from Profit_Ccy2_Amt
        /// and Base_FX_Rate, nor Notional_USD_Eqv from the deal amounts, so the object passes on
        /// whatever values the sender assigned, whether or not they agree.
        /// </summary>
        [DataMember(Order = 22)]
        public Nullable<double> Base_FX_Rate {get; set; }
        [DataMember(Order = 23)]
        public Nullable<double> Profit_USD {get; set; }
        [DataMember(Order = 24)]
        public Nullable<double> Notional_USD_Eqv {get; set; }
        [DataMember(Order = 25)]
        public Nullable<double> Deal_Vol {get; set; }
        [DataMember(Order = 26)]
        public Nullable<double> Ccy1_IR {get; set; }
        [DataMember(Order = 27)]
        public Nullable<double> Ccy2_IR {get; set; }
        [DataMember(Order = 28)]
        public Nullable<double> Mtm_Current {get; set; }
        /// <summary>
        /// Deal_Book through Deal_Country are free strings. Nothing in the type ties Deal_Customer
        /// to Cust_Name at Order 78, or Deal_Counterparty to the separate Counterparty member at
        /// Order 125, so each is carried on its own.
        /// </summary>
        [DataMember(Order = 29)]
        public string Deal_Book {get; set; }
        [DataMember(Order = 30)]
        public string Deal_RM {get; set; }
        [DataMember(Order = 31)]
        public string Deal_Dealer {get; set; }
        [DataMember(Order = 32)]
        public string Deal_Customer {get; set; }
        [DataMember(Order = 33)]
        public string Deal_Remark1 {get; set; }
        [DataMember(Order = 34)]
        public string Deal_Remark2 {get; set; }
        [DataMember(Order = 35)]
        public string Deal_Counterparty {get; set; }
        [DataMember(Order = 36)]
        public string Deal_Branch {get; set; }
        [DataMember(Order = 37)]
        public string Deal_Country {get; set; }
        [DataMember(Order = 38)]
        public string Reason_Code {get; set; }
        [DataMember(Order = 39)]
        public string Acc_Unit {get; set; }
        [DataMember(Order = 40)]
        public string Acc_Ccy {get; set; }
        [DataMember(Order = 41)]
        public string Alt_Ref {get; set; }
        /// <summary>
        /// Parent_Ref, Child_Ref, Order_Ref and Match_Ref are nullable longs, so an absent link
        /// travels as nil rather than 0. The type does not check that a referenced number exists or
        /// that a parent and child point back at each other.
        /// </summary>
        [DataMember(Order = 42)]
        public Nullable<long> Parent_Ref {get; set; }
        [DataMember(Order = 43)]
        public Nullable<long> Child_Ref {get; set; }
        [DataMember(Order = 44)]
        public Nullable<long> Order_Ref {get; set; }
        [DataMember(Order = 45)]
        public Nullable<long> Match_Ref {get; set; }
        [DataMember(Order = 46)]
        public Nullable<double> Matched_Amt {get; set; }
        /// <summary>
        /// Each audit step is a separate timestamp and user pair: Entered, Completed and Verified
        /// here, and Deleted, Closed and Released later. The type does not require both halves of a
        /// pair to be set, so a receiver can see a time with no user or the reverse. The pairs
        /// differ in element order: Entered_At precedes Entered_By, but Completed_By precedes
        /// Completed_At, and peers must keep each sequence as declared.
        /// </summary>
        [DataMember(Order = 47)]
        public Nullable<DateTime> Entered_At {get; set; }
        [DataMember(Order = 48)]
        public string Entered_By {get; set; }
        [DataMember(Order = 49)]
        public string Completed_By {get; set; }
        [DataMember(Order = 50)]
        public Nullable<DateTime> Completed_At {get; set; }
        [DataMember(Order = 51)]
        public Nullable<DateTime> Verified_At {get; set; }
        [DataMember(Order = 52)]
        public string Verified_By {get; set; }
        /// <summary>
        /// Version_No is a string, so the serializer applies no numeric meaning to it, and any
        /// comparison between versions is left to the code that reads it.
        /// </summary>
        [DataMember(Order = 53)]
        public string Version_No {get; set; }
        [DataMember(Order = 54)]
        public string Source_System {get; set; }
        /// <summary>
        /// Misc_Short1 to Misc_Short5 and Misc_Long1 to Misc_Long5 are all plain strings with no
        /// length limit declared in the contract, so the Short and Long split exists only in the
        /// names. Misc_Date1 to Misc_Date5 follow as nullable DateTimes with the same
        /// Kind-dependent encoding as Maturity_Date.
        /// </summary>
        [DataMember(Order = 55)]
        public string Misc_Short1 {get; set; }
        [DataMember(Order = 56)]
        public string Misc_Short2 {get; set; }
        [DataMember(Order = 57)]
        public string Misc_Short3 {get; set; }
        [DataMember(Order = 58)]
        public string Misc_Short4 {get; set; }
        [DataMember(Order = 59)]
        public string Misc_Short5 {get; set; }
        [DataMember(Order = 60)]
        public string Misc_Long1 {get; set; }
        [DataMember(Order = 61)]
        public string Misc_Long2 {get; set; }
        [DataMember(Order = 62)]
        public string Misc_Long3 {get; set; }
        [DataMember(Order = 63)]
        public string Misc_Long4 {get; set; }
        [DataMember(Order = 64)]
        public string Misc_Long5 {get; set; }
        [DataMember(Order = 65)]
        public Nullable<DateTime> Misc_Date1 {get; set; }
        [DataMember(Order = 66)]
        public Nullable<DateTime> Misc_Date2 {get; set; }
        [DataMember(Order = 67)]
        public Nullable<DateTime> Misc_Date3 {get; set; }
        [DataMember(Order = 68)]
        public Nullable<DateTime> Misc_Date4 {get; set; }
        [DataMember(Order = 69)]
        public Nullable<DateTime> Misc_Date5 {get; set; }
        [DataMember(Order = 70)]
        public string Pricing_Ref1 {get; set; }
        [DataMember(Order = 71)]
        public string Pricing_Ref2 {get; set; }
        /// <summary>
        /// Underlying_Type and Underlying_Contract are strings, and the Window_Start_Date and
        /// Window_End_Date members that follow are nullable DateTimes. The type does not check that
        /// the start comes before the end.
        /// </summary>
        [DataMember(Order = 72)]
        public string Underlying_Type {get; set; }
        [DataMember(Order = 73)]
        public string Underlying_Contract {get; set; }
        [DataMember(Order = 74)]
        public Nullable<DateTime> Window_Start_Date {get; set; }
        [DataMember(Order = 75)]
        public Nullable<DateTime> Window_End_Date {get; set; }
        [DataMember(Order = 76)]
        public string RM_Name {get; set; }
        [DataMember(Order = 77)]
        public Nullable<long> Cust_PAN {get; set; }
        [DataMember(Order = 78)]
        public string Cust_Name {get; set; }
        [DataMember(Order = 79)]
        public string Remark_RM {get; set; }
        [DataMember(Order = 80)]
        public string Remark_Dealer {get; set; }
        [DataMember(Order = 81)]
        public string Remark_Customer {get; set; }
        /// <summary>
        /// ActiveYN_Flag and Deal_Status are independent strings. Nothing keeps them consistent
        /// with each other or with Deleted_At and Closed_At that follow, so a deal can arrive with
        /// any combination of them set.
        /// </summary>
        [DataMember(Order = 82)]
        public string ActiveYN_Flag {get; set; }
        [DataMember(Order = 83)]
        public string Deal_Status {get; set; }
        [DataMember(Order = 84)]
        public Nullable<DateTime> Deleted_At {get; set; }
        [DataMember(Order = 85)]
        public string Deleted_By {get; set; }
        [DataMember(Order = 86)]
        public Nullable<DateTime> Closed_At {get; set; }
        [DataMember(Order = 87)]
        public string Closed_By {get; set; }
        [DataMember(Order = 88)]
        public string Parent_Code {get; set; }
        [DataMember(Order = 89)]
        public string Product_Type {get; set; }
        [DataMember(Order = 90)]
        public Nullable<DateTime> Spot_Date {get; set; }
        /// <summary>
        /// Book_ID and Book_Name are carried alongside Deal_Book at Order 29, with no link between
        /// them in this type.
        /// </summary>
        [DataMember(Order = 91)]
        public Nullable<long> Book_ID {get; set; }
        [DataMember(Order = 92)]
        public string Book_Name {get; set; }
        [DataMember(Order = 93)]
        public string TypeAsset {get; set; }
        /// <summary>
        /// The Current_ members hold a second set of market inputs next to the Mkt_ and IR members
        /// above. Remaining_Maturity among them is a nullable int, so it holds whole numbers only.
        /// </summary>
        [DataMember(Order = 94)]
        public Nullable<double> Current_Spot {get; set; }
        [DataMember(Order = 95)]
        public Nullable<double> Current_Vol {get; set; }
        [DataMember(Order = 96)]
        public Nullable<double> Current_IR1 {get; set; }
        [DataMember(Order = 97)]
        public Nullable<double> Current_IR2 {get; set; }
        [DataMember(Order = 98)]
        public Nullable<int> Remaining_Maturity {get; set; }
        [DataMember(Order = 99)]
        public Nullable<double> Current_Prem {get; set; }
        [DataMember(Order = 100)]
        public Nullable<double> Current_Prem_Amt {get; set; }
        [DataMember(Order = 101)]
        public Nullable<double> Delta_Amt {get; set; }
        [DataMember(Order = 102)]
        public Nullable<double> Current_Delta {get; set; }
        [DataMember(Order = 103)]
        public Nullable<double> Current_Delta_Amt {get; set; }
        /// <summary>
        /// Mark_To_MarketDoneAt is typed as a nullable double, so it travels as a number and gets
        /// none of the DateTime encoding applied to the other members whose names end in At.
        /// </summary>
        [DataMember(Order = 104)]
        public Nullable<double> Mark_To_MarketDoneAt {get; set; }
        [DataMember(Order = 105)]
        public Nullable<double> Ccy1_MTMPNL {get; set; }
        [DataMember(Order = 106)]
        public Nullable<double> Ccy1_USDMTMPNL {get; set; }
        [DataMember(Order = 107)]
        public Nullable<double> Net_USD_Delta_Amt {get; set; }
        [DataMember(Order = 108)]
        public Nullable<long> Template_ID {get; set; }
        [DataMember(Order = 109)]
        public Nullable<long> Entity_ID {get; set; }
        [DataMember(Order = 110)]
        public string D_Entity_Name {get; set; }
        /// <summary>
        /// The element name is taken verbatim from margin_in_USD, lowercase first letter included.
        /// XML names are case-sensitive, so a peer sending Margin_in_USD would not fill this
        /// member; the same holds for margin_in_SGD at Order 126 and every other mixed-case name in
        /// the class.
        /// </summary>
        [DataMember(Order = 111)]
        public Nullable<double> margin_in_USD {get; set; }
        [DataMember(Order = 112)]
        public Nullable<double> Mkt_Prem_Amt {get; set; }
        [DataMember(Order = 113)]
        public Nullable<double> Mkt_Prem_Amt_USD {get; set; }
        [DataMember(Order = 114)]
        public Nullable<double> Customer_Prem {get; set; }
        [DataMember(Order = 115)]
        public Nullable<double> Customer_Prem_Amt {get; set; }
        /// <summary>
        /// The element name follows this property's exact spelling, Prem_Spread_Percentgae. Any
        /// edit to the spelling changes the element name, and a peer still using the old name would
        /// leave the member null.
        /// </summary>
        [DataMember(Order = 116)]
        public Nullable<double> Prem_Spread_Percentgae {get; set; }
        [DataMember(Order = 117)]
        public Nullable<double> Prem_Spread_Amt {get; set; }
        [DataMember(Order = 118)]
        public string Prem_Ccy {get; set; }
        [DataMember(Order = 119)]
        public string Link_No {get; set; }
        [DataMember(Order = 120)]
        public string Link_Name {get; set; }
        /// <summary>
        /// DigitalYN and the other members ending in YN are strings, not booleans, so the contract
        /// does not restrict them to two values. Any string, or null, is accepted and passed on.
        /// </summary>
        [DataMember(Order = 121)]
        public string DigitalYN {get; set; }
        [DataMember(Order = 122)]
        public string Link_Type {get; set; }
        [DataMember(Order = 123)]
        public string Link_Created_By {get; set; }
        [DataMember(Order = 124)]
        public Nullable<DateTime> Link_Created_At {get; set; }
        [DataMember(Order = 125)]
        public string Counterparty {get; set; }
        [DataMember(Order = 126)]
        public Nullable<double> margin_in_SGD {get; set; }
        [DataMember(Order = 127)]
        public string Deposit_Ccy {get; set; }
        [DataMember(Order = 128)]
        public string Alternate_Ccy {get; set; }
        [DataMember(Order = 129)]
        public string Option_Cut {get; set; }
        /// <summary>
        /// Knocked_In_At and Knocked_Out_At are independent nullable DateTimes, so both, neither or
        /// just one of them can be set.
        /// </summary>
        [DataMember(Order = 130)]
        public Nullable<DateTime> Knocked_In_At {get; set; }
        [DataMember(Order = 131)]
        public Nullable<DateTime> Knocked_Out_At {get; set; }
        [DataMember(Order = 132)]
        public string Underlying_Info {get; set; }
        /// <summary>
        /// DRM_ID, MRM_ID and TSMRM_ID are nullable longs, written as nil when unset.
        /// </summary>
        [DataMember(Order = 133)]
        public Nullable<long> DRM_ID {get; set; }
        [DataMember(Order = 134)]
        public Nullable<long> MRM_ID {get; set; }
        [DataMember(Order = 135)]
        public Nullable<long> TSMRM_ID {get; set; }
        [DataMember(Order = 136)]
        public string Trade_Date {get; set; }
        [DataMember(Order = 137)]
        public string DF_NDF_YN {get; set; }
        [DataMember(Order = 138)]
        public string FX_product_Code {get; set; }
        [DataMember(Order = 139)]
        public string Time_Option_YN {get; set; }
        [DataMember(Order = 140)]
        public Nullable<double> Profit_Ccy1_Amt {get; set; }
        [DataMember(Order = 141)]
        public string Deal_Facing_Type {get; set; }
        /// <summary>
        /// temp_id, Tm_Sr_No, temp_id2 and Tm_Sr_No2 are nullable longs, whereas temp_id3,
        /// Tm_Sr_No3, temp_id4 and Tm_Sr_No4 at Orders 384 to 387 are plain longs. Only these first
        /// four can express an unset value.
        /// </summary>
        [DataMember(Order = 142)]
        public Nullable<long> temp_id {get; set; }
        [DataMember(Order = 143)]
        public Nullable<long> Tm_Sr_No {get; set; }
        [DataMember(Order = 144)]
        public Nullable<long> temp_id2 {get; set; }
        [DataMember(Order = 145)]
        public Nullable<long> Tm_Sr_No2 {get; set; }
        [DataMember(Order = 146)]
        public string remarks1 {get; set; }
        [DataMember(Order = 147)]
        public string remarks2 {get; set; }
        [DataMember(Order = 148)]
        public string Link1 {get; set; }
        [DataMember(Order = 149)]
        public string Link2 {get; set; }
        [DataMember(Order = 150)]
        public string Deletion_Reason {get; set; }
        [DataMember(Order = 151)]
        public Nullable<long> Product_Id {get; set; }
        /// <summary>
        /// Each spread is carried three ways, in points and as an amount in each deal currency,
        /// once for swap and once for spot, at Orders 152 to 157. The type does not derive the
        /// amounts from the points, so all three are supplied separately.
        /// </summary>
        [DataMember(Order = 152)]
        public Nullable<double> FX_Swap_Spread_Pts {get; set; }
        [DataMember(Order = 153)]
        public Nullable<double> FX_Swap_Spread_Ccy1_Amt {get; set; }
        [DataMember(Order = 154)]
        public Nullable<double> FX_Swap_Spread_Ccy2_Amt {get; set; }
        [DataMember(Order = 155)]
        public Nullable<double> FX_Spot_Spread_Pts {get; set; }
        [DataMember(Order = 156)]
        public Nullable<double> FX_Spot_Spread_Ccy1_Amt {get; set; }
        [DataMember(Order = 157)]
        public Nullable<double> FX_Spot_Spread_Ccy2_Amt {get; set; }
        [DataMember(Order = 158)]
        public Nullable<double> DrawDown_OutstandingAmount {get; set; }
        [DataMember(Order = 159)]
        public string OneTimePassword_YN {get; set; }
        [DataMember(Order = 160)]
        public string OneTimePassword_Remark {get; set; }
        [DataMember(Order = 161)]
        public Nullable<double> DFM_SBRate {get; set; }
        [DataMember(Order = 162)]
        public Nullable<double> DFM_TTRate {get; set; }
        [DataMember(Order = 163)]
        public Nullable<double> Amendment_PCT {get; set; }
        [DataMember(Order = 164)]
        public Nullable<double> DFM_MktSBRate {get; set; }
        [DataMember(Order = 165)]
        public Nullable<double> DFM_MktTTRate {get; set; }
        [DataMember(Order = 166)]
        public string Data_Input {get; set; }
        [DataMember(Order = 167)]
        public string HedgeType {get; set; }
        [DataMember(Order = 168)]
        public string Action {get; set; }
        [DataMember(Order = 169)]
        public string DealingRM {get; set; }
        [DataMember(Order = 170)]
        public string MainRM {get; set; }
        [DataMember(Order = 171)]
        public string Transaction_Type {get; set; }
        [DataMember(Order = 172)]
        public string Rate_Type {get; set; }
        [DataMember(Order = 173)]
        public string Product_Acronym {get; set; }
        [DataMember(Order = 174)]
        public string GU_ID {get; set; }
        [DataMember(Order = 175)]
        public string DealonPhone_Type {get; set; }
        [DataMember(Order = 176)]
        public string DealonPhone_Name {get; set; }
        /// <summary>
        /// Cust_, CNTR_ and CVR_ each use the same five-member layout (Rate, SBSPOT, TTSPOT,
        /// ALLinFarSwap and ALLinNearSwap) at Orders 177 to 181, 182 to 186 and 187 to 191. The SM_
        /// block that follows keeps five members with margin names instead. The parallel layout is
        /// only a naming pattern, so adding a member to one block does not add it to the others.
        /// </summary>
        [DataMember(Order = 177)]
        public Nullable<double> Cust_Rate {get; set; }
        [DataMember(Order = 178)]
        public Nullable<double> Cust_SBSPOT {get; set; }
        [DataMember(Order = 179)]
        public Nullable<double> Cust_TTSPOT {get; set; }
        [DataMember(Order = 180)]
        public Nullable<double> Cust_ALLinFarSwap {get; set; }
        [DataMember(Order = 181)]
        public Nullable<double> Cust_ALLinNearSwap {get; set; }
        [DataMember(Order = 182)]
        public Nullable<double> CNTR_Rate {get; set; }
        [DataMember(Order = 183)]
        public Nullable<double> CNTR_SBSPOT {get; set; }
        [DataMember(Order = 184)]
        public Nullable<double> CNTR_TTSPOT {get; set; }
        [DataMember(Order = 185)]
        public Nullable<double> CNTR_ALLinFarSwap {get; set; }
        [DataMember(Order = 186)]
        public Nullable<double> CNTR_ALLinNearSwap {get; set; }
        [DataMember(Order = 187)]
        public Nullable<double> CVR_Rate {get; set; }
        [DataMember(Order = 188)]
        public Nullable<double> CVR_SBSPOT {get; set; }
        [DataMember(Order = 189)]
        public Nullable<double> CVR_TTSPOT {get; set; }
        [DataMember(Order = 190)]
        public Nullable<double> CVR_ALLinFarSwap {get; set; }
        [DataMember(Order = 191)]
        public Nullable<double> CVR_ALLinNearSwap {get; set; }
        [DataMember(Order = 192)]
        public Nullable<double> SM_Rate {get; set; }
        [DataMember(Order = 193)]
        public Nullable<double> SM_SBMargin {get; set; }
        [DataMember(Order = 194)]
        public Nullable<double> SM_SPOTMargin {get; set; }
        [DataMember(Order = 195)]
        public Nullable<double> SM_FarSwapMargin {get; set; }
        [DataMember(Order = 196)]
        public Nullable<double> SM_NearSwapMargin {get; set; }
        [DataMember(Order = 197)]
        public Nullable<double> SB_Funding {get; set; }
        /// <summary>
        /// Trxn_ID and Package_ID are nullable longs. The limit members after them are separate
        /// values, and Limit_AfterDeal is not computed here from Limit_BeforeDeal or
        /// Limit_Assigned.
        /// </summary>
        [DataMember(Order = 198)]
        public Nullable<long> Trxn_ID {get; set; }
        [DataMember(Order = 199)]
        public Nullable<long> Package_ID {get; set; }
        [DataMember(Order = 200)]
        public Nullable<double> Limit_AfterDeal {get; set; }
        [DataMember(Order = 201)]
        public Nullable<long> Limit_ID {get; set; }
        [DataMember(Order = 202)]
        public Nullable<double> Limit_Assigned {get; set; }
        [DataMember(Order = 203)]
        public Nullable<double> Limit_BeforeDeal {get; set; }
        /// <summary>
        /// USD_Eqvi and THB_Eqvi are independent nullable doubles, and the type holds no conversion
        /// between them.
        /// </summary>
        [DataMember(Order = 204)]
        public Nullable<double> USD_Eqvi {get; set; }
        [DataMember(Order = 205)]
        public Nullable<double> THB_Eqvi {get; set; }
        [DataMember(Order = 206)]
        public Nullable<long> RFQ_ID {get; set; }
        [DataMember(Order = 207)]
        public string DFM_UserGroup {get; set; }
        [DataMember(Order = 208)]
        public string UnderlyingYN {get; set; }
        [DataMember(Order = 209)]
        public string UderlyingPurpose {get; set; }
        [DataMember(Order = 210)]
        public string FX_Deal_Type {get; set; }
        [DataMember(Order = 211)]
        public string Deal_Creation_Purpose {get; set; }
        /// <summary>
        /// Parent_Ref_DealsFX here and Child_Ref_DealsFX at Order 253 are nullable longs separate
        /// from Parent_Ref and Child_Ref at Orders 42 and 43, so the two pairs can hold different
        /// values.
        /// </summary>
        [DataMember(Order = 212)]
        public Nullable<long> Parent_Ref_DealsFX {get; set; }
        [DataMember(Order = 213)]
        public string Split_Send_YN {get; set; }
        [DataMember(Order = 214)]
        public string Splited_By {get; set; }
        [DataMember(Order = 215)]
        public Nullable<DateTime> Splited_At {get; set; }
        /// <summary>
        /// OrgAmt, AvailableAmt and MergedAmt are carried per currency as nullable doubles, and the
        /// type computes none of them from the others.
        /// </summary>
        [DataMember(Order = 216)]
        public Nullable<double> OrgAmtCCY1 {get; set; }
        [DataMember(Order = 217)]
        public Nullable<double> OrgAmtCCY2 {get; set; }
        [DataMember(Order = 218)]
        public Nullable<double> AvailableAmtCCY1 {get; set; }
        [DataMember(Order = 219)]
        public Nullable<double> AvailableAmtCCY2 {get; set; }
        [DataMember(Order = 220)]
        public Nullable<double> MergedAmtCCY1 {get; set; }
        [DataMember(Order = 221)]
        public Nullable<double> MergedAmtCCY2 {get; set; }
        [DataMember(Order = 222)]
        public string TLT_ID {get; set; }
        [DataMember(Order = 223)]
        public Nullable<DateTime> Merged_At {get; set; }
        [DataMember(Order = 224)]
        public string Merged_By {get; set; }
        [DataMember(Order = 225)]
        public Nullable<DateTime> Merge_Verified_At {get; set; }
        [DataMember(Order = 226)]
        public string Merged_Verified_By {get; set; }
        /// <summary>
        /// CCY_PAIR_1 and CCY_PAIR_2 each take a block of eight members, cover then counter, at
        /// Orders 227 to 234 and 235 to 242. Each half of a block lists the SB and TT rates and
        /// then the near and far swaps. FX_Opt_Soft_Tenor, a string at Order 243, then sits between
        /// these blocks and the cross-currency members.
        /// </summary>
        [DataMember(Order = 227)]
        public Nullable<double> CCY_PAIR_1_COVER_RATE_SB {get; set; }
        [DataMember(Order = 228)]
        public Nullable<double> CCY_PAIR_1_COVER_RATE_TT {get; set; }
        [DataMember(Order = 229)]
        public Nullable<double> CCY_PAIR_1_COVER_NEARSWAP {get; set; }
        [DataMember(Order = 230)]
        public Nullable<double> CCY_PAIR_1_COVER_FARSWAP {get; set; }
        [DataMember(Order = 231)]
        public Nullable<double> CCY_PAIR_1_COUNTER_RATE_SB {get; set; }
        [DataMember(Order = 232)]
        public Nullable<double> CCY_PAIR_1_COUNTER_RATE_TT {get; set; }
        [DataMember(Order = 233)]
        public Nullable<double> CCY_PAIR_1_COUNTER_NEARSWAP {get; set; }
        [DataMember(Order = 234)]
        public Nullable<double> CCY_PAIR_1_COUNTER_FARSWAP {get; set; }
        [DataMember(Order = 235)]
        public Nullable<double> CCY_PAIR_2_COVER_RATE_SB {get; set; }
        [DataMember(Order = 236)]
        public Nullable<double> CCY_PAIR_2_COVER_RATE_TT {get; set; }
        [DataMember(Order = 237)]
        public Nullable<double> CCY_PAIR_2_COVER_NEARSWAP {get; set; }
        [DataMember(Order = 238)]
        public Nullable<double> CCY_PAIR_2_COVER_FARSWAP {get; set; }
        [DataMember(Order = 239)]
        public Nullable<double> CCY_PAIR_2_COUNTER_RATE_SB {get; set; }
        [DataMember(Order = 240)]
        public Nullable<double> CCY_PAIR_2_COUNTER_RATE_TT {get; set; }
        [DataMember(Order = 241)]
        public Nullable<double> CCY_PAIR_2_COUNTER_NEARSWAP {get; set; }
        [DataMember(Order = 242)]
        public Nullable<double> CCY_PAIR_2_COUNTER_FARSWAP {get; set; }
        [DataMember(Order = 243)]
        public string FX_Opt_Soft_Tenor {get; set; }
        [DataMember(Order = 244)]
        public Nullable<double> CROSS_CCY_COUNTER_SB {get; set; }
        [DataMember(Order = 245)]
        public Nullable<double> CROSS_CCY_COUNTER_TT {get; set; }
        [DataMember(Order = 246)]
        public Nullable<double> CCY_PAIR_1_ACCOUNTING_SB {get; set; }
        [DataMember(Order = 247)]
        public Nullable<double> CCY_PAIR_1_ACCOUNTING_TT {get; set; }
        [DataMember(Order = 248)]
        public Nullable<double> CCY_PAIR_2_ACCOUNTING_SB {get; set; }
        [DataMember(Order = 249)]
        public Nullable<double> CCY_PAIR_2_ACCOUNTING_TT {get; set; }
        [DataMember(Order = 250)]
        public Nullable<double> CROSS_CCY_ACCOUNTING_SB {get; set; }
        [DataMember(Order = 251)]
        public Nullable<double> CROSS_CCY_ACCOUNTING_TT {get; set; }
        [DataMember(Order = 252)]
        public string External_Ref_No {get; set; }
        [DataMember(Order = 253)]
        public Nullable<long> Child_Ref_DealsFX {get; set; }
        [DataMember(Order = 254)]
        public string Merged_YN {get; set; }
        [DataMember(Order = 255)]
        public string Merge_Send_YN {get; set; }
        [DataMember(Order = 256)]
        public Nullable<double> Takeup_Cost {get; set; }
        [DataMember(Order = 257)]
        public string Cover_Override_YN {get; set; }
        [DataMember(Order = 258)]
        public Nullable<double> Sales_Margin {get; set; }
        [DataMember(Order = 259)]
        public Nullable<double> DFM_CustRollback {get; set; }
        [DataMember(Order = 260)]
        public Nullable<double> DFM_CounterRollback {get; set; }
        [DataMember(Order = 261)]
        public Nullable<double> DFM_CoverRollback {get; set; }
        [DataMember(Order = 262)]
        public Nullable<double> DFM_RollbackMargin {get; set; }
        [DataMember(Order = 263)]
        public Nullable<DateTime> DFM_SpotQuotedAt {get; set; }
        [DataMember(Order = 264)]
        public Nullable<DateTime> DFM_SpotBookedAt {get; set; }
        [DataMember(Order = 265)]
        public Nullable<double> DFM_CUSTAllinSwap {get; set; }
        [DataMember(Order = 266)]
        public Nullable<double> DFM_CNTRAllinSwap {get; set; }
        [DataMember(Order = 267)]
        public Nullable<double> DFM_CVRAllinSwap {get; set; }
        [DataMember(Order = 268)]
        public string DFM_SplitRemark {get; set; }
        [DataMember(Order = 269)]
        public Nullable<long> DFM_SwapPtsBatchID {get; set; }
        [DataMember(Order = 270)]
        public Nullable<long> Rateset_ID {get; set; }
        /// <summary>
        /// The LEFTUSD_ and RIGHTUSD_ members hold a pair name as a string and spot and forward
        /// rates as nullable doubles, at Orders 271 to 276. Their ASK counterparts at Orders 292 to
        /// 295 use different casing, such as LeftUSD_SptRate_ASK and RIGHTUSD_fwdRate_ASK, and each
        /// spelling is its own element name.
        /// </summary>
        [DataMember(Order = 271)]
        public string LEFTUSD_PAIR { get; set; }
        [DataMember(Order = 272)]
        public string RIGHTUSD_PAIR { get; set; }
        [DataMember(Order = 273)]
        public Nullable<double> LEFTUSD_FWDRATE { get; set; }
        [DataMember(Order = 274)]
        public Nullable<double> RIGHTUSD_FWDRATE { get; set; }
        [DataMember(Order = 275)]
        public Nullable<double> LEFTUSD_SPTRATE { get; set; }
        [DataMember(Order = 276)]
        public Nullable<double> RIGHTUSD_SPTRATE { get; set; }
        /// <summary>
        /// DFM_TakeupPurposeID is a nullable long. The Parent remaining and available amounts that
        /// follow are separate from RemainingAmtCCY1 and RemainingAmtCCY2 at Orders 433 and 434.
        /// </summary>
        [DataMember(Order = 277)]
        public Nullable<long> DFM_TakeupPurposeID { get; set; }
        [DataMember(Order = 278)]
        public string ParentSplited_YN { get; set; }
        [DataMember(Order = 279)]
        public Nullable<double> ParentRemainingAmtCCY1 { get; set; }
        [DataMember(Order = 280)]
        public Nullable<double> ParentRemainingAmtCCY2 { get; set; }
        [DataMember(Order = 281)]
        public Nullable<double> ParentAvailableAmtCCY1 { get; set; }
        [DataMember(Order = 282)]
        public Nullable<double> ParentAvailableAmtCCY2 { get; set; }
        [DataMember(Order = 283)]
        public Nullable<double> DFM_TotalMargin { get; set; }
        [DataMember(Order = 284)]
        public Nullable<double> DFM_TotalRevenue { get; set; }
        [DataMember(Order = 285)]
        public Nullable<double> CCY_PAIR_1_COVER_ROLLBACK { get; set; }
        [DataMember(Order = 286)]
        public Nullable<double> CCY_PAIR_2_COVER_ROLLBACK { get; set; }
        [DataMember(Order = 287)]
        public string USD_LocalCCY { get; set; }
        [DataMember(Order = 288)]
        public Nullable<double> USD_CCY_Spot { get; set; }
        [DataMember(Order = 289)]
        public Nullable<double> USD_CCY_Fwd { get; set; }
        /// <summary>
        /// The _ASK members from here share a stem with earlier members, such as
        /// CCY_PAIR_1_COVER_RATE_TT at Order 228. Each is still a separate element, so setting one
        /// leaves the other untouched.
        /// </summary>
        [DataMember(Order = 290)]
        public Nullable<double> CCY_PAIR_1_COVER_RATE_TT_ASK { get; set; }
        [DataMember(Order = 291)]
        public Nullable<double> CCY_PAIR_2_COVER_RATE_TT_ASK { get; set; }
        [DataMember(Order = 292)]
        public Nullable<double> LeftUSD_SptRate_ASK { get; set; }
        [DataMember(Order = 293)]
        public Nullable<double> LeftUSD_fwdRate_ASK { get; set; }
        [DataMember(Order = 294)]
        public Nullable<double> RightUSD_SptRate_ASK { get; set; }
        [DataMember(Order = 295)]
        public Nullable<double> RIGHTUSD_fwdRate_ASK { get; set; }
        [DataMember(Order = 296)]
        public Nullable<double> USD_CCY_Spot_ASK { get; set; }
        [DataMember(Order = 297)]
        public Nullable<double> USD_CCY_FWD_ASK { get; set; }
        [DataMember(Order = 298)]
        public Nullable<double> CCY_PAIR_1_COVER_FWD_TT { get; set; }
        [DataMember(Order = 299)]
        public Nullable<double> CCY_PAIR_1_COVER_FWD_TT_ASK { get; set; }
        [DataMember(Order = 300)]
        public Nullable<double> CCY_PAIR_2_COVER_FWD_TT { get; set; }
        /// <summary>
        /// This element is named CCY_PAIR_2_COVER_FWD_TT_ASk, with a lowercase final k, unlike
        /// CCY_PAIR_1_COVER_FWD_TT_ASK above, and a peer must use that exact casing to fill it.
        /// </summary>
        [DataMember(Order = 301)]
        public Nullable<double> CCY_PAIR_2_COVER_FWD_TT_ASk { get; set; }
        [DataMember(Order = 302)]
        public Nullable<double> Alternate_DealRate { get; set; }
        [DataMember(Order = 303)]
        public string Cost_Currency { get; set; }
        [DataMember(Order = 304)]
        public string Applied_Reason { get; set; }
        [DataMember(Order = 305)]
        public string Applied_Reason_Others { get; set; }
        [DataMember(Order = 306)]
        public Nullable<double> LastModifiedAmount_Ccy1 { get; set; }
        [DataMember(Order = 307)]
        public Nullable<double> LastModifiedAmount_Ccy2 { get; set; }
        /// <summary>
        /// The ON, TN and TN_FWD bid and ask quotes come in three blocks of six: Left at Orders 308
        /// to 313, Right at 314 to 319 and Local at 320 to 325. Each block runs bid then ask for
        /// every tenor, and peers must follow that sequence for the reader to pick up every
        /// element.
        /// </summary>
        [DataMember(Order = 308)]
        public Nullable<double> LeftUSDONBid { get; set; }
        [DataMember(Order = 309)]
        public Nullable<double> LeftUSDONAsk { get; set; }
        [DataMember(Order = 310)]
        public Nullable<double> LeftUSDTNBid { get; set; }
        [DataMember(Order = 311)]
        public Nullable<double> LeftUSDTNAsk { get; set; }
        [DataMember(Order = 312)]
        public Nullable<double> LeftUSDTN_FWD_Bid { get; set; }
        [DataMember(Order = 313)]
        public Nullable<double> LeftUSDTN_FWD_Ask { get; set; }
        [DataMember(Order = 314)]
        public Nullable<double> RightUSDONBid { get; set; }
        [DataMember(Order = 315)]
        public Nullable<double> RightUSDONAsk { get; set; }
        [DataMember(Order = 316)]
        public Nullable<double> RightUSDTNBid { get; set; }
        [DataMember(Order = 317)]
        public Nullable<double> RightUSDTNAsk { get; set; }
        [DataMember(Order = 318)]
        public Nullable<double> RightUSDTN_FWD_Bid { get; set; }
        [DataMember(Order = 319)]
        public Nullable<double> RightUSDTN_FWD_Ask { get; set; }
        [DataMember(Order = 320)]
        public Nullable<double> LocalUSDONBid { get; set; }
        [DataMember(Order = 321)]
        public Nullable<double> LocalUSDONAsk { get; set; }
        [DataMember(Order = 322)]
        public Nullable<double> LocalUSDTNBid { get; set; }
        [DataMember(Order = 323)]
        public Nullable<double> LocalUSDTNAsk { get; set; }
        [DataMember(Order = 324)]
        public Nullable<double> LocalUSDTN_FWD_Bid { get; set; }
        [DataMember(Order = 325)]
        public Nullable<double> LocalUSDTN_FWD_Ask { get; set; }
        [DataMember(Order = 326)]
        public string GO_Hedge_Direction { get; set; }
        [DataMember(Order = 327)]
        public string Partial_Merged_YN { get; set; }
        /// <summary>
        /// The NL_ and FL_ members are strings with no fixed value set. NL_ has three members and
        /// FL_ has two, with no FL_Tod_YN counterpart.
        /// </summary>
        [DataMember(Order = 328)]
        public string NL_Tod_YN { get; set; }
        [DataMember(Order = 329)]
        public string NL_Tom_YN { get; set; }
        [DataMember(Order = 330)]
        public string NL_Spot_YN { get; set; }
        [DataMember(Order = 331)]
        public string FL_Tom_YN { get; set; }
        [DataMember(Order = 332)]
        public string FL_Spot_YN { get; set; }
        /// <summary>
        /// Promo_Code_ID, Promo_Code_Name and Promo_Code_Spread are independent members; the name
        /// and spread are not looked up from the ID in this type.
        /// </summary>
        [DataMember(Order = 333)]
        public Nullable<long> Promo_Code_ID { get; set; }
        [DataMember(Order = 334)]
        public string Promo_Code_Name { get; set; }
        [DataMember(Order = 335)]
        public Nullable<double> Promo_Code_Spread { get; set; }
        [DataMember(Order = 336)]
        public string RFQ_YN { get; set; }
        [DataMember(Order = 337)]
        public string Duplicate_YN { get; set; }
        [DataMember(Order = 338)]
        public Nullable<long> Purpose_Code { get; set; }
        [DataMember(Order = 339)]
        public string LimitPurpose { get; set; }
        [DataMember(Order = 340)]
        public string PerBot { get; set; }
        /// <summary>
        /// The Customer, Cover and Standard settlement values at Orders 341 to 358 are grouped by
        /// measure rather than by party: three settlement currencies, then three dates, settlement
        /// costs, USDEqv, THBEqv and costs. The spot and swap costs at 360 to 365 are instead
        /// grouped as Customer, Cover and Standard pairs. Adding a party means adding one member to
        /// each group and renumbering every later Order.
        /// </summary>
        [DataMember(Order = 341)]
        public string Customer_SettlementCcy { get; set; }
        [DataMember(Order = 342)]
        public string Cover_SettlementCcy { get; set; }
        [DataMember(Order = 343)]
        public string Standard_SettlementCcy { get; set; }
        [DataMember(Order = 344)]
        public Nullable<DateTime> Customer_SettlementDate { get; set; }
        [DataMember(Order = 345)]
        public Nullable<DateTime> Cover_SettlementDate { get; set; }
        [DataMember(Order = 346)]
        public Nullable<DateTime> Standard_SettlementDate { get; set; }
        [DataMember(Order = 347)]
        public Nullable<double> Customer_SettlementCost { get; set; }
        [DataMember(Order = 348)]
        public Nullable<double> Cover_SettlementCost { get; set; }
        [DataMember(Order = 349)]
        public Nullable<double> Standard_SettlementCost { get; set; }
        [DataMember(Order = 350)]
        public Nullable<double> Customer_USDEqv { get; set; }
        [DataMember(Order = 351)]
        public Nullable<double> Cover_USDEqv { get; set; }
        [DataMember(Order = 352)]
        public Nullable<double> Standard_USDEqv { get; set; }
        [DataMember(Order = 353)]
        public Nullable<double> Customer_THBEqv { get; set; }
        [DataMember(Order = 354)]
        public Nullable<double> Cover_THBEqv { get; set; }
        [DataMember(Order = 355)]
        public Nullable<double> Standard_THBEqv { get; set; }
        [DataMember(Order = 356)]
        public Nullable<double> Customer_Cost { get; set; }
        [DataMember(Order = 357)]
        public Nullable<double> Cover_Cost { get; set; }
        [DataMember(Order = 358)]
        public Nullable<double> Standard_Cost { get; set; }
        /// <summary>
        /// Order_Remaining_Amt, at Order 359, sits between the settlement groups, so
        /// Customer_SpotCost follows it directly.
        /// </summary>
        [DataMember(Order = 359)]
        public Nullable<double> Order_Remaining_Amt { get; set; }
        [DataMember(Order = 360)]
        public Nullable<double> Customer_SpotCost { get; set; }
        [DataMember(Order = 361)]
        public Nullable<double> Customer_SwapCost { get; set; }
        [DataMember(Order = 362)]
        public Nullable<double> Cover_SpotCost { get; set; }
        [DataMember(Order = 363)]
        public Nullable<double> Cover_SwapCost { get; set; }
        [DataMember(Order = 364)]
        public Nullable<double> Standard_SpotCost { get; set; }
        [DataMember(Order = 365)]
        public Nullable<double> Standard_SwapCost { get; set; }
        /// <summary>
        /// DFM_SettledYN, BO_Verified_YN and the neighbouring flags are strings. BO_Verified_YN is
        /// not tied to BO_Verified_At and BO_Verified_By at Orders 416 and 417.
        /// </summary>
        [DataMember(Order = 366)]
        public string DFM_SettledYN { get; set; }
        [DataMember(Order = 367)]
        public string AllocationCode { get; set; }
        [DataMember(Order = 368)]
        public string BO_Verified_YN { get; set; }
        [DataMember(Order = 369)]
        public string CustomerContact { get; set; }
        [DataMember(Order = 370)]
        public string BranchContact { get; set; }
        [DataMember(Order = 371)]
        public string CreditOfficerContact { get; set; }
        /// <summary>
        /// The Market_CVR_ members are separate nullable doubles, independent of the CVR_ members
        /// at Orders 187 to 191.
        /// </summary>
        [DataMember(Order = 372)]
        public Nullable<double> Market_CVR_SBSPOT { get; set; }
        [DataMember(Order = 373)]
        public Nullable<double> Market_CVR_TTSPOT { get; set; }
        [DataMember(Order = 374)]
        public Nullable<double> Market_CVR_Rollback { get; set; }
        [DataMember(Order = 375)]
        public Nullable<double> Market_CVR_NearSwap { get; set; }
        [DataMember(Order = 376)]
        public Nullable<double> Market_CVR_FarSwap { get; set; }
        [DataMember(Order = 377)]
        public Nullable<double> Margin_LocalCcy { get; set; }
        [DataMember(Order = 378)]
        public Nullable<double> Revenue_LocalCcy { get; set; }
        [DataMember(Order = 379)]
        public string Released_YN { get; set; }
        [DataMember(Order = 380)]
        public Nullable<DateTime> Released_At { get; set; }
        [DataMember(Order = 381)]
        public string Released_By { get; set; }
        [DataMember(Order = 382)]
        public string FWD_Contract_No { get; set; }
        [DataMember(Order = 383)]
        public string BO_Rejected_YN { get; set; }
        /// <summary>
        /// From here several members are plain long, int or double instead of nullable. The
        /// serializer always writes them, so a sender that never set temp_id3 still sends 0. A
        /// message from a peer whose contract lacks these elements also reads them back as 0, so a
        /// receiver cannot tell an unset value from a real zero.
        /// </summary>
        [DataMember(Order = 384)]
        public long temp_id3 { get; set; }
        [DataMember(Order = 385)]
        public long Tm_Sr_No3 { get; set; }
        [DataMember(Order = 386)]
        public long temp_id4 { get; set; }
        [DataMember(Order = 387)]
        public long Tm_Sr_No4 { get; set; }
        [DataMember(Order = 388)]
        public string Settlement_Account { get; set; }
        [DataMember(Order = 389)]
        public string Notes { get; set; }
        [DataMember(Order = 390)]
        public string RollOverType { get; set; }
        [DataMember(Order = 391)]
        public string CancelNotes { get; set; }
        [DataMember(Order = 392)]
        public string UnwindNotes { get; set; }
        [DataMember(Order = 393)]
        public string AmendNotes { get; set; }
        [DataMember(Order = 394)]
        public string Splited_YN { get; set; }
        /// <summary>
        /// DFM_ON and DFM_TN are non-nullable doubles, so their unset value is 0.0. By contrast,
        /// LeftUSDONBid and the other ON and TN quotes above are nullable and arrive as null when
        /// unset.
        /// </summary>
        [DataMember(Order = 395)]
        public double DFM_ON { get; set; }
        [DataMember(Order = 396)]
        public double DFM_TN { get; set; }
        [DataMember(Order = 397)]
        public string AH_Risk_Profile_Level { get; set; }
        [DataMember(Order = 398)]
        public string AH_Risk_Reason { get; set; }
        /// <summary>
        /// Takeup_percent is a plain double, and the type enforces no range on it.
        /// </summary>
        [DataMember(Order = 399)]
        public double Takeup_percent { get; set; }
        [DataMember(Order = 400)]
        public Nullable<DateTime> DFM_EarliestLargeTakeupDate { get; set; }
        [DataMember(Order = 401)]
        public Nullable<DateTime> DFM_LatestLargeTakeupDate { get; set; }
        [DataMember(Order = 402)]
        public double TakeUp_Maturity_Amount_Difference { get; set; }
        [DataMember(Order = 403)]
        public int TakeUp_No_Of_Days { get; set; }
        /// <summary>
        /// Four members share Order 404. When Order values tie, DataContractSerializer sorts the
        /// tied members by ordinal comparison of their names, so the wire sequence is
        /// RFQ_Dealer_ID, TakeUp_Interest, TakeUp_Swap_Cost, TakeUp_THB_Interest_Rate. R sorts
        /// before T, and after the shared TakeUp_ prefix the letters I, S and T decide the rest.
        /// Declaration order here has no effect on that sequence.
        /// </summary>
        [DataMember(Order = 404)]
        public double TakeUp_THB_Interest_Rate { get; set; }
        [DataMember(Order = 404)]
        public double TakeUp_Interest { get; set; }
        [DataMember(Order = 404)]
        public double TakeUp_Swap_Cost { get; set; }
        /// <summary>
        /// By that name rule, RFQ_Dealer_ID goes first on the wire although it is declared last of
        /// the four, straight after TakeUp_No_Of_Days at Order 403. A peer that emits it after the
        /// TakeUp_ members would have it ignored and left at 0.
        /// </summary>
        [DataMember(Order = 404)]
        public long RFQ_Dealer_ID { get; set; }
        /// <summary>
        /// DFM_SettlementDateTime resumes the sequence at Order 405 after the tied group, and it is
        /// nullable, unlike the plain doubles and longs around it.
        /// </summary>
        [DataMember(Order = 405)]
        public Nullable<DateTime> DFM_SettlementDateTime { get; set; }
        [DataMember(Order = 406)]
        public string Limit_Reason { get; set; }
        [DataMember(Order = 407)]
        public double DFM_DealPair_ON { get; set; }
        [DataMember(Order = 408)]
        public double DFM_DealPair_TN { get; set; }
        /// <summary>
        /// CVR_SBRate is a plain double, distinct from the nullable CVR_Rate and CVR_SBSPOT at
        /// Orders 187 and 188. They are separate elements and are not kept in step.
        /// </summary>
        [DataMember(Order = 409)]
        public double CVR_SBRate { get; set; }
        [DataMember(Order = 410)]
        public string PurposeCode_Description { get; set; }
        [DataMember(Order = 411)]
        public string BOT_Tenor { get; set; }
        [DataMember(Order = 412)]
        public string Booked_On_Holiday { get; set; }
        [DataMember(Order = 413)]
        public string DFM_Misc_1 { get; set; }
        [DataMember(Order = 414)]
        public string DFM_CancelRebookFlag { get; set; }
        [DataMember(Order = 415)]
        public Nullable<double> LeftUSDCVRMid { get; set; }
        [DataMember(Order = 416)]
        public Nullable<DateTime> BO_Verified_At { get; set; }
        [DataMember(Order = 417)]
        public string BO_Verified_By { get; set; }
        [DataMember(Order = 418)]
        public string Forward_Remark { get; set; }
        /// <summary>
        /// DFM_Original_Cust_Rollback and DFM_Original_CVR_Rollback are plain doubles, while
        /// DFM_CustRollback and DFM_CoverRollback at Orders 259 and 261 are nullable. An unset
        /// original value therefore arrives as 0, and an unset current value as null.
        /// </summary>
        [DataMember(Order = 419)]
        public double DFM_Original_Cust_Rollback { get; set; }
        [DataMember(Order = 420)]
        public double DFM_Original_CVR_Rollback { get; set; }
        [DataMember(Order = 421)]
        public string Misc2 { get; set; }
        [DataMember(Order = 422)]
        public string CustomerCIF { get; set; }
        [DataMember(Order = 423)]
        public string CustomerSegment { get; set; }
        [DataMember(Order = 424)]
        public string CustomerPortfolio { get; set; }
        [DataMember(Order = 425)]
        public string CSAAccount { get; set; }
        [DataMember(Order = 426)]
        public string DebitAccountNumber { get; set; }
        [DataMember(Order = 427)]
        public string CreditAccountNumber { get; set; }
        /// <summary>
        /// RevenueInBaseCurrency and RevenueInGlobalCurrency are non-nullable doubles, unlike the
        /// nullable Revenue_LocalCcy at Order 378, so a missing element for either reads back as 0.
        /// </summary>
        [DataMember(Order = 428)]
        public double RevenueInBaseCurrency { get; set; }
        [DataMember(Order = 429)]
        public double RevenueInGlobalCurrency { get; set; }
        [DataMember(Order = 430)]
        public string CommunicationMedium { get; set; }
        [DataMember(Order = 431)]
        public string CommunicationDetails { get; set; }
        [DataMember(Order = 432)]
        public string ClientType { get; set; }
        /// <summary>
        /// RemainingAmtCCY1 and RemainingAmtCCY2 return to nullable doubles. They are distinct
        /// elements from ParentRemainingAmtCCY1 and ParentRemainingAmtCCY2 at Orders 279 and 280.
        /// </summary>
        [DataMember(Order = 433)]
        public Nullable<double> RemainingAmtCCY1 { get; set; }
        [DataMember(Order = 434)]
        public Nullable<double> RemainingAmtCCY2 { get; set; }
        [DataMember(Order = 435)]
        public string BookingMode { get; set; }
        /// <summary>
        /// BusinessRuleAuditId is a nullable long, and BookingMode and Processing_Mode around it
        /// are free strings.
        /// </summary>
        [DataMember(Order = 436)]
        public Nullable<long> BusinessRuleAuditId { get; set; }
        [DataMember(Order = 437)]
        public string Processing_Mode { get; set; }
        [DataMember(Order = 438)]
        public string External_Ref_No3 { get; set; }
        /// <summary>
        /// SpotSpread, SwapSpread, SpotRateClient, SwapPtsClient, ConversionRate, Margin and
        /// PNL_Amount are nullable doubles carried as given. The type does not compute a client
        /// rate from a spread or a profit from a margin.
        /// </summary>
        [DataMember(Order = 439)]
        public Nullable<double> SpotSpread { get; set; }
        [DataMember(Order = 440)]
        public Nullable<double> SwapSpread { get; set; }
        [DataMember(Order = 441)]
        public Nullable<double> SpotRateClient { get; set; }
        [DataMember(Order = 442)]
        public Nullable<double> SwapPtsClient { get; set; }
        [DataMember(Order = 443)]
        public Nullable<double> ConversionRate { get; set; }
        [DataMember(Order = 444)]
        public Nullable<double> Margin { get; set; }
        [DataMember(Order = 445)]
        public Nullable<double> PNL_Amount { get; set; }
        [DataMember(Order = 446)]
        public Nullable<double> BankBaseEqui { get; set; }
        /// <summary>
        /// DealTransactionType and PfsDealTransactionType are separate strings that the type does
        /// not reconcile.
        /// </summary>
        [DataMember(Order = 447)]
        public string DealTransactionType { get; set; }
        [DataMember(Order = 448)]
        public string PfsDealTransactionType { get; set; }
        [DataMember(Order = 449)]
        public string PFS_BW_CustName { get; set; }
        /// <summary>
        /// CopyRef holds the highest Order, 450. A member appended after it would take 451 or
        /// above, so every existing element keeps its place in the sequence.
        /// </summary>
        [DataMember(Order = 450)]
        public string CopyRef { get; set; }
    }
}
