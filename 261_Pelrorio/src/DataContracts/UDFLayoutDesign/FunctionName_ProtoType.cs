/*
 * Carries one named entry with an is_output marker and a datatype, all three as plain strings, as
 * a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class FunctionName_ProtoType
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string is_output { get; set; }
        [DataMember]
        public string datatype { get; set; }
    }
}
