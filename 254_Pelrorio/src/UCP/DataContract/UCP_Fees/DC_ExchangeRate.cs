/*
 * Data contract for an exchange rate between Currency1 and Currency2, plus the pair's mnemonic.
 * The rate is a string, so callers must parse it.
 */
using System.Runtime.Serialization;


namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class DC_ExchangeRate
    {
        [DataMember]
        public string Exchangerate { get; set; }

        [DataMember]
        public string Currency1 { get; set; }

        [DataMember]
        public string Currency2 { get; set; }

        [DataMember]
        public string CurrencyPairMnemonic { get; set; }
    }
}
