/*
 * Reads and maintains workflow types and the links between templates and workflow types, in the
 * common database's Workflow_Type_Master and Template_Workflow_Map tables, and also reads
 * Common_Data lookups. Each method reuses oConn when it is set, creates an accessor otherwise, and
 * sets it back to null in its finally block. DB_Save_Template_WorkFlow_Mapping calls
 * DB_Check_Template_WorkFlow_Map inside its loop, and that call's finally block nulls the shared
 * accessor, so the save method tests oConn for null again before each insert and before the
 * delete. Mapping rows are keyed by template ID, workflow type ID and WT_Hedging_Type, which is
 * compared with objectType.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Data.SqlClient;
using System.Diagnostics;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// This has the table level DBL methods for Template Process Workflow Mapping bussiness logic methods
    /// </summary>
    internal class DB_TPLWFM
    {
        /// <summary>
        /// Statement builder for the current call. It is replaced at the start of each method and
        /// set to null in its finally block.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor shared by all methods of the instance. It is created when null and cleared at
        /// the end of every method, including the nested DB_Check_Template_WorkFlow_Map call.
        /// </summary>
        private IFINIQDBAccess oConn;
        #region DB_Get_WorkFlowTypes
        /// <summary>
        /// Getting the WorkFlowTypes details from Workflow_Type_Master table
        /// based on super type, config, and returns the DataTable
        /// </summary>
        /// <param name="SuperType"></param>
        /// <param name="Config"></param>
        /// <returns></returns>
        internal DataTable Get_WorkFlowTypes(string SuperType,string Config)
        {
            DataTable oData = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("select WTM_ID ,WTM_Code, WTM_Title");

                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine("where WTM_ActiveYN='Y'");
                // The super type filter applies only when SuperType is non-empty and Config is
                // exactly "Y"; any other combination returns every active type. For example,
                // SuperType "X" with Config "N" returns all active rows.
                if(SuperType!="" && Config == "Y")
                {
                SQL.AppendLine(" and WTM_Super_type='"+Core_String.gFixSQLString(SuperType)+"'");
                }
                // Titles are sorted after trimming, so leading or trailing spaces do not change a
                // type's place in the list.
                SQL.AppendLine("Order by LTRIM(RTRIM(WTM_Title)) ASC ");

                oData = oConn.GetDataTable(SQL.ToString());

                // An empty result is turned into null, so callers must test for null rather than
                // for zero rows.
                if (oData.Rows.Count > 0)
                {
                    return oData;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception objEx)
            {
                throw objEx;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region Get_Mapped_TemplateWorkFlowTypes
        /// <summary>
        /// Getting the data from Template_Workflow_Map table based on TemplateId, objectType, WflType, 
        /// and returns Y/N value
        /// </summary>
        /// <param name="TemplateId"></param>
        /// <param name="objectType"></param>
        /// <param name="WflTypeId"></param>
        /// <returns></returns>
        internal string Get_Mapped_TemplateWorkFlowTypes(string TemplateId,string objectType,string WflTypeId)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("select WT_Template_ID, WT_Workflow_Type_ID");

                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map");
                SQL.AppendLine("where WT_Template_ID='"+Core_String.gFixSQLString(TemplateId)+"' and WT_Workflow_Type_ID = '"+Core_String.gFixSQLString(WflTypeId)+"'");
                SQL.AppendLine(" and WT_Hedging_Type='"+Core_String.gFixSQLString(objectType)+"'");
                // Any matching row gives "Y" and no match gives "N"; the selected columns
                // themselves are not read.
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                {
                    return "Y";
                }
                else
                {
                    return "N";
                }

            }
            catch (Exception objEx)
            {
                throw objEx;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region DB_Check_Template_WorkFlow_Map
        /// <summary>
        /// Getting the data from Template_Workflow_Map table based on template Id, workflowTypeID,
        /// objectType, and returns the DataTable
        /// </summary>
        /// <param name="TemplateId"></param>
        /// <param name="WorkflowTypeID"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        internal DataTable DB_Check_Template_WorkFlow_Map(string TemplateId,string WorkflowTypeID,string objectType)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("select WT_ID");

                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine("where wt_template_id='" + Core_String.gFixSQLString(TemplateId) + "'");
                SQL.AppendLine("and WT_Workflow_Type_id='" + Core_String.gFixSQLString(WorkflowTypeID) + "'");
                SQL.AppendLine(" and WT_Hedging_Type='"+Core_String.gFixSQLString(objectType)+"'");

                // Unlike Get_WorkFlowTypes, the table is returned as it is even with no rows.
                // DB_Save_Template_WorkFlow_Mapping relies on Rows.Count == 0 to decide that a
                // mapping must be inserted.
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception objEx)
            {
                throw objEx;
            }
            finally
            {
                // Because this method is also called from inside
                // DB_Save_Template_WorkFlow_Mapping, clearing oConn here leaves that caller with
                // no accessor until it creates a new one.
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region DB_Get_Common_Data
        /// <summary>
        /// Getting the details from Common_Data based on datatype - super type, and returns the DataTable
        /// </summary>
        /// <param name="DataType"></param>
        /// <returns></returns>
        internal DataTable DB_Get_Common_Data(string DataType)
        {
            DataTable oData = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("Select Data_Value, Data_Type");

                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Data_Type='" + Core_String.gFixSQLString(DataType) + "'");
                SQL.AppendLine(" Order by Data_Value ASC");
                oData = oConn.GetDataTable(SQL.ToString());

                // As in Get_WorkFlowTypes, a data type with no rows yields null, not an empty
                // table.
                if (oData.Rows.Count > 0)
                {
                    return (oData);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception objEx)
            {
                throw objEx;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region DB_InsertIntoWorkflowTypeMaster
        /// <summary>
        /// Insert the data with the parameter values into Workflow_Type_Master table
        /// and and getting the WTM_ID from the into Workflow_Type_Master table based on Code
        /// and returns the value
        /// </summary>
        /// <param name="WflCode"></param>
        /// <param name="WflTitle"></param>
        /// <param name="WflSuperType"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        internal string DB_InsertIntoWorkflowTypeMaster(string WflCode, string WflTitle, string WflSuperType, string UserId)
        {
            string strWflId = "";
            DataTable Odata = new DataTable();
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master");
                SQL.AppendLine(" values (");
                // This insert gives no column list, so the values must follow the table's column
                // order exactly. The code is written first, followed by the title.
                SQL.AppendLine("'" + Core_String.gFixSQLString(WflCode) + "',");
                SQL.AppendLine("'" + Core_String.gFixSQLString(WflTitle) + "',");
                // After the title come the active flag 'Y' and two getdate() values, each followed
                // by UserId. The super type and the trailing 'N','N',NULL,'PRODUCT',NULL then fill
                // the remaining columns by position.
                SQL.AppendLine("'Y',getdate(),");
                SQL.AppendLine("'" + Core_String.gFixSQLString(UserId) + "',");
                SQL.AppendLine("getdate(),'" + Core_String.gFixSQLString(UserId) + "',");
                SQL.AppendLine("'" + Core_String.gFixSQLString(WflSuperType) + "',");
                SQL.AppendLine("'N','N',NULL,'PRODUCT',NULL");
                SQL.AppendLine(" )");
                // The transaction is opened only once the statement text is complete and covers
                // the insert alone; it is committed before the ID lookup.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSQL(SQL.ToString()) == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    SQL = new StringBuilder();
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    // The new ID is read back by WTM_Code. If several rows share the code, the
                    // first row returned is used; if none match, the method returns an empty
                    // string.
                    SQL.AppendLine("select WTM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master");
                    SQL.AppendLine(" where WTM_Code = '" + Core_String.gFixSQLString(WflCode) + "'");
                    Odata = oConn.GetDataTable(SQL.ToString());
                    if (Odata.Rows.Count > 0)
                    {
                        strWflId = Odata.Rows[0][0].ToString();
                    }
                }
                else
                {
                    // A failed insert rolls back, and the method returns the empty string it
                    // started with.
                    oConn.RollBackTransaction(true);
                }
                return strWflId;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        /// <summary>
        /// Brings one template's workflow mappings for one objectType in line with WorkflowTypeID
        /// entries of the form "id|flag", where WorkflowCode holds the workflow name at the same
        /// index. Flag "Y" inserts a mapping when none exists, flag "N" marks the id for deletion,
        /// and other flags are ignored. Each insert and the final delete run in their own
        /// transaction, so earlier changes stay committed if a later one fails. The method returns
        /// true whenever no exception is thrown.
        /// </summary>
        internal bool DB_Save_Template_WorkFlow_Mapping(string TemplateId, string[] WorkflowTypeID, string[] WorkflowCode, string SuperType, string Config, string Login, string objectType)
        {
            string wflType = "";
            DataTable Odata = new DataTable();
            string[] Ss = new string[0];
            try
            {
                wflType = "(";

                for (int i = 0; i <= WorkflowTypeID.Length - 1; i++)
                {
                    // An entry with no '|' leaves Ss with one element, so reading Ss[1] throws
                    // IndexOutOfRangeException.
                    Ss = WorkflowTypeID[i].Split('|');
                    if (Ss[1] == "Y")
                    {
                        // The existence check stops repeated saves from adding a second identical
                        // mapping. After it returns, oConn is null again, hence the null test that
                        // follows.
                        if (DB_Check_Template_WorkFlow_Map(TemplateId, Ss[0],objectType).Rows.Count == 0)
                        {
                            if (oConn == null)
                            {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            }
                            SQL = new StringBuilder();
                            SQL.AppendLine("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC()).Append(" (WT_Template_id,WT_workflow_Type_id,WT_Workflow_Name,WT_Active_YN,WT_Created_At,WT_Created_By,WT_Hedging_Type)");
                            SQL.AppendLine("values(");
                            SQL.AppendLine("'" + Core_String.gFixSQLString(TemplateId) + "',");
                            SQL.AppendLine("'" + Core_String.gFixSQLString(Ss[0]) + "','" + Core_String.gFixSQLString(WorkflowCode[i]) + "',");
                            SQL.AppendLine("'Y',");
                            SQL.AppendLine("GETDATE(),");
                            SQL.Append("'").Append(Core_String.gFixSQLString(Login)).Append("',");
                            SQL.AppendLine("'" + Core_String.gFixSQLString(objectType) + "')");
                            // Each insert is committed or rolled back on its own before the loop
                            // moves to the next entry.
                            oConn.BeginTransaction(OnErrorAction.RollBack);
                            if (oConn.ExecuteSQL(SQL.ToString()) == true)
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                            }
                        }
                    }

                    else if (Ss[1] == "N")
                    {
                        // Builds a quoted, comma-separated IN list; ids 7 and 9 flagged "N" turn
                        // "(" into "('7','9',".
                        wflType = wflType + "'" + Core_String.gFixSQLString(Ss[0]) + "',";
                    }
                }
                // Drops the last character and closes the list, so "('7','9'," becomes
                // "('7','9')". With no "N" entries the lone "(" is dropped and wflType becomes
                // ")", which the next test uses to skip the delete.
                wflType = wflType.Substring(0, wflType.Length - 1) + ")";

                if (wflType != ")")
                {
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    SQL = new StringBuilder();
                    SQL.AppendLine("Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Template_Workflow_Map ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC());
                    SQL.AppendLine("where WT_Workflow_Type_ID in " + wflType);
                    // Only mappings of this template and objectType are deleted, so the same
                    // workflow type stays mapped for other templates and object types.
                    SQL.AppendLine("and WT_Template_ID = '" + Core_String.gFixSQLString(TemplateId) + "' and WT_Hedging_Type = '" + Core_String.gFixSQLString(objectType) + "'");
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    if (oConn.ExecuteSQL(SQL.ToString()) == true)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                return true;
            }
            catch (Exception objEx)
            {
                oConn.RollBackTransaction(true);
                throw objEx;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
