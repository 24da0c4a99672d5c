/*
 * Returns one spread setup between a child pair and a parent pair, with the same sixteen members,
 * names and types as PairFamilySpreadRequest, so the two contracts differ on the wire only in
 * their contract names. Since no member is required or ordered, the serializer sorts the elements
 * by name, for example Spread_1M before Spread_1W and Spread_1Y before Spread_2M, and a missing
 * element leaves a string null or a number 0.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="PairFamilySpreadResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class PairFamilySpreadResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Child_Pair {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Parent_Pair {
            get;
            set;
        }
        
        /// <summary>
        /// PCS_Type and Copy_Smile are free strings; nothing in the contract limits which values
        /// they may hold.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PCS_Type {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Copy_Smile {
            get;
            set;
        }
        
        /// <summary>
        /// Nine double members hold the spreads from 1D to 1Y. A tenor missing from the message
        /// reads as 0.0, the same as a zero spread.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_1D {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_1W {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_2W {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_1M {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_2M {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_3M {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_6M {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_9M {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread_1Y {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entered_At {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entered_By {
            get;
            set;
        }
        
        /// <summary>
        /// PFS_Id has the same name and long type as the member in ChildPairOfFamilySpreadResponse.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PFS_Id {
            get;
            set;
        }
    }
}
