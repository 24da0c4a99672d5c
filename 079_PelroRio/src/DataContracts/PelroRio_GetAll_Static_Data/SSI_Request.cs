/*
 * Collects the entity, customer, product, currency, default currency and direction criteria for an
 * SSI lookup. All of them except the direction are strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract()]
    public class SSI_Request
    {
        [DataMember()]
        public string EntityID { get; set; }

        [DataMember()]
        public string CustomerID { get; set; }

        [DataMember()]
        public string ProductCode { get; set; }

        [DataMember()]
        public string Currency { get; set; }

        [DataMember()]
        public string DefaultCcyForSSIExcludes { get; set; }

        /// <summary>
        /// The SI_Direction type must be serializable by the data contract serializer, or requests
        /// that carry this member cannot be serialized.
        /// </summary>
        [DataMember()]
        public SI_Direction SIDirection { get; set; }
    }
}
