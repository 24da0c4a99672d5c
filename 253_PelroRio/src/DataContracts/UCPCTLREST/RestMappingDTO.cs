/*
 * Exposes two public fields as the data members, with explicit order and names and the contract
 * name fixed to RestMappingDTO.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract(Name="RestMappingDTO")]
    public class RestMappingDTO
    {
        [DataMember(Order = 0, Name = "TemplateID")]
        public String TemplateID;
        
        [DataMember(Order = 1, Name = "dtResponseString")]

        public String dtResponseString;

        /// <summary>
        /// Private properties that only read and write the public fields; they have no DataMember
        /// attribute, so the serializer ignores them.
        /// </summary>
        private String _TemplateID
        {
            get { return TemplateID; }
            set { TemplateID = value; }
        }

        private String _dtResponseString
        {
            get { return dtResponseString; }
            set { dtResponseString = value; }
        }

    }
}
