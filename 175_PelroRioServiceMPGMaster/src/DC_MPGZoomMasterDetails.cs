/*
 * Describes, as a WCF data contract, a zoom rule that links a left blotter column to a right
 * blotter column through a button. It also carries the rule's priority, active flag, size and
 * comparator. Ids and priority are long, and everything else is string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A zoom rule between two blotters: the columns that DB_GetMPGZoomMasterDetails selects and its save and update write.
    /// </summary>
    [DataContract]
    public class DC_MPGZoomMasterDetails
    {
        [DataMember]
        public long Zoom_Id { get; set; }

        [DataMember]
        public string Button_Caption { get; set; }

        [DataMember]
        public string Zoom_Button_Id { get; set; }

        /// <summary>
        /// Each side pairs a blotter id with a column name and that column's data type, held as
        /// flat members rather than a nested type.
        /// </summary>
        [DataMember]
        public long Left_Blotter_BCM_Id { get; set; }

        [DataMember]
        public string Left_Blotter_Column { get; set; }

        [DataMember]
        public string Left_Blotter_Column_DataType { get; set; }

        [DataMember]
        public string New_Object { get; set; }

        [DataMember]
        public long Right_Blotter_BCM_Id { get; set; }

        [DataMember]
        public string Right_Blotter_Column { get; set; }

        [DataMember]
        public string Right_Blotter_Column_DataType { get; set; }

        [DataMember]
        public string ZoomMaster_Created_By { get; set; }

        /// <summary>
        /// The creation time is exchanged as text, not as a DateTime.
        /// </summary>
        [DataMember]
        public string ZoomMaster_Created_At { get; set; }

        /// <summary>
        /// Priority is a long, so an unset value serializes as 0.
        /// </summary>
        [DataMember]
        public long Priority { get; set; }

        [DataMember]
        public string Zoom_Master_Active_YN { get; set; }

        [DataMember]
        public string Width { get; set; }

        [DataMember]
        public string Height { get; set; }

        [DataMember]
        public string Blotter_Column_Comparator { get; set; }
    }
}
