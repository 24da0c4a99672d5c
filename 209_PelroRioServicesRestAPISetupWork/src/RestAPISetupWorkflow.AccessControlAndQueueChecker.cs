/*
 * Exposes setup-workflow operations on this class by passing each call, argument for argument, to
 * the matching method of an ISetupWorkflow service client and returning its result unchanged.
 * Every method follows the same sequence: create a MyLog, create the shared serPvd ClientProvider
 * field if it is null, get the client from serPvd.SetupWorkflowService(), log a start line, make
 * the one call, log an end line, and in finally call serPvd.CloseSetupWorkflowService(). Any
 * exception, whether from getting the client or from the call itself, is rethrown as a
 * FaultException that carries only the innermost exception's message. serPvd outlives each call,
 * but the client is closed at the end of every method, so each call gets the client again.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.RestAPISetupWorkflow.Common;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;
using static PelroRio.NDLib.Core.Com.Core_Log;


using WorkflowBlotterMetaData = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData;
using WorkflowBlotterMetaData_Checker = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowBlotterMetaData_Checker;

namespace PelroRio.Services.RestAPISetupWorkflow
{
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {
        /// <summary>
        /// Passes the FirstAccessControl array and Login to the service's FillAccessDetails_Checker
        /// and returns its bool. The array goes through as given, with no null or empty check here,
        /// so the service decides how those cases are handled.
        /// </summary>
        public bool FillAccessDetails_Checker(SetupWorkflowService.FirstAccessControl[] I_FillStruAddQueue, string Login)
        {
            // Each call creates a new MyLog with the same label, so all entries from these methods
            // share one tag and only the message text tells them apart.
            MyLog log = new MyLog("Rest API Call");
            // The provider is created only while the field is still null. The same ClientProvider
            // then serves every later call on this instance, because nothing in these methods
            // clears the field.
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            // Starts as false, but a failed call throws instead of returning it. So a false that
            // reaches the caller is the service's own answer.
            bool result = false;
            try
            {
                // Written before the client is obtained. If anything between here and the end
                // message throws, the end message is skipped, so a start entry with no matching
                // end entry marks a failed call.
                log.writelog(LogType.Debug_Log, "calling FillAccessDetails_Checker  from RestAPISetUpWorkflow start");
                // Obtained inside try so that a failure to create the client is also turned into a
                // FaultException and still reaches the finally block.
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.FillAccessDetails_Checker(I_FillStruAddQueue, Login);
                log.writelog(LogType.Debug_Log, "calling FillAccessDetails_Checker  from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so only
                // that message reaches the client. The outer messages, exception types and stack
                // traces are dropped. Throwing a FaultException makes WCF send the text as a
                // fault, instead of the generic fault it returns for other exception types when
                // exception details are not included.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The close runs whether the call succeeded or threw, including when
                // SetupWorkflowService() itself failed.
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                // Clearing the locals drops only these references. serPvd keeps its provider for
                // the next call.
                svcPvd = null;
                log = null;
            }
            // Reached only on success. When the try block throws, the FaultException leaves the
            // method once the finally block has run.
            return result;
        }

        /// <summary>
        /// Same pattern as FillAccessDetails_Checker, but the FirstAccessControl array and Login go
        /// to DeleteFirstAccessControl_Checker. The bool returned is the service's answer.
        /// </summary>
        public bool DeleteFirstAccessControl_Checker(SetupWorkflowService.FirstAccessControl[] I_FillStruAddQueue, string Login)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling DeleteFirstAccessControl_Checker  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.DeleteFirstAccessControl_Checker(I_FillStruAddQueue, Login);
                log.writelog(LogType.Debug_Log, "calling DeleteFirstAccessControl_Checker  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Passes an AccessType array, not a FirstAccessControl array, together with Login to
        /// VerifyAccessTypeSetup and returns the service's bool unchanged.
        /// </summary>
        public bool VerifyAccessTypeSetup(SetupWorkflowService.AccessType[] I_FillStruQueue, string Login)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling VerifyAccessTypeSetup  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.VerifyAccessTypeSetup(I_FillStruQueue, Login);
                log.writelog(LogType.Debug_Log, "calling VerifyAccessTypeSetup  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Takes the checker entry as an int, while RejectAccessTypeSetup takes it as a string.
        /// Both values are passed through without conversion, so callers must supply the type each
        /// service operation expects.
        /// </summary>
        public bool VerifyAccessTypeSetup_Checker(int CheckerId, string userId)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling VerifyAccessTypeSetup_Checker  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.VerifyAccessTypeSetup_Checker(CheckerId, userId);
                log.writelog(LogType.Debug_Log, "calling VerifyAccessTypeSetup_Checker  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Passes the string CheckerID and Login to RejectAccessTypeSetup. CheckerID is not parsed
        /// or checked here, so a malformed value is reported only if the service rejects it.
        /// </summary>
        public bool RejectAccessTypeSetup(string CheckerID, string Login)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling RejectAccessTypeSetup  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.RejectAccessTypeSetup(CheckerID, Login);
                log.writelog(LogType.Debug_Log, "calling RejectAccessTypeSetup  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Returns the RequestedBy array exactly as the service returns it. If the service returns
        /// null, the caller gets null, because result is simply replaced by the service's value.
        /// </summary>
        public RequestedBy[] GetAccessTypeSetupRequestedBy(string checkerid)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            RequestedBy[] result = null;
            try
            {
                log.writelog(LogType.Debug_Log, "calling GetAccessTypeSetupRequestedBy from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.GetAccessTypeSetupRequestedBy(checkerid);
                log.writelog(LogType.Debug_Log, "calling GetAccessTypeSetupRequestedBy from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Passes the FirstAccessControl array, DeleteFlag and Login straight to
        /// VerifySecondAccessControl. The flag is not read or changed here.
        /// </summary>
        public Boolean VerifySecondAccessControl(SetupWorkflowService.FirstAccessControl[] I_FillStruAddQueue, Boolean DeleteFlag, String Login)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling VerifySecondAccessControl  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.VerifySecondAccessControl(I_FillStruAddQueue, DeleteFlag, Login);
                log.writelog(LogType.Debug_Log, "calling VerifySecondAccessControl  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Sends the Int32 checker ID, DeleteFlag and Login to VerifySecondAccessControl_Checker.
        /// Errors arrive as a FaultException, so a false return is the service's ordinary answer.
        /// </summary>
        public Boolean VerifySecondAccessControl_Checker(Int32 CheckerID, Boolean DeleteFlag, String Login)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling VerifySecondAccessControl_Checker  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.VerifySecondAccessControl_Checker(CheckerID, DeleteFlag, Login);
                log.writelog(LogType.Debug_Log, "calling VerifySecondAccessControl_Checker  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Passes four values, including FAC_ID as a string, to RejectSecondAccessControl in the
        /// order received. No link between CheckerID and FAC_ID is checked here.
        /// </summary>
        public Boolean RejectSecondAccessControl(String CheckerID, Boolean DeleteFlag, String FAC_ID, String Login)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling RejectSecondAccessControl  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.RejectSecondAccessControl(CheckerID, DeleteFlag, FAC_ID, Login);
                log.writelog(LogType.Debug_Log, "calling RejectSecondAccessControl  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Counterpart of GetAccessTypeSetupRequestedBy that calls
        /// GetSecondAccessControlRequestedBy. The RequestedBy array, or null, is returned
        /// untouched.
        /// </summary>
        public RequestedBy[] GetSecondAccessControlRequestedBy(string checkerid)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            RequestedBy[] result = null;
            try
            {
                log.writelog(LogType.Debug_Log, "calling GetSecondAccessControlRequestedBy from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.GetSecondAccessControlRequestedBy(checkerid);
                log.writelog(LogType.Debug_Log, "calling GetSecondAccessControlRequestedBy from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// All five filters are passed as strings, including intProdCode and intWFTypeID, so any
        /// conversion is left to the service. The QueueDetails_Checker array is returned as the
        /// service gives it.
        /// </summary>
        public QueueDetails_Checker[] FillExistingQueue_Checker(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm, string mode)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            QueueDetails_Checker[] result = null;
            try
            {
                log.writelog(LogType.Debug_Log, "calling FillExistingQueue_Checker from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.FillExistingQueue_Checker(intProdCode, intProdName, intWFTypeID, I_QueueNm, mode);
                log.writelog(LogType.Debug_Log, "calling FillExistingQueue_Checker from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Passes the queue name, alias code and product code strings, the int workflow type and
        /// Login to SaveQueueName_Checker in that order. Swapping two of the string arguments would
        /// compile and go through unnoticed.
        /// </summary>
        public Boolean SaveQueueName_Checker(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, String Login)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling SaveQueueName_Checker  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.SaveQueueName_Checker(I_StrQueueName, I_StrAliasCode, I_StrProductcode, intWFTypeId, Login);
                log.writelog(LogType.Debug_Log, "calling SaveQueueName_Checker  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// The parameter types do not always match the name prefixes: strSchemeID is an int, and
        /// both colour codes are Int64. All eight values are passed in the order given, so swapping
        /// parameters of the same type, such as the two colour codes, would not be caught here.
        /// </summary>
        public Boolean InsertQueue_Checker(SetupWorkflowService.AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, Int64 QueueColourCode, Int64 QueueForeColourCode, String Login, string mode)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling InsertQueue_Checker  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.InsertQueue_Checker(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, QueueColourCode, QueueForeColourCode, Login, mode);
                log.writelog(LogType.Debug_Log, "calling InsertQueue_Checker  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// actionName is passed to VerifyRejectQueueDesignerData along with the int CheckerId, the
        /// workflow type and Login. This method does not check its value, so an unknown action is
        /// left for the service to reject or ignore.
        /// </summary>
        public Boolean VerifyRejectQueueDesignerData(Int32 CheckerId, Int32 intWFTypeId, String actionName, String Login)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling VerifyRejectQueueDesignerData  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.VerifyRejectQueueDesignerData(CheckerId, intWFTypeId, actionName, Login);
                log.writelog(LogType.Debug_Log, "calling VerifyRejectQueueDesignerData  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Returns WorkflowBlotterMetaData_Checker, which the using alias at the top binds to the
        /// ContractTypes namespace. The insert, update and delete methods below take
        /// WorkflowBlotterMetaData from the SetupWorkflowService_MultiEdit namespace instead, so
        /// reads and writes here use different types.
        /// </summary>
        public WorkflowBlotterMetaData_Checker[] getWorkflowSetupDetails_Checker(string workflowTypeId, string Mode)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            WorkflowBlotterMetaData_Checker[] result = null;
            try
            {
                log.writelog(LogType.Debug_Log, "calling getWorkflowSetupDetails_Checker from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.getWorkflowSetupDetails_Checker(workflowTypeId, Mode);
                log.writelog(LogType.Debug_Log, "calling getWorkflowSetupDetails_Checker from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Returns nothing, so the caller learns of success only when no FaultException is thrown.
        /// records, userId and worflowId are passed on unchanged.
        /// </summary>
        public void insertMetaDatSetupRecord_Checker(WorkflowBlotterMetaData[] records, string userId, string worflowId)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            try
            {
                log.writelog(LogType.Debug_Log, "calling  insertMetaDatSetupRecord_Checker from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                svcPvd.insertMetaDatSetupRecord_Checker(records, userId, worflowId);
                log.writelog(LogType.Debug_Log, "calling  insertMetaDatSetupRecord_Checker from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {
                // For these void methods this conversion is the only failure signal, since there
                // is no return value to check.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                svcPvd = null;
                log = null;
            }
        }

        /// <summary>
        /// Same void pattern as insertMetaDatSetupRecord_Checker, calling
        /// updateMetaDataRecords_Checker with the same three kinds of argument.
        /// </summary>
        public void updateMetaDataRecords_Checker(WorkflowBlotterMetaData[] records, String userId, String workflowId)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            try
            {
                log.writelog(LogType.Debug_Log, "calling  updateMetaDataRecords_Checker from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                svcPvd.updateMetaDataRecords_Checker(records, userId, workflowId);
                log.writelog(LogType.Debug_Log, "calling  updateMetaDataRecords_Checker from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
        }

        /// <summary>
        /// Void method that passes the whole records array to deleteRowFromWorkflowSetup_Checker in
        /// one call, so the service decides which rows it removes.
        /// </summary>
        public void deleteRowFromWorkflowSetup_Checker(WorkflowBlotterMetaData[] records, string userId, string workflowId)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            try
            {
                log.writelog(LogType.Debug_Log, "calling  deleteRowFromWorkflowSetup_Checker from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                svcPvd.deleteRowFromWorkflowSetup_Checker(records, userId, workflowId);
                log.writelog(LogType.Debug_Log, "calling  deleteRowFromWorkflowSetup_Checker from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
        }

        /// <summary>
        /// Sends the int CheckerId, deleteFlag, userId and workflowId to
        /// VerifyMetaDataRecord_Checker and returns its bool.
        /// </summary>
        public Boolean VerifyMetaDataRecord_Checker(Int32 CheckerId, Boolean deleteFlag, String userId, String workflowId)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling VerifyMetaDataRecord_Checker  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.VerifyMetaDataRecord_Checker(CheckerId, deleteFlag, userId, workflowId);
                log.writelog(LogType.Debug_Log, "calling VerifyMetaDataRecord_Checker  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }
        /// <summary>
        /// Takes CheckerID as a string, unlike VerifyMetaDataRecord_Checker, and also passes
        /// WBM_Id. No relation between the two IDs is checked here.
        /// </summary>
        public Boolean RejectMetaDataRecord(String CheckerID, Boolean deleteFlag, String WBM_Id, String Login)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling RejectMetaDataRecord  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.RejectMetaDataRecord(CheckerID, deleteFlag, WBM_Id, Login);
                log.writelog(LogType.Debug_Log, "calling RejectMetaDataRecord  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Both arguments are strings passed straight through. The QueueBackgroundActions_Checker
        /// array is returned as is, including null.
        /// </summary>
        public QueueBackgroundActions_Checker[] getQBAdetails_Checker(String workflowtypeid, String mode)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            QueueBackgroundActions_Checker[] result = null;
            try
            {
                log.writelog(LogType.Debug_Log, "calling getQBAdetails_Checker from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.getQBAdetails_Checker(workflowtypeid, mode);
                log.writelog(LogType.Debug_Log, "calling getQBAdetails_Checker from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Accepts a List, but the service operation takes an array, so the list is copied before
        /// the call.
        /// </summary>
        public Boolean iudQBAdetails_Checker(List<QueueBackgroundActions> qbaDetailslist, String dbMode, String user)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling iudQBAdetails_Checker  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                // List.ToArray makes a snapshot copy, so later changes to the list do not affect
                // what was sent. If qbaDetailslist is null, the NullReferenceException is raised
                // inside try, so the caller gets a FaultException with that message and the
                // service is never called.
                result = svcPvd.iudQBAdetails_Checker(qbaDetailslist.ToArray(), dbMode, user);
                log.writelog(LogType.Debug_Log, "calling iudQBAdetails_Checker  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Passes CheckerId, actionName and user to VerifyRejectQBAData. As with
        /// VerifyRejectQueueDesignerData, actionName is not checked here.
        /// </summary>
        public Boolean VerifyRejectQBAData(Int32 CheckerId, String actionName, String user)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            bool result = false;
            try
            {
                log.writelog(LogType.Debug_Log, "calling VerifyRejectQBAData  from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.VerifyRejectQBAData(CheckerId, actionName, user);
                log.writelog(LogType.Debug_Log, "calling VerifyRejectQBAData  from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }

        /// <summary>
        /// Takes only Mode and returns the service's WorkflowEntityMapping_Checker array unchanged,
        /// or null if the service returns null.
        /// </summary>
        public WorkflowEntityMapping_Checker[] getWEMDetails_Checker(String Mode)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow svcPvd = null;
            WorkflowEntityMapping_Checker[] result = null;
            try
            {
                log.writelog(LogType.Debug_Log, "calling getWEMDetails_Checker from RestAPISetUpWorkflow start");
                svcPvd = serPvd.SetupWorkflowService();
                result = svcPvd.getWEMDetails_Checker(Mode);
                log.writelog(LogType.Debug_Log, "calling getWEMDetails_Checker from RestAPISetUpWorkflow end");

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
                svcPvd = null;
                log = null;
            }
            return result;
        }
    }


}
