/*
 * Reads and updates deal, schedule and template data by building SQL Server statement text and
 * running it through an accessor from PELRORIO_DB_FACTORY. The instance holds a connection field,
 * a StringBuilder field and a Username field, and most methods overwrite these when they start, so
 * one instance should not serve overlapping calls. Some queries bind values as parameters; others
 * put values into the text, using EscapeQuotes for string literals. Tables are named as
 * CommonDBName..Table, so each statement uses the default schema of that database. Errors are
 * rethrown, and only DeleteDealData runs its statements inside an explicit transaction.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Text;
using PelroRio.NDLib.Core.Com.Core_Log;
using PelroRio.Services.UCPCTLREST.Common;
using System.Runtime.Serialization.Json;
using PelroRio.DataContracts.UCPCTLREST;
using System.Collections.Generic;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UCPCTLREST
{
    internal class DB_UCPCTL
    {
        #region "Variable Section"

        /// <summary>
        /// Shared statement buffer, replaced at the start of each method that uses it;
        /// DB_Fetch_ExistingNoteMasterIdDetails declares a local of the same name that hides it.
        /// </summary>
        StringBuilder SQLData;
        /// <summary>
        /// Set again on every call; methods with a finally block reset it to null, so no accessor
        /// carries over between those calls.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Schema owner name, set by GetMetadataForTemplateMigration and DeleteDealData, each
        /// falling back to PelroRioApp when the looked-up value is empty.
        /// </summary>
        string Username;
        #endregion
        #region "Database fetching functions"

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Hara
        /// becomes O''Hara; the same doubling escapes quotes in DataTable.Select filter strings. A
        /// null input returns null, which string concatenation then adds as empty text.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Sends two UPDATE statements as one batch and returns the accessor's result. The first
        /// writes RISMode to the note's LipperFeed_YN and clears Product_bundle_At. The second
        /// resets the linked RIS row. Both use an inner join on Template_Sr_No = Sr_No, so a note
        /// with no matching RIS row is changed by neither statement.
        /// </summary>
        internal bool DB_UpdateMangeYNFlag(int NoteMaterId, string RISMode)
        {
            StringBuilder oSB = null;
            try
            {
                oSB = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COMMONDB);

                oSB.AppendLine("UPDATE NM ");
                oSB.AppendLine("SET NM.LipperFeed_YN = '" + EscapeQuotes(RISMode) + "'");
                oSB.AppendLine(", NM.Product_bundle_At = NULL");
                oSB.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH (ROWLOCK)");
                oSB.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..RIS RS WITH (NOLOCK) ON NM.Template_Sr_No = RS.Sr_No");
                oSB.AppendLine("WHERE NM.Note_Master_Id = " + Convert.ToString(NoteMaterId));

                // Blank lines separate the two UPDATE statements within the batch text.
                oSB.AppendLine("\n");

                oSB.AppendLine("UPDATE RS");
                oSB.AppendLine("SET ");

                // Mode "T" clears Manage_YN to NULL; any other value, including an empty one, is
                // stored as the flag itself.
                if (RISMode == "T") { oSB.AppendLine("RS.Manage_YN = NULL"); } else { oSB.AppendLine("RS.Manage_YN = '" + EscapeQuotes(RISMode) + "'"); }

                // Whatever the mode, the RIS row is set to Processmode 'T' and Application_Status
                // 'W'.
                oSB.AppendLine(" , RS.Processmode='T' ,RS.Application_Status='W'");
                // The lock hints are reversed from the first statement: Note_Master is only read
                // here, while RIS is the row being written.
                oSB.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH (NOLOCK)");
                oSB.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..RIS RS WITH (ROWLOCK) ON NM.Template_Sr_No = RS.Sr_No");
                oSB.AppendLine("WHERE NM.Note_Master_Id = " + Convert.ToString(NoteMaterId));

                if (oConn.ExecuteSQL(oSB.ToString()) == true) { return true; } else { return false; }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                oSB = null;
            }
        }


        /// <summary>
        /// Loads one note_master row by id and maps its columns into ProductDetailsRequest objects.
        /// The accessor is opened for RISDB, but the table is qualified with CommonDBName, so the
        /// name decides which database is read. Returns null rather than an empty array when no row
        /// matches.
        /// </summary>
        public ProductDetailsRequest[] DB_Fetch_ExistingNoteMasterIdDetails(string NoteMasterID)
        {
            StringBuilder SQLData = null;

            DataTable dt = null;

            try
            {
                // Placeholder table, replaced by the GetDataTable result below.
                dt = new DataTable("DUMMY");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RISDB);

                List<IDbDataParameter> sqlparam = new List<IDbDataParameter>();


                SQLData = new StringBuilder();

                SQLData.AppendLine(" SELECT ");
                SQLData.AppendLine(" Note_Master_Id,Product_Name,Template_Sr_No,Type,Template_ID, Created_By,Created_At,Entity_ID,Trigger_Amount_Warning,Minimum_Tolerence_Amount,Maximum_Tolerence_Amount,Product_Type_To_Automate,ThresholdAmountForNonAICustomer,Accredited_Investor_YN,PerUnit_Equivalent_Amount,Max_Orders_Per_Product");
                SQLData.AppendLine(" ,Remarks,Hedging_Type,Reference_Number,Template_Instance,RecepieFlag,PreHedged_YN,AssetClass, GFM_Distributors,CutOff_Time,Note_Issuer_Date_Offset,Product_Catagory,Secret_Key1,Note_Product_Rating,Note_Risk_Score,Open_Date,Close_Date,Note_Asset_Class,Note_Scheme_Type,Link_No");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_master NM with (nolock)  WHERE note_master_id = @NoteMasterID");

                // The id arrives as a string but is bound as Int32, so the provider handles the
                // conversion.
                sqlparam.Add(oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.Int32));

                dt = oConn.GetDataTable(SQLData.ToString(), sqlparam.ToArray());

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<ProductDetailsRequest>().ToArray();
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

                oConn = null;
                SQLData = null;
                dt = null;
            }
        }



        /// <summary>
        /// Returns the active schedule rows for every rule of one note. Rule_Schedule and
        /// Rule_Master are listed with commas, and the WHERE clause RM_Id = RS_RM_Id acts as an
        /// inner join.
        /// </summary>
        public DataTable DB_GetScheduleData(long iNoteMasterID, Boolean IsUserFacingYN)
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COMMONDB);
                SQLData = new StringBuilder();

                // Style 106 renders a date as 'dd mon yyyy', and Replace turns it into
                // 'dd-mon-yyyy', for example '05 Mar 2021' becomes '05-Mar-2021'.
                SQLData.AppendLine("SELECT Replace(Convert(VARCHAR(11), CONVERT(DATE, RS_Schedule_Date, 106), 106), ' ', '-') RS_Schedule_Date ");
                SQLData.AppendLine(",Replace(Convert(VARCHAR(11), CONVERT(DATE, RS_Schedule_PreDate, 106), 106), ' ', '-')RS_Schedule_PreDate");

                SQLData.AppendLine(",RM.RM_Description , RS.RS_RM_Id");
                SQLData.AppendLine(",RM.RM_RMDSRC_ID ");

                SQLData.AppendLine(",RM.RM_Seq_No");
                // Sr_No is numbered by RM_Id, not by the final ORDER BY, so the numbers need not
                // rise in output order.
                SQLData.AppendLine(",ROW_NUMBER () over(order by RM_Id) as Sr_No");
                SQLData.AppendLine(",RS.RS_Accrual_StartDate ");
                SQLData.AppendLine(",RS.RS_Accrual_EndDate ");
                SQLData.AppendLine(",RM.RM_Frequency");
                SQLData.AppendLine(",RM.RM_Action_Class");
                SQLData.AppendLine(",RM.User_Facing_event");
                SQLData.AppendLine(",RS.RS_ID ");
                SQLData.AppendLine(",RS.RS_Status ");
                SQLData.AppendLine(",RS.RS_Remarks ");
                SQLData.AppendLine(",RS.RS_Exclude_YN ");
                // A value without a dot gets '.0' appended, so '5' becomes '5.0' while '2.5' is
                // unchanged. For NULL, isnull yields 0, CHARINDEX returns 0, and appending to NULL
                // gives NULL under default settings.
                SQLData.AppendLine(", case CHARINDEX('.',isnull(rm_misc2,0))  when 0 then RM_Misc2 + '.0' else RM_Misc2 end as RM_Misc2,User_Facing_event");

                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS WITH (NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM WITH (NOLOCK)");

                SQLData.AppendLine("where RM.RM_Id = RS.RS_RM_Id");
                SQLData.AppendLine("AND RM_Note_Master_ID='" + iNoteMasterID.ToString() + "'");
                SQLData.AppendLine("AND RS.rs_active_yn='Y'");
                // When false, the rows are not filtered by User_Facing_event.
                if (IsUserFacingYN == true)
                {
                    SQLData.AppendLine("AND RM.User_Facing_event='Y'");
                }
                // Rows are grouped by rule sequence, and the date is converted to DATE so rows
                // sort chronologically within each rule.
                SQLData.AppendLine("ORDER BY RM_Seq_No,CONVERT(DATE, RS.RS_Schedule_Date, 106)");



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
        /// Works in three stages. It reads the template owner name, picks a layout code from the
        /// override mappings, then returns the field metadata for that layout. The result is a
        /// UNION of base fields that have no active override for the subtemplate and the active
        /// override fields themselves.
        /// </summary>
        public DataTable GetMetadataForTemplateMigration(int Template_ID, int SubTemplate_ID, string sUserGroup, string LoginId, int EntityID)
        {
            DataTable dtUDF = null;
            DataTable dt = new DataTable();

            string LayoutCode = string.Empty;
            // Fixed here, so the test below always takes its first branch and filters ULOM_Mode to
            // 'DEAL ENTRY' or 'BOTH'.
            string sApplication = "UCPQEN";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COMMONDB);
                SQLData = new StringBuilder();
                SQLData.AppendLine("select TM_AppUserName from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_ID=" + Template_ID.ToString());
                // Append without a newline: the leading space keeps AND apart from the previous
                // text.
                SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                dt = oConn.GetDataTable(SQLData.ToString());

                // Throws if the template has no active Template_Master row, since row 0 is read
                // without a count check. An empty owner name falls back to PelroRioApp.
                Username = dt.Rows[0].ItemArray[0].ToString();
                if (string.IsNullOrEmpty(Username)) { Username = "PelroRioApp"; }

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COMMONDB);
                // A second accessor runs the mapping query, while oConn is reassigned but not used
                // again.
                IFINIQDBAccess oConnsub = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COMMONDB);

                SQLData = new StringBuilder();
                SQLData.AppendLine("select ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..[UCP_layout_Override_Mapping] WITH (NOLOCK) WHERE ULOM_TEMPLATE_ID=" + Template_ID.ToString());
                SQLData.AppendLine("AND ULOM_Active_YN='Y'");
                SQLData.Append("AND ULOM_Application ='DEAL ENTRY'");
                if (sApplication == "UCPQEN" || sApplication == "UCPPRC" || sApplication == "UCPMGR")
                    SQLData.Append("AND ULOM_Mode in('DEAL ENTRY','BOTH')");
                else
                    SQLData.Append("AND ULOM_Mode in('DEAL DETAILS','BOTH')");
                dtUDF = oConnsub.GetDataTable(SQLData.ToString());

                // SYSTEM stays the layout when no mapping row matches.
                LayoutCode = "SYSTEM";

                // Precedence is Login, then User Group, then Entity, and within a level the first
                // matching row wins. Only the login is upper-cased and trimmed before comparing,
                // e.g. ' abc ' becomes 'ABC'. LoginId must be non-null because ToUpper is called
                // on it.
                if (dtUDF.Rows.Count > 0)
                {
                    DataRow[] dr = null;

                    dr = dtUDF.Select("ULOM_Level='Login' AND ULOM_Target_Value='" + EscapeQuotes(LoginId.ToUpper().Trim()) + "'");
                    if (dr.Length > 0)
                    {
                        LayoutCode = dr[0]["ULOM_Layout_Code"].ToString();
                    }
                    else
                    {
                        dr = dtUDF.Select("ULOM_Level='User Group' AND ULOM_Target_Value='" + EscapeQuotes(sUserGroup) + "'");
                        if (dr.Length > 0)
                        {
                            LayoutCode = dr[0]["ULOM_Layout_Code"].ToString();
                        }
                        else
                        {
                            dr = dtUDF.Select("ULOM_Level='Entity' AND ULOM_Target_Value='" + EntityID.ToString() + "'");
                            if (dr.Length > 0)
                            {
                                LayoutCode = dr[0]["ULOM_Layout_Code"].ToString();
                            }
                        }
                    }

                }

                // The final query uses only LayoutCode and the id arguments; the first two lookups
                // just decide the layout.
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT UDF.Field_Name");
                SQLData.AppendLine(",UDF.Field_Display_Name");
                SQLData.AppendLine(",UDF.Field_PelroRio_Type");
                SQLData.AppendLine(",UDF.Sr_No");
                SQLData.AppendLine(",UDF.Field_Default_Value");
                SQLData.AppendLine(",UDF.Report_Sequence");
                SQLData.AppendLine(",UDF.UDF_HelpText");
                SQLData.AppendLine(",UDF.tab_sequence");
                SQLData.AppendLine(",UDF.UMD_Log_Display_YN");
                SQLData.AppendLine(",UDF.Field_Visible_YN");
                SQLData.AppendLine(",UDF.misc1");
                SQLData.AppendLine(",UDF.misc2");
                SQLData.AppendLine(",UDF.misc3");
                SQLData.AppendLine(",UDF.misc4");
                SQLData.AppendLine(",UDF.misc5");
                SQLData.AppendLine(",UDF.Share_Ref");
                SQLData.AppendLine(",UDF.Template_ID");
                SQLData.AppendLine(",UDF.FPML_Identifier");
                SQLData.AppendLine(",UDF.Index_CoOrdinates");
                SQLData.AppendLine(",UDF.Reference");
                SQLData.AppendLine(",UDF.Copy_Direction");
                SQLData.AppendLine(",UDF.LHS_Shadow_Field");
                SQLData.AppendLine(",UDF.InterFace_Link");
                SQLData.AppendLine(",UDF.Report_Sequence_RFQ");
                SQLData.AppendLine(",UDF.Report_Column_Width");
                SQLData.AppendLine(",UDF.Merge_YN");
                SQLData.AppendLine(",UDF.Report_Header_Filter");
                SQLData.AppendLine(",UDF.UDF_Color");
                // Single flags are cut from Field_Visible_YN: character 1 is ScheduleChk, 2
                // Mandatory, 4 DealEntry and 6 ReadOnly. For 'YNYYNY' that gives Y, N, Y, Y. A
                // shorter string yields empty text for the positions it lacks.
                SQLData.AppendLine(",SUBSTRING(UDF.Field_Visible_YN,2,1)as Mandatory,SUBSTRING(UDF.Field_Visible_YN,4,1)as DealEntry,SUBSTRING(UDF.Field_Visible_YN,6,1)as ReadOnly,SUBSTRING(UDF.Field_Visible_YN,1,1)as ScheduleChk,udf_customtab_reference");

                SQLData.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                SQLData.AppendLine("JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ON ULM_Template_ID = Template_ID and ULM_UDFSr_no = Sr_No ");
                SQLData.AppendLine("WHERE Template_ID = ' " + Template_ID.ToString() + "'");
                SQLData.AppendLine("AND Index_CoOrdinates = 'Deal Entry'");
                SQLData.AppendLine("AND ULM_LayoutStyle='" + EscapeQuotes(LayoutCode) + "'");
                SQLData.AppendLine("AND ULM_Application='Deal Entry'");

                // Drops base fields whose Sr_No has an active override for this template and
                // subtemplate, so the second branch supplies those fields instead.
                SQLData.AppendLine("AND UDF.SR_NO NOT IN (");
                SQLData.AppendLine("SELECT UDF1.Sr_No");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF1 WITH (NOLOCK) ON UDF.Sr_No = UDF1.Sr_No");
                SQLData.AppendLine("AND UDF.Template_ID =" + Template_ID.ToString());
                SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplate_ID.ToString() + "'");
                SQLData.AppendLine("AND ISNULL(UDF1.Active_YN, 'Y')='Y'");
                SQLData.AppendLine(")");

                // UNION, unlike UNION ALL, also removes rows that are identical in both branches.
                SQLData.AppendLine("UNION");


                // UNION pairs columns by position, so this list must stay in the same order as the
                // first branch.
                SQLData.AppendLine("SELECT Field_Name");
                SQLData.AppendLine(",Field_Display_Name");
                SQLData.AppendLine(",Field_PelroRio_Type");
                SQLData.AppendLine(",Sr_No");
                SQLData.AppendLine(",Field_Default_Value");
                SQLData.AppendLine(",Report_Sequence");
                SQLData.AppendLine(",UDF_HelpText");
                SQLData.AppendLine(",tab_sequence");
                SQLData.AppendLine(",UMD_Log_Display_YN");
                SQLData.AppendLine(",Field_Visible_YN");
                SQLData.AppendLine(",misc1");
                SQLData.AppendLine(",misc2");
                SQLData.AppendLine(",misc3");
                SQLData.AppendLine(",misc4");
                SQLData.AppendLine(",misc5");
                SQLData.AppendLine(",Share_Ref");
                SQLData.AppendLine(",Template_ID");
                SQLData.AppendLine(",FPML_Identifier");
                SQLData.AppendLine(",Index_CoOrdinates");
                SQLData.AppendLine(",Reference");
                SQLData.AppendLine(",Copy_Direction");
                SQLData.AppendLine(",LHS_Shadow_Field");
                SQLData.AppendLine(",InterFace_Link");
                SQLData.AppendLine(",Report_Sequence_RFQ");
                SQLData.AppendLine(",Report_Column_Width");
                SQLData.AppendLine(",Merge_YN");
                SQLData.AppendLine(",Report_Header_Filter");
                SQLData.AppendLine(",UDF_Color");
                SQLData.AppendLine(",SUBSTRING(Field_Visible_YN,2,1)as Mandatory,SUBSTRING(Field_Visible_YN,4,1)as DealEntry,SUBSTRING(Field_Visible_YN,6,1)as ReadOnly,SUBSTRING(Field_Visible_YN,1,1)as ScheduleChk,udf_customtab_reference");

                SQLData.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF WITH (NOLOCK)");
                SQLData.AppendLine("JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ON ULM_Template_ID = Template_ID and ULM_UDFSr_no = Sr_No ");
                SQLData.AppendLine("WHERE Template_ID = ' " + Template_ID.ToString() + "'");
                SQLData.AppendLine("AND Index_CoOrdinates = 'Deal Entry'");
                SQLData.AppendLine("AND ULM_LayoutStyle='" + EscapeQuotes(LayoutCode) + "'");
                SQLData.AppendLine("AND ULM_Application='Deal Entry'");

                // A NULL Active_YN counts as active for overrides, as the exclusion list
                // above does.
                SQLData.AppendLine(" AND ISNULL(Active_YN, 'Y')='Y' ");
                SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplate_ID.ToString() + "'");
                // A fresh accessor runs the final query. With no finally block here, oConn still
                // holds the earlier accessor after the method returns.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COMMONDB).GetDataTable(SQLData.ToString());
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists scheme aliases for a template by joining Scheme_Codes to Scheme_Template to
        /// Template_Master. A non-empty Template_ID takes precedence; otherwise rows are matched by
        /// Template_Code, where null is bound as an empty string.
        /// </summary>
        public DataTable GetTempCodenSchemeAlias(string Template_ID, string Template_Code)
        {
            try
            {
                SQLData = new StringBuilder();
                IFINIQDBAccess Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COMMONDB);
                List<IDbDataParameter> sqlparam = new List<IDbDataParameter>();

                SQLData.AppendLine("SELECT Template_Code,Template_Id, HedgingType ");
                SQLData.AppendLine(",Scheme_Alias ");
                SQLData.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes ");
                SQLData.AppendLine("JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ON Scheme_Code = ST_Scheme_Code ");
                SQLData.AppendLine("JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ON Template_Id = ST_Template_ID ");

                if (!string.IsNullOrEmpty(Template_ID))
                {
                    SQLData.AppendLine("WHERE Template_Id = @TemplateID");
                    // The string id is bound as Int32, leaving its conversion to the provider.
                    sqlparam.Add(Conn.GetINParameter("@TemplateID", Template_ID, DbType.Int32));
                }
                else
                {
                    SQLData.AppendLine("WHERE Template_Code = @TemplateCode");
                    sqlparam.Add(Conn.GetINParameter("@TemplateCode", Template_Code ?? string.Empty, DbType.String));
                }


                return Conn.GetDataTable(SQLData.ToString(), sqlparam.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the document-tag rows whose table alias equals Template_Code, skipping empty
        /// TemplateColumn values, sorted by TemplateColumn. The SQL text is written to the file log
        /// first; the bound value is not part of that text.
        /// </summary>
        public DataTable GetDocgenTagAlias(string Template_Code)
        {
            MyLog oLog = null;
            try
            {
                oLog = new MyLog("");
                IFINIQDBAccess Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COMMONDB);
                List<IDbDataParameter> sqlparam = new List<IDbDataParameter>();
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT [TemplateColumn] ");
                SQLData.AppendLine(" ,DATABASE_NAME,TABLE_NAME ,ALIAS_NAME ,DTI_TAG_VALUE ,DTI_DATA_TYPE ");
                // DB_Com_Methods.WNLC() supplies text placed after each table name in the join.
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO " + DB_Com_Methods.WNLC() + " JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS " + DB_Com_Methods.WNLC() + " ON ALIAS_ID = DTI_ALIAS_ID ");
                SQLData.AppendLine(" WHERE TABLE_NAME = @TemplateCode and TemplateColumn<>'' Order by TemplateColumn asc  ");
                sqlparam.Add(Conn.GetINParameter("@TemplateCode", Template_Code ?? string.Empty, DbType.String));
                oLog.writelog(LogType.FILE, "Docgen Tag Alias SQL: " + SQLData.ToString());
                return Conn.GetDataTable(SQLData.ToString(), sqlparam.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oLog = null;
            }
        }

        /// <summary>
        /// Looks up the reference template, template code and entity id by joining the template,
        /// document map, event and product tables. Template name, event name and product name must
        /// all match exactly, and a null argument is bound as an empty string.
        /// </summary>
        public DataTable GetInterfaceTemplatemapping(string Template_Name, string TELVODEX_Event_Name, string Product_Name)
        {
            try
            {
                IFINIQDBAccess Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COMMONDB);
                List<IDbDataParameter> sqlparam = new List<IDbDataParameter>();
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT UCP_Reference_template, TELVODEX_Template_Code, FTDP_Entity_ID ");
                SQLData.AppendLine(" FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_template_master " + DB_Com_Methods.WNLC() + "  ");
                SQLData.AppendLine(" JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Document_Map " + DB_Com_Methods.WNLC() + "  ON TELVODEX_Template_Id = FTDP_Template_ID ");
                SQLData.AppendLine(" JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master EM " + DB_Com_Methods.WNLC() + "  ON em.TELVODEX_Event_Id = FTDP_Event_ID ");
                SQLData.AppendLine(" JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC() + "  ON pc.Product_Id = FTDP_Product_ID ");
                SQLData.AppendLine(" WHERE TELVODEX_Template_Name = @TemplateName ");
                SQLData.AppendLine(" AND TELVODEX_Event_Name = @EventName ");
                SQLData.AppendLine(" AND Product_Name = @ProductName   ");
                sqlparam.Add(Conn.GetINParameter("@TemplateName", Template_Name ?? string.Empty, DbType.String));
                sqlparam.Add(Conn.GetINParameter("@EventName", TELVODEX_Event_Name ?? string.Empty, DbType.String));
                sqlparam.Add(Conn.GetINParameter("@ProductName", Product_Name ?? string.Empty, DbType.String));
                return Conn.GetDataTable(SQLData.ToString(), sqlparam.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
            }
        }

        /// <summary>
        /// Deletes a deal's row from its template table and then runs UCP_Delete_Deal_Data, both in
        /// one transaction. Missing arguments or a non-numeric id throw before any database work
        /// starts.
        /// </summary>
        public bool DeleteDealData(string Note_Master_ID, string Template_Code, long sEntityID)
        {
            IFINIQDBAccess Conn = null;
            try
            {
                if (string.IsNullOrEmpty(Note_Master_ID) || string.IsNullOrEmpty(Template_Code))
                {
                    throw new Exception("Unable to delete the deal data due to insufficient details.");
                }

                long noteMasterId;
                // Parsing to long means only digits reach the SQL text for the note id.
                if (!long.TryParse(Note_Master_ID, out noteMasterId))
                {
                    throw new Exception("Unable to delete the deal data due to an invalid note master id.");
                }

                // The schema owner comes from the entity's UCPAppUserName setting, falling back to
                // PelroRioApp when the setting is empty.
                Username = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", sEntityID, "");
                if (Username == "") { Username = "PelroRioApp"; }

                SQLData = new StringBuilder();
                // The table is addressed as CommonDBName.Username.[Template_Code], and any ] in
                // the code is doubled, so a]b becomes [a]]b]. The row to delete is found through
                // the note's Template_Sr_No.
                SQLData.AppendLine(" delete from   " + PELRORIO_DBN.Instance().CommonDBName + " .").Append(Username)
                        .Append(".[" + Template_Code.Replace("]", "]]") + "] with (rowlock)  where sr_no = ( select Template_Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "  ..Note_Master with (nolock) where Note_Master_Id = " + noteMasterId.ToString() + ") ");

                Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.COMMONDB);
                Conn.BeginTransaction(OnErrorAction.AbortWithException);
                // && short-circuits, so when the DELETE reports failure the procedure is not run
                // and the transaction is rolled back.
                if (Conn.ExecuteSQL(SQLData.ToString()) && Conn.ExecuteSQL("exec dbo.UCP_Delete_Deal_Data " + noteMasterId.ToString()))
                {
                    // The commit happens only after both statements report success.
                    Conn.CommitTransaction(OnErrorAction.AbortWithException, true);
                    return true;
                }
                else
                {
                    Conn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Conn is still null when validation or the config lookup fails, so no rollback is
                // attempted in that case.
                if (Conn != null)
                {
                    Conn.RollBackTransaction(true);
                }
                throw ex;
            }
        }

        #endregion
    }
}
