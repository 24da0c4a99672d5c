/*
 * Data contract pairing a field name with its display name, both optional strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_information_schema
    {
        [DataMember]
        public string Field_Name { get; set; }
        [DataMember]
        public string Display_Name { get; set; }


    }
}
