/*
 * Data contract that carries a single note deal ID as text.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_Deals
    {
        [DataMember]
        public string NoteDealID { get; set; }
    }
}
