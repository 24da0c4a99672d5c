/*
 * Holds one string per kind of trade event, serialized as a data contract whose members come out
 * alphabetically because none declares an Order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/DealType")]
    public class DealType
    {
        /// <summary>
        /// Each property stands alone: the class enforces no relation between them, and any element
        /// missing from the message is left null.
        /// </summary>
        [DataMember]
        public string NEW_TRADE { get; set; }
        [DataMember ]
        public string CANCEL_TRADE { get; set; }
        [DataMember]
        public string FIXING_TRADE { get; set; }
        [DataMember]
        public string FX_SPOT_TRADE { get; set; }
        [DataMember]
        public string UNWIND_TRADE { get; set; }
        [DataMember]
        public string FAMENDMENT_TRADE { get; set; }
        [DataMember]
        public string NFAMENDMENT_TRADE { get; set; }
        [DataMember]
        public string KNOCKIN_TRADE { get; set; }
        [DataMember]
        public string KNOCKOUT_TRADE { get; set; }
        [DataMember]
        public string KNOCKINOUT_TRADE { get; set; }
    }
}
