/*
 * Data contract carrying two string-to-string maps, with Header before Body by Order.
 * DataContractSerializer writes each Dictionary as a sequence of key/value entries, and either map
 * may be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio.example/DataContracts/HeaderBody")]
    public class HeaderBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public Dictionary<string, string> Header { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public Dictionary<string, string> Body { get; set; }
    }
}
