/*
 * Carries one template identifier as a string, serialized under the name Template_id.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DC_GetTemplateID
    {
        // Template_Id
        [DataMember(Order = 1)]
        public string Template_id { get; set; }
    }
}
