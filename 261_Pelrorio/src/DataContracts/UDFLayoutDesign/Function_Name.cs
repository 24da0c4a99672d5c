/*
 * Data contract holding one row of object metadata: numeric ids, a name, type text, creation and
 * modification times and a DB_Name string. Its members have no Order, so DataContractSerializer
 * writes them in alphabetical order of property name rather than in declaration order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class Function_Name
    {
        [DataMember]
        public long object_id { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public long principal_id { get; set; }
        [DataMember]
        public string schema_id { get; set; }
        [DataMember]
        public long parent_object_id { get; set; }
        [DataMember]
        public string type { get; set; }
        [DataMember]
        public string type_desc { get; set; }
        /// <summary>
        /// create_date and modify_date are non-nullable, so a value that is never set is serialized
        /// as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime create_date { get; set; }
        [DataMember]
        public DateTime modify_date { get; set; }
        [DataMember]
        public string is_ms_shipped { get; set; }
        [DataMember]
        public string is_schema_published { get; set; }
        [DataMember]
        public string DB_Name { get; set; }
        
    }
}
