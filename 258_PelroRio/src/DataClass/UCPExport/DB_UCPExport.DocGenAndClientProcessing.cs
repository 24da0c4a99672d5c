/*
 * Copies a template's DocGen alias and tag rows, and its client-processing workflow and
 * queue-button rows, either by running inserts at once in IMPORT mode or by writing them into a
 * T-SQL script. GetDataScript5 and GetDataScript6 read the source rows into DataTables through
 * oConn. GenerateScript5 and GenerateScript6 then reset the shared sUCPSetupScripts builder, write
 * a header that opens a transaction and sets @TemplateId, let the insert helpers append their
 * blocks, and close the TRY/CATCH. The DocGen helpers build each table's rows as one INSERT ...
 * SELECT joined by UNION ALL in the shared strSQL and strSQL1 fields. Because these builders are
 * instance fields, each Get call must run before its Generate call, and two calls running at once
 * on one instance would mix their text.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Data.SqlClient;
using PelroRio.Services.UCPExport.Common;
using PelroRio.SVCLib;
using PelroRio.SVCLib.Core;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        #region DocGen

        /// <summary>
        /// Fills the two ref tables with the DocGen rows of one template, matched on
        /// DOCGEN_TABLE_ALIAS.table_name equal to the template code. When a table does not exist,
        /// or the alias read is switched off, the matching ref argument keeps whatever the caller
        /// passed in, which may be null.
        /// </summary>
        internal void GetDataScript5(ref DataTable _dtDocgenTableAlias, ref DataTable _dtDocgenTagInfo, string _sTemplateCode, bool _IncludeDocgen)
        {
            try
            {
                // The alias rows are read only when DocGen is included, but the tag rows further
                // down are read whenever their table exists. So with the flag off,
                // _dtDocgenTableAlias can stay unset while _dtDocgenTagInfo is filled.
                if (_IncludeDocgen == true && oConn.IsTableExists("DOCGEN_TABLE_ALIAS"))
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOCGEN_TABLE_ALIAS  WITH (NOLOCK) where table_name ='" + EscapeSqlLiteral(_sTemplateCode) + "'");
                    _dtDocgenTableAlias = oConn.GetDataTable(strSQL.ToString());
                }
                if (oConn.IsTableExists("DocGen_Tag_Info"))
                {
                    strSQL = new StringBuilder();
                    // Tags are not keyed by template directly: the IN subquery collects the
                    // ALIAS_IDs of every alias row of this template, and each tag whose
                    // DTI_ALIAS_ID is among them is returned.
                    strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOcGen_Tag_Info  WITH (NOLOCK) where DTI_ALIAS_ID in ");
                    strSQL.AppendLine(" (select ALIAS_ID from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..DOCGEN_TABLE_ALIAS  WITH (NOLOCK)  where table_name='" + EscapeSqlLiteral(_sTemplateCode) + "')");
                    _dtDocgenTagInfo = oConn.GetDataTable(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                // The error is logged with its full text and then thrown again, so the caller
                // still sees the failure.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in GetDataScript5: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Builds the DocGen part of the setup script into _strSQLScript5. The rows come from
        /// GetDataScript5. The template code written into the header is _sOriginalTemplateCode.
        /// Returns Success once the script text is set, or Db_Error without setting it when the tag
        /// helper reports a failure.
        /// </summary>
        internal Database_Transaction_Response GenerateScript5(DataTable _dtDocgenTableAlias, DataTable _dtDocgenTagInfo, DataTable _dtTemplateDocumentMap, string _sOriginalTemplateCode, bool _IncludeDocgen, string _mode, ref string _strSQLScript5)
        {
            try
            {
                // The builder is shared with DB_Insert_DocgenTagInfo, which appends its blocks to
                // it in non-import mode. Resetting it here makes the script start empty, and the
                // helper must run after this header and before the footer below.
                sUCPSetupScripts.Length = 0;
                sUCPSetupScripts = new StringBuilder();
                sUCPSetupScripts.Append("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                sUCPSetupScripts.AppendLine("BEGIN TRY ");
                sUCPSetupScripts.AppendLine("BEGIN TRANSACTION");
                sUCPSetupScripts.AppendLine(" declare @TemplateId as integer");
                // @TemplateId is declared once here so that later blocks in the same batch can
                // refer to it. A code with no Template_Master row leaves it NULL.
                sUCPSetupScripts.AppendLine(" set @TemplateId=(Select Template_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master   WITH (NOLOCK)   where Template_Code='" + EscapeSqlLiteral(_sOriginalTemplateCode) + "')");

                if (_IncludeDocgen == true)
                {
                    // With DocGen off, or with no tag rows, the output is only the header and
                    // footer with nothing between them.
                    if (_dtDocgenTagInfo != null && _dtDocgenTagInfo.Rows.Count > 0)
                    {
                        // This call also writes the alias rows, so no separate alias step is
                        // needed here. It is given the class field _strTemplateCode and oConn. In
                        // IMPORT mode it runs its inserts on that connection; otherwise it appends
                        // delete and insert blocks to sUCPSetupScripts.
                        Database_Transaction_Response _dbr = DB_Insert_DocgenTagInfo(_dtDocgenTagInfo, _strTemplateCode, _sOriginalTemplateCode, oConn, _mode, _dtDocgenTableAlias);
                        // Both Db_Error and DB_Unsuccessful from the helper are reported to the
                        // caller as Db_Error, and _strSQLScript5 is then left unchanged.
                        if (_dbr == Database_Transaction_Response.Db_Error)
                        {
                            return Database_Transaction_Response.Db_Error;
                        }
                        else if (_dbr == Database_Transaction_Response.DB_Unsuccessful)
                        {
                            return Database_Transaction_Response.Db_Error;
                        }
                    }
                }
                // The footer commits when every statement succeeds. In the CATCH block it rolls
                // back and returns the error text as a one-column result set named ErrorMessage.
                sUCPSetupScripts.AppendLine("COMMIT TRANSACTION");
                sUCPSetupScripts.AppendLine("END TRY");
                sUCPSetupScripts.AppendLine("BEGIN CATCH");
                sUCPSetupScripts.AppendLine("ROLLBACK TRANSACTION");
                sUCPSetupScripts.AppendLine("SELECT ERROR_MESSAGE() AS ErrorMessage");
                sUCPSetupScripts.AppendLine("END CATCH");

                _strSQLScript5 = sUCPSetupScripts.ToString();

                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in GenerateScript5: " + ex.ToString());
                // Besides logging, any transaction still open on oConn is rolled back before the
                // exception is thrown again.
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }

        /// <summary>
        /// Writes every row of _dtDocgenTableAlias into DOCGEN_TABLE_ALIAS. In IMPORT mode
        /// (compared without regard to case) the insert runs at once in its own transaction and the
        /// method returns Success or DB_Unsuccessful. In any other mode nothing is run: a
        /// delete-then-insert block is appended to sUCPSetupScripts and Success is returned.
        /// </summary>
        public Database_Transaction_Response DB_Insert_DocgenTableAlias(DataTable _dtDocgenTableAlias, string _strNewTemplateCode, string _sOriginalTemplateCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {
                int EndofLoop = 0;
                int _imaxStatus1 = 0;
                strSQL = new StringBuilder();
                // With no accessor passed in, a new one is taken from the factory for DBN.CommonDBName.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                _strNewTemplateCode = "@TemplateId";
                strSQL.AppendLine("   INSERT INTO [dbo].[DOCGEN_TABLE_ALIAS] ");
                strSQL.AppendLine("   (  ");

                // When ALIAS_ID is not an identity column, the database will not number the rows,
                // so the column is listed and explicit ids are handed out starting from the value
                // GetNextValue returns.
                if (_oDBTrans.IsIdentitySet("DOCGEN_TABLE_ALIAS", "ALIAS_ID") == false)
                {
                    _imaxStatus1 = DB_Com_Methods.GetNextValue(_oDBTrans, "DOCGEN_TABLE_ALIAS", "ALIAS_ID");
                    strSQL.AppendLine("[ALIAS_ID],");
                }

                strSQL.AppendLine("    [DATABASE_NAME] ");
                strSQL.AppendLine("    ,[TABLE_NAME] ");
                strSQL.AppendLine("    ,[ALIAS_NAME] ");
                strSQL.AppendLine("    ,[SCHEMA_NAME] ");
                strSQL.AppendLine("    ,[ALIAS_FOR] ");
                strSQL.AppendLine(" ) ");
                if (_mode.ToUpper() == "IMPORT")
                {
                    foreach (DataRow UID in _dtDocgenTableAlias.Rows)
                    {
                        strSQL.AppendLine("  select ");
                        if (oConn.IsIdentitySet("DOCGEN_TABLE_ALIAS", "ALIAS_ID") == false)
                        {
                            // Each row takes the current counter value and then increments it. If
                            // GetNextValue returned 10, three rows get '10', '11' and '12'.
                            strSQL.Append("'").Append(_imaxStatus1++).AppendLine("' ,");
                        }

                        strSQL.AppendLine("       '" + EscapeSqlLiteral(UID["DATABASE_NAME"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["TABLE_NAME"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["ALIAS_NAME"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["SCHEMA_NAME"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["ALIAS_FOR"].ToString()) + "'");
                        EndofLoop++;
                        // EndofLoop counts the rows written so far, so UNION ALL goes between rows
                        // but not after the last one. Three rows give three SELECTs joined by two
                        // UNION ALLs into one INSERT ... SELECT.
                        if (EndofLoop != _dtDocgenTableAlias.Rows.Count)
                        {
                            strSQL.AppendLine("UNION ALL");
                        }

                    }
                }
                else
                {
                    if (_dtDocgenTableAlias.Rows.Count > 0)
                    {
                        foreach (DataRow UID in _dtDocgenTableAlias.Rows)
                        {
                            strSQL.AppendLine("  select ");
                            if (oConn.IsIdentitySet("DOCGEN_TABLE_ALIAS", "ALIAS_ID") == false)
                            {
                                strSQL.Append("'").Append(_imaxStatus1++).AppendLine("' ,");
                            }

                            strSQL.AppendLine("       '" + EscapeSqlLiteral(UID["DATABASE_NAME"].ToString()) + "'");
                            strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["TABLE_NAME"].ToString()) + "'");
                            strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["ALIAS_NAME"].ToString()) + "'");
                            strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["SCHEMA_NAME"].ToString()) + "'");
                            strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["ALIAS_FOR"].ToString()) + "'");
                            EndofLoop++;
                            if (EndofLoop != _dtDocgenTableAlias.Rows.Count)
                            {
                                strSQL.AppendLine("UNION ALL");
                            }

                        }
                    }
                }
                // IMPORT writes straight into the database through _oDBTrans. Every other mode
                // only adds text to the script.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);

                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()) == true)
                    {
                        // The commit happens only when ExecuteSQL reports success. On failure the
                        // transaction is rolled back, and the caller gets DB_Unsuccessful instead
                        // of an exception.
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    // The block removes any alias rows already stored under the original template
                    // code before inserting, so running the script twice replaces the rows instead
                    // of adding them a second time.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/****** DOCGEN_TABLE_ALIAS Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOCGEN_TABLE_ALIAS ").Append(DB_Com_Methods.WNLC()).Append(" where table_name = '").Append(EscapeSqlLiteral(_sOriginalTemplateCode)).AppendLine("')");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOCGEN_TABLE_ALIAS where table_name =  '").Append(EscapeSqlLiteral(_sOriginalTemplateCode)).AppendLine("' ");
                    sUCPSetupScripts.AppendLine("print 'Deleted DOCGEN_TABLE_ALIAS.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert DOCGEN_TABLE_ALIAS start.'");
                    // The INSERT built above is placed inside the block, between print messages
                    // that report start and finish while the script runs.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert DOCGEN_TABLE_ALIAS successfull.'");
                    sUCPSetupScripts.AppendLine("End ");
                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert DOCGEN_TABLE_ALIAS: " + ex.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// Copies a template's alias rows and tag rows together. The alias INSERT goes in strSQL1
        /// and the tag INSERT in strSQL. Both are then run in one transaction in IMPORT mode, or
        /// appended to sUCPSetupScripts in any other mode. Each tag is linked to its target alias
        /// through ALIAS_FOR, not through the source ALIAS_ID.
        /// </summary>
        public Database_Transaction_Response DB_Insert_DocgenTagInfo(DataTable _dtDocgenTagInfo, string _strNewTemplateCode, string _sOriginalTemplateCode, IFINIQDBAccess _oDBTrans, string _mode, DataTable _dtDocgenTableAlias)
        {
            try
            {
                int EndofLoind = 0;
                int _ENDofDocgenLooop = 0;
                int _imaxStatus = 0;
                DataRow[] _dtalias = null;

                strSQL = new StringBuilder();
                strSQL1 = new StringBuilder();
                _strNewTemplateCode = "@TemplateId";

                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine("   INSERT INTO [dbo].[DOcGen_Tag_Info] ");
                strSQL.AppendLine("   (  ");
                // As for aliases, explicit DTI_TAG_ID values are numbered from GetNextValue only
                // when the column is not an identity column.
                if (_oDBTrans.IsIdentitySet("DOcGen_Tag_Info", "DTI_TAG_ID") == false)
                {
                    _imaxStatus = DB_Com_Methods.GetNextValue(_oDBTrans, "DOcGen_Tag_Info", "DTI_TAG_ID");
                    strSQL.AppendLine("[DTI_TAG_ID],");
                }
                strSQL.AppendLine("    [DTI_TAG_VALUE] ");
                strSQL.AppendLine("    ,[DTI_ALIAS_ID] ");
                strSQL.AppendLine("    ,[DTI_DATA_TYPE] ");
                strSQL.AppendLine("    ,[DTI_Precision] ");
                strSQL.AppendLine("    ,[DTI_DESCRIPTION] ");
                strSQL.AppendLine("    ,[TemplateColumn] ");
                strSQL.AppendLine("    ,[DTI_USEDINDOCGENYN] ");
                strSQL.AppendLine(" ) ");
                // Each tag row becomes one SELECT. EndofLoind puts UNION ALL between rows, so n
                // rows give n-1 joins.
                foreach (DataRow UID in _dtDocgenTagInfo.Rows)
                {
                    strSQL.AppendLine("  select ");
                    if (_oDBTrans.IsIdentitySet("DOcGen_Tag_Info", "DTI_TAG_ID") == false)
                    {
                        strSQL.Append("'").Append(_imaxStatus++).AppendLine("',");
                    }

                    strSQL.AppendLine("        '" + EscapeSqlLiteral(UID["DTI_TAG_VALUE"].ToString()) + "' ");
                    string alias = "";
                    // The source DTI_ALIAS_ID is only a key into _dtDocgenTableAlias. The value
                    // carried to the target is that alias row's Alias_For text. With a DBNull id,
                    // or no matching alias row, the text is empty.
                    if (Convert.IsDBNull(UID["DTI_ALIAS_ID"]) == false)
                    {
                        // Select returns every source alias row with this ALIAS_ID, and only the
                        // first one's Alias_For is used.
                        _dtalias = _dtDocgenTableAlias.Select("ALIAS_ID='" + UID["DTI_ALIAS_ID"].ToString() + "'");
                        if (_dtalias.Count() > 0)
                        {
                            alias = _dtalias[0]["Alias_For"].ToString();
                        }
                        else
                        {
                            alias = "";
                        }
                    }
                    else
                    {
                        alias = "";
                    }
                    // The subquery looks up the target ALIAS_ID by template code and Alias_For, so
                    // the tag follows its alias even when the alias got a new id. When no alias
                    // row matches, the subquery yields NULL. When more than one matches, SQL
                    // Server raises an error because a scalar subquery may return only one value.
                    strSQL.Append(" ,(select ALIAS_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOCGEN_TABLE_ALIAS  WITH (NOLOCK)  where table_name='" + EscapeSqlLiteral(_sOriginalTemplateCode) + "' and Alias_for='" + EscapeSqlLiteral(alias) + "' ) ");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["DTI_DATA_TYPE"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["DTI_Precision"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["DTI_DESCRIPTION"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["TemplateColumn"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(UID["DTI_USEDINDOCGENYN"].ToString()) + "'");
                    EndofLoind++;
                    if (EndofLoind != _dtDocgenTagInfo.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }

                }

                // The alias INSERT is built the same way as in DB_Insert_DocgenTableAlias, into
                // the separate builder strSQL1, so the two statements can be run or written in the
                // needed order.
                strSQL1.AppendLine("   INSERT INTO [dbo].[DOCGEN_TABLE_ALIAS] ");
                strSQL1.AppendLine("   (  ");
                if (_oDBTrans.IsIdentitySet("DOCGEN_TABLE_ALIAS", "ALIAS_ID") == false)
                {
                    // _imaxStatus is reused: by this point every tag SELECT already holds its id,
                    // so the counter now restarts at the next ALIAS_ID value.
                    _imaxStatus = DB_Com_Methods.GetNextValue(_oDBTrans, "DOCGEN_TABLE_ALIAS", "ALIAS_ID");
                    strSQL1.AppendLine("[ALIAS_ID],");
                }

                strSQL1.AppendLine("    [DATABASE_NAME] ");
                strSQL1.AppendLine("    ,[TABLE_NAME] ");
                strSQL1.AppendLine("    ,[ALIAS_NAME] ");
                strSQL1.AppendLine("    ,[SCHEMA_NAME] ");
                strSQL1.AppendLine("    ,[ALIAS_FOR] ");
                strSQL1.AppendLine(" ) ");
                // The two branches build the same SELECT for each alias row. _ENDofDocgenLooop
                // puts UNION ALL between the alias rows, as in the tag loop above.
                if (_mode.ToUpper() == "IMPORT")
                {
                    foreach (DataRow UID in _dtDocgenTableAlias.Rows)
                    {
                        strSQL1.AppendLine("  select ");
                        if (oConn.IsIdentitySet("DOCGEN_TABLE_ALIAS", "ALIAS_ID") == false)
                        {
                            strSQL1.Append("'").Append(_imaxStatus++).AppendLine("' ,");
                        }

                        strSQL1.AppendLine("       '" + EscapeSqlLiteral(UID["DATABASE_NAME"].ToString()) + "'");
                        strSQL1.AppendLine("       ,  '" + EscapeSqlLiteral(UID["TABLE_NAME"].ToString()) + "'");
                        strSQL1.AppendLine("       ,  '" + EscapeSqlLiteral(UID["ALIAS_NAME"].ToString()) + "'");
                        strSQL1.AppendLine("       ,  '" + EscapeSqlLiteral(UID["SCHEMA_NAME"].ToString()) + "'");
                        strSQL1.AppendLine("       ,  '" + EscapeSqlLiteral(UID["ALIAS_FOR"].ToString()) + "'");
                        _ENDofDocgenLooop++;
                        if (_ENDofDocgenLooop != _dtDocgenTableAlias.Rows.Count)
                        {
                            strSQL1.AppendLine("UNION ALL");
                        }

                    }
                }
                else
                {
                    if (_dtDocgenTableAlias.Rows.Count > 0)
                    {
                        foreach (DataRow UID in _dtDocgenTableAlias.Rows)
                        {
                            strSQL1.AppendLine("  select ");
                            if (oConn.IsIdentitySet("DOCGEN_TABLE_ALIAS", "ALIAS_ID") == false)
                            {
                                strSQL1.Append("'").Append(_imaxStatus++).AppendLine("' ,");
                            }

                            strSQL1.AppendLine("       '" + EscapeSqlLiteral(UID["DATABASE_NAME"].ToString()) + "'");
                            strSQL1.AppendLine("       ,  '" + EscapeSqlLiteral(UID["TABLE_NAME"].ToString()) + "'");
                            strSQL1.AppendLine("       ,  '" + EscapeSqlLiteral(UID["ALIAS_NAME"].ToString()) + "'");
                            strSQL1.AppendLine("       ,  '" + EscapeSqlLiteral(UID["SCHEMA_NAME"].ToString()) + "'");
                            strSQL1.AppendLine("       ,  '" + EscapeSqlLiteral(UID["ALIAS_FOR"].ToString()) + "'");
                            _ENDofDocgenLooop++;
                            if (_ENDofDocgenLooop != _dtDocgenTableAlias.Rows.Count)
                            {
                                strSQL1.AppendLine("UNION ALL");
                            }

                        }
                    }
                }
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);

                    // Both statements run on one transaction, and either failure rolls both back.
                    // The && operator skips the tag insert when the alias insert fails.
                    if (_oDBTrans.ExecuteSQL(strSQL1.ToString()) == true && _oDBTrans.ExecuteSQL(strSQL.ToString()) == true)
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    // In script mode the blocks are written in this order: delete tags, delete
                    // aliases, insert aliases, insert tags.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/******DOcGen_Tag_Info Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // The tags are deleted first because they are found through the ALIAS_IDs of
                    // this template's alias rows. If the alias rows were deleted first, this
                    // subquery would find nothing and the old tags would stay.
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOcGen_Tag_Info  where DTI_ALIAS_ID in ");
                    sUCPSetupScripts.AppendLine(" (Select ALIAS_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOCGEN_TABLE_ALIAS  Where table_name = '").Append(EscapeSqlLiteral(_sOriginalTemplateCode)).AppendLine("'))");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOcGen_Tag_Info where DTI_ALIAS_ID in ");
                    sUCPSetupScripts.AppendLine(" (Select ALIAS_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOCGEN_TABLE_ALIAS  ").Append(DB_Com_Methods.WNLC()).Append(" Where table_name = '").Append(EscapeSqlLiteral(_sOriginalTemplateCode)).AppendLine("')");
                    sUCPSetupScripts.AppendLine("print 'Deleted DOcGen_Tag_Info.'");
                    sUCPSetupScripts.AppendLine("End ");
                    // The alias rows are deleted only after their tags are gone, and the new alias
                    // rows are inserted before any tag.
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOCGEN_TABLE_ALIAS ").Append(DB_Com_Methods.WNLC()).Append(" where table_name = '").Append(EscapeSqlLiteral(_sOriginalTemplateCode)).AppendLine("')");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DOCGEN_TABLE_ALIAS where table_name =  '").Append(EscapeSqlLiteral(_sOriginalTemplateCode)).AppendLine("' ");
                    sUCPSetupScripts.AppendLine("print 'Deleted DOCGEN_TABLE_ALIAS.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert DOCGEN_TABLE_ALIAS start.'");
                    sUCPSetupScripts.AppendLine(strSQL1.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert DOCGEN_TABLE_ALIAS successfull.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert DOcGen_Tag_Info start.'");
                    // The tag INSERT comes last because each row's ALIAS_ID subquery reads the
                    // alias rows the block above has just inserted.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert DOcGen_Tag_Info successfull.'");
                    sUCPSetupScripts.AppendLine("End ");
                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert DOcGen_Tag_Info: " + ex.ToString());
                throw ex;
            }
        }
        #endregion

        #region ClientProcessing

        /// <summary>
        /// Reads the template's active workflow mappings and its queue-button mappings into the two
        /// ref tables. The button table is filled only when UCP_Queue_Button_Mapping exists, and is
        /// otherwise left as passed in.
        /// </summary>
        internal void GetDataScript6(ref DataTable _dtworkflow, ref DataTable _dtQueueButtonMapping, string _sTemplateCode)
        {
            try
            {
                strSQL = new StringBuilder();
                // WT_Template_ID is compared with = to a subquery, so the template code must match
                // at most one Template_Master row. Only mappings with WT_Active_YN = 'Y' are read.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where WT_Template_ID = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("')");
                strSQL.AppendLine("AND WT_Active_YN='Y'");
                _dtworkflow = oConn.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                if (oConn.IsTableExists("UCP_Queue_Button_Mapping"))
                {
                    // The button rows come back sorted by QBM_ButtonName, so they are handed on in
                    // the same order every time.
                    strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Queue_Button_Mapping  WITH (NOLOCK) where QBM_Template_ID in");
                    strSQL.AppendLine("(select Template_id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + EscapeSqlLiteral(_sTemplateCode) + "')");
                    strSQL.AppendLine("order by QBM_ButtonName");
                    _dtQueueButtonMapping = oConn.GetDataTable(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in GetDataScript6: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Builds the client-processing part of the setup script into _strSQLScript6. It uses the
        /// same header and footer as GenerateScript5 around the workflow and queue-button blocks.
        /// Either helper reporting Db_Error or DB_Unsuccessful makes the method return Db_Error
        /// without setting the script.
        /// </summary>
        internal Database_Transaction_Response GenerateScript6(DataTable _dtworkflow, DataTable _dtQueueButtonMapping, string _mode, string _sSchemeCode, string UserID, ref string _strSQLScript6)
        {
            try
            {
                sUCPSetupScripts.Length = 0;
                sUCPSetupScripts = new StringBuilder();
                sUCPSetupScripts.Append("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                sUCPSetupScripts.AppendLine("BEGIN TRY ");
                sUCPSetupScripts.AppendLine("BEGIN TRANSACTION");
                sUCPSetupScripts.AppendLine(" declare @TemplateId as integer");
                // Here @TemplateId is resolved from the class field _strTemplateCode, not from a
                // parameter, so that field must hold the intended code before this call.
                sUCPSetupScripts.AppendLine(" set @TemplateId=(Select Template_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master   WITH (NOLOCK)   where Template_Code='" + EscapeSqlLiteral(_strTemplateCode) + "')");

                // The workflow rows are handled first, then the button rows. Both helpers receive
                // oConn and the mode.
                if (_dtworkflow.Rows.Count > 0)
                {
                    Database_Transaction_Response _dbr = DB_InserttemplateWorkflow(_dtworkflow, _strTemplateCode, _sSchemeCode, oConn, _mode, UserID);
                    if (_dbr == Database_Transaction_Response.Db_Error)
                    {
                        return Database_Transaction_Response.Db_Error;
                    }
                    else if (_dbr == Database_Transaction_Response.DB_Unsuccessful)
                    {
                        return Database_Transaction_Response.Db_Error;
                    }
                }

                // The null check is needed because GetDataScript6 does not assign the button table
                // when UCP_Queue_Button_Mapping is missing.
                if (_dtQueueButtonMapping != null && _dtQueueButtonMapping.Rows.Count > 0)
                {
                    Database_Transaction_Response _dbr = DB_InsertQueueButtonMapping(_dtQueueButtonMapping, _strTemplateCode, oConn, _mode);
                    if (_dbr == Database_Transaction_Response.Db_Error)
                    {
                        return Database_Transaction_Response.Db_Error;
                    }
                    else if (_dbr == Database_Transaction_Response.DB_Unsuccessful)
                    {
                        return Database_Transaction_Response.Db_Error;
                    }
                }
                // Same closing block as in GenerateScript5: commit on success, or roll back and
                // return ERROR_MESSAGE() from the CATCH.
                sUCPSetupScripts.AppendLine("COMMIT TRANSACTION");
                sUCPSetupScripts.AppendLine("END TRY");
                sUCPSetupScripts.AppendLine("BEGIN CATCH");
                sUCPSetupScripts.AppendLine("ROLLBACK TRANSACTION");
                sUCPSetupScripts.AppendLine("SELECT ERROR_MESSAGE() AS ErrorMessage");
                sUCPSetupScripts.AppendLine("END CATCH");

                _strSQLScript6 = sUCPSetupScripts.ToString();

                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in GenerateScript6: " + ex.ToString());
                // As in GenerateScript5, any open transaction on oConn is rolled back before the
                // exception is thrown again.
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }



        #endregion

        /// <summary>
        /// Doubles single quotes so that a value can sit inside a T-SQL '...' literal. For example,
        /// O'Neil becomes O''Neil. Null gives null, and string concatenation then treats it as
        /// empty text. Values used inside DataTable.Select filters are not passed through this
        /// method.
        /// </summary>
        // EscapeSqlLiteral(string): one copy for the class stands in DB_UCPExport.EmailConfig.cs
    }
}
