/*
 * Data access for a layout designer. It covers tab order, intersection and grid field lists,
 * function definitions, edit-rights groups and field metadata, all keyed mainly by template ID.
 * Each public method opens a database accessor and runs either one stored procedure or one SQL
 * text built by concatenating values, then returns a DataTable or the accessor's success flag.
 * Every method works through two instance fields, oConn for the accessor and SQL for the query
 * builder. It assigns them on entry and sets oConn, and except in CheckColumn also SQL, to null in
 * its finally block. Failures surface either as a FaultException carrying the innermost
 * exception's message or as the caught exception rethrown.
 */
using PelroRio.DataContracts.UDFLayoutDesign;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.UDFLayoutDesign
{
    partial class DB_UDFLayoutDesign
    {
        /// <summary>
        /// Loads the tab order layout of one template by calling UCP_getTabIndexLayoutDesign on the
        /// common database and returns the procedure's result set as a DataTable.
        /// </summary>
        public DataTable Get_tab_Sequence(string templateID, string sApplicationType, string layoutStyle) 
        {
            string strErrMsg = "";
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The accessor created above is replaced in whichever branch runs, so the method
                // always continues with a newly created common-database accessor.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Ten slots are allocated. Slots 0 to 2 hold the three inputs and slot 4 the
                // @Error output, while slots 3 and 5 to 9 stay null.
                IDbDataParameter[] oParams = new IDbDataParameter[10];
                oParams[0] = new SqlParameter("@TemplateID", templateID);
                oParams[1] = new SqlParameter("@ApplicationType", sApplicationType);
                oParams[2] = new SqlParameter("@LayoutStyle", layoutStyle);
                oParams[4] = new SqlParameter("@Error", strErrMsg);
                oParams[4].Direction = ParameterDirection.Output;
                // A size of -1 is the SqlClient marker for a max-length value, so the output text
                // is not cut to a fixed length.
                oParams[4].Size = -1;

                return oConn.GetDataTableFromStProc("[UCP_getTabIndexLayoutDesign]", oParams);
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message is carried in the fault, so a caller
                // across the service boundary sees the database's own text rather than any
                // wrapping exceptions.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The finally block runs on both the return path and the throw path, so the fields
                // are cleared after every call however it ends.
                oConn = null;
                SQL = null;
            }
        }
        internal bool DB_SaveTabIndexing(UDT_UCP_Layout[] oChangedLayoutFields)
        {
            SQL = new StringBuilder();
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

                // Passing all changed rows as one table-valued parameter sends every field to the
                // procedure in one round trip instead of one call per field.
                IDbDataParameter[] oParams ={ new SqlParameter("@UDT_Layout",oChangedLayoutFields.ToDataTable<UDT_UCP_Layout>())
                };
               
                return oConn.ExecuteStoredProc("[UCP_setTabIndexLayoutDesign]", oParams);
            }
            catch (System.Exception oErr)
            {
                throw oErr;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Sets TabIndex to 0 on every layout mapping row of the template and returns whether
        /// ExecuteSQL reported success. For templateID 42 the filter reads WHERE ULM_Template_ID
        /// ='42'. The value comes from an int, so it carries no quotes needing escape.
        /// </summary>
        public bool DB_Reset_Tab_Index(int templateID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // ROWLOCK asks SQL Server to take row-level locks for this update.
                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping WITH (ROWLOCK) ");
                SQL.AppendLine(" SET TabIndex = 0 ");
                SQL.AppendLine(" WHERE ULM_Template_ID ='" + templateID.ToString() + "'");
                if (oConn.ExecuteSQL(SQL.ToString()))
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
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns a template's function definitions, optionally narrowed by mode and target field.
        /// They are sorted by type, database, name, output form and target field. When sActiveYN is
        /// false only rows with UFD_Active_YN 'Y' come back. When it is true, active and inactive
        /// rows are returned alike.
        /// </summary>
        public DataTable Get_UCP_Function_Definition(string templateID, bool sActiveYN,string sMode,string sTargetField)
        {
            try
            {
                SQL = new StringBuilder();
                // An accessor is created only when the field is null. A non-null oConn found at
                // entry is reused as it is, whatever database it was opened on.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // ISNULL reports a missing UFD_PageCycle as 'Load', so callers never see null in
                // that column.
                SQL.AppendLine(" SELECT UFD_Function_Name,UFD_Function_Description,UFD_Function_Output_Form,UFD_Function_Prototype,UFD_Function_Type,UFD_Mode,ISNULL(UFD_PageCycle,'Load') as UFD_PageCycle,");
                SQL.AppendLine("UFD_Cascade_YN,UFD_Target_Field_Datatype,UFD_Active_YN,UFD_ID,UFD_DB_Name,UFD_Class_Name,UFD_Event,UFD_Tab_Type,UFD_Tab_Name,");
                SQL.AppendLine("UFD_Execution,UFD_Target_Field,UFD_CSV_Input,UFD_Reference_Object_CSV,UFD_Output_1,UFD_Output_2,UFD_Output_3,UFD_Output_4,Restrict_WFL_Button,");
                SQL.AppendLine("UFD_Output_5,UFD_Misc1,UFD_Misc2,UFD_Misc4,UFD_SampleRequest,UFD_SampleResponse,UFD_cacheYN,UFD_Reference_Pointer,Circular_UDF_Field,UFD_CSV_Output,UFD_Created_At,UFD_Created_By,UFD_Updated_At,UFD_Updated_By,UFD_OverrideEditRightsYN,UFD_Mandatory_CSV");
                // The column list and the FROM line carry no separating spaces. The line break
                // that AppendLine emits is what keeps UFD_ScheduleCode apart from FROM.
                SQL.AppendLine(",UFD_ScheduleCode");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE UFD_Template_ID = '" + SqlText(templateID) + "'");
                if (!sActiveYN)
                    SQL.AppendLine(" AND UFD_Active_YN='Y'");
                // Only the empty string skips these filters. A null mode passes the test, SqlText
                // returns null, and concatenation turns it into ufd_mode='', so only rows with an
                // empty mode match. The same holds for sTargetField.
                if (sMode != "")
                    SQL.AppendLine(" AND ufd_mode='"+SqlText(sMode)+"'");
                if (sTargetField != "")
                    SQL.AppendLine(" AND UFD_Target_Field='" + SqlText(sTargetField) + "'");

                SQL.AppendLine(" order by UFD_Function_Type,UFD_DB_Name,UFD_Function_Name,UFD_Function_Output_Form,UFD_Target_Field");

                return oConn.GetDataTable(SQL.ToString());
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
        /// Builds the name and display-name list for an intersection or grid editor. For GridName
        /// "Intersection" it combines four parts: a blank row, the active master fields of tab
        /// strGrid_Tab that are not header fields of the template, the template's active header
        /// fields for that mode, and the template's active customer grid fields. Any other GridName
        /// gives a blank row, the active master fields marked 'Grid' and the template's customer
        /// grid fields.
        /// </summary>
        public DataTable DB_Get_IntersectionFields(string strTemplateId, string strGrid_Tab, string GridName)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                if (GridName == "Intersection")
                {
                    // UNION ALL keeps duplicates, so a field present both as a header mapping and
                    // as a customer grid field appears twice. Sorting by Display_Name places the
                    // blank row ahead of named fields.
                    SQL.AppendLine("select  Field_Name,   Display_Name FROM (");
                    SQL.AppendLine("(");
                    SQL.AppendLine(" select '' as Field_Name,'' as Display_Name ) UNION ALL ");
                    SQL.AppendLine("(");
                    SQL.AppendLine(" SELECT UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");

                    SQL.AppendLine(" WHERE UCIF_Misc1 ='" + SqlText(strGrid_Tab) + "' AND UCIF_Active_YN = 'Y' ");
                    // The exclusion ignores udm_mode and UDM_Active_YN. A master field mapped as a
                    // header in any mode, active or not, is dropped here even when the header part
                    // below does not bring it back for this mode. If the subquery yields a NULL
                    // UDM_FieldName, NOT IN matches nothing and this part returns no rows.
                    SQL.AppendLine(" AND UCIF_Field_Name NOT IN (Select UDM_FieldName FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping WITH (NOLOCK)");
                    SQL.AppendLine(" WHERE UDM_Type = 'Header' AND UDM_Template_ID = '" + SqlText(strTemplateId) + "')) UNION ALL ");

                    SQL.AppendLine("(");
                    SQL.AppendLine("  Select UDM_FieldName as Field_Name,UDM_DisplayName as Display_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE UDM_Type = 'Header' AND UDM_Template_ID ='" + SqlText(strTemplateId) + "'");
                    SQL.AppendLine(" and udm_mode='"+SqlText(strGrid_Tab)+"' and UDM_Active_YN='Y'");
                    SQL.AppendLine(") union all");
                    SQL.AppendLine("(");
                    SQL.AppendLine("SELECT UCGM_Field_Name AS Field_Name");
                    SQL.AppendLine(",UCGM_Display_Name AS Display_Name");
                    SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                    SQL.AppendLine("where UCGM_Template_Id='"+SqlText(strTemplateId)+"' and UCGM_Active_YN='Y'");
                    SQL.AppendLine("))T");
                    SQL.AppendLine("ORDER BY Display_Name");

                }
                else
                {
                    SQL = new StringBuilder();
                    // UNION, unlike the intersection branch, removes repeated name pairs. A grid
                    // field listed with the same display name in both the master and the customer
                    // mapping therefore appears once.
                    SQL.AppendLine("select Field_Name,Display_Name from((");
                    SQL.AppendLine("select '' as Field_Name,'' as Display_Name union select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name");
                    SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");
                    SQL.AppendLine("where UCIF_Active_YN='Y'");
                    SQL.AppendLine("AND UCIF_Misc1='Grid')");
                    SQL.AppendLine("union (");
                    SQL.AppendLine("SELECT UCGM_Field_Name AS Field_Name");
                    SQL.AppendLine(",UCGM_Display_Name AS Display_Name");
                    SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                    SQL.AppendLine("where UCGM_Template_Id='" + SqlText(strTemplateId) + "' and UCGM_Active_YN='Y'))T");
                    SQL.AppendLine("order by Display_Name");
                }                
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Builds the same kind of field list as DB_Get_IntersectionFields. It always opens a new
        /// common-database accessor and turns failures into a FaultException. Here the intersection
        /// branch leaves out customer grid fields, and the grid branch keeps duplicates between
        /// master and customer grid fields.
        /// </summary>
        public DataTable Get_IntersectionFields(string strtemplateId, string strGrid_Tab, string GridName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (GridName == "Intersection")
                {
                    // The set operators apply left to right. The blank row and master fields are
                    // merged with UNION, which drops repeated pairs, and the header fields are
                    // then appended with UNION ALL. The final ORDER BY sorts the whole result.
                    SQL.AppendLine("select '' as Field_Name,'' as Display_Name  union");
                    SQL.AppendLine("SELECT UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");
                    SQL.AppendLine("WHERE UCIF_Misc1 = '" + SqlText(strGrid_Tab) + "' AND UCIF_Active_YN = 'Y' ");
                    SQL.AppendLine("AND UCIF_Field_Name NOT IN (Select UDM_FieldName FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping WITH (NOLOCK)");
                    SQL.AppendLine("WHERE UDM_Type = 'Header' AND UDM_Template_ID ='" + SqlText(strtemplateId) + "')");
                    SQL.AppendLine("UNION ALL Select UDM_FieldName as Field_Name,UDM_DisplayName as Display_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping WITH (NOLOCK) ");
                    SQL.AppendLine("WHERE UDM_Type = 'Header' AND UDM_Template_ID ='" + SqlText(strtemplateId) + "'");
                    SQL.AppendLine("and udm_mode='" + SqlText(strGrid_Tab) + "' and UDM_Active_YN='Y'");
                    SQL.AppendLine("ORDER BY Display_Name");
                }
                else
                {
                    SQL = new StringBuilder();
                    SQL.AppendLine("select Field_Name,Display_Name from((");
                    SQL.AppendLine("select '' as Field_Name,'' as Display_Name union select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name");
                    SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");
                    SQL.AppendLine("where UCIF_Active_YN='Y'");
                    SQL.AppendLine("AND UCIF_Misc1='Grid')");
                    // UNION ALL here means a grid field found in both the master and the customer
                    // mapping is listed twice.
                    SQL.AppendLine("union all(");
                    SQL.AppendLine("SELECT UCGM_Field_Name AS Field_Name");
                    SQL.AppendLine(",UCGM_Display_Name AS Display_Name");
                    SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                    SQL.AppendLine("where UCGM_Template_Id='" + SqlText(strtemplateId) + "' and UCGM_Active_YN='Y'))T");
                    SQL.AppendLine("order by Display_Name");
                }
                return oConn.GetDataTable(SQL.ToString());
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
        /// Lists the column names of every table named note_deals that INFORMATION_SCHEMA shows on
        /// the common-database connection. Each name is used as both field and display name, after
        /// a blank row. UNION removes repeats, but with no ORDER BY the row order, including where
        /// the blank row lands, is whatever SQL Server returns.
        /// </summary>
        public DataTable Get_note_DealsFields() 
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select '' as Field_Name,'' as Display_Name union ");
                SQL.AppendLine("select COLUMN_NAME as Field_Name,COLUMN_NAME as Display_Name");
                SQL.AppendLine("FROM INFORMATION_SCHEMA.COLUMNS Where ");
                SQL.AppendLine("TABLE_NAME=N'note_deals'");
                return oConn.GetDataTable(SQL.ToString());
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
        /// Reads a template's edit-rights rows ordered by ER_UDF_Field. With an empty sID it
        /// returns group rows (ER_GroupUDF 'Group'). With an ID such as "7" it returns the UDF rows
        /// of that group, filtered on ER_Group_ID '7' and ER_GroupUDF 'UDF'. A false sActiveYN
        /// limits the result to active rows.
        /// </summary>
        public DataTable Get_Group(string iTemplateID, string sID, bool sActiveYN)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("select ER_ID,ER_Group_Name,ER_UDF_Field ,ER_Template_Id ,ER_Active_YN ,ER_GroupUDF ,ER_Queue ,ER_Group_ID ,ER_Group_Type ,ER_Visible_YN ,ER_Created_By ,ER_Created_At,ER_Type,ER_Target_Value ");
                SQL.AppendLine(" from "+PELRORIO_DBN.Instance().CommonDBName+"..UCP_Edit_Rights UER WITH (NOLOCK) ");
                SQL.AppendLine("Where ER_Template_Id='" + SqlText(iTemplateID) + "'");
                if (!sActiveYN)
                    SQL.AppendLine(" AND ER_Active_YN='Y'");

                // A null sID also takes this branch, and SqlText's null turns the filter into
                // ER_Group_ID=''.
                if (sID != "")
                {
                    SQL.AppendLine("and ER_Group_ID='" + SqlText(sID) + "'");
                    SQL.AppendLine("and  ER_GroupUDF='UDF'");
                }
                else
                {
                    SQL.AppendLine("and  ER_GroupUDF='Group'");
                }

                SQL.AppendLine(" order by ER_UDF_Field  ");
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Writes a new visibility flag for one field of a template and returns ExecuteSQL's
        /// result. The WHERE has no Index_Coordinates condition, so every metadata row with that
        /// field name in the template is updated.
        /// </summary>
        public bool Get_Update_VisibleYN(string templateID, string visibleYN, string fieldname)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH (ROWLOCK) ");
                SQL.AppendLine(" SET Field_Visible_YN = '" + Core_String.gFixSQLString(visibleYN) + "'");
                SQL.AppendLine(" WHERE Field_Name ='" + Core_String.gFixSQLString(fieldname) + "'");
                SQL.AppendLine(" AND Template_ID = '" + SqlText(templateID) + "'");
                if (oConn.ExecuteSQL(SQL.ToString()))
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
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Writes a new display name for one field of a template and returns ExecuteSQL's result.
        /// As with the visibility update, every metadata row carrying that field name in the
        /// template is changed.
        /// </summary>
        public bool Get_Update_DisplayName(string templateID, string dispname, string fieldname)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH (ROWLOCK) ");
                SQL.AppendLine(" SET Field_Display_Name = '" + Core_String.gFixSQLString(dispname) + "'");
                SQL.AppendLine(" WHERE Field_Name ='" + Core_String.gFixSQLString(fieldname) + "'");
                SQL.AppendLine(" AND Template_ID = '" + SqlText(templateID) + "'");
                if (oConn.ExecuteSQL(SQL.ToString()))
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
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns every intersection mapping column for a template plus four derived columns,
        /// ordered by Intersection_Field. A false sActiveYN keeps only rows with Active_YN 'Y'.
        /// </summary>
        public DataTable Get_Intersection_Fields(string templateID,bool sActiveYN)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Field_Visible_YN1 replaces a null or empty visibility flag with 'NN'. UCP_Mode1
                // keeps a plain mode such as 'Interface' unchanged, but any mode containing 'both'
                // or 'all' becomes the full list of four mode names.
                SQL.AppendLine(" SELECT *, case when isnull(Field_Visible_YN,'')='' then 'NN' else Field_Visible_YN end as Field_Visible_YN1,CASE WHEN UCP_Mode like '%both%' THEN 'Deal Entry,Deal Details,Interface,Docgen'");
                SQL.AppendLine("  WHEN UCP_Mode like '%all%' THEN 'Deal Entry,Deal Details,Interface,Docgen' ELSE UCP_Mode END AS UCP_Mode1 ");
                // Each correlated subquery looks up the Deal Entry display name of the clone
                // field, or of the clone sum field, in the same template. When none is found,
                // ISNULL falls back to the raw field name. A scalar subquery may yield only one
                // value, so two matching Deal Entry rows would make the query fail.
                SQL.AppendLine(", isnull((SELECT Field_Display_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA  WITH (NOLOCK)   WHERE Template_ID = '" + SqlText(templateID) + "' AND Field_Name = UCP_Clone_Field AND index_coordinates = 'Deal Entry' ),UCP_Clone_Field) AS UCP_Clone_Field1 ");
                SQL.AppendLine(", isnull((SELECT Field_Display_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA  WITH (NOLOCK)  WHERE Template_ID = '" + SqlText(templateID) + "' AND Field_Name = UCP_Clone_SUM  AND index_coordinates = 'Deal Entry'),UCP_Clone_SUM) AS UCP_Clone_SUM1 ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_intersection_mapping  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE Template_ID = '" + SqlText(templateID) + "'");
                if (!sActiveYN)
                    SQL.AppendLine(" AND Active_YN='Y'");

                SQL.AppendLine(" ORDER BY Intersection_Field");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Asks the common-database accessor whether the column exists in the table and returns its
        /// answer. The query builder is not used.
        /// </summary>
        public bool CheckColumn(string sTable, string sColumn)
        {
            try
            {
                oConn= PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (oConn.ColumnExists(sTable, sColumn))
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
                oConn = null;
            }
        }

        /// <summary>
        /// Reads the parameter list of a routine named Fnc_Name from the system catalog of the
        /// chosen database. Each row gives the parameter name, its output flag and its type name.
        /// </summary>
        public DataTable Get_FunctionName_ProtoType(string Fnc_Name, string DBname)
        {
            try
            {
                SQL = new StringBuilder();
                // This first accessor is always replaced by one of the branches below.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                // The database name is compared case-insensitively. "Pelrorio Common" needs its
                // space to match. Any unrecognised name falls back to the common database, while
                // null selects the customer database.
                if (DBname != null)
                {
                    if (DBname.ToUpper() == "CUSTOMER")
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    else if (DBname.ToUpper() == "DCD")
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    else if (DBname.ToUpper() == "DEFINITION")
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    else if (DBname.ToUpper() == "PELRORIO COMMON")
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    else if (DBname.ToUpper() == "RATES")
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                    else
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                
                // For a scalar function, sys.parameters lists the return value with an empty name,
                // which PAR.name <> '' drops. Ordering by is_output puts inputs (0) before outputs
                // (1). Only obj.name is matched, so same-named routines in different schemas are
                // listed together.
                SQL.AppendLine(" SELECT PAR.name as Name ,PAR.is_output ,TYP.name as datatype FROM sys.objects OBJ WITH (NOLOCK) ");
                SQL.AppendLine(" JOIN sys.parameters PAR WITH (NOLOCK) on OBJ.object_id = PAR.object_id ");
                SQL.AppendLine(" JOIN sys.types TYP with (NOLOCK) on PAR.user_type_id = TYP.user_type_id ");
                SQL.AppendLine(" WHERE obj.name = '" + SqlText(Fnc_Name) + "'");
                SQL.AppendLine(" AND PAR.name <> '' ORDER BY PAR.is_output");
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists the column names of note_master tables as both field and display name, after a
        /// blank row. ORDER BY applies to the merged result, so the empty name sorts ahead of every
        /// real column name.
        /// </summary>
        public DataTable Get_note_masterFields()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select '' as Field_Name ,'' as Display_Name  union ");
                SQL.AppendLine("select COLUMN_NAME as Field_Name , COLUMN_NAME as Display_Name ");
                SQL.AppendLine("FROM INFORMATION_SCHEMA.COLUMNS Where ");
                SQL.AppendLine("TABLE_NAME=N'note_master'");
                SQL.AppendLine("Order by Field_Name ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns each distinct non-empty Tab_Sequence value among the template's metadata rows,
        /// in no stated order. A null Active_YN counts as active through ISNULL(Active_YN,'Y').
        /// </summary>
        public DataTable GetTabSequence(string strtemplateId)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select distinct(Tab_Sequence)  ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH(NOLOCK)");
                SQL.AppendLine(" Where Template_ID = '" + SqlText(strtemplateId) + "'");
                SQL.AppendLine("and ISNULL(Tab_Sequence,'')<>''");
                // Append leaves no trailing line break, which is harmless here because this is the
                // last clause.
                SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                return oConn.GetDataTable(SQL.ToString());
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
        /// Returns the field and display name of every active metadata row in the template that has
        /// a non-empty Tab_Sequence, in no stated order. It applies the same activity and non-empty
        /// rules as GetTabSequence.
        /// </summary>
        public DataTable Get_UDFCustomTabFields(string strTemplateId)
        {
            try
            {

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT Field_Name ,Field_Display_Name as Display_Name");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH(NOLOCK)");
                SQL.AppendLine("Where ISNULL(Tab_Sequence, '') <> ''");
                SQL.AppendLine("AND Template_ID = '" + SqlText(strTemplateId) + "'");
                SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");

                return oConn.GetDataTable(SQL.ToString());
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
        /// Returns active Deal Entry metadata fields of a template, ordered by display name. A
        /// field is included only when it is matched in the layout with a non-zero layout sequence.
        /// An optional substring narrows the display names.
        /// </summary>
        public DataTable Get_UDFDATA1(string templateID, string UDFsearch = "")
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Sr_No,Field_Display_Name as Display_Name,Field_Name,Field_PelroRio_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)  ");
                // The join matches on display name within the same template, so a field only
                // appears when a layout row of that template has the same display name.
                SQL.AppendLine("JOIN "+PELRORIO_DBN.Instance().CommonDBName+"..ucp_layoutmapping ULM on UDF.Field_Display_Name=ULM.ULM_DISPLAY_NAME AND ULM.ULM_Template_ID=UDF.Template_ID");
                SQL.AppendLine(" WHERE Template_ID ='" + SqlText(templateID) + "' ");
                // Append emits no line break, so the next clause depends on its own leading space
                // to stay separate.
                SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                SQL.AppendLine(" AND ULM_LAYOUTSEQUENCE <> 0 ");
                // A null or empty search adds no filter. SqlText only doubles quotes, so % and _
                // typed in the search still act as LIKE wildcards, and searching 'a_b' also
                // matches 'axb'.
                if (!string.IsNullOrEmpty(UDFsearch))
                {
                    SQL.AppendLine(" AND Field_Display_Name like '%" + SqlText(UDFsearch) + "%'");
                }
                SQL.AppendLine(" AND Index_Coordinates='Deal Entry'");
                SQL.AppendLine(" ORDER BY Display_Name");
                return oConn.GetDataTable(SQL.ToString());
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
        /// Lists every queue's ID, name and workflow type ID, sorted by name, with no template
        /// filter. Builder and accessor are set before the try block, yet the finally block still
        /// clears both.
        /// </summary>
        public DataTable DB_Get_QueueName()
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("SELECT QM_ID, QM_Name, QM_Workflow_Type_ID ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster WITH(NOLOCK)");
                SQL.AppendLine("Order by QM_Name");
                return oConn.GetDataTable(SQL.ToString());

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
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: O'Brien
        /// becomes O''Brien. Null comes back as null, and concatenating it into a query yields an
        /// empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
