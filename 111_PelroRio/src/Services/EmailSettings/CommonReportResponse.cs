/*
 * Holds a success flag and a failure message as data members; the constructor sets both together
 * in one call.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.EmailSettings
{
    [DataContract]
    public class CommonReportResponse
    {
        public CommonReportResponse(bool _StatusFlag, string _FailureMessage)
        {
            StatusFlag = _StatusFlag;
            FailureMessage = _FailureMessage;
        }

        [DataMember]
        public bool StatusFlag { get; set; }

        [DataMember]
        public string FailureMessage { get; set; }
    }
}
