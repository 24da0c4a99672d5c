/*
 * Notification-count response, with the shared response header at Order 1 and a count-details body
 * at Order 2 serialized under the element name NotificationCountResponseDetails.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class PelroRioGetNotificationCountResponse
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public GetNotificationCountResponseDetails NotificationCountResponseDetails { get; set; }
    }
}
