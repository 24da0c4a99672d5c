/*
 * Reads and saves layout-designer settings in the common database: custom array tab definitions,
 * layout override mappings used as default logins, deal and grid field mappings, and custom tab
 * lists. Each method builds a T-SQL string against tables prefixed with the common database name,
 * binds values as string parameters through ToSqlText, and runs it through an accessor obtained
 * from the factory. Most methods share the class fields SQL, oConn and bExists, set them at the
 * start and null them in finally, so calls on one instance must not overlap. Save methods choose
 * UPDATE or INSERT per element: an ID of -1 means new, and otherwise a matching Check method looks
 * the ID up. Custom array and grid mapping saves send all elements as one batch with row-suffixed
 * parameters, while default logins run one statement per element.
 */
using System;
using System.ServiceModel;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Collections.Generic;
using PelroRio.DataContracts.UDFLayoutDesign;

namespace PelroRio.Services.UDFLayoutDesign
{
    internal partial class DB_UDFLayoutDesign
    {
        /// <summary>
        /// Turns any value into text with Convert.ToString so that every parameter can be bound as
        /// DbType.String. The object overload maps null to an empty string, so a missing value is
        /// sent as text and not as a database NULL. A numeric ID such as CA_ID 5 is sent as "5".
        /// </summary>
        private static string ToSqlText(object value)
        {
            return Convert.ToString(value);
        }

        /// <summary>
        /// Returns every layout override mapping row of one template, active or not. ULOM_ID is
        /// included because DB_Insert_login_defaults uses it to choose UPDATE over INSERT when the
        /// rows are saved back.
        /// </summary>
        public DataTable Get_defaultLogins(string templateid)
        {
            // SQL and oConn are class fields shared by the methods here, so each call assigns
            // fresh values before use and clears them in finally.
            SQL = new StringBuilder();
            List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The two-dot name form resolves the table under the default schema of the common
                // database. NOLOCK reads without waiting on writers and can return rows that are
                // not yet committed.
                SQL.AppendLine(" Select ULOM_Template_Id,ULOM_Application,ULOM_Level,ULOM_WFM_ID,ULOM_Mode,ULOM_Target_Value,ULOM_Layout_Code,ULOM_Active_YN,ULOM_ID ,ULOM_Created_By,ULOM_Cretaed_At from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_layout_Override_Mapping WITH(NOLOCK) ");
                SQL.AppendLine(" Where ULOM_Template_Id=@templateid");
                // The template id is bound as a parameter rather than spliced into the text. The
                // query compares it as a string.
                parameterList.Add(oConn.GetINParameter("@templateid", ToSqlText(templateid), DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameterList.ToArray());
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a FaultException that carries only the innermost
                // exception's message. The service caller gets plain fault text, not the original
                // exception type or stack.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Releases the shared fields so that the next method call starts from a fresh
                // builder and accessor.
                oConn = null;
                SQL = null;
            }
        }

        #region "CustomArray"

        /// <summary>
        /// Returns all custom array tab definitions of a template, including CA_ID.
        /// DB_Insert_CustomArray_Field takes the same shape back and uses CA_ID to tell existing
        /// rows from new ones.
        /// </summary>
        public DataTable DB_Get_CustomArray_Fields(string strtemplateid)
        {
            SQL = new StringBuilder();
            List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine(" SELECT CA_ID,CA_Template_ID,CA_TabName,CA_MainCaption,CA_TabSequence,CA_Inter_Inward,CA_Inter_Outward,CA_ActiveYN,CA_CreatedBy,CA_CreatedAt,CA_UpdatedBy,CA_UpdatedAt,CA_UCP_Clone_XML_Field,CA_DB_Name,CA_SP_Name,CA_Primary_Key ,CA_MaxCustomRowCount ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomArray  WITH (NOLOCK) ");
                // "Where" has no leading space. It relies on the line break that AppendLine placed
                // after the FROM clause, so the first statement must stay an AppendLine.
                SQL.AppendLine("Where CA_Template_ID= @strtemplateid");
                parameterList.Add(oConn.GetINParameter("@strtemplateid", ToSqlText(strtemplateid), DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameterList.ToArray());
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Returns the Field_Name values in UDF_META_DATA whose Tab_Sequence equals the
        /// CustomTabName argument within the given template. Only rows counted as active are
        /// returned.
        /// </summary>
        public DataTable DB_Get_CustomArrayPrimarykey(string strtemplateid, string CustomTabName)
        {
            SQL = new StringBuilder();
            List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
             oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine(" SELECT Field_Name  ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA  WITH (NOLOCK) ");
                // This line and the next need the line breaks that AppendLine adds, because "AND"
                // on the following line has no leading space.
                SQL.AppendLine("Where Tab_Sequence = @CustomTabName");
                SQL.AppendLine("AND Template_ID = @strtemplateid");
                // ISNULL treats a missing Active_YN as 'Y', so rows without a flag count as
                // active. Only rows with an explicit value other than 'Y' are dropped.
                SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                parameterList.Add(oConn.GetINParameter("@CustomTabName", ToSqlText(CustomTabName), DbType.String));
                parameterList.Add(oConn.GetINParameter("@strtemplateid", ToSqlText(strtemplateid), DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameterList.ToArray());
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Reports whether a UCP_CustomArray row with this CA_ID exists by checking that the lookup
        /// returns at least one row. It assigns the shared oConn field and does not clear it, so a
        /// caller that keeps using oConn afterwards works with the accessor created here.
        /// </summary>
        public bool Check_CustomArrayField(String ID)
        {
            // A local builder shadows the SQL field. Without it, this check would overwrite the
            // batch that DB_Insert_CustomArray_Field is building in that field when it is called
            // from inside that loop.
            StringBuilder SQL = new StringBuilder();
            List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine(" SELECT CA_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomArray  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE CA_ID =  @ID");
                parameterList.Add(oConn.GetINParameter("@ID", ID, DbType.String));

                // Any row count above zero means the ID is taken, and the save turns into an
                // UPDATE.
                if (oConn.GetDataTable(SQL.ToString(), parameterList.ToArray()).Rows.Count > 0)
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
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
            }
        }
        /// <summary>
        /// Saves an array of custom array definitions as a single batch. Each element becomes one
        /// UPDATE or INSERT with its own suffixed parameters, and the combined text runs in one
        /// ExecuteSQL call. The result is the accessor's success flag, or false if anything throws.
        /// </summary>
        public bool DB_Insert_CustomArray_Field(ucp_Get_CustomArray_Fields[] Struct_CustomArray)
        {
            SQL = new StringBuilder();
            List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {

                // Walks every element in order. The index i also serves as the parameter suffix,
                // so element order decides the parameter names.
                for (int i = 0; i <= Struct_CustomArray.Length - 1; i++)
                {
                    bExists = false;
                    // A CA_ID of -1 marks a new row and skips the database lookup. Any other ID is
                    // looked up, and if no row is found the element is inserted.
                    if (Struct_CustomArray[i].CA_ID == -1)
                      {
                        bExists = false;
                    }
                    else if (Check_CustomArrayField(Convert.ToString(Struct_CustomArray[i].CA_ID)))
                    {
                        bExists = true;
                    }
                    else
                    {
                        bExists = false;
                    }
                    // The suffix keeps parameter names unique inside the single batch. For the
                    // third element, i is 2, so it binds @CA_MainCaption2, @CA_TabName2 and so on.
                    // Without the suffix, the statements for different rows would share names and
                    // clash.
                    string sRow = i.ToString();
                    if (bExists)
                    {
                        // Existing rows are updated in place. The WHERE clause also requires the
                        // template id, so a matching CA_ID under another template is left
                        // unchanged.
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomArray WITH (ROWLOCK)  ");
                        SQL.AppendLine("SET CA_MainCaption= @CA_MainCaption" + sRow);
                        SQL.AppendLine(",CA_Inter_Inward= @CA_Inter_Inward" + sRow);
                        SQL.AppendLine(",CA_UCP_Clone_XML_Field= @CA_UCP_Clone_XML_Field" + sRow);
                        SQL.AppendLine(",CA_Inter_Outward= @CA_Inter_Outward" + sRow);
                        SQL.AppendLine(",CA_TabName= @CA_TabName" + sRow);
                        SQL.AppendLine(",CA_ActiveYN= @CA_ActiveYN" + sRow);
                        SQL.AppendLine(",CA_TabSequence= @CA_TabSequence" + sRow);
                        SQL.AppendLine(" ,CA_DB_Name = @CA_DB_Name" + sRow);
                        SQL.AppendLine(" ,CA_SP_Name = @CA_SP_Name" + sRow);
                        SQL.AppendLine(" ,CA_Primary_Key =@CA_Primary_Key" + sRow);
                        SQL.AppendLine(" ,CA_MaxCustomRowCount =@CA_MaxCustomRowCount" + sRow);
                        SQL.AppendLine(" ,CA_UpdatedAt =getdate()");
                        // CA_UpdatedBy takes the element's CA_CreatedBy value, the same parameter
                        // the INSERT branch writes to CA_CreatedBy. The stored CA_CreatedAt and
                        // CA_CreatedBy of an existing row are not touched.
                        SQL.AppendLine(" ,CA_UpdatedBy =@CA_CreatedBy" + sRow);
                        SQL.AppendLine(" WHERE CA_ID = @CA_ID" + sRow);
                        SQL.AppendLine(" AND CA_Template_ID= @CA_Template_ID" + sRow);
                        // @CA_ID is bound only for updates, because the INSERT column list below
                        // leaves CA_ID out.
                        parameterList.Add(oConn.GetINParameter("@CA_ID" + sRow, ToSqlText(Struct_CustomArray[i].CA_ID), DbType.String));
                    }
                    else
                    {
                        // New rows get CA_CreatedAt from the server clock through getdate(), not
                        // from the element.
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomArray With(Rowlock) ");
                        SQL.AppendLine("(CA_MainCaption,CA_Inter_Inward,CA_UCP_Clone_XML_Field,CA_Inter_Outward,CA_CreatedAt,CA_CreatedBy,CA_TabName,CA_ActiveYN,CA_Template_ID");
                        SQL.AppendLine(",CA_TabSequence, CA_DB_Name, CA_SP_Name, CA_Primary_Key,CA_MaxCustomRowCount ) VALUES (");
                        SQL.AppendLine("@CA_MainCaption" + sRow + ",");
                        SQL.AppendLine("@CA_Inter_Inward" + sRow + ",");
                        SQL.AppendLine("@CA_UCP_Clone_XML_Field" + sRow + ",");
                        SQL.AppendLine("@CA_Inter_Outward" + sRow + ",");
                        SQL.AppendLine("getdate(),");
                        SQL.AppendLine("@CA_CreatedBy" + sRow + ",");
                        SQL.AppendLine("@CA_TabName" + sRow + ",");
                        SQL.AppendLine("@CA_ActiveYN" + sRow + ",");
                        SQL.AppendLine("@CA_Template_ID" + sRow + ",");
                        SQL.AppendLine("@CA_TabSequence" + sRow + ",");
                        SQL.AppendLine("@CA_DB_Name" + sRow + ",");
                        SQL.AppendLine("@CA_SP_Name" + sRow + ",");
                        SQL.AppendLine("@CA_Primary_Key" + sRow + ",");
                        SQL.AppendLine("@CA_MaxCustomRowCount" + sRow);
                        SQL.AppendLine(")");
                    }
                    // The thirteen parameters below are bound for both branches, since the UPDATE
                    // and the INSERT text each reference all of them under the same suffixed
                    // names.
                    parameterList.Add(oConn.GetINParameter("@CA_MainCaption" + sRow, ToSqlText(Struct_CustomArray[i].CA_MainCaption), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_Inter_Inward" + sRow, ToSqlText(Struct_CustomArray[i].CA_Inter_Inward), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_UCP_Clone_XML_Field" + sRow, ToSqlText(Struct_CustomArray[i].CA_UCP_Clone_XML_Field), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_Inter_Outward" + sRow, ToSqlText(Struct_CustomArray[i].CA_Inter_Outward), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_CreatedBy" + sRow, ToSqlText(Struct_CustomArray[i].CA_CreatedBy), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_TabName" + sRow, ToSqlText(Struct_CustomArray[i].CA_TabName), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_ActiveYN" + sRow, ToSqlText(Struct_CustomArray[i].CA_ActiveYN), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_Template_ID" + sRow, ToSqlText(Struct_CustomArray[i].CA_Template_ID), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_TabSequence" + sRow, ToSqlText(Struct_CustomArray[i].CA_TabSequence), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_DB_Name" + sRow, ToSqlText(Struct_CustomArray[i].CA_DB_Name), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_SP_Name" + sRow, ToSqlText(Struct_CustomArray[i].CA_SP_Name), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_Primary_Key" + sRow, ToSqlText(Struct_CustomArray[i].CA_Primary_Key), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@CA_MaxCustomRowCount" + sRow, ToSqlText(Struct_CustomArray[i].CA_MaxCustomRowCount), DbType.String));
                }
                // The whole batch of statements runs in one call, and its outcome decides the
                // return value.
                if (oConn.ExecuteSQL(SQL.ToString(), parameterList.ToArray()))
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
                // Any exception, including one thrown by Check_CustomArrayField during the loop,
                // is turned into a false return with no message passed on.
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }       
        #endregion

        #region "Default Logins"

        /// <summary>
        /// Lists the login IDs whose login is enabled (L_Status 'E'), active, and belongs to a user
        /// with role 'Application', in L_ID order. L_ID is returned twice, as Code and as ID, so
        /// the result can feed a code/ID pair directly.
        /// </summary>
        public DataTable DB_get_logins()
        {
            StringBuilder SQL;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The inner join drops logins that have no matching users row.
                SQL.AppendLine(" Select L_ID as Code,L_ID as ID from " + PELRORIO_DBN.Instance().CommonDBName + "..login LG With(NOLOCK) INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..users US With(NOLOCK) On  LG.U_Id=US.U_Id where LG.L_Status='E' And LG.Active=1 and US.role='Application' ORDER BY L_ID ");
                DataTable dt = oConn.GetDataTable(SQL.ToString());
                return dt;
            }
            catch (Exception ex)
            {
                // Unlike the other read methods here, the caught exception is rethrown as it is
                // rather than wrapped in a FaultException.
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Saves layout override mappings one element at a time, running a separate UPDATE or
        /// INSERT for each. It returns false at the first statement that reports failure or at any
        /// exception, and true once every element has run.
        /// </summary>
        public bool DB_Insert_login_defaults(ucp_LayoutOverrideMapping_GetDefaultLogins[] Struct_defaults)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                for (int i = 0; i <= Struct_defaults.Length - 1; i++)
                {
                    // Each element gets its own parameter list and its own statement, so the
                    // parameter names can repeat from element to element without a row suffix.
                    List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
                    bExists = false;
                    // A ULOM_ID of -1 marks a new mapping. Any other ID is checked with
                    // Check_defaults, which also replaces the shared oConn used to bind and run
                    // this element's statement.
                    if (Struct_defaults[i].ULOM_ID == -1)
                    {
                        bExists = false;
                    }
                    else if (Check_defaults(Convert.ToString(Struct_defaults[i].ULOM_ID)))
                    {
                        bExists = true;
                    }
                    else
                    {
                        bExists = false;
                    }
                    if (bExists)
                    {
                        // The UPDATE is keyed only on ULOM_ID, so it can also move a row to
                        // another template. It resets ULOM_Cretaed_At to the current time and
                        // ULOM_Created_By to the supplied value on every save.
                        SQL = new StringBuilder();
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_layout_Override_Mapping WITH (ROWLOCK)  ");
                        SQL.AppendLine(" SET ULOM_Template_Id = @ULOM_Template_Id ");
                        SQL.AppendLine(", ULOM_Application=@ULOM_Application");
                        SQL.AppendLine(", ULOM_Level= @ULOM_Level ");
                        SQL.AppendLine(", ULOM_WFM_ID= @ULOM_WFM_ID ");
                        SQL.AppendLine(", ULOM_Mode= @ULOM_Mode ");
                        SQL.AppendLine(", ULOM_Target_Value=@ULOM_Target_Value ");
                        SQL.AppendLine(", ULOM_Layout_Code=@ULOM_Layout_Code ");
                        SQL.AppendLine(", ULOM_Active_YN=@ULOM_Active_YN ");
                        SQL.AppendLine(", ULOM_Cretaed_At=getdate()");
                        SQL.AppendLine(", ULOM_Created_By=@ULOM_Created_By");

                        SQL.AppendLine(" WHERE ULOM_ID=@ULOM_ID ");
                        parameterList.Add(oConn.GetINParameter("@ULOM_ID", ToSqlText(Struct_defaults[i].ULOM_ID), DbType.String));
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        // The INSERT has no ULOM_ID column, and its creation time comes from
                        // getdate().
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_layout_Override_Mapping WITH (ROWLOCK)  ");
                        SQL.AppendLine("(ULOM_Template_Id,ULOM_Application,ULOM_Level,ULOM_WFM_ID,ULOM_Mode,ULOM_Target_Value,ULOM_Layout_Code,ULOM_Active_YN,ULOM_Cretaed_At,ULOM_Created_By) VALUES (");
                        SQL.AppendLine("@ULOM_Template_Id,@ULOM_Application,"
                            + "@ULOM_Level,@ULOM_WFM_ID,"
                            + "@ULOM_Mode,@ULOM_Target_Value,"
                            + "@ULOM_Layout_Code,@ULOM_Active_YN,getdate(),@ULOM_Created_By)");                     
                    }
                    // These nine parameters are used by both the UPDATE and the INSERT text above.
                    parameterList.Add(oConn.GetINParameter("@ULOM_Template_Id", ToSqlText(Struct_defaults[i].ULOM_Template_Id), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@ULOM_Application", ToSqlText(Struct_defaults[i].ULOM_Application), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@ULOM_Level", ToSqlText(Struct_defaults[i].ULOM_Level), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@ULOM_WFM_ID", ToSqlText(Struct_defaults[i].ULOM_WFM_ID), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@ULOM_Mode", ToSqlText(Struct_defaults[i].ULOM_Mode), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@ULOM_Target_Value", ToSqlText(Struct_defaults[i].ULOM_Target_Value), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@ULOM_Layout_Code", ToSqlText(Struct_defaults[i].ULOM_Layout_Code), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@ULOM_Active_YN", ToSqlText(Struct_defaults[i].ULOM_Active_YN), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@ULOM_Created_By", ToSqlText(Struct_defaults[i].ULOM_Created_By), DbType.String));
                    // Work stops at the first failing element, and earlier elements have already
                    // been executed. No transaction is opened in this method, so those earlier
                    // changes stay in place.
                    if (!oConn.ExecuteSQL(SQL.ToString(), parameterList.ToArray()))
                    {
                        return false;
                    }
                }
                // Reached when every element ran successfully. An empty array also reaches this
                // line without touching the database.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Reports whether a layout override mapping with this ULOM_ID exists. It assigns the
        /// shared oConn field and leaves it set.
        /// </summary>
        public bool Check_defaults(string ID)
        {
            StringBuilder SQL;
            try
            {
                SQL = new StringBuilder();
                List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_layout_Override_Mapping  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE ULOM_ID = @ID ");
                parameterList.Add(oConn.GetINParameter("@ID", ToSqlText(ID), DbType.String));

                // At least one row means the mapping exists, and the caller updates it instead of
                // inserting.
                if(oConn.GetDataTable(SQL.ToString(), parameterList.ToArray()).Rows.Count > 0)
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
                // A failed lookup returns false, which DB_Insert_login_defaults reads as "not
                // found". The element is then saved as a new row instead of an update.
                return false;
            }
            finally
            {
                SQL = null;
            }
        }
        #endregion


        /// <summary>
        /// Returns every UCP_DealMapping row of a template, ordered by UDM_ID, whatever its type or
        /// active flag.
        /// </summary>
        internal DataTable DB_GetcustomerGridMapping(string strTemplateId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
                SQL.AppendLine(" SELECT UDM_FieldName,UDM_DisplayName, UDM_ID,UDM_Template_ID,UDM_Type,UDM_Misc1,UDM_Active_YN,UDM_Created_At,UDM_Created_By,UDM_UCPMode,UDM_Mode,UDM_Updated_At,UDM_Updated_By");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping  WITH (NOLOCK) ");
                SQL.AppendLine("where UDM_Template_ID= @strTemplateId");
                SQL.AppendLine("ORDER BY UDM_ID");               
                parameterList.Add(oConn.GetINParameter("@strTemplateId", ToSqlText(strTemplateId), DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameterList.ToArray());
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Builds the list of field name and display name pairs offered for a grid tab, in
        /// Display_Name order. GridName "Intersection" selects the header/intersection list, and
        /// any other value selects the grid field list.
        /// </summary>
        internal DataTable DB_Get_IntersectionFieldsForCustGridMpping(string strTemplateId, string strGrid_Tab,string GridName)
        {
            DataTable dt = new DataTable();
            try
            {

                IFINIQDBAccess conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] SP_parameters = new IDbDataParameter[3];
                SQL = new StringBuilder();
                // This is an exact, case-sensitive string comparison, so only the literal
                // "Intersection" takes this branch.
                if (GridName == "Intersection")
                {
                    SQL.AppendLine("select  Field_Name,   Display_Name FROM (");
                    SQL.AppendLine("(");
                    // Adds one row with empty Field_Name and Display_Name to the result, in front
                    // of the real fields.
                    SQL.AppendLine(" select '' as Field_Name,'' as Display_Name ) UNION ALL ");
                    SQL.AppendLine("(");                   
                    SQL.AppendLine(" SELECT UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");
                    SQL.AppendLine(" WHERE UCIF_Misc1 = @strGrid_Tab AND UCIF_Active_YN = 'Y' ");
                    // Master fields for this tab are removed when the template already maps them
                    // as 'Header', under any mode or active flag. Such a field comes back only
                    // through the third arm, when its mapping matches this tab and is active.
                    SQL.AppendLine(" AND UCIF_Field_Name NOT IN (Select UDM_FieldName FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping WITH (NOLOCK)");
                    SQL.AppendLine(" WHERE UDM_Type = 'Header' AND UDM_Template_ID = @strTemplateId)) UNION ALL ");
                    SQL.AppendLine("(");
                    // Brings in the template's own active 'Header' mappings whose udm_mode equals
                    // the tab. Their display names come from the mapping, not from the master
                    // table.
                    SQL.AppendLine("  Select UDM_FieldName as Field_Name,UDM_DisplayName as Display_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE UDM_Type = 'Header' AND UDM_Template_ID =@strTemplateId");
                    SQL.AppendLine(" and udm_mode=@strGrid_Tab and UDM_Active_YN='Y'");
                    SQL.AppendLine(")");
                    SQL.AppendLine(")T");
                    SQL.AppendLine("ORDER BY Display_Name");
                    SP_parameters[0] = conn.GetINParameter("@strGrid_Tab", strGrid_Tab, DbType.String);
                    SP_parameters[1] = conn.GetINParameter("@strTemplateId", strTemplateId, DbType.String);
                }
                else
                {
                    SP_parameters = new IDbDataParameter[1];
                    SQL = new StringBuilder();
                    // Combines the active master fields flagged 'Grid' with the template's active
                    // customer grid mappings. UNION ALL keeps a name that appears in both sources
                    // twice.
                    SQL.AppendLine("select Field_Name,Display_Name from((");
                    SQL.AppendLine("select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name");
                    SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK)");
                    SQL.AppendLine("where UCIF_Active_YN='Y'");
                    SQL.AppendLine("AND UCIF_Misc1='Grid')");
                    SQL.AppendLine("union all(");
                    SQL.AppendLine("SELECT UCGM_Field_Name AS Field_Name");
                    SQL.AppendLine(",UCGM_Display_Name AS Display_Name");
                    SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                    SQL.AppendLine("where UCGM_Template_Id=@strTemplateId and UCGM_Active_YN='Y'))T");
                    SQL.AppendLine("order by Display_Name");
                    // The array is grown from one slot to two before both entries are assigned;
                    // writing index 1 of a one-slot array would throw.
                    Array.Resize<IDbDataParameter>(ref SP_parameters, 2);
                    SP_parameters[0] = conn.GetINParameter("@strGrid_Tab", strGrid_Tab, DbType.String);
                    SP_parameters[1] = conn.GetINParameter("@strTemplateId", ToSqlText(strTemplateId), DbType.String);

                }
                // The query runs on a separate accessor obtained from the factory. The local conn
                // above is used only to create the parameters.
                dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQL.ToString(), SP_parameters);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            return dt;
        }

        /// <summary>
        /// Reports whether a UCP_DealMapping row with this UDM_ID exists. Unlike Check_defaults, it
        /// rethrows failures as a FaultException, and it leaves the shared oConn assigned.
        /// </summary>
        internal bool Check_CustGridField(string ID)
        {
            DataTable dt = new DataTable();
            IDbDataParameter[] SP_parameters = new IDbDataParameter[1];
            StringBuilder SQL;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE UDM_ID = @ID");
                SP_parameters[0] = oConn.GetINParameter("@ID", ToSqlText(ID), DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), SP_parameters);

                // A null table is treated the same as an empty one, meaning the ID was not found.
                if (dt != null && dt.Rows.Count > 0)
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
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
            }
        }
        /// <summary>
        /// Saves grid mapping DTOs as one batch inside a transaction. Each DTO becomes an UPDATE or
        /// INSERT on UCP_DealMapping with parameters suffixed by its position. The batch commits as
        /// a whole or is rolled back, and the method returns true only after a commit.
        /// </summary>
        internal bool DB_inset_intoCustGridMapping(CustomerGridMappingDTO[] insertDto, string sMsg, string sUser)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
            try
            {
                var bExist = false;
                // A null array returns false before any SQL is built or any transaction is opened.
                if (insertDto == null)
                {
                    sMsg = "Nothnig to inserted";
                    return false;
                }
                SQL = new StringBuilder();
                // iRow is read before it is incremented, so the first DTO uses suffix 0, the
                // second suffix 1, and so on. This mirrors i in DB_Insert_CustomArray_Field.
                int iRow = 0;
                foreach (CustomerGridMappingDTO dto in insertDto)
                {
                    string sRow = iRow.ToString();
                    iRow++;
                    bExist = false;
                    // UDM_ID is a string here, so the marker for a new row is the text "-1", and
                    // no lookup is made for it.
                    if (dto.UDM_ID == "-1")
                    {
                        bExist = false;
                    }
                    else if (Check_CustGridField(dto.UDM_ID))
                    {
                        bExist = true;
                    }
                    else
                    {
                        bExist = false;
                    }
                    if (bExist)
                    {
                        // The UPDATE leaves UDM_Template_ID and the created columns unchanged.
                        // UDM_Updated_By comes from sUser rather than from the DTO.
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping WITH (ROWLOCK)  ");
                        SQL.AppendLine("SET UDM_FieldName = @UDM_FieldName" + sRow);
                        SQL.AppendLine(",UDM_DisplayName=@UDM_DisplayName" + sRow);
                        SQL.AppendLine(",UDM_Active_YN= @UDM_Active_YN" + sRow);
                        SQL.AppendLine(",UDM_Type= @UDM_Type" + sRow);
                        SQL.AppendLine(",UDM_Mode= @UDM_Mode" + sRow);
                        SQL.AppendLine(",UDM_UCPMode= @UDM_UCPMode" + sRow);
                        SQL.AppendLine(",UDM_Misc5= @UDM_Misc5" + sRow);
                        SQL.AppendLine(",UDM_Updated_By= @UDM_Updated_By" + sRow);
                        SQL.AppendLine(",UDM_Updated_At= getdate()");
                        SQL.AppendLine(" WHERE UDM_ID = @UDM_ID" + sRow);
                        parameterList.Add(oConn.GetINParameter("@UDM_Updated_By" + sRow, ToSqlText(sUser), DbType.String));
                        parameterList.Add(oConn.GetINParameter("@UDM_ID" + sRow, ToSqlText(dto.UDM_ID), DbType.String));
                    }
                    else
                    {
                        // The INSERT takes the template id and the creator from the DTO, and the
                        // creation time from getdate().
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping WITH (ROWLOCK)  ");
                        SQL.AppendLine("(UDM_Type,UDM_FieldName,UDM_DisplayName,UDM_Active_YN,UDM_Template_ID,UDM_UCPMode,UDM_Created_By,UDM_Created_At,UDM_Mode,UDM_Misc5) VALUES (");
                        SQL.AppendLine("@UDM_Type" + sRow + ",@UDM_FieldName" + sRow + ",@UDM_DisplayName" + sRow + ",@UDM_Active_YN" + sRow + ",@UDM_Template_ID" + sRow + ",@UDM_UCPMode" + sRow);
                        SQL.AppendLine(",@UDM_Created_By" + sRow + ",getdate() ,@UDM_Mode" + sRow + ",@UDM_Misc5" + sRow + ")");
                        parameterList.Add(oConn.GetINParameter("@UDM_Template_ID" + sRow, ToSqlText(dto.UDM_Template_ID), DbType.String));
                        parameterList.Add(oConn.GetINParameter("@UDM_Created_By" + sRow, ToSqlText(dto.UDM_Created_By), DbType.String));
                    }
                    // These seven parameters appear in both statement forms, so they are bound for
                    // every DTO.
                    parameterList.Add(oConn.GetINParameter("@UDM_FieldName" + sRow, ToSqlText(dto.UDM_FieldName), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@UDM_DisplayName" + sRow, ToSqlText(dto.UDM_DisplayName), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@UDM_Active_YN" + sRow, ToSqlText(dto.UDM_Active_YN), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@UDM_Type" + sRow, ToSqlText(dto.UDM_Type), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@UDM_Mode" + sRow, ToSqlText(dto.UDM_Mode), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@UDM_UCPMode" + sRow, ToSqlText(dto.UDM_UCPMode), DbType.String));
                    parameterList.Add(oConn.GetINParameter("@UDM_Misc5" + sRow, ToSqlText(dto.UDM_Misc5), DbType.String));
                }
                // The transaction opens only after every existence check has run, so those lookups
                // are not part of it. The whole batch then succeeds or rolls back together.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSQL(SQL.ToString(), parameterList.ToArray()))
                {
                    // The batch is committed only after ExecuteSQL reports success.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    sMsg = "Record inserted !";
                    return true;
                }
                else
                {
                    // A reported failure undoes every statement in the batch, not just the failing
                    // one.
                    oConn.RollBackTransaction(true);
                    sMsg = "Record not inserted !";
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // On an exception the pending work is rolled back whenever an accessor is
                // assigned. The method then returns false instead of throwing.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                sMsg = "Exception occurred while inserting !";
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the custom tabs of a template, optionally limited to one Tab_Type. Every column
        /// is returned, plus Display_Name and Field_Name aliases that match the column names of the
        /// field lists from DB_Get_IntersectionFieldsForCustGridMpping.
        /// </summary>
        internal DataTable DB_Get_CustomTabFields(string strtemplateid, string strtabType)
        {
            List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // CT_TabName is exposed as Display_Name and CT_TabId as Field_Name. Code that
                // expects those two columns can bind this result the same way as the field lists.
                SQL.AppendLine(" SELECT * ,CT_TabName as  'Display_Name' , CT_TabId as 'Field_Name' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab  WITH (NOLOCK) ");
                SQL.AppendLine(" Where CT_Template_Id= @strtemplateid");
                parameterList.Add(oConn.GetINParameter("@strtemplateid", ToSqlText(strtemplateid), DbType.String));
                // Only the exact empty string skips the Tab_Type filter. A null strtabType differs
                // from "", so it still adds the filter, bound through ToSqlText.
                if (strtabType != "")
                {
                    SQL.AppendLine(" AND Tab_Type = @strtabType");
                    parameterList.Add(oConn.GetINParameter("@strtabType", ToSqlText(strtabType), DbType.String));
                }
                return oConn.GetDataTable(SQL.ToString(), parameterList.ToArray());
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
