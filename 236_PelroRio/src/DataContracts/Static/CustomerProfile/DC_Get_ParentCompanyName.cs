/*
 * Returns a parent company's Ah_Name and Ah_Id, both strings, so the id is not numeric here.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_Get_ParentCompanyName
    {
        [DataMember()]
        public string Ah_Name { get; set; }
        [DataMember()]
        public string Ah_Id { get; set; }
    }
}
