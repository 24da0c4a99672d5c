/*
 * Carries an exchange's name, settlement mode, disclaimer message and currency as a data contract
 * of strings. ExchangeName and Exchange_Name are separate members serialized independently.
 */
namespace PelroRio.Services.ELNRFQ
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class ShareExchangeDC
    {
        [DataMember]
        public string ExchangeName { get; set; }

        [DataMember]
        public string SettlementMode { get; set; }

        [DataMember]
        public string DisclaimerMsg { get; set; }

        [DataMember]
        public string Ccy { get; set; }

        [DataMember]
        public string Exchange_Name { get; set; }
    }
}
