/*
 * Reads and writes template field metadata and layout override mappings in the common database.
 * DB_evtfix works on udf_meta_data rows for one template. It lists 'Header' and EVTFIX rows, saves
 * new header rows, copies a 'Deal Entry' row into an EVTFIX row placed at a row and column,
 * promotes staged sequences and deletes a template's layout rows. DB_LayoutOMapping reads layout
 * codes, reads and upserts UCP_layout_Override_Mapping rows, and lists entities, grouped users and
 * logins. Most methods keep the accessor and SQL builder in instance fields and null them in
 * finally, so one instance should not serve overlapping calls.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// Every method is scoped by a template id. Rows are told apart by Index_Coordinates: exactly
    /// 'Header' for saved column headers, exactly 'Deal Entry' for source fields, and any value
    /// containing EVTFIX for placed fields. Placed fields end up as 'EVTFIX:row:col'.
    /// </summary>
    internal class DB_evtfix
    {
        /// <summary>
        /// Rebuilt at the start of each method and set to null in finally, so its content is only
        /// meaningful during a single call.
        /// </summary>
        private StringBuilder strSQL = null;
        /// <summary>
        /// Holds the accessor for the running call. Writers begin and end their transaction through
        /// this same reference, so it must not be replaced between BeginTransaction and the commit
        /// in finally.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        /// <summary>
        /// Returns the column headers saved by DB_Save_Layout_Headers for the template, in stored
        /// column order. Unverified_Report_Sequence holds the column index given at save time, so
        /// headers saved with indexes 2, 0 and 1 come back as 0, 1, 2.
        /// </summary>
        public DataTable DB_Get_evtfix_headers(string Template_ID)
        {
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();
            DataTable oDT = new DataTable();
            try
            {
                // The accessor is chosen by DBN.CommonDBName. The table itself is named as
                // database..table using PELRORIO_DBN's CommonDBName, so the database the query
                // reads comes from the SQL text.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.Append("select Field_Name,Unverified_Report_Sequence from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data with(nolock)");
                // Only the exact value 'Header' matches here, while the EVTFIX methods use a LIKE
                // pattern.
                strSQL.Append(" where Index_Coordinates='Header' and Template_ID=").AppendLine("@Template_ID");
                strSQL.Append(" ORDER BY Unverified_Report_Sequence ");
                oPara.Add(oConn.GetINParameter("@Template_ID", Template_ID, DbType.String));


                // The finally block runs after the table is returned and clears both fields.
                return oConn.GetDataTable(strSQL.ToString(), oPara.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns one row per distinct Index_Coordinates value containing evtfix for the template.
        /// Because DB_Update_UDF_Meta_Data writes 'EVTFIX:row:col', each row is one occupied cell.
        /// For example, three fields at 'EVTFIX:1:1', 'EVTFIX:1:2' and 'EVTFIX:1:2' give two rows,
        /// from which a caller can work out the grid size.
        /// </summary>
        public DataTable DB_Get_evtfix_RowsColCount(string Template_ID)
        {
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();
            DataTable oDT = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.Append("select distinct(Index_Coordinates) from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data with(nolock)");
                // LIKE with leading and trailing wildcards matches the text anywhere in the value,
                // so both a bare 'EVTFIX' and the 'EVTFIX:r:c' form are returned.
                strSQL.Append(" where Index_Coordinates like '%evtfix%' and Template_ID=").AppendLine("@Template_ID");
                oPara.Add(oConn.GetINParameter("@Template_ID", Template_ID, DbType.String));


                return oConn.GetDataTable(strSQL.ToString(), oPara.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the placed EVTFIX fields of the template with the sequence used for the fixing
        /// report, for laying them out in order.
        /// </summary>
        public DataTable DB_Get_evtfix_Fields(string Template_ID)
        {
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();
            DataTable oDT = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.Append("SELECT Field_Name,isnull(Fixing_Report_Sequence,REPORT_SEQUENCE) as [REPORT_SEQUENCE] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA  WITH (NOLOCK)");
                strSQL.Append(" WHERE Template_ID =").AppendLine("@Template_ID");
                // ISNULL turns a null tab sequence into an empty string, so rows with no tab,
                // whether null or '', pass this filter and rows that belong to a tab are left out.
                strSQL.AppendLine(" and isnull(tab_Sequence,'')=''");
                strSQL.AppendLine("AND Field_Display_Name <> ''");
                // A Fixing_Report_Sequence of 0 excludes a field from this list.
                strSQL.AppendLine("AND Fixing_Report_Sequence <> 0 ");
                strSQL.AppendLine("AND Index_Coordinates like '%evtfix%'");
                strSQL.AppendLine("ORDER BY REPORT_SEQUENCE ASC ");
                oPara.Add(oConn.GetINParameter("@Template_ID", Template_ID, DbType.String));

                
                return oConn.GetDataTable(strSQL.ToString(), oPara.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Promotes the staged order: every tab-less row of the template gets REPORT_SEQUENCE set
        /// to its Unverified_Report_Sequence. For example, a header saved with column index 3 reads
        /// REPORT_SEQUENCE 3 afterwards. Returns the ExecuteSQL result, and the change is committed
        /// in finally.
        /// </summary>
        public bool DB_VerifyFields(string Templateid)
        {
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                // The transaction starts before the statement runs, so the rollback calls below
                // and the commit in finally all act on this one update.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                strSQL.Append("update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data ");
                strSQL.AppendLine("set REPORT_SEQUENCE=Unverified_Report_Sequence");
                strSQL.Append("where Template_ID=").AppendLine("@Template_ID");
                // Tab-less here means empty string or null, the same rule DB_Get_evtfix_Fields
                // applies with ISNULL.
                strSQL.Append("AND (Tab_Sequence = '' or Tab_Sequence is null)");
                oPara.Add(oConn.GetINParameter("@Template_ID", Templateid, DbType.String));
                 
                if (oConn.ExecuteSQL(strSQL.ToString(), oPara.ToArray()))
                    return true;
                else
                {
                    // A false result from ExecuteSQL is handled like an error: the transaction is
                    // rolled back before false is returned.
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Rolls back and rethrows, so the caller still sees the failure.
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                // Runs after every exit from the try block, including the rollback paths. This is
                // the only place a successful update is committed.
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;
                
            }
        }

        /// <summary>
        /// Clears the template's layout in one transaction. It first deletes its 'Header' rows,
        /// then every row whose Index_Coordinates contains EVTFIX, and returns whether the last
        /// delete succeeded.
        /// </summary>
        public bool DB_Update_AllNull(string Templateid)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                oConn.BeginTransaction(OnErrorAction.RollBack);

                strSQL.Append("delete  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data ");
                strSQL.AppendLine("where Index_Coordinates='Header'");
                strSQL.Append("and Template_ID=").AppendLine("@Template_ID");
                // Each ExecuteSQL gets a newly built parameter array for the same Templateid.
                if (oConn.ExecuteSQL(strSQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Template_ID", Templateid, DbType.String) }))
                {
                    // The EVTFIX delete statement is only built once the header delete has
                    // reported success. The second ExecuteSQL's result decides the return value
                    // and whether a rollback happens.
                    strSQL = new StringBuilder();
                    strSQL.Append("delete  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..udf_meta_data ");
                    strSQL.Append(" where  Template_ID=").Append("@Template_ID");
                    strSQL.AppendLine(" AND Index_Coordinates like '%EVTFIX%'");
                }
                if (oConn.ExecuteSQL(strSQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Template_ID", Templateid, DbType.String) }))
                    return true;
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;

            }
        }

        /// <summary>
        /// Inserts one 'Header' row for a grid column. The header text fills both Field_Name and
        /// Field_Display_Name, and clmnIndex is stored as Unverified_Report_Sequence.
        /// DB_Get_evtfix_headers reads that value, and DB_VerifyFields later copies it to
        /// REPORT_SEQUENCE. All other listed columns get empty strings.
        /// </summary>
        public bool DB_Save_Layout_Headers(string strHeaderText,string clmnIndex,string strTemplateId)
        {
            string sSrNo = "-1";
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                oConn.BeginTransaction(OnErrorAction.RollBack);

                // AppendLine comes before the database name here, so a line break separates INSERT
                // INTO from the table name; SQL treats it as whitespace.
                strSQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Meta_Data(");
               
                // When Sr_No is not an identity column, the next value is fetched through the same
                // accessor. Sr_No is then added to both the column list and the value list, and
                // these two !blIdenity branches must stay in step so the columns and values line
                // up.
                bool blIdenity = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "UDF_Meta_Data", "Sr_No");
                if (!blIdenity)
                {
                    sSrNo = DB_Com_Methods.GetNextValue(oConn, "UDF_Meta_Data", "Sr_No", PELRORIO_DBN.Instance().CommonDBName).ToString();
                    strSQL.AppendLine(" Sr_No, ");
                }

                strSQL.AppendLine(" Field_Name, Template_ID, Field_PelroRio_Type, Field_Display_Name, Field_Default_Value, Field_Visible_YN,UMD_LOG_Display_YN,Share_Ref ,Reference ,FPML_Identifier ,Copy_Direction,LHS_Shadow_Field,Tab_Sequence ,RFQ_YN,Index_Coordinates,Unverified_Report_Sequence ");
                strSQL.AppendLine(" ) Values");
                strSQL.AppendLine(" (");
                if (!blIdenity)
                {
                    // Written into the statement as a number; the initial "-1" is not used when
                    // the identity is set.
                    strSQL.AppendLine(sSrNo + ", ");
                }

                // The header text passes through Core_String.gFixSQLString and is then placed
                // between quotes as a literal, while the template id and column index are bound
                // parameters.
                strSQL.AppendLine(" '" + Core_String.gFixSQLString(strHeaderText)+"'"); //Field_Name
                strSQL.AppendLine(", @Template_ID"); //Template_ID
                strSQL.AppendLine(", ''"); //Field_PelroRio_Type
                strSQL.AppendLine(", '" + Core_String.gFixSQLString(strHeaderText) + "'"); //Field_Display_Name
                strSQL.AppendLine(" , ''"); //Field_Default_Value
                strSQL.AppendLine(" , ''");//Field_Visible_YN
                strSQL.AppendLine(" , ''"); //UMD_LOG_Display_YN
                strSQL.AppendLine(" , ''"); //Share_Ref
                strSQL.AppendLine(" , ''"); //Reference
                strSQL.AppendLine(" , ''"); //FPML_Identifier
                strSQL.AppendLine(", ''"); //Copy_Direction
                strSQL.AppendLine(", '' "); //LHS_Shadow_Field
                strSQL.AppendLine(", ''"); //Tab_Sequence
                strSQL.AppendLine(", '' "); //RFQ_YN
                strSQL.AppendLine(", 'Header' "); //Index_Coordinates
                // Index_Coordinates is fixed to 'Header' on the line above, which is what
                // DB_Get_evtfix_headers and the first delete in DB_Update_AllNull match.
                strSQL.AppendLine(", @Unverified_Report_Sequence "); //Unverified_Report_Sequence
                strSQL.AppendLine(")");               
                oPara.Add(oConn.GetINParameter("@Template_ID", strTemplateId, DbType.String));
                oPara.Add(oConn.GetINParameter("@Unverified_Report_Sequence", clmnIndex, DbType.String));

                if (oConn.ExecuteSQL(strSQL.ToString(), oPara.ToArray()))
                    return true;
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
                               

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;

            }
        }

        /// <summary>
        /// Places a field on the EVTFIX grid. If the template has no EVTFIX row with this display
        /// name, the field's 'Deal Entry' row is copied as a new EVTFIX row. Then every matching
        /// EVTFIX row gets the new sequence, LHS_Shadow_Field 'N' and coordinates built from rowCnt
        /// and colCnt. If neither kind of row exists, nothing is inserted and the update matches no
        /// rows.
        /// </summary>
        public bool DB_Update_UDF_Meta_Data(string Sequence_No, string field_Name, string TempalteID, string rowCnt,string colCnt)
        {
            string sSrNo = "-1";
            DataTable dtDEntry = new DataTable();
            string Index_Coordinates = "";

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oConn.BeginTransaction(OnErrorAction.RollBack);

                strSQL.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA WITH (NOLOCK)");
                // The display name is written as an N'' Unicode literal after gFixSQLString. All
                // three lookups in this method match it the same way.
                strSQL.Append(" WHERE Field_Display_Name = N'").Append(Core_String.gFixSQLString(field_Name)).AppendLine("' ");
                strSQL.Append(" AND Template_ID = ").AppendLine("@Template_ID");
                strSQL.Append(" AND Index_Coordinates like '%EVTFIX%'");

                // A count of zero means the field has not been placed yet. This runs inside the
                // transaction begun above, but with NOLOCK.
                if (oConn.GetDataTable(strSQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Template_ID", TempalteID, DbType.String) }).Rows.Count <= 0)
                {
                    strSQL = new StringBuilder();
                    strSQL.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA WITH (NOLOCK)");
                    strSQL.Append(" WHERE Field_Display_Name = N'").Append(Core_String.gFixSQLString(field_Name)).AppendLine("' ");
                    strSQL.Append(" AND Template_ID = ").AppendLine("@Template_ID");
                    // Only an exact 'Deal Entry' row can serve as the copy source.
                    strSQL.AppendLine(" AND Index_Coordinates='Deal Entry'");
                    dtDEntry = oConn.GetDataTable(strSQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Template_ID", TempalteID, DbType.String) });

                    // If several 'Deal Entry' rows share the display name, only Rows[0] is copied.
                    if (dtDEntry.Rows.Count > 0)
                    {
                        strSQL = new StringBuilder();
                        strSQL = new StringBuilder();
                        strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Meta_Data(");

                        // Same identity check as in DB_Save_Layout_Headers, so the Sr_No column
                        // and its value appear together or not at all.
                        bool blIdenity = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "UDF_Meta_Data", "Sr_No");
                        if (!blIdenity)
                        {
                            sSrNo = DB_Com_Methods.GetNextValue(oConn, "UDF_Meta_Data", "Sr_No", PELRORIO_DBN.Instance().CommonDBName).ToString();
                            strSQL.AppendLine(" Sr_No, ");
                        }

                        strSQL.AppendLine(" Field_Name, Template_ID, Field_PelroRio_Type, Field_Display_Name, Field_Default_Value, Field_Visible_YN,UMD_LOG_Display_YN,Share_Ref ,Reference ,FPML_Identifier ,Copy_Direction,LHS_Shadow_Field,Tab_Sequence ,RFQ_YN,Index_Coordinates,Unverified_Report_Sequence,Fixing_Report_Sequence ");
                        strSQL.AppendLine(" ) Values");
                        strSQL.AppendLine(" (");
                        if (!blIdenity)
                        {
                            strSQL.Append(sSrNo).AppendLine(", ");
                        }
                        // DBNull.ToString() returns an empty string, so null source columns are
                        // copied as ''.
                        strSQL.Append(" '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["Field_Name"].ToString())).AppendLine("'"); //Field_Name
                        strSQL.Append(", ").AppendLine("@Template_ID"); //Template_ID
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["Field_PelroRio_Type"].ToString())).AppendLine("'"); //Field_PelroRio_Type
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["Field_Display_Name"].ToString())).AppendLine("'"); //Field_Display_Name
                        strSQL.Append(" , '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["Field_Default_Value"].ToString())).AppendLine("'"); //Field_Default_Value
                        strSQL.Append(" , '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["Field_Visible_YN"].ToString())).AppendLine("'");//Field_Visible_YN
                        strSQL.Append(" , '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["UMD_LOG_Display_YN"].ToString())).AppendLine("'"); //UMD_LOG_Display_YN
                        strSQL.Append(" , '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["Share_Ref"].ToString())).AppendLine("'"); //Share_Ref field value
                        strSQL.Append(" , '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["Reference"].ToString())).AppendLine("'"); //Reference field value
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["FPML_Identifier"].ToString())).AppendLine("'"); //FPML_Identifier field value
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["Copy_Direction"].ToString())).AppendLine("' "); //Copy_Direction field value
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["LHS_Shadow_Field"].ToString())).AppendLine("'"); //LHS_Shadow_Field field value
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["Tab_Sequence"].ToString())).AppendLine("' "); //Tab_Sequence field value
                        strSQL.Append(", '").Append(Core_String.gFixSQLString(dtDEntry.Rows[0]["RFQ_YN"].ToString())).AppendLine("' "); //RFQ_YN field value
                        // A bare 'EVTFIX' placeholder that the update below replaces with the full
                        // coordinates. It still matches that update's LIKE filter.
                        strSQL.Append(", 'EVTFIX' "); //Index_Coordinates
                        // Sequence_No is bound once and used for both sequence columns, so a new
                        // row starts with the same unverified and fixing sequence.
                        strSQL.Append(" ,  ").AppendLine("@Sequence_No"); //Unverified_Report_Sequence
                        strSQL.Append(", ").AppendLine("@Sequence_No"); //Fixing_Report_Sequence
                        strSQL.AppendLine(")");
                        // The insert's result is not checked; the outcome of the update that
                        // follows decides the return value.
                        oConn.ExecuteSQL(strSQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Template_ID", TempalteID, DbType.String), oConn.GetINParameter("@Sequence_No", Sequence_No, DbType.String) });
                    }
                }

                // The update runs whether or not a row was just inserted, so calling this again
                // for a placed field only moves it.
                strSQL = new StringBuilder();
                strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA WITH(ROWLOCK) ");
                strSQL.AppendLine("SET ");
                strSQL.Append("Unverified_Report_Sequence = ").AppendLine("@Sequence_No");
                strSQL.Append(", LHS_Shadow_Field='N'");

                // For example, rowCnt "2" and colCnt "3" give 'EVTFIX:2:3'. The value is bound as
                // a parameter, and because it still contains EVTFIX, later lookups and deletes by
                // pattern keep finding the row.
                Index_Coordinates = "EVTFIX:" + rowCnt+":"+colCnt;
                strSQL.Append(" , Index_Coordinates = ").AppendLine("@Index_Coordinates");
                strSQL.Append(" WHERE Field_Display_Name = N'").Append(Core_String.gFixSQLString(field_Name)).AppendLine("' ");
                strSQL.Append(" AND Template_ID = ").AppendLine("@Template_ID");
                // Every EVTFIX row of the template with this display name is updated, so
                // duplicates all move to the same cell.
                strSQL.Append(" AND Index_Coordinates like '%EVTFIX%'");

                if (oConn.ExecuteSQL(strSQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Sequence_No", Sequence_No, DbType.String), oConn.GetINParameter("@Index_Coordinates", Index_Coordinates, DbType.String), oConn.GetINParameter("@Template_ID", TempalteID, DbType.String) }))
                    return true;
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;
            }
        }

    }

    /// <summary>
    /// Methods here turn database errors into FaultException with the innermost exception's
    /// message, except DB_Insert_login_defaults and Check_defaults, which return false, and
    /// DB_get_logins, which rethrows.
    /// </summary>
    public class DB_LayoutOMapping
    {
        private StringBuilder SQL = null;
        private IFINIQDBAccess oConn = null;
        /// <summary>
        /// Holds the upsert decision for the current element in DB_Insert_login_defaults and is
        /// reset at the top of each iteration.
        /// </summary>
        bool bExists = false;
        /// <summary>
        /// Returns the Data_Value of every Common_Data row typed 'UCPLayoutCode'. The query has no
        /// parameters.
        /// </summary>
        public DataTable DB_GetLayoutStyle()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT Data_Value");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK)");
                SQL.AppendLine("where Data_Type='UCPLayoutCode'");

                
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                // GetBaseException walks InnerException to the innermost exception, so only that
                // message reaches the client in the fault.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// get default login parameters
        /// </summary>
        /// <param name="templateid"></param>
        /// <returns>datatable</returns>
        public DataTable Get_defaultLogins(string templateid)
        {
            // Lists every override mapping of the template with its level, target value, layout
            // code, active flag and ULOM_ID. DB_Insert_login_defaults uses ULOM_ID to choose
            // between update and insert.
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();
            SQL = new StringBuilder();
            // The accessor is obtained before the try, so an error from the factory reaches the
            // caller unwrapped rather than as a FaultException.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine(" Select ULOM_Level,ULOM_Target_Value,ULOM_Layout_Code,ULOM_Active_YN,ULOM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_layout_Override_Mapping WITH(NOLOCK) ");
                SQL.AppendLine(" Where ULOM_Template_Id=@ULOM_Template_Id");
                oPara.Add(oConn.GetINParameter("@ULOM_Template_Id", templateid, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), oPara.ToArray());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Update and insert default logins
        /// </summary>
        /// <param name="Struct_defaults"></param>
        /// <param name="UserID"></param>
        /// <returns>boolean value.True if insertion is succesfull else false</returns>
        public bool DB_Insert_login_defaults(LayoutOverrideMapping_GetDefaultLogins[] Struct_defaults,string UserID)
        {
            // Saves an array of override mappings in one transaction. An element whose ULOM_ID is
            // not -1 and is found by Check_defaults is updated; any other element is inserted. The
            // first statement that fails rolls back the whole batch and returns false. An empty
            // array runs no statements and returns true.
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            // BeginTransaction is called before the try, so if it throws, the rollback and the
            // commit in finally are not reached.
            oConn.BeginTransaction(OnErrorAction.RollBack);
            try
            {
                for (int count = 0; count <= Struct_defaults.Length - 1; count++)
                {
                    List<IDbDataParameter> oPara = new List<IDbDataParameter>();
                    bExists = false;
                    // A ULOM_ID of -1 marks an element as new and goes straight to insert.
                    if (Struct_defaults[count].ULOM_ID != -1 && Struct_defaults[count].ULOM_ID.ToString() != "")
                    {
                            // Check_defaults opens its own accessor, so this lookup runs outside
                            // the transaction. It also sets the shared SQL field to null, which is
                            // why both branches below must create a new StringBuilder before
                            // appending.
                            if (Check_defaults(Convert.ToString(Struct_defaults[count].ULOM_ID)))
                            {
                                bExists = true;
                            }
                            else
                            {
                                bExists = false;
                            }
                    }
                    else
                    {
                        bExists = false;
                    }
                    if (bExists)
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_layout_Override_Mapping WITH (ROWLOCK)  ");
                        SQL.AppendLine(" SET ULOM_Template_Id = @ULOM_Template_Id ");
                        SQL.AppendLine(", ULOM_Level= @ULOM_Level ");
                        SQL.AppendLine(", ULOM_Target_Value = @ULOM_Target_Value ");
                        SQL.AppendLine(", ULOM_Layout_Code= @ULOM_Layout_Code ");
                        SQL.AppendLine(", ULOM_Active_YN= @ULOM_Active_YN ");
                        // The update sets every column except creation data, including the
                        // template id, which is taken from the element rather than from the
                        // existing row.
                        SQL.AppendLine(" WHERE ULOM_ID = @ULOM_ID ");

                        oPara.Add(oConn.GetINParameter("@ULOM_Template_Id", Struct_defaults[count].ULOM_Template_Id.ToString(), DbType.String));
                        oPara.Add(oConn.GetINParameter("@ULOM_Level", Struct_defaults[count].ULOM_Level.ToString(), DbType.String));
                        oPara.Add(oConn.GetINParameter("@ULOM_Target_Value", Struct_defaults[count].ULOM_Target_Value.ToString(), DbType.String));
                        oPara.Add(oConn.GetINParameter("@ULOM_Layout_Code", Struct_defaults[count].ULOM_Layout_Code.ToString(), DbType.String));
                        oPara.Add(oConn.GetINParameter("@ULOM_Active_YN", Struct_defaults[count].ULOM_Active_YN.ToString(), DbType.String));
                        oPara.Add(oConn.GetINParameter("@ULOM_ID", Struct_defaults[count].ULOM_ID.ToString(), DbType.String));
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_layout_Override_Mapping WITH (ROWLOCK)  ");
                        SQL.AppendLine("(ULOM_Template_Id,ULOM_Level,ULOM_Target_Value,ULOM_Layout_Code,ULOM_Active_YN, ULOM_Created_At, ULOM_Created_By) VALUES (");
                        SQL.AppendLine(" @ULOM_Template_Id, @ULOM_Level , @ULOM_Target_Value ");
                        SQL.AppendLine(", @ULOM_Layout_Code , @ULOM_Active_YN, @ULOM_Created_At, @ULOM_Created_By )");
                       
                        oPara.Add(oConn.GetINParameter("@ULOM_Template_Id", Struct_defaults[count].ULOM_Template_Id.ToString(), DbType.String));
                        oPara.Add(oConn.GetINParameter("@ULOM_Level", Struct_defaults[count].ULOM_Level.ToString(), DbType.String));
                        oPara.Add(oConn.GetINParameter("@ULOM_Target_Value", Struct_defaults[count].ULOM_Target_Value.ToString(), DbType.String));
                        oPara.Add(oConn.GetINParameter("@ULOM_Layout_Code", Struct_defaults[count].ULOM_Layout_Code.ToString(), DbType.String));
                        oPara.Add(oConn.GetINParameter("@ULOM_Active_YN", Struct_defaults[count].ULOM_Active_YN.ToString(), DbType.String));
                        // DateTime.Today is the local date at midnight, turned into text with the
                        // current culture before it is bound.
                        oPara.Add(oConn.GetINParameter("@ULOM_Created_At",DateTime.Today.ToString(), DbType.String));
                        oPara.Add(oConn.GetINParameter("@ULOM_Created_By", UserID, DbType.String));
                    }
                    // A false result undoes the earlier elements of the batch as well, since they
                    // share the transaction.
                    if (!oConn.ExecuteSQL(SQL.ToString(), oPara.ToArray()))
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; after the rollback the caller only sees false.
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                // Runs on every path once the try is entered, including after a rollback.
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// To find the default id already present to update the details
        /// </summary>
        /// <param name="ID">id of the layoutm default login</param>
        /// <returns>true if it is present else false</returns>
        public bool Check_defaults(string ID)
        {
             // Returns true when any UCP_layout_Override_Mapping row has the given ULOM_ID. It
             // uses its own accessor, oCheckConn, so the caller's oConn and its transaction are
             // left alone. Any exception gives false, which the caller treats as a new row to
             // insert.
             List<IDbDataParameter> oPara = new List<IDbDataParameter>();
             IFINIQDBAccess oCheckConn = null;
            try
            {
                SQL = new StringBuilder();
                oCheckConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_layout_Override_Mapping  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE ULOM_ID = @ULOM_ID ");
                oPara.Add(oCheckConn.GetINParameter("@ULOM_ID", ID, DbType.String));
                DataTable dt = oCheckConn.GetDataTable(SQL.ToString(), oPara.ToArray());
                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                // Clears the shared SQL field even though this method is called in the middle of
                // DB_Insert_login_defaults.
                SQL = null;
                oCheckConn = null;
            }
        }
         

        #region Entity Drpodown

        /// <summary>
        /// Returns the active entities the user belongs to as member type 'L' whose name equals
        /// target. Entity_ID is converted to nvarchar(10), and DISTINCT removes duplicates produced
        /// by the join.
        /// </summary>
        public DataTable DB_Get_EntityID(string UserID, string target)
        {
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("SELECT distinct convert( nvarchar(10),EMM.Entity_ID) as Entity_ID,EM.Entity_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM WITH(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) WHERE EMM.Member_Type = 'L' AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' AND EM.entity_name =@Target AND Member_ID=@UserID ORDER BY EM.Entity_Name");
                oPara.Add(oConn.GetINParameter("@Target", target, DbType.String));
                oPara.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), oPara.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Gets the entity of the user by the Id of the entity
        /// </summary>
        /// <param name="UserID">Id of the user</param>
        /// <param name="target">Id of the Entity</param>
        /// <returns>Datatable</returns>
        public DataTable DB_Get_EntityName(string UserID, string target)
        {
            // Same join and filters as DB_Get_EntityID, but target is matched against entity_id
            // and bound as a string parameter.
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("SELECT distinct convert( nvarchar(10),EMM.Entity_ID) as Entity_ID,EM.Entity_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM WITH(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) WHERE EMM.Member_Type = 'L' AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' AND EM.entity_id = @Target AND Member_ID =@UserID ORDER BY EM.Entity_Name");
                oPara.Add(oConn.GetINParameter("@Target", target, DbType.String));
                oPara.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), oPara.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        #endregion

        #region Created by dropdown

        /// <summary>
        /// List down all the users which belong to a group
        /// </summary>
        /// <param name="sSearch">Pattern for the user name</param>
        /// <returns>DataTable containing the users</returns>
        public DataTable DB_Get_UserGroupID(string sSearch)
        {
            // Lists users with a non-empty group, ordered by name. An empty sSearch returns all of
            // them; otherwise sSearch is used as the LIKE pattern exactly as given, so the caller
            // supplies the wildcards, for example "an%" for names starting with an.
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();
            try
            {
                DataTable dt = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select U_Id,Name,U_Status,[Group],Address,Mobile,Phone,Fax,Email,Role,Users_Entity_Id,U_LogonHoursBitmap ");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Users WITH (NOLOCK)");
                SQL.AppendLine(" where [Group] is not null  and  [Group] <> '' ");

                // Only string.Empty skips the filter; the pattern parameter is added only together
                // with the clause that uses it.
                if (sSearch != string.Empty)
                {
                    SQL.AppendLine(" And Name like @Search");
                    oPara.Add(oConn.GetINParameter("@Search", sSearch, DbType.String));
                }
                SQL.AppendLine(" order by Name asc ");
                return oConn.GetDataTable(SQL.ToString(), oPara.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// List down all the users which belong to a group
        /// </summary>
        /// <param name="sSearch">Pattern for the user id</param>
        /// <returns>DataTable containing the users</returns>
        public DataTable DB_Get_UserGroupName(string sSearch)
        {
            // Same as DB_Get_UserGroupID, but the optional LIKE pattern applies to U_Id and the
            // result is ordered by U_Id.
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();
            try
            {
                DataTable dt = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select U_Id,Name,U_Status,[Group],Address,Mobile,Phone,Fax,Email,Role,Users_Entity_Id,U_LogonHoursBitmap ");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Users WITH (NOLOCK)");
                SQL.AppendLine(" where [Group] is not null  and  [Group] <> '' ");

                if (sSearch != string.Empty)
                {
                    SQL.AppendLine(" And U_Id like @Search");
                    oPara.Add(oConn.GetINParameter("@Search", sSearch, DbType.String));
                }
                SQL.AppendLine(" order by U_Id asc ");
                return oConn.GetDataTable(SQL.ToString(), oPara.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        #endregion

        /// <summary>
        /// Returns the distinct login IDs of a user whose login status is 'E', Active is 1 and user
        /// role is 'Application', with L_ID returned under both Code and ID. The SQL is built in a
        /// local builder, so the shared SQL field is not used here.
        /// </summary>
        public DataTable DB_get_logins(string user)
        {
            List<IDbDataParameter> oPara = new List<IDbDataParameter>();
            try
            {
                StringBuilder sb = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sb.AppendLine(" Select distinct L_ID as Code,L_ID as ID from " + PELRORIO_DBN.Instance().CommonDBName + "..login LG With(NOLOCK) INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..users US With(NOLOCK) On  LG.U_Id=US.U_Id where LG.L_Status='E' And LG.Active=1 and US.role='Application' and LG.U_Id = @UserID  ORDER BY L_ID ");
                oPara.Add(oConn.GetINParameter("@UserID", user, DbType.String));
                DataTable dt = oConn.GetDataTable(sb.ToString(), oPara.ToArray());
                int count = dt.Rows.Count;
                return dt;
            }
            catch (Exception e)
            {
                // Rethrown as is, not wrapped in a FaultException like the other queries in this
                // class.
                throw e;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

    }
}
