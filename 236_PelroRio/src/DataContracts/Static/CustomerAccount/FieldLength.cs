/*
 * Pairs a column name with a maximum length; an omitted MaxLength deserializes as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class FieldLength
    {
        [DataMember]
        public string ColumnName { get; set; }

        [DataMember]
        public long MaxLength { get; set; }

    }
}
