/*
 * Pairs a child pair string with a long PFS_Id. Neither member sets a name, order or IsRequired,
 * so each element takes its property name, the elements are written sorted by name, and either one
 * may be missing on read.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ChildPairOfFamilySpreadResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class ChildPairOfFamilySpreadResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Child_Pair {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PFS_Id {
            get;
            set;
        }
    }
}
