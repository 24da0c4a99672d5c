/*
 * Returns a bool blnData together with three strings: strNoDataReason, strLockedBy and
 * strLockedAt. Because blnData is optional, a reply without it reads as false. strLockedAt is
 * text, so any time value passes through unparsed.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="PairIsLockedForLoginResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class PairIsLockedForLoginResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="strNoDataReason")]
        public string strNoDataReason {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="strLockedBy")]
        public string strLockedBy {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="strLockedAt")]
        public string strLockedAt {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="blnData")]
        public bool blnData {
            get;
            set;
        }
    }
}
