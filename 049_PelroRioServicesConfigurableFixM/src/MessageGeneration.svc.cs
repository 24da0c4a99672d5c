using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.ConfigurableFixMessageGen.DataContracts;

namespace PelroRio.Services.ConfigurableFixMessageGen
{
    /// <summary>
    /// Contact as C# file
    /// </summary>
    [ServiceContract]
    public interface IMessageGeneration
    {
        /// <summary>
        /// Generate Sec FIX Message with given parameter
        /// </summary>
        [OperationContract, WebInvoke(UriTemplate = "GenerateMessage", Method = "POST",
                    ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json,
                    BodyStyle = WebMessageBodyStyle.Wrapped)]
        MessageGenResponse GenerateMessage(MessageGenRequest oRequest);
    }
}
