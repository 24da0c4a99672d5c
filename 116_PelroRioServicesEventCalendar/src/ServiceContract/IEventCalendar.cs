/*
 * Declares the WCF service contract that a client proxy calls to fill lookups, grids, document
 * views and reports. Most operations return arrays of the data contract types. Inputs come in as
 * arguments, either plain strings or parameter objects. The ReadAllProduct operations share
 * ParameterForReadAllProductAllEventContracts, paired with an event list and a group-event list.
 * WCF dispatches by operation name, so each method name must stay unique; an overload would need
 * an explicit Name on its OperationContract. Changing any signature changes the published
 * contract, so generated client proxies have to be regenerated to match.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using PelroRio.Services.EventCalendar.DataContract;

namespace PelroRio.Services.EventCalendar.ServiceContract
{
    [ServiceContract()]
    public interface IEventCalendar
    {
        #region FRM_Q_EVENT_CALENDAR

        [OperationContract()]
        EventCalendarContracts[] GetSchemeName(string strEntity);

        [OperationContract()]
        FillProductContracts[] GetProductName(string strSchemeName, bool flag);

        [OperationContract()]
        FillEventComboCOntracts[] GetEventCode(ParameterForEventComboContracts oParameterForEventCombo);

        [OperationContract()]
        DealDetailsGridContracts[] FillDealDetailsGrid(ParameterForDealDetailsGridContracts oParameterForDealDetailsGridContracts);

        /// <summary>
        /// FillDealDetailsGridFilter takes the product ID and event name directly rather than a
        /// parameter object. It returns the same DealDetailsGridContracts row type as
        /// FillDealDetailsGrid.
        /// </summary>
        [OperationContract()]
        DealDetailsGridContracts[] FillDealDetailsGridFilter(string strProductID, string strEventName);
        /// <summary>
        /// Only a blank line separates this attribute from ClearDealDetailsGrid. It still applies
        /// to that method, so the method is exposed as an operation like the others.
        /// </summary>
        [OperationContract()]

        DealDetailsGridContracts[] ClearDealDetailsGrid();

        [OperationContract()]
        ClearDealDetailsGridELNContracts[] ClearDealDetailsGridELN();

        /// <summary>
        /// GET_EventName returns the same FillEventComboCOntracts type as GetEventCode. It is
        /// driven by a single string instead of a parameter object.
        /// </summary>
        [OperationContract()]
        FillEventComboCOntracts[] GET_EventName(string strTEMName);

        [OperationContract()]
        DealDetailsFormDataContracts[] FillDealDetails(string strNoteMasterID);

        [OperationContract()]
        ScheduleDetailsContracts[] FillScheduleDetails(string strNoteMasterID);

        /// <summary>
        /// FillPaymentSchedule is keyed by a deal number, while FillDealDetails and
        /// FillScheduleDetails are keyed by a note master ID.
        /// </summary>
        [OperationContract()]
        PaymentScheduleContracts[] FillPaymentSchedule(string strDealNo);

        [OperationContract()]
        FillProductSearchGridContracts[] FillProductSearch(ParamterForProductSearchContracts oParamterForProductSearchContracts);

        [OperationContract()]
        CustomerComboContracts[] FillCustomerCombo(string strEntityID);

        [OperationContract()]
        BookComboContracts[] FillBookCombo(string strEntityID);

        [OperationContract()]
        RMComboContracts[] FillRMCombo(string strEntityID);

        [OperationContract()]
        DGPNameContracts[] GetDGPName(string strEntityID, string strMode);

        [OperationContract()]
        EventNameForToolStripContracts[] GetEventNameForToolStrip(string strEntityID, string strMode);

        [OperationContract()]
        ProductDetailsInfoContracts[] GetProductDetailsInfo(string strProductID);

        [OperationContract()]
        ProductColumnNameContracts[] GetProductColumnName(string strTemplateID, string strTemplateCode);

        [OperationContract()]
        FillEventComboCOntracts[] FillEventComboForReport(string strSchemeName, string strEntityID);

        /// <summary>
        /// The event selection is passed as a string array alongside the parameter object. WCF
        /// serializes the array by value, so the caller never sees changes the service makes to it.
        /// </summary>
        [OperationContract()]
        GetEventTrancheDataForReportContracts[] GetEventTrancheDataForReport(ParameterForReportDataContracts oParameterForReportDataContracts, string[] oEventList);

        [OperationContract()]
        ReadAllProductAllEventContracts[] ReadAllProductAllEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);

        [OperationContract()]
        ReadAllProductAllEventContractsGrid[] ReadAllProductAllEventGrid(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);

        [OperationContract()]
        ReadAllProductAllEventContracts[] ReadAllProductAllEventdisplay(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);

        /// <summary>
        /// ReadAllProductAllEvent_CA takes seven plain strings instead of a parameter object, with
        /// the From and To dates sent as text. GetClientResponsePending has exactly the same
        /// parameter list, so one filter can be passed to both.
        /// </summary>
        [OperationContract()]
        ReadAllProductAllEventContracts_CA[] ReadAllProductAllEvent_CA(string NotemasterID, string STock, string CustomerID, string DateType, string From, string To, string Template_Name);

        [OperationContract()]
        ReadAllProductSelectedEventContracts[] ReadAllProductSelectedEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);

        /// <summary>
        /// ReadAllProductSelectedEvent_CA, unlike ReadAllProductAllEvent_CA, keeps the shared
        /// parameter object and arrays. It also returns the row type without the _CA suffix.
        /// </summary>
        [OperationContract()]
        ReadAllProductSelectedEventContracts[] ReadAllProductSelectedEvent_CA(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);

        [OperationContract()]
        ReadAllProductSelectedEventContracts[] ReadAllProductSelectedEventdisplay(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);

        /// <summary>
        /// GetProductColumnValue and GetProductColumnData take the same parameter type. Each
        /// returns a single string rather than an array.
        /// </summary>
        [OperationContract()]
        string GetProductColumnValue(ParameterProductColumnValueContracts oParameterProductColumnValueContracts);

        [OperationContract()]
        string GetProductColumnData(ParameterProductColumnValueContracts oParameterProductColumnValueContracts);
        [OperationContract()]
        Data_DocumentViewer[] DB_Fill_Grid_DocumentViewer(string noteMasterId, string customerId, string UserID);

        /// <summary>
        /// strUseDocgenDBForDocumentTracking travels as a string, not a bool.
        /// DB_Get_DocumentDetails receives it in the same form.
        /// </summary>
        [OperationContract()]
        DocumentHistory[] DB_Fill_DocumentHistory(string DGTID, string strUseDocgenDBForDocumentTracking, string UserID);

        [OperationContract()]
        Document_CustCpy[] DB_Get_CustomerCptyName(string noteMasterId, string UCP_UseCustomerFromROHinEventTab);

        /// <summary>
        /// DB_Get_DocumentDetails splits its eight string parameters across several lines. WCF
        /// binds the arguments by order and name as declared.
        /// </summary>
        [OperationContract()]
        Data_DocumentViewer[] DB_Get_DocumentDetails(string link, string docType
                                            , string strUseDocgenDBForDocumentTracking
                                            , string noteMasterId, string customerId, string dealNo, string DVH_ID, string UserID);
        /// <summary>
        /// GetPELRIVORule takes the note master ID as an int, while the other operations pass it as
        /// a string. Callers must convert the value before calling.
        /// </summary>
        [OperationContract()]
        string GetPELRIVORule(int row_ind, string strYamlDt, int NoteMasterID, string EntityID);
        [OperationContract()]
        ProductNameContracts[] DB_GetProductName(string Nm_ID);

        /// <summary>
        /// Get_AdvancedModeProductEvents receives ProcessingDate as a string. It returns the same
        /// row type as ReadAllProductAllEvent.
        /// </summary>
        [OperationContract()]
        ReadAllProductAllEventContracts[] Get_AdvancedModeProductEvents(string cboProcessingMode, string EntityId, string ActionClass, string ProcessingDate, string note_master_id);

        #endregion

        #region FRM_LCAP_VIEW_EDIT
        /// <summary>
        /// ReadIssuer, ReadTemplate and ReadRM take no arguments, so the caller cannot narrow what
        /// they return.
        /// </summary>
        [OperationContract()]
        IssuerContracts[] ReadIssuer();

        [OperationContract()]
        TemplateContracts[] ReadTemplate();

        [OperationContract()]
        RMContracts[] ReadRM();
        #endregion

        #region FRM_Q_EVENT_CALENDAR_CA

        /// <summary>
        /// GetEventName_CA likewise takes no arguments.
        /// </summary>
        [OperationContract()]
        FillEventNameContracts_CA[] GetEventName_CA();

        /// <summary>
        /// GetCustomerDetails narrows its DC_CustData rows by a search string together with an
        /// RMName value.
        /// </summary>
        [OperationContract()]
        DC_CustData[] GetCustomerDetails(string strSearch, string RMName);

        [OperationContract()]
        DC_GetClientResponsePending[] GetClientResponsePending(string NotemasterID, string STock, string CustomerID, string DateType, string From, string To, string Template_Name);

        #endregion

    }
}
