/*
 * Builds and runs read-only lookup queries for UCP templates, entities and users, and returns each
 * result as a DataTable. Most methods concatenate a SQL string into the shared SQLData builder and
 * run it through oConn, an accessor taken from the database factory for the common database. The
 * rest call stored procedures with parameters instead, and some merge a second result set into the
 * first. Every method assigns oConn, and sometimes SQLData, at the start of the call and sets both
 * to null in its finally block, so callers need no set-up order between calls. Exceptions are
 * rethrown to the caller unchanged in type.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    internal partial class DB_UCPCTL
    {
        /// <summary>
        /// Returns the active function definitions of one template, with display-ready mode,
        /// page-cycle and execution-context columns added in front of the table's own columns.
        /// </summary>
        internal DataTable DB_GetFunctionDetails(long iTemplateId)
        {
            // SQLData and oConn are instance members shared by every method in this partial class;
            // each call replaces them here and clears them in finally.
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The stored mode 'Deal' is shown as 'MARKET/CLIENT'; any other mode passes
                // through unchanged.
                SQLData.AppendLine("SELECT case UFD_Mode when 'Deal' then 'MARKET/CLIENT' else UFD_Mode end as 'FunctionMode' ,");
                // A null or empty page cycle is reported as 'Load', so callers always get a
                // non-empty PageCycle.
                SQLData.AppendLine("case ISNULL(UFD_PageCycle,'') when '' then 'Load' else UFD_PageCycle end as 'PageCycle' ,  ");
                // Function_Execution expands UFD_Execution into a comma list of contexts that
                // depends on the output form. For example, form 'ReadOnly' with a null execution
                // gives 'Deal Entry,Clone Value
                // Change,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD', and any non-empty value
                // other than 'All' is returned as stored.
                SQLData.AppendLine("case ufd_function_output_form ");
                SQLData.AppendLine("when 'ReadOnly'  then  case isnull(UFD_Execution, '')  WHEN 'All' THEN 'Deal Entry,Deal Details,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD' when '' then 'Deal Entry,Clone Value Change,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD' else UFD_Execution end");
                SQLData.AppendLine("when 'Visible'  then  case isnull(UFD_Execution, '') WHEN 'All' THEN 'Deal Entry,Deal Details,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD' when '' then 'Deal Entry,Clone Value Change,Deal Details,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD' else UFD_Execution end");
                SQLData.AppendLine("when 'Invisible'  then  case isnull(UFD_Execution, '')  WHEN 'All' THEN 'Deal Entry,Deal Details,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD' when '' then 'Deal Entry,Clone Value Change,Deal Details,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD' else UFD_Execution end ");
                SQLData.AppendLine("when 'Tool Tip'  then  case isnull(UFD_Execution, '')  WHEN 'All' THEN 'Deal Entry,Deal Details,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD' when '' then 'Deal Entry,Clone Value Change,Deal Details,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD' else UFD_Execution end ");
                // Output forms not matched above drop 'Deal Details' from both the 'All' list and
                // the empty-value list.
                SQLData.AppendLine(" else case isnull(UFD_Execution, '')  WHEN 'All' THEN 'Deal Entry,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD' when '' then 'Deal Entry,Clone Value Change,Amend,Interface,MultiUCP,Recipe,Postcard,MGRAMD' else UFD_Execution end");
                SQLData.AppendLine("end as 'Function_Execution',");
                // The trailing * returns every raw column as well, so the aliased columns and the
                // originals appear side by side in the table.
                SQLData.AppendLine("ISNULL(UFD_Tab_Type,'')as Tab_Type,ISNULL(UFD_Event,'')as 'Event',ISNULL(Restrict_WFL_Button,'')as Restrict_WFL_Button,UFD_Misc1 as 'Priority',*");
                SQLData.AppendLine(",UFD_cacheYN, UFD_Reference_Pointer, Circular_UDF_Field, UFD_CSV_Output ,UFD_Reference_Object_CSV ,UFD_SampleRequest , UFD_SampleResponse, UFD_Parameter_CSV ");
                // A null override flag is read as 'Y'.
                SQLData.AppendLine(",isnull(UFD_OverrideEditRightsYN,'Y') as OverrideEditRightsYN ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition with(nolock)");
                // The template id is a long, so its ToString text is plain digits that go straight
                // into the WHERE clause.
                SQLData.AppendLine("where  UFD_Template_ID= " + iTemplateId.ToString() + "");
                SQLData.AppendLine("AND UFD_Active_YN='Y'");
                // Rows with a null or empty UFD_Misc1 (Priority) sort after all rows that have
                // one. For example, priorities '1', null and '2' come back as '1', '2', then the
                // null row.
                SQLData.AppendLine(" ORDER BY CASE WHEN isnull(UFD_Misc1,'') ='' THEN 1 ELSE 0 END,UFD_Misc1");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the fields does not affect the DataTable already handed back by the
                // return statement.
                oConn = null;
                SQLData = null;
            }

        }
        /// <summary>
        /// Returns the active UCP intersection mappings of one template that carry a clone field or
        /// a clone sum, with readable direction and mode columns.
        /// </summary>
        internal DataTable DB_GetIntersectionMappingDetails(long iTemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The value and TriggerYN columns are always empty strings, so every row starts
                // with these two columns blank.
                SQLData.AppendLine("select '' as value,'' as TriggerYN,case isnull(Deal_Dir,'') when 'Both' then 'CUSTOMER/COUNTERPARTY' ");
                // Direction mapping: 'Both', null or empty become 'CUSTOMER/COUNTERPARTY',
                // 'Client' becomes 'CUSTOMER', 'Market' becomes 'COUNTERPARTY', and any other
                // value is kept.
                SQLData.AppendLine("WHEN '' THEN 'CUSTOMER/COUNTERPARTY'");
                SQLData.AppendLine("WHEN 'Client' THEN 'CUSTOMER'");
                SQLData.AppendLine("WHEN 'Market' THEN 'COUNTERPARTY'");
                SQLData.AppendLine("else Deal_Dir ");
                SQLData.AppendLine(" end as 'DealDirection', ");
                // UCPMode: 'Both' expands to five contexts, 'All' and null or empty expand to the
                // full eight-context list including 'Recipe Amend', and any other value is kept as
                // stored.
                SQLData.AppendLine(" case isnull(UCP_Mode,'') when 'Both' then 'Deal Entry,Amend,Interface,MultiUCP,Postcard' when 'All' then 'Deal Entry,Amend,Interface,MultiUCP,Recipe,Recipe Amend,Postcard,MGRAMD' when '' then 'Deal Entry,Amend,Interface,MultiUCP,Recipe,Recipe Amend,Postcard,MGRAMD'  else UCP_Mode end as 'UCPMode',*");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Mapping " + DB_Com_Methods.WNLC());
                SQLData.AppendLine("where  template_id= " + iTemplateId.ToString() + "");
                SQLData.AppendLine("AND Active_YN='Y'");
                // Rows whose Deal_Dir is 'Product' or 'Deal', or contains 'CustomTab', are left
                // out, as are rows from applications other than 'UCP'.
                SQLData.AppendLine("AND Deal_Dir NOT IN('Product','Deal')");
                SQLData.AppendLine("AND Application='UCP'");
                SQLData.AppendLine("AND Deal_Dir not like '%CustomTab%'");
                // A row qualifies when either UCP_Clone_Field or UCP_Clone_Sum is non-empty; rows
                // with both null or empty are excluded.
                SQLData.Append("and (isnull(UCP_Clone_Field,'')<>'' or isnull(UCP_Clone_Sum,'')<>'')");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

        }
        /// <summary>
        /// Returns the active customer-grid columns of one template, leaving out columns marked
        /// STATIC, with visibility, edit and deal-details flags renamed for the grid.
        /// </summary>
        internal DataTable DB_GetCustomerGridDynamicColumnDetails(long iTemplateId)
        {

            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select  UCGM_Display_Name as DisplayName,UCGM_NoteDeal_Clmn as [NoteDealsColumn],UCGM_NoteMaster_Clmn as  [NoteMasterColumn],");
                SQLData.AppendLine("UCGM_Field_Name AS ColumnName, UCGM_Cpy_UDF_Field as UCP_Clone_Field,UCGM_Type as Type ,UCGM_Sourcing_Link as SourcingLink");
                SQLData.AppendLine(",UCGM_VisibleYN as 'Visible',UCGM_ReadOnlyYN as 'ReadOnly',UCGM_MandatoryYN as 'Mandatory',UCGM_Column_Width");
                SQLData.AppendLine(" , UCGM_Default_value as 'DefaultValue' ");
                SQLData.AppendLine(",UCGM_NoteAccount_Clmn as NoteAccount_Clmn,UCGM_NoteOrders_Clmn as NoteOrders_Clmn ");
                // A null UCGM_Flag_CSV is returned as 'NYN'.
                SQLData.AppendLine(" ,case when  UCGM_Flag_CSV is null then 'NYN'else UCGM_Flag_CSV end as UCGM_Flag_CSV, UCGM_Feature1, UCGM_Feature2 ");
                // The first three characters of UCGM_DealDetailsFieldProperties become the
                // DDVisibility, DDMandatory and DDReadOnly flags, and any character other than 'Y'
                // or 'N' is read as 'N'. For example, 'YNY' gives Y, N, Y, while a null or
                // one-character value gives 'N' for every missing position.
                SQLData.AppendLine(", case SUBSTRING(UCGM_DealDetailsFieldProperties,1,1) when 'Y' then 'Y' when 'N' then 'N' Else 'N' End as 'DDVisibility' ");
                SQLData.AppendLine(",case SUBSTRING(UCGM_DealDetailsFieldProperties,2,1) when 'Y' then 'Y' when 'N' then 'N' Else 'N' End as 'DDMandatory' ");
                SQLData.AppendLine(",case SUBSTRING(UCGM_DealDetailsFieldProperties,3,1) when 'Y' then 'Y' when 'N' then 'N' Else 'N' End as 'DDReadOnly'");
                SQLData.AppendLine(" ,UCGM_format,UCGM_ColumnType from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping with(nolock)");
                SQLData.AppendLine(" where UCGM_Template_Id=" + iTemplateId.ToString() + "");
                // A null UCGM_ColumnType is treated as 'Dynamic', so such columns are kept; only
                // the exact text 'STATIC' is filtered out.
                SQLData.AppendLine(" and UCG_Grid_Type='Customer' AND UCGM_Active_YN='Y' AND isnull(UCGM_ColumnType,'Dynamic') <> 'STATIC' ");
                // Columns without a sequence number are placed after all numbered ones.
                SQLData.AppendLine(" order by case when UCGM_Column_Sequence is null then 1 else 0 end, UCGM_Column_Sequence");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Same customer-grid column query as DB_GetCustomerGridDynamicColumnDetails, with
        /// UCGM_ColumnType moved next to the note columns and UCGM_Free_Format_Tag added.
        /// </summary>
        internal DataTable DB_GetCustomerGridDynamicColumnDetails_Angular(long iTemplateId)
        {

            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select  UCGM_Display_Name as DisplayName,UCGM_NoteDeal_Clmn as [NoteDealsColumn],UCGM_NoteMaster_Clmn as  [NoteMasterColumn],UCGM_ColumnType, ");
                SQLData.AppendLine("UCGM_Field_Name AS ColumnName, UCGM_Cpy_UDF_Field as UCP_Clone_Field,UCGM_Type as Type ,UCGM_Sourcing_Link as SourcingLink");
                SQLData.AppendLine(",UCGM_VisibleYN as 'Visible',UCGM_ReadOnlyYN as 'ReadOnly',UCGM_MandatoryYN as 'Mandatory',UCGM_Column_Width");
                SQLData.AppendLine(" , UCGM_Default_value as 'DefaultValue' ");
                SQLData.AppendLine(",UCGM_NoteAccount_Clmn as NoteAccount_Clmn,UCGM_NoteOrders_Clmn as NoteOrders_Clmn ");
                SQLData.AppendLine(" ,case when  UCGM_Flag_CSV is null then 'NYN'else UCGM_Flag_CSV end as UCGM_Flag_CSV, UCGM_Feature1, UCGM_Feature2 ");
                SQLData.AppendLine(", case SUBSTRING(UCGM_DealDetailsFieldProperties,1,1) when 'Y' then 'Y' when 'N' then 'N' Else 'N' End as 'DDVisibility' ");
                SQLData.AppendLine(",case SUBSTRING(UCGM_DealDetailsFieldProperties,2,1) when 'Y' then 'Y' when 'N' then 'N' Else 'N' End as 'DDMandatory' ");
                SQLData.AppendLine(",case SUBSTRING(UCGM_DealDetailsFieldProperties,3,1) when 'Y' then 'Y' when 'N' then 'N' Else 'N' End as 'DDReadOnly'");
                SQLData.AppendLine(" ,UCGM_format,UCGM_Free_Format_Tag from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping with(nolock)");
                SQLData.AppendLine(" where UCGM_Template_Id=" + iTemplateId.ToString() + "");
                // Unlike the other grid query, STATIC columns are not excluded here, so the result
                // holds every active customer-grid column of the template.
                SQLData.AppendLine(" and UCG_Grid_Type='Customer' AND UCGM_Active_YN='Y' ");
                SQLData.AppendLine(" order by case when UCGM_Column_Sequence is null then 1 else 0 end, UCGM_Column_Sequence");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns a customer list for the dropdown, built from the customers on the deals of one
        /// note master.
        /// </summary>
        internal DataTable DB_GetUDFFieldDropdownValuesForUNWIND(long iEntityId, long iNoteMasterId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();

                // A fixed row with ID 0 and an empty Code is placed ahead of the real customers.
                SQLData.AppendLine(" SELECT 0 AS ID");
                SQLData.AppendLine(" , '' AS Code");
                SQLData.AppendLine(" , 'DEALCUSTOMER' AS Type");
                // UNION ALL keeps the blank row even if the second query also returns an ID 0
                // customer, and DISTINCT below collapses a customer that appears on several deals
                // into one row.
                SQLData.AppendLine("Union all");
                SQLData.AppendLine(" SELECT DISTINCT Customer_Id AS ID");
                SQLData.AppendLine(" ,Customer_Name AS Code");
                SQLData.AppendLine(" ,'DEALCUSTOMER' AS Type");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals WITH(NOLOCK)");
                // The note master id is compared as a quoted literal.
                SQLData.AppendLine(" WHERE Note_Master_Id = '" + iNoteMasterId.ToString() + "'");
                SQLData.AppendLine(" AND Deal_Customer_Type = 'Customer'");


                return oConn.GetDataTable(SQLData.ToString());
            }
            catch
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

        }
        /// <summary>
        /// Searches active, enabled customers of an entity whose name or CDM_External_Id_1 contains
        /// QueryString. The results are joined from two sources with UNION, so a customer found by
        /// both appears once.
        /// </summary>
        internal DataTable DB_GetCustomerNames(string iEntityId, string QueryString, string LoginID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();

                // The customer tables are read from the customer database and joined on CustomerID
                // = CDM_Customer_ID in the WHERE clause.
                SQLData.AppendLine("SELECT CD.customerID AS ID,CD.CustomerName AS Code,'CUSTOMER' AS Type,COALESCE(CDM.CDM_External_Id_1, '''') AS AH_CIF_No,CD.ExternalId AS AH_Doc_ID FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails_Misc CDM WITH (NOLOCK),").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails CD WITH (NOLOCK)");
                // Every caller-supplied value goes through EscapeSqlLiteral before it is placed
                // inside a quoted literal. The search text is wrapped in % on both sides, so an
                // empty QueryString matches every name.
                SQLData.Append(" WHERE CD.CustomerID = CDM.CDM_Customer_ID AND (CD.CustomerName LIKE '%").Append(EscapeSqlLiteral(QueryString)).Append("%' OR CDM.CDM_External_Id_1 LIKE '%").Append(EscapeSqlLiteral(QueryString)).Append("%') AND CD.Customer_Entity_Id IN ('").Append(EscapeSqlLiteral(iEntityId)).Append("')	AND CD.CustomerActivationFlag = 0 AND CD.Disabledflag = 0");
                // First source: only customers mapped to a relationship manager who is linked to
                // LoginID in the definition database.
                SQLData.Append(" AND CD.customerid IN (SELECT customerid	FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (NOLOCK)"); SQLData.Append(" WHERE Rel_Manager_Name IN (SELECT REL_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map WITH (NOLOCK) WHERE LoginID = '").Append(EscapeSqlLiteral(LoginID)).Append("'))");

                // Second source: the same search, restricted by customer groups whose segment in
                // the customer database has misc3 = 1 for this entity.
                SQLData.AppendLine("UNION SELECT CD.customerID AS ID,CD.CustomerName AS Code,'CUSTOMER' AS Type,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No,CD.ExternalId AS AH_Doc_ID FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails_Misc CDM WITH (NOLOCK),").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails CD WITH (NOLOCK)," + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG WITH (NOLOCK)");
                SQLData.Append(" WHERE CD.CustomerID = CDM.CDM_Customer_ID AND (CD.CustomerName LIKE '%").Append(EscapeSqlLiteral(QueryString)).Append("%'	OR CDM.CDM_External_Id_1 LIKE '%").Append(EscapeSqlLiteral(QueryString)).Append("%')");
                SQLData.Append(" AND CD.Customer_Entity_Id IN ('").Append(EscapeSqlLiteral(iEntityId)).Append("') AND CD.CustomerActivationFlag = 0 AND CD.Disabledflag = 0 AND CG.CustomerGroup IN (SELECT DISTINCT Group_Name FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..customer_segment cs WITH (NOLOCK)," + PELRORIO_DBN.Instance().DCDDBName + "..customergroup cg WITH (NOLOCK)");
                // The entity id is used both in the customer filter and in the segment filter, so
                // both refer to the same entity.
                SQLData.Append(" WHERE cs.Group_Name = cg.CustomerGroup AND cs.misc3 = 1	AND cs.cs_entity_id = '").Append(EscapeSqlLiteral(iEntityId)).Append("')");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

        }
        internal DataTable DB_GetUDFFieldDropdownValues(long iEntityId)
        {
            IDbDataParameter[] dbParameter = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParameter[0] = new System.Data.SqlClient.SqlParameter("@EntityID", iEntityId.ToString());
                return oConn.GetDataTableFromStProc("UCP_Get_UDFFieldDropdownValues_UCPCTL", dbParameter);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                // SQLData is cleared here even though this method does not build SQL text.
                SQLData = null;
            }

        }
        /// <summary>
        /// Returns the entity's dropdown values followed by the customers visible to sLoginID, as
        /// one table.
        /// </summary>
        internal DataTable DB_GetUDFFieldDropdownValues_V1(long iEntityId, long iNoteMasterId, string sLoginID)
        {
            SQLData = new StringBuilder();
            IDbDataParameter[] entityParam = new IDbDataParameter[1];
            IDbDataParameter[] rmLrmParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                entityParam[0] = new System.Data.SqlClient.SqlParameter("@EntityID", iEntityId.ToString());
                // The first stored procedure result becomes the base table that the customer rows
                // are merged into.
                DataTable dt = oConn.GetDataTableFromStProc("UCP_Get_UDFFieldDropdownValues_UCPCTL", entityParam);
                rmLrmParam[0] = new System.Data.SqlClient.SqlParameter("@LoginID", sLoginID);
                rmLrmParam[1] = new System.Data.SqlClient.SqlParameter("@EntityID", iEntityId.ToString());
                // DataTable.Merge appends the UCP_GetCustomers rows. Under Merge's default schema
                // handling, columns that the base table lacks are added, and existing rows leave
                // those columns empty.
                dt.Merge(oConn.GetDataTableFromStProc("UCP_GetCustomers", rmLrmParam));

                return dt;

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

        }
        /// <summary>
        /// Returns the customers the UCP_GetCustomers procedure yields for a login and entity.
        /// SQLData is not touched, so only oConn is cleared afterwards.
        /// </summary>
        internal DataTable DB_GetUCPCustomers(long iEntityId, string sLoginID)
        {
            IDbDataParameter[] rmLrmParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                rmLrmParam[0] = new System.Data.SqlClient.SqlParameter("@LoginID", sLoginID);
                rmLrmParam[1] = new System.Data.SqlClient.SqlParameter("@EntityID", iEntityId.ToString());
                return oConn.GetDataTableFromStProc("UCP_GetCustomers", rmLrmParam);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
            }

        }
        /// <summary>
        /// Builds one dropdown table of typed lookup rows (counterparties, currencies, currency
        /// pairs, exchanges, frequencies, indices, issuers, shares and yes/no pairs), distinguished
        /// by the Type column. Customers are added in a way that depends on an entity configuration
        /// value.
        /// </summary>
        internal DataTable DB_GetUDFFieldDropdownValues_Old(long iEntityId, long iNoteMasterId, string sLoginID)
        {
            string strUCPEnableRMLRCMapping = "";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // Reads the entity's UCPEnableRMLRCMapping setting, with an empty default when the
                // setting is absent.
                strUCPEnableRMLRCMapping = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPEnableRMLRCMapping", iEntityId, "");
                SQLData = new StringBuilder();

                // Every branch of the UNION has the same seven columns in the same order (Code,
                // ID, Type, DocId, DecimalAmount, DecimalRate, CustomSort), because UNION lines
                // them up by position. A new branch must follow this layout.
                SQLData.AppendLine("SELECT '' AS Code,'' AS ID,'COUNTERPARTY' as Type,'' AS DocId,'' AS DecimalAmount,'' AS DecimalRate,'' As CustomSort");
                SQLData.AppendLine("UNION");
                // Counterparties are customers whose CustomerType is neither 'Single' nor 'Joint'
                // and whose misc row has Active_YN '0'. A blank COUNTERPARTY row comes first so
                // the dropdown can be left empty.
                SQLData.AppendLine(" SELECT CD.CustomerName as Code,CD.CustomerID as ID,'COUNTERPARTY' as Type, CD.ExternalId AS DocId,'' AS DecimalAmount,'' AS DecimalRate,'' As CustomSort FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails CD WITH (NOLOCK) ");
                SQLData.AppendLine(",").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                SQLData.AppendLine(" WHERE CDM.CDM_Customer_ID = CD.CustomerID  ");
                SQLData.AppendLine(" and CDM.Active_YN='0' ");
                SQLData.AppendLine(" and CD.CustomerType not  in('Single','Joint') ");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID,'CURRENCY' as Type,'' AS DocId,DecimalAmount AS DecimalAmount,DecimalRate AS DecimalRate,'' As CustomSort  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef WITH (NOLOCK)");
                SQLData.AppendLine(" Where TypeAsset = 'FX' and ActivationFlag = 1  ");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID,'CURRENCY PAIR' as Type,'' AS DocId,DecimalAmount AS DecimalAmount,DecimalRate AS DecimalRate,'' As CustomSort from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef WITH (NOLOCK) ");
                SQLData.AppendLine(" Where Upper(AssetOrder) = 'STANDARD' ");
                SQLData.AppendLine(" And ActivationFlag = '1' ");
                SQLData.AppendLine(" And TypeAsset = 'FX' ");
                SQLData.AppendLine(" And TypeMarket = 'FX'");

                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Exchange_Name As Code, '0' As ID ,'EXCHANGE' as Type,'' AS DocId,'' AS DecimalAmount,'' AS DecimalRate,'' As CustomSort  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Exchange WITH (NOLOCK) where IsActiveYN='Y' ");

                SQLData.AppendLine("UNION");
                // Frequencies are the only rows with a CustomSort value, taken from
                // FM_Frequency_Tenor.
                SQLData.AppendLine("select FM_Code as Code,FM_Id as ID ,'FREQUENCY' as Type,'' AS DocId,'' AS DecimalAmount,'' AS DecimalRate, FM_Frequency_Tenor As CustomSort  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Frequency_Master WITH (NOLOCK) where FM_Active_YN='Y'");

                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID ,'INDEX' as Type,'' AS DocId,DecimalAmount AS DecimalAmount,DecimalRate AS DecimalRate,'' As CustomSort  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK)");
                SQLData.AppendLine(" Where TypeAsset like  '%IR%'");
                SQLData.AppendLine(" AND TypeMarket like '%IR%' and ActivationFlag = 1 ");

                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Issuer_Name AS Code ,  Issuer_ID as ID,'ISSUER' as Type,'' AS DocId,'' AS DecimalAmount,'' AS DecimalRate,'' As CustomSort  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Issuer_Master WITH (NOLOCK) where Active_YN='Y'  ");

                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID,'SHARE' as Type,'' AS DocId,DecimalAmount AS DecimalAmount,DecimalRate AS DecimalRate,'' As CustomSort  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK) ");
                SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                // Shares exclude assets whose Misc1 is 'W' or 'R', but keep those with a null
                // Misc1.
                SQLData.AppendLine(" and (Misc1 is null or  misc1 NOT IN ('W','R')) ");

                SQLData.AppendLine("UNION");
                // The YES/NO and Y/N pairs are fixed rows: 'Yes' and 'Y' get ID '0', 'No' and 'N'
                // get ID '1'.
                SQLData.AppendLine("select 'Yes' as Code,'0' as ID ,'YES/NO' as Type,'' AS DocId,'' AS DecimalAmount,'' AS DecimalRate,'' As CustomSort  ");
                SQLData.AppendLine("union");
                SQLData.AppendLine("select 'No' as Code,'1' as ID ,'YES/NO' as Type,'' AS DocId,'' AS DecimalAmount,'' AS DecimalRate,'' As CustomSort  ");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine("select 'Y' as Code,'0' as ID ,'Y/N' as Type,'' AS DocId,'' AS DecimalAmount,'' AS DecimalRate,'' As CustomSort  ");
                SQLData.AppendLine("union");
                SQLData.AppendLine("select 'N' as Code,'1' as ID ,'Y/N' as Type,'' AS DocId,'' AS DecimalAmount,'' AS DecimalRate,'' As CustomSort  ");

                // Only the first letter of the setting counts, in either case. A null or empty
                // setting, or one starting with N, adds Single/Joint customers straight from the
                // customer tables. A setting starting with Y merges in the UCP_GetCustomers rows
                // instead, and any other first letter makes the method return null. For example,
                // 'yes' takes the Y path and 'X' returns null.
                if (strUCPEnableRMLRCMapping == null || strUCPEnableRMLRCMapping == "" || strUCPEnableRMLRCMapping.Substring(0, 1).ToUpper() == "N")
                {

                    // A blank CUSTOMER row is added ahead of the real customers, as is done for
                    // counterparties.
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("SELECT '' AS Code,'' AS ID,'CUSTOMER' as Type,'' AS DocId,'' AS DecimalAmount,'' AS DecimalRate,'' As CustomSort");
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine(" SELECT CD.CustomerName as Code,CD.CustomerID as ID ,'CUSTOMER' as Type,CD.ExternalId AS DocId,'' AS DecimalAmount,'' AS DecimalRate,'' As CustomSort FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails CD WITH (NOLOCK)");
                    SQLData.AppendLine(",").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                    SQLData.AppendLine(" WHERE CDM.CDM_Customer_ID = CD.CustomerID ");
                    SQLData.AppendLine(" and CDM.Active_YN='0'");
                    SQLData.AppendLine(" and CD.CustomerType in('Single','Joint')");
                    // The single ORDER BY sorts the whole combined UNION by Code, not just the
                    // customer rows.
                    SQLData.AppendLine(" order by Code ");
                    return oConn.GetDataTable(SQLData.ToString());
                }
                else if (strUCPEnableRMLRCMapping.Substring(0, 1).ToUpper() == "Y")
                {
                    // On the Y path the ORDER BY applies only to the lookup rows; the merged
                    // customer rows are appended after them in the order the procedure returned
                    // them.
                    SQLData.AppendLine(" order by Code ");
                    DataTable dt = oConn.GetDataTable(SQLData.ToString());
                    IDbDataParameter[] rmLrmParam = new IDbDataParameter[2];
                    rmLrmParam[0] = new System.Data.SqlClient.SqlParameter("@LoginID", sLoginID);
                    rmLrmParam[1] = new System.Data.SqlClient.SqlParameter("@EntityID", iEntityId.ToString());
                    dt.Merge(oConn.GetDataTableFromStProc("UCP_GetCustomers", rmLrmParam));
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

        }
        /// <summary>
        /// Returns Common_Data values as dropdown rows with ID 0, filtered to one Data_Type unless
        /// sDataType is the empty string.
        /// </summary>
        internal DataTable DB_GetCommonDataDropdownValues(string sDataType)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("Select * from(");
                // Data_Value is converted to NVARCHAR(4000) so that the ORDER BY below can work on
                // it as text.
                SQLData.AppendLine("select 0 as ID, CONVERT(NVARCHAR(4000), Data_Value) AS CODE,Data_Type AS Type ,Misc1,Misc3 AS CustomSort  from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) ");
                // An empty sDataType leaves out the WHERE clause, so rows of every data type are
                // returned together.
                if (sDataType != "")
                {
                    SQLData.AppendLine(" where Data_Type='" + EscapeSqlLiteral(sDataType) + "' ");

                }
                // The inner query is wrapped as derived table a so that the ORDER BY can use the
                // CODE alias.
                SQLData.AppendLine(")a");
                SQLData.AppendLine(" Order By ");
                // Numeric codes are left-padded with zeros to 20 characters so that they sort by
                // value. For example, '7' becomes nineteen zeros then '7', and '12' becomes
                // eighteen zeros then '12', so '7' sorts before '12'.
                SQLData.AppendLine(" case When IsNumeric(Code) = 1 then Right(Replicate('0',21) + Code, 20)");
                // Codes that are not numeric and do not start with a digit are compared on their
                // leading 20 characters.
                SQLData.AppendLine(" When IsNumeric(Code) = 0 and isnumeric(substring(Code,1,1))=0 then Left(Code + Replicate('',21), 20)");
                // Codes that start with a digit but are not numeric as a whole, such as '3M', are
                // zero-padded like numbers, so they sort by their leading digits among the numeric
                // codes.
                SQLData.AppendLine(" When IsNumeric(Code) = 0 and isnumeric(substring(Code,1,1))=1 then Right(Replicate('0',21) + Code, 20)");
                SQLData.AppendLine(" Else  Code");
                SQLData.AppendLine(" End");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

        }
    }
}
