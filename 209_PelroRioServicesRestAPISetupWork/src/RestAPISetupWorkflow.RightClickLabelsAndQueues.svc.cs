/*
 * Exposes user-group mapping, right-click label, queue action, button and queue setup operations
 * by passing each one to the SetupWorkflowService client that the shared serPvd provider hands
 * out. Every method follows the same steps: build a MyLog, create serPvd if it is still null,
 * write a start entry, get the client, make one remote call, write an end entry, and return the
 * result unchanged. Any exception inside the try becomes a FaultException that carries only the
 * innermost exception's message. The finally block closes the setup workflow service through
 * serPvd whether the call succeeded or failed. No argument is checked or changed on the way
 * through.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.RestAPISetupWorkflow.Common;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;
namespace PelroRio.Services.RestAPISetupWorkflow
{
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {
        /// <summary>
        /// check for duplicate User Group Mapping
        /// </summary>
        /// <param name="U_Id"></param>
        /// <param name="U_Id_Mapped"></param>
        /// <returns></returns>
        public bool CheckForDuplicateUserGrpMap(string U_Id, string U_Id_Mapped)
        {

            // The logger and the provider are created before the try. An exception from the MyLog
            // constructor or from new ClientProvider() therefore leaves the method as its own
            // type, not wrapped in a FaultException, and the finally block with its close does not
            // run.
            MyLog log = new MyLog("Rest API Call");

            // Lazy creation of the shared serPvd field. The first call on an instance builds the
            // ClientProvider, and later calls reuse it. The finally block closes the service
            // through it but never sets it back to null, so the same provider serves every later
            // method on this instance.
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            // Starts as false, but that default never reaches the caller. On failure the catch
            // always throws, so the value returned is always the one the remote
            // CheckForDuplicateUserGrpMap gave back.
            bool retVal = false;
            try
            {
                // The start entry is written before the client is obtained. A log with a start
                // line and no matching end line means that getting the client or the remote call
                // threw; the fault text then goes to the caller, not to this log.
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling CheckForDuplicateUserGrpMap from RestAPISetUpWorkflow start");
                // serPvd hands out the client here. Whatever this does to reach the service, the
                // matching close is CloseSetupWorkflowService in the finally block, not a call on
                // oMClient.
                oMClient = serPvd.SetupWorkflowService();
                // Both ids go to the remote check exactly as received. Null or empty strings are
                // not caught here and reach the service as given.
                retVal = oMClient.CheckForDuplicateUserGrpMap(U_Id, U_Id_Mapped);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling CheckForDuplicateUserGrpMap from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {
                // GetBaseException follows the InnerException chain to its innermost exception.
                // For example, a wrapper around a data error reports only the data error's
                // message. The exception type and stack trace are dropped, and the caller gets a
                // plain FaultException with that text as its reason.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs on success and after the fault is thrown alike, so the service is closed
                // before the caller sees either the result or the fault. The null check matters
                // only if serPvd was cleared after the assignment at the top of the method.
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                // Only clears the local references. The client is released through serPvd's close
                // above, not through this variable.
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Insert user group mapping
        /// </summary>
        /// <param name="U_Id"></param>
        /// <param name="U_Id_Mapped"></param>
        /// <returns></returns>
        public bool InsertMapping(string U_Id, string U_Id_Mapped)
        {
            // Uses the same sequence and the same argument pair as CheckForDuplicateUserGrpMap.
            // The duplicate check and this insert are separate remote calls, each followed by its
            // own close, so nothing here joins them into one unit of work. A caller that checks
            // and then inserts makes two round trips.
            MyLog log = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling InsertMapping from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // Returns the remote insert result as it is. Only the service decides what true or
                // false means; this method adds no meaning of its own.
                retVal = oMClient.InsertMapping(U_Id, U_Id_Mapped);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling InsertMapping from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {
                // An insert that fails on the service side reaches the caller as a FaultException
                // with the innermost message, never as a false return.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Delete user group mapping
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteMapping(string id)
        {
            // Takes a single id, not the U_Id pair that InsertMapping uses, and forwards it
            // unchanged.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteMapping from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // The boolean comes straight from the remote delete. An id that matches nothing
                // yields whatever the service returns for that case, not an exception from this
                // method.
                retVal = oMClient.DeleteMapping(id);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteMapping from RestAPISetUpWorkflow end");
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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Insert right clicklabel details
        /// </summary>
        /// <param name="QueueInput"></param>
        /// <returns></returns>
        public bool InsertRightClickLabel(InsertRightClick[] QueueInput)
        {

            // Forwards the whole InsertRightClick array in one remote call. The array is not
            // copied, counted or checked here, so a null or empty array goes to the service as
            // given.
            MyLog log = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling InsertRightClickLabel from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // One call covers every element. If the service fails partway through, this method
                // only sees the thrown exception, which it turns into a fault, or the single
                // boolean the service returns.
                retVal = oMClient.InsertRightClickLabel(QueueInput);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling InsertRightClickLabel from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Load Right Click Label Deatils
        /// </summary>
        /// <param name="QM_ID"></param>
        /// <param name="StrRCLName"></param>
        /// <returns></returns>
        public RightClickLabel[] LoadRightClickLabelDetails(string QM_ID, string StrRCLName)
        {
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            // Declared without a value. The compiler accepts the final return because the only
            // path that reaches it runs through the assignment in the try; the catch always
            // throws.
            RightClickLabel[] retVal;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling LoadRightClickLabelDetails from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();

                // QM_ID and StrRCLName are forwarded in declared order. The array from the service
                // is returned as received, with no copy or filtering, so a null result reaches the
                // caller as null.
                retVal = oMClient.LoadRightClickLabelDetails(QM_ID, StrRCLName);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling LoadRightClickLabelDetails from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Check duplicate Queue Action
        /// </summary>
        /// <param name="I_QBID"></param>
        /// <param name="I_RCAID"></param>
        /// <param name="chkONGrp"></param>
        /// <returns></returns>
        public bool CheckDuplicateQueueAction(string I_QBID, string I_RCAID, bool chkONGrp)
        {
            // chkONGrp is only passed through as a flag. This method gives it no meaning of its
            // own and makes no branch on it.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling CheckDuplicateQueueAction from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();

                // Returns the remote duplicate check result directly. The service decides whether
                // the I_QBID and I_RCAID pair counts as a duplicate, with or without chkONGrp.
                retVal = oMClient.CheckDuplicateQueueAction(I_QBID, I_RCAID, chkONGrp);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling CheckDuplicateQueueAction from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Delete Right Click Label
        /// </summary>
        /// <param name="_QAID"></param>
        /// <returns></returns>
        public bool DeleteRightClickLabel(string _QAID)
        {
            // Forwards _QAID to the remote DeleteRightClickLabel. DeleteRCA further down also
            // takes one string id, but it calls a different remote method.
            MyLog log = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteRightClickLabel from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // The boolean from the service is returned unchanged. Any failure during the
                // delete becomes a FaultException in the catch below.
                retVal = oMClient.DeleteRightClickLabel(_QAID);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteRightClickLabel from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Fill Product Name
        /// </summary>
        /// <param name="I_ProdNm"></param>
        /// <returns></returns>
        public ProductDetail[] FillProductName(string I_ProdNm)
        {
            // Passes I_ProdNm through and returns the ProductDetail array as the service built it.
            // Any matching or filtering on the name happens remotely.
            MyLog log = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            ProductDetail[] retVal;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillProductName from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // ProductDetail[] has no initializer, as in LoadRightClickLabelDetails. Assignment
                // here is the only path to the return.
                retVal = oMClient.FillProductName(I_ProdNm);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillProductName from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Delete RCA
        /// </summary>
        /// <param name="_QA_ID"></param>
        /// <returns></returns>
        public bool DeleteRCA(string _QA_ID)
        {
            // A separate remote operation from DeleteRightClickLabel, though both take a single
            // string id. Which records each one removes is decided by the service.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteRCA from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // _QA_ID is forwarded unchanged, and the remote boolean becomes this method's
                // result.
                retVal = oMClient.DeleteRCA(_QA_ID);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteRCA from RestAPISetUpWorkflow end");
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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Button Details
        /// </summary>
        /// <param name="QM_ID"></param>
        /// <returns></returns>
        public Queue_Button_Detail[] ButtonDetails(string QM_ID)
        {
            // Reads Queue_Button_Detail records for QM_ID. InsertUpdateButtonDetails below accepts
            // an array of the same type, so records loaded here can be sent back to it.
            MyLog log = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            Queue_Button_Detail[] retVal;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling ButtonDetails from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // The array is returned as received. A null or empty result is passed on without
                // change.
                retVal = oMClient.ButtonDetails(QM_ID);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling ButtonDetails from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Insert Update Button Details
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool InsertUpdateButtonDetails(Queue_Button_Detail[] input)
        {
            // Sends the whole Queue_Button_Detail array in one remote call. Whether each element
            // is inserted or updated is decided by the service; this method does not look at the
            // elements.
            MyLog log = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling InsertUpdateButtonDetails from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // The service's single boolean stands for the whole array. No per-element result
                // is available through this method.
                retVal = oMClient.InsertUpdateButtonDetails(input);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling InsertUpdateButtonDetails from RestAPISetUpWorkflow end");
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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Check DuplicateButton
        /// </summary>
        /// <param name="I_QBID"></param>
        /// <param name="I_QBQMID"></param>
        /// <returns></returns>
        public bool CheckDuplicateButton(string I_QBID, string I_QBQMID)
        {
            // Forwards the I_QBID and I_QBQMID pair to the remote duplicate check in declared
            // order. The pair is not validated here.
            MyLog log = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling CheckDuplicateButton from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // A true or false from the service is returned directly. Only a thrown exception
                // becomes a fault.
                retVal = oMClient.CheckDuplicateButton(I_QBID, I_QBQMID);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling CheckDuplicateButton from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Delete Button Details
        /// </summary>
        /// <param name="_QBID"></param>
        /// <returns></returns>
        public bool DeleteButtonDetails(string _QBID)
        {
            // Forwards _QBID to the remote delete. The id form matches the I_QBID taken by
            // CheckDuplicateButton, but nothing here links the two calls.
            MyLog log = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteButtonDetails from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // The remote result is returned unchanged, and the finally block still closes the
                // service afterwards.
                retVal = oMClient.DeleteButtonDetails(_QBID);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteButtonDetails from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Button Details Caption
        /// </summary>
        /// <param name="QM_ID"></param>
        /// <param name="flag_sqfq"></param>
        /// <param name="StrRCLName"></param>
        /// <returns></returns>
        public ButtonDetail[] ButtonDetailsCaption(string QM_ID,  bool flag_sqfq,string StrRCLName)
        {
            // Returns ButtonDetail records, the same type that SaveButtonDetails accepts. Both
            // methods take flag_sqfq and forward it unchanged, so the flag has the same meaning in
            // each only as far as the service treats it that way.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            ButtonDetail[] retVal;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling ButtonDetailsCaption from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                
                // The arguments go in the same order as the parameters: QM_ID, flag_sqfq,
                // StrRCLName. LoadRightClickLabelDetails takes QM_ID and StrRCLName without the
                // flag.
                retVal = oMClient.ButtonDetailsCaption(QM_ID,  flag_sqfq,StrRCLName);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling ButtonDetailsCaption from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Get Count
        /// </summary>
        /// <returns></returns>
        public bool GET_Count()
        {
            // Takes no input and returns the remote bool directly. The service alone decides what
            // is counted and what a true result means.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GET_Count from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // This is the only remote call in this class that takes no arguments. Its result
                // still passes through the same log, fault and close handling.
                retVal = oMClient.GET_Count();
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GET_Count from RestAPISetUpWorkflow end");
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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Save Button Details
        /// </summary>
        /// <param name="SaveButtonMasterData"></param>
        /// <param name="flag_sqfq"></param>
        /// <param name="Login"></param>
        /// <returns></returns>
        public bool SaveButtonDetails(ButtonDetail[] SaveButtonMasterData, bool flag_sqfq, string Login)
        {
            // Forwards the ButtonDetail array, flag_sqfq and Login together in one call. Login is
            // passed as text and is not checked or used by this method.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SaveButtonDetails from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // The array is not copied, so elements are sent to the service exactly as the
                // caller filled them.
                retVal = oMClient.SaveButtonDetails(SaveButtonMasterData, flag_sqfq, Login);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SaveButtonDetails from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Delete Queue
        /// </summary>
        /// <param name="I_FillStruAddQueue"></param>
        /// <param name="Login"></param>
        /// <returns></returns>
        public bool DeleteQueue(AddQueueInput[] I_FillStruAddQueue,string Login)
        {
            // Takes the same AddQueueInput[] type and Login string as InsertQueue. Here they go to
            // the remote delete, with no check of their contents.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal = false;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteQueue from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // A single boolean covers the whole array. A failure becomes a FaultException,
                // never a false return from this method.
                retVal = oMClient.DeleteQueue(I_FillStruAddQueue,Login);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteQueue from RestAPISetUpWorkflow end");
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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Fill Exiting Queue
        /// </summary>
        /// <param name="intProdCode"></param>
        /// <param name="intProdName"></param>
        /// <param name="intWFTypeID"></param>
        /// <param name="I_QueueNm"></param>
        /// <returns></returns>
        public QueueDetails[] FillExistingQueue(string intProdCode, string intProdName, string intWFTypeID,string I_QueueNm)
        {
            // The first three parameters carry an int prefix but are strings. They are forwarded
            // as text with no parsing, so no number conversion can fail in this method.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            QueueDetails[] retVal;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillExistingQueue from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();

                // All four values go to the service in declared order, and the QueueDetails array
                // it returns is handed back as received.
                retVal = oMClient.FillExistingQueue(intProdCode, intProdName, intWFTypeID,I_QueueNm);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillExistingQueue from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Fill Product Code
        /// </summary>
        /// <param name="EntityID"></param>
        /// <param name="I_SchemeNM"></param>
        /// <returns></returns>
        public SchemeDetail[] FillProductCode(long EntityID,string I_SchemeNM)
        {
            // EntityID is a long and goes to the service with no range check, so zero or negative
            // values are passed on as given.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            SchemeDetail[] retVal;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillProductCode from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();

                // The SchemeDetail array is returned unchanged, and I_SchemeNM is forwarded with
                // no trimming.
                retVal = oMClient.FillProductCode(EntityID, I_SchemeNM);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillProductCode from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Fill Product ID Scheme ID
        /// </summary>
        /// <param name="strProdName"></param>
        /// <param name="strSchemeName"></param>
        /// <returns></returns>
        public string FillProductIDSchemeID(string strProdName, string strSchemeName)
        {
            // Returns a single string built by the service from the product and scheme names. A
            // null string from the service comes back as null.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            string retVal;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillProductIDSchemeID from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();

                // strProdName and strSchemeName keep their order on the way to the service.
                retVal = oMClient.FillProductIDSchemeID(strProdName, strSchemeName);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillProductIDSchemeID from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Fill Success Queue Name
        /// </summary>
        /// <param name="strSuccessQueue"></param>
        /// <returns></returns>
        public string FillSuccessQueueName(string strSuccessQueue)
        {
            // Forwards strSuccessQueue and returns the service's string as is. FillFailQueueName
            // below does the same with its own remote method.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            string retVal;
            try
            {
                // The start text here has two spaces after "calling", and the end text has two
                // spaces before "from". Log searches have to match this spacing exactly.
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  FillSuccessQueueName from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();

                retVal = oMClient.FillSuccessQueueName(strSuccessQueue);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillSuccessQueueName  from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Fill Fail Queue Name
        /// </summary>
        /// <param name="strfailQueue"></param>
        /// <returns></returns>
        public string FillFailQueueName(string strfailQueue)
        {
            // Forwards strfailQueue to the remote FillFailQueueName and returns its string
            // unchanged.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            string retVal;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillFailQueueName from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();

                retVal = oMClient.FillFailQueueName(strfailQueue);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillFailQueueName from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Fill GL Account No
        /// </summary>
        /// <param name="intProdCode"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        public GL_Account_MasterDetail[] FillGLAccountNo(int intProdCode, long EntityID)
        {
            // Here intProdCode is an int, while FillExistingQueue takes a string of the same name.
            // A caller that holds the code as text must convert it before calling this method.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            GL_Account_MasterDetail[] retVal;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillGLAccountNo from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // Both values are sent as received, and the GL_Account_MasterDetail array is
                // returned without change.
                retVal = oMClient.FillGLAccountNo(intProdCode, EntityID);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillGLAccountNo from RestAPISetUpWorkflow end");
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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Intert Queue
        /// </summary>
        /// <param name="I_FillStruAddQueue"></param>
        /// <param name="strSchemeID"></param>
        /// <param name="intProdid"></param>
        /// <param name="intWFTypeID"></param>
        /// <param name="Login"></param>
        /// <returns></returns>
        public bool InsertQueue(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID,string Login)
        {
            // Takes the AddQueueInput[] type that DeleteQueue also takes, plus three ints and
            // Login. strSchemeID is an int despite its prefix and is passed without conversion.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            bool retVal=false;
            try
            {
                // The start and end entries for this method read "calling   from InsertQueue", not
                // the "calling X from RestAPISetUpWorkflow" form the other methods use. Log
                // searches have to use this text.
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling   from InsertQueue start");
                oMClient = serPvd.SetupWorkflowService();
                // The arguments keep the parameter order, and the remote boolean becomes this
                // method's result.
                retVal = oMClient.InsertQueue(I_FillStruAddQueue, strSchemeID, intProdid,intWFTypeID,Login);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling   from InsertQueue end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }

        /// <summary>
        /// Fill Queue Designer
        /// </summary>
        /// <param name="I_StrAliasCode"></param>
        /// <param name="I_StrProductcode"></param>
        /// <param name="I_StrWFType_Id"></param>
        /// <param name="I_QmSuccessQueue"></param>
        /// <param name="I_QmFailQueue"></param>
        /// <param name="i_BkQueueName"></param>
        /// <returns></returns>
        public QueueDetails[] FillQueueDesigner(string I_StrAliasCode, string I_StrProductcode, string I_StrWFType_Id, string I_QmSuccessQueue, string I_QmFailQueue, string i_BkQueueName)
        {
            // Forwards six strings in declared order and returns the QueueDetails array as
            // received. None of the values is checked or combined here.
            MyLog log = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            SetupWorkflowService.ISetupWorkflow oMClient = null;
            QueueDetails[] retVal;
            try
            {
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillQueueDesigner  from RestAPISetUpWorkflow start");
                oMClient = serPvd.SetupWorkflowService();
                // This is the widest call in this class. The success, fail and i_BkQueueName
                // values go to the service as separate arguments, with nothing resolved locally
                // first.
                retVal = oMClient.FillQueueDesigner(I_StrAliasCode, I_StrProductcode,I_StrWFType_Id,I_QmSuccessQueue,I_QmFailQueue,i_BkQueueName);
                log.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling FillQueueDesigner  from RestAPISetUpWorkflow end");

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
                oMClient = null;
                log = null;
            }
            return retVal;
        }
    }
}
