/*
 * Holds a generic row of a type tag, its string value and a spare string, serialized in the
 * element order set by Order.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    [DataContract]
    public class DC_GetCommonData
    {
        [DataMember(Order = 0)]
        public string Data_type { get; set; }
        [DataMember(Order = 1)]
        public string data_value { get; set; }
        [DataMember(Order = 2)]
        public string Misc1 { get; set; }
    }
}
