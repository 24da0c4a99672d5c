/*
 * Carries one spread setup between a child pair and a parent pair: a PCS_Type string, a Copy_Smile
 * string, nine double spreads for tenors from 1D to 1Y, Entered_At and Entered_By strings, and a
 * long PFS_Id. No member is required or ordered. Any absent element therefore stays null or 0, and
 * the serializer writes the elements sorted by name rather than in declaration order, so, for
 * example, Spread_1M is written before Spread_1W and Spread_1Y before Spread_2M.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="PairFamilySpreadRequest", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class PairFamilySpreadRequest : object {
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
        /// A missing spread element deserializes as 0.0, which reads the same as a spread actually
        /// set to zero.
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
        
        /// <summary>
        /// Entered_At is a string, so the entry time travels as text and is not parsed as a date.
        /// </summary>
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
        /// PFS_Id is a long and, like every member here, optional; when it is omitted it arrives as
        /// 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PFS_Id {
            get;
            set;
        }
    }
}
