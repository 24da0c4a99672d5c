/*
 * Declares the currency-pair service's operations, covering parent and child pairs, active
 * currencies, dealer favourites, pair family spreads and per-asset lookups. Each operation is a
 * JSON GET endpoint with a bare body. Every UriTemplate equals its method name except
 * GetCurrencyDaysInYear, which is served at CurrencyDaysInYear. Results are arrays, single objects
 * or scalars (string, bool, int, long or double), and bare style sends scalars as plain JSON
 * values.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.NDLib.Core;
using System;

namespace PelroRio.Services.VolSurf.CurrencyPair
{
    [ServiceContract]
    internal interface ICurrencyPair
    {
        /// <summary>
        /// This is the only operation here that takes an array of requests; the response is an
        /// array too, with no stated one-to-one link between request and response elements.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetParentPair", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ParentPairResponse[] GetParentPair(ParentPairRequest[] Request);

        [OperationContract]
        [WebGet(UriTemplate = "GetCurrencyPairOfVolatilitySurface", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CurrencyPairOfVolatilitySurfaceResponse[] GetCurrencyPairOfVolatilitySurface();

        [OperationContract]
        [WebGet(UriTemplate = "GetActiveFXCurrencies", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ActiveFXCurrenciesResponse[] GetActiveFXCurrencies();

        /// <summary>
        /// CcyPair is one string, so its format is whatever the implementation parses; the response
        /// type is the same one GetActiveFXCurrencyPairs returns without any filter.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetActiveFXCurrencyDataByPair", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ActiveFXCurrencyPairsResponse[] GetActiveFXCurrencyDataByPair(string CcyPair);

        [OperationContract]
        [WebGet(UriTemplate = "GetActiveFXCurrencyPairs", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ActiveFXCurrencyPairsResponse[] GetActiveFXCurrencyPairs();

        [OperationContract]
        [WebGet(UriTemplate = "GetCurrencyPairs", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CurrencyPairsResponse[] GetCurrencyPairs();

        /// <summary>
        /// A bare string result is written as a quoted JSON string, not raw text;
        /// GetChildPairFromPairFamilySpread below has the same single-string shape.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPCSType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string GetPCSType(string Currency);

        [OperationContract]
        [WebGet(UriTemplate = "GetChildPairFromPairFamilySpread", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string GetChildPairFromPairFamilySpread(string Currency);

        /// <summary>
        /// Takes three plain strings, unlike the save and delete operations that follow, which each
        /// take one request object.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetFavouriteNameOfLoginMappedPairs", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        FavouritesNameCTRPNLResponse[] GetFavouriteNameOfLoginMappedPairs(string DealerName, string PCSFName, string PCSF_CCY);

        [OperationContract]
        [WebGet(UriTemplate = "SaveFavouriteNameOfLoginMappedPairs", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool SaveFavouriteNameOfLoginMappedPairs(FavouritesNameCTRPNLRequest objSaveCTRPNL);

        /// <summary>
        /// Returns an int rather than the bool the neighbouring saves return, so callers get a
        /// number back, not a flag.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DeleteFavouriteNameOfLoginMappedPairs", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        int DeleteFavouriteNameOfLoginMappedPairs(FavouriteNameOfLoginMappedPairsRequest objDeleteCTRPNL);

        [OperationContract]
        [WebGet(UriTemplate = "GetDealerFavoritePairs", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DealerFavoritePairsResponse[] GetDealerFavoritePairs(DealerFavoritePairsRequest objDealerFavPairs);

        [OperationContract]
        [WebGet(UriTemplate = "SaveConventionsInputTerm", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool SaveConventionsInputTerm(ConventionsInputTermRequest Request);

        /// <summary>
        /// Returns a single object, not an array, as GetRateInterpolationBasisForCurrency and
        /// GetGoodOrderPair also do.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CheckPairIsLockedForLogin", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        PairIsLockedForLoginResponse CheckPairIsLockedForLogin(PairIsLockedForLoginRequest Request);

        /// <summary>
        /// Takes the two currencies as separate strings rather than as one pair string like
        /// GetActiveFXCurrencyDataByPair.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetRateInterpolationBasisForCurrency", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        RateInterpolationTypeForCcyResponse GetRateInterpolationBasisForCurrency(string I_strCcy1,string I_strCcy2);

        [OperationContract]
        [WebGet(UriTemplate = "GetCurrencyDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CurrencyDetailsResponse[] GetCurrencyDetails();

        [OperationContract]
        [WebGet(UriTemplate = "GetPointShiftOfCurrencyPair", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        PointShiftOfCurrencyPairResponse[] GetPointShiftOfCurrencyPair(string strAsset1, string strAsset2);

        /// <summary>
        /// The double result is sent as a plain JSON number; GetDecimalRateFromCrossDef has the
        /// same return shape but takes two assets.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetAssetDefYearBasisShortTerm", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double GetAssetDefYearBasisShortTerm(string Asset1);

        [OperationContract]
        [WebGet(UriTemplate = "GetGoodOrderPair", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        GoodOrderPairResponse GetGoodOrderPair(string Asset1,string Asset2);

        [OperationContract]
        [WebGet(UriTemplate = "GetDecimalRateFromCrossDef", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double GetDecimalRateFromCrossDef(string Asset1,string Asset2);

        /// <summary>
        /// Takes no input and returns a long count; SaveMissingPairsOfPairFamily also takes
        /// nothing, so what it saves is decided entirely by the implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMissingPairsCountOfPairFamily", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        long GetMissingPairsCountOfPairFamily();

        [OperationContract]
        [WebGet(UriTemplate = "SaveMissingPairsOfPairFamily", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool SaveMissingPairsOfPairFamily();

        [OperationContract]
        [WebGet(UriTemplate = "GetPairFamilySpreadDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        PairFamilySpreadResponse[] GetPairFamilySpreadDetails();

        [OperationContract]
        [WebGet(UriTemplate = "GetParentPairOfFamilySpread", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ParentPairOfFamilySpreadResponse[] GetParentPairOfFamilySpread();

        [OperationContract]
        [WebGet(UriTemplate = "SavePairFamilySpread", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool SavePairFamilySpread(PairFamilySpreadRequest gridcols);

        [OperationContract]
        [WebGet(UriTemplate = "GetChildPairOfFamilySpread", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ChildPairOfFamilySpreadResponse[] GetChildPairOfFamilySpread(string Parent_pair);

        /// <summary>
        /// intPSFid is declared as a string, so any conversion it needs is left to the
        /// implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DeletePairFamilySpread", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool DeletePairFamilySpread(string intPSFid);

        /// <summary>
        /// The result is a string, not a number, so clients receive a quoted JSON string and must
        /// parse it themselves.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CurrencyDaysInYear", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string GetCurrencyDaysInYear(string I_strCCY);

        /// <summary>
        /// Takes no arguments and returns CurrencyPairRes items, a different response type from the
        /// CurrencyPairsResponse of GetCurrencyPairs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Fill_CurrencyPair", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CurrencyPairRes[] Fill_CurrencyPair();
    }
}
