/*
 * Returns a ChildPair string with a ParentPair string. Both members are optional, so a message
 * that omits either one leaves that string null. Name sorting writes ChildPair before ParentPair.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="DealerFavoritePairsResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class DealerFavoritePairsResponse : object {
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
