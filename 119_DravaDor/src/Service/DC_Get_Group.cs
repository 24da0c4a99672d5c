/*
 * Carries nine string members, among them Data_Value and a separate data_value_old. Since no Order
 * is set, they are serialized alphabetically by property name.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_Get_Group
    {
        [DataMember]
        public string Data_Type { get; set; }
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        /// <summary>
        /// CD_ID and CommonData_ID are separate members, and each serializes under its own name.
        /// </summary>
        [DataMember]
        public string CD_ID { get; set; }
        [DataMember]
        public string entity_id { get; set; }
        [DataMember]
        public string data_value_old { get; set; }
        [DataMember]
        public string CommonData_ID { get; set; }
    }
}
