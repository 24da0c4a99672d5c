/*
 * Declares a WCF service contract whose operations all answer HTTP GET requests with unwrapped
 * JSON. Most of them look up setup data for an entity and product, such as member mappings, option
 * cuts, tradable settlement and value days, product, price-provider and pricer-layout details, and
 * rate-set names. Two operations take plain strings and return a computed int or string. No
 * UriTemplate is given, so WCF binds each parameter from the query-string entry of the same name,
 * and renaming a parameter changes the URL that clients must call.
 */
using PelroRio.Service.FXCommonFunction.DataContract;
using PelroRio.SVCLib.Core;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Service.FXCommonFunction
{
    [ServiceContract]
    interface IJFXSysSetupFunction
    {
        /// <summary>
        /// With a bare body style the response is the JSON array itself, not an object wrapping it
        /// under the operation's name.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        Entity_MemberData[] DB_Get_Entity_Member_Map_Data(int iEntityID, int iProductId, string ProductCode, string Mode, string MemberType);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        D_OptionCut[] DB_Get_OptionCut(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair, string CustomerID);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ETSD[] DB_Get_Entity_Tradable_Settlement_Days(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ProductDetails[] DB_GetProductInfo(int iEntityID, string ProductCode, string Mode);

        /// <summary>
        /// Both inputs come in as query-string text, so the implementing class has to parse the day
        /// count and the trade date before it returns the result as an int.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        int GetHardMaturityDays(string Days, string TradeDate);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string FormatNotional(string Amount);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        Value_Days[] DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair, string MemberType);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string Get_RateSetName(int iEntityID);

        /// <summary>
        /// This is the only operation in this contract that takes a request object alongside its
        /// scalar ids.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        PriceProviderDetails[] DB_GetPriceProviderDetails(int iEntityID, int ProductId, string Mode, string UserGroup, DCReq_PPDetails objReq);

        /// <summary>
        /// The third argument is typed as a string because it is read as raw query-string text, so
        /// the contract does not limit what values it may hold.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ProductDetails[] DB_GetProductsForTab(string sTabName, string sLoginGroup, string bOPTDEN_EnableUserGroupToProductMapping);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        PricerLayoutDetails[] DB_GetPricerLayoutConfigurationDetails(int EntityId, int ProductId, string PricerMode);

        /// <summary>
        /// The table, field and where-clause all come in as raw strings, and the result is returned
        /// as a string rather than as a number.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string Get_Id(string sTableName, string sFieldName, string sWhereClause);

    }
}
