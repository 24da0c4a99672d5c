/*
 * Data contract pairing a country code with its name, both strings that stay null when a message
 * leaves them out.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Country
    {
        [DataMember]
        public string Country_Code
        {
            get;
            set;
        }

        [DataMember]
        public string Country_Name
        {
            get;
            set;
        }
    }
}
