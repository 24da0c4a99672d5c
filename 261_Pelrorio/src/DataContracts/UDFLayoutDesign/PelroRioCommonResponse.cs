/*
 * Reports an operation outcome as a Status value plus a message; both are public fields, which
 * DataMember serializes just as it does properties.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class PelroRioCommonResponse
    {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRioProcessStatus Status;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResponseMessage;




    }
}
