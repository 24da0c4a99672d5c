/*
 * Data contract carrying bid and offer spreads, each with a second variant, all four held as
 * strings that callers must parse before any arithmetic.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class RatesSetSpread
    {
        [System.Runtime.Serialization.DataMember]
        public string FRS_Bid_Spread { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FRS_Bid_Spread_2 { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FRS_Offer_Spread { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FRS_Offer_Spread_2 { get; set; }

    }
}
