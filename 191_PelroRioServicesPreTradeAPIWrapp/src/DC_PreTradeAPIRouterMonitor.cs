/*
 * Carries one monitoring record for a routed API call: its link, input string, event, template and
 * product codes, entity, activity and stored procedure name. The DataMember Order values number
 * the members 1 to 9 in the order they are declared.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PreTradeAPIWrapper
{
    public class DC_PreTradeAPIRouterMonitor
    {
        [DataMember(Order = 1)]
        public string APILink { get; set; }
        [DataMember(Order = 2)]
        public string InputString { get; set; }
        [DataMember(Order = 3)]
        public string EventCode { get; set; }
        [DataMember(Order = 4)]
        public string TemplateCode { get; set; }
        [DataMember(Order = 5)]
        public string ProductCode { get; set; }
        [DataMember(Order = 6)]
        public int EntityID { get; set; }
        [DataMember(Order = 7)]
        public string Activity { get; set; }
        /// <summary>
        /// This is a string, so any time format is left to whoever fills it.
        /// </summary>
        [DataMember(Order = 8)]
        public string ActivityPerformedAt { get; set; }
        [DataMember(Order = 9)]
        public string SPName { get; set; }
    }
}
