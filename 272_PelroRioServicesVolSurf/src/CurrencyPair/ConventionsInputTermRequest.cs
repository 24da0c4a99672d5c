/*
 * Carries a pair code, four source input-term strings and an interpolation method name, six
 * optional string members in all. Each DataMember sets only a wire name equal to the property
 * name. With no Order set, the serializer writes the members sorted by name, and any member
 * missing from an incoming message is left null.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="ConventionsInputTermRequest", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class ConventionsInputTermRequest : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="Pair")]
        public string Pair {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="SourceSmileInputTerm")]
        public string SourceSmileInputTerm {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="SourceATMInputTerm")]
        public string SourceATMInputTerm {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="SourceDeltaInputTerm")]
        public string SourceDeltaInputTerm {
            get;
            set;
        }
        
        /// <summary>
        /// The wire name keeps the lowercase "ccy" in SourceDeltaccyInputTerm, and XML element
        /// matching is case sensitive, so senders must spell it exactly this way.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="SourceDeltaccyInputTerm")]
        public string SourceDeltaccyInputTerm {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="InterpolationMethod")]
        public string InterpolationMethod {
            get;
            set;
        }
    }
}
