/*
 * Defines an edit-mode enum and three contracts for entity-to-application access: entity id and
 * name, access rows, and application id and name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.EntityApplicationAccess
{
    [DataContract]
    public enum AppMode
    {
        [EnumMember]
        Insert,
        [EnumMember]
        Update,
        [EnumMember]
        Delete,
        /// <summary>
        /// The values run Insert 0, Update 1, Delete 2 and Defaulte 4. The value 3 has no
        /// EnumMember, so casting 3 to AppMode gives a value the serializer cannot write.
        /// </summary>
        [EnumMember]
        Defaulte = 4
    }

    [DataContract]
    public class Entity_Data
    {
        [DataMember]
        public long entity_id { get; set; }
        [DataMember]
        public string entity_name { get; set; }
    }

    [DataContract]
    public class Application_Access
    {
        /// <summary>
        /// Ids here are strings, while Entity_Data.entity_id is a long, so joining the two needs a
        /// conversion.
        /// </summary>
        [DataMember]
        public string eaa_entity_id { get; set; }
        [DataMember]
        public string entity_name { get; set; }
        [DataMember]
        public string eaa_id { get; set; }
        [DataMember]
        public string eaa_active_yn { get; set; }
        [DataMember]
        public string eaa_app_id { get; set; }
        [DataMember]
        public string app_name { get; set; }
        /// <summary>
        /// This timestamp is nullable, so an unset time stays null instead of DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? eaa_created_at { get; set; }
        [DataMember]
        public string eaa_created_by { get; set; }
        [DataMember]
        public DateTime? eaa_updated_at { get; set; }
        [DataMember]
        public string eaa_updated_by { get; set; }
    }

    [DataContract]
    public class Applications
    {
        [DataMember]
        public string app_id{get;set;}
        [DataMember]
        public string app_name { get; set; }
    }
}
