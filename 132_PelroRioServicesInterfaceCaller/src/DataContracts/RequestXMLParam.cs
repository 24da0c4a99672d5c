/*
 * Holds a FIMID, a login, an int entity id and product, template and event codes as a data
 * contract whose members serialize in rising Order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceCaller.DataContracts
{
    [DataContract]
    public class RequestXMLParam
    {
        [DataMember(Order = 1)]
        public int FIMID { get; set; }
        [DataMember(Order = 2)]
        public string LoginId { get; set; }
        [DataMember(Order = 3)]
        public int EntityId { get; set; }
        /// <summary>
        /// The Order values skip 4 and 6, but the serializer only sorts by them, so the gaps do not
        /// change the member sequence.
        /// </summary>
        [DataMember(Order = 5)]
        public string ProductCode { get; set; }
        [DataMember(Order = 7)]
        public string TemplateCode { get; set; }
        [DataMember(Order = 8)]
        public string EventCode { get; set; }
    }
}
