/*
 * Product lookup request, with the shared request header at Order 1 and a body at Order 2 whose
 * only member, ProductName, is also ordered explicitly.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class ProductInfoDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public ProductRequestDTO ProductRequest { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class ProductRequestDTO
    {
        [DataMember(Order = 1)]
        public string ProductName { get; set; }
    }
}
