/*
 * Reads and writes template schedule subcode rows in the common database. Each method fetches a
 * fresh accessor into the shared oConn field, binds its arguments as string parameters, and runs
 * either inline SQL or a stored procedure. Because oConn and strSQL are instance fields, all calls
 * on one instance share them. Read methods return a DataTable or a single value; on error they log
 * the innermost exception and throw a new Exception with just the message. Insert, update and
 * delete return the accessor's boolean result and rethrow errors without logging.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Service.TemplateScheduleSubcodes
{
    public class DB_TemplateScheduleSubcodes
    {
        /// <summary>
        /// Query text buffer. It is rebuilt at the start of each method that builds SQL and set to
        /// null in most finally blocks.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Common-database accessor, fetched anew from the factory at the start of every call
        /// rather than kept between calls.
        /// </summary>
        IFINIQDBAccess oConn;
        private Logger oLogger;
        /// <summary>
        /// Stores the caller's logger. Only the catch blocks of the read methods use it.
        /// </summary>
        public DB_TemplateScheduleSubcodes(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        /// <summary>
        /// Passes the template name, schedule code and deactivation flag to
        /// usp_Get_SubCodesTable_For_TSS and returns its table. The two names are trimmed, so a
        /// null for either throws NullReferenceException, which is logged and rethrown.
        /// includeDeactive is passed as given, untrimmed.
        /// </summary>
        public DataTable DB_TemplateScheduleSubcodes_fillGrid(string Schedule_Code, string Template_name, string includeDeactive)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable(); string spName = String.Empty;

            IDbDataParameter[] oInputParameter = null;
            oInputParameter = new IDbDataParameter[3];

            try
            {
                oInputParameter[0] = oConn.GetINParameter("@Template_Name", Template_name.Trim(), DbType.String);
                oInputParameter[1] = oConn.GetINParameter("@Schedule_Code", Schedule_Code.Trim(), DbType.String);
                oInputParameter[2] = oConn.GetINParameter("@includeDeactive", includeDeactive, DbType.String);

                // The procedure is qualified with the common database name in the db..name form,
                // which resolves to the default schema.
                spName = PELRORIO_DBN.Instance().CommonDBName + "..usp_Get_SubCodesTable_For_TSS";

                dt = oConn.GetDataTableFromStProc(spName, oInputParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_TemplateScheduleSubcodes_fillGrid' in Database.cs" + (ex.InnerException ?? ex).ToString());
                // The new Exception keeps only the message. The original type and stack trace
                // survive only in the log entry above.
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
            return dt;
        }
        /// <summary>
        /// Returns the distinct names of active schemes (Active_YN = 'Y') as a one-column table.
        /// The query takes no parameters.
        /// </summary>
        public DataTable getSchemeName()
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            try
            {
                // NOLOCK reads without shared locks, so uncommitted rows from other transactions
                // can appear in the list.
                strSQL.AppendLine(" select distinct Scheme_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes with (NOLOCK)" +
                    "  where Active_YN ='Y'");
                dt = oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getSchemeName' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            return dt;
        }
        /// <summary>
        /// Returns distinct pairs of template id (aliased Template_Code) and template name. Each
        /// pair is for a template linked to a scheme, where both the template and the link are
        /// active.
        /// </summary>
        public DataTable getTemplateName(string Scheme_Name)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            IDbDataParameter[] oInputParameter = new IDbDataParameter[1];

            try
            {
                // Scheme_Name is bound untrimmed, unlike the names in the other lookups.
                oInputParameter[0] = oConn.GetINParameter("@schemeName", Scheme_Name, DbType.String);

                strSQL.AppendLine(" select distinct Template_Id as Template_Code, Template_Name");
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" on ST.ST_Template_ID = TM.Template_Id ");
                strSQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" on SC.Scheme_Code = ST.ST_Scheme_Code ");
                // These tests sit in the inner join's ON clause, which filters the same way a
                // WHERE clause would.
                strSQL.AppendLine(" and TM.ActiveYN_Flag = 'Y' ");
                strSQL.AppendLine(" and ST.ActiveYN_Flag = 'Y' ");
                // A null or empty scheme name makes the second test true, so templates of every
                // scheme are returned. A non-empty name keeps only rows whose scheme_name equals
                // it.
                strSQL.AppendLine(" and ( sc.scheme_name = @schemeName OR isnull(@schemename, '') = '')");
                dt = oConn.GetDataTable(strSQL.ToString(), oInputParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getTemplateName' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            return dt;
        }
        /// <summary>
        /// Returns TSM_ScheduleCode for every schedule row whose template has the trimmed name. An
        /// unknown name yields an empty table; a null name throws before the query runs.
        /// </summary>
        public DataTable getScheduleCode(string Template_Name)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();

            IDbDataParameter[] oInputParameter = null;
            oInputParameter = new IDbDataParameter[1];
            try
            {
                oInputParameter[0] = oConn.GetINParameter("@Template_Name", Template_Name.Trim(), DbType.String);

                strSQL.AppendLine("select tsm.TSM_ScheduleCode from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master tm with(nolock) inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_Master tsm with(nolock) on tm.template_id = tsm.TSM_Template_ID where tm.template_name = @Template_Name ");

                dt = oConn.GetDataTable(strSQL.ToString(), oInputParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getScheduleCode' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            return dt;
        }
        /// <summary>
        /// Lists the subcodes of one template whose parent code equals that template's schedule
        /// code. The includeDeactive argument decides whether inactive rows are included.
        /// </summary>
        public DataTable getSubCodes(Int64 Template_ID, string includeDeactive)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();

            IDbDataParameter[] oInputParameter = null;
            oInputParameter = new IDbDataParameter[1];
            try
            {
                // The id is bound as its decimal text, e.g. 42 becomes "42" with DbType.String.
                oInputParameter[0] = oConn.GetINParameter("@Template_ID", Template_ID.ToString().Trim(), DbType.String);

                strSQL.AppendLine("select TSS_Subcode from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_SubCodes tss with(nolock) inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_Master tsm " + DB_Com_Methods.WNLC() + "on tsm.TSM_Template_ID = tss.TSS_Template_ID where TSS_Template_Id = @Template_ID and tss_parentcode = tsm_schedulecode ");
                // Only the exact value "N" hides inactive subcodes. "Y", "n", null or any other
                // value returns all of them.
                if(includeDeactive == "N")
                {
                    strSQL.AppendLine("and tss.TSS_Active_YN = 'Y' ");
                }  
                // Descending Active_YN puts 'Y' rows before 'N' rows. Within each group, rows are
                // ordered by TSS_ID.
                strSQL.AppendLine("order by TSS_Active_YN desc, TSS_ID");
                dt = oConn.GetDataTable(strSQL.ToString(), oInputParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getSubCodes' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            return dt;
        }
        /// <summary>
        /// Returns Field_Name and Field_Display_Name pairs from UDF_META_DATA for one template.
        /// </summary>
        public DataTable getUDFFieldDisplayNames(Int64 TemplateID)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            IDbDataParameter[] oInputParameter = null;
            oInputParameter = new IDbDataParameter[1];
            try
            {
                oInputParameter[0] = oConn.GetINParameter("@TemplateID", TemplateID.ToString().Trim(), DbType.String);

                // UNION ALL adds one row of two empty strings. A template with no metadata still
                // yields one row, and a template with three fields yields four rows.
                strSQL.AppendLine("select '' as Field_Name,'' as Field_Display_Name Union ALL ");
                strSQL.AppendLine("select Field_Name, Field_Display_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA" + DB_Com_Methods.WNLC() + " where Template_ID = @TemplateID");
                dt = oConn.GetDataTable(strSQL.ToString(), oInputParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getUDFFieldDisplayNames' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            return dt;
        }
        /// <summary>
        /// Maps a display name to its internal field name within one template. It returns null when
        /// nothing matches and the first row's value when several match. Convert.ToString turns a
        /// DBNull into an empty string, so null means only "no row".
        /// </summary>
        public string getFieldName(Int64 TemplateID, string Field_Display_Name)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            IDbDataParameter[] oInputParameter = null;
            oInputParameter = new IDbDataParameter[2];
            try
            {
                oInputParameter[0] = oConn.GetINParameter("@TemplateID", TemplateID.ToString().Trim(), DbType.String);
                oInputParameter[1] = oConn.GetINParameter("@Field_Display_Name", Field_Display_Name.Trim(), DbType.String);

                strSQL.AppendLine("select Field_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA" + DB_Com_Methods.WNLC() + " where Field_Display_Name = @Field_Display_Name and Template_Id = @TemplateID");
                dt = oConn.GetDataTable(strSQL.ToString(), oInputParameter);
                // An empty result is answered with null rather than an exception.
                if (dt.Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    return Convert.ToString(dt.Rows[0][0]);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getUDFFieldDisplayNames' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Looks up a template's Template_Id by trimmed name and returns -1 when no template has
        /// that name. If names repeat, only the first returned row is read.
        /// </summary>
        public Int64 getTemplateID(string Template_Name)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable(); string spName = String.Empty;

            IDbDataParameter[] oInputParameter = null;
            oInputParameter = new IDbDataParameter[1];
            try
            {
                oInputParameter[0] = oConn.GetINParameter("@Template_Name", Template_Name.Trim(), DbType.String);


                strSQL.AppendLine("select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master" + DB_Com_Methods.WNLC() + "where Template_Name = @Template_Name");

                dt = oConn.GetDataTable(strSQL.ToString(), oInputParameter);
                if (dt.Rows.Count == 0)
                {
                    return -1;
                }
                else
                {
                    // Convert.ToInt64 takes the first column of the first row, whatever numeric
                    // type the database returns for it.
                    return Convert.ToInt64(dt.Rows[0][0]);
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getTemplateId' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Inserts one subcode row through usp_Insert_into_TemplateScheduleSubcode and returns the
        /// accessor's success flag. Every value, including the template id and both offsets, is
        /// sent as a trimmed string. A null string argument throws NullReferenceException before
        /// the procedure runs.
        /// </summary>
        public bool InsertData(Int64 TSS_Template_ID, string TSS_ParentCode, string TSS_SubCode, string TSS_Created_By,
            string TSS_SaveDateScheduleYN, string TSS_Active_YN, string TSS_UDF_FieldName, int TSS_Fixing_Offset, int TSS_Settlement_Offset,
            string TSS_Subcode_Type, string TSS_MutationFactor, string TSS_MutationFloorLimit)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            DataTable dt = new DataTable();
            IDbDataParameter[] oInputParameter = null;
            // There are twelve parameters, one per method argument.
            oInputParameter = new IDbDataParameter[12];

            try
            {
                oInputParameter[0] = oConn.GetINParameter("@TSS_Template_ID", TSS_Template_ID.ToString().Trim(), DbType.String);
                oInputParameter[1] = oConn.GetINParameter("@TSS_ParentCode", TSS_ParentCode.Trim(), DbType.String);
                oInputParameter[2] = oConn.GetINParameter("@TSS_SubCode", TSS_SubCode.Trim(), DbType.String);
                oInputParameter[3] = oConn.GetINParameter("@TSS_Created_By", TSS_Created_By.Trim(), DbType.String);
                oInputParameter[4] = oConn.GetINParameter("@TSS_SaveDateScheduleYN", TSS_SaveDateScheduleYN.Trim(), DbType.String);
                oInputParameter[5] = oConn.GetINParameter("@TSS_Active_YN", TSS_Active_YN.Trim(), DbType.String);
                // The array order differs from the argument order: the offsets come before the UDF
                // field name. Each entry carries its own @ name.
                oInputParameter[6] = oConn.GetINParameter("@TSS_Fixing_Offset", TSS_Fixing_Offset.ToString().Trim(), DbType.String);
                oInputParameter[7] = oConn.GetINParameter("@TSS_Settlement_Offset", TSS_Settlement_Offset.ToString().Trim(), DbType.String);
                oInputParameter[8] = oConn.GetINParameter("@TSS_UDF_FieldName", TSS_UDF_FieldName.Trim(), DbType.String);
                oInputParameter[9] = oConn.GetINParameter("@TSS_Subcode_Type", TSS_Subcode_Type.Trim(), DbType.String);
                oInputParameter[10] = oConn.GetINParameter("@TSS_MutationFactor", TSS_MutationFactor.Trim(), DbType.String);
                oInputParameter[11] = oConn.GetINParameter("@TSS_MutationFloorLimit", TSS_MutationFloorLimit.Trim(), DbType.String);
                
                var result = oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_into_TemplateScheduleSubcode", oInputParameter);
                // The branches return the same value as result. False means ExecuteStoredProc
                // reported failure without throwing.
                if (result == true)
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
                // Rethrown without logging, unlike the read methods.
                throw ex;
            }
            finally
            {
                oConn = null;
                oInputParameter = null;
            }
        }

        /// <summary>
        /// Updates the row identified by TSS_Id through usp_Update_TemplateScheduleSubcode with the
        /// same values InsertData sends. The template id is not sent, and TSS_Updated_By takes the
        /// place of the creator. Returns the accessor's flag; it is internal, so only code in this
        /// assembly can call it.
        /// </summary>
        internal bool UpdateData(Int32 TSS_Id, string TSS_ParentCode, string TSS_SubCode, string TSS_SaveDateScheduleYN,
            string TSS_Active_YN, string TSS_UDF_FieldName, string TSS_Updated_By, int TSS_Fixing_Offset, int TSS_Settlement_Offset,
            string TSS_Subcode_Type, string TSS_MutationFactor, string TSS_MutationFloorLimit)
        {
            
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] oInputParameter = null;
            oInputParameter = new IDbDataParameter[12];

            try
            {
                // The row id is sent as text, e.g. 7 becomes "7".
                oInputParameter[0] = oConn.GetINParameter("@TSS_ID", TSS_Id.ToString().Trim(), DbType.String);
                oInputParameter[1] = oConn.GetINParameter("@TSS_ParentCode", TSS_ParentCode.Trim(), DbType.String);
                oInputParameter[2] = oConn.GetINParameter("@TSS_SubCode", TSS_SubCode.Trim(), DbType.String);
                oInputParameter[3] = oConn.GetINParameter("@TSS_SaveDateScheduleYN", TSS_SaveDateScheduleYN.Trim(), DbType.String);
                oInputParameter[4] = oConn.GetINParameter("@TSS_Active_YN", TSS_Active_YN.Trim(), DbType.String);
                oInputParameter[5] = oConn.GetINParameter("@TSS_Fixing_Offset", TSS_Fixing_Offset.ToString().Trim(), DbType.String);
                oInputParameter[6] = oConn.GetINParameter("@TSS_Settlement_Offset", TSS_Settlement_Offset.ToString().Trim(), DbType.String);
                oInputParameter[7] = oConn.GetINParameter("@TSS_UDF_FieldName", TSS_UDF_FieldName.Trim(), DbType.String);
                oInputParameter[8] = oConn.GetINParameter("@TSS_Updated_By", TSS_Updated_By.Trim(), DbType.String);
                oInputParameter[9] = oConn.GetINParameter("@TSS_Subcode_Type", TSS_Subcode_Type.Trim(), DbType.String);
                oInputParameter[10] = oConn.GetINParameter("@TSS_MutationFactor", TSS_MutationFactor.Trim(), DbType.String);
                oInputParameter[11] = oConn.GetINParameter("@TSS_MutationFloorLimit", TSS_MutationFloorLimit.Trim(), DbType.String);

                // Failures inside the procedure surface either as a false result or as an
                // exception, depending on how the accessor reports them.
                var result = oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_TemplateScheduleSubcode", oInputParameter);
                if (result == true)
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
                strSQL = null;
                oConn = null;
                oInputParameter = null;
            }
        }
        /// <summary>
        /// Deletes the subcode row with the given TSS_Id using inline SQL rather than a procedure.
        /// Returns the flag from ExecuteSQL.
        /// </summary>
        internal bool DeleteData(Int32 TSS_Id)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] oInputParameter = null;
            oInputParameter = new IDbDataParameter[1];
            try
            {
                oInputParameter[0] = oConn.GetINParameter("@TSS_ID", TSS_Id.ToString().Trim(), DbType.String);


                // Only the single row matching the id is targeted; other subcodes of the same
                // template are untouched.
                strSQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_Subcodes where TSS_Id = @TSS_Id");
                var result = oConn.ExecuteSQL(strSQL.ToString(), oInputParameter);
                if (result == true)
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
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Runs usp_getMutationFactorForTSS for one template and returns its table unchanged. The
        /// template id is sent as text, like in the other lookups.
        /// </summary>
        public DataTable DB_getMutationFactorUDFNames(Int64 TemplateID)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            IDbDataParameter[] oInputParameter = null;
            oInputParameter = new IDbDataParameter[1];
            try
            {
                oInputParameter[0] = oConn.GetINParameter("@TemplateID", TemplateID.ToString().Trim(), DbType.String);

                // This procedure name carries no database prefix, so it resolves in the database
                // the accessor is connected to.
                dt = oConn.GetDataTableFromStProc("usp_getMutationFactorForTSS", oInputParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getMutationFactorUDFNames' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                oInputParameter = null;
            }
            return dt;
        }
    }

}
