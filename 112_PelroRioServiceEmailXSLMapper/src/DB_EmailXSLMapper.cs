/*
 * Data-access layer for the email XSL mapping service. Each public method gets a database accessor
 * for the common database from PELRORIO_DB_FACTORY. It then runs a stored procedure or a SQL
 * string built from the configured database names, returning a DataTable for reads or the
 * accessor's bool result for writes. Lookup methods feed pickers for templates, sub-templates,
 * price providers, user groups and solve-for codes. Mapping and config methods read, insert,
 * update, delete and bulk-import rows keyed by product, product variation, price provider, message
 * type and message direction. The accessor and SQL builder live in instance fields that every call
 * overwrites, so overlapping calls on one instance share them. DB_insertEmailXslMapping_V2 chains
 * into DB_getEmailConfigData_V2 and depends on that order. Most failures are logged and rethrown
 * as PelroRioServiceException, but the two import methods handle failures differently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using System.ServiceModel;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Service.EmailXSLMapper
{
    /// <summary>
    /// Keeps no open connection between calls: each method fetches its own accessor, and the logger
    /// passed to the constructor is the only state fixed at construction.
    /// </summary>
    class DB_EmailXSLMapper
    {
        /// <summary>
        /// Accessor for the call in progress. Every method assigns it before use and several reset
        /// it to null in finally, so its value between calls carries no meaning.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Scratch builder for SQL text. Methods that compose queries allocate a new one before
        /// appending, so no text carries over from an earlier call.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Logger used by every catch block. The constructor stores whatever it is given without
        /// checking, so a null logger only shows up when an error is being logged.
        /// </summary>
        Logger oLogger = null;
        


        /// <summary>
        /// The logger is the only dependency. Accessors are obtained per call, so constructing the
        /// object opens no connection.
        /// </summary>
        public DB_EmailXSLMapper(Logger oLogger1)
        {  
            oLogger = oLogger1;
        }

        /// <summary>
        /// Returns the columns of a user-defined table type by passing its name to
        /// USP_FetchColumnNameForUDT. The result's columns are whatever that procedure selects.
        /// </summary>
        public DataTable DB_GetUDTColumnNames(string UDTName)
        {
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = oConn.GetINParameter("@UDTName", UDTName, DbType.String);
                DataTable dt =oConn.GetDataTableFromStProc("USP_FetchColumnNameForUDT", oParam);
                return dt;
            }
            catch (Exception oEx)
            {
                // Only InnerException text is logged, and the original exception is wrapped in
                // PelroRioServiceException so callers catch a single type. Most methods below
                // repeat this log-and-wrap pattern.
                oLogger.LogErrorMessage("Error in function 'DB_GetUDTColumnNames' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);

            }
        }


        /// <summary>
        /// Reads the column names of a table from INFORMATION_SCHEMA in the common database, one
        /// row per column.
        /// </summary>
        public DataTable DB_GetColumnNames(string TableName)
        {
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[1];
            DataTable dt;
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Object names cannot be bound as parameters, so the database name from
                // PELRORIO_DBN is concatenated into the three-part name, while the table name is
                // bound as @tableName. An unknown table yields an empty table, not an error.
                strSQL.AppendLine("SELECT COLUMN_NAME FROM " + PELRORIO_DBN.Instance().CommonDBName+".INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName");
                // ORDINAL_POSITION keeps declaration order, so a table declared (Id, Name, Code)
                // returns rows Id, Name, Code.
                strSQL.AppendLine(" ORDER BY ORDINAL_POSITION ");
                oParam[0] = oConn.GetINParameter("@tableName", TableName, DbType.String);
                dt = oConn.GetDataTable(strSQL.ToString(),oParam);
                return dt;

            }

            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetColumnNames' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);

            }
        }

        /// <summary>
        /// Lists every template as Template_ID and TemplateCode, sorted by code.
        /// </summary>
        public DataTable DB_getTemplateName()
        {

            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               
                    // NOLOCK reads without shared locks, so rows another transaction is still
                    // writing can appear before they commit.
                    strSQL.AppendLine(" Select template_id as Template_ID,template_code as TemplateCode from "+ PELRORIO_DBN.Instance().CommonDBName +"..Template_Master WITH(NOLOCK)");
                    strSQL.AppendLine(" Order By template_code ");
                DataTable dt = oConn.GetDataTable(strSQL.ToString());
                return dt ;
            }
            catch (Exception ax)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_getTemplateName' : " + ax.InnerException.ToString());
                throw new PelroRioServiceException(ax);

            }
            finally
            {
                // Clearing the fields in finally happens on both the return and the throw path.
                // The DataTable already picked for return is unaffected.
                strSQL = null;
                oConn = null;

            }

        }

        public DataTable DB_FillDdlPriceProvider(string mode)
        {

            DataTable dt = new DataTable();
            strSQL = new StringBuilder();
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = oConn.GetINParameter("@Mode", mode, DbType.String);
                // The procedure's table replaces the empty one created above. That empty table is
                // never returned.
                dt = oConn.GetDataTableFromStProc("USP_Fetch_Price_Provider",oParam);
                return dt;
            }
            catch (Exception ax)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_FillDdlPriceProvider' : " + ax.InnerException.ToString());
                throw new PelroRioServiceException(ax);
            }

            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Lists templates that have at least one product-category mapping, giving each template's
        /// name and code.
        /// </summary>
        public DataTable DB_FillDdlProductName()
        {
            DataTable dt = new DataTable();
            strSQL = new StringBuilder();

            // This first accessor is fetched outside the try block, so a failure here is neither
            // logged nor wrapped. The accessor is fetched again inside the try before use.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {


                // DISTINCT collapses a template mapped to several categories into one row. For
                // example, a template appearing three times in product_category_mapping is listed
                // once.
                strSQL.AppendLine("select distinct tm.template_name as Template_Name, pcm.pcm_template_name as Template_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..product_category_mapping pcm with (NOLOCK) ");
                // The inner join drops mappings whose pcm_template_name matches no template_code
                // in template_master. Ordering by template_name sorts the list by display name.
                strSQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().CommonDBName + "..template_master tm  with (NOLOCK) on pcm.pcm_template_name = tm.template_code order by template_name");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTable(strSQL.ToString());
                return dt;
            }
            catch (Exception ax)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_FillDdlProductName' : " + ax.InnerException.ToString());
                throw new PelroRioServiceException(ax);
            }

            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        public DataTable DB_FillDdlProductVariation(string ProductName)
        {
            DataTable dt = new DataTable();
            strSQL = new StringBuilder();
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = oConn.GetINParameter("@Template_Code", ProductName, DbType.String);
                dt = oConn.GetDataTableFromStProc("USP_Get_SubTemplates_For_Template", oParam);
                return dt;
            }
            catch (Exception ax)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_FillDdlProductVariation' : " + ax.InnerException.ToString());
                throw new PelroRioServiceException(ax);
            }

            finally
            {
                strSQL = null;
                oConn = null;
            }
        }


        /// <summary>
        /// Returns BookName values as a single UserGroups column for books whose BookActivationFlag
        /// is 0.
        /// </summary>
        public DataTable DB_FillDropDownUserGroups()
        {
            DataTable dt = new DataTable();
            string strSql = string.Empty;
            try
            {
                // The query reaches the DCDDBName database by three-part name while running on the
                // common-database accessor, so both databases have to be reachable from that same
                // server.
                strSql = strSql + "select BookName as UserGroups from " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails with (nolock) ";
                strSql = strSql + "where BookActivationFlag = 0 ";
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable oData = oConn.GetDataTable(strSql.ToString());
                if (oData.Rows.Count < 0)
                {
                    throw new Exception("Table not defined");
                }
                return oData;
            }
            catch (Exception ax)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_FillDropDownUserGroups' : " + ax.InnerException.ToString());
                throw new PelroRioServiceException(ax);

            }
            finally
            {
                strSql = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Reads mapping rows for one combination of product, variation, price provider, message
        /// type and direction. All five values are bound as strings, and the matching rules belong
        /// to USP_Get_Xsl_Email_Mapping_Data.
        /// </summary>
        public DataTable DB_getXSLEmailMappingData(string Product, string Product_Variation, string Price_Provider, string Message_Type, string Message_Direction)
        {
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[5];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParam[0] = oConn.GetINParameter("@Product", Product, DbType.String);
                oParam[1] = oConn.GetINParameter("@Product_Variation", Product_Variation, DbType.String);
                oParam[2] = oConn.GetINParameter("@Price_Provider", Price_Provider, DbType.String);
                oParam[3] = oConn.GetINParameter("@Message_Type", Message_Type, DbType.String);
                oParam[4] = oConn.GetINParameter("@Message_Direction", Message_Direction, DbType.String);

                DataTable dt = oConn.GetDataTableFromStProc("USP_Get_Xsl_Email_Mapping_Data",oParam);
                return dt;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getXSLEmailMappingData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Calls the _V2 procedure with product, variation, price provider and message type. Unlike
        /// DB_getXSLEmailMappingData, it does not send a message direction.
        /// </summary>
        public DataTable DB_getXSLEmailMappingData_V2(string Product, string Product_Variation, string Price_Provider, string Message_Type)
        {
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[5];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParam[0] = oConn.GetINParameter("@Product", Product, DbType.String);
                oParam[1] = oConn.GetINParameter("@Product_Variation", Product_Variation, DbType.String);
                oParam[2] = oConn.GetINParameter("@Price_Provider", Price_Provider, DbType.String);
                oParam[3] = oConn.GetINParameter("@Message_Type", Message_Type, DbType.String);

                DataTable dt = oConn.GetDataTableFromStProc("USP_Get_Xsl_Email_Mapping_Data_V2", oParam);
                return dt;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getXSLEmailMappingData_V2' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Reads email configuration for one key combination plus a user group through
        /// USP_Get_Email_Xsl_Config_Data.
        /// </summary>
        public DataTable DB_getEmailConfigData(string Product, string Product_Variation, string Price_Provider, string Message_Type, string Message_Direction, string User_Group)
        {
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[6];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParam[0] = oConn.GetINParameter("@Product", Product, DbType.String);
                oParam[1] = oConn.GetINParameter("@Product_Variation", Product_Variation, DbType.String);
                oParam[2] = oConn.GetINParameter("@Price_Provider", Price_Provider, DbType.String);
                oParam[3] = oConn.GetINParameter("@Message_Type", Message_Type, DbType.String);
                oParam[4] = oConn.GetINParameter("@Message_Direction", Message_Direction, DbType.String);
                oParam[5] = oConn.GetINParameter("@User_Group", User_Group, DbType.String);
                DataTable dt = oConn.GetDataTableFromStProc("USP_Get_Email_Xsl_Config_Data",oParam);
                return dt;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getEmailConfigData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Takes the same six inputs as DB_getEmailConfigData but calls the _V2 procedure.
        /// DB_insertEmailXslMapping_V2 calls this once per distinct combination with User_Group
        /// fixed to "ALL", and this method's finally clears oConn.
        /// </summary>
        public DataTable DB_getEmailConfigData_V2(string Product, string Product_Variation, string Price_Provider, string Message_Type, string Message_Direction, string User_Group)
        {
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[6];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParam[0] = oConn.GetINParameter("@Product", Product, DbType.String);
                oParam[1] = oConn.GetINParameter("@Product_Variation", Product_Variation, DbType.String);
                oParam[2] = oConn.GetINParameter("@Price_Provider", Price_Provider, DbType.String);
                oParam[3] = oConn.GetINParameter("@Message_Type", Message_Type, DbType.String);
                oParam[4] = oConn.GetINParameter("@Message_Direction", Message_Direction, DbType.String);
                oParam[5] = oConn.GetINParameter("@User_Group", User_Group, DbType.String);
                DataTable dt = oConn.GetDataTableFromStProc("USP_Get_Email_Xsl_Config_Data_V2", oParam);
                return dt;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getEmailConfigData_V2' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oConn = null;
            }
        }

        

        /// <summary>
        /// Returns the UDF aliases configured for one template through
        /// USP_Get_UDF_Alias_For_Template.
        /// </summary>
        public DataTable DB_getUDFAliasForTemplate(string Template)
        {
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = oConn.GetINParameter("@Template", Template, DbType.String);
                DataTable dt = oConn.GetDataTableFromStProc("USP_Get_UDF_Alias_For_Template", oParam);
                return dt;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getXSLEmailMappingData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Returns SOLAR_SolveForCodes entries as Text/Value pairs. Text is taken from Data_Type,
        /// which the WHERE clause fixes, so every row carries the same Text.
        /// </summary>
        public DataTable DB_getUCPAliasForSolveFor()
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // Whatever DB_Com_Methods.WNLC() returns is spliced between the table name and
                // WHERE, so it becomes part of the FROM clause.
                strSQL.AppendLine("SELECT Data_Type AS Text, Data_Value AS Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " WHERE Data_Type = 'SOLAR_SolveForCodes'");
                DataTable dt = oConn.GetDataTable(strSQL.ToString());
                return dt;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getXSLEmailMappingData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Inserts or updates one mapping row through USP_INSERTUPDATE_Xsl_Email_Mapping_Data, with
        /// Mode choosing the action inside the procedure. DB_DeleteXSLMap calls the same procedure
        /// with Mode "Delete".
        /// </summary>
        public bool DB_insertUpdateEmailXslMapping(XSLObjectSave EmailMapping, string Mode, string Email_CC, string Email_From, string Email_To, string Email_Bcc)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam;
                // All 18 parameters are always sent because the procedure is shared by insert,
                // update and delete. The four address lists come from the method arguments, not
                // from EmailMapping.
                oParam = new IDbDataParameter[18];
                // SqlParameter(name, value) infers the SQL type from each value's runtime type,
                // unlike the GetINParameter calls elsewhere, which state a DbType. A C# null value
                // is not DBNull.Value and is treated as if the parameter were not supplied.
                oParam[0] = new SqlParameter("@ID", EmailMapping.id);
                oParam[1] = new SqlParameter("@Email_Header", EmailMapping.Email_Header);
                oParam[2] = new SqlParameter("@UCP_Alias", EmailMapping.UCP_Alias);
                oParam[3] = new SqlParameter("@UCP_Alias_DisplayName", EmailMapping.UCP_Alias_DisplayName);
                oParam[4] = new SqlParameter("@Seq_No", EmailMapping.Seq_No);
                oParam[5] = new SqlParameter("@Display_YN", EmailMapping.Display_YN);
                
                // These five values are the key combination that the read methods filter on.
                oParam[6] = new SqlParameter("@Product", EmailMapping.Product);
                oParam[7] = new SqlParameter("@Product_Variation", EmailMapping.Product_Variation);
                oParam[8] = new SqlParameter("@Price_Provider", EmailMapping.Price_Provider);
                oParam[9] = new SqlParameter("@Message_Type", EmailMapping.Message_Type);
                oParam[10] = new SqlParameter("@Message_Direction", EmailMapping.Message_Direction);
                oParam[11] = new SqlParameter("@CreatedBy", EmailMapping.CreatedBy);
                oParam[12] = new SqlParameter("@UpdatedBy", EmailMapping.UpdatedBy);

                oParam[13] = new SqlParameter("@Email_TO",Email_To);
                oParam[14] = new SqlParameter("@Email_BCC", Email_Bcc);
                oParam[15] = new SqlParameter("@Email_FROM",Email_From);
                oParam[16] = new SqlParameter("@Email_CC",Email_CC);

                // Mode goes last. Apart from "Delete", which DB_DeleteXSLMap uses, its accepted
                // values are defined by the procedure.
                oParam[17] = new SqlParameter("@Mode", Mode);
                // The bool is whatever the accessor reports for the run. Any rows the procedure
                // returns are not read here.
                return oConn.ExecuteStoredProc("USP_INSERTUPDATE_Xsl_Email_Mapping_Data", oParam);

       

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_insertUpdateEmailXslMapping' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Deletes a mapping by id by calling the shared insert/update procedure with Mode
        /// "Delete".
        /// </summary>
        public bool DB_DeleteXSLMap(string Id)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[18];
                oParam[0] = new SqlParameter("@ID", Id);
                // Every non-key parameter gets an empty string so the procedure still receives its
                // full list. Only @ID and @Mode carry caller data in this call.
                oParam[1] = new SqlParameter("@Email_Header", "");
                oParam[2] = new SqlParameter("@UCP_Alias", "");
                oParam[3] = new SqlParameter("@UCP_Alias_DisplayName", "");
                oParam[4] = new SqlParameter("@Seq_No", "");
                oParam[5] = new SqlParameter("@Display_YN", "");
                oParam[6] = new SqlParameter("@Product", "");
                oParam[7] = new SqlParameter("@Product_Variation", "");
                oParam[8] = new SqlParameter("@Price_Provider", "");
                oParam[9] = new SqlParameter("@Message_Type", "");
                oParam[10] = new SqlParameter("@Message_Direction", "");
                oParam[11] = new SqlParameter("@CreatedBy", "");
                oParam[12] = new SqlParameter("@UpdatedBy", "");
                oParam[13] = new SqlParameter("@Email_TO", "");
                oParam[14] = new SqlParameter("@Email_BCC", "");
                oParam[15] = new SqlParameter("@Email_FROM", "");
                oParam[16] = new SqlParameter("@Email_CC", "");
                oParam[17] = new SqlParameter("@Mode", "Delete");


                return oConn.ExecuteStoredProc("USP_INSERTUPDATE_Xsl_Email_Mapping_Data", oParam);



            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_DeleteXSLMap' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Sets the XSL file location for one config row. DB_updateEmailConfigXsl uses the same
        /// procedure with four parameters instead of these two.
        /// </summary>
        public bool DB_updateEmailConfigXslPath(string Id, string XslPath)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[2];
                // Id arrives as a string but is declared DbType.Int64, so it has to hold an
                // integer such as "42". A non-numeric value fails when the parameter is converted
                // and surfaces as a PelroRioServiceException.
                oParam[0] = oConn.GetINParameter("@Id", Id, DbType.Int64);
                oParam[1] = oConn.GetINParameter("@Xsl_Location_Path", XslPath, DbType.String);


                return oConn.ExecuteStoredProc("USP_Update_Email_Xsl_Config_Data", oParam);



            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_updateEmailConfigXslPath' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Stores the XSL text, the updating user and the payoff information for one config row
        /// through USP_Update_Email_Xsl_Config_Data.
        /// </summary>
        public bool DB_updateEmailConfigXsl(string Id, string Xsl, string UpdatedBy, string payoffInfo)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[4];
                oParam[0] = oConn.GetINParameter("@Id", Id, DbType.Int64);
                oParam[1] = oConn.GetINParameter("@Xsl", Xsl, DbType.String);
                oParam[2] = oConn.GetINParameter("@Updated_By", UpdatedBy, DbType.String);

                oParam[3] = oConn.GetINParameter("@payoffInfo", payoffInfo, DbType.String);


                return oConn.ExecuteStoredProc("USP_Update_Email_Xsl_Config_Data",  oParam );



            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_updateEmailConfigXslPath' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Inserts or updates one email configuration row. mode is passed to
        /// USP_Insert_Update_XSL_Email_Config_Data, which decides the action.
        /// </summary>
        public bool DB_insertUpdateEmailConfigData(EmailConfigData configData, string CreatedBy, string UpdatedBy, string mode)
        {
          
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[14];
                // @Product and @Product_Variation receive configData.Template and
                // Template_variant, so the config object's template fields serve as the product
                // keys used elsewhere in this class.
                oParam[0] = new SqlParameter("@Product", configData.Template);
                oParam[1] = new SqlParameter("@Product_Variation", configData.Template_variant);
                oParam[2] = new SqlParameter("@Price_Provider", configData.Price_Provider);
                oParam[3] = new SqlParameter("@Message_Type", configData.Message_type);
                oParam[4] = new SqlParameter("@Message_Direction", configData.Message_Direction);
                oParam[5] = new SqlParameter("@EmailTo", configData.Email_To);
                oParam[6] = new SqlParameter("@EmailFrom", configData.Email_From);
                oParam[7] = new SqlParameter("@EmailCc", configData.Email_Cc);
                oParam[8] = new SqlParameter("@EmailBcc", configData.Email_Bcc);
                // id and User_Group_Name are turned into strings before binding, so they are sent
                // as text whatever their declared types.
                oParam[9] = new SqlParameter("@id", configData.id.ToString());
                oParam[10] = new SqlParameter("@updatedBy", UpdatedBy);
                oParam[11] = new SqlParameter("@CreatedBy", CreatedBy);
                oParam[12] = new SqlParameter("@mode", mode);
                oParam[13] = new SqlParameter("@User_Group_Name", configData.User_Group_Name.ToString());


                return oConn.ExecuteStoredProc("USP_Insert_Update_XSL_Email_Config_Data",  oParam);

       

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_insertUpdateEmailConfigData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }

        }


        public bool DB_insertEmailXslMapping(XSLObjectSave xslRowDataSave,DataTable dt)
        {
           
            try
            {
               
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               
                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[8];
                // A DataTable value makes SqlClient send a table-valued parameter. dt's columns
                // must line up, by position and type, with the table type the procedure declares.
                oParam[0] = new SqlParameter("@xslEmailConfig", dt);
                oParam[1] = new SqlParameter("@Product", xslRowDataSave.Product);
                oParam[2] = new SqlParameter("@Product_Variation", xslRowDataSave.Product_Variation);
                oParam[3] = new SqlParameter("@Price_Provider", xslRowDataSave.Price_Provider);
                oParam[4] = new SqlParameter("@Message_Type", xslRowDataSave.Message_Type);
                oParam[5] = new SqlParameter("@Message_Direction", xslRowDataSave.Message_Direction);
                oParam[6] = new SqlParameter("@Created_By", xslRowDataSave.CreatedBy);
                oParam[7] = new SqlParameter("@Updated_By", xslRowDataSave.UpdatedBy);
                return oConn.ExecuteStoredProc("USP_InsertXSLEmailConfig",  oParam);

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_insertUpdateEmailConfigData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }

        }


        /// <summary>
        /// Bulk-saves mapping rows. It finds the distinct key combinations in dtxslRowDataSave and
        /// gathers or creates one config row per combination. It then sends both tables to
        /// usp_InsertUpdate_XSLEmailMapping_Data_V2 in a single call.
        /// </summary>
        public bool DB_insertEmailXslMapping_V2(DataTable dtxslRowDataSave, string userID)
        {
           
            try
            {
                // Projecting the five key columns into an anonymous type lets Distinct compare
                // rows by value. For example, four rows for template T1 with SubTemplateId 10, 10,
                // 10 and 11, other keys equal, give two combinations. The input must have columns
                // named template, SubTemplateId, price_provider, message_type and
                // Message_Direction, or the indexer throws.
                var distinctRows = dtxslRowDataSave.AsEnumerable().Select(
                          row => new { template = row["template"], 
                              SubTemplateId = row["SubTemplateId"], 
                              price_provider = row["price_provider"],
                              message_type = row["message_type"], 
                              Message_Direction = row["Message_Direction"] }).Distinct();


                // dtRows holds the distinct combinations in untyped string columns, and the values
                // are read back with ToString below.
                DataTable dtRows = new DataTable();
                dtRows.Columns.Add("template");
                dtRows.Columns.Add("SubTemplateId");
                dtRows.Columns.Add("price_provider");
                dtRows.Columns.Add("message_type");
                dtRows.Columns.Add("Message_Direction");

                foreach (var rows in distinctRows)
                {
                    dtRows.Rows.Add(rows.template,rows.SubTemplateId,rows.price_provider,rows.message_type,rows.Message_Direction);
                }

                // Starts with no columns. Its schema comes from the first Merge or Clone in the
                // loop.
                DataTable dtEmailXslConfig = new DataTable();
                foreach (DataRow drRow in dtRows.Rows)
                {
                    // Each combination's existing config is looked up with User_Group "ALL". Every
                    // lookup clears oConn in its finally block, which is why the accessor for the
                    // final save is fetched only after this loop.
                    DataTable dtConfig = DB_getEmailConfigData_V2(drRow["template"].ToString(), drRow["SubTemplateId"].ToString(), drRow["price_provider"].ToString(), drRow["message_type"].ToString(), drRow["Message_Direction"].ToString(), "ALL");
                    if (dtConfig.Rows.Count > 0)
                    {
                        // Merge adds any columns the accumulated table lacks, so the first
                        // non-empty lookup also supplies the schema.
                        dtEmailXslConfig.Merge(dtConfig);
                    }
                    else
                    {
                        // While nothing has been accumulated, the empty lookup's schema is cloned
                        // so the new row has the Product, Productvariation, PriceProvider,
                        // MessageType and MessageDirection columns to fill. If the first
                        // combination has no config, the table takes the cloned schema. If a later
                        // one is missing after a merge, the merged schema is reused.
                        if (dtEmailXslConfig.Rows.Count < 1)
                        {
                            dtEmailXslConfig = dtConfig.Clone();
                        }
                        // A missing config becomes a placeholder row holding only the five keys.
                        // The procedure therefore receives a config entry for each combination
                        // found in the mapping rows.
                        DataRow drConfig = dtEmailXslConfig.NewRow();
                        drConfig["Product"] = drRow["template"].ToString();
                        drConfig["Productvariation"] = drRow["SubTemplateId"].ToString();
                        drConfig["PriceProvider"] = drRow["price_provider"].ToString();
                        drConfig["MessageType"] = drRow["message_type"].ToString();
                        drConfig["MessageDirection"] = drRow["Message_Direction"].ToString();
                        dtEmailXslConfig.Rows.Add(drConfig);
                    }
                }


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oParam = new List<IDbDataParameter>();
                // Both tables are sent as table-valued parameters, so their columns must match the
                // _V2 table types. dtxslRowDataSave is passed unchanged, including rows that
                // repeat a key combination.
                oParam.Add(new SqlParameter("@udt_EmailXSLConfig_V2", dtEmailXslConfig));
                oParam.Add(new SqlParameter("@udt_EmailXSLMapping_V2", dtxslRowDataSave));
                oParam.Add(new SqlParameter("@UserID", userID));

                return oConn.ExecuteStoredProc("usp_InsertUpdate_XSLEmailMapping_Data_V2",  oParam.ToArray());

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_insertUpdateEmailConfigData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }

        }

        /// <summary>
        /// Returns MasterSolveFor entries from common_data, with Misc1 as Text and Data_Value as
        /// Value.
        /// </summary>
        public DataTable DB_getCommonData(Int64 mode)
        {
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("select Misc1 as Text, Data_Value as Value from  " + PELRORIO_DBN.Instance().CommonDBName + "..common_data with(nolock) where data_type = 'MasterSolveFor'");
                // Only mode 1 adds the Misc2 = 'Extended' filter. Any other value, such as 0 or 2,
                // returns every MasterSolveFor row.
                if (mode ==1)
                    strSQL.AppendLine(" AND Misc2 = 'Extended' ");

                DataTable dt = oConn.GetDataTable(strSQL.ToString());
                return dt;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getCommonData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }

        }

        /// <summary>
        /// Updates the mapping row identified by id through USP_UpdateXSLEmailMapping, passing the
        /// other twelve values as given.
        /// </summary>
        public bool DB_updateEmailMappingData(Int64 id, string Email_Header, string Template_Field_Display_Name, string Template_Field_Name, Int64 Sequence_Number, string Display_YN, string Updated_By, string Message_Direction, string Product, string ExtendedName, Int64 Sub_TemplateId, string Message_Type, string Price_Provider)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               
                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[13];
                strSQL = new StringBuilder();

                oParam[0] = new SqlParameter("@id", id);
                oParam[1] = new SqlParameter("@Email_Header", Email_Header);
                oParam[2] = new SqlParameter("@Template_Field_Display_Name", Template_Field_Display_Name);
                oParam[3] = new SqlParameter("@Template_Field_Name", Template_Field_Name);
                oParam[4] = new SqlParameter("@Sequence_Number", Sequence_Number);
                oParam[5] = new SqlParameter("@Display_YN", Display_YN);
                oParam[6] = new SqlParameter("@Updated_By", Updated_By);
                oParam[7] = new SqlParameter("@Message_Direction", Message_Direction);
                oParam[8] = new SqlParameter("@Product", Product);
                oParam[9] = new SqlParameter("@ExtendedName", ExtendedName);
                oParam[10] = new SqlParameter("@Sub_TemplateId", Sub_TemplateId);
                oParam[11] = new SqlParameter("@Message_Type", Message_Type);
                // This procedure takes @PriceProvider, not the @Price_Provider spelling used by
                // the read procedures.
                oParam[12] = new SqlParameter("@PriceProvider", Price_Provider);

                return oConn.ExecuteStoredProc("USP_UpdateXSLEmailMapping", oParam);

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_updateEmailMappingData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }

        }

        /// <summary>
        /// Inserts one mapping row with the same fields as DB_updateEmailMappingData minus the id,
        /// using Created_By where the update uses Updated_By.
        /// </summary>
        public bool DB_insertEmailMappingData(string Email_Header, string Template_Field_Display_Name, string Template_Field_Name, Int64 Sequence_Number, string Display_YN, string Created_By, string Message_Direction, string Product, string ExtendedName, Int64 Sub_TemplateId, string Message_Type, string Price_Provider)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[12];
                strSQL = new StringBuilder();

                // Stored-procedure parameters are matched by name, so binding @PriceProvider first
                // instead of last does not change the call.
                oParam[0] = new SqlParameter("@PriceProvider", Price_Provider);
                oParam[1] = new SqlParameter("@Email_Header", Email_Header);
                oParam[2] = new SqlParameter("@Template_Field_Display_Name", Template_Field_Display_Name);
                oParam[3] = new SqlParameter("@Template_Field_Name", Template_Field_Name);
                oParam[4] = new SqlParameter("@Sequence_Number", Sequence_Number);
                oParam[5] = new SqlParameter("@Display_YN", Display_YN);
                oParam[6] = new SqlParameter("@Created_By", Created_By);
                oParam[7] = new SqlParameter("@Message_Direction", Message_Direction);
                oParam[8] = new SqlParameter("@Product", Product);
                oParam[9] = new SqlParameter("@ExtendedName", ExtendedName);
                oParam[10] = new SqlParameter("@Sub_TemplateId", Sub_TemplateId);
                oParam[11] = new SqlParameter("@Message_Type", Message_Type);

                return oConn.ExecuteStoredProc("USP_InsertXSLEmailMapping", oParam);

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_insertEmailMappingData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }

        }

        /// <summary>
        /// Looks up a mapping that matches the given field values through USP_GetIdForXSLMapping
        /// and returns the procedure's table, from which callers read the id.
        /// </summary>
        public DataTable DB_getIdForXSLMapping(XSLObject xslMapping)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[10];

                oParam[0] = new SqlParameter("@Email_Header", xslMapping.Email_Header);
                oParam[1] = new SqlParameter("@Template_Field_Display_Name", xslMapping.Template_Field_Display_Name);
                oParam[2] = new SqlParameter("@Template_Field_Name", xslMapping.Template_Field_Name);
                oParam[3] = new SqlParameter("@Sequence_Number", xslMapping.Sequence_Number);
                oParam[4] = new SqlParameter("@Display_YN", xslMapping.Display_YN);
                oParam[5] = new SqlParameter("@Sub_TemplateId", xslMapping.Sub_TemplateId);
                oParam[6] = new SqlParameter("@Message_Type", xslMapping.Message_Type);
                oParam[7] = new SqlParameter("@Price_Provider", xslMapping.Price_Provider);
                oParam[8] = new SqlParameter("@Message_Direction", xslMapping.Message_Direction);
                oParam[9] = new SqlParameter("@Template", xslMapping.Template);

                DataTable dt = oConn.GetDataTableFromStProc("USP_GetIdForXSLMapping", oParam);

                return dt;


            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getIdForXSLMapping' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }

        }
        /// <summary>
        /// Deletes one mapping by id, also sending product and message direction to
        /// USP_DeleteXSLEmailMapping.
        /// </summary>
        public bool DB_deleteXSLMapping(Int64 id, string Product, string Message_Direction)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[3];
                // id is a long, so SqlClient infers a bigint parameter.
                oParam[0] = new SqlParameter("@id", id);
                oParam[1] = new SqlParameter("@Message_Direction", Message_Direction);
                oParam[2] = new SqlParameter("@Product", Product);

                return oConn.ExecuteStoredProc("USP_DeleteXSLEmailMapping", oParam);



            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_insertUpdateEmailConfigData' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Fetches email details for one price provider through USP_Get_Email_PriceProvider_XSL.
        /// </summary>
        public DataTable DB_getEmailOfPriceProvider(string PriceProvider)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[1];
                oParam[0] = new SqlParameter("@PriceProvider", PriceProvider);

                DataTable oData = oConn.GetDataTableFromStProc("USP_Get_Email_PriceProvider_XSL", oParam);

                return oData;

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getEmailOfPriceProvider' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }

        }

        /// <summary>
        /// Finds mappings under one config id by template field name.
        /// </summary>
        public DataTable DB_getIdForXSLMappingTemplateFieldName(Int64 xsl_config_id, string Template_Field_Name)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[2];
                oParam[0] = new SqlParameter("@xsl_config_id", xsl_config_id);
                oParam[1] = new SqlParameter("@Template_Field_Name", Template_Field_Name);

                DataTable dt = oConn.GetDataTableFromStProc("USP_GetIdOfXSLMappingForTemplateFieldName", oParam);

                return dt;


            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getIdForXSLMappingTemplateFieldName' " + oEx.InnerException.ToString());
                throw new PelroRioServiceException(oEx);
            }

        }

        public bool DB_importXSLEmailMapping(DataTable dtImport)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                List<IDbDataParameter> oParam = new List<IDbDataParameter>();

                // dtImport's columns must follow the order and types of the procedure's table
                // type.
                oParam.Add(new SqlParameter("@UDT_TwoWayMapData", dtImport));

                return oConn.ExecuteStoredProc("USP_GetIdOfXSLMappingForTemplateFieldName", oParam.ToArray());
            }
            catch (Exception oEx)
            {
                // The full exception text is logged here, not just InnerException.
                oLogger.LogErrorMessage("Error in function 'DB_importXSLEmailMapping' " + oEx.ToString());
                // The original exception is rethrown unwrapped, unlike the other methods. Callers
                // see the raw database exception type, not PelroRioServiceException.
                throw oEx;
            }
        }

        /// <summary>
        /// Imports a config table and a mapping table together for one user. Both are sent as
        /// table-valued parameters.
        /// </summary>
        public bool DB_importMappingData(DataTable dtXSLEmailConfig, DataTable dtXSLEmailMapping, string userID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                List<IDbDataParameter> oParam = new List<IDbDataParameter>();

                oParam.Add(new SqlParameter("@udt_EmailXSLConfig", dtXSLEmailConfig));
                // Unlike DB_insertEmailXslMapping_V2, this method does not look up or add config
                // rows, so the caller builds both tables in full.
                oParam.Add(new SqlParameter("@udt_EmailXSLMapping", dtXSLEmailMapping));
                oParam.Add(new SqlParameter("@UserID", userID));

                return oConn.ExecuteStoredProc("usp_InsertUpdate_XSLEmailMapping_Data", oParam.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function 'DB_importMappingData' " + oEx.ToString());

                // Failures are logged and reported as false rather than thrown, so callers must
                // check the result to notice a failed import.
                return false;
            }

        }

        

        /// <summary>
        /// Deletes the mappings for one key combination through USP_DeleteXSLMapping.
        /// </summary>
        public bool DB_deleteXSLMappingForCopyTo(string Product, string Product_Variation, string Price_Provider, string Message_Type, string Message_Direction)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam;
                oParam = new IDbDataParameter[5];
                oParam[0] = new SqlParameter("@Product", Product);
                // Product_Variation is converted to Int64 before binding. "15" becomes 15, null
                // becomes 0, and a non-numeric string throws FormatException, which is logged and
                // wrapped below.
                oParam[1] = new SqlParameter("@Product_Variation", Convert.ToInt64(Product_Variation));
                oParam[2] = new SqlParameter("@Price_Provider", Price_Provider);
                oParam[3] = new SqlParameter("@Message_Type", Message_Type);
                oParam[4] = new SqlParameter("@Message_Direction", Message_Direction);


                return oConn.ExecuteStoredProc("USP_DeleteXSLMapping", oParam);



            }
            catch (Exception oEx)
            {
                // Falls back to the exception itself when there is no inner exception, so the log
                // entry always has text.
                oLogger.LogErrorMessage("Error in function 'DB_insertUpdateEmailConfigData' " + (oEx.InnerException ?? oEx).ToString());
                throw new PelroRioServiceException(oEx);
            }
        }

    }
}
