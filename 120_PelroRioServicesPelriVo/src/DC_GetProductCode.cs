/*
 * Carries one product code string, serialized under the lowercase element name product_code.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract]
    public class DC_GetProductCode
    {
        [DataMember]
        public string product_code { get; set; }
    }
}
