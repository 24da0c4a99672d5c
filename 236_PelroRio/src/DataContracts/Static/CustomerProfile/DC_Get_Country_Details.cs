/*
 * Pairs a country code with its name for a lookup list; both strings default to null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_Get_Country_Details
    {
        [DataMember()]
        public string Country_Code { get; set; }
        [DataMember()]
        public string Country_Name { get; set; }
    }
}
