/*
 * Holds a Desc, value and Misc1 triple for one lookup entry.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_Get_CommonDataValues
    /// </summary>
    [DataContract]
    public class DC_Get_CommonDataValues
    {
        [DataMember]
        public string Desc { get; set; }
        /// <summary>
        /// The lowercase property name becomes the wire member name, so renaming it changes the
        /// contract.
        /// </summary>
        [DataMember]
        public string value { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
    }
}
