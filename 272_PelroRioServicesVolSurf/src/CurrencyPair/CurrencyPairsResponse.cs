/*
 * Describes a currency pair by id, code, two asset codes and a delta reference currency. All five
 * members are required and ordered 0 to 4, so an incoming message missing any of these elements
 * fails deserialization instead of producing a partly filled object.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="CurrencyPairsResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class CurrencyPairsResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="Id", IsRequired=true, Order=0)]
        public int Id {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Code", IsRequired=true, Order=1)]
        public string Code {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Asset1", IsRequired=true, Order=2)]
        public string Asset1 {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Asset2", IsRequired=true, Order=3)]
        public string Asset2 {
            get;
            set;
        }

        /// <summary>
        /// Order 4 puts this element last; a member added later needs a higher Order to follow it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="Delta_Reference_Ccy", IsRequired=true, Order=4)]
        public string Delta_Reference_Ccy {
            get;
            set;
        }
    }
}
