/*
 * Carries one document tracking row as a WCF data contract: its id, event code and creation time,
 * all as strings, serialized in fixed member order.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.DocumentViewer
{
    [DataContract]
    public class DCDocgenTracking
    {
        [DataMember(Order = 1)]
        public string DGT_ID { get; set; }


        [DataMember(Order = 2)]
        public string Event_Code { get; set; }


        [DataMember(Order = 3)]
        public string Created_At { get; set; }
    }
}
