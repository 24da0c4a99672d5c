/*
 * Data contract for a bulk mapping request, passed whole to InsertBulkMapping. It has the same 26
 * members as RequestTemplateDocumentMap, in the same order and with the same wire names, except
 * that TemplateId is a string here instead of an int.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DocumentMapping
{
    /// <summary>
    /// Name and Namespace set the contract's identity on the wire, so renaming the class or moving
    /// it to another namespace does not change what clients see.
    /// </summary>
    [DataContract(Name = "RequestBulkTemplateMap", Namespace = "PelroRio.Services.DocumentMapping")]
    public class RequestBulkTemplateMap
    {
        /// <summary>
        /// Every member is marked IsRequired, so DataContractSerializer rejects a message that
        /// lacks any of them. Order sets their sequence in the serialized form.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true, Name = "InsertUpdateDeleteFlag")]
        public string InsertUpdateDeleteFlag { get; set; }

        /// <summary>
        /// The wire names drop the TDP_ prefix, so clients send EntityId while the code reads
        /// TDP_Entity_Id.
        /// </summary>
        [DataMember(Order = 2, IsRequired = true, Name = "EntityId")]
        public int TDP_Entity_Id { get; set; }

        [DataMember(Order = 3, IsRequired = true, Name = "LanguageId")]
        public int TDP_Language_Id { get; set; }

        /// <summary>
        /// Declared as a string here, unlike the int TemplateId of RequestTemplateDocumentMap, so a
        /// client reusing one contract's shape for the other must convert this value.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true, Name = "TemplateId")]
        public string TDP_Template_Id { get; set; }

        [DataMember(Order = 5, IsRequired = true, Name = "ProductId")]
        public int TDP_Product_ID { get; set; }

        [DataMember(Order = 6, IsRequired = true, Name = "EventId")]
        public int TDP_Event_Id { get; set; }

        [DataMember(Order = 7, IsRequired = true, Name = "SourceFileExtension")]
        public string Source_File_Extension { get; set; }

        [DataMember(Order = 8, IsRequired = true, Name = "SourceFilePath")]
        public string Template_Document_Path { get; set; }

        [DataMember(Order = 9, IsRequired = true, Name = "OutputFileExtension")]
        public string Output_File_Extension { get; set; }

        [DataMember(Order = 10, IsRequired = true, Name = "OutPutFilePath")]
        public string Output_Document_Path { get; set; }

        /// <summary>
        /// Created_By and Created_At travel as DocTemplateMappedBy and DocTemplateMappedAt.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true, Name = "DocTemplateMappedBy")]
        public string Created_By { get; set; }

        [DataMember(Order = 12, IsRequired = true, Name = "DocTemplateMappedAt")]
        public DateTime Created_At { get; set; }

        /// <summary>
        /// Verified_File_Image travels as DocSourceFileDataImage and carries the template file as
        /// raw bytes.
        /// </summary>
        [DataMember(Order = 13, IsRequired = true, Name = "DocSourceFileDataImage")]
        public byte[] Verified_File_Image { get; set; }

        [DataMember(Order = 14, IsRequired = true, Name = "SubProductId")]
        public int TDP_SubProductId { get; set; }

        [DataMember(Order = 15, IsRequired = true, Name = "IssuerId")]
        public int TDP_IssuerId { get; set; }

        [DataMember(Order = 16, IsRequired = true, Name = "OptionStyle")]
        public string TDP_OptionStyle { get; set; }

        [DataMember(Order = 17, IsRequired = true, Name = "DocOrEmailTypeFilter")]
        public string TDP_DocOrEmailTypeFilter { get; set; }

        [DataMember(Order = 18, IsRequired = true, Name = "EmailSubject")]
        public string TDP_EmailSubject { get; set; }

        /// <summary>
        /// HomeEntityId is a separate member from TDP_Entity_Id, so a request can carry two
        /// different entity ids.
        /// </summary>
        [DataMember(Order = 19, IsRequired = true, Name = "HomeEntityId")]
        public int HomeEntityId { get; set; }

        [DataMember(Order = 20, IsRequired = true, Name = "DeliveryType")]
        public string DeliveryType { get; set; }

        [DataMember(Order = 21, IsRequired = true, Name = "SegmentId")]
        public int SegmentId { get; set; }

        [DataMember(Order = 22, IsRequired = true, Name = "UseCustomTags")]
        public string UseCustomTags { get; set; }

        [DataMember(Order = 23, IsRequired = true, Name = "ProductIdentifier")]
        public string ProductIdentifier { get; set; }

        [DataMember(Order = 24, IsRequired = true, Name = "EnablePasswordProtection")]
        public string EnablePasswordProtection { get; set; }

        [DataMember(Order = 25, IsRequired = true, Name = "SubTemplateId")]
        public int SubTemplateId { get; set; }

        //added for effective date
        [DataMember(Order = 26, IsRequired = true, Name = "EffectiveFromDate")]
        public DateTime EffectiveFromDate { get; set; }

    }

}
