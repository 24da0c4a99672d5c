/*
 * Carries one customer of the verified or unverified customer list. The query also returns
 * PrintName, AccountNote and Verified_YN, which have no member here, and customerID is typed int
 * while the other members are strings.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.SSIVerification.Class.DataContract
{
    [DataContract]
    public class DC__Get_VerifiedSSI_Cust_Records
    {
        [DataMember]
        public string customerName { get; set; }
        [DataMember]
        public int customerID { get; set; }
        [DataMember]
        public string BookName { get; set; }
        [DataMember]
        public string created_at { get; set; }
        [DataMember]
        public string created_by { get; set; }
        [DataMember]
        public string verified_by { get; set; }
        [DataMember]
        public string active { get; set; }
        [DataMember]
        public string disabledflag { get; set; }
        [DataMember]
        public string ExternalId { get; set; }
    }
}
