/*
 * Carries a pair, an object type string, a user string and a bool named blnCheckBySameUser. All
 * four members are optional and are written sorted by name. An omitted blnCheckBySameUser reads as
 * false, and an omitted string reads as null.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="PairIsLockedForLoginRequest", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class PairIsLockedForLoginRequest : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="Pair")]
        public string Pair {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="strObjectType")]
        public string strObjectType {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="strUser")]
        public string strUser {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="blnCheckBySameUser")]
        public bool blnCheckBySameUser {
            get;
            set;
        }
    }
}
