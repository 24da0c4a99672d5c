/*
 * Declares a WCF web contract of two JSON POST operations, each reading one string from a wrapped
 * request body.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.InitialEvaluation.V47
{
    [ServiceContract]
    public interface IInitialEvaluation
    {

        /// <summary>
        /// The route is GetCustomerDetails, not the method name, so clients post {"customerid":
        /// ...} to that path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped,
            UriTemplate = "GetCustomerDetails")]
        string GetData(string customerid);



        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped,
           UriTemplate = "GetUId")]
        DC_UId[] GetUId(string login);
    }
}
