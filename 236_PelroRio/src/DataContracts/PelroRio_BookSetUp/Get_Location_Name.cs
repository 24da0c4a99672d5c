/*
 * Location row pairing a long CM_ID with a city name and a city code, written in that order. It
 * holds data only and has no behaviour.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "Get_Location_Name")]
    public class Get_Location_Name
    {
        [DataMember(Order = 1 , Name = "CM_ID")]
        public long CM_ID { get; set; }
        [DataMember(Order = 2, Name = "CM_City_Name")]
        public string CM_City_Name { get; set; }
        [DataMember(Order = 3, Name = "CM_City_Code")]
        public string CM_City_Code { get; set; }

    }
}
