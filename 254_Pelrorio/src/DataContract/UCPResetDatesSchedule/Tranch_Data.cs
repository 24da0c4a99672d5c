/*
 * Carries a tranche's currency, trade date and strike date as strings, alongside a settlement date
 * typed as DateTime.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCPResetDatesSchedule
{
    [DataContract()]

    public class Tranch_Data
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Currency { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string Trade_Date { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string Strike_Date { get; set; }
        /// <summary>
        /// This is the only DateTime member, so its format is fixed by the serializer rather than
        /// by the sender.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public System.DateTime SettlementDate { get; set; }
    }
}
