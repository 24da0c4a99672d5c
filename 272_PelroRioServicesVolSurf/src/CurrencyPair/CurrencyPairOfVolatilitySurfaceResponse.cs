/*
 * Returns a single pair code. The property is named Pair in code but is serialized under the
 * element name CurrencyPair, which is the name senders must use.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="CurrencyPairOfVolatilitySurfaceResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class CurrencyPairOfVolatilitySurfaceResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="CurrencyPair")]
        public string Pair {
            get;
            set;
        }
    }
}
