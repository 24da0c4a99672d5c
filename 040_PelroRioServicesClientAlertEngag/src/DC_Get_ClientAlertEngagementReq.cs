/*
 * Request body for reading client alert engagements: RM and customer ids plus two extra strings,
 * each forwarded unchanged to the stored procedure.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ClientAlertEngagement.V47
{
    [DataContract]
    public class DC_Get_ClientAlertEngagementReq
    {
        [DataMember]
        public string RMID { get; set; }

        [DataMember]
        public string customerId { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

    }
}
