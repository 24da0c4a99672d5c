/*
 * Wraps one CRM_Customer_Code string in a WCF data contract so it can be serialized.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    [DataContract]
    public class DC_Get_relPackageCode
    {
        [DataMember]
        public string CRM_Customer_Code { get; set; }
    }
}
