/*
 * Data contract pairing a field name with its display name, both plain optional strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_Edit_Rights
    {
        [DataMember]
        public string Field_Name { get; set; }
        [DataMember]
        public string Display_Name { get; set; }
    }
}
