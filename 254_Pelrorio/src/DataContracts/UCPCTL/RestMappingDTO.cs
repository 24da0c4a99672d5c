/*
 * Carries a template id and a response string as public fields under explicit wire names.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract(Name = "RestMappingDTO")]
    public class RestMappingDTO
    {
        [DataMember(Order = 0, Name = "TemplateID")]
        public string TemplateID;

        [DataMember(Order = 1, Name = "dtResponseString")]
        public string dtResponseString;

        /// <summary>
        /// Private and without DataMember, so the serializer skips it; it reads and writes the
        /// TemplateID field itself.
        /// </summary>
        private string _TemplateID
        {
            get { return TemplateID; }
            set { this.TemplateID = value; }
        }
    }
}
