/*
 * Reads template configuration rows (function definitions, tabs, grids, layouts, metadata, edit
 * rights, recipes, rules and workflows) and returns each result set as a DataTable. Each query
 * method first creates a new StringBuilder in SQL and gets a database accessor from
 * PELRORIO_DB_FACTORY into oConn. It then binds its inputs through Param as string parameters and
 * runs the text with GetDataTable. The two fields are per-call scratch state that the finally
 * blocks set back to null, except in Get_Tab_Fields, which clears only SQL. Most methods turn any
 * failure into a FaultException carrying the innermost exception's message, while a few rethrow
 * the caught exception unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using System.Text;

namespace PelroRio.DB_Provider.DSN_Report
{
    /// <summary>
    /// Holds no configuration of its own; every result comes from a fresh query, so two calls with
    /// the same template id return the database state at the time of each call.
    /// </summary>
    class DB_DSN_Report
    {
        /// <summary>
        /// SQL holds the statement text being built and oConn the accessor that runs it. Both are
        /// set at the start of a call and normally nulled in finally, so a value never carries over
        /// from one call to the next, with Get_Tab_Fields as the one exception for oConn.
        /// </summary>
        StringBuilder SQL; IFINIQDBAccess oConn;

        /// <summary>
        /// Dereferences oConn, so every caller must assign the accessor before building parameters;
        /// each method here does so before its first Param call.
        /// </summary>
        private IDbDataParameter Param(string name, string value)
        {
            // A null value is bound as an empty string, so a null template id matches rows whose
            // id is '' rather than rows whose id is NULL. Every parameter is typed DbType.String
            // whatever the column type.
            return oConn.GetINParameter(name, value ?? string.Empty, DbType.String);
        }

        /*Start Of Getting Function Definition Tab Values*/
        public DataTable Get_UCP_Function_Definition(string templateID, bool sActiveYN, string sMode, string sTargetField)
        {
            try
            {
                SQL = new StringBuilder();
                // Reuses an accessor already held in oConn; normally it is null here because the
                // previous call's finally cleared it, but after Get_Tab_Fields it is still set and
                // is reused.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The list grows with each optional filter so the parameter array always matches
                // the placeholders actually written into SQL.
                List<IDbDataParameter> pars = new List<IDbDataParameter>();
                SQL.AppendLine(" SELECT  UFD_ID,UFD_Mode as Mode ,UFD_Function_Type as Type,UFD_DB_Name as DB_Name,UFD_Function_Name as Function_Name ,UFD_Function_Output_Form as Output_Form,UFD_Target_Field as Target_Field,UFD_Execution as Execution,ufd_misc1 as Run_Seq,UFD_Event as Event,");
                SQL.AppendLine("Restrict_WFL_Button,UFD_cacheYN as Cache_YN ,UFD_Cascade_YN as Cascade_YN,UFD_Active_YN as Active_YN,UFD_OverrideEditRightsYN as Override_EditRights_YN,UFD_Reference_Object_CSV as Reference_Object,UFD_CSV_Input as Reference_Field,UFD_Mandatory_CSV FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE UFD_Template_ID = @TemplateID");
                pars.Add(Param("@TemplateID", templateID));
                // Passing false adds the active-only filter; passing true leaves it out, so
                // inactive definitions are returned as well.
                if (sActiveYN == false)
                { SQL.AppendLine(" AND UFD_Active_YN='Y'"); }
                // Only an exact empty string skips the filter; a null mode still adds the
                // condition, and Param binds it as '', so only rows with an empty mode match.
                // Example: templateID "5", sActiveYN false, sMode "Buy", sTargetField "" gives
                // WHERE UFD_Template_ID=@TemplateID AND UFD_Active_YN='Y' AND ufd_mode=@Mode with
                // two parameters.
                if (sMode != "")
                { SQL.AppendLine(" AND ufd_mode=@Mode"); pars.Add(Param("@Mode", sMode)); }
                // Same rule as the mode filter: "" skips it, null adds it with an empty value.
                if (sTargetField != "")
                { SQL.AppendLine(" AND UFD_Target_Field=@TargetField"); pars.Add(Param("@TargetField", sTargetField)); }
                // The sort groups rows by function type, then database and function name, so
                // callers see definitions for the same function together.
                SQL.AppendLine(" order by UFD_Function_Type,UFD_DB_Name,UFD_Function_Name,UFD_Function_Output_Form,UFD_Target_Field");
                return oConn.GetDataTable(SQL.ToString(), pars.ToArray());
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message text reaches the service client; the
                // exception type and inner chain are not carried in the FaultException.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs on success and failure alike, so the next call on this instance starts
                // without a held accessor and builds a new one.
                oConn = null;
                SQL = null;
            }
        }
        /*End Of Getting Function Definition Tab Values*/
        
        //Dynamic Function Protoype
        public DataTable Get_FunctionName_ProtoType(string Fnc_Name,string DBname)
        {
            try
            {
                DataTable DynamicProt = new DataTable();
                SQL = new StringBuilder();
                // This accessor is replaced by every branch below, so the database actually
                // queried is decided only by DBname.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A null DBname selects the customer database, while an unknown non-null name
                // falls through to the common database.
                if (DBname != null)
                {
                    // Matching is case-insensitive because the name is upper-cased; "rates" and
                    // "Rates" both select the rates database, and "Pelrorio Common" matches the
                    // common database only with its single space.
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
                        // Any name not listed, including an empty string, queries the common
                        // database.
                        default:
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                    }
                }
                else
                {
                    // The null case differs from the default case: it reads the customer database,
                    // not the common one.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                // Reads the parameter list of a stored procedure or function from the system
                // catalog of whichever database was chosen above, returning each parameter's name,
                // output flag and type name.
                SQL.AppendLine(" SELECT PAR.name as Name ,PAR.is_output ,TYP.name as datatype FROM sys.objects OBJ WITH (NOLOCK) ");
                SQL.AppendLine(" JOIN sys.parameters PAR WITH (NOLOCK) on OBJ.object_id = PAR.object_id ");
                SQL.AppendLine(" JOIN sys.types TYP with (NOLOCK) on PAR.user_type_id = TYP.user_type_id ");
                // The object is matched by bare name only, so objects with the same name in
                // different schemas contribute all their parameters to one table.
                SQL.AppendLine(" WHERE obj.name = @Fnc_Name");
                // A scalar function's return value appears in sys.parameters with an empty name;
                // excluding it leaves only real parameters. Ordering by is_output puts inputs (0)
                // before outputs (1).
                SQL.AppendLine(" AND PAR.name <> '' ORDER BY PAR.is_output");
                DynamicProt = oConn.GetDataTable(SQL.ToString(), new[] { Param("@Fnc_Name", Fnc_Name) });
               
                return DynamicProt;
            }
              catch (Exception ex)
            {
                // Rethrows the caught exception itself rather than wrapping it, so callers of this
                // method see the database exception type, not a FaultException.
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /*Start Of Getting Sourcing Definition Tab Values*/
        public DataTable DB_Get_IntersectionFields(string strTemplateId)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" select application as Application,Deal_Dir as Mode,Intersection_Field");
                // Looks up the display name of the clone field in the template's 'Deal Entry'
                // metadata; when no row is found, isnull falls back to the raw field name, so a
                // clone field X without metadata is shown as X.
                SQL.AppendLine(", isnull((SELECT Field_Display_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA  WITH (NOLOCK)   WHERE Template_ID = @TemplateId AND Field_Name = UCP_Clone_Field AND index_coordinates = 'Deal Entry' ),UCP_Clone_Field) AS Clone_Field ");
                SQL.AppendLine(", isnull((SELECT Field_Display_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA  WITH (NOLOCK)  WHERE Template_ID = @TemplateId AND Field_Name = UCP_Clone_SUM  AND index_coordinates = 'Deal Entry'),UCP_Clone_SUM) AS  Clone_Sum ");
                // UFD_Cascade_YN is read from the intersection mapping table here, not from the
                // function definition table used by Get_UCP_Function_Definition.
                SQL.AppendLine(",UCP_Field_Dir as Field_Direction,UCP_Mode as Execution,UFD_Cascade_YN as Cascade_YN,Active_YN  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Mapping  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE Template_ID = @TemplateId and Active_YN='Y'");
                SQL.AppendLine(" order by Deal_Dir,Intersection_Field ");
                return oConn.GetDataTable(SQL.ToString(), new[] { Param("@TemplateId", strTemplateId) });
            }
            catch (Exception ex)
            {
                // Rethrown unchanged, like the prototype query, instead of being wrapped in a
                // FaultException.
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /*End Of Getting Sourcing Definition Tab Values*/

        public DataTable Get_Tab_Fields(string ID)
        {
            try
            {
                DataTable dtCustodian = new DataTable("DUMMY");
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] pars = new IDbDataParameter[1];
                pars[0] = Param("@ID", ID);
                // Each tab row is returned together with its workflow title and queue name.
                SQL.AppendLine(" SELECT tab.UTC_Group_Name as Group_Name ,wf.WTM_Title as Workflow_Type,queue.QM_Name as Queue,tab.UTC_Tab_Name as Tab_Display_Name,tab.UTC_Mode as UCP_Mode,tab.UTC_Active_YN as Active_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol tab WITH (NOLOCK) ");
                // Left joins keep tabs that have no workflow type or queue; those rows carry NULL
                // for Workflow_Type or Queue.
                SQL.AppendLine("left join " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master wf WITH (NOLOCK) on tab.UTC_WFM_ID = wf.WTM_ID");
                SQL.AppendLine("left join " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster queue WITH (NOLOCK) on queue.QM_ID = tab.UTC_QM_ID");
                SQL.AppendLine(" WHERE UTC_Template_Id = @ID and UTC_Active_YN='Y'");
                SQL.AppendLine(" order by UTC_Group_Name,WTM_Title");
                return oConn.GetDataTable(SQL.ToString(), pars);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Only SQL is cleared, so oConn still holds this accessor after the call and a
                // following call to a method that tests oConn for null reuses it.
                SQL = null;
            }
        }
        /*End Of Getting tab Definition Tab Values*/

        #region DB MEthods

        /*Start Of Getting Customer Grid Values*/
        public DataTable DB_GetcustomerGridMapping(string strTemplateId)
        {
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Returns active deal mapping rows for the template, with the grid and UCP mode
                // names renamed for display.
                SQL.AppendLine("select UDM_Mode as Grid ,UDM_Type as Type,UDM_UCPMode as UCP_Mode,UDM_FieldName as Field_Name,UDM_DisplayName as Display_Name,UDM_Active_YN as Active_YN  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE UDM_Template_ID = @TemplateId and UDM_Active_YN='Y'");
                SQL.AppendLine(" order by UDM_DisplayName");
                return oConn.GetDataTable(SQL.ToString(), new[] { Param("@TemplateId", strTemplateId) });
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
        /*End Of Getting customer Grid Values*/

        /*Start Of Getting Layout Override Mapping Values*/
        public DataTable Get_LayoutOverrideMapping(string templateid)
        {
            // The builder and accessor are created before the try block, so a failure while
            // getting the accessor reaches the caller unwrapped and the finally block does not run
            // for it.
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // A layout override with no matching workflow type, or no workflow id at all, is
                // reported with Worflow_Type 'All'.
                SQL.AppendLine("select layout.ULOM_Application as Application,layout.ULOM_Level as Type,isnull(wf.WTM_Title,'All') as Worflow_Type,layout.ULOM_Target_Value as Target_Value,layout.ULOM_Layout_Code as Layout_Code,layout.ULOM_Active_YN as Active_YN from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_layout_Override_Mapping layout WITH(NOLOCK) ");
                SQL.AppendLine("left join " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master wf WITH (NOLOCK) on layout.ULOM_WFM_ID = wf.WTM_ID");
                SQL.AppendLine(" Where ULOM_Template_Id=@TemplateId and ULOM_Active_YN='Y'");
                SQL.AppendLine(" order by ULOM_Target_Value ");
                return oConn.GetDataTable(SQL.ToString(), new[] { Param("@TemplateId", templateid) });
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
        /*End Of Getting Layout Override Mapping Values*/

        /*Start Of Getting Custom Tab Values*/
        internal DataTable DB_Get_CustomTabFields(string strtemplateid)
        {
            DataTable dtCust = new DataTable();
            IDbDataParameter[] pars = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pars[0] = Param("@TemplateId", strtemplateid);
                SQL = new StringBuilder();
                SQL.AppendLine(" select cust.Tab_Type as Type,cust.CT_TabName as Tab_Name,cust.CT_Tab_Field_Name as Intersection_Field,met.Field_Display_Name as UCP_Clone_Inward,metOut.Field_Display_Name as UCP_Clone_Outward,cust.CT_ActiveYN as Active_YN,cust.CT_WebServicePath as Web_Service_Path from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab cust ");
                // The inward and outward clone fields are joined to the metadata separately, so
                // each output column shows the display name of its own field.
                SQL.AppendLine("left join " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA met  WITH (NOLOCK) on met.Field_Name = cust.CT_UCP_CloneInward and met.Template_ID=cust.CT_Template_Id");
                SQL.AppendLine("left join " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA metOut  WITH (NOLOCK) on metOut.Field_Name = cust.CT_UCP_CloneOutward and metOut.Template_ID=cust.CT_Template_Id");
                // Because met.Field_Name<>'' sits in the WHERE clause, a tab whose inward clone
                // field has no metadata row gets NULL there and is dropped, while a missing
                // outward metadata row only leaves UCP_Clone_Outward NULL. If the metadata holds
                // several rows for one field and template, each yields its own output row.
                SQL.AppendLine(" Where CT_Template_Id= @TemplateId and met.Field_Name<>'' and CT_ActiveYN='Y'");
                SQL.AppendLine(" order by CT_TabName");
                return oConn.GetDataTable(SQL.ToString(), pars);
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
        /*End Of Getting Custom Tab Values*/

        /*Start Of Getting Dynamic Customer Grid Values*/
        internal DataTable Dynamic_Customer_Grid_Mapping(string sTemplateID)
        {
            // The single-element array is filled once the accessor exists, since Param needs
            // oConn.
            SQL = new StringBuilder(); IDbDataParameter[] pars = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pars[0] = Param("@TemplateID", sTemplateID);
                SQL.AppendLine("select UCGM_Misc1 as Type,UCGM_Field_Name as Field_Name,UCGM_Display_Name as Display_Name,UCGM_Type as Data_Type,UCGM_Sourcing_Link as Sourcing_Link,");
                SQL.AppendLine("UCGM_Default_value as Default_Type,UCGM_VisibleYN as Visibility,UCGM_MandatoryYN as Mandatory,UCGM_Column_Sequence as Column_Sequence,UCGM_Column_Width as Column_Width,UCGM_NoteDeal_Clmn as Note_Deals,UCGM_Active_YN as Active_YN");
                // The table name is built from the common database name followed by '..', the SQL
                // Server form that uses the default schema.
                SQL.AppendLine(" FROM ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Customer_Grid_Mapping with(nolock) ");
                SQL.AppendLine("where UCGM_Template_Id=@TemplateID and UCGM_Active_YN='Y'");
                SQL.AppendLine("order by UCGM_Display_Name");
                return oConn.GetDataTable(SQL.ToString(), pars);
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
        /*End Of Getting Dynamic Customer Grid Values*/

        /*Start Of Getting Field VS Tab Values*/
        internal DataTable DB_Get_fieldVsTab_Fields(string strTemplateID)
        {
            DataTable dtfieldvstab = new DataTable();
            IDbDataParameter[] pars = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pars[0] = Param("@TemplateID", strTemplateID);
                SQL = new StringBuilder();
                // Returns the active field-to-tab rules for the template, sorted by tab display
                // name, including the action, buttons and message text for each field.
                SQL.AppendLine("select  UFTM_Field_Name as UDF_Field,UFTM_Tab_Display_Name as Tab_Name,UFTM_action as Action,UFTM_Buttons as Buttons,UFTM_Message_Text as Message_Box,UFTM_Active_YN as Active_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Field_Tab_Mapping WITH (NOLOCK) ");
                SQL.AppendLine("where UFTM_Template_Id = @TemplateID and UFTM_Active_YN='Y'");
                SQL.AppendLine("order by UFTM_Tab_Display_Name");
                return oConn.GetDataTable(SQL.ToString(), pars);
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
        /*End Of Getting Field VS Tab Values*/

        /*Start Of Getting UCP MetaData*/
        public DataTable DB_Get_UCP_MetaData(string templateID)
        {
            try
            {
                SQL = new StringBuilder();
                // Reuses an accessor left in oConn, as in Get_UCP_Function_Definition.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.Append("select Field_Name,Field_Display_Name,Field_PelroRio_Type as DataType,Reference as Sourcing_Link,Field_Default_Value,UDF_Feature1 as Validation_Type");
                // Field_visible_YN is read as a flag string where characters 2, 4, 6, 7 and 8 hold
                // Mandatory, Deal_Entry, Read_Only, Mutation and Unique. Anything other than 'Y',
                // including a string too short to reach the position, becomes 'False'. Example:
                // 'YYNYNYNY' gives Mandatory True, Deal_Entry True, Read_Only True, Mutation
                // False, Unique True.
                SQL.AppendLine(", case SUBSTRING(Field_visible_YN,2,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Mandatory' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,4,1) when 'Y' then 'True' when 'N' then 'False' Else 'False' End as 'Deal_Entry' ");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,6,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Read_Only'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,7,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Mutation'");
                SQL.AppendLine(",case SUBSTRING(Field_visible_YN,8,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Unique'");
                // The 'True' and 'False' results are text, not bit values, so callers compare
                // strings.
                SQL.AppendLine(" from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA UDF WITH (NOLOCK) ");
                // Keeps only metadata fields that exist as columns in the catalog of the database
                // the accessor is connected to.
                SQL.AppendLine("INNER JOIN INFORMATION_SCHEMA.COLUMNS COL WITH (NOLOCK) ON UDF.Field_Name = COL.COLUMN_NAME ");
                SQL.AppendLine(" where Template_ID=@TemplateID").Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                // The table whose columns are matched is the one named by the template's code. A
                // missing template gives NULL and no rows, and more than one matching template row
                // makes SQL Server raise an error, which surfaces as a FaultException.
                SQL.AppendLine("AND TABLE_NAME = (select template_code from " + PELRORIO_DBN.Instance().CommonDBName).Append("..template_master  WITH (NOLOCK) where template_id=@TemplateID) ");
                SQL.AppendLine("and Index_CoOrdinates='Deal Entry'");
                SQL.AppendLine(" Order by Field_Name ");
                return oConn.GetDataTable(SQL.ToString(), new[] { Param("@TemplateID", templateID) });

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
        /*End Of Getting UCP MetaData*/

        /*Start Of Getting Custom Array Fields*/
        public DataTable DB_Get_CustomArray_Fields(string strtemplateid)
        {
            SQL = new StringBuilder();    
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Returns active custom array definitions with the stored procedure, primary key
                // and row limit used for each array tab.
                SQL.AppendLine(" select cust.CA_TabName as Tab_Name,cust.CA_MainCaption as Main_Caption_Name,cust.CA_TabSequence as Tab_Sequence,cust.CA_UCP_Clone_XML_Field as UCP_Clone_XML_Field,cust.CA_DB_Name as DB_Name,cust. CA_SP_Name as Stored_Proc,cust.CA_Primary_Key as Primary_Key,met.Field_Display_Name as Inter_Outward,cust.CA_MaxCustomRowCount as Max_Row_Count,cust.CA_ActiveYN as Active_YN from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomArray cust ");
                // The outward intersection field is translated to its display name through
                // metadata; without a metadata row Inter_Outward is NULL but the array row is
                // kept.
                SQL.AppendLine("left join " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA met  WITH (NOLOCK) on met.Field_Name = cust.CA_Inter_Outward and met.Template_ID=cust.CA_Template_ID");
                SQL.AppendLine(" Where CA_Template_ID= @TemplateId and CA_ActiveYN='Y'");
                SQL.AppendLine("order by CA_TabName");
                return oConn.GetDataTable(SQL.ToString(), new[] { Param("@TemplateId", strtemplateid) });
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
        /*End Of Getting Custom Array Fields*/

        /*Start Of Getting Edit Rights Tab Values*/
        public DataTable DB_Edit_Rights(string iTemplateID)
        {
            SQL = new StringBuilder();    
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Unlike DB_Get_UCP_MetaData, the first three flag characters are returned as raw
                // text, so Visible, Read_Only and Mandatory hold 'Y', 'N' or whatever character is
                // stored.
                SQL.AppendLine("select uer.ER_ID,uer.ER_Group_ID,uer.ER_GroupUDF,uer.ER_Group_Name as Group_Name,uer.ER_Group_Type as Type,uer.ER_UDF_Field as UDF_Pointer, SUBSTRING(uer.ER_Visible_YN, 1, 1) AS Visible,SUBSTRING(uer.ER_Visible_YN, 2, 1) AS Read_Only,");
                SQL.AppendLine("SUBSTRING(uer.ER_Visible_YN, 3, 1) AS Mandatory,uer.ER_Active_YN as Active_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights uer");
                // The first half of the UNION returns field-level ('UDF') rights. UNION also
                // removes identical rows across both halves.
                SQL.AppendLine(" Where ER_Template_Id= @TemplateID and ER_GroupUDF ='UDF'  and ER_Active_YN='Y' UNION");
                SQL.AppendLine("select uer.ER_ID,uer.ER_Group_ID,uer.ER_GroupUDF,uer.ER_Group_Name as Group_Name,uer.ER_Group_Type as Type,uer.ER_UDF_Field as UDF_Pointer, SUBSTRING(uer.ER_Visible_YN, 1, 1) AS Visible,SUBSTRING(uer.ER_Visible_YN, 2, 1) AS Read_Only,");
                SQL.AppendLine("SUBSTRING(uer.ER_Visible_YN, 3, 1) AS Mandatory,uer.ER_Active_YN as Active_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights uer");
                // Group rows are kept only when no row of the template names them in ER_Group_ID,
                // so groups that have members are left out. If any row of the template has a NULL
                // ER_Group_ID, NOT IN matches nothing and no Group rows are returned.
                SQL.AppendLine(" Where ER_Template_Id= @TemplateID and ER_GroupUDF ='Group' and ER_Active_YN='Y' AND ER_ID NOT IN (SELECT ER_Group_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights");
                // The ORDER BY applies to the combined UNION result, sorting all rows by group
                // name.
                SQL.AppendLine(" Where ER_Template_Id= @TemplateID) order by ER_Group_Name");
                return oConn.GetDataTable(SQL.ToString(), new[] { Param("@TemplateID", iTemplateID) });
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
        /*End Of Getting Edit Rights Tab Values*/

        /*Start Of Getting Product Recipe Tab Values*/
        public DataTable DB_GetProductRecipeData(string templateid)
        {
            DataTable ProdSch = new DataTable();
            SQL = new StringBuilder();    
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The first branch returns active building blocks of the parent template that are
                // not marked as parent fields.
                SQL.AppendLine("SELECT UBB_Scheme_Id as Scheme,UBB_BB_Template_Id as Template,UBB_Recipe_Type as Recipe_Type,UBB_UDF_Parent as Parent_Field,UBB_UDF_Pointer as Child_Field,UBB_Active_YN as Active_YN,UBB_Misc1,UBB_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks ");
                // The third column of the second SELECT has no alias, but a UNION takes its column
                // names from the first SELECT, so the result column is still Recipe_Type.
                SQL.AppendLine(" Where UBB_Parent_Template_Id= @TemplateId and UBB_UDF_Parent <> 'Y' and UBB_Active_YN='Y' UNION");
                // The second branch returns parent rows only when no building block of the
                // template points back to them through UBB_Misc1.
                SQL.AppendLine("SELECT UBB_Scheme_Id as Scheme,UBB_BB_Template_Id as Template,UBB_Recipe_Type,UBB_UDF_Parent as Parent_Field,UBB_UDF_Pointer as Child_Field,UBB_Active_YN as Active_YN,UBB_Misc1,UBB_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks ");
                // UBB_Misc1 is compared with UBB_ID by NOT IN. NULL values of UBB_Misc1 are left
                // out of the subquery so that they do not make NOT IN match nothing.
                SQL.AppendLine(" Where UBB_Parent_Template_Id= @TemplateId AND UBB_UDF_Parent = 'Y' and UBB_Active_YN='Y' AND UBB_ID NOT IN (SELECT UBB_Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks");
                SQL.AppendLine(" Where UBB_Parent_Template_Id= @TemplateId AND UBB_Misc1 IS NOT NULL) order by UBB_BB_Template_Id");
                return oConn.GetDataTable(SQL.ToString(), new[] { Param("@TemplateId", templateid) });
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
        /*End Of Getting Product Recipe Tab Values*/

        //Template Definition data
        internal DataTable GetTemplateData(string TemplateName,string Code = "",string Name = "")
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // DISTINCT collapses only fully identical rows. A template joined to two active
                // schemes still yields two rows that differ in Scheme and ST_Scheme_Code.
                SQL.AppendLine(" SELECT distinct Template_Code as Code,Template_Name as Name,Template_Id ,SC.Scheme_Name as Scheme,ST.ST_Scheme_Code , FX_YN ");
                SQL.AppendLine(",Template_Asset_Class As 'Asset_Class',Template_Prefix,Pricelist_YN,Price_Yield_Calc_YN,RELN_YN ");
                SQL.AppendLine(", TM.Misc1 ");
                SQL.AppendLine(", TM.Misc2 ");
                SQL.AppendLine(",Series_No_Prefix, Alternate_Remark,Alternate_Remark1 ,Alternate_Remark2,Alternate_Remark3,Alternate_Remark4,Alternate_Remark5,Alternate_Remark6, Lot_Size_Display_String ");
                SQL.AppendLine(",Product_Display_Name");
                SQL.AppendLine(",Settlement_Bank, Account_No, Beneficiary , TM.Misc4 ,TM.Misc5 ");
                SQL.AppendLine(",TM.UCP_To_DOCGEN_EXE ");
                SQL.AppendLine(",TM.ucp_collaterExposure,TM.UCP_collaterExposureType,Payoff_SQL , Payoff_SQL2 ");
                SQL.AppendLine(",TM.MarketBuy,TM.MarketSell,TM.ClientBuy,TM.ClientSell,TM.HedgingType ");
                SQL.AppendLine( " ,TM.Product_FinderYN , TM.CloseoutPriority ,TM.MarketLeg	,TM.ClientLeg ");
                SQL.AppendLine(",TM.Client_Only,TM.Max_Client_Legs ");
                SQL.AppendLine(",TM.ShowClientGrid,TM.UCP_Schema,TM.UCP_DbName,TM.UCP_TableName ,TM.SaveChild_YN,TM.Control_type,TM.IsDocGenConfoWithTermsheet,TM.What_If_Prefix,FixingCurrency,SettlementCurrency,IntermediateCurrency,TM.Template_Mapping,TM.WFLURL,TM.PRDURL,TM.Rule_Engine_Indicator,Buying_Denomination,Selling_denomination,DealEntryControlSequence,TM_HideMarketLeg,DealEntryControlsVisibility,BlankNotionalYN ");
                // A NULL or empty application user name is reported as 'PelroRioApp'.
                SQL.AppendLine(",case ISNULL(TM_AppUserName,'') when '' then 'PelroRioApp' else TM_AppUserName END as [TM_AppUserName] ");
                // A NULL Basket_size comes back as '' while any other value is returned as stored.
                SQL.AppendLine(",case ISNULL(Basket_size,'') when '' then '' else Basket_size END as [Basket_size] ");
                
                // DB_Com_Methods.WNLC() supplies the text placed after each table alias in this
                // query, used where the other methods write a literal hint.
                SQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TEMPLATE_MASTER TM").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" LEFT OUTER JOIN  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" on ST.ST_Template_ID = Template_id AND ST.ActiveYN_Flag='Y' ");
                SQL.AppendLine(" LEFT OUTER JOIN  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" on ST.ST_Scheme_Code = SC.Scheme_Code AND SC.Active_YN='Y' ");
                // TemplateName is bound to @TemplateId, so the value passed must be the template
                // id, not its name.
                SQL.AppendLine(" Where Template_Id=@TemplateId ");
                // The active conditions on ST and SC sit in the join clauses, so templates that
                // have no active scheme are still returned, with an empty scheme.
                SQL.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                
                // The code and name filters are added only when both are non-empty; giving just
                // one of them applies neither.
                if (!string.IsNullOrEmpty(Code) && !string.IsNullOrEmpty(Name))
                {
                    SQL.AppendLine("  And Template_Code = @Code And Template_Name = @Name ");
                }
                
                SQL.AppendLine(" ORDER BY Template_Name");
                // Replaces the accessor assigned before the try block, so the query runs on this
                // second one.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                var param = new System.Collections.Generic.List<IDbDataParameter>();
                param.Add(Param("@TemplateId", TemplateName));
                // Must test the same condition as the SQL above so the @Code and @Name
                // placeholders and their parameters are always added together.
                if (!string.IsNullOrEmpty(Code) && !string.IsNullOrEmpty(Name))
                {
                    param.Add(oConn.GetINParameter("@Code", Code, DbType.String));
                    param.Add(oConn.GetINParameter("@Name", Name, DbType.String));
                }
                return oConn.GetDataTable(SQL.ToString(),param.ToArray());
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

        /*Rule Engine*/
        //Start
        public DataTable DB_GetRule_Master_Source(string TemplateID)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Returns every rule of the template, active or not. RM_Misc2 is exposed as
                // User_Facing_Seq, while rows are sorted by RM_ID.
                SQL.AppendLine(" select RM_ID, RM_Seq_No, RM_Description, RM_Active_YN, RM_Action_Class, RM_Message_Format, RM_Frequency, RM_Frequency_Source, RM_Misc2 As User_Facing_Seq , RM_Asset, RM_Payment_Type ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_source ");
                // No active filter is applied; callers must use RM_Active_YN themselves.
                SQL.AppendLine(" Where RM_Template_ID= @TemplateID");
                SQL.AppendLine("order by RM_ID");
                return oConn.GetDataTable(SQL.ToString(), new[] { Param("@TemplateID", TemplateID) });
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
        //Stop

        //Start
        public DataTable DB_GetRule_Details_Source(string TemplateID)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Returns every rule detail, active or not, for the rules of the template.
                SQL.AppendLine(" select RD_ID,RD_RM_ID,RD_Condition_Text,RD_Result_Text,RD_Active_YN,RD_Formula,RD_Asset,RD_Payment_Type");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source ");
                // The inner join keeps only details whose master rule exists and belongs to the
                // template; the template id lives on the master table, not the detail table.
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_source ON Rule_Details_Source.RD_RM_ID = Rule_Master_source.RM_Id ");
                SQL.AppendLine(" Where RM_Template_ID= @TemplateID");
                SQL.AppendLine("order by RD_ID");
                return oConn.GetDataTable(SQL.ToString(), new[] { Param("@TemplateID", TemplateID) });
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
        //Stop

        //Start
        public DataTable DB_GetTemplate_Workflow_Map (string TemplateID)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Returns all workflow mappings of the template with the workflow type's code and
                // title. There is no active filter, so WT_Active_YN must be checked by the caller.
                SQL.AppendLine(" select WTM_Code,WTM_Title, WT_ID,WT_Workflow_Type_ID,WT_Workflow_Name,WT_Hedging_Type,WT_Active_YN ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map ");
                // An inner join, so a mapping whose workflow type id has no row in
                // Workflow_Type_Master is not returned.
                SQL.AppendLine(" Join " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master on WTM_ID = WT_Workflow_Type_ID ");
                SQL.AppendLine(" Where WT_Template_ID= @TemplateID");
                SQL.AppendLine("order by WT_ID");
                return oConn.GetDataTable(SQL.ToString(), new[] { Param("@TemplateID", TemplateID) });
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
        #endregion
    }
}
