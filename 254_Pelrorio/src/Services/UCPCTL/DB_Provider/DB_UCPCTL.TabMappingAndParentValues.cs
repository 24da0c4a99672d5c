/*
 * Reads workflow, layout and template settings for the UCP screens, mostly from the common
 * database, and hands them back as DataTables, strings or response codes. Each method sets the
 * class's shared oConn and SQLData fields, builds a query or names a stored procedure, runs it
 * through the accessor, and nulls those fields in finally. Some inputs are bound as parameters
 * while numeric ids are written straight into the query text. The two parent-value methods run two
 * steps: they read building-block rows, then join the UDF column names from those rows into a
 * second query against the parent template's own table.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    partial class DB_UCPCTL
    {
        /// <summary>
        /// Calls the stored procedure with four string parameters. The template and queue ids are
        /// converted to text before binding. The mode sent depends only on sExeMode: "UCPQEN" sends
        /// "Deal Entry" and any other value sends "Deal Details". DB_GetLayoutStyle counts three
        /// modes as deal entry, but this method counts only "UCPQEN".
        /// </summary>
        internal DataTable DB_Get_Tab_Mapping_Details(string sGroupId, int iTemplateID, string sExeMode, int iQueueId)
        {
            // The array has exactly four slots, filled by index below, so a fifth parameter would
            // need a larger array.
            IDbDataParameter[] oParams = new IDbDataParameter[4];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                oParams[0] = oConn.GetINParameter("@GroupName", sGroupId, DbType.String);
                oParams[1] = oConn.GetINParameter("@TemplateId", Convert.ToString(iTemplateID), DbType.String);
                if (sExeMode == "UCPQEN")
                {
                    oParams[2] = oConn.GetINParameter("@Mode", "Deal Entry", DbType.String);
                }
                else
                {
                    oParams[2] = oConn.GetINParameter("@Mode", "Deal Details", DbType.String);
                }
                oParams[3] = oConn.GetINParameter("@QueueId", Convert.ToString(iQueueId), DbType.String);
                // The procedure's result is returned as is, and the finally block still clears
                // oParams and oConn after the return value is taken.
                return oConn.GetDataTableFromStProc("UCP_Get_Tab_Details_with_Queue_Mapping", oParams);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oParams = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Works in two queries. It first checks that the queue id exists in QueueMaster. Only if
        /// it does, it fetches the workflow buttons mapped to that queue and to the user group.
        /// When the queue is not found, the caller gets the first lookup table, with its QM_Name
        /// column and no rows, not a table shaped like the button list.
        /// </summary>
        internal DataTable GetQueueButtonDetails(string QueueId, string QueueName, string UserGroup)
        {
            DataTable dtProcess = new DataTable();
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {

                SQLData.AppendLine("select QM_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster where QM_ID= @QueueId");
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                lst.Add(oConn.GetINParameter("@QueueId", QueueId, DbType.String));
                dtProcess = oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
                // Any row at all counts as the queue existing. The button query below filters on
                // the same @QueueId again through Queue_Button_Mapping.
                if (dtProcess.Rows.Count > 0)
                {
                    QueueName = dtProcess.Rows[0]["QM_Name"].ToString();
                    SQLData = new StringBuilder();
                    SQLData.AppendLine(" SELECT WB.WB_ID");
                    SQLData.AppendLine(" ,WB.WB_Caption AS Caption");
                    SQLData.AppendLine(" ,WB.WB_execution_object_type As Mode ");
                    SQLData.AppendLine(" ,WB.WB_execution_object_subtype [ModeValue]");
                    SQLData.AppendLine(" ,WB.WB_Process_SP_Name");
                    SQLData.AppendLine(" ,WB.WB_execution_object_type_sec");
                    SQLData.AppendLine(" ,WB.WB_execution_object_subtype_sec");
                    SQLData.AppendLine(" ,WB.WB_Display_Priority");
                    SQLData.AppendLine(" ,WB.WB_Misc5");
                    SQLData.AppendLine(" ,WB.WB_Misc2");
                    SQLData.AppendLine(" ,QBM.QBM_WB_ID");
                    SQLData.AppendLine(" ,QBM.QBM_Enabled_YN,WB.WB_Color_YN,WB.WB_Visible_YN,WB_Process_Success_Queue_ID");
                    SQLData.AppendLine("	,WB.WB_Enable_YN");
                    SQLData.AppendLine(", WB_Remark3");
                    SQLData.AppendLine(" ,WB.WB_Condition as Condition");
                    SQLData.AppendLine(" ,WB.WB_UDFCondition UDFCondition");
                    SQLData.AppendLine(" ,WB.WB_UDFConditionRemark");
                    SQLData.AppendLine(" ,WB.WB_Code");
                    SQLData.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..workflow_buttons WB WITH (NOLOCK)");
                    // The explicit join to the group map keeps only buttons granted to @UserGroup.
                    // The comma-listed tables that follow are joined through the WHERE clause,
                    // which links each button to its queue mapping and the queue row.
                    SQLData.AppendLine("  join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Button_User_Group_Map WBUGM with(nolock) on  WBUGM.BUG_Button_ID=WB.WB_ID and WBUGM.BUG_Group_ID =@UserGroup");
                    SQLData.AppendLine(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Button_Mapping QBM WITH (NOLOCK)");
                    SQLData.AppendLine(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QUEUEMASTER QM WITH (NOLOCK)");
                    SQLData.AppendLine(" WHERE WB.WB_ID = QBM.QBM_WB_ID");
                    SQLData.AppendLine(" AND QBM.QBM_QM_ID = QM.QM_ID and WB.WB_Active_YN='Y'");
                    // Rows whose WB_Code is NULL or empty are dropped, because ISNULL turns NULL
                    // into '' before the comparison.
                    SQLData.AppendLine(" AND ISNULL(WB.WB_Code,'') <> ''");
                    SQLData.AppendLine(" AND QBM.QBM_QM_ID =@QueueId");
                    // Buttons come back in WB_Display_Priority order, so callers that lay out
                    // buttons in row order follow this priority.
                    SQLData.AppendLine(" ORDER BY WB.WB_Display_Priority");
                    lst = new List<IDbDataParameter>();
                    // A null user group is bound as an empty string, so only mappings whose group
                    // id is empty can match.
                    lst.Add(oConn.GetINParameter("@UserGroup", UserGroup ?? "", DbType.String));
                    lst.Add(oConn.GetINParameter("@QueueId", QueueId, DbType.String));
                    return oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
                }
                else
                {
                    return dtProcess;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                dtProcess = null;
                SQLData = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Returns every column of the active UCP_DealMapping rows for the template and mode. The
        /// template id is written into the text as a quoted literal and the mode is bound, with
        /// null bound as an empty string.
        /// </summary>
        internal DataTable DB_GetCustGridProperties(int templateID, string strMode)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping with(nolock)");
                SQLData.AppendLine("where UDM_Template_ID= '" + templateID + "'");
                SQLData.AppendLine("and UDM_Active_YN='Y'");
                SQLData.AppendLine("and UDM_Mode=@Mode");
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                lst.Add(oConn.GetINParameter("@Mode", strMode ?? "", DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the Template_ID and File_Image columns of UCP_Payoff_Files for the template. The
        /// id is inlined as a quoted literal and no parameters are passed.
        /// </summary>
        internal DataTable DB_GetPayoffData(int templateID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select Template_ID,File_Image from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Payoff_Files with(nolock)");
                SQLData.AppendLine("where Template_ID= '" + templateID + "'");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Looks up the tab name of a queue-type mapping in UCP_TabControl. The queue id is
        /// compared with UTC_Group_Name. Both inputs are bound, and null is bound as an empty
        /// string.
        /// </summary>
        internal string DB_GetMappedGroup(string strQueueId, string strTemplateId)
        {
            DataTable dttable = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine("select UTC_Tab_Name from UCP_TabControl WITH (NOLOCK) where UTC_Mapping_Type='Queue'");
                SQLData.AppendLine("and UTC_Group_Name=@QueueId");
                SQLData.AppendLine(" and UTC_Template_Id=@TemplateId");
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                lst.Add(oConn.GetINParameter("@QueueId", strQueueId ?? "", DbType.String));
                lst.Add(oConn.GetINParameter("@TemplateId", strTemplateId ?? "", DbType.String));
                dttable = oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
                // Only the first row's tab name is returned. The query has no ORDER BY, so when
                // several rows match, which one comes first is not fixed by the query. With no
                // match the result is an empty string.
                if (dttable.Rows.Count > 0)
                {
                    return dttable.Rows[0]["UTC_Tab_Name"].ToString();
                }
                else
                {
                    return "";
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                dttable = null;
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns the function definitions of the template whose output form is 'Button', giving
        /// the target field, tab, database, CSV input and function name for each.
        /// </summary>
        internal DataTable GETDynamicButtonLinkedFunctions(int TemplateID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine("  SELECT UFD_Target_Field,UFD_Tab_Name,UFD_Tab_Type,UFD_DB_Name,UFD_CSV_Input,UFD_Function_Name  FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Function_Definition").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine("  WHERE UFD_Function_Output_Form='Button'");
                SQLData.AppendLine("AND UFD_Template_ID = @TemplateID ");
                // The accessor created at the top is replaced here by one for the rates database,
                // and this second accessor binds @TemplateID and runs the query. The table in the
                // text is still qualified with the common database name.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                lst.Add(oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        #region GetPrarentValues
        /// <summary>
        /// Fills dtParentUDFFields with the building blocks that feed the child template from the
        /// parent template of the note master. If any of those blocks are of type UDF, it then
        /// reads those UDF columns from the parent template's table into dtParent. It returns
        /// Db_No_Data when no blocks match or none is a UDF; in those cases dtParent is left as the
        /// caller passed it.
        /// </summary>
        internal Database_Transaction_Response DB_GetParentValuesFromUDFTable(int iParentTemplateId, int iChildTemplateId, string iNoteMasterId, int iTemplateSeq, string DB_INFO_g_DB_User, ref System.Data.DataTable dtParentUDFFields, ref System.Data.DataTable dtParent)
        {
            string ParentUDFStrAppend = string.Empty;
            string ParentTableName = string.Empty;
            int i = 0;
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("Select UBB_UDF_Parent,UBB.UBB_UDF_Pointer,TM.Template_Code,UBB.UBB_Field_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks ubb with(nolock) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM ");
                SQLData.AppendLine("ON UBB.UBB_Parent_Template_Id=TM.Template_id");
                // The subquery turns the note master id into its parent template id, so every
                // matched block shares one parent template. The child template id is inlined as a
                // number.
                SQLData.AppendLine("where UBB_Parent_Template_Id = (select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with(nolock) where Note_Master_Id=@NoteMasterId) And UBB_BB_Template_Id = " + iChildTemplateId);
                // A block with child template count 0 applies to every sequence, and any other
                // count applies only to the sequence equal to iTemplateSeq.
                SQLData.AppendLine("and ( UBB_Child_Template_Count =" + iTemplateSeq + "or UBB_Child_Template_Count =0)");
                SQLData.AppendLine("AND UBB_Type IN ('I','IO')");
                SQLData.AppendLine("and UBB_Active_YN='Y'");
                SQLData.AppendLine("AND UBB_ROH_Mode='Deal Entry'");
                SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                lst.Add(oConn.GetINParameter("@NoteMasterId", iNoteMasterId, DbType.String));
                dtParentUDFFields = oConn.GetDataTable(SQLData.ToString(), lst.ToArray());

                if (dtParentUDFFields.Rows.Count > 0)
                {
                    DataTable dtParentUDF = null;
                    // Only UDF-typed blocks supply column names. Other field types stay in
                    // dtParentUDFFields for the caller but are left out of the second query.
                    if (dtParentUDFFields.Select("UBB_Field_Type='UDF'").Length > 0)
                    {
                        dtParentUDF = dtParentUDFFields.Clone();
                        foreach (DataRow row in dtParentUDFFields.Select("UBB_Field_Type='UDF'"))
                        {
                            dtParentUDF.ImportRow(row);
                        }

                        // Joins the UBB_UDF_Parent names with commas. For example, blocks naming
                        // UDF_A and UDF_B give "UDF_A,UDF_B," before the trim below.
                        for (i = 0; i <= dtParentUDF.Rows.Count - 1; i++)
                        {
                            ParentUDFStrAppend = ParentUDFStrAppend + dtParentUDF.Rows[i]["UBB_UDF_Parent"].ToString() + ",";
                        }
                        // Dropping the last character removes the trailing comma. There is at
                        // least one UDF row here, so the string is never empty at this point.
                        ParentUDFStrAppend = ParentUDFStrAppend.Remove((ParentUDFStrAppend.Length - 1), 1);
                        // Template_Code is read from the first block row. All rows share one
                        // parent template, so it names the parent's own table.
                        ParentTableName = dtParentUDFFields.Rows[0]["Template_Code"].ToString();
                        dtParent = null;
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT " + ParentUDFStrAppend);
                        // Builds a three-part name from the common database, the schema given by
                        // DB_INFO_g_DB_User, and the template code. For example, schema dbo and
                        // code T1 give CommonDB.dbo.T1.
                        SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "." + DB_INFO_g_DB_User + "." + ParentTableName + " WITH (NOLOCK)");
                        SQLData.AppendLine(" where SR_No = (select Template_Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with(nolock) where Note_Master_Id=@NoteMasterId)");
                        lst = new List<IDbDataParameter>();
                        lst.Add(oConn.GetINParameter("@NoteMasterId", iNoteMasterId, DbType.String));
                        dtParent = oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
                        // Db_Successful only reports that the second query ran; dtParent can still
                        // have no rows when no SR_No matches the note master.
                        return Database_Transaction_Response.Db_Successful;
                    }
                    else
                    {
                        return Database_Transaction_Response.Db_No_Data;
                    }
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }


            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                ParentUDFStrAppend = null;
                ParentTableName = null;
                i = 0;
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the active Rule_Output_History rows with a non-empty formula for the given rule
        /// level, action class and customer id in RH_Misc2. RuleLevel must not be null, because
        /// ToUpper is called on it before any query runs.
        /// </summary>
        internal DataTable DB_GetParentValuesFromROH(int iNoteMasterId, int iCustId, string RuleLevel, string ActionClass, int RSId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("SELECT * FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Output_History WITH(NOLOCK) ");
                // The branch compares without regard to case, but @RuleLevel is bound exactly as
                // passed, so the database comparison gets the original casing.
                if (RuleLevel.ToUpper() == "HOLDING")
                {
                    SQLData.AppendLine("WHERE RH_Target_Field =" + iNoteMasterId + "AND RH_Active_YN = 'Y' ");
                }
                else
                {
                    // For levels other than holding, the rows are tied to the note's customer
                    // deal. The subquery picks the Note_Deal_Id whose Deal_Customer_Type is
                    // 'Customer', and rows are further limited to the schedule id.
                    SQLData.AppendLine("WHERE RH_Link_No =(select Note_Deal_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_Deals WITH(NOLOCK) where Note_Master_Id='" + iNoteMasterId + "' and Deal_Customer_Type='Customer') ");
                    SQLData.AppendLine("and RH_Schedule_ID='" + RSId + "'");
                }
                // This filter follows either branch, so the query always ends with the active
                // flag, rule level, action class, customer and formula conditions.
                SQLData.AppendLine("AND RH_Active_YN = 'Y' AND RH_Rule_Level = @RuleLevel");
                SQLData.AppendLine("AND Rh_Action_Class=@ActionClass");
                SQLData.AppendLine("AND RH_Misc2=" + iCustId);
                SQLData.AppendLine("and isnull(rh_formula,'')<>''");
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                lst.Add(oConn.GetINParameter("@RuleLevel", RuleLevel, DbType.String));
                lst.Add(oConn.GetINParameter("@ActionClass", ActionClass ?? "", DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Works like DB_GetParentValuesFromUDFTable, but it is keyed directly by template id and
        /// keeps only 'Merge' recipe blocks. It also reads UBB_Aggr_Unit. The second query covers
        /// many note masters, given as a comma-separated list, so dtParentDetails can hold one row
        /// per matching SR_No.
        /// </summary>
        internal Database_Transaction_Response DB_GetMergeUCPValues(string strTemplateID, string csvNoteMasterId, string DB_INFO_g_DB_User, ref System.Data.DataTable dtParentUDFFields, ref System.Data.DataTable dtParentDetails)
        {
            string ParentUDFStrAppend = string.Empty;
            string ParentTableName = string.Empty;
            int i = 0;
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("Select UBB_UDF_Parent,UBB.UBB_UDF_Pointer,TM.Template_Code,UBB.UBB_Field_Type,UBB_Aggr_Unit FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks ubb with(nolock) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                SQLData.AppendLine("ON UBB.UBB_Parent_Template_Id=TM.Template_id");
                SQLData.AppendLine("where UBB_Parent_Template_Id =@TemplateID");
                SQLData.AppendLine("AND UBB_Type IN ('I','IO')");
                SQLData.AppendLine("and UBB_Active_YN='Y'");
                SQLData.AppendLine("AND UBB_ROH_Mode='Deal Entry'");
                SQLData.AppendLine("AND UBB_Recipe_Type='Merge'");
                SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                lst.Add(oConn.GetINParameter("@TemplateID", strTemplateID ?? "", DbType.String));
                dtParentUDFFields = oConn.GetDataTable(SQLData.ToString(), lst.ToArray());

                if (dtParentUDFFields.Rows.Count > 0)
                {
                    DataTable dtParentUDF = null;
                    // When no block is a UDF, the method returns Db_No_Data and dtParentDetails
                    // keeps the value the caller passed in.
                    if (dtParentUDFFields.Select("UBB_Field_Type='UDF'").Length > 0)
                    {
                        dtParentUDF = dtParentUDFFields.Clone();
                        foreach (DataRow row in dtParentUDFFields.Select("UBB_Field_Type='UDF'"))
                        {
                            dtParentUDF.ImportRow(row);
                        }

                        for (i = 0; i <= dtParentUDF.Rows.Count - 1; i++)
                        {
                            ParentUDFStrAppend = ParentUDFStrAppend + dtParentUDF.Rows[i]["UBB_UDF_Parent"].ToString() + ",";
                        }
                        ParentUDFStrAppend = ParentUDFStrAppend.Remove((ParentUDFStrAppend.Length - 1), 1);
                        // The table name comes from the first block row. The template filter fixes
                        // one parent template, so every row carries the same Template_Code.
                        ParentTableName = dtParentUDFFields.Rows[0]["Template_Code"].ToString();
                        dtParentDetails = null;
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT " + ParentUDFStrAppend);
                        SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "." + DB_INFO_g_DB_User + "." + ParentTableName + " WITH (NOLOCK)");
                        List<string> noteMasterParams = new List<string>();
                        lst = new List<IDbDataParameter>();
                        // A null list is treated as empty, which gives one empty piece. That piece
                        // is skipped below, so no parameter is created.
                        string[] noteMasterIds = (csvNoteMasterId ?? "").Split(',');
                        for (int n = 0; n < noteMasterIds.Length; n++)
                        {
                            // Spaces and single quotes around each id are stripped. For example,
                            // "12, '15',,7" gives the pieces 12, 15, an empty piece that is
                            // skipped, and 7.
                            string sId = noteMasterIds[n].Trim().Trim('\'');
                            if (sId.Length == 0)
                            {
                                continue;
                            }
                            // The suffix is the piece's position, not a count of the ids kept. The
                            // example above produces @NoteMasterId0, @NoteMasterId1 and
                            // @NoteMasterId3, which are unique but have gaps.
                            string sName = "@NoteMasterId" + n;
                            noteMasterParams.Add(sName);
                            lst.Add(oConn.GetINParameter(sName, sId, DbType.String));
                        }
                        // The IN list is built from the generated parameter names only, so each
                        // note master id reaches the query as a bound value; with no ids it holds
                        // NULL, which matches no row.
                        SQLData.AppendLine(" where SR_No in (select Template_Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with(nolock) where Note_Master_Id in (" + (noteMasterParams.Count > 0 ? string.Join(",", noteMasterParams) : "NULL") + "))");
                        dtParentDetails = oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
                        return Database_Transaction_Response.Db_Successful;
                    }
                    else
                    {
                        return Database_Transaction_Response.Db_No_Data;
                    }
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                ParentUDFStrAppend = null;
                ParentTableName = null;
                i = 0;
                SQLData = null;
                oConn = null;
            }
        }
        #endregion
        /// <summary>
        /// Returns every QueueMaster column for the row whose QM_ID equals iQueueId. The id is
        /// inlined as a number.
        /// </summary>
        internal DataTable DB_GetQueueName(long iQueueId, long iNoteMasterId, long iTokenId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster WITH(NOLOCK) ");
                SQLData.AppendLine("where QM_ID = " + iQueueId);
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the deal number and linked trade id of the token instance with the given TI_ID,
        /// which is inlined as a number.
        /// </summary>
        internal DataTable DB_GetDealNo(long iTokenId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select TI_DealNo,TI_Linked_Trade_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance WITH(NOLOCK) ");
                SQLData.AppendLine("where TI_ID = " + iTokenId);
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        /// <summary>
        /// To Execute Token Queue
        /// </summary>
        /// <param name="tokenid"></param>
        /// <param name="checkAutPrc"></param>
        /// <param name="returnSQL"></param>
        /// <returns></returns>
        internal DataTable executeQueue(String tokenid, bool checkAutPrc, ref String returnSQL)
        {
            System.Data.DataTable recordSet = null;
            try
            {
                // Finds the queue and workflow type where the token currently sits by joining
                // TokenInstance to QueueMaster on QI_ID_Current, and QueueMaster to
                // Workflow_Type_Master. The query text is copied to returnSQL before it runs.
                SQLData = new StringBuilder();

                SQLData.Append(" SELECT QM_ID, QM_Name, QI_ID_Current,WTM_ID, WTM_Title, TI_Linked_Trade_ID,TI_DealNo ");
                SQLData.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance WITH(NOLOCK) ");
                SQLData.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster WITH(NOLOCK) ON QM_ID = QI_ID_Current ");
                SQLData.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Workflow_Type_Master WITH (NOLOCK) ON QM_Workflow_Type_Id = WTM_ID");
                // long.Parse throws when tokenid is null or not an integer. The catch below then
                // wraps that error together with the query text built so far, which stops at
                // "WHERE TI_ID=".
                SQLData.Append(" WHERE TI_ID=").Append(long.Parse(tokenid)).Append(" ");


                // With checkAutPrc set, tokens sitting in an auto-process queue are excluded, and
                // a NULL flag counts as 'N'. Such a token yields an empty table, not an error.
                if (checkAutPrc)
                {
                    SQLData.Append(" AND ISNULL(Qm_AutoProcessYN,'N') <> 'Y' ");
                }

                // returnSQL is set before the query runs, so a failure in GetDataTable still
                // leaves the caller holding the text that was attempted.
                returnSQL = SQLData.ToString();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                recordSet = oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a new Exception whose message carries the query text
                // and the full text of the original exception.
                throw new Exception("Error in executeQueue : SQL : " + SQLData.ToString() + ", Exception--> " + e.ToString());
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
            return recordSet;
        }
        /// <summary>
        /// Returns the deals of a note master, optionally narrowed to one deal id. The result
        /// includes active deals and inactive deals deleted with 'Unwind' or 'Cancel', ordered by
        /// customer type and then deal id.
        /// </summary>
        internal DataTable DB_GetDynamicNoteDealsValues(long iNoteMasterID, string sNoteDealId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                SQLData.AppendLine("SELECT * from ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                SQLData.AppendLine("..note_Deals ND with(NOLOCK) where note_master_id='" + iNoteMasterID + "'");
                // Only an empty string skips the deal filter. A null sNoteDealId passes this check
                // and is bound as "", so it filters on an empty deal id.
                if (sNoteDealId != "")
                {
                    SQLData.AppendLine("and Note_Deal_Id=@NoteDealId");
                    lst.Add(oConn.GetINParameter("@NoteDealId", sNoteDealId ?? "", DbType.String));
                }
                SQLData.AppendLine("AND (ND.Active_YNFlag='Y' OR (ND.Active_YNFlag='N' AND Deletion_Reason='Unwind')  OR (ND.Active_YNFlag='N' AND Deletion_Reason='Cancel') )");
                SQLData.AppendLine("order by Deal_Customer_Type,Note_Deal_Id ");
                return oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Selects every column that the table-valued function Get_EQCOrderDetails returns for the
        /// quote request id. The id is passed as a quoted literal.
        /// </summary>
        internal DataTable DB_GetELNOrderDetails(long iQuoteRequestId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                SQLData.AppendLine("SELECT * from ");
                SQLData.AppendLine(" Get_EQCOrderDetails('" + iQuoteRequestId + "')");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Does the same as DB_GetELNOrderDetails, but reads from the order-pool function
        /// Get_EQCOrderDetails_OrderPool.
        /// </summary>
        internal DataTable DB_GetELNOrderDetailsOrderPool(long iQuoteRequestId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                SQLData.AppendLine("SELECT * from ");
                SQLData.AppendLine(" Get_EQCOrderDetails_OrderPool('" + iQuoteRequestId + "')");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Getting layout style from layout_Override_Mapping
        /// </summary>
        /// <param name="iTemplateId"></param>
        /// <param name="sApplicationType"></param>
        /// <param name="LoginId"></param>
        /// <param name="sUserGroup"></param>
        /// <param name="EntityID"></param>
        /// <param name="UCPMODE"></param>
        /// <returns></returns>
        internal string DB_GetLayoutStyle(long iTemplateId, string sApplicationType, string LoginId, string sUserGroup, long EntityID, string UCPMODE)
        {
            // Picks one layout code for the template, application and mode by checking overrides
            // from most specific to least: login, then user group, then entity. If nothing matches
            // it returns "SYSTEM".
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtLayout = null;
            string sLayoutCode = string.Empty;
            try
            {
                SQLData.AppendLine("select ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..[UCP_layout_Override_Mapping] WITH (NOLOCK) WHERE ULOM_TEMPLATE_ID=" + iTemplateId);
                SQLData.AppendLine("AND ULOM_Active_YN='Y'");
                SQLData.Append("AND ULOM_Application = @Application ");
                // Three modes read deal-entry overrides and every other mode reads deal-details
                // overrides. Rows marked 'BOTH' apply to either side.
                if (UCPMODE == "UCPQEN" || UCPMODE == "UCPPRC" || UCPMODE == "UCPMGR")
                {
                    SQLData.Append("AND ULOM_Mode in('DEAL ENTRY','BOTH')");
                }
                else
                {
                    SQLData.Append("AND ULOM_Mode IN('DEAL DETAILS','BOTH')");
                }
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                lst.Add(oConn.GetINParameter("@Application", sApplicationType ?? "", DbType.String));
                dtLayout = oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
                // "SYSTEM" is set before the lookups, so it remains the result when the table is
                // empty or no level matches.
                sLayoutCode = "SYSTEM";
                if (dtLayout.Rows.Count > 0)
                {
                    DataRow[] drs = null;
                    // LoginId is upper-cased and trimmed before comparison and must not be null.
                    // For example, " abc " matches a Login row targeting ABC. When several rows
                    // match, the first row is used.
                    drs = dtLayout.Select("ULOM_Level='Login' AND ULOM_Target_Value='" + LoginId.ToUpper().Trim() + "'");
                    if (drs.Length > 0)
                    {
                        sLayoutCode = drs[0]["ULOM_Layout_Code"].ToString();
                    }
                    else
                    {
                        // The user group is compared as passed, with no case change or trimming,
                        // and is checked only when no login override matched.
                        drs = dtLayout.Select("ULOM_Level='User Group' AND ULOM_Target_Value='" + sUserGroup + "'");
                        if (drs.Length > 0)
                        {
                            sLayoutCode = drs[0]["ULOM_Layout_Code"].ToString();
                        }
                        else
                        {
                            // Entity is the last level tried. For example, EntityID 5 matches a
                            // row whose target value is '5', after both the login and user-group
                            // lookups found nothing.
                            drs = dtLayout.Select("ULOM_Level='Entity' AND ULOM_Target_Value='" + EntityID + "'");
                            if (drs.Length > 0)
                            {
                                sLayoutCode = drs[0]["ULOM_Layout_Code"].ToString();
                            }
                        }
                    }

                }
                return sLayoutCode;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Here we are fetching the attributes of the layout of particular template Id
        /// </summary>
        /// <param name="iTemplateId"></param>
        /// <param name="sApplicationType"></param>
        /// <param name="LayoutCode"></param>
        /// <returns></returns>
        internal DataTable DB_GetTemplateApplicationLayoutMapping(long iTemplateId, string sApplicationType, string LayoutCode)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {

                // Returns the layout attributes, such as sizes, orientation and tab settings, for
                // the template, application type and layout code. LayoutCode is compared with the
                // layoutStyle column, and null inputs are bound as empty strings.
                SQLData.AppendLine("SELECT ID,colsize,RowSize,UDF_ColSize,UDF_RowSize,LayoutStyle,ColumnWidth,Orientation,ShowRiderTab,LabelWidth,BorderVisibility,ShowPricingGrid,HideEmptyFields,PricingMode,TabSeqMode,Tab_Orientation,FreshInputStyle  from ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                SQLData.AppendLine("..UCP_Template_ApplicationLayout_Mapping with(NOLOCK) where Template_Id='" + iTemplateId + "'");
                SQLData.AppendLine(" and Application_Type=@ApplicationType");
                SQLData.AppendLine(" AND layoutStyle=@LayoutCode");
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                lst.Add(oConn.GetINParameter("@ApplicationType", sApplicationType ?? "", DbType.String));
                lst.Add(oConn.GetINParameter("@LayoutCode", LayoutCode ?? "", DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), lst.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns the active mutation entries of a note master, giving the field, date and new
        /// value of each, oldest first. The id is inlined as a number.
        /// </summary>
        internal DataTable DB_GetMutationHistory(int iNoteMasterId)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine("	SELECT UML.UML_UDF_Field ,UML_Mutution_Date ,UML.UML_New_value");
                SQLData.AppendLine("	FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Mutuation_Ladder UML WITH (NOLOCK) WHERE UML_NM_ID =" + iNoteMasterId + "	AND UML_Active_YN = 'Y'");
                SQLData.AppendLine(" order by UML_Mutution_Date");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns the active field-to-tab mappings of the template in UFTM_Id order.
        /// </summary>
        internal DataTable DB_GetFieldTabMapping(long iTemplateId)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                // ValidateAction is not read from the table. It is the constant 'R' on every row,
                // so callers find that column already filled.
                SQLData.AppendLine("SELECT UFTM_Field_Name,UFTM_Tab_Name,UFTM_Message_Text,UFTM_Button_Id,UFTM_action,'R' AS ValidateAction");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Field_Tab_Mapping UFTM WITH (NOLOCK) WHERE UFTM_Template_Id =" + iTemplateId + "	AND UFTM_Active_YN = 'Y'");
                SQLData.AppendLine(" order by UFTM_Id");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
    }
}
