/*
 * Data contract for one intersection mapping row: the intersection field, the clone field, sum and
 * count settings with their direction strings, visibility, activity and cascade markers, five misc
 * slots and created/updated audit strings. Every member except Inter_ID is a string, Template_ID
 * included.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class UCP_Intersection_Mapping_data
    {
        [DataMember]
        public long Inter_ID { get; set; }

        [DataMember]
        public string Intersection_Field { get; set; }

        [DataMember]

        public string UCP_Clone_Field { get; set; }

        /// <summary>
        /// Template_ID is a string here, while UCP_intersectionFields declares it as a long, so
        /// copying between the two classes needs an explicit conversion.
        /// </summary>
        [DataMember]

        public string Template_ID { get; set; }

        [DataMember]

        public string UCP_Clone_Sum { get; set; }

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

        /// <summary>
        /// UCP_Mode1, UCP_Clone_Field1, UCP_Clone_SUM1 and Field_Visible_YN1 are separate members
        /// from their unsuffixed namesakes, and each is serialized under its own name.
        /// </summary>
        [DataMember]

        public string UCP_Mode1 { get; set; }

        [DataMember]

        public string UCP_Clone_Field1 { get; set; }

        [DataMember]

        public string UCP_Clone_SUM1 { get; set; }

        [DataMember]

        public string Application { get; set; }

        [DataMember]

        public string Field_Visible_YN1 { get; set; }

        /// <summary>
        /// The audit timestamps are strings, so their format is whatever the sender supplies.
        /// </summary>
        [DataMember]

        public string CreatedAt { get; set; }

        [DataMember]

        public string CreatedBy { get; set; }

        [DataMember]

        public string UpdatedAt { get; set; }

        [DataMember]

        public string UpdatedBy { get; set; }
        [DataMember]
        public string Restrict_WFL_Button { get; set; }
    }
}
