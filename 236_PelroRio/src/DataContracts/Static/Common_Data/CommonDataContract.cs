/*
 * Holds one common-data row for serialization: a type and value pair, an integer id, Misc text
 * slots, entity id and name, and action, update and verification fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.Common_Data
{
    [DataContract]
    public class CommonDataContract
    {
        /// <summary>
        /// No member sets Order, so DataContractSerializer writes them in ordinal name order, for
        /// example ActionMode and ActiveYN first and the lowercase entity_id and entity_name last.
        /// </summary>
        [DataMember]
        public String Data_Type { get; set; }
        [DataMember]
        public String Data_Value { get; set; }
        [DataMember]
        public String Misc1 { get; set; }
        [DataMember]
        public String Misc2 { get; set; }
        [DataMember]
        public int CommonData_ID { get; set; }
        [DataMember]
        public String Misc3 { get; set; }
        [DataMember]
        public String entity_id { get; set; }
        [DataMember]
        public String entity_name { get; set; }
        [DataMember]
        public String Misc4 { get; set; }
        [DataMember]
        public String ActionMode { get; set; }
        [DataMember]
        public String VerifiedBy { get; set; }
        [DataMember]
        public String VerifiedAt { get; set; }
        [DataMember]
        public String Updated_By { get; set; }
        [DataMember]
        public String ActiveYN { get; set; }

    }
}
