/*
 * Returns two optional strings, Ccy1 and Ccy2, each written under its property name and in that
 * order by name sorting; an absent element leaves its value null.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="RateInterpolationTypeForCcyResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class RateInterpolationTypeForCcyResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ccy1 {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ccy2 {
            get;
            set;
        }
    }
}
