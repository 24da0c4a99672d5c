using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;


using PelroRio.SVCLib.Core.DB;

using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.WorkflowBlotter.DB_Provider
{
    /// <summary>
    /// Internal data-access class with no constructor logic; apart from the two scratch fields
    /// below it keeps no state, so any method can be called first on a new instance.
    /// </summary>
    class DB_Blotter
    {
        /// <summary>
        /// Scratch builder for the SQL text of the method that is running. Methods that build
        /// inline SQL replace it with a new builder and most set it to null in their finally block,
        /// so text never carries over from one call to the next.
        /// </summary>
        StringBuilder sql = null;
        /// <summary>
        /// Accessor for the common database shared by the methods. Methods that test it for null
        /// reuse an accessor left open by a caller (CheckDupLoginID inside
        /// DB_SetWorkflowCustomSettings, for example), and most methods reset it to null in
        /// finally, so a caller that invokes such a method must fetch the accessor again before its
        /// own next statement.
        /// </summary>
        IFINIQDBAccess oConn = null;

        /// <summary>
        /// Builds a plain SqlParameter for inline SQL text and turns a null value into an empty
        /// string. SqlClient treats a parameter whose Value is null (not DBNull) as not supplied,
        /// and the parameterized query then fails; with this helper a null login id is sent as ''
        /// instead.
        /// </summary>
        private static IDbDataParameter sqlTextParameter(string name, object value)
        {
            return new SqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Asks SQL Server whether the view dbo.VU_NewRequestInQ exists, the view that getNewRequst
        /// and getNewRequst_WithoutWTMId read. The CASE always returns one row holding 'Exists' or
        /// 'Not Present', and only a case-insensitive match on 'Exists' makes the result true; a
        /// query failure is rethrown, not reported as false.
        /// </summary>
        internal bool checkNewReqestPopupViewExits()
        {
            DataTable dt = null;
            string Exists = "";
            bool checkpopupview = false;
            try
            {
                sql = new StringBuilder();
                // Neither OBJECT_ID nor sys.VIEWS carries a database prefix here, so the check is
                // made in whatever database the accessor's connection is using.
                sql.Append("SELECT CASE WHEN EXISTS (SELECT * FROM sys.VIEWS WHERE object_id = OBJECT_ID(N'[dbo].[VU_NewRequestInQ]')) THEN 'Exists' ELSE 'Not Present' END ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTable(sql.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The CASE expression always yields text, so the cast to string holds for the
                    // one row it returns.
                    Exists = (string)dt.Rows[0][0];
                    if (string.Compare(Exists, "Exists", true) == 0)
                    {
                        checkpopupview = true;
                    }

                }
            }
            catch (Exception Ex)
            {
                checkpopupview = false;
                throw Ex;
            }
            finally
            {
                // Clearing both shared fields leaves the instance ready for the next method, which
                // creates its own builder and accessor.
                sql = null;
                dt = null;
                oConn = null;
            }
            return checkpopupview;
        }
        /// <summary>
        /// Decides whether a user may run a right-click action on a token, in two steps. First it
        /// looks up the access-type code granted to the user's login group for that action label
        /// and workflow type. Then it passes token, access type and login to
        /// USP_CheckSecondaccessRightClick and reads the procedure's output flag. Only an output
        /// equal to 'TRUE', ignoring case, yields true; any other text yields false.
        /// </summary>
        internal bool checkIfRightClickAllowed(string tokenid, int workflowTypeId,
                                            string right_Click_Label, int buttonId, String userId)
        {
            string accessType = "";
            bool AccessTypeFound = false;
            string ret_Value = "";

            IDbDataParameter[] param = new IDbDataParameter[4];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = new StringBuilder();
                sql.Append("SELECT AT_Code ");
                // Comma-separated FROM list whose join conditions sit in the WHERE clause below;
                // every table is read WITH (NOLOCK).
                sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Second_Access_Control SA WITH (NOLOCK)");
                sql.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Right_Click_Actions WITH (NOLOCK)");
                sql.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Access_type WITH (NOLOCK)");
                sql.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LOGIN L WITH (NOLOCK)");
                sql.Append(" WHERE 1 = 1");
                sql.Append(" 		AND SAC_Access_type_id = AT_id");
                sql.Append("	    AND SAC_RCA_ID = RCA_ID");
                sql.Append("	    AND L.U_Id = SAC_login_Group");
                sql.Append("	    AND l.L_id = @userId");
                sql.Append("	    AND RCA_Label = @rightClickLabel");
                // workflowTypeId is an int, so only its decimal digits enter the text; for 12 the
                // clause reads 'AND SAC_WTM_Id = 12'.
                sql.Append("	    AND SAC_WTM_Id = " + workflowTypeId);
                IDbDataParameter[] accessParams = new IDbDataParameter[2];
                accessParams[0] = sqlTextParameter("@userId", userId);
                accessParams[1] = sqlTextParameter("@rightClickLabel", right_Click_Label);
                DataTable accessTable = oConn.GetDataTable(sql.ToString(), accessParams);
                // With no grant row, or a NULL code in the first row, the access type falls back
                // to 'ALL'. With several grant rows only the first row returned is used, and no
                // ORDER BY fixes which row that is.
                accessType = (accessTable.Rows.Count > 0 && accessTable.Rows[0][0] != DBNull.Value) ? accessTable.Rows[0][0].ToString() : "ALL";


                param[0] = oConn.GetINParameter("@TokenID", tokenid, DbType.String);
                param[1] = oConn.GetINParameter("@AccessType", accessType, DbType.String);
                param[2] = oConn.GetINParameter("@Login_Id", userId, DbType.String);
                // Output parameter, up to 200 characters, through which the procedure reports its
                // decision.
                param[3] = oConn.GetOUTParameter("@isallowed", 200, DbType.String);

                oConn.ExecuteStoredProc("USP_CheckSecondaccessRightClick", param);
                // Convert.ToString turns a null or DBNull output into an empty string, which
                // compares unequal to 'TRUE' and leaves the result false.
                ret_Value = Convert.ToString(param[3].Value);

                if (string.Compare(ret_Value, "TRUE", true) == 0)
                {
                    AccessTypeFound = true;
                }
            }
            catch (Exception ex)
            {
                AccessTypeFound = false;
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
            return AccessTypeFound;
        }
        /// <summary>
        /// Finds the form that a left click opens for a workflow type and user. It returns an empty
        /// string when the type has no left-click MODE button or when the user's button has no
        /// subtype. It returns 'NotAllowed' when such buttons exist but none is mapped to a group
        /// of the user. Otherwise it returns the bracketed subtype of the newest mapped button. The
        /// first query only tests whether any left-click button exists; the second, narrowed
        /// through Workflow_Button_User_Group_Map and LOGIN to the user, settles the final value.
        /// </summary>
        internal string getLeftClickOperationFunctionNameIfExists(string workflowid, string userid)
        {
            DataTable dt = null;
            string screenToOpen = "NotAllowed";
            try
            {
                sql = new StringBuilder();
                sql.Append(" SELECT TOP 1 WB_execution_object_subtype ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons B WITH (NOLOCK)");
                sql.Append(" WHERE 1 = 1");
                sql.Append("	AND WB_execution_object_type = 'MODE'");
                sql.Append("	AND WB_execution_object_type_Sec = 'LeftClick'");
                sql.Append("	AND WB_Workflow_Type_ID = @workflowid");
                sql.Append(" ORDER BY WB_ID DESC");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@workflowid", workflowid);
                dt = oConn.GetDataTable(sql.ToString(), param);

                // With no left-click button at all, the default 'NotAllowed' becomes empty. The
                // second query is a narrower form of the first, so it then finds nothing either,
                // and the empty string is returned.
                if (dt.Rows.Count == 0)
                {
                    screenToOpen = "";
                }

                // Empties the builder so it can be reused for the second query; the accessor from
                // the first query is reused as well.
                sql.Remove(0, sql.Length);
                // LEN ignores trailing blanks, so an empty subtype or one of only spaces comes
                // back as NULL, and the single DBNull test below covers every blank case.
                sql.Append(" SELECT TOP 1 case when len(isnull(WB_execution_object_subtype,''))=0 then NULL else WB_execution_object_subtype end as WB_execution_object_subtype ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons B WITH (NOLOCK)");
                sql.Append("	,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Button_User_Group_Map BU WITH (NOLOCK)");
                sql.Append("	,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LOGIN U WITH (NOLOCK)");
                sql.Append(" WHERE 1 = 1");
                sql.Append("	AND B.WB_ID = BU.BUG_Button_ID");
                sql.Append("	AND Bu.BUG_Group_ID = U.U_Id");
                sql.Append("	AND WB_execution_object_type = 'MODE'");
                sql.Append("	AND WB_execution_object_type_Sec = 'LeftClick'");
                sql.Append("	AND WB_Workflow_Type_ID = @workflowid");
                sql.Append("	AND U.L_Id = @userid");
                // Descending WB_ID with TOP 1 picks the highest-numbered mapped button when
                // several match.
                sql.Append(" ORDER BY WB_ID DESC");

                param = new IDbDataParameter[2];
                param[0] = sqlTextParameter("@workflowid", workflowid);
                param[1] = sqlTextParameter("@userid", userid);
                dt = oConn.GetDataTable(sql.ToString(), param);

                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["WB_execution_object_subtype"] == DBNull.Value)
                    {
                        screenToOpen = string.Empty;
                    }
                    else
                    {
                        // Any brackets already in the stored name are stripped and one pair is
                        // added back, so 'Frm', '[Frm]' and '[[Frm]]' all become '[Frm]'.
                        screenToOpen = "[" + dt.Rows[0]["WB_execution_object_subtype"].ToString().Replace("[", "").Replace("]", "") + "]";
                    }
                }



            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
            return screenToOpen;
        }

        /// <summary>
        /// Returns the popup message configured for a button. The result is 'NotEnabled' when
        /// Workflow_Buttons has no WB_Display_PopUp_YN column, and an empty string when the column
        /// exists but the button's flag is not set. The column probe lets the same code run on
        /// databases with or without the popup columns.
        /// </summary>
        internal string ispopupPropForButtonEnabled(string buttonid)
        {
            DataTable dtColumnCount = null;
            string displayPopup = string.Empty;
            string popupMessage = string.Empty;

            try
            {
                sql = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sql.Append(" SELECT CASE count(*) WHEN 0 THEN 'DoesNotExists' ELSE 'Exists' END AS [Exists]");
                sql.Append(" FROM INFORMATION_SCHEMA.COLUMNS ");
                // The catalog name is compared as text against CommonDBName and the table name
                // against 'workflow_Buttons'; whether letter case must match follows the database
                // collation.
                sql.Append(" WHERE TABLE_SCHEMA = 'dbo' AND TABLE_CATALOG = '" + PELRORIO_DBN.Instance().CommonDBName + "' AND TABLE_NAME = 'workflow_Buttons' AND COLUMN_NAME = 'WB_Display_PopUp_YN' ");



                dtColumnCount = oConn.GetDataTable(sql.ToString());
                // count(*) without GROUP BY always returns exactly one row, so Rows[0] exists
                // here.
                if (string.Compare(dtColumnCount.Rows[0][0].ToString(), "EXISTS", true) != 0)
                {
                    popupMessage = "NotEnabled";
                }
                else
                {
                    sql.Remove(0, sql.Length - 1);
                    sql.Append(" SELECT WB_Display_PopUp_YN,WB_PopupMessage ");
                    sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WITH(NOLOCK) ");
                    sql.Append(" WHERE WB_ID = @buttonid");

                    IDbDataParameter[] param = new IDbDataParameter[1];
                    param[0] = sqlTextParameter("@buttonid", buttonid);
                    // If no button has this id the table is empty, and the Rows[0] read below
                    // throws; that exception is rethrown to the caller.
                    dtColumnCount = oConn.GetDataTable(sql.ToString(), param);

                    displayPopup = dtColumnCount.Rows[0]["WB_Display_PopUp_YN"].ToString();
                    // Accepted flag spellings are Y, Yes and True in any case. Any other value,
                    // including NULL read as an empty string, leaves the message empty.
                    if (string.Compare(displayPopup, "Y", true) == 0 || string.Compare(displayPopup, "Yes", true) == 0 || string.Compare(displayPopup, "True", true) == 0)
                    {
                        popupMessage = dtColumnCount.Rows[0]["WB_PopupMessage"].ToString();
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }

            return popupMessage;
        }

        /// <summary>
        /// Reads WTM_ShowButtonsOnWFYN for one workflow type. An unknown type gives false, and
        /// among found rows only an explicit 'N' (any case) gives false. 'Y', NULL (read as empty
        /// text) or any other value give true, so a type with the column unset shows its buttons.
        /// </summary>
        internal bool showButtonForThisWorkflowType(string workflowID)
        {
            bool showButtons = false;
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                sql.Append(" SELECT WTM_ShowButtonsOnWFYN as [YN] ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ");

                sql.Append(" WHERE WTM_ID = @workflowID");


                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@workflowID", workflowID);
                dt = oConn.GetDataTable(sql.ToString(), param);

                if (dt.Rows.Count == 0)
                {
                    showButtons = false;
                }
                else if (string.Compare(dt.Rows[0]["YN"].ToString(), "N", true) == 0)
                {
                    showButtons = false;
                }
                else
                {
                    showButtons = true;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
            return showButtons;
        }
        /// <summary>
        /// Returns a token's TS_LastModified by reading the cell as text and parsing it back with
        /// DateTime.Parse under the current culture. A missing token makes Rows[0] throw inside the
        /// try. A NULL timestamp becomes an empty string, and DateTime.Parse then throws
        /// FormatException on the return line, after the finally block has run.
        /// </summary>
        internal DateTime checkLastModified(string tokenid)
        {
            String DBTimestamp = string.Empty;
            try
            {
                sql = new StringBuilder();
                sql.Append(" select TS_LastModified");
                sql.Append(" from " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance where TI_ID = @tokenid ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@tokenid", tokenid);
                // ToString on a DateTime cell uses the current culture's general format, which
                // keeps whole seconds and drops fractions, so 10:15:30.750 comes back as 10:15:30.
                DBTimestamp = oConn.GetDataTable(sql.ToString(), param).Rows[0][0].ToString();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
            return DateTime.Parse(DBTimestamp);
        }
        /// <summary>
        /// Returns the database server's GETDATE() through the same text round trip as
        /// checkLastModified. Both values are therefore cut to whole seconds in the same way and
        /// can be compared with each other, though comparing either with a full-precision DateTime
        /// would see the lost fraction.
        /// </summary>
        internal DateTime serverTimeStamp()
        {
            String DBTimestamp = string.Empty;
            try
            {
                sql = new StringBuilder();
                sql.Append(" select GETDATE()");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DBTimestamp = oConn.GetDataTable(sql.ToString()).Rows[0][0].ToString();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
            return DateTime.Parse(DBTimestamp);
        }

        /// <summary>
        /// Tells whether the date filter applies to a workflow type. When Workflow_Type_Master has
        /// no WTM_Apply_Date_Filter column, the answer is true for every type. Otherwise the column
        /// is read with NULL treated as 'Y', and only 'N' or 'No', ignoring case, give false.
        /// </summary>
        internal bool isDateFilterApplicableForWorkflow(string workflowTypeId)
        {
            bool result = false;
            string resultString = "";
            try
            {
                sql = new StringBuilder();

                sql.Append("SELECT CASE COUNT(NAME) WHEN 0 THEN 'Does_Not_Exists' ELSE 'Exists' END [Exists]");
                // OBJECT_ID resolves the unprefixed table name in the connection's current
                // database, while sys.columns is read from CommonDBName. The probe therefore finds
                // the column only when those two are the same database.
                sql.Append(" FROM "+ PELRORIO_DBN.Instance().CommonDBName+".sys.columns WHERE object_id = OBJECT_ID('Workflow_Type_Master') AND NAME = 'WTM_Apply_Date_Filter' ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (string.Compare(oConn.GetDataTable(sql.ToString()).Rows[0]["Exists"].ToString(), "Exists", true) != 0)
                {
                    result = true;
                }
                else
                {
                    sql.Remove(0, sql.Length - 1);
                    sql.Append(" SELECT ISNULL(WTM_Apply_Date_Filter, 'Y')AS WTM_Apply_Date_Filter ");
                    sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH(NOLOCK) ");
                    sql.Append(" WHERE WTM_ID = @workflowTypeId");

                    IDbDataParameter[] param = new IDbDataParameter[1];
                    param[0] = sqlTextParameter("@workflowTypeId", workflowTypeId);
                    // An unknown workflow type leaves this table empty, and the Rows[0] read
                    // throws to the caller.
                    resultString = oConn.GetDataTable(sql.ToString(), param).Rows[0]["WTM_Apply_Date_Filter"].ToString();

                    if (string.Compare(resultString, "No", true) == 0 || string.Compare(resultString, "N", true) == 0)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
            return result;

        }


        internal DataTable getQueues(bool getArchived, DataContracts.Workflow.Blotter.Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate)
        {
            DataTable dt = null;
            DataTable filterTable = null;
            try
            {
                filterTable = NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable(filter);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parameters = new IDbDataParameter[8];
                parameters[0] = new SqlParameter("@Filter", filterTable);
                // These values go in without the null-to-empty conversion of sqlTextParameter.
                // SqlClient omits a parameter whose value is null, so the procedure's own default,
                // if it declares one, applies.
                parameters[1] = new SqlParameter("@LoginId", Login);
                parameters[2] = new SqlParameter("@customFilter", customfilter);
                parameters[3] = new SqlParameter("@dateFilterType", datefilterType);
                parameters[4] = new SqlParameter("@product_Id", product_Id);
                parameters[5] = new SqlParameter("@paymentType", paymentType);
                parameters[6] = new SqlParameter("@ApplyDealCreatedByFilter", I_strApplyDealCreatedByFilter);
                // IncludeAllDate is upper-cased before sending, so 'y' and 'Y' reach the procedure
                // alike; a null argument throws NullReferenceException here.
                parameters[7] = new SqlParameter("@IncludeAllDates", IncludeAllDate.ToUpper());

                dt = oConn.GetDataTableFromStProc((getArchived) ? "USP_GetWorkflowBlotterQueueData_Archived" : "USP_GetWorkflowBlotterQueueData", parameters);
                if(dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }
        /// <summary>
        /// Loads one page of blotter rows through the plain or archived procedure, passing page
        /// size and page number along with the same filters as getQueues. Unlike getQueues, it
        /// returns the table exactly as produced, even when it is empty.
        /// </summary>
        internal DataTable getDataFromUSP(bool getArchived, DataContracts.Workflow.Blotter.Filter[] filter, string Login, long RowsPerPage, long PageNo, string customFilter, string datefilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate)
        {
            DataTable dt = null;
            DataTable filterTable = null;
            try
            {
                filterTable = NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable(filter);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parameters = new IDbDataParameter[10];
                parameters[0] = new SqlParameter("@Filter", filterTable);
                parameters[1] = new SqlParameter("@LoginId", Login);
                parameters[2] = new SqlParameter("@RowsPerPage", RowsPerPage);
                parameters[3] = new SqlParameter("@PageNo", PageNo);
                parameters[4] = new SqlParameter("@customFilter", customFilter);
                parameters[5] = new SqlParameter("@dateFilterType", datefilterName);
                parameters[6] = new SqlParameter("@product_Id", product_Id);
                parameters[7] = new SqlParameter("@paymentType", paymentType);
                // The deal-created-by flag is trimmed, so ' Y ' is sent as 'Y'. A null argument
                // throws here, as does a null IncludeAllDate on the next line.
                parameters[8] = new SqlParameter("@ApplyDealCreatedByFilter", I_strApplyDealCreatedByFilter.Trim());
                parameters[9] = new SqlParameter("@IncludeAllDates", IncludeAllDate.ToUpper());

                dt = oConn.GetDataTableFromStProc((getArchived) ? "USP_GetWorkflowBlotterData_Archived" : "USP_GetWorkflowBlotterData", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }
        /// <summary>
        /// Lists the buttons a user may see for a queue of a workflow type, joining buttons,
        /// workflow types, queue-button mappings, queues, logins and button-group mappings. A
        /// button qualifies only when its type shows buttons, it is visible or enabled, its queue
        /// mapping is enabled, and a group of the user is mapped to it. Rows are sorted by
        /// WB_Visible_YN descending, so 'Y' rows come before 'N' rows, and then by display
        /// priority.
        /// </summary>
        internal DataTable getButtonDetails(string queueId, string workflowTypeId, string mode, string usersid, string callingMode)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append("SELECT DISTINCT(WB.WB_ID),WB.WB_Caption ,WB.WB_Process_SP_Name ,WB.WB_Display_Priority ");
                sql.Append(" ,QBM.QBM_WB_ID,QBM.QBM_Enabled_YN,WB_Color_YN as Color ,WB_Remark1 as AcceptDocChanges ");
                sql.Append(" ,WB_execution_object_type as MODE ,WB_execution_object_subtype as formName ,WB_execution_object_subtype ,WB_execution_object_type_sec, WB.WB_Visible_YN as [VisibleYN] ");
                sql.Append(" ,WB_SubType ");
                sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..workflow_buttons WB ").Append(DB_Com_Methods.WNLC());
                sql.Append(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WTM ").Append(DB_Com_Methods.WNLC());
                sql.Append(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Button_Mapping QBM ").Append(DB_Com_Methods.WNLC());
                sql.Append("," + PELRORIO_DBN.Instance().CommonDBName + "..QUEUEMASTER QM " + DB_Com_Methods.WNLC());
                sql.Append("," + PELRORIO_DBN.Instance().CommonDBName + "..LOGIN L " + DB_Com_Methods.WNLC());
                sql.Append("," + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Button_User_Group_Map WBUGM ").Append(DB_Com_Methods.WNLC());
                sql.Append("WHERE WB.WB_ID = QBM.QBM_WB_ID  AND QBM.QBM_QM_ID = QM.QM_ID AND WTM_ID=WB.WB_Workflow_Type_ID ");
                // The queue id is matched with LIKE against its text form. Passing '%' therefore
                // covers every queue of the type, while an exact id such as '17' matches only that
                // queue.
                sql.Append(" and CONVERT(nvarchar,QBM.QBM_QM_ID) like @queueId");
                // Only the word MODE, in any case, limits the list to MODE buttons; any other mode
                // value returns buttons of all execution types.
                if (string.Compare(mode, "MODE", true) == 0)
                {
                    sql.Append(" AND WB_execution_object_type = 'MODE'");
                }

                sql.Append(" and QM.QM_Workflow_Type_ID = @workflowTypeId");
                sql.Append(" AND WBUGM.BUG_Button_ID = WB.WB_ID ");
                sql.Append(" AND L.U_Id = WBUGM.BUG_Group_ID ");
                sql.Append(" AND L.L_Id = @usersid");
                sql.Append(" AND WTM_ShowButtonsOnWFYN = 'Y'");
                sql.Append(" AND (WB.WB_Visible_YN ='Y' OR WB.WB_Enable_YN = 'Y') ");
                sql.Append(" AND QBM_Enabled_YN='Y'");
                // A button with an empty or NULL WB_Remark3 suits every calling mode. Otherwise
                // the mode text must appear inside the remark, so 'Blotter' matches a remark of
                // 'Blotter,Search'. An empty callingMode makes the pattern '%%', which matches
                // every non-NULL remark.
                sql.Append(" AND (WB_Remark3 like '%' + @callingMode + '%' OR LEN(ISNULL(WB_Remark3, '')) = 0)");
                sql.Append(" ORDER By WB.WB_Visible_YN DESC,WB.WB_Display_Priority ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[4];
                param[0] = sqlTextParameter("@queueId", queueId);
                param[1] = sqlTextParameter("@workflowTypeId", workflowTypeId);
                param[2] = sqlTextParameter("@usersid", usersid);
                param[3] = sqlTextParameter("@callingMode", callingMode);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }


        /// <summary>
        /// Builds the context-menu entries for a token as a UNION of two sets. The first set holds
        /// the right-click actions of the token's current queue, tagged with Mode 'RC', an empty
        /// function name, a fixed ButtonID of 5 and the literal 1. The second set holds the enabled
        /// buttons of that queue that the user's groups may use, tagged with their execution type,
        /// subtype, the literal 2 and their own id. UNION drops rows that are identical across both
        /// sets.
        /// </summary>
        internal DataTable getMenuDetails(string tokenid, string userid, string callingMode)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append("SELECT RCA_Label,'RC' AS Mode,'' as FunctionName,1,QA_Display_Sequence AS [DisplaySequence],5 AS [ButtonID] ");
                sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance WITH (NOLOCK) ");
                sql.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster WITH (NOLOCK) ON QI_ID_Current = QM_ID ");
                sql.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Actions WITH (NOLOCK) ON QA_QM_ID = QM_ID ");
                sql.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Right_Click_Actions WITH (NOLOCK) ON RCA_ID = QA_RCA_ID ");
                sql.Append("WHERE TI_ID =@tokenid");

                sql.Append(" UNION ");

                sql.Append("SELECT DISTINCT (WB.WB_Caption) AS RCA_Label,WB_execution_object_type AS MODE,WB_execution_object_subtype AS FunctionName,2,WB.WB_Display_Priority AS [DisplaySequence],WB.WB_ID AS [ButtonID] ");
                sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance TI WITH (NOLOCK) ");
                sql.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QM WITH (NOLOCK) ON QI_ID_Current = QM_ID ");
                sql.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Button_Mapping QBM WITH (NOLOCK) ON QBM_QM_ID = QM_ID ");
                sql.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB WITH (NOLOCK) ON WB_ID = QBM_WB_ID ");
                sql.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WTM (NOLOCK) ON WTM_ID = WB.WB_Workflow_Type_ID ");
                sql.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Button_User_Group_Map WBUGM WITH (NOLOCK) ON WB_ID = BUG_Button_ID ");
                sql.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LOGIN L WITH (NOLOCK) ON U_Id = BUG_Group_ID ");
                // The button part repeats the group and calling-mode checks of getButtonDetails,
                // but requires WB_Enable_YN = 'Y' rather than visible-or-enabled.
                sql.Append("WHERE WB.WB_Enable_YN = 'Y' ");
                sql.Append("\tAND QBM.QBM_Enabled_YN = 'Y' ");
                sql.Append("    AND WTM_ShowButtonsOnWFYN = 'Y' ");
                sql.Append("\tAND TI_ID =@tokenid");
                sql.Append("\tAND L_Id = @userid");
                sql.Append(" AND (WB_Remark3 like '%' + @callingMode + '%' OR LEN(ISNULL(WB_Remark3, '')) = 0)");

                // Ordinal sort over the combined result: column 3 is FunctionName, descending,
                // then column 4, the 1/2 literal, ascending.
                sql.Append("ORDER BY 3 DESC,4 ASC ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[3];
                param[0] = sqlTextParameter("@tokenid", tokenid);
                param[1] = sqlTextParameter("@userid", userid);
                param[2] = sqlTextParameter("@callingMode", callingMode);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Runs a table-valued function in CommonDBName whose name comes from the button
        /// configuration, and picks the call shape from the number of rows
        /// INFORMATION_SCHEMA.PARAMETERS holds for that name. A count of 4 calls it with (token,
        /// entity, button id, user), 3 with (token, entity, button id), and any other count,
        /// including 0 for an unknown name, with (token, entity).
        /// </summary>
        internal DataTable getModeButtonExeDetails(string functionName, string tokenId, string entityId, long buttonid, string UserID = "")
        {
            DataTable dt = null;
            int paramCount = 2;
            try
            {

                sql = new StringBuilder();
                sql.Append("SELECT COUNT(*) ");
                sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".INFORMATION_SCHEMA.PARAMETERS WITH (NOLOCK) ");
                sql.Append("WHERE 1 = 1 ");
                sql.Append("	AND SPECIFIC_SCHEMA = 'dbo' ");
                sql.Append("	AND SPECIFIC_NAME = @specificName");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];
                // SPECIFIC_NAME is stored without brackets, so '[FN_Form]' is looked up as
                // 'FN_Form'.
                param[0] = sqlTextParameter("@specificName", functionName.ToString().Replace("[", "").Replace("]", ""));
                // COUNT(*) always returns one row, so Rows[0] is present; its text is parsed back
                // into an int.
                paramCount = int.Parse(oConn.GetDataTable(sql.ToString(), param).Rows[0][0].ToString());

                // Empties the builder for the function call; the accessor from the count query is
                // reused.
                sql.Remove(0, sql.Length);

                if (paramCount == 4)
                {
                    sql.Append(" SELECT * ");
                    // The function name is appended as given, brackets included, after '.dbo.', so
                    // '[FN_Form]' yields <database>.dbo.[FN_Form].
                    sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(functionName);
                    // buttonid is a long and is written into the text as plain digits, for example
                    // ',42,'.
                    sql.Append("(@tokenId,@entityId," + buttonid + ",@UserID)");
                }
                else if (paramCount == 3)
                {
                    sql.Append(" SELECT * ");
                    sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(functionName);
                    sql.Append("(@tokenId,@entityId," + buttonid + ")");
                }
                else
                {
                    sql.Append(" SELECT * ");
                    sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(functionName);
                    sql.Append("(@tokenId,@entityId)");
                }





                param = new IDbDataParameter[3];
                param[0] = sqlTextParameter("@tokenId", tokenId);
                param[1] = sqlTextParameter("@entityId", entityId);
                param[2] = sqlTextParameter("@UserID", UserID);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Lists the workflow types of a super type that have at least one template in
        /// Template_Workflow_Map and that the user may use. Access is open when none of the user's
        /// groups appears in Workflow_Usergroup_Map; once any does, only the types mapped to the
        /// user's groups pass. For example, a user whose group has no map rows sees every templated
        /// type of the super type, while a user whose group is mapped to types 3 and 7 sees only
        /// those two.
        /// </summary>
        internal DataTable getWorkflowTemplateMapping(string workflowSuperType, string userid)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append(" SELECT WTM_ID AS [Id],LTRIM(RTRIM(WTM_Title)) AS [Value] ,WTM_ID, ISNULL(WTM_Display_seqence, 0) WTM_Display_seqence ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("Workflow_Type_Master WITH(NOLOCK)");
                sql.Append(" WHERE 1=1  ");
                sql.Append(" AND WTM_Super_Type=@workflowSuperType");

                sql.Append("	AND WTM_ID IN (");
                sql.Append("		SELECT WT_Workflow_Type_ID");
                sql.Append("		FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map WITH (NOLOCK)");
                sql.Append("		)");
                sql.Append("	AND 1 = (");
                sql.Append("		CASE (");
                sql.Append("				SELECT COUNT(Usergrp)");
                sql.Append("				FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map WITH (NOLOCK) JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LOGIN WITH (NOLOCK) ON Usergrp = U_Id");
                sql.Append("				WHERE L_Id = @userid");
                sql.Append("				)");
                sql.Append("			WHEN 0");
                sql.Append("				THEN 1");
                sql.Append("			ELSE CASE ");
                sql.Append("					WHEN WTM_ID IN (");
                sql.Append("							SELECT WorkflowID");
                sql.Append("							FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map WITH (NOLOCK) JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LOGIN WITH (NOLOCK) ON Usergrp = U_Id");
                sql.Append("				WHERE L_Id = @userid");
                sql.Append("							)");
                sql.Append("						THEN 1");
                sql.Append("					ELSE 0");
                sql.Append("					END");
                sql.Append("			END");
                sql.Append("		)");
                sql.Append(" UNION ");
                // The second UNION part adds one extra row. Its Id is minus the length of the
                // longest trimmed title among the same qualifying types, its Value is empty and
                // its other two columns are -1; with titles of 5 and 11 characters it carries Id
                // -11. Because it is an aggregate without GROUP BY it returns one row even when no
                // type qualifies, then with a NULL Id.
                sql.Append(" SELECT -1*MAX(LEN(LTRIM(RTRIM(WTM_Title)))) AS [Id],'' AS [Value],-1,-1 ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("Workflow_Type_Master WITH(NOLOCK)");
                sql.Append(" WHERE 1=1  ");
                sql.Append(" AND WTM_Super_Type=@workflowSuperType");
                sql.Append("	AND WTM_ID IN (");
                sql.Append("		SELECT WT_Workflow_Type_ID");
                sql.Append("		FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map WITH (NOLOCK)");
                sql.Append("		)");
                sql.Append("	AND 1 = (");
                sql.Append("		CASE (");
                sql.Append("				SELECT COUNT(Usergrp)");
                sql.Append("				FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map WITH (NOLOCK) JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LOGIN WITH (NOLOCK) ON Usergrp = U_Id");
                sql.Append("				WHERE L_Id = @userid");
                sql.Append("				)");
                sql.Append("			WHEN 0");
                sql.Append("				THEN 1");
                sql.Append("			ELSE CASE ");
                sql.Append("					WHEN WTM_ID IN (");
                sql.Append("							SELECT WorkflowID");
                sql.Append("							FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map WITH (NOLOCK) JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LOGIN WITH (NOLOCK) ON Usergrp = U_Id");
                sql.Append("				WHERE L_Id = @userid");
                sql.Append("							)");
                sql.Append("						THEN 1");
                sql.Append("					ELSE 0");
                sql.Append("					END");
                sql.Append("			END");
                sql.Append("		)");
                // The -1 display sequence of the extra row sorts it ahead of any type whose
                // ISNULL'd sequence is zero or more. Column 2 is Value, so types with equal
                // sequence are ordered by trimmed title.
                sql.Append(" ORDER BY WTM_Display_seqence ASC, 2 ASC");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = sqlTextParameter("@workflowSuperType", workflowSuperType);
                param[1] = sqlTextParameter("@userid", userid);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Gets the workflow types linked to a selected entity's templates from
        /// USP_GetWorkflowsFromTemplateEntityMapping, for a user and super type; all filtering
        /// happens inside that procedure.
        /// </summary>
        internal DataTable getWorkflowTemplateMapping(long selectedentityid, string userid, string workflowSuperType)
        {
            DataTable dt = null;
            IDbDataParameter[] param = new IDbDataParameter[3];
            try
            {
                param[0] = new SqlParameter("@user", userid);
                param[1] = new SqlParameter("@entityid", selectedentityid);
                param[2] = new SqlParameter("@workflowsupertype", workflowSuperType);

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTableFromStProc("USP_GetWorkflowsFromTemplateEntityMapping", param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Lists trimmed template names, with their ids as text, for a super type, optionally
        /// limited to one workflow type. Two extra UNION rows are added: one named with two spaces
        /// whose Id is minus the longest name length as text, and one named ' ALL' whose Id is
        /// '%%'. The result is sorted by name.
        /// </summary>
        internal DataTable getTemplateDetails(string workflowSuperType, string wtmid, string wtmCode, string userId)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append(" SELECT LTRIM(RTRIM(Template_Name)) AS [Template_Name] ,CONVERT(NVARCHAR, Template_id) AS [Id] ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("Template_Master").Append(" WITH(NOLOCK) ");
                sql.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map TWM WITH (NOLOCK)");
                sql.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WTM WITH (NOLOCK)");
                sql.Append(" WHERE Template_id = TWM.WT_Template_ID");
                sql.Append(" 	AND WTM.WTM_ID = TWM.WT_Workflow_Type_ID ");
                sql.Append("    AND WTM.WTM_Super_type = @workflowSuperType");
                // Passing wtmCode 'All', in any case, drops the workflow-type filter from this
                // part; the same test guards the second part.
                if (string.Compare(wtmCode, "All", true) != 0)
                {
                    sql.Append("    AND TWM.WT_Workflow_Type_ID = @wtmid");
                }
                sql.Append(" UNION ");
                // MAX over no rows still returns one row, so this part gives a NULL Id when no
                // template qualifies. The value is converted to NVARCHAR so that it can share a
                // column with the text template ids of the first part.
                sql.Append(" SELECT '  ' ,CONVERT(NVARCHAR, -1*MAX(LEN(LTRIM(RTRIM(Template_Name))))) AS [Id] ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("Template_Master").Append(" WITH(NOLOCK) ");
                sql.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map TWM WITH (NOLOCK)");
                sql.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WTM WITH (NOLOCK)");
                sql.Append(" WHERE Template_id = TWM.WT_Template_ID");
                sql.Append(" 	AND WTM.WTM_ID = TWM.WT_Workflow_Type_ID ");
                sql.Append("    AND WTM.WTM_Super_type = @workflowSuperType");
                if (string.Compare(wtmCode, "All", true) != 0)
                {
                    sql.Append("    AND TWM.WT_Workflow_Type_ID = @wtmid");
                }
                sql.Append(" UNION ");
                // Constant row with no FROM clause. UNION also removes duplicate name/id pairs
                // across all three parts.
                sql.Append(" SELECT ' ALL' ,'%%' AS [Id] ");
                sql.Append(" ORDER BY 1 ASC ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = sqlTextParameter("@workflowSuperType", workflowSuperType);
                param[1] = sqlTextParameter("@wtmid", wtmid);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Searches tokens for the blotter. If dbo.USP_GetWorkflowBlotterSearchedData exists as a
        /// procedure, it does all the work. Otherwise an inline query returns the single best match
        /// among active parent tokens of the filter's super type that sit in a queue the user's
        /// group may see and belong to an entity the user is a member of. The text 'NULL' in
        /// tokenid, in any case, means that no token was chosen and the search value is used
        /// instead.
        /// </summary>
        internal DataTable getSearchedTokensDetail(DataContracts.Workflow.Blotter.Filter[] filter, string searchedValue, string tokenid, string userId)
        {
            DataTable dt = null;
            DataTable filterTable = null;
            double dbl = 0;
            try
            {
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // type IN ('P','PC') accepts T-SQL and CLR procedures; a function or view with
                // that name does not count.
                DataTable scalarFunc = oConn.GetDataTable("SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[USP_GetWorkflowBlotterSearchedData]') AND type IN (N'P',N'PC')");
                if (scalarFunc.Rows.Count > 0)
                {
                    filterTable = NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable(filter);

                    IDbDataParameter[] parameters = new IDbDataParameter[4];
                    parameters[0] = new SqlParameter("@Filter", filterTable);
                    // The text 'NULL' becomes an empty token id for the procedure; a real id is
                    // passed unchanged.
                    parameters[1] = new SqlParameter("@tokenID", (string.Compare(tokenid, "NULL", true) == 0) ? "" : tokenid);
                    parameters[2] = new SqlParameter("@LoginId", userId);

                    dt = oConn.GetDataTableFromStProc("USP_GetWorkflowBlotterSearchedData", parameters);
                }
                else
                {

                    sql.Append(" SELECT TOP 1 TI.TI_Template_ID as TI_Template_ID ,TI_Trade_Date,WTM_Code, WTM_ID, TI.TS_LastModified,TI.QI_ID_Current ");
                    sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("TokenInstance TI WITH(NOLOCK),");
                    sql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("QUEUEMASTER QM WITH (NOLOCK),");
                    sql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("Workflow_Type_Master WTM WITH(NOLOCK),");
                    sql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("Queue_User_Group QUG WITH (NOLOCK),");
                    sql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("Entity_Member_Map EM WITH (NOLOCK)");
                    sql.Append(" WHERE TI.QI_ID_Current = Convert(NVARCHAR, QM.QM_ID)");
                    sql.Append(" AND EM.Entity_Id = TI.TI_Entity_ID ");
                    sql.Append(" AND EM.Member_Id=@userId");
                    sql.Append(" AND WTM_ID = QM_Workflow_Type_ID ");
                    sql.Append(" AND ( ");
                    sql.Append(" TI_Parent_YN = 'Y'");
                    sql.Append(" OR TI_Parent_Token_ID IS NULL )");
                    sql.Append(" AND QM.QM_Id = QUG.QUG_Queue_ID ");
                    sql.Append(" AND QUG.QUG_Group_ID IN (Select U_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LOGIN With (NOLOCK) WHERE L_Id = @userId)");
                    sql.Append(" AND TI.TI_Active_YN = 'Y' ");
                    sql.Append(" AND TI_SuperWorkflowType = @workflowSuperType ");
                    // A real token id makes the search an exact lookup on TI_ID, and the searched
                    // value is then not used in the text.
                    if (string.Compare(tokenid, "NULL", true) != 0)
                    {
                        sql.Append(" AND TI_ID=@tokenid");

                    }
                    else
                    {
                        // double.TryParse with its default styles accepts digits, signs, decimals,
                        // exponents and the current culture's group separators. So '12345', and
                        // '1,234' under a comma-grouping culture, take the numeric branch, while
                        // 'ABC-1' does not.
                        if (double.TryParse(searchedValue, out dbl))
                        {
                            // Numeric input is matched as a substring of the linked trade id, the
                            // message id or the deal number, so '123' also finds deal '91234'.
                            sql.Append(" AND (TI_Linked_Trade_ID LIKE '%' + @searchedValue + '%' OR TI_DIM_MESSAGE_UNIQUE_ID LIKE '%' + @searchedValue + '%' OR TI_DealNo LIKE '%' + @searchedValue + '%') ");
                        }
                        else
                        {
                            // Text input is matched as a substring of the token name, or as an
                            // exact deal number.
                            sql.Append(" AND (TI_NAME LIKE '%' + @searchedValue + '%' OR TI_DealNO=@searchedValue)");
                        }
                    }

                    // Together with TOP 1, this order returns the match from the alphabetically
                    // first workflow title, taking the most recently modified token and then the
                    // highest id.
                    sql.Append(" ORDER BY WTM.WTM_Title ASC,TI.TS_LastModified DESC,TI.TI_ID DESC");
                    IDbDataParameter[] searchParams = new IDbDataParameter[4];
                    searchParams[0] = sqlTextParameter("@userId", userId);
                    // The super type is read from the first filter entry, so an empty filter array
                    // throws IndexOutOfRangeException here.
                    searchParams[1] = sqlTextParameter("@workflowSuperType", filter[0].sWorkflowSuperType);
                    searchParams[2] = sqlTextParameter("@tokenid", tokenid);
                    searchParams[3] = sqlTextParameter("@searchedValue", searchedValue);
                    dt = oConn.GetDataTable(sql.ToString(), searchParams);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Returns the id and deal number of a parent token's children, keeping only children whose
        /// TI_Workflow_type equals the parent's. For a parent that does not exist the subquery is
        /// NULL, and the equality then matches no rows.
        /// </summary>
        internal DataTable getChildTokenDetails(string parentTokenId)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append(" SELECT  TI.TI_Id , TI.TI_DealNo FROM ");
                sql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TOKENINSTANCE TI WITH(NOLOCK)");
                sql.Append(" WHERE ");
                sql.Append(" TI.TI_Parent_Token_ID = @parentTokenId");
                sql.Append(" AND TI.TI_Workflow_type = ( ");
                sql.Append(" SELECT TIi.TI_Workflow_type FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance TIi WITH (NOLOCK) ");
                sql.Append(" WHERE TIi.TI_Id = @parentTokenId)");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@parentTokenId", parentTokenId);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Returns queue, button caption and workflow-type details for a token and one button of
        /// the token's workflow type, joining the token's current queue to the buttons of the same
        /// type. The SQL text is handed back through returnSQL before execution, with placeholders
        /// rather than values in it. On failure the exception is rewrapped with that SQL text and
        /// the full text of the original exception.
        /// </summary>
        internal DataTable executeQueue(string tokenid, bool checkAutPrc, ref string returnSQL, string buttonid)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();

                sql.Append(" SELECT QM_ID, QM_Name, QI_ID_Current, WB_Caption,WTM_ID, WTM_Title, TI_Linked_Trade_ID ");
                sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance WITH(NOLOCK) ");
                sql.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster WITH(NOLOCK) ON QM_ID = QI_ID_Current ");
                // Buttons are joined on workflow type only, so every button of the type matches;
                // the WB_ID condition below narrows the result to the requested button.
                sql.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Workflow_Buttons WITH (NOLOCK) ON QM_Workflow_Type_ID = WB_Workflow_Type_ID");
                sql.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Workflow_Type_Master WITH (NOLOCK) ON QM_Workflow_Type_Id = WTM_ID");
                sql.Append(" WHERE TI_ID=@tokenid ");
                sql.Append(" AND WB_ID =@buttonid ");
                if (checkAutPrc)
                {
                    //always filter if checkAutPrc is true
                    sql.Append(" AND ISNULL(Qm_AutoProcessYN,'N') <> 'Y' ");
                }


                // Set before the query runs, so the caller holds the text even when execution then
                // fails.
                returnSQL = sql.ToString();


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = sqlTextParameter("@tokenid", tokenid);
                param[1] = sqlTextParameter("@buttonid", buttonid);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                // The finally block runs only after this catch finishes, so the shared builder
                // still holds the text here. The new exception carries the original only as text,
                // not as its InnerException.
                throw new Exception("Error in executeQueue : SQL : " + sql.ToString() + ", Exception--> " + ex.ToString());
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }



        internal string executeSp(string spName, string tokenid, string userid, string action, string buttonId, string remark)
        {
            string Queueid = string.Empty;
            try
            {
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[6];

                param[0] = new SqlParameter("@TokenID", tokenid);
                param[1] = new SqlParameter("@login_ID", userid);
                param[2] = new SqlParameter("@button_name", action);
                param[3] = new SqlParameter("@button_id", buttonId);
                param[4] = new SqlParameter("@Remark", remark);
                param[5] = oConn.GetOUTParameter("@return_queue_name", 2000, DbType.String);
                oConn.BeginTransaction(OnErrorAction.DoNothing);

                if (oConn.ExecuteStoredProc(spName, param))
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    // Read after the commit, from the output parameter that the accessor filled
                    // in.
                    Queueid = param[5].Value.ToString();
                }
                else
                {
                    throw new Exception("Error while executing stored procedure " + spName);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
            }
            return Queueid;
        }

        /// <summary>
        /// Reads pending new-request rows for one user and one workflow type from the view
        /// VU_NewRequestInQ. The view name has no database prefix, so it resolves in the
        /// connection's current database, the same place checkNewReqestPopupViewExits looks for it.
        /// </summary>
        internal DataTable getNewRequst(string userid, string workflowid)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append(" SELECT RequestNo, L_ID, Popup_message ");
                sql.Append(" FROM VU_NewRequestInQ WITH(NOLOCK) ");
                sql.Append(" where L_Id=@userid ");
                sql.Append(" and wtm_id=@workflowid");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = sqlTextParameter("@userid", userid);
                param[1] = sqlTextParameter("@workflowid", workflowid);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Same view read as getNewRequst, but across every workflow type of the user.
        /// </summary>
        internal DataTable getNewRequst_WithoutWTMId(string userid)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append(" SELECT RequestNo, L_ID, Popup_message ");
                sql.Append(" FROM VU_NewRequestInQ WITH(NOLOCK) ");
                sql.Append(" where L_Id=@userid");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@userid", userid);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Returns the blotter column definitions for a workflow type and login. If
        /// USP_GetBlotterColumnMetadataWSS exists, it is called with selection level 'Login'.
        /// Otherwise two inline parts are combined: active columns that no group restricts (no
        /// Column_User_Group row, found by the LEFT JOIN and IS NULL test) and active columns
        /// granted to a group of the login. The combined set is sorted by WBM_Sequence.
        /// </summary>
        internal DataTable getWorkflowBlotterMetaData(string workflowId, string loginid, string callIdentifier)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable spDetails = oConn.GetDataTable("SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[USP_GetBlotterColumnMetadataWSS]') AND type IN (N'P',N'PC')");

                if (spDetails.Rows.Count > 0)
                {
                    IDbDataParameter[] parameters = new IDbDataParameter[4];
                    parameters[0] = new SqlParameter("@selectionlevel", "Login");
                    parameters[1] = new SqlParameter("@selectionkey", loginid);
                    parameters[2] = new SqlParameter("@wtmid", workflowId);
                    parameters[3] = new SqlParameter("@callIdentifier", callIdentifier);

                    dt = oConn.GetDataTableFromStProc("USP_GetBlotterColumnMetadataWSS", parameters);
                }
                else
                {
                    sql.Append("SELECT WBM_Target_Value,WBM_Blotter_Header,WBM_Column_Data_type,WBM_Size as SIZE,WBM_Sequence,WBM_Misc1,WBM_Misc2  ");
                    sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Blotter_Metadata WITH(NOLOCK) ");
                    sql.Append("LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Column_User_Group WITH(NOLOCK) ON WBM_Id = CUG_Column_ID ");
                    sql.Append("WHERE ");
                    sql.Append(" WBM_Active_YN = 'Y' ");
                    sql.Append(" AND CUG_Column_ID IS NULL");
                    sql.Append(" AND WBM_WTM_Id=@workflowId");
                    // Only the exact, case-sensitive text 'More_Filters' limits both parts to
                    // columns marked usable as filters. A null callIdentifier throws
                    // NullReferenceException here, on this inline path only.
                    if (callIdentifier.Equals("More_Filters"))
                    {
                        sql.Append(" AND WBM_UseForFilter = 'Y' ");
                    }
                    sql.Append(" UNION ALL ");
                    sql.Append("SELECT WBM_Target_Value,WBM_Blotter_Header,WBM_Column_Data_type,WBM_Size as SIZE,WBM_Sequence,WBM_Misc1,WBM_Misc2 ");
                    sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Blotter_Metadata WITH(NOLOCK) ");
                    sql.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Column_User_Group WITH(NOLOCK) ON WBM_Id = CUG_Column_ID ");
                    sql.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) ON U_Id = CUG_Group_ID ");
                    sql.Append("WHERE ");
                    sql.Append(" WBM_Active_YN = 'Y' ");
                    sql.Append(" AND L_id = @loginid");
                    sql.Append(" AND WBM_WTM_Id=@workflowId");
                    if (callIdentifier.Equals("More_Filters"))
                    {
                        sql.Append(" AND WBM_UseForFilter = 'Y' ");
                    }
                    sql.Append(" Order by WBM_Sequence ");
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    IDbDataParameter[] metaParams = new IDbDataParameter[2];
                    metaParams[0] = sqlTextParameter("@workflowId", workflowId);
                    metaParams[1] = sqlTextParameter("@loginid", loginid);
                    dt = oConn.GetDataTable(sql.ToString(), metaParams);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Returns true when the token whose TI_ID equals the argument has a deal in note_deals
        /// flagged Active_YNFlag = 'N', so true means that the deal is marked inactive. The join
        /// matches Note_Deal_Id to the token's TI_DealNo. A token with no matching note deal, or
        /// one flagged with anything else, gives false.
        /// </summary>
        internal bool ActiveYNCheck(string noteDealID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append("SELECT Active_YNFlag ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName + "..note_deals with(NOLOck) JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance with(NOLOck) ON Note_Deal_Id=TI_DealNo ");
                sql.Append(" WHERE TI_ID = @noteDealID");
                sql.Append(" AND Active_YNFlag = 'N' ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@noteDealID", noteDealID);
                dt = oConn.GetDataTable(sql.ToString(), param);

                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }



        internal DataTable getQueAndRespectiveTokenCount(string workflowCode)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTable(sql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Lists active tranche events as payment codes and names, both trimmed of surrounding
        /// spaces, ordered by the trimmed name.
        /// </summary>
        internal DataTable getPaymentTypes()
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append("SELECT LTRIM(RTRIM(TEM_code)) AS Payment_Code,LTRIM(RTRIM(TEM_LongName)) Payment_Name ");
                sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_event_master WITH(NOLOCK) ");
                sql.Append("WHERE TEM_Active_YN = 'Y' ");
                sql.Append(" Order by LTRIM(RTRIM(TEM_LongName)) ASC ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTable(sql.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }
        /// <summary>
        /// Reads a button's popup flag and message with NULLs replaced by empty strings, so callers
        /// see '' rather than DBNull, and an unknown button id yields an empty table. Unlike
        /// ispopupPropForButtonEnabled, this method does not first check that the popup columns
        /// exist.
        /// </summary>
        internal DataTable DB_GetPopUp(string buttonID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append(" SELECT ISNULL(WB.WB_Display_PopUp_YN,'') Display_PopUp, ISNULL(WB.WB_PopUpMessage,'') PopUp_Message ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB WITH(NOLOCK) ");
                sql.Append(" WHERE WB.WB_ID = @buttonID ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@buttonID", buttonID);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Returns the name of the first token whose linked trade id equals the note master id, or
        /// an empty string when none matches. The id is a long, so only digits enter the text. With
        /// several matching tokens, no ORDER BY fixes which name comes first.
        /// </summary>
        internal string DB_GetProductName(long noteMasterID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append(" select TI_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. TokenInstance where TI_Linked_Trade_ID = " + noteMasterID.ToString() + "");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTable(sql.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Calls USP_PELRORIO_UPDATE_PRODUCTDATA to rename a product and returns the accessor's
        /// success flag. The id is passed as text with DbType.Int64, so the provider converts it
        /// back to a number.
        /// </summary>
        internal bool DB_UpdateProductName(long noteMasterID, string productName)
        {
            try
            {
                sql = new StringBuilder();
                IDbDataParameter[] param = new IDbDataParameter[3];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param[0] = oConn.GetINParameter("@Note_Product_Id", noteMasterID.ToString(), DbType.Int64);
                param[1] = oConn.GetINParameter("@New_ProductName", productName, DbType.String);
                param[2] = oConn.GetINParameter("@O_ErrOut", "", DbType.String);
                if (oConn.ExecuteStoredProc("USP_PELRORIO_UPDATE_PRODUCTDATA", param))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Saves a login's blotter preferences to Workflow_Custom_Settings, updating the login's
        /// row when CheckDupLoginID finds one and inserting a row otherwise. It first counts how
        /// many of the three graph columns (zoom scale, connector colour, traveled colour) exist.
        /// Only when all three exist does it size the parameter array at 20 and add those columns
        /// to the statement; otherwise it uses 17 slots and leaves them out. Returns the success
        /// flag of ExecuteSQL.
        /// </summary>
        internal bool DB_SetWorkflowCustomSettings(DataContracts.Workflow.Blotter.DCWorkflow_Custom_Settings arr)
        {
            bool isUpdate = false;
            bool ExistsZoomScale = false;
            try
            {
                sql = new StringBuilder();
                //Check if ZoomScale ConnectorColor TraveledColor exists or not
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.AppendLine("SELECT count(COLUMN_NAME) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'workflow_custom_settings' AND COLUMN_NAME IN ( 'WCS_GP_ZoomScale' ,'WCS_GP_ConnectorColor' ,'WCS_GP_TraveledColor' )");
                // The scalar is compared as text, so the graph columns are used only when the
                // count is exactly '3'; with two of the three present the method behaves as if
                // none exist.
                if (oConn.ExecuteScalar(sql.ToString(), "").ToString() == "3")
                {
                    ExistsZoomScale = true;
                }
                // A new builder for the write statement; the probe text is no longer needed.
                sql = new StringBuilder();
                // CheckDupLoginID reuses the accessor opened above and leaves it open, so the
                // write below runs on the same accessor.
                if (CheckDupLoginID(arr.WCS_Login_Id) == true)
                {
                    IDbDataParameter[] parameters;
                    if (ExistsZoomScale)
                    {
                        parameters = new IDbDataParameter[20];
                    }
                    else
                    {
                        parameters = new IDbDataParameter[17];
                    }
                    parameters[0] = new SqlParameter("@WCS_Login_Id", arr.WCS_Login_Id);
                    parameters[1] = new SqlParameter("@WCS_WTM_Id", arr.WCS_WTM_ID);
                    parameters[2] = new SqlParameter("@WCS_QM_ID", arr.WCS_QM_ID);
                    parameters[3] = new SqlParameter("@WCS_Queue_View", arr.WCS_Queue_View);
                    parameters[4] = new SqlParameter("@WCS_Page_Size", arr.WCS_Page_Size);
                    parameters[5] = new SqlParameter("@WCS_Date_Filter", arr.WCS_Date_Filter);
                    var date_valid_validation = arr.WCS_From_Date;
                    DateTime datefrom;
                    DateTime dateto;
                    // The comparison with the default DateTime value (1/1/0001 midnight) decides
                    // the outcome. A default value becomes SqlDateTime.Null, because SQL datetime
                    // starts in 1753 and cannot hold it; any other value is passed as given.
                    if (DateTime.TryParse(date_valid_validation.ToString(), out datefrom) & (arr.WCS_From_Date != DateTime.Parse("1/1/0001 12:00:00 AM")))
                    {
                        parameters[6] = new SqlParameter("@WCS_From_Date", datefrom);
                    }
                    else
                    {
                        parameters[6] = new SqlParameter("@WCS_From_Date", System.Data.SqlTypes.SqlDateTime.Null);
                    }
                    // The same rule for the end date.
                    date_valid_validation = arr.WCS_To_Date;
                    if (DateTime.TryParse(date_valid_validation.ToString(), out dateto) & (arr.WCS_To_Date != DateTime.Parse("1/1/0001 12:00:00 AM")))
                    {
                        parameters[7] = new SqlParameter("@WCS_To_Date", dateto);
                    }
                    else
                    {
                        parameters[7] = new SqlParameter("@WCS_To_Date", System.Data.SqlTypes.SqlDateTime.Null);
                    }
                    parameters[8] = new SqlParameter("@WCS_Action_Column", arr.WCS_Action_Column);
                    parameters[9] = new SqlParameter("@WCS_Default_Template", arr.WCS_Default_Template);
                    parameters[10] = new SqlParameter("@WCS_Default_Scheme", arr.WCS_Default_Scheme);
                    parameters[11] = new SqlParameter("@Misc1", arr.Misc1);
                    parameters[12] = new SqlParameter("@Misc3", arr.Misc3);
                    parameters[14] = new SqlParameter("@WCS_Misc6", arr.WCS_Misc6);
                    parameters[15] = new SqlParameter("@WCS_Misc7", arr.WCS_Misc7);
                    parameters[16] = new SqlParameter("@WCS_Misc8", arr.WCS_Misc8);
                    if (ExistsZoomScale)
                    {

                        parameters[17] = new SqlParameter("@WCS_GP_ZoomScale", arr.WCS_GP_ZoomScale);
                        parameters[18] = new SqlParameter("@WCS_GP_ConnectorColor", arr.WCS_GP_ConnectorColor);
                        parameters[19] = new SqlParameter("@WCS_GP_TraveledColor", arr.WCS_GP_TraveledColor);
                    }


                    sql.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Custom_Settings ");
                    sql.Append(" SET ");
                    sql.Append(" WCS_WTM_ID=@WCS_WTM_Id,");
                    sql.Append(" WCS_QM_ID=@WCS_QM_ID, ");
                    sql.Append(" WCS_Queue_View=@WCS_Queue_View, ");
                    sql.Append(" WCS_Page_Size=@WCS_Page_Size, ");
                    sql.Append(" WCS_Date_Filter=@WCS_Date_Filter,  ");
                    sql.Append(" WCS_From_Date=@WCS_From_Date, ");
                    sql.Append(" WCS_To_Date=@WCS_To_Date, ");
                    sql.Append(" WCS_Action_Column=@WCS_Action_Column, ");
                    sql.Append(" WCS_Default_Template=@WCS_Default_Template, ");
                    sql.Append(" WCS_Default_Scheme=@WCS_Default_Scheme, ");
                    sql.Append(" Misc1 = @Misc1, ");
                    sql.Append(" Misc3 = @Misc3, ");
                    sql.Append("WCS_Misc6 = @WCS_Misc6,");
                    sql.Append("WCS_Misc7 = @WCS_Misc7,");
                    sql.Append("WCS_Misc8 = @WCS_Misc8");
                    // The graph columns are set only when all three exist, matching the 20-slot
                    // parameter array.
                    if (ExistsZoomScale)
                    {
                        sql.Append(" , WCS_GP_ZoomScale = @WCS_GP_ZoomScale,");
                        sql.Append(" WCS_GP_ConnectorColor = @WCS_GP_ConnectorColor,");
                        sql.Append(" WCS_GP_TraveledColor = @WCS_GP_TraveledColor");
                    }
                    // Updates every row with this login id; CheckDupLoginID has already found at
                    // least one.
                    sql.Append(" WHERE WCS_Login_Id=@WCS_Login_Id ");
                    sql.Append(" ");


                    if (oConn.ExecuteSQL(sql.ToString(), parameters))
                    {
                        isUpdate = true;

                    }
                    else
                    {
                        isUpdate = false;
                    }

                }
                else
                {
                    // Insert path. It builds the same parameter set as the update, with the same
                    // date rules.
                    IDbDataParameter[] parameters;
                    if (ExistsZoomScale)
                    {
                        parameters = new IDbDataParameter[20];
                    }
                    else
                    {
                        parameters = new IDbDataParameter[17];

                    }


                    parameters[0] = new SqlParameter("@WCS_Login_Id", arr.WCS_Login_Id);
                    parameters[1] = new SqlParameter("@WCS_WTM_Id", arr.WCS_WTM_ID);
                    parameters[2] = new SqlParameter("@WCS_QM_ID", arr.WCS_QM_ID);
                    parameters[3] = new SqlParameter("@WCS_Queue_View", arr.WCS_Queue_View);
                    parameters[4] = new SqlParameter("@WCS_Page_Size", arr.WCS_Page_Size);
                    parameters[5] = new SqlParameter("@WCS_Date_Filter", arr.WCS_Date_Filter);
                    var date_valid_validation = arr.WCS_From_Date;
                    DateTime datefrom;
                    DateTime dateto;
                    if (DateTime.TryParse(date_valid_validation.ToString(), out datefrom) & (arr.WCS_From_Date != DateTime.Parse("1/1/0001 12:00:00 AM")))
                    {
                        parameters[6] = new SqlParameter("@WCS_From_Date", datefrom);
                    }
                    else
                    {
                        parameters[6] = new SqlParameter("@WCS_From_Date", System.Data.SqlTypes.SqlDateTime.Null);
                    }
                    date_valid_validation = arr.WCS_To_Date;
                    if (DateTime.TryParse(date_valid_validation.ToString(), out dateto) & (arr.WCS_To_Date != DateTime.Parse("1/1/0001 12:00:00 AM")))
                    {
                        parameters[7] = new SqlParameter("@WCS_To_Date", dateto);
                    }
                    else
                    {
                        parameters[7] = new SqlParameter("@WCS_To_Date", System.Data.SqlTypes.SqlDateTime.Null);
                    }
                    parameters[8] = new SqlParameter("@WCS_Action_Column", arr.WCS_Action_Column);
                    parameters[9] = new SqlParameter("@WCS_Default_Template", arr.WCS_Default_Template);
                    parameters[10] = new SqlParameter("@WCS_Default_Scheme", arr.WCS_Default_Scheme);
                    parameters[11] = new SqlParameter("@Misc1", arr.Misc1);
                    parameters[12] = new SqlParameter("@Misc3", arr.Misc3);
                    parameters[14] = new SqlParameter("@WCS_Misc6", arr.WCS_Misc6);
                    parameters[15] = new SqlParameter("@WCS_Misc7", arr.WCS_Misc7);
                    parameters[16] = new SqlParameter("@WCS_Misc8", arr.WCS_Misc8);
                    if (ExistsZoomScale)
                    {

                        parameters[17] = new SqlParameter("@WCS_GP_ZoomScale", arr.WCS_GP_ZoomScale);
                        parameters[18] = new SqlParameter("@WCS_GP_ConnectorColor", arr.WCS_GP_ConnectorColor);
                        parameters[19] = new SqlParameter("@WCS_GP_TraveledColor", arr.WCS_GP_TraveledColor);
                    }



                    // The column list and the VALUES list must stay in the same order. The graph
                    // columns are appended to both only when they exist.
                    sql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Custom_Settings ");
                    sql.Append(" (WCS_Login_Id, WCS_WTM_ID, WCS_QM_ID, WCS_Queue_View, WCS_Page_Size,");
                    sql.Append(" WCS_Date_Filter, WCS_From_Date, WCS_To_Date, WCS_Action_Column,");
                    sql.Append(" WCS_Default_Template,WCS_Default_Scheme,Misc1,Misc3,WCS_Misc6,WCS_Misc7,WCS_Misc8");
                    if (ExistsZoomScale)
                    {
                        sql.Append(" , WCS_GP_ZoomScale,WCS_GP_ConnectorColor,WCS_GP_TraveledColor ");
                    }
                    sql.Append(" )");
                    sql.Append(" VALUES");
                    sql.Append(" ( ");
                    sql.Append(" @WCS_Login_Id , @WCS_WTM_Id, @WCS_QM_ID, @WCS_Queue_View, @WCS_Page_Size, ");
                    sql.Append(" @WCS_Date_Filter, @WCS_From_Date   , @WCS_To_Date, @WCS_Action_Column, ");
                    sql.Append(" @WCS_Default_Template, @WCS_Default_Scheme ,@Misc1,@Misc3,@WCS_Misc6,@WCS_Misc7,@WCS_Misc8");
                    if (ExistsZoomScale)
                    {
                        sql.Append(" ,@WCS_GP_ZoomScale,@WCS_GP_ConnectorColor,@WCS_GP_TraveledColor ");
                    }
                    sql.Append(" ) ");

                    if (oConn.ExecuteSQL(sql.ToString(), parameters))
                    {

                        isUpdate = true;
                    }
                    else
                    {
                        isUpdate = false;
                    }


                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return isUpdate;
        }
        /// <summary>
        /// Returns true when Workflow_Custom_Settings has any row for the login id. It reuses the
        /// shared accessor when one is open and does not clear it, so a caller such as
        /// DB_SetWorkflowCustomSettings can keep using it. It builds its text in a local builder,
        /// leaving the shared one untouched.
        /// </summary>
        internal bool CheckDupLoginID(string strWCS_Login_Id)
        {

            DataTable dt = null;
            StringBuilder sql_login_id_validation;
            try
            {
                sql_login_id_validation = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = new SqlParameter("@strWCS_Login_Id", strWCS_Login_Id);
                sql_login_id_validation.Append("Select WCS_Login_Id FROM ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Custom_Settings ").Append(DB_Com_Methods.WNLC());
                sql_login_id_validation.AppendLine(" WHERE WCS_Login_Id = @strWCS_Login_Id");
                dt = oConn.GetDataTable(sql_login_id_validation.ToString(), param);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                sql_login_id_validation = null;
            }
        }

        /// <summary>
        /// Fetches a login's saved settings through USP_WF_GetCustomSettingData, reusing an open
        /// accessor if there is one. The local sql variable hides the field, so the shared builder
        /// is not touched, but the finally block still clears the shared accessor.
        /// </summary>
        public DataTable DB_getWorkflowCustomSettings(string Login_Id)
        {
            DataTable dt = null;
            StringBuilder sql = null;
            IDbDataParameter[] param = null;
            try
            {
                dt = new DataTable();
                sql = new StringBuilder();
                param = new IDbDataParameter[2];
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                param[0] = new SqlParameter("@loginId", Login_Id);
                dt = oConn.GetDataTableFromStProc("USP_WF_GetCustomSettingData", param);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
            return dt;
        }
        /// <summary>
        /// Lists the queues (name and id) of a workflow type that the login's group may see, sorted
        /// by queue name. The group comes from a subquery on an unprefixed Login table, which
        /// resolves in the connection's current database, and the type from a subquery on
        /// Workflow_Type_Master.
        /// </summary>
        public DataTable DB_getQueueWFCustSettings(string L_Id, int wtm_id)
        {
            DataTable dt = null;
            StringBuilder sql = null;
            IDbDataParameter[] param = null;
            try
            {
                dt = new DataTable();
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.Append(" SELECT  QM_Name ,QUG_Queue_ID FROM ");
                sql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_User_Group WITH (NOLOCK)");
                sql.Append(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QM WITH (NOLOCK) ON QM_ID = QUG_Queue_ID");
                // The '=' comparison needs the Login subquery to return at most one U_ID. A login
                // with several rows makes SQL Server raise an error, and an unknown login matches
                // no queues. wtm_id is an int written inside quotes, for example '12', which SQL
                // Server converts for the comparison.
                sql.Append(" WHERE QUG_Group_ID = (Select U_ID from Login where L_Id = @L_Id)").
                    Append(" AND ").Append(" QM_Workflow_Type_ID = (SELECT WTM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WHERE WTM_ID = '").Append(wtm_id).Append("')");
                sql.Append("order by QM_Name Asc");
                param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@L_Id", L_Id);
                dt = oConn.GetDataTable(sql.ToString(), param);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
            return dt;
        }
        /// <summary>
        /// Adds a workflow id to the login's favourites, which are kept in Misc2 as a
        /// comma-terminated list such as '3,7,'. It returns false without writing when the id is
        /// already present, when the list would exceed the configured maximum, or when the update
        /// reports failure. The maximum comes from the WF_FavoriteWF entity setting and falls back
        /// to 5 when that setting is empty.
        /// </summary>
        public bool DB_InsertWorkflowCustomSetting(string wfID, string L_Id)
        {
            StringBuilder sql = null;
            string defaultStr = null;
            int favWFCount;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // CheckDupWFID matches only rows whose whole Misc2 equals wfID; the login's own
                // list is checked below.
                if (CheckDupWFID(wfID) == true)
                {
                    return false;
                }
                sql.Append("Select ISNULL(Misc2,'') As Misc2 FROM ");
                sql.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Custom_Settings ").Append(DB_Com_Methods.WNLC());
                sql.Append("Where WCS_Login_Id = @L_Id");
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@L_Id", L_Id);
                oConn.ExecuteSQL(sql.ToString(), param);
                param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@L_Id", L_Id);
                DataTable favouritesTable = oConn.GetDataTable(sql.ToString(), param);
                if (favouritesTable.Rows.Count > 0)
                {
                    // The login's own list is checked for the id as a whole element.
                    if (("," + favouritesTable.Rows[0][0].ToString()).Contains("," + wfID + ","))
                    {
                        // Prefixing a comma makes every element comma-delimited on both sides.
                        // With Misc2 '13,7,', the text ',13,7,' does not contain ',3,', so 3 is
                        // added, but it does contain ',7,', so adding 7 stops here.
                        return false;
                    }
                    // Appends the id and its terminating comma: '13,7,' plus '3' gives '13,7,3,'.
                    defaultStr = favouritesTable.Rows[0][0].ToString() + wfID + ",";
                }
                else
                {
                    // No settings row yet: the list starts with this id alone.
                    defaultStr = wfID + ",";
                }
                // The trailing comma leaves one empty last element, so the number of ids is Length
                // - 1: '13,7,3,' splits into four parts and holds three ids.
                string[] wfidarray = defaultStr.Split(',');
                string WFid = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("WF_FavoriteWF", 0);
                if (WFid != "")
                {
                    // Int16.Parse throws on a non-numeric setting or on one above 32767.
                    favWFCount = Int16.Parse(WFid);
                }
                else
                {
                    favWFCount = 5;
                }
                // The new list may hold up to favWFCount ids. With the default of 5, adding a
                // sixth id to a list that already has five is refused.
                if ((wfidarray.Length-1) <= favWFCount)
                {
                    sql.Remove(0, sql.Length);
                    sql.Append(" Update  ");
                    // Only an existing settings row is updated. When the login has no row, the
                    // statement changes nothing, since no row is inserted here.
                    sql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Custom_Settings ").Append(DB_Com_Methods.WRLC());
                    sql.Append(" Set Misc2 = ");
                    sql.Append(" @Misc2 ");
                    sql.Append("Where WCS_Login_Id = @L_Id");
                    param = new IDbDataParameter[2];
                    param[0] = sqlTextParameter("@Misc2", defaultStr);
                    param[1] = sqlTextParameter("@L_Id", L_Id);
                    if (oConn.ExecuteSQL(sql.ToString(), param))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Returns true when some settings row's Misc2 equals the given id exactly. It reuses any
        /// open accessor and leaves it set. A list such as '3,' is not equal to '3' and is not
        /// matched.
        /// </summary>
        internal bool CheckDupWFID(string strWfId)
        {
            DataTable dt = null;
            StringBuilder sql_wid_validation;
            string str = null;
            try
            {
                sql_wid_validation = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = new SqlParameter("@strWfId", strWfId);
                sql_wid_validation.Append("Select ISNULL(Misc2,'') As Misc2 FROM ");
                sql_wid_validation.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Custom_Settings ").Append(DB_Com_Methods.WNLC());
                sql_wid_validation.AppendLine(" WHERE Misc2 = @strWfId");
                dt = oConn.GetDataTable(sql_wid_validation.ToString(), param);
                if (dt.Rows.Count > 0)
                {
                    str = dt.Rows[0].ItemArray[0].ToString();
                    if (str.Contains(strWfId))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                sql_wid_validation = null;
            }
        }
        /// <summary>
        /// Removes the id, as a whole element, from the login's Misc2 list. The list keeps its trailing-comma form.
        /// </summary>
        internal bool DB_DeleteWorkflowCustomSetting(string wfId, string L_Id)
        {

            try
            {
                StringBuilder sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.AppendLine(" UPDATE CS");
                // Trace with Misc2 '3,7,12,' and id 7: the leading comma gives ',3,7,12,',
                // replacing ',7,' with ',' gives ',3,12,', and STUFF drops the first character,
                // leaving '3,12,'. The wrapping commas stop 3 from matching inside 13.
                sql.AppendLine(" SET Misc2 =STUFF(replace(',' + Misc2, ',' + @wfId + ',', ','), 1, 1, '') FROM").AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Custom_Settings CS  ").Append(DB_Com_Methods.WRLC());
                sql.AppendLine("Where WCS_Login_Id = @L_Id");
                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = sqlTextParameter("@wfId", wfId);
                param[1] = sqlTextParameter("@L_Id", L_Id);
                // Returns ExecuteSQL's flag; an id that is not in the list leaves Misc2 unchanged.
                if (oConn.ExecuteSQL(sql.ToString(), param))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception E)
            {

                throw E;
            }
            finally
            {
                sql = null;
            }
        }


        /// <summary>
        /// Returns the sequence-master rows of one workflow type from
        /// USP_GetWorkflowSequenceMaster, always on a freshly fetched accessor.
        /// </summary>
        public DataTable DB_getWorkflowSequenceMasterData(long workflowid)
        {
            DataTable dt = null;
            IDbDataParameter[] param = null;
            try
            {
                dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];
                param[0] = new SqlParameter("@workflowid", workflowid);
                dt = oConn.GetDataTableFromStProc("USP_GetWorkflowSequenceMaster", param);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Lists every workflow type's id and code, sorted by code.
        /// </summary>
        public DataTable DB_GetWorkflows()
        {
            DataTable dt = null;
            StringBuilder sql = null;
            try
            {
                dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = new StringBuilder();
                sql.AppendLine("SELECT WTM_ID, WTM_Code FROM ");
                sql.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WITH(NOLOCK)");
                sql.AppendLine("Order by WTM_Code ");

                dt = oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Saves one Workflow_Sequenece_Master row built from the first array element only. An
        /// existing WSM_Id is updated and a new one is inserted. In both cases the method returns
        /// false without writing when CheckInsertUpdateDuplicateRecords finds a row with the same
        /// selection level, key and workflow type. It clears the shared accessor on exit, which
        /// DB_InsertUpdateWorkflowSequenceSettings allows for.
        /// </summary>
        internal bool DB_SetWorkflowSequenceSetting(DataContracts.Workflow.Blotter.Workflow_Sequence_Master[] arr)
        {
            StringBuilder sql_wss = null;
            IDbDataParameter[] param;
            bool isUpdate;

            try
            {
                sql_wss = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // CheckWSSDup reuses this accessor and leaves it open for the duplicate check and
                // the write below.
                if (CheckWSSDup(arr[0].WSM_Id) == true)
                {
                    param = new IDbDataParameter[6];
                    param[0] = new SqlParameter("@WSM_Selection_rank", arr[0].WSM_Selection_rank);
                    param[1] = new SqlParameter("@WSM_Selection_key", arr[0].WSM_Selection_key);
                    param[2] = new SqlParameter("@WSM_Selection_level", arr[0].WSM_Selection_level);
                    param[3] = new SqlParameter("@WSM_WTM_ID", arr[0].WSM_WTM_ID);
                    param[4] = new SqlParameter("@WSM_Id", arr[0].WSM_Id);
                    param[5] = new SqlParameter("@WSM_Display_Priority", arr[0].WSM_Display_Priority);
                    if (CheckInsertUpdateDuplicateRecords(arr[0].WSM_Selection_level, arr[0].WSM_Selection_key, arr[0].WSM_WTM_ID) == true)
                    {
                        return false;
                    }
                    sql_wss.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master");
                    sql_wss.Append(" SET ");
                    sql_wss.Append(" WSM_Selection_rank = @WSM_Selection_rank,");
                    sql_wss.Append(" WSM_Selection_key = @WSM_Selection_key,");
                    sql_wss.Append(" WSM_Selection_level = @WSM_Selection_level, ");
                    sql_wss.Append(" WSM_WTM_ID = @WSM_WTM_ID,");
                    sql_wss.Append(" WSM_Display_Priority = @WSM_Display_Priority");
                    sql_wss.Append(" WHERE WSM_Id = @WSM_Id");
                    sql_wss.Append("");
                    if (oConn.ExecuteSQL(sql_wss.ToString(), param))
                    {

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    param = new IDbDataParameter[5];

                    param[0] = new SqlParameter("@WSM_Selection_rank", arr[0].WSM_Selection_rank);
                    param[1] = new SqlParameter("@WSM_Selection_key", arr[0].WSM_Selection_key);
                    param[2] = new SqlParameter("@WSM_Selection_level", arr[0].WSM_Selection_level);
                    param[3] = new SqlParameter("@WSM_WTM_ID", arr[0].WSM_WTM_ID);
                    param[4] = new SqlParameter("@WSM_Display_Priority", arr[0].WSM_Display_Priority);

                    if (CheckInsertUpdateDuplicateRecords(arr[0].WSM_Selection_level, arr[0].WSM_Selection_key, arr[0].WSM_WTM_ID) == true)
                    {
                        return false;
                    }
                    // The insert lists five columns and leaves out WSM_Id, which the update uses
                    // only in its WHERE clause.
                    sql_wss.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master");
                    sql_wss.Append("(WSM_Selection_rank,WSM_Selection_key,WSM_Selection_level,WSM_WTM_ID,WSM_Display_Priority)");
                    sql_wss.Append("VALUES");
                    sql_wss.Append("(");

                    sql_wss.Append("@WSM_Selection_rank,@WSM_Selection_key,@WSM_Selection_level,@WSM_WTM_ID,@WSM_Display_Priority");
                    sql_wss.Append(")");
                    if (oConn.ExecuteSQL(sql_wss.ToString(), param))
                    {

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception E)
            {
                throw E;
            }
            finally
            {
                sql_wss = null;
                oConn = null;
            }
        }


        /// <summary>
        /// True when a master row with this id exists. It reuses any open accessor and leaves it
        /// set for the caller.
        /// </summary>
        internal bool CheckWSSDup(int WSM_Id)
        {
            DataTable dt = null;
            StringBuilder sql_wss_validation;
            try
            {
                sql_wss_validation = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = new SqlParameter("@WSM_Id", WSM_Id);
                sql_wss_validation.Append("Select WSM_Id FROM ");
                sql_wss_validation.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master").Append(DB_Com_Methods.WNLC());
                sql_wss_validation.AppendLine("WHERE WSM_Id = @WSM_Id");
                dt = oConn.GetDataTable(sql_wss_validation.ToString(), param);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql_wss_validation = null;
            }
        }

        /// <summary>
        /// True when a master row with this selection level, key and workflow type already exists.
        /// The int wtmId is written into the text inside quotes, for example WSM_WTM_ID='12'.
        /// </summary>
        internal bool CheckInsertUpdateDuplicateRecords(string selectionLevel, string selectionKey, int wtmId)
        {
            DataTable dt = null;
            StringBuilder sql_wss_validation2;
            try
            {
                dt = new DataTable();
                sql_wss_validation2 = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql_wss_validation2.Append("SELECT WSM_Id FROM ");
                sql_wss_validation2.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master").Append(DB_Com_Methods.WNLC());
                sql_wss_validation2.Append("WHERE WSM_Selection_level=@selectionLevel AND WSM_Selection_key=@selectionKey AND WSM_WTM_ID='" + wtmId.ToString() + "'");
                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = sqlTextParameter("@selectionLevel", selectionLevel);
                param[1] = sqlTextParameter("@selectionKey", selectionKey);
                dt = oConn.GetDataTable(sql_wss_validation2.ToString(), param);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }

                else
                {
                    return false;
                }
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                sql_wss_validation2 = null;
            }
        }


        internal bool DB_DeleteWFSequece(string WSM_Id)
        {
            StringBuilder sql_wfs_del = null;
            try
            {
                sql_wfs_del = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql_wfs_del.Append("DELETE ");
                sql_wfs_del.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Sequenece_Master").Append(DB_Com_Methods.WRLC());
                sql_wfs_del.Append(" WHERE WSM_Id = @WSM_Id");
                sql_wfs_del.Append("  DELETE ");
                sql_wfs_del.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Sequenece_Setting").Append(DB_Com_Methods.WRLC());
                sql_wfs_del.Append(" WHERE WSS_WSM_ID = @WSM_Id");

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@WSM_Id", WSM_Id);
                oConn.ExecuteSQL(sql_wfs_del.ToString(), param);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql_wfs_del = null;
            }
        }


        /// <summary>
        /// Returns the selectable keys for one selection level: login ids for 'Login', entity names
        /// for 'Entity', the groups mapped to the workflow for 'UserGroup', or a single 'System'
        /// row for 'System'. All four queries run on every call, and the level then picks one
        /// result. Any other level, including a different case such as 'login', returns null.
        /// </summary>
        public DataTable DB_GetAllUSers(string WorkflowCode, string selection_level)
        {

            StringBuilder sql_all_user = null;
            StringBuilder sql_login = null;
            DataTable dt3 = null, dt4 = null, dt5 = null, dt6 = null;
            try
            {
                sql_all_user = new StringBuilder();
                sql_login = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql_login.Append("SELECT L_id as Logingrp ");
                sql_login.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login ").Append(DB_Com_Methods.WNLC());
                // Leaves out logins whose U_Id contains 'adm', 'aut' or 'reg' anywhere; whether
                // letter case matters follows the collation.
                sql_login.Append(" WHERE (U_Id not like '%adm%' and U_Id not like '%aut%' and U_Id not like '%reg%') ");
                sql_login.Append(" ORDER BY L_Id ASC ");
                dt6 = oConn.GetDataTable(sql_login.ToString());

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql_all_user.Append("SELECT  entity_name ");

                sql_all_user.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master ").Append(DB_Com_Methods.WNLC());
                dt5 = oConn.GetDataTable(sql_all_user.ToString());

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql_all_user.Clear();
                sql_all_user.Append("SELECT  Usergrp");

                sql_all_user.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map ").Append(DB_Com_Methods.WNLC());
                sql_all_user.Append(" WHERE WorkflowID  = @WorkflowCode");
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@WorkflowCode", WorkflowCode);
                dt4 = oConn.GetDataTable(sql_all_user.ToString(), param);


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql_all_user.Clear();
                // Yields one 'System' row when Login has at least one row, and none when Login is
                // empty.
                sql_all_user.Append("SELECT TOP 1 'System' as SystemName ");

                sql_all_user.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login").Append(DB_Com_Methods.WNLC());
                dt3 = oConn.GetDataTable(sql_all_user.ToString());

                if (selection_level == "Entity")
                {
                    return dt5;
                }
                else if (selection_level == "Login")
                {
                    return dt6;
                }
                else if (selection_level == "System")
                {
                    return dt3;
                }
                else if (selection_level == "UserGroup")
                {
                    return dt4;
                }
            }
            catch (Exception E)
            {

                throw E;
            }
            finally
            {
                oConn = null;
                sql_all_user = null;
            }
            return null;
        }

        /// <summary>
        /// Returns the distinct id and title of a workflow type when it has a sequence-master row
        /// that applies to the given key and level. Besides a direct key-and-level match, a row
        /// also applies at 'UserGroup' level when its key is the U_ID of the login named by
        /// selection_key. It applies at 'Entity' level when its key is the name of that login's
        /// entity. In those two branches selection_key is treated as a login id.
        /// </summary>
        public DataTable DB_getWSSWorkflowNames(string selection_key, string selection_level, int wtm_id)
        {
            DataTable dt = null;
            StringBuilder sql = null;
            try
            {
                dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = new StringBuilder();
                sql.Append("SELECT DISTINCT WSM_WTM_ID , WTM_title ");

                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Sequenece_Master WITH(NOLOCK)");
                sql.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_master WITH(NOLOCk) ON WTM_ID =  WSM_WTM_ID ");
                // wtm_id is an int, so it enters the text as plain digits.
                sql.Append(" WHERE WSM_WTM_ID = " + wtm_id + "");
                sql.Append(" AND ((WSM_Selection_key = @selection_key");
                sql.Append(" AND WSM_Selection_level = @selection_level)");
                sql.Append(" OR (WSM_Selection_level = 'UserGroup' ");
                // The '=' subqueries must return at most one value; an unknown login makes them
                // NULL, and those branches then match nothing.
                sql.Append(" AND WSM_Selection_key = ( SELECT U_ID FROM [LOGIN] WITH(NOLOCK)");
                sql.Append(" WHERE L_ID = @selection_key))");
                sql.Append(" OR (WSM_Selection_level = 'Entity' ");
                sql.Append(" AND WSM_Selection_key = (SELECT entity_name FROM Entity_Master WITH(NOLOCK) ");
                sql.Append(" JOIN[LOGIN] WITH(NOLOCK) ON Login_Entity_Id = entity_id ");
                sql.Append(" AND L_Id = @selection_key)))");

                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = sqlTextParameter("@selection_key", selection_key);
                param[1] = sqlTextParameter("@selection_level", selection_level);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
            return dt;
        }
        /// <summary>
        /// Saves a login's column order and filter choices for one workflow type. It counts the
        /// parameters of USP_InsertUpdateWorkflowSequenceSettings, makes sure a Login-level master
        /// row exists for the first element's key and type (creating one through
        /// DB_SetWorkflowSequenceSetting if not), then calls the procedure once per element. It
        /// returns false at the first call that fails, with the earlier rows already written, and
        /// true only when every element was processed. An empty array throws at arr[0].
        /// </summary>
        internal bool DB_InsertUpdateWorkflowSequenceSettings(DataContracts.Workflow.Blotter.Workflow_Sequence_Setting[] arr)
        {
            StringBuilder sql_validation = null;
            IDbDataParameter[] param;
            DataTable dt = null;
            int sp_Ref = 0;
            int rec_Count = -1;
            try
            {
                sql_validation = new StringBuilder();
                dt = new DataTable();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql_validation.Append("SELECT COUNT(*) ");
                sql_validation.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".INFORMATION_SCHEMA.PARAMETERS WITH (NOLOCK) ");
                sql_validation.Append("WHERE 1 = 1 ");
                sql_validation.Append("	AND SPECIFIC_SCHEMA = 'dbo' ");
                sql_validation.Append("	AND SPECIFIC_NAME = 'USP_InsertUpdateWorkflowSequenceSettings' ");

                // The count of the procedure's parameters decides below whether @UseAsFilterYN is
                // sent.
                sp_Ref = int.Parse(oConn.ExecuteStringScalar(sql_validation.ToString(), sp_Ref.ToString()));

                sql_validation = new StringBuilder();
                sql_validation.Append("SELECT WSM_Id ");
                sql_validation.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master WITH (NOLOCK) ");
                sql_validation.Append(" WHERE WSM_Selection_key =  @Selection_Key");
                // Only the first element's key and type are checked; WTM_ID is appended as a
                // number.
                sql_validation.Append(" AND WSM_WTM_ID = " + arr[0].WTM_ID + "");
                sql_validation.Append(" AND WSM_Selection_level = 'Login' ");
                param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@Selection_Key", arr[0].Selection_Key);
                dt = oConn.GetDataTable(sql_validation.ToString(), param);
                // rec_Count stays -1 when no Login-level row exists, or when its id is NULL;
                // otherwise it holds the found WSM_Id.
                if (dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value)
                {
                    rec_Count = int.Parse(dt.Rows[0][0].ToString());
                }
                if (rec_Count == -1)
                {
                    // New master row for the login, with rank 1 and an empty display priority.
                    DataContracts.Workflow.Blotter.Workflow_Sequence_Master[] arr1 = new DataContracts.Workflow.Blotter.Workflow_Sequence_Master[1];
                    arr1[0] = new DataContracts.Workflow.Blotter.Workflow_Sequence_Master();
                    arr1[0].WSM_Selection_level = "Login";
                    arr1[0].WSM_Selection_key = arr[0].Selection_Key;
                    arr1[0].WSM_Selection_rank = 1;
                    arr1[0].WSM_WTM_ID = arr[0].WTM_ID;
                    arr1[0].WSM_Display_Priority = "";
                    bool flag = DB_SetWorkflowSequenceSetting(arr1);
                }
                // DB_SetWorkflowSequenceSetting sets the shared accessor to null in its finally
                // block, so the accessor is fetched again before the loop.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                int recordProcessed = 0;
                // Six parameters means the procedure also takes @UseAsFilterYN; any other count
                // uses the five-parameter call.
                if (sp_Ref == 6)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        param = new IDbDataParameter[6];
                        param[0] = new SqlParameter("@WBM_Column_Name", arr[i].Column_Name);
                        param[1] = new SqlParameter("@Display_Priority", arr[i].Display_Priority);
                        param[2] = new SqlParameter("@WTM_Id", arr[i].WTM_ID);
                        param[3] = new SqlParameter("@Selection_Key", arr[i].Selection_Key);
                        param[4] = new SqlParameter("@Selection_Level", arr[i].Selection_Level);
                        param[5] = new SqlParameter("@UseAsFilterYN", arr[i].Use_As_Filter);
                        if (oConn.ExecuteStoredProc("USP_InsertUpdateWorkflowSequenceSettings", param))
                        {
                            recordProcessed = recordProcessed + 1;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        param = new IDbDataParameter[5];
                        param[0] = new SqlParameter("@WBM_Column_Name", arr[i].Column_Name);
                        param[1] = new SqlParameter("@Display_Priority", arr[i].Display_Priority);
                        param[2] = new SqlParameter("@WTM_Id", arr[i].WTM_ID);
                        param[3] = new SqlParameter("@Selection_Key", arr[i].Selection_Key);
                        param[4] = new SqlParameter("@Selection_Level", arr[i].Selection_Level);
                        if (oConn.ExecuteStoredProc("USP_InsertUpdateWorkflowSequenceSettings", param))
                        {
                            recordProcessed = recordProcessed + 1;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                if (recordProcessed == arr.Length)
                {
                    return true;
                }
                return false;
            }
            catch (Exception E)
            {
                throw E;
            }
            finally
            {
                oConn = null;
            }
        }


        /// <summary>
        /// Returns the first U_Id of a login, or an empty string when the login is unknown.
        /// </summary>
        internal string DB_GetUserId(string LoginID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                sql.Append(" select U_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. Login where L_Id = @LoginID");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@LoginID", LoginID);
                dt = oConn.GetDataTable(sql.ToString(), param);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Finds where a reference number sits in the workflows. If USP_WF_AdvanceSearch exists, it
        /// is called, with the login as a second argument only when the procedure has exactly two
        /// parameters. Otherwise an inline query counts, per workflow type and queue, the tokens
        /// whose deal number or linked trade id contains the text, and adds two fixed link captions
        /// to each row.
        /// </summary>
        internal DataTable DB_GetSearchedRef(string refNo, string login)
        {
            StringBuilder sql = null;
            DataTable dt = null;
            int sp_Ref = 0;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                DataTable scalarFunc = oConn.GetDataTable("SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[USP_WF_AdvanceSearch]') AND type IN (N'P',N'PC')");
                if (scalarFunc.Rows.Count > 0)
                {
                    sql.Append("SELECT COUNT(*) ");
                    sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".INFORMATION_SCHEMA.PARAMETERS WITH (NOLOCK) ");
                    sql.Append("WHERE 1 = 1 ");
                    sql.Append("	AND SPECIFIC_SCHEMA = 'dbo' ");
                    sql.Append("	AND SPECIFIC_NAME = 'USP_WF_AdvanceSearch' ");

                    sp_Ref = int.Parse(oConn.ExecuteStringScalar(sql.ToString(), sp_Ref.ToString()));

                    IDbDataParameter[] parameters;
                    if (sp_Ref == 2)
                    {
                        parameters = new IDbDataParameter[2];
                        parameters[0] = new SqlParameter("@RefNo", refNo);
                        parameters[1] = new SqlParameter("@LoginID", login);
                    }
                    else
                    {
                        parameters = new IDbDataParameter[1];
                        parameters[0] = new SqlParameter("@RefNo", refNo);
                    }
                    dt = oConn.GetDataTableFromStProc("USP_WF_AdvanceSearch", parameters);
                }
                else
                {


                    sql.Append(" SELECT WTM_ID, ");
                    sql.Append(" WTM_Title ");
                    sql.Append(" as WTM_Title, ");
                    sql.Append(" QM_ID, ");
                    sql.Append(" QM_Name, ");
                    sql.Append(" count(QI_ID_Current) AS [Count], ");
                    sql.Append(" 'View Queue Chart' AS [QueueChart], ");
                    sql.Append(" 'View Workflow Graph' AS [WorkflowGraph] ");
                    sql.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC());
                    sql.Append(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WNLC()).Append(" ON QM_Workflow_Type_ID = WTM_ID ");
                    sql.Append(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance ").Append(DB_Com_Methods.WNLC()).Append(" ON QM_ID = QI_ID_Current ");
                    sql.Append(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Usergroup_Map ").Append(DB_Com_Methods.WNLC()).Append(" ON WorkflowID = WTM_ID ");
                    // Conditions in WHERE on left-joined QueueMaster and TokenInstance columns
                    // drop rows without a queue or without a matching token. Qm_AutoProcessYN <>
                    // 'Y' also drops queues whose flag is NULL, since a comparison with NULL is
                    // not true.
                    sql.Append(" WHERE Qm_AutoProcessYN <> 'Y' ");
                    sql.Append("  and (TI_DealNo like '%' + @refNo + '%' OR TI_Linked_Trade_ID LIKE '%' + @refNo + '%') ");
                    sql.Append(" GROUP BY WTM_ID, ");
                    sql.Append(" WTM_Title, ");
                    sql.Append(" QM_ID, ");
                    sql.Append(" QM_Name ");
                    // Ordinal sort: by workflow title, then by queue name.
                    sql.Append(" ORDER BY 2,4");

                    IDbDataParameter[] refParams = new IDbDataParameter[1];
                    refParams[0] = sqlTextParameter("@refNo", refNo);
                    dt = oConn.GetDataTable(sql.ToString(), refParams);
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }


        /// <summary>
        /// Runs the same function call as getModeButtonExeDetails, with one extra step first. When
        /// noteMasterID is true, the tokenId argument is taken as a linked trade id and replaced by
        /// the newest 'Product Workflow' token for it. If no such token exists, the original value
        /// is used unchanged.
        /// </summary>
        internal DataTable getModeButtonExeDetails_AddOn(string functionName, string tokenId, string entityId, long buttonid, bool noteMasterID, string UserID = "")
        {
            DataTable dt = null;
            int paramCount = 2;
            try
            {
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //for changing the tokenid into token.
                if (noteMasterID)
                {
                    sql.Append("select top 1 ti_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. TokenInstance WITH (NOLOCK) where TI_Linked_Trade_ID= @tokenId");
                    // TI_Created_At descending with TOP 1 picks the most recently created token of
                    // that trade.
                    sql.AppendLine(" and TI_Workflow_type='Product Workflow' order by TI_Created_At desc");
                    IDbDataParameter[] tokenParams = new IDbDataParameter[1];
                    tokenParams[0] = sqlTextParameter("@tokenId", tokenId);
                    dt = oConn.GetDataTable(sql.ToString(), tokenParams);
                    if (dt.Rows.Count > 0)
                    {
                        tokenId = dt.Rows[0][0].ToString();
                        dt = null;
                    }
                    // A fresh builder, so the parameter-count query below does not follow the
                    // lookup text.
                    sql = new StringBuilder();
                }

                sql.Append("SELECT COUNT(*) ");
                sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".INFORMATION_SCHEMA.PARAMETERS WITH (NOLOCK) ");
                sql.Append("WHERE 1 = 1 ");
                sql.Append("	AND SPECIFIC_SCHEMA = 'dbo' ");
                sql.Append("	AND SPECIFIC_NAME = @specificName");

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@specificName", functionName.ToString().Replace("[", "").Replace("]", ""));
                // The count picks the call shape below exactly as in getModeButtonExeDetails: 4,
                // 3, or anything else.
                paramCount = int.Parse(oConn.GetDataTable(sql.ToString(), param).Rows[0][0].ToString());

                sql.Remove(0, sql.Length);

                if (paramCount == 4)
                {
                    sql.Append(" SELECT * ");
                    sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(functionName);
                    sql.Append("(@tokenId,@entityId," + buttonid + ",@UserID)");
                }
                else if (paramCount == 3)
                {
                    sql.Append(" SELECT * ");
                    sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(functionName);
                    sql.Append("(@tokenId,@entityId," + buttonid + ")");
                }
                else
                {
                    sql.Append(" SELECT * ");
                    sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(functionName);
                    sql.Append("(@tokenId,@entityId)");
                }


                param = new IDbDataParameter[3];
                param[0] = sqlTextParameter("@tokenId", tokenId);
                param[1] = sqlTextParameter("@entityId", entityId);
                param[2] = sqlTextParameter("@UserID", UserID);
                dt = oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }
        /// <summary>
        /// Returns the login's favourite workflows from USP_WF_GetFavWorkflowList.
        /// </summary>
        internal DataTable getFavWorkflowList(string loginId)
        {
            DataTable dt = null;
            IDbDataParameter[] param = new IDbDataParameter[3];

            try
            {
                param[0] = new SqlParameter("@loginId", loginId);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTableFromStProc("USP_WF_GetFavWorkflowList", param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }
        /// <summary>
        /// Returns the date-range labels stored under WF_PersDateRange with a rank column, sorted
        /// by that rank. Today comes first, then the month ranges from the shortest to the longest,
        /// then Last Week, Last 3 Days and Last Day. Any other label gets rank 99 and sorts last.
        /// An empty result is returned as null.
        /// </summary>
        internal DataTable getWfPersDateRange()
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.Append(" SELECT Data_Value ,CASE Data_Value WHEN 'Today' THEN 1 ");
                sql.Append(" WHEN 'Past Month' THEN 2 ");
                sql.Append(" WHEN 'Past 3 Month' THEN 3");
                sql.Append(" WHEN 'Past 6 Month' THEN 4");
                sql.Append(" WHEN 'Past 9 Month' THEN 5");
                sql.Append(" WHEN 'Past 12 Month' THEN 6");
                sql.Append(" WHEN 'Past 18 Month' THEN 7");
                sql.Append(" WHEN 'Past 24 Month' THEN 8");
                sql.Append(" WHEN 'Last Week' THEN 9");
                sql.Append(" WHEN 'Last 3 Days' THEN 10");
                sql.Append(" WHEN 'Last Day' THEN 11");
                sql.Append(" ELSE 99 END");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                sql.Append(" WHERE Data_Type = 'WF_PersDateRange' ");
                sql.Append(" Order by 2 ");
                dt = oConn.GetDataTable(sql.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
        }
        /// <summary>
        /// Returns the WF_StatusAlertTypes entries with their Misc1 values, sorted by Misc1, or
        /// null when there are none.
        /// </summary>
        internal DataTable getWfStatusAlertTypes()
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.Append(" SELECT Data_Value,Misc1 ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                sql.Append(" WHERE Data_Type = 'WF_StatusAlertTypes' ");
                sql.Append(" Order by Misc1 ");
                dt = oConn.GetDataTable(sql.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
        }
        /// <summary>
        /// Moves a token to a queue by hand through USP_ManualTokenStateChange, with the login and
        /// a remark, and returns whatever the procedure selects.
        /// </summary>
        internal DataTable DB_pushTokenQueue(string tokenId, string QI_ID_Current, string login, string remark)
        {
            DataTable dt = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[4];
                parameters[0] = new SqlParameter("@tokenid", tokenId);
                parameters[1] = new SqlParameter("@QueueId", QI_ID_Current);
                parameters[2] = new SqlParameter("@loginid", login);
                parameters[3] = new SqlParameter("@remark", remark);
                dt = oConn.GetDataTableFromStProc("USP_ManualTokenStateChange", parameters);
            }
            catch (Exception)
            {
                throw;
            }
            return dt;
        }
        /// <summary>
        /// Deletes every Workflow_Custom_Settings row of the login and returns ExecuteSQL's flag.
        /// </summary>
        internal bool DB_deletePersonalSetting(string loginID)
        {
            StringBuilder sql_ps_del = null;
            bool isDelete = false;
            try
            {
                sql_ps_del = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                sql_ps_del.Append("DELETE ");
                sql_ps_del.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Custom_Settings").Append(DB_Com_Methods.WRLC());
                sql_ps_del.Append(" WHERE WCS_Login_Id = @loginID");
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@loginID", loginID);
                isDelete = oConn.ExecuteSQL(sql_ps_del.ToString(), param);
                return isDelete;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql_ps_del = null;
            }
        }
        /// <summary>
        /// True when the token currently sits in the given queue; an unknown token or a different
        /// queue gives false.
        /// </summary>
        internal bool DB_Check_QueueDuplicate(string strQueue, string tokenid)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.AppendLine("  SELECT  QI_ID_Current ");
                sql.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance").Append(DB_Com_Methods.WNLC());
                sql.AppendLine("  WHERE  QI_ID_Current = @strQueue ");
                sql.AppendLine(" AND TI_ID = @tokenid");
                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = sqlTextParameter("@strQueue", strQueue);
                param[1] = sqlTextParameter("@tokenid", tokenid);
                dt = oConn.GetDataTable(sql.ToString(), param);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
        }
        /// <summary>
        /// Lists the queues of the token's workflow type that a group of the login may see.
        /// USP_GetQueuesforToken does this when it exists. Otherwise the inline query finds the
        /// type through the token's TI_Workflow_type code. The WHERE test on L.L_Id makes the LEFT
        /// JOINs act as inner joins, so queues with no group for the login are left out.
        /// </summary>
        internal DataTable DB_GetQueuesforToken(string TokenId, string loginId)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable scalarFunc = oConn.GetDataTable("SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[USP_GetQueuesforToken]') AND type IN (N'P',N'PC')");
                if (scalarFunc.Rows.Count > 0)
                {
                    IDbDataParameter[] parameters = new IDbDataParameter[2];
                    parameters[0] = new SqlParameter("@LoginId", loginId);
                    parameters[1] = new SqlParameter("@tokenid", TokenId);
                    dt = oConn.GetDataTableFromStProc("USP_GetQueuesforToken", parameters);
                }
                else
                {



                    sql.Append(" select QM_ID,QM_Name,QM_Workflow_Type_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. QueueMaster QM ");
                    sql.Append(" Left Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. Queue_User_Group QUG on QM.QM_ID = QUG.QUG_Queue_ID ");
                    sql.Append(" Left Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login L on  L.U_Id =  Qug.QUG_Group_ID");
                    // Nested '=' subqueries on unprefixed tables. An unknown token makes them NULL
                    // and no queue is returned, and more than one Workflow_Type_Master row with
                    // the same code raises an error.
                    sql.Append(" where QM.qm_workflow_Type_Id=" + "(select WTM_ID from Workflow_Type_Master where WTM_Code = (select  TI_Workflow_type from TokenInstance where TI_ID = @TokenId) )");
                    sql.Append(" and L.L_Id = @loginId order by QM_Name");
                    IDbDataParameter[] queueParams = new IDbDataParameter[2];
                    queueParams[0] = sqlTextParameter("@TokenId", TokenId);
                    queueParams[1] = sqlTextParameter("@loginId", loginId);
                    dt = oConn.GetDataTable(sql.ToString(), queueParams);
                }

            }
            catch (Exception)
            {
                throw;
            }
            return dt;
        }
        /// <summary>
        /// Returns one page of background-action execution trail rows, with token, queue and button
        /// details, ordered by AET_ID. OFFSET/FETCH skips (page - 1) * rows: page 3 with 20 rows
        /// per page skips 40 and returns rows 41 to 60. A page number below 1 gives a negative
        /// offset, which SQL Server rejects.
        /// </summary>
        internal DataTable getDB_QBA_Execution_Trail_Details(long pageNumber, long rowsPerPage)
        {
            IDbDataParameter[] param;
            try
            {
                param = new IDbDataParameter[2];
                param[0] = new SqlParameter("@PageNumber", pageNumber);
                param[1] = new SqlParameter("@RowspPage", rowsPerPage);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = new StringBuilder();
                sql.Append("SELECT  AET_ID, TI_Name,TI_ID,TI_DealNo as Ref_No ,QM_Name,WB_Caption, AET_Executed_At, AET_Executed_By, AET_successful_YN,AET_Entry_At");
                // Names written as '..Table' carry no database, so they resolve in the
                // connection's current database under its default schema.
                sql.Append(" FROM ").Append("..Queue_Background_Actions_Execution_trail WITH (NOLOCK)");
                sql.Append(" JOIN ").Append("..TokenInstance ON AET_TI_ID = TI_ID");
                sql.Append(" JOIN ").Append("..QueueMaster ON AET_QM_ID = QM_ID");
                sql.Append(" JOIN ").Append("..Workflow_Buttons ON AET_WB_ID = WB_ID");
                sql.Append(" ORDER BY AET_ID");
                sql.Append(" OFFSET ((@PageNumber-1)*@RowspPage) ROWS");
                sql.Append(" FETCH NEXT @RowspPage ROWS ONLY");
                return oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
                param = null;
            }
        }
        /// <summary>
        /// Returns every trail row whose token deal number equals the reference exactly, ordered by
        /// AET_ID, without paging.
        /// </summary>
        internal DataTable getDB_QBA_Execution_Trail_Particular_Ref_No(string refNo1)
        {
            IDbDataParameter[] param;
            try
            {
                param = new IDbDataParameter[1];
                param[0] = new SqlParameter("@refNo", refNo1);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = new StringBuilder();
                sql.Append("SELECT  AET_ID, TI_Name,TI_ID,TI_DealNo as Ref_No ,QM_Name,WB_Caption, AET_Executed_At, AET_Executed_By, AET_successful_YN,AET_Entry_At");
                sql.Append(" FROM ").Append("..Queue_Background_Actions_Execution_trail WITH (NOLOCK)");
                sql.Append(" JOIN ").Append("..TokenInstance ON AET_TI_ID = TI_ID");
                sql.Append(" JOIN ").Append("..QueueMaster ON AET_QM_ID = QM_ID");
                sql.Append(" JOIN ").Append("..Workflow_Buttons ON AET_WB_ID = WB_ID");
                sql.Append(" WHERE TI_DealNo = @refNo ");
                sql.Append(" ORDER BY AET_ID");
                return oConn.GetDataTable(sql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
                param = null;
            }
        }

        /// <summary>
        /// Lists all buttons available to a login for one reference number through
        /// USP_GetAllButtonsForPelroRioRefNo.
        /// </summary>
        internal DataTable DB_GetAllProductButtons(string LoginId, string PelroRioRefNo)
        {
            DataTable buttonsTable = null;
            try
            {
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = new SqlParameter("@loginId", LoginId);
                parameters[1] = new SqlParameter("@pelrorioRefNo", PelroRioRefNo);

                buttonsTable = oConn.GetDataTableFromStProc("USP_GetAllButtonsForPelroRioRefNo", parameters);
            }
            catch (Exception ex)
            {
                throw;
            }
            return buttonsTable;
        }
        /// <summary>
        /// Returns the login's saved custom views for a workflow type, with their filter strings,
        /// sorted by view name. wtmId is an int, so only digits are appended to the text.
        /// </summary>
        internal DataTable getCustomViewData(int wtmId, string loginId)
        {
            DataTable dt = null;
            try
            {

                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.Append("SELECT PCS_FilterString,PCS_WfID,PCS_ViewName,PCS_LoginId FROM ");
                sql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..WFB_PersonalCustomViews_Settings").Append(DB_Com_Methods.WNLC());
                sql.Append("WHERE PCS_WfID =").Append(wtmId).Append(" AND PCS_LoginId=@loginId order by PCS_ViewName");
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = sqlTextParameter("@loginId", loginId);
                dt = oConn.GetDataTable(sql.ToString(), param);
                return dt;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }
        /// <summary>
        /// Saves a named custom view through USP_WF_setCustomSettingView, treating any returned row
        /// as success and an empty result as failure.
        /// </summary>
        internal bool setCustomSettingView(int wtmId, string ViewName, string LoginId, string filterString)
        {
            DataTable dt = null;
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[4];
                sql = new StringBuilder();
                param[0] = new SqlParameter("@wtmId", wtmId);
                param[1] = new SqlParameter("@ViewName", ViewName);
                param[2] = new SqlParameter("@LoginId", LoginId);
                param[3] = new SqlParameter("@filterString", filterString);
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                dt = oConn.GetDataTableFromStProc("USP_WF_setCustomSettingView", param);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }
        /// <summary>
        /// Reads or updates the queues a login hides, depending on Operation, through
        /// USP_WF_GetSetQueuesToHide; queueIds is passed as a single string.
        /// </summary>
        internal DataTable GetSetWFQueuesToHide(string LoginId, string Operation, string queueIds)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                parameters[0] = new SqlParameter("@LoginId", LoginId);
                parameters[1] = new SqlParameter("@Operation", Operation);
                parameters[2] = new SqlParameter("@queueIds", queueIds);
                dt = oConn.GetDataTableFromStProc("USP_WF_GetSetQueuesToHide", parameters);
            }
            catch (Exception Ex)
            {
                throw;
            }
            return dt;
        }
        /// <summary>
        /// Deletes a named custom view; success is signalled by the procedure returning at least
        /// one row.
        /// </summary>
        internal bool deleteCsutomView(int wtmId, string ViewName, string LoginId)
        {
            DataTable dt = null;
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[3];
                sql = new StringBuilder();
                param[0] = new SqlParameter("@wtmId", wtmId);
                param[1] = new SqlParameter("@ViewName", ViewName);
                param[2] = new SqlParameter("@LoginId", LoginId);
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                dt = oConn.GetDataTableFromStProc("USP_WF_DeleteCustomSettingView", param);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the WF_SearchFilterToolTip entries sorted by Data_Value. Unlike
        /// getWfStatusAlertTypes, it returns an empty table rather than null when there are none.
        /// </summary>
        internal DataTable DBgetSearchFilterToolTip()
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.Append(" SELECT Data_Value,Misc1 ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                sql.Append(" WHERE Data_Type = 'WF_SearchFilterToolTip' ");
                sql.Append(" Order by Data_Value ");
                dt = oConn.GetDataTable(sql.ToString());
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
        }

        /// <summary>
        /// Dashboard query for top payoffs by entity, login, date filter and customer through
        /// USP_WFLGetTopPayoffs. Like the other dashboard methods below, it builds every argument
        /// as a DbType.String input with GetINParameter and returns the procedure's table
        /// unchanged.
        /// </summary>
        internal DataTable DBgetTopPayoffs(string EntityID, string LoginID, string DateFilter, string CustomerID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[4];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@DateFilter", DateFilter, DbType.String);
                parameters[3] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetTopPayoffs", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// RFQs grouped by source between two dates; the dates are passed as the strings given,
        /// without parsing.
        /// </summary>
        internal DataTable DBgetRfqBySource(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[5];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                parameters[3] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                parameters[4] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetRfqBySource", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// TemplateID is a long turned into its decimal text, since every parameter here is typed
        /// as a string.
        /// </summary>
        internal DataTable DBgetTopCurrencies(string EntityID, string LoginID, string DateFilter, string CustomerID, long TemplateID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[5];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@DateFilter", DateFilter, DbType.String);
                parameters[3] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                parameters[4] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetTopCurrencies", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// TemplateID comes before CustomerID in this signature, unlike DBgetTopCurrencies. The
        /// parameters are bound by name, so the procedure receives them correctly either way.
        /// </summary>
        internal DataTable DBgetTopUnderlyings(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[5];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@DateFilter", DateFilter, DbType.String);
                parameters[3] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String);
                parameters[4] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetTopUnderlyings", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }
        /// <summary>
        /// RFQs per hour for one day; CurrentDate is already a string, so its ToString call returns
        /// it as is.
        /// </summary>
        internal DataTable DBgetRfqsPerHour(string EntityID, string LoginID, string CurrentDate, string CustomerID, long TemplateID)
        {
            try
            {
                DataTable dt = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] parameters = new IDbDataParameter[5];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@CurrentDate", CurrentDate.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                parameters[4] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetRfqPerHour", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }
        /// <summary>
        /// RFQs per minute for one day and one workflow code.
        /// </summary>
        internal DataTable DBgetRfqsPerMin(string EntityID, string LoginID, string CurrentDate, string WTM_Code)
        {
            try
            {
                DataTable dt = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] parameters = new IDbDataParameter[4];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@CurrentDate", CurrentDate.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@WTM_Code", WTM_Code, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetRfqPerMinute", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }

        /// <summary>
        /// Total RFQ and order-ticket counts for a workflow code, customer and date range.
        /// </summary>
        internal DataTable DBgetRfqOrderTicketCount(string EntityID, string LoginID, string FromDate, string ToDate, string WTM_Code, string CustomerID)
        {
            try
            {
                DataTable dt = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] parameters = new IDbDataParameter[6];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@FromDate", FromDate.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@ToDate", ToDate.ToString(), DbType.String);
                parameters[4] = oConn.GetINParameter("@WTM_Code", WTM_Code, DbType.String);
                parameters[5] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetTotalRfqOrderTicketCount", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }

        /// <summary>
        /// Franchise amounts, grouped by month or by week according to MonthOrWeekFilter, for an
        /// optional customer.
        /// </summary>
        internal DataTable DBgetFranchiseAmt(string EntityID, string LoginID, string MonthOrWeekFilter, string CustomerFilter)
        {
            try
            {
                DataTable dt = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] parameters = new IDbDataParameter[4];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@MonthOrWeekFilter", MonthOrWeekFilter, DbType.String);
                parameters[3] = oConn.GetINParameter("@CustomerFilter", CustomerFilter, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetFranchiseAmt", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }
        /// <summary>
        /// Runs one of five procedures, chosen by TileName, with the same five parameters. Only the
        /// exact upper-case names PRODUCTISSUEDATE, PRODUCTSTRIKINGTODAY, NOTESTOBEBOOKED and
        /// PENDINGBOOKINGS select their own procedures. Any other name, including one in a
        /// different case, falls through to USP_WFLGetWorkflowsRecentActivities.
        /// </summary>
        internal DataTable DBgetRecentActivities(string LoginId, string EntityId, string DayFilter, string TileName, string CustomerID)
        {
            try
            {
                DataTable dt = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] parameters = new IDbDataParameter[5];
                parameters[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                parameters[2] = oConn.GetINParameter("@dayFilter", DayFilter, DbType.String);
                parameters[3] = oConn.GetINParameter("@TileName", TileName, DbType.String);
                parameters[4] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                if (TileName == "PRODUCTISSUEDATE")
                {
                    dt = oConn.GetDataTableFromStProc("USP_WFLGetProductsIssueDate", parameters);
                }
                else if (TileName == "PRODUCTSTRIKINGTODAY")
                {
                    dt = oConn.GetDataTableFromStProc("USP_WFLGetProductsStrikingToday", parameters);
                }
                else if (TileName == "NOTESTOBEBOOKED")
                {
                    dt = oConn.GetDataTableFromStProc("USP_WFLGetNotesToBeBooked", parameters);
                }
                else if (TileName == "PENDINGBOOKINGS")
                {
                    dt = oConn.GetDataTableFromStProc("USP_WFLGetPendingBookings", parameters);
                }
                else
                {
                    dt = oConn.GetDataTableFromStProc("USP_WFLGetWorkflowsRecentActivities", parameters);
                }


                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }

        /// <summary>
        /// Returns every dashboard tile definition with its size, CSS class, visibility and audit
        /// columns.
        /// </summary>
        internal DataTable DBgetTileDetails(string UserName, string EntityId)
        {
            DataTable dt = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = new StringBuilder();
                sql.Append(" select  ID ,TileName ,TileCode ,Height ,Width ,CssClass,");
                sql.Append(" VisibleYN,CreatedAt,CreatedBy,UpdatedAt,UpdatedBy from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..WFLDashboardTiles").Append(DB_Com_Methods.WNLC());
                dt = oConn.GetDataTable(sql.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }
        /// <summary>
        /// Returns the tile-mapping rows of one user name. It clears the shared accessor and
        /// builder on exit, so DBmapTileToUser fetches both again after calling it.
        /// </summary>
        internal DataTable DBgetTileUserMapping(string UserName, string EntityId)
        {
            DataTable dt = null;
            IDbDataParameter[] param = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = new StringBuilder();
                sql.Append(" select ID ,UserName,Sequence,UpdatedAt,UpdatedBy ");
                sql.Append(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..WFLDashboardUserMap ").Append(DB_Com_Methods.WNLC());
                sql.Append(" Where UserName= @UserName");

                param[0] = oConn.GetINParameter("@UserName", UserName, DbType.String);
                dt = oConn.GetDataTable(sql.ToString(), param);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
            return dt;
        }
        /// <summary>
        /// Replaces a user's tile order: any existing mapping rows for the user are deleted, then
        /// one new row is inserted with the given sequence, the server's current time and the user
        /// as UpdatedBy.
        /// </summary>
        internal bool DBmapTileToUser(string UserName, string Sequence, string EntityId)
        {
            IDbDataParameter[] param1 = new IDbDataParameter[1];
            IDbDataParameter[] param2 = new IDbDataParameter[2];
            DataTable dt = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql = new StringBuilder();
                // DBgetTileUserMapping sets the shared accessor and builder to null in its finally
                // block, which is why both are recreated below before use.
                dt = this.DBgetTileUserMapping(UserName, EntityId);
                if (dt.Rows.Count > 0)
                {
                    //delete operation.
                    sql = new StringBuilder();
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    sql.Append("Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..WFLDashboardUserMap");
                    sql.Append(" where UserName= @UserName");
                    param1[0] = oConn.GetINParameter("@UserName", UserName, DbType.String);
                    oConn.ExecuteSQL(sql.ToString(), param1);

                }
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..WFLDashboardUserMap ");
                sql.Append(" (UserName,Sequence,UpdatedAt,UpdatedBy)");
                sql.Append(" Values(@UserName,@Sequence,GETDATE(),@UserName)");
                param2[0] = oConn.GetINParameter("@UserName", UserName, DbType.String);
                param2[1] = oConn.GetINParameter("@Sequence", Sequence, DbType.String);
                if (oConn.ExecuteSQL(sql.ToString(), param2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Client list for an entity and login through USP_WFLGetClientDetails.
        /// </summary>
        internal DataTable DBgetClientDetails(string EntityId, string LoginID)
        {
            DataTable dt = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                dt = oConn.GetDataTableFromStProc("USP_WFLGetClientDetails", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }

        /// <summary>
        /// General statistics for one tile, date range, template and customer; the tile name is
        /// passed to the procedure as a parameter rather than used to choose a procedure.
        /// </summary>
        internal DataTable DBgetStatisticsData(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string TileName, string CustomerID)
        {
            try
            {
                DataTable dt = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] parameters = new IDbDataParameter[7];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                parameters[3] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                parameters[4] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String);
                parameters[5] = oConn.GetINParameter("@TileName", TileName, DbType.String);
                parameters[6] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetStatiscticsData", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }
        /// <summary>
        /// Error counts per hour for an entity, login, date range and customer.
        /// </summary>
        internal DataTable DBgetErrorsPerHour(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[5];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                parameters[3] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                parameters[4] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetErrorsPerHour", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Most frequent baskets for an entity, login, date range and customer.
        /// </summary>
        internal DataTable DBgetTopBasketsList(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[5];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                parameters[3] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                parameters[4] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetTopBasketsList", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }
        /// <summary>
        /// withError switches between RFQ errors per client and the most active clients; both
        /// procedures receive the same six parameters.
        /// </summary>
        internal DataTable DBgetTopActiveClients(string EntityID, string LoginID, string FromDate, string ToDate, bool withError, string CustomerID, long TemplateID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[6];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                parameters[3] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                parameters[4] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                parameters[5] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String);

                if (withError)
                {
                    dt = oConn.GetDataTableFromStProc("USP_WFLGetRfqErrorsPerClient", parameters);
                }
                else
                {
                    dt = oConn.GetDataTableFromStProc("USP_WFLGetTopActiveClients", parameters);
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Most traded baskets for a date range, customer and template.
        /// </summary>
        internal DataTable DBgetTopTradedBasketsList(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, long TemplateID)
        {

            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[6];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                parameters[3] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                parameters[4] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                parameters[5] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetTopTradedBasketsList", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Most traded underlyings for a date filter, template and customer.
        /// </summary>
        internal DataTable DBgetTopTradedUnderlyings(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[5];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@DateFilter", DateFilter, DbType.String);
                parameters[3] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String);
                parameters[4] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetTopTradedUnderlyings", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// RFQ statistics for a date range, customer and template.
        /// </summary>
        internal DataTable DBgetStatisticsData_RFQ(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string CustomerID)
        {
            DataTable dt = null;
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[6];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                parameters[3] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                parameters[4] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                parameters[5] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_WFLGetStatisticsData_RFQ", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }



        /// <summary>
        /// Resolves what a click on a reference number opens, through
        /// USP_GetPelroRioRefNoClickExecDetails.
        /// </summary>
        internal DataTable getLeftClickOperationurl(string workflow, string userId, string EntityID, string refID)
        {

            DataTable dt = null;
            IDbDataParameter[] parameters = new IDbDataParameter[4];

            try
            {

                // The reference id, user and workflow title are bound by name as @refno, @username
                // and @workflowtitle, and the entity id as @entityid.
                parameters[0] = new SqlParameter("@refno", refID);
                parameters[1] = new SqlParameter("@username", userId);
                parameters[2] = new SqlParameter("@workflowtitle", workflow);
                parameters[3] = new SqlParameter("@entityid", EntityID);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTableFromStProc("USP_GetPelroRioRefNoClickExecDetails", parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                sql = null;
            }
            return dt;
        }



        /// <summary>
        /// Queue counts per workflow code for an entity, login, date range and customer; it reuses
        /// an open accessor and clears it afterwards.
        /// </summary>
        internal DataTable DBgetWorkflowQueueCount(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID,string WTMCode)
        {
            DataTable dt = null;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[6];
                parameters[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                parameters[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                parameters[2] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                parameters[3] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                parameters[4] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                parameters[5] = oConn.GetINParameter("@WTMCode", WTMCode, DbType.String);
                
                dt = oConn.GetDataTableFromStProc("USP_WFLGetWorkflowQueueCounts", parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }
    }
}
