/*
 * Id and name pair returned as an array by GetSubTemplateDetails for one template id.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocumentMapping
{
    [DataContract(Name = "SubTemplateMaster", Namespace = "PelroRio.Services.DocumentMapping")]
    public class SubTemplateMaster
    {
        [DataMember(Order = 1, IsRequired = true, Name = "SubTemplateId")]
        public int SubTemplateId { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "SubTemplateName")]
        public string SubTemplateName { get; set; }
    }
}
