/*
 * Carries one scheme code string, serialized under the element name ST_Scheme_Code.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract]
    public class DC_GetSchemeCode
    {
        [DataMember(Order = 1)]
        public string ST_Scheme_Code { get; set; }       
    }
}
