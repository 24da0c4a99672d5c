/*
 * Wraps a single issuer identifier string returned by an issuer lookup.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Get_Issuer_Id
    {
        [DataMember]
        public string Issuer_Id { get; set; }



    }
}
