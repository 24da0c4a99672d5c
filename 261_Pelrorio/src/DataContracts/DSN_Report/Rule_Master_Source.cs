/*
 * Carries one rule master row as eleven string members, from RM_ID through RM_Active_YN,
 * serialized in Order 1 to 11.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class Rule_Master_Source
    {
        [DataMember(Order = 1)]
        public string RM_ID { get; set; }

        /// <summary>
        /// RM_Seq_No and User_Facing_Seq are strings, so sorting them as text puts "10" before "9";
        /// parse them first if numeric order is wanted.
        /// </summary>
        [DataMember(Order = 2)]
        public string RM_Seq_No { get; set; }

        [DataMember(Order = 3)]
        public string RM_Description { get; set; }

        [DataMember(Order = 4)]
        public string RM_Action_Class { get; set; }

        [DataMember(Order = 5)]
        public string RM_Message_Format { get; set; }

        /// <summary>
        /// RM_Frequency and RM_Frequency_Source are free text as well; no schedule format is
        /// enforced here.
        /// </summary>
        [DataMember(Order = 6)]
        public string RM_Frequency { get; set; }

        [DataMember(Order = 7)]
        public string RM_Frequency_Source { get; set; }

        [DataMember(Order = 8)]
        public string User_Facing_Seq { get; set; }

        [DataMember(Order = 9)]
        public string RM_Asset { get; set; }

        [DataMember(Order = 10)]
        public string RM_Payment { get; set; }

        [DataMember(Order = 11)]
        public string RM_Active_YN { get; set; }
    }
}
