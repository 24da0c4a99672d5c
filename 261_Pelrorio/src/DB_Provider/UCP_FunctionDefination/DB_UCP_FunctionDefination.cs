/*
 * Reads and saves the rows that define template functions, and lists the fields, database objects,
 * custom tabs, table columns and workflow buttons offered for them. Each method builds its SQL
 * text in the shared builder, gets a database accessor from the factory, runs the query and
 * returns a DataTable or a success flag. Reads mostly pass their inputs as parameters. The save
 * path writes literal values escaped by SqlText and asks checkData, element by element, whether to
 * update or insert. Most failures surface as a FaultException carrying the innermost exception
 * message.
 */
using System;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Text;
using Pelrorio.DataContract.UCP_FunctionDefination;


namespace Pelrorio.DB_Provider.UCP_FunctionDefination
{
    /// <summary>
    /// An instance keeps one query builder and one accessor across calls. Each method starts a new
    /// builder. Some methods create the accessor only while it is null, so they reuse whichever one
    /// an earlier call left, which may point at another database after Get_Function_Name or
    /// Get_FunctionName_ProtoType. Their table names are qualified with the common database name.
    /// </summary>
    internal class DB_UCP_FunctionDefination
    {
        #region Private Variables
        /// <summary>
        /// Rebuilt at the start of each query method; GetFillWFLButton sets it to null afterwards,
        /// and the next method's new StringBuilder replaces that.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Shared accessor; checkData relies on Insert_Update_UCP_Function_Definition having set it
        /// already, so both use the common database during a save.
        /// </summary>
        private IFINIQDBAccess oConn;
        private bool bExists;
        #endregion

        #region Get
        /// <summary>
        /// This method is used to get record based on the template Id..
        /// </summary>
        public DataTable Get_UCP_Function_Definition(string templateID, bool sActiveYN)
        {
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                SQL = new StringBuilder();
                // Created lazily only, so an accessor left by an earlier call on this instance is
                // reused as it is.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" SELECT UFD_Function_Name,UFD_Function_Description,UFD_Function_Output_Form,UFD_Function_Prototype,UFD_Function_Type,UFD_Mode,");
                SQL.AppendLine("UFD_Cascade_YN,UFD_Target_Field_Datatype,UFD_Active_YN,UFD_ID,UFD_DB_Name,UFD_Class_Name,UFD_Event,UFD_Tab_Type,UFD_Tab_Name,");
                SQL.AppendLine("UFD_Execution,UFD_Target_Field,UFD_CSV_Input,UFD_Reference_Object_CSV,UFD_Output_1,UFD_Output_2,UFD_Output_3,UFD_Output_4,Restrict_WFL_Button,");
                // The database name is joined into the text, giving name..UCP_Function_Definition
                // with the default schema. NOLOCK reads without waiting on writers' locks, so
                // uncommitted rows can appear.
                SQL.AppendLine("UFD_Output_5,UFD_Misc1  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE UFD_Template_ID = @templateID");

                // When the flag is false, only rows marked 'Y' come back; when it is true, active
                // and inactive rows both do.
                if (!sActiveYN)
                {
                    SQL.AppendLine(" AND UFD_Active_YN='Y'");
                }

                // A null template ID is sent as an empty string rather than NULL, so the query
                // still runs and returns a table instead of failing on the parameter.
                param[0] = oConn.GetINParameter("@templateID", templateID ?? string.Empty, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), param);
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the fault carries the root
                // database message rather than a wrapper's; the stack trace is not carried over.
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        /// <summary>
        /// Lists grid field choices from three parts: one blank row, active intersection fields
        /// tagged 'Grid', and the template's active customer grid mappings.
        /// </summary>
        public DataTable DB_Get_IntersectionFields(string strTemplateId)
        {
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Replaces the builder created a few lines above, which is discarded while still
                // empty.
                SQL = new StringBuilder();
                SQL.AppendLine("select Field_Name,Display_Name from((");
                // UNION removes duplicate pairs between the blank row and the intersection fields.
                // The blank row sorts first under the final ORDER BY, because an empty display
                // name orders before any other text.
                SQL.AppendLine("select '' as Field_Name,'' as Display_Name union select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name");
                SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");
                SQL.AppendLine("where UCIF_Active_YN='Y'");
                SQL.AppendLine("AND UCIF_Misc1='Grid')");
                // UNION ALL keeps every customer mapping even when it repeats an intersection
                // field, so the same name can appear twice in the list.
                SQL.AppendLine("union all(");
                SQL.AppendLine("SELECT UCGM_Field_Name AS Field_Name");
                SQL.AppendLine(",UCGM_Display_Name AS Display_Name");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                // The derived table needs its alias T for the outer select to be valid in SQL
                // Server.
                SQL.AppendLine("where UCGM_Template_Id=@strTemplateId and UCGM_Active_YN='Y'))T");
                SQL.AppendLine("order by Display_Name");               
                param[0] = oConn.GetINParameter("@strTemplateId", strTemplateId ?? string.Empty, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Lists intersection fields tagged 'button' for one tab, with a blank first row. Unlike
        /// the lazy lookups, it always takes a fresh common-database accessor.
        /// </summary>
        public DataTable Get_ButtonTargetField(string strTabName)
        {
            try
            {
                DataTable dtTargetFields = new DataTable();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];

                // The blank row and the UNION mean a successful read always returns at least one
                // row.
                SQL.AppendLine("Select '' as Field_Name,'' as Display_Name");
                SQL.AppendLine(" UNION ");
                SQL.AppendLine("select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name  from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master  WITH (NOLOCK)");
                SQL.AppendLine(" where UCIF_Misc1='button' and UCIF_Misc2=@strTabName");
                SQL.AppendLine(" ORDER BY Display_Name");

                param[0] = oConn.GetINParameter("@strTabName", strTabName, DbType.String);

                dtTargetFields = oConn.GetDataTable(SQL.ToString(), param);
                return dtTargetFields;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// This method is used to get record based on the template Id..
        /// </summary>
        public DataTable DB_Get_UDFFields(int templateID)
        {
            try
            {
                // The result fills a picker of UDF fields that have a layout position, with a
                // blank first entry.
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The blank row carries 'CUSTOMER' as its type, so every column of the union has a
                // value in that row.
                SQL.AppendLine("Select '' as Sr_No,'' as Display_Name,'' as Field_Name,'CUSTOMER' as Field_PelroRio_Type");
                SQL.AppendLine(" UNION ");
                SQL.AppendLine(" SELECT Sr_No,Field_Display_Name as Display_Name,Field_Name,Field_PelroRio_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)  ");
                SQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_layoutmapping  ULM WITH (NOLOCK) on UDF.Field_Name=ULM.ULM_Field_Name");
                // The integer is appended as text, so template 42 gives WHERE Template_ID =42.
                // Because the value is an int, the appended text holds only digits and an optional
                // minus sign.
                SQL.AppendLine(" WHERE Template_ID =" + templateID);
                // Joining on field name alone would pair the same field across templates; this
                // condition keeps both sides on one template.
                SQL.AppendLine(" and UDF.Template_ID = ulm.ULM_Template_ID ");
                // Only fields with a non-zero layout sequence and an Index_Coordinates of 'Deal
                // Entry' are listed.
                SQL.AppendLine(" AND ULM_LAYOUTSEQUENCE <> 0 ");
                SQL.AppendLine(" AND Index_Coordinates='Deal Entry'");
                SQL.AppendLine(" ORDER BY Display_Name");


                // No parameters are passed, because the only input is already part of the text.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Gets the functions or stored procedures of the selected database
        /// </summary>
        public DataTable Get_Function_Name(string Function_Type,string DB_name)
        {
            try
            {
                try
                {
                    SQL = new StringBuilder();
                    // The common accessor is the fallback. It stays in place when DB_name is null
                    // or matches no case, and the match is case-sensitive because DB_name is not
                    // upper-cased here.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                  
                    switch (DB_name)
                    {
                        // Here CUSTOMER selects the common database, whereas
                        // Get_FunctionName_ProtoType maps it to the customer database.
                        case "CUSTOMER":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                        case "DCD":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                            break;
                        case "DEFINITION":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                            break;
                        case "PELRORIO COMMON":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                        case "RATES":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                            break;
                    }

                    // sys.objects is per database, so the list comes from whichever database the
                    // accessor now points at.
                    SQL.AppendLine(" select  name,object_id,principal_id,schema_id,parent_object_id,type,type_desc,create_date,modify_date,is_ms_shipped,is_published,is_schema_published FROM sys.objects ");

                    // A null Function_Type throws here and comes back as a FaultException. Any
                    // value other than FUNCTION or SP, in any letter case, adds no filter, so
                    // every object type is listed. The function filter takes the scalar, inline,
                    // table-valued and CLR table-valued codes, and the SP filter takes SQL
                    // procedures only.
                    if (Function_Type.ToUpper() == "FUNCTION")
                        SQL.AppendLine(" WHERE type in( 'TF' , 'FN','FT','IF')  ");
                    else if (Function_Type.ToUpper() == "SP")
                        SQL.AppendLine(" WHERE type = 'P' ");

                    // Sorting by name happens with or without a type filter.
                    SQL.AppendLine("ORDER BY Name ");

                    return oConn.GetDataTable(SQL.ToString());
                }
                catch (Exception ex)
                {
                    // Database errors are wrapped here first.
                    throw new FaultException(ex.GetBaseException().Message);
                }
            }
            catch (Exception ex)
            {
                // The outer handler wraps again, but a FaultException built from a message has no
                // inner exception, so the message stays the same.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// This method is used to get the CustomTab Names. 
        /// </summary>
        public DataTable Get_CustomTab_Fields(string sTemplateID,string sTabType)
        {
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // Tab names come back as Display_Name and tab IDs as Field_Name, giving rows the
                // same display/value shape as the other field lookups.
                SQL.AppendLine(" SELECT CT_TabName as  'Display_Name' , CT_TabId as 'Field_Name' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab  WITH (NOLOCK)  ");
                SQL.AppendLine(" Where CT_Template_Id=@sTemplateID");
                // A null or empty tab type returns every custom tab of the template.
                if (!string.IsNullOrEmpty(sTabType))
                    SQL.AppendLine(" AND Tab_Type = @sTabType");

                param[0] = oConn.GetINParameter("@sTemplateID", sTemplateID ?? string.Empty, DbType.String);
                // The tab-type parameter is always supplied, even when the filter above was not
                // added. The query then simply leaves it unused.
                param[1] = oConn.GetINParameter("@sTabType", sTabType ?? string.Empty, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        /// <summary>
        /// This method is used to get the Function Name ProtoType.
        /// </summary>
        public DataTable Get_FunctionName_ProtoType(string Fnc_Name,string DBname)
        {
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                DataTable dtTargetFields = new DataTable();
                SQL = new StringBuilder();
                // This first accessor is replaced on every path below, either by the switch or by
                // the else branch.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A null DBname picks CUSTOMER, while an unknown name picks PELRORIO_COMMON.
                if (DBname != null)
                {
                    // Upper-casing makes the match case-insensitive, so 'rates' selects the rates
                    // database.
                    switch (DBname.ToUpper())
                    {
                        case "CUSTOMER":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                            break;
                        case "DCD":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                            break;
                        case "DEFINITION":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                            break;
                        case "PELRORIO COMMON":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                        case "RATES":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                            break;

                        default:
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                    }
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }


                // Each parameter is joined to its type by user_type_id, so a parameter of a
                // user-defined type shows that type's name.
                SQL.AppendLine(" SELECT PAR.name as Name ,PAR.is_output ,TYP.name as datatype FROM sys.objects OBJ WITH (NOLOCK) ");
                SQL.AppendLine(" JOIN sys.parameters PAR WITH (NOLOCK) on OBJ.object_id = PAR.object_id ");
                SQL.AppendLine(" JOIN sys.types TYP with (NOLOCK) on PAR.user_type_id = TYP.user_type_id ");
                // Matching on the object name alone means objects with the same name in different
                // schemas all contribute parameters.
                SQL.AppendLine(" WHERE obj.name = @Fnc_Name");
                // SQL Server stores a function's return value in sys.parameters with an empty
                // name, so this keeps only the real parameters.
                SQL.AppendLine(" AND PAR.name <> ''");

                param[0] = oConn.GetINParameter("@Fnc_Name", Fnc_Name ?? string.Empty, DbType.String);
                dtTargetFields = oConn.GetDataTable(SQL.ToString(), param);
                return dtTargetFields;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        #endregion

        #region Insert/Update/Delete UCPFunction Details
        /// <summary>
        /// This method is used to check whether data is already present in db or not...
        /// </summary>
        public bool checkData(string templateID, string UFD_ID)
        {
            // Starts as an empty table, so the row check below returns false when no query runs.
            DataTable dt = new DataTable();
            try
            {


                StringBuilder strQuery = new StringBuilder();
                IDbDataParameter[] param = new IDbDataParameter[2];

                // When called from the save loop, the accessor already exists, so the one set
                // there is used.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // A missing or empty ID counts as a new record, so the caller builds an INSERT
                // without querying.
                if (UFD_ID != null && !string.IsNullOrEmpty(UFD_ID))
                {
                    // The selected rows are only counted, then discarded.
                    strQuery.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition  WITH (NOLOCK) ");
                    strQuery.AppendLine(" WHERE UFD_Template_ID = @templateID");
                    strQuery.AppendLine(" AND UFD_ID = @UFD_ID");
                    param[0] = oConn.GetINParameter("@templateID", templateID ?? string.Empty, DbType.String);
                    param[1] = oConn.GetINParameter("@UFD_ID", UFD_ID, DbType.String);
                    dt = oConn.GetDataTable(strQuery.ToString(), param);
                }
                // Any match, even several rows, means the record exists.
                if (dt != null && dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }

            catch (Exception ex)
            {
                // Errors here are rethrown unchanged. During a save, the caller's handler then
                // wraps them in a FaultException.
                throw ex;
            }
            finally
            {
                // The table is disposed after the boolean has been computed, so the return value
                // does not depend on it.
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        #endregion Insert/Update/Delete UCPFunction Details

        #region ColumnsNames
        /// <summary>
        /// This method is used to get column names of the selected table..
        /// </summary>
        public DataTable Get_ColumnNameFields(string sTableName)
        {
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                SQL = new StringBuilder();
                // INFORMATION_SCHEMA.COLUMNS describes only the current database, so only tables
                // in the common database are found.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // UNION drops repeated names, so a table name present in several schemas still
                // yields each column once, plus the blank first row.
                SQL.AppendLine("select '' as Field_Name ,'' as Display_Name union ");
                SQL.AppendLine("select COLUMN_NAME as Field_Name,COLUMN_NAME as Display_Name ");
                SQL.AppendLine("FROM INFORMATION_SCHEMA.COLUMNS Where ");
                SQL.AppendLine("TABLE_NAME=@sTableName");
                // Field_Name and Display_Name hold the same value here, so sorting by either gives
                // the same order.
                SQL.AppendLine("Order by Field_Name ");

                param[0] = oConn.GetINParameter("@sTableName", sTableName ?? string.Empty, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        #endregion

        #region InsertUpdateDataintoDB
        /// <summary>
        /// This method is used to insert/update data in UCP_Function_Definition table.
        /// </summary>
        public bool Insert_Update_UCP_Function_Definition(DataContract.UCP_FunctionDefination.ucp_FunctionDetails_data[] objFunctionDetails, string sUserID)
        {
            try
            {
                // One builder collects a statement for each element, and all of them run together
                // as one batch at the end.
                SQL = new StringBuilder();
                // The accessor is set before the loop, and checkData reuses it because it only
                // creates one while none exists.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // An empty array leaves the builder empty. A null array throws and becomes a
                // FaultException.
                for (int iCounter = 0; iCounter <= objFunctionDetails.Length - 1; iCounter++)
                {
                    // Existence is checked against the saved table before any part of the batch
                    // runs. Two elements with the same template and ID that are both new therefore
                    // each become an INSERT.
                    if (checkData(objFunctionDetails[iCounter].Function_TemplateID, objFunctionDetails[iCounter].Function_ID))
                    {

                        // ROWLOCK asks SQL Server to take row-level locks for this update.
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition WITH (ROWLOCK) SET ");
                        SQL.AppendLine(" UFD_Scheme_Alias = '" + SqlText(objFunctionDetails[iCounter].Function_Scheme) + "'");
                        SQL.AppendLine(", UFD_Mode = '" + SqlText(objFunctionDetails[iCounter].Function_Mode) + "'");
                        SQL.AppendLine(", UFD_Function_Type = '" + SqlText(objFunctionDetails[iCounter].Function_FunctionType) + "'");
                        SQL.AppendLine(", UFD_DB_Name = '" + SqlText(objFunctionDetails[iCounter].Function_ContainerName) + "'");
                        SQL.AppendLine(", UFD_Class_Name = '" + SqlText(objFunctionDetails[iCounter].Function_ClassName) + "'");
                        SQL.AppendLine(", UFD_Function_Name = '" + SqlText(objFunctionDetails[iCounter].Function_FunctionName) + "'");
                        SQL.AppendLine(", UFD_Function_Output_Form  = '" + SqlText(objFunctionDetails[iCounter].Function_FunctionOutputForm) + "'");
                        SQL.AppendLine(", UFD_Tab_Type = '" + SqlText(objFunctionDetails[iCounter].Function_TabType) + "'");
                        SQL.AppendLine(", UFD_Tab_Name = '" + SqlText(objFunctionDetails[iCounter].Function_TabName) + "'");
                        SQL.AppendLine(", UFD_Target_Field = '" + SqlText(objFunctionDetails[iCounter].Function_TargetField) + "'");
                        SQL.AppendLine(", UFD_Active_YN = '" + SqlText(objFunctionDetails[iCounter].Function_ActiveYN) + "'");
                        SQL.AppendLine(", UFD_Execution = '" + SqlText(objFunctionDetails[iCounter].Function_Execution) + "'");
                        SQL.AppendLine(", UFD_Cascade_YN = '" + SqlText(objFunctionDetails[iCounter].Function_CascadeYN) + "'");
                        SQL.AppendLine(", UFD_CSV_Input ='" + SqlText(objFunctionDetails[iCounter].Function_CSVInput) + "'");
                        SQL.AppendLine(", UFD_Reference_Object_CSV  = '" + SqlText(objFunctionDetails[iCounter].Function_CSVRefInput) + "'");
                        SQL.AppendLine(", Restrict_WFL_Button  = '" + SqlText(objFunctionDetails[iCounter].Function_Restrict_WFL_Button) + "'");
                        // The execution sequence is stored in UFD_Misc1, which
                        // Get_UCP_Function_Definition reads back.
                        SQL.AppendLine(", UFD_Misc1 = '" + SqlText(objFunctionDetails[iCounter].Function_ExecutionSeqence) + "'");
                        SQL.AppendLine(", UFD_Event = '" + SqlText(objFunctionDetails[iCounter].Function_Event) + "'");
                        SQL.AppendLine(", UFD_cacheYN = '" + SqlText(objFunctionDetails[iCounter].Function_cacheYN) + "'");
                        SQL.AppendLine(", UFD_Function_Prototype = '" + SqlText(objFunctionDetails[iCounter].Function_Prototype) + "'");
                        SQL.AppendLine(", UFD_Misc3 = '" + SqlText(objFunctionDetails[iCounter].Function_Misc3) + "'");
                        SQL.AppendLine(", UFD_Reference_Pointer = '" + SqlText(objFunctionDetails[iCounter].Function_Pointer) + "'");
                        SQL.AppendLine(", Circular_UDF_Field = '" + SqlText(objFunctionDetails[iCounter].Function_CircularField) + "'");
                        SQL.AppendLine(", UFD_CSV_Output = '" + SqlText(objFunctionDetails[iCounter].Function_CSVOutput) + "'");
                        // getdate() stamps the database server's time. The created-at and
                        // created-by columns are left as they were.
                        SQL.AppendLine(", UFD_Updated_At = getdate()");
                        SQL.AppendLine(", UFD_Updated_By = '" + SqlText(sUserID) + "'");
                        // ID and template both come from the element, matching the pair checkData
                        // looked up.
                        SQL.AppendLine(" WHERE UFD_ID   = '" + SqlText(objFunctionDetails[iCounter].Function_ID) + "' ");
                        SQL.AppendLine(" AND UFD_Template_ID = '" + SqlText(objFunctionDetails[iCounter].Function_TemplateID) + "'");
                    }
                    else
                    {
                        // The column list and the values list must stay in the same order; a new
                        // field has to be added to both at the same position.
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition WITH (ROWLOCK)  ");
                        SQL.AppendLine(" ( UFD_Scheme_Alias  ,");
                        SQL.AppendLine(" UFD_Template_ID  ,");
                        SQL.AppendLine(" UFD_Mode ,");
                        SQL.AppendLine(" UFD_Function_Type  ,");
                        SQL.AppendLine(" UFD_DB_Name , ");
                        SQL.AppendLine(" UFD_Class_Name,  ");
                        SQL.AppendLine(" UFD_Function_Name  ,");
                        SQL.AppendLine(" UFD_Function_Output_Form  ,");
                        SQL.AppendLine(" UFD_Tab_Type, ");
                        SQL.AppendLine(" UFD_Tab_Name ,");
                        SQL.AppendLine(" UFD_Target_Field  ,");
                        SQL.AppendLine(" UFD_Active_YN  ,");
                        SQL.AppendLine(" UFD_Execution , ");
                        SQL.AppendLine(" UFD_Cascade_YN ,");
                        SQL.AppendLine("  UFD_CSV_Input,");
                        // Created time and user sit in the middle of the list, matched by
                        // getdate() and sUserID at the same positions in the values below.
                        SQL.AppendLine(" UFD_Created_At,");
                        SQL.AppendLine(" UFD_Created_By ,");
                        SQL.AppendLine("UFD_Reference_Object_CSV,");
                        SQL.AppendLine("Restrict_WFL_Button,UFD_Misc1");
                        SQL.AppendLine(",UFD_Event");
                        SQL.AppendLine(",UFD_cacheYN");
                        SQL.AppendLine(",UFD_Function_Prototype");
                        SQL.AppendLine(",UFD_Misc3");
                        SQL.AppendLine(",UFD_Reference_Pointer");
                        SQL.AppendLine(",Circular_UDF_Field");
                        SQL.AppendLine(",UFD_CSV_Output");
                        SQL.AppendLine("  )");
                        SQL.AppendLine(" Values (  ");
                        SQL.AppendLine(" '" + SqlText(objFunctionDetails[iCounter].Function_Scheme) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_TemplateID) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_Mode) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_FunctionType) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_ContainerName) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_ClassName) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_FunctionName) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_FunctionOutputForm) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_TabType) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_TabName) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_TargetField) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_ActiveYN) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_Execution) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_CascadeYN) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_CSVInput) + "'");
                        SQL.AppendLine(", getdate()");
                        SQL.AppendLine(",'" + SqlText(sUserID) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_CSVRefInput) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_Restrict_WFL_Button) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_ExecutionSeqence) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_Event) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_cacheYN) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_Prototype) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_Misc3) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_Pointer) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_CircularField) + "'");
                        SQL.AppendLine(",'" + SqlText(objFunctionDetails[iCounter].Function_CSVOutput) + "'");
                        SQL.AppendLine(" )");
                    }
                }

                // The batch runs once, after every existence check, and its boolean is returned as
                // the result.
                if (oConn.ExecuteSQL(SQL.ToString()))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal.
        /// </summary>
        private static string SqlText(object value)
        {
            // Null becomes an empty string, so a null field is saved as '' rather than NULL. Each
            // single quote is doubled, so it's becomes it''s and stays inside the literal.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
        #endregion

        #region FilltheWorkflowButton
        /// <summary>
        /// Fill the WorkflowButton
        /// </summary>
        internal DataTable GetFillWFLButton(string TemplateID)
        {
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                SQL = new StringBuilder();
                // Buttons are joined to workflows through the map between templates and workflow
                // types.
                SQL.Append(" Select WB_ID,WB_Caption,WT_Workflow_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB with(nolock) ");
                SQL.Append(" JOIN   ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map TM ").Append(DB_Com_Methods.WNLC());

                // The map's type ID is converted to nvarchar so that both sides compare as text.
                SQL.AppendLine(" ON WB.WB_Workflow_Type_ID=convert(nvarchar,TM.WT_Workflow_Type_ID) ");
                // The template filter is added only when an ID is given; the ID is compared as
                // nvarchar text.
                if (!string.IsNullOrEmpty(TemplateID))
                    SQL.AppendLine(" Where convert(nvarchar,TM.WT_Template_ID)= @TemplateID  ");

                SQL.AppendLine("and WB_Active_YN='Y' ");
                SQL.AppendLine("and WT_Active_YN='Y' ");
                SQL.AppendLine(" order by WB_Caption");
               
                // This query uses its own customer-database accessor and leaves the shared one
                // untouched. The table names are still qualified with the common database name.
                IFINIQDBAccess oCustomerConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                param[0] = oCustomerConn.GetINParameter("@TemplateID", TemplateID ?? string.Empty, DbType.String);
                return oCustomerConn.GetDataTable(SQL.ToString(), param);
            }
            catch (Exception ex)
            {
                // Errors are rethrown unchanged rather than wrapped in a FaultException.
                throw ex;
            }
            finally
            {
                // Clearing the builder does not affect later calls, which each create a new one.
                SQL = null;
            }
        }
        #endregion FilltheWorkflowButton

    }
}
