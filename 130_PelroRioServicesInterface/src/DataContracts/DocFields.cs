/*
 * Holds one field name and its value as strings, a plain pair that can be sent in lists over a WCF
 * contract.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    #region "Data Contract for Doc Fields"
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/DocFields")]
    public class DocFields
    {
        [DataMember]
        public String Field { get; set; }
        [DataMember]
        public String FieldValue { get; set; }
    }
    #endregion
}
