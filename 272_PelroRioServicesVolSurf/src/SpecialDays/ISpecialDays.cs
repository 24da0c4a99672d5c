/*
 * Declares the WCF service contract for special days per currency pair: fetching, deleting and
 * saving them, checking whether one is defined, and reading weekend dates and miscellaneous
 * values. Every operation is exposed as an HTTP GET through WebGet, with a UriTemplate equal to
 * the operation name and a bare (unwrapped) JSON response, so the route a client calls is the
 * literal method name.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace PelroRio.Services.VolSurf.SpecialDays
{
    [ServiceContract]
    internal interface ISpecialDays
    {
        [OperationContract]
        [WebGet(UriTemplate = "GetSpecialDaysOfCurrencyPair", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        SpecialDaysOfCurrencyPairResponse[] GetSpecialDaysOfCurrencyPair(SpecialDaysOfCurrencyPairRequest Request);
        [OperationContract]
        [WebGet(UriTemplate = "DeleteSpecialDaysOfCurrencyPair", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool DeleteSpecialDaysOfCurrencyPair(DeleteSpecialDaysOfCurrencyPairRequest[] Request);
        /// <summary>
        /// Takes a batch of per-day rows plus one separate InserUpdatePairHolRequest object, and
        /// reports the outcome only as a bool.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SaveSpecialDaysOfCurrencyPair", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool SaveSpecialDaysOfCurrencyPair(SaveSpecialDaysOfCurrencyPairRequest[] PairHolidayVolatilityRequest, InserUpdatePairHolRequest InserUpdatePairHolRequest);
        /// <summary>
        /// Both parameters and the result share the VolsurfDateOverrideResponse type, so the
        /// request is passed in the same shape as the answer it gets back.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CheckSpecialDayDefinedForCurrencyPair", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        VolsurfDateOverrideResponse CheckSpecialDayDefinedForCurrencyPair(VolsurfDateOverrideResponse Volsurf_Date_OverrideRequest, VolsurfDateOverrideResponse Volsurf_Date_OverrideResponse);
        [OperationContract]
        [WebGet(UriTemplate = "CheckSpecialDayOfTraderCurrency", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool CheckSpecialDayOfTraderCurrency(CheckSpecialDayOfTraderCurrencyRequest Request);
        [OperationContract]
        [WebGet(UriTemplate = "VolsurfGetWeekendDates", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        VolSurfWeekendDays[] VolsurfGetWeekendDates(string CcyPair);
        /// <summary>
        /// The date is typed as a string, not a DateTime, so the contract itself does no date
        /// parsing.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "VolsurfGetSpecialDayMiscValue", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        SpecialDayMiscResponse[] VolsurfGetSpecialDayMiscValue(string CcyPair, string Holidaydate);
    }
}
