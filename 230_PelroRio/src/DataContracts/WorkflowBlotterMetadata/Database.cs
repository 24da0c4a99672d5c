/*
 * Data contract carrying only a database name as a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.WorkflowBlotterMetadata
{
    [DataContract]
    public class Database
    {
        [DataMember]
        public string Name { get; set; }
    }
}
