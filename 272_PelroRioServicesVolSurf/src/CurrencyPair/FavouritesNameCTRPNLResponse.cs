/*
 * Returns a single string named PCSFName. The member is optional, so a response without that
 * element deserializes with PCSFName null.
 */
namespace PelroRio.Services.VolSurf.CurrencyPair {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="FavouritesNameCTRPNLResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.VolSurf.CurrencyPair")]
    public class FavouritesNameCTRPNLResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute(Name="PCSFName")]
        public string PCSFName {
            get;
            set;
        }
    }
}
