/*
 * Forwards queue setup requests to a setup workflow service and hands back its answers unchanged.
 * Every method follows the same sequence: make sure the shared serPvd field holds a
 * ClientProvider, get an ISetupWorkflow proxy from it, write a start debug line, call the proxy
 * method of the same name with the arguments in the same order, write an end debug line, and close
 * the service in a finally block. Any exception from opening or calling the service is rethrown as
 * a FaultException carrying only the innermost exception's message. None of the methods validates,
 * converts or caches anything, so the result is exactly what the proxy returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using PelroRio.Services.RestAPISetupWorkflow.Common;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;



namespace PelroRio.Services.RestAPISetupWorkflow
{
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {
        /// <summary>
        /// To Save Queue name in respective tables
        /// </summary>
        /// <param name="I_StrQueueName"></param>
        /// <param name="I_StrAliasCode"></param>
        /// <param name="I_StrProductcode"></param>
        /// <param name="intWFTypeId"></param>
        /// <returns>Success/Failure</returns>
        public bool SaveQueueName(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login)
        {

            // A new logger is created on each call. Both debug lines below go through it, and it
            // is dropped when the method ends.
            MyLog objLog = new MyLog("Rest API Call");
            // serPvd is a field shared by every method of this class. It is created lazily on
            // first use and then reused, so this assignment runs again only if the field has been
            // set back to null.
            if (serPvd == null) serPvd = new ClientProvider();
            // The proxy is declared outside the try so the finally block can clear it on both the
            // success and the failure path.
            ISetupWorkflow proxy = null;
            // The false here is never returned after a failure, because every failure path
            // rethrows. It only gives flag a definite value before the try.
            bool flag = false;

            try
            {
                // The start line is written before the proxy is fetched. A start entry with no
                // matching end entry in the debug log therefore means that opening or calling the
                // service threw.
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  SaveQueueName from RestAPISetUpWorkflow start");
                // The proxy must come from serPvd before any service call. This step pairs with
                // the CloseSetupWorkflowService call in the finally block.
                proxy = serPvd.SetupWorkflowService();
                // The arguments, including Login, reach the service in the order received. The
                // service's boolean becomes the return value without any local check.
                flag = proxy.SaveQueueName(I_StrQueueName, I_StrAliasCode, I_StrProductcode, intWFTypeId, Login);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  SaveQueueName  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                // GetBaseException follows the InnerException chain to its end. If exception A
                // wraps B, which wraps C, the fault carries C's message. The original exception
                // type and stack trace are not passed on to the caller.
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                // This check guards the close. CloseSetupWorkflowService runs on the success path
                // and on every failure path, including when SetupWorkflowService itself threw.
                if (serPvd != null)
                {
                    // If closing throws, that exception leaves the method instead of the result or
                    // the FaultException above, because an exception raised in finally replaces
                    // the one in flight.
                    serPvd.CloseSetupWorkflowService();
                }
                // Setting these locals to null only drops references. Nothing is disposed by these
                // two lines.
                proxy = null;
                objLog = null;
            }
            // This line is reached only when the proxy call returned normally, so flag holds the
            // service's answer.
            return flag;
        }
        /// <summary>
        /// To get userGrpDetails for a queue 
        /// </summary>
        /// <param name="I_strUserName"></param>
        /// <param name="Int_QueueID"></param>
        /// <param name="Export"></param>
        /// <returns>Usrgrp Object</returns>
        public QueueUserGrp[] QueueUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export)
        {
            MyLog objLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            // res stays null until the service answers. A null or empty array from the service is
            // passed back as is, so callers must handle both.
            QueueUserGrp[] res = null;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling QueueUserGroupDetails  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                 // The Export flag is forwarded without interpretation. Any effect it has on the
                 // returned rows is decided by the service, not here.
                 res = proxy.QueueUserGroupDetails(I_strUserName, Int_QueueID, Export);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling QueueUserGroupDetails  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                // As in the other wrappers, only the innermost message survives. Callers cannot
                // tell a connection failure from a service-side error by exception type.
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    // Each call does its own open and close through serPvd. An earlier call's
                    // proxy is never reused here, because proxy is a fresh local each time.
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The array reference from the service is returned directly, with no copying or
            // filtering.
            return res;
        }
        /// <summary>
        /// To save Q userGrp object
        /// </summary>
        /// <param name="Qusergrp"></param>
        /// <returns>Success/Fail</returns>
        public bool SaveQUserGroup(QUsrGrpInput[] Qusergrp, string Login)
        {
            
            MyLog objLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            // The false is only the value before the call. A thrown error never lets this method
            // return false.
            bool flag= false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling SaveQUserGroup  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
            // The whole Qusergrp array is sent in one service call. This method does not inspect
            // it, so a null or empty array reaches the service unchanged.
            flag = proxy.SaveQUserGroup(Qusergrp, Login);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling SaveQUserGroup  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                // The FaultException is built from the message text alone, so any fault detail the
                // service sent is reduced to that string.
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The result is true or false as reported by the service, with no local post-check.
            return flag;
        }
        /// <summary>
        /// To save Allow Queue Grp 
        /// </summary>
        /// <param name="input"></param>
        /// <returns>Success/Failure</returns>
        public bool SaveAllowedQueue(Queue_Change_Status[] input, string Login)
        {
            
            MyLog objLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            // flag keeps this default only until the service call assigns it.
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling SaveAllowedQueue  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // All Queue_Change_Status entries go to the service together with Login in a
                // single call. Nothing is filtered, deduplicated or validated on this side.
                flag = proxy.SaveAllowedQueue(input, Login);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling SaveAllowedQueue  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                // The caller gets a FaultException whatever the original exception type was.
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    // Closing happens even when the save threw, so a failed save does not leave
                    // the service open through this wrapper.
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            return flag;
        }
        /// <summary>
        /// To check User Details
        /// </summary>
        /// <param name="I_QID"></param>
        /// <param name="I_UserID"></param>
        /// <param name="chkONGrp"></param>
        /// <returns>Success /Failure</returns>
        public bool CheckDuplicate(string I_QID, string I_UserID, bool chkONGrp, string I_forAllowedQueue)
        {
            
            MyLog objLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            // The default false is overwritten by the service's answer on success and never
            // returned on failure.
            bool flag = false;
            
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling CheckDuplicate  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // chkONGrp and I_forAllowedQueue are passed through unchanged, and no Login is
                // sent. Which check the service performs is decided there, not in this wrapper.
                flag = proxy.CheckDuplicate(I_QID, I_UserID, chkONGrp, I_forAllowedQueue);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling CheckDuplicate  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The boolean is returned exactly as the service produced it.
            return flag;
        }
        /// <summary>
        /// To delete Unchecked Q User Group 
        /// </summary>
        /// <param name="I_UnchkedUser"></param>
        /// <param name="I_QueueID"></param>
        /// <returns>Success/Failure</returns>
        public bool DeleteUncheckedQUserGrp(string Login, string I_UnchkedUser, string I_QueueID, string I_forAllowedQueue)
        {
            
            MyLog objLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            // flag is assigned only from the service call below.
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling DeleteUncheckedQUserGrp  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // Login is the first argument here, while most methods in this class take it last.
                // All four parameters are strings, so a swapped order would still compile. Keep
                // the argument order aligned with the proxy's signature.
                flag = proxy.DeleteUncheckedQUserGrp(Login, I_UnchkedUser, I_QueueID, I_forAllowedQueue);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling DeleteUncheckedQUserGrp  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                // The base exception message becomes the fault text. An exception with no inner
                // exception uses its own message.
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The service's answer is returned only after the close in finally has run.
            return flag;
        }
        /// <summary>
        /// To Update Queue Name
        /// </summary>
        /// <param name="QID"></param>
        /// <param name="I_CurrentQName"></param>
        /// <param name="I_NewQName"></param>
        /// <param name="I_ProdID"></param>
        /// <param name="I_SchemeId"></param>
        /// <param name="I_WFtypeId"></param>
        /// <returns>Success/Failure</returns>
        public bool UpdateEditedQueueName(string QID, string I_CurrentQName, string I_NewQName, string I_ProdID, string I_SchemeId, string I_WFtypeId, string Login)
        {

            MyLog objLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            // The default is only a placeholder. Success returns the service's value, and failure
            // throws.
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling UpdateEditedQueueName  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // QID, the current and new names, the three ids and Login are all strings, seven
                // in total. Their positions are the only thing tying them to the service
                // parameters.
                flag = proxy.UpdateEditedQueueName(QID, I_CurrentQName, I_NewQName, I_ProdID, I_SchemeId, I_WFtypeId, Login);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling UpdateEditedQueueName  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                // Errors from the rename reach the caller as a FaultException with the innermost
                // message only.
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            return flag;
        }
        /// <summary>
        /// Returns the service's boolean for a queue name checked against the given product, scheme
        /// and workflow type ids, without sending Login. Like the other wrappers, it opens the
        /// service, makes one call and closes it.
        /// </summary>
        public bool CheckQueueName(string I_CurrentQName, string I_ProdID, string I_SchemeId, string I_WFtypeId)
        {
            
            MyLog objLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling CheckQueueName  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // The four strings are passed in declaration order and are not trimmed or checked
                // for null first.
                flag = proxy.CheckQueueName(I_CurrentQName, I_ProdID, I_SchemeId, I_WFtypeId);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling CheckQueueName  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    // The close runs even when the lookup threw.
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            return flag;
        }
        /// <summary>
        /// To Insert Queue Names into respective tables
        /// </summary>
        /// <param name="import"></param>
        /// <param name="intSchemeCode"></param>
        /// <param name="intProdID"></param>
        /// <param name="intWFTypeID"></param>
        /// <param name="I_SuccessQId"></param>
        /// <param name="I_FailQId"></param>
        /// <returns>Success/Failure</returns>
        public string InsertFromExcelQueue(ImportFromExcel[] import, string intSchemeCode, string intProdID, int intWFTypeID, string I_SuccessQId, string I_FailQId)
        {
            MyLog objLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            // strFlag starts empty but is returned only after a successful call, so the caller
            // always gets the service's string, which may itself be null.
            string strFlag = "";
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling InsertFromExcelQueue  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // This import returns a string rather than a boolean, takes no Login, and sends
                // the whole import array in a single call.
                strFlag = proxy.InsertFromExcelQueue(import, intSchemeCode, intProdID, intWFTypeID, I_SuccessQId, I_FailQId);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling InsertFromExcelQueue  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                // A failure inside the import surfaces only as the innermost message, so any
                // partial-import detail is lost unless the service put it in that text.
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            return strFlag;
        }

        /// <summary>
        /// Forwards an import array plus ten scalar arguments, including Login and I_Mode, to the
        /// service's update call and returns its boolean unchanged.
        /// </summary>
        public bool UpdateFromExcelQueue(ImportFromExcel[] import, string intProdCode, string intProdName, int intWFTypeID, string I_SuccessQId, string I_FailQId, string I_QueueNm, string i_QID, string i_BkClickQ, string Login, string I_Mode)
        {
            MyLog objLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  UpdateFromExcelQueue from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // The eleven arguments are passed in declaration order. Nine of them are strings,
                // so a misplaced argument would still compile and would reach the wrong service
                // parameter.
                flag = proxy.UpdateFromExcelQueue(import, intProdCode, intProdName, intWFTypeID, I_SuccessQId, I_FailQId, I_QueueNm, i_QID, i_BkClickQ, Login, I_Mode);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling UpdateFromExcelQueue  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                // Same fault translation as the other methods, so only a message string describes
                // why the update failed.
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The return value is the service's boolean.
            return flag;
        }

        /// <summary>
        /// To get userGrpDetails for a queue 
        /// </summary>
        /// <param name="Int_QueueID"></param>
        /// <returns>Usrgrp Object</returns>
        public QueueUserGrp[] UserGroupDetailsForExport(string Int_QueueID)
        {

            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            // datapackage stays null if the call never completes. In that case the method throws
            // instead of returning it.
            QueueUserGrp[] datapackage = null;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  UserGroupDetailsForExport from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // The queue id goes over as a string here, while QueueUserGroupDetails takes an
                // int id plus a user name. The returned array is passed back untouched.
                datapackage = proxy.UserGroupDetailsForExport(Int_QueueID);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  UserGroupDetailsForExport from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // A null from the service is returned as null, not replaced with an empty array.
            return datapackage;
        }
        /// <summary>
        /// To get Right Click Labels details for a queue 
        /// </summary>
        /// <param name="QueueID"></param>
        /// <returns>RCAActions Object</returns>
        public QueueActionRC[] RightClicklabelDetailsForExport(string QueueID)
        {

            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            // This local receives the service's array of right-click action rows for one queue.
            QueueActionRC[] datapackage = null;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  RightClicklabelDetailsForExport from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // QueueID is forwarded as given, with no parsing into a number on this side.
                datapackage = proxy.RightClicklabelDetailsForExport(QueueID);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  RightClicklabelDetailsForExport  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The array is returned exactly as received.
            return datapackage;
        }
        /// <summary>
        /// To check group exist for an user or not 
        /// </summary>
        /// <param name="StrUserNM"></param>
        /// <returns></returns>
        public bool ChkUserGroupExist(string StrUserNM)
        {

            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            // flag defaults to false until the service answers.
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  ChkUserGroupExist from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // Only the user name is sent. Whether a group exists is decided entirely by the
                // service's boolean.
                flag = proxy.ChkUserGroupExist(StrUserNM);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  ChkUserGroupExist from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // A failed call never returns false from here, because it throws before reaching this
            // line.
            return flag;
        }
        /// <summary>
        /// To check labelName with status Available for an user 
        /// </summary>
        /// <param name="StrRCALabel"></param>
        /// <returns></returns>
        public RCADetails[] ChkRCALabelExist(string StrRCALabel)
        {

            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            // Despite its name, this local holds an RCADetails array from the service, or null
            // before the call completes.
            RCADetails[] flag = null;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling ChkRCALabelExist  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // The label is sent as one string. What counts as a match is decided by the
                // service.
                flag = proxy.ChkRCALabelExist(StrRCALabel);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling ChkRCALabelExist  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The caller gets the array as produced, which may be null or empty.
            return flag;
        }
        /// <summary>
        /// To fetch the nextstepqid for a queue
        /// </summary>
        /// <param name="StrUserNM"></param>
        /// <param name="QName"></param>
        /// <param name="I_SchemeNM"></param>
        /// <param name="I_ProductNM"></param>
        /// <param name="I_WorkFlowTypeNM"></param>
        /// <returns></returns>
        public string NextStepQID(string StrUserNM, string QName, string I_SchemeNM, string I_ProductNM, string I_WorkFlowTypeNM)
        {

            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            // The empty string is only the starting value. A successful call returns whatever
            // string the service gives.
            string flag = "";
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling NextStepQID from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // Five names go to the service, and its string answer is returned unmodified. No
                // conversion to a number or empty-string check happens here.
                flag = proxy.NextStepQID(StrUserNM, QName, I_SchemeNM, I_ProductNM, I_WorkFlowTypeNM);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling NextStepQID from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The service's string is returned after the close in finally.
            return flag;
        }
        /// <summary>
        /// to import Q userGrp for queues
        /// </summary>
        /// <param name="I_NewQ_ID"></param>
        /// <param name="StrUserGrp"></param>
        /// <returns></returns>
        public bool ImportQUserGroup(string I_NewQ_ID, string StrUserGrp, string Login)
        {

            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            // flag is set only by the service call.
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  ImportQUserGroup from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // StrUserGrp is sent as one string. This method does no splitting or checking of
                // it.
                flag = proxy.ImportQUserGroup(I_NewQ_ID, StrUserGrp, Login);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  ImportQUserGroup from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The result is the service's boolean for the import.
            return flag;
        }
        /// <summary>
        /// to import Button for queues
        /// </summary>
        /// <param name="Button_Title"></param>
        /// <param name="Button_Execute_SP"></param>
        /// <param name="I_NewQ_ID"></param>
        /// <param name="I_NextStepQID"></param>
        /// <param name="I_MODE"></param>
        /// <returns></returns>
        public bool ImportButtonsDetails(string Button_Title, string Button_Execute_SP, string I_NewQ_ID, string I_NextStepQID, string I_MODE)
        {

            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            // The default is replaced on success and unused on failure.
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  ImportButtonsDetails from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // No Login is passed, unlike ImportQUserGroup and ImportRCLDetails.
                // Button_Execute_SP and I_MODE are forwarded exactly as given.
                flag = proxy.ImportButtonsDetails(Button_Title, Button_Execute_SP, I_NewQ_ID, I_NextStepQID, I_MODE);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  ImportButtonsDetails from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The service's boolean result is returned unchanged.
            return flag;
        }
        /// <summary>
        /// to import Right Click Action(RightClickLables) for queues
        /// </summary>
        /// <param name="RCA_Label"></param>
        /// <param name="App_Name"></param>
        /// <param name="QA_Display_Sequence"></param>
        /// <param name="I_NewQ_ID"></param>
        /// <param name="IntRCA_Id"></param>
        /// <returns>success/fail</returns>
        public bool ImportRCLDetails(string RCA_Label, string App_Name, string QA_Display_Sequence, string I_NewQ_ID, int IntRCA_Id, string Login)
        {

            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            // flag holds the service's answer once the call returns.
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling ImportRCLDetails  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // IntRCA_Id is the only int. QA_Display_Sequence is passed as a string and not
                // parsed here, so a non-numeric value reaches the service unchanged.
                flag = proxy.ImportRCLDetails(RCA_Label, App_Name, QA_Display_Sequence, I_NewQ_ID, IntRCA_Id, Login);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling ImportRCLDetails  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The returned value reports success or failure as the service decided.
            return flag;
        }
        /// <summary>
        /// to import Allowed Queue Details for queues
        /// </summary>
        /// <param name="QM_ID"></param>
        /// <param name="QCS_Allowed_Queue_ID"></param>
        /// <param name="I_NewQ_ID"></param>
        /// <returns>success/fail</returns>
        public bool ImportAllowedQDetails(string QM_ID, string QCS_Allowed_Queue_ID, string I_NewQ_ID, string Login, string IUFlag)
        {

            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            // flag is assigned only from the service.
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling ImportAllowedQDetails  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // IUFlag goes last, after Login. Both are passed through without checks.
                flag = proxy.ImportAllowedQDetails(QM_ID, QCS_Allowed_Queue_ID, I_NewQ_ID, Login, IUFlag);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling ImportAllowedQDetails  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The result comes straight from the service.
            return flag;
        }
        /// <summary>
        /// To delete existing data for Queues in Export()
        /// </summary>
        /// <param name="I_Q_ID"></param>
        /// <returns></returns>
        public bool DeleteExstingData(string I_Q_ID, string Login)
        {

            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            // The default value is never returned on an exception path.
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling DeleteExstingData  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // Only the queue id and Login are sent. This wrapper adds no confirmation or
                // existence check before the service call.
                flag = proxy.DeleteExstingData(I_Q_ID, Login);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling DeleteExstingData  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The boolean from the service is returned after the close.
            return flag;
        }

        /// <summary>
        /// Sends the product code, product name, workflow type id and strStatus to the service and
        /// returns its boolean. All four arrive as strings and are not parsed or checked here.
        /// </summary>
        public bool CheckQMStatus(string intProdCode, string intProdName, string intWFTypeID, string strStatus)
        {
            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            bool flag = false;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling CheckQMStatus  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // The arguments are forwarded in declaration order.
                flag = proxy.CheckQMStatus(intProdCode, intProdName, intWFTypeID, strStatus);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling CheckQMStatus  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The result is the service's answer, returned after the close.
            return flag;
        }
        /// <summary>
        /// To view the allowed Queue info for a queue
        /// </summary>
        /// <param name="Int_QueueID"></param>
        /// <returns></returns>
        public AllowedQueueDetails[] AllowQueueDetails(string I_strQName, int Int_QueueID, string I_StrWFType_Id_)
        {
            
            MyLog objLog = new MyLog("Rest API Call");
            if (serPvd == null) serPvd = new ClientProvider();
            ISetupWorkflow proxy = null;
            // Qinfo stays null unless the service call returns.
            AllowedQueueDetails[] Qinfo = null;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling AllowQueueDetails  from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // The call mixes a string name, an int queue id and a string type id.
                // AllowedQueueDetailsForExport below takes only a string id.
                Qinfo = proxy.AllowQueueDetails(I_strQName, Int_QueueID, I_StrWFType_Id_);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling AllowQueueDetails  from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The array reference is returned as the service supplied it.
            return Qinfo;
        }
        /// <summary>
        /// To view the allowed Queue info for export
        /// </summary>
        /// <param name="Int_QueueID"></param>
        /// <returns></returns>
        public AllowedQueueDetails[] AllowedQueueDetailsForExport(string Int_QueueID)
        {
            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            // datapackage is filled only by the service call.
            AllowedQueueDetails[] datapackage = null;
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  AllowedQueueDetailsForExport from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // The id is forwarded as a string, and the export rows come back unchanged.
                datapackage = proxy.AllowedQueueDetailsForExport(Int_QueueID);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  AllowedQueueDetailsForExport from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // A null or empty array from the service passes through to the caller.
            return datapackage;
        }
        /// <summary>
        /// To Update Queue Colour
        /// </summary>
        /// <param name="QueueID"></param>
        /// <param name="QueueColourCode"></param>
        /// <returns>Success/Failure</returns>
        public bool UpdateQueueColour(long QueueID, long QueueColourCode)
        {
            MyLog objLog = new MyLog("Rest API Call");

            if (serPvd == null) serPvd = new ClientProvider();
           ISetupWorkflow proxy = null;
            // flag keeps false only until the service answers.
            bool flag = false;
            
            try
            {
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  UpdateQueueColour from RestAPISetUpWorkflow start");
                proxy = serPvd.SetupWorkflowService();
                // Both values are long and are sent without any range check, so a negative or zero
                // value reaches the service as is.
                flag = proxy.UpdateQueueColour(QueueID, QueueColourCode);
                objLog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling  UpdateQueueColour from RestAPISetUpWorkflow end");
            }
            catch (System.Exception exp)
            {
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message.ToString());
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                proxy = null;
                objLog = null;
            }
            // The service's boolean is returned once the finally block has closed the service.
            return flag;
        }
    }
}
