/*
 * Carries one attribute-source row as returned by the listing query. UA_LINK_Rule holds the
 * resolved rule description or placeholder name, or null for other action types.
 */
namespace UDFLibrary.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class UDF_Source
    {

        [DataMember]
        public int UA_ID { get; set; }

        [DataMember]
        public string UA_Scheme_Alias { get; set; }
        [DataMember]
        public string UA_LINK_Rule { get; set; }

        [DataMember]
        public string UA_Field_Name { get; set; }

        [DataMember]
        public string UA_Action_Type { get; set; }

        [DataMember]
        public string UA_Template_ID { get; set; }

        /// <summary>
        /// Null when the row's link id matches no RULE link of the same scheme.
        /// </summary>
        [DataMember]
        public string RM_ID { get; set; }

        [DataMember]
        public string UA_Link_ID { get; set; }

        [DataMember]
        public string UA_Created_By { get; set; }

        [DataMember]
        public string UA_Created_At { get; set; }

        [DataMember]
        public string UA_Updated_By { get; set; }

        [DataMember]
        public string UA_Updated_At { get; set; }

     
    }
}
