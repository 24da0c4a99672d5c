/*
 * Data contract carrying a single country code string; an absent element leaves it null.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_CountryCode
    {
        [DataMember]
        public string Country_Code
        {
            get;
            set;
        }
    }
}
