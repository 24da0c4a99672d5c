/*
 * Pairs a Text with a value string; the lowercase value property name is used as it stands as the
 * serialized member name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_Get_Common_Data_Education_level
    /// </summary>
    [DataContract]
    public class DC_Get_Common_Data_Education_level
    {
        [DataMember]
        public string Text { get; set; }
        [DataMember]
        public string value { get; set; }
    }
}
