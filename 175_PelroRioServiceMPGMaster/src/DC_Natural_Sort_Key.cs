/*
 * Wraps one COLUMN_NAME string per instance, serialized under that exact upper-case name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_Natural_Sort_Key
    {
        [DataMember(Order = 1)]
        public string COLUMN_NAME { get; set; }
    }
}
