/*
 * Pairs an issuer name with its code, both strings, as a two-member data contract.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class IssuerContracts
    {
         [DataMember]
         public string Issuer_Name { get; set; }

          [DataMember]
         public string Issuer_Code { get; set; }
    }
}
