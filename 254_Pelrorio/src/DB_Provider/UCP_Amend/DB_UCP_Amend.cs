/*
 * Queries the common database for the data behind the amendment screens: field-to-tab mappings,
 * amendment serials with their field-level old and new values, deal-level amendment and unwind
 * entries from the deal log, grid column definitions and visibility fields. The two audit methods
 * each run two queries. First they pick a layout style from the layout override mapping for the
 * template. Then they keep only audited fields whose layout sequence falls inside that style's
 * visible range. Deal amend details and unwind details both go through the same stored procedure,
 * and every method nulls the shared builder and accessor in finally.
 */
namespace PelroRio.DB_Provider.UCP_Amend
{
    using SVCLib.Core.DB;
    using System.Data;
    using System.Text;
    using PelroRio.DataContracts.UCP_Amend;

    #region USING DIRECTIVES

    using System;

    #endregion

    /// <summary>
    /// This file is for DB Access Data for UCP Amend.
    /// </summary>
    internal class DB_UCP_Amend
    {
        /// <summary>
        /// SQL query builder.
        /// </summary>
        private StringBuilder SQLData;

        /// <summary>
        /// DB accessor variable.
        /// </summary>
        private IFINIQDBAccess oConn = null;

        /// <summary>
        /// Gets the Field TAB Mapping details of a template.
        /// </summary>
        /// <returns> List of FieldTabMapping.</returns>
        public DataTable DB_GetFieldTabMappingDetails(string i_templateId)
        {
            // Returns every column of the active mapping rows for the template, with the template
            // id bound as a string parameter.
            try
            {
                DataTable dtResult = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData = new StringBuilder();
                SQLData.AppendLine(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Field_Tab_Mapping with(nolock) ");
                SQLData.AppendLine(" where UFTM_Template_Id= @templateId");
                SQLData.AppendLine(" and UFTM_Active_YN = 'Y' ");

                IDbDataParameter[] Param = new IDbDataParameter[1];
                Param[0] = oConn.GetINParameter("@templateId", i_templateId, DbType.String);
                dtResult = oConn.GetDataTable(SQLData.ToString(), Param);

                return dtResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Gets the list of Audit serials releated to a given NoteMasterID.
        /// </summary>
        /// <param name="i_NoteMasterID">NOTE MASTER ID.</param>
        /// <param name="templateID">TemplateId</param>
        /// <param name="LoginId">LoginId</param>
        /// <param name="EntityID">EntityID</param>
        /// <param name="sUserGroup">sUserGroup</param>
        /// <returns> List of Audit serials.</returns>
        public DataTable DB_GetAuditSerials(string i_NoteMasterID, int templateID, string LoginId, string EntityID, string sUserGroup)
        {
            DataRow[] dr = null;
            DataTable dtOverRide = null;
            DataTable dtResult = new DataTable();
            string LayoutStyle = string.Empty;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                //to get the layout cell override value based on template id
                SQLData = new StringBuilder();
                // Reads the active overrides for the template. The inner join to the audit table
                // repeats each override once per audit row of that template. A template with no
                // audit rows therefore gets no overrides and falls back to SYSTEM. Repeats do not
                // change the outcome, because only the first match is read.
                SQLData.AppendLine("select ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value,ULOM_Mode,ULOM_Application " +
                    " from " + PELRORIO_DBN.Instance().CommonDBName + "..[UCP_layout_Override_Mapping]  ULOM WITH (NOLOCK) inner join " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Audit_AppTable UAA WITH (NOLOCK) " +
                    " on UAA.UAAT_Template_ID =ULOM.ULOM_Template_Id " +
                    "  WHERE ULOM_TEMPLATE_ID=" + templateID.ToString());
                SQLData.AppendLine(" AND ULOM_Active_YN='Y'");

                dtOverRide = oConn.GetDataTable(SQLData.ToString());
                // SYSTEM is the style used when no override level matches.
                LayoutStyle = "SYSTEM";

                if (dtOverRide.Rows.Count > 0)
                {
                    dr = null;
                    // Levels are checked in a fixed order and the first level with any match wins:
                    // Queue rows with mode DEAL DETAILS apply whatever their target value, then
                    // Login, then User Group, then Entity. Within a level, the first row returned
                    // by Select supplies the layout code.
                    dr = dtOverRide.Select("ULOM_Level='Queue'  AND ULOM_Mode IN('DEAL DETAILS')");
                    if (dr.Length > 0)
                    {
                        LayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                    }
                    else
                    {
                        // The login is upper-cased and trimmed before the match, so ' abc ' is
                        // compared as 'ABC', while user group and entity are compared as given. A
                        // null LoginId throws at this point and the catch rethrows.
                        dr = dtOverRide.Select("ULOM_Level='Login' AND ULOM_Target_Value='" + LoginId.ToUpper().Trim() + "'");
                        if (dr.Length > 0)
                        {
                            LayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                        }
                        else
                        {
                            dr = dtOverRide.Select("ULOM_Level='User Group' AND ULOM_Target_Value='" + sUserGroup + "'");
                            if (dr.Length > 0)
                            {
                                LayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                            }
                            else
                            {
                                dr = dtOverRide.Select("ULOM_Level='Entity' AND ULOM_Target_Value='" + EntityID + "'");
                                if (dr.Length > 0)
                                {
                                    LayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                                }
                            }
                        }
                    }
                }

                // A fresh builder and accessor are taken for the main query; the override rows are
                // already held in dtOverRide.
                SQLData = new StringBuilder();
                DataTable dtAmendments = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Each serial is labelled with '#', the serial number, ' At ' and the modification
                // time on a 12-hour clock with an AM/PM marker, so serial 3 reads '#3 At '
                // followed by that time. DISTINCT collapses the many field rows of one amendment
                // into a single entry, unless the serial carries more than one modification time.
                SQLData.AppendLine("  SELECT DISTINCT UAAT_Amend_Serial_No AS SerialNo,"
                    + "'#' + Convert(NVARCHAR, UAAT_Amend_Serial_No) + ' At ' + FORMAT (UAAT_Modified_At, 'dd-MMM-yyyy hh:mm:ss tt')  AS AmendSerial " +
                    " FROM ");
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Audit_AppTable UAA WITH (NOLOCK) ");
                SQLData.Append("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..udf_meta_data UDF WITH (NOLOCK) ON UDF.field_name = UAA.UAAT_Field_Name");
                // A field counts only when its layout sequence is below ColSize times 50 for the
                // template, the resolved style and Deal Entry; with ColSize 2, sequences up to 99
                // qualify. If no mapping row exists, the comparison is against NULL and nothing
                // passes. If more than one row matches, the subquery fails at run time.
                SQLData.AppendLine("   INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping LM WITH (NOLOCK) ON UDF.Sr_No = LM.ULM_UDFSr_no " +
                    " AND UAA.uaat_template_id = UDF.Template_id AND ULM_LayoutSequence < " +
                    "( SELECT ColSize*50 as visibleFieldCount FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping WITH (NOLOCK) " +
                    "WHERE Template_Id='" + templateID.ToString() + "'  AND LayoutStyle=@LayoutStyle AND Application_Type='Deal Entry' ) ");

                SQLData.Append(" WHERE UAAT_NmId = @NoteMasterID ");
                // The fourth character of Field_Visible_YN must be 'Y', and a null Active_YN
                // counts as active.
                SQLData.Append(" AND SUBSTRING(UDF.Field_Visible_YN, 4, 1) = 'Y' AND ISNULL(UDF.Active_YN, 'Y')='Y' ");
                // Adds a single 'All' entry with SerialNo '0' when the note has at least one
                // verified audit row, and UNION keeps it to one row. DB_GetAuditDetails reads
                // serial '0' as no serial filter.
                SQLData.Append(" UNION SELECT '0' AS SerialNo ,'All' AS AmendSerial FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Audit_AppTable WITH (NOLOCK) WHERE UAAT_NmId =  @NoteMasterID AND UAAT_VerifiedYN='Y' ");
                SQLData.Append(" ORDER BY UAA.UAAT_Amend_Serial_No");

                IDbDataParameter[] Param = new IDbDataParameter[2];
                Param[0] = oConn.GetINParameter("@NoteMasterID", i_NoteMasterID, DbType.String);
                // The resolved style is bound here and used by the visible-range subquery.
                Param[1] = oConn.GetINParameter("@LayoutStyle", LayoutStyle, DbType.String);
                dtResult = oConn.GetDataTable(SQLData.ToString(), Param);
                return dtResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Gets the list of Audit details.
        /// </summary>
        /// <param name="oReq">AuditDetails.</param>
        /// <returns> Audit Details.</returns>
        public DataTable DB_GetAuditDetails(SetAuditDetails oReq)
        {
            DataRow[] dr = null;
            DataTable dtOverRide = null;
            DataTable dtResult = new DataTable();
            string LayoutStyle = string.Empty;
            String SHOW_ALL_FIELDS_ON_UCP_AMEND = "";

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // This setting decides whether the visibility-character filter further down is
                // applied.
                SHOW_ALL_FIELDS_ON_UCP_AMEND = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPShowAllMetadataFieldsOnAmendmentTab", 0, "");

                //to get the layout cell override value based on template id
                SQLData = new StringBuilder();
                // Same override query and level order as DB_GetAuditSerials, with the template,
                // login, user group and entity taken from the request; a null LoginId throws at
                // the upper-case call.
                SQLData.AppendLine("select ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value,ULOM_Mode,ULOM_Application " +
                    " from " + PELRORIO_DBN.Instance().CommonDBName + "..[UCP_layout_Override_Mapping]  ULOM WITH (NOLOCK) inner join " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Audit_AppTable UAA WITH (NOLOCK) " +
                    " on UAA.UAAT_Template_ID =ULOM.ULOM_Template_Id " +
                    "  WHERE ULOM_TEMPLATE_ID=" + oReq.templateID);
                SQLData.AppendLine(" AND ULOM_Active_YN='Y'");

                dtOverRide = oConn.GetDataTable(SQLData.ToString());
                LayoutStyle = "SYSTEM";

                if (dtOverRide.Rows.Count > 0)
                {
                    dr = null;
                    dr = dtOverRide.Select("ULOM_Level='Queue'  AND ULOM_Mode IN('DEAL DETAILS')");
                    if (dr.Length > 0)
                    {
                        LayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                    }
                    else
                    {
                        dr = dtOverRide.Select("ULOM_Level='Login' AND ULOM_Target_Value='" + oReq.LoginId.ToUpper().Trim() + "'");
                        if (dr.Length > 0)
                        {
                            LayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                        }
                        else
                        {
                            dr = dtOverRide.Select("ULOM_Level='User Group' AND ULOM_Target_Value='" + oReq.sUserGroup + "'");
                            if (dr.Length > 0)
                            {
                                LayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                            }
                            else
                            {
                                dr = dtOverRide.Select("ULOM_Level='Entity' AND ULOM_Target_Value='" + oReq.EntityID + "'");
                                if (dr.Length > 0)
                                {
                                    LayoutStyle = dr[0]["ULOM_Layout_Code"].ToString();
                                }
                            }
                        }
                    }
                }

                SQLData = new StringBuilder();
                DataTable dtAmendments = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData.AppendLine(" Select ULM_LayoutSequence, UDF.field_display_name,UAA.UAAT_Amend_Serial_No "
                    + ", UAA.UAAT_Field_Name "
                    + ",UAA.UAAT_Old_Value "
                    + ",UAA.UAAT_New_Value "
                    + ",UAA.UAAT_Modified_At "
                    + ",UAA.UAAT_Modified_By"
                    + ",UAA.UAAT_Field_Display_Name"
                    + ",UDF.Field_PelroRio_Type"
                    + ",UDF.Reference"
                    + ",ISNULL(UDF.UDF_Format,0) as UDF_Format"
                    + " FROM ");
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Audit_AppTable UAA WITH (NOLOCK) ");
                SQLData.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..udf_meta_data UDF WITH (NOLOCK) ");
                SQLData.Append(" on UDF.field_name = UAA.UAAT_Field_Name ");


                SQLData.Append(" inner join " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping LM WITH (NOLOCK) ON UDF.Sr_No = LM.ULM_UDFSr_no ");
                SQLData.Append(" and UAA.uaat_template_id=UDF.Template_id ");
                
                SQLData.Append(" AND ULM_LayoutSequence < " +
                    "( SELECT (ColSize*50) AS visibleFieldCount FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping WITH (NOLOCK) " +
                    "WHERE Template_Id='" + oReq.templateID + "'  and LayoutStyle=@LayoutStyle AND Application_Type='Deal Entry' ) ");
               
                // Unlike the serial list, only verified audit rows are returned. The layout
                // mapping row must itself belong to Deal Entry and the resolved style, so fields
                // laid out for other styles drop out even when their sequence is in range.
                SQLData.Append(" WHERE     UAAT_NmId = @NoteMasterID AND UAAT_VerifiedYN='Y' AND ULM_Application = 'Deal Entry' and ULM_LayoutStyle=@LayoutStyle");
                
                // The visibility filter applies when the setting is null, empty or NO in any
                // letter case. Any other value, such as YES, returns fields whatever their fourth
                // visibility character.
                if (SHOW_ALL_FIELDS_ON_UCP_AMEND == null || SHOW_ALL_FIELDS_ON_UCP_AMEND == "" || SHOW_ALL_FIELDS_ON_UCP_AMEND.ToUpper() == "NO")
                    SQLData.Append(" AND SUBSTRING(Field_Visible_YN, 4, 1)= 'Y' ");

                SQLData.Append(" AND ISNULL(UDF.Active_YN, 'Y')='Y' ");
                // Hyperlink fields never appear in the result.
                SQLData.Append(" AND UDF.Field_PelroRio_Type <> 'HYPER LINK' ");

                // Serial '0', the 'All' entry from DB_GetAuditSerials, returns every verified
                // amendment. Any other value is converted to int in SQL, so text such as 'abc'
                // makes the query fail. A null serial is not '0', so the filter is added for it.
                if (oReq.serialNo != "0")
                    SQLData.Append(" and UAAT_Amend_Serial_No = convert(int,@serialNo) ");


                // Rows come grouped by amendment serial, then ordered by field display name.
                SQLData.Append(" order by UAA.UAAT_Amend_Serial_No,UDF.field_display_name ");

                // @serialNo is always bound, even when the query text does not reference it.
                IDbDataParameter[] Param = new IDbDataParameter[3];
                Param[0] = oConn.GetINParameter("@NoteMasterID", oReq.NoteMasterID, DbType.String);
                Param[1] = oConn.GetINParameter("@LayoutStyle", LayoutStyle, DbType.String);
                Param[2] = oConn.GetINParameter("@serialNo", oReq.serialNo, DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Gets the list of Audit serials releated to a given NoteMasterID for Deal_Amend .
        /// </summary>
        /// <param name="i_NoteMasterID">NOTE MASTER ID.</param>
        /// <returns> List of Audit serials.</returns>
        public DataTable DB_GetAuditSerials_DealAmend(string i_NoteMasterID)
        {
            try
            {
                SQLData = new StringBuilder();
                DataTable dtAmendments = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // AmendSerial is '#', the audit id, a space, the deal id, ' At ' and the formatted
                // action time. The NDL_AuditID column is '#' plus the deal id, customer name and
                // audit id joined by ' ~ ', for example '#12 ~ name ~ 345'.
                SQLData.AppendLine("  SELECT DISTINCT NDL_AuditId AS SerialNo,"
                    + "  '#' + Convert(NVARCHAR, NDL_AuditId) "
                    + " +  ' '"
                    + " + Convert(NVARCHAR, NDL_Note_Deal_Id)"
                    + " +  ' At ' + FORMAT (NDL_ActionDoneAt, 'dd-MMM-yyyy hh:mm:ss tt')  AS AmendSerial "
                    + " ,'#' + Convert(NVARCHAR, NDL_Note_Deal_Id) "
                    + " + ' ~ ' + NDL_Customer_Name"
                    + " + ' ~ ' + Convert(NVARCHAR, NDL_AuditID, 113) AS NDL_AuditID FROM  ");
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_deals_log NDL WITH (NOLOCK) ");
                SQLData.Append(" INNER JOIN ");
                // The log is joined to the current deals on note master id and customer name, so
                // log rows whose customer name matches no deal row drop out. DISTINCT removes
                // repeats when several deal rows match.
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals  ND WITH (NOLOCK) ON ND.Note_Master_Id = NDL.NDL_Note_Master_Id and ND.Customer_Name=NDL.NDL_Customer_Name ");
                // Excludes rows flagged 'I' and unwind entries; DB_GetAuditSerials_UnwindAmend
                // lists the unwind entries separately.
                SQLData.Append(" WHERE   NDL.NDL_OldNewFlag <> 'I' AND  NDL_Deal_Status <> 'Unwind' AND NDL_Note_Master_Id  = @NoteMasterID ");

                IDbDataParameter[] Param = new IDbDataParameter[1];
                Param[0] = oConn.GetINParameter("@NoteMasterID", i_NoteMasterID, DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Gets the list of AmendDetails.
        /// </summary>
        /// <param name="oReq">DB_GetAuditDetails_DealAmend.</param>
        /// <returns> Audit Details.</returns>
        internal DataTable DB_GetAuditDetails_DealAmend(SetAuditDetails_DealAmend oReq)
        {
            IDbDataParameter[] Param = new IDbDataParameter[5];

            try
            {
                SQLData = new StringBuilder();
                DataTable dtAmendments = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // All four request values are bound as strings to UCP_Get_Deal_AmendData, the same
                // procedure that DB_GetAuditUnwindDetails calls.
                Param[0] = oConn.GetINParameter("@template_id", oReq.template_id, DbType.String);
                Param[1] = oConn.GetINParameter("@NDL_Note_Deal_Id", oReq.NDL_Note_Deal_Id, DbType.String);
                Param[2] = oConn.GetINParameter("@NDL_AuditID", oReq.NDL_AuditID, DbType.String);
                Param[3] = oConn.GetINParameter("@NDL_Note_Master_Id", oReq.NDL_Note_Master_Id, DbType.String);
                return oConn.GetDataTableFromStProc("UCP_Get_Deal_AmendData", Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Gets Column Name for Deal Amend
        /// </summary>
        /// <param name="TemplateId"></param>
        /// <returns>output</returns>
        public DataTable DB_GetColumnName_DealAmend(string TemplateId)
        {
            try
            {
                SQLData = new StringBuilder();
                DataTable dtAmendments = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Three row sets are stacked with UNION ALL, so duplicates stay, and the sets come
                // in this order: intersection fields, customer grid columns, header fields. The
                // first set takes active Grid intersection fields but leaves out names that are
                // active header mappings of template 1, a fixed id rather than the requested
                // template. Its Type is '' and its Format is '0'.
                SQLData.AppendLine(" select UCIF_Field_Name As  FieldName ,UCIF_Display_Name As DisplayName,'' as Type,'0' As Format from  "
                    + " " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (NOLOCK) where UCIF_Misc1='Grid' and UCIF_Active_YN='Y' ");
                SQLData.AppendLine(" and UCIF_Field_Name not in (select UDM_FieldName from " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_Dealmapping WITH (NOLOCK) where UDM_Template_ID=1 and UDM_Active_YN='Y' and UDM_Type='Header') UNION ALL ");
                // Customer grid columns get the 'NDL_' prefix, so 'Customer_Name' becomes
                // 'NDL_Customer_Name', the naming the deal log columns use in the queries above; a
                // null format becomes 0.
                SQLData.AppendLine(" select 'NDL_'+ UCGM_NoteDeal_Clmn AS FieldName,UCGM_Display_Name AS DisplayName,ucgm_type as Type,ISNULL(UCGM_Format,0) As Format from    "
                    + " " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK) where UCGM_Active_YN='Y' and UCGM_Template_Id= @TemplateId and UCGM_VisibleYN='Y' UNION ALL  ");
                // Header mappings of the requested template, again with an empty type and format
                // '0'.
                SQLData.AppendLine(" select UDM_FieldName AS FieldName,UDM_DisplayName AS DisplayName,'' as Type,'0' As Format from  "
                    + " " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_Dealmapping WITH (NOLOCK) where UDM_Template_ID= @TemplateId and UDM_Active_YN='Y' and UDM_Type='Header' ");

                IDbDataParameter[] Param = new IDbDataParameter[1];
                Param[0] = oConn.GetINParameter("@TemplateId", TemplateId, DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Gets Deal Amend Sp For UnwindAmend Tab
        /// </summary>
        /// <param name="i_NoteMasterID"></param>
        /// <returns>Output</returns>
        public DataTable DB_GetAuditSerials_UnwindAmend(string i_NoteMasterID)
        {
            try
            {
                SQLData = new StringBuilder();
                DataTable dtAmendments = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Lists each unwound deal once, labelled '#', deal id, ' - ', customer name, ' - '
                // and audit id.
                SQLData.AppendLine("  SELECT  Distinct NDL_Note_Deal_Id AS NDL_Note_Deal_Id, "
                    + " '#' + Convert(NVARCHAR, NDL_Note_Deal_Id) "
                    + " + ' - '"
                    + "+ NDL_Customer_Name "
                    + " + ' - ' + Convert(NVARCHAR, NDL_AuditID, 113) AS NDL_AuditID FROM  ");

                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_deals_log WITH (NOLOCK) ");
                // Takes only unwind rows not flagged 'I', the opposite status filter to the one in
                // DB_GetAuditSerials_DealAmend.
                SQLData.Append(" WHERE  NDL_OldNewFlag<>'I'  and ndl_deal_status = 'Unwind'  and  NDL_Note_Master_Id = @NoteMasterID ");

                IDbDataParameter[] Param = new IDbDataParameter[1];
                Param[0] = oConn.GetINParameter("@NoteMasterID", i_NoteMasterID, DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Gets visibility columns based on template id
        /// </summary>
        /// <param name="strTemplateId"></param>
        /// <returns>output</returns>
        public DataTable DB_VisibilityColumns(string strTemplateId)
        {
            try
            {
                SQLData = new StringBuilder();
                DataTable dtvisibilitycolumns = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Returns the field names mapped as 'visibility' for the template's Deal Entry
                // mode.
                SQLData.AppendLine("  SELECT UDM_FieldName FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_Dealmapping WITH (NOLOCK) ");
                SQLData.Append("  WHERE UDM_Template_ID =  @TemplateId AND UDM_Type = 'visibility' and UDM_UCPMode='Deal Entry'  ");

                IDbDataParameter[] Param = new IDbDataParameter[1];
                Param[0] = oConn.GetINParameter("@TemplateId", strTemplateId, DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        ///	Gets the list of Audit Details for Unwind Amend.
        ///	</summary>
        ///	<param name="oReqs">SetAuditUnwindDetails.</param>
        ///	<returns></returns>
        public DataTable DB_GetAuditUnwindDetails(SetAuditUnwindDetails oReqs)
        {
            // Both nested try blocks rethrow and both clear the fields, so the inner finally does
            // the cleanup and the outer one repeats it.
            try
            {
                try
                {
                    SQLData = new StringBuilder();
                    DataTable dtAmendments = new DataTable();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    IDbDataParameter[] Param = new IDbDataParameter[5];
                    // Same parameters and procedure as DB_GetAuditDetails_DealAmend, here taken
                    // from the unwind request.
                    Param[0] = oConn.GetINParameter("@template_id", oReqs.template_id, DbType.String);
                    Param[1] = oConn.GetINParameter("@NDL_Note_Deal_Id", oReqs.NDL_Note_Deal_Id, DbType.String);
                    Param[2] = oConn.GetINParameter("@NDL_AuditID", oReqs.NDL_AuditID, DbType.String);
                    Param[3] = oConn.GetINParameter("@NDL_Note_Master_Id", oReqs.NDL_Note_Master_Id, DbType.String);
                    return oConn.GetDataTableFromStProc("UCP_Get_Deal_AmendData", Param);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    SQLData = null;
                    oConn = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
    }
}
