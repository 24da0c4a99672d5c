/*
 * Holds one record keyed by the integer WTM_ID, with string code, title, name, flag and audit
 * fields plus group and entity references. No member sets Order, so the serializer writes them
 * sorted by ordinal name rather than as declared: EntityID and Group_ID come first, and superType,
 * the only name starting in lowercase, comes last.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract]
    public class WFTypeMaster
    {
        [DataMember]
        public string Group_ID { get; set; }

        /// <summary>
        /// A value type, so an absent WTM_ID element deserializes as 0 rather than null.
        /// </summary>
        [DataMember]
        public int WTM_ID { get; set; }

        [DataMember]
        public string WTM_Code { get; set; }

        [DataMember]
        public string WTM_Title { get; set; }

        [DataMember]
        public string WTM_NAME { get; set; }

        [DataMember]
        public string WTM_ActiveYN { get; set; }

        /// <summary>
        /// Held as a long while WTM_LastModified_At is a string, so the two _At fields are read
        /// differently; a missing element reads as 0.
        /// </summary>
        [DataMember]
        public long WTM_Created_At { get; set; }

        [DataMember]
        public string WTM_Created_By { get; set; }

        [DataMember]
        public string WTM_LastModified_At { get; set; }

        [DataMember]
        public string WTM_LastModified_By { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string superType { get; set; }

        [DataMember]
        public string ShowOnDashBoard { get; set; }

        [DataMember]
        public string ShowButtonsOnWorkflow { get; set; }

        [DataMember]
        public string WTM_Super_type { get; set; }

        [DataMember]
        public string WTM_ShowOnDashBoardYN { get; set; }

        [DataMember]
        public string WTM_ShowButtonsOnWFYN { get; set; }
    }
}
