using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UserDefined_Wiki
{
    /// <summary>
    /// Data layer of the user-defined wiki: the databases, tables and columns from SQL Server's catalog; the schemes from
    /// Scheme_Codes; the tag library, the wiki templates and their node data, the templates' saved SQL and the reference keys
    /// from the wiki's own tables in the common database (Wiki_TagLibrary, Wiki_Templates, Wiki_Template_Data,
    /// Wiki_Template_SQL, Wiki_Reference_Keys: see UserDefined_Wiki.sql), each row under its scheme.
    /// </summary>
    internal class DB_UserDefined_Wiki
    {
        private Logger oLogger;

        /// <summary>The columns of a reference key row that the reference key dictionaries may set.</summary>
        private static readonly string[] ReferenceKeyColumns = { "Field_Database", "Table_schema", "SQL_Table", "Node1_Key", "Node2_Key" };

        /// <summary>The aggregate functions that a tag library field may name.</summary>
        private static readonly string[] AggregateFunctions = { "SUM", "AVG", "MIN", "MAX", "COUNT" };

        public DB_UserDefined_Wiki(Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }

        /// <summary>
        /// The rows of the wiki's nodes: each entry of selectlistdata names a node (a DC_template member, lblNode11 ...) and the
        /// scheme's tag library field shown there. Each field is selected from its table (Field_Database.Table_schema.SQL_Table,
        /// Column_name), under its aggregate function where AggregateYN is Y (the other fields then group the rows); the
        /// tables join on their Node1_Key reference key. The first node's rows are all rows; an expanded node's, those whose
        /// first table's Node1_Key holds node1val; a popup's, those whose Node1_Key and Node2_Key hold node1val and node2val.
        /// </summary>
        internal List<DC_template> DB_Get_Generic_wiki_Details(Dictionary<string, string> selectlistdata, string firstnodeyn, string expandyn, string popupyn, string node1val, string node2val, string Template_Name, string Scheme_Name)
        {
            return Run("DB_Get_Generic_wiki_Details", oDBAccess =>
            {
                if (selectlistdata == null || selectlistdata.Count == 0)
                    return new List<DC_template>();
                DataTable dtFields = oDBAccess.GetDataTable("SELECT Field_Name, Field_Database, Table_schema, SQL_Table, Column_name, AggregateYN, Aggr_Function FROM " + Table("Wiki_TagLibrary") + DB_Com_Methods.WNLC() + " WHERE Scheme_Name = @Scheme_Name", Params(oDBAccess, "@Scheme_Name", Scheme_Name));
                DataTable dtKeys = oDBAccess.GetDataTable("SELECT Field_Database, Table_schema, SQL_Table, Node1_Key, Node2_Key FROM " + Table("Wiki_Reference_Keys") + DB_Com_Methods.WNLC() + " WHERE Scheme_Name = @Scheme_Name", Params(oDBAccess, "@Scheme_Name", Scheme_Name));

                List<DataRow> tables = new List<DataRow>();
                List<string> items = new List<string>(), groups = new List<string>();
                bool aggregated = false;
                foreach (KeyValuePair<string, string> node in selectlistdata)
                {
                    if (typeof(DC_template).GetProperty(node.Key ?? "") == null)
                        throw new ArgumentException("'" + node.Key + "' is no node of the wiki");
                    DataRow field = dtFields.Rows.Cast<DataRow>().FirstOrDefault(r => Same(r["Field_Name"], node.Value));
                    if (field == null)
                        throw new ArgumentException("The tag library of scheme '" + Scheme_Name + "' holds no field '" + node.Value + "'");
                    int t = tables.FindIndex(r => SameTable(r, field));
                    if (t < 0)
                    {
                        t = tables.Count;
                        tables.Add(field);
                    }
                    string column = "T" + t + "." + Quote(Convert.ToString(field["Column_name"]));
                    if (Convert.ToString(field["AggregateYN"]) == "Y")
                    {
                        string function = Convert.ToString(field["Aggr_Function"]).Trim().ToUpper();
                        if (!AggregateFunctions.Contains(function))
                            throw new ArgumentException("'" + field["Aggr_Function"] + "' of field '" + node.Value + "' is no aggregate function");
                        column = function + "(" + column + ")";
                        aggregated = true;
                    }
                    else
                    {
                        groups.Add(column);
                    }
                    items.Add(column + " AS " + node.Key);
                }

                StringBuilder strSQL = new StringBuilder("SELECT ").Append(string.Join(", ", items)).Append(" FROM ").Append(TableName(tables[0])).Append(" T0 ").Append(DB_Com_Methods.WNLC());
                for (int t = 1; t < tables.Count; t++)
                {
                    strSQL.Append(" JOIN ").Append(TableName(tables[t])).Append(" T").Append(t).Append(" ").Append(DB_Com_Methods.WNLC())
                        .Append(" ON T").Append(t).Append(".").Append(ReferenceKey(dtKeys, tables[t], "Node1_Key", Scheme_Name)).Append(" = T0.").Append(ReferenceKey(dtKeys, tables[0], "Node1_Key", Scheme_Name));
                }
                if (firstnodeyn != "Y" && (popupyn == "Y" || expandyn == "Y"))
                {
                    strSQL.Append(" WHERE T0.").Append(ReferenceKey(dtKeys, tables[0], "Node1_Key", Scheme_Name)).Append(" = @Node1Val");
                    if (popupyn == "Y")
                        strSQL.Append(" AND T0.").Append(ReferenceKey(dtKeys, tables[0], "Node2_Key", Scheme_Name)).Append(" = @Node2Val");
                }
                if (aggregated && groups.Count > 0)
                    strSQL.Append(" GROUP BY ").Append(string.Join(", ", groups));
                return oDBAccess.GetDataTable(strSQL.ToString(), Params(oDBAccess, "@Node1Val", node1val, "@Node2Val", node2val)).ToList<DC_template>();
            });
        }

        /// <summary>The names of the scheme's tag library fields.</summary>
        internal List<DC_Taglibrarylist> DB_GetTaglibrarylist(string Scheme)
        {
            return Read<DC_Taglibrarylist>("DB_GetTaglibrarylist", "SELECT Field_Name FROM " + Table("Wiki_TagLibrary") + DB_Com_Methods.WNLC() + " WHERE Scheme_Name = @Scheme_Name ORDER BY Field_Name", "@Scheme_Name", Scheme);
        }

        /// <summary>The scheme's tag library fields with where each stands.</summary>
        internal List<DC_Taglibrarylistdata> DB_Get_Taglibrary_listdata(string Scheme_Name)
        {
            return Read<DC_Taglibrarylistdata>("DB_Get_Taglibrary_listdata", "SELECT Field_ID, Field_Name, DataType, Field_Database, Table_schema, SQL_Table, Column_name, AggregateYN, Aggr_Function, Remark FROM " + Table("Wiki_TagLibrary") + DB_Com_Methods.WNLC() + " WHERE Scheme_Name = @Scheme_Name ORDER BY Field_Name", "@Scheme_Name", Scheme_Name);
        }

        /// <summary>The nodes of the template, if its creator and scheme are those given.</summary>
        internal List<DC_TemplateData> DB_Get_templatedata(string wikitemplateid, string Createdby, string SchemeName)
        {
            return Read<DC_TemplateData>("DB_Get_templatedata", "SELECT D.FW_TemplateId, T.Template_Name AS FW_Template_Name, D.FW_NodeID, D.FW_Node_Display_Name, D.FW_CSS_Style, D.FW_Parent_CSS, D.FW_DataType, T.Scheme_Name FROM "
                + Table("Wiki_Template_Data") + "D " + DB_Com_Methods.WNLC() + " JOIN " + Table("Wiki_Templates") + "T " + DB_Com_Methods.WNLC() + " ON T.Template_ID = D.FW_TemplateId"
                + " WHERE D.FW_TemplateId = @Template_ID AND T.Created_By = @Created_By AND T.Scheme_Name = @Scheme_Name ORDER BY D.FW_NodeID",
                "@Template_ID", wikitemplateid, "@Created_By", Createdby, "@Scheme_Name", SchemeName);
        }

        /// <summary>
        /// Saves the template's nodes (TemplateData: a JSON array of nodes with DC_TemplateData's members) under the template
        /// of that name, creator and scheme, made when there is none; the nodes saved before go. Answers the template's id.
        /// </summary>
        internal string DB_save_templatedata(string TemplateData, string FW_Template_Name, string FW_CreatedBy, string SchemeName)
        {
            List<DC_TemplateData> nodes = new JavaScriptSerializer().Deserialize<List<DC_TemplateData>>(TemplateData ?? "") ?? new List<DC_TemplateData>();
            return Run("DB_save_templatedata", oDBAccess =>
            {
                IDbDataParameter[] template = Params(oDBAccess, "@Template_Name", FW_Template_Name, "@Created_By", FW_CreatedBy, "@Scheme_Name", SchemeName);
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                try
                {
                    string strId = Convert.ToString(oDBAccess.ExecuteScalar("SELECT Template_ID FROM " + Table("Wiki_Templates") + "WHERE Template_Name = @Template_Name AND Created_By = @Created_By AND Scheme_Name = @Scheme_Name", template, ""));
                    if (strId == "")
                        strId = Convert.ToString(oDBAccess.ExecuteScalar("INSERT INTO " + Table("Wiki_Templates") + "(Template_Name, Created_By, Scheme_Name) VALUES (@Template_Name, @Created_By, @Scheme_Name); SELECT SCOPE_IDENTITY()", template, ""));
                    strId = Convert.ToInt64(strId).ToString();

                    StringBuilder strSQL = new StringBuilder("DELETE FROM ").Append(Table("Wiki_Template_Data")).Append("WHERE FW_TemplateId = @FW_TemplateId");
                    List<string> values = new List<string> { "@FW_TemplateId", strId };
                    for (int n = 0; n < nodes.Count; n++)
                    {
                        strSQL.Append(n == 0 ? "; INSERT INTO " + Table("Wiki_Template_Data") + "(FW_TemplateId, FW_NodeID, FW_Node_Display_Name, FW_CSS_Style, FW_Parent_CSS, FW_DataType) VALUES " : ", ")
                            .AppendFormat("(@FW_TemplateId, @FW_NodeID{0}, @FW_Node_Display_Name{0}, @FW_CSS_Style{0}, @FW_Parent_CSS{0}, @FW_DataType{0})", n);
                        values.AddRange(new[] { "@FW_NodeID" + n, nodes[n].FW_NodeID, "@FW_Node_Display_Name" + n, nodes[n].FW_Node_Display_Name, "@FW_CSS_Style" + n, nodes[n].FW_CSS_Style,
                            "@FW_Parent_CSS" + n, nodes[n].FW_Parent_CSS, "@FW_DataType" + n, nodes[n].FW_DataType });
                    }
                    oDBAccess.ExecuteSQL(strSQL.ToString(), Params(oDBAccess, values.ToArray()));
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack);
                    return strId;
                }
                catch (Exception)
                {
                    oDBAccess.RollBackTransaction();
                    throw;
                }
            });
        }

        /// <summary>The scheme's templates.</summary>
        internal List<DC_wiki_templates> DB_Get_Template_list(string scheme_name)
        {
            return Read<DC_wiki_templates>("DB_Get_Template_list", "SELECT Template_ID, Template_Name FROM " + Table("Wiki_Templates") + DB_Com_Methods.WNLC() + " WHERE Scheme_Name = @Scheme_Name ORDER BY Template_Name", "@Scheme_Name", scheme_name);
        }

        /// <summary>Deletes the template of that name, creator and scheme, with its nodes and saved SQL; false when there was none.</summary>
        internal bool DB_Delete_template(string Template_Name, string Createdby, string SchemeName)
        {
            string strTemplate = "SELECT Template_ID FROM " + Table("Wiki_Templates") + "WHERE Template_Name = @Template_Name AND Created_By = @Created_By AND Scheme_Name = @Scheme_Name";
            return Execute("DB_Delete_template", "DELETE FROM " + Table("Wiki_Template_Data") + "WHERE FW_TemplateId IN (" + strTemplate + "); DELETE FROM " + Table("Wiki_Template_SQL") + "WHERE FW_TemplateID IN (" + strTemplate
                + "); DELETE FROM " + Table("Wiki_Templates") + "WHERE Template_Name = @Template_Name AND Created_By = @Created_By AND Scheme_Name = @Scheme_Name",
                "@Template_Name", Template_Name, "@Created_By", Createdby, "@Scheme_Name", SchemeName) > 0;
        }

        /// <summary>Adds the scheme a tag library field.</summary>
        internal bool DB_AddtaglibraryList(string Field_Name, string DataType, string Table_schema, string Field_Database, string SQL_Table, string Column_name, string AggregateYN, string Aggr_Function, string remark, string Scheme_Name)
        {
            Execute("DB_AddtaglibraryList", "INSERT INTO " + Table("Wiki_TagLibrary") + "(Field_Name, DataType, Table_schema, Field_Database, SQL_Table, Column_name, AggregateYN, Aggr_Function, Remark, Scheme_Name)"
                + " VALUES (@Field_Name, @DataType, @Table_schema, @Field_Database, @SQL_Table, @Column_name, @AggregateYN, @Aggr_Function, @Remark, @Scheme_Name)",
                "@Field_Name", Field_Name, "@DataType", DataType, "@Table_schema", Table_schema, "@Field_Database", Field_Database, "@SQL_Table", SQL_Table, "@Column_name", Column_name,
                "@AggregateYN", AggregateYN, "@Aggr_Function", Aggr_Function, "@Remark", remark, "@Scheme_Name", Scheme_Name);
            return true;
        }

        /// <summary>Changes the tag library field FieldId; false when there is none.</summary>
        internal bool DB_UpdatetaglibraryList(string Field_Name, string DataType, string Schema, string Field_Database, string SQL_Table, string Column_name, string AggregateYN, string Aggr_Function, string remark, string FieldId)
        {
            return Execute("DB_UpdatetaglibraryList", "UPDATE " + Table("Wiki_TagLibrary") + "SET Field_Name = @Field_Name, DataType = @DataType, Table_schema = @Table_schema, Field_Database = @Field_Database, SQL_Table = @SQL_Table,"
                + " Column_name = @Column_name, AggregateYN = @AggregateYN, Aggr_Function = @Aggr_Function, Remark = @Remark WHERE Field_ID = @Field_ID",
                "@Field_Name", Field_Name, "@DataType", DataType, "@Table_schema", Schema, "@Field_Database", Field_Database, "@SQL_Table", SQL_Table, "@Column_name", Column_name,
                "@AggregateYN", AggregateYN, "@Aggr_Function", Aggr_Function, "@Remark", remark, "@Field_ID", FieldId) > 0;
        }

        /// <summary>Whether the scheme's tag library holds a field of that name.</summary>
        internal bool DB_TagLibraryFieldExists(string Field_Name, string Scheme_Name)
        {
            return Run("DB_TagLibraryFieldExists", oDBAccess => oDBAccess.ExecuteIntegerScalar("SELECT COUNT(*) FROM " + Table("Wiki_TagLibrary") + DB_Com_Methods.WNLC() + " WHERE Field_Name = @Field_Name AND Scheme_Name = @Scheme_Name",
                Params(oDBAccess, "@Field_Name", Field_Name, "@Scheme_Name", Scheme_Name)) > 0);
        }

        /// <summary>Deletes the scheme's tag library field Node_Id; false when there is none.</summary>
        internal bool DB_DeleteFrom_taglibraryList(string Node_Id, string Scheme)
        {
            return Execute("DB_DeleteFrom_taglibraryList", "DELETE FROM " + Table("Wiki_TagLibrary") + "WHERE Field_ID = @Field_ID AND Scheme_Name = @Scheme_Name", "@Field_ID", Node_Id, "@Scheme_Name", Scheme) > 0;
        }

        /// <summary>The databases that the scheme's tag library fields stand in.</summary>
        internal List<DC_Database> DB_fillTagLibraryddldatabase(string Scheme_Name)
        {
            return Read<DC_Database>("DB_fillTagLibraryddldatabase", "SELECT name FROM sys.databases WHERE name IN (SELECT Field_Database FROM " + Table("Wiki_TagLibrary") + DB_Com_Methods.WNLC()
                + " WHERE Scheme_Name = @Scheme_Name) ORDER BY name", "@Scheme_Name", Scheme_Name);
        }

        /// <summary>The tables of the database's schema that the scheme's tag library fields stand in.</summary>
        internal List<DC_Table> DB_fillTagLibraryddlTable(string Database_name, string Schema, string Scheme_Name)
        {
            return Read<DC_Table>("DB_fillTagLibraryddlTable", "SELECT TABLE_NAME FROM " + Quote(Database_name) + ".INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = @Table_schema AND TABLE_NAME IN (SELECT SQL_Table FROM "
                + Table("Wiki_TagLibrary") + DB_Com_Methods.WNLC() + " WHERE Scheme_Name = @Scheme_Name AND Field_Database = @Field_Database AND Table_schema = @Table_schema) ORDER BY TABLE_NAME",
                "@Table_schema", Schema, "@Scheme_Name", Scheme_Name, "@Field_Database", Database_name);
        }

        /// <summary>The server's databases.</summary>
        internal List<DC_Database> DB_fillddldatabase()
        {
            return Read<DC_Database>("DB_fillddldatabase", "SELECT name FROM sys.databases ORDER BY name");
        }

        /// <summary>The tables of the database's schema.</summary>
        internal List<DC_Table> DB_fillddlTable(string Database_name, string schema)
        {
            return Read<DC_Table>("DB_fillddlTable", "SELECT TABLE_NAME FROM " + Quote(Database_name) + ".INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = @Table_schema ORDER BY TABLE_NAME", "@Table_schema", schema);
        }

        /// <summary>The columns of the database's table, in their order.</summary>
        internal List<DC_Column> DB_fillddlColumn(string database, string Table)
        {
            return Read<DC_Column>("DB_fillddlColumn", "SELECT COLUMN_NAME FROM " + Quote(database) + ".INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table_name ORDER BY ORDINAL_POSITION", "@Table_name", Table);
        }

        /// <summary>The active schemes.</summary>
        internal List<Scheme> DB_FillSchemes()
        {
            return Read<Scheme>("DB_FillSchemes", "SELECT Scheme_Code, Scheme_Name, Scheme_Alias FROM " + Table("Scheme_Codes") + DB_Com_Methods.WNLC() + " WHERE Active_YN = 'Y' ORDER BY Scheme_Name");
        }

        /// <summary>The scheme's reference keys: for each table of its tag library, the columns that node 1 and node 2 select by.</summary>
        internal DataSet DB_GetReferenceKeyData(string Scheme_name)
        {
            return Run("DB_GetReferenceKeyData", oDBAccess => oDBAccess.NewTempDataSet("SELECT Field_ID, Field_Database, Table_schema, SQL_Table, Node1_Key, Node2_Key FROM " + Table("Wiki_Reference_Keys") + DB_Com_Methods.WNLC()
                + " WHERE Scheme_Name = @Scheme_Name", Params(oDBAccess, "@Scheme_Name", Scheme_name), "Wiki_Reference_Keys"));
        }

        /// <summary>
        /// Adds the scheme a reference key row of the columns and values of both dictionaries (ReferenceKeyDictionary: its
        /// table, UpdateReferenceKeyDictionary: its key columns); false when they name none.
        /// </summary>
        internal bool DB_SavereferenceKeyData(Dictionary<string, string> ReferenceKeyDictionary, Dictionary<string, string> UpdateReferenceKeyDictionary, string Scheme_Name)
        {
            Dictionary<string, string> columns = ReferenceKeyValues(ReferenceKeyDictionary, UpdateReferenceKeyDictionary);
            if (columns.Count == 0)
                return false;
            Execute("DB_SavereferenceKeyData", "INSERT INTO " + Table("Wiki_Reference_Keys") + "(Scheme_Name, " + string.Join(", ", columns.Keys) + ") VALUES (@Scheme_Name, @" + string.Join(", @", columns.Keys) + ")",
                columns.SelectMany(c => new[] { "@" + c.Key, c.Value }).Concat(new[] { "@Scheme_Name", Scheme_Name }).ToArray());
            return true;
        }

        /// <summary>Sets the columns and values of both dictionaries on the scheme's reference key row FieldID; false when there is none.</summary>
        internal bool DB_UpdatereferenceKeyData(Dictionary<string, string> ReferenceKeyDictionary, Dictionary<string, string> UpdateReferenceKeyDictionary, string Scheme_Name, string FieldID)
        {
            Dictionary<string, string> columns = ReferenceKeyValues(ReferenceKeyDictionary, UpdateReferenceKeyDictionary);
            if (columns.Count == 0)
                return false;
            return Execute("DB_UpdatereferenceKeyData", "UPDATE " + Table("Wiki_Reference_Keys") + "SET " + string.Join(", ", columns.Keys.Select(c => c + " = @" + c)) + " WHERE Field_ID = @Field_ID AND Scheme_Name = @Scheme_Name",
                columns.SelectMany(c => new[] { "@" + c.Key, c.Value }).Concat(new[] { "@Field_ID", FieldID, "@Scheme_Name", Scheme_Name }).ToArray()) > 0;
        }

        /// <summary>The SQL saved for the template's node types.</summary>
        internal List<DC_SQL> DB_GetSQLforTemplate(string Template_ID, string Scheme_Name)
        {
            return Read<DC_SQL>("DB_GetSQLforTemplate", "SELECT FW_TemplateID, FW_Template_name, FW_NodeType, FW_SQL, Scheme_Name FROM " + Table("Wiki_Template_SQL") + DB_Com_Methods.WNLC()
                + " WHERE FW_TemplateID = @FW_TemplateID AND Scheme_Name = @Scheme_Name ORDER BY FW_NodeType", "@FW_TemplateID", Template_ID, "@Scheme_Name", Scheme_Name);
        }

        /// <summary>Saves the SQL of the template's node type, in place of the one saved before.</summary>
        internal bool DB_SaveSQLforTemplate(string Template_ID, string Template_Name, string NodeType, string SQL, string Scheme_Name)
        {
            string[] values = { "@FW_TemplateID", Template_ID, "@FW_Template_name", Template_Name, "@FW_NodeType", NodeType, "@FW_SQL", SQL, "@Scheme_Name", Scheme_Name };
            if (Execute("DB_SaveSQLforTemplate", "UPDATE " + Table("Wiki_Template_SQL") + "SET FW_SQL = @FW_SQL, FW_Template_name = @FW_Template_name WHERE FW_TemplateID = @FW_TemplateID AND FW_NodeType = @FW_NodeType AND Scheme_Name = @Scheme_Name", values) == 0)
                Execute("DB_SaveSQLforTemplate", "INSERT INTO " + Table("Wiki_Template_SQL") + "(FW_TemplateID, FW_Template_name, FW_NodeType, FW_SQL, Scheme_Name) VALUES (@FW_TemplateID, @FW_Template_name, @FW_NodeType, @FW_SQL, @Scheme_Name)", values);
            return true;
        }

        /// <summary>The rows of the wiki's nodes by the SQL saved for the template's node type, given Node1Val and Node2Val as @Node1Val and @Node2Val; none without saved SQL.</summary>
        internal List<DC_template> DB_GetdatafromSavedSQL(string Template_ID, string Template_Name, string NodeType, string Scheme_Name, string Node1Val, string Node2Val)
        {
            return Run("DB_GetdatafromSavedSQL", oDBAccess =>
            {
                string strSQL = Convert.ToString(oDBAccess.ExecuteScalar("SELECT FW_SQL FROM " + Table("Wiki_Template_SQL") + DB_Com_Methods.WNLC() + " WHERE FW_TemplateID = @FW_TemplateID AND FW_NodeType = @FW_NodeType AND Scheme_Name = @Scheme_Name",
                    Params(oDBAccess, "@FW_TemplateID", Template_ID, "@FW_NodeType", NodeType, "@Scheme_Name", Scheme_Name), ""));
                return strSQL.Trim() == "" ? new List<DC_template>() : oDBAccess.GetDataTable(strSQL, Params(oDBAccess, "@Node1Val", Node1Val, "@Node2Val", Node2Val)).ToList<DC_template>();
            });
        }

        /// <summary>Runs the work on an accessor of the common database; a failure is logged and thrown on.</summary>
        private T Run<T>(string Function, Func<IFINIQDBAccess, T> Work)
        {
            try
            {
                return Work(PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function '" + Function + "' " + ex.ToString());
                throw;
            }
        }

        private List<T> Read<T>(string Function, string SQL, params string[] NamesAndValues) where T : new()
        {
            return Run(Function, oDBAccess => oDBAccess.GetDataTable(SQL, Params(oDBAccess, NamesAndValues)).ToList<T>());
        }

        /// <summary>Runs the SQL; the number of rows that it changed.</summary>
        private int Execute(string Function, string SQL, params string[] NamesAndValues)
        {
            return Run(Function, oDBAccess =>
            {
                int nAffected = 0;
                oDBAccess.ExecuteSQL(SQL, Params(oDBAccess, NamesAndValues), ref nAffected);
                return nAffected;
            });
        }

        /// <summary>Text parameters from names and values given in turn (a null value: NULL).</summary>
        private static IDbDataParameter[] Params(IFINIQDBAccess oDBAccess, params string[] NamesAndValues)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[NamesAndValues.Length / 2];
            for (int i = 0; i < parameters.Length; i++)
            {
                parameters[i] = oDBAccess.GetINParameter(NamesAndValues[2 * i], NamesAndValues[2 * i + 1], DbType.String);
                if (NamesAndValues[2 * i + 1] == null)
                    parameters[i].Value = DBNull.Value;
            }
            return parameters;
        }

        private static string Table(string Name)
        {
            return PELRORIO_DBN.Instance().CommonDBName + ".." + Name + " ";
        }

        private static string Quote(string Name)
        {
            return "[" + (Name ?? "").Replace("]", "]]") + "]";
        }

        private static bool Same(object Value, string Text)
        {
            return string.Equals(Convert.ToString(Value).Trim(), (Text ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool SameTable(DataRow A, DataRow B)
        {
            return Same(A["Field_Database"], Convert.ToString(B["Field_Database"])) && Same(A["Table_schema"], Convert.ToString(B["Table_schema"])) && Same(A["SQL_Table"], Convert.ToString(B["SQL_Table"]));
        }

        private static string TableName(DataRow Field)
        {
            return Quote(Convert.ToString(Field["Field_Database"])) + "." + Quote(Convert.ToString(Field["Table_schema"])) + "." + Quote(Convert.ToString(Field["SQL_Table"]));
        }

        /// <summary>The quoted key column (Node1_Key or Node2_Key) of the field's table among the scheme's reference keys.</summary>
        private static string ReferenceKey(DataTable dtKeys, DataRow Field, string Key, string Scheme_Name)
        {
            DataRow row = dtKeys.Rows.Cast<DataRow>().FirstOrDefault(r => SameTable(r, Field));
            if (row == null || Convert.ToString(row[Key]).Trim() == "")
                throw new ArgumentException("Scheme '" + Scheme_Name + "' has no reference key " + Key + " for table " + TableName(Field));
            return Quote(Convert.ToString(row[Key]).Trim());
        }

        /// <summary>The columns and values of both dictionaries, each column one of ReferenceKeyColumns (in its own spelling).</summary>
        private static Dictionary<string, string> ReferenceKeyValues(params Dictionary<string, string>[] Dictionaries)
        {
            Dictionary<string, string> columns = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> entry in Dictionaries.Where(d => d != null).SelectMany(d => d))
            {
                string column = ReferenceKeyColumns.FirstOrDefault(c => c.Equals((entry.Key ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
                if (column == null)
                    throw new ArgumentException("'" + entry.Key + "' is no column of the reference keys");
                columns[column] = entry.Value;
            }
            return columns;
        }
    }
}
