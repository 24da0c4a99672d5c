/*
 * Queue entry that pairs a name with an integer id; the members serialize in alphabetical order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class GetQueueList
    {
        [DataMember]
        public string QM_Name { get; set; }
        [DataMember]
        public int QM_ID { get; set; }
    }
}
