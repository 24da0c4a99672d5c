/*
 * Builds and runs one SQL query that returns active UDF edit-rights rows for a template. The rows
 * come from several sources: the named edit group, tabs tied to the queue or to the user group,
 * and groups that target the queue. The method first reads tab IDs from UCP_TabControl for the
 * queue and for the user group and joins each set into a comma list. It then reads group rows from
 * UCP_Edit_Rights to decide which target filter and which UNION branches to add. It builds its SQL
 * in the shared class fields SQLData and oConn and clears them to null when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Data;
using System.Collections;
using System.Web;


namespace PelroRio.Services.UCPCTL.DB_Provider
{
    partial class DB_UCPCTL
    {
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. Null stays null, which concatenates as empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the DataTable of the combined query. Any exception is rethrown after the finally
        /// block has cleared the shared fields.
        /// </summary>
        internal DataTable DB_GetEditRightInfo(long TemplateId, long QueueId, string sEditGroups, string sUserGroupName, string strMode, string sEditType, string LoginID, string EntityID, string iSubTemplateId)
        {
            DataTable rsEdits = null;
            string SQLText = "";
            string SQLExeText = "";
            DataTable rsGroups = null;
            DataTable rsEdit = null;
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData = new StringBuilder();
                // Tabs registered for this queue under this template; their IDs are later matched
                // against ER_Group_ID in a UNION branch.
                SQLData.AppendLine("select UTC_Tab_ID from UCP_TabControl WITH (NOLOCK) where UTC_Type='Queue'");
                SQLData.AppendLine("and UTC_Group_Name='" + QueueId + "'");
                SQLData.AppendLine(" and UTC_Template_Id='" + TemplateId + "'");
                rsGroups = oConn.GetDataTable(SQLData.ToString());
                if (rsGroups.Rows.Count > 0)
                {
                    SQLText = "";
                    // Joins the IDs into a comma list: rows 5 and 9 give "5,9," and the trailing
                    // comma is then removed to leave "5,9". With no rows SQLText stays empty and
                    // the branch is skipped.
                    for (int iRet = 0; iRet <= rsGroups.Rows.Count - 1; iRet++)
                    {
                        SQLText += rsGroups.Rows[iRet]["UTC_Tab_ID"].ToString() + ",";
                    }
                    if (!string.IsNullOrEmpty(SQLText))
                    {
                        SQLText = SQLText.Remove(SQLText.Length - 1, 1);
                    }
                }
                rsGroups = null;

                SQLData = new StringBuilder();
                // Same lookup for the user group; the group name is escaped because it is text,
                // while TemplateId is a long.
                SQLData.AppendLine("SELECT  UTC_Tab_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_TabControl with(nolock)");
                SQLData.AppendLine("WHERE UTC_Type = 'UserGroup' AND UTC_Template_Id = " + TemplateId + " AND UTC_Group_Name = '" + EscapeSqlText(sUserGroupName) + "'");
                rsGroups = oConn.GetDataTable(SQLData.ToString());
                if (rsGroups.Rows.Count > 0)
                {
                    SQLExeText = "";
                    for (int iRet = 0; iRet <= rsGroups.Rows.Count - 1; iRet++)
                    {
                        SQLExeText += rsGroups.Rows[iRet]["UTC_Tab_ID"].ToString() + ",";
                    }
                    if (!string.IsNullOrEmpty(SQLExeText))
                    {
                        SQLExeText = SQLExeText.Remove(SQLExeText.Length - 1, 1);
                    }
                }

                SQLData = new StringBuilder();
                // Only the row count of rsEdit is used: if the template has any active Queue-type
                // group, the queue branch is appended at the end.
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (NOLOCK) where ER_GroupUDF='Group' and ER_Active_YN='Y' and ER_Template_Id='" + TemplateId + "' and ER_Type='Queue'");
                rsEdit = oConn.GetDataTable(SQLData.ToString());

                SQLData = new StringBuilder();
                // Rows of the named edit group; only the first row's ER_Type chooses which target
                // filter goes onto the base branch.
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH (NOLOCK) where ER_GroupUDF='Group' and ER_Group_Name='" + EscapeSqlText(sEditGroups) + "' and ER_Active_YN='Y' and ER_Template_Id='" + TemplateId + "' and ER_Type<>''");
                rsEdits = oConn.GetDataTable(SQLData.ToString());

                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock)");
                // Base branch: UDF rows whose parent group is the named edit group. The subquery's
                // closing parenthesis is appended further down, after the optional target filter.
                SQLData.AppendLine("WHERE ER_Template_Id= " + TemplateId + " and  ER_Group_ID IN (select ER_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights where ER_GroupUDF='Group' and ER_Group_Name='" + EscapeSqlText(sEditGroups) + "' and ER_Active_YN='Y'");
                if (rsEdits.Rows.Count > 0)
                {
                    // ER_Target_Value holds ~-separated values, and wrapping both sides in ~
                    // matches whole items only. Target "12~34" becomes "~12~34~", which matches
                    // "%~34~%" but not "%~3~%". If the matching ID is empty the filter is skipped,
                    // so every active group of that name qualifies.
                    if (rsEdits.Rows[0]["ER_Type"].ToString() == "Login" && !string.IsNullOrEmpty(LoginID))
                    {
                        SQLData.AppendLine(" and '~'+ RTRIM(ER_Target_Value)+'~' LIKE '%~" + EscapeSqlText(LoginID) + "~%'");
                    }
                    if (rsEdits.Rows[0]["ER_Type"].ToString() == "Entity" && !string.IsNullOrEmpty(EntityID))
                    {
                        SQLData.AppendLine(" and '~'+ RTRIM(ER_Target_Value)+'~' LIKE '%~" + EscapeSqlText(EntityID) + "~%'");
                    }
                    if (rsEdits.Rows[0]["ER_Type"].ToString() == "User Group" && !string.IsNullOrEmpty(sUserGroupName))
                    {
                        SQLData.AppendLine(" and '~'+ RTRIM(ER_Target_Value)+'~' LIKE '%~" + EscapeSqlText(sUserGroupName) + "~%'");
                    }
                    if (rsEdits.Rows[0]["ER_Type"].ToString() == "Sub Template" && !string.IsNullOrEmpty(iSubTemplateId))
                    {
                        SQLData.AppendLine(" and '~'+ RTRIM(ER_Target_Value)+'~' LIKE '%~" + EscapeSqlText(iSubTemplateId) + "~%'");
                    }
                }
                // Closes the subquery opened in the base branch, then limits the outer rows to
                // active UDF rows.
                SQLData.AppendLine(" and ER_Template_Id='" + TemplateId + "') AND ER_Active_YN='Y'");
                SQLData.AppendLine(" and ER_GroupUDF='UDF'");
                // Only an empty string skips this filter; a null sEditType is not equal to "" and
                // produces ER_Group_Type=''.
                if (sEditType != "")
                {
                    SQLData.AppendLine(" and ER_Group_Type='" + EscapeSqlText(sEditType) + "'");
                }

                // UNION drops rows that are duplicated across branches.
                if (!string.IsNullOrEmpty(SQLText))
                {
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock) WHERE ER_Template_Id= " + TemplateId + " and  ER_Group_ID IN (" + SQLText + ") AND ER_Active_YN='Y'");
                    SQLData.AppendLine(" and ER_GroupUDF='UDF'");
                    if (sEditType != "")
                    {
                        SQLData.AppendLine(" and ER_Group_Type='" + EscapeSqlText(sEditType) + "'");
                    }
                }
                if (!string.IsNullOrEmpty(SQLExeText))
                {
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock) WHERE ER_Template_Id= " + TemplateId + " and  ER_Group_ID IN (" + SQLExeText + ") AND ER_Active_YN='Y'");
                    SQLData.AppendLine(" and ER_GroupUDF='UDF'");
                    if (sEditType != "")
                    {
                        SQLData.AppendLine(" and ER_Group_Type='" + EscapeSqlText(sEditType) + "'");
                    }
                }
                // This condition joins the WHERE clause of whichever branch was appended last.
                SQLData.AppendLine(" and ER_GroupUDF='UDF'");
                if (rsEdit.Rows.Count > 0)
                {
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock)");
                    SQLData.AppendLine("WHERE ER_Template_Id= " + TemplateId + " and  ER_Group_ID IN (select ER_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights where ER_GroupUDF='Group' and ER_Active_YN='Y' and ER_Template_Id='" + TemplateId + "' and ER_Type='Queue'");
                    // QueueId is a long, so the match uses its decimal text inside the ~
                    // delimiters.
                    SQLData.AppendLine(" and '~'+ RTRIM(ER_Target_Value)+'~' LIKE '%~" + QueueId + "~%'");
                    SQLData.AppendLine(" and ER_Template_Id='" + TemplateId + "') AND ER_Active_YN='Y'");
                    SQLData.AppendLine(" and ER_GroupUDF='UDF'");
                }

                // Runs the combined statement on the same accessor as the lookups.
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared fields so the next call starts with a fresh builder and
                // accessor.
                SQLData = null;
                oConn = null;
                rsGroups = null;
                SQLText = null;
                SQLExeText = null;
            }
        }
    }
}
