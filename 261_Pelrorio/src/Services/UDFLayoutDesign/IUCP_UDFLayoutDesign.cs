/*
 * Declares the WCF service contract for template layout design. Each member carries
 * [OperationContract], so the service host exposes it as a request-reply operation whose arguments
 * and results travel as serialized data contracts from PelroRio.DataContracts.UDFLayoutDesign. The
 * operations fall into three groups: reads that return arrays of records for a template, module,
 * tab or lookup; writes and copies that mostly return a bool; and a few that return a plain
 * string. Template identifiers usually cross the boundary as strings but as int in a few
 * operations, so each call must match its own signature.
 */
using PelroRio.DataContracts.UDFLayoutDesign;
using System.ServiceModel;

namespace PelroRio.Services.UDFLayoutDesign
{
    /// <summary>
    /// Service contract of the UDF layout design (written from UCP_UDFLayoutDesign, which implements it: its public operations).
    /// </summary>
    [ServiceContract]
    public interface IUCP_UDFLayoutDesign
    {
        /// <summary>
        /// WCF builds each operation's message action from its method name, so names in this
        /// contract must stay unique. A second layout_details with other parameters would need a
        /// distinct Name on its OperationContract attribute, or the host would reject the contract
        /// when it loads.
        /// </summary>
        [OperationContract]
        ucp_layoutdesign_data[] layout_details();

        /// <summary>
        /// Module IDs travel here as a string, whereas GetTemplate below takes its scheme ID as a
        /// long.
        /// </summary>
        [OperationContract]
        SchemeData[] GetScheme(string sModuleId);

        [OperationContract]
        Product_Scheme_Template_Data[] GetProdSchemeTemplateForSearch();

        /// <summary>
        /// The row and column counts come back as one string rather than a data contract. Its text
        /// format is therefore an agreement outside the contract, and changing it breaks every
        /// caller that parses the reply, with no contract change to show it.
        /// </summary>
        [OperationContract]
        string getRowColumnCount(string strTemplateId,string strApplication,string layoutStyle);

        [OperationContract]
        string getVisibleRowColumnCount(string strTemplateId);

        /// <summary>
        /// This operation, Reset_Tab_Index, DB_Delete_UDFER and GetAllication take the template as
        /// an int, while most others take a string. A client holding the ID as text must convert it
        /// before calling these.
        /// </summary>
        [OperationContract]
        UCP_ApplicationStyle[] Get_ApplicationLayoutMapping(int iTemplateId,string strApplication);

        [OperationContract]
        TemplateData[] GetTemplate(long I_lngScheme_ID);

        [OperationContract]
        ucp_meta_data1[] metadata_details(string templateID, string UDFsearch,string sapplicationType);

        [OperationContract]
        ucp_meta_data1[] Get_metadata_details(string templateID);

        [OperationContract]
        ucp_meta_data1_Custom_Tab[] metadata_details_Custom_Tab(string templateID);

        /// <summary>
        /// WCF serializes parameters by name. Renaming templateID, MarketClient or any other
        /// parameter here changes the request message and breaks clients generated from the old
        /// contract, even though C# code written against the interface would still compile.
        /// </summary>
        [OperationContract]
        ucp_meta_data1[] Get_UDFLayoutData(string templateID, string MarketClient, string sApplicationtype, string UDFsearch);

        [OperationContract]
        ucp_sequence_data[] sequence_details(string templateID, string sVerifyYN, string sApplicationType, string layoutStyle);

        [OperationContract]
        ucp_sequence_data[] tab_sequence_details(string templateID, string sApplicationType, string layoutStyle);

        /// <summary>
        /// The bool is the only result value, so a caller learns nothing about which of the changed
        /// UDT_UCP_Layout rows caused a failure unless the service raises a fault.
        /// </summary>
        [OperationContract]
        bool Save_Tab_Index(UDT_UCP_Layout[] oChangedLayoutFields);

        [OperationContract]
        bool Reset_Tab_Index(int templateID);

        [OperationContract]
        ucp_Function_Definition_data[] Function_Definition_details(string strTemplateId, bool verifyFlag, string sMode, string sTargetField);

        /// <summary>
        /// IntersectionFields_details and Get_IntersectionFields further down have the same
        /// parameter list and return type, yet they are separate operations on the wire. Removing
        /// or merging either one breaks clients generated against it.
        /// </summary>
        [OperationContract]
        ucp_IntersectionFields_data[] IntersectionFields_details(string strTemplateId, string strGrid_Tab, string GridName);

        [OperationContract]
        ucp_get_group_data[] get_group(string iTemplateID, string sID, bool verifyFlag);

        [OperationContract]
        bool Get_Update_VisibleYN(string templateID, string visibleYN, string fieldname);

        [OperationContract]
        bool Get_Update_DisplayName(string templateID, string dispname, string fieldname);

        [OperationContract]
        UCP_Intersection_Mapping_data[] Get_Intersection_Fields(string templateID,bool sActiveYN);

        [OperationContract]
        bool CheckColumn(string sTable, string sColumn);

        [OperationContract]
        FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname);

        [OperationContract]
        ucp_information_schema[] ucp_Get_note_masterFields();

        [OperationContract]
        Udf_Meta_TabSequence[] GetTabsequnce(string strtemplateId);

        [OperationContract]
        ucp_meta_data1[] Get_UDFCustomTabFields(string strTemplateId);

        [OperationContract]
        ucp_IntersectionFields_data[] Get_IntersectionFields(string strtemplateId, string strGrid_Tab, string GridName);

        [OperationContract]
        ucp_information_schema[] Get_note_DealsFields();

        /// <summary>
        /// Several writes, such as this one, Insert_Tab_Field and InsertintoCustomerGridMapping,
        /// receive the acting user as a separate string next to the records rather than inside
        /// them.
        /// </summary>
        [OperationContract]
        bool Insert_Intersection_Field(string strMode,UCP_intersectionFields[] objUCP_Intersection,string sUser);

        [OperationContract]
        bool Add_Group(ucp_get_group_data[] objUCP_AddGroup);

        [OperationContract]
        bool DB_Delete_UDFER(int strtemplateID, string ID);

        [OperationContract]
        Ucp_users[] Get_GroupID(string sSearch);

        [OperationContract]
        UCP_TabControl[] Mapped_UserGroup(string RMId, string templateid,string type);

        /// <summary>
        /// The group IDs and the group names arrive as two separate string arrays, and nothing in
        /// the contract ties their lengths together.
        /// </summary>
        [OperationContract]
        bool Save_RM_User_Mapping(string strRMGroupId, string[] usr_groupId, string createdBy, string strTemplateId, string[] usr_groupName,string type);

        [OperationContract]
        ucp_Edit_Rights[] Get_ButtonTargetField(string strTabName);

        [OperationContract]
        ucp_QueueName[] Get_QueueName();

        [OperationContract]
        ucp_workflow[] Get_Worflow(string strTemplateId);

        [OperationContract]
        Function_Name[] Get_Function_Name(string Function_Type, string DB_name);

        /// <summary>
        /// This has exactly the same parameters and return type as Mapped_UserGroup above, yet it
        /// is a distinct operation with its own wire name.
        /// </summary>
        [OperationContract]
        UCP_TabControl[] Get_Mapped_UserGroup(string RMId, string templateid, string type);

        [OperationContract]
        UCP_DB_Get_ActionTypes[] Get_ActionTypes();

        [OperationContract]
        UCP_Get_ROH_Columns[] Get_ROH_Columns();

        [OperationContract]
        ucp_layoutoverridemapping_EntityDetails[] DB_Get_Entity(string UserID);

        [OperationContract]
        ucp_LayoutOverrideMapping_GetDefaultLogins[] Get_defaultLogins(string strTemplateId);

        [OperationContract]
        ucp_Get_CustomArray_Fields[] Get_CustomArray_Fields(string strTemplateId);

        [OperationContract]
        ucp_Get_CustomArrayPrimarykey[] Get_CustomArrayPrimarykey(string strTemplateId,string CustomTabName);

        [OperationContract]
        bool Insert_CustomArray_Field(ucp_Get_CustomArray_Fields[] Struct_CustomArray);

        [OperationContract]
        ucp_Get_logins[] Get_Logins();

        [OperationContract]
        bool Insert_login_defaults(ucp_LayoutOverrideMapping_GetDefaultLogins[] Struct_defaults);

        [OperationContract]
        getCustGridMappingResponse[] GetcustomerGridMapping(string strTempid);

        [OperationContract]
        Get_IntersectionFields[] GetIntersectionFieldsForCustGridMpping(string strTemplateId, string strGrid_Tab, string GridName);

        [OperationContract]
        bool InsertintoCustomerGridMapping(CustomerGridMappingDTO[] insertDto,string sUser);

        [OperationContract]
        CustomTabFieldResponse[] GetCustomTabFields(string strtemplateid, string strtabType);

        [OperationContract]
        bool InsertintoCustomTabFields(CustomTabFieldDTO[] insertDto);

        [OperationContract]
        TabMasterDTO[] GetTabMasterDetails();

        [OperationContract]
        FieldvsTabdtoResponse[] GetfieldVsTabFields(string strTemplateID);

        [OperationContract]
        GetButtonResponse[] Getbutton(string Tabname);

        /// <summary>
        /// Unlike the other inserts, which return bool, this one returns a PelroRioCommonResponse
        /// object, so clients read its outcome from that contract's members.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse InsertField_vs_Tab(FieldvsTabdtoResponse[] insertDto);

        [OperationContract]
        UCP_Customer_Grid_Mapping[] Get_customerCptyGridMapping(string TemplateID, bool sActiveYN);

        [OperationContract]
        string GetMaxColumnSequence(string TemplateID);

        [OperationContract]
        bool Insert_Customer_GridCpty_Mapping(UCP_Customer_Grid_Mapping[] oCustomerGridMapping, string sUser);

        [OperationContract]
        bool Check_Building_Blocks(string Id);

        [OperationContract]
        Sequence_DTO[] GetIntersectionFieldSequence(string iTemplateID);

        [OperationContract]
        Sequence_DTO[] GetUDFFieldSeq(string notemaster_id);

        [OperationContract]
        CommonDataCustGrid[] GetDynamicCustGrif_SourcingData(string sType,string TemplateID);

        [OperationContract]
        Application[] GetAllication(int iTemplateID);

        [OperationContract]
        ucp_layoutdesign_data[] GetCommonDataValues(string sDataType);

        [OperationContract]
        ucp_Edit_Rights[] Get_InterSectionFXFieldsByType(string strType);

        [OperationContract]
        ucp_information_schema[] Get_DealsFxFields();

        [OperationContract]
        ProductClassData[] GetProductClass();

        /// <summary>
        /// SaveDSNLayout takes the same UDT_UCP_Layout array as Save_Tab_Index but adds templateID
        /// and ApplicationType. VerifyDSNLayout takes no rows at all, only the template,
        /// application type, layout style and user.
        /// </summary>
        [OperationContract]
        bool SaveDSNLayout(UDT_UCP_Layout[] oChangedLayoutFields, string templateID, string ApplicationType);

        [OperationContract]
        bool VerifyDSNLayout(string templateID,string ApplicationType,string layoutStyle,string sUserID);

        [OperationContract]
        UCP_Db_Get_CM_Templ_Scheme[] GetProductRecipeData(string templateid, string mode);

        [OperationContract]
        bool InsertUpdateProductRecipe(UCP_Building_Blocks_Insert_Update_Data[] Struct_Mapping);

        [OperationContract]
        UCP_Building_Blocks_Get_Data[] GetMappedFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID);

        [OperationContract]
        UCP_Building_Blocks_Get_Data[] GetMappedParentUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID);

        [OperationContract]
        UCP_Building_Blocks_Get_Data[] GetMappedChildUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID);

        [OperationContract]
        FieldForDefaultCombo[] FillDefaultCombo(string Type, string Commondatavalue);

        [OperationContract]
        ucp_information_schema[] getDealsIntersectionField();

        [OperationContract]
        GetIntersectionFieldName[] GetIntersectionFieldName(string tabName);

        [OperationContract]
        DC_Get_QueueNameWorkflow[] Get_QueueNameWorkflow(string TemplateIndex);

        [OperationContract]
        DC_Get_QueueNameWorkflow[] Get_QueueNameWorkflow_Left(string TemplateIndex,long workflowID);

        [OperationContract]
        ucp_QueueName[] DBGet_QueueMaster_Data();

        [OperationContract]
        UCP_TabControl[] Get_Tab_Fields(long ID);

        [OperationContract]
        TabListData[] Get_TabMasterDetails();

        [OperationContract]
        ucp_QueueName[] Get_QueueMaster_Data();

        [OperationContract]
        bool Insert_Tab_Field(UCP_TabControl[] param,string sUser);

        /// <summary>
        /// The stored procedure name and the database name are plain strings chosen by the caller.
        /// The parameters come as ucp_layoudesign_testDTO records, and the outcome returns as a
        /// single string.
        /// </summary>
        [OperationContract]
        string test_Execute_SP(string SpName, string strDBName, ucp_layoudesign_testDTO[] param, string SQLmode, string retRes, bool istablevalue);

        [OperationContract]
        ucp_information_schema[] Get_EQCTable_Details(string sTableName);

        [OperationContract]
        ucp_information_schema[] Get_ColumnNameFields(string sTableName);

        [OperationContract]
        bool Insert_Update_UCP_Function_Definition(ucp_FunctionDetails_data[] objFunctionDetails, string sUserID);

        [OperationContract]
        string GetEQLOrderDetails(string sRFQID);

        /// <summary>
        /// This operation takes 22 parameters, and the count pairs are not in a uniform order. The
        /// application pair is row then column, but the UDF pair is column then row (UDFColCount,
        /// UDFRowCount), so code that passes arguments by position must follow the declared order
        /// exactly. Several yes/no settings are strings, while showRider alone is a bool.
        /// </summary>
        [OperationContract]
        bool SaveLayoutRowColCount(string templateID, string layoutStyle, string loginuser, string ApplicationType , int ApplicationRowCount,int ApplicationColCount,int UDFColCount,int UDFRowCount,int UCPColCnt, int UCPRowCount,string Orientation, bool showRider, int ColumnWidth, int LabelWidth, string BorderVisibility,string ShowPricingGrid,string HideEmptyFields,string PricingMode, string TabSeqMode,string DealEntryControlsVisibility, string Tab_Orientation, string FreshInputStyle);

        /// <summary>
        /// Every Copy operation starts with oTemplateID, nTemplateID and sUserID. This one adds
        /// sFunctionID and bDeleteFlag, and CopyToLayout adds application, layout style and
        /// sequence arguments.
        /// </summary>
        [OperationContract]
        bool CopyToFunctionDefinition(string oTemplateID, string nTemplateID, string sUserID,string sFunctionID,bool bDeleteFlag);

        /// <summary>
        /// The lower-case first letter is part of the operation name on the wire, as with
        /// copyToDynamicCustomerGirdTab, so existing clients depend on it staying as written.
        /// </summary>
        [OperationContract]
        bool copyToIntersectionField(string oTemplateID, string nTemplateID, string sUserID);

        [OperationContract]
        bool CopyToTabMapping(string oTemplateID, string nTemplateID, string sUserID);

        [OperationContract]
        FieldForWFL[] GetFillWFLButton(string TemplateID);

        [OperationContract]
        bool CopyToCustomTab(string oTemplateID, string nTemplateID, string sUserID);

        [OperationContract]
        bool CopyToCustomArray(string oTemplateID, string nTemplateID, string sUserID);

        [OperationContract]
        bool copyToDynamicCustomerGirdTab(string oTemplateID, string nTemplateID, string sUserID);

        [OperationContract]
        bool CopyToEditRightsTab(string oTemplateID, string nTemplateID, string sUserID);

        [OperationContract]
        bool CopyToCustomerGridMapping(string oTemplateID, string nTemplateID, string sUserID);

        [OperationContract]
        bool CopyToFieldTabMapping(string oTemplateID, string nTemplateID, string sUserID);

        [OperationContract]
        IntersectionFieldMaster_DTO[] DB_Get_Tabs();

        [OperationContract]
        QueueButtonMapping_DTO[] DB_Get_BUTTONNAMES(string strTabName,string QueueID);

        [OperationContract]
        QueueButtonMapping_DTO[] DB_Get_MappingDetails(string strTemplateCode);

        [OperationContract]
        bool Add_ButtonQueue(QueueButtonMapping_DTO[] struct_QueueButtonMapping, string QueueName);

        [OperationContract]
        CurrencyFields[] getCurrencyFields(string oTemplateID);

        [OperationContract]
        Apptable_Column[] Get_AppTableColumn(string oTemplateName);

        [OperationContract]
        bool CopyToLayout(string oTemplateID, string nTemplateID, string sUserID,string sApplication, string oLayoutStyle,string nLayoutStyle,string nLayoutApplication,int sLayoutSequence);

        [OperationContract]
        ActionClass[] GetActionClass();

        [OperationContract]
        RuleLevel[] GetRuleLevel();

        [OperationContract]
        UCP_Details[] GetUCPDetails(string templateID, string display_name);

        /// <summary>
        /// Each of the five parameter types appears here as a single object. Elsewhere in this
        /// contract these types are used only as arrays.
        /// </summary>
        [OperationContract]
        bool dummy_function(ucp_Function_Definition_data p1, UCP_Intersection_Mapping_data p2, FunctionName_ProtoType p3, CustomTabFieldResponse p4, getCustGridMappingResponse p5);

        [OperationContract]
        UCP_ApplicationLayout_Mapping_Data[] getTemplate_ApplLayout_MappingDetails(string templateID, string sApplication, string sLayoutStyle);

        [OperationContract]
        GetZoneMaster[] Fill_ZoneMaster(string Name);

        /// <summary>
        /// Both zone-master writes take one GetZoneMaster object rather than an array, so each call
        /// saves a single record.
        /// </summary>
        [OperationContract]
        bool InsertUpdate_ZoneMaster_Records(GetZoneMaster objZoneMasterDetails);

        [OperationContract]
        bool Update_ZoneMaster_Records(GetZoneMaster objZoneMasterDetails);

        /// <summary>
        /// The argument's type is named GetTemplateApplID, the same as the operation itself.
        /// </summary>
        [OperationContract]
        string GetTemplateApplID(GetTemplateApplID objGetTemplateApplID);

        [OperationContract]
        EventsDropdown[] Get_EventsDropdown(string TemplateID);

        [OperationContract]
        GetZoneMaster[] GetUCPZoneDetails(string templateid);
    }
}
