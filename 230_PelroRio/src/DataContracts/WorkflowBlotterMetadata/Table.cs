/*
 * Data contract carrying a table's name together with its integer OBJECT_ID value.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.WorkflowBlotterMetadata
{
    [DataContract]
    public class Table
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int OBJECT_ID { get; set; }
    }
}
