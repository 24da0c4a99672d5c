/*
 * Pairs a long Note_Master_ID with a Product_Name string as a two-member data contract.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
    [DataContract]
    public class FillProductContracts
    {
        [DataMember]
        public long Note_Master_ID { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
    }
}
