/*
 * Carries one RM reminder or note, used both as a read result and as the insert request, with
 * every value held as a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ClientAlertEngagement.V47
{
    /// <summary>
    /// Without a [DataContract] attribute the serializer includes all public read/write properties.
    /// The insert requires every property except RMR_ID, RMR_Modified_At and RMR_Modified_By to be
    /// non-null.
    /// </summary>
    public class DC_RM_ReminderNotes
    {
        [DataMember]
        public string RMR_ID { get; set; }

        [DataMember]
        public string RMR_Login { get; set; }

        [DataMember]
        public string RMR_RM_ID { get; set; }

        [DataMember]
        public string RMR_Title { get; set; }

        [DataMember]
        public string RMR_Description { get; set; }

        [DataMember]
        public string RMR_Active_YN { get; set; }

        [DataMember]
        public string RMR_Created_At { get; set; }

        [DataMember]
        public string RMR_Created_By { get; set; }

        [DataMember]
        public string RMR_Modified_At { get; set; }

        [DataMember]
        public string RMR_Modified_By { get; set; }

        [DataMember]
        public string RMR_Mode { get; set; }

        [DataMember]
        public string RMR_IsNotes { get; set; }

        [DataMember]
        public string RMR_TaskDone_YN { get; set; }

    }
}
