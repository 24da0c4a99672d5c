/*
 * Declares a WCF REST contract that maps HTTP GET routes onto lookup operations returning JSON:
 * detail arrays, pair and settlement records, band tables, double values, strings and one boolean.
 * Every operation takes its inputs only from URL path segments, each bound by name to a string
 * parameter, so callers send no request body. Each reply is wrapped in a JSON object whose single
 * member is the operation name followed by "Result". The contract carries no state and no required
 * call order. Behaviour comes from an implementing class, and the WebInvoke attributes only take
 * effect on an endpoint exposed with the web HTTP binding and behaviour.
 */
using System;
using System.ServiceModel; // Required for Service Contract
using System.ServiceModel.Web;
using PelroRio.DataContracts.PelroRio_GetAll_Market_Data;

namespace PelroRio.Services.GetMarketDataJSON
{
    /// <summary>
    /// The interface has no access modifier, so it is internal and visible only inside its
    /// assembly, together with whatever class implements and hosts it.
    /// </summary>
    [ServiceContract]
    interface IGetAll_Market_Data
    {
        /// <summary>
        /// Each template variable binds to the parameter of the same name, case-insensitively, and
        /// arrives URL-decoded as a string; a URL with a segment missing matches no route. Example:
        /// GET /GetBankBaseCurrencyDecimalRate/E1/P1/M1 calls this method with "E1", "P1" and "M1",
        /// and the reply has the shape {"GetBankBaseCurrencyDecimalRateResult":[...]}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetBankBaseCurrencyDecimalRate/{I_EntityID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json)]
        DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode);

        /// <summary>
        /// This operation and the six after it keep the same three-segment entity, product and mode
        /// route and the same DCI_Get_Base_Local_Currency_Details element type. A client can
        /// therefore parse all eight replies with one model; only the path prefix and the name of
        /// the wrapper member differ.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetBankBaseCurrencyDecimalAmount/{I_EntityID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode);

        /// <summary>
        /// Only the route prefix separates this operation from its base and amount siblings; the
        /// arguments and the reply shape are the same.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetBankLocalCurrencyDecimalRate/{I_EntityID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetBankLocalCurrencyDecimalAmount/{I_EntityID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode);

        /// <summary>
        /// The pair variants keep the same argument list, so which rows come back is decided only
        /// by the implementation behind this prefix.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetBankBaseCurrencyPairDecimalRate/{I_EntityID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyPairDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetBankBaseCurrencyPairDecimalAmount/{I_EntityID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyPairDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetBankLocalCurrencyPairDecimalRate/{I_EntityID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyPairDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetBankLocalCurrencyPairDecimalAmount/{I_EntityID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyPairDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode);

        /// <summary>
        /// A returned empty array is written as [] inside the wrapper, and a returned null is
        /// written as null, so callers must handle both.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_Entity_Pair_Settlement_Details/{I_EntityID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        Entity_Pair_Settlement_Details[] DB_Get_Entity_Pair_Settlement_Details(string I_EntityID, string I_ProductCode, string I_Mode);

        /// <summary>
        /// This route has two segments and no entity segment. A request that adds an entity id
        /// before the product code will not match it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_Pair_Details/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        Pair_Details[] DB_Get_Pair_Details(string I_ProductCode, string I_Mode);

        /// <summary>
        /// The book identifier takes the first segment. The String result reaches the client as a
        /// JSON string in whatever format the implementation builds, with no date parsing on the
        /// wire.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_BookbasedFixingDate/{I_BookID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        String DB_Get_BookbasedFixingDate(string I_BookID, string I_ProductCode, string I_Mode);

        /// <summary>
        /// This route is keyed only by product and mode, like the deal-limit routes that follow.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_GetMaturities_List/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        Maturities[] DB_GetMaturities_List(string I_ProductCode, string I_Mode);

        /// <summary>
        /// This operation and the other amount and margin limit operations below return String, not
        /// a number. Clients must parse the value themselves, and a null return appears as null in
        /// the wrapper.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_GetSingleDeals_Min_AmountInfo/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        String DB_GetSingleDeals_Min_AmountInfo(string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_GetSingleDeals_Max_AmountInfo/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        String DB_GetSingleDeals_Max_AmountInfo(string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_GetMultiSingleDeals_Min_AmountInfo/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        String DB_GetMultiSingleDeals_Min_AmountInfo(string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_GetMultiSingleDeals_Max_AmountInfo/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        String DB_GetMultiSingleDeals_Max_AmountInfo(string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_GetMultiTotalDeals_Min_AmountInfo/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        String DB_GetMultiTotalDeals_Min_AmountInfo(string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_GetMultiTotalDeals_Max_AmountInfo/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        String DB_GetMultiTotalDeals_Max_AmountInfo(string I_ProductCode, string I_Mode);

        /// <summary>
        /// The margin routes exist only in minimum form for the multi-single and multi-total cases;
        /// no maximum margin route is declared.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_GetMultiSingleDeals_Min_MarginInfo/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        String DB_GetMultiSingleDeals_Min_MarginInfo(string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_GetMultiTotalDeals_Min_MarginInfo/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        String DB_GetMultiTotalDeals_Min_MarginInfo(string I_ProductCode, string I_Mode);

        /// <summary>
        /// The pair arrives as one segment, so a pair value containing a literal slash would split
        /// into extra segments and match no route. The double result is written as a JSON number,
        /// for example {"DB_Get_Spot_Bid_RateResult":1.2345}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_Spot_Bid_Rate/{I_StandardPair}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_Spot_Ask_Rate/{I_StandardPair}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);

        /// <summary>
        /// The bid, ask and mid routes share one argument list; the path prefix alone picks which
        /// implementation method runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_Spot_Mid_Rate/{I_StandardPair}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        double DB_Get_Spot_Mid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);

        /// <summary>
        /// This is a four-segment route: two asset segments followed by product and mode, in that
        /// order. Swapping the two assets still matches the route but passes the values in reverse.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_Pair_Decimal_Rate/{I_Asset1}/{I_Asset2}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        double DB_Get_Pair_Decimal_Rate(string I_Asset1, string I_Asset2, string I_ProductCode, string I_Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_Pair_Pointshift/{I_Asset1}/{I_Asset2}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        double DB_Get_Pair_Pointshift(string I_Asset1, string I_Asset2, string I_ProductCode, string I_Mode);

        /// <summary>
        /// This route takes one combined pair segment, unlike the two-asset routes around it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_Pair_SpotFactor/{I_ActualPair}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        double DB_Get_Pair_SpotFactor(string I_ActualPair, string I_ProductCode, string I_Mode);

        /// <summary>
        /// The variable {Ccy} binds to the parameter Ccy. Unlike the double-returning pair lookups
        /// nearby, this one returns a string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_Pair_DecimalAmount/{Ccy}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        string DB_Get_Pair_DecimalAmount(string Ccy, string I_ProductCode, string I_Mode);

        /// <summary>
        /// UriTemplate compares literal segments case-insensitively, so the lower-case route prefix
        /// matches requests in any letter case.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/get_Call_Put/{I_Asset1}/{I_Asset2}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        String get_Call_Put(string I_Asset1, string I_Asset2, string I_ProductCode, string I_Mode);

        /// <summary>
        /// The Boolean result is written as a JSON true or false inside the wrapper object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DetectDuplicateRollover/{parent}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        Boolean DetectDuplicateRollover(string parent, string I_ProductCode, string I_Mode);

        /// <summary>
        /// The deal number is the first segment. The reply is an array even when it could hold a
        /// single deal record.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/get_Values_From_Deal/{DealNo}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        Rollover_Deal_Details[] get_Values_From_Deal(string DealNo, string I_ProductCode, string I_Mode);

        /// <summary>
        /// This route has four segments: the group name comes first, then entity, product and mode.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_Metal_CurrencyPair_Details/{I_strMetalCurrencyGroupName}/{I_EntityID}/{I_ProductCode}/{I_Mode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        Metal_Currency_Pair_Details[] DB_Get_Metal_CurrencyPair_Details(string I_strMetalCurrencyGroupName, string I_EntityID, string I_ProductCode, string I_Mode);

        /// <summary>
        /// This route has no mode segment; its third and last segment is the product code. A URL
        /// with a trailing mode segment does not match it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_NotionalBand/{I_Ccy}/{I_EntityID}/{I_ProductCode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        Notional_Band[] DB_Get_NotionalBand(string I_Ccy, string I_EntityID, string I_ProductCode);

        /// <summary>
        /// This route and the two after it take only two currency segments, with no product or
        /// mode. The prefix alone decides which of the three double-returning methods handles the
        /// request.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_FXRate/{I_DepoCcy}/{I_AltCcy}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        double DB_Get_FXRate(string I_DepoCcy, string I_AltCcy);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetSimpleCrossRate/{I_DepoCcy}/{I_AltCcy}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        double GetSimpleCrossRate(string I_DepoCcy, string I_AltCcy);

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/GetCrossRate/{I_DepoCcy}/{I_AltCcy}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        double GetCrossRate(string I_DepoCcy, string I_AltCcy);

        /// <summary>
        /// Like the notional band route, this takes currency, entity and product, with no mode
        /// segment.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_MaturityBand/{I_DepoCcy}/{I_EntityID}/{I_ProductCode}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        Maturity_Band[] DB_Get_MaturityBand(string I_DepoCcy, string I_EntityID, string I_ProductCode);

        /// <summary>
        /// The yield band is keyed only by currency and entity, so a URL with any further segment
        /// fails to match.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_YieldBand/{I_DepoCcy}/{I_EntityID}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        Yield_Band[] DB_Get_YieldBand(string I_DepoCcy, string I_EntityID);

        /// <summary>
        /// The delta band is keyed by a currency pair sent as one segment, plus the entity, so the
        /// pair must not contain a literal slash.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/DB_Get_DeltaBand/{I_CcyPair}/{I_EntityID}",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json)]
        Delta_Band[] DB_Get_DeltaBand(string I_CcyPair, string I_EntityID);
    }
}
