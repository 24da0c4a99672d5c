/*
 * Carries one string member, App_Version, as a serializable data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.LogDetails.DataContract
{
    [DataContract]
    public class DCAppVersion
    {
        [DataMember]
        public string App_Version { get; set; }
    }
}
