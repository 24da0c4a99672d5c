/*
 * Declares rate lookups as JSON GET endpoints: an interest rate for a currency and day count, a
 * variant of it served at GetInterestRate_New_volquery, and an FX rate for two currencies.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.NDLib.Core;
using System;

namespace PelroRio.Services.VolSurf.Rates
{
    [ServiceContract]
    internal interface IRates
    {
        /// <summary>
        /// The C# default values on these parameters help only code that calls the interface
        /// directly; they are not carried in the service contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetInterestRate", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double GetInterestRate(string Ccy, long Days, string DepoYN = "Y", string SingleRateYN = "Y", string BidMidAskBMA = "", string EntityID = "");

        [OperationContract]
        [WebGet(UriTemplate = "GetInterestRate_New_volquery", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double GetInterestRateUsingVolQueryMethod(string Ccy, long Days, string DepoYN = "", string SingleRateYN = "", string BidMidAskBMA = "", bool blnApplySwapInterpolation = false, bool blnUSDOnLSet = true, int intDepoCcyBasis = 0, int intaltCcyBasis = 0, double dblSpotRate = 0d);

        [OperationContract]
        [WebGet(UriTemplate = "FxRate", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double GetFxRate(string strCCY1, string strCCY2);
    }
}
