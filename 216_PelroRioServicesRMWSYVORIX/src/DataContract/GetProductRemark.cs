/*
 * Carries one remarks string; it is null if the element is missing.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class GetProductRemark
    {
        [DataMember]
        public string Remarks { get; set; }
    }
}
