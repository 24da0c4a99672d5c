/*
 * Wraps a like-lookup request, with the shared request header at Order 1 and a
 * GetNewsLikeRequestDetails body at Order 2.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class PelroRioGetNewsLikeRequest
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public GetNewsLikeRequestDetails GetNewsLikeRequestDetails { get; set; }
    }
}
