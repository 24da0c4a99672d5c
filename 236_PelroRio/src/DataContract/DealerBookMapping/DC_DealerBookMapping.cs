/*
 * Defines the small data contracts exchanged when mapping dealers to books within an entity:
 * dealer and book id and name pairs, mapped and unmapped lists, search results, and the
 * MapUnmappedDealerToBookDetail and UnmapDealersfromBookDetail pairs. Every member sets an
 * explicit Name and Order, so the wire element names and their sequence stay fixed even if a
 * property is renamed. Several classes share the same two fields but differ in member order or
 * name casing, so they are not interchangeable on the wire.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.DealerBookMapping
{
    /// <summary>
    /// Member_Id is a String while entity_id is Int64, and no member is IsRequired, so an absent
    /// entity_id deserializes as 0.
    /// </summary>
    [DataContract]
    public class DealerBookMappingDetails
    {
        // name of the entity
        [DataMember(Name = "entity_name", Order = 0)]
        public String entity_name { get; set; }

        // entity id corresponding to the name
        [DataMember(Name = "entity_id", Order = 1)]
        public Int64 entity_id { get; set; }

        // mapping member id
        [DataMember(Name = "Member_Id", Order = 2)]
        public String Member_Id { get; set; }
    }

    /// <summary>
    /// Has the same fields as DealerNameDetail, but with DealerName at Order 0 and DealerId at
    /// Order 1, so the two serialize in opposite sequence.
    /// </summary>
    [DataContract]
    public class DealerNameDetails
    {
        // unique name of the dealer
        [DataMember(Name = "DealerName", Order = 0)]
        public String DealerName { get; set; }

        [DataMember(Name = "DealerId", Order = 1)]
        public Int64 DealerId { get; set; }
    }
    
    [DataContract]
    public class MappedBooksDetail
    {
        [DataMember(Name = "BookName", Order = 0)]
        public String BookName { get; set; }

        [DataMember(Name = "BookId", Order = 1)]
        public Int64 BookId { get; set; }
    }

    [DataContract]
    public class UnMappedBooksDetail
    {
        /// <summary>
        /// Carries only the name with no BookId, unlike the other book contracts.
        /// </summary>
        [DataMember(Name = "BookName", Order = 0)]
        public String BookName { get; set; }
    }

    [DataContract]
    public class BookListDetail
    {
        [DataMember(Name = "BookId", Order = 0)]
        public Int64 BookId { get; set; }

        [DataMember(Name = "BookName", Order = 1)]
        public String BookName { get; set; }
    }

    [DataContract]
    public class MappedDealerForBookDetail
    {
        // need map delaer to a book
        [DataMember(Name = "DealerId", Order = 0)]
        public Int64 DealerId { get; set; }
        [DataMember(Name = "DealerName", Order = 1)]
        public String DealerName { get; set; }
    }

    [DataContract]
    public class UnMappedDealerForBookDetail
    {
        [DataMember(Name = "DealerId", Order = 0)]
        public Int64 DealerId { get; set; }
        [DataMember(Name = "DealerName", Order = 1)]
        public String DealerName { get; set; }
    }

    [DataContract]
    public class DealerNameDetail
    {
        [DataMember(Name = "DealerId", Order = 0)]
        public Int64 DealerId { get; set; }

        // unique name of the dealer
        [DataMember(Name = "DealerName", Order = 1)]
        public String DealerName { get; set; }
    }

    [DataContract]
    public class BookNameDetail
    {
        [DataMember(Name = "BookId", Order = 0)]
        public Int64 BookId { get; set; }

        [DataMember(Name = "BookName", Order = 1)]
        public String BookName { get; set; }
    }

    [DataContract]
    public class SearchUBookListDetail
    {
        [DataMember(Name = "BookName", Order = 0)]
        public String BookName { get; set; }

        /// <summary>
        /// The wire name is BookID, not the BookId used by the other book contracts, and XML
        /// element names are case-sensitive, so the two do not match.
        /// </summary>
        [DataMember(Name = "BookID", Order = 1)]
        public Int64 BookID { get; set; }
    }

    [DataContract]
    public class SearchUDealerListDetail
    {
        [DataMember(Name = "DealerId", Order = 0)]
        public Int64 DealerId { get; set; }

        [DataMember(Name = "DealerName", Order = 1)]
        public String DealerName { get; set; }
    }

    [DataContract]
    public class MapUnmappedDealerToBookDetail
    {
        /// <summary>
        /// Has the same shape and wire names as UnmapDealersfromBookDetail, and its U-prefixed
        /// UDealerID and UDealerName differ from the DealerId and DealerName used elsewhere.
        /// </summary>
        [DataMember(Name = "UDealerID", Order = 0)]
        public Int64 UDealerID { get; set; }

        [DataMember(Name = "UDealerName", Order = 1)]
        public String UDealerName { get; set; }
    }

    [DataContract]
    public class UnmapDealersfromBookDetail
    {
        [DataMember(Name = "UDealerID", Order = 0)]
        public Int64 UDealerID { get; set; }

        [DataMember(Name = "UDealerName", Order = 1)]
        public String UDealerName { get; set; }
    }
}
