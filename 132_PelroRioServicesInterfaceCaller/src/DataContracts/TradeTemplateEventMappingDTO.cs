/*
 * Ties a deal number to template, event and product codes; with no Order given, its members
 * serialize alphabetically by name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceCaller.DataContracts
{
    [DataContract]
    internal class TradeTemplateEventMappingDTO
    {
        [DataMember]
        internal string DealNo { get; set; }
        [DataMember]
        internal string TemplateCode { get; set; }
        [DataMember]
        internal string EventCode { get; set; }
        [DataMember]
        internal string ProductCode { get; set; }
    }
}
