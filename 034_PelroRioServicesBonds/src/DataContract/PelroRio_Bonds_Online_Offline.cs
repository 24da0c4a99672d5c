/*
 * Carries one online/offline bond record between service and clients; each [DataMember] is
 * serialized under its property name, so renaming one changes the wire format.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Online_Offline
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string FCO_Currency { get; set; }
        [DataMember]
        public string FCO_IssuerID { get; set; }
        [DataMember]
        public string FCO_Issuer { get; set; }
        [DataMember]
        public string FCO_BondType { get; set; }
        [DataMember]
        public string FCO_IssuerCountry { get; set; }
        [DataMember]
        public string FCO_Status { get; set; }
        /// <summary>
        /// Held as a string, so this contract enforces no date format.
        /// </summary>
        [DataMember]
        public string FCO_UpdatedAt { get; set; }
        [DataMember]
        public string FCO_UpdatedBy { get; set; }

    }
}
