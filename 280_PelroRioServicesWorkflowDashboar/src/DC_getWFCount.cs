/*
 * Data contract for one workflow row with its token count held as a string, returned by
 * getTokenData and getWFName.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.WorkflowDashboard
{
    [DataContract]
    public class DC_getWFCount
    {
        [DataMember]
        public string WTM_ID { get; set; }

        [DataMember]
        public string WTM_Title { get; set; }

        [DataMember]
        public string TOKEN_COUNT { get; set; }
    }
}
