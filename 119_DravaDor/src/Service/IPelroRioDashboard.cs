/*
 * Declares the operations a WCF host exposes for dashboard data. Layout and scenario rows are
 * written through void operations, lookup lists come back as arrays of DC_ types, and chart or
 * grid content is returned as single strings. Almost every argument, including dates, years,
 * months and flags, is a string, so the contract checks no format and leaves parsing to the
 * implementing class.
 */
using DravaDor.Service;
using System;
using System.ServiceModel;

namespace DravaDor.Service
{
    /// <summary>
    /// No Name or Namespace is set on ServiceContract, so WCF derives the contract name from the
    /// interface name, and renaming the interface changes what clients bind to.
    /// </summary>
    [ServiceContract]
    interface IPelroRioDashboard
    {


        /// <summary>
        /// Void operations here are not marked IsOneWay, so each call still waits for the service's
        /// reply, and a failure reaches the caller as a fault.
        /// </summary>
        [OperationContract]
        void Insert_Dashboard_Data(string SequenceNo, string EntityID, string ScenarioID, string UserName, string UserType, string FromDate
               , string ToDate, string DayRange, string SelectedDate, string SelectedYear, string SelectedMonth, string LayoutID);

        [OperationContract]
        void WM_UpdateLayout(string SequenceNo, string EntityID, string ScenarioID, string UserName, string UserType);

        [OperationContract]
        DC_Get_UserType[] Get_UserType(string LoginID);

        [OperationContract]
        DC_Get_Dashboard_Detail[] Get_Dashboard_Detail(string UserName, string UserType, string EntityID);

        [OperationContract]
        DC_Get_Dashboard_Master[] Get_Dashboard_Master(string UserType, string EntityID);

        [OperationContract]
        DC_Get_Dashboard_ScenarioHeader[] Get_Dashboard_ScenarioHeader(string UserName, string UserType, string EntityID, string LayoutID);

        [OperationContract]
        void Delete_Dashboard_Data(string UserName, string EntityID, string UserType, string LayoutID);

        [OperationContract]
        void WS_Delete_Dashboard_Data(string scenarioToDelete, string UserName, string EntityID, string UserType, string LayoutID);

        [OperationContract]
        DC_BookName_Dashboard_Data[] BookName_Dashboard_Data(string EntityID);

        [OperationContract]
        DC_RMName_Dashboard_Data[] RMName_DB_Dashboard_Data(string EntityID);

        [OperationContract]
        void BeforeUpdate_Mapping_json(string user);

        [OperationContract]
        void Update_Mapping_json(string user, string sceneHead);

        [OperationContract]
        DC_Get_Mapping_json[] Get_Mapping_json();

        [OperationContract]
        DC_PELRORIO_WEBMTD_GetProductTypes[] PELRORIO_WEBMTD_GetProductTypes(string EntityId,
            bool DCDDEN_CheckForProductAutoSubscriptionFlag,
            bool AllowDynamicCustomerProductMapping);

        /// <summary>
        /// Returns one string and takes the stored procedure name, the scenario, the product and
        /// every date filter as separate string arguments; the layout of the returned text is set
        /// by the implementation, not by this contract.
        /// </summary>
        [OperationContract]
        string CallStoreProcMaster(string ScenarioNo, string UserType, string EntityID, string DayRange, string StoreProcName, string loginID, string Product, string ProductId, string Mode, string DateP, string fromDate, string toDate, string Month, string Year);
        [OperationContract]
        string RadioButtonList_SelectedIndexChanged_Check_Scenario(string selectedlinkName, string UserType, string EntityID, String DayRange, string loginID, string ProductId, string Product, string Mode, string DateP, string fromDate, string toDate, string Month, string Year);

        [OperationContract]
        void Dashboard_Update_ControlType(string charttype, string usertype, string entity, string ScenarioNo);

        /// <summary>
        /// Returns nothing; its input is the btnInsert flag plus twenty-two string settings, with
        /// ActiveYN and the panel sizes passed as text too.
        /// </summary>
        [OperationContract]
        void Get_DashBoardGroupMapping( bool btnInsert, string LinkName, string UserType, string ScenarioHeader, string ControlType, string ActiveYN, string Misc1, string ChartFilterLabel, string ChartTypeFilter,
            string FromAndToDateFilter, string CreateFilterPara4, string DateFilter, string MethodName, string Entity, string StoreProcName, string CreateFilterPara6, string CreateFilterPara7,
             string YearFilter, string CreateFilterPara9, string TimePeriodFilterLbl, string TimePeriodFilter, string PanelWidth, string PanelHeight);

        /// <summary>
        /// Takes the chosen data point's label and value along with the link name and returns a
        /// single string.
        /// </summary>
        [OperationContract]
        string getGridViewForDatapoint(string linkname, string UserType, string EntityID, string datapointlbl, string datapointvalue);

        [OperationContract]
        DC_Get_DashBoardMasterTable[] Get_DashBoardMasterTable();

        [OperationContract]
        void UpdateDashBoardDetails(string ScenarioNo, string EntityID, string UserType, string UserName, string fromDate, string toDate, string DayRange, string DateP, string Year, string Month);

        [OperationContract]
        void deleteDashboardMasterRow(string linkname, string usertype, string entity);

        /// <summary>
        /// The InsertUpdateFlag string chooses between insert and update instead of separate
        /// operations, and ExistingUserType travels beside Usertype; the contract fixes no allowed
        /// values for either.
        /// </summary>
        [OperationContract]
        void updateDashboardMasterRow(string scenarioNo, string ActiveYN, string controltype, string datefilter, string entity, string scenarioHeader, string panelwidth, string panelheight
            , string Usertype, string fromandtodatefilter, string Storeprocname, string yearfilter, string timeperiodfilterlbl, string timeperiodfilter
            , string InsertUpdateFlag, string ExistingUserType, string MethodName, string Misc1, string CreatedBy);
         [OperationContract]
        DC_Get_Get_UID[] Get_UID(string EntityId);

        [OperationContract]
        DC_Get_Group[] Get_Group();       

        /// <summary>
        /// The IUflag string likewise selects the write mode, and no return value reports which
        /// path ran.
        /// </summary>
        [OperationContract]
        void Save_DashboardGroupMapping(string u_Id, string group, string IUflag);

        [OperationContract]
        DC_Get_Dashboard_Group_Mapping_DGM[] Get_Dashboard_Group_Mapping_DGM();

        [OperationContract]
        DC_getDashboardMasterForSetup[] getDashboardMasterForSetup();

        [OperationContract]
        DC_getEntityMaster[] getEntityMaster();

        [OperationContract]
        void Update_DashboardDetails_Unload(string Entity,string Usertype,string UserName);

        /// <summary>
        /// Takes a product code and returns one string; the contract gives no separate result for a
        /// code that matches nothing.
        /// </summary>
        [OperationContract]
        string getProudctID(string productCode);

    }





}
