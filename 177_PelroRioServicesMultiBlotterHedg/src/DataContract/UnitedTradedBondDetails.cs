/*
 * Carries a traded-percentage flag as a string and a par value as a double for serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContractAttribute]
    public class UnitedTradedBondDetails
    {
        [DataMember]
        public string Is_PctTraded { get; set; }

        [DataMember]
        public double ParValue { get; set; }
    }
}
