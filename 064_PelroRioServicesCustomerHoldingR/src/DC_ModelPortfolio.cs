/*
 * Pairs a benchmark id with a misc value, and Order puts benchmark_misc1 before benchmark_id when
 * serialized.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    [DataContract]
    public class DC_ModelPortfolio
    {        
        [DataMember(Order=0)]
        public string benchmark_misc1 { get; set; }

        [DataMember(Order = 1)]
        public string benchmark_id { get; set; }    
    }
}
