/*
 * Pairs a facility description with a portfolio name, both carried as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    public class DC_GetPortfolios
    {
        [DataMember]
        public string FacDesc { get; set; }

        [DataMember]
        public string PortfolioName { get; set; }
    }
}
