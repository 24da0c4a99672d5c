/*
 * Id and name pair returned as an array by GetTemplateDetails for a product and scheme.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocumentMapping
{
    [DataContract(Name = "TemplateMaster", Namespace = "PelroRio.Services.DocumentMapping")]
    public class TemplateMaster
    {
        /// <summary>
        /// Serialized as TemplateId, while the property name keeps its underscore.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true, Name = "TemplateId")]
        public int Template_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "TemplateName")]
        public string Template_Name { get; set; }
    }
}
