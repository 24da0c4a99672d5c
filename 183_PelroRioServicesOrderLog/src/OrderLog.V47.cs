/*
 * Declares the JSON-over-HTTP contract for the order log service, where every operation is a POST
 * that reads and writes JSON and the implementing class forwards each call to its data layer. Most
 * operations use the wrapped body style, so callers send one JSON object whose members are named
 * after the parameters. The bare operations take either no argument or a single
 * DC_FxOrderLogDetails object sent as the body itself.
 */
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using PelroRio.Services.OrderLog;

namespace PelroRio.Services.OrderLog
{
	/// <summary>
	/// No UriTemplate is given, so WCF uses each method name as its URI path; renaming a method or
	/// one of its parameters changes what clients must send.
	/// </summary>
	[ServiceContract]
	internal interface IOrderLog
	{
		/// <summary>
		/// Wrapped style means a body such as
		/// {"EntityID":"..","FromDate":"..","ToDate":"..","ccy":".."} binds by member name, and the
		/// returned array comes back inside an object keyed by the operation's result name.
		/// </summary>
		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		DC_OrderLog[] Get_DisplayGridData(string EntityID, string FromDate, string ToDate, string ccy);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		OrderLog_expandedDetails[] GetOrderLog_expandedDetails(string EntityID, string OM_ID, string fromDate, string ToDate, string ccy);

		/// <summary>
		/// No BodyStyle is set, so the default bare style applies: there is nothing in the request
		/// to bind, and the array is returned directly as the JSON body.
		/// </summary>
		[WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		OrderLog_currencyPair[] GetOrderLog_currencyPair();

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		DC_FxOrderLogDetails[] GetFxOrderLogData(string FromDate, string ToDate, string ccy, string EntityID);

		/// <summary>
		/// Bare style allows only one body parameter, which is why the whole order record is passed
		/// as one object; the JSON body is deserialized straight into DC_FxOrderLogDetails and a
		/// bare true or false comes back.
		/// </summary>
		[WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		bool UpdateFxOrderLog(DC_FxOrderLogDetails strAddQueue);

		/// <summary>
		/// Same bare single-object shape as UpdateFxOrderLog; only the data-layer call behind it
		/// differs.
		/// </summary>
		[WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		bool UpdateTradeExecutedYN(DC_FxOrderLogDetails strAddQueue);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		DisplayRmName_DTO[] Get_RmName(string EntityID, string DealerID);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		GetWFButtonInfo_DTO[] GetWFButtonInfo(string ButtonType, string ButtonSubType);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		GetTokenID_DTO[] GetWFToken(string OrderID);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		bool UpdateDealQueue(string loginid, string tokenid, string buttonid);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		string Get_OrderFilledStatus(string OrderID, string Direction, string OrderType, string BlockType, string LegNo, string OrderStatus, string Pair, string EntityId);

		/// <summary>
		/// Takes the same bare DC_FxOrderLogDetails body as the update operations but returns a
		/// status string instead of a flag.
		/// </summary>
		[WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		string Get_DealExecutedStatus(DC_FxOrderLogDetails strAddQueue);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		string Get_FinalTradeExecutedStatus(string OrderType, string OrderId, string BlockType, string LegNo, string EntityId);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		bool UpdateMasterExecutedStatus(string OrderId);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		bool DBUpdateOrderMaster(string OrderID, string EntityID);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		string Get_OrderStatus(string OrderID, string Direction, string BlockType, string LegNo, string Pair, string EntityId);

		/// <summary>
		/// Amounts travel as strings like every other argument in this contract, so JSON binding
		/// does no numeric conversion.
		/// </summary>
		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		bool UpdateOrderDetailsAmount(string OrderID, string BlockType, string LegNo, string Amount1, string Amount2, string EntityId);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		DC_FxOrderLogDetails[] getFXOrderDetails_SLTP(string FromDate, string ToDate, string EntityID);

		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		DC_HistoricalTrade[] getHistoricalTrades(string FromDate, string ToDate, string EntityID);

		/// <summary>
		/// The boolean is wrapped in a result member, for example
		/// {"FirstLegExecutedOrNotResult":true}.
		/// </summary>
		[WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
		[OperationContract]
		bool FirstLegExecutedOrNot(string OrderID, string EntityID);
	}
}
