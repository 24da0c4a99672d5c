/*
 * Holds one column of a template table: its ordinal position as ID, its name and its SQL data
 * type.
 */
namespace UDFLibrary.DataContract
{
    using System.Runtime.Serialization;


    [DataContract]
    public class UDF_Information_schema
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Column_name { get; set; }
        [DataMember]
        public string Data_Type { get; set; }
    }
}
