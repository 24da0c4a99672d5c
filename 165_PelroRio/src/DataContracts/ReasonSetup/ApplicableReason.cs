/*
 * Pairs a Data_Type with a Data_Value string, both serialized under their property names.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ReasonSetup
{
    [DataContract]
    public class ApplicableReason
    {
        [DataMember]
        public string Data_Type { get; set; }

        [DataMember]
        public string Data_Value { get; set; }
    }
}
