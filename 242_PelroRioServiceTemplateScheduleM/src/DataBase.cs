/*
 * Reads and writes template schedule rows in the common database through an accessor obtained from
 * PELRORIO_DB_FACTORY. Lookups either call a stored procedure with bound parameters or run inline
 * SQL whose database name comes from PELRORIO_DBN. Insert and update go through stored procedures,
 * and delete goes through inline SQL. Each method fetches a fresh accessor into the oConn field
 * before its query. On failure each method logs through the logger given to the constructor and
 * rethrows. Most rethrow as PelroRioServiceException; three rethrow a plain Exception carrying
 * only the message.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.TemplateScheduleMaster
{
    class DataBase
    {
        /// <summary>
        /// Holds the inline SQL text for the methods that do not call a stored procedure. Each of
        /// those methods starts with a new builder, so text from an earlier call is never appended
        /// to.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common database; every method assigns a new one from the factory before
        /// using it.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Used only in catch blocks, to record a failure before rethrowing it.
        /// </summary>
        Logger oLog;
        public DataBase(Logger oLogger1)
        {
            oLog = oLogger1;
        }
        /// <summary>
        /// Runs usp_Get_Template_Schedule_Master_DataTable filtered by template and scheme name. It
        /// returns the table unchanged for the service to convert into DataContract objects.
        /// </summary>
        public DataTable FilteredData(string Template_Name, string Scheme_Name)
        {
            #region " FilteredData() Method "
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable tblInFO = new DataTable();
            IDbDataParameter[] oParams = new IDbDataParameter[2];

            try
            {
                // Both arguments are trimmed before binding, so " ABC " and "ABC" select the same
                // rows. A null argument throws on Trim, and that exception is logged and rethrown
                // as PelroRioServiceException.
                oParams[0] = oConn.GetINParameter("@Template_Name", Template_Name.Trim(), System.Data.DbType.String);
                oParams[1] = oConn.GetINParameter("@Scheme_Name", Scheme_Name.Trim(), System.Data.DbType.String);

                tblInFO = oConn.GetDataTableFromStProc("usp_Get_Template_Schedule_Master_DataTable", oParams);
                return tblInFO;
            }
            catch (Exception ErrorException)
            {
                // Only the inner exception's text is appended. When there is none, the ?. yields
                // null, which concatenates as nothing, so the entry holds just the fixed prefix.
                oLog.LogErrorMessage("Error in function 'getSchemeCodes' in Database.cs" + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oConn = null;
            }
            #endregion
        }
        /// <summary>
        /// Lists each scheme name once from Scheme_Codes. Unlike getTemplateName, it does not
        /// filter on Active_YN. Its single column has the same name as the Scheme_Name property of
        /// SchemeCodes.
        /// </summary>
        public DataTable getSchemeCodes()
        {
            #region " getSchemeCodes() Method "
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtbl_SchemeDetails = new DataTable();
            try
            {
                // The database name is spliced in to form a database..table name, which SQL Server
                // resolves in the default schema. The NOLOCK hint reads without taking shared
                // locks, so rows from uncommitted transactions can be returned.
                strSQL.AppendLine(" select distinct Scheme_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes with (NOLOCK)");

                return dtbl_SchemeDetails = oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getSchemeCodes' in Database.cs" + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            #endregion
        }
        /// <summary>
        /// Returns the distinct template names whose TM_Scheme_Code equals the scheme_code of the
        /// active scheme with the given name. The subquery is compared with =, so no matching
        /// scheme yields an empty table. Two active schemes sharing a name make SQL Server raise an
        /// error, which surfaces as PelroRioServiceException.
        /// </summary>
        public DataTable getTemplateName(string Scheme_Name)
        {
            #region " getTemplateName() Method "
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtbl_SchemeDetails = new DataTable();
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            try
            {
                // A null scheme name is bound as string.Empty, so the call does not throw and the
                // query still runs.
                oParams[0] = oConn.GetINParameter("@Scheme_Name", Scheme_Name ?? string.Empty, System.Data.DbType.String);
                strSQL.AppendLine("select distinct Template_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master" + DB_Com_Methods.WRLC() + "where TM_Scheme_Code = (Select scheme_code from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes" + DB_Com_Methods.WRLC() + "where scheme_name = @Scheme_Name and Active_YN = 'Y')");

                return dtbl_SchemeDetails = oConn.GetDataTable(strSQL.ToString(), oParams);

            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getTemplateName' in Database.cs" + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            #endregion
        }
        /// <summary>
        /// Calls UCP_FetchTemplateScheduleFrequencySource_CSharpRuleEngine for one template. The id
        /// is bound as text, so 42 is sent as "42", and the Trim has nothing to remove from a
        /// formatted number.
        /// </summary>
        public DataTable getFrequencySourceDisplayNames(long TemplateID)
        {
            #region " getFrequencySourceDisplayNames() Method "
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable tblInFO = new DataTable();

            IDbDataParameter[] oParams = null;
            oParams = new IDbDataParameter[1];
            try
            {
                oParams[0] = oConn.GetINParameter("@TemplateID", TemplateID.ToString().Trim(), System.Data.DbType.String);

                tblInFO = oConn.GetDataTableFromStProc("UCP_FetchTemplateScheduleFrequencySource_CSharpRuleEngine", oParams);
                return tblInFO;
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getFrequencySourceDisplayNames' in Database.cs" + ErrorException.InnerException?.ToString());
                // Failures here are rethrown as a plain Exception carrying only the message. The
                // service wraps it again in PelroRioServiceException.
                throw new Exception(ErrorException.Message);
            }
            finally
            {
                oConn = null;
            }
            #endregion
        }
        /// <summary>
        /// Looks up the Field_Name recorded in UDF_META_DATA for one display name of one template,
        /// or returns null when no row matches. When several rows match, only the first returned
        /// row is used, and no ORDER BY decides which one that is.
        /// </summary>
        public string getFrequencySource(long TemplateID, string Field_Display_Name)
        {
            #region " getFrequencySource() Method "
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable tblInFO = new DataTable();

            IDbDataParameter[] oParams = null;
            oParams = new IDbDataParameter[2];
            try
            {
                oParams[0] = oConn.GetINParameter("@TemplateID", TemplateID.ToString().Trim(), System.Data.DbType.String);
                // A null display name throws on Trim, and the catch turns that into a plain
                // Exception with the null-reference message.
                oParams[1] = oConn.GetINParameter("@Field_Display_Name", Field_Display_Name.Trim(), System.Data.DbType.String);

                strSQL.AppendLine("select Field_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA" + DB_Com_Methods.WNLC() + " where Field_Display_Name = @Field_Display_Name and Template_Id = @TemplateID");
                tblInFO = oConn.GetDataTable(strSQL.ToString(), oParams);

                if (tblInFO.Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    // Convert.ToString turns a database NULL (DBNull) into an empty string. So a
                    // matching row whose Field_Name is NULL returns "" rather than null.
                    return Convert.ToString(tblInFO.Rows[0][0]);
                }
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getFrequencySource' in Database.cs" + ErrorException.InnerException?.ToString());
                throw new Exception(ErrorException.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            #endregion
        }
        /// <summary>
        /// Lists each frequency code once. The alias renames FM_Code to Frequency_Name, the same
        /// name as the only property of the Frequency contract the service builds from this table.
        /// </summary>
        public DataTable getFrequencyCodes()
        {
            #region " getFrequencyCodes() Method "
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtbl_FrequencyMasterDetails = new DataTable();
            try
            {
                strSQL.AppendLine(" select distinct FM_Code as Frequency_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Frequency_Master with (NOLOCK)");

                return dtbl_FrequencyMasterDetails = oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getFrequencyCodes' in Database.cs" + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            #endregion
        }
        /// <summary>
        /// Calls UCP_FetchTemplateScheduleDateMappings_CSharpRuleEngine for one template, binding
        /// the id as text the same way as getFrequencySourceDisplayNames.
        /// </summary>
        public DataTable getDateMapping(long TemplateID)
        {
            #region " getDateMapping() Method "
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable tblInFO = new DataTable();

            IDbDataParameter[] oParams = null;
            oParams = new IDbDataParameter[1];
            try
            {
                oParams[0] = oConn.GetINParameter("@TemplateID", TemplateID.ToString().Trim(), System.Data.DbType.String);

                tblInFO = oConn.GetDataTableFromStProc("UCP_FetchTemplateScheduleDateMappings_CSharpRuleEngine", oParams);
                return tblInFO;
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getDateMapping' in Database.cs" + ErrorException.InnerException?.ToString());
                // The new Exception has no inner exception, so the original exception type and
                // stack trace do not travel past this point.
                throw new Exception(ErrorException.Message);
            }
            finally
            {
                oConn = null;
            }
            #endregion
        }
        /// <summary>
        /// Returns the first matching Template_Id as a string, or an empty string when the name is
        /// unknown; a null name is bound as empty. Callers must test for the empty result, since
        /// this method never returns null the way getFrequencySource can.
        /// </summary>
        public string getTemplateID(string Template_Name)
        {
            #region " getTemplateID() Method "
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable tblInFO = new DataTable();
            string TemplateID = string.Empty;
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            try
            {
                oParams[0] = oConn.GetINParameter("@Template_Name", Template_Name ?? string.Empty, System.Data.DbType.String);
                strSQL.AppendLine("select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master" + DB_Com_Methods.WNLC() + "where Template_Name = @Template_Name");

                tblInFO = oConn.GetDataTable(strSQL.ToString(), oParams);

                if (tblInFO.Rows.Count == 0)
                {
                    return "";
                }
                else
                {
                    return Convert.ToString(tblInFO.Rows[0][0]);
                }
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'getTemplateID' in Database.cs" + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            #endregion
        }
        /// <summary>
        /// Binds the schedule values by position into a 19-slot parameter array and runs
        /// usp_Insert_Template_Schedule_Master_DataTable. Every bound string is trimmed first. A
        /// null for any of them therefore throws before the procedure runs and comes back as
        /// PelroRioServiceException.
        /// </summary>
        internal bool DB_InsertData_TSM(string Template_ID, string ScheduleCode, string Frequency, string Active_YN, string Entity_Id, string Frequency_Source, string FixingDate_Mapping, string SettlementDate_Mapping, string User_Facing_event, string Transaction_Code, string SettlementCurrency, string IntermediateCurrency, string ResetLag, string ScheduleConfig, string DayBasis, string Created_By, string Created_At, string DateVisibilityYN)
        {
            #region " DB_InsertData_TSM() Method "
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParams = new IDbDataParameter[19];
            try
            {
                //Preparing Save Object parameters.
                oParams[0] = oConn.GetINParameter("@Template_ID", Template_ID.Trim(), System.Data.DbType.String);
                oParams[1] = oConn.GetINParameter("@ScheduleCode", ScheduleCode.Trim(), System.Data.DbType.String);
                oParams[2] = oConn.GetINParameter("@Frequency", Frequency.Trim(), System.Data.DbType.String);
                oParams[5] = oConn.GetINParameter("@Active_YN", Active_YN.Trim(), System.Data.DbType.String);
                oParams[6] = oConn.GetINParameter("@Entity_Id", Entity_Id.ToString().Trim(), System.Data.DbType.String);
                oParams[7] = oConn.GetINParameter("@Frequency_Source", Frequency_Source.Trim(), System.Data.DbType.String);
                oParams[8] = oConn.GetINParameter("@FixingDate_Mapping", FixingDate_Mapping.Trim(), System.Data.DbType.String);
                oParams[9] = oConn.GetINParameter("@SettlementDate_Mapping", SettlementDate_Mapping.Trim(), System.Data.DbType.String);
                oParams[10] = oConn.GetINParameter("@User_Facing_event", User_Facing_event.Trim(), System.Data.DbType.String);
                oParams[11] = oConn.GetINParameter("@Transaction_Code", Transaction_Code.Trim(), System.Data.DbType.String);
                oParams[12] = oConn.GetINParameter("@SettlementCurrency", SettlementCurrency.Trim(), System.Data.DbType.String);
                oParams[13] = oConn.GetINParameter("@IntermediateCurrency", IntermediateCurrency.Trim(), System.Data.DbType.String);
                oParams[14] = oConn.GetINParameter("@ResetLag", ResetLag.ToString().Trim(), System.Data.DbType.String);
                oParams[15] = oConn.GetINParameter("@ScheduleConfig", ScheduleConfig.Trim(), System.Data.DbType.String);
                oParams[16] = oConn.GetINParameter("@DayBasis", DayBasis.Trim(), System.Data.DbType.String);
                oParams[17] = oConn.GetINParameter("@Created_By", Created_By.Trim(), System.Data.DbType.String);
                oParams[18] = oConn.GetINParameter("@DateVisibilityYN", DateVisibilityYN.Trim(), System.Data.DbType.String);

                // A false result from the accessor is returned as false, without logging or
                // throwing; only exceptions reach the catch.
                if (oConn.ExecuteStoredProc("usp_Insert_Template_Schedule_Master_DataTable", oParams) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'DB_InsertData_TSM' in Database.cs" + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oConn = null;
            }
            #endregion
        }
        internal bool DB_UpdateData_TSM(string TSM_Id, string ScheduleCode, string Frequency, string Active_YN, string Entity_Id, string Frequency_Source, string FixingDate_Mapping, string SettlementDate_Mapping, string User_Facing_event, string Transaction_Code, string SettlementCurrency, string IntermediateCurrency, string ResetLag, string ScheduleConfig, string DayBasis, string UpdatedBy, string Updated_At, string DateVisibilityYN)
        {
            #region " DB_UpdateData_TSM() Method "
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParams = new IDbDataParameter[19];
            try
            {
                //Preparing Save Object parameters.
                oParams[0] = oConn.GetINParameter("@TSM_ID", TSM_Id.Trim(), System.Data.DbType.String);
                oParams[1] = oConn.GetINParameter("@ScheduleCode", ScheduleCode.Trim(), System.Data.DbType.String);
                oParams[2] = oConn.GetINParameter("@Frequency", Frequency.Trim(), System.Data.DbType.String);
                oParams[5] = oConn.GetINParameter("@Active_YN", Active_YN.Trim(), System.Data.DbType.String);
                oParams[6] = oConn.GetINParameter("@Entity_Id", Entity_Id.ToString().Trim(), System.Data.DbType.String);
                oParams[7] = oConn.GetINParameter("@Frequency_Source", Frequency_Source.Trim(), System.Data.DbType.String);
                oParams[8] = oConn.GetINParameter("@FixingDate_Mapping", FixingDate_Mapping.Trim(), System.Data.DbType.String);
                oParams[9] = oConn.GetINParameter("@SettlementDate_Mapping", SettlementDate_Mapping.Trim(), System.Data.DbType.String);
                oParams[10] = oConn.GetINParameter("@User_Facing_event", User_Facing_event.Trim(), System.Data.DbType.String);
                oParams[11] = oConn.GetINParameter("@Transaction_Code", Transaction_Code.Trim(), System.Data.DbType.String);
                oParams[12] = oConn.GetINParameter("@SettlementCurrency", SettlementCurrency.Trim(), System.Data.DbType.String);
                oParams[13] = oConn.GetINParameter("@IntermediateCurrency", IntermediateCurrency.Trim(), System.Data.DbType.String);
                oParams[14] = oConn.GetINParameter("@ResetLag", ResetLag.ToString().Trim(), System.Data.DbType.String);
                oParams[15] = oConn.GetINParameter("@ScheduleConfig", ScheduleConfig.Trim(), System.Data.DbType.String);
                oParams[16] = oConn.GetINParameter("@DayBasis", DayBasis.Trim(), System.Data.DbType.String);
                oParams[17] = oConn.GetINParameter("@UpdatedBy", UpdatedBy.Trim(), System.Data.DbType.String);
                oParams[18] = oConn.GetINParameter("@DateVisibilityYN", DateVisibilityYN.Trim(), System.Data.DbType.String);

                if (oConn.ExecuteStoredProc("usp_Update_Template_Schedule_Master_DataTable", oParams) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'DB_UpdateData_TSM' in Database.cs" + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                oConn = null;
            }
            #endregion
        }
        /// <summary>
        /// Deletes one Template_Schedule_Master row by id with inline SQL. The id must parse as a
        /// long first, and long.TryParse accepts surrounding spaces and a sign. So " 17 " deletes
        /// row 17, while "17a" or a value beyond the long range returns false without touching the
        /// database.
        /// </summary>
        internal bool DB_DeleteData_TSM(string TSM_Id)
        {
            #region " DB_DeleteData_TSM() Method "
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                long lngTSM_Id;
                if (!long.TryParse(TSM_Id, out lngTSM_Id))
                {
                    return false;
                }
                // Only the parsed long is concatenated into the statement, so the SQL text carries
                // digits and an optional minus sign rather than the caller's original string.
                strSQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_Master " + DB_Com_Methods.WRLC() + " where TSM_Id = " + lngTSM_Id);

                if (oConn.ExecuteSQL(strSQL.ToString()) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ErrorException)
            {
                oLog.LogErrorMessage("Error in function 'DB_DeleteData_TSM' in Database.cs" + ErrorException.InnerException?.ToString());
                throw new PelroRioServiceException(ErrorException);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
            #endregion
        }
    }
}
