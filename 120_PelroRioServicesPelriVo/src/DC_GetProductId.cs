/*
 * Carries one product identifier, held as a string rather than a number.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract]
    public class DC_GetProductId
    {
        [DataMember]
        public string Product_Id { get; set; }
    }
}
