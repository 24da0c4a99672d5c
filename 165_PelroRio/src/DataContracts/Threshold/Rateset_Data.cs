/*
 * Pairs an FX rate set's name with its long id for serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Threshold
{
    [DataContract]
    public class Rateset_Data
    {
        [DataMember]
        public string FXRateSet_Name { get; set; }
        [DataMember]
        public long FXRateSet_ID { get; set; }
    }
}
