/*
 * Filters segment codes by entity, product id and product code, all strings. EntityId and
 * ProductId are cased differently from the other requests, and that casing is the wire name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract()]
    public class SegmentCodes_Request
    {
        [DataMember()]
        public string EntityId { get; set; }

        [DataMember()]
        public string ProductId { get; set; }

        [DataMember()]
        public string ProductCode { get; set; }
    }
}
