/*
 * Serializable request holding the login and entity that the expiry status update passes to the
 * stored procedure, in a fixed member order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.LimitOrderExpiry.DataContarct
{
    [DataContract(Namespace = "http://services.example/Services/LimitOrderExpiry/DC_LimitOrderExpiry")]
    public class DC_LimitOrderExpiry
    {
        [DataMember(Order = 1)]
        public string LoginUser { get; set; }

        [DataMember(Order = 2)]
        public long EntityId { get; set; }

        [DataMember(Order = 3)]
        public bool Boolvalue { get; set; }

    }
}
