/*
 * Wraps a single suspension remark string so it can travel as a WCF data contract.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    [DataContract]
    public class DCSuspention_Remark
    {
        [DataMember]
        public  string AH_Suspension_Remark { get; set; }

    }
}
