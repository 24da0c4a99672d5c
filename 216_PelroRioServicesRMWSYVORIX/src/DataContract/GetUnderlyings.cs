/*
 * Wraps one underlying code string for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class GetUnderlyings
    {
        [DataMember]
        public string Code { get; set; }
    }
}
