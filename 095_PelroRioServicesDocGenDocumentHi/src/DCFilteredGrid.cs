/*
 * Filter and paging criteria that GetFilteredDocumentHistoryDetails passes whole to the data
 * layer. Every member is IsRequired, so a message that omits any of them fails deserialization,
 * even when the omitted value would just be a default. Dates and yes/no flags travel as strings,
 * so their format is decided by whatever reads them, not by this class.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(
     Name = "DCFilteredGrid")]
    public class DCFilteredGrid
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int EntityId { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public int productId { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public int templateId { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public int eventId { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public String fromdate { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public String todate { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public String searchtext { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public String IsMaturedDeals { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public String IsArchive { get; set; }

        /// <summary>
        /// PageNumber and PageSize are not checked on the way through, so zero or negative values
        /// reach the data layer as sent.
        /// </summary>
        [DataMember(Order = 10, IsRequired = true)]
        public Int32 PageNumber { get; set; }

        [DataMember(Order = 11, IsRequired = true)]
        public Int32 PageSize { get; set; }

        [DataMember(Order = 12, IsRequired = true)]
        public String EDMSYN { get; set; }
    }
}
