/*
 * Carries a single long count; an omitted value deserializes as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class SSIAndKYCForAccountVerification
    {
        [DataMember]
        public long Cnt { get; set; }

    }
}
