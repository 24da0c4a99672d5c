using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ShareSearchEngine
{
    /// <summary>
    /// There is no [DataContract] on this class, so DataContractSerializer ignores its [DataMember]
    /// attributes and serializes every public member.
    /// </summary>
    public class Dealer_Ref
    {
        [DataMember]
        public string Dealer_External_ID { get; set; }


        [DataMember]
        public string Dealer_Host_Name { get; set; }

    }
}
