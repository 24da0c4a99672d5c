/*
 * Data contract for an intersection field entry. It repeats most members of
 * UCP_Intersection_Mapping_data but leaves out the suffixed duplicates and the audit strings, and
 * it adds a boolean sDuplicateValFlag.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class UCP_intersectionFields
                 {
                     /// <summary>
                     /// Inter_ID is the only numeric member apart from Template_ID.
                     /// </summary>
                     [DataMember]
        public long Inter_ID { get; set; }
        [DataMember]
        public string Intersection_Field { get; set; }
        [DataMember]
        public string UCP_Clone_Field { get; set; }
        [DataMember]
        public string UCP_Clone_Sum { get; set; }
        /// <summary>
        /// Template_ID is a long here, so a value missing from incoming data deserializes as 0.
        /// </summary>
        [DataMember]
        public long Template_ID { get; set; }
        [DataMember]
        public string UCP_Clone_Count { get; set; }
        [DataMember]
        public string UCP_Field_Dir { get; set; }
        [DataMember]
        public string UCP_Sum_Dir { get; set; }
        [DataMember]
        public string UCP_Count_Dir { get; set; }
        [DataMember]
        public string Deal_Dir { get; set; }
        [DataMember]
        public string Field_Visible_YN { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Misc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string Active_YN { get; set; }
        [DataMember]
        public string Cascade_YN { get; set; }
        [DataMember]
        public string UCP_Mode { get; set; }
        [DataMember]
        public string Application { get; set; }
        /// <summary>
        /// Unlike the string flag members, sDuplicateValFlag is a real bool, so it serializes as
        /// true or false and defaults to false.
        /// </summary>
        [DataMember]
        public bool sDuplicateValFlag { get; set; }
        [DataMember]
        public string Restrict_WFL_Button { get; set; }



    }
}
