/*
 * Serializes an id and code pair, both strings, as a two-member data contract.
 */
namespace PelroRio.Services.ELNRFQ
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class PriceProviderDC
    {
        [DataMember]
        public string PP_ID { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
    }
}
