/*
 * Request contract describing who is asking (entity, language, login) and which product, template
 * and event are involved. It also carries the template file itself as raw bytes with its
 * extension. All 14 members are IsRequired, so DataContractSerializer rejects a message that omits
 * any of them. CommonVariables reads HomeEntityId from it to choose which entity's settings to
 * load.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    [DataContract]
    //Contract request for UsedTag
    public class DC_UsedTagRequest
    {
        #region
        /// <summary>
        /// Selects the entity whose DocGen settings are loaded by CommonVariables and LogMessages.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int HomeEntityId { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string HomeEntityCode { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string HomeEntityName { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public int HomeEntityLanguageId { get; set; }


        [DataMember(Order = 5, IsRequired = true)]
        public string LoginId { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public int TransactionProductId { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string TransactionProductCode { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public int TemplateId { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public string TemplateCode { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public int TransactionEventId { get; set; }

        [DataMember(Order = 11, IsRequired = true)]
        public string TransactionEventCode { get; set; }

        [DataMember(Order = 12, IsRequired = true)]
        public string SourceTemplateExtension { get; set; }

        /// <summary>
        /// Template document content. IsRequired demands only that the member is present, so an
        /// empty array still satisfies it.
        /// </summary>
        [DataMember(Order = 13, IsRequired = true)]
        public byte[] SourceTemplateDetails { get; set; }

        [DataMember(Order = 14, IsRequired = true)]
        public string CallingFrom { get; set; }

        #endregion
    }
}
