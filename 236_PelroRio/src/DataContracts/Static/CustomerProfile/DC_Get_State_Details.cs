/*
 * Describes one state: a long STM_ID, its code, long name, a post code digit field and the owning
 * country code.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_Get_State_Details
    /// </summary>
    [DataContract]
    public class DC_Get_State_Details
    {
        [DataMember]
        public long STM_ID { get; set; }
        [DataMember]
        public string STM_Code { get; set; }
        [DataMember]
        public string STM_State_Long_Name { get; set; }
        /// <summary>
        /// STM_Post_Code_Digit is a string, so no numeric range is enforced on it.
        /// </summary>
        [DataMember]
        public string STM_Post_Code_Digit { get; set; }
        [DataMember]
        public string STM_Country_Code { get; set; }
    }
}
