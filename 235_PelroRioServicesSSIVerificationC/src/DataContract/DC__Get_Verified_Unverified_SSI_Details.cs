/*
 * Carries one SSI instruction row from the details query. SSI_ID holds InstructionID as an int.
 * Start_Date and End_Date arrive as text already formatted in SQL Server style 106, and
 * Created_At, Updated_At and Verified_At are also typed as strings. Default and ActivationFlag
 * hold only 'Y' or 'N', because the query folds every other value into 'N'. Verified_YN is
 * selected only when the caller turns on the verify filter.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.SSIVerification.Class.DataContract
{
    [DataContract]
    public class DC__Get_Verified_Unverified_SSI_Details
    {
        [DataMember]
        public int SSI_ID { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public string Default { get; set; }
        [DataMember]
        public string Account_Type { get; set; }
        [DataMember]
        public string Account_No { get; set; }
        [DataMember]
        public string AC_Tenor { get; set; }
        [DataMember]
        public string Bank { get; set; }
        [DataMember]
        public string Swift_Code { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string Verified_At { get; set; }
        [DataMember]
        public string Verified_By { get; set; }
        [DataMember]
        public string Verified_YN { get; set; }
        [DataMember]
        public string Start_Date { get; set; }
        [DataMember]
        public string End_Date { get; set; }
        [DataMember]
        public string ParentSSID { get; set; }
        [DataMember]
        public string ActivationFlag { get; set; }
        [DataMember]
        public string Rejected_Reason { get; set; }
    }
}
