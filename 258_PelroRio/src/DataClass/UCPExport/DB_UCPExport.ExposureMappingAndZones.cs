/*
 * Copies UCP template setup rows from a source template to a new one, either running the SQL at
 * once or appending it to the shared sUCPSetupScripts text. Both insert methods follow one path:
 * they look up the source template's product and scheme, build a single INSERT ... SELECT
 * statement with one UNION ALL branch per input row in the shared strSQL builder, then either
 * execute it in a transaction through ExecuteSQLWithTemplateId or wrap it in a delete-then-insert
 * block on sUCPSetupScripts. GetDataScript4 reads a template's rule, UDF and schedule rows into
 * tables. GenerateScript4 resets sUCPSetupScripts, writes a TRY/transaction preamble, hands those
 * tables to DB_InsertRules and closes the script. Because strSQL and sUCPSetupScripts are instance
 * fields, calls on one instance must not overlap, and GenerateScript4 discards whatever the script
 * builder already held.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.UCPExport.Common;
using static PelroRio.NDLib.Core.Com.Core_Log;
namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        // EscapeSqlLiteral(string): one copy for the class stands in DB_UCPExport.EmailConfig.cs

        public Database_Transaction_Response DB_Insert_UCP_TO_Exposure_Mapping(DataTable _dtDocgenTagInfo, string _sOriginalTemplateCode, string newtemplatecode, string _strNewTemplateCode, IFINIQDBAccess _oDBTrans, string _mode)
        {

            // Copies the exposure mapping rows in _dtDocgenTagInfo to the new template.
            // _strNewTemplateCode is written unquoted as UEM_Template_ID, while newtemplatecode is
            // quoted as UEM_Template and is also passed to ExecuteSQLWithTemplateId. Scheme alias
            // and product code come from the source template _sOriginalTemplateCode. Success is
            // also returned when nothing is written, and any exception is logged and rethrown.
            try
            {
                int rowno = 0;
                int identity = 0;
                // strSQL is a class field shared with the other builders in this class. It is
                // replaced here, not appended to, so a statement left by an earlier call does not
                // end up in this one.
                strSQL = new StringBuilder();
                StringBuilder sUpdateSql = new StringBuilder();

                // A null transaction object is replaced with a new accessor on the common
                // database. The lookup below still goes through oConn, so only the identity check,
                // the ID allocation and the execution use _oDBTrans.
                if (_oDBTrans == null)
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtAlias = new DataTable();
                // Resolves the source template to its product and scheme through Product_Class,
                // Scheme_Codes and Scheme_Template. Only the first returned row is used later, so
                // a template linked to several schemes takes whichever row the database returns
                // first.
                sUpdateSql.AppendLine("select Product_Code ,Scheme_Alias,Template_Code");
                sUpdateSql.AppendLine(" FROM "+ PELRORIO_DBN.Instance().CommonDBName+"..Product_Class PC ");
                sUpdateSql.AppendLine(" JOIN "+ PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC ON pc.Product_Id = sc.Misc2 ");
                sUpdateSql.AppendLine(" join "+ PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST on st.ST_Scheme_Code=sc.Scheme_Code ");
                sUpdateSql.AppendLine(" join "+ PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM on TM.Template_id=st.ST_Template_ID ");
                sUpdateSql.AppendLine("where tm.Template_Code  = '" + EscapeSqlLiteral(_sOriginalTemplateCode) + "'");
                dtAlias = oConn.GetDataTable(sUpdateSql.ToString());
                // Nothing is built or executed unless the source template resolves and there is at
                // least one row to copy. Both empty cases fall through to the final Success
                // return, and in script mode no block is added to sUCPSetupScripts.
                if (dtAlias.Rows.Count > 0 && _dtDocgenTagInfo.Rows.Count > 0)
                {
                    strSQL.AppendLine("   INSERT INTO [dbo].[UCP_TO_Exposure_Mapping] ");
                    strSQL.AppendLine("   (  ");
                    // When UEM_ID is not an identity column, the code supplies IDs itself:
                    // GetNextValue gives the starting value and UEM_ID goes first in the column
                    // list. The same check is repeated for each row, so every SELECT branch
                    // carries as many values as the column list names.
                    if (!_oDBTrans.IsIdentitySet("UCP_TO_Exposure_Mapping", "UEM_ID"))
                    {
                        identity = DB_Com_Methods.GetNextValue(_oDBTrans, "UCP_TO_Exposure_Mapping", "UEM_ID");
                        strSQL.AppendLine("[UEM_ID],");
                    }
                    strSQL.AppendLine("    [UEM_Template_ID] ");
                    strSQL.AppendLine("    ,[UEM_Scheme] ");
                    strSQL.AppendLine("    ,[UEM_Template] ");
                    strSQL.AppendLine("    ,[UEM_Sub_Template_ID] ");
                    strSQL.AppendLine("    ,[UEM_Product] ");
                    strSQL.AppendLine("    ,[UEM_Link_No] ");
                    strSQL.AppendLine("    ,[UEM_Deal_ID] ");
                    strSQL.AppendLine("    ,[AccNo] ");
                    strSQL.AppendLine("    ,[Customer_ID] ");
                    strSQL.AppendLine("    ,[SysCode] ");
                    strSQL.AppendLine("    ,[Type] ");
                    strSQL.AppendLine("    ,[Master_id] ");
                    strSQL.AppendLine("    ,[Code] ");
                    strSQL.AppendLine("    ,[Reference] ");
                    strSQL.AppendLine("    ,[Currency] ");
                    strSQL.AppendLine("    ,[Amount] ");
                    strSQL.AppendLine("    ,[Desc] ");
                    strSQL.AppendLine("    ,[ExchRate] ");
                    strSQL.AppendLine("    ,[HKDEqvAmt] ");
                    strSQL.AppendLine("    ,[Facility_Type] ");
                    strSQL.AppendLine("    ,[LiquidYN] ");
                    strSQL.AppendLine("    ,[Package_Number] ");
                    strSQL.AppendLine("    ,[Date1] ");
                    strSQL.AppendLine("    ,[Date2] ");
                    strSQL.AppendLine("    ,[Date3] ");
                    strSQL.AppendLine("    ,[Date4] ");
                    strSQL.AppendLine("    ,[Num1] ");
                    strSQL.AppendLine("    ,[Num2] ");
                    strSQL.AppendLine("    ,[Num3] ");
                    strSQL.AppendLine("    ,[Num4] ");
                    strSQL.AppendLine("    ,[Num5] ");
                    strSQL.AppendLine("    ,[Num6] ");
                    strSQL.AppendLine("    ,[Num7] ");
                    strSQL.AppendLine("    ,[Num8] ");
                    strSQL.AppendLine("    ,[Num9] ");
                    strSQL.AppendLine("    ,[Num10] ");
                    strSQL.AppendLine("    ,[Char1] ");
                    strSQL.AppendLine("    ,[Char2] ");
                    strSQL.AppendLine("    ,[Char3] ");
                    strSQL.AppendLine("    ,[Char4] ");
                    strSQL.AppendLine("    ,[Char5] ");
                    strSQL.AppendLine("   , [Char6] ");
                    strSQL.AppendLine("    ,[Char7] ");
                    strSQL.AppendLine("    ,[Char8] ");
                    strSQL.AppendLine("    ,[Char9] ");
                    strSQL.AppendLine("    ,[Char10] ");
                    strSQL.AppendLine("    ,[EXP_IM] ");
                    strSQL.AppendLine("    ,[EXP_MM] ");
                    strSQL.AppendLine("    ,[EXP_CM] ");
                    strSQL.AppendLine("    ,[EXP_Initial_FCY] ");
                    strSQL.AppendLine("    ,[EXP_Initial_HKD] ");
                    strSQL.AppendLine("    ,[EXP_Maintenance_FCY] ");
                    strSQL.AppendLine("    ,[EXP_Maintenance_HKD] ");
                    strSQL.AppendLine("    ,[EXP_Close_FCY] ");
                    strSQL.AppendLine("    ,[EXP_Close_HKD] ");
                    strSQL.AppendLine("    ,[EXP_RemainingTenor] ");
                    strSQL.AppendLine("    ,[EXP_RemainingNotional] ");
                    strSQL.AppendLine("    ,[EXP_MTMCurrency] ");
                    strSQL.AppendLine("    ,[EXP_MTMAmount] ");
                    strSQL.AppendLine("    ,[EXP_MTMRevaluationTime] ");
                    strSQL.AppendLine("    ,[EXP_ProductIdentifier] ");
                    strSQL.AppendLine("   , [COL_SSIAccountNo] ");
                    strSQL.AppendLine("    ,[EXP_ExternalRef1] ");
                    strSQL.AppendLine("    ,[EXP_ExternalRef2] ");
                    strSQL.AppendLine(" ) ");


                    // Each data row becomes one SELECT branch of the same INSERT. Values follow
                    // the order of the column list above, so a new column must be added in both
                    // places at the same position.
                    foreach (DataRow dr in _dtDocgenTagInfo.Rows)
                    {
                        strSQL.AppendLine(" select ");
                        if (!_oDBTrans.IsIdentitySet("UCP_TO_Exposure_Mapping", "UEM_ID"))
                        {
                            // IDs are handed out consecutively from the starting value. If
                            // GetNextValue returns 101 and there are three rows, the branches get
                            // '101', '102' and '103'. The value is quoted and left to the database
                            // to convert.
                            strSQL.Append("'").Append(identity++).AppendLine("',");
                        }
                        // The new template id is emitted as raw SQL text, not as a quoted literal,
                        // so the caller must pass something valid in that position, such as a
                        // number.
                        strSQL.AppendLine(_strNewTemplateCode);
                        // Scheme alias and product code come from the lookup, not from the row, so
                        // every copied row gets the same scheme and product as the source
                        // template.
                        strSQL.AppendLine("    ,  '" + EscapeSqlLiteral(dtAlias.Rows[0]["Scheme_Alias"].ToString()) + "'");
                        strSQL.AppendLine("    ,  '" + EscapeSqlLiteral(newtemplatecode) + "'");
                        // Row values are read by column name, so _dtDocgenTagInfo must carry every
                        // column listed here or the indexer throws. A DBNull cell becomes an empty
                        // quoted string, not NULL.
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["UEM_Sub_Template_ID"].ToString()) + "'");
                        strSQL.AppendLine("    ,  '" + EscapeSqlLiteral(dtAlias.Rows[0]["Product_Code"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["UEM_Link_No"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["UEM_Deal_ID"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["AccNo"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Customer_ID"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["SysCode"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Type"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Master_id"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Code"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Reference"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Currency"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Amount"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Desc"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["ExchRate"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["HKDEqvAmt"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Facility_Type"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["LiquidYN"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Package_Number"].ToString()) + "'");
                        // Date1 to Date4, and EXP_MTMRevaluationTime further down, are formatted
                        // by SqlDateLiteral. It receives the raw cell object rather than its
                        // ToString text.
                        strSQL.AppendLine("       ,  '" + SqlDateLiteral(dr["Date1"]) + "'");
                        strSQL.AppendLine("       ,  '" + SqlDateLiteral(dr["Date2"]) + "'");
                        strSQL.AppendLine("       ,  '" + SqlDateLiteral(dr["Date3"]) + "'");
                        strSQL.AppendLine("       ,  '" + SqlDateLiteral(dr["Date4"]) + "'");
                        // Numeric columns are still written as quoted string literals. The
                        // conversion to the column's type happens in the database when the row is
                        // inserted.
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Num1"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Num2"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Num3"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Num4"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Num5"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Num6"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Num7"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Num8"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Num9"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Num10"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Char1"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Char2"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Char3"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Char4"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Char5"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Char6"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Char7"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Char8"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Char9"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Char10"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_IM"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_MM"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_CM"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_Initial_FCY"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_Initial_HKD"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_Maintenance_FCY"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_Maintenance_HKD"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_Close_FCY"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_Close_HKD"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_RemainingTenor"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_RemainingNotional"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_MTMCurrency"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_MTMAmount"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + SqlDateLiteral(dr["EXP_MTMRevaluationTime"]) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_ProductIdentifier"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["COL_SSIAccountNo"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_ExternalRef1"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EXP_ExternalRef2"].ToString()) + "'");
                        // UNION ALL goes only between branches. With three rows it follows rows
                        // one and two, and the last branch ends the statement. UNION ALL keeps
                        // duplicates, so identical input rows are all inserted.
                        rowno = rowno + 1;
                        if (rowno != _dtDocgenTagInfo.Rows.Count)
                        {
                            strSQL.AppendLine("UNION ALL");
                        }
                    }
                    // Mode is compared case-insensitively. Only IMPORT runs the SQL now; any other
                    // value produces script text instead.
                    if (_mode.ToUpper() == "IMPORT")
                    {
                        // The insert runs in its own transaction on _oDBTrans. A true result from
                        // ExecuteSQLWithTemplateId commits it, and a false one rolls it back and
                        // returns Db_Error.
                        _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                        if (ExecuteSQLWithTemplateId(_oDBTrans, strSQL.ToString(), newtemplatecode) == true)
                        {
                            _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                            return Database_Transaction_Response.Success;
                        }
                        else
                        {
                            _oDBTrans.RollBackTransaction(true);
                            return Database_Transaction_Response.Db_Error;
                        }
                    }
                    else
                    {
                        // In script mode the statement is appended to the shared sUCPSetupScripts
                        // behind a header. The header is stamped with the current local time in
                        // 12-hour form with AM/PM.
                        sUCPSetupScripts.AppendLine("");
                        sUCPSetupScripts.AppendLine("");
                        sUCPSetupScripts.AppendLine("/******UCP_TO_Exposure_Mapping Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");

                        // The generated block first deletes any mapping rows already stored for
                        // the new template id. Running the script again therefore replaces those
                        // rows instead of adding a second copy.
                        sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_TO_Exposure_Mapping  where UEM_Template_ID = " + _strNewTemplateCode + ")");
                        sUCPSetupScripts.AppendLine("BEGIN");
                        sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_TO_Exposure_Mapping where UEM_Template_ID = " + _strNewTemplateCode);
                        sUCPSetupScripts.AppendLine("print 'Deleted UCP_TO_Exposure_Mapping.'");
                        sUCPSetupScripts.AppendLine("End ");
                        sUCPSetupScripts.AppendLine("BEGIN");
                        sUCPSetupScripts.AppendLine("print 'Insert UCP_TO_Exposure_Mapping start.'");
                        sUCPSetupScripts.AppendLine(strSQL.ToString());
                        sUCPSetupScripts.AppendLine("print 'Insert UCP_TO_Exposure_Mapping successfull.'");
                        sUCPSetupScripts.AppendLine("End ");
                        return Database_Transaction_Response.Success;
                    }
                }


                return Database_Transaction_Response.Success;
            }
            catch (Exception _eUp)
            {
                // The full exception text is logged and the exception is then rethrown, so the
                // caller still decides whether to roll back or stop.
                logobj.writelog(LogType.Error_log, "Error occured in Insert UCP_TO_Exposure_Mapping: " + _eUp.ToString());
                throw _eUp;
            }
        }


        public Database_Transaction_Response DB_Insert_UCP_ZoneMaster(DataTable _dtUCPZoneMaster, string _sOriginalTemplateCode, string newtemplatecode, string _strNewTemplateCode, IFINIQDBAccess _oDBTrans, string _mode)
        {

            // Copies layout zone rows to the new template. Each zone's layout mapping id is
            // translated to the new template's mapping with the same application type and layout
            // style. Returns and error handling match the exposure mapping copy.
            try
            {
                int rowno = 0;
                int identity = 0;
                strSQL = new StringBuilder();
                StringBuilder sUpdateSql = new StringBuilder();

                if (_oDBTrans == null)
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtAlias = new DataTable();
                sUpdateSql.AppendLine("select Product_Code ,Scheme_Alias,Template_Code");
                sUpdateSql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC ");
                sUpdateSql.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC ON pc.Product_Id = sc.Misc2 ");
                sUpdateSql.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST on st.ST_Scheme_Code=sc.Scheme_Code ");
                sUpdateSql.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM on TM.Template_id=st.ST_Template_ID ");
                sUpdateSql.AppendLine("where tm.Template_Code  = '" + EscapeSqlLiteral(_sOriginalTemplateCode) + "'");
                dtAlias = oConn.GetDataTable(sUpdateSql.ToString());
                // Only whether the source template resolves matters here. None of the looked-up
                // values are written into the zone rows.
                if (dtAlias.Rows.Count > 0)
                {
                    strSQL.AppendLine("   INSERT INTO [dbo].[UCP_Layout_Zone_Master] ");
                    strSQL.AppendLine("   (  ");
                    // IDs are handled as for UCP_TO_Exposure_Mapping. When ULZM_ID is not an
                    // identity column, IDs start at GetNextValue and rise by one per zone row.
                    if (!_oDBTrans.IsIdentitySet("UCP_Layout_Zone_Master", "ULZM_ID"))
                    {
                        identity = DB_Com_Methods.GetNextValue(_oDBTrans, "UCP_Layout_Zone_Master", "ULZM_ID");
                        strSQL.AppendLine("[ULZM_ID],");
                    }
                    strSQL.AppendLine("    [ULZM_Layout_Mapping_ID] ");
                    strSQL.AppendLine("    ,[ULZM_Template_Id] ");
                    strSQL.AppendLine("    ,[ULZM_Zone_Code] ");
                    strSQL.AppendLine("    ,[ULZM_Zone_Title] ");
                    strSQL.AppendLine("    ,[ULZM_Start_Index] ");
                    strSQL.AppendLine("    ,[ULZM_End_Index] ");
                    strSQL.AppendLine("    ,[ULZM_ActiveYN] ");
                    strSQL.AppendLine("    ,[ULZM_Zone_Visibility] ");
                    strSQL.AppendLine("    ,[ULZM_ExpandedState] ");
                    strSQL.AppendLine(" ) ");


                    foreach (DataRow dr in _dtUCPZoneMaster.Rows)
                    {
                        strSQL.AppendLine(" select ");
                        if (!_oDBTrans.IsIdentitySet("UCP_Layout_Zone_Master", "ULZM_ID"))
                        {
                            strSQL.Append("'").Append(identity++).AppendLine("',");
                        }
                        DataTable dtUCPtemplate = new DataTable();
                        StringBuilder sUpdateSqltem = new StringBuilder();
                        // Reads the source row's layout mapping to learn its Application_Type and
                        // LayoutStyle; the ID from the row is spliced in unquoted. If no mapping
                        // is found, Rows[0] below throws, and the catch logs and rethrows it.
                        sUpdateSqltem.Append("select Application_Type,LayoutStyle,Template_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Template_ApplicationLayout_Mapping ").Append(DB_Com_Methods.WNLC()).Append(" where id =").Append(dr["ULZM_Layout_Mapping_ID"].ToString()).Append("");
                        dtUCPtemplate = oConn.GetDataTable(sUpdateSqltem.ToString());
                        // Instead of copying the source mapping ID, the branch embeds a scalar
                        // subquery that finds the new template's mapping with the same application
                        // type and layout style. It resolves only if those mapping rows already
                        // exist when the statement runs: no match gives NULL, and more than one
                        // match makes SQL Server raise an error.
                        strSQL.AppendLine("(Select ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Template_ApplicationLayout_Mapping ").Append(DB_Com_Methods.WNLC());
                        strSQL.AppendLine("Where Template_ID =" + _strNewTemplateCode);
                        strSQL.AppendLine(" and Application_Type = '" + EscapeSqlLiteral(dtUCPtemplate.Rows[0]["Application_Type"].ToString()) + "' And ");
                        strSQL.AppendLine("LayoutStyle = '" + EscapeSqlLiteral(dtUCPtemplate.Rows[0]["LayoutStyle"].ToString()) + "')");
                        // ULZM_Template_Id, like the Template_ID filter in the subquery, takes the
                        // new template id as raw SQL text.
                        strSQL.AppendLine("       ,  " + _strNewTemplateCode + " ");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["ULZM_Zone_Code"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["ULZM_Zone_Title"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["ULZM_Start_Index"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["ULZM_End_Index"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["ULZM_ActiveYN"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["ULZM_Zone_Visibility"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["ULZM_ExpandedState"].ToString()) + "'");
                        rowno = rowno + 1;
                        // As in the exposure mapping copy, the separator goes only between zone
                        // branches, never after the last one.
                        if (rowno != _dtUCPZoneMaster.Rows.Count)
                        {
                            strSQL.AppendLine("UNION ALL");
                        }
                    }
                    // IMPORT, in any case, executes now within its own transaction. Other modes
                    // append a delete-then-insert block to sUCPSetupScripts.
                    if (_mode.ToUpper() == "IMPORT")
                    {
                        _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                        if (ExecuteSQLWithTemplateId(_oDBTrans, strSQL.ToString(), newtemplatecode) == true)
                        {
                            _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                            return Database_Transaction_Response.Success;
                        }
                        else
                        {
                            _oDBTrans.RollBackTransaction(true);
                            return Database_Transaction_Response.Db_Error;
                        }
                    }
                    else
                    {
                        sUCPSetupScripts.AppendLine("");
                        sUCPSetupScripts.AppendLine("");
                        sUCPSetupScripts.AppendLine("/******UCP_Zone_Master Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");

                        // Deletes the new template's existing zones before inserting, so rerunning
                        // the script does not duplicate them.
                        sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Layout_Zone_Master  where ULZM_Template_Id = " + _strNewTemplateCode + ")");
                        sUCPSetupScripts.AppendLine("BEGIN");
                        sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Layout_Zone_Master where ULZM_Template_Id = " + _strNewTemplateCode);
                        sUCPSetupScripts.AppendLine("print 'Deleted UCP_Layout_Zone_Master.'");
                        sUCPSetupScripts.AppendLine("End ");
                        sUCPSetupScripts.AppendLine("BEGIN");
                        sUCPSetupScripts.AppendLine("print 'Insert UCP_Layout_Zone_Master start.'");
                        sUCPSetupScripts.AppendLine(strSQL.ToString());
                        sUCPSetupScripts.AppendLine("print 'Insert UCP_Layout_Zone_Master successfull.'");
                        sUCPSetupScripts.AppendLine("End ");
                        return Database_Transaction_Response.Success;
                    }
                }


                return Database_Transaction_Response.Success;
            }
            catch (Exception _eUp)
            {
                logobj.writelog(LogType.Error_log, "Error occured in Insert UCP_Layout_Zone_Master: " + _eUp.ToString());
                throw _eUp;
            }
        }



        /// <summary>
        /// Loads the rows of the template named _sTemplateCode into the ref parameters: active rule
        /// masters by RM_Seq_No, active rule details by RD_Seq_No, UDF attributes by UA_Field_Name,
        /// schedule masters, and active schedule sub-codes by TSS_ID. Each query finds Template_ID
        /// with a scalar subquery on Template_Master. An unknown code gives empty tables, and a
        /// code on more than one template makes the query fail. Each table is replaced by a new
        /// one.
        /// </summary>
        internal void GetDataScript4(ref DataTable _dtUCPRMS, ref DataTable _dtUCPRDS, ref DataTable _dtUDFAttributes, string _sTemplateCode, ref DataTable _dtTSM, ref DataTable _dtTSS)
        {

            try
            {
                strSQL = new StringBuilder();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master_Source  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where RM_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("')");
                strSQL.AppendLine("and RM_Active_YN='Y' order by RM_Seq_No");
                _dtUCPRMS = oConn.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Details_Source ").AppendLine(DB_Com_Methods.WNLC());
                // Details are picked through the rule masters of the same template, so a detail
                // appears only if its RD_RM_ID points at one of them. Unlike the master query,
                // inactive masters are not filtered out here.
                strSQL.AppendLine("Where RD_RM_ID in (select RM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master_Source ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("where RM_Template_ID = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("')");
                strSQL.AppendLine("and RD_Active_YN='Y') order by  RD_Seq_No");
                _dtUCPRDS = oConn.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Attributes_Source  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where UA_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("') order by UA_Field_Name");
                _dtUDFAttributes = oConn.GetDataTable(strSQL.ToString());

                ///// template Schedule master
                strSQL = new StringBuilder();
                // Schedule masters are read for the template whether active or not, with no ORDER
                // BY, so row order is whatever the database returns.
                strSQL.Append("Select * from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..template_schedule_master  with(NOLOCK)");
                strSQL.AppendLine(" where TSM_Template_ID= (").Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).Append("')");
                _dtTSM = oConn.GetDataTable(strSQL.ToString());



                ///// template_schedule sub code
                strSQL = new StringBuilder();
                // Only active sub-codes are read, ordered by TSS_ID.
                strSQL.Append("select * from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Schedule_SubCodes  with(NOLOCK) where  TSS_Active_YN='Y' and TSS_Template_ID=(");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).Append("')");
                strSQL.Append(" order by TSS_ID ");
                _dtTSS = oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception _eGetTag)
            {
                logobj.writelog(LogType.Error_log, "Error occured in GetDataScript4: " + _eGetTag.ToString());
                throw _eGetTag;
            }
        }

        internal Database_Transaction_Response GenerateScript4(DataTable _dtUCPRMS, DataTable _dtUCPRDS, DataTable _dtUDFAttributes, string strTemplateIDForUDFSRC, string _strNewSchemeAlias, string _strNewSchemeName, string _mode, string UserID, long EntityID, ref string _strSQLScript4, DataTable _dtTSM, DataTable _dtTSS)
        {

            try
            {

                // Setting Length to 0 empties the builder object that any other reference still
                // points to, and a new instance then replaces the field. Text appended earlier in
                // script mode is dropped.
                sUCPSetupScripts.Length = 0;
                sUCPSetupScripts = new StringBuilder();
                sUCPSetupScripts.Append("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                sUCPSetupScripts.AppendLine("BEGIN TRY ");
                sUCPSetupScripts.AppendLine("BEGIN TRANSACTION");
                sUCPSetupScripts.AppendLine(" declare @TemplateId as integer");
                // @TemplateId is resolved when the script runs, from Template_Master. If no
                // template with that code exists by then, the variable is NULL.
                sUCPSetupScripts.AppendLine(" set @TemplateId=(Select Template_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master   WITH (NOLOCK)   where Template_Code='" + EscapeSqlLiteral(_strTemplateCode) + "')");
                // strTemplateIDForUDFSRC is passed twice, in two different argument positions, and
                // oConn is passed as the connection.
                switch (DB_InsertRules(_dtUCPRMS, _dtUCPRDS, _dtUDFAttributes, strTemplateIDForUDFSRC, _strTemplateCode, _strNewSchemeAlias, oConn, _strNewSchemeName, _mode, UserID, EntityID, _dtTSM, _dtTSS, strTemplateIDForUDFSRC))
                {
                    // Both failure results map to DB_Unsuccessful. _strSQLScript4 is then left as
                    // the caller passed it, and sUCPSetupScripts keeps the unfinished preamble.
                    case Database_Transaction_Response.Db_Error:
                        return Database_Transaction_Response.DB_Unsuccessful;
                    case Database_Transaction_Response.DB_Unsuccessful:
                        return Database_Transaction_Response.DB_Unsuccessful;
                    default:
                        // Any other result closes the script. The transaction commits only if
                        // every statement succeeds; on the first error, the CATCH block rolls back
                        // and returns the message as a result set instead of raising it.
                        sUCPSetupScripts.AppendLine("COMMIT TRANSACTION");
                        sUCPSetupScripts.AppendLine("END TRY");
                        sUCPSetupScripts.AppendLine("BEGIN CATCH");
                        sUCPSetupScripts.AppendLine("ROLLBACK TRANSACTION");
                        sUCPSetupScripts.AppendLine("SELECT ERROR_MESSAGE() AS ErrorMessage");
                        sUCPSetupScripts.AppendLine("END CATCH");
                        _strSQLScript4 = sUCPSetupScripts.ToString();
                        return Database_Transaction_Response.Success;
                }
            }
            catch (Exception _eGetTag)
            {
                logobj.writelog(LogType.Error_log, "Error occured in GenerateScript4: " + _eGetTag.ToString());
                // Before rethrowing, any transaction open on oConn is rolled back.
                oConn.RollBackTransaction(true);
                throw _eGetTag;
            }
        }

    }
}
