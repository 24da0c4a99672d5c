/*
 * Data contract for opening and closing balance currencies, each paired with its transaction type;
 * all four members are plain strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_OpeningBalCcy
    {
        [DataMember]
        public string OpeningBalanceCCy { get; set; }

        [DataMember]
        public string ClosingBalanceCcy { get; set; }

        [DataMember]
        public string closingTransactiontype { get; set; }

        [DataMember]
        public string openingTransactiontype { get; set; }
    }
}
