/*
 * Builds T-SQL SELECT statements as plain strings for the tag-usage service: UDF tag lookups,
 * used-tag metadata for a template, a bookmark's type, saved used-tag rows, template and event
 * pick lists, and a template's tag library. Each builder replaces the shared SQL field with a new
 * StringBuilder, appends lines with database names read from the PELRORIO_DBN singleton at call
 * time, and returns the text; none of them runs a query. Most builders also write the finished
 * text to the debug log when EnableDetailedLogWritting is set in config. Quoted single values pass
 * through EscapeSqlLiteral, but tag lists are spliced in verbatim, so callers must pass an already
 * formatted IN list.
 */
using System;
using System.Text;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    class SqlQueries
    {
        /// <summary>
        /// Logger used only for the optional debug output of a built query.
        /// </summary>
        LogMessages OLogMessages;
        /// <summary>
        /// Supplies the config flags read on each call, EnableDetailedLogWritting and UseCustomTag.
        /// </summary>
        CommonVariables OCommonVariables;
        /// <summary>
        /// Scratch builder shared by every query method; each method assigns a new instance before
        /// appending, so concurrent calls on one instance would share it.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Only stores the references; neither argument is checked, so a null surfaces later, when
        /// a builder reads the config or logs.
        /// </summary>
        internal SqlQueries(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' T-SQL literal, e.g.
        /// O'Neil becomes O''Neil. Null returns null, which string concatenation turns into an
        /// empty literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// UDF tags query
        /// </summary>
        /// <param name="UdfTags"></param>
        /// <returns></returns>
        internal string GetUdfTagsInfoFromDbQuery(string UdfTags)
        {
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT DUT_TAG_VALUE AS [UDT_TAG_VALUE], DUT_TAG_FORMAT AS [UDT_TAG_FORMAT]");
                SQL.AppendLine(" FROM ");
                // The database name is wrapped in brackets and read from the singleton on every
                // call, so a changed name takes effect on the next build.
                SQL.AppendLine(" [" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "].[DBO].[DOCGEN_UDF_TAGS] DUT WITH(NOLOCK)");
                SQL.AppendLine(" WHERE DUT.DUT_TAG_VALUE IN ");
                SQL.AppendLine(" (");
                // UdfTags is appended verbatim between the parentheses, so it must already look
                // like 'A','B'; an empty string produces IN ( ), which SQL Server rejects as a
                // syntax error.
                SQL.AppendLine(UdfTags);
                SQL.AppendLine(" )");
                // Logging is optional; the same text is returned whether or not it is logged.
                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                {
                    OLogMessages.DebugLog("GetUdfTagsInfoFromDbQuery :" + SQL.ToString());
                }
                return SQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Used tags query
        /// </summary>
        /// <param name="OUsedTagRequest"></param>
        /// <param name="Tags"></param>
        /// <returns></returns>
        internal string GetUsedTagsInfoFromDbQuery( DC_UsedTagRequest OUsedTagRequest, string Tags)
        {
            try
            {
                SQL = new StringBuilder();
                // UseCustomTag picks the query shape. In custom mode COLUMN_NAME joins alias and
                // tag with '.' and rows match on TemplateColumn; otherwise they are joined with
                // '_' and rows match on that joined name. For alias ACC and tag value NAME that
                // gives ACC.NAME versus ACC_NAME.
                if (OCommonVariables.OConfigDataList.UseCustomTag)
                {
                    #region Comment
                    // First half: tags labelled UDF are those whose alias table name equals the
                    // request's TemplateCode.
                    SQL.AppendLine(" SELECT DTA.ALIAS_NAME + '.' + DTI.DTI_TAG_VALUE AS COLUMN_NAME,");
                    SQL.AppendLine(" DTI.DTI_DATA_TYPE,");
                    SQL.AppendLine(" DTI.DTI_Precision,");
                    SQL.AppendLine(" LTRIM(RTRIM(DTI.TEMPLATECOLUMN)) AS TEMPLATECOLUMN,");
                    SQL.AppendLine(" 'UDF' AS TAGTYPE,");
                    SQL.AppendLine(" DTA.ALIAS_ID       AS [DTAALIASID],");
                    SQL.AppendLine(" DTI.DTI_TAG_ID     AS [DTITAGID],");
                    SQL.AppendLine(" DTA.DATABASE_NAME  AS [DATABASENAME],");
                    SQL.AppendLine(" DTA.SCHEMA_NAME    AS [SCHEMANAME],");
                    SQL.AppendLine(" DTA.TABLE_NAME     AS [TABLENAME],");
                    SQL.AppendLine(" DTI.DTI_TAG_VALUE  AS [COLUMNNAME],");
                    SQL.AppendLine(" DTI.TemplateColumn AS [TEMPLATECOLUMN]");
                    SQL.AppendLine(" FROM [" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "]..DOcGen_Tag_Info DTI WITH (NOLOCK)  ");
                    SQL.AppendLine(" INNER JOIN  [" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "]..DOCGEN_TABLE_ALIAS DTA WITH (NOLOCK) ON DTA.ALIAS_ID = DTI.DTI_ALIaS_ID  ");
                    // TemplateCode is escaped; a null code becomes '' and matches only aliases
                    // with an empty table name.
                    SQL.AppendLine(" WHERE DTA.TABLE_NAME = '" + EscapeSqlLiteral(OUsedTagRequest.TemplateCode) + "'  ");
                    SQL.AppendLine(" AND DTI.TemplateColumn IN (" + Tags + ") ");
                    // UNION ALL keeps duplicates, so a tag found by both halves is returned twice.
                    SQL.AppendLine(" UNION ALL  ");
                    SQL.AppendLine(" SELECT DTA.ALIAS_NAME + '.' + DTI.DTI_TAG_VALUE AS COLUMN_NAME,");
                    SQL.AppendLine(" DTI.DTI_DATA_TYPE,");
                    SQL.AppendLine(" DTI.DTI_Precision,");
                    SQL.AppendLine(" LTRIM(RTRIM(DTI.TEMPLATECOLUMN)) AS TEMPLATECOLUMN,");
                    SQL.AppendLine(" 'NATIVE' AS TAGTYPE,");
                    SQL.AppendLine(" DTA.ALIAS_ID       AS [DTAALIASID],");
                    SQL.AppendLine(" DTI.DTI_TAG_ID     AS [DTITAGID],");
                    SQL.AppendLine(" DTA.DATABASE_NAME  AS [DATABASENAME],");
                    SQL.AppendLine(" DTA.SCHEMA_NAME    AS [SCHEMANAME],");
                    SQL.AppendLine(" DTA.TABLE_NAME     AS [TABLENAME],");
                    SQL.AppendLine(" DTI.DTI_TAG_VALUE  AS [COLUMNNAME],");
                    SQL.AppendLine(" DTI.TemplateColumn AS [TEMPLATECOLUMN]");
                    SQL.AppendLine(" FROM [" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "]..DocGen_Tag_Info DTI WITH (NOLOCK)  ");
                    SQL.AppendLine(" INNER JOIN [" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "]..DOCGEN_TABLE_ALIAS DTA WITH (NOLOCK) ON DTA.ALIAS_ID = DTI.DTI_ALIaS_ID  ");
                    // Second half: tags labelled NATIVE come from aliases whose table is not any
                    // template code. By SQL NOT IN rules, if any Template_Code is NULL this
                    // condition is never true and this half returns no rows.
                    SQL.AppendLine(" WHERE DTA.TABLE_NAME NOT IN (  ");
                    SQL.AppendLine(" SELECT TM.Template_Code  ");
                    SQL.AppendLine(" FROM [" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "]..template_master TM WITH (NOLOCK)  ");
                    SQL.AppendLine(" )  ");
                    // The same Tags list is spliced into both halves; the two named blotter tables
                    // are also excluded from the native rows.
                    SQL.AppendLine(" AND DTI.TemplateColumn IN (" + Tags + ")  AND DTA.TABLE_NAME NOT IN ('DB_Blotter','DB_Blotter_IR')");
                    #endregion
                }
                else
                {
                    #region Comment
                    SQL.AppendLine(" SELECT ");
                    SQL.AppendLine(" DTA.ALIAS_NAME + '_' + DTI.DTI_TAG_VALUE AS COLUMN_NAME,");
                    SQL.AppendLine(" DTI.DTI_DATA_TYPE,");
                    SQL.AppendLine(" DTI.DTI_Precision,");
                    // A tag is UDF when its alias table name exists as a Template_Code, otherwise
                    // NATIVE. The scalar subquery must yield at most one row; two Template_Master
                    // rows with the same code make SQL Server raise an error.
                    SQL.AppendLine(" CASE");
                    SQL.AppendLine(" WHEN (SELECT 1");
                    SQL.AppendLine(" FROM [" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "]..Template_Master");
                    SQL.AppendLine(" WHERE  Template_Code = DTA.TABLE_NAME) = 1 THEN 'UDF'");
                    SQL.AppendLine(" ELSE 'NATIVE'");
                    SQL.AppendLine(" END AS TAGTYPE,");
                    SQL.AppendLine(" DTA.ALIAS_ID       AS [DTAALIASID],");
                    SQL.AppendLine(" DTI.DTI_TAG_ID     AS [DTITAGID],");
                    SQL.AppendLine(" DTA.DATABASE_NAME  AS [DATABASENAME],");
                    SQL.AppendLine(" DTA.SCHEMA_NAME    AS [SCHEMANAME],");
                    SQL.AppendLine(" DTA.TABLE_NAME     AS [TABLENAME],");
                    SQL.AppendLine(" DTI.DTI_TAG_VALUE  AS [COLUMNNAME],");
                    SQL.AppendLine(" DTI.TemplateColumn AS [TEMPLATECOLUMN]");
                    SQL.AppendLine(" FROM");
                    SQL.AppendLine(" [" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "]..DOCGEN_TABLE_ALIAS DTA WITH(NOLOCK)");
                    SQL.AppendLine(" JOIN [" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "]..DOCGEN_TAG_INFO DTI WITH(NOLOCK)");
                    SQL.AppendLine(" ON DTA.ALIAS_ID=DTI.DTI_ALIAS_ID");
                    SQL.AppendLine(" WHERE ");
                    // Here Tags must hold joined alias_tag values such as 'ACC_NAME', not template
                    // column names as in the custom branch.
                    SQL.AppendLine(" DTA.ALIAS_NAME + '_' + DTI.DTI_TAG_VALUE ");
                    SQL.AppendLine(" IN ("+Tags+")");
                    #endregion
                }

                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                {
                    OLogMessages.DebugLog("GetUdfTagsInfoFromDbQuery :" + SQL.ToString());
                }
                return SQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Bookmark Query
        /// </summary>
        /// <param name="BookmarkCode"></param>
        /// <returns></returns>
        internal string GetBookmarkTypeFromDbQuery(string BookmarkCode)
        {
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT Bookmark_Type ");
                SQL.AppendLine(" FROM ");
                // This lookup reads the DOCGEN database, not the common database used by the other
                // builders.
                SQL.AppendLine(" [" + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DOCGENDBName + "].[DBO].[DocGenBookmarkMaster]  WITH(NOLOCK)");
                // The code is escaped; the query may return zero or several rows, and choosing
                // among them is left to the caller.
                SQL.AppendLine(" WHERE Bookmark_Code = '"+EscapeSqlLiteral(BookmarkCode)+"' ");
                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                {
                    OLogMessages.DebugLog("GetUdfTagsInfoFromDbQuery :" + SQL.ToString());
                }
                return SQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        internal string GetUsedTagDetailsFromDbQuery()
        {
            try
            {
                SQL = new StringBuilder();
                // SrNo numbers the rows 1..n in Template_ID order; rows sharing a Template_ID get
                // numbers in no defined order.
                SQL.AppendLine("SELECT Row_Number() over(order by UDTT.Template_ID asc) AS SrNo  ");
                SQL.AppendLine(",UDTT.Template_Name");
                SQL.AppendLine(",UDTT.Event_Name");
                SQL.AppendLine(",UDTT.DTA_Alias_Id");
                SQL.AppendLine(",UDTT.DTI_Tag_Id");
                SQL.AppendLine(",UDTT.TagType");
                SQL.AppendLine(",UDTT.BookmarkType");
                SQL.AppendLine(",UDTT.[Database]");
                SQL.AppendLine(",UDTT.[Schema]");
                SQL.AppendLine(",UDTT.TableName");
                SQL.AppendLine(",UDTT.ColumnName");
                SQL.AppendLine(",UDTT.TemplateTag");
                SQL.AppendLine(",UDTT.ActiveYN");
                SQL.AppendLine(",UDTT.CreatedBy");
                // CONVERT style 113 gives dd mon yyyy hh:mi:ss:mmm; char(20) cuts it to dd mon
                // yyyy hh:mi:ss, and the two STUFF calls replace the spaces at positions 3 and 7
                // with hyphens, giving dd-mon-yyyy hh:mi:ss.
                SQL.AppendLine(",STUFF(STUFF(CONVERT(char(20), UDTT.CreatedAt, 113),3,1, '-'),7,1,'-') CreatedAt ");
                // DISTINCT in the inner query removes identical saved rows before they are
                // numbered.
                SQL.AppendLine(" FROM ( Select DISTINCT  UDT.Template_ID ");
                SQL.AppendLine(",TM.Template_Name");
                SQL.AppendLine(",EM.Event_Name");
                // DTA_Aias_Id is spelled as the stored column; null ids are converted to '' so
                // rows without an alias show blank instead of NULL.
                SQL.AppendLine(",isnull(convert(nvarchar,UDT.DTA_Aias_Id),'') AS [DTA_Alias_Id]");
                SQL.AppendLine(",isnull(convert(nvarchar,UDT.DTI_Tag_Id),'') as DTI_Tag_Id");
                SQL.AppendLine(",UDT.TagType");
                SQL.AppendLine(",UDT.BookmarkType");
                SQL.AppendLine(",UDT.[Database]");
                SQL.AppendLine(",UDT.[Schema]");
                SQL.AppendLine(",UDT.TableName");
                SQL.AppendLine(",UDT.ColumnName");
                SQL.AppendLine(",UDT.TemplateTag");
                SQL.AppendLine(",UDT.ActiveYN");
                SQL.AppendLine(",UDT.CreatedBy");
                SQL.AppendLine(",UDT.CreatedAt ");
                SQL.AppendLine(" FROM ");
                // Unlike most builders, the database name here is not bracketed, so it must be a
                // plain identifier.
                SQL.AppendLine(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..DocGen_UsedTags UDT WITH(NOLOCK)");
                SQL.AppendLine(" JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH(NOLOCK)");
                SQL.AppendLine(" ON EM.Event_Id=UDT.Event_Id");
                SQL.AppendLine(" JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK)");
                // Inner joins drop used-tag rows whose event or template has no master row.
                SQL.AppendLine(" ON TM.Template_Id=UDT.Template_Id) UDTT");


                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                {
                    OLogMessages.DebugLog("GetUsedTagDetailsFromDbQuery :" + SQL.ToString());
                }
                return SQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal string GetTemplateDetailsFromDbQuery()
        {
            try
            {
                SQL = new StringBuilder();
                // A synthetic row with id '0' named Default is added to the real templates. UNION
                // removes duplicate rows, and ORDER BY 2 sorts by name, so Default falls wherever
                // its name sorts.
                SQL.AppendLine(" SELECT '0' AS Template_Id ");
                SQL.AppendLine(",'Default' AS Template_Name");
                SQL.AppendLine(" UNION ");
                SQL.AppendLine(" SELECT DISTINCT TM.Template_Id ,TM.Template_Name    ");
                SQL.AppendLine(" FROM    " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                SQL.AppendLine(" ORDER BY 2 ASC");
                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                {
                    OLogMessages.DebugLog("GetTemplateDetailsFromDbQuery :" + SQL.ToString());
                }
                return SQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal string GetEventDetailsFromDbQuery()
        {
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT EM.Event_Id,");
                SQL.AppendLine(" EM.Event_Name");
                SQL.AppendLine(" FROM ");
                SQL.AppendLine(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName+"..Event_Master EM WITH(NOLOCK) ");
                // Events are returned alphabetically by name, with no filter.
                SQL.AppendLine(" ORDER BY EM.Event_Name ASC");
                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                {
                    OLogMessages.DebugLog("GetTemplateDetailsFromDbQuery :" + SQL.ToString());
                }
                return SQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal string GetTagLibraryFromDBQuery(string templateCode)
        {
            try
            {
                SQL = new StringBuilder();

                #region Comment
                // Four SELECTs are merged with UNION, which removes identical rows: UDF tags of
                // aliases in schema PelroRioApp linked to this template, NATIVE tags of every dbo
                // alias whatever the template, OTHER user-defined tags of this template, and every
                // bookmark as BOOKMARK. This builder writes no debug log.
                SQL.AppendLine(" SELECT ");
                SQL.AppendLine("  DTA.ALIAS_NAME + '_'+ DTI.DTI_TAG_VALUE as TAG_WITHOUT_BRACKET");
                SQL.AppendLine(" , DTI.TemplateColumn AS CUSTOMTAG_WITHOUT_BRAKET");
                SQL.AppendLine(" , 'UDF' AS [TAGTYPE]");
                // These tables carry no database prefix, so they resolve in the connection's
                // current database, unlike the later joins that name CommonDBName or DOCGENDBName.
                SQL.AppendLine(" FROM DOCGEN_TAG_INFO DTI");
                SQL.AppendLine(" JOIN DOCGEN_TABLE_ALIAS DTA ");
                SQL.AppendLine(" ON DTI.DTI_ALIAS_ID = DTA.ALIAS_ID");
                SQL.AppendLine(" JOIN TEMPLATE_MASTER TM");
                SQL.AppendLine(" ON DTA.TABLE_NAME = TM.Template_Code");
                SQL.AppendLine(" WHERE DTA.SCHEMA_NAME='PelroRioApp'");
                SQL.AppendLine(" AND TM.TEMPLATE_CODE = '"+ EscapeSqlLiteral(templateCode) +"'");
                SQL.AppendLine(" UNION ");
                SQL.AppendLine(" SELECT DTA.ALIAS_NAME + '_'+ DTI.DTI_TAG_VALUE AS TAG_WITHOUT_BRACKET");
                SQL.AppendLine(" , DTI.TemplateColumn AS CUSTOMTAG_WITHOUT_BRAKET");
                SQL.AppendLine(" , 'NATIVE' AS [TAGTYPE]");
                SQL.AppendLine(" FROM DOCGEN_TAG_INFO DTI");
                SQL.AppendLine(" JOIN DOCGEN_TABLE_ALIAS DTA");
                SQL.AppendLine(" ON DTI.DTI_ALIAS_ID = DTA.ALIAS_ID");
                SQL.AppendLine(" WHERE DTA.SCHEMA_NAME='dbo'");
                SQL.AppendLine(" UNION ");
                // User-defined tags have no alias, so the raw TAG fills both name columns.
                SQL.AppendLine(" SELECT TAG as TAG_WITHOUT_BRACKET");
                SQL.AppendLine(" , TAG AS CUSTOMTAG_WITHOUT_BRAKET");
                SQL.AppendLine(" , 'OTHER'  AS [TAGTYPE]");
                SQL.AppendLine(" FROM DOCGEN_USER_DEFINED_TAGS DUDT WITH (NOLOCK) ");
                SQL.AppendLine(" JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON DUDT.TEMPLATE_ID = TM.Template_Id ");
                SQL.AppendLine(" WHERE Template_Code = '" + EscapeSqlLiteral(templateCode) + "' ");
                SQL.AppendLine(" UNION ");
                // Bookmarks are not filtered by template, so every template's library lists all of
                // them.
                SQL.AppendLine(" SELECT DBM.Bookmark_Code as TAG_WITHOUT_BRACKET ");
                SQL.AppendLine(" ,DBM.Bookmark_Code  AS CUSTOMTAG_WITHOUT_BRAKET");
                SQL.AppendLine(" ,'BOOKMARK'  AS [TAGTYPE]");
                SQL.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DOCGENDBName + "..DocGenBookmarkMaster DBM WITH (NOLOCK) ");

                #endregion

                return SQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



    }
}
