/*
 * Applies batches of workflow setup records through the data layer held in oDB. The records are
 * queue background actions, workflow entity mappings, buttons, sequence settings, blotter
 * metadata, queues and workflow types. Most batch methods wrap each element in a one-element list
 * or array, call the matching DB_Setup method and count the calls that report success. The Checker
 * variants call a separate set of data-layer methods, and some of them report a single bool for
 * the whole batch. Most methods open a MyLog for the given user or "System" and log entry and exit
 * around the work. Failures are mostly rethrown as a FaultException carrying the innermost
 * exception's message, so clients see only that text.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.SetupWorkflow.Common;
using PelroRio.Services.SetupWorkflow.DB_Helper;
using PelroRio.DataContracts.WorkflowBlotterMetadata;
namespace PelroRio.Services.SetupWorkflow
{   
    /// <summary>
    /// Every method in an instance shares the single DB_Setup created with the object, so all data
    /// access in one instance goes through the same oDB.
    /// </summary>
    public class SetupWorkflow_MultiEdit : ISetupWorkflow_MultiEdit
    {
         #region External Services & Objects Used

        //Objects
        DB_Setup oDB = new DB_Setup();

        #endregion
       #region IUD QBA and WEM for Multi Edit - Start

        /// <summary>
        /// Saves queue background actions one record at a time, with the duplicate check choosing
        /// the mode: false sends INSERT and true sends UPDATE. The return is the number of records
        /// whose call reported success, so a batch of 3 where the second save returns false yields
        /// 2. A null or empty list returns 0 without touching the database. An exception on any
        /// record stops the loop and surfaces as a FaultException, so no count is returned for the
        /// records already sent.
        /// </summary>
        public long iudQBAdetails_multiEdit(List<QueueBackgroundActions> qbaDetails, string user)
        {
            long iResult = 0;
            MyLog objLog = new MyLog(user);
            objLog.writeMethodEntry();

            // Created lazily on the first record and reused as a one-element list, because
            // iudQBAdetails takes a list rather than a single record.
            List<QueueBackgroundActions> tempList = null;
            try
            {
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "QBA Starts");
               
                // Null and empty input both skip the loop, so only the start and end log entries
                // are written and 0 is returned.
                if (qbaDetails != null && qbaDetails.Count > 0)
                {
                    foreach (QueueBackgroundActions qba in qbaDetails)
                    {
                        // A false result means the check found no existing record, so the action
                        // is inserted; otherwise the existing row is updated.
                        if (!oDB.CheckInsertUpdateDuplicateQueueBackgroundActionsRecord(qba))
                        {

                            if (tempList == null)
                            {
                                tempList = new List<QueueBackgroundActions>();
                            }
                            // tempList is cleared before each use, so each call receives only the
                            // current record.
                            tempList.Clear();
                            tempList.Insert(0, qba);

                            // Only a true return from the data layer is counted; a false return is
                            // skipped silently and the loop moves on to the next record.
                            if (oDB.iudQBAdetails(tempList, "INSERT", user))
                                iResult++;
                        }
                        else
                        {
                            if (tempList == null)
                            {
                                tempList = new List<QueueBackgroundActions>();
                            }
                            tempList.Clear();
                            tempList.Insert(0, qba);

                            if (oDB.iudQBAdetails(tempList, "UPDATE", user))
                                iResult++;
                        }
                    }
                }
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "QBA Ends");
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                // Runs on both the success and the fault path, so the exit entry is logged even
                // when the method throws.
                objLog.writeMethodExit();
                objLog = null;
                tempList = null;
            }
            return iResult;
        }

        /// <summary>
        /// Deletes each queue background action with its own DELETE call and returns how many calls
        /// reported success. There is no duplicate check here, so every record is sent as a delete.
        /// </summary>
        public long iudQBAdetails_multiDelete(List<QueueBackgroundActions> qbaDetails, string user)
        {
            long iResult = 0;
            List<QueueBackgroundActions> tempList = null;
            MyLog objLog = new MyLog(user);

            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "QBA Starts");
             
                if (qbaDetails != null && qbaDetails.Count > 0)
                {
                    foreach (QueueBackgroundActions qba in qbaDetails)
                    {
                        // A fresh one-element list is built for each record instead of clearing a
                        // reused one; either way each call sees exactly one action.
                        tempList = new List<QueueBackgroundActions>();
                        tempList.Insert(0, qba);

                        if (oDB.iudQBAdetails(tempList, "DELETE", user))
                            iResult++;
                    }
                }
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "QBA  Ends");
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
                tempList = null;
            }
            return iResult;
        }

        /// <summary>
        /// Sends the whole list to the checker delete in one call, so the count is all or nothing.
        /// A list of 4 returns 4 when that call reports success and 0 when it does not. Null or
        /// empty input returns 0 without a call.
        /// </summary>
        public long iudQBAdetails_Checker_multiDelete(List<QueueBackgroundActions> qbaDetails, string user)
        {
            long iResult = 0;
            MyLog objLog = new MyLog(user);

            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "QBA Starts");

                if (qbaDetails != null && qbaDetails.Count > 0)
                {
                    if (oDB.iudQBAdetails_Checker(qbaDetails, "DELETE", user))
                        iResult = qbaDetails.Count;
                }

                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "QBA  Ends");

            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
            return iResult;
        }

        /// <summary>
        /// Follows the same per-record insert-or-update flow as iudQBAdetails_multiEdit, but each
        /// record goes to iudQBAdetails_Checker instead. The return counts the calls that reported
        /// success.
        /// </summary>
        public long iudQBAdetails_Checker_multiEdit(List<QueueBackgroundActions> qbaDetails, string user)
        {
            long iResult = 0;
            MyLog objLog = new MyLog(user);
            objLog.writeMethodEntry();

            List<QueueBackgroundActions> tempList = null;
            try
            {
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "QBA Starts");

                //For saving the records
                if (qbaDetails != null && qbaDetails.Count > 0)
                {
                    foreach (QueueBackgroundActions qba in qbaDetails)
                    {
                        // Same test as the direct path: false means insert and true means update.
                        if (!oDB.CheckInsertUpdateDuplicateQueueBackgroundActionsRecord(qba))
                        {

                            if (tempList == null)
                            {
                                tempList = new List<QueueBackgroundActions>();
                            }
                            // As in the direct variant, tempList is cleared before each use, so
                            // each call receives only the current record.
                            tempList.Clear();
                            tempList.Insert(0, qba);

                            // Only a true return is counted, so the result can be lower than the
                            // list size without any exception.
                            if (oDB.iudQBAdetails_Checker(tempList, "INSERT", user))
                                iResult++;
                        }
                        else
                        {
                            if (tempList == null)
                            {
                                tempList = new List<QueueBackgroundActions>();
                            }
                            tempList.Clear();
                            tempList.Insert(0, qba);

                            if (oDB.iudQBAdetails_Checker(tempList, "UPDATE", user))
                                iResult++;
                        }
                    }
                }

                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "QBA Ends");

            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
                tempList = null;
            }
            return iResult;
        }

        /// <summary>
        /// Saves workflow entity mappings one at a time, choosing the mode from WEM_ID and the
        /// count returned by CheckDuplicateWorkflowEntityRecord. A mapping with WEM_ID 0 is
        /// inserted only when the count is 0. A mapping with WEM_ID above 0 is updated when the
        /// count is 0 or 1. Any other combination is skipped and not counted: WEM_ID 0 with count 1
        /// is not inserted, and WEM_ID 7 with count 2 is not updated.
        /// </summary>
        public long iudWEMdetails_multiEdit(List<WorkflowEntityMapping> wemDetails, string user)
        {
            long iResult = 0;
            MyLog objLog = new MyLog(user);
            objLog.writeMethodEntry();
            List<WorkflowEntityMapping> tempList = null;
            try
            {
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "WEM Starts");

                //For saving the records
                if (wemDetails != null && wemDetails.Count > 0)
                {
                    foreach (WorkflowEntityMapping wem in wemDetails)
                    {
                        // The count is read once, before the branch, so the insert and update
                        // tests both use the same value.
                        int duplicate = oDB.CheckDuplicateWorkflowEntityRecord(wem);
                        if (wem.WEM_ID == 0 && duplicate == 0)
                        {
                            if (tempList == null)
                            {
                                tempList = new List<WorkflowEntityMapping>();
                            }
                            // tempList is cleared before each use, so each call carries only the
                            // current mapping.
                            tempList.Clear();
                            tempList.Insert(0, wem);

                            if (oDB.iudWEMdetails(tempList, "INSERT", user))
                                iResult++;
                        }
                        else if (wem.WEM_ID > 0)
                        {
                            // A count of 2 or more leaves this mapping unsaved and adds nothing to
                            // iResult.
                            if (duplicate == 0 || duplicate == 1)
                            {
                                if (tempList == null)
                                {
                                    tempList = new List<WorkflowEntityMapping>();
                                }
                                tempList.Clear();
                                tempList.Insert(0, wem);

                                if (oDB.iudWEMdetails(tempList, "UPDATE", user))
                                    iResult++;
                            }
                        }
                    }
                }
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "WEM Ends");

            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
                tempList = null;
            }
            return iResult;
        }

        /// <summary>
        /// Deletes each mapping with a separate DELETE call through iudWEMdetails and returns the
        /// number reported successful. No ID or duplicate check is made, so mappings with WEM_ID 0
        /// are sent too.
        /// </summary>
        public long iudWEMdetails_multiDelete(List<WorkflowEntityMapping> wemDetailslist, string user)
        {
            long iResult = 0;
            List<WorkflowEntityMapping> tempList = null;
            MyLog objLog = new MyLog(user);
            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "WEM Starts");
               
                if (wemDetailslist != null && wemDetailslist.Count > 0)
                {
                    foreach (WorkflowEntityMapping wem in wemDetailslist)
                    {
                        if (tempList == null)
                        {
                            tempList = new List<WorkflowEntityMapping>();
                        }
                        // tempList is cleared before each use, so each DELETE call receives
                        // exactly one mapping.
                        tempList.Clear();
                        tempList.Insert(0, wem);

                        if (oDB.iudWEMdetails(tempList, "DELETE", user))
                            iResult++;
                    }
                }
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "WEM Ends");

            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
                tempList = null;
            }
            return iResult;
        }
       #endregion
       #region Workflow Button - Start
        /// <summary>
        /// Assigns generated codes to new buttons, then saves every button one by one and returns
        /// how many saves succeeded. Code generation runs only when Check_WB_Code_Exists returns
        /// true; otherwise buttons are saved with the WB_Code they already carry. A null or empty
        /// array returns 0. The codes are written into the elements of buttonmaster itself before
        /// any save.
        /// </summary>
        public int SaveButtonDetailsWFB_MultiEdit(ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            MyLog objLog = new MyLog(Login);
            objLog.writeMethodEntry();
            SetupWorkflow_Common oCommon = new SetupWorkflow_Common();
            int intLoopCount = 0;
            ButtonMaster[] btnmst = new ButtonMaster[1];
            try
            {
                if (buttonmaster != null && buttonmaster.Length > 0)
                {
                    objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "SaveButtonDetailsWFB_MultiEdit Starts");
                    
                    {
                        if (oDB.Check_WB_Code_Exists())
                        {
                            for (int j = 0; j <= buttonmaster.Length - 1; j++)
                            {
                                string NewGeneratedCode = string.Empty;
                                string strWorkflowCode = string.Empty;
                                int binnerIter = 0;
                                bool isnew = false;

                                //if new record then WFBID will be System.DBNull.Value
                                { if (buttonmaster[j].WFBID == "0") isnew = true; }
                                // A button counts as new when WFBID is empty or the string "0".
                                // Only such buttons get a generated code, so existing buttons keep
                                // their WB_Code.
                                if (string.IsNullOrEmpty(buttonmaster[j].WFBID.ToString())|isnew)
                                {
                                    //Generate the code for the Button.
                                    strWorkflowCode = oDB.GetWorkflowCode(int.Parse(WFId));
                                    // Generates up to 10 candidate codes from the workflow code
                                    // and the button caption, stopping at the first one that
                                    // DB_Check_Duplicate_WBCode reports as unused.
                                    do
                                    {
                                        NewGeneratedCode = oCommon.GenerateUniqueCode(10, strWorkflowCode, buttonmaster[j].WBCaption);
                                        if (oDB.DB_Check_Duplicate_WBCode(NewGeneratedCode) == false)
                                            break;
                                        binnerIter++;
                                    } while (binnerIter < 10);
                                    // The code is assigned only when non-empty; a null or empty
                                    // result leaves the button's WB_Code unchanged.
                                    if (NewGeneratedCode != null && NewGeneratedCode != "")
                                    {
                                        buttonmaster[j].WB_Code = NewGeneratedCode;
                                    }
                                }
                            }

                        }
                    }

                    // Each button is saved alone through the reused one-element array btnmst, so a
                    // save that returns false only lowers the count. An exception still stops the
                    // remaining saves.
                    for (int i = 0; i < buttonmaster.Length; i++)
                    {
                        btnmst[0] = new ButtonMaster();
                        btnmst[0] = buttonmaster[i];
                        if (oDB.DB_SaveButtonDetails(btnmst, WFId, Login))
                            intLoopCount++;
                    }
                    objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "SaveButtonDetailsWFB_MultiEdit  Ends");
                }
                return intLoopCount;
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
        }
       #endregion

       #region Workflow Sequence Settings

        /// <summary>
        /// Saves each sequence setting separately through a one-element array and returns how many
        /// saves succeeded; this method writes no log entries. A null arr throws
        /// NullReferenceException at the loop, and the catch rethrows the same exception object
        /// rather than a FaultException.
        /// </summary>
        public int SetWorkflowSequenceSetting_multiEdit(PelroRio.DataContracts.Setup.Workflow.Workflow_Sequence_Master[] arr)
        {
            int rowAffected = 0;
            PelroRio.DataContracts.Setup.Workflow.Workflow_Sequence_Master[] tempArr = new PelroRio.DataContracts.Setup.Workflow.Workflow_Sequence_Master[1];
            try
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    tempArr[0] = new PelroRio.DataContracts.Setup.Workflow.Workflow_Sequence_Master();
                    tempArr[0]=arr[i];
                    if (oDB.DB_SetWorkflowSequenceSetting(tempArr))
                        rowAffected++;
                }
                return rowAffected;
            }
            catch (Exception ex) { throw ex; }
            finally
            {
                oDB = null;
            }
        }

        #endregion
       #region Workflow Blotter Metadata
        /// <summary>
        /// Splits the metadata records by whether checkInsertUpdateMetadataRecord reports an
        /// existing WBM_ID. Matches go to updatedRecords and the rest go to insertRecords. All
        /// inserts are sent as one batch before all updates, and only the insert call receives
        /// workflowId. Nothing is returned, and failures propagate through a bare throw, which
        /// keeps the original exception and its stack trace.
        /// </summary>
        public void updateMetadataRecords_MultiEdit(WorkflowBlotterMetaData[] records, string userId, string workflowId)
        {
            DB_BlotterMetaData setupMetadata = null;
            MyLog objLog = new MyLog(userId);
            objLog.writeMethodEntry();
            List<WorkflowBlotterMetaData> records_new = new List<WorkflowBlotterMetaData>(0);
            List<WorkflowBlotterMetaData> records_update = new List<WorkflowBlotterMetaData>(0);
            try
            {
                setupMetadata = new DB_BlotterMetaData();
                // Every record gets one existence check before any write, so the split is complete
                // before either batch is sent.
                foreach (WorkflowBlotterMetaData wBM in records)
                {
                    if(setupMetadata.checkInsertUpdateMetadataRecord(wBM.WBM_ID))
                        records_update.Add(wBM);
                    else
                        records_new.Add(wBM);
                }
                // Each batch call is skipped when its list is empty, so input made only of
                // existing records never reaches insertRecords, and an empty array makes neither
                // call.
                if (records_new.Count > 0)
                {
                    setupMetadata.insertRecords(records_new.ToArray(), userId, workflowId);
                }
                if (records_update.Count > 0)
                {
                    setupMetadata.updatedRecords(records_update.ToArray(), userId);
                }
            }
            catch (Exception) { throw; }
            finally
            {
                setupMetadata = null;
                objLog.writeMethodExit();
                objLog = null;
            }

        }
		#endregion

        #region Queue Setup
        /// <summary>
        /// Inserts queues one at a time, passing the same scheme, product and workflow type IDs
        /// with every element, and returns how many inserts reported success. A null array throws
        /// inside the loop and is returned as a FaultException.
        /// </summary>
        public int InsertQueue_MultiEdit(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login)
        {
            int intLoopCount = 0;
            MyLog objLog = new MyLog(Login);
            objLog.writeMethodEntry();
            AddQueueInput[] arrQueueInput = new AddQueueInput[1];
            try
            {
                for (int i = 0; i < I_FillStruAddQueue.Length; i++)
                {
                    arrQueueInput[0] = new AddQueueInput();
                    arrQueueInput[0] = I_FillStruAddQueue[i];
                    if (oDB.DB_Insert_Queue(arrQueueInput, strSchemeID, intProdid, intWFTypeID, Login))
                        intLoopCount++;
                }
                return intLoopCount;
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
        }

        /// <summary>
        /// Hands the whole queue array to DB_DeleteQueue in one call and returns its result
        /// unchanged. Logging runs under "System", while Login still goes to the data layer.
        /// </summary>
        public bool DeleteQueue_MultiEdit(AddQueueInput[] I_FillStruAddQueue, string Login)
        {
            bool bolResult = false;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            try
            {
                bolResult = oDB.DB_DeleteQueue(I_FillStruAddQueue, Login);
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
            return bolResult;
        }

        /// <summary>
        /// Inserts queues through the checker path one element at a time, pairing element i with
        /// QueueColourCode[i] and QueueForeColourCode[i]. Both colour arrays must be at least as
        /// long as I_FillStruAddQueue; a shorter one raises an index error, which surfaces as a
        /// FaultException. The method returns true only when every call succeeded, so 3 queues with
        /// 2 successes return false. An empty queue array gives 0 == 0 and returns true.
        /// </summary>
        public bool InsertQueue_Checker_MultiEdit(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long[] QueueColourCode, long[] QueueForeColourCode, string Login, string mode)
        {
            int intLoopCount = 0;
            MyLog objLog = new MyLog(Login);
            objLog.writeMethodEntry();
            AddQueueInput[] arrQueueInput = new AddQueueInput[1];
            long lngQueueColourCode = 0;
            long lngQueueForeColourCode = 0;
            try
            {
                for (int i = 0; i < I_FillStruAddQueue.Length; i++)
                {
                    arrQueueInput[0] = new AddQueueInput();
                    arrQueueInput[0] = I_FillStruAddQueue[i];
                    lngQueueColourCode = QueueColourCode[i];
                    lngQueueForeColourCode = QueueForeColourCode[i];

                    if (oDB.DB_Insert_Queue_Checker(arrQueueInput, strSchemeID, intProdid, intWFTypeID, lngQueueColourCode, lngQueueForeColourCode, Login, mode))
                        intLoopCount++;

                }

                if (intLoopCount == I_FillStruAddQueue.Length)
                    return true;

                return false;

            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
        }

        #endregion
         #region Workflow Type - multi-edit -  Start

        /// <summary>
        /// Saves workflow types one per call through DB_SAVE_WFType_Data and returns the success
        /// count; null or empty input returns 0.
        /// </summary>
        public int SaveWFTypeData_MultiEdit(WFTypeMaster[] arr, string Login)
        {
            MyLog objLog = new MyLog(Login);
            objLog.writeMethodEntry();
            WFTypeMaster[] wftypemst = new WFTypeMaster[1];
            int intLoopCount = 0;
            try
            {
                if (arr != null && arr.Length > 0)
                {
                    objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling Workflow Type Master insert START");
                    
                    for (int i = 0; i < arr.Length; i++)
                    {
                        wftypemst[0] = new WFTypeMaster();
                        wftypemst[0] = arr[i];
                        if (oDB.DB_SAVE_WFType_Data(wftypemst, Login))
                            intLoopCount++;
                    }
                    objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling Workflow Type Master insert END");
                }
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
                wftypemst = null;
            }
            return intLoopCount;
        }

        /// <summary>
        /// Uses the same per-element loop and count as SaveWFTypeData_MultiEdit but calls
        /// DB_UPDATE_WFType_Data. It logs under "System", while Login still goes to the data layer.
        /// </summary>
        public int UpdateWFTypeData_MultiEdit(WFTypeMaster[] arr, string Login)
        {
            MyLog objLog = new MyLog("System");
            WFTypeMaster[] wftypemst = new WFTypeMaster[1];
            int intLoopCount = 0;
            objLog.writeMethodEntry();
            try
            {
                if (arr != null && arr.Length > 0)
                {
                    objLog.writeLog(Core_Log.LogType.Debug_Log, "calling Workflow Type Master insert START");
                   
                    for (int i = 0; i < arr.Length; i++)
                    {
                        wftypemst[0] = new WFTypeMaster();
                        wftypemst[0] = arr[i];
                        if (oDB.DB_UPDATE_WFType_Data(wftypemst, Login))
                            intLoopCount++;
                    }
                    objLog.writeLog(Core_Log.LogType.Debug_Log, "calling Workflow Type Master insert END");
                }
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }

            return intLoopCount;
        }

        /// <summary>
        /// Sends each workflow type alone to DB_SAVE_WFType_Data_Checker and returns the number of
        /// calls that reported success; null or empty input returns 0.
        /// </summary>
        public int SaveWFTypeData_Checker_MultiEdit(WFTypeMaster[] arr, string Login)
        {
            MyLog objLog = new MyLog(Login);
            objLog.writeMethodEntry();
            WFTypeMaster[] wftypemst = new WFTypeMaster[1];
            int intLoopCount = 0;
            try
            {
                if (arr != null && arr.Length > 0)
                {
                    objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling Workflow Type Master insert START");
                   
                    for (int i = 0; i < arr.Length; i++)
                    {
                        wftypemst[0] = new WFTypeMaster();
                        wftypemst[0] = arr[i];
                        if (oDB.DB_SAVE_WFType_Data_Checker(wftypemst, Login))
                            intLoopCount++;
                    }
                    objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "calling Workflow Type Master insert END");
                }
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
                wftypemst = null;
            }
            return intLoopCount;
        }

        /// <summary>
        /// Sends each workflow type to DB_UPDATE_WFType_Data_Checker on its own and counts the
        /// successes. It logs under "System" rather than Login.
        /// </summary>
        public int UpdateWFTypeData_Checker_MultiEdit(WFTypeMaster[] arr, string Login)
        {
            MyLog objLog = new MyLog("System");
            WFTypeMaster[] wftypemst = new WFTypeMaster[1];
            int intLoopCount = 0;
            objLog.writeMethodEntry();
            try
            {
                if (arr != null && arr.Length > 0)
                {
                    objLog.writeLog(Core_Log.LogType.Debug_Log, "calling Workflow Type Master insert START");
                    
                    for (int i = 0; i < arr.Length; i++)
                    {
                        wftypemst[0] = new WFTypeMaster();
                        wftypemst[0] = arr[i];
                        if (oDB.DB_UPDATE_WFType_Data_Checker(wftypemst, Login))
                            intLoopCount++;
                    }
                    objLog.writeLog(Core_Log.LogType.Debug_Log, "calling Workflow Type Master insert END");
                }
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }

            return intLoopCount;
        }

        #endregion
         #region Workflow Sequence Settings - multi edit

        /// <summary>
        /// Sends each multi-edit sequence record to
        /// DB_InsertUpdateWorkflowSequenceSettings_MultiEdit in its own one-element array and
        /// returns the count of successful calls; null or empty input returns 0. The parameter
        /// shares its name with its element type, and the new expression still resolves to the
        /// type.
        /// </summary>
        public int InsertUpdateWorkflowSequenceSettings_MultiEdit(Workflow_Sequence_Master_MultiEdit[] Workflow_Sequence_Master_MultiEdit)
        {
            int intLoopCount = 0;
            Workflow_Sequence_Master_MultiEdit[] sequence = new Workflow_Sequence_Master_MultiEdit[1];
            try
            {
                if (Workflow_Sequence_Master_MultiEdit != null && Workflow_Sequence_Master_MultiEdit.Length > 0)
                {
                    for (int i = 0; i < Workflow_Sequence_Master_MultiEdit.Length; i++)
                    {
                        sequence[0] = new Workflow_Sequence_Master_MultiEdit();
                        sequence[0] = Workflow_Sequence_Master_MultiEdit[i];
                        if (oDB.DB_InsertUpdateWorkflowSequenceSettings_MultiEdit(sequence))
                            intLoopCount++;
                    }
                }
                return intLoopCount;
            }
            catch (Exception ex) { throw ex; }
            finally
            {
                oDB = null;
            }
        }

        #endregion
     
        #region Workflow Button - Start
        /// <summary>
        /// Generates codes for new buttons exactly as SaveButtonDetailsWFB_MultiEdit does, then
        /// passes the whole array to DB_SaveButtonDetails_Checker in one call and returns that
        /// call's result. There is no null or empty check, so a null buttonmaster surfaces as a
        /// FaultException when code generation runs.
        /// </summary>
        public bool SaveButtonDetailsWFB_Checker_MultiEdit(ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            bool isSuccess = false;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            SetupWorkflow_Common oCommon = new SetupWorkflow_Common();
            try
            {
                if (oDB.Check_WB_Code_Exists())
                {
                    for (int j = 0; j <= buttonmaster.Length - 1; j++)
                    {
                        string NewGeneratedCode = string.Empty;
                        string strWorkflowCode = string.Empty;
                        int binnerIter = 0;
                        bool isnew = false;

                        //if new record then WFBID will be System.DBNull.Value
                        { if (buttonmaster[j].WFBID == "0") isnew = true; }
                        if (string.IsNullOrEmpty(buttonmaster[j].WFBID.ToString())|isnew)
                        {
                            //Generate the code for the Button.
                            strWorkflowCode = oDB.GetWorkflowCode(int.Parse(WFId));
                            do
                            {
                                NewGeneratedCode = oCommon.GenerateUniqueCode(10, strWorkflowCode, buttonmaster[j].WBCaption);
                                if (oDB.DB_Check_Duplicate_WBCode(NewGeneratedCode) == false)
                                    break;
                                binnerIter++;
                            } while (binnerIter < 10);
                            if (NewGeneratedCode != null && NewGeneratedCode != "")
                            {
                                buttonmaster[j].WB_Code = NewGeneratedCode;
                            }
                        }
                    }

                }

                // One call saves every button, so success is reported for the batch as a whole
                // rather than per button.
                isSuccess = oDB.DB_SaveButtonDetails_Checker(buttonmaster, WFId, Login);
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
            return isSuccess;
        }

        /// <summary>
        /// Passes all buttons to DB_DeleteButtons_Checker in one call and returns its result; no
        /// codes are generated and no per-button count is kept.
        /// </summary>
        public bool DeleteButtons_Checker_MultiEdit(ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            bool isSuccess = false;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            try
            {
                isSuccess = oDB.DB_DeleteButtons_Checker(buttonmaster, WFId, Login);
            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }

            return isSuccess;
        }


        #endregion
       #region Workflow Sequence Settings

        /// <summary>
        /// Sends each sequence setting to DB_SetWorkflowSequenceSetting_Checker with the same mode
        /// and user, and returns true only when every call succeeded. For example, 4 settings with
        /// 4 successes return true, and with 3 successes return false. An empty array returns true,
        /// since 0 equals its length.
        /// </summary>
        public bool SetWorkflowSequenceSetting_Checker_MultiEdit(PelroRio.DataContracts.Setup.Workflow.Workflow_Sequence_Master[] Workflow_Sequence_Master_MultiEdit, string mode, string user)
        {
            try
            {
                int intLoopCount = 0;
                PelroRio.DataContracts.Setup.Workflow.Workflow_Sequence_Master[] sequence = new PelroRio.DataContracts.Setup.Workflow.Workflow_Sequence_Master[1];
                {
                    if (Workflow_Sequence_Master_MultiEdit != null && Workflow_Sequence_Master_MultiEdit.Length > 0)
                    {
                        for (int i = 0; i < Workflow_Sequence_Master_MultiEdit.Length; i++)
                        {
                            sequence[0] = new PelroRio.DataContracts.Setup.Workflow.Workflow_Sequence_Master();
                            sequence[0] = Workflow_Sequence_Master_MultiEdit[i];
                            if (oDB.DB_SetWorkflowSequenceSetting_Checker(sequence, mode, user))
                                intLoopCount++;
                        }
                    }
                
                    if (Workflow_Sequence_Master_MultiEdit.Length == intLoopCount)
                        return true;
                }

                return false;

            }
            catch (Exception ex) { throw ex; }
            finally
            {
                oDB = null;
            }
        }

        #endregion
          #region IUD WEM for Checker Multi Edit - Start
        /// <summary>
        /// Passes the whole mapping list and the caller's dbMode to iudWEMdetails_Checker in one
        /// call. On success it returns at once, so the "WEM Ends" entry is written only when the
        /// call returns false. The finally block logs the method exit in both cases.
        /// </summary>
        public bool iudWEMdetails_Checker_MultiEdit(List<WorkflowEntityMapping> wemDetailslist, string dbMode, string user)
        {
            MyLog objLog = new MyLog(user);
            objLog.writeMethodEntry();
            bool isSuccess = false;
            
            try
            {
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "WEM Starts");
               
                isSuccess = oDB.iudWEMdetails_Checker(wemDetailslist, dbMode, user);
                if (isSuccess)
                    return isSuccess;
                objLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "WEM Ends");

            }
            catch (Exception ex) { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
            return isSuccess;
        }

        #endregion
    }
}
