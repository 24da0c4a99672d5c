/*
 * Exposes workflow setup operations to REST callers as methods on the partial RestAPISetupWorkflow
 * class, each forwarding to the matching ISetupWorkflow operation. The methods cover
 * entity-mapping edits, verify and reject actions, sequence-master settings, user-group deletions,
 * object mapping lookups, icon data and WB expression data. Each method follows one shape: lazily
 * create the shared serPvd ClientProvider field, log a start line, obtain the service from serPvd,
 * forward the arguments unchanged, log an end line and return the service's result. The finally
 * block of each method calls CloseSetupWorkflowService on serPvd, while the provider object itself
 * is reused by later calls. Most methods turn any exception into a FaultException carrying the
 * innermost message, but GetWorkflowObjectMapping and MapUnmap rethrow the original exception.
 */
using PelroRio.Services.RestAPISetupWorkflow.Common;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using Workflow_Sequence_Master = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master;
using Workflow_Sequence_Master_Checker = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_Sequence_Master_Checker;
using WorkflowObjectMapping = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowObjectMapping;

namespace PelroRio.Services.RestAPISetupWorkflow
{
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {
        /// <summary>
        /// Forwards the entity-mapping list, dbMode and user to the service method of the same name
        /// and returns its bool unchanged.
        /// </summary>
        public bool iudWEMdetails_Checker(List<WorkflowEntityMapping> wemDetailslist, string dbMode, string user)
        {
            // A new MyLog is created per call, and its start and end lines bracket the service
            // call, so a start line with no matching end line in the log marks a call that threw.
            MyLog log = new MyLog("Rest API Call");
            // serPvd is a field shared by every method of this class; it is created only on first
            // use, so later calls reuse the same provider instance.
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            // Starts false but is only read after the try completes; every exception leaves
            // through the throw in the catch, so this default is never what gets returned.
            bool rslt = false;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudWEMdetails_Checker  from RestAPISetUpWorkflow start");
                // The service is obtained after the start line is logged, so a failure to obtain
                // it still shows the start line and is reported through the catch.
                setupWorkflowService = serPvd.SetupWorkflowService();
                // List.ToArray copies the list into the array type the service contract takes; a
                // null list throws NullReferenceException here, which the catch turns into a
                // FaultException with that exception's message.
                rslt = setupWorkflowService.iudWEMdetails_Checker(wemDetailslist.ToArray(), dbMode, user);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudWEMdetails_Checker  from RestAPISetUpWorkflow end");
            }
            catch (Exception err)
            {
                // GetBaseException follows InnerException to the innermost one, so an outer
                // exception wrapping an inner one reports only the inner message; the exception
                // type and stack trace are not carried into the FaultException.
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                // Runs on success and on failure alike, so CloseSetupWorkflowService is called
                // even when SetupWorkflowService or the forwarded call threw.
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                // Clearing these locals only drops the references; the shared serPvd field is kept
                // for the next call.
                setupWorkflowService = null;
                log = null;
            }

            return rslt;
        }


        /// <summary>
        /// Same pattern as iudWEMdetails_Checker, with DeleteFlag in place of the mode string; the
        /// list is again copied with ToArray, so a null list becomes a FaultException.
        /// </summary>
        public bool VerifyWEMDetails(List<WorkflowEntityMapping> wemDetailslist, bool DeleteFlag, string user)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            bool rslt = false;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling VerifyWEMDetails  from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.VerifyWEMDetails(wemDetailslist.ToArray(), DeleteFlag, user);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling VerifyWEMDetails  from RestAPISetUpWorkflow end");
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }

            return rslt;
        }

        /// <summary>
        /// Identifies the record by an integer CheckerId instead of a list; DeleteFlag and user go
        /// to the service unchanged.
        /// </summary>
        public bool VerifyWEMDetails_Checker(int CheckerId, bool DeleteFlag, string user)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            bool rslt = false;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling VerifyWEMDetails_Checker  from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.VerifyWEMDetails_Checker(CheckerId, DeleteFlag, user);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling VerifyWEMDetails_Checker  from RestAPISetUpWorkflow end");
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }

            return rslt;
        }


        /// <summary>
        /// Takes CheckerID and WEM_Id as strings, unlike the int id of VerifyWEMDetails_Checker;
        /// nothing is parsed here, so callers must send whatever format the service expects.
        /// </summary>
        public bool RejectWEMDetails(string CheckerID, bool deleteFlag, string WEM_Id, string Login)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            bool rslt = false;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling RejectWEMDetails  from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.RejectWEMDetails(CheckerID, deleteFlag, WEM_Id, Login);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling RejectWEMDetails  from RestAPISetUpWorkflow end");
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }

            return rslt;
        }


        /// <summary>
        /// Returns the sequence rows for workflowId in the given mode; rslt stays null only on
        /// paths that end in the catch's throw, so a null return can come only from the service
        /// itself.
        /// </summary>
        public Workflow_Sequence_Master_Checker[] getWorkflowSequenceMasterData_Checker(long workflowId, string mode)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            Workflow_Sequence_Master_Checker[] rslt = null;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getWorkflowSequenceMasterData_Checker from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.getWorkflowSequenceMasterData_Checker(workflowId, mode);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getWorkflowSequenceMasterData_Checker from RestAPISetUpWorkflow end");
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }

            return rslt;
        }


        /// <summary>
        /// The array element type is the aliased
        /// SetupWorkflowService_MultiEdit.Workflow_Sequence_Master, not a ContractTypes class, and
        /// the array reference is passed to the service as received.
        /// </summary>
        public bool SetWorkflowSequenceSetting_Checker(Workflow_Sequence_Master[] arr, string mode, string user)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            bool rslt = false;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SetWorkflowSequenceSetting_Checker  from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.SetWorkflowSequenceSetting_Checker(arr, mode, user);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SetWorkflowSequenceSetting_Checker  from RestAPISetUpWorkflow end");
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }

            return rslt;
        }


        /// <summary>
        /// actionName is forwarded as given; this method does not restrict its values, so the
        /// service decides which actions it accepts.
        /// </summary>
        public bool VerifyRejectWSMData(int CheckerId, string actionName, string user)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            bool rslt = false;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling VerifyRejectWSMData  from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.VerifyRejectWSMData(CheckerId, actionName, user);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling VerifyRejectWSMData  from RestAPISetUpWorkflow end");
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }

            return rslt;
        }


        /// <summary>
        /// Returns from inside the try; the finally block still runs before control leaves, so
        /// CloseSetupWorkflowService is called after the result has been taken.
        /// </summary>
        public bool DeleteQueueUserGroup(string queueId)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            bool rslt = false;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteQueueUserGroup  from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.DeleteQueueUserGroup(queueId);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteQueueUserGroup  from RestAPISetUpWorkflow end");
                // The returned value is fixed here; the finally below runs afterwards and cannot
                // change it.
                return rslt;
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }
        }



        /// <summary>
        /// Mirrors DeleteQueueUserGroup, with the column id string forwarded unchanged.
        /// </summary>
        public bool DeleteColumnUserGroup(string columnId)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            bool rslt = false;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteColumnUserGroup  from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.DeleteColumnUserGroup(columnId);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteColumnUserGroup  from RestAPISetUpWorkflow end");
                return rslt;
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }
        }

        /// <summary>
        /// All ten arguments are forwarded in order with no checks in this method; isStandAlonePage
        /// is passed as a string, not a bool.
        /// </summary>
        public WorkflowObjectMapping GetWorkflowObjectMapping(string mappingCode, string workflowCode, string rowFilter, string columnFilter, int rowsetno, int rowsperpage, int colSetNo, int columnCount, string visibilityFilter, string isStandAlonePage)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            // Declared without initial values; definite assignment still allows the final return
            // because the catch always rethrows, so the return is reached only after the service
            // call has assigned retVal.
            ISetupWorkflow setupWorkflowService;
            WorkflowObjectMapping retVal;


            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetWorkflowObjectMapping  from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                retVal = setupWorkflowService.GetWorkflowObjectMapping(mappingCode, workflowCode, rowFilter, columnFilter, rowsetno, rowsperpage, colSetNo, columnCount, visibilityFilter, isStandAlonePage);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetWorkflowObjectMapping  from RestAPISetUpWorkflow end");
            }
            catch (Exception)
            {
                // Unlike most methods in this class, this rethrows the original exception with its
                // stack trace instead of wrapping the innermost message in a FaultException, so
                // callers see the service's own exception type.
                throw;
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }

            return retVal;
        }


        /// <summary>
        /// Returns the service's bool as text; bool.ToString gives "True" or "False", so callers
        /// comparing strings must match that capitalisation.
        /// </summary>
        public string MapUnmap(string workflowId, string pageIdentifier, string operation, string user, string rowIdentifier, string columnIdentifier)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService;
            bool rslt = false;


            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling MapUnmap  from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Input:");
                // Joins the inputs with commas in the order pageIdentifier, operation, user,
                // rowIdentifier, columnIdentifier, leaving out workflowId; a null argument becomes
                // an empty field, so ("A", "B", null, "R", "C") logs "A,B,,R,C".
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, pageIdentifier + "," + operation + "," + user + "," + rowIdentifier + "," + columnIdentifier);
                rslt = setupWorkflowService.MapUnmap(workflowId, pageIdentifier, operation, user, rowIdentifier, columnIdentifier);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling MapUnmap  from RestAPISetUpWorkflow end");
            }
            catch (Exception)
            {
                // Rethrows unchanged, as GetWorkflowObjectMapping does, so no FaultException
                // wrapping happens here.
                throw;
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }
            return rslt.ToString();
        }
        #region GetMapleIconData
        /// <summary>
        /// Forwards Wtm_code and returns the service's array as received, including null if the
        /// service returns null.
        /// </summary>
        public MAPLEContractGetData[] GetMapleIconData(string Wtm_code)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            MAPLEContractGetData[] rslt = null;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetMapleIconData from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.GetMapleIconData(Wtm_code);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetMapleIconData from RestAPISetUpWorkflow end");
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }

            return rslt;
        }
        /// <summary>
        /// Passes the integer wbId through and returns the result array unchanged; the catch wraps
        /// any failure in a FaultException like the other methods.
        /// </summary>
        public WBPelriVoData[] GetWBPelriVoData(int wbId)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            WBPelriVoData[] rslt = null;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetWBPelriVoData from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.GetWBPelriVoData(wbId);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetWBPelriVoData from RestAPISetUpWorkflow end");
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }

            return rslt;
        }
        /// <summary>
        /// Sends the five strings for WbId in the order success path, fail path, init, path and
        /// output expression; because they share one type, swapping two arguments still compiles,
        /// so the order must be checked at call sites.
        /// </summary>
        public bool SetWBPelriVoData(int WbId, string successpath, string failPath, string initExpression, string pathExpression, string outputExpression)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();


            ISetupWorkflow setupWorkflowService = null;


            bool rslt = false;
            try
            {
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SetWBPelriVoData from RestAPISetUpWorkflow start");
                setupWorkflowService = serPvd.SetupWorkflowService();
                rslt = setupWorkflowService.SetWBPelriVoData(WbId, successpath, failPath, initExpression, pathExpression, outputExpression);
                log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SetWBPelriVoData from RestAPISetUpWorkflow end");
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                setupWorkflowService = null;
                log = null;
            }

            return rslt;
        }
        #endregion
    }
}
