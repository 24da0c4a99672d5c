/*
 * Data contract for an issuer: a long Issuer_Id, 0 when absent, with code and name strings.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Issuer
    {
        [DataMember]
        public long Issuer_Id
        {
            get;
            set;
        }

        /// <summary>
        /// The lowercase c in Issuer_code is part of the serialized name.
        /// </summary>
        [DataMember]
        public string Issuer_code
        {
            get;
            set;
        }

        [DataMember]
        public string Issuer_Name
        {
            get;
            set;
        }
    }
}
