/*
 * Notification-count request made up only of the shared request header; no separate body is sent.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class PelroRioGetNotificationCountRequest
    {
        [DataMember]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
    }
}
