/*
 * Declares the WCF data contracts used by the document-mapping service for template mappings,
 * verification and rejection requests, generation results, stored file images and id/name lookup
 * lists, plus two internal parameter holders that are never serialized. The Name, Namespace, Order
 * and IsRequired settings on the contract attributes fix the XML shape that clients see,
 * independent of the C# identifiers. DealLevelParameter is a bag of settable properties with no
 * logic of its own. ProgramLevelParameter fills three fixed keyword lists in its constructor and
 * holds two regular-expression patterns for finding tags in template text.
 */
namespace PelroRio.Services.DocumentMapping
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Data.SqlClient;
    using Aspose.Words;
    using Aspose.Words.Tables;

    /// <summary>
    /// Both members are IsRequired, so DataContractSerializer throws a SerializationException when
    /// either element is missing from an incoming message; the explicit Name and Namespace keep the
    /// contract name stable if the class is renamed.
    /// </summary>
    [DataContract(Name = "DC_SubProduct", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DC_SubProduct
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int SubProductId { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string SubProductName { get; set; }
    }
    
    /// <summary>
    /// No Name or Namespace is given, so the contract takes the class name and a namespace derived
    /// from the CLR namespace; members are not required, so a missing IssuerId arrives as 0 and a
    /// missing IssuerName as null.
    /// </summary>
    [DataContract]
    public class DC_Issuer
    {
        [DataMember(Order = 1)]
        public int IssuerId { get; set; }
        [DataMember(Order = 2)]
        public string IssuerName { get; set; }
    }

    /// <summary>
    /// Has the same two-member shape as DC_FileDetails but a different contract name, so the two
    /// types are distinct on the wire and cannot stand in for each other in an operation signature.
    /// </summary>
    [DataContract(Name = "DC_MappedTemplateData", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DC_MappedTemplateData
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Source_File_Extension { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public byte[] Verified_File_Image { get; set; }
    }

    /// <summary>
    /// All 32 members are required and carry an explicit Name equal to the property name, so
    /// renaming a property leaves the wire element unchanged; Order 1 to 32 fixes the element
    /// sequence the serializer writes and expects.
    /// </summary>
    [DataContract(Name = "DC_EntityLanguageEventProductTemplateMapping", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DC_EntityLanguageEventProductTemplateMapping
    {
        [DataMember(Order = 1, IsRequired = true, Name = "Entity_Name")]
        public string Entity_Name { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "Language_Name")]
        public string Language_Name { get; set; }

        [DataMember(Order = 3, IsRequired = true, Name = "Template_Name")]
        public string Template_Name { get; set; }

        [DataMember(Order = 4, IsRequired = true, Name = "Product_Name")]
        public string Product_Name { get; set; }

        [DataMember(Order = 5, IsRequired = true, Name = "Event_Name")]
        public string Event_Name { get; set; }

        [DataMember(Order = 6, IsRequired = true, Name = "TypeFilter")]
        public string TypeFilter { get; set; }

        [DataMember(Order = 7, IsRequired = true, Name = "Source_File_Extension")]
        public string Source_File_Extension { get; set; }

        [DataMember(Order = 8, IsRequired = true, Name = "Output_File_Extension")]
        public string Output_File_Extension { get; set; }

        [DataMember(Order = 9, IsRequired = true, Name = "Template_Document_Path")]
        public string Template_Document_Path { get; set; }

        [DataMember(Order = 10, IsRequired = true, Name = "Output_Document_Path")]
        public string Output_Document_Path { get; set; }

        [DataMember(Order = 11, IsRequired = true, Name = "EmailSubject")]
        public string EmailSubject { get; set; }

        [DataMember(Order = 12, IsRequired = true, Name = "Created_By")]
        public string Created_By { get; set; }

        /// <summary>
        /// Created_At, EffectiveFromDate and UVRD_At are non-nullable DateTime values, so they
        /// cannot express an absent date; an unassigned one is serialized as DateTime.MinValue
        /// rather than omitted.
        /// </summary>
        [DataMember(Order = 13, IsRequired = true, Name = "Created_At")]
        public DateTime Created_At { get; set; }

        [DataMember(Order = 14, IsRequired = true, Name = "TDP_Id")]
        public int TDP_Id { get; set; }

        [DataMember(Order = 15, IsRequired = true, Name = "TDP_Delivery_Type")]
        public string TDP_Delivery_Type { get; set; }

        /// <summary>
        /// Verified_YN, UseCustomTags and Status are plain strings, so the contract itself places
        /// no limit on the values they carry; any allowed set has to be enforced by the code that
        /// fills or reads them.
        /// </summary>
        [DataMember(Order = 16, IsRequired = true, Name = "Verified_YN")]
        public string Verified_YN { get; set; }

        [DataMember(Order = 17, IsRequired = true, Name = "Issuer")]
        public string Issuer { get; set; }

        [DataMember(Order = 18, IsRequired = true, Name = "SubProductName")]
        public string SubProductName { get; set; }

        [DataMember(Order = 19, IsRequired = true, Name = "OptionStyle")]
        public string OptionStyle { get; set; }

        [DataMember(Order = 20, IsRequired = true, Name = "SegmentCode")]
        public string SegmentCode { get; set; }

        [DataMember(Order = 21, IsRequired = true, Name = "UseCustomTags")]
        public string UseCustomTags { get; set; }

        [DataMember(Order = 22, IsRequired = true, Name = "Scheme_ID")]
        public string Scheme_ID { get; set; }

        [DataMember(Order = 23, IsRequired = true, Name = "Scheme_Name")]
        public string Scheme_Name { get; set; }

        [DataMember(Order = 24, IsRequired = true, Name = "ProductIdentifier")]
        public string ProductIdentifier { get; set; }

        [DataMember(Order = 25, IsRequired = true, Name = "SubTemplateName")]
        public string SubTemplateName { get; set; }

        /// <summary>
        /// EffectiveFromDate is a DateTime here but a string in DC_Unverified_Template_Update, so
        /// moving the value between the two contracts requires a parse or format step.
        /// </summary>
        [DataMember(Order = 26, IsRequired = true, Name = "EffectiveFromDate")]
        public DateTime EffectiveFromDate { get; set; }

        [DataMember(Order = 27, IsRequired = true, Name = "Status")]
        public string Status { get; set; }

        [DataMember(Order = 28, IsRequired = true, Name = "Comment")]
        public string Comment { get; set; }

        [DataMember(Order = 29, IsRequired = true, Name = "UVRD_By")]
        public string UVRD_By { get; set; }

        /// <summary>
        /// Byte-array members such as UVRD_Image are written by DataContractSerializer as base64
        /// text, which makes the message roughly a third larger than the raw file.
        /// </summary>
        [DataMember(Order = 30, IsRequired = true, Name = "UVRD_At")]
        public DateTime UVRD_At { get; set; }

        [DataMember(Order = 31, IsRequired = true, Name = "UVRD_Image")]
        public byte[] UVRD_Image { get; set; }

        [DataMember(Order = 32, IsRequired = true, Name = "SubTemplateId")]
        public int SubTemplateId { get; set; }
    }

    /// <summary>
    /// The wire name is DCFileDetails, without the underscore used in the class name, so clients
    /// and service configuration see DCFileDetails.
    /// </summary>
    [DataContract(Name = "DCFileDetails", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DC_FileDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Source_File_Extension { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public byte[] Verified_File_Image { get; set; }
    }
    /// <summary>
    /// No member is required, so any of the status, file bytes, extension, reason or error fields
    /// may be omitted and arrive as null; nothing in the contract ties which of them are filled
    /// together.
    /// </summary>
    [DataContract(Name = "DCGeneratedPdf", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DC_GeneratedPdf
    {
        [DataMember(Order = 1)]
        public string GenerationStatus { get; set; }

        [DataMember(Order = 2)]
        public byte[] GeneratedFiles { get; set; }

        [DataMember(Order = 3)]
        public string GeneratedFileExtension { get; set; }

        [DataMember(Order = 4)]
        public string GenerationFailedReason { get; set; }

        [DataMember(Order = 5)]
        public string GenerationFailedError { get; set; }
    }

    /// <summary>
    /// The property names Event_Name and Event_Code differ from the wire names EventName and
    /// EventCode; the DataMember Name is what appears in messages.
    /// </summary>
    [DataContract]
    public class DC_TransactionEventCode
    {
        [DataMember(Order = 1, IsRequired = true, Name = "EventName")]
        public string Event_Name { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "EventCode")]
        public string Event_Code { get; set; }
    }

    /// <summary>
    /// Entity_Id travels as EntityId and LastUnVerifiedFileImage as UnverifiedFileImage, so the
    /// wire names do not match the property names.
    /// </summary>
    [DataContract(Name = "DC_Unverified_Template_Update_Tracking", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DC_Unverified_Template_Update_Tracking
    {
        [DataMember(Order = 1, IsRequired = true, Name = "TDP_Id")]
        public int TDP_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "EntityId")]
        public int Entity_Id { get; set; }

        [DataMember(Order = 3, IsRequired = true, Name = "UnverifiedFileImage")]
        public byte[] LastUnVerifiedFileImage { get; set; }
        
        [DataMember(Order = 4, IsRequired = true, Name = "UnverifiedBy")]
        public string UnVerifiedBy { get; set; }

        [DataMember(Order = 5, IsRequired = true, Name = "UnverifiedAt")]
        public DateTime UnVerifiedAt { get; set; }

        [DataMember(Order = 6, IsRequired = true, Name = "UnverifiedComment")]
        public string UnVerifiedComment { get; set; }
    }

    /// <summary>
    /// EffectiveFromDate is carried as a string, so its text format is whatever the sender chooses
    /// and must be parsed before it can be used as a date.
    /// </summary>
    [DataContract(Name = "DC_Unverified_Template_Update", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DC_Unverified_Template_Update
    {
        [DataMember(Order = 1, IsRequired = true, Name = "TDP_Id")]
        public int TDP_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "UnverifiedFileImage")]
        public byte[] Unverified_File_Image { get; set; }

        [DataMember(Order = 3, IsRequired = true, Name = "UnverifiedComment")]
        public string UnverifiedComment { get; set; }

        [DataMember(Order = 4, IsRequired = true, Name = "UnverifiedBy")]
        public string UnverifiedBy { get; set; }

        [DataMember(Order = 5, IsRequired = true, Name = "EffectiveFromDate")]
        public string EffectiveFromDate { get; set; }
    }

    /// <summary>
    /// Comment is sent as VerifiedComment and VerifiedOrRejectedBy as UserID; only these wire names
    /// are visible to clients.
    /// </summary>
    [DataContract(Name = "DC_VerifyOrRejectTemplate", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DC_VerifyOrRejectTemplate
    {
        [DataMember(Order = 1, IsRequired = true, Name = "TDP_Id")]
        public int TDP_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "VerifiedComment")]
        public string Comment { get; set; }

        [DataMember(Order = 3, IsRequired = true, Name = "UserID")]
        public string VerifiedOrRejectedBy { get; set; }
    }

    /// <summary>
    /// Has no DataContract attribute and default internal accessibility, so it is never part of a
    /// service message; there is no constructor, so every DataTable, DataSet and List member starts
    /// as null and must be assigned before it is read.
    /// </summary>
    class DealLevelParameter
    {
        internal int TransactionEntityId { get; set; }
        internal string TransactionEntityCode { get; set; }
        internal string TransactionProductCode { get; set; }
        internal int TransactionCustomerId { get; set; }
        internal int TransactionCustomerLanguageId { get; set; }
        internal int TransactionTemplateId { get; set; }
        internal string TransactionTemplateCode { get; set; }
        internal string PrimaryTransactionNumber { get; set; }
        internal string SecondaryTransactionNumber { get; set; }
        internal string TertiaryTransactionNumber { get; set; }
        internal string DocMapSourceTemplatePath { get; set; }
        internal string DocMapSourceTemplateExtension { get; set; }
        internal string DocMapOutPutFileExtension { get; set; }
        internal string DocMapOutPutFileDirectory { get; set; }
        internal string TempImageTemplatePath { get; set; }
        internal int DocgenTraking_DGT_ID { get; set; }
        internal string TempSourceTemplatePath { get; set; }
        internal string TargetFilePath { get; set; }
        internal string TemplateTagsDatabseColumns { get; set; }
        /// <summary>
        /// These tables and data sets are only references set by callers; the class neither creates
        /// nor disposes them.
        /// </summary>
        internal DataTable DtBookmarkInfo { get; set; }
        internal DataTable DtTemplateTagDetails { get; set; }
        internal DataTable DtCurrencyRoundingDetails { get; set; }
        internal DataSet DataSetFunction { get; set; }
        internal DataSet DataSetView { get; set; }
        internal DataSet DataSetStoredProcedure { get; set; }
        /// <summary>
        /// Unlike the lists in ProgramLevelParameter, which are built in its constructor, these
        /// three lists stay null until a caller assigns them.
        /// </summary>
        internal List<string> LstTemplateBookmarks { get; set; }
        internal List<string> LstTemplateContentControlBlock { get; set; }
        internal List<string> LstTagLibrary { get; set; }
        internal string BookMarkType { get; set; }
        internal string BookMarkName { get; set; }
        internal string BookMarkCode { get; set; }
        internal string BookMarkSpName { get; set; }
        internal string BookMarkSpParam { get; set; }
        internal string Misc1 { get; set; }
        internal string Misc2 { get; set; }
        internal string Misc3 { get; set; }
        internal string Misc4 { get; set; }
        internal string Misc5 { get; set; }
        internal string EmailSetting { get; set; }
        internal string EntityID { get; set; }
        internal string ProductID { get; set; }
        internal string UCPProductID { get; set; }
        internal string TemplateID { get; set; }
        internal string EventID { get; set; }
    }

    /// <summary>
    /// EntityMaster, EventMaster, LanguageMaster and ProductClass each pair a required integer id
    /// with a required name, serialized under names without underscores, for example EntityId and
    /// EntityName.
    /// </summary>
    [DataContract(Name = "EntityMaster", Namespace = "PelroRio.Services.DocumentMapping")]
    public class EntityMaster
    {
        [DataMember(Order = 1, IsRequired = true, Name = "EntityId")]
        public int Entity_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "EntityName")]
        public string Entity_Name { get; set; }

    }

    [DataContract(Name = "EventMaster", Namespace = "PelroRio.Services.DocumentMapping")]
    public class EventMaster
    {
        [DataMember(Order = 1, IsRequired = true, Name = "EventId")]
        public int Event_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "EventName")]
        public string Event_Name { get; set; }

    }

    [DataContract(Name = "LanguageMaster", Namespace = "PelroRio.Services.DocumentMapping")]
    public class LanguageMaster
    {
        [DataMember(Order = 1, IsRequired = true, Name = "LanguageId")]
        public int Language_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "LanguageName")]
        public string Language_Name { get; set; }
    }

    /// <summary>
    /// Same shape as DCLastVerifiedFileDetails, an extension string plus raw template bytes; only
    /// the contract name and the image member name differ.
    /// </summary>
    [DataContract(Name = "DCLastUnVerifiedFileDetails", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DCLastUnVerifiedFileDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Source_File_Extension { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public byte[] LastUnVerifiedTemplateImage { get; set; }
    }

    [DataContract(Name = "DCLastVerifiedFileDetails", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DCLastVerifiedFileDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Source_File_Extension { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public byte[] LastVerifiedTemplateImage { get; set; }
    }

    [DataContract(Name = "ProductClass", Namespace = "PelroRio.Services.DocumentMapping")]
    public class ProductClass
    {
        [DataMember(Order = 1, IsRequired = true, Name = "ProductId")]
        public int Product_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "ProductName")]
        public string Product_Name { get; set; }
    }

    /// <summary>
    /// Uses the default contract name and namespace, and neither member is required, so both may
    /// arrive as null.
    /// </summary>
    [DataContract]
    public class DC_TransactionType
    {
        [DataMember(Order = 1)]
        public string TransactionDataType { get; set; }

        [DataMember(Order = 2)]
        public string TransactionType { get; set; }
    }

    /// <summary>
    /// Created once with its keyword lists already filled by the constructor. DocGenMode, the bulk
    /// file paths, DtGeneratedFiles and the transaction lists stay null or unset until a caller
    /// assigns them.
    /// </summary>
    class ProgramLevelParameter
    {
        internal string DocGenMode { get; set; }
        internal string TempBulkFilePath { get; set; }
        internal string TargetBulkFilePath { get; set; }
        internal DataTable DtGeneratedFiles { get; set; }
        internal List<string> LstTransactionType { get; set; }
        internal List<string> LstTransactionEventCode { get; set; }
        internal List<string> LstUdfTagTypes { get; set; }
        internal List<string> LstFileExtension { get; set; }
        internal List<string> LstUdfFormatTags { get; set; }
        /// <summary>
        /// The lazy quantifier makes "&lt;A&gt; text &lt;B&gt;" yield two matches, "&lt;A&gt;" and
        /// "&lt;B&gt;", with group 1 holding "A" and "B"; a greedy ".*" would return the single
        /// match "&lt;A&gt; text &lt;B&gt;". Field initializers run before the constructor body.
        /// </summary>
        internal readonly string DocxRegularExpressionPattern = "<(.*?)>";
        /// <summary>
        /// Matches a bracketed run such as "[NAME]", brackets included, since there is no capture
        /// group; the class [^\]] stops at the first closing bracket, so "[A][B]" yields two
        /// matches.
        /// </summary>
        internal readonly string HtmlTxtRegularExpressionPattern = @"\[[^\]]*\]";
        /// <summary>
        /// Each initializer assigns a new list, so every instance owns separate lists and changes
        /// made to one instance's lists do not affect another; the three calls are independent, so
        /// their order does not matter.
        /// </summary>
        internal ProgramLevelParameter()
        {
            InitializeUdfTagTypes();
            InitializeUdfTagFormatTypes();
            InitializeDocgenOutputFileExtension();
        }
        /// <summary>
        /// Builds the 24 recognised tag keywords: 13 plain ones and 11 FOREIGN_ forms. There is no
        /// FOREIGN_ form of BOOKMARKCONDITION or CONTENTBLOCKCONDITION. Entries are upper case, and
        /// List.Contains compares strings ordinally, so a lookup for "if" does not match "IF".
        /// </summary>
        void InitializeUdfTagTypes()
        {
            try
            {
                LstUdfTagTypes = new List<string>();
                LstUdfTagTypes.Add("IF");
                LstUdfTagTypes.Add("SP");
                LstUdfTagTypes.Add("VIEW");
                LstUdfTagTypes.Add("FORMULA");
                LstUdfTagTypes.Add("FUNCTION");
                LstUdfTagTypes.Add("CLIENT_DATE");
                LstUdfTagTypes.Add("SYSTEM_DATE");
                LstUdfTagTypes.Add("SERVER_DATE");
                LstUdfTagTypes.Add("FORMAT_DATE");
                LstUdfTagTypes.Add("IF_BOOKMARK");
                LstUdfTagTypes.Add("BOOKMARKCONDITION");
                LstUdfTagTypes.Add("IF_CONTENTBLOCK");
                LstUdfTagTypes.Add("CONTENTBLOCKCONDITION");
                LstUdfTagTypes.Add("FOREIGN_IF");
                LstUdfTagTypes.Add("FOREIGN_SP");
                LstUdfTagTypes.Add("FOREIGN_VIEW");
                LstUdfTagTypes.Add("FOREIGN_FORMULA");
                LstUdfTagTypes.Add("FOREIGN_FUNCTION");
                LstUdfTagTypes.Add("FOREIGN_CLIENT_DATE");
                LstUdfTagTypes.Add("FOREIGN_SYSTEM_DATE");
                LstUdfTagTypes.Add("FOREIGN_SERVER_DATE");
                LstUdfTagTypes.Add("FOREIGN_FORMAT_DATE");
                LstUdfTagTypes.Add("FOREIGN_IF_BOOKMARK");
                LstUdfTagTypes.Add("FOREIGN_IF_CONTENTBLOCK");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Builds 14 entries, a subset of LstUdfTagTypes that leaves out SP, VIEW, CLIENT_DATE,
        /// SYSTEM_DATE and SERVER_DATE and their FOREIGN_ forms, so 24 minus 10 gives 14.
        /// </summary>
        void InitializeUdfTagFormatTypes()
        {
            try
            {
                LstUdfFormatTags = new List<string>();
                LstUdfFormatTags.Add("IF");
                LstUdfFormatTags.Add("FORMULA");
                LstUdfFormatTags.Add("FUNCTION");
                LstUdfFormatTags.Add("FORMAT_DATE");
                LstUdfFormatTags.Add("IF_BOOKMARK");
                LstUdfFormatTags.Add("BOOKMARKCONDITION");
                LstUdfFormatTags.Add("IF_CONTENTBLOCK");
                LstUdfFormatTags.Add("CONTENTBLOCKCONDITION");
                LstUdfFormatTags.Add("FOREIGN_IF");
                LstUdfFormatTags.Add("FOREIGN_FORMULA");
                LstUdfFormatTags.Add("FOREIGN_FUNCTION");
                LstUdfFormatTags.Add("FOREIGN_FORMAT_DATE");
                LstUdfFormatTags.Add("FOREIGN_IF_BOOKMARK");
                LstUdfFormatTags.Add("FOREIGN_IF_CONTENTBLOCK");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Holds four upper-case extensions without a leading dot, so an extension such as ".docx"
        /// or "docx" must be trimmed and upper-cased before a Contains check can match it.
        /// </summary>
        void InitializeDocgenOutputFileExtension()
        {
            try
            {
                LstFileExtension = new List<string>();
                LstFileExtension.Add("TXT");
                LstFileExtension.Add("HTML");
                LstFileExtension.Add("PDF");
                LstFileExtension.Add("DOCX");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

    /// <summary>
    /// The class name UnverifiedFileDetails differs from the wire name DCUnverifiedFileDetails, and
    /// the image member keeps its lower-case "image" spelling in messages because no DataMember
    /// Name overrides it.
    /// </summary>
    [DataContract(Name = "DCUnverifiedFileDetails", Namespace = "PelroRio.Services.DocumentMapping")]
    public class UnverifiedFileDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Source_File_Extension { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public byte[] UnVerified_File_image { get; set; }
    }
}
