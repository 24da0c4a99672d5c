/*
 * Builds T-SQL as plain strings and runs it through a database accessor taken from
 * PELRORIO_DB_FACTORY, to call database functions, read a template's field layout and values, work
 * out per-field edit rights and list common-data dropdown values. The oConn and SQLData fields are
 * shared by the methods: each method reassigns them and sets them to null in its finally block, so
 * one instance must not serve two calls at once. DB_ReadFieldDetails chooses a layout style from
 * override mappings, reads field metadata padded out to the highest layout sequence, loads the
 * saved record for most modes, and then calls DB_GetEditRightInfo to set each field's visibility,
 * read-only and mandatory flags. Text values placed inside quoted literals pass through SqlText
 * first.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Collections.Generic;



namespace PelroRio.Services.ExecuteFunctions
{
    /// <summary>
    /// Holds the query build syntax used to read field details, edit rights, dropdown values and to execute database functions
    /// </summary>
    internal class DB_UCP_ExecuteFunctions
    {
        /// <summary>
        /// Accessor used by the current call. DB_ReadFieldDetails, DB_GetEditRightInfo and
        /// DB_GetCommonDataDropdownValues set it to null in their finally blocks, so it holds no
        /// accessor between calls, and a nested call leaves it null for its caller.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Sql builder class ('System.Text.StringBuilder()') implements the Query build syntax
        /// </summary>
        private StringBuilder SQLData;

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a quoted literal
        /// </summary>
        private static string SqlText(string value)
        {
            // A null value is returned as null. Otherwise each quote is doubled, so a'b becomes
            // a''b. That form also works inside the DataTable.Select filters in
            // DB_ReadFieldDetails, whose expression syntax escapes a quote the same way.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// This method  is used to call Instrument function to Detemrine whether record is exists or not.
        /// </summary>
        /// <param name="strFunctionName"></param>
        /// <param name="strDBName"></param>
        /// <param name="strFunctionOutputForm"></param>
        /// <param name="strParam"></param>
        /// <returns></returns>
        internal DataTable DB_ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam)
        {
            DataTable oDataTable = new DataTable("DUMMY");
            try
            {
                // This local builder hides the SQLData field, so this method never reads or clears
                // the shared builder.
                StringBuilder SQLData = new StringBuilder();

                // The match is exact and case-sensitive. A null name, an unknown name, or a
                // different casing such as "Rates" falls to the default branch and uses the common
                // database.
                switch (strDBName)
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

                // A null strFunctionOutputForm throws here, before any query runs. For "DATASET"
                // in any casing, the function is read as a table. For example, name fnX with
                // strParam "1,'A'" gives select * FROM dbo.fnX(1,'A'). strParam is inserted
                // unchanged, so the caller supplies the complete argument list with its own
                // quoting.
                if (strFunctionOutputForm.ToUpper() == "DATASET")
                {
                    SQLData.AppendLine("select * FROM dbo." + strFunctionName + "(" + strParam + ")");
                }
                else
                {
                    // Any other output form calls the function as a scalar, giving a one-row,
                    // one-column result. ArithAbort is switched on only around that select and is
                    // switched off afterwards, whatever it was before.
                    SQLData.AppendLine("SET ArithAbort ON");
                    SQLData.AppendLine("select dbo." + strFunctionName + "(" + strParam + ")");
                    SQLData.AppendLine("SET ArithAbort OFF");
                }

                // The whole batch, including both SET lines, goes to the accessor in one call, and
                // the returned table is passed straight back.
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {

                // A bare rethrow keeps the original stack trace; the only effect of this block is
                // that the finally still runs.
                throw;
            }
            finally
            {
                // Runs after the return value has been taken, so the caller still receives the
                // table while the field no longer holds the accessor.
                oConn = null;
            }

        }

        /// <summary>
        /// This method is used to read field details for selected product(Instrument)
        /// </summary>
        /// <param name="sTemplateCode">used to get template code</param>
        /// <param name="intTemplateID">used to get Template ID</param>
        /// <param name="iTemplateSrNo">used to get Template sr.no</param>
        /// <param name="sEditModeMappedTOWFBMST">use to get which edit right is mapped (for edit mode only)</param>
        /// <param name="sUserGroup">used to get user group</param>
        /// <param name="UCPMODE">gets value for ucpmode</param>
        /// <returns>BD_FieldDetails[]</returns>
        internal FieldDetails[] DB_ReadFieldDetails(string sTemplateCode, long intTemplateID, long iTemplateSrNo, long SubTemplateId, string sEditModeMappedTOWFBMST, string sUserGroup, long sQueueId, string UCPMODE, string LoginId, long EntityID, string Application)
        {
            // Index of the next slot in the result array. It advances for every metadata row,
            // including padding rows that have no field name, so slot i always matches row i of
            // dtUDF.
            int i = 0;
            
            string sOverRideLayout = string.Empty;
            DataTable dtLayOutMapping = null;
            DataTable oDataTable = new DataTable();
            DataTable sUser_DataTable = new DataTable();
            DataTable dtexisting_record = new DataTable();
            DataTable dtUDF = new DataTable();
            string ExecuteLayoutStyle = string.Empty;
            FieldDetails[] objUDFVariable = null;
            DataRow[] dr = null;
            // Schema owner of the template's own data table, used when the saved record is loaded
            // later in this method.
            string sUserName;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("select TM_AppUserName from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_ID=" + intTemplateID.ToString());
                SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                // The query must return an active Template_Master row. With no such row, Rows[0]
                // throws and the exception leaves the method.
                sUserName = oConn.GetDataTable(SQLData.ToString()).Rows[0].ItemArray[0].ToString();
                // An empty or NULL TM_AppUserName falls back to the default schema owner.
                // DBNull.ToString() returns an empty string, so NULL is caught by this check as
                // well.
                if(string.IsNullOrEmpty(sUserName))
                {
                    sUserName = "PelroRioApp";
                }
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // To check if product table is exit or not
                if (oConn.IsTableExists(sTemplateCode))
                {
                    //Getting the overridden Layout
                    SQLData.AppendLine("select ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value,ULOM_Mode from " + PELRORIO_DBN.Instance().CommonDBName + "..[UCP_layout_Override_Mapping] WITH (NOLOCK) WHERE ULOM_TEMPLATE_ID=" + intTemplateID.ToString());
                    SQLData.AppendLine("AND ULOM_Active_YN='Y'");
                    SQLData.Append("AND ULOM_Application ='" + SqlText(Application) + "'");
                    // Entry modes UCPQEN, UCPPRC and UCPMGR keep overrides marked DEAL ENTRY or
                    // BOTH. Every other mode keeps DEAL DETAILS or BOTH.
                    if (UCPMODE == "UCPQEN" || UCPMODE == "UCPPRC" || UCPMODE == "UCPMGR")
                    {
                        SQLData.Append("AND ULOM_Mode in('DEAL ENTRY','BOTH')");
                    }
                    else
                    {
                        SQLData.Append("AND ULOM_Mode in('DEAL DETAILS','BOTH')");
                    }
                    dtLayOutMapping = oConn.GetDataTable(SQLData.ToString());
                    // Layout style used when no override row matches, and also when the mapping
                    // query returns no rows.
                    ExecuteLayoutStyle = "SYSTEM";
                    if (dtLayOutMapping.Rows.Count > 0)
                    {
                        //getting layout code by Queue ID
                        dr = null;
                        // Overrides are tried in a fixed priority: Queue, then Login, then User
                        // Group, then Entity; the first level with a match wins, and within a
                        // level the first row in table order is used. The Queue level also demands
                        // mode DEAL DETAILS. For the three entry modes the table holds no such
                        // rows, so those modes never get a queue override.
                        dr = dtLayOutMapping.Select("ULOM_Level='Queue' AND ULOM_Target_Value='" + sQueueId.ToString() + "' AND ULOM_Mode IN('DEAL DETAILS')");
                        if (dr.Length > 0)
                        {
                            ExecuteLayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                        }
                        else
                        {
                            //getting layout code by Login ID
                            dr = dtLayOutMapping.Select("ULOM_Level='Login' AND ULOM_Target_Value='" + SqlText(LoginId.ToUpper().Trim()) + "'");
                            if (dr.Length > 0)
                            {
                                ExecuteLayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                            }
                            else
                            {
                                //getting layout code by User group
                                dr = dtLayOutMapping.Select("ULOM_Level='User Group' AND ULOM_Target_Value='" + SqlText(sUserGroup) + "'");
                                if (dr.Length > 0)
                                {
                                    ExecuteLayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                                }
                                else
                                {
                                    //getting layout code by Entity
                                    dr = dtLayOutMapping.Select("ULOM_Level='Entity' AND ULOM_Target_Value='" + EntityID.ToString() + "'");
                                    if (dr.Length > 0)
                                    {
                                        ExecuteLayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                                    }
                                }
                            }
                        }
                    }
                    SQLData = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // Finds the highest layout sequence for the chosen style. With no mapping
                    // rows, ISNULL turns the result into 0.
                    SQLData.AppendLine("select IsNULL(MAX(ULM_LayoutSequence),0) from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping WITH (NOLOCK) where ULM_Template_ID= " + intTemplateID.ToString() + " AND ULM_LayoutStyle='" + ExecuteLayoutStyle + "' AND ULM_Application='" + SqlText(Application) + "'");

                    sOverRideLayout = oConn.ExecuteScalar(SQLData.ToString(), "0").ToString();
                    // A style with no mapped fields gives "0", and the method returns null without
                    // reading any metadata.
                    if (sOverRideLayout == "0")
                    {
                        return null;
                    }
                    SQLData = new StringBuilder();
                    // TOP takes the highest sequence number as its row count, taken from
                    // running_numbers in running_number order. The LEFT OUTER JOIN keeps a row for
                    // every position. For example, if running_numbers starts 1, 2, 3, a maximum of
                    // 5 with fields mapped at 1, 2 and 4 yields five rows, and rows 3 and 5 have
                    // NULL field columns.
                    SQLData.AppendLine("SELECT top " + sOverRideLayout + " *");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..running_numbers RN WITH (NOLOCK)");
                    SQLData.AppendLine("LEFT OUTER JOIN (");
                    SQLData.AppendLine("SELECT UDF.*");
                    SQLData.AppendLine("FROM (");
                    SQLData.AppendLine("SELECT UDF.Sr_No");
                    SQLData.AppendLine(",UDF.Template_ID");
                    SQLData.AppendLine(",UDF.Field_Name");
                    SQLData.AppendLine(",UDF.Field_PelroRio_Type");
                    SQLData.AppendLine(",UDF.Field_Display_Name");
                    SQLData.AppendLine(",UDF.Field_Default_Value");
                    SQLData.AppendLine(",UDF.Field_Visible_YN");
                    // Field_Visible_YN is read by character position: 1 gives ScheduleChk, 2
                    // Mandatory, 4 DealEntry and 6 ReadOnly. For example, NYNYNN gives ScheduleChk
                    // N, Mandatory Y, DealEntry Y and ReadOnly N.
                    SQLData.AppendLine(",SUBSTRING(UDF.Field_Visible_YN,2,1)as Mandatory,SUBSTRING(UDF.Field_Visible_YN,4,1)as DealEntry,SUBSTRING(UDF.Field_Visible_YN,6,1)as ReadOnly,SUBSTRING(UDF.Field_Visible_YN,1,1)as ScheduleChk");
                    SQLData.AppendLine(",UDF.Misc1");
                    SQLData.AppendLine(",UDF.Misc2");
                    SQLData.AppendLine(",UDF.Misc3");
                    SQLData.AppendLine(",UDF.Misc4");
                    SQLData.AppendLine(",UDF.Misc5");
                    SQLData.AppendLine(",ULM.ULM_LayoutSequence AS REPORT_SEQUENCE");
                    SQLData.AppendLine(",UDF.UMD_Log_Display_YN");
                    SQLData.AppendLine(",UDF.Share_Ref");
                    SQLData.AppendLine(",UDF.FPML_Identifier");
                    SQLData.AppendLine(",UDF.Link_Sequence");
                    SQLData.AppendLine(",UDF.Reference");
                    SQLData.AppendLine(",UDF.Index_Coordinates");
                    SQLData.AppendLine(",UDF.LHS_Shadow_Field");
                    SQLData.AppendLine(",UDF.Interface_Link");
                    SQLData.AppendLine(",UDF.UDF_HelpText");
                    SQLData.AppendLine(",UDF.UDF_Color");
                    SQLData.AppendLine(",isnull(UDF.Label_Width,0) as Label_Width");
                    SQLData.AppendLine(",isnull(UDF.Column_Width,0) as Column_Width");
                    SQLData.AppendLine(", ISNULL(UDF.UDF_Format,0) as [UDF_Format]");
                    // The first three characters of UDF_FontStyle become the Bold, Italic and
                    // Underline flags. Y gives 'True' and anything else gives 'False', so YNY
                    // gives True, False, True.
                    SQLData.AppendLine(",case SUBSTRING(UDF.UDF_FontStyle,1,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Bold'");
                    SQLData.AppendLine(",case SUBSTRING(UDF.UDF_FontStyle,2,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Italic'");
                    SQLData.AppendLine(",case SUBSTRING(UDF.UDF_FontStyle,3,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Underline'");
                    SQLData.AppendLine(",UDF.UDF_FontStyle");
                    SQLData.AppendLine(",UDF.UDF_FontSize");
                    SQLData.AppendLine(",UDF.UDF_FontName");
                    // A Feature1 value of only '~' or '~~' is returned as an empty string.
                    SQLData.AppendLine(",case UDF.UDF_Feature1 when '~' then '' when '~~' then '' else UDF.UDF_Feature1 End as [UDF_Feature1], UDF.UDF_Feature2, UDF.Image_Data");
                    SQLData.AppendLine(",ULM.ULM_Application  as ApplicationType");
                    SQLData.AppendLine(",coalesce( UDF.UDF_CustomTab_Reference,'') as CustomTabReference ");
                    SQLData.AppendLine(", isnull(UDF.Field_Height,1) as ControlHeight ");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ULM WITH(NOLOCK) ON ");
                    SQLData.AppendLine("UDF.Template_ID=ULM.ULM_Template_ID AND ");
                    SQLData.AppendLine("UDF.Sr_No=ULM.ULM_UDFSr_no");
                    // check the field that need not be displayed in product edit screen
                    SQLData.AppendLine("WHERE UDF.Template_ID = " + intTemplateID.ToString());
                    SQLData.AppendLine(" AND ISNULL(UDF.Active_YN, 'Y')='Y' ");
                    SQLData.AppendLine("AND ULM.ULM_LayoutStyle='" + ExecuteLayoutStyle + "'");
                    SQLData.AppendLine(" AND ULM.ULM_Application='" + SqlText(Application) + "'");

                    // Only fields with no tab sequence, whether NULL or empty, are read. Fields
                    // placed on tabs are left out of this list.
                    SQLData.AppendLine("AND ISNULL(UDF.Tab_Sequence, '') = ''");

                    //Avoid the overridden fields
                    SQLData.AppendLine("AND UDF.SR_NO NOT IN (");
                    // Leaves out base fields that have an active override row for this
                    // SubTemplateId. Those fields come back from the override branch after the
                    // UNION instead.
                    SQLData.AppendLine("SELECT UDF1.Sr_No");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF1 WITH (NOLOCK) ON UDF.Sr_No = UDF1.Sr_No");
                    SQLData.AppendLine("AND UDF.Template_ID =" + intTemplateID.ToString());
                    SQLData.AppendLine(" AND ISNULL(UDF.Active_YN, 'Y')='Y' ");
                    SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplateId.ToString() + "'");
                    SQLData.AppendLine(" AND  ULM_Active_YN='Y' ");
                    SQLData.AppendLine("AND UDF1.Active_YN = 'Y'");
                    SQLData.AppendLine(")");

                    // UNION, unlike UNION ALL, drops duplicate rows. The override branch takes
                    // most columns from UDF_Override_META_DATA (UDF1). It keeps the layout
                    // sequence from the mapping, and ScheduleChk, UDF_Feature2 and Image_Data from
                    // the base metadata row.
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("--Override fields");
                    SQLData.AppendLine("SELECT UDF1.Sr_No");
                    SQLData.AppendLine(",UDF1.Template_ID");
                    SQLData.AppendLine(",UDF1.Field_Name");
                    SQLData.AppendLine(",UDF1.Field_PelroRio_Type");
                    SQLData.AppendLine(",UDF1.Field_Display_Name");
                    SQLData.AppendLine(",UDF1.Field_Default_Value");
                    SQLData.AppendLine(",UDF1.Field_Visible_YN");
                    SQLData.AppendLine(",SUBSTRING(UDF1.Field_Visible_YN,2,1)as Mandatory,SUBSTRING(UDF1.Field_Visible_YN,4,1)as DealEntry,SUBSTRING(UDF1.Field_Visible_YN,6,1)as ReadOnly,SUBSTRING(UDF.Field_Visible_YN,1,1)as ScheduleChk");
                    SQLData.AppendLine(",UDF1.Misc1");
                    SQLData.AppendLine(",UDF1.Misc2");
                    SQLData.AppendLine(",UDF1.Misc3");
                    SQLData.AppendLine(",UDF1.Misc4");
                    SQLData.AppendLine(",UDF1.Misc5");
                    SQLData.AppendLine(",ULM.ULM_LayoutSequence AS REPORT_SEQUENCE");
                    SQLData.AppendLine(",UDF1.UMD_Log_Display_YN");
                    SQLData.AppendLine(",UDF1.Share_Ref");
                    SQLData.AppendLine(",UDF1.FPML_Identifier");
                    SQLData.AppendLine(",UDF1.Link_Sequence");
                    SQLData.AppendLine(",UDF1.Reference");
                    SQLData.AppendLine(",UDF1.Index_Coordinates");
                    SQLData.AppendLine(",UDF1.LHS_Shadow_Field");
                    SQLData.AppendLine(",UDF1.Interface_Link");
                    SQLData.AppendLine(",UDF1.UDF_HelpText");
                    SQLData.AppendLine(",UDF1.UDF_Color");
                    SQLData.AppendLine(",isnull(UDF1.Label_Width,0) as Label_Width");
                    SQLData.AppendLine(",isnull(UDF1.Column_Width,0) as Column_Width");
                    SQLData.AppendLine(", ISNULL(UDF1.UDF_Format,0) as [UDF_Format]");
                    SQLData.AppendLine(",case SUBSTRING(UDF1.UDF_FontStyle,1,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Bold'");
                    SQLData.AppendLine(",case SUBSTRING(UDF1.UDF_FontStyle,2,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Italic'");
                    SQLData.AppendLine(",case SUBSTRING(UDF1.UDF_FontStyle,3,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Underline'");
                    SQLData.AppendLine(",UDF1.UDF_FontStyle");
                    SQLData.AppendLine(",UDF1.UDF_FontSize");
                    SQLData.AppendLine(",UDF1.UDF_FontName");
                    SQLData.AppendLine(",case UDF1.UDF_Feature1 when '~' then '' when '~~' then '' else UDF1.UDF_Feature1 End as [UDF_Feature1],UDF.UDF_Feature2,UDF.Image_Data");
                    SQLData.AppendLine(",ULM.ULM_Application  as ApplicationType");
                    SQLData.AppendLine(",coalesce( UDF1.UDF_CustomTab_Reference,'') as CustomTabReference ");
                    SQLData.AppendLine(", isnull(UDF1.Field_Height,1) as ControlHeight ");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ULM WITH(NOLOCK) ON");
                    SQLData.AppendLine("UDF.Template_ID=ULM.ULM_Template_ID AND");
                    SQLData.AppendLine("UDF.Sr_No=ULM.ULM_UDFSr_no");
                    SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF1 WITH (NOLOCK) ON UDF.Sr_No = UDF1.Sr_No");
                    SQLData.AppendLine("AND UDF.Template_ID = " + intTemplateID.ToString());
                    SQLData.AppendLine(" AND ISNULL(UDF.Active_YN, 'Y')='Y' ");
                    SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplateId.ToString() + "'");
                    SQLData.AppendLine("AND UDF1.Active_YN = 'Y'");
                    SQLData.AppendLine(" AND ULM.ULM_Application='" + SqlText(Application) + "'");
                    SQLData.AppendLine(" AND  ULM_Active_YN='Y'");
                    SQLData.AppendLine(" AND ISNULL(UDF.Tab_Sequence, '') = ''");
                    SQLData.AppendLine("AND ULM.ULM_LayoutStyle='" + ExecuteLayoutStyle + "'");

                    SQLData.AppendLine(") AS UDF");
                    // Each derived field row is attached to the running number equal to its
                    // REPORT_SEQUENCE, so fields come back in layout-sequence order with gaps as
                    // empty rows.
                    SQLData.AppendLine(") UDF ON RN.running_number = UDF.REPORT_SEQUENCE");
                    SQLData.AppendLine("ORDER BY RN.running_number ");
                    dtUDF = oConn.GetDataTable(SQLData.ToString());
                    // These modes show an existing record. Its values are read from the template
                    // table in the owner schema found at the start of the method. If no row has
                    // this SR_No, there is nothing to show and the method returns null.
                    if (UCPMODE == "UCPWFL" || UCPMODE == "UCPFED" || UCPMODE == "UCPORD" || UCPMODE == "UCPPRC" || UCPMODE == "PRDMAK" || UCPMODE == "PRDAMD" || UCPMODE == "DLSADD" || UCPMODE == "FEDMAK" || UCPMODE == "FEDCHK" || UCPMODE == "FEDREJ" || UCPMODE == "UCPUNW" || UCPMODE == "DLSAMD" || UCPMODE == "UNWAMD" || UCPMODE == "UCPREV" || UCPMODE == "PRDCHK" || UCPMODE == "RECADD")
                    {

                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT * ");

                        SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(sUserName).AppendLine("." + sTemplateCode + " WITH (NOLOCK)");

                        SQLData.AppendLine(" where SR_No = '" + (iTemplateSrNo.ToString()) + "'");
                        // if we are copy or renew, we will get the values from individual table
                        dtexisting_record = oConn.GetDataTable(SQLData.ToString());
                        if (dtexisting_record.Rows.Count <= 0)
                        {
                            return null;
                        }

                    }

                    // One slot per metadata row, padding rows included. The resize in the loop
                    // keeps the array at this length.
                    objUDFVariable = new FieldDetails[dtUDF.Rows.Count];
                    // Edit rights are fetched after this method's last query on purpose, because
                    // DB_GetEditRightInfo sets the shared oConn and SQLData fields to null in its
                    // finally block.
                    if (UCPMODE == "UCPFED" || UCPMODE == "UCPORD" || UCPMODE == "PRDMAK" || UCPMODE == "PRDAMD" || UCPMODE == "UCPPRC" || UCPMODE == "UCPREV" || UCPMODE == "DLSADD" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW" || UCPMODE == "FEDMAK" || UCPMODE == "FEDCHK" || UCPMODE == "FEDREJ" || UCPMODE == "UNWAMD" || UCPMODE == "PRDCHK" || UCPMODE == "UCPWFL"|| UCPMODE == "RECADD")
                    {
                        sUser_DataTable = this.DB_GetEditRightInfo(intTemplateID, sQueueId, sEditModeMappedTOWFBMST, sUserGroup, UCPMODE, "Product", LoginId, EntityID.ToString(), SubTemplateId.ToString());
                    }
                    if (dtUDF.Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in dtUDF.Rows)
                        {
                            Array.Resize(ref objUDFVariable, i + 1);
                            objUDFVariable[i] = new FieldDetails();
                            // Padding rows with no field name still get a FieldDetails object in
                            // their slot, with none of its properties set.
                            if (dataRow["Field_Name"].ToString() != "")
                            {
                                objUDFVariable[i].DisplayName = dataRow["Field_Display_Name"].ToString();
                                

                                objUDFVariable[i].FieldName = dataRow["Field_Name"].ToString().Trim();
                               
                                objUDFVariable[i].DataType = dataRow["Field_PelroRio_Type"].ToString();

                                // Entry modes UCPQEN and UCPMGR start from the metadata default
                                // value. Other modes take the value from the saved record's column
                                // with the field's name, and that column must exist in the record
                                // table.
                                if (UCPMODE == "UCPQEN" || UCPMODE == "UCPMGR")
                                {
                                    objUDFVariable[i].DefaultValue = dataRow["Field_Default_Value"].ToString();
                                }
                                else
                                {
                                    // A date column is formatted with Core_Date.PelroRioDateTime.
                                    // An empty date leaves DefaultValue unset rather than an empty
                                    // string.
                                    if (objUDFVariable[i].DataType.ToUpper() == "DATETIME" || objUDFVariable[i].DataType.ToUpper() == "DATE")
                                    {
                                        if (dtexisting_record.Rows[0][objUDFVariable[i].FieldName].ToString() != "")
                                            objUDFVariable[i].DefaultValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(dtexisting_record.Rows[0][objUDFVariable[i].FieldName]));
                                    }
                                    else
                                    {
                                        objUDFVariable[i].DefaultValue = dtexisting_record.Rows[0][objUDFVariable[i].FieldName].ToString();
                                    }
                                }
                                // The three entry modes take their flags straight from the
                                // metadata substrings and do not consult edit rights.
                                if (UCPMODE == "UCPQEN" || UCPMODE == "UCPMGR" || UCPMODE == "UCPPRC")
                                {
                                    objUDFVariable[i].ReadOnly = dataRow["ReadOnly"].ToString();
                                    objUDFVariable[i].Visibility = dataRow["DealEntry"].ToString();
                                    objUDFVariable[i].Mandatory = dataRow["Mandatory"].ToString();
                                }
                                else if (UCPMODE == "UCPFED" | UCPMODE == "UCPORD" | UCPMODE == "PRDMAK" | UCPMODE == "PRDAMD" | UCPMODE == "UCPWFL" || UCPMODE == "DLSADD" || UCPMODE == "UCPREV" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW" || UCPMODE == "FEDMAK" || UCPMODE == "FEDCHK" || UCPMODE == "FEDREJ" || UCPMODE == "UNWAMD" || UCPMODE == "PRDCHK" || UCPMODE == "RECADD")
                                {
                                    // When no edit rights were found, the metadata flags are used.
                                    // The view-only modes in the inner list are also forced to
                                    // read-only Y.
                                    if (sUser_DataTable == null | sUser_DataTable.Rows.Count == 0)
                                    {
                                        objUDFVariable[i].Visibility = dataRow["DealEntry"].ToString();
                                        objUDFVariable[i].Mandatory = dataRow["Mandatory"].ToString();
                                        if (UCPMODE == "UCPWFL" || UCPMODE == "DLSADD" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW" || UCPMODE == "FEDREJ" || UCPMODE == "UNWAMD"||UCPMODE=="UCPREV" ||UCPMODE=="RECADD")
                                        {
                                            objUDFVariable[i].ReadOnly = "Y";
                                        }
                                        else
                                        {
                                            objUDFVariable[i].ReadOnly = dataRow["ReadOnly"].ToString();
                                        }
                                    }
                                    else if (sUser_DataTable.Select("ER_UDF_Field = '" + objUDFVariable[i].FieldName + "'").Length != 0)
                                    {
                                        DataRow[] drUDF = null;
                                        drUDF = sUser_DataTable.Select("ER_UDF_Field = '" + objUDFVariable[i].FieldName + "'");

                                        objUDFVariable[i].Visibility = drUDF[0]["er_visible_YN"].ToString().Substring(0, 1);
                                        objUDFVariable[i].ReadOnly = drUDF[0]["er_visible_YN"].ToString().Substring(1, 1);
                                        objUDFVariable[i].Mandatory = drUDF[0]["er_visible_YN"].ToString().Substring(2, 1);
                                    }
                                    else
                                    {
                                        // Edit rights exist for the template but none name this
                                        // field, so the field keeps its metadata visibility and
                                        // mandatory flags but is forced to read-only.
                                        objUDFVariable[i].Visibility = dataRow["DealEntry"].ToString();
                                        objUDFVariable[i].Mandatory = dataRow["Mandatory"].ToString();
                                        objUDFVariable[i].ReadOnly = "Y";
                                    }
                                }

                                // The current value starts equal to the default value, which in
                                // the non-entry modes is the saved record's value.
                                objUDFVariable[i].CurrentValue = objUDFVariable[i].DefaultValue;
                                
                                objUDFVariable[i].SourcingLink = dataRow["Reference"].ToString();
                                
                                objUDFVariable[i].FunctionInputParam = dataRow["Misc5"].ToString();
                                
                                objUDFVariable[i].InterScetionParam = dataRow["Misc3"].ToString();
                                
                                objUDFVariable[i].InterFaceLInk = dataRow["InterFace_LInk"].ToString();
                               
                                objUDFVariable[i].Color = dataRow["UDF_Color"].ToString();
                               
                                // A DBNull width is mapped to 0 and any other value is converted
                                // to a long. A value that cannot be converted throws.
                                if (dataRow["Label_Width"].GetType().ToString().ToUpper() == "SYSTEM.DBNULL")
                                {
                                    objUDFVariable[i].Label_Width = 0;
                                }
                                else
                                {
                                    objUDFVariable[i].Label_Width = Convert.ToInt64(dataRow["Label_Width"]);
                                }
                                if (dataRow["Column_Width"].GetType().ToString().ToUpper() == "SYSTEM.DBNULL")
                                {
                                    objUDFVariable[i].Column_Width = 0;
                                }
                                else
                                {
                                    objUDFVariable[i].Column_Width = Convert.ToInt64(dataRow["Column_Width"]);
                                }
                                
                                objUDFVariable[i].ApplicationType = dataRow["ApplicationType"].ToString();
                                objUDFVariable[i].CustomTabReference = dataRow["CustomTabReference"].ToString();
                                objUDFVariable[i].UDF_Feature1 = dataRow["UDF_Feature1"].ToString();
                                objUDFVariable[i].UDF_Feature2 = dataRow["UDF_Feature2"].ToString();
                                objUDFVariable[i].ScheduleChk = dataRow["ScheduleChk"].ToString();
                                // Image shown by the control creator
                                if (dataRow["Image_Data"] != null & dataRow["Image_Data"].ToString() != "")
                                {
                                    objUDFVariable[i].Image_Data = (Byte[])dataRow["Image_Data"];
                                }
                                // Tooltip shown by the control creator
                                if (dataRow["UDF_HelpText"].ToString().Trim() == "")
                                {
                                    objUDFVariable[i].ToolTip = objUDFVariable[i].CurrentValue;
                                }
                                else
                                {
                                    objUDFVariable[i].ToolTip = dataRow["UDF_HelpText"].ToString();
                                }

                                objUDFVariable[i].ControlHeight = dataRow["ControlHeight"].ToString();
                               
                                // ISNULL in the query turns a missing format into 0, which is
                                // stored here as an empty string.
                                if (dataRow["UDF_Format"].ToString() == "0")
                                {
                                    objUDFVariable[i].UDF_Format = "";
                                }
                                else
                                {
                                    objUDFVariable[i].UDF_Format = dataRow["UDF_Format"].ToString();
                                }
                                objUDFVariable[i].UDF_FontSize = dataRow["UDF_FontSize"].ToString();

                                objUDFVariable[i].UDF_FontName = dataRow["UDF_FontName"].ToString();

                                objUDFVariable[i].UDF_FontStyle = dataRow["UDF_FontStyle"].ToString();
                                
                                objUDFVariable[i].Bold = dataRow["Bold"].ToString();

                                objUDFVariable[i].Italic = dataRow["Italic"].ToString();

                                objUDFVariable[i].Underline = dataRow["Underline"].ToString();
                            }
                            i = i + 1;
                        }

                    }
                    // The array has one entry per metadata row, and its slots for padding rows
                    // carry no field name.
                    return objUDFVariable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally clears only locals. The returned array reference was already
                // evaluated, so setting objUDFVariable to null here does not affect what the
                // caller receives.
                ExecuteLayoutStyle = "";
                dtUDF = null;
                dtLayOutMapping = null;
                dtexisting_record = null;
                sUser_DataTable = null;
                sOverRideLayout = null;
                objUDFVariable = null;
                i = 0;
            }
        }
        /// <summary>
        /// This method is used to get Edit Rights Information
        /// </summary>
        /// <param name="TemplateId">to get Template ID</param>
        /// <param name="QueueId">to get Queue ID</param>
        /// <param name="sEditGroups">to read Edit group</param>
        /// <param name="sUserGroupName">to get user group name</param>
        /// <returns>DataTable</returns>
        //---------------------------------------------------------------
        //Getting Edit Right Information
        //--------------------------------------------------------------
        internal DataTable DB_GetEditRightInfo(long TemplateId, long QueueId, string sEditGroups, string sUserGroupName, string strMode, string sEditType, string LoginID, string EntityID, string iSubTemplateId)
        {
            // Collects UDF-level edit rights from four sources joined by UNION: the named edit
            // group, the queue's tabs, the user group's tabs and queue-level groups. The result is
            // one table of UCP_Edit_Rights rows.
            DataTable dtTab = null;
            string strUTC_ID = "";
            string strUGTC = "";
            DataTable dtgroup_info = null;
            DataTable dtQueue_info = null;

            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                //--Get all the tabs of queue
                SQLData.AppendLine("select UTC_Tab_ID from UCP_TabControl WITH (NOLOCK) where UTC_Type='Queue'");
                SQLData.AppendLine("and UTC_Group_Name='" + QueueId.ToString() + "'");
                SQLData.AppendLine(" and UTC_Template_Id='" + TemplateId.ToString() + "'");
                dtTab = oConn.GetDataTable(SQLData.ToString());
                if (dtTab.Rows.Count > 0)
                {
                    strUTC_ID = "";
                    // Joins the tab IDs into a comma list; tab rows 3 and 7 give "3,", then
                    // "3,7,", and the trailing comma is cut to give "3,7".
                    for (int q = 0; q <= dtTab.Rows.Count - 1; q++)
                    {
                        strUTC_ID += dtTab.Rows[q]["UTC_Tab_ID"].ToString() + ",";
                    }
                    if (!string.IsNullOrEmpty(strUTC_ID))
                    {
                        strUTC_ID = strUTC_ID.Remove(strUTC_ID.Length - 1, 1);
                    }
                }

                dtTab = null;
                //--Get all the Tabs of Usergroup
                SQLData = new StringBuilder();
                // Does the same for tabs linked to the user group, building strUGTC in the same
                // comma-list form.
                SQLData.AppendLine("SELECT  UTC_Tab_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_TabControl with(nolock)");
                SQLData.AppendLine("WHERE UTC_Type = 'UserGroup' AND UTC_Template_Id = " + TemplateId.ToString() + " AND UTC_Group_Name = '" + SqlText(sUserGroupName) + "'");
                dtTab = oConn.GetDataTable(SQLData.ToString());
                if (dtTab.Rows.Count > 0)
                {
                    strUGTC = "";
                    for (int l = 0; l <= dtTab.Rows.Count - 1; l++)
                    {
                        strUGTC += dtTab.Rows[l]["UTC_Tab_ID"].ToString() + ",";
                    }
                    if (!string.IsNullOrEmpty(strUGTC))
                    {
                        strUGTC = strUGTC.Remove(strUGTC.Length - 1, 1);
                    }
                }

                // Get the Queue and Template Level Edit Rights First
                SQLData = new StringBuilder();
                // Only the row count of this query is used later. It decides whether the
                // queue-level UNION branch is added to the final query.
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights where ER_GroupUDF='Group' and ER_Active_YN='Y' and ER_Template_Id='" + TemplateId.ToString() + "' and ER_Type='Queue'");
                dtQueue_info = oConn.GetDataTable(SQLData.ToString());

                // Get group information for the selected Queue name ,and select edit groups
                SQLData = new StringBuilder();
                // The first row's ER_Type tells which kind of target value the edit group is
                // limited to.
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights where ER_GroupUDF='Group' and ER_Group_Name='" + SqlText(sEditGroups) + "' and ER_Active_YN='Y' and ER_Template_Id='" + TemplateId.ToString() + "' and ER_Type<>''");
                dtgroup_info = oConn.GetDataTable(SQLData.ToString());

                SQLData = new StringBuilder();
                // Main branch: UDF-level rights whose group is the named edit group. The IN
                // subquery is left open so that the target filters below go inside it, and it is
                // closed by the next ER_Template_Id line.
                SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock)");
                SQLData.AppendLine("WHERE ER_Template_Id= " + TemplateId.ToString() + " and  ER_Group_ID IN (select ER_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights where ER_GroupUDF='Group' and ER_Group_Name='" + SqlText(sEditGroups) + "' and ER_Active_YN='Y'");

                if (dtgroup_info.Rows.Count > 0)
                {
                    // Targets are stored as a tilde-separated list. Wrapping both sides in tildes
                    // matches whole entries only: with target U1~U2~U3, the login U2 matches
                    // "~U1~U2~U3~", but U matches nothing. Only the branch equal to ER_Type
                    // applies, and an empty value or an unlisted type adds no target filter.
                    if (dtgroup_info.Rows[0]["ER_Type"].ToString() == "Login" && !string.IsNullOrEmpty(LoginID))
                    {
                        SQLData.AppendLine(" and '~'+ RTRIM(ER_Target_Value)+'~' LIKE '%~" + SqlText(LoginID) + "~%'");
                    }
                    if (dtgroup_info.Rows[0]["ER_Type"].ToString() == "Entity" && !string.IsNullOrEmpty(EntityID))
                    {
                        SQLData.AppendLine(" and '~'+ RTRIM(ER_Target_Value)+'~' LIKE '%~" + SqlText(EntityID) + "~%'");
                    }
                    if (dtgroup_info.Rows[0]["ER_Type"].ToString() == "User Group" && !string.IsNullOrEmpty(sUserGroupName))
                    {
                        SQLData.AppendLine(" and '~'+ RTRIM(ER_Target_Value)+'~' LIKE '%~" + SqlText(sUserGroupName) + "~%'");
                    }
                    if (dtgroup_info.Rows[0]["ER_Type"].ToString() == "Sub Template" && !string.IsNullOrEmpty(iSubTemplateId))
                    {
                        SQLData.AppendLine(" and '~'+ RTRIM(ER_Target_Value)+'~' LIKE '%~" + SqlText(iSubTemplateId) + "~%'");
                    }
                }
                // Closes the subquery and then limits the outer select to active UDF-level rows.
                SQLData.AppendLine(" and ER_Template_Id='" + TemplateId.ToString() + "') AND ER_Active_YN='Y'");
                SQLData.AppendLine(" and ER_GroupUDF='UDF'");
                // An empty edit type adds no ER_Group_Type filter, so rights of every group type
                // are returned.
                if (sEditType != "")
                {
                    SQLData.AppendLine(" and ER_Group_Type='" + SqlText(sEditType) + "'");
                }
                // Adds the rights of the queue's tabs. The tab IDs go straight into the IN list as
                // built above.
                if (!string.IsNullOrEmpty(strUTC_ID))
                {
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock) WHERE ER_Template_Id= " + TemplateId.ToString() + " and  ER_Group_ID IN (" + strUTC_ID + ") AND ER_Active_YN='Y'");
                    SQLData.AppendLine(" and ER_GroupUDF='UDF'");
                    if (sEditType != "")
                    {
                        SQLData.AppendLine(" and ER_Group_Type='" + SqlText(sEditType) + "'");
                    }
                }
                // Adds the rights of the user group's tabs in the same way.
                if (!string.IsNullOrEmpty(strUGTC))
                {
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock) WHERE ER_Template_Id= " + TemplateId.ToString() + " and  ER_Group_ID IN (" + strUGTC + ") AND ER_Active_YN='Y'");
                    SQLData.AppendLine(" and ER_GroupUDF='UDF'");
                    if (sEditType != "")
                    {
                        SQLData.AppendLine(" and ER_Group_Type='" + SqlText(sEditType) + "'");
                    }
                }
                // This condition joins the WHERE of whichever SELECT was appended last. It repeats
                // a filter that select already has.
                SQLData.AppendLine(" and ER_GroupUDF='UDF'");
                // When any queue-level group exists for the template, adds the rights of those
                // groups whose target list contains this queue ID, matched whole by the same tilde
                // pattern.
                if (dtQueue_info.Rows.Count > 0)
                {
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock)");
                    SQLData.AppendLine("WHERE ER_Template_Id= " + TemplateId.ToString() + " and  ER_Group_ID IN (select ER_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights where ER_GroupUDF='Group' and ER_Active_YN='Y' and ER_Template_Id='" + TemplateId.ToString() + "' and ER_Type='Queue'");

                    SQLData.AppendLine(" and '~'+ RTRIM(ER_Target_Value)+'~' LIKE '%~" + QueueId.ToString() + "~%'");
                    SQLData.AppendLine(" and ER_Template_Id='" + TemplateId.ToString() + "') AND ER_Active_YN='Y'");
                    SQLData.AppendLine(" and ER_GroupUDF='UDF'");
                }
                // UNION drops rows that occur in more than one branch.
                return oConn.GetDataTable(SQLData.ToString());

            }
            catch (Exception ex1)
            {
                throw ex1;
            }
            finally
            {
                // Clears the shared fields. DB_ReadFieldDetails therefore calls this method only
                // after it has run its own queries.
                SQLData = null;
                oConn = null;
                dtTab = null;
                dtgroup_info = null;
                strUGTC = null;
                strUTC_ID = null;
            }
        }
        /// <summary>
        /// Returns Common_Data values as a table with columns ID (always 0), CODE, Type, Misc1 and
        /// CustomSort. An empty sDataType returns every data type. A null sDataType still adds the
        /// filter, and since SqlText(null) concatenates as an empty string, that filter is
        /// Data_Type=''.
        /// </summary>
        internal DataTable DB_GetCommonDataDropdownValues(string sDataType)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("Select * from(");
                // The value is converted to NVARCHAR(4000), so CODE has a single text type for the
                // sorting below.
                SQLData.AppendLine("select 0 as ID, CONVERT(NVARCHAR(4000), Data_Value) AS CODE,Data_Type AS Type ,Misc1,Misc3 AS CustomSort  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data WITH (NOLOCK) ");
                if (sDataType != "")
                {
                    SQLData.AppendLine(" where Data_Type='" + SqlText(sDataType) + "' ");
                }
                // The wrapping select lets ORDER BY refer to the CODE alias.
                SQLData.AppendLine(")a");
                SQLData.AppendLine(" Order By ");
                // Numeric codes are left-padded with zeros to 20 characters so they sort by size.
                // 9 becomes nineteen zeros then 9, 10 becomes eighteen zeros then 10, and 9 sorts
                // first.
                SQLData.AppendLine(" case When IsNumeric(Code) = 1 then Right(Replicate('0',21) + Code, 20)");
                // Codes starting with a non-digit sort by their first 20 characters. Replicate
                // with an empty string adds nothing, so this case is only the Left cut.
                SQLData.AppendLine(" When IsNumeric(Code) = 0 and isnumeric(substring(Code,1,1))=0 then Left(Code + Replicate('',21), 20)");
                // Codes that start with a digit but are not numeric, such as 2A, are padded like
                // numbers and sort among them by length first. Codes longer than 20 characters are
                // sorted on a cut key in these cases.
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
                // Clears both shared fields after the result has been returned, as the other
                // methods do.
                oConn = null;
                SQLData = null;
            }
        }
    }
}
