/*
 * Exercises the tag library SOAP operations through the shared BackEnd fixture. Each test seeds
 * result rows with Rows, keyed by the table or procedure name a query reads. It then sends raw
 * parameter XML through Call and checks both the answer XML and the SQL text and parameter values
 * that the fixture exposes as SqlOutput. Tests that change entity settings call Settings with no
 * entries before their assertions. Call turns any status other than 200 into a failed assertion,
 * so each test only checks content.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>101_PelroRioServicesDocGenTagLibarar: the DocGen tag library service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class TagLibraryTests
    {
        /// <summary>
        /// Declares the d prefix for the service's data contract namespace. Udf, UserTag, Aliases
        /// and SaveTag put it on their outer element so that their d: child elements bind to the
        /// contract's members.
        /// </summary>
        private const string D = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DocGenTagLibarary\"";
        private readonly BackEndFixture _b;

        public TagLibraryTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts one ITagLibrary operation to the TagLibrary endpoint of the 101 host folder. The
        /// body is the operation's parameter elements as raw XML, and it defaults to empty for
        /// operations without arguments.
        /// </summary>
        private string Call(string operation, string body = "")
        {
            var (status, answer) = _b.Soap(_b.Address("101_PelroRioServicesDocGenTagLibarar", "TagLibrary"), "ITagLibrary", operation, body);
            // The answer is the assertion message, so a fault's text appears in the failure
            // instead of just the status.
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// A UDF tag whose format and value are always F1 and V1, so only the id and type vary. An
        /// empty id is used for inserts, and an id of 3 is used for the update that must exclude
        /// its own row.
        /// </summary>
        private static string Udf(string id, string type) =>
            "<UDFTag " + D + "><d:DUT_ID>" + id + "</d:DUT_ID><d:DUT_TAG_TYPE>" + type + "</d:DUT_TAG_TYPE><d:DUT_TAG_FORMAT>F1</d:DUT_TAG_FORMAT><d:DUT_TAG_VALUE>V1</d:DUT_TAG_VALUE></UDFTag>";

        /// <summary>
        /// A user-defined tag on template 4 (code TS1), created by ops. Only the tag id and the tag
        /// text vary, and the insert test later finds CreatedBy and TemplateCode among the SQL
        /// parameters.
        /// </summary>
        private static string UserTag(string id, string tag) =>
            "<UserDefinedTag " + D + "><d:TAG_ID>" + id + "</d:TAG_ID><d:TAG>" + tag + "</d:TAG><d:CREATED_BY>ops</d:CREATED_BY><d:CREATED_AT>2026-01-01T00:00:00</d:CREATED_AT>"
            + "<d:Template_Name>TS</d:Template_Name><d:Template_ID>4</d:Template_ID><d:Template_Code>TS1</d:Template_Code></UserDefinedTag>";

        /// <summary>
        /// One DocgenTableAliasDTO inside the array parameter, followed by a sibling DBFlag of I.
        /// Only the table name varies, which lets the duplicate check find or miss the seeded row.
        /// </summary>
        private static string Aliases(string table) =>
            "<arrayobj " + D + "><d:DocgenTableAliasDTO><d:Alias_ID>7</d:Alias_ID><d:Database_Name>PelroRioDCD</d:Database_Name><d:Table_Name>" + table
            + "</d:Table_Name><d:Alias_Name>DL</d:Alias_Name><d:Schema_Name>dbo</d:Schema_Name></d:DocgenTableAliasDTO></arrayobj><DBFlag>I</DBFlag>";

        /// <summary>
        /// A tag for alias 7 with data type DATE. The two YN fields are char members, so they
        /// travel as character codes: 89 for Y and 78 for N. Custodian and swift fields are always
        /// sent, and the settings decide whether they are stored.
        /// </summary>
        private static string SaveTag(string tag) =>
            "<tagDetails " + D + "><d:schema>dbo</d:schema><d:tagValue>" + tag + "</d:tagValue><d:aliasId>7</d:aliasId><d:dataType>DATE</d:dataType><d:precision>dd-MMM-yyyy</d:precision>"
            + "<d:description>Trade date</d:description><d:templateColumn>TD</d:templateColumn><d:isUsedInDocgenYN>89</d:isUsedInDocgenYN><d:isMandatoryYN>78</d:isMandatoryYN>"
            + "<d:Custodian>C1</d:Custodian><d:Custodian_Name>Cust One</d:Custodian_Name><d:SwiftType>MT5</d:SwiftType><d:SwiftTypeDescription>Swift</d:SwiftTypeDescription></tagDetails>";

        [Fact]
        public void TheDatabaseListsAreTheSettingsDatabases()
        {
            string all = Call("GetDataBaseNames");
            // The INI list is expected to name the customer database but not the login database,
            // whereas the full list has both the DocGen and login databases.
            string ini = Call("GetDBNameFromINI");

            Assert.Contains("DataBaseName>PelroRioDocGen<", all);
            Assert.Contains("DataBaseName>PelroRioLogin<", all);
            Assert.Contains("DBName>PelroRioCustomer<", ini);
            Assert.DoesNotContain("PelroRioLogin", ini);
        }

        // The reads that take no arguments and map their table's rows: GetDBNamesDocGenTableAlias, GetTemplates,
        // GetUserDefinedTags, GetEventNamesFromDB, GetShowEvt_MappingEvent, GetShowEvt_MappingLanguage,
        // GetShowEvt_MappingProduct, GetProductDetails, GetShowEvt_MappingTemplate, GetTemplateDetails, GetSchemeDetails,
        // GetCustodian, GetSwiftType, FillProcessingStatusTablesFromDB, FillEmailColumnComboBoxDB.
        [Fact]
        public void TheListReads_MapTheirTablesRows()
        {
            // Each table gets one row, so every read below can be checked by a single mapped value
            // appearing in its answer.
            _b.Rows("DOCGEN_TABLE_ALIAS", "DataBaseName", "PelroRioDCD");
            _b.Rows("TEMPLATE_MASTER", "TEMPLATE_CODE,TEMPLATE_NAME,Template_Id", "TS1,Term sheet,4");
            _b.Rows("DOCGEN_USER_DEFINED_TAGS", "tag,tag_id,template_id,template_code", "UDT_X,9,4,TS1");
            _b.Rows("Event_Master", "Event_Name,Event_id,Event_Code", "Maturity,3,MAT");
            _b.Rows("Language_Master", "Language_Id,Language_Name", "2,French");
            _b.Rows("Product_Class", "Product_Id,Product_Name", "11,ELN");
            _b.Rows("Scheme_Codes", "Scheme_Code,Scheme_Name", "S1,Scheme one");
            // The int suffix types the CM_ID column, which the answer still shows as 5.
            _b.Rows("custodian_master", "CM_ID:int,CM_Custodian_Name", "5,Clearstream");
            _b.Rows("common_data", "CD_ID,DataValue", "8,MT540");
            // This one row serves two operations. Seeded as Table_Name, the column comes back as
            // TABLE_NAME, so answer element names follow the service's contract rather than the
            // seeded column's casing.
            _b.Rows("COLUMNS", "Table_Name,COLUMN_NAME", "DEAL_PROCESSING_STATUS,Email_To");

            Assert.Contains("DataBaseName>PelroRioDCD<", Call("GetDBNamesDocGenTableAlias"));
            Assert.Contains("TEMPLATE_NAME>Term sheet<", Call("GetTemplates"));
            Assert.Contains("TAG>UDT_X<", Call("GetUserDefinedTags"));
            Assert.Contains("Event_Code>MAT<", Call("GetEventNamesFromDB"));
            Assert.Contains("Event_Code>MAT<", Call("GetShowEvt_MappingEvent"));
            Assert.Contains("Language_Name>French<", Call("GetShowEvt_MappingLanguage"));
            Assert.Contains("Product_Name>ELN<", Call("GetShowEvt_MappingProduct"));
            Assert.Contains("Product_Name>ELN<", Call("GetProductDetails"));
            Assert.Contains("Template_Code>TS1<", Call("GetShowEvt_MappingTemplate"));
            Assert.Contains("Template_Name>Term sheet<", Call("GetTemplateDetails"));
            Assert.Contains("Scheme_Name>Scheme one<", Call("GetSchemeDetails"));
            Assert.Contains("CM_ID>5<", Call("GetCustodian"));
            Assert.Contains("DataValue>MT540<", Call("GetSwiftType"));
            Assert.Contains("TABLE_NAME>DEAL_PROCESSING_STATUS<", Call("FillProcessingStatusTablesFromDB"));
            Assert.Contains("COLUMN_NAME>Email_To<", Call("FillEmailColumnComboBoxDB"));
            // The processing status and swift type reads carry fixed WHERE clauses, and these are
            // checked in the SQL text because the seeded rows match either way.
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE TABLE_NAME LIKE '%PROCESSING_STATUS'", sql);
            Assert.Contains("where data_type='SWIFTMESSAGE' and Misc3='Import'", sql);
        }

        // The procedure reads, each handing its arguments on: fillGridShowTagInfoGridDatabase (GetTagInfoFromDB_ShowAllTag),
        // GetShowEvt_MappingFillGrid (USP_ShowEventMappingGrid), GetDBTableName (USP_GetTablesFromDTA), GetDB_User (USP_GetDB_User),
        // GetDocgen_table_Alias (USP_GetDocGen_Table_Alias).
        [Fact]
        public void TheProcedureReads_HandOnTheirArguments()
        {
            // Rows are keyed by procedure name here, so each EXEC answers with its row.
            _b.Rows("GetTagInfoFromDB_ShowAllTag", "Template_Name,DTI_TAG_ID,DTI_TAG_VALUE", "TS,12,TRADE_DATE");
            _b.Rows("USP_ShowEventMappingGrid", "Product_Name,Event_Name,TDP_ID", "ELN,Maturity,6");
            _b.Rows("USP_GetTablesFromDTA", "TABLE_NAME", "DEALS");
            _b.Rows("USP_GetDB_User", "DB_User", "dbo");
            _b.Rows("USP_GetDocGen_Table_Alias", "Alias_ID,Alias_Name", "7,DL");

            // Every parameter element is filled so the test can check the procedure call's
            // argument list in full.
            Assert.Contains("DTI_TAG_VALUE>TRADE_DATE<", Call("fillGridShowTagInfoGridDatabase",
                "<strType>DB</strType><dbName>PelroRioDCD</dbName><SchemaName>dbo</SchemaName><TableName>DEALS</TableName><strFind>x</strFind><template_id>4</template_id><productid>11</productid><schemecode>S1</schemecode>"));
            Assert.Contains("TDP_ID>6<", Call("GetShowEvt_MappingFillGrid", "<ProductID>11</ProductID><EventID>3</EventID><LanguageID>2</LanguageID><TemplateID>4</TemplateID>"));
            Assert.Contains("TABLE_NAME>DEALS<", Call("GetDBTableName", "<dbName>PelroRioDCD</dbName><DBUser>dbo</DBUser>"));
            Assert.Contains("DB_User>dbo<", Call("GetDB_User", "<dbName>PelroRioDCD</dbName>"));
            Assert.Contains("Alias_Name>DL<", Call("GetDocgen_table_Alias"));
            string sql = _b.SqlOutput;
            // The arguments reach the procedure in this order. PelroRio_Common is set to
            // PelroRioCommon even though the request never sends it.
            Assert.Contains("@PelroRio_Common=PelroRioCommon @Type=DB @DataBase_Name=PelroRioDCD @Schema_Name=dbo @Table_Name=DEALS @FindString=x @template_ID=4 @product_ID=11 @scheme_code=S1", sql);
            Assert.Contains("@ProductID=11 @EventID=3 @LanguageID=2 @templateID=4", sql);
            Assert.Contains("@CommonDataBaseName=PelroRioCommon @DBName=PelroRioDCD @DBUser=dbo", sql);
        }

        // "All" or "" leaves a filter out; the alias-for filter "" asks for none set.
        [Fact]
        public void TheFilteredReads_FilterOnlyOnWhatIsChosen()
        {
            _b.Rows("DOCGEN_TABLE_ALIAS", "ALIAS_ID:int,DATABASE_NAME,TABLE_NAME,ALIAS_NAME,SCHEMA_NAME,ALIAS_FOR", "7,PelroRioDCD,DEALS,DL,dbo,ELN");
            _b.Rows("DOCGEN_TAG_INFO", "Tag_Id:int,DATABASE_NAME,ALIAS_NAME,DTI_TAG_VALUE,Tag,Format,DTI_USEDINDOCGENYN", "12,PelroRioDCD,DL,TRADE_DATE,DL_TRADE_DATE,dd-MMM-yyyy,Y");

            // ALL for the schema and an empty aliasFor show how these two values act as filters in
            // the SQL.
            string aliases = Call("GetTableAlias", "<Tag_DataBaseName>PelroRioDCD</Tag_DataBaseName><Tag_SchemaName>ALL</Tag_SchemaName><Tag_TableName>DEALS</Tag_TableName><aliasFor></aliasFor>");
            // All for the database and an empty table name drop those filters; only schema, alias
            // name and text search stay.
            string tags = Call("GetDataShowAllTags", "<databaseName>All</databaseName><schemaName>dbo</schemaName><tableName></tableName><aliasName>DL</aliasName><textSearch>TRADE</textSearch>");
            string names = Call("GetAlias_WithAliasFor", "<databaseName>PelroRioDCD</databaseName><tableName>All</tableName><schemaName></schemaName><aliasFor>ELN</aliasFor>");

            Assert.Contains("Alias_Id>7<", aliases);
            Assert.Contains("Tag>DL_TRADE_DATE<", tags);
            // The row's Y comes back as 89 because the answer's member is a char, serialized as
            // its character code.
            Assert.Contains("DTI_USEDINDOCGENYN>89<", tags);
            Assert.True(names.Contains("alias_id>7<"), names);
            string sql = _b.SqlOutput;
            Assert.Contains("AND DATABASE_NAME= @Tag_DataBaseName", sql);
            // The database filter is present, but the schema filter is gone because the schema was
            // ALL.
            Assert.DoesNotContain("AND SCHEMA_NAME=@Tag_SchemaName", sql);
            // An empty aliasFor does not drop the filter. Instead it asks for rows whose ALIAS_FOR
            // is empty or NULL.
            Assert.Contains("AND (ALIAS_FOR=''  OR ALIAS_FOR IS NULL)", sql);
            Assert.Contains("AND DTA.SCHEMA_NAME = @schemaName", sql);
            Assert.DoesNotContain("AND DTA.DATABASE_NAME = @databaseName", sql);
            Assert.Contains("DTI.DTI_TAG_VALUE LIKE  @textSearch", sql);
            // The search text is wrapped in % on both sides before being bound, so TRADE matches
            // TRADE_DATE anywhere in the value.
            Assert.Contains("@textSearch=%TRADE%", sql);
            // A non-empty aliasFor, ELN here, becomes an equality filter.
            Assert.Contains("AND ALIAS_FOR= @aliasFor", sql);
        }

        // The table lists: the database's tables that have an alias; with "All" the common database's.
        [Fact]
        public void TheTableLists_ReadTheChosenDatabase()
        {
            _b.Rows("TABLES", "TableName,TABLE_SCHEMA", "DEALS,dbo");

            // A named database is bracketed into a three-part INFORMATION_SCHEMA name, and the
            // comparison carries a case- and accent-insensitive collation.
            Assert.Contains("TableName>DEALS<", Call("GetTableNames", "<Tag_DataBaseName>Collateral</Tag_DataBaseName><Tag_SchemaName>dbo</Tag_SchemaName>"));
            // With All, the table list is read from the common database's INFORMATION_SCHEMA,
            // ordered by table name.
            Assert.Contains("TableName>DEALS<", Call("GetTableNamesForCreateTableAlias", "<Tag_DataBaseName>All</Tag_DataBaseName><Tag_SchemaName>dbo</Tag_SchemaName>"));
            // An empty aliasFor limits the tables to those whose alias has no ALIAS_FOR set.
            Assert.Contains("TableName>DEALS<", Call("GetTableNamesForShowAllTableAlias", "<Tag_DataBaseName>PelroRioDCD</Tag_DataBaseName><Tag_SchemaName>dbo</Tag_SchemaName><aliasFor></aliasFor>"));
            string sql = _b.SqlOutput;
            Assert.Contains("[Collateral].INFORMATION_SCHEMA.TABLES", sql);
            Assert.Contains("collate Latin1_General_CI_AI", sql);
            Assert.Contains("PelroRioCommon .INFORMATION_SCHEMA.TABLES  T  WITH (NOLOCK) ORDER BY TableName ASC", sql);
            Assert.Contains("AND (DTA.ALIAS_FOR = '' OR DTA.ALIAS_FOR is null)", sql);
        }

        // A column's data type: with any part left empty, the DocGen data types of Common_Data.
        [Fact]
        public void GetColumnDataType_ReadsTheColumnOrTheDocGenTypes()
        {
            // Two sources are seeded so each call shows which one it read: COLUMNS when all four
            // parts are given, Common_Data otherwise.
            _b.Rows("COLUMNS", "Data_Value", "DATETIME");
            _b.Rows("Common_Data", "Data_Value", "NUMBER");

            Assert.Contains("Data_Value>DATETIME<", Call("GetColumnDataType", "<Tag_DataBaseName>PelroRioDCD</Tag_DataBaseName><Tag_SchemaName>dbo</Tag_SchemaName><Tag_TableName>DEALS</Tag_TableName><Tag_ColumnName>TRADE_DATE</Tag_ColumnName>"));
            // Only the table name is empty, and that alone is enough to switch to the DocGen data
            // types of Common_Data.
            Assert.Contains("Data_Value>NUMBER<", Call("GetColumnDataType", "<Tag_DataBaseName>PelroRioDCD</Tag_DataBaseName><Tag_SchemaName>dbo</Tag_SchemaName><Tag_TableName></Tag_TableName><Tag_ColumnName>TRADE_DATE</Tag_ColumnName>"));
            Assert.Contains("WHERE Data_Type='DocGenDataType'", _b.SqlOutput);
        }

        // A new alias of a table that has one for the same use is a duplicate; the stand-in's insert counts no row.
        [Fact]
        public void InsertTableAlias_RefusesADuplicate()
        {
            // The seeded row matches database, schema, table and alias-for of the first call, so
            // that call answers Duplicate. The second call's NOTES matches nothing, so the insert
            // runs and its parameters appear in the SQL.
            _b.Rows("Docgen_table_alias", "database_name,schema_name,table_name,alias_for", "PelroRioDCD,dbo,DEALS,ELN");
            string duplicate = Call("InsertTableAlias", "<databaseName>PelroRioDCD</databaseName><tableName>DEALS</tableName><aliasName>DL</aliasName><schemaName>dbo</schemaName><aliasfor>ELN</aliasfor>");
            string inserted = Call("InsertTableAlias", "<databaseName>PelroRioDCD</databaseName><tableName>NOTES</tableName><aliasName>NT</aliasName><schemaName>dbo</schemaName><aliasfor>ELN</aliasfor>");

            Assert.Contains("InsertTableAliasResult>Duplicate<", duplicate);
            // The insert counts no affected row in this setup, so the operation answers false even
            // though it ran.
            Assert.Contains("InsertTableAliasResult>false<", inserted);
            Assert.Contains("@DATABASE_NAME=PelroRioDCD @TABLE_NAME=NOTES @ALIAS_NAME=NT @SCHEMA_NAME=dbo @ALIAS_FOR=ELN", _b.SqlOutput);
        }

        // Renaming an alias to one in use for the same purpose is a duplicate; otherwise the alias's row is updated.
        [Fact]
        public void UpdateTableAlias_RenamesUnlessTheNameIsTaken()
        {
            // Alias 7 already has the name DL for ELN. Asking for DL again is answered Duplicate,
            // even for the same id, while DEAL goes through to the UPDATE.
            _b.Rows("Docgen_table_alias", "alias_id,alias_name,alias_for", "7,DL,ELN");

            Assert.Contains("UpdateTableAliasResult>Duplicate<", Call("UpdateTableAlias", "<aliasName>DL</aliasName><aliasId>7</aliasId><aliasFor>ELN</aliasFor>"));
            Assert.Contains("UpdateTableAliasResult>true<", Call("UpdateTableAlias", "<aliasName>DEAL</aliasName><aliasId>7</aliasId><aliasFor>ELN</aliasFor>"));
            Assert.Contains("SET alias_name = @alias_name", _b.SqlOutput);
        }

        // Deleting aliases deletes their tags first; true when aliases went.
        [Fact]
        public void TheDeletes_RemoveTheListedIds()
        {
            _b.Rows("DOCGEN_TABLE_ALIAS", "ALIAS_ID", "7");
            _b.Rows("DOCGEN_TAG_INFO", "DTI_TAG_ID", "12");
            _b.Rows("DOCGEN_UDF_TAGS", "DUT_ID", "3");

            // The comma list 7,8 is bound as one string and split on the SQL side by dbo.ToList.
            Assert.Contains("DeleteTableAliasResult>true<", Call("DeleteTableAlias", "<aliasId>7,8</aliasId>"));
            Assert.Contains("DeleteTableShowAllTagsResult>true<", Call("DeleteTableShowAllTags", "<aliasId>12</aliasId>"));
            Assert.Contains("DeleteUDFTagResult>true<", Call("DeleteUDFTag", "<DUT_ID>3</DUT_ID>"));
            // Unlike the other deletes, this one is expected to answer false.
            Assert.Contains("DeleteUserDefinedTagsResult>false<", Call("DeleteUserDefinedTags", "<TAG_ID>9</TAG_ID>"));
            Assert.Contains("DeleteFromDocgen_table_AliasResult>true<", Call("DeleteFromDocgen_table_Alias", "<Alias_id>7</Alias_id>"));
            Assert.Contains("DeleteFromShowEventMappingResult>true<", Call("DeleteFromShowEventMapping", "<Alias_id>6</Alias_id>"));
            // The event id is put into the SQL text as a LIKE literal, not bound as a parameter.
            Assert.Contains("DeleteEventMappingResult>true<", Call("DeleteEventMapping", "<EventID>3</EventID>"));
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE DTI_ALIAS_ID IN (select * from dbo.ToList(@aliasId,','))", sql);
            Assert.Contains("@aliasId=7,8", sql);
            Assert.Contains("TEMPLATE_DOCUMENT_MAP WHERE TDP_ID IN", sql);
            Assert.Contains("DOCGEN_BATCH_MAPPING  WHERE EVENT_Name LIKE '3'", sql);
        }

        // A tag that the alias already has is a duplicate; the custodian and swift type columns are saved only where the
        // entity settings DocTag_UseCustodianFilter and DocTag_UseSwiftType say so.
        [Fact]
        public void SaveTags_AddsTheSettingsColumnsAndRefusesDuplicates()
        {
            // Turns on the custodian filter only, so the swift type columns must stay out of both
            // the check and the insert.
            _b.Settings("DocTag_UseCustodianFilter,Y,0,N");
            _b.Rows("DOCGEN_TAG_INFO", "DTI_TAG_VALUE", "TRADE_DATE");
            // The seeded TRADE_DATE makes this call answer DUPLICATE. The custodian filter shows
            // up in that check's SQL.
            string duplicate = Call("SaveTags", SaveTag("TRADE_DATE"));
            // Rows with no values row leaves the table without rows, so the next save passes the
            // duplicate check and reaches the insert.
            _b.Rows("DOCGEN_TAG_INFO", "DTI_TAG_VALUE");
            string saved = Call("SaveTags", SaveTag("VALUE_DATE"));
            _b.Settings();

            Assert.Contains("SaveTagsResult>DUPLICATE<", duplicate);
            // The insert counts no row here, so the answer is FAIL, yet its parameters are still
            // found in the SQL.
            Assert.True(saved.Contains("SaveTagsResult>FAIL<"), saved);
            string sql = _b.SqlOutput;
            Assert.Contains("AND DTI.DTI_Custodian = @Custodian", sql);
            Assert.Contains(", DTI_Custodian_Name", sql);
            Assert.DoesNotContain("DTI_SwiftType", sql);
            Assert.Contains("@DTI_TAG_VALUE=VALUE_DATE @DTI_ALIAS_ID=7 @DTI_DATA_TYPE=DATE", sql);
            Assert.Contains("@Custodian=C1 @Custodian_Name=Cust One", sql);
        }

        /// <summary>
        /// A setting value of Yes turns the swift type on for updates. The custodian setting is not
        /// given, so DTI_Custodian must not appear.
        /// </summary>
        [Fact]
        public void UpdateTableShowAllTags_SetsTheSwiftTypeWhenTheSettingSaysSo()
        {
            _b.Settings("DocTag_UseSwiftType,Yes,0,N");
            _b.Rows("DOCGEN_TAG_INFO", "DTI_TAG_ID", "12");
            string body = Call("UpdateTableShowAllTags", "<datatype>DATE</datatype><description>Trade</description><templatecolumn>TD</templatecolumn><format>dd</format>"
                + "<aliasId>12</aliasId><usedInDocgenYN>89</usedInDocgenYN><isMandatoryYN>78</isMandatoryYN><Custodian>C1</Custodian><SwiftType>MT5</SwiftType><SwiftDescription>Swift</SwiftDescription>");
            _b.Settings();

            Assert.Contains("UpdateTableShowAllTagsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(", DTI_SwiftType = @SwiftType", sql);
            Assert.DoesNotContain("DTI_Custodian", sql);
            // The char codes 89 and 78 sent in the body are bound as Y and N.
            Assert.Contains("@tagId=12 @UsedInDocgenYN=Y @isMandatoryYN=N", sql);
        }

        /// <summary>
        /// The procedure's OUTPUT text comes back as a byte array, which SOAP carries as Base64.
        /// For example, INSERT X is expected as the Base64 of its ASCII bytes.
        /// </summary>
        [Fact]
        public void CreateInsertUpdateScripts_AnswersTheProcedureOutput()
        {
            _b.Rows("Usp_Create_Insert_Update_Scripts_TagLibrary", "OUTPUT", "INSERT X");

            string body = Call("CreateInsertUpdateScripts", "<aliasIds>7,8</aliasIds><path>x</path>");

            Assert.Contains("CreateInsertUpdateScriptsResult>" + System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("INSERT X")) + "<", body);
            // The alias id list is handed to the procedure as one comma-separated string.
            Assert.Contains("@ALIAS=7,8", _b.SqlOutput);
        }

        // UDF tags: the list by type, format and value; a new or changed one that another already has answers EXISTS.
        [Fact]
        public void UdfTags_ListInsertAndUpdateUnlessTheyExist()
        {
            _b.Rows("DOCGEN_UDF_TAGS", "DUT_ID,DUT_TAG_TYPE,DUT_TAG_FORMAT,DUT_TAG_VALUE", "3,T1,F1,V1");
            // ALL for the format drops that filter, while the type filter stays.
            string list = Call("GetUDFTagDetails", "<tagType>T1</tagType><tagFormat>ALL</tagFormat><tagValue>V</tagValue>");
            // Type T1 with F1 and V1 matches the seeded row, so the insert is refused with EXISTS.
            string exists = Call("InsertNewUDFTag", Udf("", "T1"));
            string duplicate = Call("CheckDuplicateUDFTagDB", "<TagType>T1</TagType><TagFormat>F1</TagFormat>");
            // Emptying the table lets the T2 insert answer SUCCESS.
            _b.Rows("DOCGEN_UDF_TAGS", "DUT_ID,DUT_TAG_TYPE,DUT_TAG_FORMAT,DUT_TAG_VALUE");
            string inserted = Call("InsertNewUDFTag", Udf("", "T2"));
            // Updating id 3 runs a duplicate check that excludes the row's own DUT_ID, then binds
            // format, value and type in that order.
            string updated = Call("UpdateUDFTag", Udf("3", "T2"));

            Assert.Contains("DUT_TAG_VALUE>V1<", list);
            Assert.Contains("InsertNewUDFTagResult>EXISTS<", exists);
            Assert.Contains("CheckDuplicateUDFTagDBResult>true<", duplicate);
            Assert.Contains("InsertNewUDFTagResult>SUCCESS<", inserted);
            Assert.Contains("UpdateUDFTagResult>true<", updated);
            string sql = _b.SqlOutput;
            Assert.Contains("AND DUT_Tag_Type = @tagType", sql);
            Assert.DoesNotContain("AND DUT_TAG_FORMAT = @tagFormat", sql);
            Assert.Contains("and DUT_ID not in (@DUTID)", sql);
            Assert.Contains("@DUT_TagFormat=F1 @DUT_TagValue=V1 @DUT_TagType=T2", sql);
        }

        // User-defined tags: a tag that the template already has answers DUPLICATE (insert) or Exists (update).
        [Fact]
        public void UserDefinedTags_InsertAndUpdateUnlessTheTemplateHasTheTag()
        {
            _b.Rows("DOCGEN_USER_DEFINED_TAGS", "TAG,TEMPLATE_ID,tag_id,template_name", "UDT_X,4,9,TS");
            string duplicate = Call("InsertNewUserDefinedTag", UserTag("", "UDT_X"));
            // Updating tag 9 to a tag its template already has answers Exists, while the insert of
            // the same tag answers DUPLICATE: two different spellings for the same refusal.
            string exists = Call("UpdateUserDefinedTag", UserTag("9", "UDT_X"));
            // The template filter is an equality and the tag filter is a LIKE.
            string filtered = Call("GetFilteredGridDetails", "<Template>TS</Template><Tag>X</Tag>");
            _b.Rows("DOCGEN_USER_DEFINED_TAGS", "TAG,TEMPLATE_ID");
            string inserted = Call("InsertNewUserDefinedTag", UserTag("", "UDT_Y"));
            string updated = Call("UpdateUserDefinedTag", UserTag("9", "UDT_Y"));

            Assert.Contains("InsertNewUserDefinedTagResult>DUPLICATE<", duplicate);
            Assert.Contains("UpdateUserDefinedTagResult>Exists<", exists);
            Assert.Contains("TAG>UDT_X<", filtered);
            Assert.Contains("InsertNewUserDefinedTagResult>SUCCESS<", inserted);
            Assert.Contains("UpdateUserDefinedTagResult>true<", updated);
            string sql = _b.SqlOutput;
            Assert.Contains("AND tm.Template_Name=@Template AND udt.TAG like @Tag", sql);
            Assert.Contains("@Tag=UDT_Y @CreatedBy=ops @TemplateCode=TS1", sql);
            Assert.Contains("@UserDefinedTag=UDT_Y @UserDefinedTagID=9", sql);
        }

        // The checks before saving tags of a table: a tag value already there, and a table that already has an alias.
        [Fact]
        public void TheDuplicateChecks_AnswerWhetherRowsExist()
        {
            // One row satisfies both checks, because it carries a TAG_VALUE and the table name
            // DEALS.
            _b.Rows("DOCGEN_TABLE_ALIAS", "TAG_VALUE,Table_Name", "7,DEALS");
            // The column name is sent with surrounding spaces and is bound trimmed, as TRADE_DATE.
            string value = Call("CheckDuplicateTagValue", "<ColumnName> TRADE_DATE </ColumnName><DBTagFormat>x</DBTagFormat><SelectedTable>DEALS</SelectedTable><DBName>PELRORIODCD</DBName>");
            string alias = Call("CheckDuplicateTagInsertDocgen_table_Alias", Aliases("DEALS"));
            // With no rows left, the alias check for NOTES answers false, and its table name is
            // still bound.
            _b.Rows("DOCGEN_TABLE_ALIAS", "Table_Name");
            string none = Call("CheckDuplicateTagInsertDocgen_table_Alias", Aliases("NOTES"));

            Assert.Contains("CheckDuplicateTagValueResult>true<", value);
            Assert.Contains("CheckDuplicateTagInsertDocgen_table_AliasResult>true<", alias);
            Assert.Contains("CheckDuplicateTagInsertDocgen_table_AliasResult>false<", none);
            string sql = _b.SqlOutput;
            Assert.Contains("@SelectedTable=DEALS @ColumnName=TRADE_DATE @DBName=PELRORIODCD", sql);
            Assert.Contains("@Table_Name=NOTES", sql);
        }

        // The aliases to save go to Usp_SaveDocgenTableAlias as a table; a column map becomes an INSERT of parameters.
        [Fact]
        public void TheAliasAndMappingInserts_SendTheirValues()
        {
            string alias = Call("InsertDocgen_table_Alias", Aliases("DEALS"));
            // ColumnValueMap is a string dictionary in the Serialization Arrays namespace. Each
            // key names a column, and each value is bound as a numbered parameter in entry order:
            // 3 as @Value0 and Email_To as @Value1.
            string map = Call("InsertDocgen_table_Mapping", "<ColumnValueMap xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:KeyValueOfstringstring><a:Key>EVENT_NAME</a:Key><a:Value>3</a:Value></a:KeyValueOfstringstring>"
                + "<a:KeyValueOfstringstring><a:Key>COLUMN_NAME</a:Key><a:Value>Email_To</a:Value></a:KeyValueOfstringstring></ColumnValueMap><InsertTable>PelroRioCommon..DOCGEN_BATCH_MAPPING</InsertTable>");

            Assert.Contains("InsertDocgen_table_AliasResult>true<", alias);
            Assert.Contains("InsertDocgen_table_MappingResult>true<", map);
            string sql = _b.SqlOutput;
            Assert.Contains("Usp_SaveDocgenTableAlias @DtoDOCGEN_TABLE_ALIAS=[TVP", sql);
            Assert.Contains("DEALS", sql);
            Assert.Contains("@DBFlags=I", sql);
            Assert.Contains("@Value0=3 @Value1=Email_To", sql);
        }

        // The reads of a query the caller gives: GetAliasNamesWithWhereClause, GetDatatableFromSelectQueryFORALIASIDALIASNAME,
        // GetDatatableFromSelectQuery; SaveTagInfoInDB runs the caller's insert.
        [Fact]
        public void TheCallersQueries_RunAsGiven()
        {
            // The caller's query text is run unchanged, so these three reads return whatever
            // columns the seeded row has.
            _b.Rows("DOCGEN_TABLE_ALIAS", "Alias_ID,Alias_Name,DATA_TYPE", "7,DL,DATE");

            Assert.Contains("Alias_Name>DL<", Call("GetAliasNamesWithWhereClause", "<SelectQuerry>SELECT * FROM DOCGEN_TABLE_ALIAS</SelectQuerry>"));
            Assert.Contains("Alias_ID>7<", Call("GetDatatableFromSelectQueryFORALIASIDALIASNAME", "<SelectQuerry>SELECT * FROM DOCGEN_TABLE_ALIAS</SelectQuerry>"));
            Assert.Contains("DATA_TYPE>DATE<", Call("GetDatatableFromSelectQuery", "<SelectQuerry>SELECT * FROM DOCGEN_TABLE_ALIAS</SelectQuerry>"));
            // The caller's INSERT text also runs as given, and the same text is found in the SQL.
            Assert.Contains("SaveTagInfoInDBResult>true<", Call("SaveTagInfoInDB", "<InsertQuery>INSERT INTO DOCGEN_TAG_INFO VALUES (1)</InsertQuery>"));
            Assert.Contains("INSERT INTO DOCGEN_TAG_INFO VALUES (1)", _b.SqlOutput);
        }

        // The product, scheme and template lists that narrow each other.
        [Fact]
        public void TheSchemeAndTemplateChoices_FilterByTheChosenOne()
        {
            // Scheme S1 has Misc2 11, so the product id filter on Misc2 finds it.
            _b.Rows("Scheme_Codes", "Scheme_Code,Scheme_Name,Product_Id,Misc2", "S1,Scheme one,11,11");
            _b.Rows("Product_Class", "Product_Id,Product_Name,Scheme_Code,Template_Name", "11,ELN,S1,TS");
            _b.Rows("Template_Master", "Template_Id,Template_Name", "4,TS");

            Assert.Contains("Scheme_Code>S1<", Call("GetSchemeDetailsFor", "<product_id>11</product_id>"));
            // The empty scheme drops the scheme filter, leaving only the product filter.
            Assert.Contains("Template_Name>TS<", Call("GetAllDetailsincbo", "<strproduct>11</strproduct><strscheme></strscheme>"));
            Assert.Contains("Template_Id>4<", Call("GetTemplateDetailsFor", "<Scheme_Code>S1</Scheme_Code>"));
            string sql = _b.SqlOutput;
            Assert.Contains("and SC.Misc2=@product_id", sql);
            Assert.Contains("WHERE pc.Product_Id = @strproduct", sql);
            Assert.DoesNotContain("AND sc.Scheme_Code = @strscheme", sql);
            Assert.Contains("Where ST_Scheme_Code = @Scheme_Code", sql);
        }

        // The schema and column reads: GetDataBaseSchemaNames (a database's schemas, or the server's with "ALL"), FillColumnComboBoxDB,
        // GetEventColumnMappingDB, GetColumnName and GetDbTableColumnName (in the chosen database), GetAlias, GetDataShowAllTags_WithAliasFor.
        [Fact]
        public void TheSchemaAndColumnReads_ReadTheChosenTable()
        {
            _b.Rows("TABLES", "SchemaName", "dbo");
            _b.Rows("schemas", "SchemaName", "ops");
            _b.Rows("COLUMNS", "COLUMN_NAME", "TRADE_DATE");
            _b.Rows("DOCGEN_BATCH_MAPPING", "COLUMN_NAME", "Email_To");
            _b.Rows("DOCGEN_TABLE_ALIAS", "alias_name,alias_id:int", "DL,7");
            _b.Rows("DOCGEN_TAG_INFO", "Tag_Id:int,Tag", "12,DL_TRADE_DATE");

            Assert.Contains("SchemaName>dbo<", Call("GetDataBaseSchemaNames", "<databaseName>PelroRioDCD</databaseName>"));
            // ALL reads the server's schemas table instead of one database's INFORMATION_SCHEMA.
            Assert.Contains("SchemaName>ops<", Call("GetDataBaseSchemaNames", "<databaseName>ALL</databaseName>"));
            Assert.Contains("COLUMN_NAME>TRADE_DATE<", Call("FillColumnComboBoxDB", "<tableName>DEALS</tableName>"));
            Assert.Contains("COLUMN_NAME>Email_To<", Call("GetEventColumnMappingDB", "<Event_ID>3</Event_ID>"));
            // These two calls only need to succeed; their SQL is checked below for the chosen
            // database's column list and its USE statement.
            Call("GetColumnName", "<tableName>DEALS</tableName><tableSchema>dbo</tableSchema><tableCatalog>PelroRioDCD</tableCatalog>");
            Call("GetDbTableColumnName", "<DBName>PelroRioDCD</DBName><TableName>DEALS</TableName>");
            Assert.Contains("alias_id>7<", Call("GetAlias", "<databaseName>PelroRioDCD</databaseName><tableName>DEALS</tableName><schemaName>dbo</schemaName>"));
            Assert.Contains("Tag>DL_TRADE_DATE<", Call("GetDataShowAllTags_WithAliasFor", "<databaseName>All</databaseName><schemaName></schemaName><tableName></tableName><aliasName></aliasName><textSearch></textSearch><aliasFor>ELN</aliasFor>"));
            string sql = _b.SqlOutput;
            Assert.Contains("FROM [PelroRioDCD].INFORMATION_SCHEMA.TABLES", sql);
            Assert.Contains("PelroRioDCD.INFORMATION_SCHEMA.COLUMNS WITH(NOLOCK)  WHERE TABLE_NAME LIKE @tableName", sql);
            // The event id is written into the SQL text, not bound as a parameter.
            Assert.Contains("WHERE EVENT_Name= 3", sql);
            Assert.Contains("USE [PelroRioDCD]", sql);
            Assert.Contains("AND DTA.ALIAS_FOR= @aliasFor", sql);
        }
    }
}
