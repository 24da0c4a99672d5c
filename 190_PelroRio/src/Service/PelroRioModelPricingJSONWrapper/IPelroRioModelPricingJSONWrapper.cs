/*
 * WCF contract with one operation. It accepts a JSON POST body read into RequestPremiumJSONWrapper
 * and returns a ResponsePremiumJSONWrapper written back as JSON.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.DataContract.PremiumCalculations;

namespace PelroRio.Service.PelroRioModelPricingJSONWrapper
{
    [ServiceContract]
    public interface IPelroRioModelPricingJSONWrapper
    {
        
       [OperationContract]
       [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
       ResponsePremiumJSONWrapper PelroRioPricingJSONWraperrFunction(RequestPremiumJSONWrapper InputForPelroRioPremiuminJsonString);
    }
}
