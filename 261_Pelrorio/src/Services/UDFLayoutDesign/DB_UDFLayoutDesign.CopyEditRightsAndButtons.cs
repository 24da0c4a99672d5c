/*
 * Copies one template's edit-rights rows, deal-mapping rows and field-to-tab rows onto another
 * template ID, and reads and saves per-queue button mappings that mark tab buttons hidden or
 * read-only. Every method gets its accessor from the factory and stores it in the shared oConn
 * field, and builds its statement text in the shared SQL field. Those fields therefore hold only
 * the latest call's values, and each method overwrites them before use. Each copy sends its
 * statements as one ExecuteSQL batch and returns that call's result, and only the field-to-tab
 * copy wraps its batch in an explicit transaction. Add_ButtonQueue calls Check_QueueButton for
 * each row to choose between update and insert, and every caught exception is rethrown as a
 * FaultException with the innermost message.
 */
using PelroRio.DataContracts.UDFLayoutDesign;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.UDFLayoutDesign
{
    internal partial class DB_UDFLayoutDesign
    {
        /// <summary>
        /// Reads the old template's 'Group' rows and its other rows, then builds one batch that
        /// deletes the new template's rows and reinserts a copy of each group followed by its UDF
        /// children. Column values are written into the text as quoted literals, while the new
        /// template ID and user ID are passed as parameters. Returns ExecuteSQL's result for the
        /// whole batch.
        /// </summary>
        public bool DB_CopyEditRightsTab(string oTemplateID, string nTemplateID, string sUserID)
        {
            int i = 0;
            DataTable dtTemplate = new DataTable();
            DataTable dtTemplateUDF = new DataTable();
            DataTable dtTemplateUDFData = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // Group rows are ordered by ER_ID, so the copies are inserted in the same order as
                // the originals.
                SQL.AppendLine("select  * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Edit_Rights  WITH (NOLOCK) where  ER_GroupUDF='Group' ");
                SQL.AppendLine("and " + " ER_Template_Id =@oTemplateID");
                SQL.AppendLine("order by ER_ID");
                dtTemplate = oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@oTemplateID", oTemplateID ?? "", DbType.String) });
                SQL = new StringBuilder();
                SQL.AppendLine("select  * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Edit_Rights  WITH (NOLOCK) where ");
                // All non-group rows of the old template are loaded once here and then filtered in
                // memory for each group below, instead of running one query per group.
                SQL.AppendLine(" ER_Template_Id =@oTemplateID and ER_GroupUDF <> 'Group'");
                SQL.AppendLine("order by ER_ID");
                dtTemplateUDF = oConn.GetDataTable(SQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@oTemplateID", oTemplateID ?? "", DbType.String) });

                #region ucp_edit_rights
                SQL = new StringBuilder();
                // The delete comes first in the batch, so the copy replaces what the new template
                // already had rather than adding to it. When the old template has no group rows,
                // the batch is only this delete and the new template is left with no edit rights.
                SQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_edit_rights WITH (ROWLOCK)  ");
                SQL.AppendLine("Where " + "ER_Template_Id=@nTemplateID");
                if (dtTemplate.Rows.Count > 0)
                {
                    for (i = 0; i <= dtTemplate.Rows.Count - 1; i++)
                    {
                        // One INSERT ... SELECT per group row: the SELECT lists literal values
                        // with no FROM, so it yields exactly one row.
                        SQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Edit_Rights  WITH (ROWLOCK)");
                        SQL.AppendLine("(");
                        SQL.AppendLine("ER_Group_Name");
                        SQL.AppendLine(",ER_UDF_Field");
                        SQL.AppendLine(",ER_Template_Id");
                        SQL.AppendLine(",ER_Active_YN");
                        SQL.AppendLine(",ER_Created_By");
                        SQL.AppendLine(",ER_Created_At");
                        SQL.AppendLine(",ER_Misc1");
                        SQL.AppendLine(",ER_Misc2");
                        SQL.AppendLine(",ER_Misc3");
                        SQL.AppendLine(",ER_Misc4");
                        SQL.AppendLine(",ER_GroupUDF");
                        SQL.AppendLine(",ER_Group_ID");
                        SQL.AppendLine(",ER_Group_Type");
                        SQL.AppendLine(",ER_Visible_YN");
                        SQL.AppendLine(",ER_Queue");
                        SQL.AppendLine(")");
                        SQL.AppendLine("SELECT");
                        // Each value is converted to text with every single quote doubled so it
                        // stays inside its quoted literal. DBNull converts to an empty string, so
                        // a NULL source column is copied as ''.
                        SQL.Append("'").Append(dtTemplate.Rows[i]["ER_Group_Name"].ToString().Replace("'", "''")).AppendLine("'");
                        SQL.Append(",'").Append(dtTemplate.Rows[i]["ER_UDF_Field"].ToString().Replace("'", "''")).AppendLine("'");
                        // The new template ID comes from @nTemplateID, which is bound once for the
                        // whole batch.
                        SQL.AppendLine(",@nTemplateID");
                        SQL.Append(",'").Append(dtTemplate.Rows[i]["ER_Active_YN"].ToString().Replace("'", "''")).AppendLine("'");
                        SQL.Append(",@sUserID");
                        // The created time is the server time when the batch runs, not the source
                        // row's value.
                        SQL.AppendLine(",getdate()");
                        SQL.Append(",'").Append(dtTemplate.Rows[i]["ER_Misc1"].ToString().Replace("'", "''")).AppendLine("'");
                        SQL.Append(",'").Append(dtTemplate.Rows[i]["ER_Misc2"].ToString().Replace("'", "''")).AppendLine("'");
                        SQL.Append(",'").Append(dtTemplate.Rows[i]["ER_Misc3"].ToString().Replace("'", "''")).AppendLine("'");
                        SQL.Append(",'").Append(dtTemplate.Rows[i]["ER_Misc4"].ToString().Replace("'", "''")).AppendLine("'");
                        SQL.Append(",'").Append(dtTemplate.Rows[i]["ER_GroupUDF"].ToString().Replace("'", "''")).AppendLine("'");
                        // Group rows are written with ER_Group_ID 0; only the UDF rows below point
                        // at a group.
                        SQL.AppendLine(",0");
                        SQL.Append(",'").Append(dtTemplate.Rows[i]["ER_Group_Type"].ToString().Replace("'", "''")).AppendLine("'");
                        SQL.Append(",'").Append(dtTemplate.Rows[i]["ER_Visible_YN"].ToString().Replace("'", "''")).AppendLine("'");
                        SQL.Append(",'").Append(dtTemplate.Rows[i]["ER_Queue"].ToString().Replace("'", "''")).AppendLine("'");

                        // Children are the 'UDF' rows whose ER_Group_Id equals this group's ER_Id
                        // in the old template. Rows whose ER_GroupUDF is neither 'Group' nor 'UDF'
                        // are loaded above but never copied.
                        if (dtTemplateUDF.Select("ER_GroupUDF='UDF' and ER_Group_Id='" + dtTemplate.Rows[i]["ER_Id"].ToString() + "'").Count() > 0)
                        {
                            int ik = 0;
                            // CopyToDataTable throws on an empty selection, which is why the count
                            // is checked before this call.
                            dtTemplateUDFData = dtTemplateUDF.Select("ER_GroupUDF='UDF' and ER_Group_Id='" + dtTemplate.Rows[i]["ER_Id"].ToString() + "'").CopyToDataTable();
                            SQL.AppendLine("");
                            SQL.AppendLine("");
                            // All children of one group go into a single INSERT whose source is
                            // several one-row SELECTs joined by UNION ALL.
                            SQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Edit_Rights ");
                            SQL.AppendLine("(");
                            SQL.AppendLine("ER_Group_Name");
                            SQL.AppendLine(",ER_UDF_Field");
                            SQL.AppendLine(",ER_Template_Id");
                            SQL.AppendLine(",ER_Active_YN");
                            SQL.AppendLine(",ER_Created_By");
                            SQL.AppendLine(",ER_Created_At");
                            SQL.AppendLine(",ER_Misc1");
                            SQL.AppendLine(",ER_Misc2");
                            SQL.AppendLine(",ER_Misc3");
                            SQL.AppendLine(",ER_Misc4");
                            SQL.AppendLine(",ER_GroupUDF");
                            SQL.AppendLine(",ER_Group_ID");
                            SQL.AppendLine(",ER_Group_Type");
                            SQL.AppendLine(",ER_Visible_YN");
                            SQL.AppendLine(",ER_Queue");
                            SQL.AppendLine(")");

                            foreach (DataRow dr in dtTemplateUDFData.Rows)
                            {
                                // Each child adds one SELECT of literals, and ik counts how many
                                // SELECTs have been written so far.
                                SQL.AppendLine("SELECT");
                                SQL.Append("'").Append(dr["ER_Group_Name"].ToString().Replace("'", "''")).AppendLine("'");
                                SQL.Append(",'").Append(dr["ER_UDF_Field"].ToString().Replace("'", "''")).AppendLine("'");
                                SQL.Append(",@nTemplateID");
                                SQL.Append(",'").Append(dr["ER_Active_YN"].ToString().Replace("'", "''")).AppendLine("'");
                                SQL.Append(",@sUserID");
                                SQL.AppendLine(",getdate()");
                                SQL.Append(",'").Append(dr["ER_Misc1"].ToString().Replace("'", "''")).AppendLine("'");
                                SQL.Append(",'").Append(dr["ER_Misc2"].ToString().Replace("'", "''")).AppendLine("'");
                                SQL.Append(",'").Append(dr["ER_Misc3"].ToString().Replace("'", "''")).AppendLine("'");
                                SQL.Append(",'").Append(dr["ER_Misc4"].ToString().Replace("'", "''")).AppendLine("'");
                                SQL.Append(",'").Append(dr["ER_GroupUDF"].ToString().Replace("'", "''")).AppendLine("'");
                                // The new group's ID isn't known in C#, so this subquery finds the
                                // group row inserted earlier in the same batch by name, 'Group'
                                // type, active 'Y' and new template ID. That is why each group's
                                // insert must come before its children's. If the copied group
                                // isn't active 'Y', no row matches and the children get a NULL
                                // ER_Group_ID.
                                SQL.AppendLine(",(select er_id from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights where ER_Group_Name='" + dtTemplate.Rows[i]["ER_Group_Name"].ToString().Replace("'", "''") + "' and ER_GroupUDF = 'Group'  and ER_Active_YN='Y' AND ER_Template_Id =@nTemplateID)");
                                SQL.Append(",'").Append(dr["ER_Group_Type"].ToString().Replace("'", "''")).AppendLine("'");
                                SQL.Append(",'").Append(dr["ER_Visible_YN"].ToString().Replace("'", "''")).AppendLine("'");
                                SQL.Append(",'").Append(dr["ER_Queue"].ToString().Replace("'", "''")).AppendLine("'");
                                ik += 1;
                                // With three children, ik becomes 1, 2 and 3. UNION ALL follows
                                // only the first two SELECTs, so the statement ends right after
                                // the last one.
                                if (ik != dtTemplateUDFData.Rows.Count)
                                {
                                    SQL.AppendLine("UNION ALL ");
                                }
                            }
                        }
                    }
                }
                // Only @nTemplateID and @sUserID are bound, because the old ID was used only in
                // the two reads above. A null ID or user is sent as an empty string.
                IDbDataParameter[] oParam = new IDbDataParameter[2];
                oParam[0] = oConn.GetINParameter("@nTemplateID", nTemplateID ?? "", DbType.String);
                oParam[1] = oConn.GetINParameter("@sUserID", sUserID ?? "", DbType.String);
                // The delete and all inserts go in one ExecuteSQL call, with no explicit
                // transaction opened here.
                if (oConn.ExecuteSQL(SQL.ToString(), oParam) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Replaces the new template's deal-mapping rows with copies of the old template's rows,
        /// using one batch of a delete followed by INSERT ... SELECT. Null arguments become empty
        /// strings, and the result is ExecuteSQL's return value.
        /// </summary>
        public bool DB_copyto_CustGridMap(string oTemplateID, string nTemplateID, string sessionuserid)
        {
            try
            {
                SQL = new StringBuilder();
                IDbDataParameter[] oParam = new IDbDataParameter[3];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Deleting first makes a repeat call replace the earlier copies instead of
                // duplicating them. If the old and new IDs are equal, the rows are deleted before
                // the SELECT reads them, so nothing is copied back.
                SQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping   WITH (ROWLOCK)");
                SQL.AppendLine("Where " + "UDM_Template_ID=@nTemplateID");

                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping WITH (ROWLOCK)  ");
                SQL.AppendLine("(UDM_Type,UDM_FieldName,UDM_DisplayName,UDM_Active_YN,UDM_Template_ID,UDM_UCPMode,UDM_Created_By,UDM_Created_At,UDM_Mode)");
                // Only the template ID, creator and created time change; every other column is
                // taken from the source row.
                SQL.AppendLine(" SELECT UDM_Type,UDM_FieldName,UDM_DisplayName,UDM_Active_YN,@nTemplateID,UDM_UCPMode,@sessionuserid,getdate(),UDM_Mode FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping  WITH (NOLOCK) ");
                SQL.AppendLine("where UDM_Template_ID= @oTemplateID");
                oParam[0] = oConn.GetINParameter("@nTemplateID", nTemplateID ?? "", DbType.String);
                oParam[1] = oConn.GetINParameter("@sessionuserid", sessionuserid ?? "", DbType.String);
                oParam[2] = oConn.GetINParameter("@oTemplateID", oTemplateID ?? "", DbType.String);


                if ((oConn.ExecuteSQL(SQL.ToString(), oParam) == true))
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
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Copies the old template's field-to-tab rows under the new ID inside an explicit
        /// transaction. It commits when ExecuteSQL returns true and rolls back when it returns
        /// false. Nothing is deleted first, so rows already under the new ID stay next to the
        /// copies. A null id throws at ToString inside the try and surfaces as a FaultException.
        /// </summary>
        internal bool DB_copyTo_fieldvstab(string oldid, string newid, string sessionuserid)

        {
            try
            {
                SQL = new StringBuilder();
                IDbDataParameter[] oParam = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Field_Tab_Mapping WITH (ROWLOCK)  ");
                SQL.AppendLine("(UFTM_Field_Name,UFTM_Tab_Display_Name,UFTM_Tab_Name,UFTM_Button_Id,UFTM_Buttons,UFTM_action,UFTM_Message_Text,UFTM_Created_At,UFTM_Template_Id,UFTM_Created_By,UFTM_Active_YN)");
                // Only the template ID and created time change. UFTM_Created_By is kept from the
                // source row, and the caller's user ID is not used.
                SQL.AppendLine("SELECT UFTM_Field_Name,UFTM_Tab_Display_Name,UFTM_Tab_Name,UFTM_Button_Id,UFTM_Buttons,UFTM_action,UFTM_Message_Text,getdate(),@newId,UFTM_Created_By,UFTM_Active_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Field_Tab_Mapping WITH (NOLOCK)  ");
                SQL.AppendLine("where UFTM_Template_Id = @oldId");
                oParam[0] = oConn.GetINParameter("@newId", newid.ToString(), DbType.String);
                oParam[1] = oConn.GetINParameter("@oldId", oldid.ToString(), DbType.String);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if ((oConn.ExecuteSQL(SQL.ToString(), oParam) == true))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }


        #region BulkCopy_Buttons
        /// <summary>
        /// Returns every active 'Tab' row of the intersection field master, sorted by display name.
        /// </summary>
        public DataTable DB_Get_Tabs()
        {
            SQL = new StringBuilder();
            // SQL and oConn are assigned before the try, so a failure while getting the accessor
            // escapes as its own exception rather than as a FaultException.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                SQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master  WITH (NOLOCK) ");
                SQL.AppendLine("where UCIF_Misc1 = 'Tab' and UCIF_Active_YN = 'Y' order by UCIF_Display_Name");
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Lists every active button whose UCIF_Misc2 equals the tab name, with its mapping for one
        /// queue if there is one. The queue test sits in the left join's ON clause, not the WHERE
        /// clause. So a button with no mapping for that queue still appears, with Sr_no,
        /// QBM_INVisible, QBM_ReadOnly and QBM_Queue_ID null.
        /// </summary>
        public DataTable DB_Get_BUTTONNAMES(string strTabName, string QueueID)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // Sr_no is the mapping's QBM_ID, Button is the field name and Name is the button's
                // display name.
                SQL.AppendLine("SELECT uq.QBM_ID as Sr_no,UCIF_Field_Name AS Button,QBM_INVisible,QBM_ReadOnly,UCIF_Display_Name as 'Name',QBM_Queue_ID");
                SQL.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master UFM  WITH (NOLOCK)");
                SQL.AppendLine("left outer JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Queue_Button_Mapping UQ ON UFM.UCIF_Field_Name = UQ.QBM_ButtonName ");
                // When QueueID is exactly the text 'System.Data.DataRowView', the join matches
                // queue '0' instead; @QueueID is still bound below but goes unused. A null QueueID
                // passes this test and is bound as an empty string.
                if (QueueID != "System.Data.DataRowView")
                {
                    SQL.AppendLine("and UQ.QBM_Queue_ID= @QueueID");
                }
                else
                {
                    SQL.AppendLine("and UQ.QBM_Queue_ID='0'");
                }
                SQL.AppendLine("WHERE UCIF_Misc1 = 'Button'");
                SQL.AppendLine("AND UCIF_Active_YN = 'Y'");
                SQL.AppendLine("AND UCIF_Misc2 = @strTabName");

                List<IDbDataParameter> oParam = new List<IDbDataParameter>();
                if (QueueID == null)
                {
                    oParam.Add(oConn.GetINParameter("@QueueID", "", DbType.String));
                }
                else
                {
                    oParam.Add(oConn.GetINParameter("@QueueID", QueueID, DbType.String));
                }

                oParam.Add(oConn.GetINParameter("@strTabName", strTabName, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), oParam.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns a template's button mappings with the queue name and the display names of the
        /// tab and the button, ordered by tab and then queue name. The inner joins drop any mapping
        /// whose button, tab or queue has no matching master row.
        /// </summary>
        public DataTable DB_Get_MappingDetails(string strTemplateCode)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                SQL.AppendLine("SELECT QBM_Queue_ID,QM_Name ,UM.UCIF_Display_Name AS TabName,UI.UCIF_Display_Name AS ButtonName,QBM_ReadOnly,QBM_INVisible from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Queue_Button_Mapping  WITH (NOLOCK)");
                // The master table is joined twice: UI resolves the button name here and UM
                // resolves the tab name below. Text after -- is a SQL comment, so only the
                // button-name match applies, and AppendLine's line break ends the comment before
                // the next JOIN.
                SQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master UI  WITH (NOLOCK) ON QBM_ButtonName = UI.UCIF_Field_Name  --and  QBM_TabName=UCIF_Field_Name ");
                SQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master UM  WITH (NOLOCK) ON QBM_TabName = UM.UCIF_Field_Name ");
                SQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  WITH (NOLOCK) ON QBM_Queue_ID = QM_ID ");
                SQL.AppendLine("where QBM_Template_ID= @strTemplateCode ");
                SQL.AppendLine("order by TabName,QM_Name");
                List<IDbDataParameter> oParam = new List<IDbDataParameter>();
                oParam.Add(oConn.GetINParameter("@strTemplateCode", strTemplateCode, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), oParam.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Saves the DTOs in array order. A row is updated by QBM_ID when that ID is set and
        /// Check_QueueButton finds it; otherwise a new row is inserted. Each row runs as its own
        /// statement, and the first ExecuteSQL that returns false ends the call with false. Earlier
        /// rows stay written, because no transaction spans the loop. An empty array returns true
        /// without touching the table.
        /// </summary>
        public bool Add_ButtonQueue(QueueButtonMapping_DTO[] struct_QueueButtonMapping, string QueueName)
        {
            this.bExists = false;
            SQL = new StringBuilder();
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                int i;
                List<IDbDataParameter> oParam = new List<IDbDataParameter>();

                // A null array throws here inside the try and surfaces as a FaultException.
                for (i = 0; i <= struct_QueueButtonMapping.Length - 1; i++)
                {
                    bExists = false;
                    // A null or empty QBM_ID means a new row, so no lookup is made.
                    if (string.IsNullOrEmpty(struct_QueueButtonMapping[i].QBM_ID) == true)
                    {
                        bExists = false;
                    }
                    else
                    {
                        // Check_QueueButton replaces oConn and sets SQL to null in its finally.
                        // That is why each branch below creates a fresh StringBuilder after this
                        // call.
                        if (Check_QueueButton(struct_QueueButtonMapping[i].QBM_ID) == true)
                        {
                            bExists = true;
                        }
                        else
                        {
                            bExists = false;
                        }
                    }

                    if (bExists == true)
                    {
                        SQL = new StringBuilder();
                        //Updating recors if that is existing
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Queue_Button_Mapping WITH (ROWLOCK)  ");
                        SQL.AppendLine("SET QBM_Queue_ID = @QBM_Queue_ID");
                        SQL.AppendLine(",QBM_ButtonName= @QBM_ButtonName");
                        SQL.AppendLine(",QBM_TabName= @QBM_TabName");
                        SQL.AppendLine(",QBM_Template_ID= @QBM_Template_ID ");
                        SQL.AppendLine(",QBM_Created_By= @QBM_Created_By");
                        SQL.AppendLine(",QBM_Created_At=getDate()");
                        SQL.AppendLine(",QBM_Active_YN= @QBM_Active_YN");
                        SQL.AppendLine(",QBM_INVisible= @QBM_INVisible");
                        SQL.AppendLine(",QBM_ReadOnly= @QBM_ReadOnly");
                        SQL.AppendLine(",QBM_Misc1= @QBM_Misc1");
                        SQL.AppendLine(",QBM_Misc2= @QBM_Misc2");
                        SQL.AppendLine(",QBM_Misc3= @QBM_Misc3");
                        SQL.AppendLine(",QBM_Misc4= @QBM_Misc4");
                        SQL.AppendLine(",QBM_Misc5= @QBM_Misc5");
                        // The update rewrites every column. This includes created-by and
                        // created-at, which are reset to the DTO's user and the current server
                        // time.
                        SQL.AppendLine(" WHERE " + "QBM_ID = @QBM_ID");

                        oParam.Add(this.oConn.GetINParameter("@QBM_Queue_ID", struct_QueueButtonMapping[i].QBM_Queue_ID, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_ButtonName", struct_QueueButtonMapping[i].QBM_ButtonName, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_TabName", struct_QueueButtonMapping[i].QBM_TabName, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_Template_ID", struct_QueueButtonMapping[i].QBM_Template_ID, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_Created_By", struct_QueueButtonMapping[i].QBM_Created_By, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_Active_YN", struct_QueueButtonMapping[i].QBM_Active_YN, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_INVisible", struct_QueueButtonMapping[i].QBM_INVisible, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_ReadOnly", struct_QueueButtonMapping[i].QBM_ReadOnly, System.Data.DbType.String));
                        // A null Misc value is sent as an empty string, so these columns are
                        // stored as '' rather than NULL; the other fields are passed as given.
                        if (struct_QueueButtonMapping[i].QBM_Misc1 == null)
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc1", "", System.Data.DbType.String));
                        }
                        else
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc1", struct_QueueButtonMapping[i].QBM_Misc1, System.Data.DbType.String));
                        }
                        if (struct_QueueButtonMapping[i].QBM_Misc2 == null)
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc2", "", System.Data.DbType.String));
                        }
                        else
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc2", struct_QueueButtonMapping[i].QBM_Misc2, System.Data.DbType.String));
                        }
                        if (struct_QueueButtonMapping[i].QBM_Misc3 == null)
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc3", "", System.Data.DbType.String));
                        }
                        else
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc3", struct_QueueButtonMapping[i].QBM_Misc3, System.Data.DbType.String));
                        }
                        if (struct_QueueButtonMapping[i].QBM_Misc4 == null)
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc4", "", System.Data.DbType.String));
                        }
                        else
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc4", struct_QueueButtonMapping[i].QBM_Misc4, System.Data.DbType.String));
                        }
                        if (struct_QueueButtonMapping[i].QBM_Misc5 == null)
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc5", "", System.Data.DbType.String));
                        }
                        else
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc5", struct_QueueButtonMapping[i].QBM_Misc5, System.Data.DbType.String));
                        }

                        oParam.Add(this.oConn.GetINParameter("@QBM_ID", struct_QueueButtonMapping[i].QBM_ID, System.Data.DbType.String));
                    }
                    else
                    {
                        // A row whose nonempty QBM_ID was not found also ends up here. The insert
                        // doesn't list QBM_ID, so that ID isn't used for the new row.
                        SQL = new StringBuilder();
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Queue_Button_Mapping WITH (ROWLOCK)  ");
                        SQL.AppendLine("(QBM_Queue_ID,QBM_TabName,QBM_ButtonName,QBM_Template_ID,QBM_Created_By,");
                        SQL.AppendLine(" QBM_Created_At,QBM_Active_YN,QBM_INVisible,QBM_ReadOnly,QBM_Misc1,QBM_Misc2,QBM_Misc3,QBM_Misc4,QBM_Misc5) VALUES (");
                        SQL.AppendLine("@QBM_Queue_ID");
                        SQL.AppendLine(",@QBM_TabName , @QBM_ButtonName");
                        SQL.AppendLine(",@QBM_Template_ID, @QBM_Created_By, getdate(), @QBM_Active_YN, @QBM_INVisible, @QBM_ReadOnly, @QBM_Misc1");
                        SQL.AppendLine(", @QBM_Misc2, @QBM_Misc3, @QBM_Misc4, @QBM_Misc5 )");

                        oParam.Add(this.oConn.GetINParameter("@QBM_Queue_ID", struct_QueueButtonMapping[i].QBM_Queue_ID, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_TabName", struct_QueueButtonMapping[i].QBM_TabName, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_ButtonName", struct_QueueButtonMapping[i].QBM_ButtonName, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_Template_ID", struct_QueueButtonMapping[i].QBM_Template_ID, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_Created_By", struct_QueueButtonMapping[i].QBM_Created_By, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_Active_YN", struct_QueueButtonMapping[i].QBM_Active_YN, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_INVisible", struct_QueueButtonMapping[i].QBM_INVisible, System.Data.DbType.String));
                        oParam.Add(this.oConn.GetINParameter("@QBM_ReadOnly", struct_QueueButtonMapping[i].QBM_ReadOnly, System.Data.DbType.String));
                        if (struct_QueueButtonMapping[i].QBM_Misc1 == null)
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc1", "", System.Data.DbType.String));
                        }
                        else
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc1", struct_QueueButtonMapping[i].QBM_Misc1, System.Data.DbType.String));
                        }
                        if (struct_QueueButtonMapping[i].QBM_Misc2 == null)
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc2", "", System.Data.DbType.String));
                        }
                        else
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc2", struct_QueueButtonMapping[i].QBM_Misc2, System.Data.DbType.String));
                        }
                        if (struct_QueueButtonMapping[i].QBM_Misc3 == null)
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc3", "", System.Data.DbType.String));
                        }
                        else
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc3", struct_QueueButtonMapping[i].QBM_Misc3, System.Data.DbType.String));
                        }
                        if (struct_QueueButtonMapping[i].QBM_Misc4 == null)
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc4", "", System.Data.DbType.String));
                        }
                        else
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc4", struct_QueueButtonMapping[i].QBM_Misc4, System.Data.DbType.String));
                        }
                        if (struct_QueueButtonMapping[i].QBM_Misc5 == null)
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc5", "", System.Data.DbType.String));
                        }
                        else
                        {
                            oParam.Add(this.oConn.GetINParameter("@QBM_Misc5", struct_QueueButtonMapping[i].QBM_Misc5, System.Data.DbType.String));
                        }
                    }

                    // Each row's statement runs with its own parameters: the next row starts a new
                    // statement. Any exception is turned into a FaultException with the innermost
                    // message.
                    if (this.oConn.ExecuteSQL(SQL.ToString(), oParam.ToArray()) == false)
                    {
                        return false;
                    }
                    // oParam is reused across rows. Without this clear, the next statement would
                    // also carry the previous row's parameters under the same names.
                    oParam.Clear();
                }
                return true;
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Returns true when UCP_Queue_Button_Mapping has a row whose QBM_ID equals the argument.
        /// It replaces oConn, and in finally it disposes the table and sets the shared SQL field to
        /// null, so a caller loses any text it had built in SQL before the call.
        /// </summary>
        public bool Check_QueueButton(string QueueID)
        {
            DataTable dtGetQueueMaster = new DataTable();
            try
            {
                SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Queue_Button_Mapping WITH (NOLOCK)");
                SQL.AppendLine("WHERE QBM_ID= @QueueID");
                SQL.AppendLine();

                List<IDbDataParameter> oParam = new List<IDbDataParameter>();
                oParam.Add(this.oConn.GetINParameter("@QueueID", QueueID, System.Data.DbType.String));
                dtGetQueueMaster = oConn.GetDataTable(SQL.ToString(), oParam.ToArray());

                // The null test guards the Rows access; any returned row, active or not, counts as
                // existing.
                if (dtGetQueueMaster != null && dtGetQueueMaster.Rows.Count > 0)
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
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The finally also runs after a return or a throw, so the table is disposed and
                // SQL is cleared on every path.
                if (dtGetQueueMaster != null)
                {
                    dtGetQueueMaster.Dispose();
                }
                SQL = null;
            }
        }
        #endregion
    }
}
