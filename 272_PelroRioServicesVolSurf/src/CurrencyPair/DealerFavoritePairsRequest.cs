/*
 * Carries a login, a source and a favourite name, each a required string whose element name keeps
 * the str prefix. With no Order set, they are written sorted by name: strFavoriteName, then
 * strLogin, then strSource.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="DealerFavoritePairsRequest", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class DealerFavoritePairsRequest : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="strLogin", IsRequired=true)]
        public string strLogin {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="strSource", IsRequired=true)]
        public string strSource {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="strFavoriteName", IsRequired=true)]
        public string strFavoriteName {
            get;
            set;
        }
    }
}
