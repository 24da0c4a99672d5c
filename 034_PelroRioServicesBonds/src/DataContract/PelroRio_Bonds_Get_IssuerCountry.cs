/*
 * Data contract pairing an issuer country's code with its name; it has the same two members as the
 * country contract.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_IssuerCountry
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
