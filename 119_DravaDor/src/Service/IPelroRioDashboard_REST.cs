/*
 * Declares a WCF contract that web clients call over HTTP POST with JSON. Every operation carries
 * the same WebInvoke settings: wrapped JSON bodies for both request and response, and no
 * UriTemplate, so each operation is reached at the endpoint address followed by its own operation
 * name. Parameters are plain strings, apart from a few bools. Results are void, arrays of DC_ data
 * contracts, or single strings. The contract therefore fixes only the shape on the wire and the
 * names clients must use.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace DravaDor.Service
{
    /// <summary>
    /// The REST (JSON) contract of the dashboard service that ServicePelroRioDashboard_REST implements: the operations
    /// of IPelroRioDashboard, each a POST whose JSON body wraps its arguments by name.
    /// </summary>
    [ServiceContract]
    public interface IPelroRioDashboard_REST
    {
        /// <summary>
        /// Because the body style is Wrapped, the request body is one JSON object whose member
        /// names are the parameter names, e.g.
        /// {"SequenceNo":"1","EntityID":"2",...,"LayoutID":"5"}. Renaming a parameter here still
        /// compiles but changes the member name clients must send, which breaks existing callers.
        /// With no UriTemplate, this operation's address is the endpoint plus
        /// "/Insert_Dashboard_Data".
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void Insert_Dashboard_Data(string SequenceNo, string EntityID, string ScenarioID, string UserName, string UserType, string FromDate, string ToDate, string DayRange, string SelectedDate, string SelectedYear, string SelectedMonth, string LayoutID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void WM_UpdateLayout(string SequenceNo, string EntityID, string ScenarioID, string UserName, string UserType);

        /// <summary>
        /// Wrapped responses put the result inside an object whose member is the operation name
        /// plus "Result". This call therefore answers with {"Get_UserTypeResult":[...]} rather than
        /// a bare JSON array, and clients must read that member.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_Get_UserType[] Get_UserType(string LoginID);

        /// <summary>
        /// Same request rule as the other operations: a body such as
        /// {"UserName":"u","UserType":"t","EntityID":"e"} binds by member name, so the C# parameter
        /// names are part of the public wire format.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_Get_Dashboard_Detail[] Get_Dashboard_Detail(string UserName, string UserType, string EntityID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_Get_Dashboard_Master[] Get_Dashboard_Master(string UserType, string EntityID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_Get_Dashboard_ScenarioHeader[] Get_Dashboard_ScenarioHeader(string UserName, string UserType, string EntityID, string LayoutID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void Delete_Dashboard_Data(string UserName, string EntityID, string UserType, string LayoutID);

        /// <summary>
        /// Differs from Delete_Dashboard_Data only by the extra scenarioToDelete member. Clients
        /// that send the body meant for one operation to the other's address do not get that
        /// member.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void WS_Delete_Dashboard_Data(string scenarioToDelete, string UserName, string EntityID, string UserType, string LayoutID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_BookName_Dashboard_Data[] BookName_Dashboard_Data(string EntityID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_RMName_Dashboard_Data[] RMName_DB_Dashboard_Data(string EntityID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void BeforeUpdate_Mapping_json(string user);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void Update_Mapping_json(string user, string sceneHead);

        /// <summary>
        /// Takes no parameters, so the request carries no argument members. The array still comes
        /// back wrapped as {"Get_Mapping_jsonResult":[...]}.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_Get_Mapping_json[] Get_Mapping_json();

        /// <summary>
        /// The two bool parameters travel as JSON booleans, e.g.
        /// {"EntityId":"1","DCDDEN_CheckForProductAutoSubscriptionFlag":true,"AllowDynamicCustomerProductMapping":false}.
        /// This is unlike the string members used almost everywhere else in this contract.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_PELRORIO_WEBMTD_GetProductTypes[] PELRORIO_WEBMTD_GetProductTypes(string EntityId, bool DCDDEN_CheckForProductAutoSubscriptionFlag, bool AllowDynamicCustomerProductMapping);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_getDashboardMasterForSetup[] getDashboardMasterForSetup();

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_getEntityMaster[] getEntityMaster();

        /// <summary>
        /// The string result is serialized as a JSON string value. If it holds JSON or markup
        /// itself, the caller receives it escaped inside {"CallStoreProcMasterResult":"..."} and
        /// must unwrap it and parse it a second time.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string CallStoreProcMaster(string ScenarioNo, string UserType, string EntityID, string DayRange, string StoreProcName, string loginID, string Product, string ProductId, string Mode, string DateP, string fromDate, string toDate, string Month, string Year);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void deleteDashboardMasterRow(string linkname, string usertype, string entity);

        /// <summary>
        /// Returns a single string in the same wrapped, escaped form as CallStoreProcMaster, under
        /// the member "RadioButtonList_SelectedIndexChanged_Check_Scenario" + "Result".
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string RadioButtonList_SelectedIndexChanged_Check_Scenario(string selectedlinkName, string UserType, string EntityID, string DayRange, string loginID, string ProductId, string Product, string Mode, string DateP, string fromDate, string toDate, string Month, string Year);

        /// <summary>
        /// The string result comes back under "getGridViewForDatapointResult". The datapointlbl and
        /// datapointvalue members are plain strings like the rest.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string getGridViewForDatapoint(string linkname, string UserType, string EntityID, string datapointlbl, string datapointvalue);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void Dashboard_Update_ControlType(string charttype, string usertype, string entity, string ScenarioNo);

        /// <summary>
        /// Has nineteen string members, all of which are matched by name. A client that misspells
        /// one, such as "Usertype" versus "UserType", sends a member that matches none of these
        /// parameters.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void updateDashboardMasterRow(string scenarioNo, string ActiveYN, string controltype, string datefilter, string entity, string scenarioHeader, string panelwidth, string panelheight, string Usertype, string fromandtodatefilter, string Storeprocname, string yearfilter, string timeperiodfilterlbl, string timeperiodfilter, string InsertUpdateFlag, string ExistingUserType, string MethodName, string Misc1, string CreatedBy);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void UpdateDashBoardDetails(string ScenarioNo, string EntityID, string UserType, string UserName, string fromDate, string toDate, string DayRange, string DateP, string Year, string Month);

        /// <summary>
        /// btnInsert is the only bool in this operation and, like the bools of
        /// PELRORIO_WEBMTD_GetProductTypes, it is sent as a JSON true or false rather than as a
        /// string.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void Get_DashBoardGroupMapping(bool btnInsert, string LinkName, string UserType, string ScenarioHeader, string ControlType, string ActiveYN, string Misc1, string ChartFilterLabel, string ChartTypeFilter, string FromAndToDateFilter, string CreateFilterPara4, string DateFilter, string MethodName, string Entity, string StoreProcName, string CreateFilterPara6, string CreateFilterPara7, string YearFilter, string CreateFilterPara9, string TimePeriodFilterLbl, string TimePeriodFilter, string PanelWidth, string PanelHeight);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_Get_DashBoardMasterTable[] Get_DashBoardMasterTable();

        /// <summary>
        /// The single EntityId member is spelled with a lowercase "d", unlike the EntityID used by
        /// most other operations. Clients must match each operation's own spelling.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_Get_Get_UID[] Get_UID(string EntityId);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_Get_Group[] Get_Group();

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_Get_Dashboard_Group_Mapping_DGM[] Get_Dashboard_Group_Mapping_DGM();

        /// <summary>
        /// Three string members (u_Id, group, IUflag) make up the body. The operation returns
        /// nothing to read.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void Save_DashboardGroupMapping(string u_Id, string group, string IUflag);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void Update_DashboardDetails_Unload(string Entity, string Usertype, string UserName);

        /// <summary>
        /// Clients must use this exact operation name, because it is both the URI segment and the
        /// prefix of the wrapped result member, giving {"getProudctIDResult":"..."}.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string getProudctID(string productCode);
    }
}
