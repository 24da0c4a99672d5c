/*
 * Carries one deal's full record of 101 values through the WCF data contract serializer, and holds
 * no logic of its own. Each property is an opt-in DataMember with an explicit Order from 1 to 101
 * and IsRequired set. The wire element order therefore follows those numbers, and a message
 * missing any element fails to deserialize. Values are mixed in type: most are strings, the rest
 * double, int, float, DateTime or one bool. The serializer builds instances without running a
 * constructor, so a default added through a property initializer would not survive
 * deserialization.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UCPCTL
{
  /// <summary>
  /// With no Name or Namespace argument, the contract is named DealDetails and its namespace comes
  /// from the CLR namespace, so renaming or moving the class changes the identity peers must match.
  /// </summary>
  [DataContract]
    public class DealDetails
    {
        /// <summary>
        /// IsRequired makes deserialization throw SerializationException when the element is
        /// absent. A null string is still written, as a nil element, so required means present on
        /// the wire, not non-empty.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int Template_ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Template_Code { get; set; }

        /// <summary>
        /// Carried as text while Initial_Notional and Current_Notional are double; the contract
        /// applies no numeric check, so the sender's format reaches the receiver unchanged.
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public string Nominal_Amt { get; set; }

        /// <summary>
        /// An unassigned double is written as 0, which a receiver cannot tell apart from a real
        /// zero, because value types are emitted by default.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public double Initial_Notional { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public double Current_Notional { get; set; }

        /// <summary>
        /// A string here but a double in LegDetails, so moving it between the two contracts needs
        /// an explicit parse or format.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string No_Of_Shares { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string Hedging_Type { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public string Book_Name { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public string Customer_Name { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public string Created_By { get; set; }

        [DataMember(Order = 11, IsRequired = true)]
        public int Customer_Id { get; set; }

        [DataMember(Order = 12, IsRequired = true)]
        public string Note_Deal_Id { get; set; }

        [DataMember(Order = 13, IsRequired = true)]
        public int RO_Id { get; set; }

        [DataMember(Order = 14, IsRequired = true)]
        public int Parent_PO_ID { get; set; }

        [DataMember(Order = 15, IsRequired = true)]
        public string Customer_Cash_AC_Number { get; set; }

        [DataMember(Order = 16, IsRequired = true)]
        public string CounterPartyName { get; set; }

        [DataMember(Order = 17, IsRequired = true)]
        public string Deal_Customer_Type { get; set; }

        [DataMember(Order = 18, IsRequired = true)]
        public string Link_No { get; set; }

        [DataMember(Order = 19, IsRequired = true)]
        public string BS_Direction { get; set; }

        [DataMember(Order = 20, IsRequired = true)]
        public string Note_Product_Name { get; set; }

        [DataMember(Order = 21, IsRequired = true)]
        public double Fee1_Amt { get; set; }

        [DataMember(Order = 22, IsRequired = true)]
        public string Fee1_Ccy { get; set; }

        [DataMember(Order = 23, IsRequired = true)]
        public string Initial_MR_Pct { get; set; }

        /// <summary>
        /// Members whose names contain YN are strings, so any text is accepted; ProductMode is the
        /// only bool in this class.
        /// </summary>
        [DataMember(Order = 24, IsRequired = true)]
        public string Solicited_YN { get; set; }

        [DataMember(Order = 25, IsRequired = true)]
        public double Customer_Price { get; set; }

        [DataMember(Order = 26, IsRequired = true)]
        public string Bank_Cash_AC_Number { get; set; }

        [DataMember(Order = 27, IsRequired = true)]
        public double Total_Prem { get; set; }

        [DataMember(Order = 28, IsRequired = true)]
        public string Initial_MR { get; set; }

        [DataMember(Order = 29, IsRequired = true)]
        public string Asset { get; set; }

        [DataMember(Order = 30, IsRequired = true)]
        public int RM_ID { get; set; }

        [DataMember(Order = 31, IsRequired = true)]
        public string RecepieFlag { get; set; }

        [DataMember(Order = 32, IsRequired = true)]
        public int Template_Sr_No { get; set; }

        [DataMember(Order = 33, IsRequired = true)]
        public string Type { get; set; }

        [DataMember(Order = 34, IsRequired = true)]
        public string RM { get; set; }

        [DataMember(Order = 35, IsRequired = true)]
        public string Currency { get; set; }

		/// <summary>
		/// Order is only a sort key, so gaps are allowed, but DataContractSerializer reads elements
		/// strictly in that sequence. Renumbering a member such as this one moves its element, and
		/// a peer using the old order treats it as missing, which with IsRequired fails the whole
		/// message.
		/// </summary>
		[DataMember(Order = 36, IsRequired = true)]
		public int Entity_ID { get; set; }
		 

        [DataMember(Order = 37, IsRequired = true)]
        public string Exchange { get; set; }

        [DataMember(Order = 38, IsRequired = true)]
        public string C_Fixing_Frequency { get; set; }

        [DataMember(Order = 39, IsRequired = true)]
        public string Note_Master_Id { get; set; }

        [DataMember(Order = 40, IsRequired = true)]
        public string C_Settlement_Frequency { get; set; }

        [DataMember(Order = 41, IsRequired = true)]
        public string Coupon_Frequency { get; set; }

        [DataMember(Order = 42, IsRequired = true)]
        public string Callable_Frequency { get; set; }

        [DataMember(Order = 43, IsRequired = true)]
        public string Soft_Tenor { get; set; }

        [DataMember(Order = 44, IsRequired = true)]
        public string Upfront { get; set; }

        [DataMember(Order = 45, IsRequired = true)]
        public string Misc4 { get; set; }

        /// <summary>
        /// An unassigned DateTime is sent as DateTime.MinValue, not omitted. Its Kind is serialized
        /// too, so Utc, Local and Unspecified values round-trip with different offset text.
        /// </summary>
        [DataMember(Order = 46, IsRequired = true)]
        public DateTime Trade_Date { get; set; }

        [DataMember(Order = 47, IsRequired = true)]
        public DateTime Value_Date { get; set; }       

        [DataMember(Order = 48, IsRequired = true)]
        public DateTime Valuation_Date { get; set; }

      

        [DataMember(Order = 49, IsRequired = true)]
        public DateTime Maturity_Date { get; set; }

        [DataMember(Order = 50, IsRequired = true)]
        public int SubTemplate_ID { get; set; }

        [DataMember(Order = 51, IsRequired = true)]
        public string RM_Name { get; set; }

        /// <summary>
        /// A float, unlike the double prices; 0.1 is held as the nearest single-precision value and
        /// becomes 0.100000001490116 when widened to double.
        /// </summary>
        [DataMember(Order = 52, IsRequired = true)]
        public float Participation_Rate { get; set; }

        [DataMember(Order = 53, IsRequired = true)]
        public string ISIN { get; set; }

        [DataMember(Order = 54, IsRequired = true)]
        public string Product_Catagory { get; set; }

        [DataMember(Order = 55, IsRequired = true)]
        public string Note_Product_Rating { get; set; }

        [DataMember(Order = 56, IsRequired = true)]
        public DateTime Open_Date { get; set; }

        [DataMember(Order = 57, IsRequired = true)]
        public DateTime Close_Date { get; set; }

        [DataMember(Order = 58, IsRequired = true)]
        public string Option_cut { get; set; }

        [DataMember(Order = 59, IsRequired = true)]
        public string CutOff_Time { get; set; }

        [DataMember(Order = 60, IsRequired = true)]
        public string Note_Issuer_Date_Offset { get; set; }

        [DataMember(Order = 61, IsRequired = true)]
        public string Strategy_Code { get; set; }

        [DataMember(Order = 62, IsRequired = true)]
        public double Minimum_Investment_Amount { get; set; }

        [DataMember(Order = 63, IsRequired = true)]
        public double Minimum_Issue_Size { get; set; }

        [DataMember(Order = 64, IsRequired = true)]
        public double PerUnit_Equivalent_Amount { get; set; }

        [DataMember(Order = 65, IsRequired = true)]
        public string Max_Orders_Per_Product { get; set; }

        /// <summary>
        /// Single precision keeps about seven significant digits, so 123456789 stored here comes
        /// back as 123456792.
        /// </summary>
        [DataMember(Order = 66, IsRequired = true)]
        public float Maximum_Issue_Size { get; set; }

        [DataMember(Order = 67, IsRequired = true)]
        public string Remarks { get; set; }

        [DataMember(Order = 68, IsRequired = true)]
        public double Minimum_Tolerence_Amount { get; set; }

        [DataMember(Order = 69, IsRequired = true)]
        public double Maximum_Tolerence_Amount { get; set; }

        [DataMember(Order = 70, IsRequired = true)]
        public string Trigger_Amount_Warning { get; set; }

        /// <summary>
        /// The lower-case ccy1_notional and the capitalised Ccy2_notional are exact element names
        /// that peers must spell the same way.
        /// </summary>
        [DataMember(Order = 71, IsRequired = true)]
        public double ccy1_notional { get; set; }

        [DataMember(Order = 72, IsRequired = true)]
        public double Ccy2_notional { get; set; }

        [DataMember(Order = 73, IsRequired = true)]
        public string Ccy1 { get; set; }

        [DataMember(Order = 74, IsRequired = true)]
        public string Ccy2 { get; set; }

        [DataMember(Order = 75, IsRequired = true)]
        public double tax_Amount { get; set; }

        [DataMember(Order = 76, IsRequired = true)]
        public double Note_Ccy_Profit { get; set; }

        [DataMember(Order = 77, IsRequired = true)]
        public string Order_Entry_Type { get; set; }

        [DataMember(Order = 78, IsRequired = true)]
        public string Product_Name { get; set; }

        [DataMember(Order = 79, IsRequired = true)]
        public double Dealer_Price { get; set; }

        [DataMember(Order = 80, IsRequired = true)]
        public string Profit_Spread_PA { get; set; }

        [DataMember(Order = 81, IsRequired = true)]
        public DateTime Created_at { get; set; }

        [DataMember(Order = 82, IsRequired = true)]
        public string NM_Watch_Level_Market { get; set; }

        [DataMember(Order = 83, IsRequired = true)]
        public string NM_Watch_Level_Target { get; set; }

        [DataMember(Order = 84, IsRequired = true)]
        public string Collateralised_YN { get; set; }

        [DataMember(Order = 85, IsRequired = true)]
        public string Collateralised_By { get; set; }

        [DataMember(Order = 86, IsRequired = true)]
        public DateTime Collateralised_At { get; set; }

        [DataMember(Order = 87, IsRequired = true)]
        public string Deletion_Reason { get; set; }

        [DataMember(Order = 88, IsRequired = true)]
        public string Restructured_YN { get; set; }

        [DataMember(Order = 89, IsRequired = true)]
        public string Template_Instance { get; set; }

        [DataMember(Order = 90, IsRequired = true)]
        public DateTime Start_Date { get; set; }

        [DataMember(Order = 91, IsRequired = true)]
        public string Transferable_YN_Flag { get; set; }

        [DataMember(Order = 92, IsRequired = true)]
        public int ND_PC_Product_ID { get; set; }

        /// <summary>
        /// An unassigned bool is sent as false, indistinguishable from a deliberate false.
        /// </summary>
        [DataMember(Order = 93, IsRequired = true)]
        public bool ProductMode { get; set; }

        [DataMember(Order = 94, IsRequired = true)]
        public string Deal_Type { get; set; }

        [DataMember(Order = 95, IsRequired = true)]
        public string Parent_Deal_ID { get; set; }

        [DataMember(Order = 96, IsRequired = true)]
        public string Note_Ref { get; set; }

        [DataMember(Order = 97, IsRequired = true)]
        public string Order_Status { get; set; }

        [DataMember(Order = 98, IsRequired = true)]
        public string Reference_Number { get; set; }

        [DataMember(Order = 99, IsRequired = true)]
        public string Verified_YN { get; set; }

        [DataMember(Order = 100, IsRequired = true)]
        public string Active_YNFlag { get; set; }

        /// <summary>
        /// Last member, at Order 101; a new member can take 102 and leave existing element
        /// positions unchanged. LegDetails uses Book_ID, a different element name.
        /// </summary>
        [DataMember(Order = 101, IsRequired = true)]
        public string BookId { get; set; }

       
    }
}
