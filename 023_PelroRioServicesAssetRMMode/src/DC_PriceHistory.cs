/*
 * Carries one price-history point; it lacks [DataContract], so WCF serializes it by its public
 * properties.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Asset_RMMode
{
    public class DC_PriceHistory
    {
          [DataMember]
        public string Date { get; set; }

        [DataMember]
        public string IH_Fixing_Date { get; set; }

        [DataMember]
        public string IH_Fixing_Value { get; set; }
       
    }
}
