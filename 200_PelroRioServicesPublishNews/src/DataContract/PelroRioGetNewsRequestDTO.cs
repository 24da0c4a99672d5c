/*
 * Defines the news-fetch request envelopes, each pairing the shared header at Order 1 with a fetch
 * body at Order 2. The two classes differ only in body type, and both name that member
 * FetchNewsDetailsRequest, so the element name is identical on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class PelroRioGetNewsRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public DC_FetchNewsDetailsRequest FetchNewsDetailsRequest { get; set; }
    }  
    [System.Runtime.Serialization.DataContract]
    public class PelroRioGetNewsRequestTPDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public DC_FetchNewsDetailsRequestTP FetchNewsDetailsRequest { get; set; }
    }
}
