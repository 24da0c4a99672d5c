/*
 * Returns the strings c1 and c2 together with strPair. The contract namespace is empty, so unlike
 * most contracts in this folder its elements carry no XML namespace, and clients must match them
 * without one.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="GoodOrderPairResponse", Namespace="")]
    public class GoodOrderPairResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="c1")]
        public string c1 {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="c2")]
        public string c2 {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name="strPair")]
        public string strPair {
            get;
            set;
        }
    }
}
