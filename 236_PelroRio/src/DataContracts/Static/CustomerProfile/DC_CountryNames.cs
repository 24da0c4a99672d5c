/*
 * Pairs a country name with its code for the data contract serializer; both are nullable strings
 * with no checks.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_CountryNames
    /// </summary>
    [DataContract]
    public class DC_CountryNames
    {
        [DataMember]
        public string Country_Name { get; set; }
        [DataMember]
        public string Country_Code { get; set; }
    }
}
