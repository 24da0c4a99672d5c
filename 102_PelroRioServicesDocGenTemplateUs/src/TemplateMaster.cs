/*
 * Serialisable pair of a template id and its name. The wire names TemplateId and TemplateName and
 * the DocumentMapping namespace are fixed in the attributes, so renaming the C# properties leaves
 * the message unchanged.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    [DataContract(Name = "TemplateMaster", Namespace = "PelroRio.Services.DocumentMapping")]
    public class TemplateMaster
    {
        #region
        [DataMember(Order = 1, IsRequired = true, Name = "TemplateId")]
        public int Template_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "TemplateName")]
        public string Template_Name { get; set; }
        #endregion
    }
}
