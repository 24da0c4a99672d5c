/*
 * Groups the arguments of DB_Insert_Tranche_Deals_Request: an XML payload, a request type, a deal
 * number, a login, an entity id and a remark.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.DealActionLogDetails.DataContract
{
    public class DealActionLogInsertTrancheDealsDTO
    {
        /// <summary>
        /// The XML travels as plain text; the contract does not check its structure.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string strXML { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string strReqType { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string DealNo { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string LoginName { get; set; }

        /// <summary>
        /// Text here, whereas the query parameters carry the entity id as the long lngEntityId.
        /// </summary>
        [DataMember(IsRequired = true, Order = 5)]
        public string EntityId { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string I_strRemark { get; set; }

    }
}
