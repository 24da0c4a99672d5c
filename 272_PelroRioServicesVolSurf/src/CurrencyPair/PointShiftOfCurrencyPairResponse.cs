/*
 * Returns one decimal PointShift. The contract namespace is empty, so the element is serialized
 * without an XML namespace.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="PointShiftOfCurrencyPairResponse", Namespace="")]
    public class PointShiftOfCurrencyPairResponse : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="PointShift")]
        public decimal PointShift {
            get;
            set;
        }
    }
}
