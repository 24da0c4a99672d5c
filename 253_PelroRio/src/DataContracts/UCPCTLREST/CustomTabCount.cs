/*
 * Serializes tab settings as plain DataMembers with no Order or Name, so wire names match the
 * property names and the serializer writes them in alphabetical order.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.UCPCTLREST;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class CustomTabCount
    {

        [DataMember]
        public string CA_TabName { get; set; }

        [DataMember]
        public string CA_MainCaption { get; set; }

        [DataMember]
        public string CA_Inter_Outward { get; set; }

        [DataMember]
        public string CA_Inter_Inward { get; set; }

        [DataMember]
        public string CA_UCP_Clone_XML_Field { get; set; }

        /// <summary>
        /// The only non-string member; as an int, it deserializes to 0 when absent because no
        /// member here is required.
        /// </summary>
        [DataMember]
        public int CA_MaxCustomRowCount { get; set; }

        [DataMember]
        public string CA_TabSequence { get; set; }
      


    }
}
