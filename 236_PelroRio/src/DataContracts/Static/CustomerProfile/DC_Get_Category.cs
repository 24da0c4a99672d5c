/*
 * WCF data contract for a category item holding a PCM name and a PCM id, both strings.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    [DataContract]
    public class DC_Get_Category
    {

        [DataMember]
        public string PCM_name { get; set; }

        [DataMember]
        public string PCM_id { get; set; }
    }
}
