/*
 * Carries one template code string, serialized under the element name Template_Code.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DC_GetTemplateCode
    {
        // Template_Code
        [DataMember(Order = 1)]
        public string Template_Code { get; set; }
    }
}
