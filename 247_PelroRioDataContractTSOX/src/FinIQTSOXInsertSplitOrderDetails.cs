/*
 * Defines a flat data contract that DataContractSerializer writes to, and reads back from, one XML
 * element whose children are the order fields. The children appear in the sequence set by each
 * member's Order value. The type has no logic: callers fill the auto-properties, and the
 * serializer reads and writes them directly, so the attributes alone define the wire format. Every
 * member is marked IsRequired, so reading a message that lacks any listed element throws a
 * SerializationException instead of leaving a default. Identifiers and numbers use long or float,
 * and dates use DateTime, while most other values, amounts included, travel as strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    
    /// <summary>
    /// The Namespace URI is the XML namespace of the contract and is only an identifier; it is
    /// never fetched. Sender and receiver must use the same string, or none of the elements will
    /// match. The attribute sets no Name, so the contract name is the class name, and renaming the
    /// class changes the root element name just as changing the namespace would.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/FinIQTSOXInsertSplitOrderDetails/")]
    public class FinIQTSOXInsertSplitOrderDetails
    {
		
		/// <summary>
		/// Order=1 places this element first. DataContractSerializer reads members in Order
		/// sequence, and an element that arrives out of sequence is not matched to its member.
		/// Because the member is also required, that mismatch ends in a SerializationException. As
		/// a long it cannot be null: an instance that was never assigned serializes 0, which passes
		/// the required check on the reading side.
		/// </summary>
		[DataMember(Name="Note_Master_ID", IsRequired=true, Order=1)]
		public long Note_Master_ID { get; set; }
		
		/// <summary>
		/// For string members, IsRequired only demands that the element be present.
		/// EmitDefaultValue keeps its default of true, so a null string is still written, as an
		/// element with xsi:nil, and read back as null without error.
		/// </summary>
		[DataMember(Name="Note_Product_Name", IsRequired=true, Order=2)]
		public string Note_Product_Name { get; set; }
		
		[DataMember(Name="Parent_PO_ID", IsRequired=true, Order=3)]
		public string Parent_PO_ID { get; set; }
		
		/// <summary>
		/// The float type keeps about seven significant digits, so prices are rounded on
		/// assignment, before serialization ever runs. For example, 16777217 cannot be stored and
		/// becomes 16777216. Anything that compares this value with a decimal or double source must
		/// allow for that rounding.
		/// </summary>
		[DataMember(Name="Spot_Price", IsRequired=true, Order=4)]
		public float Spot_Price { get; set; }
		
		[DataMember(Name="Strike_Price", IsRequired=true, Order=5)]
		public float Strike_Price { get; set; }
		
		/// <summary>
		/// This element is a separate float from Strike_Price at Order 5. The serializer keeps no
		/// link between the two, so any relation between them has to be kept by whoever fills the
		/// object.
		/// </summary>
		[DataMember(Name="Strike_Price_Per", IsRequired=true, Order=6)]
		public float Strike_Price_Per { get; set; }
		
		[DataMember(Name="Tenor", IsRequired=true, Order=7)]
		public string Tenor { get; set; }
		
		[DataMember(Name="YearBasis", IsRequired=true, Order=8)]
		public string YearBasis { get; set; }
		
		/// <summary>
		/// The share count is carried as text, so the serializer does no parsing, range check or
		/// rounding. Whatever string is set, including an empty or non-numeric one, is passed
		/// through unchanged, and the reading side has to convert it.
		/// </summary>
		[DataMember(Name="No_Of_Shares", IsRequired=true, Order=9)]
		public string No_Of_Shares { get; set; }
		
		[DataMember(Name="Dealer_Price", IsRequired=true, Order=10)]
		public float Dealer_Price { get; set; }
		
		/// <summary>
		/// At this size, float precision shows in cents. Between 1048576 and 2097152 adjacent float
		/// values are 0.125 apart, so assigning 1234567.89 stores 1234567.875. Larger amounts lose
		/// more: above 16777216 the spacing is 2, so odd whole numbers cannot be held.
		/// </summary>
		[DataMember(Name="Settlement_Amt", IsRequired=true, Order=11)]
		public float Settlement_Amt { get; set; }
		
		[DataMember(Name="Redemption_Amt", IsRequired=true, Order=12)]
		public float Redemption_Amt { get; set; }
		
		/// <summary>
		/// The barrier members at Orders 13, 14 and 15 are independent string elements. The
		/// serializer applies no numeric format to them, so the text must already be in whatever
		/// form the receiver parses.
		/// </summary>
		[DataMember(Name="Barrier", IsRequired=true, Order=13)]
		public string Barrier { get; set; }
		
		[DataMember(Name="Barrier1", IsRequired=true, Order=14)]
		public string Barrier1 { get; set; }
		
		[DataMember(Name="Barrier2", IsRequired=true, Order=15)]
		public string Barrier2 { get; set; }
		
		[DataMember(Name="Dealer_Cost_PA", IsRequired=true, Order=16)]
		public string Dealer_Cost_PA { get; set; }
		
		/// <summary>
		/// Profit_PA is a float, while Dealer_Cost_PA just above it is a string. The two are
		/// written differently: the float in the serializer's invariant numeric form, the string
		/// exactly as assigned.
		/// </summary>
		[DataMember(Name="Profit_PA", IsRequired=true, Order=17)]
		public float Profit_PA { get; set; }
		
		[DataMember(Name="Asset", IsRequired=true, Order=18)]
		public float Asset { get; set; }
		
		[DataMember(Name="Exchange", IsRequired=true, Order=19)]
		public string Exchange { get; set; }
		
		[DataMember(Name="Guarantor", IsRequired=true, Order=20)]
		public string Guarantor { get; set; }
		
		[DataMember(Name="Note_Issuer", IsRequired=true, Order=21)]
		public string Note_Issuer { get; set; }
		
		[DataMember(Name="Currency", IsRequired=true, Order=22)]
		public string Currency { get; set; }
		
		[DataMember(Name="Internal_Counterparty", IsRequired=true, Order=23)]
		public string Internal_Counterparty { get; set; }
		
		[DataMember(Name="Published_Spot", IsRequired=true, Order=24)]
		public string Published_Spot { get; set; }
		
		[DataMember(Name="Customer_Yield", IsRequired=true, Order=25)]
		public string Customer_Yield { get; set; }
		
		/// <summary>
		/// DateTime members are written as xs:dateTime, and the value's Kind decides the suffix. A
		/// Utc value gets a trailing Z, a Local value gets the machine's offset, and an Unspecified
		/// value gets none. The receiver's Kind therefore depends on how the sender built the
		/// value.
		/// </summary>
		[DataMember(Name="Published_DateTime", IsRequired=true, Order=26)]
		public DateTime Published_DateTime { get; set; }
		
		/// <summary>
		/// An unassigned DateTime is DateTime.MinValue. It is still written and satisfies
		/// IsRequired, so a reader cannot tell "not set" from a real value by presence alone and
		/// must check for MinValue itself.
		/// </summary>
		[DataMember(Name="Trade_Date", IsRequired=true, Order=27)]
		public DateTime Trade_Date { get; set; }
		
		[DataMember(Name="Start_Date", IsRequired=true, Order=28)]
		public DateTime Start_Date { get; set; }
		
		[DataMember(Name="Fixing_Date", IsRequired=true, Order=29)]
		public DateTime Fixing_Date { get; set; }
		
		[DataMember(Name="Maturity_Date", IsRequired=true, Order=30)]
		public DateTime Maturity_Date { get; set; }
		
		[DataMember(Name="Dealer_Name", IsRequired=true, Order=31)]
		public string Dealer_Name { get; set; }
		
		[DataMember(Name="RM_Name", IsRequired=true, Order=32)]
		public string RM_Name { get; set; }
		
		[DataMember(Name="Book_Name", IsRequired=true, Order=33)]
		public string Book_Name { get; set; }
		
		/// <summary>
		/// Flags such as this one are strings, not bools. The serializer accepts any text, so the
		/// set of allowed values is held only by the code that fills or reads the object.
		/// </summary>
		[DataMember(Name="Included_In_Position", IsRequired=true, Order=34)]
		public string Included_In_Position { get; set; }
		
		[DataMember(Name="Note_Type", IsRequired=true, Order=35)]
		public string Note_Type { get; set; }
		
		[DataMember(Name="Sent_To", IsRequired=true, Order=36)]
		public string Sent_To { get; set; }
		
		/// <summary>
		/// Sent_At and Received_At are independent DateTime elements. The serializer does not check
		/// that one precedes the other, and either may be MinValue when unassigned.
		/// </summary>
		[DataMember(Name="Sent_At", IsRequired=true, Order=37)]
		public DateTime Sent_At { get; set; }
		
		[DataMember(Name="Received_At", IsRequired=true, Order=38)]
		public DateTime Received_At { get; set; }
		
		/// <summary>
		/// The pending share count is text, separate from No_Of_Shares at Order 9. Any arithmetic
		/// between the two needs both strings parsed first.
		/// </summary>
		[DataMember(Name="NoOfShares_Pending", IsRequired=true, Order=39)]
		public string NoOfShares_Pending { get; set; }
		
		[DataMember(Name="Soft_Margin", IsRequired=true, Order=40)]
		public string Soft_Margin { get; set; }
		
		[DataMember(Name="Hard_Margin", IsRequired=true, Order=41)]
		public string Hard_Margin { get; set; }
		
		[DataMember(Name="Created_By", IsRequired=true, Order=42)]
		public string Created_By { get; set; }
		
		[DataMember(Name="Created_At", IsRequired=true, Order=43)]
		public DateTime Created_At { get; set; }
		
		[DataMember(Name="Verified_By", IsRequired=true, Order=44)]
		public string Verified_By { get; set; }
		
		[DataMember(Name="Verified_At", IsRequired=true, Order=45)]
		public DateTime Verified_At { get; set; }
		
		[DataMember(Name="Acknowledged_By", IsRequired=true, Order=46)]
		public string Acknowledged_By { get; set; }
		
		[DataMember(Name="Acknowledged_At", IsRequired=true, Order=47)]
		public DateTime Acknowledged_At { get; set; }
		
		[DataMember(Name="Remark", IsRequired=true, Order=48)]
		public string Remark { get; set; }
		
		[DataMember(Name="Template_ID", IsRequired=true, Order=49)]
		public string Template_ID { get; set; }
		
		/// <summary>
		/// The Misc string members are plain pass-through elements with no typing. Each is matched
		/// by its exact Name, so renaming a property without keeping the Name value would keep the
		/// wire format intact, but changing the Name breaks older peers.
		/// </summary>
		[DataMember(Name="Misc1", IsRequired=true, Order=50)]
		public string Misc1 { get; set; }
		
		[DataMember(Name="Misc2", IsRequired=true, Order=51)]
		public string Misc2 { get; set; }
		
		[DataMember(Name="Misc3", IsRequired=true, Order=52)]
		public string Misc3 { get; set; }
		
		[DataMember(Name="Misc4", IsRequired=true, Order=53)]
		public string Misc4 { get; set; }
		
		[DataMember(Name="Misc5", IsRequired=true, Order=54)]
		public string Misc5 { get; set; }
		
		[DataMember(Name="Note_Delta", IsRequired=true, Order=55)]
		public string Note_Delta { get; set; }
		
		[DataMember(Name="DoneDeal_Locked_At", IsRequired=true, Order=56)]
		public DateTime DoneDeal_Locked_At { get; set; }
		
		[DataMember(Name="DoneDeal_Locked_By", IsRequired=true, Order=57)]
		public string DoneDeal_Locked_By { get; set; }
		
		[DataMember(Name="Tag_Status", IsRequired=true, Order=58)]
		public string Tag_Status { get; set; }
		
		[DataMember(Name="RM_Employee_ID", IsRequired=true, Order=59)]
		public string RM_Employee_ID { get; set; }
		
		[DataMember(Name="TSM_Employee_Name", IsRequired=true, Order=60)]
		public string TSM_Employee_Name { get; set; }
		
		[DataMember(Name="TSM_Employee_ID", IsRequired=true, Order=61)]
		public string TSM_Employee_ID { get; set; }
		
		[DataMember(Name="Tranche_YN_Flag", IsRequired=true, Order=62)]
		public string Tranche_YN_Flag { get; set; }
		
		[DataMember(Name="Link_No", IsRequired=true, Order=63)]
		public string Link_No { get; set; }
		
		[DataMember(Name="Deal_Closed_By", IsRequired=true, Order=64)]
		public string Deal_Closed_By { get; set; }
		
		/// <summary>
		/// Misc6 at Order 65 is followed directly by Misc11 at Order 66. The element names are kept
		/// exactly as written here, and only these names are read or emitted.
		/// </summary>
		[DataMember(Name="Misc6", IsRequired=true, Order=65)]
		public string Misc6 { get; set; }
		
		[DataMember(Name="Misc11", IsRequired=true, Order=66)]
		public string Misc11 { get; set; }
		
		[DataMember(Name="Misc12", IsRequired=true, Order=67)]
		public string Misc12 { get; set; }
		
		[DataMember(Name="Misc13", IsRequired=true, Order=68)]
		public string Misc13 { get; set; }
		
		[DataMember(Name="Misc14", IsRequired=true, Order=69)]
		public string Misc14 { get; set; }
		
		[DataMember(Name="Misc15", IsRequired=true, Order=70)]
		public string Misc15 { get; set; }
		
		[DataMember(Name="Misc16", IsRequired=true, Order=71)]
		public string Misc16 { get; set; }
		
		[DataMember(Name="Misc17", IsRequired=true, Order=72)]
		public string Misc17 { get; set; }
		
		[DataMember(Name="Misc18", IsRequired=true, Order=73)]
		public string Misc18 { get; set; }
		
		[DataMember(Name="Misc19", IsRequired=true, Order=74)]
		public string Misc19 { get; set; }
		
		[DataMember(Name="Misc20", IsRequired=true, Order=75)]
		public string Misc20 { get; set; }
		
		[DataMember(Name="NOR_Entity_ID", IsRequired=true, Order=76)]
		public string NOR_Entity_ID { get; set; }
		
		[DataMember(Name="Parent_Deal_ID", IsRequired=true, Order=77)]
		public string Parent_Deal_ID { get; set; }
		
		[DataMember(Name="Beneficiary_Party", IsRequired=true, Order=78)]
		public string Beneficiary_Party { get; set; }
		
		[DataMember(Name="Beneficiary_Book_Id", IsRequired=true, Order=79)]
		public string Beneficiary_Book_Id { get; set; }
		
		[DataMember(Name="Lead_Generator_Name", IsRequired=true, Order=80)]
		public string Lead_Generator_Name { get; set; }
		
		[DataMember(Name="Lead_Generator_Id", IsRequired=true, Order=81)]
		public string Lead_Generator_Id { get; set; }
		
		[DataMember(Name="Lead_Generator_Branch_Id", IsRequired=true, Order=82)]
		public string Lead_Generator_Branch_Id { get; set; }
		
		[DataMember(Name="Documents_Received_At", IsRequired=true, Order=83)]
		public DateTime Documents_Received_At { get; set; }
		
		[DataMember(Name="Documents_Received_By", IsRequired=true, Order=84)]
		public string Documents_Received_By { get; set; }
		
		[DataMember(Name="Documents_Verified_At", IsRequired=true, Order=85)]
		public DateTime Documents_Verified_At { get; set; }
		
		[DataMember(Name="Documents_Verified_By", IsRequired=true, Order=86)]
		public string Documents_Verified_By { get; set; }
		
		/// <summary>
		/// Debiting_Date1 and Debiting_Date2 are distinct from Debiting_Date at Order 124. All
		/// three are separate required elements, so each must appear in a message even when it
		/// holds DateTime.MinValue.
		/// </summary>
		[DataMember(Name="Debiting_Date1", IsRequired=true, Order=87)]
		public DateTime Debiting_Date1 { get; set; }
		
		[DataMember(Name="Debiting_Date2", IsRequired=true, Order=88)]
		public DateTime Debiting_Date2 { get; set; }
		
		[DataMember(Name="Funding_Verified_At", IsRequired=true, Order=89)]
		public DateTime Funding_Verified_At { get; set; }
		
		[DataMember(Name="Funding_Verified_By", IsRequired=true, Order=90)]
		public string Funding_Verified_By { get; set; }
		
		[DataMember(Name="Order_Confirmed_At", IsRequired=true, Order=91)]
		public DateTime Order_Confirmed_At { get; set; }
		
		[DataMember(Name="Order_Confirmed_By", IsRequired=true, Order=92)]
		public string Order_Confirmed_By { get; set; }
		
		[DataMember(Name="Order_Rejection_Remark", IsRequired=true, Order=93)]
		public string Order_Rejection_Remark { get; set; }
		
		[DataMember(Name="Order_Rejected_At", IsRequired=true, Order=94)]
		public DateTime Order_Rejected_At { get; set; }
		
		[DataMember(Name="Order_Rejected_By", IsRequired=true, Order=95)]
		public string Order_Rejected_By { get; set; }
		
		[DataMember(Name="Sub_Entity_Code", IsRequired=true, Order=96)]
		public string Sub_Entity_Code { get; set; }
		
		[DataMember(Name="Principal_Exchange_YN", IsRequired=true, Order=97)]
		public string Principal_Exchange_YN { get; set; }
		
		[DataMember(Name="Order_Source", IsRequired=true, Order=98)]
		public string Order_Source { get; set; }
		
		[DataMember(Name="Deleted_By", IsRequired=true, Order=99)]
		public string Deleted_By { get; set; }
		
		[DataMember(Name="Deleted_At", IsRequired=true, Order=100)]
		public DateTime Deleted_At { get; set; }
		
		[DataMember(Name="Amended_By", IsRequired=true, Order=101)]
		public string Amended_By { get; set; }
		
		[DataMember(Name="Amended_At", IsRequired=true, Order=102)]
		public DateTime Amended_At { get; set; }
		
		/// <summary>
		/// The premium, interest, volatility and day-count members from here to Order 113 are
		/// strings. Percentages and amounts keep whatever decimal separator and precision the
		/// sender wrote, with no culture conversion by the serializer.
		/// </summary>
		[DataMember(Name="PREM_PAYABLE_PC", IsRequired=true, Order=103)]
		public string PREM_PAYABLE_PC { get; set; }
		
		[DataMember(Name="PREM_PAYABLE_AMT", IsRequired=true, Order=104)]
		public string PREM_PAYABLE_AMT { get; set; }
		
		[DataMember(Name="PREM_RECEIVABLE_PC", IsRequired=true, Order=105)]
		public string PREM_RECEIVABLE_PC { get; set; }
		
		[DataMember(Name="PREM_RECEIVABLE_AMT", IsRequired=true, Order=106)]
		public string PREM_RECEIVABLE_AMT { get; set; }
		
		[DataMember(Name="ORD_INTEREST_PC_PA", IsRequired=true, Order=107)]
		public string ORD_INTEREST_PC_PA { get; set; }
		
		[DataMember(Name="ORD_INTEREST_AMT", IsRequired=true, Order=108)]
		public string ORD_INTEREST_AMT { get; set; }
		
		[DataMember(Name="DEPO_INTEREST_PC_PA", IsRequired=true, Order=109)]
		public string DEPO_INTEREST_PC_PA { get; set; }
		
		[DataMember(Name="AMT_VOLATILITY_PC", IsRequired=true, Order=110)]
		public string AMT_VOLATILITY_PC { get; set; }
		
		[DataMember(Name="STRIKE_VOLATILITY_PC", IsRequired=true, Order=111)]
		public string STRIKE_VOLATILITY_PC { get; set; }
		
		[DataMember(Name="AMT_VOLATILITY2_PC", IsRequired=true, Order=112)]
		public string AMT_VOLATILITY2_PC { get; set; }
		
		[DataMember(Name="DEPO_DAYS", IsRequired=true, Order=113)]
		public string DEPO_DAYS { get; set; }
		
		[DataMember(Name="Exotic_Type", IsRequired=true, Order=114)]
		public string Exotic_Type { get; set; }
		
		[DataMember(Name="Exotic_Remark", IsRequired=true, Order=115)]
		public string Exotic_Remark { get; set; }
		
		[DataMember(Name="Exotic_Misc1", IsRequired=true, Order=116)]
		public string Exotic_Misc1 { get; set; }
		
		[DataMember(Name="Exotic_Misc2", IsRequired=true, Order=117)]
		public string Exotic_Misc2 { get; set; }
		
		[DataMember(Name="Exotic_Misc3", IsRequired=true, Order=118)]
		public string Exotic_Misc3 { get; set; }
		
		[DataMember(Name="Exotic_Misc4", IsRequired=true, Order=119)]
		public string Exotic_Misc4 { get; set; }
		
		[DataMember(Name="Exotic_Misc5", IsRequired=true, Order=120)]
		public string Exotic_Misc5 { get; set; }
		
		/// <summary>
		/// The three exotic date slots are required DateTime elements like the others. An unused
		/// slot still serializes as MinValue, not as an absent or nil element.
		/// </summary>
		[DataMember(Name="Exotic_Date1", IsRequired=true, Order=121)]
		public DateTime Exotic_Date1 { get; set; }
		
		[DataMember(Name="Exotic_Date2", IsRequired=true, Order=122)]
		public DateTime Exotic_Date2 { get; set; }
		
		[DataMember(Name="Exotic_Date3", IsRequired=true, Order=123)]
		public DateTime Exotic_Date3 { get; set; }
		
		[DataMember(Name="Debiting_Date", IsRequired=true, Order=124)]
		public DateTime Debiting_Date { get; set; }
		
		[DataMember(Name="Legacy_Order_No", IsRequired=true, Order=125)]
		public string Legacy_Order_No { get; set; }
		
		[DataMember(Name="USD_Equivalent_Amt", IsRequired=true, Order=126)]
		public string USD_Equivalent_Amt { get; set; }
		
		[DataMember(Name="IPO_Bid_Price", IsRequired=true, Order=127)]
		public string IPO_Bid_Price { get; set; }
		
		[DataMember(Name="Strike_Calc_By", IsRequired=true, Order=128)]
		public string Strike_Calc_By { get; set; }
		
		[DataMember(Name="Strike_Points", IsRequired=true, Order=129)]
		public string Strike_Points { get; set; }
		
		/// <summary>
		/// Interest_Amount is a float, while ORD_INTEREST_AMT at Order 108 is a string. The two are
		/// unrelated elements as far as the serializer goes.
		/// </summary>
		[DataMember(Name="Interest_Amount", IsRequired=true, Order=130)]
		public float Interest_Amount { get; set; }
		
		[DataMember(Name="Base_Equivalent_Margin", IsRequired=true, Order=131)]
		public string Base_Equivalent_Margin { get; set; }
		
		[DataMember(Name="Base_Equivalent_Amount", IsRequired=true, Order=132)]
		public float Base_Equivalent_Amount { get; set; }
		
		[DataMember(Name="Margin_PC", IsRequired=true, Order=133)]
		public string Margin_PC { get; set; }
		
		[DataMember(Name="Commission_PC", IsRequired=true, Order=134)]
		public string Commission_PC { get; set; }
		
		[DataMember(Name="Financing_PC", IsRequired=true, Order=135)]
		public string Financing_PC { get; set; }
		
		[DataMember(Name="USD_Equivalent", IsRequired=true, Order=136)]
		public string USD_Equivalent { get; set; }
		
		[DataMember(Name="Order_Type", IsRequired=true, Order=137)]
		public string Order_Type { get; set; }
		
		[DataMember(Name="Order_Expiry", IsRequired=true, Order=138)]
		public string Order_Expiry { get; set; }
		
		/// <summary>
		/// The trigger price is a float and is subject to the same seven-digit rounding as the
		/// other price members. Order_Type and Order_Expiry around it are free text.
		/// </summary>
		[DataMember(Name="Order_Trigger_Price", IsRequired=true, Order=139)]
		public float Order_Trigger_Price { get; set; }
		
		/// <summary>
		/// The FIX message text is placed in an XML element, so the XML writer escapes markup
		/// characters such as ampersands and angle brackets on output and restores them on reading.
		/// The message text is otherwise not interpreted.
		/// </summary>
		[DataMember(Name="Outgoing_FIX_Message", IsRequired=true, Order=140)]
		public string Outgoing_FIX_Message { get; set; }
		
		[DataMember(Name="Incoming_FIX_Message", IsRequired=true, Order=141)]
		public string Incoming_FIX_Message { get; set; }
		
		[DataMember(Name="PFO_ID", IsRequired=true, Order=142)]
		public string PFO_ID { get; set; }
		
		/// <summary>
		/// The business date is a DateTime, with the Kind-dependent suffix noted above, while
		/// Local_Creation_Time is a string. The serializer keeps the time part exactly as sent,
		/// with no time-zone handling.
		/// </summary>
		[DataMember(Name="Local_Business_Date", IsRequired=true, Order=143)]
		public DateTime Local_Business_Date { get; set; }
		
		[DataMember(Name="Local_Creation_Time", IsRequired=true, Order=144)]
		public string Local_Creation_Time { get; set; }
		
		[DataMember(Name="Note_Issuer_Type", IsRequired=true, Order=145)]
		public string Note_Issuer_Type { get; set; }
		
		[DataMember(Name="Reference_Code", IsRequired=true, Order=146)]
		public string Reference_Code { get; set; }
		
		[DataMember(Name="NORM_PC_Product_ID", IsRequired=true, Order=147)]
		public string NORM_PC_Product_ID { get; set; }
		
		/// <summary>
		/// The referral margin and its amount are strings. NORM_Main_RM_Margin_Amt at Order 151 is
		/// a float, so the main and referral amounts differ in type and precision on the wire.
		/// </summary>
		[DataMember(Name="NORM_Referral_RM_Margin", IsRequired=true, Order=148)]
		public string NORM_Referral_RM_Margin { get; set; }
		
		[DataMember(Name="NORM_Referral_RM_Margin_Amt", IsRequired=true, Order=149)]
		public string NORM_Referral_RM_Margin_Amt { get; set; }
		
		[DataMember(Name="NORM_Main_RM_Margin", IsRequired=true, Order=150)]
		public string NORM_Main_RM_Margin { get; set; }
		
		/// <summary>
		/// Unlike the neighbouring margin amounts, this one is a float, with the same roughly
		/// seven-digit limit as the other float members.
		/// </summary>
		[DataMember(Name="NORM_Main_RM_Margin_Amt", IsRequired=true, Order=151)]
		public float NORM_Main_RM_Margin_Amt { get; set; }
		
		[DataMember(Name="NORM_Referral_Branch", IsRequired=true, Order=152)]
		public string NORM_Referral_Branch { get; set; }
		
		[DataMember(Name="NORM_Referral_Branch_ID", IsRequired=true, Order=153)]
		public string NORM_Referral_Branch_ID { get; set; }
		
		[DataMember(Name="NORM_Referral_Branch_Entity_ID", IsRequired=true, Order=154)]
		public string NORM_Referral_Branch_Entity_ID { get; set; }
		
		[DataMember(Name="Soft_Tenor", IsRequired=true, Order=155)]
		public string Soft_Tenor { get; set; }
		
		[DataMember(Name="Note_Board_Rate", IsRequired=true, Order=156)]
		public string Note_Board_Rate { get; set; }
		
		[DataMember(Name="Ordinary_Int_Amt", IsRequired=true, Order=157)]
		public float Ordinary_Int_Amt { get; set; }
		
		[DataMember(Name="NORM_Fixing_Source", IsRequired=true, Order=158)]
		public string NORM_Fixing_Source { get; set; }
		
		[DataMember(Name="NORM_Reference_Note", IsRequired=true, Order=159)]
		public string NORM_Reference_Note { get; set; }
		
		/// <summary>
		/// The hold expiry date is a required DateTime. When it is unassigned, MinValue is sent, so
		/// readers must treat MinValue as "no hold date" themselves.
		/// </summary>
		[DataMember(Name="NORM_HoldExpiryDate", IsRequired=true, Order=160)]
		public DateTime NORM_HoldExpiryDate { get; set; }
		
		[DataMember(Name="Campaign_Code", IsRequired=true, Order=161)]
		public string Campaign_Code { get; set; }
		
		[DataMember(Name="Insufficient_Funds_YN", IsRequired=true, Order=162)]
		public string Insufficient_Funds_YN { get; set; }
		
		[DataMember(Name="NORM_Domicile_Branch_Name", IsRequired=true, Order=163)]
		public string NORM_Domicile_Branch_Name { get; set; }
		
		[DataMember(Name="NORM_Domicile_Branch_ID", IsRequired=true, Order=164)]
		public string NORM_Domicile_Branch_ID { get; set; }
		
		[DataMember(Name="NORM_Domicile_RM_Name", IsRequired=true, Order=165)]
		public string NORM_Domicile_RM_Name { get; set; }
		
		[DataMember(Name="NORM_Domicile_RM_ID", IsRequired=true, Order=166)]
		public string NORM_Domicile_RM_ID { get; set; }
		
		[DataMember(Name="PICOP", IsRequired=true, Order=167)]
		public string PICOP { get; set; }
		
		[DataMember(Name="NORM_AddOnSettlementAmount", IsRequired=true, Order=168)]
		public string NORM_AddOnSettlementAmount { get; set; }
		
		[DataMember(Name="NORM_Price_Updated_YN", IsRequired=true, Order=169)]
		public string NORM_Price_Updated_YN { get; set; }
		
		[DataMember(Name="NORM_IF", IsRequired=true, Order=170)]
		public string NORM_IF { get; set; }
		
		[DataMember(Name="NORM_PAIR", IsRequired=true, Order=171)]
		public string NORM_PAIR { get; set; }
		
		[DataMember(Name="NORM_FXRate", IsRequired=true, Order=172)]
		public string NORM_FXRate { get; set; }
		
		[DataMember(Name="Fill_Reference_No", IsRequired=true, Order=173)]
		public string Fill_Reference_No { get; set; }
		
		[DataMember(Name="Original_Dealer_Cost", IsRequired=true, Order=174)]
		public string Original_Dealer_Cost { get; set; }
		
		[DataMember(Name="Original_Dealer_Price", IsRequired=true, Order=175)]
		public string Original_Dealer_Price { get; set; }
		
		[DataMember(Name="Customer_Price_NR", IsRequired=true, Order=176)]
		public string Customer_Price_NR { get; set; }
		
		[DataMember(Name="Indicative_RM_Spread", IsRequired=true, Order=177)]
		public string Indicative_RM_Spread { get; set; }
		
		[DataMember(Name="Settlement_Amt_Filled", IsRequired=true, Order=178)]
		public string Settlement_Amt_Filled { get; set; }
		
		[DataMember(Name="DSR_Info", IsRequired=true, Order=179)]
		public string DSR_Info { get; set; }
		
		[DataMember(Name="Action_Mode", IsRequired=true, Order=180)]
		public string Action_Mode { get; set; }
		
		[DataMember(Name="Reference_Number", IsRequired=true, Order=181)]
		public string Reference_Number { get; set; }
		
		[DataMember(Name="NORM_Tax_Amount", IsRequired=true, Order=182)]
		public string NORM_Tax_Amount { get; set; }
		
		[DataMember(Name="NORM_Proceed_After_tax", IsRequired=true, Order=183)]
		public string NORM_Proceed_After_tax { get; set; }
		
		[DataMember(Name="NORM_Acc_Int", IsRequired=true, Order=184)]
		public string NORM_Acc_Int { get; set; }
		
		[DataMember(Name="RM_Group_Name", IsRequired=true, Order=185)]
		public string RM_Group_Name { get; set; }
		
		[DataMember(Name="OMS_Order_Level", IsRequired=true, Order=186)]
		public string OMS_Order_Level { get; set; }
		
		[DataMember(Name="OMS_Customer_Level", IsRequired=true, Order=187)]
		public string OMS_Customer_Level { get; set; }
		
		[DataMember(Name="OMS_Profit_Spread", IsRequired=true, Order=188)]
		public string OMS_Profit_Spread { get; set; }
		
		[DataMember(Name="OMS_Watch_Type", IsRequired=true, Order=189)]
		public string OMS_Watch_Type { get; set; }
		
		[DataMember(Name="OMS_Watch_Level", IsRequired=true, Order=190)]
		public string OMS_Watch_Level { get; set; }
		
		[DataMember(Name="OMS_Watch_PC", IsRequired=true, Order=191)]
		public string OMS_Watch_PC { get; set; }
		
		[DataMember(Name="OMS_Expiry_Type", IsRequired=true, Order=192)]
		public string OMS_Expiry_Type { get; set; }
		
		/// <summary>
		/// The two expiry dates travel twice: as DateTime elements here and as strings in the
		/// _Local members at Orders 195 and 196. The serializer does not keep the two forms in
		/// step.
		/// </summary>
		[DataMember(Name="OMS_Expiry_Date1", IsRequired=true, Order=193)]
		public DateTime OMS_Expiry_Date1 { get; set; }
		
		[DataMember(Name="OMS_Expiry_Date2", IsRequired=true, Order=194)]
		public DateTime OMS_Expiry_Date2 { get; set; }
		
		[DataMember(Name="OMS_Expiry_Date1_Local", IsRequired=true, Order=195)]
		public string OMS_Expiry_Date1_Local { get; set; }
		
		[DataMember(Name="OMS_Expiry_Date2_Local", IsRequired=true, Order=196)]
		public string OMS_Expiry_Date2_Local { get; set; }
		
		[DataMember(Name="OMS_Issue_Date_Offset", IsRequired=true, Order=197)]
		public string OMS_Issue_Date_Offset { get; set; }
		
		[DataMember(Name="OMS_Payment_Lag", IsRequired=true, Order=198)]
		public string OMS_Payment_Lag { get; set; }
		
		[DataMember(Name="OMS_Unit", IsRequired=true, Order=199)]
		public string OMS_Unit { get; set; }
		
		[DataMember(Name="Hedging_Type", IsRequired=true, Order=200)]
		public string Hedging_Type { get; set; }
		
		/// <summary>
		/// ExecutionDateTime follows the same Kind-based encoding as the other DateTime members.
		/// Order 201 fixes its place between Hedging_Type and PB_Entity.
		/// </summary>
		[DataMember(Name="ExecutionDateTime", IsRequired=true, Order=201)]
		public DateTime ExecutionDateTime { get; set; }
		
		[DataMember(Name="PB_Entity", IsRequired=true, Order=202)]
		public string PB_Entity { get; set; }
		
		[DataMember(Name="CVA_Amt", IsRequired=true, Order=203)]
		public string CVA_Amt { get; set; }
		
		[DataMember(Name="PLE_Amt", IsRequired=true, Order=204)]
		public string PLE_Amt { get; set; }
		
		[DataMember(Name="IFFT_Amt", IsRequired=true, Order=205)]
		public string IFFT_Amt { get; set; }
		
		[DataMember(Name="RDR_Amt", IsRequired=true, Order=206)]
		public string RDR_Amt { get; set; }
		
		/// <summary>
		/// The audit fields, including AuditTimestamp, are strings. The timestamp is not written in
		/// xs:dateTime form; it is carried as whatever text is set.
		/// </summary>
		[DataMember(Name="AuditType", IsRequired=true, Order=207)]
		public string AuditType { get; set; }
		
		[DataMember(Name="AuditTimestamp", IsRequired=true, Order=208)]
		public string AuditTimestamp { get; set; }
		
		[DataMember(Name="AuditorInteractionType", IsRequired=true, Order=209)]
		public string AuditorInteractionType { get; set; }
		
		[DataMember(Name="STP", IsRequired=true, Order=210)]
		public string STP { get; set; }
		
		[DataMember(Name="Recommended", IsRequired=true, Order=211)]
		public string Recommended { get; set; }
		
		[DataMember(Name="RateSource", IsRequired=true, Order=212)]
		public string RateSource { get; set; }
		
		/// <summary>
		/// XML element names are case-sensitive, so this element must appear as lowercase region. A
		/// message carrying Region would not match, and because the member is required, reading it
		/// would fail.
		/// </summary>
		[DataMember(Name="region", IsRequired=true, Order=213)]
		public string region { get; set; }
		
		[DataMember(Name="AI_Per_Bond", IsRequired=true, Order=214)]
		public string AI_Per_Bond { get; set; }
		
		[DataMember(Name="AUTO_INC_ID", IsRequired=true, Order=215)]
		public string AUTO_INC_ID { get; set; }
		
		[DataMember(Name="Bond_Trade_Type", IsRequired=true, Order=216)]
		public string Bond_Trade_Type { get; set; }
		
		[DataMember(Name="Customer_Risk_profile", IsRequired=true, Order=217)]
		public string Customer_Risk_profile { get; set; }
		
		[DataMember(Name="Indicative_Coupon_Rate", IsRequired=true, Order=218)]
		public string Indicative_Coupon_Rate { get; set; }
		
		[DataMember(Name="Indicative_Price", IsRequired=true, Order=219)]
		public string Indicative_Price { get; set; }
		
		[DataMember(Name="Indicative_Yield", IsRequired=true, Order=220)]
		public string Indicative_Yield { get; set; }
		
		[DataMember(Name="IPO_Order_Type", IsRequired=true, Order=221)]
		public string IPO_Order_Type { get; set; }
		
		[DataMember(Name="MaximumPrice", IsRequired=true, Order=222)]
		public string MaximumPrice { get; set; }
		
		/// <summary>
		/// The Name values here mix casing, for example minimum_Coupon and minimumyield. They must
		/// be matched exactly, since the serializer compares names ordinally.
		/// </summary>
		[DataMember(Name="minimum_Coupon", IsRequired=true, Order=223)]
		public string minimum_Coupon { get; set; }
		
		[DataMember(Name="minimumyield", IsRequired=true, Order=224)]
		public string minimumyield { get; set; }
		
		[DataMember(Name="NORM_Customer_Tier", IsRequired=true, Order=225)]
		public string NORM_Customer_Tier { get; set; }
		
		[DataMember(Name="NORM_HoldFundOverideRemark", IsRequired=true, Order=226)]
		public string NORM_HoldFundOverideRemark { get; set; }
		
		[DataMember(Name="NORM_Interface_Field1", IsRequired=true, Order=227)]
		public string NORM_Interface_Field1 { get; set; }
		
		[DataMember(Name="NORM_Interface_Field2", IsRequired=true, Order=228)]
		public string NORM_Interface_Field2 { get; set; }
		
		[DataMember(Name="NORM_Interface_Field3", IsRequired=true, Order=229)]
		public string NORM_Interface_Field3 { get; set; }
		
		[DataMember(Name="NORM_Interface_Field4", IsRequired=true, Order=230)]
		public string NORM_Interface_Field4 { get; set; }
		
		[DataMember(Name="NORM_Interface_Field5", IsRequired=true, Order=231)]
		public string NORM_Interface_Field5 { get; set; }
		
		[DataMember(Name="NORM_Interface_StatusFlags", IsRequired=true, Order=232)]
		public string NORM_Interface_StatusFlags { get; set; }
		
		/// <summary>
		/// The lowercase Name norm_overdraft_reason differs in case from the NORM_ prefix used
		/// elsewhere. Each element is matched by its own exact spelling.
		/// </summary>
		[DataMember(Name="norm_overdraft_reason", IsRequired=true, Order=233)]
		public string norm_overdraft_reason { get; set; }
		
		[DataMember(Name="Product_Risk_profile", IsRequired=true, Order=234)]
		public string Product_Risk_profile { get; set; }
		
		[DataMember(Name="Rejection_Remark", IsRequired=true, Order=235)]
		public string Rejection_Remark { get; set; }
		
		[DataMember(Name="RM_Addon_Info", IsRequired=true, Order=236)]
		public string RM_Addon_Info { get; set; }
		
		/// <summary>
		/// The lowercase element names duration, convexity and discount_margin are required like
		/// every other member. A sender that capitalises them will fail deserialization.
		/// </summary>
		[DataMember(Name="duration", IsRequired=true, Order=237)]
		public string duration { get; set; }
		
		[DataMember(Name="convexity", IsRequired=true, Order=238)]
		public string convexity { get; set; }
		
		[DataMember(Name="discount_margin", IsRequired=true, Order=239)]
		public string discount_margin { get; set; }
		
		[DataMember(Name="Stripped_Yield", IsRequired=true, Order=240)]
		public string Stripped_Yield { get; set; }
		
		[DataMember(Name="Current_yield", IsRequired=true, Order=241)]
		public string Current_yield { get; set; }
		
		[DataMember(Name="Cancelled_Nominal_Amt", IsRequired=true, Order=242)]
		public string Cancelled_Nominal_Amt { get; set; }
		
		[DataMember(Name="Bond_RTD_Flag", IsRequired=true, Order=243)]
		public string Bond_RTD_Flag { get; set; }
    }
}
