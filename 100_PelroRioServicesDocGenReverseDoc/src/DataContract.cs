/*
 * Declares the serializable types that a document-generation service exchanges with callers: small
 * pairs of ID or code plus name (entities, events, templates, products), stored termsheet content,
 * template display rows, and the request and response of a reverse-generation call. Each class is
 * a plain property bag with no behaviour. The attributes from System.Runtime.Serialization fix the
 * element names, their order and which elements must be present on the wire.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.DocGen.ReverseDocumentGeneration
{
    #region EntityMaster
    /// <summary>
    /// The Name arguments give the wire names, so renaming a C# property such as Entity_Id does not
    /// change the message, but editing a Name string breaks existing callers.
    /// </summary>
    [DataContract(Name = "EntityMaster")]
    public class EntityMaster
    {
        /// <summary>
        /// With IsRequired set, the DataContractSerializer rejects an incoming message that lacks
        /// this element; an int still serializes as 0 when never assigned.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true, Name = "EntityId")]
        public int Entity_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "EntityName")]
        public string Entity_Name { get; set; }
    }
    #endregion

    #region EventMaster
    [DataContract(Name = "EventMaster")]
    public class EventMaster
    {
        [DataMember(Order = 1, IsRequired = true, Name = "EventId")]
        public int Event_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "EventName")]
        public string Event_Name { get; set; }
    }
    #endregion

    #region TemplateMaster
    [DataContract(Name = "TemplateMaster")]
    public class TemplateMaster
    {
        [DataMember(Order = 1, IsRequired = true, Name = "TemplateCode")]
        public string Template_code { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "TemplateName")]
        public string Template_Name { get; set; }
    }
    #endregion

    #region ProductClass
    [DataContract(Name = "ProductClass")]
    public class ProductClass
    {
        [DataMember(Order = 1, IsRequired = true, Name = "ProductCode")]
        public string Product_Code { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "ProductName")]
        public string Product_Name { get; set; }
    }
    #endregion

    #region TermsheetDetails
    [DataContract(Name = "TermsheetDetails")]
    public class TermsheetDetails
    {
        /// <summary>
        /// Byte arrays are carried as base64 text in XML, so the message grows by about a third
        /// over the raw content size.
        /// </summary>
        [DataMember(Order = 1)]
        public byte[] DGI_Image { get; set; }

        [DataMember(Order = 2)]
        public string DOC_TYPE { get; set; }
    }
    #endregion

    #region DisplayData
    /// <summary>
    /// Without a Name argument the contract and element names come from the class and property
    /// names, so renaming any of them here changes the wire format.
    /// </summary>
    [DataContract]
    public class DisplayData
    {
        [DataMember(Order = 1)]
        public int Template_Id { get; set; }

        [DataMember(Order = 2)]
        public string Template_Code { get; set; }

        [DataMember(Order = 3)]
        public string Template_Name { get; set; }

        [DataMember(Order = 4)]
        public string Template_Prefix { get; set; }

        [DataMember(Order = 5)]
        public string HedgingType { get; set; }

        [DataMember(Order = 6)]
        public string Beneficiary { get; set; }

        [DataMember(Order = 7)]
        public string Created_By { get; set; }

        [DataMember(Order = 8)]
        public string Created_At { get; set; }

        [DataMember(Order = 9)]
        public string Acknowledge_By { get; set; }

        [DataMember(Order = 10)]
        public string Acknowledge_At { get; set; }

        [DataMember(Order = 11)]
        public string ActiveYN_Flag { get; set; }
    }
    #endregion

    #region RequestParameter
    /// <summary>
    /// Members from Order 1 to 23 form the first set of fields and later ones are appended after
    /// them. Most are required, so a caller must send every one of them, even if empty.
    /// </summary>
    [DataContract]
    public class RequestParameter
    {
        #region Version 1
        [DataMember(Order = 1, IsRequired = true)]
        public int HomeEntityId { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string HomeEntityCode { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string HomeEntityName { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string UserId { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string TemplateName { get; set; }

        [DataMember(Order = 6, IsRequired = false)]
        public string TemplateCode { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string EntityName { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public int EntityId { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public string ClientTermsheetData { get; set; }

        /// <summary>
        /// This member and ClientTermsheetName both use Order 10; members with equal Order are
        /// serialized alphabetically by name, so this one comes first.
        /// </summary>
        [DataMember(Order = 10, IsRequired = true)]
        public string ClientTermsheetExtension { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public string ClientTermsheetName { get; set; }

        [DataMember(Order = 11, IsRequired = true)]
        public string SourceTemplateData { get; set; }

        [DataMember(Order = 12, IsRequired = true)]
        public string SourceTemplateExtension { get; set; }

        [DataMember(Order = 13, IsRequired = true)]
        public string SourceTemplateName { get; set; }

        [DataMember(Order = 14, IsRequired = true)]
        public string ClientTermsheetDirectory { get; set; }

        [DataMember(Order = 15, IsRequired = true)]
        public string SourceTemplateDirectory { get; set; }

        [DataMember(Order = 16, IsRequired = true)]
        public string TempDirectory { get; set; }

        /// <summary>
        /// Optional input: a missing element leaves the property null, so the code reading it must
        /// handle null.
        /// </summary>
        [DataMember(Order = 17, IsRequired = false)]
        public string ParsedResultXML { get; set; }

        [DataMember(Order = 18, IsRequired = false)]
        public string ProductCode { get; set; }

        [DataMember(Order = 19, IsRequired = false)]
        public string Mode { get; set; }

        [DataMember(Order = 20, IsRequired = false)]
        public string NoteDealId { get; set; }

        [DataMember(Order = 21, IsRequired = false)]
        public string EventCode { get; set; }

        /// <summary>
        /// The file content travels as base64 inside the message, with its extension given
        /// separately in FileExtension.
        /// </summary>
        [DataMember(Order = 22, IsRequired = false)]
        public byte[] FileDetails { get; set; }

        [DataMember(Order = 23, IsRequired = false)]
        public string FileExtension { get; set; }

        #endregion

        #region Version 2        
        /// <summary>
        /// Marked optional so that requests from callers that only send the first 23 members still
        /// deserialize, leaving this property null.
        /// </summary>
        [DataMember(Order = 24, IsRequired = false)]
        public string InjectionEventCode { get; set; }
        #endregion

    }
    #endregion

    #region ResponseParameter
    /// <summary>
    /// Nothing in this class is marked required, so a missing element simply keeps the default
    /// value of the property: false, 0 or null.
    /// </summary>
    [DataContract]
    public class ResponseParameter
    {
        /// <summary>
        /// The property name is used unchanged as the element name, so it has to keep this exact
        /// spelling for existing consumers.
        /// </summary>
        [DataMember(Order = 1)]
        public bool SuccessFial { get; set; }

        [DataMember(Order = 2)]
        public int TotalDiffCount { get; set; }

        [DataMember(Order = 3)]
        public int TagDiffCount { get; set; }

        /// <summary>
        /// This flag and ErrorMessage are separate from SuccessFial, so a caller must read each of
        /// them on its own.
        /// </summary>
        [DataMember(Order = 4)]
        public bool ISError { get; set; }

        [DataMember(Order = 5)]
        public string ErrorMessage { get; set; }

        [DataMember(Order = 6)]
        public string LogMessage { get; set; }

        [DataMember(Order = 7)]
        public string LogMessageFileName { get; set; }

        [DataMember(Order = 8)]
        public string ParsedResultXML { get; set; }

        [DataMember(Order = 9)]
        public string logFilePath { get; set; }

        [DataMember(Order = 10)]
        public string mergedFilePath { get; set; }

        /// <summary>
        /// The element type comes from another namespace, and it must itself be serializable or the
        /// whole response fails to serialize.
        /// </summary>
        [DataMember(Order = 11)]
        public PelroRio.DataContracts.UCPCTL.ProductDetailsResponse[] productDetailsResponse { get; set; }

        #region V2 changes
        /// <summary>
        /// Added at the end of the order, so consumers built before it existed ignore it and older
        /// responses read it as false.
        /// </summary>
        [DataMember(Order = 12)]
        public bool IsParsingSuccessfull { get; set; }
        #endregion


    }
    #endregion
}
