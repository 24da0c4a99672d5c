/*
 * Product lookup response, with the response header at Order 1 and a ListProductDTO at Order 2.
 * The list body holds a ResponseDetailsDTO for the outcome and a list of product rows. Each row
 * carries RFQ id, currency, name, note identifier and type, all as strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class ProductResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public ListProductDTO ListProduct { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class ListProductDTO
    {
        [DataMember]
        public ResponseDetailsDTO ResponseDetails { get; set; }

        /// <summary>
        /// items is a List&lt;ItemsDTO&gt; that stays null when the element is absent, so readers
        /// cannot assume it is empty.
        /// </summary>
        [DataMember]
        public List<ItemsDTO> items { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class ItemsDTO
    {
        [DataMember]
        public string RFQId { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Note_Master_Id { get; set; }
        [DataMember]
        public string Type { get; set; }
    }
}
