/*
 * Returns a currency pair code with a long Id. The lowercase property name pair is also its
 * element name, and because no Order is set, the name sorting writes Id before pair.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CurrencyPairRes", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class CurrencyPairRes : object {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string pair {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get;
            set;
        }
    }
}
