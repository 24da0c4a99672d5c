/*
 * Builds the field list and related lookup tables for a template-driven deal entry screen from SQL
 * metadata tables in the common database. DB_ReadFieldDetails picks a layout style from override
 * rules and reads the layout's fields, merging base and sub-template override metadata. In
 * workflow modes it also loads the saved deal row and the queue's edit rights, then fills one
 * FieldDetails per layout slot. The other methods each run one read-only query for functions,
 * intersection mappings, customer grid columns or unwind customer choices. All methods rebuild the
 * shared oConn and SQLData before use; the four smaller methods clear them again in finally.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.UCPCTLREST
{
    internal partial class DB_UCPCTL
    {
        /// <summary>
        /// Returns null when the template table is missing, when the chosen layout has no mapped
        /// slots, or when a workflow mode finds no saved row. Otherwise returns one element per
        /// layout slot, in slot order. Slots with no mapped field stay as blank FieldDetails, so
        /// array positions still match layout sequence numbers. Clearing objFieldDetails in finally
        /// does not affect the caller, because the return value is already evaluated before finally
        /// runs.
        /// </summary>
        internal FieldDetails[] DB_ReadFieldDetails(string sTemplateCode, long intTemplateID,long iTemplateSrNo, long SubTemplateId, string sEditModeMappedTOWFBMST, string sUserGroup, long sQueueId, string UCPMODE, string LoginId, long EntityID)
        {
            int uiCount = 0;
            string sLayoutUserID = string.Empty;
            DataTable ConfigRows = null;
            DataTable WorkFlowTable = new DataTable();
            DataTable UDFTable = new DataTable();
            DataTable dt = new DataTable();
            string sLayoutStyle = string.Empty;
            FieldDetails[] objFieldDetails = null;
            

            try
            {
                // Username becomes the schema for the saved-deal table queried later; an empty
                // config value falls back to the fixed application user.
                Username = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", EntityID, "");
                if (Username == "")
                {
                    Username = "PelroRioApp";
                }
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
                SQLData = new StringBuilder();

                // sTemplateCode names the per-template data table; without it there is nothing to
                // read field values from, so the method returns null.
                if (oConn.IsTableExists(sTemplateCode))
                {
                    SQLData.AppendLine("select ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..[UCP_layout_Override_Mapping] WITH (NOLOCK) WHERE ULOM_TEMPLATE_ID=" + intTemplateID);
                    SQLData.AppendLine("AND ULOM_Active_YN='Y'");
                    SQLData.Append("AND ULOM_Application ='DEAL ENTRY'");
                    ConfigRows = oConn.GetDataTable(SQLData.ToString());
                    // SYSTEM is the layout used when no active override rule matches or when none
                    // exist for this template.
                    sLayoutStyle = "SYSTEM";
                    if (ConfigRows.Rows.Count > 0)
                    {
                        DataRow[] drChk = null;
                        // Override precedence is Login, then User Group, then Entity, and the
                        // first matching row at the most specific level wins. The login is
                        // upper-cased and trimmed before matching, and quotes are doubled so the
                        // value stays inside the filter literal.
                        drChk = ConfigRows.Select("ULOM_Level='Login' AND ULOM_Target_Value='" + LoginId.ToUpper().Trim().Replace("'", "''") + "'");
                        if (drChk.Length > 0)
                        {
                            sLayoutStyle = Convert.ToString(drChk[0]["ULOM_Layout_Code"]);
                        }
                        else
                        {
                            // A null user group is treated as empty, so it only matches a rule
                            // whose target value is empty.
                            drChk = ConfigRows.Select("ULOM_Level='User Group' AND ULOM_Target_Value='" + (sUserGroup ?? "").Replace("'", "''") + "'");
                            if (drChk.Length > 0)
                            {
                                sLayoutStyle = Convert.ToString(drChk[0]["ULOM_Layout_Code"]);
                            }
                            else
                            {
                                drChk = ConfigRows.Select("ULOM_Level='Entity' AND ULOM_Target_Value='" + EntityID + "'");
                                if (drChk.Length > 0)
                                {
                                    sLayoutStyle = Convert.ToString(drChk[0]["ULOM_Layout_Code"]);
                                }
                            }
                        }

                    }

                    SQLData = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
                    // The highest layout sequence for the chosen style sets how many slots the
                    // screen has; ISNULL turns "no mapping rows" into 0.
                    SQLData.AppendLine("select IsNULL(MAX(ULM_LayoutSequence),0) from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping WITH (NOLOCK) where ULM_Template_ID= " + intTemplateID + " AND ULM_LayoutStyle='" + sLayoutStyle.Replace("'", "''") + "'");
                    sLayoutUserID = oConn.ExecuteScalar(SQLData.ToString(),"0").ToString();

                    // A count of 0 means the style maps no fields, so there is no layout to
                    // return.
                    if (sLayoutUserID== "0")
                    {
                        return null;
                    }
                     
                    SQLData = new StringBuilder();
                    // Takes the first N rows of running_numbers, where N is the slot count just
                    // read, and left-joins field metadata by layout sequence. Each running number
                    // becomes one output row; numbers with no mapped field come back with null
                    // field columns. For example, with fields mapped at sequences 1 and 3, slot 2
                    // yields a row with no field.
                    SQLData.AppendLine("SELECT top " + sLayoutUserID + " *");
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
                    // Field_Visible_YN packs flags at 1-based characters 2, 4 and 6, read here as
                    // Mandatory, DealEntry (used as visibility) and ReadOnly.
                    SQLData.AppendLine(",SUBSTRING(UDF.Field_Visible_YN,2,1)as Mandatory,SUBSTRING(UDF.Field_Visible_YN,4,1)as DealEntry,SUBSTRING(UDF.Field_Visible_YN,6,1)as ReadOnly");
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
                    SQLData.AppendLine(",UDF.UDF_Feature1,UDF.UDF_Feature2");
                    SQLData.AppendLine(",ULM.ULM_Application  as ApplicationType");
                    SQLData.AppendLine(",coalesce( UDF_CustomTab_Reference,'') as CustomTabReference ");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ULM WITH(NOLOCK) ON   UDF.Template_ID=ULM.ULM_Template_ID AND  UDF.Sr_No=ULM.ULM_UDFSr_no");
                    SQLData.AppendLine("WHERE UDF.Template_ID = " + intTemplateID);
                    SQLData.AppendLine("AND ULM.ULM_LayoutStyle='" + sLayoutStyle.Replace("'", "''") + "'");
                    SQLData.AppendLine(" AND ULM.ULM_Application in ('Deal Entry')");
                    // Only fields with no tab sequence are read, so tabbed fields are left out of
                    // this list.
                    SQLData.AppendLine("AND ISNULL(UDF.Tab_Sequence, '') = ''");
                    // The first half of the UNION keeps base fields that have no override row for
                    // this sub-template; the second half supplies the overridden versions. Each
                    // field therefore appears once, from either source.
                    SQLData.AppendLine("AND UDF.SR_NO NOT IN (");
                    SQLData.AppendLine("SELECT UDF1.Sr_No");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF1 WITH (NOLOCK) ON UDF.Sr_No = UDF1.Sr_No");
                    SQLData.AppendLine("AND UDF.Template_ID =" + intTemplateID);
                    SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplateId + "'");
                    SQLData.AppendLine(")");
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("--Override fields");
                    SQLData.AppendLine("SELECT UDF1.Sr_No");
                    SQLData.AppendLine(",UDF1.Template_ID");
                    SQLData.AppendLine(",UDF1.Field_Name");
                    SQLData.AppendLine(",UDF1.Field_PelroRio_Type");
                    SQLData.AppendLine(",UDF1.Field_Display_Name");
                    SQLData.AppendLine(",UDF1.Field_Default_Value");
                    SQLData.AppendLine(",UDF1.Field_Visible_YN");
                    SQLData.AppendLine(",SUBSTRING(UDF1.Field_Visible_YN,2,1)as Mandatory,SUBSTRING(UDF1.Field_Visible_YN,4,1)as DealEntry,SUBSTRING(UDF1.Field_Visible_YN,6,1)as ReadOnly");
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
                    // The shadow field, interface link, help text, colour and feature columns
                    // still come from the base row even for overridden fields, so overrides cannot
                    // change them.
                    SQLData.AppendLine(",UDF.LHS_Shadow_Field");
                    SQLData.AppendLine(",UDF.Interface_Link");
                    SQLData.AppendLine(",UDF.UDF_HelpText");
                    SQLData.AppendLine(",UDF.UDF_Color");
                    SQLData.AppendLine(",UDF.UDF_Feature1,UDF.UDF_Feature2");
                    SQLData.AppendLine(",ULM.ULM_Application  as ApplicationType");
                    SQLData.AppendLine(",coalesce( UDF_CustomTab_Reference,'') as CustomTabReference ");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ULM WITH(NOLOCK) ON UDF.Template_ID=ULM.ULM_Template_ID AND UDF.Sr_No=ULM.ULM_UDFSr_no");
                    SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF1 WITH (NOLOCK) ON UDF.Sr_No = UDF1.Sr_No");
                    SQLData.AppendLine("AND UDF.Template_ID = " + intTemplateID);
                    SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplateId + "'");
                    SQLData.AppendLine(" AND ULM.ULM_Application in ('Deal Entry')");
                    SQLData.AppendLine("AND ISNULL(UDF.Tab_Sequence, '') = ''");
                    SQLData.AppendLine("AND ULM.ULM_LayoutStyle='" + sLayoutStyle.Replace("'", "''") + "'");
                    SQLData.AppendLine(") AS UDF");
                    // Joining on REPORT_SEQUENCE aligns each field with its slot number, and the
                    // ORDER BY keeps the rows in slot order.
                    SQLData.AppendLine(") UDF ON RN.running_number = UDF.REPORT_SEQUENCE");
                    SQLData.AppendLine("ORDER BY RN.running_number ");
                    UDFTable = oConn.GetDataTable(SQLData.ToString());


                    // In these eleven workflow and amend modes the field values come from the
                    // saved deal row keyed by iTemplateSrNo. With no such row there is nothing to
                    // show, so the method returns null.
                    if (UCPMODE == "UCPWFL" || UCPMODE == "UCPFED" || UCPMODE == "UCPORD" || UCPMODE == "UCPPRC" ||
                        UCPMODE == "UCPNFE" || UCPMODE == "FEDMAK" || UCPMODE == "FEDCHK" || UCPMODE == "FEDREJ" ||
                        UCPMODE == "DLSADD" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW")
                    {
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT * ");
                        // The table is addressed as common database, then the configured Username
                        // as schema, then the template code.
                        SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(Username).Append("." + sTemplateCode + " WITH (NOLOCK)");
                        SQLData.AppendLine(" where SR_No = '" + iTemplateSrNo  + "'");
                        WorkFlowTable = oConn.GetDataTable(SQLData.ToString());
                        if (WorkFlowTable.Rows.Count <= 0)
                        {
                            return null;
                        }
                    }

                    // The array is sized to every returned row, blank slots included, so uiCount
                    // below always advances once per row.
                    objFieldDetails = new FieldDetails[UDFTable.Rows.Count];
                    if (UCPMODE == "UCPFED" | UCPMODE == "UCPORD" | UCPMODE == "UCPNFE" |
                        UCPMODE == "UCPPRC" | UCPMODE == "UCPWFL" | UCPMODE == "DLSADD" | UCPMODE == "DLSAMD" |
                        UCPMODE == "UCPUNW" | UCPMODE == "FEDMAK" | UCPMODE == "FEDCHK" | UCPMODE == "FEDREJ")
                    {
                        // The same eleven modes load edit rights for the queue and user group; the
                        // rows are matched per field by ER_UDF_Field further down.
                        dt = DB_GetEditRightInfo(intTemplateID, sQueueId, sEditModeMappedTOWFBMST, sUserGroup, UCPMODE);
                    }
                    if ((UDFTable.Rows.Count > 0))
                    {
                        foreach (DataRow dr in UDFTable.Rows)
                        {

                            objFieldDetails[uiCount] = new FieldDetails();
                            // A blank slot gives a null Field_Name, which converts to an empty
                            // string. Its element is left with default values.
                            if ((dr["Field_Name"].ToString() != ""))
                            {
                                objFieldDetails[uiCount].DisplayName = dr["Field_Display_Name"].ToString();
                                objFieldDetails[uiCount].FieldName = dr["Field_Name"].ToString().Trim();
                                objFieldDetails[uiCount].DataType = dr["Field_PelroRio_Type"].ToString();
                                // Quick entry and manager modes take the configured default value;
                                // other modes read the current value from the saved deal row's
                                // column of the same name.
                                if (UCPMODE == "UCPQEN" || UCPMODE == "UCPMGR")
                                {
                                    objFieldDetails[uiCount].DefaultValue = dr["Field_Default_Value"].ToString();
                                }
                                else if (objFieldDetails[uiCount].DataType.ToUpper() == "DATETIME" || objFieldDetails[uiCount].DataType.ToUpper() == "DATE")
                                {
                                    // Empty date columns leave DefaultValue unset; non-empty dates
                                    // are converted and reformatted through
                                    // Core_Date.PelroRioDateTime.
                                    if (WorkFlowTable.Rows[0][objFieldDetails[uiCount].FieldName].ToString() != "")
                                    {
                                        objFieldDetails[uiCount].DefaultValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(WorkFlowTable.Rows[0][objFieldDetails[uiCount].FieldName]));
                                    }
                                }
                                else
                                {
                                    objFieldDetails[uiCount].DefaultValue = WorkFlowTable.Rows[0][objFieldDetails[uiCount].FieldName].ToString();
                                }

                                // UCPPRC is also in the workflow set above, but this branch comes
                                // first, so its flags always come from metadata and the edit
                                // rights it loaded are not consulted.
                                if (UCPMODE == "UCPQEN" || UCPMODE == "UCPMGR" || UCPMODE == "UCPPRC")
                                {
                                    objFieldDetails[uiCount].ReadOnly = dr["ReadOnly"].ToString();
                                    objFieldDetails[uiCount].Visibility = dr["DealEntry"].ToString();
                                    objFieldDetails[uiCount].Mandatory = dr["Mandatory"].ToString();
                                }
                                else if ((UCPMODE == "UCPFED") |
                                            (UCPMODE == "UCPORD") |
                                            (UCPMODE == "UCPNFE") |
                                            UCPMODE == "UCPWFL" | UCPMODE == "DLSADD" | UCPMODE == "DLSAMD" | UCPMODE == "UCPUNW" | UCPMODE == "FEDMAK" | UCPMODE == "FEDCHK" | UCPMODE == "FEDREJ")
                                {
                                    // With no edit-rights rows, visibility and mandatory come from
                                    // metadata. Review and reject-style modes force every field
                                    // read-only.
                                    if (((dt == null) | (dt.Rows.Count == 0)))
                                    {
                                        objFieldDetails[uiCount].Visibility = dr["DealEntry"].ToString();
                                        objFieldDetails[uiCount].Mandatory = dr["Mandatory"].ToString();
                                        if (UCPMODE == "UCPWFL" || UCPMODE == "DLSADD" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW" || UCPMODE == "FEDREJ" || UCPMODE == "FEDCHK")
                                        {
                                            objFieldDetails[uiCount].ReadOnly = "Y";
                                        }
                                        else
                                        {
                                            objFieldDetails[uiCount].ReadOnly = dr["ReadOnly"].ToString();
                                        }
                                    }
                                    else if ((dt.Select("ER_UDF_Field = '" + objFieldDetails[uiCount].FieldName + "'")).Length > 0)
                                    {
                                        DataRow[] drChk = null;
                                        drChk = dt.Select("ER_UDF_Field = '" + objFieldDetails[uiCount].FieldName + "'");
                                        // er_visible_YN is read by position: character 0 gives
                                        // visibility, 1 gives read-only and 2 gives mandatory. For
                                        // example, "YNY" makes the field visible, editable and
                                        // mandatory.
                                        objFieldDetails[uiCount].Visibility = drChk[0]["er_visible_YN"].ToString().Substring(0, 1);
                                        objFieldDetails[uiCount].ReadOnly = drChk[0]["er_visible_YN"].ToString().Substring(1, 1);
                                        objFieldDetails[uiCount].Mandatory = drChk[0]["er_visible_YN"].ToString().Substring(2, 1);
                                    }
                                    else
                                    {
                                        // Fields missing from the edit-rights rows fall back to
                                        // the metadata flags. Modes outside both lists above never
                                        // set the flags and keep FieldDetails defaults.
                                        objFieldDetails[uiCount].Visibility = dr["DealEntry"].ToString();
                                        objFieldDetails[uiCount].Mandatory = dr["Mandatory"].ToString();
                                        objFieldDetails[uiCount].ReadOnly = dr["ReadOnly"].ToString();
                                    }
                                }
                                // The current value starts as the default value, so in workflow
                                // modes it holds the saved deal value.
                                objFieldDetails[uiCount].CurrentValue = objFieldDetails[uiCount].DefaultValue;
                                objFieldDetails[uiCount].SourcingLink = dr["Reference"].ToString();
                                objFieldDetails[uiCount].FunctionInputParam = dr["Misc5"].ToString();
                                objFieldDetails[uiCount].InterScetionParam = dr["Misc3"].ToString();
                                objFieldDetails[uiCount].InterFaceLInk = dr["InterFace_LInk"].ToString();
                                objFieldDetails[uiCount].Color = dr["UDF_Color"].ToString();
                                objFieldDetails[uiCount].ApplicationType = dr["ApplicationType"].ToString();
                                objFieldDetails[uiCount].CustomTabReference = dr["CustomTabReference"].ToString();
                                objFieldDetails[uiCount].UDF_Feature1 = dr["UDF_Feature1"].ToString();
                                objFieldDetails[uiCount].UDF_Feature2 = dr["UDF_Feature2"].ToString();
                                // With no help text configured, the tooltip shows the field's
                                // current value instead.
                                if (dr["UDF_HelpText"].ToString().Trim() == "")
                                {
                                    objFieldDetails[uiCount].ToolTip = objFieldDetails[uiCount].CurrentValue;
                                }
                                else
                                {
                                    objFieldDetails[uiCount].ToolTip = dr["UDF_HelpText"].ToString();
                                }
                            }
                            // This advances for blank slots too, keeping each element at the index
                            // of its layout sequence.
                            uiCount += 1;
                        }
                    }
                    return objFieldDetails;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                uiCount = 0;
                sLayoutUserID = null;
                ConfigRows = null;
                WorkFlowTable = null;
                UDFTable = null;
                dt = null;
                sLayoutStyle = null;
                objFieldDetails = null;
                
            }
        }

        internal DataTable DB_GetFunctionDetails(long iTemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
            try
            {
                // Gives friendly labels: 'Deal' mode shows as MARKET/CLIENT, and 'Both', 'All',
                // empty or null execution all expand to the three contexts Deal Entry, Amend and
                // Interface. The trailing * also returns every raw column, so callers see both
                // mapped and original values.
                SQLData.AppendLine("SELECT case UFD_Mode when 'Deal' then 'MARKET/CLIENT' else UFD_Mode end as 'FunctionMode' ,");
                SQLData.AppendLine("case isnull(UFD_Execution,'') when 'Both' then 'Deal Entry,Amend,Interface' WHEN 'All' THEN 'Deal Entry,Amend,Interface' when '' then 'Deal Entry,Amend,Interface' else UFD_Execution end as 'Function_Execution',");
                // Nullable tab type, event and button restriction are returned as empty strings,
                // and UFD_Misc1 is returned again as Priority.
                SQLData.AppendLine("ISNULL(UFD_Tab_Type,'')as Tab_Type,ISNULL(UFD_Event,'')as 'Event',ISNULL(Restrict_WFL_Button,'')as Restrict_WFL_Button,UFD_Misc1 as 'Priority',*");
                SQLData.AppendLine(",UFD_cacheYN ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition with(nolock)");
                SQLData.AppendLine("where  UFD_Template_ID= " + iTemplateId);
                SQLData.AppendLine("AND UFD_Active_YN='Y'");
                // Only active functions are returned, ordered by UFD_Misc1, which is the same
                // value exposed as Priority.
                SQLData.AppendLine(" order by UFD_Misc1 ASC");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared accessor and builder after every call, so other methods must
                // create their own before use.
                oConn = null;
                SQLData = null;
            }

        }

        internal DataTable DB_GetIntersectionMappingDetails(long iTemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
            try
            {
                // Deal direction is relabelled: Both or empty becomes CUSTOMER/COUNTERPARTY,
                // Client becomes CUSTOMER, Market becomes COUNTERPARTY, and other values pass
                // through. The UCP mode mapping works like the function execution mapping above.
                SQLData.AppendLine("select case isnull(Deal_Dir,'') when 'Both' then 'CUSTOMER/COUNTERPARTY' ");
                SQLData.AppendLine("WHEN '' THEN 'CUSTOMER/COUNTERPARTY'");
                SQLData.AppendLine("WHEN 'Client' THEN 'CUSTOMER'");
                SQLData.AppendLine("WHEN 'Market' THEN 'COUNTERPARTY'");
                SQLData.AppendLine("else Deal_Dir ");
                SQLData.AppendLine(" end as 'DealDirection', ");
                SQLData.AppendLine(" case isnull(UCP_Mode,'') when 'Both' then 'Deal Entry,Amend,Interface' when 'All' then 'Deal Entry,Amend,Interface' when '' then 'Deal Entry,Amend,Interface'  else UCP_Mode end as 'UCPMode',*");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Mapping "+ DB_Com_Methods.WNLC());
                SQLData.AppendLine("where  template_id= " + iTemplateId);
                SQLData.AppendLine("AND Active_YN='Y'");
                // Under SQL null rules, rows with a null Deal_Dir fail both this NOT IN and the
                // NOT LIKE below, so the empty-direction case above matches only empty strings.
                SQLData.AppendLine("AND Deal_Dir NOT IN('Product','Deal')");
                SQLData.AppendLine("AND Application='UCP'");
                SQLData.AppendLine("AND Deal_Dir not like '%CustomTab%'");
                // Keeps only mappings that define a clone field or a clone sum; rows with neither
                // are dropped.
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

        internal DataTable DB_GetCustomerGridDynamicColumnDetails(long iTemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
            try
            {
                // Aliases the grid mapping columns to the names used for the customer grid's
                // column definitions, including the visible, read-only and mandatory flags and the
                // default value.
                SQLData.AppendLine("select  UCGM_Display_Name as DisplayName,UCGM_NoteDeal_Clmn as [NoteDealsColumn],UCGM_NoteMaster_Clmn as  [NoteMasterColumn],");
                SQLData.AppendLine("UCGM_Field_Name AS ColumnName, UCGM_Cpy_UDF_Field as UCP_Clone_Field,UCGM_Type as Type ,UCGM_Sourcing_Link as SourcingLink");
                SQLData.AppendLine(",UCGM_VisibleYN as 'Visible',UCGM_ReadOnlyYN as 'ReadOnly',UCGM_MandatoryYN as 'Mandatory',UCGM_Column_Width");
                SQLData.AppendLine(" , UCGM_Default_value as 'DefaultValue' ");
                SQLData.AppendLine(",UCGM_NoteAccount_Clmn as NoteAccount_Clmn,UCGM_NoteOrders_Clmn as NoteOrders_Clmn ");
                SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping with(nolock)");
                SQLData.AppendLine(" where UCGM_Template_Id=" + iTemplateId);
                // Only active rows of the Customer grid type are returned.
                SQLData.AppendLine(" and UCG_Grid_Type='Customer' AND UCGM_Active_YN='Y'");
                // Rows with a column sequence come first in ascending order and rows with none
                // come last. For example, sequences 2, null and 1 come back as 1, 2, null.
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

        internal DataTable DB_GetUDFFieldDropdownValuesForUNWIND(Int64 iEntityId,Int64 iNoteMasterId)
        {
            try
            {
                 
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO);
                SQLData = new StringBuilder();
                // A placeholder row with ID 0 and an empty code is added to the distinct
                // customers, giving the dropdown a blank choice. All rows share the DEALCUSTOMER
                // type.
                SQLData.AppendLine(" SELECT 0 AS ID");
                SQLData.AppendLine(" , '' AS Code");
                SQLData.AppendLine(" , 'DEALCUSTOMER' AS Type");
                SQLData.AppendLine("Union all");
                SQLData.AppendLine(" SELECT DISTINCT Customer_Id AS ID");
                SQLData.AppendLine(" ,Customer_Name AS Code");
                SQLData.AppendLine(" ,'DEALCUSTOMER' AS Type");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals");
                // Only customers on deals of the given note master whose customer type is
                // 'Customer' are listed.
                SQLData.AppendLine(" WHERE Note_Master_Id = '" + iNoteMasterId  + "'");
                SQLData.AppendLine(" AND Deal_Customer_Type = 'Customer'");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch
            {
                // A bare throw rethrows the same exception after finally clears the shared state.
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
