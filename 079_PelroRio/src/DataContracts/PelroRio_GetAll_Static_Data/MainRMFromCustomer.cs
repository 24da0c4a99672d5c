/*
 * Carries a customer's MainRM and CustGroup values together with IsMassMarket, IsRMMapped and
 * IsMainRMActive. All of these are strings, not bool.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    public class MainRMFromCustomer
    {
        [DataMember]
        public string MainRM { get; set; }

        [DataMember]
        public string CustGroup { get; set; }

        [DataMember]
        public string IsMassMarket { get; set; }

        [DataMember]
        public string IsRMMapped { get; set; }
        
        [DataMember]
        public string IsMainRMActive { get; set; }

    }
}
