/*
 * Builds the FieldDetails array that describes one template layout for a UCP screen. A padded grid
 * query over running_numbers, UDF_META_DATA and UCP_LayoutMapping yields one row per layout
 * position, and active sub-template overrides replace base field definitions. In record modes the
 * method reads the stored row for iTemplateSrNo from the template's own table and fetches edit
 * rights through DB_GetEditRightInfo, while UCPQEN and UCPMGR draw values and flags from the
 * template alone. Each grid row then becomes a FieldDetails whose value and visibility, read-only
 * and mandatory flags depend on UCPMODE, and whose ControlType comes from the data type and
 * UDF_Feature1 keywords. The method writes the shared oConn, SQLData and Username fields.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.UCPCTL.DB_Provider
{        
    internal partial class DB_UCPCTL
    {
        /// <summary>
        /// Builds the ordered field list for one template layout. The result is null when the
        /// record table, the layout mapping or, in record modes, the stored record is missing.
        /// </summary>
        internal FieldDetails[] DB_ReadFieldDetails(string sTemplateCode, Int64 intTemplateID, long iTemplateSrNo, Int64 SubTemplateId, string sEditModeMappedTOWFBMST, string sUserGroup, Int64 sQueueId, string UCPMODE, string LoginId, Int64 EntityID, string Application, string LayoutCode)
        {
            int I = 0;
            string LayoutSequence = string.Empty;
            DataTable UserDT = new DataTable();
            DataTable dtEditRightInfo = new DataTable();
            DataTable dtDealGrid = new DataTable();
            DataTable dtInfo = new DataTable();
            FieldDetails[] oFieldDetails = null;

            try
            {

                // This method opens its accessors on DBN.CommonDBName, whereas the schedule and
                // migration methods use DBN.LoginDBName.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData = new StringBuilder();
                // The template id is embedded as a number, and a null ActiveYN_Flag counts as
                // active.
                SQLData.AppendLine("select TM_AppUserName from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_ID=" + intTemplateID.ToString());
                SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                UserDT = oConn.GetDataTable(SQLData.ToString());
                // Rows[0] requires an active Template_Master row for intTemplateID. Without one
                // this throws before any field is read.
                Username = UserDT.Rows[0].ItemArray[0].ToString();
                // Username is an instance field, not a local, so the owner name resolved here
                // stays on the instance after the call.
                if (string.IsNullOrEmpty(Username))
                {
                    // An empty owner name falls back to this schema, which is used to qualify the
                    // record table below.
                    Username = "PelroRioApp";
                }

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // The template's record table must exist in the UCP database. Otherwise the method
                // returns null at the end of this branch.
                if (oConn.IsTableExists(sTemplateCode))
                {
                    SQLData = new StringBuilder();

                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // LayoutCode and Application are null-coalesced and quote-escaped inline. The
                    // query yields the highest ULM_LayoutSequence for this template, layout style
                    // and application, or 0 when nothing is mapped.
                    SQLData.AppendLine("select IsNULL(MAX(ULM_LayoutSequence),0) from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping WITH (NOLOCK) where ULM_Template_ID= " + intTemplateID.ToString() + " AND ULM_LayoutStyle='" + (LayoutCode ?? "").Replace("'", "''") + "' AND ULM_Application='" + (Application ?? "").Replace("'", "''") + "'");
                    // The scalar is kept as a string and spliced into TOP below, so it must be a
                    // plain integer.
                    LayoutSequence = oConn.ExecuteScalar(SQLData.ToString(), "0").ToString();

                    // Zero means no layout mapping exists for this template, layout style and
                    // application. The caller gets null rather than an empty array.
                    if (LayoutSequence == "0")
                    {
                        return null;
                    }

                    SQLData = new StringBuilder();
                    // The running_numbers table pads the result to exactly LayoutSequence rows,
                    // one per layout position from 1 up to the highest mapped sequence. Positions
                    // with no mapped field still produce a row, with a null Field_Name. For
                    // example, if the highest sequence is 5 and fields sit at 1, 2 and 4, the grid
                    // has 5 rows, and rows 3 and 5 carry no field data.
                    SQLData.AppendLine("SELECT top " + LayoutSequence + " *");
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
                    // Field_Visible_YN is read by character position: 1 ScheduleChk, 2 Mandatory,
                    // 3 Clone, 4 DealEntry (used as visibility), 6 ReadOnly, 7 Mutation. For
                    // example, "NYNYNYN" gives Mandatory Y, Clone N, DealEntry Y and ReadOnly Y.
                    // Shorter strings yield empty flags for the missing positions.
                    SQLData.AppendLine(",SUBSTRING(UDF.Field_Visible_YN,2,1)as Mandatory,SUBSTRING(UDF.Field_Visible_YN,4,1)as DealEntry,SUBSTRING(UDF.Field_Visible_YN,6,1)as ReadOnly,SUBSTRING(UDF.Field_Visible_YN,1,1)as ScheduleChk, SUBSTRING(UDF.Field_Visible_YN,7,1)as Mutation");
                    SQLData.AppendLine(",SUBSTRING(UDF.Field_Visible_YN, 3, 1) as Clone");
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
                    // Widths default to 0 so the Convert.ToInt64 calls below never receive DBNull.
                    SQLData.AppendLine(",isnull(UDF.Label_Width,0) as Label_Width");
                    SQLData.AppendLine(",isnull(UDF.Column_Width,0) as Column_Width");
                    SQLData.AppendLine(", ISNULL(UDF.UDF_Format,0) as [UDF_Format]");
                    // The first three UDF_FontStyle characters map to Bold, Italic and Underline.
                    // Only 'Y' gives 'True'. A missing or any other character gives 'False'.
                    SQLData.AppendLine(",case SUBSTRING(UDF.UDF_FontStyle,1,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Bold'");
                    SQLData.AppendLine(",case SUBSTRING(UDF.UDF_FontStyle,2,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Italic'");
                    SQLData.AppendLine(",case SUBSTRING(UDF.UDF_FontStyle,3,1) when 'Y' then 'True'when 'N' then 'False' Else 'False' End as 'Underline'");
                    SQLData.AppendLine(",UDF.UDF_FontStyle");
                    SQLData.AppendLine(",UDF.UDF_FontSize");
                    SQLData.AppendLine(",UDF.UDF_FontName");
                    // A Feature1 of "~" or "~~" counts as empty, so the keyword checks below see
                    // nothing.
                    SQLData.AppendLine(",case UDF.UDF_Feature1 when '~' then '' when '~~' then '' else UDF.UDF_Feature1 End as [UDF_Feature1], UDF.UDF_Feature2, UDF.Image_Data");
                    SQLData.AppendLine(",ULM.ULM_Application  as ApplicationType");
                    // A null custom tab reference becomes an empty string.
                    SQLData.AppendLine(",coalesce( UDF.UDF_CustomTab_Reference,'') as CustomTabReference ");
                    // Field height defaults to 1 when not set.
                    SQLData.AppendLine(", isnull(UDF.Field_Height,1) as ControlHeight ");
                    SQLData.AppendLine(",ULM.TabIndex");
                    // Base fields join their layout rows on template id and Sr_No.
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ULM WITH(NOLOCK) ON   UDF.Template_ID=ULM.ULM_Template_ID AND  UDF.Sr_No=ULM.ULM_UDFSr_no");
                    SQLData.AppendLine("WHERE UDF.Template_ID = " + intTemplateID.ToString());
                    // A null Active_YN counts as active.
                    SQLData.AppendLine(" AND ISNULL(UDF.Active_YN, 'Y')='Y' ");

                    SQLData.AppendLine("AND ULM.ULM_LayoutStyle='" + (LayoutCode ?? "").Replace("'", "''") + "'");
                    SQLData.AppendLine(" AND ULM.ULM_Application='" + (Application ?? "").Replace("'", "''") + "'");
                    // Only fields without a Tab_Sequence belong to the main layout. Tabbed fields
                    // are left out in both branches.
                    SQLData.AppendLine("AND ISNULL(UDF.Tab_Sequence, '') = ''");

                    // This drops base fields that have an active override for this SubTemplateId.
                    // The UNION below adds the override row in their place, so each Sr_No appears
                    // only once per sub-template.
                    SQLData.AppendLine("AND UDF.SR_NO NOT IN (");
                    SQLData.AppendLine("SELECT UDF1.Sr_No");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF1 WITH (NOLOCK) ON UDF.Sr_No = UDF1.Sr_No");
                    // The exclusion subquery has no layout style or application filter. An active
                    // override for this sub-template therefore removes the base field from every
                    // layout, and the override branch puts it back only where its layout matches.
                    SQLData.AppendLine("AND UDF.Template_ID =" + intTemplateID.ToString());
                    SQLData.AppendLine(" AND ISNULL(UDF.Active_YN, 'Y')='Y' ");
                    // SubTemplateId is compared as a quoted literal.
                    SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplateId.ToString() + "'");
                    SQLData.AppendLine(" AND  ULM_Active_YN='Y' ");
                    SQLData.AppendLine("AND UDF1.Active_YN = 'Y'");
                    SQLData.AppendLine(")");
                    // UNION rather than UNION ALL also removes any fully identical rows between
                    // the two branches.
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("--Override fields");
                    // In this branch the Sr_No, names, type, default and display settings come
                    // from UDF_Override_META_DATA. Layout position, tab index and application
                    // still come from UCP_LayoutMapping.
                    SQLData.AppendLine("SELECT UDF1.Sr_No");
                    SQLData.AppendLine(",UDF1.Template_ID");
                    SQLData.AppendLine(",UDF1.Field_Name");
                    SQLData.AppendLine(",UDF1.Field_PelroRio_Type");
                    SQLData.AppendLine(",UDF1.Field_Display_Name");
                    SQLData.AppendLine(",UDF1.Field_Default_Value");
                    SQLData.AppendLine(",UDF1.Field_Visible_YN");
                    // Here Mandatory, DealEntry and ReadOnly come from the override's
                    // Field_Visible_YN, while ScheduleChk and Mutation still come from the base
                    // row's.
                    SQLData.AppendLine(",SUBSTRING(UDF1.Field_Visible_YN,2,1)as Mandatory,SUBSTRING(UDF1.Field_Visible_YN,4,1)as DealEntry,SUBSTRING(UDF1.Field_Visible_YN,6,1)as ReadOnly,SUBSTRING(UDF.Field_Visible_YN,1,1)as ScheduleChk, SUBSTRING(UDF.Field_Visible_YN,7,1)as Mutation");
                    SQLData.AppendLine(",SUBSTRING(UDF1.Field_Visible_YN, 3, 1) as Clone");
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
                    // UDF_Feature1 comes from the override, while UDF_Feature2 and Image_Data stay
                    // those of the base field.
                    SQLData.AppendLine(",case UDF1.UDF_Feature1 when '~' then '' when '~~' then '' else UDF1.UDF_Feature1 End as [UDF_Feature1],UDF.UDF_Feature2,UDF.Image_Data");
                    SQLData.AppendLine(",ULM.ULM_Application  as ApplicationType");
                    SQLData.AppendLine(",coalesce( UDF1.UDF_CustomTab_Reference,'') as CustomTabReference ");
                    SQLData.AppendLine(", isnull(UDF1.Field_Height,1) as ControlHeight ");
                    SQLData.AppendLine(",ULM.TabIndex");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ULM WITH(NOLOCK) ON UDF.Template_ID=ULM.ULM_Template_ID AND UDF.Sr_No=ULM.ULM_UDFSr_no");
                    // Overrides match base fields on Sr_No alone. The template id and
                    // SubTemplate_Id filters below narrow them to this template and sub-template.
                    SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF1 WITH (NOLOCK) ON UDF.Sr_No = UDF1.Sr_No");
                    SQLData.AppendLine("AND UDF.Template_ID = " + intTemplateID.ToString());
                    SQLData.AppendLine(" AND ISNULL(UDF.Active_YN, 'Y')='Y' ");
                    SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplateId.ToString() + "'");
                    SQLData.AppendLine("AND UDF1.Active_YN = 'Y'");
                    SQLData.AppendLine(" AND ULM.ULM_Application='" + (Application ?? "").Replace("'", "''") + "'");
                    // This branch also requires ULM_Active_YN = 'Y', a condition the base branch
                    // does not apply.
                    SQLData.AppendLine(" AND  ULM_Active_YN='Y'");
                    SQLData.AppendLine("AND ISNULL(UDF.Tab_Sequence, '') = ''");
                    SQLData.AppendLine("AND ULM.ULM_LayoutStyle='" + (LayoutCode ?? "").Replace("'", "''") + "'");
                    SQLData.AppendLine(") AS UDF");
                    // The join key is the layout sequence. The grid order therefore follows
                    // ULM_LayoutSequence, not Sr_No or TabIndex.
                    SQLData.AppendLine(") UDF ON RN.running_number = UDF.REPORT_SEQUENCE");
                    SQLData.AppendLine("ORDER BY RN.running_number ");



                    dtDealGrid = oConn.GetDataTable(SQLData.ToString());
                    // These modes edit or review an existing record, so the row for iTemplateSrNo
                    // must be loaded before any field values are read.
                    if (UCPMODE == "UCPWFL" | UCPMODE == "UCPFED" | UCPMODE == "UCPORD" | UCPMODE == "UCPPRC" || UCPMODE == "PRDMAK" || UCPMODE == "PRDAMD" || UCPMODE == "DLSADD" || UCPMODE == "FEDMAK" || UCPMODE == "FEDCHK" || UCPMODE == "FEDREJ" || UCPMODE == "UCPUNW" || UCPMODE == "DLSAMD" || UCPMODE == "UNWAMD" || UCPMODE == "UCPREV" || UCPMODE == "PRDCHK" || UCPMODE == "RECADD")
                    {
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT * ");
                        // The record table is addressed as CommonDB.owner.sTemplateCode, so
                        // sTemplateCode is used as a table name here.
                        SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(Username).Append("." + sTemplateCode + " WITH (NOLOCK)");
                        // The record is looked up by SR_No, compared as a quoted literal with
                        // iTemplateSrNo. Only the first returned row is read later.
                        SQLData.AppendLine(" where SR_No = '" + iTemplateSrNo.ToString() + "'");
                        dtInfo = oConn.GetDataTable(SQLData.ToString());
                        // A missing record ends the whole call with null, not a partial field
                        // list.
                        if (dtInfo.Rows.Count <= 0)
                        {
                            return null;
                        }
                    }
                    // The array starts at the grid's row count, and after the loop it has exactly
                    // that length. An empty grid therefore returns a zero-length array, not null.
                    oFieldDetails = new FieldDetails[dtDealGrid.Rows.Count];

                    // Edit rights are fetched only for the record modes. In other modes
                    // dtEditRightInfo stays the empty table created above.
                    if (UCPMODE == "UCPFED" || UCPMODE == "UCPORD" || UCPMODE == "PRDMAK" || UCPMODE == "PRDAMD" || UCPMODE == "UCPPRC" || UCPMODE == "UCPREV" || UCPMODE == "DLSADD" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW" || UCPMODE == "FEDMAK" || UCPMODE == "FEDCHK" || UCPMODE == "FEDREJ" || UCPMODE == "UNWAMD" || UCPMODE == "PRDCHK" || UCPMODE == "UCPWFL" || UCPMODE == "RECADD")
                    {
                        // This list holds the same sixteen modes that loaded dtInfo above.
                        // 'Product' is passed as a fixed argument, and the entity and sub-template
                        // ids go as strings.
                        dtEditRightInfo = DB_GetEditRightInfo(intTemplateID, sQueueId, sEditModeMappedTOWFBMST, sUserGroup, UCPMODE, "Product", LoginId, EntityID.ToString(), SubTemplateId.ToString());
                    }
                    if (dtDealGrid.Rows.Count > 0)
                    {
                        foreach (DataRow drUDF in dtDealGrid.Rows)
                        {
                            // Resizing to I + 1 first shrinks the preallocated array to one slot,
                            // then grows it by one per row, keeping the slots already filled.
                            Array.Resize(ref oFieldDetails, I + 1);
                            oFieldDetails[I] = new FieldDetails();
                            // Padding rows from empty layout positions fail this check. They keep
                            // a bare FieldDetails in their slot, so the returned array stays
                            // aligned with layout positions and includes empty entries.
                            if (!string.IsNullOrEmpty(drUDF["Field_Name"].ToString()))
                            {
                                oFieldDetails[I].DisplayName = drUDF["Field_Display_Name"].ToString();
                                // The trimmed name is the key for the stored-record column lookup
                                // and for the edit-right filter below, so stray spaces around
                                // Field_Name do not break either.
                                oFieldDetails[I].FieldName = drUDF["Field_Name"].ToString().Trim();
                                // DataType keeps its stored casing. The comparisons below
                                // upper-case it.
                                oFieldDetails[I].DataType = drUDF["Field_PelroRio_Type"].ToString();
                                // UCPQEN and UCPMGR always start from template defaults and never
                                // read dtInfo.
                                if (UCPMODE == "UCPQEN" || UCPMODE == "UCPMGR")
                                {
                                    oFieldDetails[I].DefaultValue = drUDF["Field_Default_Value"].ToString();
                                }
                                else if (UCPMODE == "UCPPRC")
                                {
                                    if (drUDF["Clone"].ToString() == "Y")
                                    {
                                        // In UCPPRC, only fields flagged Clone take the stored
                                        // record's value. All others start from the template
                                        // default.
                                        oFieldDetails[I].DefaultValue = dtInfo.Rows[0][oFieldDetails[I].FieldName].ToString();
                                    }
                                    else
                                    {
                                        oFieldDetails[I].DefaultValue = drUDF["Field_Default_Value"].ToString();
                                    }
                                }
                                else
                                {
                                    // In the record modes, the value comes from the stored record.
                                    // The record table must have a column named exactly as
                                    // Field_Name, or the indexer throws.
                                    oFieldDetails[I].DefaultValue = dtInfo.Rows[0][oFieldDetails[I].FieldName].ToString();
                                }
                                // Both date types are reformatted whichever mode supplied the
                                // value. An empty value stays empty.
                                if (oFieldDetails[I].DataType.ToUpper() == "DATETIME" || oFieldDetails[I].DataType.ToUpper() == "DATE")
                                {
                                    if (oFieldDetails[I].DefaultValue != "")
                                    {
                                        // A non-empty date value is parsed with Convert.ToDateTime
                                        // and reformatted through Core_Date. Unparseable text
                                        // throws.
                                        oFieldDetails[I].DefaultValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(oFieldDetails[I].DefaultValue));
                                    }
                                }

                                // The non-record modes take read-only, visibility and mandatory
                                // straight from the template flags.
                                if (UCPMODE == "UCPQEN" || UCPMODE == "UCPMGR" || UCPMODE == "UCPPRC")
                                {
                                    // UCPPRC takes this branch even though it loaded edit rights,
                                    // so in that mode those rows are never consulted. A mode in
                                    // neither list leaves ReadOnly, Visibility and Mandatory
                                    // unset.
                                    oFieldDetails[I].ReadOnly = drUDF["ReadOnly"].ToString();
                                    oFieldDetails[I].Visibility = drUDF["DealEntry"].ToString();
                                    oFieldDetails[I].Mandatory = drUDF["Mandatory"].ToString();
                                }
                                else if (UCPMODE == "UCPFED" | UCPMODE == "UCPORD" | UCPMODE == "PRDMAK" | UCPMODE == "PRDAMD" | UCPMODE == "UCPWFL" || UCPMODE == "DLSADD" || UCPMODE == "UCPREV" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW" || UCPMODE == "FEDMAK" || UCPMODE == "FEDCHK" || UCPMODE == "FEDREJ" || UCPMODE == "UNWAMD" || UCPMODE == "PRDCHK" || UCPMODE == "RECADD")
                                {
                                    // With no edit-right rows, the template's own flags apply. In
                                    // the modes listed below, every field is still forced
                                    // read-only.
                                    if ((dtEditRightInfo == null | dtEditRightInfo.Rows.Count == 0))
                                    {
                                        oFieldDetails[I].Visibility = drUDF["DealEntry"].ToString();
                                        oFieldDetails[I].Mandatory = drUDF["Mandatory"].ToString();
                                        if (UCPMODE == "UCPWFL" || UCPMODE == "DLSADD" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW" || UCPMODE == "FEDREJ" || UCPMODE == "UNWAMD" || UCPMODE == "UCPREV" || UCPMODE == "RECADD")
                                        {
                                            oFieldDetails[I].ReadOnly = "Y";
                                        }
                                        else
                                        {
                                            oFieldDetails[I].ReadOnly = drUDF["ReadOnly"].ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Only the first matching edit-right row is used. The
                                        // field name goes into the filter as a quoted literal, so
                                        // it must match ER_UDF_Field exactly after the Trim above.
                                        if (dtEditRightInfo.Select("ER_UDF_Field = '" + oFieldDetails[I].FieldName + "'").Length > 0)
                                        {
                                            DataRow[] dr = null;
                                            dr = dtEditRightInfo.Select("ER_UDF_Field = '" + oFieldDetails[I].FieldName + "'");
                                            // er_visible_YN holds visibility, read-only and
                                            // mandatory in its first three characters. A value
                                            // shorter than 3 characters makes Substring throw.
                                            oFieldDetails[I].Visibility = dr[0]["er_visible_YN"].ToString().Substring(0, 1);
                                            oFieldDetails[I].ReadOnly = dr[0]["er_visible_YN"].ToString().Substring(1, 1);
                                            oFieldDetails[I].Mandatory = dr[0]["er_visible_YN"].ToString().Substring(2, 1);
                                        }
                                        else
                                        {
                                            oFieldDetails[I].Visibility = drUDF["DealEntry"].ToString();
                                            oFieldDetails[I].Mandatory = drUDF["Mandatory"].ToString();
                                            // When edit rights exist for this context but not for
                                            // this field, the field is forced read-only whatever
                                            // the template says.
                                            oFieldDetails[I].ReadOnly = "Y";
                                        }
                                    }
                                }
                                // CurrentValue starts equal to the resolved default, which is
                                // either the template default or the stored value, depending on
                                // mode.
                                oFieldDetails[I].CurrentValue = oFieldDetails[I].DefaultValue;
                                oFieldDetails[I].SourcingLink = drUDF["Reference"].ToString();
                                oFieldDetails[I].FunctionInputParam = drUDF["Misc5"].ToString();
                                oFieldDetails[I].InterScetionParam = drUDF["Misc3"].ToString();
                                // The lookup asks for InterFace_LInk while the query names the
                                // column Interface_Link. DataRow name lookup falls back to a
                                // case-insensitive match, so the value is found.
                                oFieldDetails[I].InterFaceLInk = drUDF["InterFace_LInk"].ToString();
                                oFieldDetails[I].Color = drUDF["UDF_Color"].ToString();
                                oFieldDetails[I].Label_Width = Convert.ToInt64(drUDF["Label_Width"]);
                                oFieldDetails[I].Column_Width = Convert.ToInt64(drUDF["Column_Width"]);
                                oFieldDetails[I].ApplicationType = drUDF["ApplicationType"].ToString();
                                oFieldDetails[I].CustomTabReference = drUDF["CustomTabReference"].ToString();
                                oFieldDetails[I].UDF_Feature1 = drUDF["UDF_Feature1"].ToString();
                                oFieldDetails[I].UDF_Feature2 = drUDF["UDF_Feature2"].ToString();
                                oFieldDetails[I].ScheduleChk = drUDF["ScheduleChk"].ToString();
                                oFieldDetails[I].Mutation = drUDF["Mutation"].ToString();

                                // A database null converts to an empty string, so a missing image
                                // leaves Image_Data unset instead of failing the byte[] cast.
                                if ((drUDF["Image_Data"] != null) & drUDF["Image_Data"].ToString() != "")
                                {
                                    oFieldDetails[I].Image_Data = (byte[])drUDF["Image_Data"];
                                }

                                // Help text made only of whitespace is treated as no tooltip.
                                if (drUDF["UDF_HelpText"].ToString().Trim() == "")
                                {
                                    oFieldDetails[I].ToolTip = "";
                                }
                                else
                                {
                                    oFieldDetails[I].ToolTip = drUDF["UDF_HelpText"].ToString();
                                }
                                oFieldDetails[I].ControlHeight = drUDF["ControlHeight"].ToString();

                                // The query turns a null UDF_Format into 0, so "0" here means no
                                // format.
                                if (drUDF["UDF_Format"].ToString() == "0")
                                {
                                    oFieldDetails[I].UDF_Format = "";
                                }
                                else
                                {
                                    oFieldDetails[I].UDF_Format = drUDF["UDF_Format"].ToString();
                                }
                                oFieldDetails[I].UDF_FontSize = drUDF["UDF_FontSize"].ToString();
                                oFieldDetails[I].UDF_FontName = drUDF["UDF_FontName"].ToString();
                                // The raw UDF_FontStyle string is passed on alongside the three
                                // flags derived from it.
                                oFieldDetails[I].UDF_FontStyle = drUDF["UDF_FontStyle"].ToString();
                                oFieldDetails[I].Bold = drUDF["Bold"].ToString();
                                oFieldDetails[I].Italic = drUDF["Italic"].ToString();
                                oFieldDetails[I].Underline = drUDF["Underline"].ToString();
                                // TabIndex comes from the layout mapping, not the field
                                // definition.
                                oFieldDetails[I].TabIndex = drUDF["TabIndex"].ToString();

                                if (oFieldDetails[I].DataType != null)
                                {
                                    // Upper-casing lets the case labels match whatever casing the
                                    // type is stored in.
                                    switch (oFieldDetails[I].DataType.ToUpper())
                                    {
                                        // These four types map to a ControlType of the same name.
                                        case "SHARE COLLECTION":
                                            {
                                                oFieldDetails[I].ControlType = "SHARE COLLECTION";
                                                break;
                                            }
                                        case "STATIC BUTTON":
                                            {
                                                oFieldDetails[I].ControlType = "STATIC BUTTON";
                                                break;
                                            }
                                        case "WFL BUTTON":
                                            {
                                                oFieldDetails[I].ControlType = "WFL BUTTON";
                                                break;
                                            }
                                        case "CHECKBOX":
                                            {
                                                oFieldDetails[I].ControlType = "CHECKBOX";
                                                break;
                                            }
                                        // These list-style types pick their control from
                                        // UDF_Feature1 keywords. For example, a CURRENCY field
                                        // whose Feature1 reads 'Show Picker' becomes AUTOCOMPLETE,
                                        // and one with no keyword becomes DROPDOWN.
                                        case "OPTION STRATEGY":
                                        case "CURRENCY":
                                        case "INDEX":
                                        case "CURRENCY PAIR":
                                        case "EXCHANGE":
                                        case "COMMODITY":
                                        case "YES/NO":
                                        case "Y/N":
                                        case "BOOK":
                                        case "COMMON DATA":
                                        case "FREQUENCY":
                                        case "RM":
                                        case "LOGIN":
                                        case "CUSTOMER":
                                        case "COUNTERPARTY":
                                        case "NOTEDEALID":
                                        case "ISSUER":
                                        case "SHARE":
                                            {
                                                // The UDF_Feature1 checks run in this order and the
                                                // first match wins. A value containing both "RAILWAY
                                                // LINE" and "RADIO BUTTON" becomes RAILWAYLINE.
                                                if (oFieldDetails[I].UDF_Feature1.ToUpper().Contains("RAILWAY LINE"))
                                                {
                                                    oFieldDetails[I].ControlType = "RAILWAYLINE";
                                                }
                                                else if (oFieldDetails[I].UDF_Feature1.ToUpper().Contains("RADIO BUTTON"))
                                                {
                                                    oFieldDetails[I].ControlType = "RADIOBUTTONCONTROL";
                                                }
                                                else if (oFieldDetails[I].UDF_Feature1.ToUpper().Contains("HYBRID INPUT"))
                                                {
                                                    oFieldDetails[I].ControlType = "HYBRIDINPUT";
                                                }
                                                else if (oFieldDetails[I].UDF_Feature1.ToUpper().Contains("MULTISELECT DROPDOWN"))
                                                {
                                                    oFieldDetails[I].ControlType = "MULTISELECT";
                                                }
                                                else if (oFieldDetails[I].UDF_Feature1.ToUpper().Contains("SHOW PICKER"))
                                                {
                                                    // With SHOW PICKER, SHARE, ISSUER, CUSTOMER and
                                                    // COUNTERPARTY get dedicated pickers (CUSTOMER maps
                                                    // to CLIENT, COUNTERPARTY to MARKET). The other list
                                                    // types become AUTOCOMPLETE. NOTEDEALID falls to the
                                                    // generic picker.
                                                    switch (oFieldDetails[I].DataType.ToUpper())
                                                    {
                                                        case "SHARE":
                                                            {
                                                                oFieldDetails[I].ControlType = "SHARE";
                                                                break;
                                                            }
                                                        case "ISSUER":
                                                            {
                                                                oFieldDetails[I].ControlType = "ISSUER";
                                                                break;
                                                            }

                                                        case "CUSTOMER":
                                                            {
                                                                oFieldDetails[I].ControlType = "CLIENT";
                                                                break;
                                                            }
                                                        case "COUNTERPARTY":
                                                            {
                                                                oFieldDetails[I].ControlType = "MARKET";
                                                                break;
                                                            }
                                                        case "OPTION STRATEGY":
                                                        case "CURRENCY":
                                                        case "INDEX":
                                                        case "CURRENCY PAIR":
                                                        case "EXCHANGE":
                                                        case "COMMODITY":
                                                        case "YES/NO":
                                                        case "Y/N":
                                                        case "BOOK":
                                                        case "COMMON DATA":
                                                        case "FREQUENCY":
                                                        case "RM":
                                                        case "LOGIN":
                                                            {
                                                                oFieldDetails[I].ControlType = "AUTOCOMPLETE";
                                                                break;
                                                            }

                                                        default:
                                                            {
                                                                oFieldDetails[I].ControlType = "UCPFIELDPICKER";
                                                                break;
                                                            }
                                                    }
                                                }
                                                else if (oFieldDetails[I].UDF_Feature1.ToUpper().Contains("TOGGLE BUTTON"))
                                                {
                                                    // This is reached only when none of the five earlier
                                                    // keywords appear. A Feature1 naming both SHOW
                                                    // PICKER and TOGGLE BUTTON therefore ends as a
                                                    // picker.
                                                    oFieldDetails[I].ControlType = "TOGGLEBUTTON";
                                                }
                                                else
                                                {
                                                    // A list type with no recognised feature keyword
                                                    // defaults to a dropdown.
                                                    oFieldDetails[I].ControlType = "DROPDOWN";
                                                }
                                                break;
                                            }
                                        // TENOR honours only the HYBRID INPUT keyword. Any other
                                        // Feature1 keeps the TENOR control.
                                        case "TENOR":
                                            {
                                                if (oFieldDetails[I].UDF_Feature1.ToUpper().Contains("HYBRID INPUT"))
                                                {
                                                    oFieldDetails[I].ControlType = "HYBRIDINPUT";
                                                }
                                                else
                                                {
                                                    oFieldDetails[I].ControlType = "TENOR";
                                                }
                                                break;
                                            }
                                        // Numeric and text types, FILEPATH and SCHEDULE CSV become
                                        // a text box unless HYBRID INPUT is set. For example,
                                        // INTEGER with an empty Feature1 gives TEXTBOX.
                                        case "NUMBER":
                                        case "AMOUNT":
                                        case "INTEGER":
                                        case "FILEPATH":
                                        case "TEXTAREA":
                                        case "TEXT":
                                        case "LABEL":
                                        case "SCHEDULE CSV":
                                            {
                                                if (oFieldDetails[I].UDF_Feature1.ToUpper().Contains("HYBRID INPUT"))
                                                {
                                                    oFieldDetails[I].ControlType = "HYBRIDINPUT";
                                                }
                                                else
                                                {
                                                    // HYBRID INPUT takes precedence even over LABEL.
                                                    if (oFieldDetails[I].DataType.ToUpper() == "LABEL")
                                                    {
                                                        oFieldDetails[I].ControlType = "LABEL";
                                                    }
                                                    else
                                                    {
                                                        oFieldDetails[I].ControlType = "TEXTBOX";
                                                    }
                                                }
                                                break;
                                            }
                                        // DATE and DATETIME values were already reformatted
                                        // through Core_Date above. Here only the picker type is
                                        // chosen.
                                        case "DATE":
                                            {
                                                oFieldDetails[I].ControlType = "DATEPICKER";
                                                break;
                                            }
                                        case "DATETIME":
                                            {
                                                oFieldDetails[I].ControlType = "DATETIMEPICKER";
                                                break;
                                            }
                                        case "TIME":
                                            {
                                                oFieldDetails[I].ControlType = "TIME";
                                                break;
                                            }
                                        case "IMAGE":
                                            {
                                                oFieldDetails[I].ControlType = "IMAGE";
                                                break;
                                            }
                                        case "FILE":
                                            {
                                                oFieldDetails[I].ControlType = "FILE";
                                                break;
                                            }
                                        case "CHART":
                                            {
                                                oFieldDetails[I].ControlType = "CHART";
                                                // The 3D variant is chosen through the Reference
                                                // column (SourcingLink), not through the data type.
                                                if (oFieldDetails[I].SourcingLink.ToUpper() == "3D CHART")
                                                {
                                                    // For example, a CHART whose Reference reads '3d
                                                    // chart' in any casing becomes 3DCHART. Any other
                                                    // Reference leaves it CHART.
                                                    oFieldDetails[I].ControlType = "3DCHART";
                                                }
                                                break;
                                            }
                                        case "PAYOFF GRAPH":
                                            {
                                                oFieldDetails[I].ControlType = "PAYOFF GRAPH";
                                                break;
                                            }
                                        case "TIMER":
                                            {
                                                oFieldDetails[I].ControlType = "TIMER";
                                                break;
                                            }
                                        case "ANOTHER UCP":
                                        case "HYPER LINK":
                                            {
                                                // The control type copies DataType as stored,
                                                // keeping its original casing rather than the
                                                // upper-cased switch value.
                                                oFieldDetails[I].ControlType = oFieldDetails[I].DataType;
                                                break;
                                            }
                                        case "UCP USER CONTROL":
                                            {
                                                oFieldDetails[I].ControlType = "UCPUSERCONTROL";
                                                break;
                                            }
                                        case "UPLOAD":
                                            {
                                                oFieldDetails[I].ControlType = "UPLOAD";
                                                break;
                                            }
                                        // An unrecognised data type leaves ControlType unset.
                                        default:
                                            {
                                                break;
                                            }
                                    }
                                }
                            }
                            I = I + 1;
                        }
                    }
                    return oFieldDetails;
                }
                else
                {
                    // A missing record table gives null, the same result as a missing layout
                    // mapping or stored record.
                    return null;
                }
            }
            catch (Exception er)
            {
                // The caught exception is rethrown, so no partial array reaches the caller.
                throw er;
            }
            finally
            {
                I = 0;
                LayoutSequence = null;
                dtEditRightInfo = null;
                dtDealGrid = null;
                dtInfo = null;
                // Assigning null to the LayoutCode parameter changes only this method's copy.
                LayoutCode = null;
                // This runs after the return value has been evaluated, so the caller still
                // receives the array.
                oFieldDetails = null;
            }
        }

    }

}
