/*
 * Returns one currency's day basis, decimal places, names and several classification strings as an
 * eleven-member data contract. No member is marked required or ordered. Elements are therefore
 * written sorted by property name, and an absent element deserializes to null for the string
 * members and to zero for the int members.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="CurrencyDetailsResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class CurrencyDetailsResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DayBasis {
            get;
            set;
        }
        
        /// <summary>
        /// Decimal places are int here, whereas ActiveFXCurrenciesResponse carries them as float.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AmtDecimalPlaces {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RateDecimalPlaces {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LongName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Alias {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FixingSourceTableBaseOn {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeMarket {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeAsset {
            get;
            set;
        }
        
        /// <summary>
        /// ActivationFlag is a string here but an int in ParentPairRequest, so a value read from
        /// this response has to be parsed before it can be sent in that request.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActivationFlag {
            get;
            set;
        }
    }
}
