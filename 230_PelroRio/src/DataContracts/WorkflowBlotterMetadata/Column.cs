/*
 * Data contract carrying a column's name, data-type text and integer position, each serialized
 * under its property name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.WorkflowBlotterMetadata
{
    [DataContract]
    public class Column
    {
        [DataMember]
        public string COLUMN_NAME { get; set; }

        [DataMember]
        public string DATA_TYPE { get; set; }

        [DataMember]
        public int ORDINAL_POSITION { get; set; }
    }
}
