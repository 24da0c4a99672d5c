/*
 * Request values for a template mapping lookup: templateID and entityID are integers, while mode,
 * applicationType, loginId, userGroup and UCPMODE are strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    public class DCTemplateRelatedMapping
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int templateID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string mode { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string applicationType { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string loginId { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string userGroup { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public int entityID { get; set; }

        /// <summary>
        /// UCPMODE is a separate string from mode, and each is set and read independently.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public string UCPMODE { get; set; }
    }
}
