#region Namespaces

using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using System.ComponentModel.DataAnnotations;
using PelroRio.Services.EventCalendar.DataContract;

#endregion

namespace PelroRio.Service.CSharpEventCalendar
{
    /// <summary>
    /// Every operation here is exposed as JSON over HTTP POST. With no UriTemplate set, WCF uses
    /// the method name as the URI path, so renaming a method changes the address clients call, not
    /// only the C# name.
    /// </summary>
    [ServiceContract]
    public interface ICSharpEventCalendar
	{
		#region ReadGridLoadOnStart

		/// <summary>
		/// The default body style is Bare, and Bare allows at most one body parameter. Every
		/// multi-parameter operation below therefore needs a wrapped body style, set either on the
		/// endpoint behavior or on the attribute. Without it, the service fails when the host
		/// opens, not when the call is made.
		/// </summary>
		[OperationContract]
        [WebInvoke(Method = "POST",RequestFormat=WebMessageFormat.Json,ResponseFormat=WebMessageFormat.Json)]
        EventCalendarContracts[] GetSchemeName (string strEntity);

        /// <summary>
        /// Under a wrapped body, clients send JSON members named after the parameters, here
        /// strSchemeName and flag. Renaming a parameter breaks existing callers, and a member they
        /// leave out arrives as null or as false.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        FillProductContracts[] GetProductName(string strSchemeName, bool flag);

        /// <summary>
        /// The argument is a data contract, so its JSON member names come from that contract's data
        /// members, not from this parameter name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        FillEventComboCOntracts[] GetEventCode(ParameterForEventComboContracts oParameterForEventCombo);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DealDetailsGridContracts[] FillDealDetailsGrid(ParameterForDealDetailsGridContracts oParameterForDealDetailsGridContracts);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        DealDetailsGridContracts[] FillDealDetailsGridFilter(string strProductID, string strEventName);

        /// <summary>
        /// This takes no arguments but is still POST. Clients must send a POST, possibly with an
        /// empty body; a GET is rejected with HTTP 405.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DealDetailsGridContracts[] ClearDealDetailsGrid();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ClearDealDetailsGridELNContracts[] ClearDealDetailsGridELN();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        FillEventComboCOntracts[] GET_EventName(string strTEMName);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DealDetailsFormDataContracts[] FillDealDetails(string strNoteMasterID);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ScheduleDetailsContracts[] FillScheduleDetails(string strNoteMasterID);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PaymentScheduleContracts[] FillPaymentSchedule(string strDealNo);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        FillProductSearchGridContracts[] FillProductSearch(ParamterForProductSearchContracts oParamterForProductSearchContracts);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CustomerComboContracts[] FillCustomerCombo(string strEntityID);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        BookComboContracts[] FillBookCombo(string strEntityID);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        RMComboContracts[] FillRMCombo(string strEntityID);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        DGPNameContracts[] GetDGPName(string strEntityID, string strMode);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        EventNameForToolStripContracts[] GetEventNameForToolStrip(string strEntityID, string strMode);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ProductDetailsInfoContracts[] GetProductDetailsInfo(string strProductID);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ProductColumnNameContracts[] GetProductColumnName(string strTemplateID, string strTemplateCode);

        

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        FillEventComboCOntracts[] FillEventComboForReport(string  strSchemeName,string strEntityID);

        /// <summary>
        /// Array parameters bind to JSON arrays. If a member is missing or null, the method
        /// receives a null array rather than an empty one, so the implementation has to handle
        /// both.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        GetEventTrancheDataForReportContracts[] GetEventTrancheDataForReport(ParameterForReportDataContracts oParameterForReportDataContracts, string[] oEventList);

        /// <summary>
        /// Two string arrays follow the data contract. Under a wrapped body each is matched by
        /// name, so the order of the JSON members does not matter, but the names do.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ReadAllProductAllEventContracts[] ReadAllProductAllEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ReadAllProductAllEventContracts[] ReadAllProductAllEventdisplay(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ReadAllProductSelectedEventContracts[] ReadAllProductSelectedEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ReadAllProductSelectedEventContracts[] ReadAllProductSelectedEventdisplay(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);

        /// <summary>
        /// This returns a plain string, so the JSON response is a quoted JSON string, not an
        /// object. A caller that needs structured data must parse that string again.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string GetProductColumnValue(ParameterProductColumnValueContracts oParameterProductColumnValueContracts);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string GetProductColumnData(ParameterProductColumnValueContracts oParameterProductColumnValueContracts);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Data_DocumentViewer[] DB_Fill_Grid_DocumentViewer(string noteMasterId, string customerId, string UserID);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        DocumentHistory[] DB_Fill_DocumentHistory(string DGTID, string strUseDocgenDBForDocumentTracking, string UserID);
        
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Document_CustCpy[] DB_Get_CustomerCptyName(string noteMasterId, string UCP_UseCustomerFromROHinEventTab);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Data_DocumentViewer[] DB_Get_DocumentDetails(string link, string docType, string strUseDocgenDBForDocumentTracking, string noteMasterId, string customerId, string dealNo, string DVH_ID, string UserID);

        /// <summary>
        /// The int parameters are deserialized from JSON numbers. A quoted value, or a number
        /// outside Int32, fails deserialization before the method runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        string GetPELRIVORule(int row_ind, string strYamlDt, int NoteMasterID, string EntityID);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ProductNameContracts[] DB_GetProductName(string Nm_ID);

        #endregion

		#region Advanced Mode load

        /// <summary>
        /// Every argument here, including the processing date, arrives as a string. Any date or
        /// number format is checked only by the implementation, not by the contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ReadAllProductAllEventContracts[] Get_AdvancedModeProductEvents(string cboProcessingMode, string EntityId, string ActionClass, string ProcessingDate, string note_master_id);

		#endregion
        
		#region Init Param Load

        /// <summary>
        /// This and the following lookups take no input and return the full list each time; none of
        /// them filters by entity.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        IssuerContracts[] ReadIssuer();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TemplateContracts[] ReadTemplate();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        RMContracts[] ReadRM();

#if MISSING_IN_CODE // DB_GetFacDesc and DCFacDesc stand in no part
        /// <summary>
        /// The return type DCFacDesc must be a serializable contract type for the JSON response to
        /// be produced; changing its members changes this response.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DCFacDesc[] GetFacDesc(string sCustomerId);
#endif

		#endregion
	}
}
