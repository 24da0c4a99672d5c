/*
 * Carries a success flag and a failure message back to a caller. It also has three identifier
 * strings that stay null unless they are set after construction.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    /// <summary>
    /// No Namespace or Order is given, so the serializer uses its default namespace for this CLR
    /// namespace. The members go out alphabetically: FailureMessage, InternalOrderID, Ladder_ID,
    /// Link_Transaction_ID, StatusFlag.
    /// </summary>
    [DataContract]
    public class CommonReportResponse
    {
        /// <summary>
        /// DataContractSerializer does not run this constructor when reading. Received objects get
        /// every value from the XML.
        /// </summary>
        public CommonReportResponse(bool _StatusFlag, String _FailureMessage)
        {
            StatusFlag = _StatusFlag;
            FailureMessage = _FailureMessage;
        }

        [DataMember]
        public bool StatusFlag { get; set; }
        [DataMember]
        public string FailureMessage { get; set; }
        [DataMember]
        public string InternalOrderID { get; set; }
        [DataMember]
        public string Link_Transaction_ID { get; set; }
        [DataMember]
        public string Ladder_ID { get; set; }
    }
}
