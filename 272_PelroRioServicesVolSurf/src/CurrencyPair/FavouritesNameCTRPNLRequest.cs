/*
 * Carries the same dealer name, currency, favourite name, user id and server-date string as
 * FavouriteNameOfLoginMappedPairsRequest, without the Removeall flag. All five members are
 * required, and the I_-prefixed properties are serialized as Ccy and Favourite_Name.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="FavouritesNameCTRPNLRequest", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class FavouritesNameCTRPNLRequest : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="DealerName", IsRequired=true)]
        public string DealerName {
            get;
            set;
        }
        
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
        
        /// <summary>
        /// GlobalServerDate is a string, not a DateTime, so no date checking happens during
        /// deserialization.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="GlobalServerDate", IsRequired=true)]
        public string GlobalServerDate {
            get;
            set;
        }
    }
}
