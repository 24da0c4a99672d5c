/*
 * Serves the workflow setup operations: right-click actions, module and workflow types, queues,
 * buttons and their checker copies, tabs, user groups and button-to-user mappings. Each operation
 * forwards its arguments to a matching call on the oDB member. Write operations pass back that
 * call's boolean. Lookups turn the returned DataTable into an array of data-contract objects with
 * the ToList extension, and return null rather than an empty array when the table is null or has
 * no rows. Most operations open a MyLog, write a method entry, and write the exit in a finally
 * block, so the exit is logged on both return and failure. Every exception is replaced by a
 * FaultException that carries only the innermost exception's message.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.SetupWorkflow.Common;

namespace PelroRio.Services.SetupWorkflow
{
    public partial class SetupWorkflow : ISetupWorkflow
    {
        #region ISetupWorkflow Members

        /// <summary>
        /// Returns the right-action rows for one module type, or null when the query gives no table
        /// or no rows, so callers must check for null rather than for an empty array. This lookup
        /// writes no MyLog entries.
        /// </summary>
        RCADetails[] ISetupWorkflow.FetchRightActionData(string ModuleType)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_RightActionData(ModuleType);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Reached only with at least one row, so a non-null result from this
                        // method is never an empty array.
                        return dt.ToList<RCADetails>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so a
                // wrapped database error reaches the client as its root message only. Outer
                // messages and the stack trace are dropped, and the fault is untyped.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the oDB check for strID unchanged, so true or false is decided entirely there.
        /// An exception becomes a fault rather than false, which lets callers tell a failed check
        /// from a negative one.
        /// </summary>
        bool ISetupWorkflow.CheckDatainRCA(string strID)
        {
            try
            {
                return oDB.CheckData(strID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no input, so a null result means only that the source returned no table or no
        /// rows.
        /// </summary>
        ModuleType[] ISetupWorkflow.ModuleType()
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_GetModuleType();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<ModuleType>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes I_Id through and returns the oDB flag; a thrown error surfaces as a fault, not as
        /// false.
        /// </summary>
        bool ISetupWorkflow.DeleteRightActionData(string I_Id)
        {
            try
            {
                return oDB.DB_Delete_RightActionData(I_Id);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// All four parameters are strings and go to Insert_RightClickAction in this order: label,
        /// id, login, module type. Reordering them would still compile, so their positions must be
        /// kept in step with the data call by hand.
        /// </summary>
        bool ISetupWorkflow.InsertRightActionData(string strLabel, string strID, string LoginName, string ModuleType)
        {
            try
            {
                return oDB.Insert_RightClickAction(strLabel, strID, LoginName, ModuleType);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The first operation here that logs; the log is tagged "System" rather than with a caller
        /// login.
        /// </summary>
        WFTypeMaster[] ISetupWorkflow.FillWFType(string WFType)
        {
            DataTable dt = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                dt = oDB.DB_Fill_WFType(WFType);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<WFTypeMaster>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs on every exit path, including the returns inside try and the rethrow in
                // catch, so each entry written above is paired with an exit.
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// The workflow type id arrives as a string and is passed through unparsed. A null result
        /// covers both an unknown id and a type with no queues.
        /// </summary>
        QueueMDetail[] ISetupWorkflow.FillQueue(string WFType_Id)
        {
            DataTable dt = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                dt = oDB.DB_FillQueue(WFType_Id);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<QueueMDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        #endregion


        /// <summary>
        /// Unlike FillQueue, this lookup takes the workflow id as a long. It returns null when the
        /// workflow has no button rows.
        /// </summary>
        ButtonMasterDetail[] ISetupWorkflow.FillButtonMstDetails(long WorkflowId)
        {
            DataTable oDataTable = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                oDataTable = oDB.DB_Fill_ButtonMstDeails(WorkflowId);
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        return oDataTable.ToList<ButtonMasterDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// Same shape as FillButtonMstDetails, but it reads through the checker data call, filtered
        /// further by Mode, and maps rows to ButtonMasterDetail_Checker.
        /// </summary>
        ButtonMasterDetail_Checker[] ISetupWorkflow.FillButtonMstDetails_Checker(long WorkflowId, string Mode)
        {
            DataTable oDataTable = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                oDataTable = oDB.DB_Fill_ButtonMstDeails_Checker(WorkflowId, Mode);
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        return oDataTable.ToList<ButtonMasterDetail_Checker>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Writes the exit and drops the log reference in one statement, on every path out
                // of the method.
                oLog.writeMethodExit(); oLog = null;
            }
        }

        /// <summary>
        /// Returns null when the user has no groups, so this layer does not tell an unknown user
        /// from a user without groups.
        /// </summary>
        UserGroup[] ISetupWorkflow.GetUserGroup(string UserName)
        {
            DataTable dt = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                dt = oDB.DB_GetUserGroup(UserName);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<UserGroup>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// Takes no input and maps execution object types onto the generic CommonData contract, the
        /// same contract WorkflowSuperType returns.
        /// </summary>
        CommonData[] ISetupWorkflow.FillExecutionObjType()
        {
            DataTable dt = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                dt = oDB.DB_FillExecutionObjType();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CommonData>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// Returns the users and groups tied to the button id BtnID, or null when none are found.
        /// </summary>
        BUGMap[] ISetupWorkflow.AllUsersBUG(string BtnID)
        {
            DataTable dt = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                dt = oDB.DB_GetAllUsersBUG(BtnID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<BUGMap>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }


        /// <summary>
        /// Takes no input; returns null when no tab rows exist.
        /// </summary>
        TabDetail[] ISetupWorkflow.TabDetails()
        {
            DataTable dt = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                dt = oDB.GetTabDetails();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<TabDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// Returns the tab rows for one button and tab and reuses the TabDetail contract of
        /// TabDetails, so both results can be handled by the same client code.
        /// </summary>
        TabDetail[] ISetupWorkflow.TabButtonDetails(long BtnId, string TabId)
        {
            DataTable dt = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                dt = oDB.GetTabButtonDetails(BtnId, TabId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<TabDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// Passes DelID and Login through and returns the oDB flag. On failure the catch rethrows
        /// and the finally still writes the exit before the fault leaves the method.
        /// </summary>
        bool ISetupWorkflow.DeleteButtons(string DelID, string Login)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                return oDB.DB_DeleteButtons(DelID, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// Checker delete: takes the full button array together with the workflow id string and
        /// login. The array goes through unchanged and is not checked for null here.
        /// </summary>
        bool ISetupWorkflow.DeleteButtons_Checker(ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                return oDB.DB_DeleteButtons_Checker(buttonmaster, WFId, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// One oDB call covers both the buttons and their queue mappings for the workflow; this
        /// method adds only logging and fault wrapping.
        /// </summary>
        bool ISetupWorkflow.DeleteAllButtonsAndQueueMapping(long WorkflowId, string Login)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                return oDB.DB_DeleteAllButtonsAndQueueMapping(WorkflowId, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// Not logged. It returns the mapping check for the button and login, and turns an
        /// exception into a fault rather than false.
        /// </summary>
        bool ISetupWorkflow.CheckMappingForButtons(string ButtonID, string Login)
        {
            try
            {
                return oDB.DB_CheckMapping(ButtonID, Login);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The log is opened with CreatedBy instead of "System", so entries name the creating user.
        /// The result is kept in inserted and returned after the finally block, so the exit is
        /// logged before the caller gets the value.
        /// </summary>
        bool ISetupWorkflow.InsertButtonUsersMap(string CreatedBy, UserGrpID[] usergrpID, string ButtonID, bool MappingFlag)
        {
            bool inserted = false; MyLog oLog = new MyLog(CreatedBy);
            oLog.writeMethodEntry();
            try
            {
                // The usergrpID array and MappingFlag are handed over unchanged; a null array is
                // not checked at this layer.
                inserted = oDB.DB_InsertButtonUsersMap(CreatedBy, usergrpID, ButtonID, MappingFlag);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit(); oLog = null;
            }
            return inserted;
        }

        /// <summary>
        /// Also logs under CreatedBy. It removes the button's user mappings and returns the oDB
        /// flag.
        /// </summary>
        bool ISetupWorkflow.DeleteButtonUsersMap(string CreatedBy, string ButtonID)
        {
            bool deleted = false;
            MyLog oLog = new MyLog(CreatedBy);
            oLog.writeMethodEntry();
            try
            {
                deleted = oDB.DB_DeleteButtonUsersMap(CreatedBy, ButtonID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
            return deleted;
        }

        /// <summary>
        /// button_usegrp starts false, but a thrown exception never lets that default reach the
        /// caller, because the catch always rethrows.
        /// </summary>
        bool ISetupWorkflow.CheckButtonUserGroup()
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            bool button_usegrp = false;
            try
            {
                button_usegrp = oDB.Check_ButtonUserGroup();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
            return button_usegrp;
        }

        /// <summary>
        /// All three object type strings and the login go through to the update in the order
        /// received. The returned flag is kept in tabDetails and passed back after the exit is
        /// logged.
        /// </summary>
        bool ISetupWorkflow.UpdateTabButtonDetails(long BtnID, string ObjectType, string ObjectSubType, string ObjectSubTypeSec, string Login)
        {
            bool tabDetails = false;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                tabDetails = oDB.UpdateTabButtonDetails(BtnID, ObjectType, ObjectSubType, ObjectSubTypeSec, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
            return tabDetails;
        }

        /// <summary>
        /// Before saving, gives newly added buttons a generated WB_Code when the code feature is
        /// enabled. It then saves the whole array, including buttons that already have ids. Codes
        /// are written into the array elements in place, so the save call receives them.
        /// </summary>
        bool ISetupWorkflow.SaveButtonDetailsWFB(ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            MyLog oLog = new MyLog(Login);
            // A fresh helper is created on each call, and only its code generator is used.
            SetupWorkflow_Common objCommon = new SetupWorkflow_Common();
            oLog.writeMethodEntry(); bool SaveButtonSuccess = false;
            try
            {
                // When Check_WB_Code_Exists returns false, no codes are generated and the buttons
                // are saved exactly as received.
                if (oDB.Check_WB_Code_Exists())
                {
                    // A null array throws on Length and becomes a fault. An empty array skips the
                    // loop and still reaches the save call.
                    for (int i = 0; i <= buttonmaster.Length - 1; i++)
                    {
                        string code = string.Empty; string workflowCode = string.Empty;
                        int count = 0;
                        bool isNew = false;
                        // A WFBID of "0" marks a button that has not been stored yet. Buttons with
                        // any other non-empty id keep whatever WB_Code they already carry.
                        if (buttonmaster[i].WFBID == "0") { isNew = true; }
                        // Either an empty WFBID or the "0" marker sends the button into code
                        // generation.
                        if (string.IsNullOrEmpty(buttonmaster[i].WFBID.ToString()) || isNew)
                        {
                            // Int32.Parse throws FormatException for a non-numeric WFId, and the
                            // catch turns it into a fault before anything is saved. The workflow
                            // code is fetched again for each new button in the array.
                            workflowCode = oDB.GetWorkflowCode(Int32.Parse(WFId));
                            // Makes at most ten attempts and stops at the first candidate that
                            // DB_Check_Duplicate_WBCode reports as not already present. Example:
                            // if the first two candidates are duplicates, count reaches 2, and the
                            // loop breaks on the third attempt.
                            do
                            {
                                // Passes a length of 10, the workflow code and the button caption.
                                // Repeated attempts can only differ if GenerateUniqueCode varies
                                // its output between calls.
                                code = objCommon.GenerateUniqueCode(10, workflowCode, buttonmaster[i].WBCaption);
                                if (!oDB.DB_Check_Duplicate_WBCode(code))
                                    break;
                                count++;
                            } while (count < 10);
                            // Only a non-null, non-empty code is written, so a blank generator
                            // result leaves the button's existing WB_Code untouched.
                            if (code != null && code != "")
                            {
                                buttonmaster[i].WB_Code = code;
                            }
                        }

                    }
                }
                // Runs whether or not any codes were generated, and its flag is the method's
                // result.
                SaveButtonSuccess = oDB.DB_SaveButtonDetails(buttonmaster, WFId, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
            return SaveButtonSuccess;
        }

        /// <summary>
        /// Mirrors SaveButtonDetailsWFB with two differences: the code feature is checked through
        /// Check_WB_Code_ExistsInChecker, and the array is saved through
        /// DB_SaveButtonDetails_Checker. Candidate codes are still checked with the same
        /// DB_Check_Duplicate_WBCode call.
        /// </summary>
        bool ISetupWorkflow.SaveButtonDetailsWFB_Checker(ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            MyLog oLog = new MyLog(Login);
            oLog.writeMethodEntry();
            SetupWorkflow_Common objCommon = new SetupWorkflow_Common();
            bool SaveButtonSuccess = false;
            try
            {
                if (oDB.Check_WB_Code_ExistsInChecker())
                {
                    // Same loop rules as the main save: a null array becomes a fault, and an empty
                    // one goes straight to the checker save.
                    for (int i = 0; i <= buttonmaster.Length - 1; i++)
                    {
                        string code = string.Empty; string workflowCode = string.Empty;
                        int count = 0;
                        bool isNew = false;
                        if (buttonmaster[i].WFBID == "0") { isNew = true; }
                        if (string.IsNullOrEmpty(buttonmaster[i].WFBID.ToString()) || isNew)
                        {
                            // A non-numeric WFId fails here with a fault, before the checker save
                            // runs.
                            workflowCode = oDB.GetWorkflowCode(Int32.Parse(WFId));
                            // At most ten generated candidates; the loop stops at the first one
                            // not reported as a duplicate.
                            do
                            {
                                code = objCommon.GenerateUniqueCode(10, workflowCode, buttonmaster[i].WBCaption);
                                if (!oDB.DB_Check_Duplicate_WBCode(code))
                                    break;
                                count++;
                            } while (count < 10);
                            if (code != null && code != "")
                            {
                                buttonmaster[i].WB_Code = code;
                            }
                        }

                    }
                }
                // Called even when the code feature is off, with the buttons unchanged.
                SaveButtonSuccess = oDB.DB_SaveButtonDetails_Checker(buttonmaster, WFId, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit(); oLog = null;
            }
            return SaveButtonSuccess;
        }

        /// <summary>
        /// Logs under Login and hands the array, delete flag, workflow id and login to
        /// DB_VerifyButtonDetails in that order.
        /// </summary>
        bool ISetupWorkflow.VerifyButtonDetails(ButtonMaster[] buttonmaster, bool DeleteFlag, string WFId, string Login)
        {
            MyLog oLog = new MyLog(Login);
            oLog.writeMethodEntry();
            bool isVerified = false;
            try
            {
                isVerified = oDB.DB_VerifyButtonDetails(buttonmaster, DeleteFlag, WFId, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message); ;
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
            return isVerified;
        }


        /// <summary>
        /// Rebuilds a ButtonMaster from the stored checker row for CheckerId and sends it, as an
        /// array of at most one element, to DB_VerifyButtonDetails together with the delete flag.
        /// When no row is found, the array is empty and the verify call still runs.
        /// </summary>
        bool ISetupWorkflow.VerifyButtonDetails_Checker(int CheckerId, bool deleteFlag, string userId, string workflowId)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            DataTable dt = null;
            List<ButtonMaster> oButtonmasterList = new List<ButtonMaster>();
            try
            {
                ButtonMaster[] Oldbuttonmaster = null;

                // A CheckerId of zero or less returns false without touching the database. The
                // finally block still logs the exit.
                if (CheckerId > 0)
                {

                    dt = oDB.Get_WFButtonMasterChecker_Data(CheckerId, userId);
                    // Only the first row is read; any further rows returned for the same checker
                    // id are ignored.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        Oldbuttonmaster = new ButtonMaster[0];

                        ButtonMaster oButtonmaster = new ButtonMaster();
                        // DBNull.ToString() yields an empty string, so a missing WB_ID is written
                        // back into the row as "0". WFBID then holds "0", the same marker the save
                        // methods use for a button that has not been stored.
                        if (dt.Rows[0]["WB_ID"].ToString() == "") { dt.Rows[0]["WB_ID"] = "0"; }
                        oButtonmaster.WFBID = dt.Rows[0]["WB_ID"].ToString();
                        // Ties the rebuilt button to the checker record it came from, stored as a
                        // string.
                        oButtonmaster.WB_Checker_id = CheckerId.ToString();
                        // These direct string casts require the columns to hold values; a DBNull
                        // raises InvalidCastException, which ends as a fault. Columns read with
                        // ToString, such as the queue ids, priority and workflow type id, turn
                        // DBNull into an empty string instead.
                        oButtonmaster.WBCaption = (string)dt.Rows[0]["WB_Caption"];
                        oButtonmaster.WBProcess_SP_Name = (string)dt.Rows[0]["WB_Process_SP_Name"];
                        oButtonmaster.WBProcess_Success_Queue_ID = dt.Rows[0]["WB_Process_Success_Queue_ID"].ToString();
                        oButtonmaster.WBProcess_Fail_Queue_ID = dt.Rows[0]["WB_Process_Fail_Queue_ID"].ToString();
                        oButtonmaster.WBDisplay_Priority = dt.Rows[0]["WB_Display_Priority"].ToString();
                        oButtonmaster.WBActive_YN = (string)dt.Rows[0]["WB_Active_YN"];
                        oButtonmaster.WBWorkFlowTypeID = dt.Rows[0]["WB_WorkFlow_Type_ID"].ToString();
                        oButtonmaster.WFBEnableYN = (string)dt.Rows[0]["WB_Enable_YN"];
                        oButtonmaster.WFBVisibleYN = (string)dt.Rows[0]["WB_Visible_YN"];
                        oButtonmaster.WFBColor = (string)dt.Rows[0]["WB_Color_YN"];
                        oButtonmaster.ExecutionObjectSubtype = (string)dt.Rows[0]["WB_execution_object_subtype"];
                        oButtonmaster.ExecutionObjecType = (string)dt.Rows[0]["WB_execution_object_type"];
                        oButtonmaster.SecondaryExecutionCode = (string)dt.Rows[0]["WB_execution_object_subtype_sec"];
                        oButtonmaster.SecondaryExecutionType = (string)dt.Rows[0]["WB_execution_object_type_sec"];
                        oButtonmaster.SubType = (string)dt.Rows[0]["WB_SubType"];
                        oButtonmaster.Remark1 = (string)dt.Rows[0]["WB_Remark1"];
                        oButtonmaster.Remark2 = (string)dt.Rows[0]["WB_Remark2"];
                        oButtonmaster.Remark3 = (string)dt.Rows[0]["WB_Remark3"];
                        oButtonmaster.WFBDisPopUpYN = (string)dt.Rows[0]["WB_Display_PopUp_YN"];
                        oButtonmaster.WFBDisPopUpMsg = (string)dt.Rows[0]["WB_PopUpMessage"];
                        oButtonmaster.WB_Misc2 = (string)dt.Rows[0]["WB_Misc2"];
                        oButtonmaster.WB_UDFCondition = (string)dt.Rows[0]["WB_UDFCondition"];
                        oButtonmaster.WB_UDFConditionRemark = (string)dt.Rows[0]["WB_UDFConditionRemark"];
                        oButtonmaster.WB_EditUCPColumns = (string)dt.Rows[0]["WB_EditUCPColumns"];
                        oButtonmaster.WB_Condition = (string)dt.Rows[0]["WB_Condition"];
                        oButtonmaster.WB_Misc1 = (string)dt.Rows[0]["WB_Misc1"];
                        oButtonmaster.WB_Misc3 = (string)dt.Rows[0]["WB_Misc3"];
                        oButtonmaster.WB_Misc4 = (string)dt.Rows[0]["WB_Misc4"];
                        oButtonmaster.WB_Misc5 = (string)dt.Rows[0]["WB_Misc5"];
                        // WB_Code is copied only when the checker code feature is on and the
                        // column holds a value. Otherwise it keeps the new object's default.
                        if (oDB.Check_WB_Code_ExistsInChecker() && dt.Rows[0]["WB_Code"] != null && dt.Rows[0]["WB_Code"] != DBNull.Value)
                        {
                            oButtonmaster.WB_Code = (string)dt.Rows[0]["WB_Code"];
                        }
                        // The list receives at most this one button per call.
                        oButtonmasterList.Add(oButtonmaster);

                    }
                }
                else
                {
                    return false;
                }
                // Converts the list, holding one button or none, into the array handed to the
                // verify call.
                Oldbuttonmaster = oButtonmasterList.ToArray();
                return oDB.DB_VerifyButtonDetails(Oldbuttonmaster, deleteFlag, userId, workflowId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit(); oLog = null;
            }
        }

        /// <summary>
        /// Logs under Login and passes the checker id, delete flag, button id and login through in
        /// that order. The reject flag is returned after the exit is logged.
        /// </summary>
        bool ISetupWorkflow.RejectButtonDetails(string CheckerID, bool DeleteFlag, string WFBID, string Login)
        {
            MyLog oLog = new MyLog(Login);
            oLog.writeMethodEntry();

            bool isRejected = false;
            try
            {
                isRejected = oDB.DB_RejectButtonDetails(CheckerID, DeleteFlag, WFBID, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
            return isRejected;
        }

        /// <summary>
        /// The checker id arrives as a string; the result is null when the query returns no rows.
        /// </summary>
        RequestedBy[] ISetupWorkflow.GetRequestedBy(string checkerid)
        {
            DataTable dt = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                dt = oDB.DB_GetRequestedBy(checkerid);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<RequestedBy>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }
        /// <summary>
        /// Keeps the result in workflowTypes and returns it after writing an end entry, so the end
        /// entry is logged for empty results too. It still returns null, not an empty array, when
        /// no rows come back.
        /// </summary>
        WFTypeMaster[] ISetupWorkflow.FetchWorkFlowTypeDetails(string WTMSearch)
        {
            DataTable dt = null;
            WFTypeMaster[] workflowTypes = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                // Start and end entries use the Error_log type. An exception skips the end entry,
                // but the finally still writes the method exit.
                oLog.writeLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "WTM FetchWorkFlowTypeDetails Starts");
                dt = oDB.GET_WorkFlowTypeDetails(WTMSearch);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Only a non-empty table is mapped; otherwise workflowTypes keeps its
                        // initial null.
                        workflowTypes = dt.ToList<WFTypeMaster>().ToArray();
                    }
                }
                oLog.writeLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "WTM FetchWorkFlowTypeDetails Ends");
                return workflowTypes;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }

        }

        /// <summary>
		/// This method will fetch all the workflow type details available in the WorkFlow type Master
		/// </summary>
		WFTypeMaster_Checker[] ISetupWorkflow.FetchWorkFlowTypeDetails_Checker(string WTMSearch,string mode)
        {
            // Checker counterpart filtered by mode. Its start and end log texts are identical to
            // those of the non-checker fetch, so the message alone does not show which of the two
            // ran.
            DataTable dt = null;
            WFTypeMaster_Checker[] workflowTypes = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                oLog.writeLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "WTM FetchWorkFlowTypeDetails Starts");
                // The search text and mode are passed through unchanged; a null result means no
                // table or no rows.
                dt = oDB.GET_WorkFlowTypeDetails_Checker(WTMSearch, mode);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        workflowTypes = dt.ToList<WFTypeMaster_Checker>().ToArray();
                    }
                }
                oLog.writeLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "WTM FetchWorkFlowTypeDetails Ends");
                return workflowTypes;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }

        }

        /// <summary>
        /// This Method will fill the WorkFlow SuperType in the WorkFlow type Master
        /// </summary>
        CommonData[] ISetupWorkflow.WorkflowSuperType()
        {
            // Takes no input; returns null when no super type rows exist.
            DataTable dt = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                dt = oDB.GETWorkflowSuperType();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CommonData>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }


        }

        /// <summary>
        /// Maps rows onto Usergrp, a different contract from the UserGroup that GetUserGroup
        /// returns. The workflow code is passed through unchanged, and null means no matching rows.
        /// </summary>
        Usergrp[] ISetupWorkflow.GetAllUsers(string WorkflowCode)
        {

            DataTable dt = null;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                dt = oDB.DB_GetALLUsers(WorkflowCode);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<Usergrp>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }

        }
    }

}
