/*
 * Reads and rewrites the MULFIX layout rows kept in the common database's udf_meta_data table for
 * one template. There are two kinds: header rows tagged Index_Coordinates='HeaderMUL', and field
 * rows whose Index_Coordinates contains 'MULFIX'. Headers saved by DB_Save_Layout_Headers are read
 * back by DB_Get_MULFIX_headers. The 'MULFIX:row:col' tags written by DB_Update_UDF_Meta_Data are
 * what DB_Get_MULFIX_RowsColCount and DB_Get_MULFIX_Fields select, and DB_Update_AllNull deletes
 * both kinds for a template. Every method opens a fresh accessor into oConn and clears oConn and
 * strSQL when it ends, and the three writing methods run their statements inside one transaction
 * on that accessor.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.PelriVo
{

    /// <summary>
    /// This has the table level DB level methods for MULFIX bussiness logic methods
    /// </summary>
    internal class DB_MULFIX
    {
        /// <summary>
        /// Holds the statement being built for the current call. Each method replaces it with a new
        /// builder, sometimes several times for successive statements, and sets it to null in its
        /// finally block.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common database. It is created at the start of each method rather than
        /// kept between calls, and the finally blocks set it back to null.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Getting the layout getailed from Layout MasterDataGrid based on Template ID, and returns the DateTable
        /// </summary>
        /// <param name="Template_ID"></param>
        /// <returns></returns>
        public DataTable DB_Get_MULFIX_headers(string Template_ID)
        {
            DataTable oData = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new System.Text.StringBuilder();
                // Reads the rows written by DB_Save_Layout_Headers. Field_Name carries the header
                // text and Unverified_Report_Sequence carries the column index passed there as
                // clmnIndex, so each returned row is one column header and its position.
                strSQL.Append("select Field_Name,Unverified_Report_Sequence from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data with(nolock)");
                strSQL.Append(" where Index_Coordinates='HeaderMUL' and Template_ID='").Append(Core_String.gFixSQLString(Template_ID)).AppendLine("'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception objEx)
            {
                throw objEx;
            }
            finally
            {
                // Clearing both fields here means a later call on the same instance starts without
                // this call's accessor or statement text.
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Getting the Number of layout counts based on Template ID, and returns the DateTable
        /// </summary>
        /// <param name="Template_ID"></param>
        /// <returns></returns>
        public DataTable DB_Get_MULFIX_RowsColCount(string Template_ID)
        {
            DataTable oData = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new System.Text.StringBuilder();
                // The distinct values are the grid tags that DB_Update_UDF_Meta_Data writes as
                // 'MULFIX:' + rowCnt + ':' + colCnt, so a 3 by 4 grid shows up as 'MULFIX:3:4' and
                // its dimensions can be read from that text. 'HeaderMUL' rows do not contain
                // 'MULFIX' and are left out. A row still holding the bare 'MULFIX' tag from an
                // insert comes back as its own distinct value.
                strSQL.Append("select distinct(Index_Coordinates) from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data with(nolock)");
                strSQL.Append(" where Index_Coordinates like '%MULFIX%' and Template_ID='").Append(Core_String.gFixSQLString(Template_ID)).AppendLine("'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception objEx)
            {
                throw objEx;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Getting the selected layout details from Meta_Data tables based on Template ID, and returns DateTable
        /// </summary>
        /// <param name="Template_ID"></param>
        /// <returns></returns>
        public DataTable DB_Get_MULFIX_Fields(string Template_ID)
        {
            DataTable oData = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new System.Text.StringBuilder();
                // Each field's sequence is its Fixing_Report_Sequence, with REPORT_SEQUENCE used
                // in its place when that column is NULL, returned under the name REPORT_SEQUENCE.
                strSQL.Append("SELECT Field_Name,isnull(Fixing_Report_Sequence,REPORT_SEQUENCE) as [REPORT_SEQUENCE] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA  WITH (NOLOCK)");
                strSQL.Append(" WHERE Template_ID ='").Append(Core_String.gFixSQLString(Template_ID)).AppendLine("'");
                // Keeps only rows with no tab sequence (NULL or empty), a non-empty display name,
                // a fixing sequence other than 0 and a MULFIX tag. Header rows fail the MULFIX
                // test and are never returned here.
                strSQL.AppendLine(" and isnull(tab_Sequence,'')=''");
                strSQL.AppendLine("AND Field_Display_Name <> ''");
                strSQL.AppendLine("AND Fixing_Report_Sequence <> 0 ");
                strSQL.AppendLine("AND Index_Coordinates like '%MULFIX%'");
                strSQL.AppendLine("ORDER BY REPORT_SEQUENCE ASC ");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception objEx)
            {
                throw objEx;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Updating the Meta_Data table based on reset functionality of mulfix, and returns true/false value
        /// </summary>
        /// <param name="Templateid"></param>
        /// <returns></returns>
        public bool DB_Update_AllNull(string Templateid)
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();
                // The transaction is begun before either delete so both statements run in the same
                // transaction, which the finally block ends.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // First removes the header rows that DB_Save_Layout_Headers created for this
                // template.
                strSQL.Append("delete  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data ");
                strSQL.AppendLine("where Index_Coordinates='HeaderMUL'");
                strSQL.Append("and Template_ID='").Append(Core_String.gFixSQLString(Templateid)).AppendLine("'");
                if (oConn.ExecuteSQL(strSQL.ToString()) == true)
                {
                    // Only when the header delete reports success is the builder replaced with the
                    // second delete. That delete removes every row of the template whose
                    // Index_Coordinates contains 'MULFIX', including the 'MULFIX:row:col' rows.
                    strSQL = new System.Text.StringBuilder();
                    strSQL.Append("delete  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data ");
                    strSQL.Append(" where  Template_ID='").Append(Core_String.gFixSQLString(Templateid)).Append("'");
                    strSQL.AppendLine(" AND Index_Coordinates like '%MULFIX%'");
                }
                // Returning from inside the try still runs the finally block, which ends the
                // transaction and clears the fields after the return value has been decided.
                if (oConn.ExecuteSQL(strSQL.ToString()) == true)
                    return true;

                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception objEx)
            {
                // An exception from either statement rolls the transaction back before it is
                // rethrown to the caller.
                oConn.RollBackTransaction(true);
                throw objEx;
            }
            finally
            {
                // Runs on every exit from the try or catch: it ends the transaction started above
                // through CommitTransaction with OnErrorAction.RollBack, then clears both fields.
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Insert the Header details into Meta_Data tables (header row layout) based on the parameters passed 
        /// and returns true/false value
        /// </summary>
        /// <param name="strHeaderText"></param>
        /// <param name="clmnIndex"></param>
        /// <param name="strTemplateId"></param>
        /// <returns></returns>
        public bool DB_Save_Layout_Headers(string strHeaderText, string clmnIndex, string strTemplateId)
        {
            // Placeholder serial number. It reaches the SQL only when Sr_No is not an identity
            // column, and in that case it is first replaced by the value GetNextValue returns.
            string serialno = "-1";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();
                oConn.BeginTransaction(OnErrorAction.RollBack);
                strSQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Meta_Data(");
                // Whether Sr_No is an identity decides whether the code must supply it. The same
                // flag is tested again at the values list, so the Sr_No column and its value
                // appear together or not at all and the two lists stay matched by position.
                bool valisIdentity = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "UDF_Meta_Data", "Sr_No");
                if (!valisIdentity)
                {
                    serialno = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, "UDF_Meta_Data", "Sr_No", PELRORIO_DBN.Instance().CommonDBName).ToString();
                    strSQL.AppendLine(" Sr_No, ");
                }
                // The 16 listed columns pair by position with the value lines below. The header
                // text goes to both Field_Name and Field_Display_Name, the ten columns from
                // Field_Default_Value to RFQ_YN get empty strings, Index_Coordinates gets
                // 'HeaderMUL' and Unverified_Report_Sequence gets clmnIndex. Adding or removing a
                // column here needs a matching value line.
                strSQL.AppendLine(" Field_Name, Template_ID, Field_PelroRio_Type, Field_Display_Name, Field_Default_Value, Field_Visible_YN,UMD_LOG_Display_YN,Share_Ref ,Reference ,FPML_Identifier ,Copy_Direction,LHS_Shadow_Field,Tab_Sequence ,RFQ_YN,Index_Coordinates,Unverified_Report_Sequence ");
                strSQL.AppendLine(" ) Values");
                strSQL.AppendLine(" (");
                if (!valisIdentity)
                {
                    strSQL.AppendLine(serialno + ", ");
                }

                strSQL.AppendLine(" '" + Core_String.gFixSQLString(strHeaderText) + "'");
                strSQL.AppendLine(", '" + Core_String.gFixSQLString(strTemplateId) + "'");
                strSQL.AppendLine(", ''");
                strSQL.AppendLine(", '" + Core_String.gFixSQLString(strHeaderText) + "'");
                strSQL.AppendLine(" , ''");
                strSQL.AppendLine(" , ''");
                strSQL.AppendLine(" , ''");
                strSQL.AppendLine(" , ''");
                strSQL.AppendLine(" , ''");
                strSQL.AppendLine(", ''");
                strSQL.AppendLine(", '' ");
                strSQL.AppendLine(", ''");
                strSQL.AppendLine(", '' ");
                strSQL.AppendLine(", '' ");
                // The 'HeaderMUL' tag is what DB_Get_MULFIX_headers filters on and what
                // DB_Update_AllNull deletes by.
                strSQL.AppendLine(", 'HeaderMUL' ");
                // The column index is stored as the header's position and read back as
                // Unverified_Report_Sequence; for clmnIndex "2" that column becomes '2'.
                strSQL.AppendLine(", '" + Core_String.gFixSQLString(clmnIndex) + "' ");
                strSQL.AppendLine(")");
                // No check for an existing header is made, so saving the same header text twice
                // for a template adds a second 'HeaderMUL' row.
                if (oConn.ExecuteSQL(strSQL.ToString()) == true)
                    return true;
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception objEx)
            {
                oConn.RollBackTransaction(true);
                throw objEx;
            }
            finally
            {
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;
            }
        }

        #region DB_Update_Layout_Fields
        /// <summary>
        /// Insert/Update the details with the parameters passed into Meta_Data table (header row layout)
        /// based on the values of permission access details
        /// </summary>
        /// <param name="Sequence_No"></param>
        /// <param name="field_Name"></param>
        /// <param name="TempalteID"></param>
        /// <param name="rowCnt"></param>
        /// <param name="colCnt"></param>
        /// <returns></returns>
        public bool DB_Update_UDF_Meta_Data(string Sequence_No, string field_Name, string TempalteID, string rowCnt, string colCnt)
        {
            // Used only when Sr_No is not an identity column, in the same way as in
            // DB_Save_Layout_Headers.
            string serialno = "-1";
            DataTable odataTable = new DataTable();
            // Receives the 'MULFIX:row:col' tag built just before the final UPDATE.
            string categoryField = "";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();
                // One transaction covers the lookups, the slot delete, the insert and the final
                // UPDATE, and the finally block ends it.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // First checks whether the template already has a MULFIX row with this display
                // name. If it does, the method goes straight to the UPDATE and only re-tags and
                // re-sequences that row.
                strSQL.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA WITH (NOLOCK)");
                strSQL.Append(" WHERE Field_Display_Name = N'").Append(Core_String.gFixSQLString(field_Name)).AppendLine("' ");
                strSQL.Append(" AND Template_ID = '").Append(Core_String.gFixSQLString(TempalteID)).AppendLine("'");
                strSQL.Append(" AND Index_Coordinates like '%MULFIX%'");

                if (oConn.GetDataTable(strSQL.ToString()).Rows.Count <= 0)
                {
                    strSQL = new System.Text.StringBuilder();
                    // No MULFIX row exists yet, so this looks for the template's 'Deal Entry' row
                    // with the same display name to copy from.
                    strSQL.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA WITH (NOLOCK)");
                    strSQL.Append(" WHERE Field_Display_Name = N'").Append(Core_String.gFixSQLString(field_Name)).AppendLine("' ");
                    strSQL.Append(" AND Template_ID = '").Append(Core_String.gFixSQLString(TempalteID)).AppendLine("'");
                    strSQL.AppendLine(" AND Index_Coordinates='Deal Entry'");
                    odataTable = oConn.GetDataTable(strSQL.ToString());
                    // When a Deal Entry row is found, any MULFIX row already at this
                    // Fixing_Report_Sequence slot is deleted first, so the slot ends up holding
                    // the newly inserted copy.
                    if (odataTable.Rows.Count > 0)
                    {
                        strSQL = new System.Text.StringBuilder();
                        strSQL.Append("delete  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data ");
                        strSQL.Append(" where  Template_ID='").Append(Core_String.gFixSQLString(TempalteID)).Append("'");
                        strSQL.Append(" and Fixing_Report_Sequence='").Append(Core_String.gFixSQLString(Sequence_No)).Append("'");
                        strSQL.AppendLine("AND Index_Coordinates LIKE '%MULFIX%' ");
                        // A failed delete rolls back and returns false before anything is
                        // inserted.
                        if (oConn.ExecuteSQL(strSQL.ToString()) == false)
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                        strSQL = new System.Text.StringBuilder();
                        strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Meta_Data(");
                        // Identity handling matches DB_Save_Layout_Headers: Sr_No is listed and
                        // given a value only when the column is not an identity.
                        bool valisIdentity = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "UDF_Meta_Data", "Sr_No");
                        if (!valisIdentity)
                        {
                            serialno = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, "UDF_Meta_Data", "Sr_No", PELRORIO_DBN.Instance().CommonDBName).ToString();
                            strSQL.AppendLine(" Sr_No, ");
                        }
                        strSQL.AppendLine(" Field_Name, Template_ID, Field_PelroRio_Type, Field_Display_Name, Field_Default_Value, Field_Visible_YN,UMD_LOG_Display_YN,Share_Ref ,Reference ,FPML_Identifier ,Copy_Direction,LHS_Shadow_Field,Tab_Sequence ,RFQ_YN,Index_Coordinates,Unverified_Report_Sequence,Fixing_Report_Sequence ");
                        strSQL.AppendLine(" ) Values");
                        strSQL.AppendLine(" (");
                        if (!valisIdentity)
                        {
                            strSQL.Append(serialno).AppendLine(", ");
                        }
                        // Attributes are copied from the first Deal Entry row found (Rows[0]); if
                        // several rows match, the others are ignored.
                        strSQL.Append(" '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["Field_Name"].ToString())).AppendLine("'");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(TempalteID)).AppendLine("'");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["Field_PelroRio_Type"].ToString())).AppendLine("'");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["Field_Display_Name"].ToString())).AppendLine("'");
                        strSQL.Append(" , '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["Field_Default_Value"].ToString())).AppendLine("'");
                        strSQL.Append(" , '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["Field_Visible_YN"].ToString())).AppendLine("'");
                        strSQL.Append(" , '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["UMD_LOG_Display_YN"].ToString())).AppendLine("'");
                        strSQL.Append(" , '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["Share_Ref"].ToString())).AppendLine("'");
                        strSQL.Append(" , '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["Reference"].ToString())).AppendLine("'");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["FPML_Identifier"].ToString())).AppendLine("'");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["Copy_Direction"].ToString())).AppendLine("' ");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["LHS_Shadow_Field"].ToString())).AppendLine("'");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["Tab_Sequence"].ToString())).AppendLine("' ");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(odataTable.Rows[0]["RFQ_YN"].ToString())).AppendLine("' ");
                        // The copy is tagged plain 'MULFIX', and Sequence_No is written to both
                        // Unverified_Report_Sequence and Fixing_Report_Sequence. The UPDATE after
                        // this branch then replaces the tag with the row and column counts.
                        strSQL.Append(", 'MULFIX' ");
                        strSQL.Append(" ,  '").Append(Core_String.gFixSQLString(Sequence_No)).AppendLine("'");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(Sequence_No)).AppendLine("'");
                        strSQL.AppendLine(")");
                        oConn.ExecuteSQL(strSQL.ToString());
                    }
                    else
                    {
                        strSQL.Append("delete  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data ");
                        strSQL.Append(" where  Template_ID='").Append(Core_String.gFixSQLString(TempalteID)).AppendLine("'");
                        strSQL.Append(" and Fixing_Report_Sequence='").Append(Core_String.gFixSQLString(Sequence_No)).AppendLine("'");
                        strSQL.AppendLine("AND Index_Coordinates LIKE '%MULFIX%' ");
                        if (oConn.ExecuteSQL(strSQL.ToString()) == false)
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                        // Without a Deal Entry source, a placeholder row of type 'TEXT' is
                        // inserted instead, named 'Field' + Sequence_No in both Field_Name and
                        // Field_Display_Name; for Sequence_No "5" both read 'Field5'.
                        strSQL = new System.Text.StringBuilder();
                        strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Meta_Data(");
                        bool valisIdentity = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "UDF_Meta_Data", "Sr_No");
                        if (!valisIdentity)
                        {
                            serialno = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, "UDF_Meta_Data", "Sr_No", PELRORIO_DBN.Instance().CommonDBName).ToString();
                            strSQL.AppendLine(" Sr_No, ");
                        }
                        strSQL.AppendLine(" Field_Name, Template_ID, Field_PelroRio_Type, Field_Display_Name, Field_Default_Value, Field_Visible_YN,UMD_LOG_Display_YN,Share_Ref ,Reference ,FPML_Identifier ,Copy_Direction,LHS_Shadow_Field,Tab_Sequence ,RFQ_YN,Index_Coordinates,Unverified_Report_Sequence,Fixing_Report_Sequence ");
                        strSQL.AppendLine(" ) Values");
                        strSQL.AppendLine(" (");
                        if (!valisIdentity)
                        {
                            strSQL.Append(serialno).AppendLine(", ");
                        }
                        strSQL.Append(" 'Field").Append(Core_String.gFixSQLString(Sequence_No)).AppendLine("'");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(TempalteID)).AppendLine("'");
                        strSQL.AppendLine(", 'TEXT'");
                        strSQL.Append(", 'Field").Append(Core_String.gFixSQLString(Sequence_No)).AppendLine("'");
                        strSQL.AppendLine(" , ''");
                        strSQL.AppendLine(" , 'NNNNNNNN'");
                        strSQL.AppendLine(" , '0'");
                        strSQL.AppendLine(" , ''");
                        strSQL.AppendLine(" , ''");
                        strSQL.AppendLine(", ''");
                        strSQL.AppendLine(", '' ");
                        strSQL.AppendLine(", ''");
                        strSQL.AppendLine(", '' ");
                        strSQL.AppendLine(", '' ");
                        strSQL.Append(", 'MULFIX' ");
                        // The placeholder gets '0' for Unverified_Report_Sequence, unlike the copy
                        // branch, which writes Sequence_No there; Fixing_Report_Sequence still
                        // gets Sequence_No.
                        strSQL.AppendLine(" , '0'");
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(Sequence_No)).AppendLine("'");
                        strSQL.AppendLine(")");
                        oConn.ExecuteSQL(strSQL.ToString());
                    }
                }
                // The final UPDATE runs on every path that gets this far. On the MULFIX rows whose
                // display name equals field_Name, it sets Fixing_Report_Sequence to Sequence_No,
                // LHS_Shadow_Field to 'N' and Index_Coordinates to the grid tag.
                strSQL = new System.Text.StringBuilder();
                strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA WITH(ROWLOCK) ");
                strSQL.AppendLine("SET ");
                strSQL.Append("Fixing_Report_Sequence = '").Append(Core_String.gFixSQLString(Sequence_No)).AppendLine("'");
                strSQL.Append(", LHS_Shadow_Field='N'");
                // For example, rowCnt "3" and colCnt "4" give 'MULFIX:3:4'. The tag still contains
                // 'MULFIX', so the LIKE filters in this class, including
                // DB_Get_MULFIX_RowsColCount, keep finding the row.
                categoryField = "MULFIX:" + rowCnt + ":" + colCnt;
                strSQL.Append(" , Index_Coordinates = '").Append(Core_String.gFixSQLString(categoryField)).AppendLine("'");

                // The placeholder row inserted above has the display name 'Field' + Sequence_No,
                // so this WHERE matches it only when field_Name has exactly that text.
                strSQL.Append(" WHERE Field_Display_Name = N'").Append(Core_String.gFixSQLString(field_Name)).AppendLine("' ");
                strSQL.Append(" AND Template_ID = '").Append(Core_String.gFixSQLString(TempalteID)).AppendLine("'");
                strSQL.Append(" AND Index_Coordinates like '%MULFIX%'");
                if (oConn.ExecuteSQL(strSQL.ToString()) == true)
                    return true;
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception objEx)
            {
                // An exception anywhere in the sequence rolls the transaction back before it is
                // rethrown.
                oConn.RollBackTransaction(true);
                throw objEx;
            }
            finally
            {
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;
            }
        }
        #endregion
    }
}
