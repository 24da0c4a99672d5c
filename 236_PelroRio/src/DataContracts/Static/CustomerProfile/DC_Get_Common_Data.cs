/*
 * Carries a Data_Value with two Misc fields whose meaning this contract does not set; the
 * serializer sends each by its property name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_Get_Common_Data
    /// </summary>
    [DataContract]
    public class DC_Get_Common_Data
    {
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
    }
}
