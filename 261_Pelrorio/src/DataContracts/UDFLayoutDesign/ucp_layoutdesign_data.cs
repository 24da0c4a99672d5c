/*
 * Wraps a single optional string value in a serializable data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_layoutdesign_data
    {
        [DataMember]
        public string Data_Value { get; set; }

    }
}
