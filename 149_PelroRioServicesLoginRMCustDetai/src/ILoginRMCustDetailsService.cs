/*
 * Declares the service's two operations, which both return arrays of the detail contract. Only the
 * customer lookup is also mapped to an HTTP endpoint.
 */
using PelroRio.Services.LoginRMCustDetailsService.V47.DataContract;
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.LoginRMCustDetailsService.V47
{
    [ServiceContract]
    public interface ILoginRMCustDetailsService
    {
        [OperationContract]
        DC_LoginRMCustDetailsService[] GetLoginRMCustomerDetails(string EntityID);

        /// <summary>
        /// Because the body style is Wrapped, the POST body is a JSON object holding customerID,
        /// and the array comes back inside a GetLoginRMDetailsResult property.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.Wrapped,
            UriTemplate = "/GetLoginRMDetails")]
        DC_LoginRMCustDetailsService[] GetLoginRMDetails(string customerID);
    }
}
