/*
 * Declares the WCF contract through which clients read and save template metadata for the RMW
 * screens: templates and layout codes, field data, filters, sortings, actions, additional data
 * types, layout styles and row and column sequences, plus previews and exports. Most operations
 * take IDs and settings as strings and return arrays of DC_ data contracts, which go over the wire
 * as serialized lists. WCF identifies each operation and its parameters by name, so renaming a
 * method or a parameter changes the messages that clients must send.
 */
using System.ServiceModel;

namespace PelroRio.Services.RMWMService
{
    /// <summary>
    /// The contract of RMWMetaDataService, which stands nowhere in the code: written from the service's public
    /// operations (SOAP, as no operation carries a web attribute).
    /// </summary>
    [ServiceContract]
    public interface IRMWMService
    {
        [OperationContract]
        DC_getTemplateName[] getTemplateName();
        /// <summary>
        /// Paging and filter values travel as text, so a caller sends rowsPerPage and pageNumber as
        /// digit strings.
        /// </summary>
        [OperationContract]
        DC_getRMWMdata[] getRMWMdata(string Template_Id, string layoutMode, string strFilter, string rowsPerPage, string pageNumber, string layoutCode);
        /// <summary>
        /// This operation and getDesignLabelId_Yright are separate operations with no parameters
        /// that share the DC_getDesignLabelId return type.
        /// </summary>
        [OperationContract]
        DC_getDesignLabelId[] getDesignLabelId_Xleft();
        [OperationContract]
        DC_getDesignLabelId[] getDesignLabelId_Yright();
        /// <summary>
        /// Saves a whole array of metadata rows in one call, together with the app mode and the ID
        /// of the user.
        /// </summary>
        [OperationContract]
        bool DB_Save_RMWMetadata(string I_AppMode, DC_DB_Save_RMWMetadata[] I_udt, string userID);
        [OperationContract]
        bool DeleteRecord(string FieldId);
        /// <summary>
        /// Takes a stored procedure name but returns DC_getTargetFieldId rows rather than a schema
        /// type.
        /// </summary>
        [OperationContract]
        DC_getTargetFieldId[] RetrieveStoredProcSchema(string storedProcName, string CommonDataName);
        [OperationContract]
        DC_getRFMD_Field[] getRFMD_Field(string data_type);
        /// <summary>
        /// Apart from these three, its parameters match SaveRCFM's; FilterType, DefaultMinVal and
        /// DefaultMaxVal exist only here and are sent as text.
        /// </summary>
        [OperationContract]
        bool SaveRFM(string templateId, string filterName, string visibleYN, string targetField, string Id, string displayName, string targetFunction, string searchBy, string searchByValueField, string FilterType, string DefaultMinVal, string DefaultMaxVal);
        [OperationContract]
        bool SaveRSM(string templateId, string sortingName, string visibleYN, string targetField, string Id, string displayName);
        /// <summary>
        /// Returns the same row type as GetExportData_Filters, but it is keyed by template ID
        /// rather than by template name.
        /// </summary>
        [OperationContract]
        DC_GetRMWFiltersMetadata[] GetRFM(string TemplateID);
        [OperationContract]
        DC_GetRMWSortingMetadata[] GetRSM(string TemplateID);
        [OperationContract]
        DC_GetCommonData[] GetCommonData(string data_Type, string misc1, string mode);
        /// <summary>
        /// Fifteen loose string parameters make up one action row, and the order of the arguments
        /// is part of the contract.
        /// </summary>
        [OperationContract]
        bool SaveRAM(string Id, string templateId, string fieldName, string displayName, string targetField, string visibleYN, string CSS_Style, string applyCSS_StyleTo, string screenOpenMode, string CssStyleTotargetField, string RAM_Layout_Code, string RAM_DataType, string RAM_NumberFormat, string UserAccess, string QueueAccess);
        [OperationContract]
        DC_GetRMWActionsMetadata[] GetRAM(string TemplateID, string LayoutCode);
        [OperationContract]
        bool SaveRADT(string Id, string templateId, string dataType, string subDataType, string sourceData, string CSSStyle, string displayPriority);
        [OperationContract]
        DC_GetRMWAdditionalDataTypes[] GetRADT(string TemplateID);
        [OperationContract]
        DC_GetRMWMetaDataColumns[] GetRMWMetaDataColumns();
        [OperationContract]
        DC_GetExportData[] GetExportData(string Template_Name);
        [OperationContract]
        DC_GetRMWFiltersMetadata[] GetExportData_Filters(string Template_Name);
        [OperationContract]
        DC_GetRMWSortingMetadata[] GetExportData_Sortings(string Template_Name);
        [OperationContract]
        DC_GetRMWActionsMetadata[] GetExportData_Actions(string Template_Name);
        [OperationContract]
        DC_TargetFieldValues[] getTargetFieldValuesSmartSearch(string inputToSearch, string tableName);
        [OperationContract]
        bool SaveRCFM(string templateId, string filterName, string visibleYN, string targetField, string Id, string displayName, string targetFunction, string searchBy, string searchByValueField);
        [OperationContract]
        bool SaveRCSM(string templateId, string sortingName, string visibleYN, string targetField, string Id, string displayName);
        [OperationContract]
        DC_GetRMW_Common_FiltersMetadata[] GetRCFM(string TemplateID);
        [OperationContract]
        DC_GetRMWCommonSortingMetadata[] GetRCSM(string TemplateID);
        /// <summary>
        /// Returns the preview as a single string rather than as data rows, and
        /// GET_WorkbenchLayoutPreview has the same signature.
        /// </summary>
        [OperationContract]
        string getPreview(string templateId, string SelectedLayoutCodes);
        [OperationContract]
        DC_LayoutCode[] GetLayoutCodes(string TemplateID);
        [OperationContract]
        bool CloneTemplate(string sourceTemplateId, string targetTemplateId);
        [OperationContract]
        DC_LayoutStyle[] GetRLSM(string TemplateID, string LayoutCode);
        /// <summary>
        /// Unlike the other save operations, this one receives the whole DC_LayoutStyle object
        /// instead of loose strings.
        /// </summary>
        [OperationContract]
        bool SaveRLSM(DC_LayoutStyle objLayoutStyle);
        [OperationContract]
        string GetTemplateCode(string sTemplateId);
        /// <summary>
        /// Takes several function names in one array and returns one combined string.
        /// </summary>
        [OperationContract]
        string GetFunctionScript(string[] arrFunctionNames);
        [OperationContract]
        DC_RMWMetadataFields[] Get_RMWMetadataFields(string TemplateId, string LayoutCode);
        [OperationContract]
        DC_RMWRowColumnData[] Get_RMWRowColumnDataForFields();
        /// <summary>
        /// Here the template ID is a long, while most other operations take it as a string.
        /// </summary>
        [OperationContract]
        bool Save_RMWMetadataSequence(long TemplateId, string LayoutCode, string Rows, string Columns);
        [OperationContract]
        DC_RMWMSRowColumnData[] GET_RMWMSequenceData(long TemplateId, string LayoutCode);
        /// <summary>
        /// Sends the field rows and the action links together in one message and gets back a single
        /// DC_RMWDataOutput.
        /// </summary>
        [OperationContract]
        DC_RMWDataOutput UpdateFieldGridData(string TemplateId, string LayoutCode, DC_RMWSFieldData[] fieldGridData, DC_RMWActionsLinkData[] actionData);
        /// <summary>
        /// Its parameters match Save_RMWMetadataSequence, but it returns sequence rows instead of a
        /// bool.
        /// </summary>
        [OperationContract]
        DC_RMWMSRowColumnData[] SaveRMWMSequenceFieldData(long TemplateId, string LayoutCode, string Rows, string Columns);
        [OperationContract]
        DC_RMWRowColumnData[] GET_RMWMSequenceRowColumn(long TemplateId, string LayoutCode);
        [OperationContract]
        DC_getTemplateName[] GET_TemplateData();
        [OperationContract]
        DC_LayoutCode[] Get_LayoutCodesForTemplate(string TemplateId);
        [OperationContract]
        string GET_WorkbenchLayoutPreview(string templateId, string SelectedLayoutCodes);
        [OperationContract]
        DC_ActionsInfoFieldCommonData[] Get_ActionsInfoFieldsCommonnData();
        [OperationContract]
        DC_RMWActionsLinkCommonData[] GET_ActionsCommonData(string TemplateId, string LayoutCode);
        [OperationContract]
        DC_RMWActionsLinkData[] GET_ActionsData(string TemplateId, string LayoutCode);
        /// <summary>
        /// Of the save operations, only this one returns a long instead of a bool.
        /// </summary>
        [OperationContract]
        long SaveActionsLinkData(string TemplateId, string LayoutCode, DC_RMWActionsLinkData[] actionsLinkData);
    }
}
