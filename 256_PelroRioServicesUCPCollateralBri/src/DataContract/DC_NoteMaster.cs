/*
 * Holds one note master record as a plain data contract: identifiers, prices and rates, dates,
 * flags, audit stamps and an optional document payload, each exposed as a public auto-property.
 * The class has no methods, constructors or validation. Callers fill the properties, and
 * DataContractSerializer, or anything else that honours these attributes, writes each marked
 * member as an element, sorted by its Order value. Any rule about ranges or about how members
 * relate must therefore be enforced by the code that fills or reads the object. Value-type members
 * fall back to their defaults when unset, so 0, false, TimeSpan.Zero and DateTime.MinValue also
 * mean "absent".
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.UCPCollateralBridge.DataContract
{
    /// <summary>
    /// Only members marked DataMember are serialized. No Name or Namespace is given, so each
    /// element name is the property name exactly, case included, and the contract namespace is
    /// derived from the CLR namespace. Renaming a property or moving the class therefore changes
    /// the wire format that peers must match.
    /// </summary>
    [DataContract]
    public class DC_NoteMaster
    {
        #region Data Members 
        /// <summary>
        /// Order fixes the element sequence on the wire, and DataContractSerializer expects
        /// incoming elements in that sequence. An element that arrives out of place is not bound,
        /// and its property keeps its default. Keep existing numbers stable. Note_Master_Id, being
        /// a long, reads as 0 when its element is missing.
        /// </summary>
        [DataMember(Order = 0)]
        public long Note_Master_Id { get; set; }

        [DataMember(Order = 1)]
        public string Product_Name { get; set; }

        [DataMember(Order = 2)]
        public long Template_Sr_No { get; set; }

        [DataMember(Order = 3)]
        public string Issuer { get; set; }

        [DataMember(Order = 4)]
        public string Asset { get; set; }

        [DataMember(Order = 5)]
        public string Exchange { get; set; }

        [DataMember(Order = 6)]
        public string Counterparty { get; set; }

        [DataMember(Order = 7)]
        public string Type { get; set; }

        [DataMember(Order = 8)]
        public string Guarantor { get; set; }

        [DataMember(Order = 9)]
        public string RM { get; set; }

        /// <summary>
        /// Number_Of_Units is a float rather than an integer type, so fractional unit counts such
        /// as 2.5 are representable. Multiplying it by a float price compounds the rounding of both
        /// operands.
        /// </summary>
        [DataMember(Order = 10)]
        public float Number_Of_Units { get; set; }

        [DataMember(Order = 11)]
        public string Currency { get; set; }

        /// <summary>
        /// Nominal_Amount and the other amounts, prices and rates are single-precision floats with
        /// about seven significant digits. For example, 123456789.12 is stored as 123456792,
        /// because floats of that size are spaced 8 apart. Code needing exact monetary values
        /// receives them after that rounding has already happened.
        /// </summary>
        [DataMember(Order = 12)]
        public float Nominal_Amount { get; set; }

        /// <summary>
        /// Trade_Date and every other DateTime member are non-nullable, so an unset date is
        /// serialized as DateTime.MinValue rather than omitted. Readers must test for that value
        /// explicitly. The DateTime Kind also travels: Utc values get a Z suffix and Local values
        /// an offset, while Unspecified values carry no zone at all.
        /// </summary>
        [DataMember(Order = 13)]
        public DateTime Trade_Date { get; set; }

        [DataMember(Order = 14)]
        public DateTime Strike_Date { get; set; }

        [DataMember(Order = 15)]
        public DateTime Valuation_Date { get; set; }

        [DataMember(Order = 16)]
        public DateTime Value_Date { get; set; }

        [DataMember(Order = 17)]
        public DateTime Maturity_Date { get; set; }

        [DataMember(Order = 18)]
        public DateTime Published_DateTime { get; set; }

        /// <summary>
        /// Tenor and YearBasis are ints that default to 0 when unset. Any calculation that divides
        /// by YearBasis must treat 0 as "not supplied" instead of using it.
        /// </summary>
        [DataMember(Order = 19)]
        public int Tenor { get; set; }

        [DataMember(Order = 20)]
        public int YearBasis { get; set; }

        [DataMember(Order = 21)]
        public float Settlement_Amount { get; set; }

        [DataMember(Order = 22)]
        public string Redemption_Formula { get; set; }

        [DataMember(Order = 23)]
        public float Profit { get; set; }

        [DataMember(Order = 24)]
        public float Cost { get; set; }

        [DataMember(Order = 25)]
        public float Issue_Price { get; set; }

        [DataMember(Order = 26)]
        public float Strike_Price { get; set; }

        [DataMember(Order = 27)]
        public float Dealer_Price { get; set; }

        [DataMember(Order = 28)]
        public float Customer_Price { get; set; }

        [DataMember(Order = 29)]
        public float Current_Spot { get; set; }

        [DataMember(Order = 30)]
        public float Published_Spot { get; set; }

        [DataMember(Order = 31)]
        public float Strike_Price_Percentage { get; set; }

        [DataMember(Order = 32)]
        public float Interest_Rate { get; set; }

        [DataMember(Order = 33)]
        public float Participation_Rate { get; set; }

        [DataMember(Order = 34)]
        public float Minimum_Issue_Size { get; set; }

        [DataMember(Order = 35)]
        public float Maximum_Issue_Size { get; set; }

        [DataMember(Order = 36)]
        public float Minimum_Investment_Amount { get; set; }

        [DataMember(Order = 37)]
        public float Minimum_Subsequent_Amount { get; set; }

        [DataMember(Order = 38)]
        public float Denomination { get; set; }

        [DataMember(Order = 39)]
        public float Capital_Guaranteed_Amount { get; set; }

        [DataMember(Order = 40)]
        public float Principal_Protected_Amount { get; set; }

        [DataMember(Order = 41)]
        public float Note_Delta { get; set; }

        /// <summary>
        /// Tranche_YN_Flag is a bool, yet many other YN members, such as Callable_YN and
        /// Active_YN_Flag, are strings. The string ones carry whatever text the sender put in,
        /// including null, so consumers cannot read both kinds the same way.
        /// </summary>
        [DataMember(Order = 42)]
        public bool Tranche_YN_Flag { get; set; }

        [DataMember(Order = 43)]
        public DateTime Launch_Date { get; set; }

        [DataMember(Order = 44)]
        public string Launched_By { get; set; }

        [DataMember(Order = 45)]
        public DateTime Open_Date { get; set; }

        [DataMember(Order = 46)]
        public DateTime Close_Date { get; set; }

        [DataMember(Order = 47)]
        public float Capital_Protected_PC { get; set; }

        /// <summary>
        /// The Order numbers skip 48 here. Gaps are allowed because only relative order counts, so
        /// Indicative_Participation_Rate is still written directly after Capital_Protected_PC.
        /// </summary>
        [DataMember(Order = 49)]
        public float Indicative_Participation_Rate { get; set; }

        [DataMember(Order = 50)]
        public float Actual_Participation_Rate { get; set; }

        [DataMember(Order = 51)]
        public string AllowExtensionOfOffer_YN { get; set; }

        [DataMember(Order = 52)]
        public string Callable_YN { get; set; }

        [DataMember(Order = 53)]
        public float Customer_Yield { get; set; }

        [DataMember(Order = 54)]
        public float Internal_Cost { get; set; }

        [DataMember(Order = 55)]
        public string GFM_Distributors { get; set; }

        [DataMember(Order = 56)]
        public string Discounted_YN { get; set; }

        [DataMember(Order = 57)]
        public string PreHedged_YN { get; set; }

        [DataMember(Order = 58)]
        public string AssetClass { get; set; }

        [DataMember(Order = 59)]
        public long Entity_ID { get; set; }

        [DataMember(Order = 60)]
        public float Trigger_Amount_Warning { get; set; }

        [DataMember(Order = 61)]
        public float Minimum_Tolerence_Amount { get; set; }

        [DataMember(Order = 62)]
        public float Maximum_Tolerence_Amount { get; set; }

        [DataMember(Order = 63)]
        public long Template_ID { get; set; }

        [DataMember(Order = 64)]
        public string Remarks { get; set; }

        /// <summary>
        /// Active_YN_Flag and Verify_YN_Flag are followed by created, verified and deactivated
        /// pairs, each a user string plus a DateTime. An unset stamp reads as MinValue and an unset
        /// user as null, and the class does not keep the two halves of a pair consistent.
        /// </summary>
        [DataMember(Order = 65)]
        public string Active_YN_Flag { get; set; }

        [DataMember(Order = 66)]
        public string Verify_YN_Flag { get; set; }

        [DataMember(Order = 67)]
        public string Created_By { get; set; }

        [DataMember(Order = 68)]
        public DateTime Created_At { get; set; }

        [DataMember(Order = 69)]
        public string Verified_By { get; set; }

        [DataMember(Order = 70)]
        public DateTime Verified_At { get; set; }

        [DataMember(Order = 71)]
        public string Deactivated_By { get; set; }

        [DataMember(Order = 72)]
        public DateTime Deactivated_At { get; set; }

        [DataMember(Order = 73)]
        public string Misc1 { get; set; }

        [DataMember(Order = 74)]
        public string Misc2 { get; set; }

        [DataMember(Order = 75)]
        public string Misc3 { get; set; }

        [DataMember(Order = 76)]
        public string Misc4 { get; set; }

        [DataMember(Order = 77)]
        public string Misc5 { get; set; }

        /// <summary>
        /// ThresholdAmountForNonAICustomer is a float and Accredited_Investor_YN a bool. The
        /// contract does not tie them together, so any rule combining them lives in the code that
        /// reads them.
        /// </summary>
        [DataMember(Order = 78)]
        public float ThresholdAmountForNonAICustomer { get; set; }

        [DataMember(Order = 79)]
        public bool Accredited_Investor_YN { get; set; }

        [DataMember(Order = 80)]
        public float PerUnit_Equivalent_Amount { get; set; }

        [DataMember(Order = 81)]
        public string Misc6 { get; set; }

        [DataMember(Order = 82)]
        public string Product_Type_To_Automate { get; set; }

        [DataMember(Order = 83)]
        public bool Certificate_YN { get; set; }

        [DataMember(Order = 84)]
        public string Sub_Entity_Code { get; set; }

        [DataMember(Order = 85)]
        public string Principal_Exchange_YN { get; set; }

        /// <summary>
        /// Debit_CutOff_Date is a string, unlike the DateTime dates around it. Its text is passed
        /// through unparsed, and no date format is enforced by this contract.
        /// </summary>
        [DataMember(Order = 86)]
        public string Debit_CutOff_Date { get; set; }

        [DataMember(Order = 87)]
        public string Withholding_Tax_Applicable_YN { get; set; }

        /// <summary>
        /// NM_Entity_ID is a separate long from Entity_ID at Order 59. Both default to 0
        /// independently, and nothing here copies one into the other.
        /// </summary>
        [DataMember(Order = 88)]
        public long NM_Entity_ID { get; set; }

        [DataMember(Order = 89)]
        public float Maximum_Certificate_Amount { get; set; }

        [DataMember(Order = 90)]
        public string Strategy_Code { get; set; }

        [DataMember(Order = 91)]
        public bool Transferable_YN_Flag { get; set; }

        [DataMember(Order = 92)]
        public DateTime Date_Of_SC_Approval { get; set; }

        [DataMember(Order = 93)]
        public string Product_Type { get; set; }

        [DataMember(Order = 94)]
        public string Organization_Code1 { get; set; }

        [DataMember(Order = 95)]
        public string Organization_Code2 { get; set; }

        [DataMember(Order = 96)]
        public string Secret_Key2 { get; set; }

        [DataMember(Order = 97)]
        public string Secret_Key1 { get; set; }

        /// <summary>
        /// The C_ members from Order 98 to 119 form their own set of currency, rate, frequency,
        /// lot, strike, barrier and date fields. They are independent of Currency, Interest_Rate,
        /// Trade_Date and the others above, and nothing in the class keeps the two sets in step.
        /// </summary>
        [DataMember(Order = 98)]
        public string C_Note_Currency { get; set; }

        [DataMember(Order = 99)]
        public float C_Interest_Rate_PA { get; set; }

        [DataMember(Order = 100)]
        public string C_Settlement_Frequency { get; set; }

        [DataMember(Order = 101)]
        public string C_Fixing_Frequency { get; set; }

        [DataMember(Order = 102)]
        public float C_Lot_Size { get; set; }

        [DataMember(Order = 103)]
        public string C_Note_Delivery { get; set; }

        [DataMember(Order = 104)]
        public float C_Note_Strike_PC { get; set; }

        [DataMember(Order = 105)]
        public float C_Note_Barrier_PC { get; set; }

        [DataMember(Order = 106)]
        public DateTime C_Trade_Date { get; set; }

        [DataMember(Order = 107)]
        public DateTime C_Value_Date { get; set; }

        [DataMember(Order = 108)]
        public DateTime C_Fixing_Date { get; set; }

        [DataMember(Order = 109)]
        public DateTime C_Maturity_Date { get; set; }

        /// <summary>
        /// The four C_YN_ members are bools, so a missing element reads back as false. A receiver
        /// cannot tell "explicitly false" from "not sent".
        /// </summary>
        [DataMember(Order = 110)]
        public bool C_YN_Direct_Deal { get; set; }

        [DataMember(Order = 111)]
        public bool C_YN_Order_Input { get; set; }

        [DataMember(Order = 112)]
        public bool C_YN_Note_Master { get; set; }

        [DataMember(Order = 113)]
        public bool C_YN_Auto_Rules { get; set; }

        [DataMember(Order = 114)]
        public long C_Document_Template_ID { get; set; }

        [DataMember(Order = 115)]
        public string C_Settled_IN { get; set; }

        /// <summary>
        /// C_Fixing_Start_Point and C_Fixing_End_Point are ints, while C_Fixing_Start_Date and
        /// C_Fixing_End_Date are DateTimes. Both forms are stored side by side, and neither is
        /// derived from the other here.
        /// </summary>
        [DataMember(Order = 116)]
        public int C_Fixing_Start_Point { get; set; }

        [DataMember(Order = 117)]
        public int C_Fixing_End_Point { get; set; }

        [DataMember(Order = 118)]
        public DateTime C_Fixing_Start_Date { get; set; }

        [DataMember(Order = 119)]
        public DateTime C_Fixing_End_Date { get; set; }

        /// <summary>
        /// The PC and PC_PA members are plain floats. The contract does not fix whether five
        /// percent is carried as 5 or as 0.05, so producer and consumer must agree on the scale.
        /// </summary>
        [DataMember(Order = 120)]
        public float PREM_PAYABLE_PC { get; set; }

        [DataMember(Order = 121)]
        public float PREM_RECEIVABLE_PC { get; set; }

        [DataMember(Order = 122)]
        public float ORD_INTEREST_PC_PA { get; set; }

        [DataMember(Order = 123)]
        public float DEPO_INTEREST_PC_PA { get; set; }

        [DataMember(Order = 124)]
        public float AMT_VOLATILITY_PC { get; set; }

        [DataMember(Order = 125)]
        public float STRIKE_VOLATILITY_PC { get; set; }

        [DataMember(Order = 126)]
        public float AMT_VOLATILITY2_PC { get; set; }

        [DataMember(Order = 127)]
        public float Dividend_PC { get; set; }

        [DataMember(Order = 128)]
        public long OptionDays { get; set; }

        [DataMember(Order = 129)]
        public string Exotic_Type { get; set; }

        [DataMember(Order = 130)]
        public string Exotic_Remark { get; set; }

        [DataMember(Order = 131)]
        public string Exotic_Misc1 { get; set; }

        [DataMember(Order = 132)]
        public string Exotic_Misc2 { get; set; }

        [DataMember(Order = 133)]
        public string Exotic_Misc3 { get; set; }

        [DataMember(Order = 134)]
        public string Exotic_Misc4 { get; set; }

        [DataMember(Order = 135)]
        public string Exotic_Misc5 { get; set; }

        [DataMember(Order = 136)]
        public DateTime Exotic_Date1 { get; set; }

        [DataMember(Order = 137)]
        public DateTime Exotic_Date2 { get; set; }

        [DataMember(Order = 138)]
        public DateTime Exotic_Date3 { get; set; }

        [DataMember(Order = 139)]
        public string Restructured_YN { get; set; }

        [DataMember(Order = 140)]
        public DateTime Restructuring_Offer_start { get; set; }

        [DataMember(Order = 141)]
        public DateTime Restructuring_Offer_end { get; set; }

        /// <summary>
        /// Restructure_Parent_NM_Id is a decimal, not a long like Note_Master_Id. Converting it
        /// with an explicit cast to long truncates any fraction (12.9 becomes 12) and throws
        /// OverflowException above 9,223,372,036,854,775,807.
        /// </summary>
        [DataMember(Order = 142)]
        public decimal Restructure_Parent_NM_Id { get; set; }

        /// <summary>
        /// The Callable and Puttable groups each hold an offset in days, a frequency string, and
        /// start and end dates. The frequency is free text, and the contract does not check that
        /// the start date precedes the end date.
        /// </summary>
        [DataMember(Order = 143)]
        public long Callable_Offset_Days { get; set; }

        [DataMember(Order = 144)]
        public string Callable_Frequency { get; set; }

        [DataMember(Order = 145)]
        public DateTime Callable_Schedule_StartDate { get; set; }

        [DataMember(Order = 146)]
        public DateTime Callable_Schedule_EndDate { get; set; }

        [DataMember(Order = 147)]
        public long Puttable_Offset_Days { get; set; }

        [DataMember(Order = 148)]
        public string Puttable_Frequency { get; set; }

        [DataMember(Order = 149)]
        public DateTime Puttable_Schedule_StartDate { get; set; }

        [DataMember(Order = 150)]
        public DateTime Puttable_Schedule_EndDate { get; set; }

        /// <summary>
        /// IPO_Bid_Price_Upper and IPO_Bid_Price_Lower are independent floats. Nothing here ensures
        /// the lower bound is at most the upper one.
        /// </summary>
        [DataMember(Order = 151)]
        public float IPO_Bid_Price_Upper { get; set; }

        [DataMember(Order = 152)]
        public float IPO_Bid_Price_Lower { get; set; }

        [DataMember(Order = 153)]
        public string ISIN { get; set; }

        /// <summary>
        /// dealing_online_time_window and dealing_phone_time_window start in lowercase, and their
        /// element names keep that casing. Element matching is case-sensitive, so a peer sending
        /// Dealing_Online_Time_Window would leave this property null.
        /// </summary>
        [DataMember(Order = 154)]
        public string dealing_online_time_window { get; set; }

        [DataMember(Order = 155)]
        public string dealing_phone_time_window { get; set; }

        /// <summary>
        /// The Dealing_Phone_From/To and Dealing_Online_From/To members are strings, while the
        /// order maximum and minimum members that follow are floats. No parsing or range check
        /// links a time window to its limits.
        /// </summary>
        [DataMember(Order = 156)]
        public string Dealing_Phone_From { get; set; }

        [DataMember(Order = 157)]
        public string Dealing_Phone_To { get; set; }

        [DataMember(Order = 158)]
        public float Dealing_Phone_Order_Max { get; set; }

        [DataMember(Order = 159)]
        public float Dealing_Phone_Order_Min { get; set; }

        [DataMember(Order = 160)]
        public string Dealing_Online_From { get; set; }

        [DataMember(Order = 161)]
        public string Dealing_Online_To { get; set; }

        [DataMember(Order = 162)]
        public float Dealing_Online_Order_Max { get; set; }

        [DataMember(Order = 163)]
        public float Dealing_Online_Order_Min { get; set; }

        /// <summary>
        /// Note_Price_Link is a decimal, so it is written as exact xs:decimal text without the
        /// float rounding applied to the prices. Link_No, next to it, is a long.
        /// </summary>
        [DataMember(Order = 164)]
        public decimal Note_Price_Link { get; set; }

        [DataMember(Order = 165)]
        public long Link_No { get; set; }

        [DataMember(Order = 166)]
        public bool ZeroCost_YN { get; set; }

        [DataMember(Order = 167)]
        public float Base_Equivalent_Margin { get; set; }

        [DataMember(Order = 168)]
        public float Base_Equivalent_Amount { get; set; }

        /// <summary>
        /// The latest and previous bid, ask and traded spots, and the daily high, low, open and
        /// previous close, are all independent floats. Nothing enforces bid at most ask or
        /// Daily_Low at most Daily_High.
        /// </summary>
        [DataMember(Order = 169)]
        public float Latest_Spot_Bid { get; set; }

        [DataMember(Order = 170)]
        public float Latest_Spot_Ask { get; set; }

        [DataMember(Order = 171)]
        public float Latest_Spot_Traded { get; set; }

        [DataMember(Order = 172)]
        public float Previous_Spot_Bid { get; set; }

        [DataMember(Order = 173)]
        public float Previous_Spot_Ask { get; set; }

        [DataMember(Order = 174)]
        public float Previous_Spot_Traded { get; set; }

        [DataMember(Order = 175)]
        public float Daily_High { get; set; }

        [DataMember(Order = 176)]
        public float Daily_Low { get; set; }

        [DataMember(Order = 177)]
        public float Daily_Open { get; set; }

        [DataMember(Order = 178)]
        public float Previous_Close { get; set; }

        [DataMember(Order = 179)]
        public float Latest_Bid_Quantity { get; set; }

        [DataMember(Order = 180)]
        public float Latest_Ask_Quantity { get; set; }

        [DataMember(Order = 181)]
        public string Order_Type { get; set; }

        [DataMember(Order = 182)]
        public string Order_Expiry { get; set; }

        [DataMember(Order = 183)]
        public string Order_Trigger_Price { get; set; }

        [DataMember(Order = 184)]
        public string Outgoing_FIX_Message { get; set; }

        [DataMember(Order = 185)]
        public string Incoming_FIX_Message { get; set; }

        [DataMember(Order = 186)]
        public float NM_Watch_Level_Target { get; set; }

        [DataMember(Order = 187)]
        public float NM_Watch_Level_Market { get; set; }

        [DataMember(Order = 188)]
        public string NM_Watch_Underlying_Code { get; set; }

        [DataMember(Order = 189)]
        public string NM_Pricing_Preference { get; set; }

        [DataMember(Order = 190)]
        public string NM_Pricing_Response { get; set; }

        [DataMember(Order = 191)]
        public string Option_cut { get; set; }

        [DataMember(Order = 192)]
        public string Local_Business_Date { get; set; }

        /// <summary>
        /// Local_Business_Date is a string while Local_Creation_Time is a DateTime. The two are
        /// neither parsed against nor compared with each other here.
        /// </summary>
        [DataMember(Order = 193)]
        public DateTime Local_Creation_Time { get; set; }

        [DataMember(Order = 194)]
        public string Series_No { get; set; }

        [DataMember(Order = 195)]
        public int Note_Risk_Score { get; set; }

        [DataMember(Order = 196)]
        public string Redemption_Basis { get; set; }

        [DataMember(Order = 197)]
        public string Product_Catagory { get; set; }

        [DataMember(Order = 198)]
        public string denomination_Ccy { get; set; }

        [DataMember(Order = 199)]
        public float Max_Orders_Per_Product { get; set; }

        [DataMember(Order = 200)]
        public float Target_Coupon { get; set; }

        [DataMember(Order = 201)]
        public float Rebate { get; set; }

        [DataMember(Order = 202)]
        public string Termsheet_Name { get; set; }

        [DataMember(Order = 203)]
        public float Upfront { get; set; }

        [DataMember(Order = 204)]
        public string Note_Issuer_Type { get; set; }

        [DataMember(Order = 205)]
        public float Note_Product_Rating { get; set; }

        [DataMember(Order = 206)]
        public string Note_Scheme_Type { get; set; }

        [DataMember(Order = 207)]
        public string Note_Asset_Class { get; set; }

        [DataMember(Order = 208)]
        public DateTime Last_Updated_At { get; set; }

        [DataMember(Order = 209)]
        public string Last_Updated_By { get; set; }

        [DataMember(Order = 210)]
        public string Document_Uploaded_YN { get; set; }

        [DataMember(Order = 211)]
        public DateTime Document_Uploaded_At { get; set; }

        [DataMember(Order = 212)]
        public string Document_Uploaded_By { get; set; }

        /// <summary>
        /// Document_File is serialized as a single base64 element, which grows to about four thirds
        /// of the byte length; a 3,000-byte file becomes 4,000 characters. The whole file is held
        /// in memory together with the record. A null array is sent as a nil element and read back
        /// as null, which stays distinct from an empty array.
        /// </summary>
        [DataMember(Order = 213)]
        public byte[] Document_File { get; set; }

        [DataMember(Order = 214)]
        public string CutOff_Time { get; set; }

        [DataMember(Order = 215)]
        public string Document_File_Name { get; set; }

        [DataMember(Order = 216)]
        public string Document_File_Extension { get; set; }

        [DataMember(Order = 217)]
        public string Document_File_Path { get; set; }

        [DataMember(Order = 218)]
        public string Soft_Tenor { get; set; }

        [DataMember(Order = 219)]
        public string Coupon_Frequency { get; set; }

        [DataMember(Order = 220)]
        public string NM_Sn_Code_All { get; set; }

        [DataMember(Order = 221)]
        public float NM_Previous_Effective_Coupon { get; set; }

        [DataMember(Order = 222)]
        public float NM_Effective_Coupon { get; set; }

        [DataMember(Order = 223)]
        public DateTime NM_Last_Coupon_Date { get; set; }

        [DataMember(Order = 224)]
        public float Note_Board_Rate { get; set; }

        [DataMember(Order = 225)]
        public float Ordinary_Int_Amt { get; set; }

        [DataMember(Order = 226)]
        public bool Pricelist_YN { get; set; }

        [DataMember(Order = 227)]
        public long NM_Fixing_Source { get; set; }

        /// <summary>
        /// NM_Airbag_PC, NM_Put_strike and NM_Accrual_strike are strings. Any numeric use requires
        /// the reader to parse them with its own culture and format rules.
        /// </summary>
        [DataMember(Order = 228)]
        public string NM_Airbag_PC { get; set; }

        [DataMember(Order = 229)]
        public string NM_Airbag_Type { get; set; }

        [DataMember(Order = 230)]
        public string NM_Put_strike { get; set; }

        [DataMember(Order = 231)]
        public string Order_Entry_Type { get; set; }

        [DataMember(Order = 232)]
        public float NM_Counterparty_Upfront { get; set; }

        [DataMember(Order = 233)]
        public string NM_Other_Features { get; set; }

        [DataMember(Order = 234)]
        public string NM_KnockIn { get; set; }

        [DataMember(Order = 235)]
        public string Note_Issuer_Date_Offsetv { get; set; }

        [DataMember(Order = 236)]
        public string NM_Accrual_strike { get; set; }

        [DataMember(Order = 237)]
        public float Note_Hedge_Amount { get; set; }

        [DataMember(Order = 238)]
        public float Note_Hedge_Quantity { get; set; }

        [DataMember(Order = 239)]
        public string Note_Hedged_YN { get; set; }

        [DataMember(Order = 240)]
        public int Freq_Count { get; set; }

        [DataMember(Order = 241)]
        public string Rebate_Type { get; set; }

        [DataMember(Order = 242)]
        public string IR_Callable_YN { get; set; }

        [DataMember(Order = 243)]
        public float Fixed_Coupon { get; set; }

        [DataMember(Order = 244)]
        public float Coupon_Factor { get; set; }

        [DataMember(Order = 245)]
        public float Coupon_Floor { get; set; }

        [DataMember(Order = 246)]
        public float Coupon_Cap { get; set; }

        [DataMember(Order = 247)]
        public string Price_Updated_YN { get; set; }

        [DataMember(Order = 248)]
        public string Note_Order_Type { get; set; }

        [DataMember(Order = 249)]
        public string Note_KO_Frequency_Type { get; set; }

        [DataMember(Order = 250)]
        public float Daily_Accumalation_Equities { get; set; }

        [DataMember(Order = 251)]
        public float Guaranteed_Days { get; set; }

        /// <summary>
        /// Leverage_ratio is a string, while the neighbouring Guaranteed_Days and MaxNoAcc_days are
        /// floats. Numeric handling of it is left to the consumer.
        /// </summary>
        [DataMember(Order = 252)]
        public string Leverage_ratio { get; set; }

        [DataMember(Order = 253)]
        public float MaxNoAcc_days { get; set; }

        /// <summary>
        /// NORM_IF is a bool defaulting to false, beside the string NORM_PAIR and the float
        /// NORM_FXRate. The contract leaves the pair and rate unchecked whatever the flag holds.
        /// </summary>
        [DataMember(Order = 254)]
        public bool NORM_IF { get; set; }

        [DataMember(Order = 255)]
        public string NORM_PAIR { get; set; }

        [DataMember(Order = 256)]
        public float NORM_FXRate { get; set; }

        [DataMember(Order = 257)]
        public DateTime Holding_Date { get; set; }

        [DataMember(Order = 258)]
        public string Coupon_Payment_YN { get; set; }

        [DataMember(Order = 259)]
        public string Coupon_PaymentType { get; set; }

        [DataMember(Order = 260)]
        public string Reference_Number { get; set; }

        [DataMember(Order = 261)]
        public string Product_Display_Name { get; set; }

        /// <summary>
        /// times is a TimeSpan, which DataContractSerializer writes as an XML duration; for
        /// example, 1 hour 30 minutes becomes PT1H30M. Its default, TimeSpan.Zero, cannot be told
        /// apart from an explicit zero.
        /// </summary>
        [DataMember(Order = 262)]
        public TimeSpan times { get; set; }

        [DataMember(Order = 263)]
        public float Accrued_Int { get; set; }

        [DataMember(Order = 264)]
        public DateTime record_date { get; set; }

        [DataMember(Order = 265)]
        public string Curve_Code { get; set; }

        [DataMember(Order = 266)]
        public float Credit_Spread { get; set; }

        [DataMember(Order = 267)]
        public string PromotionYN { get; set; }

        [DataMember(Order = 268)]
        public string Last_Active_YN_Flag { get; set; }

        [DataMember(Order = 269)]
        public string Note_Tree_Display_Sequence { get; set; }

        [DataMember(Order = 270)]
        public string VariablePriceYN { get; set; }

        [DataMember(Order = 271)]
        public string AllowOfferExtension { get; set; }

        [DataMember(Order = 272)]
        public string SoftLimit { get; set; }

        [DataMember(Order = 273)]
        public string SpotLimit { get; set; }

        [DataMember(Order = 274)]
        public string NM_NOTE_SOURCE { get; set; }

        /// <summary>
        /// The LatestUnwind members hold a serial number, created, verified and rejected user and
        /// time stamps, and a bool active flag. As value types, unset stamps read as MinValue and
        /// the flag as false.
        /// </summary>
        [DataMember(Order = 275)]
        public DateTime LatestUnwindCreatedAt { get; set; }

        [DataMember(Order = 276)]
        public string LatestUnwindCreatedBy { get; set; }

        [DataMember(Order = 277)]
        public string LatestUnwindSerialNo { get; set; }

        [DataMember(Order = 278)]
        public DateTime LatestUnwindVerifiedAt { get; set; }

        [DataMember(Order = 279)]
        public string LatestUnwindVerifiedBy { get; set; }

        [DataMember(Order = 280)]
        public DateTime LatestUnwindRejectedAt { get; set; }

        [DataMember(Order = 281)]
        public string LatestUnwindRejectedBy { get; set; }

        [DataMember(Order = 282)]
        public bool LatestUnwindActiveYN { get; set; }

        [DataMember(Order = 283)]
        public DateTime NM_Next_Coupon_Date { get; set; }

        [DataMember(Order = 284)]
        public string FX1 { get; set; }

        [DataMember(Order = 285)]
        public bool Recommend_YN { get; set; }

        [DataMember(Order = 286)]
        public string Hedging_Type { get; set; }

        [DataMember(Order = 287)]
        public long Template_Instance { get; set; }

        [DataMember(Order = 288)]
        public string RecepieFlag { get; set; }

        /// <summary>
        /// PelroRioTradeNo, ExternalTradeNo, DCDRFQId and ExternalRFQId are strings defaulting to
        /// null. No format or uniqueness is enforced here.
        /// </summary>
        [DataMember(Order = 289)]
        public string PelroRioTradeNo { get; set; }

        [DataMember(Order = 290)]
        public string ExternalTradeNo { get; set; }

        [DataMember(Order = 291)]
        public string DCDRFQId { get; set; }

        [DataMember(Order = 292)]
        public string ExternalRFQId { get; set; }

        [DataMember(Order = 293)]
        public string lipperfeed_yn { get; set; }

        [DataMember(Order = 294)]
        public string Notional_band { get; set; }

        [DataMember(Order = 295)]
        public string Hedge_Position { get; set; }

        [DataMember(Order = 296)]
        public string Inventory_type { get; set; }

        [DataMember(Order = 297)]
        public string MarketScenario { get; set; }

        /// <summary>
        /// MarketScenario_Correlarion is a float, while the Corr_ members that follow are strings.
        /// They are set and read independently of each other.
        /// </summary>
        [DataMember(Order = 298)]
        public float MarketScenario_Correlarion { get; set; }

        [DataMember(Order = 299)]
        public string Recommandation_Direction { get; set; }

        [DataMember(Order = 300)]
        public string Corr_China_Mkt_Crash { get; set; }

        [DataMember(Order = 301)]
        public string Corr_Greece_Default { get; set; }

        [DataMember(Order = 302)]
        public string Corr_Fed_Interest_Hike { get; set; }

        [DataMember(Order = 303)]
        public string CA_Conversion_Parameter { get; set; }

        [DataMember(Order = 304)]
        public string CA_Remark { get; set; }

        /// <summary>
        /// Rule_Process_Status_Flag has the highest Order, 305, so it is written last. A new member
        /// needs a larger Order to land after it instead of being inserted into the middle of the
        /// sequence.
        /// </summary>
        [DataMember(Order = 305)]
        public string Rule_Process_Status_Flag { get; set; }

        #endregion Data Members

    }
}
