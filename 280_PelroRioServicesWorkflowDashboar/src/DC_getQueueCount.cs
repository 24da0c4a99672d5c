/*
 * Data contract for one queue row of the workflow dashboard, returned by getWFTokenList; every
 * member, including Count, travels as a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.WorkflowDashboard
{
    [DataContract]
    public class DC_getQueueCount
    {
        [DataMember]
        public string WTM_ID { get; set; }

        [DataMember]
        public string WTM_Title { get; set; }

        [DataMember]
        public string QM_ID { get; set; }

        [DataMember]
        public string QM_Name { get; set; }

        [DataMember]
        public string Count { get; set; }
    }
}
