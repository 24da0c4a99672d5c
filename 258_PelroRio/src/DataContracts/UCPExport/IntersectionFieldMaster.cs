/*
 * Carries one record of field settings as a serializable data contract: a numeric key, field and
 * display names, several string flags, five misc slots, and event and level fields. It holds no
 * logic, only opted-in members that the serializer reads and writes by property name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPExport
{
    [DataContract()]
    public class IntersectionFieldMaster
    {
        [DataMember]
        public long UCIF_Id { get; set; }

        [DataMember]
        public string UCIF_Field_Name { get; set; }

        [DataMember]
        public string UCIF_Display_Name { get; set; }

        [DataMember]
        public string UCIF_Active_YN { get; set; }

        [DataMember]
        public string UCIF_Misc1 { get; set; }

        [DataMember]
        public string UCIF_Misc2 { get; set; }

        [DataMember]
        public string UCIF_Misc3 { get; set; }

        [DataMember]
        public string UCIF_Misc4 { get; set; }

        [DataMember]
        public string UCIF_Misc5 { get; set; }

        /// <summary>
        /// Flag fields such as this one are plain strings, so any value or null passes through
        /// unchecked.
        /// </summary>
        [DataMember]
        public string UCIF_Docgen_YN { get; set; }

        [DataMember]
        public string UCIF_Docgen_Deal_Event { get; set; }

        [DataMember]
        public string UCIF_Docgen_Product_Event { get; set; }

        [DataMember]
        public string UCIF_Docgen_Event { get; set; }

        [DataMember]
        public string UCIF_Docgen_Level { get; set; }

    }
}
