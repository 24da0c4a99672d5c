/*
 * Carries one buyer row, Entity_ID and Entity_Code, from the buy-side list.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InternalFixMappingDetails.DataContract
{
    public class DCBuySideCode
    {
        [DataMember(Order =1)]
        public string Entity_ID { get; set;}
        [DataMember(Order = 2)]
        public string Entity_Code { get; set; }
    }
}
