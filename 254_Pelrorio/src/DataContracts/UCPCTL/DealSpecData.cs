/*
 * Gathers the data for one deal as 93 members, written in the sequence set by Order 1 to 93. Every
 * member is IsRequired, so a payload missing any element fails to deserialize. A null string still
 * passes, because it is written as a nil element. Almost every value, including dates, amounts and
 * prices, is a plain string, so the contract does not parse or check formats and any text comes
 * back unchanged. Inserting a member anywhere but the end, or renumbering, changes the element
 * sequence that readers expect.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class DealSpecData
    {
        /// <summary>
        /// The Order values run 1 through 93 with no gaps. A new member should take the next number
        /// so that the existing members keep their positions.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string RMName { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string RMID { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string CustomerID { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string CounterpartyName { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string CounterpartyID { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string SI { get; set; }
        /// <summary>
        /// StartDate, MaturityDate, FixingDate and ValueDate are strings, so their format is
        /// whatever the sender wrote. Comparing them as text orders them by date only if that
        /// format happens to sort that way.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public string StartDate { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string MaturityDate { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string FixingDate { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string ValueDate { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string Currency { get; set; }
        /// <summary>
        /// Notional and Revenue are text, so arithmetic on them needs parsing first. An empty or
        /// null value has no numeric meaning here.
        /// </summary>
        [DataMember(Order = 12, IsRequired = true)]
        public string Notional { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string Revenue { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string SchemeCode { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string SchemeName { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string SchemeAlias { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string TemplateCode { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string TemplateName { get; set; }
        [DataMember(Order = 19, IsRequired = true)]
        public string TemplateId { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string TemplateSrNo { get; set; }
        [DataMember(Order = 21, IsRequired = true)]
        public string SpotPrice { get; set; }
        /// <summary>
        /// The ntd_ members are text like the rest. Element names are case-sensitive, so
        /// NTD_Max_Orders_Per_Product at Order 28 does not match a payload element spelled
        /// ntd_Max_Orders_Per_Product.
        /// </summary>
        [DataMember(Order = 22, IsRequired = true)]
        public string ntd_Minimum_Issue_Size { get; set; }
        [DataMember(Order = 23, IsRequired = true)]
        public string ntd_Maximum_Issue_Size { get; set; }
        [DataMember(Order = 24, IsRequired = true)]
        public string ntd_Minimum_Investment_Amount { get; set; }
        [DataMember(Order = 25, IsRequired = true)]
        public string ntd_Trigger_Amount_Warning { get; set; }
        [DataMember(Order = 26, IsRequired = true)]
        public string ntd_Minimum_Tolerence_Amount { get; set; }
        [DataMember(Order = 27, IsRequired = true)]
        public string ntd_Maximum_Tolerence_Amount { get; set; }
        [DataMember(Order = 28, IsRequired = true)]
        public string NTD_Max_Orders_Per_Product { get; set; }
        [DataMember(Order = 29, IsRequired = true)]
        public string ntd_PerUnit_Equivalent_Amount { get; set; }
        /// <summary>
        /// RM_Group_Name breaks the run of ntd_ members but keeps its own slot at Order 30.
        /// </summary>
        [DataMember(Order = 30, IsRequired = true)]
        public string RM_Group_Name { get; set; }
        [DataMember(Order = 31, IsRequired = true)]
        public string ntd_Product_Group { get; set; }
        [DataMember(Order = 32, IsRequired = true)]
        public string ntd_Product_Risk_Rating { get; set; }
        [DataMember(Order = 33, IsRequired = true)]
        public string ntd_Offer_Period_Open_Date { get; set; }
        [DataMember(Order = 34, IsRequired = true)]
        public string ntd_Offer_Period_Close_Date { get; set; }
        [DataMember(Order = 35, IsRequired = true)]
        public string ntd_Remaining_launch_Amt { get; set; }
        [DataMember(Order = 36, IsRequired = true)]
        public string ntd_Remaining_Issue_Size { get; set; }
        [DataMember(Order = 37, IsRequired = true)]
        public string ntd_Investment_Code { get; set; }
        [DataMember(Order = 38, IsRequired = true)]
        public string ntd_Cutoff_Time_during_offer { get; set; }
        [DataMember(Order = 39, IsRequired = true)]
        public string ntd_Cutoff_Time_On_offer_close { get; set; }
        /// <summary>
        /// ntd_Upfront and Upfront at Order 72 are separate members with separate elements; setting
        /// one leaves the other untouched.
        /// </summary>
        [DataMember(Order = 40, IsRequired = true)]
        public string ntd_Upfront { get; set; }
        [DataMember(Order = 41, IsRequired = true)]
        public string BarrierWatchLevel { get; set; }
        [DataMember(Order = 42, IsRequired = true)]
        public string WatchLevelTarget { get; set; }
        [DataMember(Order = 43, IsRequired = true)]
        public string AssetClass { get; set; }
        [DataMember(Order = 44, IsRequired = true)]
        public string ExpiryType { get; set; }
        /// <summary>
        /// Quantity and tenor are text, and tenor's lowercase name is the serialized element name
        /// exactly as written.
        /// </summary>
        [DataMember(Order = 45, IsRequired = true)]
        public string Quantity { get; set; }
        [DataMember(Order = 46, IsRequired = true)]
        public string tenor { get; set; }
        [DataMember(Order = 47, IsRequired = true)]
        public string Pricelist_YN { get; set; }
        [DataMember(Order = 48, IsRequired = true)]
        public string Issuer_Id { get; set; }
        [DataMember(Order = 49, IsRequired = true)]
        public string Issuer_Name { get; set; }
        [DataMember(Order = 50, IsRequired = true)]
        public string NoteMasterID { get; set; }
        /// <summary>
        /// Product_Id here and ProductID at Order 79 are distinct members, as are Product_Name and
        /// Product_Code, so each must be filled on its own.
        /// </summary>
        [DataMember(Order = 51, IsRequired = true)]
        public string Product_Id { get; set; }
        [DataMember(Order = 52, IsRequired = true)]
        public string DeletionReason { get; set; }
        [DataMember(Order = 53, IsRequired = true)]
        public string Product_Name { get; set; }
        [DataMember(Order = 54, IsRequired = true)]
        public string RO_Id { get; set; }
        [DataMember(Order = 55, IsRequired = true)]
        public string Exchange { get; set; }
        /// <summary>
        /// The frequency members hold text only; this type does not interpret or check any of their
        /// values.
        /// </summary>
        [DataMember(Order = 56, IsRequired = true)]
        public string FixingFreq { get; set; }
        [DataMember(Order = 57, IsRequired = true)]
        public string ScheduleDateFreq { get; set; }
        [DataMember(Order = 58, IsRequired = true)]
        public string CallableFreq { get; set; }
        [DataMember(Order = 59, IsRequired = true)]
        public string SettlementFreq { get; set; }
        [DataMember(Order = 60, IsRequired = true)]
        public string CouponFreq { get; set; }
        [DataMember(Order = 61, IsRequired = true)]
        public string DealId { get; set; }
        [DataMember(Order = 62, IsRequired = true)]
        public string HardMargin { get; set; }
        /// <summary>
        /// strCptyId and strCptyName sit alongside CounterpartyID and CounterpartyName at Orders 5
        /// and 4, and the contract does not keep the two pairs in step.
        /// </summary>
        [DataMember(Order = 63, IsRequired = true)]
        public string strCptyId { get; set; }
        [DataMember(Order = 64, IsRequired = true)]
        public string strCptyName { get; set; }
        [DataMember(Order = 65, IsRequired = true)]
        public string HedgingType { get; set; }
        [DataMember(Order = 66, IsRequired = true)]
        public string EntityId { get; set; }
        [DataMember(Order = 67, IsRequired = true)]
        public string EntityName { get; set; }
        [DataMember(Order = 68, IsRequired = true)]
        public string SoftTenor { get; set; }
        [DataMember(Order = 69, IsRequired = true)]
        public string RM_Action_Class { get; set; }
        [DataMember(Order = 70, IsRequired = true)]
        public string Deal_Type { get; set; }
        [DataMember(Order = 71, IsRequired = true)]
        public string ModeRuleSchedule { get; set; }
        [DataMember(Order = 72, IsRequired = true)]
        public string Upfront { get; set; }
        [DataMember(Order = 73, IsRequired = true)]
        public string SSI { get; set; }
        /// <summary>
        /// ActiveYN, Pricelist_YN and Verify_YN are strings rather than bools, so any text is
        /// accepted.
        /// </summary>
        [DataMember(Order = 74, IsRequired = true)]
        public string ActiveYN { get; set; }
        [DataMember(Order = 75, IsRequired = true)]
        public string UnwindAmount { get; set; }
        [DataMember(Order = 76, IsRequired = true)]
        public string HolidayConvention { get; set; }
        [DataMember(Order = 77, IsRequired = true)]
        public string TokenFieldName { get; set; }
        [DataMember(Order = 78, IsRequired = true)]
        public string CustCptyType { get; set; }
        [DataMember(Order = 79, IsRequired = true)]
        public string ProductID { get; set; }
        [DataMember(Order = 80, IsRequired = true)]
        public string Product_Code { get; set; }
        [DataMember(Order = 81, IsRequired = true)]
        public string Verify_YN { get; set; }
        [DataMember(Order = 82, IsRequired = true)]
        public string Verify_By { get; set; }
        /// <summary>
        /// Verify_At is text, whereas CustomerGridProperties and UCP_CustomTabs store their
        /// creation stamps as DateTime.
        /// </summary>
        [DataMember(Order = 83, IsRequired = true)]
        public string Verify_At { get; set; }
        [DataMember(Order = 84, IsRequired = true)]
        public string NostroAcc { get; set; }
        [DataMember(Order = 85, IsRequired = true)]
        public string SubTemplateId { get; set; }
        [DataMember(Order = 86, IsRequired = true)]
        public string Product_Category { get; set; }
        [DataMember(Order = 87, IsRequired = true)]
        public string NoteSchemeType { get; set; }
        /// <summary>
        /// IsProductOptions is the only member that is not a string. It defaults to false and, as a
        /// value type, is always written, so an unset flag goes out as false rather than being left
        /// out.
        /// </summary>
        [DataMember(Order = 88, IsRequired = true)]
        public bool IsProductOptions { get; set; }
        [DataMember(Order = 89, IsRequired = true)]
        public string OrderMode { get; set; }
        [DataMember(Order = 90, IsRequired = true)]
        public string SCollateralType { get; set; }
        [DataMember(Order = 91, IsRequired = true)]
        public string IPO { get; set; }
        /// <summary>
        /// Remark is free text. Like the other strings it may be null, which is written as a nil
        /// element and still meets IsRequired.
        /// </summary>
        [DataMember(Order = 92, IsRequired = true)]
        public string Remark { get; set; }
        /// <summary>
        /// A new member marked IsRequired true would make payloads from senders that lack it fail
        /// to deserialize, so reading older data would need IsRequired false.
        /// </summary>
        [DataMember(Order = 93, IsRequired = true)]
        public string strGraph_Brokerage { get; set; }
    }
}
