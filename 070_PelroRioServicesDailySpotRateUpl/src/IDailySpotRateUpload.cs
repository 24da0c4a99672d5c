/*
 * Declares the three WCF operations of the spot rate service: listing FX asset codes, listing
 * pairs with their daily rates, and saving the rates of one pair chosen by index from an array.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;


namespace PelroRio.Services.DailySpotRateUpload
{
    [ServiceContract]
    public interface IDailySpotRateUpload
    {
        [OperationContract]
        DataContract.Asset_DTO[] GetCurrencyOrAsset();

        [OperationContract]
        Boolean SaveSpotRates(DataContract.DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strCfgGL_FXRate_Rounding_Decimal, long strEntityID, string strUserID, string StrRoundingRequired, string StrCurrentHostIPAddress);

        [OperationContract]
        DataContract.DailySpotRateDeatils[] GetAllPairs(string strDate, string strPairType, string strLocalCCY,string strfindPair);
    }
}
