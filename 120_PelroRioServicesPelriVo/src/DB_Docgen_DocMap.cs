/*
 * Reads and writes rows of Template_Document_Map in the common database, and maps language,
 * product and event ids to names or codes and back. Every query method takes a fresh accessor from
 * PELRORIO_DB_FACTORY into the shared oConn field, builds its SQL in the shared strSQL field with
 * values sent as parameters, and nulls both in finally. The single-value lookups go through
 * GetScalarString, which reads from oConn and so only works while a caller has set it.
 * DB_CheckIfColumnsExists fills a CheckColumnContract, and the update and insert use its flags to
 * add optional verification columns only where the table has them.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// Both fields are set at the start of each method and nulled in its finally, so no value
    /// carries from one call to the next and an instance serves one call at a time.
    /// </summary>
    class DB_Docgen_DocMap
    {
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common database, reassigned by every public method; GetScalarString
        /// uses it without setting it, so it must only be called while a public method holds it.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Returns every column of the map rows matching both template and entity; an empty table
        /// means no mapping. A null id reaches the query as an empty string through ToParamValue,
        /// not as NULL, so it matches only rows whose id is stored as an empty string.
        /// </summary>
        internal DataTable DB_GetDocMapData(string templateId, string EntityId)
        {
            DataTable dt1 = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] dbPr = new IDbDataParameter[2];

                // The database name is prefixed as name..table so the query resolves against the
                // common database whatever the connection's default; with(nolock) reads without
                // shared locks, so rows from uncommitted transactions can appear.
                strSQL.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Document_Map with(nolock)");
                strSQL.AppendLine("where TDP_Template_Id = @TemplateId");
                strSQL.AppendLine("and TDP_Entity_Id = @EntityId");
                dbPr[0] = oConn.GetINParameter("@TemplateId", ToParamValue(templateId), DbType.String);
                dbPr[1] = oConn.GetINParameter("@EntityId", ToParamValue(EntityId), DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), dbPr);
            }
            catch (Exception E) { throw E; }
            finally { oConn = null; strSQL = null; }

        }
        /// <summary>
        /// Looks up Language_Name for an id; an unknown id and a NULL name both come back as an
        /// empty string, because GetScalarString maps no rows and DBNull to "".
        /// </summary>
        internal string DB_GetLanguageNameFromId(string LanguageId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] dbPr = new IDbDataParameter[1];
                
                strSQL.Append("select Language_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Language_Master with(nolock)");
                strSQL.AppendLine("where Language_Id = @LanguageId");
                dbPr[0] = oConn.GetINParameter("@LanguageId", ToParamValue(LanguageId), DbType.String);
                return GetScalarString(strSQL.ToString(), dbPr);
            }
            catch (Exception E) { throw E; }
            finally { oConn = null; strSQL = null; }

        }
        /// <summary>
        /// Reverse of the name lookup; if several languages share a name, the first row the server
        /// returns decides the id, since GetScalarString reads only row 0.
        /// </summary>
        internal string DB_GetLanguageIdFromName(string LanguageName)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] dbPr = new IDbDataParameter[1];

                strSQL.Append("select Language_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Language_Master with(nolock)");
                strSQL.AppendLine("where Language_Name = @LanguageName");
                dbPr[0] = oConn.GetINParameter("@LanguageName", ToParamValue(LanguageName), DbType.String);
                return GetScalarString(strSQL.ToString(), dbPr);
            }
            catch (Exception E) { throw E; }
            finally { oConn = null; strSQL = null; }

        }
        /// <summary>
        /// Returns Product_Code for a Product_Id, or an empty string when no row matches.
        /// </summary>
        internal string DB_GetProductCodeFromId(string ProductId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] dbPr = new IDbDataParameter[1];

                strSQL.Append("select Product_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Product_Class with(nolock)");
                strSQL.AppendLine("where Product_Id = @ProductId");
                dbPr[0] = oConn.GetINParameter("@ProductId", ToParamValue(ProductId), DbType.String);
                return GetScalarString(strSQL.ToString(), dbPr);
            }
            catch (Exception E) { throw E; }
            finally { oConn = null; strSQL = null; }

        }
        /// <summary>
        /// Returns the Product_Id for a code as text; a numeric id comes back formatted by
        /// Convert.ToString, for example 42 as "42".
        /// </summary>
        internal string DB_GetProductIdFromCode(string ProductCode)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] dbPr = new IDbDataParameter[1];

                strSQL.Append("select Product_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Product_Class with(nolock)");
                strSQL.AppendLine("where Product_Code = @ProductCode");
                dbPr[0] = oConn.GetINParameter("@ProductCode", ToParamValue(ProductCode), DbType.String);
                return GetScalarString(strSQL.ToString(), dbPr);
            }
            catch (Exception E) { throw E; }
            finally { oConn = null; strSQL = null; }

        }
        /// <summary>
        /// Despite the method name, the column read is Event_Code, so this and
        /// DB_GetEventIdFromName form a code-to-id pair over the same two columns.
        /// </summary>
        internal string DB_GetEventNameFromId(string EventId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] dbPr = new IDbDataParameter[1];

                strSQL.Append("select Event_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Event_Master with(nolock)");
                strSQL.AppendLine("where Event_Id = @EventId");
                dbPr[0] = oConn.GetINParameter("@EventId", ToParamValue(EventId), DbType.String);
                return GetScalarString(strSQL.ToString(), dbPr);
            }
            catch (Exception E) { throw E; }
            finally { oConn = null; strSQL = null; }

        }
        /// <summary>
        /// Returns the Event_Id whose Event_Code equals the argument, or an empty string when none
        /// does.
        /// </summary>
        internal string DB_GetEventIdFromName(string EventCode)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] dbPr = new IDbDataParameter[1];

                strSQL.Append("select Event_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Event_Master with(nolock)");
                strSQL.AppendLine("where Event_Code = @EventCode");
                dbPr[0] = oConn.GetINParameter("@EventCode", ToParamValue(EventCode), DbType.String);
                return GetScalarString(strSQL.ToString(), dbPr);
            }
            catch (Exception E) { throw E; }
            finally { oConn = null; strSQL = null; }

        }
        /// <summary>
        /// Sets all five column flags on the passed contract, true or false, and returns that same
        /// instance, so a reused contract has every flag overwritten on each call.
        /// </summary>
        internal CheckColumnContract DB_CheckIfColumnsExists(CheckColumnContract CheckColumnContract)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // ColumnExists looks the table up by its own name in the accessor's database.
                string TableName = "Template_Document_Map";

                // Verified_YN decides in both writers whether the verification flag is stored at
                // all; the By/At pairs further depend on its value.
                if(oConn.ColumnExists(TableName, "Verified_YN"))
                {
                    CheckColumnContract.Verified_YNCol = true;
                }
                else
                {
                    CheckColumnContract.Verified_YNCol = false;
                }
                // One flag governs two columns: the writers also write UnVerifiedAt whenever this
                // flag is set, with no separate check for that column.
                if (oConn.ColumnExists(TableName, "UnVerifiedBy"))
                {
                    CheckColumnContract.UnVerifiedByCol = true;
                }
                else
                {
                    CheckColumnContract.UnVerifiedByCol = false;
                }
                // Likewise VerifiedAt is written whenever this flag is true, with no separate
                // check.
                if (oConn.ColumnExists(TableName, "VerifiedBy"))
                {
                    CheckColumnContract.VerifiedByCol = true;
                }
                else
                {
                    CheckColumnContract.VerifiedByCol = false;
                }
                // Each comment flag controls exactly one column in both the update and the insert.
                if (oConn.ColumnExists(TableName, "UnVerifiedComment"))
                {
                    CheckColumnContract.UnVerifiedCommentCol = true;
                }
                else
                {
                    CheckColumnContract.UnVerifiedCommentCol = false;
                }
                if (oConn.ColumnExists(TableName, "VerifiedComment"))
                {
                    CheckColumnContract.VerifiedCommentCol = true;
                }
                else
                {
                    CheckColumnContract.VerifiedCommentCol = false;
                }
                
                return CheckColumnContract;
            }
            catch (Exception E) { throw E; }
            finally { oConn = null; strSQL = null; }

        }
        /// <summary>
        /// Updates the row whose TDP_Id equals updateContract.Id inside its own transaction and
        /// returns the ExecuteSQL result. Entity, template and product columns are not in the SET
        /// list, so they keep their values; strEntity only fills the verifier or unverifier column.
        /// </summary>
        internal bool DB_updateDocMapRecord(InsertUpdateDocMapContract updateContract, string strEntity, CheckColumnContract columns)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                List<IDbDataParameter> dbPr = new List<IDbDataParameter>();
                // The transaction starts before any SQL is built, so the statement runs under it;
                // the finally calls CommitTransaction on every exit, including after the rollback
                // on the false and exception paths.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Each assignment ends with a comma and the fixed External_Source_ID line below
                // has none, so that line must stay last and any new optional column must be added
                // above it.
                strSQL.Append("update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Document_Map");
                strSQL.AppendLine("set TDP_Language_Id = @LanguageId,");
                // Every value passes through ToParamValue as a string parameter, so a null
                // property becomes an empty string and overwrites the stored value rather than
                // leaving it as it was.
                dbPr.Add(oConn.GetINParameter("@LanguageId", ToParamValue(updateContract.Language_Id), DbType.String));
                strSQL.AppendLine("TDP_Event_Id = @EventId,");
                dbPr.Add(oConn.GetINParameter("@EventId", ToParamValue(updateContract.Event_Id), DbType.String));
                strSQL.AppendLine("Exe_Name = @ExeName,");
                dbPr.Add(oConn.GetINParameter("@ExeName", ToParamValue(updateContract.Exe_Name), DbType.String));
                strSQL.AppendLine("Source_File_Extension = @SourceFileExtension,");
                dbPr.Add(oConn.GetINParameter("@SourceFileExtension", ToParamValue(updateContract.Source_File_Extension), DbType.String));
                strSQL.AppendLine("Output_File_Extension = @OutputFileExtension,");
                dbPr.Add(oConn.GetINParameter("@OutputFileExtension", ToParamValue(updateContract.Output_File_Extension), DbType.String));
                strSQL.AppendLine("Template_Document_Path = @TemplateDocumentPath,");
                dbPr.Add(oConn.GetINParameter("@TemplateDocumentPath", ToParamValue(updateContract.Template_Document_Path), DbType.String));
                strSQL.AppendLine("Output_Document_Path = @OutputDocumentPath,");
                dbPr.Add(oConn.GetINParameter("@OutputDocumentPath", ToParamValue(updateContract.Output_Document_Path), DbType.String));
                strSQL.AppendLine("TDP_Misc1 = @Misc1,");
                dbPr.Add(oConn.GetINParameter("@Misc1", ToParamValue(updateContract.Misc1), DbType.String));
                strSQL.AppendLine("TDP_Misc2 = @Misc2,");
                dbPr.Add(oConn.GetINParameter("@Misc2", ToParamValue(updateContract.Misc2), DbType.String));
                strSQL.AppendLine("TDP_Misc3 = @Misc3,");
                dbPr.Add(oConn.GetINParameter("@Misc3", ToParamValue(updateContract.Misc3), DbType.String));
                strSQL.AppendLine("TDP_Misc4 = @Misc4,");
                dbPr.Add(oConn.GetINParameter("@Misc4", ToParamValue(updateContract.Misc4), DbType.String));
                strSQL.AppendLine("TDP_Misc5 = @Misc5,");
                dbPr.Add(oConn.GetINParameter("@Misc5", ToParamValue(updateContract.Misc5), DbType.String));
                strSQL.AppendLine("Order_Entry_type = @OrderEntryType,");
                dbPr.Add(oConn.GetINParameter("@OrderEntryType", ToParamValue(updateContract.Order_Entry_Type), DbType.String));
                // Optional columns are added only when DB_CheckIfColumnsExists found them; naming
                // a column the table lacks would make the whole update fail.
                if (columns.Verified_YNCol)
                {
                    strSQL.AppendLine("Verified_YN = @VerifiedYN,");
                    dbPr.Add(oConn.GetINParameter("@VerifiedYN", ToParamValue(updateContract.Verified_YN), DbType.String));
                }
                // Verified_YN is compared case-sensitively with "N" and "Y": "N" stamps
                // UnVerifiedBy and UnVerifiedAt, "Y" stamps VerifiedBy and VerifiedAt, and any
                // other value, such as "y" or an empty string, changes neither pair. The opposite
                // pair is left untouched, so a row verified and later unverified keeps both sets
                // of stamps.
                if (columns.UnVerifiedByCol && updateContract.Verified_YN == "N")
                {
                    strSQL.AppendLine("UnVerifiedBy = @UnVerifiedBy,");
                    dbPr.Add(oConn.GetINParameter("@UnVerifiedBy", ToParamValue(strEntity), DbType.String));
                    // The timestamp is inlined as ISO 8601 text, which SQL Server parses the same way
                    // whatever the server culture or language setting.
                    strSQL.Append("UnVerifiedAt = '").Append(System.DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture)).AppendLine("',");
                }
                if (columns.VerifiedByCol && updateContract.Verified_YN == "Y")
                {
                    strSQL.AppendLine("VerifiedBy = @VerifiedBy,");
                    dbPr.Add(oConn.GetINParameter("@VerifiedBy", ToParamValue(strEntity), DbType.String));
                    // DateTime.Now is the local time of the machine running this code at the
                    // moment the statement is built, not the database server's clock.
                    strSQL.Append("VerifiedAt = '").Append(System.DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture)).AppendLine("',");
                }
                if (columns.UnVerifiedCommentCol)
                {
                    strSQL.AppendLine("UnVerifiedComment = @UnVerifiedComment,");
                    dbPr.Add(oConn.GetINParameter("@UnVerifiedComment", ToParamValue(updateContract.UnVerifiedComment), DbType.String));
                }
                if (columns.VerifiedCommentCol)
                {
                    strSQL.AppendLine("VerifiedComment = @VerifiedComment,");
                    dbPr.Add(oConn.GetINParameter("@VerifiedComment", ToParamValue(updateContract.VerifiedComment), DbType.String));
                }
                strSQL.AppendLine("External_Source_ID = @ExternalSourceId");
                dbPr.Add(oConn.GetINParameter("@ExternalSourceId", ToParamValue(updateContract.External_Source_ID), DbType.String));
                strSQL.AppendLine("where TDP_Id = @Id");
                dbPr.Add(oConn.GetINParameter("@Id", ToParamValue(updateContract.Id), DbType.String));

                // On false the transaction is rolled back here before returning; the exception
                // path rolls back in catch and rethrows.
                if (oConn.ExecuteSQL(strSQL.ToString(), dbPr.ToArray()))
                    return true;
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception E) { oConn.RollBackTransaction(true); throw E; }
            finally { oConn.CommitTransaction(OnErrorAction.RollBack, true); oConn = null; strSQL = null; }
        }

        /// <summary>
        /// Inserts one map row in its own transaction. Entity and template come from the EntityId
        /// and TemplateId arguments rather than the contract, strEntity becomes Created_By and the
        /// verifier or unverifier, and the product id is written here but never by the update.
        /// </summary>
        internal bool DB_insertDocMapRecord(InsertUpdateDocMapContract insertContract, string strEntity, CheckColumnContract columns, string EntityId, string TemplateId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                List<IDbDataParameter> dbPr = new List<IDbDataParameter>();
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // The column list and the Values list are built separately and matched by
                // position, so every conditional block in the column list has a twin in the values
                // list that must test the same flag and add the same number of entries in the same
                // order.
                strSQL.Append("insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Document_Map");
                strSQL.AppendLine("( TDP_Language_Id,");
                strSQL.AppendLine(" TDP_Entity_Id,");
                strSQL.AppendLine(" TDP_Template_Id,");
                strSQL.AppendLine(" TDP_Event_Id,");
                strSQL.AppendLine(" TDP_Product_ID,");
                strSQL.AppendLine(" Exe_Name,");
                strSQL.AppendLine(" Source_File_Extension,");
                strSQL.AppendLine(" Output_File_Extension,");
                strSQL.AppendLine(" Template_Document_Path,");
                strSQL.AppendLine(" Output_Document_Path,");
                strSQL.AppendLine(" Created_By,");
                strSQL.AppendLine(" Created_At,");
                strSQL.AppendLine(" TDP_Misc1,");
                strSQL.AppendLine(" TDP_Misc2,");
                strSQL.AppendLine(" TDP_Misc3,");
                strSQL.AppendLine(" TDP_Misc4,");
                strSQL.AppendLine(" TDP_Misc5,");
                strSQL.AppendLine(" Order_Entry_type,");
                // The flag order here (Verified_YN, unverified pair, verified pair,
                // UnVerifiedComment, VerifiedComment) is the order the values section repeats.
                if(columns.Verified_YNCol)
                {
                    strSQL.AppendLine(" Verified_YN,");
                }
                if (columns.UnVerifiedByCol)
                {
                    strSQL.AppendLine(" UnVerifiedBy,");
                    strSQL.AppendLine(" UnVerifiedAt,");
                }
                if (columns.VerifiedByCol)
                {
                    strSQL.AppendLine(" VerifiedBy,");
                    strSQL.AppendLine(" VerifiedAt,");
                }
                if (columns.UnVerifiedCommentCol)
                {
                    strSQL.AppendLine(" UnVerifiedComment,");
                }
                if (columns.VerifiedCommentCol)
                {
                    strSQL.AppendLine(" VerifiedComment,");
                }
                // External_Source_ID closes the column list without a trailing comma, so it must
                // stay last.
                strSQL.AppendLine(" External_Source_ID)");
                strSQL.AppendLine(" Values (");
                strSQL.AppendLine("@LanguageId,");
                dbPr.Add(oConn.GetINParameter("@LanguageId", ToParamValue(insertContract.Language_Id), DbType.String));
                strSQL.AppendLine("@EntityId,");
                dbPr.Add(oConn.GetINParameter("@EntityId", ToParamValue(EntityId), DbType.String));
                strSQL.AppendLine("@TemplateId,");
                dbPr.Add(oConn.GetINParameter("@TemplateId", ToParamValue(TemplateId), DbType.String));
                strSQL.AppendLine("@EventId,");
                dbPr.Add(oConn.GetINParameter("@EventId", ToParamValue(insertContract.Event_Id), DbType.String));
                strSQL.AppendLine("@ProductId,");
                dbPr.Add(oConn.GetINParameter("@ProductId", ToParamValue(insertContract.ProductID), DbType.String));
                strSQL.AppendLine("@ExeName,");
                dbPr.Add(oConn.GetINParameter("@ExeName", ToParamValue(insertContract.Exe_Name), DbType.String));
                strSQL.AppendLine("@SourceFileExtension,");
                dbPr.Add(oConn.GetINParameter("@SourceFileExtension", ToParamValue(insertContract.Source_File_Extension), DbType.String));
                strSQL.AppendLine("@OutputFileExtension,");
                dbPr.Add(oConn.GetINParameter("@OutputFileExtension", ToParamValue(insertContract.Output_File_Extension), DbType.String));
                strSQL.AppendLine("@TemplateDocumentPath,");
                dbPr.Add(oConn.GetINParameter("@TemplateDocumentPath", ToParamValue(insertContract.Template_Document_Path), DbType.String));
                strSQL.AppendLine("@OutputDocumentPath,");
                dbPr.Add(oConn.GetINParameter("@OutputDocumentPath", ToParamValue(insertContract.Output_Document_Path), DbType.String));
                strSQL.AppendLine("@CreatedBy,");
                dbPr.Add(oConn.GetINParameter("@CreatedBy", ToParamValue(strEntity), DbType.String));
                // This value fills Created_At, the local server time written as ISO 8601 text.
                strSQL.Append("'").Append(System.DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture)).AppendLine("',");
                strSQL.AppendLine("@Misc1,");
                dbPr.Add(oConn.GetINParameter("@Misc1", ToParamValue(insertContract.Misc1), DbType.String));
                strSQL.AppendLine("@Misc2,");
                dbPr.Add(oConn.GetINParameter("@Misc2", ToParamValue(insertContract.Misc2), DbType.String));
                strSQL.AppendLine("@Misc3,");
                dbPr.Add(oConn.GetINParameter("@Misc3", ToParamValue(insertContract.Misc3), DbType.String));
                strSQL.AppendLine("@Misc4,");
                dbPr.Add(oConn.GetINParameter("@Misc4", ToParamValue(insertContract.Misc4), DbType.String));
                strSQL.AppendLine("@Misc5,");
                dbPr.Add(oConn.GetINParameter("@Misc5", ToParamValue(insertContract.Misc5), DbType.String));
                strSQL.AppendLine("@OrderEntryType,");
                dbPr.Add(oConn.GetINParameter("@OrderEntryType", ToParamValue(insertContract.Order_Entry_Type), DbType.String));
                if (columns.Verified_YNCol)
                {
                    strSQL.AppendLine("@VerifiedYN,");
                    dbPr.Add(oConn.GetINParameter("@VerifiedYN", ToParamValue(insertContract.Verified_YN), DbType.String));
                }
                // Whenever UnVerifiedByCol is set, both its columns get a value: with Verified_YN
                // "N" the entity and the current time, otherwise two empty string literals.
                // Example: all flags true and Verified_YN "Y" give '' and '' here, then
                // @VerifiedBy and a timestamp in the next block.
                if (columns.UnVerifiedByCol)
                {
                    if (insertContract.Verified_YN == "N")
                    {
                        strSQL.AppendLine("@UnVerifiedBy,");
                        dbPr.Add(oConn.GetINParameter("@UnVerifiedBy", ToParamValue(strEntity), DbType.String));
                        strSQL.Append("'").Append(System.DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture)).AppendLine("',");
                    }
                    else
                    {
                        // Two literals, one per column, keep the positional count equal to the
                        // column list.
                        strSQL.AppendLine("'',");
                        strSQL.AppendLine("'',");
                    }

                }
                // Mirrors the block above for the verified pair, keyed on "Y"; a Verified_YN that
                // is neither "Y" nor "N" puts empty strings into both pairs.
                if (columns.VerifiedByCol)
                {
                    if(insertContract.Verified_YN == "Y")
                    {
                        strSQL.AppendLine("@VerifiedBy,");
                        dbPr.Add(oConn.GetINParameter("@VerifiedBy", ToParamValue(strEntity), DbType.String));
                        strSQL.Append("'").Append(System.DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture)).AppendLine("',");
                    }
                    else
                    { 
                        strSQL.AppendLine("'',");
                        strSQL.AppendLine("'',");   
                    }
                    
                }
                if (columns.UnVerifiedCommentCol)
                {
                    strSQL.AppendLine("@UnVerifiedComment,");
                    dbPr.Add(oConn.GetINParameter("@UnVerifiedComment", ToParamValue(insertContract.UnVerifiedComment), DbType.String));
                }
                if (columns.VerifiedCommentCol)
                {
                    strSQL.AppendLine("@VerifiedComment,");
                    dbPr.Add(oConn.GetINParameter("@VerifiedComment", ToParamValue(insertContract.VerifiedComment), DbType.String));
                }
                // Its closing parenthesis ends the Values list and the statement.
                strSQL.AppendLine("@ExternalSourceId)");
                dbPr.Add(oConn.GetINParameter("@ExternalSourceId", ToParamValue(insertContract.External_Source_ID), DbType.String));

                // Same flow as the update: rollback here on false, rollback in catch on
                // exceptions, and the finally commit on every exit.
                if (oConn.ExecuteSQL(strSQL.ToString(), dbPr.ToArray()))
                    return true;
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception E) { oConn.RollBackTransaction(true); throw E; }
            finally { oConn.CommitTransaction(OnErrorAction.RollBack, true); oConn = null; strSQL = null; }
        }

        /// <summary>
        /// Runs sql through the current oConn and returns the first column of the first row as
        /// text. No table or no rows gives ""; a DBNull cell also gives "" through
        /// Convert.ToString, so callers cannot tell a missing row from a null value.
        /// </summary>
        private string GetScalarString(string sql, IDbDataParameter[] dbPr)
        {
            DataTable dt = oConn.GetDataTable(sql, dbPr);
            if (dt != null && dt.Rows.Count > 0)
                return Convert.ToString(dt.Rows[0][0]);
            return "";
        }

        /// <summary>
        /// Converts any value to the string sent as a parameter. Because the argument is typed
        /// object, null becomes an empty string rather than null, and other values are formatted
        /// with the current culture, for example 7 becomes "7".
        /// </summary>
        private static string ToParamValue(object value)
        {
            return Convert.ToString(value);
        }

    }
}
