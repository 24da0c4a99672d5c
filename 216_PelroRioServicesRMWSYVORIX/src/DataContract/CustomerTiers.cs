/*
 * Wraps a single tier value string, which is null when the element is missing.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class CustomerTiers
    {
        [DataMember]
        public string Data_Value { get; set; }
    }
}
