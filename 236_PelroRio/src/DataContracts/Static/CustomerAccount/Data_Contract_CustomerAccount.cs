/*
 * Declares the serializable data contracts that carry customer-account data: account-holder
 * identity, customer lookup by external id, book-to-group mappings, alternate and hold-mail
 * addresses, single-value lookups, settlement-instruction definitions with a matching set of
 * per-field flags, and facility and asset reference records. Each class is a plain property bag
 * with no logic, shared state or required call order. Only members marked [DataMember] are
 * serialized. InstructionCommonData is the one composite, bundling arrays of instruction records
 * and field flags with options in one message.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    #region CustomerAccount 

    #region AH_ID_Details

    /// <summary>
    /// Only the [DataMember] properties below go on the wire, each under its own property name.
    /// Members with no Order are written in alphabetical order, not declaration order, so this
    /// class emits AH_Activation_Flag, AH_CIF_NO, AH_Doc_ID, AH_Doc_Type, AH_Id, AH_Name,
    /// AH_Verified_YN_Flag. The XML namespace is derived from the CLR namespace above, so moving or
    /// renaming any class here changes its contract for every peer that exchanges it.
    /// </summary>
    [DataContract]
    public class DC_DB_Get_AH_ID_Details
    {
        [DataMember]
        public string AH_Id { get; set; }
        [DataMember]
        public string AH_Name { get; set; }
        [DataMember]
        public string AH_Doc_Type { get; set; }
        [DataMember]
        public string AH_CIF_NO { get; set; }
        [DataMember]
        public string AH_Doc_ID { get; set; }
        /// <summary>
        /// Both flags are Int64 rather than bool, so any integer round-trips unchanged. A member
        /// missing from the incoming payload stays at 0, because the serializer does not run a
        /// constructor or initializers.
        /// </summary>
        [DataMember]
        public Int64 AH_Activation_Flag { get; set; }
        [DataMember]
        public Int64 AH_Verified_YN_Flag { get; set; }
    }

    #endregion

    #region Create_Customer_Account

    #region Get_Customer_PANBY_ExternalID


    /// <summary>
    /// Every member is a string, so a member absent from the payload stays null rather than
    /// becoming an empty string.
    /// </summary>
    [DataContract]
    public class DC_DB_Get_PANBY_Externalid
    {
        /// <summary>
        /// The lower-case name is the wire name. Matching is case-sensitive, so renaming it to
        /// Misc3 would make existing payloads stop filling this property.
        /// </summary>
        [DataMember]
        public string misc3 { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string CustomerID { get; set; }
        [DataMember]
        public string AccountNote { get; set; }
        [DataMember]
        public string CustomerType { get; set; }
    }

    #endregion

    #region Get_MappedBooks

    /// <summary>
    /// Book and group keys and ids are all strings, so values arrive exactly as sent and no numeric
    /// parsing or range check happens during deserialization.
    /// </summary>
    [DataContract]
    public class DC_DB_Get_Mapped_Books_BookGroup
    {
        [DataMember]
        public string Book_Key { get; set; }
        [DataMember]
        public string Book_Group_Name { get; set; }
        [DataMember]
        public string Book_Group_Key { get; set; }
        [DataMember]
        public string BookName { get; set; }
        [DataMember]
        public string BookId { get; set; }
    }

    #endregion

    #region Get_Different_Address

    /// <summary>
    /// Has the same members, names and types as Customer_HoldMail_Address, but the two classes
    /// share no base type. Neither converts to the other, the two contract names differ, and an
    /// edit to one leaves the other as it was.
    /// </summary>
    [DataContract]
    public class Customer_Different_Address
    {
        [DataMember]
        public string Line_1 { get; set; }
        [DataMember]
        public string Line_2 { get; set; }
        [DataMember]
        public string Line_3 { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string ZipCode { get; set; }
        [DataMember]
        public string Country { get; set; }
        [DataMember]
        public string State { get; set; }
        /// <summary>
        /// Expiry_Date, Effective_Date and CPA_Expiry_Date are non-nullable DateTime. An absent
        /// value therefore reads back as DateTime.MinValue, not null, and code testing for "no
        /// date" has to compare against that value.
        /// </summary>
        [DataMember]
        public DateTime Expiry_Date { get; set; }
        [DataMember]
        public string Entity_Id { get; set; }
        [DataMember]
        public Int32 AM_ID { get; set; }
        [DataMember]
        public string Mode { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Daily_Advice { get; set; }
        [DataMember]
        public string Monthly_Statement { get; set; }
        [DataMember]
        public DateTime Effective_Date { get; set; }
        [DataMember]
        public string Contact1 { get; set; }
        [DataMember]
        public string Contact2 { get; set; }
        [DataMember]
        public string Contact3 { get; set; }
        [DataMember]
        public string Contact4 { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Language { get; set; }
        [DataMember]
        public string Hold_Mail_YN { get; set; }
        /// <summary>
        /// CPA_Customer_ID and CPA_Hold_Mail_YN are strings, so a YN member can hold any text.
        /// Nothing in the contract restricts it to two values.
        /// </summary>
        [DataMember]
        public string CPA_Customer_ID { get; set; }
        [DataMember]
        public string CPA_Hold_Mail_YN { get; set; }
        [DataMember]
        public DateTime CPA_Expiry_Date { get; set; }
    }
    #endregion

    #region Get_HoldMail_Address

    /// <summary>
    /// Member for member the same as Customer_Different_Address. It is kept as a separate contract,
    /// so both classes need the same edit if their payloads are to stay alike.
    /// </summary>
    [DataContract]
    public class Customer_HoldMail_Address
    {
        [DataMember]
        public string Line_1 { get; set; }
        [DataMember]
        public string Line_2 { get; set; }
        [DataMember]
        public string Line_3 { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string ZipCode { get; set; }
        [DataMember]
        public string Country { get; set; }
        [DataMember]
        public string State { get; set; }
        [DataMember]
        public DateTime Expiry_Date { get; set; }
        [DataMember]
        public string Entity_Id { get; set; }
        [DataMember]
        public Int32 AM_ID { get; set; }
        [DataMember]
        public string Mode { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Daily_Advice { get; set; }
        [DataMember]
        public string Monthly_Statement { get; set; }
        [DataMember]
        public DateTime Effective_Date { get; set; }
        [DataMember]
        public string Contact1 { get; set; }
        [DataMember]
        public string Contact2 { get; set; }
        [DataMember]
        public string Contact3 { get; set; }
        [DataMember]
        public string Contact4 { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Language { get; set; }
        [DataMember]
        public string Hold_Mail_YN { get; set; }
        [DataMember]
        public string CPA_Customer_ID { get; set; }
        [DataMember]
        public string CPA_Hold_Mail_YN { get; set; }
        [DataMember]
        public DateTime CPA_Expiry_Date { get; set; }
    }
    #endregion

    #endregion

    #region Edit_Customer_Account

    #region Get_AssetType

    /// <summary>
    /// Carries one string under the wire name Data_Value. A list of these is a list of single-field
    /// objects, not a plain string array.
    /// </summary>
    [DataContract]
    public class CollateralType
    {
        [DataMember]
        public string Data_Value { get; set; }
    }
    #endregion

    #region Get_DealerName
    /// <summary>
    /// Single-value wrapper whose wire element is DealerName.
    /// </summary>
    [DataContract]
    public class DC_DealerName
    {
        [DataMember]
        public string DealerName { get; set; }
    }
    #endregion

    #region Get_RiskProfile
    /// <summary>
    /// Single-value wrapper whose wire element is Risk_Profile, with an underscore that differs
    /// from the class name.
    /// </summary>
    [DataContract]
    public class DC_RiskProfile
    {
        [DataMember]
        public string Risk_Profile { get; set; }
    }
    #endregion

    #endregion

    #region SSI

    #region Get_SSI_Fields

    /// <summary>
    /// Every one of these 18 bools shares its name with a member of SSIDefinitionDetails, where the
    /// same name holds a string or DateTime? value. The pairing rests on the names alone. Nothing
    /// in the code links the two classes, so renaming a member on one side breaks the match
    /// silently. An absent bool reads back as false.
    /// </summary>
    [DataContract]
    public class SSI_Fields
    {
        [DataMember]
        public bool Created_At { get; set; }
        [DataMember]
        public bool Created_By { get; set; }
        [DataMember]
        public bool Updated_At { get; set; }
        [DataMember]
        public bool Updated_By { get; set; }
        [DataMember]
        public bool Deactivated_At { get; set; }
        [DataMember]
        public bool Deactivated_By { get; set; }
        [DataMember]
        public bool Verified_At { get; set; }
        [DataMember]
        public bool Verified_By { get; set; }
        [DataMember]
        public bool Reason { get; set; }
        [DataMember]
        public bool Verified_YN { get; set; }
        [DataMember]
        public bool Intermediary_Bank_Name { get; set; }
        [DataMember]
        public bool Intermediary_Bank_Code { get; set; }
        [DataMember]
        public bool Intermediary_Bank_Cpty_AC_No { get; set; }
        [DataMember]
        public bool CHIP_Code { get; set; }
        [DataMember]
        public bool SORT_Code { get; set; }
        [DataMember]
        public bool Intermediary_CHIP_Code { get; set; }
        [DataMember]
        public bool Intermediary_SORT_Code { get; set; }
        [DataMember]
        public bool Branch_Code { get; set; }
    }

    #endregion

    #region Get_AllSSIDetail

    /// <summary>
    /// The audit timestamps are DateTime?, so null marks "not set". The other text fields are
    /// strings, and any of them may be null.
    /// </summary>
    [DataContract]
    public class SSIDefinitionDetails
    {
        [DataMember]
        public Int64 InstructionID { get; set; }
        [DataMember]
        public string SICurrency { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public string SIDefault { get; set; }
        [DataMember]
        public string SIRule { get; set; }
        [DataMember]
        public string AccountName { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string AC_Tenor { get; set; }
        [DataMember]
        public string Bank { get; set; }
        [DataMember]
        public string Swift_Code { get; set; }
        [DataMember]
        public string City { get; set; }
        /// <summary>
        /// AvailableBalance is a string while LedgerBalance further down is a double, so the two
        /// balances need different handling. Only the double is numeric on the wire.
        /// </summary>
        [DataMember]
        public string AvailableBalance { get; set; }
        [DataMember]
        public string ActivationFlag { get; set; }
        /// <summary>
        /// StartDate and EndDate are nullable. No rule here enforces StartDate &lt;= EndDate.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }
        [DataMember]
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// ParentSSID and CustomerId are Int64, unlike the string ids elsewhere in this file. An
        /// absent value reads as 0, which cannot be told apart from a real 0.
        /// </summary>
        [DataMember]
        public Int64 ParentSSID { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public DateTime? Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public DateTime? Updated_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public DateTime? Deactivated_At { get; set; }
        [DataMember]
        public string Deactivated_By { get; set; }
        [DataMember]
        public DateTime? Verified_At { get; set; }
        [DataMember]
        public string Verified_By { get; set; }
        [DataMember]
        public string Verified_YN { get; set; }
        [DataMember]
        public string Intermediary_Bank_Name { get; set; }
        [DataMember]
        public string Intermediary_Bank_Code { get; set; }
        [DataMember]
        public string Intermediary_Bank_Cpty_AC_No { get; set; }
        [DataMember]
        public string CHIP_Code { get; set; }
        [DataMember]
        public string SORT_Code { get; set; }
        [DataMember]
        public string Intermediary_CHIP_Code { get; set; }
        [DataMember]
        public string Intermediary_SORT_Code { get; set; }
        [DataMember]
        public string Branch_Code { get; set; }
        [DataMember]
        public Int64 CustomerId { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string AccountType { get; set; }
        /// <summary>
        /// A double, so decimal amounts may carry binary rounding. For example, 0.1 + 0.2 computed
        /// on doubles yields 0.30000000000000004.
        /// </summary>
        [DataMember]
        public double LedgerBalance { get; set; }
        [DataMember]
        public string WarningFlag { get; set; }
        /// <summary>
        /// Unlike the other audit times in this class, Rejected_At is a plain DateTime, so a record
        /// that was never rejected carries DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime Rejected_At { get; set; }
        [DataMember]
        public string Rejected_By { get; set; }
        [DataMember]
        public string Rejected_Reason { get; set; }
        [DataMember]
        public string Facility_Description { get; set; }
        [DataMember]
        public string Facility_Type { get; set; }
        [DataMember]
        public string Facility_link_No { get; set; }
        [DataMember]
        public string BIC_Code { get; set; }
        /// <summary>
        /// Code_95Q, Code_95R, Code_95S and Code_95C are independent strings, and any combination
        /// of them may be filled or null.
        /// </summary>
        [DataMember]
        public string Code_95Q { get; set; }
        [DataMember]
        public string Code_95R { get; set; }
        [DataMember]
        public string Code_95S { get; set; }
        [DataMember]
        public string Code_95C { get; set; }
        [DataMember]
        public string BKRCodeCOL { get; set; }
        [DataMember]
        public string BKRGroupCOL { get; set; }
        [DataMember]
        public string BKRSettBankCOL { get; set; }
        [DataMember]
        public string BKRSettCOL { get; set; }
        [DataMember]
        public string BKRSettBankAcctCOL { get; set; }
        [DataMember]
        public string SI_TD_Group_No { get; set; }
        [DataMember]
        public string Product_Type { get; set; }
        [DataMember]
        public string ProductCode { get; set; }
    }
    #endregion

    #region Get_FetchFacility

    /// <summary>
    /// The lower-case ld_ names are the exact wire names. FacDesc also appears in
    /// DCGetPortfolioDeatils, but the two classes are unrelated contracts.
    /// </summary>
    [DataContract]
    public class FetchFacility
    {
        [DataMember]
        public string ld_facility_code { get; set; }
        [DataMember]
        public string ld_id { get; set; }
        [DataMember]
        public string FacDesc { get; set; }
    }
    #endregion

    #region Get_Check_Customer_Activation

    /// <summary>
    /// The flag is a string here, whereas DC_DB_Get_AH_ID_Details holds its activation flag as
    /// Int64. Code comparing the two must convert one side first.
    /// </summary>
    [DataContract]
    public class Check_Customer_Activation
    {
        [DataMember]
        public string CustomerActivationFlag { get; set; }
    }
    #endregion

    #region Manage_SI

    /// <summary>
    /// Composite message. Each member is serialized as its own element, and arrays go out as
    /// collection elements. A null array is written as nil and an empty array as an empty element,
    /// and receivers see these as different values.
    /// </summary>
    [DataContract]
    public class InstructionCommonData
    {
        /// <summary>
        /// There is no link by index or count between SSIDefinition and udt_SSI_Fields. The two
        /// arrays may differ in length, and any pairing of their items is up to the code that reads
        /// them.
        /// </summary>
        [DataMember]
        public SSIDefinitionDetails[] SSIDefinition { get; set; }
        [DataMember]
        public SSI_Fields[] udt_SSI_Fields { get; set; }
        /// <summary>
        /// A single object rather than an array. It is null on the receiving side if the sender
        /// omits it, since the member is not marked IsRequired.
        /// </summary>
        [DataMember]
        public InsertUpdateOptions InsertUpdateOpt { get; set; }
        [DataMember]
        public UdtACTyeSource[] UdtACTyeSource { get; set; }
    }
    #endregion

    #endregion

    #region DC_GetAssetDeatils

    /// <summary>
    /// Numeric members are split between long and double, and the two can't be mixed on the wire. A
    /// value such as 2.5 sent for DecimalAmount fails to deserialize, while 2 sent for
    /// DisplayPriority is accepted as 2.0.
    /// </summary>
    [DataContract]
    public class DCGetAssetDeatils
    {
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string LongName { get; set; }
        [DataMember]
        public string QuotedAgainst { get; set; }
        [DataMember]
        public string QuotationOrder { get; set; }
        [DataMember]
        public long DecimalAmount { get; set; }
        [DataMember]
        public long DecimalRate { get; set; }
        [DataMember]
        public double YearBasisShortTerm { get; set; }
        [DataMember]
        public double YearBasisLongTerm { get; set; }
        [DataMember]
        public string GeoCity { get; set; }
        [DataMember]
        public string GeoCountry { get; set; }
        [DataMember]
        public string GeoRegion { get; set; }
        /// <summary>
        /// FixedHolidayFriday, FixedHolidaySaturday and FixedHolidaySunday are long, while the
        /// Monday-to-Thursday members further down are strings. Code that loops over all seven days
        /// must read the two groups differently.
        /// </summary>
        [DataMember]
        public long FixedHolidayFriday { get; set; }
        [DataMember]
        public long FixedHolidaySaturday { get; set; }
        [DataMember]
        public long FixedHolidaySunday { get; set; }
        [DataMember]
        public string SettlementCutoff { get; set; }
        [DataMember]
        public string SettlementMode { get; set; }
        [DataMember]
        public long SettlementRealTime { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public double DisplayPriority { get; set; }
        [DataMember]
        public long DisplayColor { get; set; }
        [DataMember]
        public string AlternateIdentifierAlias { get; set; }
        [DataMember]
        public string AlternateIdentifierAmount { get; set; }
        [DataMember]
        public double AlternateIdentifierNumeric { get; set; }
        [DataMember]
        public string TypeMarket { get; set; }
        [DataMember]
        public string TypeAsset { get; set; }
        [DataMember]
        public string CategoryRisk { get; set; }
        [DataMember]
        public string CategoryGroup { get; set; }
        [DataMember]
        public double RiskIRVol { get; set; }
        [DataMember]
        public double RiskFXVol { get; set; }
        [DataMember]
        public double LotSize { get; set; }
        [DataMember]
        public double Unit { get; set; }
        [DataMember]
        public string QuoteType { get; set; }
        [DataMember]
        public int ActivationFlag { get; set; }
        [DataMember]
        public string RateInterpolationBasis { get; set; }
        [DataMember]
        public int Restricted { get; set; }
        [DataMember]
        public string Equity_Asset_Class { get; set; }
        [DataMember]
        public int Equity_Risk_Score { get; set; }
        [DataMember]
        public string AlternateLongName { get; set; }
        [DataMember]
        public string logo { get; set; }
        [DataMember]
        public string IM { get; set; }
        [DataMember]
        public string MM { get; set; }
        [DataMember]
        public string CM { get; set; }
        /// <summary>
        /// Updated_At and every other *_At member in this class are strings, not DateTime. The
        /// serializer applies no date format or parsing, so values keep whatever text the sender
        /// used.
        /// </summary>
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string AD_NDF_YN { get; set; }
        [DataMember]
        public string AlternateDenominationCurrency { get; set; }
        [DataMember]
        public string AlternateAssetName { get; set; }
        [DataMember]
        public string NEWLY_Listed_YN { get; set; }
        [DataMember]
        public string Bloomberg_Code { get; set; }
        [DataMember]
        public string ISIN_code { get; set; }
        [DataMember]
        public string CD_NDF_YN { get; set; }
        [DataMember]
        public string Interest_type { get; set; }
        [DataMember]
        public string Tenor_Code { get; set; }
        [DataMember]
        public string Suspension_YN { get; set; }
        [DataMember]
        public string Suspended_At { get; set; }
        [DataMember]
        public string Suspended_By { get; set; }
        [DataMember]
        public string draft_Suspended_By { get; set; }
        [DataMember]
        public string draft_Suspended_At { get; set; }
        [DataMember]
        public string Asset_group { get; set; }
        [DataMember]
        public string AssetExemption { get; set; }
        [DataMember]
        public string YC_RateFeedDownTimeThreshold { get; set; }
        /// <summary>
        /// These four days are strings, unlike the long Friday-to-Sunday members above.
        /// </summary>
        [DataMember]
        public string FixedHolidayMonday { get; set; }
        [DataMember]
        public string FixedHolidayTuesday { get; set; }
        [DataMember]
        public string FixedHolidayWednesday { get; set; }
        [DataMember]
        public string FixedHolidayThursday { get; set; }
        [DataMember]
        public string Corporate_Action_Type { get; set; }
        [DataMember]
        public string Corporate_Action_Status { get; set; }
        [DataMember]
        public string Corporate_Action_Processed_At { get; set; }
        [DataMember]
        public string Corporate_Action_Processed_By { get; set; }
        [DataMember]
        public string Corporate_Action_Approved_At { get; set; }
        [DataMember]
        public string Corporate_Action_Approved_By { get; set; }
        [DataMember]
        public string Corporate_Action_Rejected_At { get; set; }
        [DataMember]
        public string Corporate_Action_Rejected_By { get; set; }
        [DataMember]
        public string Amendment_Ratio { get; set; }
        [DataMember]
        public string Valoren_Id { get; set; }
        [DataMember]
        public string Country_Flag { get; set; }
        [DataMember]
        public string OrderPriority { get; set; }
    }

    #endregion

    #region Get_Portfolio_Desc

    /// <summary>
    /// Holds only FacDesc, the same wire name FetchFacility uses. This class and FetchFacility are
    /// separate contracts with different type names.
    /// </summary>
    [DataContract]
    public class DCGetPortfolioDeatils
    {
        [DataMember]
        public string FacDesc { get; set; }
    }
    #endregion 

    #region GetExchangeName

    /// <summary>
    /// The only contract in this file that sets explicit member options.
    /// </summary>
    [DataContract]
    public class DC_GetExchangeName
    {
        /// <summary>
        /// With IsRequired = true, deserializing a payload that lacks Code throws a
        /// SerializationException instead of leaving the property null. Name repeats the property
        /// name, so it fixes the wire name even if the property is renamed later. Order = 0 places
        /// the member ahead of any members added later with a higher Order.
        /// </summary>
        [DataMember(Name = "Code", IsRequired = true, Order = 0)]
        public string Code { get; set; }
    }

    #endregion

    #region DC_ReadALLAssetNamesAndExchangeNameIn

    /// <summary>
    /// Holds the facility id, type, link number and description as four strings.
    /// SSIDefinitionDetails carries similar facility data under the names Facility_Description,
    /// Facility_Type and Facility_link_No, but nothing links the two classes.
    /// </summary>
    [DataContract]
    public class DC_ReadALLAssetNamesAndExchangeNameIn
    {
        /// <summary>
        /// The spelling InsructionID is the wire name and must match senders exactly. Unlike the
        /// Int64 InstructionID in SSIDefinitionDetails, this one is a string.
        /// </summary>
        [DataMember]
        public string InsructionID { get; set; }
        [DataMember]
        public string FacilityType { get; set; }
        [DataMember]
        public string FacilityLinkNo { get; set; }
        [DataMember]
        public string FacilityDesc { get; set; }
    }

    #endregion

    #endregion
}
