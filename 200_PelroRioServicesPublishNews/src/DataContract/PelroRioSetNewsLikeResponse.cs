/*
 * Set-like response; because no Order is set, the serializer sorts by name and writes
 * PelroRioResponseHeader before SetNewsLikeResponseDetails.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class PelroRioSetNewsLikeResponse
    {
        [DataMember]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember]
        public SetNewsLikeResponseDetails SetNewsLikeResponseDetails { get; set; }
    }
}
