/*
 * Reads and writes UDF layout metadata for templates in the common database, along with the lookup
 * lists, sub-template records and per-sub-template overrides that go with it. Every method builds
 * SQL text, gets an IFINIQDBAccess accessor from PELRORIO_DB_FACTORY for DBN.CommonDBName, and
 * returns either a DataTable or a bool. Most methods share the SQL and oConn fields and null them
 * in their finally blocks, so two calls that overlap on one instance would overwrite each other's
 * builder and accessor. Some methods call others that also assign oConn: DB_SaveInto calls
 * DB_SaveUDFdataforOverrideMetadata, and DB_Insert_into_Metadata calls Check_MetadataField. Saving
 * base fields goes through a stored procedure. Before and after that call the changed rows are
 * read again, so override rows that still inherit the old base values can follow the new ones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.ServiceModel;
using System.Globalization;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContract.UCP_UDFMET;
using System.Collections.Generic;
using PelroRio.NDLib.Core.ExtendedMethods;
using Core_String = PelroRio.NDLib.Core.Com.Core_String;

namespace PelroRio.DB_Provider.UCP_UDFMET
{
    /// <summary>
    /// Holds no state beyond the fields below. Each public or internal method opens its own
    /// accessor and can be called on its own, except where a comment names a required order.
    /// </summary>
    public class DB_UDFMetaDataService
    {
        #region "--Variable Declaration--"
        /// <summary>
        /// Shared statement builder. Nearly every method replaces it with a new builder before use
        /// and sets it to null in its finally block, so no text carries over from one call to the
        /// next.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Shared accessor to the common database. It is reassigned at the start of most methods,
        /// and by some helper methods as well, then set to null in finally blocks.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Per-item switch between the UPDATE and INSERT paths in DB_Insert_into_Metadata and
        /// Save_SubTemplateData. DB_SaveUDFdataforOverrideMetadata declares a local of the same
        /// name, which hides this field inside that method.
        /// </summary>
        private bool bExists = false;
        string g_strAlterTemplateTableScriptPath;
        private string AutoCreateTable = string.Empty;  
        string g_strAlterTableScript;
        #endregion

        /// <summary>
        /// Returns Field_Name and Field_Display_Name for the active UDF fields of one template. It
        /// uses a local builder instead of the shared SQL field.
        /// </summary>
        internal DataTable GetProductDetails(string strTempId)
        {
            StringBuilder strQry;
            try
            {
                strQry = new StringBuilder();
                strQry.Append(" Select Field_Name , Field_Display_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA").Append(DB_Com_Methods.WNLC());
                strQry.AppendLine(" Where Template_ID = @Template_ID ");
                // Because of the ISNULL, a row whose Active_YN is NULL counts as active. Only an
                // explicit value other than 'Y' hides a field.
                strQry.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                // The template id is bound as a string parameter, so the caller's text reaches the
                // query without being escaped by hand.
                parameters.Add(oConn.GetINParameter("@Template_ID", strTempId,DbType.String)); 
                return oConn.GetDataTable(strQry.ToString(), parameters.ToArray());
            }
            catch (Exception Ex) { throw Ex; }
            finally { oConn = null; strQry = null; }
        }

        /// <summary>
        /// Lists product classes of the two document types named in the filter, sorted by product
        /// name.
        /// </summary>
        public DataTable GetProductClass()
        {
            try
            {
                SQL = new StringBuilder();
                SQL.Append(" Select Product_Id,Product_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Product_Document_Type in ('UCPQEN','OPSTRP') order by Product_Name ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                // The query has no placeholders, so an empty parameter array is passed.
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception Ex) { throw Ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns the schemes linked to the product class whose id is given as ModuleID, sorted by
        /// scheme name.
        /// </summary>
        public DataTable GetSchemeCode(string ModuleID)
        {
            try
            {
                SQL = new StringBuilder();
                SQL.Append(" Select Scheme_Code,Scheme_Name,Scheme_Alias from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Inner Join" ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC").Append(DB_Com_Methods.WNLC());
                // Misc2 is a text column, so Product_Id is converted to NVARCHAR to compare them.
                // Schemes whose Misc2 matches no product class drop out of the inner join.
                SQL.AppendLine(" ON SC.Misc2 = CONVERT(NVARCHAR, PC.Product_Id)");
                SQL.AppendLine(" Where Active_YN = 'Y' AND SC.Misc2 = @ModuleID   ORDER  BY Scheme_Name ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@ModuleID", ModuleID , DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception Ex) { throw Ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns the templates mapped to one scheme code, restricted to the two Beneficiary
        /// values in the filter.
        /// </summary>
        public DataTable GetTemplateNamebySchemeID(string SchemeID)
        {
            try
            {
                SQL = new StringBuilder();
                SQL.Append(" Select TM.Template_Code,TM.Template_Id,TM.Template_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST").Append(DB_Com_Methods.WNLC());  
                // The comma join is resolved by the first condition. The Scheme_Template flag must
                // be exactly 'Y', while a NULL template flag still counts as active.
                SQL.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID  AND ST.ActiveYN_Flag = 'Y' AND TM.Beneficiary IN ( 'SNDOCG', 'PPDOCG' ) AND ST_Scheme_Code = @SchemeID AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y'  ORDER  BY template_name ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@SchemeID", SchemeID, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception Ex) { throw Ex; }
            finally { oConn = null; SQL = null; }
        }

        //To Get the Common Data List for UDF Drop Down Values
        internal DataTable DB_GetUDFFieldDropdownValues(long iEntityId, long iNoteMasterId, string sLoginID)
        {
            // This placeholder is replaced by the first procedure's result at the first stored
            // procedure call. It is only returned if that result is a table.
            DataTable oData = new DataTable("DUMMY");
            SQL = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            IDbDataParameter[] parameters1 = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);                
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // The entity id is sent as its decimal string, for example 42 becomes "42".
                parameters[0] = new SqlParameter("@EntityID", iEntityId.ToString()); 
                // The drop-down values for the entity become the base table, and the customer rows
                // are merged into it next.
                oData = (DataTable)oConn.GetDataTableFromStProc("UCP_Get_UDFFieldDropdownValues_UCPCTL", parameters);
                parameters1[0] = new SqlParameter("@LoginID", sLoginID);
                parameters1[1] = new SqlParameter("@EntityID", iEntityId.ToString()); 
                // With default settings, DataTable.Merge adds any columns the first table lacks.
                // Unless a primary key is set on the result, it appends the customer rows rather
                // than matching them to existing ones.
                oData.Merge((DataTable)oConn.GetDataTableFromStProc("UCP_GetCustomers", parameters1));

                return oData;
            }

            catch (Exception) 
            { 
                // A bare throw rethrows without changing the exception's stack trace.
                throw; 
            }
            finally { oConn = null; SQL = null; }
        }
        /// <summary>
        /// Returns every Common_Data row as CODE, Type and Misc1, in an order where numeric codes
        /// sort by value rather than as text.
        /// </summary>
        internal DataTable DB_GetCommonDataDropdownValues()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("Select * from(");
                // The inner select aliases Data_Value as CODE so the outer ORDER BY can use the
                // name Code on the derived table a.
                SQL.AppendLine("select  Data_Value AS CODE,Data_Type AS Type ,Misc1 from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data WITH (NOLOCK))a");
                SQL.AppendLine(" Order By ");
                // Numeric codes are left-padded with zeros to 20 characters. For example, '7'
                // becomes nineteen zeros plus '7' and '12' becomes eighteen zeros plus '12', so
                // '7' sorts before '12'.
                SQL.AppendLine(" case When IsNumeric(Code) = 1 then Right(Replicate('0',21) + Code, 20)"); 
                // Codes that start with a non-digit sort as plain text on their first 20
                // characters. Replicate of an empty string adds nothing, so no padding is applied.
                SQL.AppendLine(" When IsNumeric(Code) = 0 and isnumeric(substring(Code,1,1))=0 then Left(Code + Replicate('',21), 20)"); 
                // Codes that start with a digit but are not numeric as a whole, such as '3M', are
                // zero-padded too. They therefore sort among the numbers by length first.
                SQL.AppendLine(" When IsNumeric(Code) = 0 and isnumeric(substring(Code,1,1))=1 then Right(Replicate('0',21) + Code, 20)");
                SQL.AppendLine(" Else  Code"); 
                SQL.AppendLine(" End");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception) { throw; }
            finally { oConn = null; SQL = null; }
        }
        

        //To Get the Workflow list for UDF Drop Down Values
        internal DataTable DB_GetWFLButtonValues(string TemplateID)
        {
            try
            {
                // Returns the active workflow buttons whose workflow type is mapped to the
                // template, with TYPE built as caption, '-', then workflow type code.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL = new StringBuilder();
                SQL.Append(" Select WB_ID as ID,WB_Code as CODE , WB_Caption + '-' + WB_Workflow_Type_Code as TYPE from " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB").Append(DB_Com_Methods.WNLC());
          
                SQL.Append("  where wb.WB_Workflow_Type_ID in (select distinct WT_Workflow_Type_ID from " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map TM " ).Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("where  WT_Active_YN='Y'  ");

                // If TemplateID is empty, the subquery covers every active template-workflow
                // mapping, so buttons of all mapped workflow types are returned.
                if (!string.IsNullOrEmpty(TemplateID))
                {
                    // The template id column is converted to nvarchar so it compares with the
                    // string parameter.
                    SQL.AppendLine(" and convert(nvarchar,TM.WT_Template_ID)= @TemplateID  ");
                }
                
                // This closes the IN subquery opened above, and the button's own active flag is
                // applied outside it.
                SQL.AppendLine(") and WB_Active_YN='Y' ");
                SQL.AppendLine(" order by WB_Caption");
                

                       List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                       parameters.Add(oConn.GetINParameter("@TemplateID", TemplateID, DbType.String));
                       return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception) { throw; }
            finally { oConn = null; SQL = null; }
        }

        public DataTable GetUDFMetaDatafordatagrid_tableExists(string I_Template_Name, long EntityID, string strTemplateCode)
        {
            // Returns the 'Deal Entry' fields of a template together with flag columns decoded to
            // 'True'/'False'. Unlike GetUDFMetaDatafordatagrid, it does not check the template's
            // physical table.
            IFINIQDBAccess obj;
            try
            {
                string s_appuser = string.Empty;
                obj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                DataTable Dt = new DataTable();
                SQL.AppendLine("select TM_AppUserName from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_Code='" + FixSQLValue(strTemplateCode) + "' AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                // If no active template has strTemplateCode, Rows[0] throws and the catch rethrows
                // the exception.
                s_appuser = obj.GetDataTable(SQL.ToString()).Rows[0].ItemArray[0].ToString();
                SQL = new StringBuilder();
                SQL.Append("select Field_Name,Field_Display_Name,Field_PelroRio_Type,Sr_No,Field_Default_Value,Report_Sequence,UDF_HelpText,tab_sequence,");
                SQL.AppendLine(" UMD_Log_Display_YN,Field_Visible_YN,misc1,misc2,misc3,misc4,misc5,Share_Ref, Template_ID, FPML_Identifier, Index_CoOrdinates,Reference,Copy_Direction,LHS_Shadow_Field,InterFace_Link,Report_Sequence_RFQ");
                SQL.AppendLine(",Report_Column_Width,Merge_YN ,Report_Header_Filter,UDF_Color,UDF_FontSize,Image_Data,UDF_CustomTab_Reference,UDF_Feature1,UDF_Feature2,Field_Height,UDF_Format,Label_Width,Column_Width,UDF_FontName,UDF_FontStyle,UDF_InterfaceLink_DataType,UDF_InterfaceLink_SourcingLink");
                // Field_Visible_YN is a positional flag string: character n set to 'Y' gives
                // 'True', and anything else gives 'False'. For example, 'YNY' gives ScheduleChk
                // True, Mandatory False and Clone True. Positions 4 to 10 give False, because
                // SUBSTRING past the end returns an empty string.
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,1,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'ScheduleChk' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,2,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Mandatory' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,3,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Clone' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,4,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Deal_Entry' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,5,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'EmailMapper' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,6,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Read_Only'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,7,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Mutation'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,8,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Unique'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,9,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Interface_key'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,10,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Concat'");
                // UDF_FontStyle follows the same positional rule with three characters: bold,
                // italic, underline.
                SQL.AppendLine(",case SUBSTRING(UDF_FontStyle,1,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Bold'");
                SQL.AppendLine(",case SUBSTRING(UDF_FontStyle,2,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Italic'");
                SQL.AppendLine(",case SUBSTRING(UDF_FontStyle,3,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Underline'");
                SQL.AppendLine(",CreatedBy,CreatedAt from  " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA UDF WITH (NOLOCK) ");
                // The template value is escaped with FixSQLValue and placed inside quotes, so a
                // value such as it's becomes it''s.
                SQL.Append( " where Template_ID='" + FixSQLValue(I_Template_Name) + "'");
                SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                // Only fields placed on 'Deal Entry' are listed. The same filter appears in the
                // other grid reads and in the override insert.
                SQL.Append("and Index_CoOrdinates='Deal Entry'");
                SQL.Append(" Order by Field_Name ");

                  List<IDbDataParameter> parameters = new List<IDbDataParameter>();
               parameters.Add(obj.GetINParameter("@TemplateName", I_Template_Name , DbType.String));
                return obj.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception Ex)
            { throw Ex; }
            finally
            { obj = null; SQL = null; }
        }

        //get udf data for data grid
        public DataTable GetUDFMetaDatafordatagrid(string I_Template_Name, long EntityID, string strTemplateCode)
        {
            // Like GetUDFMetaDatafordatagrid_tableExists, but it returns only fields that exist as
            // columns of the template's physical table, plus a Data_Size text taken from the
            // column catalogue.
            IFINIQDBAccess obj;
            try
            {
               string s_appuser = string.Empty;              
                obj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                DataTable Dt = new DataTable();
                SQL.AppendLine("select TM_AppUserName from "+PELRORIO_DBN.Instance().CommonDBName+"..[Template_Master] WITH (NOLOCK) WHERE Template_Code='" + FixSQLValue(strTemplateCode) + "' AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                // TM_AppUserName is the schema used below to find the template's table. A template
                // code with no active row makes Rows[0] throw.
                s_appuser = obj.GetDataTable(SQL.ToString()).Rows[0].ItemArray[0].ToString();
                // An empty TM_AppUserName falls back to "PelroRioApp", which is the schema that
                // owns the template table.
                if (s_appuser == "")
                {
                    s_appuser = "PelroRioApp";
                }

                SQL = new StringBuilder();
                SQL.Append("select Field_Name,Field_Display_Name,Field_PelroRio_Type,Sr_No,Field_Default_Value,Report_Sequence,UDF_HelpText,tab_sequence,");
                SQL.AppendLine(" UMD_Log_Display_YN,Field_Visible_YN,misc1,misc2,misc3,misc4,misc5,Share_Ref, Template_ID, FPML_Identifier, Index_CoOrdinates,Reference,Copy_Direction,LHS_Shadow_Field,InterFace_Link,Report_Sequence_RFQ");
                SQL.AppendLine(",Report_Column_Width,Merge_YN ,Report_Header_Filter,UDF_Color,UDF_CustomTab_Reference,UDF_Feature1,UDF_Feature2,UDF_FontSize,Image_Data,Field_Height,UDF_Format,Label_Width,Column_Width,UDF_FontName,UDF_FontStyle,UDF_InterfaceLink_DataType,UDF_InterfaceLink_SourcingLink");
                // ISNULL turns a NULL length into '', which is converted to the int 0, so NULL
                // lengths take the WHEN '' branch. Examples: a DECIMAL column with precision 18
                // and scale 4 gives "decimal (18,4)", and an int column gives just "int".
                SQL.AppendLine(",CASE ISNULL(CHARACTER_MAXIMUM_LENGTH, '')");
                SQL.AppendLine("WHEN ''");
                SQL.AppendLine("THEN CASE DATA_TYPE");
                SQL.AppendLine("WHEN 'DECIMAL'");
                SQL.AppendLine("then DATA_TYPE + ' (' + CONVERT(NVARCHAR(20), ISNULL(NUMERIC_PRECISION, '')) + ',' + CONVERT(NVARCHAR(20), ISNULL(NUMERIC_SCALE, ''))  +')'");
                SQL.AppendLine("ELSE DATA_TYPE ");
                SQL.AppendLine("END");
                // A length of -1 marks a max-sized column, so an nvarchar(max) column gives
                // "nvarchar (MAX)". A column with length 50 falls to the ELSE branch and gives
                // "nvarchar (50)".
                SQL.AppendLine("WHEN '-1'");
                SQL.AppendLine("THEN DATA_TYPE + ' (MAX)'");
                SQL.AppendLine("ELSE DATA_TYPE + ' (' + CONVERT(NVARCHAR(20), ISNULL(CHARACTER_MAXIMUM_LENGTH, '')) + ')'");
                SQL.AppendLine("END AS Data_Size");
                SQL.AppendLine(", case SUBSTRING(Field_visible_YN,1,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'ScheduleChk' ");
                SQL.AppendLine(", case SUBSTRING(Field_visible_YN,2,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Mandatory' ");
                SQL.AppendLine(", case SUBSTRING(Field_visible_YN,3,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Clone' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,4,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Deal_Entry' ");
                SQL.AppendLine(", case SUBSTRING(Field_visible_YN,5,1) when 'Y' then 'True' when 'N' then 'False' Else 'false' End as 'EmailMapper' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,6,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Read_Only'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,7,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Mutation'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,8,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Unique'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,9,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Interface_key'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,10,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Concat'");
                SQL.AppendLine(",case SUBSTRING(UDF_FontStyle,1,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Bold'");
                SQL.AppendLine(",case SUBSTRING(UDF_FontStyle,2,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Italic'");
                SQL.AppendLine(",case SUBSTRING(UDF_FontStyle,3,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Underline'");
                SQL.AppendLine(",CreatedBy, CreatedAt from  " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA UDF WITH (NOLOCK) ");
                // The join matches on column name only. The schema and table filters below narrow
                // it to the template's own table, so a field without a matching column is left
                // out.
                SQL.AppendLine("INNER JOIN INFORMATION_SCHEMA.COLUMNS COL WITH (NOLOCK) ON UDF.Field_Name = COL.COLUMN_NAME ");
                SQL.AppendLine( " where Template_ID='" + FixSQLValue(I_Template_Name) + "'");
                SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                // The schema is TM_AppUserName, or the default schema name chosen above when that
                // value is empty.
                SQL.AppendLine( "AND TABLE_SCHEMA ='"+FixSQLValue(s_appuser)+"'");
                SQL.AppendLine("AND TABLE_NAME ='"+ FixSQLValue(strTemplateCode)+"'");
                SQL.AppendLine("and Index_CoOrdinates='Deal Entry'");
                SQL.AppendLine(" Order by Field_Name ");

              

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(obj.GetINParameter("@TemplateName", I_Template_Name , DbType.String));
                return obj.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception Ex)
            { throw Ex; }
            finally
            { obj = null; SQL = null; }
        }

        //To get default values to fill the Value Drop Down
        public DataTable FillDefaultCombo(string Type,string Commondatavalue)
        {
            // Returns Code/ID pairs for the value drop-down of a UDF type. The upper-cased Type
            // picks the source table, and every branch aliases its columns to Code and ID.
            try
            {
                SQL = new StringBuilder();
                // NULL becomes "" so the @Commondatavalue parameter bound at the end always has a
                // value.
                if (Commondatavalue == null)
                { 
                    Commondatavalue = ""; 
                }
                // Matching is case-insensitive because of ToUpper. A null Type throws, and the
                // catch rethrows. A Type that matches no case leaves the builder empty, so only "
                // order by code" reaches the database, and the resulting error is rethrown.
                switch (Type.ToUpper())
                { 
                    case "INDEX" :
                    case "UNDERLYING_IR" : 
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append ("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'IR' and ActivationFlag = 1 ");
                        break;
                    case "UNDERLYING_EQ"  :
                    // NOT IN ('W','R') leaves out the rows that UNDERLYING_RT and UNDERLYING_WR
                    // select. In SQL it also leaves out rows whose misc1 is NULL.
                    case "SHARE" :
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 and misc1  not in ('W','R') ");
                        break;
                    case "UNDERLYING_RT" :
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 and misc1 ='R' ");
                        break;
                    case "UNDERLYING_WR" :
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 and misc1 ='W' ");
                        break;
                    case "CURRENCY PAIR"  :
                    case "UNDERLYING_FX" :
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef").Append(DB_Com_Methods.WNLC());
                        // Currency pairs come from CrossDef, not AssetDef, and only rows whose
                        // AssetOrder is 'STANDARD' in upper case are kept.
                        SQL.AppendLine(" Where Upper(AssetOrder) = 'STANDARD' and ActivationFlag = 1 and TypeAsset = 'FX' And TypeMarket = 'FX' ");
                        break;
                    case "EXCHANGE" :
                        SQL = new StringBuilder();
                        // Exchange_Name and NX_ID are aliased to Code and ID so the ORDER BY code
                        // shared by all branches still resolves.
                        SQL.Append(" Select Exchange_Name As Code, NX_ID As ID  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append ("..Note_Exchange").Append(DB_Com_Methods.WNLC()).Append(" where IsActiveYN='Y' ");
                        break;
                    case  "BOOK" :
                         SQL = new StringBuilder();
                        // Books are read from the DCD database rather than the definition or
                        // common database.
                        SQL.Append(" Select BookName AS Code , BookID as ID  from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append ("..BookDetails").Append(DB_Com_Methods.WNLC());
                        break;
                    case "ISSUER": 
                        SQL = new StringBuilder();
                        SQL.Append(" Select Issuer_Name AS Code ,  Issuer_ID as ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append ("..Issuer_Master").Append(DB_Com_Methods.WNLC());
                        break;
                    case "UNDERLYING_IX" :  
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        // This branch and UNDERLYING_FI apply no ActivationFlag filter, so
                        // inactive assets are listed too.
                        SQL.AppendLine(" Where TypeAsset = 'IR'  And TypeMarket = 'IR' ");
                        break;
                    case "COMMODITY" :
                    case "UNDERLYING_COM" :
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'CO'  And TypeMarket = 'CO' and ActivationFlag = '1' ");
                        break;
                    case "UNDERLYING_FI" :  
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'FI'  And TypeMarket = 'FI' ");
                        break;
                    case "CURRENCY":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'FX' ");
                        break;
                  
                    case "PRODUCT IDENTIFIER":
                        SQL = new StringBuilder();
                        // The aliases reverse the usual roles: the scheme code becomes ID and the
                        // alias becomes the displayed Code.
                        SQL.Append(" Select Scheme_Code as ID,  Scheme_Alias  as Code  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC ").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC ").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" on SC.Misc2=PC.Product_Id  where Active_YN = 'Y'");
                        break;
                    case "COMMON DATA":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Data_Value as code ,Data_Value as id  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                        // This is the only branch that references @Commondatavalue, which is the
                        // Data_Type group selected by the caller.
                        SQL.AppendLine(" Where Data_Type = @Commondatavalue ");
                        break;
                    case "WFL BUTTON":
                        // Button types have no value list, so an empty table is returned without
                        // opening a connection.
                        return new DataTable();
                    case "STATIC BUTTON":
                        return new DataTable();
                }

                // Every branch that reaches this line selects a column named Code, so the sort
                // always resolves.
                SQL.AppendLine(" order by code"); 
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@Commondatavalue", Commondatavalue , DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());      
            }
            catch (Exception Ex) { throw Ex; }
            finally { oConn = null; SQL = null; }
        }
        //To Get the Template Names from UDF Meta Data for Another UDF
        internal DataTable GetTemplatenameforAnotherUCP(string TemplateName)
        {
            // Returns the Field_Name, aliased as Template_Name, of every active 'Deal Entry' field
            // that belongs to a template with the given code.
            try
            {
                SQL = new StringBuilder();
                SQL.Append(" Select Field_Name AS 'Template_Name' from " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC());
                SQL.Append (" Where Template_ID IN (  ");
                SQL.AppendLine(" SELECT Template_ID FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").Append(DB_Com_Methods.WNLC());
                // IN is used instead of '=', so several active templates sharing one code do not
                // raise an error; their fields are all listed.
                SQL.AppendLine(" WHERE  Template_Code = @TemplateName AND ISNULL(ActiveYN_Flag, 'Y')='Y' ) ");
                SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                SQL.AppendLine(" AND Index_CoOrdinates = 'Deal Entry'  ORDER  BY Field_Name");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@TemplateName", TemplateName, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());      
            }
            catch (Exception Ex) { throw Ex; }
            finally { oConn = null; SQL = null; }
        }


        internal DataTable GetFillWFLButton(string TemplateID)
        {
            try
            {
                // Returns button id, caption and workflow name for the active buttons of workflows
                // mapped to the template.
                SQL = new StringBuilder(); 
                SQL.Append(" Select WB_ID,WB_Caption,WT_Workflow_Name from " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB").Append(DB_Com_Methods.WNLC());
                SQL.Append(" JOIN   ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map TM " ).Append(DB_Com_Methods.WNLC());
                // The mapping's workflow type id is converted to nvarchar for the comparison with
                // the button's workflow type id.
                SQL.AppendLine(" ON WB.WB_Workflow_Type_ID=convert(nvarchar,TM.WT_Workflow_Type_ID) ");
                if (!string.IsNullOrEmpty(TemplateID))
                {
                    // The template id column is converted to nvarchar so it compares with the
                    // string parameter.
                    SQL.AppendLine(" Where convert(nvarchar,TM.WT_Template_ID)= @TemplateID  ");
                }
                SQL.AppendLine("and WB_Active_YN='Y' ");
                SQL.AppendLine("and WT_Active_YN='Y' ");
                SQL.AppendLine(" order by WB_Caption");


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@TemplateID", TemplateID, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception Ex)
            { throw Ex; }
            finally { oConn = null; SQL = null; }
        }
        internal DataTable GetAccountData(string CustType)
        {
            try
            {
                // Returns customer ids and names, choosing individual or non-individual customers
                // by CustType.
                SQL = new StringBuilder();
                SQL.Append(" SELECT CD.CustomerID as CustomerID,CD.CustomerName as CustomerName from " ).Append(PELRORIO_DBN.Instance().CustomerDbName ).Append("..CustomerDetails CD").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("," ).Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").Append(DB_Com_Methods.WNLC());
                // The comma join is resolved here, and only rows whose misc Active_YN equals '0'
                // are kept.
                SQL.AppendLine(" Where CDM.CDM_Customer_ID = CD.CustomerID    and CDM.Active_YN='0' ");
                // The comparison upper-cases with the invariant culture, so "customer" also
                // matches. Any other value, including an empty string, gets the complementary
                // CustomerType filter. A null CustType throws.
                if (CustType.ToUpper(CultureInfo.InvariantCulture) == "CUSTOMER")
                {
                    SQL.AppendLine(" and CD.CustomerType in ('Single','Joint')");
                }
                else
                {
                    SQL.AppendLine(" and CD.CustomerType not in ('Single','Joint')");
                }
                SQL.AppendLine(" ORDER by CustomerName ");
                // The accessor targets the common database. The query names the customer database
                // explicitly in each table reference.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
               
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());

            }
            catch (Exception Ex)
            { throw Ex; }
            finally { oConn = null; SQL = null; }

        }
        internal DataTable GetRMData(string EntityID)
        {
            try
            {
                // Returns the dealers of one entity, aliased as Rel_Manager_Name and RM_ID, whose
                // activation flag is '0', sorted by name.
                SQL = new StringBuilder();
                SQL.Append(" SELECT DealerName AS Rel_Manager_Name,DealerId   AS RM_ID from " ).Append(PELRORIO_DBN.Instance().DCDDBName ).Append("..dealerdetails").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Dealer_Entity_Id = @EntityID  AND DealerActivationFlag = '0'");
                SQL.AppendLine(" ORDER by DealerName ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@EntityID", EntityID, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception Ex)
            { throw Ex; }
            finally { oConn = null; SQL = null; }

        }



        internal DataTable DB_SaveInto(UDT_UDFMET[] oChangedLayoutFields, string createdby, string s_Templatecode,long EntityId)
        {
            // Saves changed base fields in these steps: snapshot the affected rows, run
            // UCP_Insert_UDFMET with the whole batch, snapshot again, then pass both snapshots to
            // DB_SaveUDFdataforOverrideMetadata. It returns the procedure's result table.
            SQL = new StringBuilder();
            DataTable Dt = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); 
                }



                // Dt stays null when no fields are passed. In that case the Sr_No list stays empty
                // and the snapshots below read every row of the template.
                if (oChangedLayoutFields != null)
                    Dt = oChangedLayoutFields.ToDataTable<UDT_UDFMET>();

                string validsrno = "";

                if (Dt != null)
                {


                    for (int i = 0; i < Dt.Rows.Count; i++)
                    {
                        // Rows with Sr_No -1 are skipped, which is the same value
                        // DB_Insert_into_Metadata treats as a new row. For example, Sr_No 5, -1
                        // and 9 build "'5','9',".
                        if (Dt.Rows[i]["Sr_No"].ToString() != "-1")
                            validsrno = validsrno + "'" + Dt.Rows[i]["Sr_No"].ToString() + "',";
                    }

                }

                // This drops the trailing comma, turning "'5','9'," into "'5','9'". An empty
                // string is left alone.
                if (validsrno.Length > 1)
                    validsrno = validsrno.Remove(validsrno.Length - 1);

                SQL = new StringBuilder();
                SQL.AppendLine(" Select * from ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA WITH (nolock)");
                SQL.AppendLine(" WHERE ");
                // The template id is found by code with a scalar subquery. That subquery must
                // return at most one row, or the database raises an error.
                SQL.AppendLine(" Template_ID = ( select Template_id from Template_Master where template_code = '" + FixSQLValue(s_Templatecode) + "')");

                // Without known Sr_No values, no Sr_No filter is added, so the snapshot covers the
                // whole template.
                if (validsrno.Length > 0)
                    SQL.AppendLine(" and   Sr_No in (" + validsrno + ")");

                DataTable dt1 = new DataTable();
                // dt1 is the state before the procedure runs, and it supplies the old values
                // compared against dt2.
                dt1 = oConn.GetDataTable(SQL.ToString());



                IDbDataParameter[] parameters = new IDbDataParameter[4];
                // The whole changed-fields table is sent as a single parameter value to the
                // procedure.
                parameters[0] = new SqlParameter("@UDT_UDFMET", Dt);
                parameters[1] = new SqlParameter("@CreatedBy", createdby);
                parameters[2] = new SqlParameter("@Templatecode", s_Templatecode);
                parameters[3] = new SqlParameter("@EntityId", EntityId);

                // The procedure applies the inserts and updates. Its result table is what this
                // method returns to the caller.
                DataTable dtTemp = (DataTable)oConn.GetDataTableFromStProc("UCP_Insert_UDFMET", parameters);

                //After updating the UDF changes, read the updated meta data so the override meta data can follow it
                SQL = new StringBuilder();
                SQL.AppendLine(" Select * from ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA WITH (nolock)");
                SQL.AppendLine(" WHERE ");
                SQL.AppendLine(" Template_ID = ( select Template_id from Template_Master where template_code = '" + FixSQLValue(s_Templatecode) + "')");

                if (validsrno.Length > 0)
                    SQL.AppendLine(" and   Sr_No in (" + validsrno + ")");

                DataTable dt2 = new DataTable();
                // dt2 uses the same filter as dt1, so both hold the same Sr_No rows before and
                // after the save. They are passed next with an empty sub-template id, which runs
                // the override method's base-layout mode.
                dt2 = oConn.GetDataTable(SQL.ToString());

                //Update the override meta data with the changes of the base layout
                DB_SaveUDFdataforOverrideMetadata(oChangedLayoutFields, "", "", dt1, dt2);


                // The override sync's return value does not change what is returned here.
                return dtTemp;


            }
            catch (Exception Ex)
            { throw Ex; }
            finally { oConn = null; SQL = null; }
        }

        internal bool DB_Insert_into_Metadata(Fieldforgrid[] oMetadata)
        {
            // Writes Fieldforgrid items to UDF_META_DATA as one batch of UPDATE and INSERT
            // statements, run in a single transaction. It returns false on null input, on a failed
            // execution, or on any exception, rolling back first.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {


                if (oMetadata == null)
                {
                    return false;
                }
                SQL = new StringBuilder();
                for (int i = 0; i <= oMetadata.Length - 1; i++)
                {
                    // Sr_No -1 always takes the INSERT path. Any other value is checked in the
                    // database first, so a stale Sr_No with no row is inserted instead.
                    if (oMetadata[i].Sr_No == -1)
                    {
                        bExists = false;
                    }
                    else
                    {
                        // Check_MetadataField runs one query per item and assigns the oConn field
                        // itself. Its local SQL builder keeps this batch's text intact.
                        if (Check_MetadataField(oMetadata[i].Sr_No.ToString()))
                        {
                            bExists = true;
                        }
                        else
                        {
                            bExists = false;
                        }
                    }
                    if (bExists)
                    {
                        // The statements are appended to one builder and only executed after the
                        // loop. Every item adds its statement to the same batch.
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH (ROWLOCK)  ");
                        SQL.AppendLine("SET Field_Name= '" + FixSQLValue(oMetadata[i].Field_Name) + "'");
                        SQL.AppendLine(",Template_ID= '" + FixSQLValue(oMetadata[i].Template_ID) + "'"); 
                        SQL.AppendLine(",Field_PelroRio_Type= '" + FixSQLValue(oMetadata[i].Field_PelroRio_Type) + "'");
                        SQL.AppendLine(",Field_Display_Name= '" + FixSQLValue(oMetadata[i].Field_Display_Name) + "'");
                        SQL.AppendLine(",Field_Default_Value= '" + FixSQLValue(oMetadata[i].Field_Default_Value) + "'");
                        SQL.AppendLine(",Field_Visible_YN= '" + FixSQLValue(oMetadata[i].Field_Visible_YN) + "'");
                        SQL.AppendLine(", UMD_LOG_Display_YN='" + FixSQLValue(oMetadata[i].UMD_Log_Display_YN) + "'");
                        SQL.AppendLine(", Share_Ref='" + FixSQLValue(oMetadata[i].Share_Ref) + "'");
                        SQL.AppendLine(", Reference='" + FixSQLValue(oMetadata[i].Reference) + "'");
                        SQL.AppendLine(",FPML_Identifier= '" + FixSQLValue(oMetadata[i].FPML_Identifier) + "'");
                        SQL.AppendLine(",Index_CoOrdinates= '" + FixSQLValue(oMetadata[i].Index_CoOrdinates) + "'");
                        SQL.AppendLine(",Copy_Direction= '" + FixSQLValue(oMetadata[i].Copy_Direction) + "'");
                        SQL.AppendLine(", LHS_Shadow_Field='" + FixSQLValue(oMetadata[i].LHS_Shadow_Field) + "'");
                        SQL.AppendLine(", UDF_HelpText='" + FixSQLValue(oMetadata[i].UDF_HelpText) + "'");
                        SQL.AppendLine(", Tab_Sequence='" + FixSQLValue(oMetadata[i].Tab_sequence) + "'");
                        SQL.AppendLine(", UDF_Color='" + FixSQLValue(oMetadata[i].UDF_Color) + "'");
                        // Sr_No is a number here, so it is placed in quotes without escaping.
                        SQL.AppendLine(" WHERE sr_no='" + oMetadata[i].Sr_No.ToString() + "'");
                        
                    }
                    else
                    {


                        SQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Meta_Data  WITH (ROWLOCK) ( ");

                        // The identity check runs once per inserted item. When Sr_No is an
                        // identity column, the database assigns it and the column is left out of
                        // the INSERT list.
                        bool bIdentity = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "UDF_Meta_Data", "Sr_No");

                        if (!bIdentity)
                        {

                            // The value from GetNextValue is written back to the caller's item.
                            // The row itself gets the value computed by the MAX(Sr_No)+1 subquery
                            // below when the batch runs.
                            oMetadata[i].Sr_No = DB_Com_Methods.GetNextValue(oConn, "UDF_Meta_Data", "Sr_No");
                            SQL.Append("Sr_NO,");
                        }


                        SQL.AppendLine("Field_Name, Template_ID, Field_PelroRio_Type, Field_Display_Name,Field_Default_Value, Field_Visible_YN,UMD_LOG_Display_YN,Share_Ref,Reference ,FPML_Identifier ,Index_CoOrdinates,Copy_Direction,LHS_Shadow_Field,UDF_HelpText,Tab_Sequence,UDF_Color) VALUES (");

                        // The statements run one after another in one batch, so each INSERT sees
                        // rows added before it. With a current maximum of 40, two inserts get 41
                        // and 42. On an empty table MAX is NULL, so the value would be NULL.
                        if (!bIdentity)
                            SQL.Append(" ( select MAX(Sr_No)+1 from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA WITH(NOLOCK))  , ");

                        SQL.AppendLine("'" + FixSQLValue(oMetadata[i].Field_Name) + "','" + FixSQLValue(oMetadata[i].Template_ID) + "'");
                        SQL.AppendLine(",'" + FixSQLValue(oMetadata[i].Field_PelroRio_Type) + "','" + FixSQLValue(oMetadata[i].Field_Display_Name) + "'");
                        SQL.AppendLine(",'" + FixSQLValue(oMetadata[i].Field_Default_Value) + "','" + FixSQLValue(oMetadata[i].Field_Visible_YN) + "','" + FixSQLValue(oMetadata[i].UMD_Log_Display_YN) + "'");
                        SQL.AppendLine(",'" + FixSQLValue(oMetadata[i].Share_Ref) + "','" + FixSQLValue(oMetadata[i].Reference) + "','" + FixSQLValue(oMetadata[i].FPML_Identifier) + "'");
                        SQL.AppendLine(",'" + FixSQLValue(oMetadata[i].Index_CoOrdinates) + "','" + FixSQLValue(oMetadata[i].Copy_Direction) + "'");
                        SQL.AppendLine(",'" + FixSQLValue(oMetadata[i].LHS_Shadow_Field) + "','" + FixSQLValue(oMetadata[i].UDF_HelpText) + "','" + FixSQLValue(oMetadata[i].Tab_sequence) + "'");
                        SQL.AppendLine(",'" + FixSQLValue(oMetadata[i].UDF_Color) + "')");
                    }

                }

                // The transaction covers only the batch execution. The existence checks in the
                // loop ran outside it.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                if (oConn.ExecuteSQL(SQL.ToString(), parameters))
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
            catch (Exception Ex)
            {
                // Any exception, including the FaultException from Check_MetadataField, is turned
                // into a false result after the rollback.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                return false;
            }
            finally { oConn = null; SQL = null; }
        }


        internal bool Check_MetadataField(string srNo)
        {
            // Returns true when at least one UDF_META_DATA row has the given Sr_No.
            DataTable dt = new DataTable();
            // This local hides the shared SQL field, so calling this from inside
            // DB_Insert_into_Metadata's loop does not clear the batch being built there.
            StringBuilder SQL;
            try
            {

                // Unlike the builder, the accessor is the shared field, so the caller's oConn is
                // replaced by this one.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE Sr_No = '" + FixSQLValue(srNo) + "'");
                dt = oConn.GetDataTable(SQL.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            { throw new FaultException(ex.GetBaseException().Message); }
            finally
            {
                // This clears the local builder only; the shared SQL field is untouched.
                SQL = null;
            }
        }

        //Get Sharing Folder List
        internal DataTable GetShareRef(string TempID)
        {
            // Returns the active fields of type 'Share' for one template, as Field_Name and
            // Field_Display_Name.
            StringBuilder sqlString;
            try
            {
                sqlString = new StringBuilder(); 
                sqlString.Append(" Select Field_Name, Field_Display_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC());
                sqlString.Append(" Where field_pelrorio_type='Share' And Template_ID = @TempID  ");
                sqlString.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@TempID", TempID, DbType.String));
                return oConn.GetDataTable(sqlString.ToString(), parameters.ToArray());
            }
            catch (Exception Ex) { throw Ex; }
            finally { oConn = null; sqlString = null; }
        }
        /// <summary>
        /// to derive the export format and document path based on template ID 
        /// for exporting  trade in XML
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>
        internal DataTable GetTemplateCode(string TemplateID)
        {
            // Finds the export format and document path by following three nested lookups. The UCP
            // template id maps to an interface template code in UCP_ETL_TemplateMapping, that code
            // maps to an interface template id, and that id maps to its document map row.
            StringBuilder sqlString;
            IFINIQDBAccess datableaccess;
            try
            {
                sqlString = new StringBuilder();
                sqlString.Append(" Select FTDP_Export_Trade_ID_Format,FTDP_Template_Document_Path from " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TELVODEX_Template_Document_Map FT").Append(DB_Com_Methods.WNLC());
                // Each link uses '=' with a subquery, so each level must match at most one row or
                // the database raises an error. A missing link at any level yields an empty table.
                sqlString.AppendLine(" Where FTDP_Template_ID = ( ");
                sqlString.Append(" Select TELVODEX_Template_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TELVODEX_Template_master").Append(DB_Com_Methods.WNLC());
                sqlString.AppendLine(" Where TELVODEX_Template_Code = ( ");
                sqlString.Append(" Select UET_InterfaceTemplate from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_ETL_TemplateMapping").Append(DB_Com_Methods.WNLC());
                sqlString.Append( " where UET_UCPTemplateID= @Template_ID ))");

                datableaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(datableaccess.GetINParameter("@Template_ID", TemplateID, DbType.String));
                return datableaccess.GetDataTable(sqlString.ToString(),parameters.ToArray());
            }
            catch (Exception Ex) { throw Ex; }
            finally { datableaccess = null; sqlString = null; }
        }



        internal DataTable GETINTERFACELINK(string TempID)
        {
            // Returns the distinct InterFace_Link values, either for one template or across all
            // templates.
            StringBuilder sqlString;
            IFINIQDBAccess datableaccess;
            try
            {
                sqlString = new StringBuilder();
                sqlString.Append(" Select DISTINCT InterFace_Link from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC());
                // With an empty TempID no WHERE is added, so links of inactive fields are included
                // too.
                if (!string.IsNullOrEmpty(TempID))
                {
                    sqlString.Append(" Where Template_ID = @TempID  AND ISNULL(Active_YN, 'Y')='Y' ");
                }
                datableaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();

                // The parameter is added only when the query text contains @TempID.
                if (!string.IsNullOrEmpty(TempID))
                {
                    parameters.Add(datableaccess.GetINParameter("@TempID", TempID, DbType.String));
                }
                return datableaccess.GetDataTable(sqlString.ToString(), parameters.ToArray());
            }
            catch (Exception Ex) { throw Ex; }
            finally { datableaccess = null; sqlString = null; }
        }

        internal Boolean Delete_Metadata(string oSrNo,string TemplateCode,string Field_Name,long EntityID)
        {
            try
            {
                // Deletes UDF fields by Sr_No list, drops the field's column from the template
                // table, then deletes the matching override rows. It returns true only when both
                // statements succeed.
                string s_appuser = string.Empty;              
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                DataTable Dt = new DataTable();
                SQL.AppendLine("select TM_AppUserName from "+PELRORIO_DBN.Instance().CommonDBName+"..[Template_Master] WITH (NOLOCK) WHERE Template_Code='" + FixSQLValue(TemplateCode) + "' AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                // The schema owning the template table comes from TM_AppUserName. If no active
                // template has TemplateCode, Rows[0] throws and the method returns false.
                s_appuser = oConn.GetDataTable(SQL.ToString()).Rows[0].ItemArray[0].ToString();
                if (s_appuser == "")
                {
                    s_appuser = "PelroRioApp";
                }

                SQL = new StringBuilder();               
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                SQL.Append("DELETE from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Meta_Data");
                // AddInListParameters turns a list such as "3,'7'" into "@SrNo0,@SrNo1". An empty
                // or all-blank list yields "in()", which the database rejects, so the method
                // returns false.
                SQL.AppendLine(" WHERE sr_no in(" + AddInListParameters(oConn, oSrNo, "@SrNo", parameters) + ")");
                SQL.AppendLine("BEGIN");
                // The table is named database.[schema].[template code], with QuoteIdentifier
                // bracketing the schema and table names.
                SQL.AppendLine("ALTER table" ).Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(QuoteIdentifier(s_appuser)).Append(".").AppendLine(QuoteIdentifier(TemplateCode));
                //When the user deletes the UDF field, it is deleted from UDF_Meta_Data, its column is dropped
                //and the override meta data of the field is deleted as well
                SQL.AppendLine("drop column " + QuoteIdentifier(Field_Name));
                SQL.AppendLine("END");
                // The metadata delete and the column drop run as one batch in this transaction.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                if (oConn.ExecuteSQL(SQL.ToString(), parameters.ToArray()))
                {
                    SQL = new StringBuilder();
                    // The override delete gets its own parameter list. The @SrNo names are reused
                    // because it is a separate command.
                    List<IDbDataParameter> overrideParameters = new List<IDbDataParameter>();
                    SQL.Append("DELETE from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA");
                    SQL.AppendLine(" WHERE sr_no in(" + AddInListParameters(oConn, oSrNo, "@SrNo", overrideParameters) + ")");
                     oConn.BeginTransaction(OnErrorAction.RollBack);
                     if (oConn.ExecuteSQL(SQL.ToString(), overrideParameters.ToArray()))
                     {

                         // The commit happens only after the second statement succeeds. A false
                         // result from either statement leads to RollBackTransaction.
                         oConn.CommitTransaction(OnErrorAction.RollBack, true);
                         return true;
                     }
                     else
                     {

                         oConn.RollBackTransaction(true);
                         return false;
                     }
                }
                else
                {

                    oConn.RollBackTransaction(true); return false;
                }
            }
            catch (Exception Ex)
            {
                // Any exception, including one from the Rows[0] lookup, becomes a false result
                // after the rollback.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                return false;
            }
            finally { oConn = null; SQL = null; }
        }
        internal DataTable GetFrequencyData(string EntityID)
        {
            try
            {
                // Returns the active frequencies of one entity as display name and code, sorted by
                // display name.
                SQL = new StringBuilder();
                SQL.Append(" Select FM_DisplayName , FM_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Frequency_Master").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where FM_Active_YN = 'Y' AND Entity_Id = @EntityID ORDER by FM_DisplayName ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@EntityID", EntityID , DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception Ex)
            { throw Ex; }
            finally { oConn = null; SQL = null; }
        }

        internal DataTable GetFillReferenceCombo(string Type, string TemplateID)
        {
            try
            {
                // Returns the fields a reference drop-down may point to. Type must match a case
                // exactly, because it is not upper-cased as it is in FillDefaultCombo.
                SQL = new StringBuilder();
                SQL.Append(" Select Field_Name , Field_Display_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA").Append(DB_Com_Methods.WNLC());
                // A Type that matches no case leaves the base SELECT without a WHERE clause, so
                // active and inactive fields of every template are returned.
                switch (Type)
                {
                    case "COM VALUES":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_COM' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID " );
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "EQ VALUES":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_EQ' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID " );
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "IX VALUES":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_IX' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID " );
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "INTEREST RATE":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_IR' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID " );
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "FX RATE":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_FX' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID " );
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "COMMON DATA":
                        // The builder is replaced because this branch lists distinct Common_Data
                        // types. It has no template filter and a single Field_Display_Name column.
                        SQL = new StringBuilder();
                        SQL.Append(" SELECT   distinct(Data_Type) as Field_Display_Name  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                        break;
                    case "UNDERLYING_IR":
                    case "UNDERLYING_EQ":
                    case "UNDERLYING_FX":
                    case "UNDERLYING_COM":
                    case "UNDERLYING_FI":
                    case "CURRENCY" :
                    case "UNDERLYING_RT" :
                    case "UNDERLYING_WR":
                        // For any of these underlying or currency types, the choices are the
                        // template's fields of type 'Exchange'.
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'Exchange' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID "); 
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "FIXING_IR":
                        // FIXING_IR lists the template's fields of type 'Currency'.
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'Currency' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "FIXING_IR_ALL":
                        // FIXING_IR_ALL lists every active field of the template, whatever its
                        // type.
                        SQL.AppendLine("  WHERE Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "UNDERLYING" :
                        // UNDERLYING lists the template's fields whose type is 'COMMON DATA'.
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'COMMON DATA' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    //There is no need to apply a template filter for the scheme
                    case "PRODUCT IDENTIFIER":
                        SQL = new StringBuilder();
                        SQL.AppendLine("Select Scheme_Code as Field_Name,  Scheme_Alias  as Field_Display_Name ");
                        SQL.AppendLine(" FROM " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC ").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Inner Join" ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC ").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" ON SC.Misc2=PC.Product_Id  where Active_YN='Y' ");
                        break;
                }

                // Every branch outputs a Field_Display_Name column, so this sort always resolves.
                SQL.AppendLine(" ORDER BY Field_Display_Name ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@Template_ID", TemplateID, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());      
            }
            catch (Exception Ex)
            { throw Ex; }
            finally { oConn = null; SQL = null; }
        }

        internal bool IsTableExists(string TemplateCode,long EntityID)
        {
            try
            {
                // Returns true when a user table named TemplateCode exists in the connected
                // database and has at least one column.
                string s_appuser = string.Empty;              
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                DataTable Dt = new DataTable();
                SQL.AppendLine("select TM_AppUserName from "+PELRORIO_DBN.Instance().CommonDBName+"..[Template_Master] WITH (NOLOCK) WHERE Template_Code='" + FixSQLValue(TemplateCode) + "' AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                // If no active template has TemplateCode, Rows[0] throws and the catch rethrows
                // the exception.
                s_appuser = oConn.GetDataTable(SQL.ToString()).Rows[0].ItemArray[0].ToString();
                SQL = new StringBuilder();
                // The lookup uses the sys views without a schema filter, so a table with this name
                // in any schema counts.
                SQL.AppendLine(" SELECT NAME,object_id from " ).Append("sys.columns").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where object_id IN ( " ).Append(" SELECT object_id FROM sys.objects ");
                SQL.AppendLine(" WHERE type_desc = 'USER_TABLE' AND NAME = @TemplateCode )");
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@TemplateCode", TemplateCode, DbType.String));
                if (oConn.GetDataTable(SQL.ToString(),parameters.ToArray()).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            { throw Ex; }
            finally { oConn = null; SQL = null; }
        }

        
        internal DataTable GetSubTemplateData(string TemplateID)
        {
            // Returns every Template_Override_Master row of the template, ordered by sub-template
            // code and then name.
            StringBuilder SqlStr;
            IFINIQDBAccess datableaccess;
            try
            {
                SqlStr = new  StringBuilder();
                SqlStr.Append(" Select * from " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master").Append(DB_Com_Methods.WNLC());
                SqlStr.AppendLine(" Where TOM_Template_ID = @TemplateID order by TOM_Sub_Template_Code,TOM_Sub_Template_Name ");

                datableaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(datableaccess.GetINParameter("@TemplateID", TemplateID, DbType.String));
                return datableaccess.GetDataTable(SqlStr.ToString(), parameters.ToArray());
            }
            catch (Exception Ex)
            { throw Ex; }
            finally { datableaccess = null; SqlStr = null; }
        }
        internal bool DB_SaveUDFdataforOverrideMetadata(UDT_UDFMET[] Inputs, string SubTemplateId,string SubTemplateName,DataTable dtOldUdfMetaData = null, DataTable dtNewUdfMetaData = null)
        {
            try
            {
                // Has two modes. With an empty SubTemplateId, as called from DB_SaveInto, it
                // pushes changed base values into override rows that still hold the old base
                // value. With a SubTemplateId, it updates that sub-template's override row to
                // match the input, or inserts one if none exists.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // This local hides the field. It ends up holding the result of the last statement
                // executed.
                bool bExists= false;
                int iCount = 0;
                DataTable dt = new DataTable();
                // Null Inputs skips all work and returns false.
                if (Inputs != null)
                {
                    dt = Inputs.ToDataTable<UDT_UDFMET>();
                    for (iCount = 0; iCount <= Inputs.Length - 1; iCount++)
                    {
                        // Each input is handled only if an override row exists. With an empty
                        // SubTemplateId, override rows under any sub-template count.
                        if (DB_KNOW_Records(Inputs[iCount].Template_Id.ToString(), SubTemplateId, Inputs[iCount].Sr_No.ToString()))
                        {
                            DataTable changedRecords = new DataTable();
                            DataTable changedFrmPage = new DataTable();
                            //Compare the old and new base meta data to find the changed values
                            if (dtOldUdfMetaData != null && dtNewUdfMetaData != null)
                            {
                                // changedRecords is a single row of the old base values for the
                                // columns that changed. For example, if the display name went from
                                // 'Rate' to 'Fix Rate' and the color from 'Red' to 'Blue', the row
                                // is Field_Display_Name 'Rate' and UDF_Color 'Red'. Select(...)[0]
                                // needs the Sr_No in both snapshots.
                                changedRecords = MergeChangedRows(ChangedValuesBetweenDataRow(dtOldUdfMetaData.Select("Sr_No='" + Inputs[iCount].Sr_No.ToString() + "'")[0], dtNewUdfMetaData.Select("Sr_No='" + Inputs[iCount].Sr_No.ToString() + "'")[0], 1));
                                changedFrmPage = ChangedValuesBetweenDataRow(dtOldUdfMetaData.Select("Sr_No='" + Inputs[iCount].Sr_No.ToString() + "'")[0], dtNewUdfMetaData.Select("Sr_No='" + Inputs[iCount].Sr_No.ToString() + "'")[0], 2);
                            }
                           
                                SQL = new StringBuilder();
                                // These are the override columns that can be compared and updated.
                                // Field_Name is not among them, so a field's name is never copied
                                // into overrides here.
                                SQL.AppendLine(" Select SubTemplate_ID,Field_PelroRio_Type,Field_Display_Name,Field_Default_Value,Field_Visible_YN,Misc1,Misc2,Misc3,Misc4,Misc5,REPORT_SEQUENCE,UMD_Log_Display_YN	");
                                SQL.AppendLine("  ,Share_Ref	,FPML_Identifier	,Link_Sequence	,Reference	,Index_Coordinates	,Copy_Direction	,LHS_Shadow_Field	,ExistingFlag	,Report_Sequence_WEBRFQ		");
                                SQL.AppendLine("   ,Unverified_Report_Sequence	,Tab_Sequence	,RFQ_YN	,InterFace_Link	,Report_Sequence_RFQ	,Report_Column_Width	,Merge_YN	,Report_Header_Filter	,UDF_HelpText		");
                                SQL.AppendLine("   ,UDF_Color	,Fixing_Report_Sequence	,UDF_CustomTab_Reference	,UDF_Feature1	,UDF_Feature2	,UDF_Validation	,UDF_FontSize	,Field_Height,UDF_Format,UDF_FontName, UDF_InterfaceLink_DataType, UDF_InterfaceLink_SourcingLink	");
                                SQL.AppendLine("    ,UDF_FontStyle,Column_Width,Label_Width,Active_YN from ");
                                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA WITH (nolock)");
                                SQL.AppendLine(" WHERE Sr_No = '" + Inputs[iCount].Sr_No.ToString() + "'");
                                SQL.AppendLine(" and Template_ID = '" + Inputs[iCount].Template_Id.ToString() + "'");

                                // With no sub-template given, every sub-template's override row
                                // for this Sr_No is read and updated.
                                if (SubTemplateId != "")
                                {
                                    SQL.Append(" and  SubTemplate_ID ='").Append(FixSQLValue(SubTemplateId)).Append("'");
                                }
                                DataTable dtResult = new DataTable();
                                dtResult = oConn.GetDataTable(SQL.ToString());

                                DataTable dtWebRecord = new DataTable();
                                // The input row for this Sr_No becomes the source of new values.
                                // If several inputs share an Sr_No, the first match is used.
                                dtWebRecord =  dt.Select("Sr_No = '" + Inputs[iCount].Sr_No.ToString() + "'").CopyToDataTable();
                                for (int j = 0; j < dtResult.Rows.Count; j++)
                                {
                                    DataTable dtTemp = new DataTable();
                                    // In base-layout mode, SameValuesBetweenDataTable keeps only
                                    // the columns where the override still equals the old base.
                                    // With old UDF_Color 'Red', an override holding 'Red' is
                                    // updated to 'Blue', while an override display name 'My Rate'
                                    // stays as it is.
                                    if (SubTemplateId == "")
                                    {
                                        // If no base column changed, nothing is compared and this
                                        // override row is left alone.
                                        if (changedRecords.Rows.Count > 0)
                                            dtTemp = SameValuesBetweenDataTable(dtResult.Rows[j], changedRecords.Rows[0]); 
                                    }
                                    else
                                    {
                                        // In sub-template mode, every column whose stored override
                                        // value differs from the input is selected for update.
                                        dtTemp = ChangedValuesBetweenDataRow(dtResult.Rows[j], dtWebRecord.Rows[0],2); 
                                    }
                                    // An empty comparison result means there is nothing to change,
                                    // so no UPDATE is sent.
                                    if (dtTemp.Rows.Count > 0)
                                    {
                                        SQL = new StringBuilder();
                                        SQL.AppendLine(" UPDATE ");
                                        SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA WITH (ROWLOCK)");
                                        for (int k = 0; k < dtTemp.Columns.Count; k++)
                                        {

                                            if (k == 0)
                                            {
                                                // Only the column names come from dtTemp; each new
                                                // value is read from the input row dtWebRecord.
                                                SQL.AppendLine(" Set " + dtTemp.Columns[k].ColumnName + " = '" + Core_String.gFixSQLString(dtWebRecord.Rows[0][dtTemp.Columns[k].ColumnName].ToString()) + "'");
                                            }
                                            else
                                            {
                                                SQL.AppendLine(" , " + dtTemp.Columns[k].ColumnName + " = '" + Core_String.gFixSQLString(dtWebRecord.Rows[0][dtTemp.Columns[k].ColumnName].ToString()) + "'");
                                            }
                                        }
                                        SQL.AppendLine(" WHERE Sr_No = '" + Inputs[iCount].Sr_No.ToString() + "'");
                                        SQL.AppendLine(" and Template_ID = '" + Inputs[iCount].Template_Id.ToString() + "'");
                                        // The UPDATE is limited to this override row's own
                                        // sub-template, so other sub-templates of the same field
                                        // are untouched.
                                        SQL.Append(" and  SubTemplate_ID ='" + Core_String.gFixSQLString(dtResult.Rows[j]["SubTemplate_ID"].ToString()) + "'");

                                        // Each result overwrites bExists, so an earlier failure
                                        // can be followed by a success that sets true. These
                                        // statements run without a transaction.
                                        if (oConn.ExecuteSQL(SQL.ToString()) == true)
                                        {
                                            bExists = true;
                                        }
                                        else
                                        {
                                            bExists = false;
                                        }
                                    }


                                }
                        
                        }
                        else
                        {
                            // Only sub-template mode creates override rows. Base-layout mode never
                            // inserts.
                            if (SubTemplateId != "")
                            {
                                SQL = new StringBuilder();
                                SQL.AppendLine("");
                                SQL.AppendLine("INSERT INTO  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA  WITH (ROWLOCK) ( ");
                                SQL.AppendLine("Sr_No, Template_Id,SubTemplate_ID,Field_PelroRio_Type,Field_Name,Field_Display_Name,Field_Default_Value,Field_Visible_YN,Reference,Tab_Sequence,");
                                SQL.AppendLine("UDF_HelpText,UDF_Color,UDF_CustomTab_Reference,InterFace_Link,UDF_Feature1,UDF_Feature2,UDF_FontSize,UDF_FontName,UDF_FontStyle,Image_Data,Field_Height,Index_Coordinates,UDF_Format,Label_Width,Column_Width,Active_YN,UDF_InterfaceLink_DataType,UDF_InterfaceLink_SourcingLink");
                                SQL.AppendLine(" ) Values");
                                SQL.AppendLine(" (");
                                SQL.AppendLine(" '" + Inputs[iCount].Sr_No.ToString() + "'");
                                SQL.AppendLine(" , '" + Inputs[iCount].Template_Id.ToString() + "'");
                                SQL.AppendLine(" , '" + FixSQLValue(SubTemplateId) + "'");
                                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs[iCount].Field_PelroRio_Type) + "'");
                                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Inputs[iCount].Field_Name) + "'");
                                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs[iCount].Field_Display_Name) + "'");
                                // The N prefix makes the default value a Unicode literal.
                                SQL.AppendLine(", N'" + Core_String.gFixSQLString(Inputs[iCount].Field_Default_Value) + "'");
                                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs[iCount].Field_Visible_YN) + "'");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].Reference) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].Tab_Sequence) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_HelpText) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_Color) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_CustomTab_Reference) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].InterFace_Link) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_Feature1) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_Feature2) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_FontSize) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_FontName) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_FontStyle) + "' ");
                                // A missing image is stored as SQL NULL rather than as a quoted
                                // string.
                                if (Inputs[iCount].Image_Data == null)
                                {
                                    SQL.AppendLine(", null ");
                                }
                                else
                                {
                                    SQL.AppendLine(",'" + Inputs[iCount].Image_Data?.ToString() + "' ");
                                }

                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].Field_Height) + "' ");
                                // Index_Coordinates is always set to 'Deal Entry', which the grid
                                // reads filter on.
                                SQL.AppendLine(",'Deal Entry' ");
                                // UDF_Format, Label_Width, Column_Width and the two interface-link
                                // values are converted with ToString. If any of them is null, a
                                // NullReferenceException is thrown and rethrown.
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_Format.ToString()) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].Label_Width.ToString()) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].Column_Width.ToString()) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].Active_YN) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_InterfaceLink_DataType.ToString()) + "' ");
                                SQL.AppendLine(",'" + Core_String.gFixSQLString(Inputs[iCount].UDF_InterfaceLink_SourcingLink.ToString()) + "' ");
                                SQL.AppendLine(")");
                                if (oConn.ExecuteSQL(SQL.ToString()) == true)
                                {
                                    bExists = true;
                                }
                                else
                                {
                                    bExists = false;
                                    // A failed insert returns false at once. Statements already
                                    // executed stay applied, because no transaction is open.
                                    return false;
                                }
                            }

                        }
                    }
                }
                // The result reflects the last statement executed, and is false if none ran.
                if (bExists)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // This method has no finally block, so oConn and SQL keep their values after it
                // returns.
                throw Ex;
            }
        }


        public DataTable ChangedValuesBetweenDataRow(DataRow drRow1, DataRow drRow2,int iCopyFirstSecond)
        {
            // Compares two rows on each column of drRow2 that drRow1 also has, by string value. It
            // returns one result row per differing column, where row j holds a value only in
            // column j. With iCopyFirstSecond 1 that value comes from drRow1, otherwise from
            // drRow2.
            DataTable changdRecords = new DataTable();
            try
            {
                for (int k = 0; k < drRow2.Table.Columns.Count; k++)
                {
                    // ToString is used for comparison, and DBNull.ToString() is "", so NULL and an
                    // empty string count as equal.
                    if (drRow1.Table.Columns.Contains(drRow2.Table.Columns[k].ColumnName) && drRow2[drRow2.Table.Columns[k].ColumnName].ToString() != drRow1[drRow2.Table.Columns[k].ColumnName].ToString())
                    {
                        changdRecords.Columns.Add(drRow2.Table.Columns[k].ColumnName);
                    }
                }
                if (changdRecords.Columns.Count > 0)
                {
                    for (int j = 0; j < changdRecords.Columns.Count; j++)
                    {
                        // Because a new row is made per column, two changed columns A and B give
                        // row 0 with only A set and row 1 with only B set. MergeChangedRows
                        // collapses this diagonal into one row.
                        DataRow returnDataRow = changdRecords.NewRow();
                        if (iCopyFirstSecond == 1)
                        {
                            returnDataRow[changdRecords.Columns[j].ColumnName] = drRow1[changdRecords.Columns[j].ColumnName].ToString();
                        }
                        else
                        {
                            returnDataRow[changdRecords.Columns[j].ColumnName] = drRow2[changdRecords.Columns[j].ColumnName].ToString();
                        }
                        changdRecords.Rows.Add(returnDataRow);
                    }

                }
                return changdRecords;
            }
            catch { return changdRecords; }
        }

        public DataTable SameValuesBetweenDataTable(DataRow drRow1, DataRow drRow2)
        {
            // The counterpart of ChangedValuesBetweenDataRow: it returns a single row holding
            // drRow1's values for the columns whose string forms are equal in both rows. It
            // returns an empty table when no column matches.
            DataTable changdRecords = new DataTable();
            try
            {
                for (int k = 0; k < drRow2.Table.Columns.Count; k++)
                {
                    if (drRow1.Table.Columns.Contains(drRow2.Table.Columns[k].ColumnName) && drRow2[drRow2.Table.Columns[k].ColumnName].ToString() == drRow1[drRow2.Table.Columns[k].ColumnName].ToString())
                    {
                        changdRecords.Columns.Add(drRow2.Table.Columns[k].ColumnName);
                    }
                }
                if (changdRecords.Columns.Count > 0)
                {
                    DataRow returnDataRow = changdRecords.NewRow();

                    for (int j = 0; j < changdRecords.Columns.Count; j++)
                    {
                        returnDataRow[changdRecords.Columns[j].ColumnName] = drRow1[changdRecords.Columns[j].ColumnName].ToString();
                    }
                    changdRecords.Rows.Add(returnDataRow);
                }
                return changdRecords;
            }
            catch { return changdRecords; }
        }
 

        //Collects the one-value-per-row result of ChangedValuesBetweenDataRow into a single row
        private static DataTable MergeChangedRows(DataTable changedRecords)
        {
            // Clone copies the columns without rows. Taking cell [j][j] from each row rebuilds one
            // row, so the earlier example with A in row 0 and B in row 1 becomes a single row with
            // A and B.
            DataTable merged = changedRecords.Clone();
            if (changedRecords.Rows.Count > 0)
            {
                DataRow mergedRow = merged.NewRow();
                for (int j = 0; j < changedRecords.Columns.Count; j++)
                {
                    // This depends on the input having exactly one row per column, as
                    // ChangedValuesBetweenDataRow produces. An empty input returns an empty table.
                    mergedRow[j] = changedRecords.Rows[j][j];
                }
                merged.Rows.Add(mergedRow);
            }
            return merged;
        }

        public bool DB_KNOW_Records(string TemplateID, string subTemplate_Code, string Sr_No)
        {
            SQL = new StringBuilder();
            // Returns true when any UDF_Override_META_DATA row exists for the template and Sr_No.
            // With an empty sub-template code, any sub-template matches.
            IFINIQDBAccess datableaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                //Allows the sub-template override while updating the udf metadata
                SQL.Append(" Select count(*) from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA").Append(DB_Com_Methods.WNLC());
                SQL.Append(" Where Template_ID='" + FixSQLValue(TemplateID) + "' and Sr_No='" + FixSQLValue(Sr_No) + "'");

                if (subTemplate_Code != "")
                {
                    SQL.Append(" and  SubTemplate_ID ='" + FixSQLValue(subTemplate_Code) + "'");
                }

                // COUNT(*) returns an int, so the scalar can be cast directly to int.
                if ((int)datableaccess.ExecuteScalar(SQL.ToString(), "") != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                datableaccess = null;
                SQL = null;
            }
        }
        internal DataTable DB_GetdataforOverrideMetadata(string TemplateId, string SubTemplateId)
        {
            try
            {
                // Returns the override rows of a template, optionally for one sub-template, with
                // the same decoded flags and Data_Size as the base grid read. Only fields that
                // exist as columns of the template's table are included.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.Append("select Field_Name,Field_Display_Name,Field_PelroRio_Type,Sr_No,Field_Default_Value,Report_Sequence,UDF_HelpText,tab_sequence,");
                SQL.AppendLine(" UMD_Log_Display_YN,Field_Visible_YN,misc1,misc2,misc3,misc4,misc5,Share_Ref, Template_ID, FPML_Identifier, Index_CoOrdinates,Reference,Copy_Direction,LHS_Shadow_Field,InterFace_Link,Report_Sequence_RFQ");
                SQL.AppendLine(",Report_Column_Width,Merge_YN ,Report_Header_Filter,UDF_Color,UDF_FontSize,Image_Data,UDF_CustomTab_Reference,UDF_Feature1,UDF_Feature2,Field_Height,UDF_Format,Label_Width,Column_Width,UDF_FontName,UDF_FontStyle,UDF_InterfaceLink_DataType,UDF_InterfaceLink_SourcingLink");
                SQL.AppendLine(",case ISNULL(CHARACTER_MAXIMUM_LENGTH, '') WHEN '' THEN CASE DATA_TYPE WHEN 'DECIMAL' then DATA_TYPE + ' (' + CONVERT(NVARCHAR(20), ISNULL(NUMERIC_PRECISION, '')) + ',' + CONVERT(NVARCHAR(20), ISNULL(NUMERIC_SCALE, ''))  +')' ELSE DATA_TYPE  END WHEN '-1' THEN DATA_TYPE + ' (MAX)' ELSE DATA_TYPE + ' (' + CONVERT(NVARCHAR(20), ISNULL(CHARACTER_MAXIMUM_LENGTH, '')) + ')' END AS Data_Size");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,1,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'ScheduleChk' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,2,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Mandatory' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,3,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Clone' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,4,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Deal_Entry' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,5,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'EmailMapper' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,6,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Read_Only'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,7,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Mutation'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,8,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Unique'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,9,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Interface_key'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,10,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Concat'");
                SQL.AppendLine(",case SUBSTRING(UDF_FontStyle,1,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Bold'");
                SQL.AppendLine(",case SUBSTRING(UDF_FontStyle,2,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Italic'");
                SQL.AppendLine(",case SUBSTRING(UDF_FontStyle,3,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Underline'");
                SQL.AppendLine(",CreatedBy,CreatedAt,Active_YN ");
                SQL.AppendLine(" from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA UDF WITH (NOLOCK) ");

                // The table name is the template's code, looked up by template id. No schema
                // filter is applied here, unlike GetUDFMetaDatafordatagrid.
                SQL.AppendLine("INNER JOIN INFORMATION_SCHEMA.COLUMNS COL WITH (NOLOCK) ON UDF.Field_Name = COL.COLUMN_NAME and TABLE_NAME = (select Template_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH (NOLOCK) where Template_id='" + FixSQLValue(TemplateId) + "' AND ISNULL(ActiveYN_Flag, 'Y')='Y' )");
				SQL.Append(" where Template_ID='").Append(FixSQLValue(TemplateId)).Append("'"); 
                // An empty SubTemplateId returns the overrides of every sub-template, and a null
                // one throws.
                if (SubTemplateId.ToString() != "")
                {
                    SQL.Append(" and  SubTemplate_ID ='").Append(FixSQLValue(SubTemplateId)).Append("'");
                }
                SQL.Append(" Order by Field_Name ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Ex)
            { throw Ex; }
            finally { oConn = null; SQL = null; }
        }

        internal Boolean Delete_SubMetadata(string oSrNo, string TemplateCode,string SubTemplateCode, string Field_Name, long EntityID)
        {
            try
            {   
                // Deletes override rows by Sr_No list, limited to the listed sub-templates when
                // SubTemplateCode is not empty.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL = new StringBuilder();
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                SQL.Append("DELETE from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA");
                SQL.AppendLine(" WHERE sr_no in(" + AddInListParameters(oConn, oSrNo, "@SrNo", parameters) + ") ");
                // The two lists use different name prefixes, so their parameters do not collide in
                // the shared list. Both lists follow the rules of AddInListParameters, including
                // the "in()" failure on an all-blank list.
                if(SubTemplateCode!="")
                SQL.AppendLine(" and SubTemplate_ID in(" + AddInListParameters(oConn, SubTemplateCode, "@SubTemplateID", parameters) + ")");

                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSQL(SQL.ToString(), parameters.ToArray()))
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
            catch (Exception Ex)
            {
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                return false;
            }
            finally { oConn = null; SQL = null; }
        }

        internal Boolean Delete_CreateSubTemplate(string oTOM_ID)
        {
            try
            {
                // Deletes Template_Override_Master rows by TOM_ID list. Override metadata rows of
                // those sub-templates are not touched here.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                SQL.Append("Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master");
                SQL.AppendLine(" where TOM_ID in(" + AddInListParameters(oConn, oTOM_ID, "@TOMID", parameters) + ")");
                oConn.BeginTransaction(OnErrorAction.RollBack);

                if (oConn.ExecuteSQL(SQL.ToString(), parameters.ToArray()))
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
            catch (Exception Ex)
            {
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                return false;
            }
            finally { oConn = null; SQL = null; }
        }
        internal Boolean Save_CreateSubTemplate(FieldForSubTemplateData[] Inputs, string UpdateInsert)
        {
            try
            {
                // Creates or updates a single sub-template from Inputs[0]; other elements are
                // ignored. Any value of UpdateInsert other than "INSERT", in any case, takes the
                // update path.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL = new StringBuilder();
                if (UpdateInsert.ToUpper() == "INSERT")
                {
                    SQL.AppendLine(" select * from  ");
                    SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master WITH (NOLOCK)");
                    // The insert path returns false when a sub-template with the trimmed code
                    // already exists.
                    SQL.AppendLine(" where TOM_Sub_Template_Code='" + FixSQLValue(Inputs[0].TOM_Sub_Template_Code.Trim()) + "'");
                    if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    {
                        return false;
                    }
                    SQL = new StringBuilder();
                    SQL.AppendLine(" insert into");
                    SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master WITH (ROWLOCK)");
                    SQL.AppendLine(" (");
                    SQL.AppendLine(" TOM_Sub_Template_Code,TOM_Sub_Template_Name, TOM_Template_ID,TOM_Active_YN");
                    // TOM_Template_ID is a number appended without quotes, and a new sub-template
                    // always starts active with 'Y'.
                    SQL.AppendLine( ") values ('" + FixSQLValue(Inputs[0].TOM_Sub_Template_Code.Trim()) + "','" + FixSQLValue(Inputs[0].TOM_Sub_Template_Name.Trim())  + "'," ).Append( Inputs[0].TOM_Template_ID  ).Append(  ",'Y')");
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        SQL = null; 
                    }
                    else
                    {
                        SQL = null; return false;
                    }
                }
                else
                {
                    SQL.AppendLine(" update ");
                    SQL.AppendLine( PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master WITH (ROWLOCK)");
                    SQL.AppendLine(" set");
                    SQL.AppendLine(" TOM_Sub_Template_Name='" + FixSQLValue(Inputs[0].TOM_Sub_Template_Name) + "',");
                    SQL.AppendLine(" TOM_Active_YN='" + FixSQLValue(Inputs[0].TOM_Active_YN) + "'");
                    // Updates match on the trimmed code, while the stored name is written
                    // untrimmed.
                    SQL.AppendLine(" where TOM_Sub_Template_Code ='" + FixSQLValue(Inputs[0].TOM_Sub_Template_Code.Trim()) + "'");
                    if (  oConn.ExecuteSQL(SQL.ToString()))
                    {
                       SQL = null;
                    }
                    else
                    {
                       SQL = null; return false;
                    }
                }
                return true;
            }
            catch
            {
                // Any exception, including one from null or empty Inputs, returns false. No
                // transaction is open and the fields are not cleared.
                return false;
            }
        }
       
            /// <summary> 
            /// Save SubTemplate Data UDFMetaLayout
            /// </summary>
            /// <param name="subTemplateData">sub-template rows to insert or update</param>
            /// <returns>bool</returns>
        internal Boolean  Save_SubTemplateData( FieldForSubTemplateData[] subTemplateData)
        {
            // Saves a batch of sub-templates in one transaction. Items with TOM_ID 0 become
            // INSERTs unless their code already exists, and others become UPDATEs matched by code
            // rather than by TOM_ID.
            StringBuilder SQL_Check = new StringBuilder();
            SQL = new StringBuilder();
            try
            {
                if (subTemplateData == null)
                {
                    return false;
                }

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                for (int i = 0; i <= subTemplateData.Length - 1; i++)
                {

                    // A TOM_ID of 0 marks a sub-template that has no stored row yet.
                    if (subTemplateData[i].TOM_ID == 0)
                    {
                        bExists = false;
                    }
                    else
                    {
                        bExists = true;

                    }

                    if (bExists)
                    {
                        SQL.AppendLine(" UPDATE ");
                        SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Override_Master WITH (ROWLOCK) ");
                        SQL.AppendLine(" SET ");
                        SQL.AppendLine(" TOM_Sub_Template_Name='" + FixSQLValue(subTemplateData[i].TOM_Sub_Template_Name) + "',");
                        SQL.AppendLine(" TOM_Active_YN='" + FixSQLValue(subTemplateData[i].TOM_Active_YN) + "'");
                        SQL.AppendLine(" where TOM_Sub_Template_Code ='" + FixSQLValue(subTemplateData[i].TOM_Sub_Template_Code.Trim()) + "' ");

                    }
                    else
                    {
                        SQL_Check = new StringBuilder();
                        SQL_Check.AppendLine(" SELECT * FROM  ");
                        SQL_Check.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master WITH (NOLOCK)");
                        SQL_Check.AppendLine(" WHERE TOM_Sub_Template_Code='" + FixSQLValue(subTemplateData[i].TOM_Sub_Template_Code.Trim()) + "'");
                        // The duplicate check reads only the database, so an existing code is
                        // skipped without an error. Two new items with the same code in one call
                        // both get an INSERT.
                        if (oConn.GetDataTable(SQL_Check.ToString()).Rows.Count <= 0)
                        {
                            SQL.AppendLine(" INSERT INTO ");
                            SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Override_Master WITH (ROWLOCK) ( ");
                            SQL.AppendLine(" TOM_Sub_Template_Code, TOM_Sub_Template_Name, TOM_Template_ID, TOM_Active_YN ");
                            SQL.AppendLine(" ) values ( ");
                            SQL.AppendLine("'" + FixSQLValue(subTemplateData[i].TOM_Sub_Template_Code.Trim()) + "', ");
                            SQL.AppendLine("'" + FixSQLValue(subTemplateData[i].TOM_Sub_Template_Name.Trim()) + "', ");
                            SQL.AppendLine(subTemplateData[i].TOM_Template_ID.ToString().Trim() + ", ");
                            SQL.AppendLine("'" + FixSQLValue(subTemplateData[i].TOM_Active_YN) + "')");

                        }
                    }

                }

                // All statements collected in the loop run in one execution, so they commit or
                // roll back together.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                if (oConn.ExecuteSQL(SQL.ToString()))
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
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                // Unlike Save_CreateSubTemplate, errors are rethrown to the service caller as a
                // FaultException carrying the innermost message.
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally { oConn = null; SQL = null; }
        }

        public DataTable GetAuditTrailForUDfMetaData(string I_Template_Name,string time)
        {
            try
            {
                SQL = new StringBuilder();
                // Returns the result of GET_UDFMET_AuditTrail for a template id. The time text is
                // passed to the procedure unchanged.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = new SqlParameter("@Template_ID", I_Template_Name);
                parameters[1] = new SqlParameter("@time", time);

                return oConn.GetDataTableFromStProc("GET_UDFMET_AuditTrail", parameters);

            }
            catch (Exception Ex)
            { throw Ex; }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        //Escapes a value for use inside a quoted SQL string literal
        private static string FixSQLValue(object value)
        {
            // Doubles every single quote so the value fits inside a quoted literal; for example,
            // it's becomes it''s. Null becomes an empty string, and other objects use ToString.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        //Quotes a table, schema or column name for use in a SQL statement
        private static string QuoteIdentifier(string name)
        {
            // Brackets a name and doubles any closing bracket in it; for example, a]b becomes
            // [a]]b]. Null becomes [].
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        //Adds one parameter per comma separated value and returns the parameter names for an IN list
        private static string AddInListParameters(IFINIQDBAccess access, string values, string prefix, List<IDbDataParameter> parameters)
        {
            // Splits a comma-separated list, trims spaces and single quotes, skips blanks, and
            // adds one string parameter per value. For "12, '15',,7" with prefix @SrNo, it returns
            // "@SrNo0,@SrNo1,@SrNo2" bound to 12, 15 and 7.
            List<string> names = new List<string>();
            if (!string.IsNullOrEmpty(values))
            {
                foreach (string item in values.Split(','))
                {
                    string value = item.Trim().Trim('\'');
                    if (value.Length == 0)
                        continue;
                    // The index comes from names.Count, so skipped blanks leave no gaps.
                    // Parameters are added to the caller's list, so several calls sharing one list
                    // need different prefixes.
                    string name = prefix + names.Count.ToString(CultureInfo.InvariantCulture);
                    names.Add(name);
                    parameters.Add(access.GetINParameter(name, value, DbType.String));
                }
            }
            return string.Join(",", names);
        }
    }
}
