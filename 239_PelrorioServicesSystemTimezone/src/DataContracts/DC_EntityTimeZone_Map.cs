/*
 * Declares the entity time zone contracts. DC_EntityTimeZoneMap is a two-string entity and zone
 * pair. DC_Entity_Timezone_Details is the full per-entity settings row that EntityTimezoneDetails
 * returns and InsertEntityTimezone and UpdateEntityTimezone take. DC_Entity is a plain id and name
 * pair. In the settings row only the keys and the two audit stamps are typed; the offset and the
 * trading and export times are strings.
 */
using System;
using System.Runtime.Serialization;

namespace Pelrorio.Services.SystemTimezone.DataContracts
{
    [DataContract]
    public class DC_EntityTimeZoneMap
    {
        /// <summary>
        /// EntityID is a string here, while DC_Entity_Timezone_Details holds it as an Int64.
        /// </summary>
        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string Timezone { get; set; }
    }
    
    [DataContract]
    public class DC_Entity_Timezone_Details
    {
        [DataMember]
        public Int64 ID { get; set; }

        [DataMember]
        public Int64 EntityID { get; set; }

        [DataMember]
        public string Offset { get; set; }

        [DataMember]
        public string Entity_Name { get; set; }

        [DataMember]
        public string Trading_StartTime { get; set; }

        [DataMember]
        public string Trading_EndTime { get; set; }

        [DataMember]
        public string Biz_Date_Rollover_Local_Time { get; set; }

        [DataMember]
        public string Option_Export_Local_Start_Time { get; set; }

        [DataMember]
        public string Option_Export_Local_End_Time { get; set; }

        [DataMember]
        public string Option_Fixing_Export_Local_Start_Time { get; set; }

        [DataMember]
        public string Option_Fixing_Export_Local_End_Time { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public string Next_Local_Rollover_Date { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// Created_At and Updated_At are non-nullable DateTime, so an unset value is serialized as
        /// DateTime.MinValue rather than left out.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public DateTime Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }
    }

    /// <summary>
    /// Has the same two members as DC_EntityName, but they are separate contract types and cannot
    /// be swapped on the wire.
    /// </summary>
    [DataContract]
    public class DC_Entity
    {
        [DataMember]
        public Int64 entity_id { get; set; }

        [DataMember]
        public string entity_name { get; set; }
    }
   
}
