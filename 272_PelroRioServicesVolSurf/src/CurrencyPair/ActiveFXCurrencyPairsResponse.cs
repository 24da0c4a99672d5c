/*
 * Describes one currency pair as a data contract whose six members are all required and ordered 0
 * to 5 on the wire. Deserialization fails if any element is absent. A string member still counts
 * as present when it arrives as a nil element.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="ActiveFXCurrencyPairsResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class ActiveFXCurrencyPairsResponse : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Pair_Id", IsRequired=true, Order=0)]
        public int Pair_Id {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Pair_Code", IsRequired=true, Order=1)]
        public string Pair_Code {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Pair_Long_Name", IsRequired=true, Order=2)]
        public string Pair_Long_Name {
            get;
            set;
        }
        
        /// <summary>
        /// PointShift is a float here but a decimal in PointShiftOfCurrencyPairResponse, so moving
        /// a value between the two needs an explicit cast.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="PointShift", IsRequired=true, Order=3)]
        public float PointShift {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Rate_Decimal_Places", IsRequired=true, Order=4)]
        public float Rate_Decimal_Places {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Asset_Order", IsRequired=true, Order=5)]
        public string Asset_Order {
            get;
            set;
        }
    }
}
