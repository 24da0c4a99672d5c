/*
 * Exposes workflow-setup operations as thin pass-through methods over a backend setup-workflow
 * service client. Every method follows the same sequence. It creates a logger, creates the shared
 * ClientProvider in serPvd if it is still null, and gets an ISetupWorkflow proxy from it. It then
 * forwards its arguments unchanged to the backend operation of the same name, logging before and
 * after the call. Any exception from getting the proxy or from the call is rethrown as a
 * FaultException carrying only the innermost exception's message. The finally block closes the
 * service through serPvd on success and failure alike, so each call opens and closes its own proxy
 * while the provider is reused.
 */
using System;
using System.Linq;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Web;
using static PelroRio.NDLib.Core.Com.Core_Log;
using PelroRio.Services.RestAPISetupWorkflow.Common;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;



namespace PelroRio.Services.RestAPISetupWorkflow
{
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {
        #region REST
        /// <summary>
        /// Forwards an array of workflow type records and the Login value to the backend save
        /// operation and returns its boolean result unchanged. The array is not validated or
        /// transformed here, so a null or empty array reaches the backend as is.
        /// </summary>
        public bool SaveWFTypeData(SetupWorkflowService.WFTypeMaster[] wftypemaster, string Login)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            // serPvd is created lazily and then kept for later calls on this instance. This
            // happens before the try block, so if the ClientProvider constructor throws, the
            // exception escapes without FaultException wrapping and the finally block does not
            // run.
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            // This false default is never returned on failure, because the catch block always
            // throws; any value the method returns is the backend's answer.
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling SaveWFTypeData from RestAPISetUpWorkflow start");
                // The proxy is obtained inside the try, so a failure in creating it is also turned
                // into a FaultException and still followed by the close in finally.
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.SaveWFTypeData(wftypemaster, Login);
                // This end entry is written only when the backend call returns; a thrown exception
                // skips it, so a start entry without a matching end marks a failed call.
                objMyLog.writelog(LogType.Info_Log, "calling SaveWFTypeData from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so only
                // that message reaches the caller; the outer exception types, their messages and
                // the stack trace are not part of the fault. For example, a wrapper exception
                // around an inner one whose message is "timeout" produces a fault whose reason is
                // "timeout".
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // This runs after success and after failure alike, so the proxy obtained in the
                // try is released before the result is returned or the fault propagates.
                if (serPvd != null)
                {
                    // CloseSetupWorkflowService takes no proxy argument, so it acts on the
                    // provider's own service; the provider itself stays in serPvd for the next
                    // call.
                    serPvd.CloseSetupWorkflowService();
                }
                // Clearing the locals only drops this method's references; the proxy was already
                // released through serPvd just above.
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Asks the backend whether strCode is a duplicate and returns its boolean verdict as is.
        /// The string is passed without trimming or case changes, so any normalisation depends on
        /// the backend.
        /// </summary>
        public bool CheckCodeDuplicate(string strCode)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling CheckCodeDuplicate from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.CheckCodeDuplicate(strCode);
                objMyLog.writelog(LogType.Info_Log, "calling CheckCodeDuplicate from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // A false result and a fault mean different things to the caller: false is the
                // backend's answer, while any failure of the lookup surfaces only as a
                // FaultException.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Passes the selected type ID, the ActiveYN flag, SuperType and Login straight to the
        /// backend. ActiveYN is a string rather than a bool, and nothing here limits it to
        /// particular values, so whatever the caller sends is what the backend receives.
        /// </summary>
        public bool ActivateWFType(string WTMSelectedTypeID, string ActiveYN, string SuperType, string Login)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling ActivateWFType from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.ActivateWFType(WTMSelectedTypeID, ActiveYN, SuperType, Login);
                objMyLog.writelog(LogType.Info_Log, "calling ActivateWFType from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Forwards the workflow ID, the user group array, the workflow code, MappingFlag and Login
        /// in the order the backend operation takes them. The user array may be null or empty and
        /// is not inspected here.
        /// </summary>
        public bool UpdateWorkflowUsergroupMap(string WorkflowID, SetupWorkflowService.Usergrp[] user, string WorkflowCode, bool MappingFlag, string Login)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling UpdateWorkflowUsergroupMap from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.UpdateWorkflowUsergroupMap(WorkflowID, user, WorkflowCode, MappingFlag, Login);
                objMyLog.writelog(LogType.Info_Log, "calling UpdateWorkflowUsergroupMap from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// mappedWorkflowIDs travels as a single string rather than an array, so any list format
        /// inside it is interpreted by the backend, not split or checked here. No Login value is
        /// taken or passed for this update.
        /// </summary>
        public bool UpdatePartnerWorkflows(string WorkflowID, string mappedWorkflowIDs)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling UpdatePartnerWorkflows from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.UpdatePartnerWorkflows(WorkflowID, mappedWorkflowIDs);
                objMyLog.writelog(LogType.Info_Log, "calling UpdatePartnerWorkflows from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Has the same shape as SaveWFTypeData but forwards to the backend update operation; the
        /// two differ only in which backend operation receives the array and Login.
        /// </summary>
        public bool UpdateWFTypeData(SetupWorkflowService.WFTypeMaster[] wftypemaster, string Login)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling UpdateWFTypeData from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.UpdateWFTypeData(wftypemaster, Login);
                objMyLog.writelog(LogType.Info_Log, "calling UpdateWFTypeData from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Returns the backend's string for the given workflow code and Login unchanged; the
        /// content is not parsed or checked in this layer.
        /// </summary>
        public string GetWFTypeSPData(string workflowCode, string Login)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            // Output has no initial value. The compiler accepts the later return because the catch
            // always throws, so the return is reached only after the backend call has assigned it.
            string Output;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling GetWFTypeSPData from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.GetWFTypeSPData(workflowCode, Login);
                objMyLog.writelog(LogType.Info_Log, "calling GetWFTypeSPData from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Returns the template details the backend finds for TemplateName. Output starts as null
        /// and, on success, holds the array reference the backend returned, passed on without
        /// filtering; that result may itself be null.
        /// </summary>
        public SetupWorkflowService.TemplateDetail[] FetchTemplates(string TemplateName)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            SetupWorkflowService.TemplateDetail[] Output = null;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling FetchTemplates from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.FetchTemplates(TemplateName);
                objMyLog.writelog(LogType.Info_Log, "calling FetchTemplates from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Forwards SuperType and Config to the backend and returns the resulting workflow type
        /// array. The same pair of values is also sent by SaveTemplateWorkFlowMapping together with
        /// a template's selected type IDs.
        /// </summary>
        public SetupWorkflowService.WFTypeMaster[] FetchWorkFlowTypesforTPLWFM(string SuperType, string Config)
        {

            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            SetupWorkflowService.WFTypeMaster[] Output = null;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling FetchWorkFlowTypesforTPLWFM from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.FetchWorkFlowTypesforTPLWFM(SuperType, Config);
                objMyLog.writelog(LogType.Info_Log, "calling FetchWorkFlowTypesforTPLWFM from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Returns the template-to-workflow-type mapping rows the backend reports for TemplateId
        /// and objectType. objectType is the same value SaveTemplateWorkFlowMapping forwards when
        /// saving such mappings.
        /// </summary>
        public SetupWorkflowService.WFLTempMap[] MappedTemplateWorkFlowTypes(string TemplateId,string objectType)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            SetupWorkflowService.WFLTempMap[] Output = null;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling MappedTemplateWorkFlowTypes from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.MappedTemplateWorkFlowTypes(TemplateId, objectType);
                objMyLog.writelog(LogType.Info_Log, "calling MappedTemplateWorkFlowTypes from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Returns the CommonData rows for DataType. DataType is passed through unchecked, so an
        /// unknown value yields whatever the backend returns for it; this layer raises no error of
        /// its own.
        /// </summary>
        public SetupWorkflowService.CommonData[] CommonData(string DataType)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            SetupWorkflowService.CommonData[] Output = null;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling CommonData from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.CommonData(DataType);
                objMyLog.writelog(LogType.Info_Log, "calling CommonData from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Saves the selected workflow type IDs for a template, forwarding TemplateId, the
        /// WorkflowTypeID array, SuperType, Config, Login and objectType in that order.
        /// </summary>
        public bool SaveTemplateWorkFlowMapping(string TemplateId, string[] WorkflowTypeID, string SuperType, string Config, string Login, string objectType)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling SaveTemplateWorkFlowMapping from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                // The backend operation takes a seventh argument that this endpoint does not
                // expose. It always receives an empty string here, so REST callers cannot set it.
                Output = objSetupWorkflowService.SaveTemplateWorkFlowMapping(TemplateId, WorkflowTypeID, SuperType, Config, Login, objectType,"");
                objMyLog.writelog(LogType.Info_Log, "calling SaveTemplateWorkFlowMapping from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Takes no arguments and returns the backend's list of access details. Because the proxy
        /// is created and closed per call, repeated calls each make a fresh backend round trip;
        /// nothing is cached here.
        /// </summary>
        public SetupWorkflowService.AccessDetail[] AccessTypes()
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            SetupWorkflowService.AccessDetail[] Output = null;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling AccessTypes from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.AccessTypes();
                objMyLog.writelog(LogType.Info_Log, "calling AccessTypes from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Returns the checker variant of the access details for the given Mode; Mode is forwarded
        /// without validation.
        /// </summary>
        public SetupWorkflowService.AccessDetail_Checker[] AccessTypes_Checker(string Mode)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            SetupWorkflowService.AccessDetail_Checker[] Output = null;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling AccessTypes_Checker from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.AccessTypes_Checker(Mode);
                objMyLog.writelog(LogType.Info_Log, "calling AccessTypes_Checker from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Sends the AccessType array with Login to the backend and returns its boolean result. The
        /// array is not inspected or split here, so it is delivered in one call.
        /// </summary>
        public bool FillAccessTypes(SetupWorkflowService.AccessType[] I_FillStruQueue, string Login)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling FillAccessTypes from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.FillAccessTypes(I_FillStruQueue, Login);
                objMyLog.writelog(LogType.Info_Log, "calling FillAccessTypes from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Returns the FirstAccessDetail rows from the backend. Records of the related
        /// FirstAccessControl type are written through FillAccessDetails and removed through
        /// DeleteFirstAccessControl.
        /// </summary>
        public SetupWorkflowService.FirstAccessDetail[] FirstAccessControl()
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            SetupWorkflowService.FirstAccessDetail[] Output = null;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling FirstAccessControl from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.FirstAccessControl();
                objMyLog.writelog(LogType.Info_Log, "calling FirstAccessControl from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Deletes by a string id with no Login argument, so unlike DeleteFirstAccessControl the
        /// backend receives no caller login for this deletion; the boolean result is returned
        /// unchanged.
        /// </summary>
        public bool DeleteAccessType(string id)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling DeleteAccessType from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.DeleteAccessType(id);
                objMyLog.writelog(LogType.Info_Log, "calling DeleteAccessType from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Returns a workflow type list without any filter arguments. FetchWorkFlowTypesforTPLWFM
        /// returns the same element type but passes SuperType and Config.
        /// </summary>
        public SetupWorkflowService.WFTypeMaster[] GetWorkflowType()
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            SetupWorkflowService.WFTypeMaster[] Output = null;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling GetWorkflowType from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.GetWorkflowType();
                objMyLog.writelog(LogType.Info_Log, "calling GetWorkflowType from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Saves an array of FirstAccessControl records with Login. The element type is the
        /// backend's FirstAccessControl class, not the FirstAccessControl method of this class,
        /// hence the namespace prefix.
        /// </summary>
        public bool FillAccessDetails(SetupWorkflowService.FirstAccessControl[] I_FillStruAddQueue, string Login)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling FillAccessDetails from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.FillAccessDetails(I_FillStruAddQueue, Login);
                objMyLog.writelog(LogType.Info_Log, "calling FillAccessDetails from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Returns the SecondAccessDetail rows. SecondAccessControl records are written through
        /// FillSecondAccessDetail and removed through DeleteSecondAccessControl.
        /// </summary>
        public SetupWorkflowService.SecondAccessDetail[] SecondAccessControl()
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            SetupWorkflowService.SecondAccessDetail[] Output = null;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling SecondAccessControl from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.SecondAccessControl();
                objMyLog.writelog(LogType.Info_Log, "calling SecondAccessControl from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Deletes the entry identified by id and forwards Login alongside it; the id string is not
        /// parsed or checked here.
        /// </summary>
        public bool DeleteFirstAccessControl(string id, string Login)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling DeleteFirstAccessControl from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.DeleteFirstAccessControl(id, Login);
                objMyLog.writelog(LogType.Info_Log, "calling DeleteFirstAccessControl from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Saves SecondAccessControl records. Unlike FillAccessDetails it has no Login parameter,
        /// so only the array is sent.
        /// </summary>
        public bool FillSecondAccessDetail(SetupWorkflowService.SecondAccessControl[] I_FillStruAddQueue)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling FillSecondAccessDetail from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.FillSecondAccessDetail(I_FillStruAddQueue);
                objMyLog.writelog(LogType.Info_Log, "calling FillSecondAccessDetail from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Returns the FourthAccessDetail array from the backend without any arguments. As with the
        /// other array-returning methods, a null result from the backend is returned as null.
        /// </summary>
        public SetupWorkflowService.FourthAccessDetail[] FourthAccessControl()
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            SetupWorkflowService.FourthAccessDetail[] Output = null;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling FourthAccessControl from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.FourthAccessControl();
                objMyLog.writelog(LogType.Info_Log, "calling FourthAccessControl from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Deletes by id only; the backend receives no Login for this operation.
        /// </summary>
        public bool DeleteSecondAccessControl(string id)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling DeleteSecondAccessControl from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.DeleteSecondAccessControl(id);
                objMyLog.writelog(LogType.Info_Log, "calling DeleteSecondAccessControl from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }

        /// <summary>
        /// Forwards three strings, ID, U_Id and U_Id_Mapped, in that order. Because all three share
        /// a type, swapped arguments still compile but send the wrong values, so keep the order
        /// matched to the backend signature.
        /// </summary>
        public bool UpdateMapping(string ID, string U_Id, string U_Id_Mapped)
        {
            MyLog objMyLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow objSetupWorkflowService = null;
            bool Output = false;

            try
            {
                objMyLog.writelog(LogType.Info_Log, "calling UpdateMapping from RestAPISetUpWorkflow start");
                objSetupWorkflowService = serPvd.SetupWorkflowService();
                Output = objSetupWorkflowService.UpdateMapping(ID, U_Id, U_Id_Mapped);
                objMyLog.writelog(LogType.Info_Log, "calling UpdateMapping from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objSetupWorkflowService = null;
                objMyLog = null;
            }

            return Output;
        }
        #endregion
    }
}
