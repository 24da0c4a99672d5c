using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    /// <summary>
    /// Data contract for RCA details
    /// </summary>
    [DataContract]
    public class RCADetails
    {
        /// <summary>
        /// System identifier for the RCA
        /// </summary>
        [DataMember]
        public long RCA_ID { get; set; }

        /// <summary>
        /// Human-readable label for the RCA
        /// </summary>
        [DataMember]
        public string RCA_Label { get; set; }

        /// <summary>
        /// The time at which the record was created
        /// </summary>
        [DataMember]
        public string RCA_Created_At { get; set; }

        /// <summary>
        /// System name of the person who created this record
        /// </summary>
        [DataMember]
        public string RCA_Created_By { get; set; }

        /// <summary>
        /// Module type of the RCA
        /// </summary>
        [DataMember]
        public string Module_Type { get; set; }
    }
}
