using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    /// <summary>
    /// One tag found in a template, with its type and where it was found.
    /// </summary>
    [DataContract]
    public class DC_VerifyTags
    {
        /// <summary>
        ///Tag Name
        /// </summary>
        [DataMember(Order = 1)]
        public string Tag { get; set; }

        /// <summary>
        ///Type Of the Tag
        /// </summary>
        [DataMember(Order = 2)]
        public string TagType { get; set; }

        [DataMember(Order = 3)]
        public string TagFrom { get; set; }
    }

}
