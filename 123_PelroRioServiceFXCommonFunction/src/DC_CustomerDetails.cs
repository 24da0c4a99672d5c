/*
 * Carries a customer's MXCPRef, CDM region, client type, entity id, CDM risk profile and long name
 * as text, in Order 1 to 6.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// The blank line below does not detach this attribute from the class, which it still marks.
    /// </summary>
    [DataContract]

    public class DC_CustomerDetails
    {
        [DataMember(Order = 1)]
        public string MXCPRef { get; set; }
        [DataMember(Order = 2)]
        public string CDM_Region { get; set; }
        [DataMember(Order = 3)]
        public string ClientType { get; set; }
        [DataMember(Order = 4)]
        public string Customer_Entity_Id { get; set; }
        [DataMember(Order = 5)]
        public string CDM_Risk_Profile { get; set; }
        [DataMember(Order = 6)]
        public string LongName { get; set; }
    }

}
