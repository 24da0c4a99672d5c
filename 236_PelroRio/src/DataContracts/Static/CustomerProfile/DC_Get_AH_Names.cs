/*
 * Pairs an AH_Name with its AH_Id; the id travels as a string, so it is not parsed as a number.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_Get_AH_Names
    /// </summary>
    [DataContract]
    public class DC_Get_AH_Names
    {
        [DataMember]
        public string AH_Name { get; set; }
        [DataMember]
        public string AH_Id { get; set; }
    }
}
