/*
 * Data contract carrying just a country name string, null when the message omits it.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_CountryMaster
    {
        [DataMember]
        public string Country_Name
        {
            get;
            set;
        }
    }
}
