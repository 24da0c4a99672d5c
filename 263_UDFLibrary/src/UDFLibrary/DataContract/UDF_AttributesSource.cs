/*
 * Carries one edited attribute-source row from a client into the save operation. The save writes
 * only the id, template, scheme alias, action type, field name and link id. Audit columns come
 * from the caller's user id and the database clock, and the remaining properties are not written.
 */
namespace UDFLibrary.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class UDF_AttributesSource
    {
        /// <summary>
        /// -1 marks a row to be inserted.
        /// </summary>
        [DataMember]
        public int UA_ID { get; set; }

        [DataMember]
        public string UA_Scheme_Alias { get; set; }

        [DataMember]
        public string UA_Field_Name { get; set; }

        [DataMember]
        public string UA_Action_Type { get; set; }

        [DataMember]
        public string UA_Template_ID { get; set; }

        [DataMember]
        public string UA_Link_ID { get; set; }

        [DataMember]
        public string UA_LINK_Rule { get; set; }

        [DataMember]
        public string UA_Created_By { get; set; }

        [DataMember]
        public string UA_Created_At { get; set; }

        [DataMember]
        public string UA_Updated_By { get; set; }

        [DataMember]
        public string UA_Updated_At { get; set; }

        [DataMember]
        public string UA_Misc1 { get; set; }

        [DataMember]
        public string UA_Misc2 { get; set; }

        [DataMember]
        public string Insert_Update { get; set; }

    }
}
