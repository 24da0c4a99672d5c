/*
 * Serializable pair of an industry name and an officer name, returned through WCF as one data
 * contract.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    [DataContract]
    public class DC_Get_Industry_RMOfficer_Name
    {
        [DataMember]
        public string IndustryName { get; set; }
        [DataMember]
        public string OfficerName { get; set; }

    }
}
