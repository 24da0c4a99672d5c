/*
 * Carries one active price provider, PP_ID and PP_CODE, from the sell-side list.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InternalFixMappingDetails.DataContract
{
    public class DCSellSideCode
    {
       [DataMember(Order =1)]
        public string PP_ID { get; set; }
        [DataMember(Order = 1)]
        public string PP_CODE { get; set; }

    }
}
