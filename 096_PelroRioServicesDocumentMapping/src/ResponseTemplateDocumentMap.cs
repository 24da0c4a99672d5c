/*
 * Data contract returned as an array by GetTemplateDocumentMapDetails. It carries a mapping's
 * source and output file locations and extensions, its email subject and two option values.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocumentMapping
{
    [DataContract(Name = "ResponseTemplateDocumentMap", Namespace = "PelroRio.Services.DocumentMapping")]
    public class ResponseTemplateDocumentMap
    {
        /// <summary>
        /// Every member is IsRequired, so a serialized response always carries all seven, and Order
        /// fixes their sequence.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true, Name = "SourceFileExtension")]
        public string Source_File_Extension { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "SourceFilePath")]
        public string Template_Document_Path { get; set; }

        [DataMember(Order = 3, IsRequired = true, Name = "OutputFileExtension")]
        public string Output_File_Extension { get; set; }

        [DataMember(Order = 4, IsRequired = true, Name = "OutPutFilePath")]
        public string Output_Document_Path { get; set; }

        [DataMember(Order = 5, IsRequired = true, Name = "EmailSubject")]
        public string EmailSubject { get; set; }

        [DataMember(Order = 6, IsRequired = true, Name = "UseCustomTags")]
        public string UseCustomTags { get; set; }

        /// <summary>
        /// UseCustomTags and EnablePasswordProtection are strings rather than bools, matching the
        /// request contracts.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true, Name = "EnablePasswordProtection")]
        public string EnablePasswordProtection { get; set; }
    }
}
