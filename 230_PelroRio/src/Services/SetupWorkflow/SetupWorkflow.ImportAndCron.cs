/*
 * Exposes workflow-setup service operations for importing and exporting queue settings, checker
 * approval of queue definitions, cron schedule entries and blotter metadata. Most of them delegate
 * to the oDB field. Methods that read a DataTable map its rows to data-contract arrays through
 * ToList and return null, not an empty array, when the table is null or has no rows. Most failures
 * are rethrown as FaultException carrying only the innermost exception's message, so a client sees
 * that text without the original type or stack. Several methods call MyLog entry and exit, with
 * the exit in a finally block, and the blotter methods build their own DB_BlotterMetaData per call
 * instead of using oDB.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using PelroRio.Services.SetupWorkflow.DB_Helper;
using PelroRio.Services.SetupWorkflow.Common;
using System.Linq;
using System.ServiceModel;
using PelroRio.DataContracts.Setup;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.DataContracts.WorkflowBlotterMetadata;
namespace PelroRio.Services.SetupWorkflow
{
    public partial class SetupWorkflow : ISetupWorkflow
    {

        /// <summary>
        /// Returns the right-click label rows for one queue as QueueActionRC items; callers must
        /// treat null as the no-rows case, because an empty result never comes back as an empty
        /// array.
        /// </summary>
        QueueActionRC[] ISetupWorkflow.RightClicklabelDetailsForExport(string QueueID)
        {
            // Declared outside the try so the null and row-count checks below work on whatever the
            // data layer returned.
            DataTable dt = null;
        try
            {
                dt = oDB.GET_RightClicklabelDetailsForExport(QueueID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<QueueActionRC>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exc)
            {
                // GetBaseException follows InnerException down to the innermost exception, so a
                // wrapped database error reaches the client with its own message rather than the
                // wrapper's.
                throw new FaultException(exc.GetBaseException().Message);
            }
          
        }

        /// <summary>
        /// The user name goes straight to Chk_UserGroupExist and its boolean is returned unchanged;
        /// only a thrown exception is converted, into a FaultException.
        /// </summary>
        bool ISetupWorkflow.ChkUserGroupExist(string StrUserNM)
        {
            try
            {
                return oDB.Chk_UserGroupExist(StrUserNM);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up RCA rows by label text and maps them to RCADetails; a label with no matching
        /// row yields null rather than an empty array.
        /// </summary>
        RCADetails[] ISetupWorkflow.ChkRCALabelExist(string StrRCALabel)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.Chk_RCA_LabelExist(StrRCALabel);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<RCADetails>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The five text arguments are handed to GET_NextStepQID in the same order, and its string
        /// result is returned without any checking.
        /// </summary>
        String ISetupWorkflow.NextStepQID(string StrUserNM, String QName, String I_SchemeNM, String I_ProductNM, String I_WorkFlowTypeNM)
        {
            try
            {
                return oDB.GET_NextStepQID(StrUserNM, QName, I_SchemeNM, I_ProductNM, I_WorkFlowTypeNM);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes the new queue ID, user group and login to DB_Import_QUserGroup; the boolean it
        /// returns is this method's result.
        /// </summary>
        Boolean ISetupWorkflow.ImportQUserGroup(String I_NewQ_ID, String StrUserGrp, String Login)
        {
            try
            {
                return oDB.DB_Import_QUserGroup(I_NewQ_ID, StrUserGrp, Login);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Button title, stored-procedure name, new queue ID, next-step queue ID and mode are
        /// passed unchanged to DB_Import_ButtonsDetails.
        /// </summary>
        Boolean ISetupWorkflow.ImportButtonsDetails(String Button_Title, String Button_Execute_SP, String I_NewQ_ID, String I_NextStepQID, String I_MODE)
        {
            try
            {
                return oDB.DB_Import_ButtonsDetails(Button_Title, Button_Execute_SP, I_NewQ_ID, I_NextStepQID, I_MODE);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The display sequence arrives as a string and IntRCA_Id as an int; both go to
        /// DB_Import_RCLDetails as they are, with no parsing here.
        /// </summary>
        Boolean ISetupWorkflow.ImportRCLDetails(String RCA_Label, String App_Name, String QA_Display_Sequence, String I_NewQ_ID, int IntRCA_Id, String Login)
        {

            try
            {
                return oDB.DB_Import_RCLDetails(RCA_Label, App_Name, QA_Display_Sequence, I_NewQ_ID, IntRCA_Id, Login);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// IUFlag is passed through uninterpreted, so the data layer alone decides how each of its
        /// values is handled.
        /// </summary>
        Boolean ISetupWorkflow.ImportAllowedQDetails(string QM_ID, string QCS_Allowed_Queue_ID, string I_NewQ_ID, string Login, string IUFlag)
        {
            try
            {
                return oDB.DB_Import_AllowedQDetails(QM_ID, QCS_Allowed_Queue_ID, I_NewQ_ID, Login, IUFlag);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Delegates to DB_DeleteExstingData with the queue ID and login and returns its boolean
        /// result unchanged.
        /// </summary>
        Boolean ISetupWorkflow.DeleteExstingData(String I_Q_ID, String Login)
        {
            try
            {
                return oDB.DB_DeleteExstingData(I_Q_ID, Login);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Despite the int prefixes, every argument here is a string and reaches Check_QM_Status
        /// without conversion.
        /// </summary>
        Boolean ISetupWorkflow.CheckQMStatus(string intProdCode,string intProdName, String intWFTypeID, String strStatus)
        {
            try
            {
                return oDB.Check_QM_Status(intProdCode,intProdName,intWFTypeID, strStatus);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the allowed-queue rows for a queue name, queue ID and workflow type, or null
        /// when the table is null or empty.
        /// </summary>
        AllowedQueueDetails[] ISetupWorkflow.AllowQueueDetails(String I_strQName, int Int_QueueID, string I_StrWFType_Id_)
        {
        DataTable dt = null;
            // The logger is created under the fixed name System rather than a caller's login;
            // because its exit call sits in finally, it runs on a normal return and on a fault
            // alike.
            MyLog oMyLog = new MyLog("System");
            oMyLog.writeMethodEntry();
            try
            {
                dt = oDB.GET_AllowQueueDetails(I_strQName, Int_QueueID, I_StrWFType_Id_);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<AllowedQueueDetails>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message); 
            }
            finally{
                oMyLog.writeMethodExit();
                oMyLog = null;
            }
        }

        /// <summary>
        /// Takes the queue ID as a string, unlike AllowQueueDetails, and returns null when no rows
        /// come back.
        /// </summary>
        AllowedQueueDetails[] ISetupWorkflow.AllowedQueueDetailsForExport(string Int_QueueID)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.GET_AllowedQueueDetailsForExport(Int_QueueID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<AllowedQueueDetails>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Declared public instead of as an explicit interface member, so code holding a
        /// SetupWorkflow reference can call it directly; both values are passed to
        /// DB_Update_Queue_Colour as given.
        /// </summary>
        public bool UpdateQueueColour(Int64 QueueID,Int64 QueueColourCode)
        {
            try
            {
                return oDB.DB_Update_Queue_Colour(QueueID, QueueColourCode);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same shape as UpdateQueueColour, but for the foreground colour through
        /// DB_Update_Queue_ForeColour.
        /// </summary>
        public bool UpdateQueueForeColour(Int64 QueueID,Int64 QueueForeColourCode)
        {
            try
            {
                return oDB.DB_Update_Queue_ForeColour(QueueID, QueueForeColourCode);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns pending checker rows for the existing queues of a product and workflow type,
        /// filtered by queue name and mode.
        /// </summary>
        QueueDetails_Checker[] ISetupWorkflow.FillExistingQueue_Checker(string intProdCode, string intProdName, String intWFTypeID, String I_QueueNm,string mode)
        {
        DataTable dt = null;

            MyLog oMyLog = new MyLog("System");
            oMyLog.writeMethodEntry();
            try
            {
                // The data-layer call takes mode before the queue name, the reverse of this
                // method's parameter order, so both lists must stay in step if either changes.
                dt = oDB.DB_Fill_ExistingQueue_Checker(intProdCode, intProdName, intWFTypeID, mode, I_QueueNm);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<QueueDetails_Checker>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                oMyLog.writeMethodExit();
                oMyLog = null;
            }
        }

        bool ISetupWorkflow.SaveQueueName_Checker(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login)
        {
        bool blnRtn = false;
           
        MyLog oMyLog = new MyLog("System");
        oMyLog.writeMethodEntry();
        // StrOutput is passed by value without ref or out, so it stays an empty string here and
        // the returned boolean is the only result.
        string StrOutput = string.Empty;
            try
            {

                blnRtn = oDB.DB_SaveQueueName_Checker(I_StrQueueName, I_StrAliasCode, I_StrProductcode, intWFTypeId, Login, StrOutput);
                return blnRtn;
            }
            catch (Exception exc)
            {
              throw new FaultException(exc.GetBaseException().Message); ;
            }
            finally
            {
                oMyLog.writeMethodExit();
                oMyLog = null;
            }
            
        }

        bool ISetupWorkflow.InsertQueue_Checker(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long QueueColourCode, long QueueForeColourCode, string Login, string action)
        {
        bool blnRtn = false;
            // This logger is named after the caller's login, unlike the System logger used by the
            // other checker methods.
            MyLog oMyLog = new MyLog(Login);
            oMyLog.writeMethodEntry();
            try
            {
                // The whole AddQueueInput array goes to DB_Insert_Queue_Checker along with the
                // scheme, product, workflow type, both colours and action.
                blnRtn = oDB.DB_Insert_Queue_Checker(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, QueueColourCode, QueueForeColourCode, Login, action);
                return blnRtn;
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                oMyLog.writeMethodExit();
                oMyLog = null;
            }
        }

        /// <summary>
        /// Applies a checker's decision to one pending queue-definition row: it loads the row for
        /// CheckerId, copies its columns into a single AddQueueInput, then acts on actionName.
        /// Verify creates a new queue or updates the existing one, Reject only marks the checker
        /// row, Delete removes the queue, and NoDelete rewrites the queue and marks the checker row
        /// Reject. The result is the last checker-table update, so false also covers an unknown
        /// action, a missing row or a failed master write.
        /// </summary>
        bool ISetupWorkflow.VerifyRejectQueueDesignerData(int CheckerId, int intWFTypeId, string actionName, string Login)
        {
            MyLog oMyLog = new MyLog("System");
            oMyLog.writeMethodEntry();
            SetupWorkflow_Common oSetupWorkflow_Common = new SetupWorkflow_Common();
            bool blnInsert = false;
            bool blnUpdateChkrTable = false;
            DataTable dt = null;
            List<AddQueueInput> oAddQueueInput = new List<AddQueueInput>();
            long lngQueueColorCode = 0;
            long lngQueueForeColorCode = 0;

            try
            {
                AddQueueInput[] AddQueueInputData = null;
                // A CheckerId of zero or below returns false before any database call.
                if (CheckerId > 0)
                {
                 
                    dt = oDB.Get_QueueMasterChecker_Data(CheckerId, Login);
                    // When no row comes back, AddQueueInputData stays null and the method falls
                    // through to return false at the end.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // This empty array only flags that a row was found; it is replaced by the
                        // one-item list before any action runs.
                        AddQueueInputData = new AddQueueInput[0];
                        AddQueueInput QueueModule = new AddQueueInput();
                        // A blank QM_Id is rewritten to "0" in the row itself; DBNull also prints
                        // as blank, so both cases later count as a new queue in the Verify branch.
                        if (dt.Rows[0]["QM_Id"].ToString() == "")
                        {
                            dt.Rows[0]["QM_Id"] = "0";
                        }
                        if (dt.Rows[0]["Queue_Colour"] != DBNull.Value && !dt.Rows[0]["Queue_Colour"].ToString().Equals(""))
                        {
                            // Parsing through double accepts decimal text: "16711680.0" becomes
                            // 16711680, and any fraction is cut off by the cast toward zero. A
                            // null or blank value leaves the colour at 0.
                            lngQueueColorCode = (long)Convert.ToDouble(dt.Rows[0]["Queue_Colour"].ToString());
                        }

                        if (dt.Rows[0]["Queue_Forecolor"] != DBNull.Value && !dt.Rows[0]["Queue_Forecolor"].ToString().Equals(""))
                        {
                            lngQueueForeColorCode = (long)Convert.ToDouble(dt.Rows[0]["Queue_Forecolor"].ToString());
                        }

                        // Read after the blank-to-"0" rewrite above, so strQId always holds either
                        // the stored ID or "0".
                        QueueModule.strQId = dt.Rows[0]["QM_Id"].ToString();
                        // The (string) casts require these columns to hold text; a value of
                        // another type throws InvalidCastException, which the catch turns into a
                        // FaultException. DBNull becomes an empty string.
                        if (dt.Rows[0]["QM_Code"] != DBNull.Value) QueueModule.strQCode = (string)dt.Rows[0]["QM_Code"];
                        else QueueModule.strQCode = "";
                        if (dt.Rows[0]["QM_Name"] != DBNull.Value) QueueModule.strQName = (string)dt.Rows[0]["QM_Name"];
                        else QueueModule.strQName = "";
                        if (dt.Rows[0]["QM_ProcessQuery"] != DBNull.Value) QueueModule.strProcessQuery = (string)dt.Rows[0]["QM_ProcessQuery"];
                        else QueueModule.strProcessQuery = "";
                        if (dt.Rows[0]["Qm_GL_Account_No"] != DBNull.Value) QueueModule.strGLAccount = (string)dt.Rows[0]["Qm_GL_Account_No"];
                        else QueueModule.strGLAccount = "";
                        if (dt.Rows[0]["qm_pendingYN"] != DBNull.Value) QueueModule.strPendingYN = (string)dt.Rows[0]["qm_pendingYN"];
                        else QueueModule.strPendingYN = "";
                        // Success and fail queues default to "0" instead of "" when null, and use
                        // ToString so numeric columns are accepted.
                        if (dt.Rows[0]["Qm_success_queue"] != DBNull.Value) QueueModule.strSuccessQueue = dt.Rows[0]["Qm_success_queue"].ToString();
                        else QueueModule.strSuccessQueue = "0";
                        if (dt.Rows[0]["qm_fail_queue"] != DBNull.Value) QueueModule.strFailQueue = dt.Rows[0]["qm_fail_queue"].ToString();
                        else QueueModule.strFailQueue = "0";
                        if (dt.Rows[0]["Qm_AutoProcessYN"] != DBNull.Value) QueueModule.strActiveProcessYN = (string)dt.Rows[0]["Qm_AutoProcessYN"];
                        else QueueModule.strActiveProcessYN = "";
                        if (dt.Rows[0]["QM_Queue_Status"] != DBNull.Value) QueueModule.strQueueStatus = (string)dt.Rows[0]["QM_Queue_Status"];
                        else QueueModule.strQueueStatus = "";
                        if (dt.Rows[0]["QM_Success_Link_Label"] != DBNull.Value) QueueModule.strSuccessLinkLabelName = (string)dt.Rows[0]["QM_Success_Link_Label"];
                        else QueueModule.strSuccessLinkLabelName = "";
                        if (dt.Rows[0]["QM_Failure_Link_Label"] != DBNull.Value) QueueModule.strFailLinkLabelName = (string)dt.Rows[0]["QM_Failure_Link_Label"];
                        else QueueModule.strFailLinkLabelName = "";
                        if (dt.Rows[0]["QM_Permission"] != DBNull.Value) QueueModule.strPermission = (string)dt.Rows[0]["QM_Permission"];
                        else QueueModule.strPermission = "";
                        if (dt.Rows[0]["QM_Updated_By"] != DBNull.Value) QueueModule.UpdatedBy = (string)dt.Rows[0]["QM_Updated_By"];
                        else QueueModule.UpdatedBy = "";
                        // The update time is converted with ToString, so its text form follows the
                        // server's current culture.
                        if (dt.Rows[0]["QM_Updated_At"] != DBNull.Value) QueueModule.UpdatedAt = dt.Rows[0]["QM_Updated_At"].ToString();
                        else QueueModule.UpdatedAt = "";
                        if (dt.Rows[0]["QM_Screen_Caption"] != DBNull.Value) QueueModule.strScreen_Caption = (string)dt.Rows[0]["QM_Screen_Caption"];
                        else QueueModule.strScreen_Caption = "";
                        // Time_Min must be whole-number text: null or blank gives 0, while "1.5"
                        // makes Convert.ToInt64 throw FormatException and the call ends in a
                        // fault.
                        if (dt.Rows[0]["Time_Min"] != DBNull.Value && !dt.Rows[0]["Time_Min"].ToString().Equals("")) QueueModule.Time_Min = Convert.ToInt64(dt.Rows[0]["Time_Min"].ToString());
                        else QueueModule.Time_Min = 0;
                        if (dt.Rows[0]["QM_Read_Only_YN"] != DBNull.Value) QueueModule.strReadOnlyAccess = (string)dt.Rows[0]["QM_Read_Only_YN"];
                        else QueueModule.strReadOnlyAccess = "";
                        if (dt.Rows[0]["QM_Next_Button_Caption"] != DBNull.Value) QueueModule.strNextButtonCaption = (string)dt.Rows[0]["QM_Next_Button_Caption"];
                        else QueueModule.strNextButtonCaption = "";
                        if (dt.Rows[0]["QM_BACK_Button_Caption"] != DBNull.Value) QueueModule.strBackButtonCaption = (string)dt.Rows[0]["QM_BACK_Button_Caption"];
                        else QueueModule.strBackButtonCaption = "";
                        if (dt.Rows[0]["QM_Back_Query"] != DBNull.Value) QueueModule.strBackSPName = (string)dt.Rows[0]["QM_Back_Query"];
                        else QueueModule.strBackSPName = "";
                        // The back-button success and fail queues use ToString like the forward
                        // ones, but default to "" rather than "0" when null.
                        if (dt.Rows[0]["QM_Back_Success_Queue"] != DBNull.Value) QueueModule.strBackSuccessQ = dt.Rows[0]["QM_Back_Success_Queue"].ToString();
                        else QueueModule.strBackSuccessQ = "";
                        if (dt.Rows[0]["QM_Back_Fail_Queue"] != DBNull.Value) QueueModule.strBackFailQ = dt.Rows[0]["QM_Back_Fail_Queue"].ToString();
                        else QueueModule.strBackFailQ = "";
                        if (dt.Rows[0]["QM_Back_Button_Enabled_YN"] != DBNull.Value) QueueModule.BackButtonEnable = (string)dt.Rows[0]["QM_Back_Button_Enabled_YN"];
                        else QueueModule.BackButtonEnable = "";
                        if (dt.Rows[0]["QM_Process_Button_Enabled_YN"] != DBNull.Value) QueueModule.ProcessButtonEnable = (string)dt.Rows[0]["QM_Process_Button_Enabled_YN"];
                        else QueueModule.ProcessButtonEnable = "";
                        if (dt.Rows[0]["QM_SPDataBase_Name"] != DBNull.Value) QueueModule.SPDataBaseName = (string)dt.Rows[0]["QM_SPDataBase_Name"];
                        else QueueModule.SPDataBaseName = "";
                        if (dt.Rows[0]["QM_Select_Multiple_Tokens"] != DBNull.Value) QueueModule.QM_Select_Multiple_Tokens = (string)dt.Rows[0]["QM_Select_Multiple_Tokens"];
                        else QueueModule.QM_Select_Multiple_Tokens = "";
                        if (dt.Rows[0]["QM_Accept_Document_Changes"] != DBNull.Value) QueueModule.QM_Accept_Document_Changes = (string)dt.Rows[0]["QM_Accept_Document_Changes"];
                        else QueueModule.QM_Accept_Document_Changes = "";
                        if (dt.Rows[0]["QM_Auto_Docgen_YN"] != DBNull.Value) QueueModule.QM_Auto_Docgen_YN = (string)dt.Rows[0]["QM_Auto_Docgen_YN"];
                        else QueueModule.QM_Auto_Docgen_YN = "";
                        // Priority is also blank-checked before ToString, so both DBNull and an
                        // empty value leave it as "".
                        if (dt.Rows[0]["QM_Priority"] != DBNull.Value && !dt.Rows[0]["QM_Priority"].ToString().Equals("")) QueueModule.QM_Priority = dt.Rows[0]["QM_Priority"].ToString();
                        else QueueModule.QM_Priority = "";
                        if (dt.Rows[0]["QM_Default_Queue_Type"] != DBNull.Value) QueueModule.QM_Default_Queue_Type = (string)dt.Rows[0]["QM_Default_Queue_Type"];
                        else QueueModule.QM_Default_Queue_Type = "";
                        if (dt.Rows[0]["QM_DisplayOnDashboard"] != DBNull.Value) QueueModule.QM_DisplayOnDashboard = (string)dt.Rows[0]["QM_DisplayOnDashboard"];
                        else QueueModule.QM_DisplayOnDashboard = "";
                        // Only the first row is used; any further rows returned for the checker ID
                        // are ignored.
                        oAddQueueInput.Add(QueueModule);
                    }
                }
                else
                {
                    return false;
                }

                if (AddQueueInputData != null)
                {
                    AddQueueInputData = oAddQueueInput.ToArray();
                    // Action names are compared case-sensitively, so "verify" matches no branch
                    // and the method returns false without changing anything.
                    if (actionName.Equals("Verify"))
                    {
                        //Insert Queue Module data as well
                        if (AddQueueInputData[0].strQId.ToString() != null)
                        {
                            // A QId of "" or "0" means there is no queue-master record yet, so a
                            // code is generated and a new queue saved; any other ID updates the
                            // existing master row with the checker's values and colours.
                            if (AddQueueInputData[0].strQId.ToString().Equals("") || AddQueueInputData[0].strQId.ToString().Equals("0"))
                            {
                                string QUEUECODE = string.Empty;
                                string WorkflowCode = string.Empty;
                                int loopCount = 0;
                                // The workflow code is fetched once and reused for every candidate
                                // generated in the loop below.
                                WorkflowCode = oDB.GetWorkflowCode(intWFTypeId);
                                // Up to ten candidate codes are generated and each is checked with
                                // DB_Check_Duplicate_QCode; the loop stops at the first one not
                                // reported as a duplicate. If all ten are reported duplicate, the
                                // tenth candidate is still passed to DB_SaveQueueName.
                                do
                                {
                                    QUEUECODE = oSetupWorkflow_Common.GenerateUniqueCode(10, WorkflowCode, AddQueueInputData[0].strQName);
                                    if (!oDB.DB_Check_Duplicate_QCode(QUEUECODE))
                                      break;
                                    loopCount++;
                                } while (loopCount <10);
                                // The new queue is saved with two empty string arguments, the
                                // workflow type, the login and the generated code.
                                blnInsert = oDB.DB_SaveQueueName(AddQueueInputData[0].strQName, "", "", intWFTypeId, Login, QUEUECODE);
                                
                                if (blnInsert)
                                {
                                    // On this path the checker row is first updated with
                                    // InsertVerify and the generated code. Because blnInsert stays
                                    // true, the Verify update below runs as well, so a new queue
                                    // gets two checker updates.
                                    blnUpdateChkrTable = oDB.DB_UPDATE_QueueMaster_Checker_Data("InsertVerify", CheckerId, QUEUECODE,Login);
                                }
                            }
                            else
                            {
                                // Colour codes parsed earlier are passed here; they are 0 when the
                                // checker row held no colour.
                                blnInsert = oDB.DB_UPDATE_VerifyQueueMaster(AddQueueInputData, intWFTypeId, lngQueueColorCode, lngQueueForeColorCode, Login);
                            }
                            if (blnInsert)
                            {
                                // Runs after both the insert path and the update path; its result
                                // overwrites the InsertVerify result and becomes the method's
                                // return value.
                                blnUpdateChkrTable = oDB.DB_UPDATE_QueueMaster_Checker_Data("Verify", CheckerId, "",Login);
                            }
                        }                       
                    }
                    if(actionName.Equals("Reject")){
                        // Reject touches only the checker row; the queue master is left as it is.
                        blnUpdateChkrTable = oDB.DB_UPDATE_QueueMaster_Checker_Data("Reject", CheckerId, "",Login);
                    }
                    if (actionName.Equals("Delete")){
                        // The checker row is marked Delete only if DB_DeleteQueue reports success,
                        // so a failed delete leaves it pending and returns false.
                        blnInsert = oDB.DB_DeleteQueue(AddQueueInputData, Login);
                        if (blnInsert)
                        {
                            blnUpdateChkrTable = oDB.DB_UPDATE_QueueMaster_Checker_Data("Delete", CheckerId, "",Login);
                        }
                    }
                    if (actionName.Equals("NoDelete")){
                        // NoDelete writes the row back through the same update Verify uses for
                        // existing queues, then marks the checker row with the Reject action, not
                        // a separate NoDelete action.
                        blnInsert = oDB.DB_UPDATE_VerifyQueueMaster(AddQueueInputData, intWFTypeId, lngQueueColorCode, lngQueueForeColorCode, Login);
                        
                        if (blnInsert)
                        {
                            blnUpdateChkrTable = oDB.DB_UPDATE_QueueMaster_Checker_Data("Reject", CheckerId, "",Login);
                        }
                    }                   
                    // Only the last checker-table update decides the outcome; the master-table
                    // result is not returned on its own.
                    return blnUpdateChkrTable;
                }
                return false;
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                oMyLog.writeMethodExit();
                oMyLog = null;
            }
        }

        /// <summary>
        /// Returns the cron schedule rows for one workflow as CronSchedulerDetail items, or null
        /// when there are none.
        /// </summary>
        CronSchedulerDetail[] ISetupWorkflow.getCronSchedule(string WorkflowID)
        {
        DataTable dt = null;
            try
            {
                dt = oDB.getCronSchedule(WorkflowID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CronSchedulerDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The cron ID string goes to CheckDatainCron unchanged, and its boolean is returned as is.
        /// </summary>
        bool ISetupWorkflow.CheckDatainCron(string CronID)
        {
            try
            {
                return oDB.CheckDatainCron(CronID);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Delegates the removal of one cron entry to DeleteCronEntry and returns its boolean
        /// result unchanged.
        /// </summary>
        bool ISetupWorkflow.DeleteCronEntry(string CronID)
        {
            try
            {
                return oDB.DeleteCronEntry(CronID);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The whole CronSchedulerDetail array and the uninterpreted Mode string go to
        /// InsertCronEntry in a single call.
        /// </summary>
        bool ISetupWorkflow.InsertCronEntry(CronSchedulerDetail[] CronData, string Mode)
        {
            try
            {
                return oDB.InsertCronEntry(CronData, Mode);
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns process metadata rows for the login and batch-run value, or null when the table
        /// is null or empty; strBatchRunAt is passed on as text with no parsing.
        /// </summary>
        ProcessMetaData[] ISetupWorkflow.GetCronMetaData(string loginID, string strBatchRunAt)
        {
         DataTable dt = null;
            try
            {
                dt = oDB.GetCronMetaData(loginID, strBatchRunAt);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<ProcessMetaData>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Nothing is returned, so success is shown only by the absence of a FaultException.
        /// </summary>
        void ISetupWorkflow.ProcessData(string CSID, string loginID, string SPName)
        {
            try
            {
                oDB.ProcessData(CSID, loginID, SPName);
          
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }
        
        #region Blotter Methods
        WorkflowCombo[] ISetupWorkflow.getWorkflows()
        {
            MyLog oMyLog = new MyLog("System");
            oMyLog.writeMethodEntry();
            try
            {
                // This local oDB hides the class's oDB field inside the try block, so the call
                // below goes to a fresh DB_BlotterMetaData.
                DB_BlotterMetaData oDB = new DB_BlotterMetaData();
                // Unlike the methods above, there is no null or row-count check; the data-layer
                // result goes straight to ToList.
                return oDB.getWorkflowDetails().ToList<WorkflowCombo>().ToArray();
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                oMyLog.writeMethodExit();
                oMyLog = null;
            }
        }
        /// <summary>
        /// Builds its own DB_BlotterMetaData and maps the database list to Database items, logging
        /// entry and exit as System.
        /// </summary>
        Database[] ISetupWorkflow.getDataBases()
        {
            MyLog oMyLog = new MyLog("System");
            oMyLog.writeMethodEntry();
            try
            {
                DB_BlotterMetaData oDB = new DB_BlotterMetaData();
                return oDB.getDataBases().ToList<Database>().ToArray();
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                oMyLog.writeMethodExit();
                oMyLog = null;
            }
        }
        Table[] ISetupWorkflow.getTable(string dbName)
        {
            try
            {
                DB_BlotterMetaData oDB = new DB_BlotterMetaData();
                return oDB.getTables(dbName).ToList<Table>().ToArray();
            }
            catch (Exception)
            {
                // The bare throw rethrows the original exception with its stack, with no
                // FaultException wrapping and no MyLog calls, unlike the neighbouring blotter
                // methods.
                throw;
            }
            finally
            {
            }
        }
        Column[] ISetupWorkflow.getColumns(string dbName, String tableName)
        {
            try
            {
                DB_BlotterMetaData oDB = new DB_BlotterMetaData();
                // Both the database and table names go to getColumns as given; any exception
                // leaves this method unwrapped, as in getTable.
                return oDB.getColumns(dbName, tableName).ToList<Column>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }
        WorkflowBlotterMetaData[] ISetupWorkflow.getWorkflowSetupDetails(string workflowTypeId)
        {

            MyLog oMyLog = new MyLog("System");
            oMyLog.writeMethodEntry();
            try
            {
                DB_BlotterMetaData oDB = new DB_BlotterMetaData();
                // The workflow type ID stays a string through to getWorkflowSetupDetails, and the
                // rows come back as WorkflowBlotterMetaData items.
                return oDB.getWorkflowSetupDetails(workflowTypeId).ToList<WorkflowBlotterMetaData>().ToArray();
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                oMyLog.writeMethodExit();
                oMyLog = null;
            }

        }
        WorkflowBlotterMetaData_Checker[] ISetupWorkflow.getWorkflowSetupDetails_Checker(string workflowTypeId,string Mode)
        {

            MyLog oMyLog = new MyLog("System");
            oMyLog.writeMethodEntry();
            try
            {
                DB_BlotterMetaData oDB = new DB_BlotterMetaData();
                // Mode is passed with the workflow type ID to the checker variant of the query and
                // is not interpreted here.
                return oDB.getWorkflowSetupDetails_Checker(workflowTypeId,Mode).ToList<WorkflowBlotterMetaData_Checker>().ToArray();
            }
            catch (Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                oMyLog.writeMethodExit();
                oMyLog = null;
            }

        }
       

        int ISetupWorkflow.deleteRowFromWorkflowSetup(string workfolwSetup_Wbm_Id, string Login)
        {
            // The initial 0 is only a default; any exception leaves through the rethrow before the
            // return, so a returned value always comes from deleteRowFromWorkflowSetup.
            int result = 0;
            MyLog oMyLog = new MyLog("System");
            oMyLog.writeMethodEntry();
            try
            {
                DB_BlotterMetaData oDB = new DB_BlotterMetaData();
                result = oDB.deleteRowFromWorkflowSetup(workfolwSetup_Wbm_Id, Login);
              
            }
            catch (Exception)
            {
                // The exception propagates unwrapped, yet the finally block still writes the MyLog
                // exit.
                throw;
            }
            finally
            {
                oMyLog.writeMethodExit();
                oMyLog = null;
            }

            return result;
        }

        #endregion Table
    }
}
