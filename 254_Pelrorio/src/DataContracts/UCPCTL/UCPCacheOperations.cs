/*
 * Declares the data contracts this part of the program sends and receives through
 * DataContractSerializer: a description of one form field, a request to read template data, a
 * product request and its response, an upload status record and a set of configuration switches.
 * The classes hold only auto-properties and have no behaviour, so all rules live in their
 * attributes. Each member's Order sets where its element sits in the serialized sequence, and
 * IsRequired decides whether a message that lacks the element is rejected when read.
 * ProductDetailsResponse is the only class that nests another contract type, through an optional
 * array of FunctionExecutionResults.
 */
using System;
using System.Runtime.Serialization;
using System.Web;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Data.SqlClient;






namespace PelroRio.DataContracts.UCPCTL
{
    /// <summary>
    /// No Name or Namespace is given on the attribute, so the contract name is the class name and
    /// the XML namespace is derived from the CLR namespace; renaming either changes the wire format
    /// that existing clients expect. Of its 39 members, all are strings except Image_Data, which is
    /// a byte array, and Label_Width and Column_Width, which are long.
    /// </summary>
    [DataContract]
    public class FieldDetails
    {
        /// <summary>
        /// Order values run 1 to 39 without repeats, so elements are written in exactly that
        /// sequence; inserting a member in the middle means renumbering, which changes the sequence
        /// the other side expects. IsRequired = true makes deserialization throw a
        /// SerializationException when the element is missing. A null string still satisfies it,
        /// because members emit their default value unless told otherwise, so null goes out as an
        /// element marked nil rather than being left out.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string DisplayName { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string FieldName { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string DataType { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string DefaultValue { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string Mandatory { get; set; }
        /// <summary>
        /// Visibility and the ReadOnly member below are typed as string, not bool, so the contract
        /// accepts any text; nothing in this class limits them to a fixed set of values.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string Visibility { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string ReadOnly { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string SourcingLink { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string FunctionInputParam { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string InterScetionParam { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string InterFaceLInk { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string ToolTip { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string Color { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string CurrentValue { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string ControlType { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string ApplicationType { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string CustomTabReference { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string UDF_Feature1 { get; set; }
        [DataMember(Order = 19, IsRequired = true)]
        public string UDF_Feature2 { get; set; }
        /// <summary>
        /// The serializer writes a byte array as one base64 text element, so the XML is about a
        /// third larger than the raw image bytes. A null array is written as nil, just like a null
        /// string.
        /// </summary>
        [DataMember(Order = 20, IsRequired = true)]
        public byte[] Image_Data { get; set; }
        [DataMember(Order = 21, IsRequired = true)]
        public string ControlHeight { get; set; }
        [DataMember(Order = 22, IsRequired = true)]
        public string FontSize { get; set; }
        /// <summary>
        /// Label_Width and Column_Width are long value types, so an unset width is still sent, as
        /// 0, rather than being left out of the message.
        /// </summary>
        [DataMember(Order = 23, IsRequired = true)]
        public long Label_Width { get; set; }
        [DataMember(Order = 24, IsRequired = true)]
        public long Column_Width { get; set; }
        [DataMember(Order = 25, IsRequired = true)]
        public string SaveChild_YN { get; set; }
        [DataMember(Order = 26, IsRequired = true)]
        public string UDF_Format { get; set; }
        [DataMember(Order = 27, IsRequired = true)]
        public string UDF_FontName { get; set; }
        [DataMember(Order = 28, IsRequired = true)]
        public string UDF_FontStyle { get; set; }
        [DataMember(Order = 29, IsRequired = true)]
        public string Bold { get; set; }
        [DataMember(Order = 30, IsRequired = true)]
        public string Italic { get; set; }
        [DataMember(Order = 31, IsRequired = true)]
        public string Underline { get; set; }
        [DataMember(Order = 32, IsRequired = true)]
        public string UDF_FontSize { get; set; }
        [DataMember(Order = 33, IsRequired = true)]
        public string ScheduleChk { get; set; }
        [DataMember(Order = 34, IsRequired = true)]
        public string BackColor { get; set; }
        [DataMember(Order = 35, IsRequired = true)]
        public string CssClass { get; set; }
        [DataMember(Order = 36, IsRequired = true)]
        public string CssStyle { get; set; }
        [DataMember(Order = 37, IsRequired = true)]
        public string TabIndex { get; set; }
        [DataMember(Order = 38, IsRequired = true)]
        public string Mutation { get; set; }
        [DataMember(Order = 39, IsRequired = true)]
        public string Misc3 { get; set; }
    }

    /// <summary>
    /// Every member is required, including the int fields, which a caller that never sets them
    /// sends as 0. A request built with only TemplateCode filled in therefore still deserializes,
    /// carrying zeros and nulls for the rest.
    /// </summary>
    [DataContract]
    public class ReadDataRequest
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string TemplateCode { get; set; }
        /// <summary>
        /// TemplateID, TemplateSrNo, SubTemplateId and QueueId cannot be null, so 0 is the only
        /// sign that a value was not given.
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public int TemplateID { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public int TemplateSrNo { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public int SubTemplateId { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string EditModeMappedTOWFBMST { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string UserGroup { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public int QueueId { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string UCPMODE { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string LoginId { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public int EntityID { get; set; }
        /// <summary>
        /// sEntity_ID and sTemplate_ID are string members that sit beside the int EntityID and
        /// TemplateID. Nothing here keeps each pair in agreement, so a request can carry 5 in
        /// EntityID and a different text in sEntity_ID.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public string sEntity_ID { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string sTemplate_ID { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string Application { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string LayoutCode { get; set; }
    }

    /// <summary>
    /// Its 83 members mix long, double, decimal, int, char, DateTime and string, and every one is
    /// required. A sender that uses an older copy of this class without some of the later members
    /// will fail deserialization here rather than fall back to defaults.
    /// </summary>
    [DataContract]
    public class ProductDetailsRequest
    {
        [DataMember(Order =1, IsRequired = true)]
        public int Note_Master_Id { get; set; }
        /// <summary>
        /// Amounts typed as long carry only whole numbers; a message holding a value such as
        /// 1500.75 in one of these elements fails to deserialize, because the text cannot be parsed
        /// as an integer.
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public long Minimum_Investment_Amount { get; set; }
        [DataMember(Order =3, IsRequired = true)]
        public long PerUnit_Equivalent_Amount { get; set; }
        [DataMember(Order = 4, IsRequired =true)]
        public long Trigger_Amount_Warning { get; set; }
        /// <summary>
        /// Minimum_Issue_Size and Maximum_Issue_Size are strings, unlike the long amounts around
        /// them, so the contract does not check that they hold numbers.
        /// </summary>
        [DataMember(Order =5, IsRequired =true)]
        public string Minimum_Issue_Size { get; set; }
        [DataMember(Order =6, IsRequired =true)]
        public string Maximum_Issue_Size { get; set; }
        [DataMember(Order =7, IsRequired =true)]
        public long Minimum_Tolerence_Amount { get; set; }
        [DataMember(Order =8, IsRequired = true)]
        public long Maximum_Tolerence_Amount { get; set; }
        [DataMember(Order =9, IsRequired = true)]
        public long Max_Orders_Per_Product { get; set; }
        [DataMember(Order =10,IsRequired =true)]
        public long NM_Watch_Level_Target { get; set; }
        [DataMember(Order =11, IsRequired = true)]
        public long NM_Watch_Level_Market { get; set; }
        [DataMember(Order =12, IsRequired = true)]
        public string Note_Product_Rating { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset Open_Date or Close_Date is sent as
        /// DateTime.MinValue rather than left out; a reader has to treat that value as "not given".
        /// </summary>
        [DataMember(Order =13, IsRequired =true)]
        public DateTime Open_Date { get; set; }
        [DataMember(Order =14, IsRequired = true)]
        public DateTime Close_Date { get; set; }
        [DataMember(Order =15, IsRequired = true)]
        public long Participation_Rate { get; set; }
        [DataMember(Order =16, IsRequired =true)]
        public string ISIN { get; set; }
        [DataMember(Order =17, IsRequired =true)]
        public string Restructured_YN { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string Transferable_YN_Flag { get; set; }
        [DataMember(Order =19, IsRequired = true)]
        public string Issuer { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string AssetClass { get; set; }
        [DataMember(Order = 21, IsRequired = true)]
        public string Guarantor { get; set; }
        [DataMember(Order = 22, IsRequired = true)]
        public long Minimum_Subsequent_Amount { get; set; }
        [DataMember(Order = 23, IsRequired = true)]
        public long Capital_Guaranteed_Amount { get; set; }
        [DataMember(Order =24, IsRequired = true)]
        public long Capital_Protected_PC { get; set; }
        [DataMember(Order = 25, IsRequired = true)]
        public long Indicative_Participation_Rate { get; set; }
        [DataMember(Order = 26, IsRequired = true)]
        public long Actual_Participation_Rate { get; set; }
        [DataMember(Order = 27, IsRequired = true)]
        public string AllowExtensionOfOffer_YN { get; set; }
        /// <summary>
        /// Customer_Yield is a binary double, so a value such as 0.1 is stored only approximately.
        /// That differs from ThresholdAmountForNonAICustomer, which is a decimal and keeps exact
        /// decimal digits.
        /// </summary>
        [DataMember(Order = 28, IsRequired =true)]
        public Double Customer_Yield { get; set; }
        [DataMember(Order =29, IsRequired = true)]
        public string Strategy_Code { get; set; }
        [DataMember(Order =30, IsRequired =true)]
        public string AllowOfferExtension { get; set; }
        [DataMember(Order = 31, IsRequired = true)]
        public string Redemption_Formula { get; set; }
        [DataMember(Order = 32, IsRequired = true)]
        public Double Internal_Cost { get; set; }
        [DataMember(Order = 33, IsRequired = true)]
        public Double upfront { get; set; }
        [DataMember(Order =34, IsRequired =true)]
        public string Certificate_YN { get; set; }
        [DataMember(Order = 35, IsRequired = true)]
        public string PreHedged_YN { get; set; }
        [DataMember(Order = 36, IsRequired = true)]
        public string Discounted_YN { get; set; }
        [DataMember(Order = 37, IsRequired = true)]
        public string Coupon_Payment_YN { get; set; }
        [DataMember(Order =38, IsRequired = true)]
        public string Coupon_PaymentType { get; set; }
        [DataMember(Order =39, IsRequired = true)]
        public string CustomerSegment { get; set; }
        [DataMember(Order = 40, IsRequired = true)]
        public string RM_Mapping { get; set; }
        [DataMember(Order = 41, IsRequired = true)]
        public DateTime holding_date { get; set; }
        [DataMember(Order = 42, IsRequired = true)]
        public string Product_risk_profile { get; set; }
        [DataMember(Order = 43, IsRequired = true)]
        public DateTime Date_Of_SC_Approval { get; set; }
        [DataMember(Order = 44, IsRequired = true)]
        public DateTime Debit_CutOff_Date { get; set; }
        [DataMember(Order = 45, IsRequired = true)]
        public string CutOff_Time { get; set; }
        [DataMember(Order =46, IsRequired = true)]
        public string Note_Issuer_Date_Offset { get; set; }
        [DataMember(Order = 47, IsRequired = true)]
        public string Dealing_Online_From { get; set; }
        [DataMember(Order = 48, IsRequired =true)]
        public string Minimum_Redemption { get; set; }
        [DataMember(Order = 49, IsRequired = true)]
        public string Redemption_CutoffTime { get; set; }
        [DataMember(Order = 50, IsRequired = true)]
        public string CustomTypeTradability { get; set; }
        [DataMember(Order = 51, IsRequired = true)]
        public string Redemption_Settlement { get; set; }
        [DataMember(Order = 52, IsRequired = true)]
        public string SoftLimit { get; set; }
        [DataMember(Order = 53, IsRequired = true)]
        public string Secret_key1 { get; set; }
        [DataMember(Order = 54, IsRequired = true)]
        public string Product_Name { get; set; }
        /// <summary>
        /// Template_Sr_No, Template_ID and Entity_ID are ints with the same meanings as the members
        /// of ReadDataRequest, but they are named with underscores, so their wire element names
        /// differ from those in that class.
        /// </summary>
        [DataMember(Order =55,IsRequired =true)]
        public int Template_Sr_No { get; set; }
        [DataMember(Order = 56, IsRequired = true)]
        public string Type { get; set; }
        [DataMember(Order = 57, IsRequired = true)]
        public int Template_ID { get; set; }
        [DataMember(Order =58, IsRequired =true)]
        public string Created_By { get; set; }
        [DataMember(Order = 59, IsRequired = true)]
        public DateTime Created_At { get; set; }
        [DataMember(Order =60, IsRequired = true)]
        public int Entity_ID { get; set; }
        [DataMember(Order =61, IsRequired = true)]
        public string Product_Type_To_Automate { get; set; }
        /// <summary>
        /// As a decimal, 0.1 round-trips exactly, which the double members in this class do not
        /// guarantee.
        /// </summary>
        [DataMember(Order =62, IsRequired = true)]
        public decimal ThresholdAmountForNonAICustomer { get; set; }
        /// <summary>
        /// This flag is a char, while the other _YN flags are strings. When unset it holds the null
        /// character, not null, so checks written for the string flags do not carry over to it.
        /// </summary>
        [DataMember(Order = 63, IsRequired = true)]
        public char Accredited_Investor_YN { get; set; }
        [DataMember(Order =64, IsRequired = true)]
        public string Remarks { get; set; }
        [DataMember(Order =65, IsRequired = true)]
        public string Hedging_Type { get; set; }
        [DataMember(Order =66, IsRequired = true)]
        public string Reference_Number { get; set; }
        [DataMember(Order =67, IsRequired =true)]
        public int Template_Instance { get; set; }
        [DataMember(Order =68, IsRequired = true)]
        public string RecepieFlag { get; set; }
        [DataMember(Order =69, IsRequired = true)]
        public string GFM_Distributors { get; set; }
        [DataMember(Order =70, IsRequired = true)]
        public string Product_Catagory { get; set; }
        [DataMember(Order =71, IsRequired =true)]
        public int Note_Risk_Score { get; set; }
        [DataMember(Order =72, IsRequired = true)]
        public string Note_Asset_Class { get; set; }
        [DataMember(Order =73, IsRequired = true)]
        public string Note_Scheme_Type { get; set; }
        [DataMember(Order =74, IsRequired = true)]
        public int Link_No { get; set; }
        [DataMember(Order = 75, IsRequired = true)]
        public Double Current_Spot { get; set; }
        [DataMember(Order = 76, IsRequired =true)]
        public string Note_Order_Type { get; set; }
        [DataMember(Order = 77, IsRequired = true)]
        public string Order_Entry_Type { get; set; }
        [DataMember(Order =78, IsRequired = true)]
        public string Asset { get; set; }
        [DataMember(Order =79, IsRequired =true)]
        public string CreationMode { get; set; }
        [DataMember(Order =80, IsRequired =true)]
        public string IP_Address { get; set; }
        [DataMember(Order = 81, IsRequired =true)]
        public string EQC_Order_Type { get; set; }
        /// <summary>
        /// TrancheOpenTime is a DateTime here, while CutOff_Time and Redemption_CutoffTime above
        /// are plain strings, so only this member is parsed as a date and time during
        /// deserialization.
        /// </summary>
        [DataMember(Order = 82, IsRequired = true)]
        public DateTime TrancheOpenTime { get; set; }
        [DataMember(Order = 83, IsRequired = true)]
        public string TokenInsertionFlag { get; set; }
    }

    /// <summary>
    /// Carries identifiers and text messages back for one processed product. RowNumber and
    /// NoteMasterID are ints and are always present, with 0 when unset.
    /// </summary>
    [DataContract]
    public class ProductDetailsResponse
    {
        [DataMember(Order =1, IsRequired =true)]
        public int RowNumber { get; set; }
        [DataMember(Order =2, IsRequired = true)]
        public int NoteMasterID { get; set; }
        [DataMember(Order =3, IsRequired =true)]
        public string OrderNo { get; set; }
        [DataMember(Order =4, IsRequired =true)]
        public string DealNo { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string WarningMessage { get; set; }
        /// <summary>
        /// This is the only member in the document with IsRequired = false. When the element is
        /// missing, the property stays null after deserialization, so code that reads the array has
        /// to check for null before looping. WarningMessage above is a separate string and is not
        /// filled from this array by anything in this class.
        /// </summary>
        [DataMember(Order = 6, IsRequired = false)]
        public FunctionExecutionResults[] WarningMessageArray { get; set; }
        [DataMember(Order =7, IsRequired = true)]
        public string ProductName { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string SavingMessage { get; set; }
        /// <summary>
        /// TemplateSrNo is a string in this response, although ReadDataRequest declares its
        /// TemplateSrNo as an int, so values passed between the two need an explicit conversion.
        /// </summary>
        [DataMember(Order = 9, IsRequired = true)]
        public string TemplateSrNo { get; set; }
        [DataMember(Order =10, IsRequired = true)]
        public string AmendMessage { get; set; }
        [DataMember(Order =11, IsRequired = true)]
        public string QueueName { get; set; }
        [DataMember(Order = 12, IsRequired =true)]
        public int QueueId { get; set; }
    }

    /// <summary>
    /// All four members are required. NoteMasterId is the only value type, so a status with nothing
    /// filled in still carries 0 there and nil for the three strings.
    /// </summary>
    [DataContract]
    public class EQCUploadStatus
    {
        [DataMember(Order =1, IsRequired =true)]
        public string SecurityNo {get;set;}
        [DataMember(Order =2, IsRequired = true)]
        public int NoteMasterId { get; set; }
        /// <summary>
        /// String and string name the same System.String type, so this member serializes exactly
        /// like the other string members.
        /// </summary>
        [DataMember(Order =3, IsRequired =true)]
        public String Status { get; set; }
        [DataMember(Order =4, IsRequired = true)]
        public string SequenceNumber { get; set; }
    }
    
    /// <summary>
    /// Every setting is sent as its own required element. Except UCPWCFServiceTimeout, each is a
    /// string, so switch-like settings arrive as text, and readers have to compare or parse that
    /// text themselves.
    /// </summary>
    [DataContract]
    public class ConfigDataMember
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string UCPExceptionLogFilePath { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string EnableTimeZone { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string UCPOpenWFLAfterDealSave { get; set; }
        /// <summary>
        /// UCPDisableCrossLoginRMOrder here and UCPDisbaleCrossLoginRMOrder at Order 20 are
        /// separate members with separate wire elements. Setting one leaves the other unchanged.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public string UCPDisableCrossLoginRMOrder { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string UCPHideCrossLoginRMOrder { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string WF_EnableMakerChecker { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string UCPEnableLRCMapping { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string UCPAllowCrossEntityLRMapping { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string UCPShowStatusMessagesAsPopUp { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string UCPShowMessageOnControl { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string UCPUseConventionalButtonStyle { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string UCPMigrationExcelFilePath { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string UCPMigrationArchiveFilePath { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string UCPUseLogINFavouritesTemplates { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string UCPHideDisabledButtons { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string UCPAllowZeroNotional { get; set; }
        /// <summary>
        /// The only non-string setting. As an int it defaults to 0 when unset, and this class does
        /// not fix the unit of time.
        /// </summary>
        [DataMember(Order = 17, IsRequired = true)]
        public int UCPWCFServiceTimeout { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string UCPShowCustomerGridCustName { get; set; }
        [DataMember(Order = 19, IsRequired = true)]
        public string UCPFollowLRCMappingInCustomerGrid { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string UCPDisbaleCrossLoginRMOrder { get; set; }
        [DataMember(Order = 21, IsRequired = true)]
        public string UCPUseWCFPathfromWebConfig { get; set; }
        [DataMember(Order = 22, IsRequired = true)]
        public string UCPSaveScheduleOnlyWhenInputchanged { get; set; }
        [DataMember(Order = 23, IsRequired = true)]
        public string UCPAllowScheduleSaveFireAndForget { get; set; }
        [DataMember(Order = 24, IsRequired = true)]
        public string UCPRegenrateScheduleOnAmend { get; set; }
        [DataMember(Order = 25, IsRequired = true)]
        public string UCPWriteParametersInFuctionLog { get; set; }
        [DataMember(Order =26, IsRequired = true)]
        public string UCPUseOtimizedFunctionCode { get; set; }
        [DataMember(Order =27, IsRequired = true)]
        public string UCPInvokeFunctionsinWFLMode { get; set; }
        [DataMember(Order =28, IsRequired = true)]
        public string UCPAbortFunctionExecutionOnError { get; set; }
        [DataMember(Order = 29, IsRequired = true)]
        public string UCPUpdateRMWAfterOrderPlace { get; set; }
        [DataMember(Order = 30, IsRequired = true)]
        public string UCPShowAllButtonsinWFLMode { get; set; }
        [DataMember(Order = 31, IsRequired = true)]
        public string UCPAllowInsertUserLogs { get; set; }
        [DataMember(Order = 32, IsRequired = true)]
        public string WF_StatusAlertEnable { get; set; }
        /// <summary>
        /// Although the name suggests a count, this member is a string, so any number in it must be
        /// parsed by the code that uses it, and text that is not a number passes through the
        /// contract unchecked.
        /// </summary>
        [DataMember(Order = 33, IsRequired = true)]
        public string UCPBreakTransitiveLoopCount { get; set; }
        [DataMember(Order = 34, IsRequired = true)]
        public string UCPUseSetupInfoFromCache { get; set; }
        [DataMember(Order = 35, IsRequired = true)]
        public string UCPDefaultBtnLoadInWFLMode { get; set; }
        /// <summary>
        /// Order 36 is the highest in this class. A new setting added after it with Order 37 keeps
        /// the existing element sequence unchanged.
        /// </summary>
        [DataMember(Order = 36, IsRequired = true)]
        public string UCPAmendedFieldsCSSStyle { get; set; }
    }
}
