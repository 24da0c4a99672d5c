/*
 * Pairs a holding with its value for a chart.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_SectorAnalysis
{
    [DataContract]
    public class DC_ChartDetailsHoldings
    {

        [DataMember(Order = 1)]
        public string Holdings { set; get; }

        [DataMember(Order = 2)]
        public string Value { set; get; }
    }
}
