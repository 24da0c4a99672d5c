/*
 * Serves dashboard operations by passing each call's arguments to DB_PelroRioDashboard and shaping
 * what comes back. Read methods do this in one of two ways. Some map the returned DataTable into
 * an array of a DC_ contract type through DataExtendedMethods.ToList. Others serialize the table
 * to an XML string with DataTable.WriteXml. Write methods return nothing. Every method puts a new
 * DB_PelroRioDashboard into the oDB field before making its single data-layer call, so no method
 * relies on another having run first.
 */
using PelroRio.NDLib.Core;
using ExtendedMethods = PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.IO;
using System.Linq;
namespace DravaDor
{
    namespace Service
    {
        /// <summary>
        /// Implements IPelroRioDashboard. Almost every parameter is a string and arguments are
        /// passed by position, so swapping two of them in a forwarded call still compiles. The
        /// order in each call has to be checked by hand against the data-layer signature.
        /// </summary>
        public class ServicePelroRioDashboard : IPelroRioDashboard
        {
            /// <summary>
            /// Every method assigns a new instance here before using it. The field therefore only
            /// holds whatever the latest call created, and no instance is reused from one call to
            /// the next through it.
            /// </summary>
            private DB_PelroRioDashboard oDB;
            /// <summary>
            /// Hands all twelve strings to Insert_DB_Dashboard_Data in the order they arrive, with
            /// LayoutID last. Nothing is checked or converted here, so null or empty values reach
            /// the data layer exactly as the caller sent them.
            /// </summary>
            public void Insert_Dashboard_Data(string SequenceNo, string EntityID, string ScenarioID, string UserName, string UserType, string FromDate, string ToDate, string DayRange, string SelectedDate, string SelectedYear, string SelectedMonth, string LayoutID)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    
                    oDB.Insert_DB_Dashboard_Data(SequenceNo, EntityID, ScenarioID, UserName, UserType, FromDate, ToDate, DayRange, SelectedDate, SelectedYear, SelectedMonth,LayoutID);
                }
                catch (Exception e)
                {
                    // Rethrows the same exception object that was caught, so the caller gets the
                    // type and message raised by the data layer or conversion. Nothing is logged
                    // or wrapped on the way out, and every method in the class follows this
                    // pattern.
                    throw e;
                }
            }
            /// <summary>
            /// Sends SequenceNo, EntityID, ScenarioID, UserName and UserType, in that order, to
            /// DB_WM_UpdateLayout. Any effect happens in the data layer, since nothing comes back.
            /// </summary>
            public void WM_UpdateLayout(string SequenceNo, string EntityID, string ScenarioID, string UserName, string UserType)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    oDB.DB_WM_UpdateLayout(SequenceNo, EntityID, ScenarioID, UserName, UserType);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Gets the table for LoginID from Get_DB_UserType. ToList turns its rows into
            /// DC_Get_UserType objects, and those are copied into the array the contract returns.
            /// </summary>
            public DC_Get_UserType[] Get_UserType(string LoginID)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_Get_UserType>(oDB.Get_DB_UserType(LoginID)).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Forwards UserName, UserType and EntityID in that order to Get_DB_Dashboard_Details,
            /// then maps the rows to DC_Get_Dashboard_Detail.
            /// </summary>
            public DC_Get_Dashboard_Detail[] Get_Dashboard_Detail(string UserName, string UserType, string EntityID)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_Get_Dashboard_Detail>(oDB.Get_DB_Dashboard_Details(UserName, UserType, EntityID)).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }

            }
            /// <summary>
            /// Queries by UserType and EntityID only; no user name is passed. The resulting rows
            /// are mapped to DC_Get_Dashboard_Master.
            /// </summary>
            public DC_Get_Dashboard_Master[] Get_Dashboard_Master(string UserType, string EntityID)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_Get_Dashboard_Master>(oDB.Get_DB_Dashboard_Master(UserType, EntityID)).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Takes the same three keys as Get_Dashboard_Detail plus LayoutID as the fourth
            /// argument, and maps the rows to DC_Get_Dashboard_ScenarioHeader.
            /// </summary>
            public DC_Get_Dashboard_ScenarioHeader[] Get_Dashboard_ScenarioHeader(string UserName, string UserType, string EntityID, string LayoutID)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_Get_Dashboard_ScenarioHeader>(oDB.Get_DB_Dashboard_ScenarioHeader(UserName, UserType, EntityID, LayoutID)).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// The order here is UserName, EntityID, UserType, LayoutID. EntityID comes before
            /// UserType, which differs from most other methods in this class, and the call keeps
            /// that order.
            /// </summary>
            public void Delete_Dashboard_Data(string UserName,string EntityID, string UserType,string LayoutID)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    oDB.Delete_DB_Dashboard_Data(UserName, EntityID, UserType, LayoutID);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// scenarioToDelete goes first, followed by the same four keys Delete_Dashboard_Data
            /// uses, in the same order.
            /// </summary>
            public void WS_Delete_Dashboard_Data(string scenarioToDelete, string UserName, string EntityID, string UserType, string LayoutID)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    oDB.DB_WS_Delete_Dashboard_Data(scenarioToDelete, UserName, EntityID, UserType, LayoutID);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Fetches rows for one EntityID and maps them to DC_BookName_Dashboard_Data.
            /// </summary>
            public DC_BookName_Dashboard_Data[] BookName_Dashboard_Data(string EntityID)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_BookName_Dashboard_Data>(oDB.BookName_DB_Dashboard_Data(EntityID)).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Passes EntityID unchanged to the data-layer method of the same name and maps the
            /// rows to DC_RMName_Dashboard_Data.
            /// </summary>
            public DC_RMName_Dashboard_Data[] RMName_DB_Dashboard_Data(string EntityID)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_RMName_Dashboard_Data>(oDB.RMName_DB_Dashboard_Data(EntityID)).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Calls Get_BeforeUpdate_DB_Mapping for the given user. The method returns nothing to
            /// its caller.
            /// </summary>
            public void BeforeUpdate_Mapping_json(string user)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    oDB.Get_BeforeUpdate_DB_Mapping(user);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Sends user and sceneHead to Get_Update_DB_Mapping; no result is returned.
            /// </summary>
            public void Update_Mapping_json(string user, string sceneHead)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    oDB.Get_Update_DB_Mapping(user, sceneHead);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Takes no arguments, so every call reads the same mapping query and maps its rows to
            /// DC_Get_Mapping_json.
            /// </summary>
            public DC_Get_Mapping_json[] Get_Mapping_json()
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_Get_Mapping_json>(oDB.Get_DB_Mapping()).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Passes EntityId and both boolean flags unchanged to PELRORIO_CLSFUN_GetProductTypes.
            /// Any effect the flags have on which rows come back is decided there.
            /// </summary>
            public DC_PELRORIO_WEBMTD_GetProductTypes[] PELRORIO_WEBMTD_GetProductTypes(string EntityId, bool DCDDEN_CheckForProductAutoSubscriptionFlag, bool AllowDynamicCustomerProductMapping)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_PELRORIO_WEBMTD_GetProductTypes>(oDB.PELRORIO_CLSFUN_GetProductTypes(EntityId, DCDDEN_CheckForProductAutoSubscriptionFlag, AllowDynamicCustomerProductMapping)).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Parameterless read whose rows are mapped to DC_getDashboardMasterForSetup.
            /// </summary>
            public DC_getDashboardMasterForSetup[] getDashboardMasterForSetup()
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_getDashboardMasterForSetup>(oDB.DBgetDashboardMasterForSetup()).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// Parameterless read whose rows are mapped to DC_getEntityMaster.
            /// </summary>
            public DC_getEntityMaster[] getEntityMaster()
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_getEntityMaster>(oDB.DBgetEntityMaster()).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Returns the data-layer table as XML text instead of a typed array, so the caller has
            /// to parse the columns it needs. StoreProcName is the fifth of fourteen strings
            /// forwarded to DBCallStoreProcMaster. Its order is loginID, Product, ProductId, Month,
            /// Year.
            /// </summary>
            public string CallStoreProcMaster(string ScenarioNo, string UserType, string EntityID, string DayRange,  string StoreProcName, string loginID, string Product, string ProductId, string Mode, string DateP, string fromDate, string toDate, string Month, string Year)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    var dt = new System.Data.DataTable();
                    // The empty table created above is replaced by whatever DBCallStoreProcMaster
                    // returns. If that is null, the WriteXml call below throws
                    // NullReferenceException.
                    dt = oDB.DBCallStoreProcMaster(ScenarioNo, UserType, EntityID,  DayRange, StoreProcName, loginID, Product, ProductId, Mode, DateP, fromDate, toDate, Month, Year);
                    string ss = string.Empty;
                    using (StringWriter sw = new StringWriter())
                    {
                        // With no DataSet attached, WriteXml writes data only, without a schema,
                        // under a DocumentElement root. For example, a table named T with one row
                        // where A is 1 gives a DocumentElement containing T containing A with text
                        // 1. A column holding DBNull is left out of that row's element. A table
                        // with no TableName makes WriteXml throw instead.
                        dt.WriteXml(sw);
                        ss = sw.ToString();
                    }
                    return ss;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// Forwards linkname, usertype and entity to DBdeleteDashboardMasterRow. Nothing is
            /// read back, so the caller cannot tell here how many rows were affected.
            /// </summary>
            public void deleteDashboardMasterRow(string linkname, string usertype, string entity)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    oDB.DBdeleteDashboardMasterRow(linkname, usertype, entity);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// Builds the same kind of XML string as CallStoreProcMaster. Note that ProductId comes
            /// before Product here, the reverse of CallStoreProcMaster, and the forwarded call
            /// keeps this method's own order.
            /// </summary>
            public string RadioButtonList_SelectedIndexChanged_Check_Scenario(string selectedlinkName, string UserType, string EntityID,  string DayRange, string loginID, string ProductId, string Product, string Mode, string DateP, string fromDate, string toDate, string Month, string Year)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    var dt = new System.Data.DataTable();
                    dt = oDB.DBRadioButtonList_SelectedIndexChanged_Check_Scenario( selectedlinkName,UserType, EntityID,  DayRange, loginID, ProductId, Product, Mode, DateP,fromDate,toDate, Month,Year);
                    string ss = string.Empty;
                    using (StringWriter sw = new StringWriter())
                    {
                        dt.WriteXml(sw);
                        ss = sw.ToString();
                    }
                    return ss;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// The datapointlbl and datapointvalue pair follows linkname, UserType and EntityID in
            /// the call. The returned table is serialized with the same WriteXml steps as the other
            /// string methods.
            /// </summary>
            public string getGridViewForDatapoint(string linkname, string UserType, string EntityID, string datapointlbl, string datapointvalue)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    var dt = new System.Data.DataTable();
                    dt = oDB.DB_getGridViewForDatapoint(linkname, UserType, EntityID, datapointlbl, datapointvalue);
                    string ss = string.Empty;
                    using (StringWriter sw = new StringWriter())
                    {
                        dt.WriteXml(sw);
                        ss = sw.ToString();
                    }
                    return ss;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// charttype goes first and ScenarioNo last when passed to
            /// DBDashboard_Update_ControlType.
            /// </summary>
            public void Dashboard_Update_ControlType(string charttype, string usertype, string entity, string ScenarioNo)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    oDB.DBDashboard_Update_ControlType(charttype, usertype, entity, ScenarioNo);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Forwards nineteen strings in signature order. InsertUpdateFlag and ExistingUserType
            /// travel with the rest, so any choice between inserting and updating is made in
            /// DBupdateDashboardMasterRow, not here.
            /// </summary>
            public void updateDashboardMasterRow(string scenarioNo, string ActiveYN, string controltype
              , string datefilter, string entity, string scenarioHeader, string panelwidth
             , string panelheight, string Usertype, string fromandtodatefilter, string Storeprocname, string yearfilter, string timeperiodfilterlbl, string timeperiodfilter
            , string InsertUpdateFlag, string ExistingUserType, string MethodName, string Misc1, string CreatedBy)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    oDB.DBupdateDashboardMasterRow(scenarioNo, ActiveYN, controltype
                     , datefilter, entity, scenarioHeader, panelwidth
                     , panelheight, Usertype, fromandtodatefilter, Storeprocname, yearfilter, timeperiodfilterlbl, timeperiodfilter
                      , InsertUpdateFlag, ExistingUserType, MethodName, Misc1, CreatedBy);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Date parts arrive and are forwarded as DateP, Year, Month. Year comes before Month
            /// here, while the XML methods above take Month before Year.
            /// </summary>
            public void UpdateDashBoardDetails(string ScenarioNo, string EntityID, string UserType, string UserName, string fromDate, string toDate, string DayRange, string DateP, string Year, string Month)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    oDB.DB_UpdateDashBoardDetails(ScenarioNo, EntityID, UserType, UserName, fromDate, toDate, DayRange, DateP,  Year,  Month);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// Despite its name this method returns nothing. It passes the btnInsert flag and
            /// twenty-two strings, twenty-three arguments in all, to Get_DB_DashBoardGroupMapping
            /// in signature order, ending with PanelWidth and PanelHeight.
            /// </summary>
            public void Get_DashBoardGroupMapping(bool btnInsert, string LinkName, string UserType
                 , string ScenarioHeader, string ControlType, string ActiveYN, string Misc1, string ChartFilterLabel
                , string ChartTypeFilter, string FromAndToDateFilter, string CreateFilterPara4, string DateFilter
                , string MethodName, string Entity, string StoreProcName, string CreateFilterPara6, string CreateFilterPara7
                , string YearFilter, string CreateFilterPara9, string TimePeriodFilterLbl, string TimePeriodFilter
                , string PanelWidth, string PanelHeight)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    oDB.Get_DB_DashBoardGroupMapping(btnInsert, LinkName, UserType, ScenarioHeader, ControlType, ActiveYN, Misc1, ChartFilterLabel, ChartTypeFilter, FromAndToDateFilter, CreateFilterPara4,
                         DateFilter, MethodName, Entity, StoreProcName, CreateFilterPara6, CreateFilterPara7, YearFilter, CreateFilterPara9
                         , TimePeriodFilterLbl, TimePeriodFilter, PanelWidth, PanelHeight);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// Parameterless read mapped to DC_Get_DashBoardMasterTable.
            /// </summary>
            public DC_Get_DashBoardMasterTable[] Get_DashBoardMasterTable()
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_Get_DashBoardMasterTable>(oDB.Get_DB_Get_DashBoardMasterTable()).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// Reads rows for EntityId from DB_Get_UID and maps them to DC_Get_Get_UID.
            /// </summary>
            public DC_Get_Get_UID[] Get_UID(string EntityId)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_Get_Get_UID>(oDB.DB_Get_UID(EntityId)).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// Parameterless read; the rows from DB_Get_Group become DC_Get_Group entries.
            /// </summary>
            public DC_Get_Group[] Get_Group()
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable("dt");
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_Get_Group>(oDB.DB_Get_Group()).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// Parameterless read mapped to DC_Get_Dashboard_Group_Mapping_DGM.
            /// </summary>
            public DC_Get_Dashboard_Group_Mapping_DGM[] Get_Dashboard_Group_Mapping_DGM()
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable("dt");
                    return ExtendedMethods.DataExtendedMethods.ToList<DC_Get_Dashboard_Group_Mapping_DGM>(oDB.DB_Get_Dashboard_Group_Mapping_DGM()).ToArray();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// Sends u_Id, group and IUflag to DB_Save_DashboardGroupMapping. How IUflag is
            /// interpreted is decided there.
            /// </summary>
            public void Save_DashboardGroupMapping(string u_Id, string group, string IUflag)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable("dt");
                    oDB.DB_Save_DashboardGroupMapping(u_Id,group,IUflag);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            /// <summary>
            /// Passes Entity, Usertype and UserName, in that order, to
            /// Update_DB_DashboardDetails_Unload.
            /// </summary>
            public void Update_DashboardDetails_Unload(string Entity, string Usertype, string UserName)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    System.Data.DataTable dt = new System.Data.DataTable(); 
                    oDB.Update_DB_DashboardDetails_Unload(Entity, Usertype, UserName);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Looks up productCode and returns the resulting table as XML text, using the same
            /// WriteXml steps and the same null and unnamed-table behaviour as CallStoreProcMaster.
            /// </summary>
            public string getProudctID(string productCode)
            {
                try
                {
                    oDB = new DB_PelroRioDashboard();
                    var dt = new System.Data.DataTable();
                    dt = oDB.DB_getProudctID(productCode);
                    string ss = string.Empty;
                    using (StringWriter sw = new StringWriter())
                    {
                        dt.WriteXml(sw);
                        ss = sw.ToString();
                    }
                    return ss;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
    }
}
