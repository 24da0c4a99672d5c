/*
 * Data contract carrying a single quantity, held as a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_Qty
    {
        [DataMember]
        public string Qty { get; set; }
    }
}
