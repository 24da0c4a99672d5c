/*
 * Data contract for one row of application access results, with every field carried as a string,
 * returned in arrays to WCF clients of the access view service.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.UserAppAccessView
{
    [DataContract]

    public class DC_UserAppAccessVIew
    {
        [DataMember]
        public string SrNo { get; set; }
        [DataMember]
        public string App_ID { get; set; }
        [DataMember]
        public string L_ID { get; set; }
        [DataMember]
        public string U_ID { get; set; }
        [DataMember]
        public string App_Name { get; set; }
        [DataMember]
        public string Application_Access { get; set; }
    }
}
