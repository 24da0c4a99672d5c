/*
 * Carries one currency record across the service boundary as a data contract with seven members,
 * each marked required and given an explicit wire order from 0 to 6. The DataContractSerializer
 * writes the elements in that order and rejects an incoming message that lacks any of them.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="ActiveFXCurrenciesResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class ActiveFXCurrenciesResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="Ccy_ID", IsRequired=true, Order=0)]
        public int Ccy_ID {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Ccy_Code", IsRequired=true, Order=1)]
        public string Ccy_Code {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Ccy_LongName", IsRequired=true, Order=2)]
        public string Ccy_LongName {
            get;
            set;
        }
        
        /// <summary>
        /// The decimal-place counts here are float, while CurrencyDetailsResponse sends the same
        /// kind of count as int, so code that maps between the two types must convert explicitly.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="Ccy_AmtDecimalPlaces", IsRequired=true, Order=3)]
        public float Ccy_AmtDecimalPlaces {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Ccy_IntRateDecimalPlaces", IsRequired=true, Order=4)]
        public float Ccy_IntRateDecimalPlaces {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Ccy_Basis", IsRequired=true, Order=5)]
        public float Ccy_Basis {
            get;
            set;
        }
        
        /// <summary>
        /// At Order 6 this element comes last; a member added later needs a higher Order to be
        /// written after it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="Ccy_Alias", IsRequired=true, Order=6)]
        public string Ccy_Alias {
            get;
            set;
        }
    }
}
