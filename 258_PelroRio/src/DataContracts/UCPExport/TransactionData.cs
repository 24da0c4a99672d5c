/*
 * Serializable wrapper holding a single object name string.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPExport
{
    [DataContract]
    public class TransactionData
    {
        [DataMember]
        public string UCP_Object_Name { get; set; }
    }
}
