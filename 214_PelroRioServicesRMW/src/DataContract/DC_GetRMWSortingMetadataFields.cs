/*
 * Describes one sortable field as four text members: a visibility flag, a target field, a display
 * name and a sorting name, all sent as strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class DC_GetRMWSortingMetadataFields
    {
        [DataMember]
        public String RSM_Visible_YN { get; set; }

        [DataMember]
        public String RSM_Target_Field { get; set; }

        [DataMember]
        public String RSM_Display_Name { get; set; }

        [DataMember]
        public String RSM_Sorting_Name { get; set; }
    }
}
