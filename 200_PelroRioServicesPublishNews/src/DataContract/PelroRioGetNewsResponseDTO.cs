/*
 * Defines the news-fetch response envelopes, each with the response header at Order 1 and a list
 * body at Order 2. Both name the body ListFetchNewsDetailsResponse even though the TP variant uses
 * a different type.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class PelroRioGetNewsResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public ListFetchNewsDetailsResponse ListFetchNewsDetailsResponse { get; set; }
    }  
    [System.Runtime.Serialization.DataContract]
    public class PelroRioGetNewsResponseTPDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public ListFetchNewsDetailsResponseTP ListFetchNewsDetailsResponse { get; set; }
    }
}
