/*
 * Serializable pair of strings; neither is required, so a missing one deserializes as null.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UDFMetadata
{
    [DataContract]
    public class FieldForFrequency
    {
        [DataMember]
        public string FM_DisplayName { get; set; }
        [DataMember]
        public string FM_Code { get; set; }
    }
}
