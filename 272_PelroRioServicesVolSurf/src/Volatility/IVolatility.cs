/*
 * Declares the WCF contract for the volatility surface. It covers reading and saving bid/ask/mid
 * premium spreads, saving surface data with smile, and managing favourites per login. It also
 * covers editing rates vol tenor codes and details, and reading ATM details, the audit trail,
 * maturities and vols with smile. As in the other contracts, each operation is an HTTP GET whose
 * UriTemplate is its own name, and results come back as bare JSON.
 * SavePremiumSpreadInVolatitlitySurface returns a string, while every other save and delete
 * reports only a bool.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace PelroRio.Services.VolSurf.Volatility
{
    [ServiceContract]
    internal interface IVolatility
    {
        /// <summary>
        /// Takes no parameters, so the caller cannot narrow which rows come back.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetBidAskMidPremiumSpreadVolatitySurface", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BidAskMidPremiumSpreadVolatitySurfaceResponse[] GetBidAskMidPremiumSpreadVolatitySurface();
        /// <summary>
        /// SelectedOption travels as a plain string alongside the array of spread rows.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SavePremiumSpreadInVolatitlitySurface", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string SavePremiumSpreadInVolatitlitySurface(PremiumSpreadInVolatitlitySurfaceRequest[] Request, string SelectedOption);
        /// <summary>
        /// Request1 carries a single ParamInsertVolsWithSmileRequest alongside the batch of rows in
        /// Request.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SaveVolatilitySurfaceData", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool SaveVolatilitySurfaceData(InsertVolsWithSmileRequest[] Request, ParamInsertVolsWithSmileRequest Request1);
        /// <summary>
        /// Favourites are looked up by login, currency pair and favourite name. Delete takes the
        /// same three keys, while save takes login and name and passes its rows in an array.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetVolatilityFavourites", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        VolatilityfavouriesResponse[] GetVolatilityFavourites(string Login, string strCcyPair, string FavouriteName);
        [OperationContract]
        [WebGet(UriTemplate = "GetLoginFavoritesDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LoginFavoritesDetailsResponse[] GetLoginFavoritesDetails(string ccy, string LoginID);
        /// <summary>
        /// Both delete and save put I_strUserCalculatingVolsLocal as an extra leading string ahead
        /// of the favourite keys.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DeleteVolatilityFavourites", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool DeleteVolatilityFavourites(string I_strUserCalculatingVolsLocal, string Login, string strccy, string FavouriteName);
        [OperationContract]
        [WebGet(UriTemplate = "SaveVolatilityFavourites", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool SaveVolatilityFavourites(string I_strUserCalculatingVolsLocal, SaveVolatilityFavouritesRequest[] Volatilityfavouries, string Login, string FavouriteName);
        /// <summary>
        /// Tenor codes and tenor details are saved through separate operations with different
        /// request types, and deletion takes only DeleteTenorCodeDataRequest rows.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SaveRatesVolTenorCode", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool SaveRatesVolTenorCode(VolTenorEditorUpdateRequest[] Request);
        [OperationContract]
        [WebGet(UriTemplate = "DeleteRatesVolTenor", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool DeleteRatesVolTenor(DeleteTenorCodeDataRequest[] Request);
        [OperationContract]
        [WebGet(UriTemplate = "GetRatesVolTenorDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        RatesVolTenorDetailsResponse[] GetRatesVolTenorDetails();
        [OperationContract]
        [WebGet(UriTemplate = "SaveRatesVolTenorDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool SaveRatesVolTenorDetails(SaveVolTenorDetailsRequest[] Request);
        [OperationContract]
        [WebGet(UriTemplate = "GetPairAtmDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        PairAtmDetailsResponse[] GetPairAtmDetails();
        /// <summary>
        /// Takes one request object, whereas GetMaturityFromVolatilitySurface just below takes only
        /// a currency string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetAuditTrailOfVolatilitySurface", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        AuditTrailOfVolatilitySurfaceResponse[] GetAuditTrailOfVolatilitySurface(AuditTrailOfVolatilitySurfaceRequest VolAuditTrailRequest);
        [OperationContract]
        [WebGet(UriTemplate = "GetMaturityFromVolatilitySurface", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        RSMaturityResponse[] GetMaturityFromVolatilitySurface(string strccy);
        /// <summary>
        /// The result type VolsurfdateOverrideResponse differs only in letter case from the
        /// VolsurfDateOverrideResponse used by the special-days contract, so the two names refer to
        /// separate types.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetVolsWithSmile", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        VolsurfdateOverrideResponse[] GetVolsWithSmile(VolsWithSmileRequest objinputVolsurfdateOverride);
    }
}
