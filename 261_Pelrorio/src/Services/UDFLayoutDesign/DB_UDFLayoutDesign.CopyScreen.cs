/*
 * Copies a UDF screen layout's configuration from one template ID to another, and lists workflow
 * buttons for the layout designer. It does this by building Transact-SQL text and running it
 * through an accessor from PELRORIO_DB_FACTORY. The copy methods share one pattern: delete the
 * target template's rows, then re-insert rows from the source template with the template column
 * set to the new ID. They do this either as one INSERT…SELECT or as one INSERT per row read into a
 * DataTable. Every caller-supplied or copied value passes through QuoteSqlText, and ID lists
 * through ToSqlInList, before being spliced into the text. The methods reuse the class's SQL
 * builder and oConn accessor fields, so concurrent calls on one instance would overwrite each
 * other's builder and connection.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UDFLayoutDesign
{
    internal partial class DB_UDFLayoutDesign
    {
        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in a SQL literal; for
        /// example O'Neil becomes O''Neil. Null stays null, and StringBuilder.Append and string
        /// concatenation treat null as empty, so a null ID ends up as ''.
        /// </summary>
        private static string QuoteSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into the body of a SQL IN (...) clause. Each item is
        /// trimmed and, if wrapped in single quotes, unwrapped with doubled quotes collapsed. It is
        /// then written as a bare number when long.TryParse accepts it, or otherwise re-quoted
        /// through QuoteSqlText. Example: "12, 'a''b', x" yields 12,'a''b','x'. Splitting happens
        /// before unwrapping, so a comma inside quotes still separates items. Null or empty input
        /// yields a single '' item.
        /// </summary>
        private static string ToSqlInList(string csv)
        {
            StringBuilder list = new StringBuilder();
            foreach (string item in (csv ?? string.Empty).Split(','))
            {
                string value = item.Trim();
                // The length check of two keeps a lone quote character from counting as both the
                // opening and the closing quote.
                if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                {
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                }
                if (list.Length > 0)
                {
                    list.Append(',');
                }
                long number;
                // Numeric items go out unquoted, e.g. " 42 " gives 42 and "-7" gives -7; a number
                // too large for long falls through to the quoted branch.
                if (long.TryParse(value, out number))
                {
                    list.Append(number);
                }
                else
                {
                    list.Append('\'').Append(QuoteSqlText(value)).Append('\'');
                }
            }
            return list.ToString();
        }

        #region UDF_Layout_Design_Screen
        /// <summary>
        /// Returns the workflow buttons linked to a template as a UNION of two SELECTs with the
        /// same eight columns. The first half lists buttons with no UDF_META_DATA row of type 'WFL
        /// BUTTON' for the template. The second lists those that have one, showing the UDF
        /// Field_name as WB_Code and prefixing DisplayName with 'UDF : '. Both halves require an
        /// active workflow map row and a non-null WT_Hedging_Type.
        /// </summary>
        internal DataTable GetFillWFLButton(string TemplateID)
        { 
            try
            {
               SQL = new StringBuilder();
                // DisplayName joins type code, hedging type and caption with " : " after rewriting
                // 'Workflow' and 'Blotter' in the type code to 'WF'. For example, type code
                // "Blotter Entry", hedging type "Cash" and caption "Approve" give "WF Entry : Cash
                // : Approve".
                SQL.Append("SELECT WB_Code as WB_Code,WB_Caption,replace(replace (WB_Workflow_Type_Code, 'Workflow','WF'),'Blotter','WF') + ' : ' + WT_Hedging_Type + ' : ' + WB_Caption as DisplayName, WT_Hedging_Type ");
                SQL.Append(",WB_ID,WB_Workflow_Type_Code, WB_Workflow_Type_ID, WT_Workflow_Name ");
                // Each table name is qualified with the common database name and followed by the
                // fragment returned by DB_Com_Methods.WNLC().
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map TM ").Append(DB_Com_Methods.WNLC());
                // Workflow type IDs are matched as text, so the map's numeric-side ID is converted
                // to NVARCHAR before comparing with WB_Workflow_Type_ID.
                SQL.Append("ON WB.WB_Workflow_Type_ID = convert(NVARCHAR, TM.WT_Workflow_Type_ID)");
                SQL.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC());
                SQL.Append("ON WB_Workflow_Type_ID = convert(NVARCHAR, WTM_ID) ");
                // The template ID is compared as quoted text against WT_Template_ID converted to
                // nvarchar.
                SQL.Append("Where convert(nvarchar,TM.WT_Template_ID)= '" + QuoteSqlText(TemplateID) + "' ");
                SQL.AppendLine("and WT_Active_YN='Y' ");
                SQL.AppendLine("AND WT_Hedging_Type IS NOT NULL ");
                // This NOT IN keeps a button out of the first half once a UDF field references its
                // code, so such a button is returned only by the second SELECT.
                SQL.AppendLine("AND WB_Code NOT IN (SELECT Reference FROM UDF_META_DATA WITH(NOLOCK) WHERE field_pelrorio_type = 'WFL BUTTON' AND template_id = '" + QuoteSqlText(TemplateID) + "') ");              
                // UNION also drops any rows that would be identical across the two halves.
                SQL.AppendLine("UNION");
                SQL.Append("SELECT Field_name as WB_Code,WB_Caption,'UDF : '+  replace(replace (WB_Workflow_Type_Code, 'Workflow','WF'),'Blotter','WF') + ' : ' + WT_Hedging_Type + ' : ' + WB_Caption as DisplayName, WT_Hedging_Type ");
                SQL.Append(",WB_ID,WB_Workflow_Type_Code, WB_Workflow_Type_ID, WT_Workflow_Name ");
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map TM ").Append(DB_Com_Methods.WNLC());
                SQL.Append("ON WB.WB_Workflow_Type_ID = convert(NVARCHAR, TM.WT_Workflow_Type_ID)");
                SQL.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC());
                SQL.Append("ON WB_Workflow_Type_ID = convert(NVARCHAR, WTM_ID) ");
                // The inner join keeps only buttons referenced by a 'WFL BUTTON' UDF field of this
                // template, giving one output row per referencing field.
                SQL.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA UDF  ").Append(DB_Com_Methods.WNLC());
                SQL.Append("ON WB_Code = UDF.Reference AND UDF.field_pelrorio_type = 'WFL BUTTON' AND UDF.template_id = '" + QuoteSqlText(TemplateID) + "' ");
                SQL.Append("Where convert(nvarchar,TM.WT_Template_ID)= '" + QuoteSqlText(TemplateID) + "' ");
                SQL.AppendLine("and WB_Active_YN='Y' ");
                SQL.AppendLine("and WT_Active_YN='Y' ");
                SQL.AppendLine("AND WT_Hedging_Type IS NOT NULL ");

                // The finished text runs through the accessor for DBN.CommonDBName, and the result
                // set comes back as a DataTable.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The shared SQL field is cleared in finally, so this happens after both success
                // and failure.
                SQL = null;
            }

        }
        #endregion

        /// <summary>
        /// This Method will Copy the data from table UCP_FUNCTION_DEFINITION when UDF was Copied. 
        /// </summary>
        /// <returns> true or false</returns>
        #region copyScreen
        public Boolean DB_CopyFunctionDefinition(string oTemplateID,string nTemplateID,string sUserID, string sFunctionID, Boolean bDeleteFlag)
        {
            // Copies the selected function definitions of oTemplateID into nTemplateID in one
            // batch. sFunctionID is a comma-separated list of UFD_ID values that ToSqlInList turns
            // into an IN list. When bDeleteFlag is true, every existing definition of the new
            // template is deleted first, not only the selected ones; otherwise the copies are
            // added beside existing rows. The return value is that of the single ExecuteSQL call.
            DataTable dCopyFunction = new DataTable();
            try
            {

                // Both the read and the later write batch go through this same shared accessor.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                SQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_FUNCTION_DEFINITION  WITH (NOLOCK)");
                // With sFunctionID "3,5" the filter becomes UFD_ID in(3,5).
                SQL.AppendLine(" Where UFD_Template_Id='" + QuoteSqlText(oTemplateID) + "' and UFD_ID in(" + ToSqlInList(sFunctionID) + ")");

                dCopyFunction = oConn.GetDataTable(SQL.ToString());


                // A fresh builder drops the SELECT so that only the delete and insert statements
                // are executed.
                SQL = new StringBuilder();

                // The delete goes at the start of the batch, so it runs before the inserts and
                // cannot remove the new copies.
                if (bDeleteFlag == true)
                {
                     SQL.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_FUNCTION_DEFINITION  WITH (ROWLOCK)");
                     SQL.AppendLine(" Where UFD_Template_Id='" + QuoteSqlText(nTemplateID) + "'");
                }


                
                // One INSERT statement per source row is appended, and all of them reach the
                // database together in one ExecuteSQL call.
                for (int i = 0; i < dCopyFunction.Rows.Count; i++)
                {

                    SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_FUNCTION_DEFINITION WITH (ROWLOCK) (");
                    SQL.AppendLine("UFD_Template_ID");
                    SQL.AppendLine(",UFD_Function_Type");
                    SQL.AppendLine(",UFD_Function_Name");
                    SQL.AppendLine(",UFD_Function_Description");
                    SQL.AppendLine(",UFD_Function_Output_Form");
                    SQL.AppendLine(",UFD_Target_Field");
                    SQL.AppendLine(",UFD_Misc1");
                    SQL.AppendLine(",UFD_Active_YN");
                    SQL.AppendLine(",UFD_Created_At");
                    SQL.AppendLine(",UFD_Created_By");
                    SQL.AppendLine(",UFD_Function_Prototype");
                    SQL.AppendLine(",UFD_DB_Name");
                    SQL.AppendLine(",UFD_Class_Name");
                    SQL.AppendLine(",UFD_Event");
                    SQL.AppendLine(",UFD_CSV_Input");
                    SQL.AppendLine(",UFD_Tab_Name");
                    SQL.AppendLine(",UFD_Tab_Type");
                    SQL.AppendLine(",UFD_Mode");
                    SQL.AppendLine(",UFD_Cascade_YN");
                    SQL.AppendLine(",UFD_Execution");
                    SQL.AppendLine(",UFD_Reference_Object_CSV");
                    SQL.AppendLine(",Restrict_WFL_Button");
                    SQL.AppendLine(",UFD_Remote_Acnt_LogIN");
                    SQL.AppendLine(")");
                    SQL.AppendLine("values(");
                    // The template column takes the new ID, and the other copied columns come from
                    // the source row as quoted text, with DBNull becoming an empty string through
                    // ToString.
                    SQL.Append("'").Append(QuoteSqlText(nTemplateID)).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Function_Type"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Function_Name"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Function_Description"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Function_Output_Form"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Target_Field"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Misc1"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Active_YN"].ToString())).AppendLine("'");
                    // The creation time is the database server's current time and the creator is
                    // sUserID, not the source row's values.
                    SQL.Append(",").Append("getdate()");
                    SQL.Append(",'").Append(QuoteSqlText(sUserID)).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Function_Prototype"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_DB_Name"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Class_Name"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Event"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_CSV_Input"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Tab_Name"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Tab_Type"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Mode"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Cascade_YN"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Execution"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Reference_Object_CSV"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["Restrict_WFL_Button"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyFunction.Rows[i]["UFD_Remote_Acnt_LogIN"].ToString())).AppendLine("'");
                    SQL.AppendLine(")");
                }
                
                // If no rows were read and bDeleteFlag is false, the text passed here is empty.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                
                // GetBaseException unwraps nested exceptions, so the service fault carries the
                // innermost exception's message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            
        }

        /// <summary>
        /// This method is used to Check wheather the CloneField/CloneSum exists in Master UDF Repository.
        /// </summary>
        public Boolean Check_CloneFieldOfIntersectionMapping(string sCloneFieldName, string sTemplateID, string sCloneSum)
        {
            // Returns true when the template has at least one active field (Active_YN 'Y' or null)
            // matching the given names. Each non-empty name adds its own Field_Name equality, so
            // with both names given a row must equal both, which holds only when they are the same
            // name. With both names empty, any active field of the template gives true.
            StringBuilder ssqlquerychk = new StringBuilder();
            // The accessor is created before the try, so a failure here propagates as is rather
            // than as a FaultException.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtOID = new DataTable("DUMMY");
            try
            {
                ssqlquerychk.AppendLine("SELECT Field_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA  WITH (NOLOCK) ");
                ssqlquerychk.AppendLine(" WHERE template_id ='" + QuoteSqlText(sTemplateID) + "'");
                ssqlquerychk.Append(" AND ISNULL(Active_YN,'Y')='Y' ");

                // Only the empty string skips the filter; a null name passes this test and,
                // because QuoteSqlText returns null, becomes Field_Name=''.
                if (sCloneFieldName != "")
                {
                    ssqlquerychk.AppendLine("AND Field_Name='" + QuoteSqlText(sCloneFieldName) + "'");
                }

                if (sCloneSum != "")
                {
                    ssqlquerychk.AppendLine(" AND Field_Name='" + QuoteSqlText(sCloneSum) + "'");
                }

                // Only the row count matters; the returned Field_Name values are not used.
                dtOID = oConn.GetDataTable(ssqlquerychk.ToString());

                if (dtOID.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                ssqlquerychk = null;
            }
        }

        /// <summary>
        /// This Method will Copy the data from table UCP_intersection_mapping when UDF was Copied. 
        /// </summary>
        public Boolean DB_copyTo_IntersectionField(string oTemplateID, string nTemplateID, string sUserID)
        {
            // Replaces all intersection mappings of nTemplateID with copies of those of
            // oTemplateID, using one DELETE followed by one INSERT per source row, sent as a
            // single batch.
            DataTable dCopyInt = new DataTable("Intersection Mapping");
            // datafound records whether any source row was read, and it decides whether the batch
            // is executed at all.
            Boolean datafound = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_intersection_mapping");
                SQL.AppendLine(" Where Template_Id='" + QuoteSqlText(oTemplateID) + "'");
                dCopyInt = oConn.GetDataTable(SQL.ToString());
                SQL = new StringBuilder();
                // This delete only takes effect if the batch is executed, which requires at least
                // one source row.
                SQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_intersection_mapping  ");
                SQL.AppendLine("Where Template_Id='" + QuoteSqlText(nTemplateID) + "'");
                for (int i = 0; i <= dCopyInt.Rows.Count - 1; i++)
                {
                    SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_intersection_mapping WITH (ROWLOCK) ");
                    SQL.AppendLine("(Intersection_Field,UCP_Clone_Field,Template_ID,UCP_Clone_Sum,UCP_Clone_Count,UCP_Field_Dir,UCP_Sum_Dir,UCP_Count_Dir,Deal_Dir,Field_Visible_YN,Misc1,Misc2,Misc3,Misc4,Misc5,Active_YN,");
                    SQL.AppendLine(" UFD_Mode,UFD_Cascade_YN,application,UCP_Mode,Cascade_YN)");
                    datafound = true;
                    SQL.AppendLine("values(");
                    SQL.Append("'").Append(QuoteSqlText(dCopyInt.Rows[i]["Intersection_Field"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["UCP_Clone_Field"].ToString())).AppendLine("'");
                    // Template_ID is the only column not taken from the source row; every value is
                    // inserted as quoted text, with DBNull becoming ''.
                    SQL.Append(",'").Append(QuoteSqlText(nTemplateID)).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["UCP_Clone_Sum"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["UCP_Clone_Count"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["UCP_Field_Dir"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["UCP_Sum_Dir"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["UCP_Count_Dir"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["Deal_Dir"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["Field_Visible_YN"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["Misc1"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["Misc2"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["Misc3"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["Misc4"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["Misc5"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["Active_YN"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["UFD_Mode"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["UFD_Cascade_YN"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["application"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["UCP_Mode"].ToString())).AppendLine("'");
                    SQL.Append(",'").Append(QuoteSqlText(dCopyInt.Rows[i]["Cascade_YN"].ToString())).AppendLine("'");
                    SQL.Append(")");
                }
                // With no source rows nothing is executed, the new template's existing mappings
                // remain, and false is returned, the same value as a failed execute.
                if (datafound == true)
                {
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        return true;
                    }
                    return false;
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This Method will Copy the data from table ucp_tabcontrol when UDF was Copied. 
        /// </summary>
        public bool DB_CopyTabMapping(string oTemplateID, string nTemplateID, string sUserID)
        {
            try
            {
                // Replaces the tab rows of nTemplateID with those of oTemplateID, using one DELETE
                // and one INSERT…SELECT that substitutes the new template ID, inside a
                // transaction. Creator and creation time are carried over from the source rows. If
                // both IDs are equal, the delete runs first and the insert then finds nothing to
                // copy, leaving the template with no tabs.
                SQL = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol  WITH (ROWLOCK)  ");
                SQL.AppendLine("Where utc_Template_Id='" + QuoteSqlText(nTemplateID) + "'");

                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol WITH (ROWLOCK)  ");
                SQL.AppendLine("(UTC_Tab_Name,UTC_Tab_ID,UTC_Mode,UTC_Created_By,UTC_Created_At,UTC_Active_YN,UTC_Mics1,UTC_Mics2,UTC_Mics3,UTC_Mics4,UTC_Mics5,UTC_Group_Name,UTC_Template_Id,UTC_Type,UTC_QM_ID,UTC_WFM_ID,UTC_Mapping_Type)");
                SQL.AppendLine("select UTC_Tab_Name,UTC_Tab_ID,UTC_Mode,UTC_Created_By,UTC_Created_At,UTC_Active_YN,UTC_Mics1,UTC_Mics2,UTC_Mics3,UTC_Mics4,UTC_Mics5,UTC_Group_Name,'" + QuoteSqlText(nTemplateID) + "',UTC_Type,UTC_QM_ID,UTC_WFM_ID,UTC_Mapping_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol  WITH (NOLOCK) ");
                SQL.AppendLine("where utc_Template_Id = '" + QuoteSqlText(oTemplateID) + "'");
                
                // The transaction begins on the same accessor once the text is complete, so the
                // delete and the insert are sent together under it.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                {
                    // Commit is called only when ExecuteSQL reports success; a false result calls
                    // RollBackTransaction and returns false.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }

                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception ex)
            {
                
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This Method will Copy the data from table UCP_CustomTab when UDF was Copied. 
        /// </summary>
        public bool DB_CopyCustomTab(string oTemplateID, string nTemplateID, string sUserID)
        {
            try
            {
                // Replaces the custom tab rows of the new template with the source template's, as
                // one DELETE plus INSERT…SELECT batch with no explicit transaction. CT_CreatedBy
                // is copied from the source, while CT_CreatedAt is set to the server's current
                // time.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab   WITH (ROWLOCK) ");
                SQL.AppendLine("Where CT_Template_Id='" + QuoteSqlText(nTemplateID) + "'");
                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab WITH (ROWLOCK)  ");
                SQL.AppendLine("(CT_Template_Id,CT_TabName,CT_UCP_CloneOutward,CT_ActiveYN,CT_CreatedBy,CT_CreatedAt,CT_TabId,Tab_Type,CT_UCP_CloneInward,CT_Tab_Field_Name,CT_WebServicePath,CT_UDF_Clone_Field)");
                SQL.AppendLine("select '" + QuoteSqlText(nTemplateID) + "',CT_TabName,CT_UCP_CloneOutward,CT_ActiveYN,CT_CreatedBy,getdate(),CT_TabId,Tab_Type,CT_UCP_CloneInward,CT_Tab_Field_Name,CT_WebServicePath,CT_UDF_Clone_Field FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab WITH (NOLOCK) ");
                SQL.AppendLine("where CT_Template_Id = '" + QuoteSqlText(oTemplateID) + "'");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This Method will Copy the data from table UCP_CustomArray when UDF was Copied. 
        /// </summary>
        public bool DB_CopyCustomArray(string oTemplateID, string nTemplateID, string sUserID)
        {
            try
            {
                // Uses the same delete-then-INSERT…SELECT pattern for custom arrays, but the
                // copies record sUserID as creator and the server's current time as creation time.
                // No explicit transaction is opened.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomArray  WITH (ROWLOCK) ");
                SQL.AppendLine("Where CA_Template_ID='" + QuoteSqlText(nTemplateID) + "'");

                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomArray WITH (ROWLOCK)  ");
                SQL.AppendLine("(CA_Template_ID,CA_TabName,CA_MainCaption,CA_TabSequence,CA_Inter_Inward,CA_Inter_Outward,CA_ActiveYN,CA_CreatedBy,CA_CreatedAt,CA_UCP_Clone_XML_Field,CA_DB_Name,CA_SP_Name,CA_Primary_Key,CA_MaxCustomRowCount)");
                SQL.AppendLine("select '" + QuoteSqlText(nTemplateID) + "',CA_TabName,CA_MainCaption,CA_TabSequence,CA_Inter_Inward,CA_Inter_Outward,CA_ActiveYN,'" + QuoteSqlText(sUserID) + "',getdate(),CA_UCP_Clone_XML_Field,CA_DB_Name,CA_SP_Name,CA_Primary_Key,CA_MaxCustomRowCount  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomArray  WITH (NOLOCK)");
                SQL.AppendLine("where CA_Template_ID = '" + QuoteSqlText(oTemplateID) + "'");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This Method will Copy the data from table UCP_Customer_Grid_Mapping when UDF was Copied. 
        /// </summary>
        public bool DB_copyTo_DynamicCustomerGirdTab(string oTemplateID, string nTemplateID, string sUserID)
        {
            try
            {
                // Replaces the customer grid column mappings of the new template inside a
                // transaction, as DB_CopyTabMapping does. UCGM_CreatedBy is copied from the
                // source, UCGM_CreatedAt is set to the server's current time, and the source read
                // carries a ROWLOCK hint rather than NOLOCK.
                SQL = new StringBuilder();
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (ROWLOCK)  ");
                SQL.AppendLine("Where UCGM_Template_Id='" + QuoteSqlText(nTemplateID) + "'");

                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (ROWLOCK)  ");
                SQL.AppendLine("(UCGM_Display_Name,UCGM_Type,UCGM_NoteDeal_Clmn,UCGM_NoteMaster_Clmn,UCGM_MandatoryYN,UCGM_ReadOnlyYN,UCGM_Cpy_UDF_Field,UCGM_Template_Id,UCGM_Active_YN,UCGM_ColumnType,UCGM_Misc2,UCGM_Misc3,UCGM_Misc4,UCGM_Misc5,UCGM_CreatedBy,UCGM_CreatedAt,UCGM_VisibleYN,UCG_Grid_Type,UCGM_Sourcing_Link,UCGM_Field_Name,UCGM_Column_Sequence,UCGM_Column_Width,UCGM_Default_value)");
                SQL.AppendLine("SELECT UCGM_Display_Name,UCGM_Type,UCGM_NoteDeal_Clmn,UCGM_NoteMaster_Clmn,UCGM_MandatoryYN,UCGM_ReadOnlyYN,UCGM_Cpy_UDF_Field,'" + QuoteSqlText(nTemplateID) + "',UCGM_Active_YN,UCGM_ColumnType,UCGM_Misc2,UCGM_Misc3,UCGM_Misc4,UCGM_Misc5,UCGM_CreatedBy,getdate(),UCGM_VisibleYN,UCG_Grid_Type,UCGM_Sourcing_Link,UCGM_Field_Name,UCGM_Column_Sequence,UCGM_Column_Width,UCGM_Default_value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (ROWLOCK)  ");
                SQL.AppendLine("where UCGM_Template_Id = '" + QuoteSqlText(oTemplateID) + "'");

                // As in DB_CopyTabMapping, a successful execute commits and returns true, while a
                // false result calls RollBackTransaction and returns false.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }

                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion
    }
}
