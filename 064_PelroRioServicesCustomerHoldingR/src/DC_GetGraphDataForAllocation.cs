/*
 * Has the same three string members as DC_GetChartsData, but its default contract name is
 * DC_GetGraphDataForAllocation, so it is a separate type on the wire.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    [DataContract]
    public class DC_GetGraphDataForAllocation
    {
        [DataMember(Order = 0)]
        public string BA_Scheme_Id { get; set; }
        [DataMember(Order = 1)]
        public string Scheme_Name { get; set; }
        [DataMember(Order = 2)]
        public string BA_Allocation { get; set; }
    }
}
