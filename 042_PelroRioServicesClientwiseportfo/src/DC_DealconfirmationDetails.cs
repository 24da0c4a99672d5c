/*
 * Data contract pairing a note deal ID with its allocated amount, with the amount carried as a
 * string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_DealconfirmationDetails
    {
        [DataMember]
        public string Allocated { get; set; }

        [DataMember]
        public string NotedealID { get; set; }
    }
}
