/*
 * Builds the text of a SQL Server script that copies UCP static access matrix rows into another
 * database as insert-or-update blocks, without running it. DB_Insert_StaticAccessMatrix reads the
 * source rows through DB_GetStaticAccessData and turns each stored id (product, scheme, template,
 * entity) into its code by querying the common database while building. It writes those codes into
 * the script, where subqueries turn them back into ids when the script runs, so ids are looked up
 * by code in the database that runs it. Each source row becomes one IF NOT EXISTS block keyed on
 * USAM_Target_Value, appended to the class field strSQL, and the method returns all blocks behind
 * a header. ToQuotedInList turns stored comma-separated id lists into quoted SQL IN lists for the
 * lookups.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.DataClass.UCPExport
{
    internal partial class DB_UCPExport
    {
        /// <summary>
        /// Returns the whole script as one string. The only database work here is reading: one load
        /// of source rows, one lookup table, one query per non-empty mapped list and one per Entity
        /// row. Blocks follow the order of dtExam, and that order matters when two source rows
        /// share a target value: run in sequence, the first block inserts the row and the second
        /// block then updates that same row. The method uses the class fields strSQL, oConn and
        /// logobj rather than locals.
        /// </summary>
        public string DB_Insert_StaticAccessMatrix()
        {
            try
            {
                // Each call starts from an empty strSQL buffer, so blocks from an earlier call on
                // this instance are not carried into this script.
                strSQL = new StringBuilder();

                // Source rows whose USAM_* columns are read by name below. If a column is missing,
                // the DataRow indexer throws and the exception goes to the catch block, which logs
                // it and rethrows.
                DataTable dtExam = DB_GetStaticAccessData();
                // Every lookup in this method goes through this accessor on the common database:
                // the pTable load and the ExecuteScalar calls inside the loop.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new StringBuilder();

                #region Local variable declaration
                StringBuilder sb = new StringBuilder();
                StringBuilder sbSQL;
                StringBuilder sbSQLNew;

                // Typed object because ExecuteScalar returns object, and later tested with
                // ToString() == "". A filled value is a list of quoted codes such as 'P1','P2',
                // ready to paste inside IN (...). Each branch in the loop assigns every one of
                // these on every row, so no value carries over from the previous row.
                object MappedModules = "";
                object MappedSchemes = "";
                object MappedTemplates = "";
                object MappedMultiUCPTemplates = "";
                object MappedUserControls = "";

                object DefaultMultiUCPTemplate = "";
                object DefaultUserControl = "";

                // TargetValue and TargetValueCode are set and read only for rows whose USAM_Type
                // is "Entity".
                string TargetValue = "";
                string TargetValueCode = "";
                string DefaultModule = "";
                string DefaultScheme = "";
                string DefaultTemplate = "";
                object MappedPostcardTemplates = "";
                object DefaultPostcardTemplate = "";

                // Lookup table for the six default columns, loaded once before the loop so those
                // defaults need no query per row.
                DataTable pTable = new DataTable();
                sbSQLNew = new StringBuilder();
                // Inner joins give one row per product-scheme-template link, so a product or
                // scheme repeats once per linked template and the lookups below take rows[0]. A
                // product, scheme or template with no such link is absent from pTable and resolves
                // to "".
                sbSQLNew.AppendLine("select Product_Id ,Product_Code,Scheme_Code,Scheme_Name,Template_Id,Template_Code");
                sbSQLNew.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC ");
                sbSQLNew.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC ON pc.Product_Id = sc.Misc2 ");
                sbSQLNew.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST on st.ST_Scheme_Code=sc.Scheme_Code ");
                sbSQLNew.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM on TM.Template_id=st.ST_Template_ID ");
                pTable = oConn.GetDataTable(sbSQLNew.ToString());

                #endregion

                foreach (DataRow row in dtExam.Rows)
                {
                    // A null cell is DBNull, whose ToString() is "", so both null and empty take
                    // the "" branch.
                    if (string.IsNullOrEmpty(row["USAM_DefaultModule"].ToString()))
                    {
                        DefaultModule = "";
                    }
                    else
                    {
                        // The value must convert to Int32. A non-numeric value throws
                        // FormatException, which the catch logs and rethrows, so no script is
                        // returned. For example, 7 builds the filter "Product_id =7" and yields
                        // the Product_Code of the first matching row.
                        DataRow[] rows = pTable.Select("Product_id =" + Convert.ToInt32(row["USAM_DefaultModule"]).ToString());
                        if (rows.Length > 0)
                        {
                            DefaultModule = rows[0]["Product_Code"].ToString();
                        }
                        else
                        {
                            DefaultModule = "";
                        }

                    }
                    // The scheme default is carried as Scheme_Name rather than Scheme_Code. The
                    // script turns the name back into a code through Scheme_Codes, and if two
                    // schemes share a name, that subquery returns more than one row and fails when
                    // the script runs.
                    if (string.IsNullOrEmpty(row["USAM_DefaultScheme"].ToString()))
                    {
                        DefaultScheme = "";
                    }
                    else
                    {
                        DataRow[] rows = pTable.Select("Scheme_Code='" + EscapeSqlLiteral(row["USAM_DefaultScheme"]) + "'");
                        if (rows.Length > 0)
                        {
                            DefaultScheme = rows[0]["Scheme_Name"].ToString();
                        }
                        else
                        {
                            DefaultScheme = "";
                        }
                    }
                    // Template ids become Template_Code, and the script maps the code back to
                    // Template_Id. A template with no scheme link is missing from pTable and gives
                    // "".
                    if (string.IsNullOrEmpty(row["USAM_DefaultTemplate"].ToString()))
                    {
                        DefaultTemplate = "";
                    }
                    else
                    {
                        DataRow[] rows = pTable.Select("Template_Id='" + EscapeSqlLiteral(row["USAM_DefaultTemplate"]) + "'");

                        if (rows.Length > 0)
                        {
                            DefaultTemplate = rows[0]["Template_Code"].ToString();
                        }
                        else
                        {
                            DefaultTemplate = "";
                        }
                    }
                    // The multi-UCP, user-control and postcard defaults use the same Template_Id
                    // lookup in pTable as the template default above.
                    if (string.IsNullOrEmpty(row["USAM_DefaultMultiUCPTemplate"].ToString()))
                    {
                        DefaultMultiUCPTemplate = "";
                    }
                    else
                    {
                        DataRow[] rows = pTable.Select("Template_Id='" + EscapeSqlLiteral(row["USAM_DefaultMultiUCPTemplate"]) + "'");

                        if (rows.Length > 0)
                        {
                            DefaultMultiUCPTemplate = rows[0]["Template_Code"].ToString();
                        }
                        else
                        {
                            DefaultMultiUCPTemplate = "";
                        }
                    }
                    if (string.IsNullOrEmpty(row["USAM_DefaultUserControl"].ToString()))
                    {
                        DefaultUserControl = "";
                    }
                    else
                    {
                        DataRow[] rows = pTable.Select("Template_Id='" + EscapeSqlLiteral(row["USAM_DefaultUserControl"]) + "'");

                        if (rows.Length > 0)
                        {
                            DefaultUserControl = rows[0]["Template_Code"].ToString();
                        }
                        else
                        {
                            DefaultUserControl = "";
                        }
                    }
                    if (string.IsNullOrEmpty(row["USAM_DefaultPostcardTemplate"].ToString()))
                    {
                        DefaultPostcardTemplate = "";
                    }
                    else
                    {
                        DataRow[] rows = pTable.Select("Template_Id = '" + EscapeSqlLiteral(row["USAM_DefaultPostcardTemplate"]) + "'");

                        if (rows.Length > 0)
                        {
                            DefaultPostcardTemplate = rows[0]["Template_Code"].ToString();
                        }
                        else
                        {
                            DefaultPostcardTemplate = "";
                        }
                    }

                    #region Mapped Modules
                    // The id list is turned into a code list now. For example, "3,5" becomes the
                    // IN list '3','5'. FOR XML PATH('') joins the matching codes as ",'P1','P2'",
                    // and STUFF(...,1,1,'') removes the leading comma, leaving 'P1','P2'. REPLACE
                    // doubles any quote inside a code so the list stays valid when pasted into the
                    // script below.
                    if (row["USAM_MappedModules"].ToString() == null || row["USAM_MappedModules"].ToString() == "")
                    { MappedModules = ""; }
                    else
                    {
                        sbSQL = new StringBuilder();
                        sbSQL.AppendLine(" declare @MappedProductCode nvarchar(Max)  ");
                        //Base on ID
                        sbSQL.AppendLine(" select @MappedProductCode=STUFF((SELECT ',''' + REPLACE(Product_Code, '''', '''''') +'''' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH (NOLOCK) ");
                        sbSQL.AppendLine(" WHERE product_id in ( " + ToQuotedInList(row["USAM_MappedModules"]) + ") FOR XML PATH('')), 1, 1, '')");
                        sbSQL.AppendLine(" select @MappedProductCode ");
                        MappedModules = oConn.ExecuteScalar(sbSQL.ToString(), "");
                    }
                    #endregion

                    #region Mapped Schemes
                    // Schemes are matched by Scheme_Code but carried as Scheme_Alias, and the
                    // script maps the alias back to Scheme_Code. A scheme is therefore found in
                    // the target database only if its alias exists there.
                    if (row["USAM_MappedSchemes"].ToString() == null || row["USAM_MappedSchemes"].ToString() == "")
                    { MappedSchemes = ""; }
                    else
                    {
                        sbSQL = new StringBuilder();
                        sbSQL.AppendLine(" declare @MappedSchemeCode nvarchar(Max)  ");
                        sbSQL.AppendLine(" select @MappedSchemeCode=STUFF((SELECT ',''' + REPLACE(Scheme_Alias, '''', '''''') +'''' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes WITH (NOLOCK) ");
                        sbSQL.AppendLine(" WHERE Scheme_Code in ( " + ToQuotedInList(row["USAM_MappedSchemes"]) + ") FOR XML PATH('')), 1, 1, '')");
                        sbSQL.AppendLine(" select @MappedSchemeCode ");
                        MappedSchemes = oConn.ExecuteScalar(sbSQL.ToString(), "");
                    }
                    #endregion

                    #region Mapped Templates
                    // Template lists are matched by Template_Id and carried as Template_Code. The
                    // multi-UCP, user-control and postcard lists below use the same query shape on
                    // Template_Master.
                    if (row["USAM_MappedTemplates"].ToString() == null || row["USAM_MappedTemplates"].ToString() == "")
                    { MappedTemplates = ""; }
                    else
                    {
                        sbSQL = new StringBuilder();
                        sbSQL.AppendLine(" declare @MappedTemplateCode nvarchar(Max)  ");
                        sbSQL.AppendLine(" select @MappedTemplateCode=STUFF((SELECT ',''' + REPLACE(Template_Code, '''', '''''')+'''' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK) ");
                        sbSQL.AppendLine(" WHERE Template_Id in ( " + ToQuotedInList(row["USAM_MappedTemplates"]) + ") FOR XML PATH('')), 1, 1, '')");
                        sbSQL.AppendLine(" select @MappedTemplateCode ");
                        MappedTemplates = oConn.ExecuteScalar(sbSQL.ToString(), "");
                    }
                    #endregion

                    #region Mapped Template MultiUCP
                    if (string.IsNullOrEmpty(row["USAM_MappedMultiUCPTemplates"].ToString()))
                    {
                        MappedMultiUCPTemplates = "";
                    }
                    else
                    {
                        sbSQL = new StringBuilder();
                        sbSQL.AppendLine(" declare @MappedTemplateCode nvarchar(Max)  ");
                        sbSQL.AppendLine(" select @MappedTemplateCode=STUFF((SELECT ',''' + REPLACE(Template_Code, '''', '''''')+'''' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK) ");
                        sbSQL.AppendLine(" WHERE Template_Id in ( " + ToQuotedInList(row["USAM_MappedMultiUCPTemplates"]) + ") FOR XML PATH('')), 1, 1, '')");
                        sbSQL.AppendLine(" select @MappedTemplateCode ");
                        MappedMultiUCPTemplates = oConn.ExecuteScalar(sbSQL.ToString(), "");
                    }
                    #endregion

                    #region Mapped User Controls
                    // The source column is singular, USAM_MappedUserControl, and matches the
                    // insert column of the same name.
                    if (string.IsNullOrEmpty(row["USAM_MappedUserControl"].ToString()))
                    {
                        MappedUserControls = "";
                    }
                    else
                    {
                        sbSQL = new StringBuilder();
                        sbSQL.AppendLine(" declare @MappedTemplateCode nvarchar(Max)  ");
                        sbSQL.AppendLine(" select @MappedTemplateCode=STUFF((SELECT ',''' + REPLACE(Template_Code, '''', '''''')+'''' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK) ");
                        sbSQL.AppendLine(" WHERE Template_Id in ( " + ToQuotedInList(row["USAM_MappedUserControl"]) + ") FOR XML PATH('')), 1, 1, '')");
                        sbSQL.AppendLine(" select @MappedTemplateCode ");
                        MappedUserControls = oConn.ExecuteScalar(sbSQL.ToString(), "");
                    }
                    #endregion

                    #region Mapped Postcard Templates
                    if (string.IsNullOrEmpty(row["USAM_MappedPostcardTemplates"].ToString()))
                    {
                        MappedPostcardTemplates = "";
                    }
                    else
                    {
                        sbSQL = new StringBuilder();
                        sbSQL.AppendLine(" declare @MappedPostcardTemplateCodes nvarchar(Max) ");
                        sbSQL.AppendLine(" select @MappedPostcardTemplateCodes = STUFF((SELECT ',''' + REPLACE(Template_Code, '''', '''''') + '''' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK)");
                        sbSQL.AppendLine(" WHERE Template_Id in ( " + ToQuotedInList(row["USAM_MappedPostcardTemplates"]) + ") FOR XML PATH('')), 1, 1, '')");
                        sbSQL.AppendLine(" select @MappedPostcardTemplateCodes ");
                        MappedPostcardTemplates = oConn.ExecuteScalar(sbSQL.ToString(), "");
                    }
                    #endregion

                    // Exact, case-sensitive comparison, so any other spelling of "Entity" falls to
                    // the plain-value branch. Every "~" is stripped before the id lookup, so
                    // "~12~" is looked up as entity_id '12'. If no entity matches,
                    // Convert.ToString returns "" and the script searches for entity_code ''.
                    if (row["USAM_Type"].ToString() == "Entity")
                    {
                        sbSQL = new StringBuilder();
                        TargetValue = row["USAM_Target_Value"].ToString().Replace("~", "");
                        sbSQL.AppendLine(" select entity_code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH (NOLOCK) ");
                        sbSQL.AppendLine(" WHERE entity_id = '" + TargetValue.Replace("'", "''") + "'");
                        TargetValueCode = Convert.ToString(oConn.ExecuteScalar(sbSQL.ToString(), ""));
                        // The existing-row check resolves the entity id from its code in the
                        // database that runs the script, so the target value stored there is that
                        // database's id and carries no "~".
                        strSQL.AppendLine("  IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Static_Access_Matrix WITH(NOLOCK) WHERE  USAM_Target_Value =(select CONVERT(nvarchar, entity_id ) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH (NOLOCK) WHERE entity_code = '" + EscapeSqlLiteral(TargetValueCode.ToString()) + "'))");
                    }
                    else
                    {
                        // Other types are matched on the raw stored target value, including any
                        // "~", with quotes doubled.
                        strSQL.Append("  IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Static_Access_Matrix WITH(NOLOCK) WHERE  USAM_Target_Value ='" + EscapeSqlLiteral(row["USAM_Target_Value"]) + "')");
                    }

                    // Ends the IF line. After the Append on the plain-value branch it supplies the
                    // line break; after the AppendLine on the Entity branch it adds a blank line.
                    strSQL.AppendLine("");
                    strSQL.AppendLine("   BEGIN  ");
                    // The column list and the SELECT values from the next lines on pair up by
                    // position. Adding a column means adding it here, in the value list at the
                    // same place, and in the Update SET list.
                    strSQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Static_Access_Matrix (");
                    strSQL.AppendLine(" USAM_ButtonVisiblity ");
                    strSQL.AppendLine(" ,USAM_HedgingTypeVisiblity ");
                    strSQL.AppendLine(" ,USAM_DefaultHedgingType ");
                    strSQL.AppendLine(" ,USAM_DraftButtonColor ");
                    strSQL.AppendLine(" ,USAM_SaveButtonColor ");
                    strSQL.AppendLine(" ,USAM_RepriceButtonColor ");
                    strSQL.AppendLine(" ,USAM_SimulationButtonColor ");
                    strSQL.AppendLine(" ,application_group ");
                    strSQL.AppendLine(" ,USAM_ButtonReadOnly ");
                    strSQL.AppendLine(" ,USAM_MappedModules ");
                    strSQL.AppendLine(" ,USAM_MappedSchemes ");
                    strSQL.AppendLine(" ,USAM_MappedTemplates ");
                    strSQL.AppendLine(" ,USAM_ButtonDraftCaption ");
                    strSQL.AppendLine(" ,USAM_ButtonSaveCaption ");
                    strSQL.AppendLine(" ,USAM_ButtonRepriceCaption ");
                    strSQL.AppendLine(" ,USAM_ButtonSimulationCaption ");
                    strSQL.AppendLine(" ,USAM_LabelModuleText ");
                    strSQL.AppendLine(" ,USAM_LabelAssetText ");
                    strSQL.AppendLine(" ,USAM_LabelProductText ");
                    strSQL.AppendLine(" ,USAM_CreatedAt ");
                    strSQL.AppendLine(" ,USAM_CreatedBy ");
                    strSQL.AppendLine(" ,USAM_ActiveYN ");
                    strSQL.AppendLine(" ,USAM_ModifiedBy ");
                    strSQL.AppendLine(" ,USAM_ModifiedAt ");
                    strSQL.AppendLine(" ,USAM_EntityLabelName ");
                    strSQL.AppendLine(" ,USAM_ModuleLabelName ");
                    strSQL.AppendLine(" ,USAM_SchemeLabelName ");
                    strSQL.AppendLine(" ,USAM_TemplateLabelName ");
                    strSQL.AppendLine(" ,USAM_HedgingTypeLabelName ");
                    strSQL.AppendLine(" ,USAM_LabelEntityText ");
                    strSQL.AppendLine(" ,USAM_LabelHedgingTypeText ");
                    strSQL.AppendLine(" ,USAM_LabelSubTemplateText ");
                    strSQL.AppendLine(" ,USAM_ShowRemark ");
                    strSQL.AppendLine(" ,USAM_DefaultModule ");
                    strSQL.AppendLine(" ,USAM_DefaultScheme ");
                    strSQL.AppendLine(" ,USAM_DefaultTemplate ");
                    strSQL.AppendLine(" ,USAM_ButtonSequence ");
                    strSQL.AppendLine(" ,USAM_LabelReadOnly ");
                    strSQL.AppendLine(" ,USAM_LabelVisibility ");
                    strSQL.AppendLine(" ,USAM_ShowPayoffGraph ");
                    strSQL.AppendLine(" ,USAM_ShowTabsVisibility ");
                    strSQL.AppendLine(" ,USAM_ButtonClearCaption ");
                    strSQL.AppendLine(" ,USAM_DefaultMultiUCPTemplate ");
                    strSQL.AppendLine(" ,USAM_MappedMultiUCPTemplates ");
                    strSQL.AppendLine(" ,USAM_MappedUserControl ");
                    strSQL.AppendLine(" ,USAM_DefaultUserControl ");
                    strSQL.AppendLine(" ,USAM_MappedPostcardTemplates ");
                    strSQL.AppendLine(" ,USAM_DefaultPostcardTemplate ");
                    strSQL.AppendLine(" ,USAM_Type ");
                    strSQL.AppendLine(" ,USAM_Target_Value ");
                    strSQL.AppendLine(" ,USAM_ShowPelroRioLogo ");

                    strSQL.AppendLine(") ");
                    // Each value position holds a quoted literal, getdate() or a scalar subquery
                    // that resolves a code to an id.
                    strSQL.AppendLine("SELECT");

                    strSQL.AppendLine("'" + EscapeSqlLiteral(row["USAM_ButtonVisiblity"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_HedgingTypeVisiblity"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_DefaultHedgingType"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_DraftButtonColor"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_SaveButtonColor"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_RepriceButtonColor"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_SimulationButtonColor"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["application_group"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ButtonReadOnly"]) + "'");
                    // An empty list is written as ''. Otherwise a subquery rebuilds the id list
                    // from codes in the target database. For example, 'P1','P2' becomes "3,5", or
                    // whatever ids those codes have there. Codes with no match drop out, and if
                    // none match the subquery gives NULL.
                    if (MappedModules.ToString() == "")
                    { strSQL.Append(",''"); }
                    else { strSQL.AppendLine(",(" + "select STUFF(( SELECT ',' + CONVERT(nvarchar, product_id )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(NOLOCK) where Product_Code in (" + MappedModules + ") FOR XML PATH('') ), 1, 1, '')" + ")"); }

                    if (MappedSchemes.ToString() == "")
                    { strSQL.Append(",''"); }
                    else { strSQL.AppendLine(",(" + "select STUFF(( SELECT ',' + CONVERT(nvarchar, Scheme_Code )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes WITH(NOLOCK) where Scheme_Alias in (" + MappedSchemes + ") FOR XML PATH('') ), 1, 1, '')" + ")"); }

                    if (MappedTemplates.ToString() == "")
                    { strSQL.Append(",''"); }
                    else { strSQL.AppendLine(",(" + "select STUFF(( SELECT ',' + CONVERT(nvarchar, Template_Id )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(NOLOCK) where Template_Code in (" + MappedTemplates + ") FOR XML PATH('') ), 1, 1, '')" + ")"); }
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ButtonDraftCaption"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ButtonSaveCaption"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ButtonRepriceCaption"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ButtonSimulationCaption"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_LabelModuleText"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_LabelAssetText"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_LabelProductText"]) + "'");
                    // The created and modified times come from getdate() when the script runs, not
                    // when it is built, and both user columns are the fixed value 'SYSTEM'.
                    strSQL.AppendLine(",getdate()");
                    strSQL.Append(",'SYSTEM'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ActiveYN"]) + "'");
                    strSQL.Append(",'SYSTEM'");
                    strSQL.Append(",getdate()");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_EntityLabelName"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ModuleLabelName"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_SchemeLabelName"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_TemplateLabelName"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_HedgingTypeLabelName"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_LabelEntityText"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_LabelHedgingTypeText"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_LabelSubTemplateText"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ShowRemark"]) + "'");
                    // If the default code is "" or absent in the target database, this subquery
                    // gives NULL and NULL is stored. If more than one row has that code, the
                    // statement fails when the script runs.
                    strSQL.Append(",(select Product_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class where Product_Code ='" + EscapeSqlLiteral(DefaultModule) + "' )");
                    strSQL.Append(",(select Scheme_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes where Scheme_Name ='" + EscapeSqlLiteral(DefaultScheme) + "' )");
                    strSQL.Append(",(select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where Template_Code ='" + EscapeSqlLiteral(DefaultTemplate) + "' )");

                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ButtonSequence"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_LabelReadOnly"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_LabelVisibility"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ShowPayoffGraph"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ShowTabsVisibility"]) + "'");
                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ButtonClearCaption"]) + "'");
                    // The multi-UCP default is looked up by Template_Code, the same way as the
                    // template default.
                    strSQL.Append(",(select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where Template_Code ='" + EscapeSqlLiteral(DefaultMultiUCPTemplate) + "' )");
                    if (MappedMultiUCPTemplates.ToString() == "")
                    { strSQL.Append(",''"); }
                    else { strSQL.AppendLine(",(" + "select STUFF(( SELECT ',' + CONVERT(nvarchar, Template_Id )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(NOLOCK) where Template_Code in (" + MappedMultiUCPTemplates + ") FOR XML PATH('') ), 1, 1, '')" + ")"); }

                    if (MappedUserControls.ToString() == "")
                    { strSQL.Append(",''"); }
                    else { strSQL.AppendLine(",(" + "select STUFF(( SELECT ',' + CONVERT(nvarchar, Template_Id )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(NOLOCK) where Template_Code in (" + MappedUserControls + ") FOR XML PATH('') ), 1, 1, '')" + ")"); }
                    strSQL.Append(",(select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where Template_Code ='" + EscapeSqlLiteral(DefaultUserControl) + "' )");

                    // The postcard list follows the same ''-or-subquery rule as the other mapped
                    // lists.
                    if (MappedPostcardTemplates.ToString() == "")
                    {
                        strSQL.Append(",''");
                    }
                    else
                    {
                        strSQL.AppendLine(",(" + "select STUFF(( SELECT ',' + CONVERT(nvarchar, Template_Id) + '' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK) where Template_Code in (" + MappedPostcardTemplates + ") FOR XML PATH('')), 1, 1, '')" + ")");
                    }
                    strSQL.Append(",(select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where Template_Code = '" + EscapeSqlLiteral(DefaultPostcardTemplate) + "' )");

                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_Type"]) + "'");
                    // Entity rows store the entity id found by code in the database that runs the
                    // script, converted to nvarchar. Other rows store the source value as is.
                    if (row["USAM_Type"].ToString() == "Entity")
                    {
                        strSQL.AppendLine(",(select CONVERT(nvarchar, entity_id ) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH (NOLOCK) WHERE entity_code = '" + EscapeSqlLiteral(TargetValueCode.ToString()) + "')");
                    }
                    else
                    {
                        strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_Target_Value"]) + "'");
                    }

                    strSQL.AppendLine(",'" + EscapeSqlLiteral(row["USAM_ShowPelroRioLogo"]) + "'");
                    // The echo prints the raw source target value, including any "~", even for
                    // Entity rows.
                    strSQL.AppendLine("Print 'UCP_Static_Access_Matrix " + EscapeSqlLiteral(row["USAM_Target_Value"]) + " inserted successfully'"); //echo
                    strSQL.AppendLine("");
                    strSQL.AppendLine("End  ");
                    strSQL.AppendLine("Else");
                    strSQL.AppendLine("BEGIN");
                    strSQL.AppendLine(" Print 'UCP_Static_Access_Matrix  " + EscapeSqlLiteral(row["USAM_Target_Value"]) + " already exist'");// echo
                    // The existing-row branch writes the same columns and value expressions as the
                    // insert. That includes USAM_CreatedAt and USAM_CreatedBy, so running the
                    // script resets them on rows that already exist.
                    strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Static_Access_Matrix");

                    strSQL.AppendLine("Set");

                    strSQL.AppendLine("USAM_ButtonVisiblity='" + EscapeSqlLiteral(row["USAM_ButtonVisiblity"]) + "'");
                    strSQL.AppendLine(",USAM_HedgingTypeVisiblity='" + EscapeSqlLiteral(row["USAM_HedgingTypeVisiblity"]) + "'");
                    strSQL.AppendLine(",USAM_DefaultHedgingType='" + EscapeSqlLiteral(row["USAM_DefaultHedgingType"]) + "'");
                    strSQL.AppendLine(",USAM_DraftButtonColor='" + EscapeSqlLiteral(row["USAM_DraftButtonColor"]) + "'");
                    strSQL.AppendLine(",USAM_SaveButtonColor='" + EscapeSqlLiteral(row["USAM_SaveButtonColor"]) + "'");
                    strSQL.AppendLine(",USAM_RepriceButtonColor='" + EscapeSqlLiteral(row["USAM_RepriceButtonColor"]) + "'");
                    strSQL.AppendLine(",USAM_SimulationButtonColor='" + EscapeSqlLiteral(row["USAM_SimulationButtonColor"]) + "'");
                    strSQL.AppendLine(",USAM_ButtonReadOnly='" + EscapeSqlLiteral(row["USAM_ButtonReadOnly"]) + "'");
                    strSQL.AppendLine(",application_group='" + EscapeSqlLiteral(row["application_group"]) + "'");

                    // The column and its subquery are chained as AppendLine, Append, AppendLine,
                    // so the subquery sits on its own line inside the brackets. Empty lists write
                    // '' instead.
                    if (MappedModules.ToString() == "")
                    { strSQL.AppendLine(",USAM_MappedModules=''"); }
                    else { strSQL.AppendLine(",USAM_MappedModules=(").Append("select STUFF(( SELECT ',' + CONVERT(nvarchar, product_id )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(NOLOCK) where Product_Code in (" + MappedModules + ") FOR XML PATH('') ), 1, 1, '')").AppendLine(")"); }

                    if (MappedSchemes.ToString() == "")
                    { strSQL.AppendLine(",USAM_MappedSchemes=''"); }
                    else { strSQL.AppendLine(",USAM_MappedSchemes=(").Append("select STUFF(( SELECT ',' + CONVERT(nvarchar, Scheme_Code )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes WITH(NOLOCK) where Scheme_Alias in (" + MappedSchemes + ") FOR XML PATH('') ), 1, 1, '')").AppendLine(")"); }

                    if (MappedTemplates.ToString() == "")
                    { strSQL.AppendLine(",USAM_MappedTemplates=''"); }
                    else { strSQL.AppendLine(",USAM_MappedTemplates=(").Append("select STUFF(( SELECT ',' + CONVERT(nvarchar, Template_Id )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(NOLOCK) where Template_Code in (" + MappedTemplates + ") FOR XML PATH('') ), 1, 1, '')").AppendLine(")"); }

                    strSQL.AppendLine(",USAM_ButtonDraftCaption='" + EscapeSqlLiteral(row["USAM_ButtonDraftCaption"]) + "'");
                    strSQL.AppendLine(",USAM_ButtonSaveCaption='" + EscapeSqlLiteral(row["USAM_ButtonSaveCaption"]) + "'");
                    strSQL.AppendLine(",USAM_ButtonRepriceCaption='" + EscapeSqlLiteral(row["USAM_ButtonRepriceCaption"]) + "'");
                    strSQL.AppendLine(",USAM_ButtonSimulationCaption='" + EscapeSqlLiteral(row["USAM_ButtonSimulationCaption"]) + "'");
                    strSQL.AppendLine(",USAM_LabelModuleText='" + EscapeSqlLiteral(row["USAM_LabelModuleText"]) + "'");
                    strSQL.AppendLine(",USAM_LabelAssetText='" + EscapeSqlLiteral(row["USAM_LabelAssetText"]) + "'");
                    strSQL.AppendLine(",USAM_LabelProductText='" + EscapeSqlLiteral(row["USAM_LabelProductText"]) + "'");
                    strSQL.AppendLine(",USAM_CreatedAt=getdate() ");
                    strSQL.AppendLine(",USAM_CreatedBy='SYSTEM'");
                    strSQL.AppendLine(",USAM_ActiveYN='" + EscapeSqlLiteral(row["USAM_ActiveYN"]) + "'");
                    strSQL.AppendLine(",USAM_ModifiedBy='SYSTEM'");
                    strSQL.AppendLine(",USAM_ModifiedAt=getdate()");
                    strSQL.AppendLine(",USAM_EntityLabelName='" + EscapeSqlLiteral(row["USAM_EntityLabelName"]) + "'");
                    strSQL.AppendLine(",USAM_ModuleLabelName='" + EscapeSqlLiteral(row["USAM_ModuleLabelName"]) + "'");
                    strSQL.AppendLine(",USAM_SchemeLabelName='" + EscapeSqlLiteral(row["USAM_SchemeLabelName"]) + "'");
                    strSQL.AppendLine(",USAM_TemplateLabelName='" + EscapeSqlLiteral(row["USAM_TemplateLabelName"]) + "'");
                    strSQL.AppendLine(",USAM_HedgingTypeLabelName='" + EscapeSqlLiteral(row["USAM_HedgingTypeLabelName"]) + "'");
                    strSQL.AppendLine(",USAM_LabelEntityText='" + EscapeSqlLiteral(row["USAM_LabelEntityText"]) + "'");
                    strSQL.AppendLine(",USAM_LabelHedgingTypeText='" + EscapeSqlLiteral(row["USAM_LabelHedgingTypeText"]) + "'");
                    strSQL.AppendLine(",USAM_LabelSubTemplateText='" + EscapeSqlLiteral(row["USAM_LabelSubTemplateText"]) + "'");
                    strSQL.AppendLine(",USAM_ShowRemark='" + EscapeSqlLiteral(row["USAM_ShowRemark"]) + "'");
                    strSQL.AppendLine(",USAM_DefaultModule=(select Product_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class where Product_Code ='" + EscapeSqlLiteral(DefaultModule) + "' )");
                    strSQL.AppendLine(",USAM_DefaultScheme=(select Scheme_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes where Scheme_Name ='" + EscapeSqlLiteral(DefaultScheme) + "' )");
                    strSQL.AppendLine(",USAM_DefaultTemplate=(select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where Template_Code ='" + EscapeSqlLiteral(DefaultTemplate) + "' )");
                    strSQL.AppendLine(",USAM_ButtonSequence='" + EscapeSqlLiteral(row["USAM_ButtonSequence"]) + "'");
                    strSQL.AppendLine(",USAM_LabelReadOnly='" + EscapeSqlLiteral(row["USAM_LabelReadOnly"]) + "'");
                    strSQL.AppendLine(",USAM_LabelVisibility='" + EscapeSqlLiteral(row["USAM_LabelVisibility"]) + "'");
                    strSQL.AppendLine(",USAM_ShowPayoffGraph='" + EscapeSqlLiteral(row["USAM_ShowPayoffGraph"]) + "'");
                    strSQL.AppendLine(",USAM_ShowTabsVisibility='" + EscapeSqlLiteral(row["USAM_ShowTabsVisibility"]) + "'");
                    strSQL.AppendLine(",USAM_ButtonClearCaption='" + EscapeSqlLiteral(row["USAM_ButtonClearCaption"]) + "'");
                    strSQL.AppendLine(",USAM_DefaultMultiUCPTemplate=(select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where Template_Code ='" + EscapeSqlLiteral(DefaultMultiUCPTemplate) + "' )");

                    if (MappedMultiUCPTemplates.ToString() == "")
                    { strSQL.AppendLine(",USAM_MappedMultiUCPTemplates=''"); }
                    else { strSQL.AppendLine(",USAM_MappedMultiUCPTemplates=(").Append("select STUFF(( SELECT ',' + CONVERT(nvarchar, Template_Id )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(NOLOCK) where Template_Code in (" + MappedMultiUCPTemplates + ") FOR XML PATH('') ), 1, 1, '')").AppendLine(")"); }

                    if (MappedUserControls.ToString() == "")
                    { strSQL.AppendLine(",USAM_MappedUserControl=''"); }
                    else { strSQL.AppendLine(",USAM_MappedUserControl=(").Append("select STUFF(( SELECT ',' + CONVERT(nvarchar, Template_Id )+'' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(NOLOCK) where Template_Code in (" + MappedUserControls + ") FOR XML PATH('') ), 1, 1, '')").AppendLine(")"); }

                    strSQL.AppendLine(",USAM_DefaultUserControl=(select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where Template_Code ='" + EscapeSqlLiteral(DefaultUserControl) + "' )");

                    if (MappedPostcardTemplates.ToString() == "")
                    {
                        strSQL.AppendLine(",USAM_MappedPostcardTemplates = ''");
                    }
                    else
                    {
                        strSQL.AppendLine(",USAM_MappedPostcardTemplates = (").Append("select STUFF(( SELECT ',' + CONVERT(nvarchar, Template_Id) + '' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK) where Template_Code in (" + MappedPostcardTemplates + ") FOR XML PATH('')), 1, 1, '')").AppendLine(")");
                    }
                    strSQL.AppendLine(",USAM_DefaultPostcardTemplate = (select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where Template_Code = '" + EscapeSqlLiteral(DefaultPostcardTemplate) + "' )");
                    strSQL.AppendLine(",USAM_Type='" + EscapeSqlLiteral(row["USAM_Type"]) + "'");
                    strSQL.AppendLine(",USAM_ShowPelroRioLogo='" + EscapeSqlLiteral(row["USAM_ShowPelroRioLogo"]) + "'");

                    // USAM_Target_Value is set to the same expression the WHERE clause matches, so
                    // its value does not change. The update touches every row with that target
                    // value, not just one.
                    if (row["USAM_Type"].ToString() == "Entity")
                    {
                        strSQL.AppendLine(",USAM_Target_Value=(select CONVERT(nvarchar, entity_id ) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH(NOLOCK) WHERE entity_code = '" + EscapeSqlLiteral(TargetValueCode.ToString()) + "')");
                        strSQL.AppendLine("Where USAM_Target_Value=(select CONVERT(nvarchar, entity_id ) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH(NOLOCK) WHERE entity_code = '" + EscapeSqlLiteral(TargetValueCode.ToString()) + "')");
                    }
                    else
                    {
                        strSQL.AppendLine(",USAM_Target_Value='" + EscapeSqlLiteral(row["USAM_Target_Value"]) + "'");
                        strSQL.AppendLine("Where USAM_Target_Value='" + EscapeSqlLiteral(row["USAM_Target_Value"]) + "'");
                    }
                    strSQL.AppendLine("End");

                }
                // The header prints a start message, then a comment stamped with the build
                // machine's local time in the format year-abbreviated month-day with a 12-hour
                // clock and AM/PM. The blocks follow, then a blank line.
                sb.AppendLine("print 'UCP_Static_Access_Matrix Begin: '");
                sb.AppendLine("/****** UCP_Static_Access_Matrix Insert Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                sb.AppendLine(strSQL.ToString()); sb.AppendLine("");
                return sb.ToString();
            }
            catch (Exception exErrorDetails)
            {
                // Logs the full exception text, including inner exceptions, and rethrows, so a
                // failure on any row returns no script at all.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_Insert_StaticAccessMatrix: " + exErrorDetails.ToString());
                throw exErrorDetails;
            }

        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal, so O'Neil becomes
        /// O''Neil. Null and DBNull both become an empty string.
        /// </summary>
        // EscapeSqlLiteral(object): one copy for the class stands in DB_UCPExport.DealMappingAndTabMaster.cs

        private static string ToQuotedInList(object value)
        {
            StringBuilder list = new StringBuilder();
            // Every single quote is removed before splitting, so an entry cannot end the quoted
            // literal it is wrapped in. Entries are split on commas, trimmed, blank ones are
            // skipped and each is wrapped in quotes. For example, "1, 2,,3" becomes '1','2','3'.
            foreach (string item in Convert.ToString(value).Replace("'", "").Split(','))
            {
                string entry = item.Trim();
                if (entry.Length == 0)
                {
                    continue;
                }
                if (list.Length > 0)
                {
                    list.Append(",");
                }
                list.Append("'").Append(entry).Append("'");
            }
            // With no entries (null, DBNull, "" or only commas and spaces) the result is NULL. IN
            // (NULL) matches no row, so the STUFF lookup that uses it gives NULL.
            return list.Length > 0 ? list.ToString() : "NULL";
        }
    }
}
