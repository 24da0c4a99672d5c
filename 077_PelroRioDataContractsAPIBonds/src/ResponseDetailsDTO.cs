/*
 * Holds a code, a description and a remark for an outcome under an explicit contract namespace.
 * Its XML elements are qualified differently from types here that use the default namespace.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/07/MAR/2018/ResponseDetailsDTO")]
    public class ResponseDetailsDTO
    {
        [DataMember(Order = 1)]
        public string Code { get; set; }
        [DataMember(Order = 2)]
        public string Description { get; set; }
        [DataMember(Order = 3)]
        public string Remark { get; set; }
    }
}
