/*
 * Asks for the document types of a customer, keyed by entity and customer ids sent as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract()]
    public class GetDocumentTypes_Request
    {
        [DataMember()]
        public string EntityID { get; set; }

        [DataMember()]
        public string CustomerID { get; set; }
    }
}
