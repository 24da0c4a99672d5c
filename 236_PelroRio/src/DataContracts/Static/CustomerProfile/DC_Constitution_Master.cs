/*
 * Carries one constitution master entry: a CCM_Code, its description and a CCM_SBU_Code, all as
 * unvalidated strings.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_Constitution_Master
    /// </summary>
    [DataContract]
    public class DC_Constitution_Master
    {
        [DataMember]
        public string CCM_Code { get; set; }
        [DataMember]
        public string CCM_Description { get; set; }
        [DataMember]
        public string CCM_SBU_Code { get; set; }
    }
}
