/*
 * Defines the request envelopes for adding an item to a watch list and for reading a watch list.
 * Each envelope pairs the shared request header at Order 1 with an operation-specific body at
 * Order 2.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class PelroRioAddtoWatchListAPIRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public AddtoWatchListAPIRequestDTO AddtoWatchListAPIRequest { get; set; }
    };
    [System.Runtime.Serialization.DataContract]
    public class AddtoWatchListAPIRequestDTO
    {
        /// <summary>
        /// The body members set no Order, so they are written alphabetically by name. NoteMasterID
        /// and EntityID are non-nullable longs, so when they are never set they serialize as 0
        /// rather than being omitted.
        /// </summary>
        [DataMember]
        public string WatchListName { get; set; }

        [DataMember]
        public long NoteMasterID { get; set; }

        [DataMember]
        public long EntityID { get; set; }

        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string Type { get; set; }
    }
    [System.Runtime.Serialization.DataContract]
    public class PelroRioGetWatchListDataAPIRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public GetWatchListDataAPIRequestDTO GetWatchListDataAPIRequest { get; set; }
    };
    [System.Runtime.Serialization.DataContract]
    public class GetWatchListDataAPIRequestDTO
    {
        [DataMember]
        public string WatchListName { get; set; }

        [DataMember]
        public long EntityID { get; set; }

        [DataMember]
        public string LoginID { get; set; }

    }
}
