/*
 * Declares a serializable contract with one string member, FacDesc, which is written as its only
 * element.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UCP_Entitlements
{
    [DataContract]
    public class Facilty_Details
    {
        [DataMember(Order = 1)]
        public string FacDesc { get; set; }
    }
}
