/*
 * Pairs a currency mnemonic with a currency id. Both are strings, so the id arrives as text and is
 * not parsed here.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "Currency_Pair")]
    public class Currency_Pair
    {
        [DataMember(Order = 1, Name = "CurrencyMnemonic")]
        public string CurrencyMnemonic { get; set; }

        [DataMember(Order = 2, Name = "CurrencyId")]
        public string CurrencyId { get; set; }
    }
}
