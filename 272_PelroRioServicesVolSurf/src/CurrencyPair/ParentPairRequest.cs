/*
 * Carries an asset order, an asset type, an int ActivationFlag and a currency string strccy, and
 * all four are required on the wire. A message missing any of them fails deserialization, so
 * ActivationFlag must be present even when its value is 0.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="ParentPairRequest", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class ParentPairRequest : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="AssetOrder", IsRequired=true)]
        public string AssetOrder {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name="TypeAsset", IsRequired=true)]
        public string TypeAsset {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ActivationFlag", IsRequired=true)]
        public int ActivationFlag {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="strccy", IsRequired=true)]
        public string strccy {
            get;
            set;
        }
    }
}
