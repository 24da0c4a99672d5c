/*
 * Reports a unit shortfall for one collateral reference, with units held, units required and the
 * security name, all as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    [DataContract]
    public class Get_ShortFallUnits_DTO
    {
        /// <summary>
        /// Colref (Order 1) is written first, then ordinal sorting gives Held, SecName, Shortfall
        /// and UnitReq.
        /// </summary>
        [DataMember(Order = 1)]
        public string Colref { get; set; }
        [DataMember(Order = 2)]
        public string Shortfall { get; set; }
        [DataMember(Order = 2)]
        public string Held { get; set; }
        [DataMember(Order = 2)]
        public string UnitReq { get; set; }
        [DataMember(Order = 2)]
        public string SecName { get; set; }
    }
}
