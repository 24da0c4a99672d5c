/*
 * Holds a single optional string, Child_Pair, written under its property name; a reply that omits
 * it leaves the value null.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="ParentPairOfFamilySpreadResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class ParentPairOfFamilySpreadResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Child_Pair {
            get;
            set;
        }
    }
}
