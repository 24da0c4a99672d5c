/*
 * Returns a ChildPair string with a ParentPair string, using the same two optional members and
 * wire names as DealerFavoritePairsResponse, so the two shapes differ only in their contract
 * names.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="ParentPairResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class ParentPairResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="ChildPair")]
        public string ChildPair {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ParentPair")]
        public string ParentPair {
            get;
            set;
        }
    }
}
