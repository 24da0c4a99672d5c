/*
 * Carries one grid row of fund, sector, share, percentage, currency, investment and allocation,
 * all strings.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_SectorAnalysis
{
    [DataContract]
    public class DC_GridDeatils
    {

        [DataMember(Order = 1)]
        public string Fund { set; get; }

        [DataMember(Order = 2)]
        public string Sector { set; get; }

        /// <summary>
        /// Six members share Order 2, so after Fund they are written sorted by name, not in
        /// declared order.
        /// </summary>
        [DataMember(Order = 2)]
        public string Share { set; get; }

        [DataMember(Order = 2)]
        public string Percentage { set; get; }

        [DataMember(Order = 2)]
        public string Ccy { set; get; }

        [DataMember(Order = 2)]
        public string Investment { set; get; }

        [DataMember(Order = 2)]
        public string Allocation { set; get; }

    }
}
