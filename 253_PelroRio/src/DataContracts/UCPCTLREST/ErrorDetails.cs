/*
 * Holds one error report as four optional strings in fixed order; any member missing from the
 * input stays null instead of making deserialization fail.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class ErrorDetails
    {
        [DataMember(Order = 1)]
        public string ErrorCode { get; set; }

        [DataMember(Order = 2)]
        public string ErrorHost { get; set; }

        [DataMember(Order = 3)]
        public string ErrorDescription { get; set; }

        [DataMember(Order = 4)]
        public string Remark { get; set; }

    }
    
}
