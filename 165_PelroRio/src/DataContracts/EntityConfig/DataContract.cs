/*
 * Defines two shapes of an entity setting: Entity_Config with string ids, and Entity_Config_Data
 * with int ids and lower-case names.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.EntityConfig
{
    [DataContract]
    public class Entity_Config
    {
        [DataMember]
        public string ENTITY_NAME { get; set; }
        [DataMember]
        public string Config_Name { get; set; }
        [DataMember]
        public string Default_Value { get; set; }
        [DataMember]
        public string Section { get; set; }
        [DataMember]
        public string ENTITY_ID { get; set; }
        [DataMember]
        public string Setting_Id { get; set; }
    }

    [DataContract]
    public class Entity_Config_Data
    {
        [DataMember]
        public string entity_name { get; set; }
        [DataMember]
        public string setting_name { get; set; }
        [DataMember]
        public string config_value { get; set; }
        [DataMember]
        public string setting_section { get; set; }
        /// <summary>
        /// These ids are ints here but strings in Entity_Config, so values from the two classes
        /// compare only after conversion. An unset id stays 0.
        /// </summary>
        [DataMember]
        public int entity_id { get; set; }
        [DataMember]
        public int setting_id { get; set; }
    }
}
