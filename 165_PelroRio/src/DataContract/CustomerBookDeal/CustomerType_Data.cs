/*
 * Wraps a single string, Data_Value, as a serializable data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.CustomerBookDeal
{
    [DataContract]
    public class CustomerType_Data
    {
        [DataMember]
        public string Data_Value { get; set; }
    }
}
