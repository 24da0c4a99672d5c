/*
 * Carries a dealer name, a currency, a favourite name, a user id, a server date held as text and a
 * Removeall flag. All six members are required, so each element must appear in an incoming
 * message.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="FavouriteNameOfLoginMappedPairsRequest", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class FavouriteNameOfLoginMappedPairsRequest : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="DealerName", IsRequired=true)]
        public string DealerName {
            get;
            set;
        }
        
        /// <summary>
        /// The I_ prefix exists only in code: this member travels as Ccy, and I_Favourite_Name
        /// travels as Favourite_Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="Ccy", IsRequired=true)]
        public string I_Ccy {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Favourite_Name", IsRequired=true)]
        public string I_Favourite_Name {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="UserID", IsRequired=true)]
        public string UserID {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="GlobalServerDate", IsRequired=true)]
        public string GlobalServerDate {
            get;
            set;
        }
        
        /// <summary>
        /// Because Removeall is required, an incoming message must include it; the value is not
        /// taken as false when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="Removeall", IsRequired=true)]
        public bool Removeall {
            get;
            set;
        }
    }
}
