/*
 * Carries one template code string, serialized under the name TemplateCode.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;

    [DataContract]
    public class TemplateCode_Details
    {
        [DataMember(Order = 1)]
        public string TemplateCode { get; set; }
    }
}
