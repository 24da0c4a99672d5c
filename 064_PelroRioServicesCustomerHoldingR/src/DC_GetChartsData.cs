/*
 * Carries one chart row of a scheme id, scheme name and allocation, all as strings, serialized in
 * the sequence set by Order.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    [DataContract]
    public class DC_GetChartsData
    {
        [DataMember(Order = 0)]
        public string BA_Scheme_Id { get; set; }
        [DataMember(Order = 1)]
        public string Scheme_Name { get; set; }
        [DataMember(Order = 2)]
        public string BA_Allocation { get; set; }
    }
}
