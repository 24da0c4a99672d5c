/*
 * Exposes the workflow setup service operations for workflow types, template-to-workflow mappings,
 * user-group maps and several access-control tables, and passes each one to the shared `oDB`
 * database helper. Most methods have the same shape: an optional entry log, one `oDB` call, and a
 * catch that rethrows the innermost exception's message as a `FaultException`. Methods with a
 * `finally` block write the exit log on every path. Read operations turn the returned `DataTable`
 * into a contract array and return null when the table is null or has no rows. `VerifyWFTypeData`
 * builds a `WFTypeMaster` from a checker row, applies it, and only then marks the checker record
 * "Verify". `GetWFTypeSPData` instead joins stored script fragments, normalises line endings, and
 * rethrows failures without a `FaultException`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.ServiceModel;
using System.Linq;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.SetupWorkflow.Common;
using PelroRio.Services.SetupWorkflow.DB_Helper;
using System.Text.RegularExpressions;

namespace PelroRio.Services.SetupWorkflow
{
    /// <summary>
    /// Setup Workflow Service
    /// </summary>
    public partial class SetupWorkflow : ISetupWorkflow
    {
        /// <summary>
        /// save Workflow Type Master Data.
        /// </summary>
        /// <param name="wftypemaster"></param>
        /// <param name="Login"></param>
        /// <returns></returns>
        bool ISetupWorkflow.SaveWFTypeData(PelroRio.DataContracts.Setup.Workflow.WFTypeMaster[] wftypemaster, string Login)
        {
            // Logs under the caller's `Login`, unlike most methods below, which log as "System".
            // The logger is created before the `try`, so the `finally` block can still write the
            // exit entry when the save throws.
            MyLog oLog = new MyLog(Login);
            oLog.writeMethodEntry();
            bool SaveWFTypeData = false;
            try
            {
                oLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Workflow Type Master insert START");
                // The result is exactly what the DB helper reports. This layer does no checking of
                // the array, so a null or zero-length `wftypemaster` reaches `oDB` unchanged.
                SaveWFTypeData = oDB.DB_SAVE_WFType_Data(wftypemaster, Login);
                oLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Workflow Type Master insert END");
                return SaveWFTypeData;
            }
            catch (Exception ex)
            {
                // `GetBaseException` follows `InnerException` down to the innermost exception. An
                // error wrapped twice therefore reaches the client as the root message text only,
                // without the outer messages or the stack trace.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }

        }

        /// <summary>
        /// Same flow as `SaveWFTypeData`, but the array goes to `DB_SAVE_WFType_Data_Checker`. The
        /// START/END log texts match the direct save, so the log lines alone do not show which of
        /// the two paths ran.
        /// </summary>
        bool ISetupWorkflow.SaveWFTypeData_Checker(PelroRio.DataContracts.Setup.Workflow.WFTypeMaster[] wftypemaster, string Login)
        {
            MyLog oLog = new MyLog(Login);
            oLog.writeMethodEntry();
            bool SaveWFTypeData_Checker = false;
            try
            {
                oLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Workflow Type Master insert START");
                SaveWFTypeData_Checker = oDB.DB_SAVE_WFType_Data_Checker(wftypemaster, Login);
                oLog.writeLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Workflow Type Master insert END");
                return SaveWFTypeData_Checker;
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
        /// Does no logging. The meaning of true versus false comes entirely from
        /// `DB_Check_CODEDuplicate`, and any failure, including a null `strCode` rejected below,
        /// comes back as a `FaultException`.
        /// </summary>
        bool ISetupWorkflow.CheckCodeDuplicate(string strCode)
        {
            try
            {
                return oDB.DB_Check_CODEDuplicate(strCode);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Goes to the checker-variant name lookup rather than a master-table one. Like the code
        /// check above, it has no logging and no input checks at this layer.
        /// </summary>
        bool ISetupWorkflow.CheckNameDuplicate_Checker(string strName)
        {
            try
            {
                return oDB.DB_Check_NameDuplicate_Checker(strName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Activate wftype
        /// </summary>
        /// <param name="WTMSelectedTypeID"></param>
        /// <param name="ActiveYN"></param>
        /// <returns>Bool</returns>
        bool ISetupWorkflow.ActivateWFType(string WTMSelectedTypeID, string ActiveYN, string SuperType, string Login)
        {
            // All four strings are forwarded unchanged. `ActiveYN` and `SuperType` are not checked
            // here, so whatever values the DB helper accepts decide the outcome.
            try
            {
                return oDB.DB_Activate_WFType(WTMSelectedTypeID, ActiveYN, SuperType, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Update Workflow Usergroup Map
        /// </summary>
        /// <param name="WorkflowID"></param>
        /// <param name="user"></param>
        /// <param name="WorkflowCode"></param>
        ///  <param name="MappingFlag"></param>
        ///  <param name="Login"></param>

        /// <returns></returns>
        bool ISetupWorkflow.UpdateWorkflowUsergroupMap(string WorkflowID, Usergrp[] user, string WorkflowCode, bool MappingFlag, string Login)
        {
            // This and most later methods build `MyLog` with the fixed identity "System", even
            // when a `Login` is supplied. Log entries therefore carry "System", while `Login` is
            // still forwarded to the database call.
            bool UpdateWorkflowUsergroupMap = false;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // The `Usergrp` array and `MappingFlag` pass through unchanged. How the flag
                // changes the update, and what an empty array does, is decided inside
                // `Update_Workflow_Usergroup_Map`.
                UpdateWorkflowUsergroupMap = oDB.Update_Workflow_Usergroup_Map(WorkflowID, user, WorkflowCode, MappingFlag, Login);
                return UpdateWorkflowUsergroupMap;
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
        /// Delete Workflow Usergroup Map
        /// </summary>
        /// <param name="WorkflowID"></param>
        /// <returns></returns>
        bool ISetupWorkflow.deleteWfUserGroupMap(string WorkflowID, string Login)
        {
            bool deleteWfUserGroupMap = false;
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                // The deletion is keyed only by `WorkflowID`. The helper's boolean is returned as
                // is, and the exit log still runs from `finally` after the return value is
                // computed.
                deleteWfUserGroupMap = oDB.deleteWfUserGroupMap(WorkflowID, Login);
                return deleteWfUserGroupMap;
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
        /// Update partner workflow specific configuration
        /// </summary>
        /// <param name="WorkflowID"></param>
        /// <param name="mappedWorkflowIDs"></param>
        /// <returns></returns>
        bool ISetupWorkflow.UpdatePartnerWorkflows(string WorkflowID, string mappedWorkflowIDs)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                // `mappedWorkflowIDs` reaches the DB layer as one string, so any list format
                // inside it is parsed there, not here. No `Login` is accepted, so no user identity
                // is passed down from this layer.
                return oDB.DB_UpdatePartnerWorkflows(WorkflowID, mappedWorkflowIDs);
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
        /// To Update WFTypeData
        /// </summary> 
        bool ISetupWorkflow.UpdateWFTypeData(PelroRio.DataContracts.Setup.Workflow.WFTypeMaster[] wftypemaster, string Login)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                // Returning from inside `try` still runs the `finally` block first. The exit log
                // is therefore written after the database call completes or throws.
                return oDB.DB_UPDATE_WFType_Data(wftypemaster, Login);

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
        /// To Update WFTypeData Checker
        /// </summary> 
        bool ISetupWorkflow.UpdateWFTypeData_Checker(PelroRio.DataContracts.Setup.Workflow.WFTypeMaster[] wftypemaster, string Login)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                // Checker counterpart of `UpdateWFTypeData`, with identical wrapping. Only the
                // target DB method differs.
                return oDB.DB_UPDATE_WFType_Data_Checker(wftypemaster, Login);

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
        /// To Verify WFTypeData
        /// </summary> 
        bool ISetupWorkflow.VerifyWFTypeData(int CheckerId, string Login)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            // Stays false unless both the master update and the checker status update return true.
            bool VerifyWFTypeData = false;
            DataTable checkerData = null;
            // Holds at most one element, because only `Rows[0]` of the checker table is ever read.
            List<WFTypeMaster> wfTypeMasterList = new List<WFTypeMaster>();
            try
            {
                //getting checker session data by passing checkerID
                WFTypeMaster[] wftypemaster = null;

                // A `CheckerId` of zero or below returns false before any database access. The
                // `finally` block still writes the exit log on that early return.
                if (CheckerId > 0)
                {
                    checkerData = oDB.Get_WFTypeChecker_Data(CheckerId, Login);
                    // When the table is null or has no rows, the list stays empty. Execution then
                    // still reaches the master update below with a zero-length array rather than
                    // returning early.
                    if (checkerData != null && checkerData.Rows.Count > 0)
                    {

                        wftypemaster = new WFTypeMaster[0];

                        WFTypeMaster wfTypeMaster = new WFTypeMaster();

                        // `DBNull.ToString()` gives an empty string, so this test catches a null
                        // `WTM_ID` and writes "0" into the row before the cast on the next
                        // statement reads it.
                        if (checkerData.Rows[0]["WTM_ID"].ToString() == "") { 
                            checkerData.Rows[0]["WTM_ID"] = "0"; }

                        // Each assignment is a direct unboxing or reference cast from object, so
                        // every column must hold exactly the matching CLR type. A `DBNull` in any
                        // of the later columns throws `InvalidCastException`, which the catch
                        // reports as a `FaultException`. Note that the `WTM_Title` column fills
                        // `WTM_NAME`.
                        wfTypeMaster.WTM_ID = (int)checkerData.Rows[0]["WTM_ID"];
                        wfTypeMaster.WTM_Code = (string)checkerData.Rows[0]["WTM_Code"];
                        wfTypeMaster.WTM_NAME = (string)checkerData.Rows[0]["WTM_Title"];
                        wfTypeMaster.WTM_ActiveYN = (string)checkerData.Rows[0]["WTM_ActiveYN"];
                        wfTypeMaster.superType = (string)checkerData.Rows[0]["WTM_Super_type"];
                        wfTypeMaster.ShowOnDashBoard = (string)checkerData.Rows[0]["WTM_ShowOnDashBoardYN"];
                        wfTypeMaster.ShowButtonsOnWorkflow = (string)checkerData.Rows[0]["WTM_ShowButtonsOnWFYN"];
                        wfTypeMaster.WTM_Display_seqence = (int)checkerData.Rows[0]["WTM_Display_seqence"];                        
                        wfTypeMaster.WTM_Page_Link = (string)checkerData.Rows[0]["WTM_Page_Link"];
                        wfTypeMaster.WF_Column_Specifier = (string)checkerData.Rows[0]["WF_Column_Specifier"];
                        wfTypeMaster.WTM_Apply_Date_Filter = (string)checkerData.Rows[0]["WTM_Apply_Date_Filter"];
                        wfTypeMaster.WTM_SourceSP = (string)checkerData.Rows[0]["WTM_SourceSP"];
                        // Only this single record, built from the first row, is added. Any further
                        // rows in `checkerData` are ignored.
                        wfTypeMasterList.Add(wfTypeMaster);
                    }
                }
                else
                {
                    return false;
                }

                // The array has one element when a checker row was found, otherwise zero. The
                // master update below runs first, and the checker record is set to "Verify" only
                // if it returns true. A failed master update leaves the checker record as it was.
                // A successful master update followed by a failed status update still returns
                // false, although the master has changed.
                wftypemaster = wfTypeMasterList.ToArray();

                //Verify the data
                if (oDB.DB_UPDATE_VeriFyWTMTypeMaster(wftypemaster, Login))
                    VerifyWFTypeData = oDB.DB_UPDATE_WFTypeChecker_Data("Verify", CheckerId, Login);

                return VerifyWFTypeData;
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
        /// Unlike `VerifyWFTypeData`, there is no `CheckerId` range check and no master-table write
        /// here. Only the checker record's status is set to "Reject", through the same
        /// `DB_UPDATE_WFTypeChecker_Data` call that Verify uses with "Verify".
        /// </summary>
        bool ISetupWorkflow.RejectWFTypeData(int CheckerId, string Login)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                if (oDB.DB_UPDATE_WFTypeChecker_Data("Reject", CheckerId, Login))
                    return true;
                else
                    return false;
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
        /// To get workflow type details
        /// </summary>
        /// <param name="workflowCode">workflow type code</param>
        /// <param name="Login"></param>
        /// <returns></returns>
        string ISetupWorkflow.GetWFTypeSPData(string workflowCode, string Login)
        {
            // Returned unchanged when the lookup yields a null or empty table. An empty string
            // therefore means either no stored script or a script that trimmed down to nothing.
            string spScript = "";
            // `TrimStart` and `TrimEnd` treat these arrays as sets of single characters, not as
            // fixed prefixes or suffixes. Every leading '<', '?' or 'x' goes in any order, so
            // "<?x?hello" becomes "hello". Every trailing '?' or '>' goes, so "end?>>" becomes
            // "end".
            char[] charsToTrim = { '<', '?', 'x' };
            char[] charsToTrim1 = { '?', '>' };

            try
            {
                // Unlike its neighbours, this method creates no log and returns its own string
                // rather than a contract array.
                DataTable dt = oDB.GetWorkflowSPScript(workflowCode);

                if (dt != null && dt.Rows.Count > 0)
                {
                    StringBuilder sc = new StringBuilder();

                    // Rows are appended in table order, using column 0 only and no separator. A
                    // script stored as several row-sized pieces is thereby rebuilt as one string,
                    // and a `DBNull` cell adds nothing because its `ToString` is empty.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        sc.Append(dt.Rows[i][0].ToString());
                    }

                    spScript = sc.ToString();
                    // The negative lookahead matches a carriage return only when no line feed
                    // follows it. "a\rb\r\nc" becomes "a\r\nb\r\nc", existing CRLF pairs are not
                    // doubled, and lone "\n" characters are left as they are.
                    spScript = Regex.Replace(spScript, @"\r(?!\n)", "\r\n");  //this replaces \r with \r\n

                    // Trimming runs after concatenation and line-ending normalisation. A script
                    // ending "?>\r\n" therefore keeps its "?>", because `TrimEnd` stops at the
                    // final '\n', which is not in `charsToTrim1`.
                    spScript = spScript.TrimStart(charsToTrim);
                    spScript = spScript.TrimEnd(charsToTrim1);
                }
                return spScript;
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception object itself rather than a `FaultException`. The
                // client does not receive the innermost-message form that the other operations
                // send.
                throw ex;
            }
        }

        /// <summary>
        /// To fetch Template Details
        /// </summary>
        /// <param name="Template Name"></param>
        /// <returns>TemplateDetail Array</returns>
        TemplateDetail[] ISetupWorkflow.FetchTemplates(string TemplateName)
        {
            DataTable dtResults = null;
            TemplateDetail[] fetchTemplate;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                dtResults = oDB.Get_Templates(TemplateName);
                // A null table and a table with zero rows both give null, never an empty array.
                // Callers of this and the similar read methods below must null-check the result
                // before iterating.
                if (dtResults != null)
                {
                    // `ToList<TemplateDetail>` from the extended-methods namespace turns the rows
                    // into contract objects, and `ToArray` gives the array the service contract
                    // returns.
                    if (dtResults.Rows.Count > 0)
                        fetchTemplate = dtResults.ToList<TemplateDetail>().ToArray();
                    else
                        fetchTemplate = null;
                }
                else
                    fetchTemplate = null;

                return fetchTemplate;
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
        /// To fetch WorkFlow Types for TPL WorkFlow mapping
        /// </summary>
        /// <param name="Super Type"></param>
        /// <param name="Config"></param>
        /// <returns>WFTypeMaster Array</returns>
        WFTypeMaster[] ISetupWorkflow.FetchWorkFlowTypesforTPLWFM(string SuperType, string Config)
        {
            DataTable dtResults = null;
            WFTypeMaster[] WFTypeMaster;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // `SuperType` and `Config` are both forwarded as lookup arguments to
                // `Get_WorkFlowTypes`. The null-for-empty rule applies to the result as in
                // `FetchTemplates`.
                dtResults = oDB.Get_WorkFlowTypes(SuperType, Config);
                if (dtResults != null)
                {
                    if (dtResults.Rows.Count > 0)
                        WFTypeMaster = dtResults.ToList<WFTypeMaster>().ToArray();
                    else
                        WFTypeMaster = null;
                }
                else
                    WFTypeMaster = null;

                return WFTypeMaster;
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
        /// To fetch mapped template and workflows
        /// </summary>
        /// <param name="Template Id"></param>
        /// <returns>WFLTempMap Array</returns>
        WFLTempMap[] ISetupWorkflow.MappedTemplateWorkFlowTypes(string TemplateId, string objectType)
        {
            DataTable dtResults = null;
            WFLTempMap[] MappedTemplateWorkFlowTypes;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // `objectType` is passed alongside `TemplateId`, so the same template can give
                // different mapping sets depending on the object type requested.
                dtResults = oDB.Get_Mapped_TemplateWorkFlowTypes(TemplateId, objectType);
                if (dtResults != null)
                {
                    if (dtResults.Rows.Count > 0)
                        MappedTemplateWorkFlowTypes = dtResults.ToList<WFLTempMap>().ToArray();
                    else
                        MappedTemplateWorkFlowTypes = null;
                }
                else
                    MappedTemplateWorkFlowTypes = null;

                return MappedTemplateWorkFlowTypes;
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
        /// getting common data
        /// </summary>
        /// <param name="Data Configuration"></param>
        /// <returns>CommonData Array</returns>
        CommonData[] ISetupWorkflow.CommonData(string DataType)
        {
            DataTable dtResults = null;
            CommonData[] CommonData;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // `DataType` is the only input and is forwarded unchanged. Which rows come back is
                // decided entirely by `DB_Get_Common_Data`.
                dtResults = oDB.DB_Get_Common_Data(DataType);
                if (dtResults != null)
                {
                    // In the generic argument, `CommonData` resolves to the contract type, not to
                    // the local array of the same name. Only types are looked up in a
                    // type-argument position, so the shadowing local does not interfere.
                    if (dtResults.Rows.Count > 0)
                        CommonData = dtResults.ToList<CommonData>().ToArray();
                    else
                        CommonData = null;
                }
                else
                    CommonData = null;

                return CommonData;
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
        /// To Save Template and WorkFlow Mapping
        /// </summary>
        /// <param name="Template Id"></param>
        /// <param name="WorkflowTypeID"></param>
        /// <param name="SuperType"></param>
        /// <param name="Config"></param>
        /// <param name="Login"></param>
        /// <returns>Bool</returns>
        bool ISetupWorkflow.SaveTemplateWorkFlowMapping(string TemplateId, string[] WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string workflowName)
        {
            try
            {
                // One call carries the whole `WorkflowTypeID` array, so a template can be mapped
                // to several workflow types at once. This path does no logging, and the outcome is
                // whatever `DB_Save_Template_WorkFlow_Mapping` returns.
                return oDB.DB_Save_Template_WorkFlow_Mapping(TemplateId, WorkflowTypeID, SuperType, Config, Login, objectType, workflowName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Delete Template and WorkFlow Mapping
        /// </summary>
        /// <param name="Template Id"></param>
        /// <returns>Bool</returns>
        bool ISetupWorkflow.DeleteTemplateWorkflowMapping(string TemplateId, string SuperType, string Config, string objectType)
        {
            try
            {
                // The delete is keyed by template together with `SuperType`, `Config` and
                // `objectType`, not by a single mapping id. No `Login` is passed for this removal.
                return oDB.DB_DeleteTemplateWorkflowMapping(TemplateId, SuperType, Config, objectType);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// getting mapping checker details
        /// </summary>
        /// <param name="mode"></param>       
        /// <returns>WFLTempMap Array</returns>
        WFLTempMap[] ISetupWorkflow.GetTemplateWorkflowDetails_Checker(string Mode)
        {
            DataTable dtResults = null;
            WFLTempMap[] MappedTemplateWorkFlowTypes;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // `Mode` is the only filter and is forwarded unchanged. As with the other readers,
                // a null or empty table makes the method return null.
                dtResults = oDB.GetTemplateWorkflowDetails_Checker(Mode);
                if (dtResults != null)
                {
                    if (dtResults.Rows.Count > 0)
                        MappedTemplateWorkFlowTypes = dtResults.ToList<WFLTempMap>().ToArray();
                    else
                        MappedTemplateWorkFlowTypes = null;
                }
                else
                    MappedTemplateWorkFlowTypes = null;

                return MappedTemplateWorkFlowTypes;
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
        /// To Save Template and WorkFlow Mapping checker
        /// </summary>
        /// <param name="Template Id"></param>
        /// <param name="WorkflowTypeID"></param>
        /// <param name="SuperType"></param>
        /// <param name="Config"></param>
        /// <param name="Login"></param>
        /// <returns>Bool</returns>
        bool ISetupWorkflow.SaveTemplateWorkFlowMapping_Checker(string WTid, string TemplateId, string TemplateName, string WorkflowTypeID, string WorkflowName, string SuperType, string Config, string Login, string objectType, string ActionFlag)
        {
            try
            {
                // Unlike the direct save, which takes an array of workflow type ids, this checker
                // variant takes one `WorkflowTypeID` string plus names and an `ActionFlag`. Each
                // call therefore records a single mapping action.
                return oDB.DB_SaveTemplateWorkFlowMapping_Checker(WTid, TemplateId, TemplateName, WorkflowTypeID, WorkflowName, SuperType, Config, Login, objectType, ActionFlag);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }




        /// <summary>
        /// To Verify Template and WorkFlow Mapping
        /// </summary>
        /// <param name="Template Id"></param>
        /// <param name="WorkflowTypeID"></param>
        /// <param name="SuperType"></param>
        /// <param name="Config"></param>
        /// <param name="Login"></param>
        /// <returns>Bool</returns>
        bool ISetupWorkflow.VerifyTemplateWorkFlowMapping(string TemplateId, string WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string ActionFlag, string CheckerID, string workflowName)
        {
            try
            {
                // Here the whole verification, including any checker status change, happens in one
                // DB call. `CheckerID` arrives as a string and, unlike `VerifyWFTypeData`'s int,
                // gets no range check in this layer.
                return oDB.DB_VerifyTemplateWorkFlowMapping(TemplateId, WorkflowTypeID, SuperType, Config, Login, objectType, ActionFlag, CheckerID, workflowName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To reject Template and WorkFlow Mapping
        /// </summary>
        /// <param name="CheckerID"></param>
        /// <returns>Bool</returns>
        bool ISetupWorkflow.RejectTemplateWorkFlowMapping(string CheckerID, string Login)
        {
            try
            {
                // Only the `CheckerID` and `Login` reach the DB layer. Mapping details are not
                // needed to reject.
                return oDB.DB_RejectTemplateWorkFlowMapping(CheckerID, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// To check Duplicate Mapping
        /// </summary>
        /// <param name="Template Id"></param>
        /// <param name="WorkflowTypeID"></param>
        /// <returns>Bool</returns>
        bool ISetupWorkflow.DuplicateMapChecker(string TemplateId, string WorkflowTypeID, string objectType, string Action)
        {
            try
            {
                // `Action` is passed with the template, workflow type and object type, so the same
                // pair may count as a duplicate for one action and not another, depending on the
                // DB helper.
                return oDB.DB_DuplicateMapChecker(TemplateId, WorkflowTypeID, objectType, Action);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// getting mapping details
        /// </summary>
        /// <returns>WFLTempMap Array</returns>
        WFLTempMap[] ISetupWorkflow.GetTemplateWorkflowDetails()
        {
            DataTable dtResults = null;
            WFLTempMap[] MappedTemplateWorkFlowTypes;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // Takes no filter and reads the full mapping set. It differs from
                // `GetTemplateWorkflowDetails_Checker` only in the DB method and the missing
                // `Mode`.
                dtResults = oDB.GetTemplateWorkflowDetails();
                if (dtResults != null)
                {
                    if (dtResults.Rows.Count > 0)
                        MappedTemplateWorkFlowTypes = dtResults.ToList<WFLTempMap>().ToArray();
                    else
                        MappedTemplateWorkFlowTypes = null;
                }
                else
                    MappedTemplateWorkFlowTypes = null;

                return MappedTemplateWorkFlowTypes;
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
        /// To Get All Access Type
        /// </summary>
        /// <returns>AccessDetail Array</returns>
        AccessDetail[] ISetupWorkflow.AccessTypes()
        {
            AccessDetail[] Access;
            DataTable dtResults = null;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // Unfiltered read of access types, with the same null-for-empty result rule as the
                // other readers.
                dtResults = oDB.GET_Access_Types();
                if (dtResults != null)
                {
                    if (dtResults.Rows.Count > 0)
                        Access = dtResults.ToList<AccessDetail>().ToArray();
                    else
                        Access = null;
                }
                else
                    Access = null;

                return Access;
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

        AccessDetail_Checker[] ISetupWorkflow.AccessTypes_Checker(string Mode)
        {
            AccessDetail_Checker[] Access;
            DataTable dtResults = null;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // Checker counterpart of `AccessTypes`, filtered by `Mode` and mapped to
                // `AccessDetail_Checker` instead of `AccessDetail`.
                dtResults = oDB.GET_Access_Types_Checker(Mode);
                if (dtResults != null)
                {
                    if (dtResults.Rows.Count > 0)
                        Access = dtResults.ToList<AccessDetail_Checker>().ToArray();
                    else
                        Access = null;
                }
                else
                    Access = null;

                return Access;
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
        /// To Fill Access Type
        /// </summary>
        /// <param name="I_FillStruQueue"></param>
        /// <returns></returns>
        bool ISetupWorkflow.FillAccessTypes(AccessType[] I_FillStruQueue, string Login)
        {
            bool FillAccessTypes = false;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // The whole `AccessType` array is forwarded in one call with the `Login`. This
                // layer adds no per-item handling or validation.
                FillAccessTypes = oDB.DB_Fill_AccessTypes(I_FillStruQueue, Login);
                return FillAccessTypes;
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

        bool ISetupWorkflow.FillAccessTypes_Checker(AccessType[] I_FillStruQueue, string Login)
        {
            bool FillAccessTypes_Checker = false;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // Same array and `Login` as `FillAccessTypes`, but sent to the checker-side fill
                // method.
                FillAccessTypes_Checker = oDB.DB_Fill_AccessTypes_Checker(I_FillStruQueue, Login);
                return FillAccessTypes_Checker;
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
        /// To Get First Access Control Details
        /// </summary>
        /// <returns>FirstAccessDetail Array</returns>
        FirstAccessDetail[] ISetupWorkflow.FirstAccessControl()
        {
            DataTable dtResults = null;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // The null check and the row-count check are combined in one condition. With `&&`
                // short-circuiting, `Rows` is never read on a null table.
                dtResults = oDB.GET_First_Access_Control();
                if (dtResults != null && dtResults.Rows.Count > 0)
                    return dtResults.ToList<FirstAccessDetail>().ToArray();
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

        FirstAccessDetail_Checker[] ISetupWorkflow.FirstAccessControl_Checker(string Mode)
        {
            DataTable dtResults = null;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // `Mode` is forwarded to the checker-side query, and the rows are mapped to
                // `FirstAccessDetail_Checker`.
                dtResults = oDB.GET_First_Access_Control_checker(Mode);
                if (dtResults != null && dtResults.Rows.Count > 0)
                    return dtResults.ToList<FirstAccessDetail_Checker>().ToArray();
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
        /// To Delete Acceess Type
        /// </summary>
        /// <param name="id"></param>
        /// <returns>bool</returns>
        bool ISetupWorkflow.DeleteAccessType(string id)
        {
            bool DeleteAccessType = false;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // Only the id is passed. Unlike `DeleteFirstAccessControl`, no `Login` reaches the
                // database for this delete.
                DeleteAccessType = oDB.Delete_Access_Type(id);
                return DeleteAccessType;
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
        /// Workflow Type
        /// </summary>
        /// <returns>WFTypeMaster</returns>
        WFTypeMaster[] ISetupWorkflow.GetWorkflowType()
        {
            DataTable dtResults = null;

            try
            {
                // Has no logging. A null or empty table gives null rather than an empty array.
                dtResults = oDB.GetWorkflowType();
                if (dtResults != null && dtResults.Rows.Count > 0)
                    return dtResults.ToList<WFTypeMaster>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// To Fill Access Details
        /// </summary>
        /// <returns></returns>
        bool ISetupWorkflow.FillAccessDetails(FirstAccessControl[] I_FillStruAddQueue, string Login)
        {
            bool bSave = false;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // The `FirstAccessControl` array and `Login` go to the DB layer in a single call,
                // and its boolean is returned directly.
                bSave = oDB.DB_Fill_AccessDetails(I_FillStruAddQueue, Login);
                return bSave;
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

        bool ISetupWorkflow.FillAccessDetails_Checker(FirstAccessControl[] I_FillStruAddQueue, string Login)
        {
            bool FillAccessDetails_Checker = false;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {

                // Checker counterpart of `FillAccessDetails`, taking the same argument types.
                FillAccessDetails_Checker = oDB.DB_Fill_AccessDetails_Checker(I_FillStruAddQueue, Login);
                return FillAccessDetails_Checker;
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
        /// To Get Second Access Control
        /// </summary>
        /// <returns>SecondAccessDetail Array</returns>
        SecondAccessDetail[] ISetupWorkflow.SecondAccessControl()
        {

            DataTable dtResults = null;

            try
            {
                // Has no logging and no filter. The null-or-empty check matches the other readers.
                dtResults = oDB.GET_Second_Access_Control();
                if (dtResults != null && dtResults.Rows.Count > 0)
                    return dtResults.ToList<SecondAccessDetail>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Delete First Access Control
        /// </summary>
        /// <param name="id"></param>
        /// <returns>bool</returns>
        bool ISetupWorkflow.DeleteFirstAccessControl(string id, string Login)
        {
            bool DeleteFirstAccessControl = false;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // Deletes by a single id string and records the `Login`.
                DeleteFirstAccessControl = oDB.Delete_first_access_control(id, Login);
                return DeleteFirstAccessControl;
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

        bool ISetupWorkflow.DeleteFirstAccessControl_Checker(FirstAccessControl[] I_FillStruAddQueue, string Login)
        {
            bool DeleteFirstAccessControl_Checker = false;

            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();

            try
            {
                // Unlike the direct delete, the checker variant takes an array of
                // `FirstAccessControl` records rather than one id, so several entries are handed
                // over together.
                DeleteFirstAccessControl_Checker = oDB.Delete_first_access_control_Checker(I_FillStruAddQueue, Login);
                return DeleteFirstAccessControl_Checker;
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
        /// To Fill Second Access Detail
        /// </summary>
        /// <param name="I_FillStruAddQueue"></param>
        /// <returns>bool</returns>
        bool ISetupWorkflow.FillSecondAccessDetail(SecondAccessControl[] I_FillStruAddQueue)
        {
            try
            {
                // Neither a `Login` nor a logger is involved. The array goes straight to
                // `DB_Fill_SecondAccessDetail`.
                return oDB.DB_Fill_SecondAccessDetail(I_FillStruAddQueue);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Get Fourth Access Control Detail
        /// </summary>
        /// <returns>FourthAccessDetail Array</returns>
        FourthAccessDetail[] ISetupWorkflow.FourthAccessControl()
        {

            DataTable dtResults = null;

            try
            {
                // Same read pattern as `SecondAccessControl`, returning null when there are no
                // rows.
                dtResults = oDB.GET_Fourth_Access_Control();
                if (dtResults != null && dtResults.Rows.Count > 0)
                    return dtResults.ToList<FourthAccessDetail>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Delete Second Access Control
        /// </summary>
        /// <param name="id"></param>
        /// <returns>bool</returns>
        bool ISetupWorkflow.DeleteSecondAccessControl(string id)
        {
            try
            {
                // Delete keyed only by the id string, with no `Login` and no logging.
                return oDB.Delete_Second_Access_Control(id);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Update Mapping
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="U_Id"></param>
        /// <param name="U_Id_Mapped"></param>
        /// <returns>bool</returns>
        bool ISetupWorkflow.UpdateMapping(string ID, string U_Id, string U_Id_Mapped)
        {
            try
            {
                // All three strings are forwarded unchanged. This method does not call
                // `CheckForDuplicateUserGrpMap`, so any duplicate check must be made by the caller
                // beforehand.
                return oDB.Update_Mapping(ID, U_Id, U_Id_Mapped);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Check for Duplicate user group Mapping
        /// </summary>
        /// <param name="U_Id"></param>
        /// <param name="U_Id_Mapped"></param>
        /// <returns>bool</returns>
        bool ISetupWorkflow.CheckForDuplicateUserGrpMap(string U_Id, string U_Id_Mapped)
        {
            try
            {
                // A standalone query. `InsertMapping` does not run it, so a caller that needs to
                // avoid duplicate pairs has to call this first and act on the result.
                return oDB.Check_For_Duplicate(U_Id, U_Id_Mapped);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// To Insert Mapping
        /// </summary>
        /// <param name="U_Id"></param>
        /// <param name="U_Id_Mapped"></param>
        /// <returns>bool</returns>
        bool ISetupWorkflow.InsertMapping(string U_Id, string U_Id_Mapped)
        {
            try
            {
                // Inserts the pair exactly as given. Whether a repeated pair is rejected is
                // decided inside `Insert_Mapping`.
                return oDB.Insert_Mapping(U_Id, U_Id_Mapped);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Delete Mapping
        /// </summary>
        /// <param name="id"></param>
        /// <returns>bool</returns>
        bool ISetupWorkflow.DeleteMapping(string id)
        {
            try
            {
                // Removes the mapping by id alone. Failures surface as a `FaultException` carrying
                // the innermost exception message, like the other operations.
                return oDB.Delete_Mapping(id);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

    }
}
