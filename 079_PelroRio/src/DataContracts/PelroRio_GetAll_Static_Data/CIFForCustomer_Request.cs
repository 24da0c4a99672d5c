/*
 * Carries an entity id and a customer id, both strings, as a serializable request for a customer's
 * CIF lookup.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract()]
    public class CIFForCustomer_Request
    {
        [DataMember()]
        public string EntityID { get; set; }

        [DataMember()]
        public string CustomerID { get; set; }
    }
}
