/*
 * Reports an outcome as a bool flag plus text, and an unset ResultFlag serializes as false.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WCFMQService
{
    [DataContract]
    public class DC_Result
    {

        [DataMember]
        public bool ResultFlag { get; set; }

        [DataMember]
        public string Message { get; set; }

    }

}
