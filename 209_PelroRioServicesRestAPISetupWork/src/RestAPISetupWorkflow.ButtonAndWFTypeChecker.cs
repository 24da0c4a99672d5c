/*
 * Forwards each workflow-setup operation of the REST-facing service to a back-end client and hands
 * the result back unchanged. Every method follows the same steps: create a log, create the shared
 * provider field if it is still null, open a client, log a start entry, make one remote call, log
 * an end entry, then close that client in a finally block. The two MultiEdit methods open and
 * close the MultiEdit client, and the Checker methods open and close the main workflow client. Any
 * exception raised inside the try becomes a FaultException that carries only the innermost
 * message. No method checks or changes its arguments or results.
 */
using PelroRio.Services.RestAPISetupWorkflow.Common;
using System;
using System.Xml.Serialization;
using System.ServiceModel;
using static PelroRio.NDLib.Core.Com.Core_Log;

using wfType = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WFTypeMaster_Checker;
using wfTypeNA = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WFTypeMaster;
using WFLTempMap = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WFLTempMap;

using SettingsService = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit;
using SettingsServiceRuleType = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData;
using SettingsServiceSequenceType = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master_MultiEdit;


namespace PelroRio.Services.RestAPISetupWorkflow
{
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {
        #region MultiEdit

        /// <summary>
        /// Sends the edited metadata records for one workflow to the MultiEdit back end. Nothing is
        /// returned, so success is known only by the absence of a fault. The arrays and ids are
        /// passed through unchecked, so any handling of null or empty input is left to the back
        /// end.
        /// </summary>
        public void updateMetadataRecords_MultiEdit(SettingsServiceRuleType[] records, string userId, string workflowId)
        {
            // The log and the provider are created before the try, so an exception from either
            // constructor does not pass through the catch below and is not turned into a
            // FaultException.
            var ws = new MyLog("Rest API Call");

            // The provider is created on the first call only and kept in the field for later calls
            // on this instance. Every method in this class checks it the same way, so the order of
            // calls does not matter.
            if (serPvd == null)
                serPvd = new ClientProvider();

            // The local is declared outside the try so the finally block can clear it. It has the
            // MultiEdit interface type, so the opener and the closer used in this method must both
            // be the _MultiEdit pair.
            SettingsService oConObj = null;

            try
            {
                ws.writelog(LogType.Info_Log, "calling  updateMetadataRecords_MultiEdit from RestAPISetUpWorkflow start");
                // A client is requested from the provider on every call rather than kept between
                // calls, because the finally block closes it each time.
                oConObj = serPvd.SetupWorkflowService_MultiEdit();
                // The three values are passed on in the same order as they arrive. The remote
                // operation returns nothing, so nothing is kept from this call.
                oConObj.updateMetadataRecords_MultiEdit(records, userId, workflowId);
                // The end entry is written only when the remote call returns normally. A start
                // entry with no matching end entry in the log marks a call that failed.
                ws.writelog(LogType.Info_Log, "calling  updateMetadataRecords_MultiEdit from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {
                // The caller receives only the message of the innermost exception that
                // GetBaseException returns. Wrapper messages, the exception type and the stack
                // trace do not cross the service boundary. The result is an untyped
                // FaultException, so clients can catch it only as a general fault, not by a detail
                // type.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // This runs on success and on failure, so the MultiEdit client is closed after
                // every call. If the close itself throws while the fault from the catch block is
                // propagating, the close exception replaces that fault.
                if (serPvd != null)
                {
                    // The MultiEdit client has its own close method, which must match the
                    // SetupWorkflowService_MultiEdit() opener above. Calling
                    // CloseSetupWorkflowService here would leave this client open.
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                // Clearing these locals closes nothing. The client is released only by the
                // provider call above.
                oConObj = null;
                ws = null;
            }
        }

        /// <summary>
        /// Sends sequence settings to the MultiEdit back end and returns the row count it reports.
        /// The 0 set up here is never returned on failure, because every exception is rethrown as a
        /// fault.
        /// </summary>
        public long InsertUpdateWorkflowSequenceSettings_MultiEdit(SettingsServiceSequenceType[] Workflow_Sequence_Master_MultiEdit)
        {
            var ws = new MyLog("Rest API Call");
            // This stays 0 unless the remote call returns. If the back end reports 5 rows, 5 is
            // stored here and returned.
            long updatedRow = 0;
            if (serPvd == null)
                serPvd = new ClientProvider();

            // As in the metadata method, this local is typed to the MultiEdit interface, so it
            // must be paired with the MultiEdit close in finally.
            SettingsService oConObj = null;

            try
            {
                ws.writelog(LogType.Info_Log, "calling InsertUpdateWorkflowSequenceSettings_MultiEdit RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService_MultiEdit();
                // The long count is stored exactly as the back end returns it. Its sign and size
                // are not checked, so 0 or a negative value reaches the caller unchanged.
                updatedRow = oConObj.InsertUpdateWorkflowSequenceSettings_MultiEdit(Workflow_Sequence_Master_MultiEdit);
                ws.writelog(LogType.Info_Log, "calling InsertUpdateWorkflowSequenceSettings_MultiEdit from RestAPISetUpWorkflow end");


            }
            catch (Exception ex)
            {
                // For an exception A whose InnerException is B, where B has no inner exception,
                // GetBaseException returns B and the fault text is B.Message. The message of A is
                // lost.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // serPvd was set before the try, so this close is still reached when the opener
                // itself threw and oConObj is still null. The close goes through the provider, not
                // through the client reference.
                if (serPvd != null)
                {
                    // As in the metadata call, the close must match the MultiEdit opener, and it
                    // runs whether or not the insert or update succeeded.
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                oConObj = null;
                ws = null;
            }
            // The return runs only after finally has closed the MultiEdit client, so the count is
            // already held in the local before the close.
            return updatedRow;
        }




        #endregion
        #region Checker

        /// <summary>
        /// Returns button details for a workflow in the given mode. The result may be whatever the
        /// back end sends, including null. The null set up here is never returned on failure,
        /// because errors become faults.
        /// </summary>
        public SetupWorkflowService.ButtonMasterDetail_Checker[] FillButtonMstDetails_Checker(long WorkflowId, string Mode)
        {
            // Each method makes its own log instance with the same name, so the start and end
            // entries of different operations are told apart only by their message text.
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            // This starts as null. The method returns null only if the back end itself returned
            // null.
            SetupWorkflowService.ButtonMasterDetail_Checker[] FMDButton_Checker = null;
            try
            {
                ws.writelog(LogType.Info_Log, "calling FillButtonMstDetails_Checker from RestAPISetUpWorkflow start");
                // This is the main workflow client opener. It is paired with
                // CloseSetupWorkflowService in finally, not with the MultiEdit close.
                oConObj = serPvd.SetupWorkflowService();
                // The long id and the mode string are forwarded unchanged. Mode is not checked
                // here, so any string, including null, goes to the back end.
                FMDButton_Checker = oConObj.FillButtonMstDetails_Checker(WorkflowId, Mode);
                ws.writelog(LogType.Info_Log, "calling FillButtonMstDetails_Checker from RestAPISetUpWorkflow end");



            }
            catch (Exception ex)
            {
                // Every method in the Checker region converts errors in this way. Only the
                // innermost exception message reaches the caller.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    // Every Checker method closes the main workflow client in finally. Because the
                    // client is closed before the method returns, callers must not expect it to
                    // stay open between calls.
                    serPvd.CloseSetupWorkflowService();
                }
                // These assignments only drop local references. The array held for the return is
                // not affected.
                oConObj = null;
                ws = null;
            }
            return FMDButton_Checker;
        }

        /* Delete Buttons */
        public bool DeleteButtons_Checker(SetupWorkflowService.ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            // The same layout repeats from here: log, lazy provider, client, one call, fault
            // conversion, close.
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();

            SetupWorkflowService.ISetupWorkflow oConObj = null;
            // The false set up here is returned only if the back end itself returns false. A
            // failure surfaces as a fault, never as false.
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling DeleteButtons_Checker  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // The button array, workflow id and login are sent together. The returned bool is
                // passed straight to the caller, and its meaning is set by the back end.
                b_RetVal = oConObj.DeleteButtons_Checker(buttonmaster, WFId, Login);
                ws.writelog(LogType.Info_Log, "calling DeleteButtons_Checker  from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    // The delete result is already stored in b_RetVal before this close runs, so a
                    // completed delete is still reported after the client is closed.
                    serPvd.CloseSetupWorkflowService();
                }
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }
        /* Save Buttons */
        public bool SaveButtonDetailsWFB_Checker(SetupWorkflowService.ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            // The save path uses the same ButtonMaster array type as delete, so one array built by
            // a caller can be sent to either operation.
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling SaveButtonDetailsWFB_Checker  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // Save takes the same three arguments as DeleteButtons_Checker, and only the
                // remote operation differs. A caller that swaps the two methods still compiles.
                b_RetVal = oConObj.SaveButtonDetailsWFB_Checker(buttonmaster, WFId, Login);
                ws.writelog(LogType.Info_Log, "calling SaveButtonDetailsWFB_Checker  from RestAPISetUpWorkflow end");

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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* Verify Buttons */
        public bool VerifyButtonDetails(SetupWorkflowService.ButtonMaster[] buttonmaster, bool DeleteFlag, string WFId, string Login)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            // As elsewhere, false is only a starting value. A thrown error becomes a fault and
            // never produces this false.
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling VerifyButtonDetails  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // This overload sends the whole button array plus DeleteFlag, while
                // VerifyButtonDetails_Checker identifies the pending item by an int checker id
                // instead. DeleteFlag is forwarded as given, with no branching on it here.
                b_RetVal = oConObj.VerifyButtonDetails(buttonmaster, DeleteFlag, WFId, Login);
                ws.writelog(LogType.Info_Log, "calling VerifyButtonDetails  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /// <summary>
        /// Here the checker id is an int, while RejectButtonDetails takes it as a string. Each
        /// value is forwarded unchanged in the type its back-end operation expects.
        /// </summary>
        public bool VerifyButtonDetails_Checker(int CheckerID, bool DeleteFlag, string WFId, string Login)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            // The checker-id variant opens the same main workflow client as the array-based
            // verify, so both close through CloseSetupWorkflowService.
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling VerifyButtonDetails_Checker  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                b_RetVal = oConObj.VerifyButtonDetails_Checker(CheckerID, DeleteFlag, WFId, Login);
                ws.writelog(LogType.Info_Log, "calling VerifyButtonDetails_Checker  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* Reject Buttons */
        public bool RejectButtonDetails(string CheckerID, bool DeleteFlag, string WFBID, string Login)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            // The bool starts false and is replaced only by the back-end result.
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling RejectButtonDetails  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // The third argument is named WFBID here and WFId in the other button methods. It
                // is still forwarded by position to the third parameter of the remote operation.
                b_RetVal = oConObj.RejectButtonDetails(CheckerID, DeleteFlag, WFBID, Login);
                ws.writelog(LogType.Info_Log, "calling RejectButtonDetails  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* Get User Requested Name for Checker Notification */
        public SetupWorkflowService.RequestedBy[] GetRequestedBy(string checkerid)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            // This stays null unless the back end returns an array. An empty result from the back
            // end reaches the caller in whatever form it was sent.
            SetupWorkflowService.RequestedBy[] objretVal = null;
            try
            {
                ws.writelog(LogType.Info_Log, "calling GetRequestedBy from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // The checker id goes through as a string with no parsing, so an id that is not
                // numeric is still sent to the back end.
                objretVal = oConObj.GetRequestedBy(checkerid);
                ws.writelog(LogType.Info_Log, "calling GetRequestedBy from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return objretVal;
        }

        /* Fetch Flow type */
        public wfType[] FetchWorkFlowTypeDetails_Checker(string WTMSearch, string mode)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            // The local uses the full type name, while the method signature uses the wfType alias.
            // They are the same type, so the return needs no conversion.
            SetupWorkflowService.WFTypeMaster_Checker[] objretVal = null;
            try
            {
                ws.writelog(LogType.Info_Log, "calling FetchWorkFlowTypeDetails_Checker from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // Both the search text and the mode are forwarded as given. An empty search string
                // is sent unchanged, and how it is treated is left to the back end.
                objretVal = oConObj.FetchWorkFlowTypeDetails_Checker(WTMSearch, mode);
                ws.writelog(LogType.Info_Log, "calling FetchWorkFlowTypeDetails_Checker from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return objretVal;
        }

        /* Save Flow type */
        public bool SaveWFTypeData_Checker(wfTypeNA[] wftypemaster, string Login)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            // Save and update take wfTypeNA, the plain WFTypeMaster type, while the fetch above
            // returns the _Checker type. A caller must build the plain type itself before saving
            // data it fetched.
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling SaveWFTypeData_Checker  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // The array and the login are sent in one call. The bool result is returned
                // without inspection.
                b_RetVal = oConObj.SaveWFTypeData_Checker(wftypemaster, Login);
                ws.writelog(LogType.Info_Log, "calling SaveWFTypeData_Checker  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* Check Name Duplicate */
        public bool CheckNameDuplicate_Checker(string strName)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            // false is the starting value. When the call succeeds, the method returns exactly what
            // the back end answers for strName.
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling CheckNameDuplicate_Checker  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // The name goes through as given, with no trimming or case change here. Any such
                // matching is left to the back end.
                b_RetVal = oConObj.CheckNameDuplicate_Checker(strName);
                ws.writelog(LogType.Info_Log, "calling CheckNameDuplicate_Checker  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* Update Flow type */
        public bool UpdateWFTypeData_Checker(wfTypeNA[] wftypemaster, string Login)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            // The client reference is local to this call. A new client is opened and closed for
            // each update.
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling UpdateWFTypeData_Checker  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // Update takes the same argument shape as SaveWFTypeData_Checker, and only the
                // remote operation differs.
                b_RetVal = oConObj.UpdateWFTypeData_Checker(wftypemaster, Login);
                ws.writelog(LogType.Info_Log, "calling UpdateWFTypeData_Checker  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }
        /// <summary>
        /// The checker approves one pending workflow-type change by its int id. RejectWFTypeData
        /// below takes the same arguments.
        /// </summary>
        public bool VerifyWFTypeData(int CheckerId, string Login)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling VerifyWFTypeData  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // The int id and the login are forwarded unchanged. The id is not checked for zero
                // or a negative value here.
                b_RetVal = oConObj.VerifyWFTypeData(CheckerId, Login);
                ws.writelog(LogType.Info_Log, "calling VerifyWFTypeData  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }
        /// <summary>
        /// Takes the same int id and login as VerifyWFTypeData but calls the back end's reject
        /// operation. The two methods differ only in the remote call they make and the text they
        /// log.
        /// </summary>
        public bool RejectWFTypeData(int CheckerId, string Login)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling RejectWFTypeData  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                b_RetVal = oConObj.RejectWFTypeData(CheckerId, Login);
                ws.writelog(LogType.Info_Log, "calling RejectWFTypeData  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // A failed reject becomes a fault like every other call here, so the caller never
                // sees a false caused by an error.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* Delete Template & Workflow Mapping */
        public bool DeleteTemplateWorkflowMapping(string TemplateId, string SuperType, string Config, string objectType)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling DeleteTemplateWorkflowMapping  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // All four arguments are strings passed by position. Swapping SuperType and Config
                // would still compile but would send the two values in the wrong places.
                b_RetVal = oConObj.DeleteTemplateWorkflowMapping(TemplateId, SuperType, Config, objectType);
                ws.writelog(LogType.Info_Log, "calling DeleteTemplateWorkflowMapping  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* Fetch Workflow Mapping */
        public WFLTempMap[] GetTemplateWorkflowDetails_Checker(string Mode)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            // This stays null unless the back end returns a mapping array.
            WFLTempMap[] objretVal = null;
            try
            {
                ws.writelog(LogType.Info_Log, "calling GetTemplateWorkflowDetails_Checker from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // This variant forwards a Mode string. GetTemplateWorkflowDetails below calls a
                // different remote operation that takes no arguments.
                objretVal = oConObj.GetTemplateWorkflowDetails_Checker(Mode);
                ws.writelog(LogType.Info_Log, "calling GetTemplateWorkflowDetails_Checker from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return objretVal;
        }

        /* Save Template WorkflowMapping */
        public bool SaveTemplateWorkFlowMapping_Checker(string WTid, string TemplateId, string TemplateName, string WorkflowTypeID, string WorkflowName, string SuperType, string Config, string Login, string objectType, string ActionFlag)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling SaveTemplateWorkFlowMapping_Checker  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // Ten strings are forwarded in the same order as the parameters. Because they
                // share one type, the compiler cannot catch a mismatch in order against the remote
                // signature.
                b_RetVal = oConObj.SaveTemplateWorkFlowMapping_Checker(WTid, TemplateId, TemplateName, WorkflowTypeID, WorkflowName, SuperType, Config, Login, objectType, ActionFlag);
                ws.writelog(LogType.Info_Log, "calling SaveTemplateWorkFlowMapping_Checker  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* Verify Template WorkflowMapping */
        public bool VerifyTemplateWorkFlowMapping(string TemplateId, string WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string ActionFlag, string CheckerID, string workflowName)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();

            // Each of the verify, reject and duplicate-check mapping methods opens its own main
            // workflow client for its single call.
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling VerifyTemplateWorkFlowMapping  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // CheckerID and workflowName come last here, after ActionFlag.
                // RejectTemplateWorkFlowMapping takes the checker id first, so argument order
                // differs between the two.
                b_RetVal = oConObj.VerifyTemplateWorkFlowMapping(TemplateId, WorkflowTypeID, SuperType, Config, Login, objectType, ActionFlag, CheckerID, workflowName);
                ws.writelog(LogType.Info_Log, "calling VerifyTemplateWorkFlowMapping  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* Reject Template WorkflowMapping */
        public bool RejectTemplateWorkFlowMapping(string CheckerID, string Login)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling RejectTemplateWorkFlowMapping  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // Only the checker id and the login are needed to reject a mapping, and both go
                // through unchanged.
                b_RetVal = oConObj.RejectTemplateWorkFlowMapping(CheckerID,Login);
                ws.writelog(LogType.Info_Log, "calling RejectTemplateWorkFlowMapping  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* Duplicate Template WfB Mapping Checker */
        public bool DuplicateMapChecker(string TemplateId, string WorkflowTypeID, string objectType, string Action)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling DuplicateMapChecker  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // The fourth argument is named Action here and ActionFlag in the save and verify
                // mapping methods. It is forwarded by position either way.
                b_RetVal = oConObj.DuplicateMapChecker(TemplateId, WorkflowTypeID, objectType, Action);
                ws.writelog(LogType.Info_Log, "calling DuplicateMapChecker  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            // The bool comes straight from the back end. How a duplicate maps to true or false is
            // decided there.
            return b_RetVal;
        }

        /* Fetch Workflow Mapping */
        public WFLTempMap[] GetTemplateWorkflowDetails()
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            WFLTempMap[] objretVal = null;
            try
            {
                ws.writelog(LogType.Info_Log, "calling GetTemplateWorkflowDetails from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // No arguments are sent, so unlike the Mode-based variant above, any choice of
                // which mappings to return is left to the back end.
                objretVal = oConObj.GetTemplateWorkflowDetails();
                ws.writelog(LogType.Info_Log, "calling GetTemplateWorkflowDetails from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return objretVal;
        }

        /// <summary>
        /// Sends access types with the login of the user making the change, and returns the back
        /// end's bool result.
        /// </summary>
        public bool FillAccessTypes_Checker(SetupWorkflowService.AccessType[] I_FillStruQueue, string Login)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            bool b_RetVal = false;
            try
            {
                ws.writelog(LogType.Info_Log, "calling FillAccessTypes_Checker  from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // The access-type array is sent as given. A null or empty array is not handled
                // here.
                b_RetVal = oConObj.FillAccessTypes_Checker(I_FillStruQueue, Login);
                ws.writelog(LogType.Info_Log, "calling FillAccessTypes_Checker  from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            return b_RetVal;
        }

        /* FirstAccessControl_Checker: retrieves first access data */
        public SetupWorkflowService.FirstAccessDetail_Checker[] FirstAccessControl_Checker(string Mode)
        {
            var ws = new MyLog("Rest API Call");

            if (serPvd == null)
                serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oConObj = null;
            // This starts as null and is replaced only by the back-end result for the given Mode.
            SetupWorkflowService.FirstAccessDetail_Checker[] FAC_Checker = null;
            try
            {
                ws.writelog(LogType.Info_Log, "calling FirstAccessControl_Checker from RestAPISetUpWorkflow start");
                oConObj = serPvd.SetupWorkflowService();
                // Mode is forwarded as given. Which records the mode selects is decided by the
                // back end.
                FAC_Checker = oConObj.FirstAccessControl_Checker(Mode);
                ws.writelog(LogType.Info_Log, "calling FirstAccessControl_Checker from RestAPISetUpWorkflow end");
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
                oConObj = null;
                ws = null;
            }
            // The array is returned after the client has been closed in finally, so the caller
            // receives the value stored before the close.
            return FAC_Checker;
        }


        #endregion
    }
}
