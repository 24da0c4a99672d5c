/*
 * Carries one officer's id, code, employee id, Thai and English names, email, phone and
 * created/updated audit stamps; each property is a serialized data member with no logic of its
 * own.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_Allocation_code
    /// </summary>
    [DataContract]
    public class DC_Allocation_code
    {
        /// <summary>
        /// Officer_ID is a long, so when it is missing from the message it stays 0 instead of null.
        /// </summary>
        [DataMember]
        public long Officer_ID { get; set; }
        [DataMember]
        public string Officer_Code { get; set; }
        [DataMember]
        public string Officer_Employee_Id { get; set; }
        [DataMember]
        public string Th_Name { get; set; }
        [DataMember]
        public string Eng_Name { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        /// <summary>
        /// The audit stamps are plain strings; no date format is checked or parsed here.
        /// </summary>
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string Email_Id { get; set; }
        [DataMember]
        public string Phone_No { get; set; }
    }
}
