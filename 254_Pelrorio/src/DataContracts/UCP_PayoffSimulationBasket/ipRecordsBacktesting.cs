/*
 * Input naming a template, a share and a date, with the date passed as an unparsed string.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_PayoffSimulationBasket
{
    [DataContract]
    public class ipRecordsBacktesting
    {
        [DataMember(Order = 1)]
        public string strTemplateName { get; set; }
        [DataMember(Order = 2)]
        public string strShareName { get; set; }
        [DataMember(Order = 3)]
        public string strDate { get; set; }
    }
}
