/*
 * Wraps a single string, Tab_Sequence, as a serializable data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class Udf_Meta_TabSequence
    {
        [DataMember]
        public string Tab_Sequence { get; set; }

    }
}
