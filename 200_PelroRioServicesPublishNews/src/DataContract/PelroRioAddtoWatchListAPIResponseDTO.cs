/*
 * Defines the response envelopes for the add-to-watch-list and watch-list-data calls, each with
 * the shared response header at Order 1 and a body at Order 2. The add response body holds a
 * single text field. The data response body holds ResponseDetails and an array of flat rows whose
 * fields are all strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class PelroRioAddtoWatchListAPIResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public AddtoWatchListAPIResponseDTO AddtoWatchListAPIResponse { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class AddtoWatchListAPIResponseDTO
    {
        /// <summary>
        /// Added is a string rather than a bool, so its content is whatever text the producer
        /// writes, and readers must compare that text.
        /// </summary>
        [DataMember]
        public string Added { get; set; }
    }  
    [System.Runtime.Serialization.DataContract]
    public class PelroRioGetWatchListDataAPIResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public GetWatchListDataAPIResponseDTO GetWatchListDataAPIResponse { get; set; }
    }
    [System.Runtime.Serialization.DataContract]
    public class GetWatchListDataAPIResponseDTO
    {
        [DataMember]
        public ResponseDetailsDTO ResponseDetails { get; set; }

        /// <summary>
        /// items is an array reference that stays null when never assigned; in that case the
        /// serializer writes a nil element rather than an empty list.
        /// </summary>
        [DataMember]
        public GetWatchListDataAPIResponse[] items { get; set; }
    }
    /// <summary>
    /// Every market field, including prices, volume, 52-week range and YTD/MTD, is declared as
    /// string. Deserialization therefore does no numeric parsing or validation, and any decimal
    /// formatting is left to whoever fills the row.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class GetWatchListDataAPIResponse
    {
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        /// <summary>
        /// Element names follow the property names exactly, including the case of name, perdiff and
        /// LOTSIZE, so renaming a property changes the wire name.
        /// </summary>
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Note_Master_Id { get; set; }
        [DataMember]
        public string BidPrice { get; set; }
        [DataMember]
        public string AskPrice { get; set; }
        [DataMember]
        public string LOTSIZE { get; set; }
        [DataMember]
        public string DecimalRate { get; set; }
        [DataMember]
        public string DecimalAmount { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string LTP { get; set; }
        [DataMember]
        public string perdiff { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Openrate { get; set; }
        [DataMember]
        public string Highrate { get; set; }
        [DataMember]
        public string Lowrate { get; set; }
        [DataMember]
        public string Volume { get; set; }
        [DataMember]
        public string Wk52High { get; set; }
        [DataMember]
        public string Wk52Low { get; set; }
        [DataMember]
        public string YTD { get; set; }
        [DataMember]
        public string MTD { get; set; }
    }
}
