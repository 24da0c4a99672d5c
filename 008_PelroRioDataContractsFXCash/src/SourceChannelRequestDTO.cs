/*
 * Holds an int Entity_ID and a string U_ID; this entity id is an int, unlike the string entity
 * fields in other contracts here.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/JUL/2018/SourceChannelRequestDTO")]
    public class SourceChannelRequestDTO
    {
       [DataMember(Order = 1)]
       public int Entity_ID { get; set; }

       [DataMember(Order = 2)]
       public string U_ID { get; set; }
    }
}
