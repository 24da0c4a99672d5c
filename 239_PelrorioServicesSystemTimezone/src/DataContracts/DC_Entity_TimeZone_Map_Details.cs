/*
 * Defines one contract for an entity's time zone mapping with its audit fields.
 * DB_Get_Entity_TimeZone_Map_Details returns it and DB_Add_New_Entity_TimeZone_Map takes it. Its
 * created and updated stamps are strings, not DateTime.
 */
using System;
using System.Runtime.Serialization;

namespace Pelrorio.Services.SystemTimezone.DataContracts
{
    [DataContract]
    public class DC_Entity_TimeZone_Map_Details
    {
        [DataMember]
        public Int64 EntityID { get; set; }

        [DataMember]
        public string entity_name { get; set; }

        [DataMember]
        public string TimeZone { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

    } 
}
