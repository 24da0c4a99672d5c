/*
 * Runs the database reads and writes behind the configurable API message mapping screens: dropdown
 * lookups, message configuration rows, and per-field mapping rows. Every method fetches an
 * accessor for the common database from PELRORIO_DB_FACTORY and stores it in the shared oConn
 * field. It then either binds parameters for a stored procedure or builds inline SQL in the shared
 * strSQL field, and returns a DataTable or the bool from ExecuteStoredProc. Errors are logged
 * through the constructor's Logger and rethrown. The bulk save DB_insertEmailXslMapping_V2 calls
 * DB_getEmailConfigData_V2 once per distinct key combination before a single stored procedure
 * call.
 */
using System.Linq;
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using System.Runtime.CompilerServices;

namespace PelroRio.Service.ConfigurableAPIMapper
{
    /// <summary>
    /// Data access class for the mapping service; it holds no cached data between calls apart from
    /// the two working fields below and the logger.
    /// </summary>
    class DB_ConfigurableAPIMapper
    {
        /// <summary>
        /// Working accessor, reassigned at the start of every method; some methods set it back to
        /// null in a finally block, so no method may rely on a value left by another.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Scratch buffer for inline SQL text, recreated by each method that needs it and cleared
        /// in some finally blocks.
        /// </summary>
        StringBuilder strSQL = null;

        /// <summary>
        /// Receives every error message written by the catch blocks; set once in the constructor
        /// and never replaced.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// The logger is the only dependency injected; database accessors are looked up per call
        /// instead.
        /// </summary>
        public DB_ConfigurableAPIMapper(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        public DataTable DB_FillDdlPriceProvider(string mode)
        {
            DataTable dtCNF = new DataTable();
            strSQL = new StringBuilder();
            List<IDbDataParameter> oPRM = new List<IDbDataParameter>();

            try
            {
                // The accessor is requested inside the try, so a factory failure is logged and
                // wrapped like a query failure.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPRM.Add(oConn.GetINParameter("@Mode", mode, DbType.String));
                return oConn.GetDataTableFromStProc("USP_Fetch_Price_Provider_ConfigAPIMap", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                // Logs the inner exception text, then wraps the original exception so callers only
                // see PelroRioServiceException.
                oLogger.LogErrorMessage("Error occurred in function 'DB_FillDdlPriceProvider' : " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs after the return value has been produced, so clearing the fields here does
                // not affect the table handed back.
                strSQL = null;
                oConn = null;
            }
        }
        
        /// <summary>
        /// Builds a distinct list of template name and template code pairs by joining
        /// product_category_mapping to template_master on the template code, sorted by template
        /// name.
        /// </summary>
        public DataTable DB_FillDdlProductName()
        {
            DataTable dtCNF = new DataTable();
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The database name from PELRORIO_DBN is written in front of each table with "..",
                // so the query targets that database whatever the connection's default database
                // is. NOLOCK lets the read run without shared locks, at the cost of possibly
                // seeing uncommitted rows.
                strSQL.AppendLine("select distinct tm.template_name as Template_Name, pcm.pcm_template_name as Template_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..product_category_mapping pcm with (NOLOCK) ");
                strSQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().CommonDBName + "..template_master tm  with (NOLOCK) on pcm.pcm_template_name = tm.template_code order by template_name");
                // This second lookup replaces the accessor obtained before the try; the query runs
                // on this one.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_FillDdlProductName' : " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        public DataTable DB_FillDdlProductVariation(string ProductName)
        {
            DataTable dtCNF = new DataTable();
            strSQL = new StringBuilder();
            List<IDbDataParameter> oPRM = new List<IDbDataParameter>();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPRM.Add(oConn.GetINParameter("@Template_Code", ProductName, DbType.String));
                return oConn.GetDataTableFromStProc("USP_Get_SubTemplates_For_Template_ConfigAPIMap", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_FillDdlProductVariation' : " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Reads the field-level mapping rows for one template, sub-template, counterparty and
        /// message type combination through USP_Get_API_Message_Mapping_Data_V2.
        /// </summary>
        public DataTable DB_getXSLEmailMappingData_V2(string TemplateName, string SubtemplateID, string Counterparty, string MessageType)
        {
            List<IDbDataParameter> oPRM = new List<IDbDataParameter>();

            try
            {
                // No finally clears strSQL here because this method never touches it.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPRM.Add(oConn.GetINParameter("@TemplateName", TemplateName, DbType.String));
                oPRM.Add(oConn.GetINParameter("@SubtemplateID", SubtemplateID, DbType.String));
                oPRM.Add(oConn.GetINParameter("@Counterparty", Counterparty, DbType.String));
                oPRM.Add(oConn.GetINParameter("@MessageType", MessageType, DbType.String));

                return oConn.GetDataTableFromStProc("USP_Get_API_Message_Mapping_Data_V2", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getXSLEmailMappingData_V2' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Reads the email configuration for a six-part key (template, sub-template, counterparty,
        /// message type, direction, user group) through USP_Get_Email_Xsl_Config_Data.
        /// </summary>
        public DataTable DB_getEmailConfigData(string TemplateName, string SubtemplateID, string Counterparty, string MessageType, string MessageDirection, string User_Group)
        {
            List<IDbDataParameter> oPRM = new List<IDbDataParameter>();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPRM.Add(oConn.GetINParameter("@TemplateName", TemplateName, DbType.String));
                oPRM.Add(oConn.GetINParameter("@SubtemplateID", SubtemplateID, DbType.String));
                oPRM.Add(oConn.GetINParameter("@Counterparty", Counterparty, DbType.String));
                oPRM.Add(oConn.GetINParameter("@MessageType", MessageType, DbType.String));
                oPRM.Add(oConn.GetINParameter("@MessageDirection", MessageDirection, DbType.String));
                oPRM.Add(oConn.GetINParameter("@User_Group", User_Group, DbType.String));

                return oConn.GetDataTableFromStProc("USP_Get_Email_Xsl_Config_Data", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getEmailConfigData' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Same six inputs as DB_getEmailConfigData but calls USP_Get_API_Message_Config_Data_V2.
        /// DB_insertEmailXslMapping_V2 relies on this method and on its result carrying
        /// TemplateName, SubtemplateID, Counterparty, MessageType and MessageDirection columns.
        /// </summary>
        public DataTable DB_getEmailConfigData_V2(string TemplateName, string SubtemplateID, string Counterparty, string MessageType, string MessageDirection, string User_Group)
        {
            List<IDbDataParameter> oPRM = new List<IDbDataParameter>();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPRM.Add(oConn.GetINParameter("@TemplateName", TemplateName, DbType.String));
                oPRM.Add(oConn.GetINParameter("@SubtemplateID", SubtemplateID, DbType.String));
                oPRM.Add(oConn.GetINParameter("@Counterparty", Counterparty, DbType.String));
                oPRM.Add(oConn.GetINParameter("@MessageType", MessageType, DbType.String));
                oPRM.Add(oConn.GetINParameter("@MessageDirection", MessageDirection, DbType.String));
                oPRM.Add(oConn.GetINParameter("@User_Group", User_Group, DbType.String));

                return oConn.GetDataTableFromStProc("USP_Get_API_Message_Config_Data_V2", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getEmailConfigData_V2' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Nulls oConn on every exit, including when it is called from inside
                // DB_insertEmailXslMapping_V2.
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the UDF alias rows for one template from
        /// USP_Get_UDF_Alias_For_Template_ConfigAPIMap.
        /// </summary>
        public DataTable DB_getUDFAliasForTemplate(string TemplateName)
        {
            List<IDbDataParameter> oPRM = new List<IDbDataParameter>();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPRM.Add(oConn.GetINParameter("@TemplateName", TemplateName, DbType.String));
                return oConn.GetDataTableFromStProc("USP_Get_UDF_Alias_For_Template_ConfigAPIMap", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getXSLEmailMappingData' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Lists solve-for codes as Text/Value pairs from Common_Data rows whose Data_Type is
        /// 'SOLAR_SolveForCodes'. Text is the Data_Type column, so every row carries the same Text
        /// and only Value differs.
        /// </summary>
        public DataTable DB_getUCPAliasForSolveFor()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // Whatever DB_Com_Methods.WNLC() returns is spliced in directly after the table
                // name and before the WHERE clause.
                strSQL.AppendLine("SELECT Data_Type AS Text, Data_Value AS Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " WHERE Data_Type = 'SOLAR_SolveForCodes'");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getXSLEmailMappingData' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Updates the JSON template and payoff info of one mapping configuration row identified by
        /// Id through USP_Update_APIMapping_Config_Data, returning the accessor's success flag.
        /// There is no finally block, so oConn stays set after the call.
        /// </summary>
        public bool DB_updateEmailConfigXsl( string Id, string JSON_Template, string UpdatedBy, string payoffInfo)
        {
            string strRetVal = string.Empty;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oPRM = new List<IDbDataParameter>();
                // Id is passed as a string but declared as DbType.Int64, so it must hold an
                // integer value for the parameter to convert when the procedure runs.
                oPRM.Add(oConn.GetINParameter("@Id", Id, DbType.Int64));
                oPRM.Add(oConn.GetINParameter("@JSON_Template", JSON_Template, DbType.String));
                oPRM.Add(oConn.GetINParameter("@Updated_By", UpdatedBy, DbType.String));
                oPRM.Add(oConn.GetINParameter("@payoffInfo", payoffInfo, DbType.String));

                return oConn.ExecuteStoredProc("USP_Update_APIMapping_Config_Data", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_updateEmailConfigXslPath' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Inserts or updates one email configuration row through
        /// USP_Insert_Update_XSL_Email_Config_Data; mode is forwarded, and the procedure uses it to
        /// choose between insert and update. Both CreatedBy and UpdatedBy are always sent.
        /// </summary>
        public bool DB_insertUpdateEmailConfigData(EmailConfigData configData, string CreatedBy, string UpdatedBy, string mode)
        {
            string strRetVal = string.Empty;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oPRM = new List<IDbDataParameter>();
                oPRM.Add(oConn.GetINParameter("@TemplateName", configData.TemplateName, DbType.String));
                // The object's Template_variant property is what fills @SubtemplateID.
                oPRM.Add(oConn.GetINParameter("@SubtemplateID", configData.Template_variant, DbType.String));
                oPRM.Add(oConn.GetINParameter("@Counterparty", configData.Counterparty, DbType.String));
                oPRM.Add(oConn.GetINParameter("@MessageType", configData.MessageType, DbType.String));
                oPRM.Add(oConn.GetINParameter("@MessageDirection", configData.MessageDirection, DbType.String));
                oPRM.Add(oConn.GetINParameter("@EmailTo", configData.Email_To, DbType.String));
                oPRM.Add(oConn.GetINParameter("@EmailFrom", configData.Email_From, DbType.String));
                oPRM.Add(oConn.GetINParameter("@EmailCc", configData.Email_Cc, DbType.String));
                oPRM.Add(oConn.GetINParameter("@EmailBcc", configData.Email_Bcc, DbType.String));
                // The numeric id is sent as text, so the procedure receives a string form such as
                // "42" for an id of 42.
                oPRM.Add(oConn.GetINParameter("@id", configData.id.ToString(), DbType.String));
                oPRM.Add(oConn.GetINParameter("@updatedBy", UpdatedBy, DbType.String));
                oPRM.Add(oConn.GetINParameter("@CreatedBy", CreatedBy, DbType.String));
                oPRM.Add(oConn.GetINParameter("@mode", mode, DbType.String));
                oPRM.Add(oConn.GetINParameter("@User_Group_Name", configData.User_Group_Name.ToString(), DbType.String));
                return oConn.ExecuteStoredProc("USP_Insert_Update_XSL_Email_Config_Data", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_insertUpdateEmailConfigData' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Saves a batch of mapping rows together with their message configuration rows. The batch
        /// is grouped by its five key columns, and the existing configuration is fetched for each
        /// group. Groups with no configuration get a row holding only the keys. Both tables then go
        /// to usp_InsertUpdate_APIMapping_Data in one call with the user id.
        /// </summary>
        public bool DB_insertEmailXslMapping_V2(DataTable dtxslRowDataSave, string userID)
        {
            try
            {
                // Distinct on an anonymous type compares all five properties by value, so rows
                // that differ only in other columns collapse. For example, three input rows where
                // two share all five keys yield two groups.
                var distinctRows = (from row in dtxslRowDataSave.AsEnumerable()
                                    select new
                                    {
                                        TemplateName = row["TemplateName"],
                                        SubtemplateID = row["SubtemplateID"],
                                        Counterparty = row["Counterparty"],
                                        MessageType = row["MessageType"],
                                        MessageDirection = row["MessageDirection"]
                                    }).Distinct();


                // Columns added by name only default to string type; the anonymous values are
                // copied in as stored.
                DataTable dtxslDistinctData = new DataTable();
                dtxslDistinctData.Columns.Add("TemplateName");
                dtxslDistinctData.Columns.Add("SubtemplateID");
                dtxslDistinctData.Columns.Add("Counterparty");
                dtxslDistinctData.Columns.Add("MessageType");
                dtxslDistinctData.Columns.Add("MessageDirection");

                foreach (var row in distinctRows)
                {
                    dtxslDistinctData.Rows.Add(row.TemplateName, row.SubtemplateID, row.Counterparty, row.MessageType, row.MessageDirection);
                }

                // Starts with no columns; its schema comes either from the first Merge or from the
                // Clone below.
                DataTable APIMappingConfig = new DataTable();

                foreach (DataRow row in dtxslDistinctData.Rows)
                {
                    // "ALL" is always passed as the user group, so existing configuration is
                    // looked up for that group only.
                    DataTable API_config_data = DB_getEmailConfigData_V2(row["TemplateName"].ToString(), row["SubtemplateID"].ToString(), row["Counterparty"].ToString(), row["MessageType"].ToString(), row["MessageDirection"].ToString(), "ALL");
                    if (API_config_data.Rows.Count > 0)
                    {
                        // Merge appends the fetched rows and, on the first merge into the
                        // column-less table, also adds their columns.
                        APIMappingConfig.Merge(API_config_data);
                    }
                    else
                    {
                        // When the first group processed has no existing configuration, the table
                        // has neither rows nor columns yet, so the empty result's schema is
                        // cloned. After that the row count is at least one and later groups reuse
                        // the schema. Example: group A with no config triggers a clone and one
                        // key-only row; group B with two config rows is then merged, giving three
                        // rows.
                        if (APIMappingConfig.Rows.Count < 1)
                        {
                            APIMappingConfig = API_config_data.Clone();
                        }
                        // The new row sets only the five key columns; every other column stays at
                        // its default, usually DBNull.
                        DataRow dr = APIMappingConfig.NewRow();
                        dr["TemplateName"] = row["TemplateName"].ToString();
                        dr["SubtemplateID"] = row["SubtemplateID"].ToString();
                        dr["Counterparty"] = row["Counterparty"].ToString();
                        dr["MessageType"] = row["MessageType"].ToString();
                        dr["MessageDirection"] = row["MessageDirection"].ToString();
                        APIMappingConfig.Rows.Add(dr);
                    }
                }
                // The accessor is fetched only after the loop because each
                // DB_getEmailConfigData_V2 call reassigns oConn and nulls it in its finally block.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oPRM = new List<IDbDataParameter>();
                // Passing a DataTable makes SqlParameter a table-valued parameter; its columns are
                // matched by position to the procedure's table type, so column order in both
                // tables matters.
                oPRM.Add(new SqlParameter("@udt_APIMessageConfig_V2", APIMappingConfig));
                oPRM.Add(new SqlParameter("@udt_API_MessageMapping_V2", dtxslRowDataSave));
                oPRM.Add(new SqlParameter("@UserID", userID));                
                return oConn.ExecuteStoredProc("usp_InsertUpdate_APIMapping_Data", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_insertUpdateEmailConfigData' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }    

        /// <summary>
        /// Returns MasterSolveFor entries from common_data as Text (Misc1) and Value (Data_Value).
        /// A mode of 1 limits the list to rows whose Misc2 is 'Extended'; any other value, such as
        /// 0 or 2, returns every MasterSolveFor row.
        /// </summary>
        public DataTable DB_getCommonData(long mode)
        {            
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("select Misc1 as Text, Data_Value as Value from  " + PELRORIO_DBN.Instance().CommonDBName + "..common_data with(nolock) where data_type = 'MasterSolveFor'");
                // The extra condition is appended on a new line after the WHERE clause, so it
                // narrows the existing filter with AND.
                if (mode == 1)
                {
                    strSQL.AppendLine(" AND Misc2 = 'Extended' ");
                }
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getCommonData' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        public bool DB_updateEmailMappingData(long id, string MessageKey, string Template_Field_Display_Name, string Template_Field_Name, long SrNo, string Display_YN, string Updated_By, string MessageDirection, string TemplateName , string ExtendedName, long Sub_TemplateId , string MessageType , string Counterparty)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oPRM = new List<IDbDataParameter>();
                strSQL = new StringBuilder();
                oPRM.Add(new SqlParameter("@id", id));
                oPRM.Add(new SqlParameter("@MessageKey", MessageKey));
                oPRM.Add(new SqlParameter("@Template_Field_Display_Name", Template_Field_Display_Name));
                oPRM.Add(new SqlParameter("@Template_Field_Name", Template_Field_Name));
                oPRM.Add(new SqlParameter("@SrNo", SrNo));
                oPRM.Add(new SqlParameter("@Display_YN", Display_YN));
                oPRM.Add(new SqlParameter("@Updated_By", Updated_By));
                oPRM.Add(new SqlParameter("@MessageDirection", MessageDirection));
                oPRM.Add(new SqlParameter("@TemplateName", TemplateName));
                oPRM.Add(new SqlParameter("@ExtendedName", ExtendedName));
                oPRM.Add(new SqlParameter("@Sub_TemplateId", Sub_TemplateId));
                oPRM.Add(new SqlParameter("@MessageType", MessageType));
                oPRM.Add(new SqlParameter("@PriceProvider", Counterparty));
                // Values are bound with SqlParameter type inference, so long arguments go as
                // bigint and strings as nvarchar.
                return oConn.ExecuteStoredProc("USP_UpdateXSLEmailMapping", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_updateEmailMappingData' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }            
        }

        public bool DB_insertEmailMappingData(string MessageKey, string Template_Field_Display_Name, string Template_Field_Name, long SrNo, string Display_YN, string Created_By, string MessageDirection, string TemplateName , string ExtendedName , long Sub_TemplateId ,string MessageType ,string Counterparty)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oPRM = new List<IDbDataParameter>();
                strSQL = new StringBuilder();
                oPRM.Add(new SqlParameter("@PriceProvider", Counterparty));
                oPRM.Add(new SqlParameter("@MessageKey", MessageKey));
                oPRM.Add(new SqlParameter("@Template_Field_Display_Name", Template_Field_Display_Name));
                oPRM.Add(new SqlParameter("@Template_Field_Name", Template_Field_Name));
                oPRM.Add(new SqlParameter("@SrNo", SrNo));
                oPRM.Add(new SqlParameter("@Display_YN", Display_YN));
                oPRM.Add(new SqlParameter("@Created_By", Created_By));
                oPRM.Add(new SqlParameter("@MessageDirection", MessageDirection));
                oPRM.Add(new SqlParameter("@TemplateName", TemplateName));
                oPRM.Add(new SqlParameter("@ExtendedName", ExtendedName));
                oPRM.Add(new SqlParameter("@Sub_TemplateId", Sub_TemplateId));
                oPRM.Add(new SqlParameter("@MessageType", MessageType));
                return oConn.ExecuteStoredProc("USP_InsertXSLEmailMapping", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_insertEmailMappingData' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        public DataTable DB_getIdForXSLMapping(XSLObject xslMapping)
        {
            
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oPRM = new List<IDbDataParameter>();
                oPRM.Add(new SqlParameter("@MessageKey", xslMapping.MessageKey));
                oPRM.Add(new SqlParameter("@Template_Field_Display_Name", xslMapping.Template_Field_Display_Name));
                oPRM.Add(new SqlParameter("@Template_Field_Name", xslMapping.Template_Field_Name));
                oPRM.Add(new SqlParameter("@SrNo", xslMapping.SrNo));
                oPRM.Add(new SqlParameter("@Display_YN", xslMapping.Display_YN));
                oPRM.Add(new SqlParameter("@Sub_TemplateId", xslMapping.Sub_TemplateId));
                oPRM.Add(new SqlParameter("@MessageType", xslMapping.MessageType));
                oPRM.Add(new SqlParameter("@Counterparty", xslMapping.Counterparty));
                oPRM.Add(new SqlParameter("@MessageDirection", xslMapping.MessageDirection));
                oPRM.Add(new SqlParameter("@TemplateName", xslMapping.TemplateName));

                return oConn.GetDataTableFromStProc("USP_GetIdForXSLMapping", oPRM.ToArray());

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getIdForXSLMapping' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Deletes one mapping row through USP_DeleteXSLEmailMapping; the template name and
        /// direction are sent along with the id.
        /// </summary>
        public bool DB_deleteXSLMapping(long id, string TemplateName , string MessageDirection)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oPRM = new List<IDbDataParameter>();
                oPRM.Add(new SqlParameter("@id", id));
                oPRM.Add(new SqlParameter("@MessageDirection", MessageDirection));
                oPRM.Add(new SqlParameter("@TemplateName", TemplateName));

                return oConn.ExecuteStoredProc("USP_DeleteXSLEmailMapping", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_insertUpdateEmailConfigData' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        public bool DB_importXSLEmailMapping(DataTable dtImport)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oPRM = new List<IDbDataParameter>();
                oPRM.Add(new SqlParameter("@UDT_TwoWayMapData", dtImport));
                return oConn.ExecuteStoredProc("USP_GetIdOfXSLMappingForTemplateFieldName", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                // Logs the full exception and rethrows it unwrapped, so callers of this method see
                // the original exception type rather than PelroRioServiceException.
                oLogger.LogErrorMessage("Error in function 'DB_importXSLEmailMapping' " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Removes all mappings for one five-part key through USP_DeleteXSLMapping, which the
        /// method name ties to the copy-to flow.
        /// </summary>
        public bool DB_deleteXSLMappingForCopyTo(string TemplateName, string SubtemplateID, string Counterparty, string MessageType, string MessageDirection)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oPRM = new List<IDbDataParameter>();
                oPRM.Add(new SqlParameter("@TemplateName", TemplateName));
                // Convert.ToInt64 turns "12" into 12, turns a null string into 0, and throws
                // FormatException for non-numeric text; that exception is caught and wrapped
                // below.
                oPRM.Add(new SqlParameter("@SubtemplateID", Convert.ToInt64(SubtemplateID)));
                oPRM.Add(new SqlParameter("@Counterparty", Counterparty));
                oPRM.Add(new SqlParameter("@MessageType", MessageType));
                oPRM.Add(new SqlParameter("@MessageDirection", MessageDirection));

                return oConn.ExecuteStoredProc("USP_DeleteXSLMapping", oPRM.ToArray());
            }
            catch (Exception ex)
            {
                // Falls back to the exception itself when there is no inner exception, so the log
                // line always has content.
                oLogger.LogErrorMessage("Error in function 'DB_insertUpdateEmailConfigData' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Lists message key types as Text/Value pairs from Common_Data rows whose Data_Type is
        /// 'ConfigAPIMap_MessageKeyType'. It uses the same WNLC() splice and the same constant Text
        /// column as DB_getUCPAliasForSolveFor.
        /// </summary>
        public DataTable DB_getMessageKeyType()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Type AS Text, Data_Value AS Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " WHERE Data_Type = 'ConfigAPIMap_MessageKeyType'");
                return oConn.GetDataTable(strSQL.ToString());
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getMessageKeyType' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
            }
        }        
    }
}
