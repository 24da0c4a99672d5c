/*
 * Tests the 269 part's UserDefined_Wiki SOAP service. The data-driven theories cover its reads,
 * writes, template and reference-key saves, the generated generic-wiki query, and the jobs it
 * refuses. Helpers build the request bodies: Map writes a serialized string dictionary and Wiki
 * writes the node flags and values. WikiRows gives the tag library, reference keys and customer
 * rows that the generic query reads. Successful calls go through Call, which demands status 200;
 * the refusal theory uses Send, so it can expect status 500 and then check that the SQL it names
 * never reached the log.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>269_PelroRioServicesUserDefinedWiki: the user-defined wiki (UserDefined_Wiki), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UserDefinedWikiTests
    {
        private readonly BackEndFixture _b;

        public UserDefinedWikiTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the raw status and body; Call builds on it, and the refusal test uses it
        /// directly.
        /// </summary>
        private (HttpStatusCode Status, string Body) Send(string operation, string body)
        {
            return _b.Soap(_b.Address("269_PelroRioServicesUserDefinedWiki", "UserDefined_Wiki"), "IUserDefined_Wiki", operation, body);
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = Send(operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>A Dictionary&lt;string, string&gt; parameter of the given keys and values in turn.</summary>
        private static string Map(string name, params string[] keysAndValues)
        {
            // Pairs go in order, so Map("d", "a", "1", "b", "2") yields two KeyValueOfstringstring
            // entries, a→1 and b→2; because Length / 2 rounds down, an odd last key is left out.
            return "<" + name + " xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">"
                + string.Concat(Enumerable.Range(0, keysAndValues.Length / 2).Select(i => "<a:KeyValueOfstringstring><a:Key>" + keysAndValues[2 * i] + "</a:Key><a:Value>" + keysAndValues[2 * i + 1] + "</a:Value></a:KeyValueOfstringstring>"))
                + "</" + name + ">";
        }

        private static string Wiki(string nodes, string first, string expand, string popup, string scheme = "FCN")
        {
            // Node values are always 7 and EU and the template is always Deals; only the flags and
            // the scheme vary.
            return nodes + "<firstnodeyn>" + first + "</firstnodeyn><expandyn>" + expand + "</expandyn><popupyn>" + popup + "</popupyn><node1val>7</node1val><node2val>EU</node2val>"
                + "<Template_Name>Deals</Template_Name><Scheme_Name>" + scheme + "</Scheme_Name>";
        }

        /// <summary>The tag library, the reference keys and the customers' table that the generic wiki reads.</summary>
        private void WikiRows(string aggregate = "SUM")
        {
            // Customer comes from Customers and is not aggregated, Notional comes from Deals with
            // the given aggregate function, and Region belongs to scheme ELN, not FCN.
            _b.Rows("Wiki_TagLibrary", "Field_Name,Field_Database,Table_schema,SQL_Table,Column_name,AggregateYN,Aggr_Function,Scheme_Name",
                "Customer,DealsDB,dbo,Customers,Cust_Name,N,,FCN", "Notional,DealsDB,dbo,Deals,Notional_Amt,Y," + aggregate + ",FCN", "Region,DealsDB,dbo,Customers,Region,N,,ELN");
            // Both FCN tables are keyed on Cust_Id as Node1_Key, which is what the generated join
            // uses; Region is the Node2_Key of Customers.
            _b.Rows("Wiki_Reference_Keys", "Field_Database,Table_schema,SQL_Table,Node1_Key,Node2_Key,Scheme_Name", "DealsDB,dbo,Customers,Cust_Id,Region,FCN", "DealsDB,dbo,Deals,Cust_Id,Desk,FCN");
            // Ann Ltd has Cust_Id 7, matching node1val, while Bob plc at 8 is expected back only
            // when the first node asks for every row.
            _b.Rows("Customers", "lblNode11,lblNode12,Cust_Id:int", "Ann Ltd,1500,7", "Bob plc,200,8");
        }

        /// <summary>
        /// The reads (Get_Taglibrary_list, Get_Taglibrary_listdata, Get_templatedata, Get_Template_list, GetSQLforTemplate, FillSchemes,
        /// and the catalog's fillddldatabase, fillTagLibraryddldatabase, fillddlTable, fillTagLibraryddlTable, fillddlColumn): the rows
        /// that each one's WHERE keeps, as the part's contracts.
        /// </summary>
        [Theory]
        [InlineData("Get_Taglibrary_list", "<Scheme>FCN</Scheme>", "Wiki_TagLibrary", "Field_Name,Scheme_Name", "Notional,FCN", "Dropped,ELN",
            ":Field_Name>Notional<", "WHERE Scheme_Name = @Scheme_Name ORDER BY Field_Name @Scheme_Name=FCN")]
        [InlineData("Get_Taglibrary_listdata", "<Scheme_Name>FCN</Scheme_Name>", "Wiki_TagLibrary", "Field_ID:int,Field_Name,Column_name,Scheme_Name", "4,Notional,Notional_Amt,FCN", "5,Dropped,X,ELN",
            ":Column_name>Notional_Amt<", "SELECT Field_ID, Field_Name, DataType, Field_Database, Table_schema, SQL_Table, Column_name, AggregateYN, Aggr_Function, Remark FROM PelroRioCommon..Wiki_TagLibrary")]
        [InlineData("Get_templatedata", "<wikitemplateid>3</wikitemplateid><Createdby>ann</Createdby><Scheme_Name>FCN</Scheme_Name>", "Wiki_Template_Data",
            "FW_TemplateId:int,FW_Template_Name,FW_NodeID,FW_Node_Display_Name,Scheme_Name", "3,Deals,lblNode11,Customer,FCN", "4,Dropped,lblNode11,X,FCN",
            ":FW_Node_Display_Name>Customer<", "WHERE D.FW_TemplateId = @Template_ID AND T.Created_By = @Created_By AND T.Scheme_Name = @Scheme_Name ORDER BY D.FW_NodeID @Template_ID=3 @Created_By=ann @Scheme_Name=FCN")]
        [InlineData("Get_Template_list", "<scheme_name>FCN</scheme_name>", "Wiki_Templates", "Template_ID:int,Template_Name,Scheme_Name", "3,Deals,FCN", "4,Dropped,ELN",
            ":Template_Name>Deals<", "SELECT Template_ID, Template_Name FROM PelroRioCommon..Wiki_Templates")]
        [InlineData("GetSQLforTemplate", "<Template_ID>3</Template_ID><Scheme_Name>FCN</Scheme_Name>", "Wiki_Template_SQL", "FW_TemplateID:int,FW_NodeType,FW_SQL,Scheme_Name", "3,Expand,SELECT 1,FCN", "4,Dropped,SELECT 2,FCN",
            ":FW_NodeType>Expand<", "WHERE FW_TemplateID = @FW_TemplateID AND Scheme_Name = @Scheme_Name ORDER BY FW_NodeType @FW_TemplateID=3 @Scheme_Name=FCN")]
        [InlineData("FillSchemes", "", "Scheme_Codes", "Scheme_Code:int,Scheme_Name,Scheme_Alias,Active_YN", "12,Fixed Coupon Note,FCN,Y", "13,Dropped,DRP,N",
            ":Scheme_Alias>FCN<", "SELECT Scheme_Code, Scheme_Name, Scheme_Alias FROM PelroRioCommon..Scheme_Codes")]
        [InlineData("fillddldatabase", "", "databases", "name", "DealsDB", null, ":name>DealsDB<", "SQL SELECT name FROM sys.databases ORDER BY name")]
        [InlineData("fillTagLibraryddldatabase", "<Scheme_Name>FCN</Scheme_Name>", "databases", "name", "DealsDB", null,
            ":name>DealsDB<", "SELECT name FROM sys.databases WHERE name IN (SELECT Field_Database FROM PelroRioCommon..Wiki_TagLibrary")]
        [InlineData("fillddlTable", "<Database_name>DealsDB</Database_name><schema>dbo</schema>", "TABLES", "TABLE_NAME,TABLE_SCHEMA", "Deals,dbo", "Dropped,audit",
            ":TABLE_NAME>Deals<", "FROM [DealsDB].INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = @Table_schema ORDER BY TABLE_NAME @Table_schema=dbo")]
        [InlineData("fillTagLibraryddlTable", "<Database_name>DealsDB</Database_name><Schema>dbo</Schema><Scheme_Name>FCN</Scheme_Name>", "TABLES", "TABLE_NAME,TABLE_SCHEMA", "Deals,dbo", "Dropped,audit",
            ":TABLE_NAME>Deals<", "FROM [DealsDB].INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = @Table_schema AND TABLE_NAME IN (SELECT SQL_Table FROM PelroRioCommon..Wiki_TagLibrary")]
        [InlineData("fillddlColumn", "<database>DealsDB</database><Table>Deals</Table>", "COLUMNS", "COLUMN_NAME,TABLE_NAME", "Notional,Deals", "Dropped,Other",
            ":COLUMN_NAME>Notional<", "FROM [DealsDB].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table_name ORDER BY ORDINAL_POSITION @Table_name=Deals")]
        public void TheReads_AnswerTheRowsTheirWhereKeeps(string operation, string body, string table, string header, string kept, string dropped, string answer, string sql)
        {
            // The catalog read fillddldatabase gives no dropped row, so only its kept row is given
            // and the "Dropped" check is empty for it.
            _b.Rows(table, dropped == null ? new[] { header, kept } : new[] { header, kept, dropped });

            string result = Call(operation, body);

            Assert.Contains(answer, result);
            // Every dropped row carries "Dropped", so this shows each operation's WHERE left it
            // out.
            Assert.DoesNotContain("Dropped", result);
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void TagLibraryFieldExists_CountsTheSchemesFieldsOfThatName()
        {
            // Only an FCN row exists, so the same field name asked for under ELN counts zero and
            // answers false.
            _b.Rows("Wiki_TagLibrary", "Field_Name,Scheme_Name", "Notional,FCN");

            Assert.Contains("TagLibraryFieldExistsResult>true<", Call("TagLibraryFieldExists", "<Field_Name>Notional</Field_Name><Scheme_Name>FCN</Scheme_Name>"));
            Assert.Contains("TagLibraryFieldExistsResult>false<", Call("TagLibraryFieldExists", "<Field_Name>Notional</Field_Name><Scheme_Name>ELN</Scheme_Name>"));
            Assert.Contains("SELECT COUNT(*) FROM PelroRioCommon..Wiki_TagLibrary", _b.SqlOutput);
        }

        /// <summary>
        /// The writes (AddtaglibraryList, UpdatetaglibraryList, DeleteFrom_taglibraryList, Delete_template) send their values; a
        /// change or deletion answers whether a row was there.
        /// </summary>
        [Theory]
        [InlineData("AddtaglibraryList", "<Field_Name>Notional</Field_Name><DataType>decimal</DataType><Table_schema>dbo</Table_schema><Field_Database>DealsDB</Field_Database><SQL_Table>Deals</SQL_Table>"
            + "<Column_name>Notional_Amt</Column_name><AggregateYN>Y</AggregateYN><Aggr_Function>SUM</Aggr_Function><remark>total</remark><Scheme_Name>FCN</Scheme_Name>", null, null, true,
            "VALUES (@Field_Name, @DataType, @Table_schema, @Field_Database, @SQL_Table, @Column_name, @AggregateYN, @Aggr_Function, @Remark, @Scheme_Name) @Field_Name=Notional @DataType=decimal @Table_schema=dbo @Field_Database=DealsDB @SQL_Table=Deals @Column_name=Notional_Amt @AggregateYN=Y @Aggr_Function=SUM @Remark=total @Scheme_Name=FCN")]
        [InlineData("UpdatetaglibraryList", "<Field_Name>Notional</Field_Name><DataType>decimal</DataType><Schema>dbo</Schema><Field_Database>DealsDB</Field_Database><SQL_Table>Deals</SQL_Table>"
            + "<Column_name>Notional_Amt</Column_name><AggregateYN>N</AggregateYN><Aggr_Function></Aggr_Function><remark>total</remark><FieldId>4</FieldId>", "Wiki_TagLibrary", "4", true,
            "Remark = @Remark WHERE Field_ID = @Field_ID @Field_Name=Notional @DataType=decimal @Table_schema=dbo @Field_Database=DealsDB @SQL_Table=Deals @Column_name=Notional_Amt @AggregateYN=N @Aggr_Function= @Remark=total @Field_ID=4")]
        [InlineData("UpdatetaglibraryList", "<Field_Name>Notional</Field_Name><FieldId>5</FieldId>", "Wiki_TagLibrary", "4", false, "WHERE Field_ID = @Field_ID")]
        [InlineData("DeleteFrom_taglibraryList", "<Node_Id>4</Node_Id><SchemeName>FCN</SchemeName>", "Wiki_TagLibrary", "4", true,
            "DELETE FROM PelroRioCommon..Wiki_TagLibrary WHERE Field_ID = @Field_ID AND Scheme_Name = @Scheme_Name @Field_ID=4 @Scheme_Name=FCN")]
        [InlineData("DeleteFrom_taglibraryList", "<Node_Id>4</Node_Id><SchemeName>ELN</SchemeName>", "Wiki_TagLibrary", "4", false, "@Field_ID=4 @Scheme_Name=ELN")]
        [InlineData("Delete_template", "<Template_Name>Deals</Template_Name><Createdby>ann</Createdby><SchemeName>FCN</SchemeName>", "Wiki_Templates", "3", true,
            "DELETE FROM PelroRioCommon..Wiki_Template_SQL WHERE FW_TemplateID IN (SELECT Template_ID FROM PelroRioCommon..Wiki_Templates WHERE Template_Name = @Template_Name")]
        [InlineData("Delete_template", "<Template_Name>Deals</Template_Name><Createdby>bob</Createdby><SchemeName>FCN</SchemeName>", "Wiki_Templates", "3", false, "@Created_By=bob")]
        public void TheWrites_SendTheirValuesAndAnswerWhetherARowWasThere(string operation, string body, string table, string id, bool result, string sql)
        {
            // Template deletes get a template of id Deals made by ann in FCN; the others get a
            // Field_ID row in FCN. The add case gives no rows and still expects true.
            if (table != null)
                _b.Rows(table, table == "Wiki_Templates" ? new[] { "Template_ID:int,Template_Name,Created_By,Scheme_Name", id + ",Deals,ann,FCN" } : new[] { "Field_ID:int,Scheme_Name", id + ",FCN" });

            // The answer element is named after the operation plus "Result", holding true or
            // false.
            Assert.Contains(operation + "Result>" + (result ? "true" : "false") + "<", Call(operation, body));
            Assert.Contains(sql, _b.SqlOutput);
        }

        /// <summary>save_templatedata: the nodes go under the template of that name, creator and scheme, made when there is none; its id comes back.</summary>
        [Theory]
        [InlineData(false, "7")]
        [InlineData(true, "3")]
        public void save_templatedata_SavesTheNodesUnderTheTemplate(bool existing, string id)
        {
            // With template 3 already there, its id comes back; otherwise the id read from
            // SCOPE_IDENTITY, 7, comes back after the insert.
            if (existing)
                _b.Rows("Wiki_Templates", "Template_ID:int,Template_Name,Created_By,Scheme_Name", "3,Deals,ann,FCN");
            // Given in both cases, but only the new-template path is expected to read it.
            _b.Rows("SCOPE_IDENTITY", "Id:int", "7");
            // The second node has no FW_CSS_Style, so it is expected to be sent as NULL, while the
            // first node's empty FW_Parent_CSS is sent empty.
            string nodes = "[{\"FW_NodeID\":\"lblNode11\",\"FW_Node_Display_Name\":\"Customer\",\"FW_CSS_Style\":\"bold\",\"FW_Parent_CSS\":\"\",\"FW_DataType\":\"string\"},"
                + "{\"FW_NodeID\":\"lblNode12\",\"FW_Node_Display_Name\":\"Notional\",\"FW_DataType\":\"decimal\"}]";

            string body = Call("save_templatedata", "<TemplateData>" + nodes + "</TemplateData><FW_Template_Name>Deals</FW_Template_Name><FW_CreatedBy>ann</FW_CreatedBy><SchemeName>FCN</SchemeName>");

            Assert.Contains("save_templatedataResult>" + id + "<", body);
            string sql = _b.SqlOutput;
            Assert.Equal(!existing, sql.Contains("INSERT INTO PelroRioCommon..Wiki_Templates (Template_Name, Created_By, Scheme_Name) VALUES (@Template_Name, @Created_By, @Scheme_Name); SELECT SCOPE_IDENTITY()"));
            // The template's old nodes are deleted before the new ones are inserted, in one batch.
            Assert.Contains("DELETE FROM PelroRioCommon..Wiki_Template_Data WHERE FW_TemplateId = @FW_TemplateId; INSERT INTO PelroRioCommon..Wiki_Template_Data", sql);
            // Node parameters are numbered by their place in the JSON array, 0 then 1.
            Assert.Contains("@FW_TemplateId=" + id + " @FW_NodeID0=lblNode11 @FW_Node_Display_Name0=Customer @FW_CSS_Style0=bold @FW_Parent_CSS0= @FW_DataType0=string @FW_NodeID1=lblNode12 @FW_Node_Display_Name1=Notional @FW_CSS_Style1=NULL", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
        }

        /// <summary>SaveSQLforTemplate: the SQL of the template's node type replaces the one saved before, or is added.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SaveSQLforTemplate_ReplacesOrAddsTheNodeTypesSQL(bool existing)
        {
            // The existing row has node type Expand when an existing row is wanted; otherwise it
            // is Popup and so does not match.
            _b.Rows("Wiki_Template_SQL", "FW_TemplateID:int,FW_NodeType,Scheme_Name", "3," + (existing ? "Expand" : "Popup") + ",FCN");

            string body = Call("SaveSQLforTemplate", "<Template_ID>3</Template_ID><Template_Name>Deals</Template_Name><NodeType>Expand</NodeType><SQL>SELECT 1</SQL><Scheme_Name>FCN</Scheme_Name>");

            Assert.Contains("SaveSQLforTemplateResult>true<", body);
            string sql = _b.SqlOutput;
            // The UPDATE is sent in both cases; the INSERT below follows only when no Expand row
            // was there.
            Assert.Contains("SET FW_SQL = @FW_SQL, FW_Template_name = @FW_Template_name WHERE FW_TemplateID = @FW_TemplateID AND FW_NodeType = @FW_NodeType AND Scheme_Name = @Scheme_Name", sql);
            Assert.Equal(!existing, sql.Contains("INSERT INTO PelroRioCommon..Wiki_Template_SQL (FW_TemplateID, FW_Template_name, FW_NodeType, FW_SQL, Scheme_Name) VALUES (@FW_TemplateID, @FW_Template_name, @FW_NodeType, @FW_SQL, @Scheme_Name) @FW_TemplateID=3 @FW_Template_name=Deals @FW_NodeType=Expand @FW_SQL=SELECT 1 @Scheme_Name=FCN"));
        }

        [Fact]
        public void ReferenceKeyData_AnswersTheSchemesKeysAsADataSetsXml()
        {
            _b.Rows("Wiki_Reference_Keys", "Field_ID:int,SQL_Table,Node1_Key,Scheme_Name", "2,Deals,Cust_Id,FCN", "3,Dropped,X,ELN");

            // Only the FCN key row is expected; the ELN row named Dropped is filtered out.
            string body = Call("ReferenceKeyData", "<Scheme_name>FCN</Scheme_name>");

            Assert.Contains("xs:schema", body);
            // The DataSet's XML comes back as text inside the SOAP element, so its tags arrive
            // escaped.
            Assert.Contains("&lt;Node1_Key&gt;Cust_Id&lt;/Node1_Key&gt;", body);
            Assert.DoesNotContain("Dropped", body);
        }

        /// <summary>SavereferenceKeyData adds the scheme a row of both dictionaries' columns; UpdatereferenceKeyData sets them on the row FieldID.</summary>
        [Theory]
        [InlineData("SavereferenceKeyData", "", true, "INSERT INTO PelroRioCommon..Wiki_Reference_Keys (Scheme_Name, SQL_Table, Field_Database, Node1_Key) VALUES (@Scheme_Name, @SQL_Table, @Field_Database, @Node1_Key) @SQL_Table=Deals @Field_Database=DealsDB @Node1_Key=Cust_Id @Scheme_Name=FCN")]
        [InlineData("UpdatereferenceKeyData", "<FieldID>2</FieldID>", true, "SET SQL_Table = @SQL_Table, Field_Database = @Field_Database, Node1_Key = @Node1_Key WHERE Field_ID = @Field_ID AND Scheme_Name = @Scheme_Name @SQL_Table=Deals @Field_Database=DealsDB @Node1_Key=Cust_Id @Field_ID=2 @Scheme_Name=FCN")]
        [InlineData("UpdatereferenceKeyData", "<FieldID>9</FieldID>", false, "@Field_ID=9")]
        public void TheReferenceKeyWrites_SendBothDictionariesColumns(string operation, string fieldId, bool result, string sql)
        {
            // Field 2 of FCN exists, so updating FieldID 9 matches nothing and answers false.
            _b.Rows("Wiki_Reference_Keys", "Field_ID:int,Scheme_Name", "2,FCN");

            // The lower-case key field_database is expected as the column Field_Database, and the
            // second dictionary's Node1_Key joins the first dictionary's columns in the same
            // statement.
            string body = Call(operation, Map("ReferenceKeyDictionary", "SQL_Table", "Deals", "field_database", "DealsDB") + Map("UpdateReferenceKeyDictionary", "Node1_Key", "Cust_Id")
                + "<Scheme_Name>FCN</Scheme_Name>" + fieldId);

            Assert.Contains(operation + "Result>" + (result ? "true" : "false") + "<", body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        /// <summary>
        /// Get_Generic_wiki_Details: the chosen fields from their tables, joined on their Node1_Key; the first node's rows are all,
        /// an expanded node's those of node1val, a popup's those of node1val and node2val; an aggregated field groups the others.
        /// </summary>
        [Theory]
        [InlineData("Y", "N", "N", "", true)]
        [InlineData("N", "Y", "N", " WHERE T0.[Cust_Id] = @Node1Val", false)]
        [InlineData("N", "N", "Y", " WHERE T0.[Cust_Id] = @Node1Val AND T0.[Region] = @Node2Val", false)]
        public void Get_Generic_wiki_Details_SelectsTheChosenFieldsFromTheirTables(string first, string expand, string popup, string where, bool all)
        {
            // Flags Y/N/N ask for every row, N/Y/N for node1val's rows, and N/N/Y for node1val and
            // node2val together.
            WikiRows();

            string body = Call("Get_Generic_wiki_Details", Wiki(Map("selectlistdata", "lblNode11", "Customer", "lblNode12", "Notional"), first, expand, popup));

            Assert.Contains(":lblNode11>Ann Ltd<", body);
            Assert.Contains(":lblNode12>1500<", body);
            Assert.Equal(all, body.Contains("Bob plc"));
            string sql = _b.SqlOutput;
            // The first field's table is T0 and the aggregated field's table is T1; Notional is
            // summed and Customer becomes the GROUP BY.
            Assert.Contains("SQL SELECT T0.[Cust_Name] AS lblNode11, SUM(T1.[Notional_Amt]) AS lblNode12 FROM [DealsDB].[dbo].[Customers] T0 ", sql);
            Assert.Contains(" JOIN [DealsDB].[dbo].[Deals] T1 ", sql);
            // Both node values are sent as parameters in every case, even when the WHERE uses
            // neither or only one.
            Assert.Contains(" ON T1.[Cust_Id] = T0.[Cust_Id]" + where + " GROUP BY T0.[Cust_Name] @Node1Val=7 @Node2Val=EU", sql);
        }

        /// <summary>GetdatafromSavedSQL: the SQL saved for the node type runs with the node values; none saved, no rows.</summary>
        [Theory]
        [InlineData("Expand", true)]
        [InlineData("Popup", false)]
        public void GetdatafromSavedSQL_RunsTheSavedSQLWithTheNodeValues(string nodeType, bool saved)
        {
            // Only the Expand node type has saved SQL, which filters on @Node1Val.
            _b.Rows("Wiki_Template_SQL", "FW_SQL,FW_TemplateID:int,FW_NodeType,Scheme_Name", "SELECT Cust_Name AS lblNode11 FROM Customers WHERE Cust_Id = @Node1Val,3,Expand,FCN");
            _b.Rows("Customers", "lblNode11,Cust_Id:int", "Ann Ltd,7", "Bob plc,8");

            string body = Call("GetdatafromSavedSQL", "<Template_ID>3</Template_ID><Template_Name>Deals</Template_Name><NodeType>" + nodeType + "</NodeType><Scheme_Name>FCN</Scheme_Name><Node1Val>7</Node1Val><Node2Val>EU</Node2Val>");

            Assert.Equal(saved, body.Contains(":lblNode11>Ann Ltd<"));
            Assert.DoesNotContain("Bob plc", body);
            // The lookup of the saved SQL is logged for both node types; only the Expand case goes
            // on to run it.
            Assert.Contains("@FW_TemplateID=3 @FW_NodeType=" + nodeType + " @Scheme_Name=FCN", _b.SqlOutput);
            Assert.Equal(saved, _b.SqlOutput.Contains("SQL SELECT Cust_Name AS lblNode11 FROM Customers WHERE Cust_Id = @Node1Val @Node1Val=7 @Node2Val=EU"));
        }

        /// <summary>
        /// What the jobs refuse, each a fault before the SQL that it would spoil is sent (Mono answers the service's faults, whose code
        /// "1000" is no XML name, as internal faults): a node, field, aggregate function or reference key that the generic wiki
        /// can't place, a reference key column that is none, template nodes that are no JSON.
        /// </summary>
        [Theory]
        [InlineData("Get_Generic_wiki_Details", "lblNode99", "Customer", "SUM", "SQL SELECT T0.")]
        [InlineData("Get_Generic_wiki_Details", "lblNode11", "Desk", "SUM", "SQL SELECT T0.")]
        [InlineData("Get_Generic_wiki_Details", "lblNode12", "Notional", "DROP", "SQL SELECT T0.")]
        [InlineData("Get_Generic_wiki_Details", "lblNode11", "Region", "SUM", "SQL SELECT T0.")]
        [InlineData("SavereferenceKeyData", "Drop_Table", "x", null, "Wiki_Reference_Keys")]
        [InlineData("save_templatedata", null, null, null, "Wiki_Template")]
        public void TheJobs_RefuseWhatTheyCantPlace(string operation, string key, string value, string aggregate, string unsent)
        {
            // The DROP case is the only one whose aggregate function is not SUM.
            WikiRows(aggregate ?? "SUM");
            string body = operation == "save_templatedata" ? "<TemplateData>nodes</TemplateData><FW_Template_Name>Deals</FW_Template_Name><FW_CreatedBy>ann</FW_CreatedBy><SchemeName>FCN</SchemeName>"
                : operation == "SavereferenceKeyData" ? Map("ReferenceKeyDictionary", key, value) + "<Scheme_Name>FCN</Scheme_Name>"
                : Wiki(Map("selectlistdata", key, value), "N", "Y", "N", value == "Region" ? "ELN" : "FCN");

            var (status, answer) = Send(operation, body);

            // Each refusal is expected to come back as status 500.
            Assert.True(500 == (int)status, answer);
            // Each unsent text is part of the SQL the refused job would have sent, so its absence
            // shows that the refusal came before the SQL was sent.
            Assert.DoesNotContain(unsent, _b.SqlOutput);
        }
    }
}
