/*
 * Exposes setup-workflow operations as service methods that pass their arguments unchanged to an
 * ISetupWorkflow client obtained from a ClientProvider, and return whatever that client returns.
 * Every operation method follows the same sequence: create a logger, make sure the shared provider
 * field is set, write a start log entry, open the client through SetupWorkflowService, make one
 * call, write an end entry, and close the client in a finally block. Any exception is reduced to
 * the message of its innermost exception and rethrown as a FaultException, so callers see a fault
 * that carries only that text. The provider field is the only state kept between calls on an
 * instance.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;
using PelroRio.Services.RestAPISetupWorkflow.Common;
using static PelroRio.NDLib.Core.Com.Core_Log;


namespace PelroRio.Services.RestAPISetupWorkflow
{
    /// <summary>
    /// Summary description for RestSetUpWorfklow
    /// </summary>
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {        
            /// <summary>
            /// Shared by every operation on this instance. Each method opens its client through
            /// this field and closes it in its own finally block, so the close runs whether the
            /// open or the call succeeded or failed.
            /// </summary>
            private ClientProvider serPvd;
            /// <summary>
            /// Creates the provider up front. If that fails, the innermost exception's message is
            /// wrapped in a FaultException, so the failure reaches the caller as a service fault
            /// instead of the raw exception type.
            /// </summary>
            public RestAPISetupWorkflow()
            {                
                try
                {
                    serPvd = new ClientProvider();
                }
                catch (Exception x)
                {
                    // GetBaseException follows the InnerException links to the deepest one. For
                    // example, an exception that wraps a second, which wraps a third, yields the
                    // third's message. The original exception type and stack trace are not carried
                    // into the fault.
                    throw new FaultException(x.GetBaseException().Message);
                }
            }
           
            /// <summary>
            /// The six filter strings are forwarded exactly as received. The date strings are not
            /// parsed here, and no filter is checked for null, empty or range.
            /// </summary>
            public WorkflowQueueStatistics[] get_WorkflowQueueStatistics(string fromDate, string toDate, string userGroup, string entityID, string searchText, string refSearchText)
            {
                // A new logger is created for each call, so no logging state is shared between
                // requests through this class.
                MyLog objServerLog = new MyLog("Rest API Call");
                // Re-creates the provider if the field is null, so SetupWorkflowService is never
                // called on a null reference.
                if (serPvd == null)
                    serPvd = new ClientProvider();
                // Declared outside the try so that the finally block can clear it once the call
                // ends.
                ISetupWorkflow objCoreCommon = null;
                // Starts as null, but a failed call throws from the catch before reaching the
                // return. A null result therefore comes only from the client itself returning
                // null.
                WorkflowQueueStatistics[] WorkflowSearchAttributes = null;
                try
                {
                    // The start entry is written before the client is opened. If the open or the
                    // call throws, no end entry follows, so a start entry without a matching end
                    // in the log marks a failed request.
                    objServerLog.writelog(LogType.Info_Log , "calling getQueues(filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate) sp from RestAPISetUpWorkflow start");
                    // The client is opened inside the try. A failure to open is then also turned
                    // into a FaultException, and the provider is still closed by the finally
                    // block.
                    objCoreCommon = serPvd.SetupWorkflowService();
                    WorkflowSearchAttributes = objCoreCommon.get_WorkflowQueueStatistics(fromDate, toDate, userGroup, entityID, searchText, refSearchText);
                    objServerLog.writelog(LogType.Info_Log , "calling getQueues(filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate) sp from RestAPISetUpWorkflow end");
                }                
                catch (Exception Ex)
                {
                    // The fault is rethrown from the catch, but the finally block still runs
                    // before it leaves the method, so the client is closed on the failure path
                    // too.
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    // The field was set at the top of the method, so this test passes on both the
                    // success and the failure path, and the close is reached either way.
                    if (serPvd != null)
                    {
                        // The client is closed here rather than after the return. The client
                        // opened for this call is then released even when the call threw.
                        serPvd.CloseSetupWorkflowService();
                    }
                    // Clearing these locals only drops references. The result variable is not
                    // cleared, so the value returned below is unaffected.
                    objCoreCommon = null;
                    objServerLog = null;
                }
                // Reached only after a successful call. Returns the client's array as it came,
                // null included.
                return WorkflowSearchAttributes;
            }

            /// <summary>
            /// ModuleType is forwarded unmodified. The method wraps the single client call with
            /// logging, fault conversion and client open and close, and returns the array the
            /// client produced.
            /// </summary>
            public RCADetails[] FetchRightActionData(string ModuleType)          
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                RCADetails[] dt = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling FetchRightActionData(string ModuleType) from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    dt = objCoreCommon.FetchRightActionData(ModuleType);
                    objServerLog.writelog(LogType.Info_Log, "calling FetchRightActionData(string ModuleType) from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                // The returned array is the client's own result. No filtering, sorting or copying
                // happens here.
                return dt;
            }

            /// <summary>
            /// ModuleType defaults to an empty string, so a caller that omits it sends "" to the
            /// client rather than null. The other three strings pass through unchecked. The flag
            /// comes from the client, because an exception leaves through the catch and never
            /// reaches the return.
            /// </summary>
            public bool InsertRightActionData(string strlable, string strid, string LoginName, string ModuleType = "")
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                bool isSuccess = false;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling InsertRightActionData from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    // The four values are passed in the same order as this method's parameters.
                    isSuccess = objCoreCommon.InsertRightActionData(strlable, strid, LoginName,  ModuleType);
                    objServerLog.writelog(LogType.Info_Log, "calling InsertRightActionData from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                // A false here is the client's answer, not a sign of an exception.
                return isSuccess;
            }

            /// <summary>
            /// Returns the client's yes-or-no answer for the given id. Any exception, including a
            /// failure to open the client, becomes a FaultException instead of a false result.
            /// </summary>
            public bool CheckDatainRCA(string strid)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                bool isSuccess = false;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling CheckDatainRCA from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    isSuccess = objCoreCommon.CheckDatainRCA(strid);
                    objServerLog.writelog(LogType.Info_Log, "calling CheckDatainRCA from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return isSuccess;
            }

            /// <summary>
            /// Takes no input and calls the client's ModuleType directly. The resulting array is
            /// returned as received, with no filtering or ordering applied here.
            /// </summary>
            public ModuleType[] ModuleType()
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                ModuleType[] dt = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling ModuleType from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    dt = objCoreCommon.ModuleType();
                    objServerLog.writelog(LogType.Info_Log, "calling ModuleType from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return dt;
            }

            /// <summary>
            /// The id stays a string and is not parsed here. Any value, including null or empty, is
            /// handed to the client, and the outcome comes back either as the returned flag or as a
            /// FaultException.
            /// </summary>
            public bool DeleteRightActionData(string I_Id)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                bool isSuccess = false;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling DeleteRightActionData from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    isSuccess = objCoreCommon.DeleteRightActionData(I_Id);
                    objServerLog.writelog(LogType.Info_Log, "calling DeleteRightActionData from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return isSuccess;
            }

            /// <summary>
            /// Forwards the workflow type string and returns the client's WFTypeMaster array. The
            /// log entries for this operation name WFTypeMaster rather than FillWFType, which
            /// matters when searching the log for it.
            /// </summary>
            public WFTypeMaster[] FillWFType(string WFType)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                WFTypeMaster[] wftype = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling WFTypeMaster from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    wftype = objCoreCommon.FillWFType(WFType);
                    objServerLog.writelog(LogType.Info_Log, "calling WFTypeMaster from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return wftype;
            }

            /// <summary>
            /// The workflow type id arrives as a string and is forwarded without conversion. The
            /// array of queue details comes back untouched.
            /// </summary>
            public QueueMDetail[] FillQueue(string WFType_Id)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                QueueMDetail[] dt = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling FillQueue from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    dt = objCoreCommon.FillQueue(WFType_Id);
                    objServerLog.writelog(LogType.Info_Log, "calling FillQueue from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return dt;
            }

            /// <summary>
            /// Takes the workflow id as a long, so the value reaches the client already numeric.
            /// The button detail array is returned exactly as the client gives it.
            /// </summary>
            public ButtonMasterDetail[] FillButtonMstDetails(long WorkflowId)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                ButtonMasterDetail[] buttondetails = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling FillButtonMstDetails from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    buttondetails = objCoreCommon.FillButtonMstDetails(WorkflowId);
                    objServerLog.writelog(LogType.Info_Log, "calling FillButtonMstDetails from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return buttondetails;
            }

            /// <summary>
            /// Passes the user name as is, without trimming or case changes, and returns the
            /// client's UserGroup array.
            /// </summary>
            public UserGroup[] GetUserGroup(string UserName)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                UserGroup[] usergrp = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling GetUserGroup from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    usergrp = objCoreCommon.GetUserGroup(UserName);
                    objServerLog.writelog(LogType.Info_Log, "calling GetUserGroup from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return usergrp;
            }

            /// <summary>
            /// Forwards both the id string and the login in one call and returns the client's flag.
            /// A thrown exception surfaces as a fault, not as false.
            /// </summary>
            public bool DeleteButtons(string DelID, string Login)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                bool isSuccess = false;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling DeleteButtons from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    isSuccess = objCoreCommon.DeleteButtons(DelID, Login);
                    objServerLog.writelog(LogType.Info_Log, "calling DeleteButtons from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return isSuccess;
            }

            /// <summary>
            /// Takes no input and returns the client's CommonData array. WorkflowSuperType below
            /// returns the same element type.
            /// </summary>
            public CommonData[] FillExecutionObjType()
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                CommonData[] gwftype = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling FillExecutionObjType from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    gwftype = objCoreCommon.FillExecutionObjType();
                    objServerLog.writelog(LogType.Info_Log, "calling FillExecutionObjType from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return gwftype;
            }

            /// <summary>
            /// Makes one client call for the whole numeric workflow id together with the login,
            /// rather than one call per button. The returned flag is the client's result.
            /// </summary>
            public bool DeleteAllButtonsAndQueueMapping(long WorkflowId, string Login)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                bool isSuccess = false;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling DeleteAllButtonsAndQueueMapping from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    isSuccess = objCoreCommon.DeleteAllButtonsAndQueueMapping(WorkflowId, Login);
                    objServerLog.writelog(LogType.Info_Log, "calling DeleteAllButtonsAndQueueMapping from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return isSuccess;
            }

            /// <summary>
            /// Returns the client's flag for the given button id and login. False is an answer from
            /// the client, while a fault means the call itself failed.
            /// </summary>
            public bool CheckMappingForButtons(string ButtonID, string Login)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                bool isSuccess = false;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling CheckMappingForButtons from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    isSuccess = objCoreCommon.CheckMappingForButtons(ButtonID, Login);
                    objServerLog.writelog(LogType.Info_Log, "calling CheckMappingForButtons from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return isSuccess;
            }

            /// <summary>
            /// The usergrpID array and MappingFlag are handed to the client as received. This
            /// method does not inspect the array's elements and makes no null, empty or duplicate
            /// checks.
            /// </summary>
            public bool InsertButtonUsersMap(string CreatedBy, UserGrpID[] usergrpID, string ButtonID, bool MappingFlag)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                bool isSuccess = false;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling InsertButtonUsersMap from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    isSuccess = objCoreCommon.InsertButtonUsersMap(CreatedBy, usergrpID, ButtonID, MappingFlag);
                    objServerLog.writelog(LogType.Info_Log, "calling InsertButtonUsersMap from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return isSuccess;
            }

            /// <summary>
            /// Takes no input. Its flag is held in a variable named result rather than isSuccess,
            /// but it is handled the same way and is returned only when the client call completes.
            /// </summary>
            public bool CheckButtonUserGroup()
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                bool result = false;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling CheckButtonUserGroup from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    result = objCoreCommon.CheckButtonUserGroup();
                    objServerLog.writelog(LogType.Info_Log, "calling CheckButtonUserGroup from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return result;
            }

            /// <summary>
            /// Forwards the numeric button id, the three object type strings and the login in the
            /// same order as this method's parameters. The returned flag is the client's.
            /// </summary>
            public bool UpdateTabButtonDetails(long BtnID, string ObjectType, string ObjectSubType, string ObjectSubTypeSec, string Login)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                bool result = false;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling UpdateTabButtonDetails from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    result = objCoreCommon.UpdateTabButtonDetails(BtnID, ObjectType, ObjectSubType, ObjectSubTypeSec, Login);
                    objServerLog.writelog(LogType.Info_Log, "calling UpdateTabButtonDetails from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return result;
            }

            /// <summary>
            /// Sends the ButtonMaster array and the workflow id to the client in one call. Here the
            /// workflow id is a string, whereas FillButtonMstDetails and
            /// DeleteAllButtonsAndQueueMapping take it as a long, so callers send it in string
            /// form.
            /// </summary>
            public bool SaveButtonDetailsWFB(ButtonMaster[] buttonmaster, string WFId, string Login)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                bool result = false;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling SaveButtonDetailsWFB from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    result = objCoreCommon.SaveButtonDetailsWFB(buttonmaster, WFId, Login);
                    objServerLog.writelog(LogType.Info_Log, "calling SaveButtonDetailsWFB from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return result;
            }

            /// <summary>
            /// The button id is a string here, while TabButtonDetails and UpdateTabButtonDetails
            /// take it as a long. It is forwarded as received, and the client's BUGMap array is
            /// returned.
            /// </summary>
            public BUGMap[] AllUsersBUG(string BtnID)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                BUGMap[] alluserbug = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling AllUsersBUG from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    alluserbug = objCoreCommon.AllUsersBUG(BtnID);
                    objServerLog.writelog(LogType.Info_Log, "calling AllUsersBUG from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return alluserbug;
            }

            /// <summary>
            /// Takes no input and returns the client's TabDetail array. This is the same element
            /// type that TabButtonDetails returns for a given button and tab.
            /// </summary>
            public TabDetail[] TabDetails()
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                TabDetail[] tabdetail = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling TabDetails from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    tabdetail = objCoreCommon.TabDetails();
                    objServerLog.writelog(LogType.Info_Log, "calling TabDetails from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return tabdetail;
            }

            /// <summary>
            /// Passes the numeric button id and the tab id string together. The TabDetail entries
            /// are returned as the client produced them.
            /// </summary>
            public TabDetail[] TabButtonDetails(long BtnId, string TabId)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                TabDetail[] tabdetail = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling TabButtonDetails from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    tabdetail = objCoreCommon.TabButtonDetails(BtnId, TabId);
                    objServerLog.writelog(LogType.Info_Log, "calling TabButtonDetails from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return tabdetail;
            }

            /// <summary>
            /// The search text goes to the client untouched, with no wildcards, trimming or
            /// escaping added here. The result uses the same WFTypeMaster type as FillWFType.
            /// </summary>
            public WFTypeMaster[] FetchWorkFlowTypeDetails(string WTMSearch)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                WFTypeMaster[] wftypeinfo = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling FetchWorkFlowTypeDetails from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    wftypeinfo = objCoreCommon.FetchWorkFlowTypeDetails(WTMSearch);
                    objServerLog.writelog(LogType.Info_Log, "calling FetchWorkFlowTypeDetails from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return wftypeinfo;
            }

            /// <summary>
            /// Takes no input. The client is opened, called once and closed in the finally block,
            /// and its CommonData array is returned.
            /// </summary>
            public CommonData[] WorkflowSuperType()
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                CommonData[] typeinfo = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling WorkflowSuperType from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();                    
                    typeinfo = objCoreCommon.WorkflowSuperType();
                    objServerLog.writelog(LogType.Info_Log, "calling WorkflowSuperType from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return typeinfo;
            }

            /// <summary>
            /// Forwards the workflow code and returns the client's Usergrp array. Usergrp is a
            /// different element type from the UserGroup returned by GetUserGroup.
            /// </summary>
            public Usergrp[] GetAllUsers(string WorkflowCode)
            {
                MyLog objServerLog = new MyLog("Rest API Call");
                if (serPvd == null)
                    serPvd = new ClientProvider();
                ISetupWorkflow objCoreCommon = null;
                Usergrp[] alluser = null;
                try
                {
                    objServerLog.writelog(LogType.Info_Log, "calling GetAllUsers from RestAPISetUpWorkflow start");
                    objCoreCommon = serPvd.SetupWorkflowService();
                    alluser = objCoreCommon.GetAllUsers(WorkflowCode);
                    objServerLog.writelog(LogType.Info_Log, "calling GetAllUsers from RestAPISetUpWorkflow end");
                }
                catch (Exception Ex)
                {
                    throw new FaultException(Ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseSetupWorkflowService();
                    }
                    objCoreCommon = null;
                    objServerLog = null;
                }
                return alluser;
            }
    }
}
