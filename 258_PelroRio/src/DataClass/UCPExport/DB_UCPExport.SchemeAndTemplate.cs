/*
 * Copies one scheme row and one template row into the common database's Scheme_Codes and
 * Template_Master tables. It either runs an INSERT at once or appends a rerunnable script to the
 * shared sUCPSetupScripts builder. Both methods read only the first row of the given DataTable and
 * build an INSERT ... SELECT in the shared strSQL field, then branch on the mode: "IMPORT" in any
 * letter case runs the statement in its own transaction, and every other mode wraps it in an IF
 * EXISTS block that updates the existing row instead. Foreign keys are written as subqueries on
 * codes or aliases, so their ids are resolved in whichever database runs the statement. Because
 * the template's TM_Scheme_Code is looked up by scheme alias, a scheme must be inserted, or
 * scripted, before its template.
 */
using System;
using System.Text;
using PelroRio.Services.UCPExport.Common;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;


namespace PelroRio.DataClass.UCPExport
{
    internal partial class DB_UCPExport
    {
        #region "Export"
        /// <summary>
        /// Builds a Scheme_Codes row from the first row of _dtScheme. An empty newProductCode keeps
        /// the source product, and an empty newSchemeAlias keeps the source alias and name. In
        /// import mode the result tells whether the insert committed. In script mode the result is
        /// always Success, because nothing runs yet. Any exception is logged and rethrown rather
        /// than turned into a response value.
        /// </summary>
        internal Database_Transaction_Response DB_InsertScheme(DataTable _dtScheme, string _sSchemeAlias,
            IFINIQDBAccess _oDBTrans, string _mode, string newProductCode, string newSchemeAlias, 
            string newSchemeName, string UserID)
        {
            try
            {
                // Only the first row is read. An empty table makes Rows[0] throw, which the catch
                // below logs and rethrows, so nothing is executed or scripted.
                DataRow dRowScheme = _dtScheme.Rows[0];
                string strProductCode = "";
                string entitycode = "";

                StringBuilder sb = new StringBuilder();
                StringBuilder sbEntCode = new StringBuilder();
                // strSQL is a class field shared with DB_InsertTemplate, so it is replaced here to
                // keep columns from an earlier call out of this statement.
                strSQL = new StringBuilder();

                // With no accessor given, a new one for the common database is created, and both
                // lookups below as well as the import transaction run on it.
                if (_oDBTrans == null)
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // An empty newProductCode means keep the source product. Its code is found by
                // joining Scheme_Codes to Product_Class on Product_Id = Misc2 for the source row's
                // Scheme_Code. The lookup runs now, and only the code, not the id, is carried into
                // the statement.
                if (newProductCode == "")
                {  
                    sb.AppendLine("select Product_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes WITH(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(NOLOCK) ");
                    sb.AppendLine("Where Product_Id = Misc2 and Scheme_Code = '" + dRowScheme["Scheme_Code"].ToString() + "'");

                    strProductCode = _oDBTrans.ExecuteStringScalar(sb.ToString(), "");
                    sb = null;
                }
                else
                    strProductCode = newProductCode;

                // When no new alias is given, alias and name both come from the source row, and
                // any newSchemeName passed in is overwritten. A new alias with an empty
                // newSchemeName keeps the empty name.
                if (newSchemeAlias == "")
                {
                    newSchemeAlias = dRowScheme["Scheme_Alias"].ToString();
                    newSchemeName = dRowScheme["Scheme_Name"].ToString();
                }

                // The source entity id is turned into its entity_code here, and the insert turns
                // that code back into an id with a subquery. The inserted Scheme_Entity_ID is
                // therefore the id that entity_code has in the database that executes the
                // statement, not necessarily the source id.
                sbEntCode.AppendLine("select entity_code from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master WITH(NOLOCK) ");
                sbEntCode.AppendLine("Where entity_id ='" + dRowScheme["Scheme_Entity_ID"].ToString() + "'");

                entitycode = _oDBTrans.ExecuteStringScalar(sbEntCode.ToString(), "");
                sbEntCode = null;


                // INSERT ... SELECT pairs columns with values by position, so this list must stay
                // in the same order as the values below. A column added here needs its value at
                // the same place in the SELECT.
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes ");
                strSQL.Append("(");
                strSQL.AppendLine("Scheme_Code");
                strSQL.AppendLine(", Scheme_Name");
                strSQL.AppendLine(", Scheme_Alias");
                strSQL.AppendLine(", Scheme_Entity_ID");
                strSQL.AppendLine(", Entity_YN");
                strSQL.AppendLine(", Strategy_Prefix");
                strSQL.AppendLine(", Created_By, Created_At");
                strSQL.AppendLine(", Updated_By, Updated_At");
                strSQL.AppendLine(", Active_YN");


                strSQL.AppendLine(", FLOW_YN");
                strSQL.AppendLine(", Misc2, Misc3, Misc4, Misc5");
                strSQL.AppendLine(", Special_Regular");
                strSQL.AppendLine(", Security_No_Type");
                strSQL.AppendLine(", visibility_Map");
                strSQL.AppendLine(", Offering");
                strSQL.AppendLine(", LessThan");
                strSQL.AppendLine(", GreaterThan");
                strSQL.AppendLine(", LessThanOrEquealTo");
                strSQL.AppendLine(", GreaterThanOrEquealTo");
                strSQL.AppendLine(", SquareDot");
                strSQL.AppendLine(", SubScript");
                strSQL.AppendLine(", Superscript");
                strSQL.AppendLine(", Docgen_Misc1, Docgen_Misc2, Docgen_Misc3, Docgen_Misc4, Docgen_Misc5, Docgen_Misc6, Docgen_Misc7");

                strSQL.AppendLine(", FXS_YN");
                strSQL.AppendLine(", UCP_To_DOCGEN_EXE");
                strSQL.AppendLine(", WM_ActiveYN");
                strSQL.AppendLine(", WM_YN");
                strSQL.Append(")");

                strSQL.AppendLine("SELECT");
                // The new Scheme_Code is computed inside the statement as the current maximum plus
                // one, and ISNULL makes an empty table start at 1. For example, an existing
                // maximum of 41 gives 42, and no rows gives 0 + 1 = 1.
                strSQL.AppendLine("(Select ISNULL(MAX(Scheme_Code),0) + 1 from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes ").Append(DB_Com_Methods.WNLC()).AppendLine(")");
                // Name and alias go through gFixSQLString before being placed between single
                // quotes, unlike most of the copied row values further down.
                strSQL.Append(",'").Append(Core_String.gFixSQLString(newSchemeName)).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(newSchemeAlias)).AppendLine("'");
                // If no entity_master row has the code found above, the scalar subquery yields
                // NULL for Scheme_Entity_ID instead of failing the insert.
                strSQL.Append(", (select entity_id from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master  with(nolock) where entity_code = '" + entitycode + "')");
                strSQL.Append(",'").Append(dRowScheme["Entity_YN"].ToString()).AppendLine("'");
                // Strategy_Prefix has every single quote removed rather than being passed to
                // gFixSQLString, so a prefix O'K is stored as OK. The update branch below treats
                // this column differently.
                strSQL.Append(",'").Append(dRowScheme["Strategy_Prefix"].ToString().Replace("'","")).AppendLine("'");
                // Created_By and Updated_By are the literal SYSTEM, and both timestamps come from
                // getdate() on the server that runs the statement, not from the source row.
                strSQL.Append(",'SYSTEM'");
                strSQL.AppendLine(",getdate()");
                strSQL.Append(",'SYSTEM'");
                strSQL.Append(",getdate()");
                strSQL.Append(",'").Append(dRowScheme["Active_YN"].ToString()).AppendLine("'");


                strSQL.Append(",'").Append(dRowScheme["FLOW_YN"].ToString()).AppendLine("'");
                // Misc2 receives the Product_Id of strProductCode, looked up when the statement
                // runs. If no Product_Class row has that code, Misc2 becomes NULL.
                strSQL.AppendLine(",(select Product_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..product_class with(nolock) WHERE Product_Code='" + strProductCode + "')");
                // The remaining values are copied from the source row as text, each wrapped in
                // single quotes. A DBNull field becomes an empty string literal rather than NULL.
                strSQL.Append(",'").Append(dRowScheme["Misc3"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Misc4"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Misc5"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Special_Regular"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Security_No_Type"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["visibility_Map"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Offering"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["LessThan"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["GreaterThan"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["LessThanOrEquealTo"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["GreaterThanOrEquealTo"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["SquareDot"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["SubScript"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Superscript"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Docgen_Misc1"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Docgen_Misc2"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Docgen_Misc3"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Docgen_Misc4"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Docgen_Misc5"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Docgen_Misc6"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["Docgen_Misc7"].ToString()).AppendLine("'");

                strSQL.Append(",'").Append(dRowScheme["FXS_YN"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["UCP_To_DOCGEN_EXE"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["WM_ActiveYN"].ToString()).AppendLine("'");
                strSQL.Append(",'").Append(dRowScheme["WM_YN"].ToString()).AppendLine("'");

                // ToUpper makes the check case-insensitive, so "import" and "Import" both run the
                // statement. Any other mode, including an empty one, only writes script text, and
                // a null mode throws here.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The insert runs in its own transaction on the accessor. When ExecuteSQL
                    // reports true the transaction is committed and Success is returned. Otherwise
                    // it is rolled back and DB_Unsuccessful is returned.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    _oDBTrans.RollBackTransaction(true);
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
                else
                {
                    // Script mode changes no data. It appends to sUCPSetupScripts, a builder
                    // shared across calls, so the order of calls fixes the order of statements in
                    // the finished script.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");

                    // The header stamps the time the script was generated, with an abbreviated
                    // month name and a 12-hour clock with AM/PM.
                    sUCPSetupScripts.AppendLine("/****** Scheme Master insert Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // Existence is tested by Scheme_Alias. Running the script where that alias
                    // already exists therefore updates the row instead of inserting a second one
                    // with a new code.
                    sUCPSetupScripts.AppendLine("IF EXISTS ( ");
                    sUCPSetupScripts.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes " + DB_Com_Methods.WNLC());
                    sUCPSetupScripts.AppendLine("Where Scheme_Alias = '" + Core_String.gFixSQLString(newSchemeAlias) + "')");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Update Scheme start'");
                    sUCPSetupScripts.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes");

                    // The update branch changes only the name, Strategy_Prefix, Misc2, the two WM
                    // flags and the update stamp. Every other column keeps the target row's
                    // current value.
                    sUCPSetupScripts.AppendLine("set Scheme_Name='" + Core_String.gFixSQLString(newSchemeName) + "'");
                    // Here Strategy_Prefix is trimmed and passed through gFixSQLString, instead of
                    // having its quotes stripped as in the insert.
                    sUCPSetupScripts.AppendLine(",Strategy_Prefix='" + Core_String.gFixSQLString(dRowScheme["Strategy_Prefix"].ToString().Trim()) + "'");
                    sUCPSetupScripts.AppendLine(",misc2=(select Product_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..product_class WHERE Product_Code='" + strProductCode + "')");
                    sUCPSetupScripts.AppendLine(",WM_ActiveYN='" + dRowScheme["WM_ActiveYN"].ToString() + "'");
                    sUCPSetupScripts.AppendLine(",WM_YN='" + dRowScheme["WM_YN"].ToString() + "'");
                    sUCPSetupScripts.AppendLine(",Updated_At=getdate()");
                    sUCPSetupScripts.AppendLine(",Updated_By='SYSTEM'");
                    sUCPSetupScripts.AppendLine("where Scheme_Alias='" + Core_String.gFixSQLString(newSchemeAlias) + "'");


                    sUCPSetupScripts.AppendLine("print 'Update Scheme Successful.'");
                    sUCPSetupScripts.AppendLine("END");
                    sUCPSetupScripts.AppendLine("ELSE");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert Scheme start'");
                    // The insert built above is reused unchanged when the alias is absent. Its MAX
                    // + 1 Scheme_Code and its id subqueries are therefore evaluated in the
                    // database where the script runs.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Scheme Successful.'");
                    sUCPSetupScripts.AppendLine("END");
                    return Database_Transaction_Response.Success;
                }

            }
            catch (Exception ex)
            {
                // The full exception text is written to the debug log, then the exception is
                // rethrown so the caller still sees the failure.
                logobj.writelog(Core_Log.LogType.Debug_Log, "Error occured in Insert Scheme: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Builds a Template_Master row from the first row of _dtTemplate under the caller's
        /// _sTemplateCode. An empty _strNewTempName keeps the source name. A non-empty
        /// _strNewSchemeAlias links the template to that scheme instead of the one named by
        /// _sSchemeCode. The results follow DB_InsertScheme: the commit outcome in import mode, and
        /// Success after scripting otherwise.
        /// </summary>
        internal Database_Transaction_Response DB_InsertTemplate(DataTable _dtTemplate, 
            string _sTemplateCode, IFINIQDBAccess _oDBTrans, string _strNewTempName, string _mode, string UserID, string _sSchemeCode, string _strNewSchemeAlias)
        {
            try
            {
                // As in the scheme insert, an empty table throws at Rows[0], and the catch logs
                // and rethrows before anything is built.
                DataRow dRowTemplate = _dtTemplate.Rows[0];

                strSQL = new StringBuilder();

                if (_oDBTrans == null)
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // An empty new name falls back to the source row's Template_Name. This resolved
                // name is used by both the insert and the update text.
                if (_strNewTempName == "")
                {
                    _strNewTempName = dRowTemplate["Template_Name"].ToString();
                }

                // _sSchemeCode is matched against Scheme_Alias further down, so it carries an
                // alias. A new alias replaces it, which lets a template follow a scheme inserted
                // under newSchemeAlias.
                if (_strNewSchemeAlias != "")
                {
                    _sSchemeCode = _strNewSchemeAlias;
                }


                // The column list and the SELECT values below are paired by position. Inserting or
                // removing a column here needs the matching change at the same position in the
                // values.
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("Template_Code ,Template_Name");
                strSQL.AppendLine(",Misc1, Misc2, Misc4, Misc5");
                strSQL.AppendLine(",Created_By, Created_At");
                strSQL.AppendLine(",Acknowledge_By, Acknowledge_At");
                strSQL.AppendLine(",Display_YN");
                strSQL.AppendLine(",Template_Longname");
                strSQL.AppendLine(",Template_Asset_Class");
                strSQL.AppendLine(",Template_Prefix");
                strSQL.AppendLine(",Pricelist_YN");
                strSQL.AppendLine(",Price_Yield_Calc_YN");
                strSQL.AppendLine(",RELN_YN");
                strSQL.AppendLine(",Alternate_Remark");
                strSQL.AppendLine(",Series_No_Prefix");
                strSQL.AppendLine(",Lot_Size_Display_String");
                strSQL.AppendLine(",Alternate_Remark1, Alternate_Remark2, Alternate_Remark3, Alternate_Remark4, Alternate_Remark5, Alternate_Remark6");
                strSQL.AppendLine(",FX_YN");
                strSQL.AppendLine(",Settlement_Bank");
                strSQL.AppendLine(",Account_No");
                strSQL.AppendLine(",Beneficiary");
                strSQL.AppendLine(",Product_Display_Name");
                strSQL.AppendLine(",Scheme_For_Docgen_Only");
                strSQL.AppendLine(",UCP_To_DOCGEN_EXE");
                strSQL.AppendLine(",Layout_Size");
                strSQL.AppendLine(",Layout_Style");
                strSQL.AppendLine(",UCP_CollaterExposure");
                strSQL.AppendLine(",UCP_CollaterExposureType");
                strSQL.AppendLine(",MarketBuy");
                strSQL.AppendLine(",ClientBuy");
                strSQL.AppendLine(",MarketSell");
                strSQL.AppendLine(",ClientSell");
                strSQL.AppendLine(",HedgingType");
                strSQL.AppendLine(",Payoff_SQL");
                strSQL.AppendLine(",CloseoutPriority");
                strSQL.AppendLine(",Payoff_SQL2");
                strSQL.AppendLine(",Product_FinderYN");
                strSQL.AppendLine(",MarketLeg");
                strSQL.AppendLine(",ClientLeg");
                strSQL.AppendLine(",Client_only");
                strSQL.AppendLine(",Max_Client_Legs");
                strSQL.AppendLine(",ShowClientGrid");
                strSQL.AppendLine(",UCP_Schema");
                strSQL.AppendLine(",UCP_DbName");
                strSQL.AppendLine(",UCP_TableName");
                strSQL.AppendLine(",SaveChild_YN");
                strSQL.AppendLine(",Control_Type");
                strSQL.AppendLine(",layoutSequence");
                strSQL.AppendLine(",WFLURL");
                strSQL.AppendLine(",PRDURL");
                strSQL.AppendLine(",Rule_Engine_Indicator");
                strSQL.AppendLine(",DealEntryControlSequence");
                strSQL.AppendLine(",NP_Prefix");
                strSQL.AppendLine(",Visual");
                strSQL.AppendLine(",TM_Scheme_Code");
                strSQL.AppendLine(",Call_CoreBankYN");
                strSQL.AppendLine(",Hold_Fund_Share");
                strSQL.AppendLine(",Product_Catalogue_YN");
                strSQL.AppendLine(",TM_HedgingPointShift");
                strSQL.AppendLine(",Buying_denomination");
                strSQL.AppendLine(",Selling_denomination");
                strSQL.AppendLine(",What_If_Prefix");
                strSQL.AppendLine(",Template_Mapping");
                strSQL.AppendLine(",FixingCurrency");
                strSQL.AppendLine(",IntermediateCurrency");
                strSQL.AppendLine(",SettlementCurrency");
                strSQL.AppendLine(",Basket_Size");
                strSQL.AppendLine(",TM_HideMarketLeg");
                strSQL.AppendLine(",DealEntryControlsVisibility");
                strSQL.AppendLine(",IsDocGenConfoWithTermsheet");
                strSQL.AppendLine(",TM_AppUserName");
                strSQL.AppendLine(",ActiveYN_Flag");
                strSQL.AppendLine(",BlankNotionalYN");
                strSQL.AppendLine(",RuleEngine_Prefix");
                strSQL.AppendLine(",FollowUserFacingSeqinSchedule");
                strSQL.AppendLine(",AllowScheduleFireAndForget");
                strSQL.AppendLine(",UCPOpenWFLAfterDealSave");
                strSQL.AppendLine(",RuleEngineFeeTable");
                strSQL.AppendLine(",ScheduleLogic");
                strSQL.AppendLine(",IncludeSavingTables");
                strSQL.AppendLine(")");

                strSQL.AppendLine("SELECT");
                // Template_Code is the caller's code and is inserted as given. Every value taken
                // from the row goes through gFixSQLString first.
                strSQL.Append("'").Append(_sTemplateCode).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(_strNewTempName)).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Misc1"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Misc2"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Misc4"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Misc5"].ToString())).AppendLine("'");
                // Creation and acknowledgement are both stamped SYSTEM with the executing server's
                // getdate(), not with values from the source row.
                strSQL.Append(",'SYSTEM'");
                strSQL.AppendLine(",getdate()");
                strSQL.Append(",'SYSTEM'");
                strSQL.AppendLine(",getdate()");
                // Each copied value is wrapped in single quotes as text, so a DBNull field in the
                // source row arrives as an empty string.
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Display_YN"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Template_Longname"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Template_Asset_Class"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Template_Prefix"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Pricelist_YN"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Price_Yield_Calc_YN"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["RELN_YN"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Alternate_Remark"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Series_No_Prefix"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Lot_Size_Display_String"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Alternate_Remark1"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Alternate_Remark2"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Alternate_Remark3"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Alternate_Remark4"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Alternate_Remark5"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Alternate_Remark6"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["FX_YN"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Settlement_Bank"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Account_No"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Beneficiary"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Product_Display_Name"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Scheme_For_Docgen_Only"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["UCP_To_DOCGEN_EXE"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Layout_Size"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Layout_Style"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["UCP_CollaterExposure"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["UCP_CollaterExposureType"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["MarketBuy"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["ClientBuy"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["MarketSell"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["ClientSell"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["HedgingType"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Payoff_SQL"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["CloseoutPriority"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Payoff_SQL2"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Product_FinderYN"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["MarketLeg"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["ClientLeg"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Client_only"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Max_Client_Legs"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["ShowClientGrid"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["UCP_Schema"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["UCP_DbName"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["UCP_TableName"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["SaveChild_YN"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Control_Type"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["layoutSequence"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["WFLURL"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["PRDURL"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Rule_Engine_Indicator"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["DealEntryControlSequence"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["NP_Prefix"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Visual"].ToString())).AppendLine("'");
                // TM_Scheme_Code is not copied from the row. It is the Scheme_Code of the scheme
                // whose alias is _sSchemeCode, found when the statement runs, which is why the
                // scheme must already exist. For example, if DB_InsertScheme inserted alias X as
                // code 42, this subquery yields 42. With no matching alias the column gets NULL.
                strSQL.Append(",").Append("(Select Scheme_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes ").Append(DB_Com_Methods.WNLC()).Append("Where Scheme_Alias = '" + Core_String.gFixSQLString(_sSchemeCode) + "')");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Call_CoreBankYN"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Hold_Fund_Share"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Product_Catalogue_YN"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["TM_HedgingPointShift"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Buying_denomination"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Selling_denomination"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["What_If_Prefix"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Template_Mapping"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["FixingCurrency"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["IntermediateCurrency"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["SettlementCurrency"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["Basket_Size"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["TM_HideMarketLeg"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["DealEntryControlsVisibility"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["IsDocGenConfoWithTermsheet"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["TM_AppUserName"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["ActiveYN_Flag"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["BlankNotionalYN"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["RuleEngine_Prefix"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["FollowUserFacingSeqinSchedule"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["AllowScheduleFireAndForget"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["UCPOpenWFLAfterDealSave"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["RuleEngineFeeTable"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["ScheduleLogic"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(Core_String.gFixSQLString(dRowTemplate["IncludeSavingTables"].ToString())).AppendLine("'");

                // The mode rule matches the scheme insert: only IMPORT, in any letter case, runs
                // the statement, and it does so inside its own transaction that is committed or
                // rolled back on ExecuteSQL's result.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    _oDBTrans.RollBackTransaction(true);
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
                else
                {
                    // Script mode appends to the same shared builder as the scheme script. Calling
                    // DB_InsertScheme first places the scheme block above this template block, so
                    // its alias exists when the subquery runs.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");

                    sUCPSetupScripts.AppendLine("/****** Template Master insert Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");

                    // Existence is tested by Template_Code here, unlike the scheme block, which
                    // matches on alias.
                    sUCPSetupScripts.AppendLine("IF EXISTS ( ");
                    sUCPSetupScripts.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC());
                    sUCPSetupScripts.AppendLine("Where Template_Code = '" + _sTemplateCode + "'");
                    sUCPSetupScripts.AppendLine(")");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("print 'Update Template start.'");
                    // The update branch takes its text from DB_Update_TemplateMaster, called with
                    // the same table, code, resolved name and resolved scheme alias. Both branches
                    // therefore describe the same template under the same scheme.
                    sUCPSetupScripts.AppendLine(DB_Update_TemplateMaster(_dtTemplate, _sTemplateCode, _strNewTempName, _sSchemeCode).ToString());
                    sUCPSetupScripts.AppendLine("print 'Update Template successful.'");
                    sUCPSetupScripts.AppendLine("END");
                    sUCPSetupScripts.AppendLine("ELSE");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert Template start.'");
                    // The insert built above fills the branch for a template code that is absent
                    // where the script runs.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Template successful.'");
                    sUCPSetupScripts.AppendLine("END");
                    return Database_Transaction_Response.Success;
                }


            }
            catch (Exception ex)
            {
                // The full exception text is written to the debug log, then the exception is
                // rethrown so the caller still sees the failure.
                logobj.writelog(Core_Log.LogType.Debug_Log, "Error occured in Insert Template: " + ex.ToString());
                throw ex;
            }
        }
        #endregion
    }
}
