/*
 * Covers the interface mapping setup service: event, template, mapping and authentication
 * definitions, plus the design popup lookups. Each test seeds rows through the fixture, sends one
 * operation to the hosted setup endpoint through Call, and asserts on the reply and on SqlOutput.
 * In SqlOutput the SQL text is followed by its parameter values as @Name=value pairs. Reads are
 * grouped in one theory and deletes in another. The insert and update operations send a data
 * contract list with a Mode element that picks INSERT or UPDATE.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>138_PelroRio: the INTMAP setup service (FinIQINTMAPSetup), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class INTMAPSetupTests
    {
        /// <summary>
        /// Binds prefix a to the event master contract namespace; the other contract tests declare
        /// their own namespace inline.
        /// </summary>
        private const string Ev = "xmlns:a=\"http://PelroRio.com/Services/INTMAP/Setup/EventMaster\"";
        private readonly BackEndFixture _b;

        public INTMAPSetupTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body = "")
        {
            // All operations share one endpoint and contract, and the body defaults to empty for
            // operations without parameters.
            return _b.Soap(_b.Address("138_PelroRio", "FinIQINTMAPSetup"), "IFinIQINTMAPSetup", operation, body);
        }

        [Fact]
        public void GetEventMasterDetails_MapsTheMastersRows()
        {
            _b.Rows("TELVODEX_Event_Master", "TELVODEX_Event_Id:bigint,TELVODEX_Event_Code,TELVODEX_Event_Name", "4,NEW,New deal");

            var (status, body) = Call("GetEventMasterDetails");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TELVODEX_Event_Id>4<", body);
            Assert.Contains("TELVODEX_Event_Name>New deal<", body);
        }

        [Fact]
        public void CheckDuplicateForTemplateMaster_IsTrueWhenATemplateHasTheNameOrCode()
        {
            // The seeded template matches on both name and code; the SQL is checked for an OR
            // between the two tests, so either match alone would also count.
            _b.Rows("TELVODEX_Template_Master", "TELVODEX_Template_Id:bigint,TELVODEX_Template_Code,TELVODEX_Template_Name", "9,T1,Trades");

            var (status, body) = Call("CheckDuplicateForTemplateMaster", "<TemplateName>Trades</TemplateName><TemplateCode>T1</TemplateCode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckDuplicateForTemplateMasterResult>true<", body);
            Assert.Contains("OR TELVODEX_Template_Name = @Name OR TELVODEX_Template_Code = @Code @Name=Trades @Code=T1", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateEventMaster_InsertsEachRowByItsMembers_AndUpdatesByItsId()
        {
            // One event DTO serves both calls: Insert takes its code, name and creator as
            // parameters, and Update also takes its id. No event 5 is seeded, yet the Update call
            // must still answer true.
            string events = "<oEventMaster " + Ev + "><a:EventMasterDTO><a:TELVODEX_Event_Id>5</a:TELVODEX_Event_Id><a:TELVODEX_Event_Code>AMD</a:TELVODEX_Event_Code>"
                + "<a:TELVODEX_Event_Name>Amend</a:TELVODEX_Event_Name><a:TELVODEX_Created_By>ops</a:TELVODEX_Created_By></a:EventMasterDTO></oEventMaster>";

            Assert.Contains("InsertUpdateEventMasterResult>true<", Call("InsertUpdateEventMaster", events + "<Mode>Insert</Mode>").Item2);
            Assert.Contains("InsertUpdateEventMasterResult>true<", Call("InsertUpdateEventMaster", events + "<Mode>Update</Mode>").Item2);

            string sql = _b.SqlOutput;
            Assert.Contains("TELVODEX_Event_Master (TELVODEX_Event_Code, TELVODEX_Event_Name, TELVODEX_Misc1", sql);
            Assert.Contains("TELVODEX_Created_By, TELVODEX_Created_At) VALUES (@TELVODEX_Event_Code", sql);
            // Created_At is filled by GETDATE() in the statement, not from the DTO.
            Assert.Contains("@TELVODEX_Created_By, GETDATE())", sql);
            Assert.Contains("@TELVODEX_Event_Code=AMD @TELVODEX_Event_Name=Amend", sql);
            Assert.Contains("TELVODEX_Updated_At = GETDATE() WHERE TELVODEX_Event_Id = @TELVODEX_Event_Id", sql);
            Assert.Contains("@TELVODEX_Event_Id=5", sql);
        }

        [Fact]
        public void DeleteFromEventMaster_DeletesTheListedIds()
        {
            // Each listed id becomes a positional parameter, Id0 for the first and Id1 for the
            // second, and the space after the comma is dropped.
            var (status, body) = Call("DeleteFromEventMaster", "<EventIDs>3, 8</EventIDs>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TELVODEX_Event_Master WHERE TELVODEX_Event_Id IN (@Id0, @Id1) @Id0=3 @Id1=8", _b.SqlOutput);
        }

        [Fact]
        public void GetTemplateDocumentMapForUCP_FiltersByTheUCPReferenceTemplate()
        {
            // The row carries U1 as its reference template, the value the query is checked to
            // filter on through @UCPRefTemplateId.
            _b.Rows("TELVODEX_Template_Document_Map", "FTDP_ID:bigint,FTDP_Entity_ID:bigint,FTDP_Export_Channel_ID,UCP_Reference_template", "12,7,HARDDRIVE,U1");

            var (status, body) = Call("GetTemplateDocumentMapForUCP", "<EntityId>7</EntityId><TemplateId>1</TemplateId><EventId>2</EventId><ProductId>3</ProductId><ExportChannelId>HARDDRIVE</ExportChannelId><UCPTemplateID>U1</UCPTemplateID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("FTDP_ID>12<", body);
            Assert.Contains("AND UCP_Reference_template = @UCPRefTemplateId", _b.SqlOutput);
        }

        [Fact]
        public void GetInterfaceMappingRecords_AsksTheProcedureForThePage()
        {
            // Rows seeded under the procedure's name are what the call answers, so recordcount 31
            // must come back; the page number and size pass straight through as parameters.
            _b.Rows("USP_GetInterfaceMappingRecords", "TemplateCode,ExportChannel,recordcount", "T1,HARDDRIVE,31");

            var (status, body) = Call("GetInterfaceMappingRecords", "<EntityId>7</EntityId><TemplateId>1</TemplateId><ProductId>3</ProductId><PageNumber>2</PageNumber><PageSize>10</PageSize><ExportChannel>HARDDRIVE</ExportChannel><SearchText>T</SearchText>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("recordcount>31<", body);
            Assert.Contains("@PageNumber=2 @PageSize=10", _b.SqlOutput);
        }

        [Fact]
        public void CheckMappinginTELVODEX_IsFalseWithoutAMappingOfTheAuthentication()
        {
            // Nothing is seeded, so no mapping uses authentication 6 and the answer is false.
            var (status, body) = Call("CheckMappinginTELVODEX", "<AuthID>6</AuthID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckMappinginTELVODEXResult>false<", body);
            Assert.Contains("FTDP_AuthType_ID = @AuthID @AuthID=6", _b.SqlOutput);
        }

        [Fact]
        public void GetServerFileConent_SaysSoForAFileThatIsNotThere()
        {
            // The path names no file, and the reply must carry the not-present message.
            Assert.Contains("File not present on the given path.", Call("GetServerFileConent", "<filePath>/nowhere/x.txt</filePath>").Item2);
        }

        // The reads, a job a case: the table the query reads, a row its WHERE keeps for the arguments, and what the answer carries.
        [Theory]
        [InlineData("GetTemplateMasterDetails", "", "TELVODEX_Template_Master", "TELVODEX_Template_Id:bigint,TELVODEX_Template_Code", "9,T1", "TELVODEX_Template_Code>T1<")]
        [InlineData("ReadEventMasterDetails", "", "TELVODEX_Event_Master", "TELVODEX_Event_Id:bigint,TELVODEX_Event_Code", "4,NEW", "TELVODEX_Event_Code>NEW<")]
        [InlineData("ReadTemplateMasterDetails", "", "TELVODEX_Template_Master", "TELVODEX_Template_Id:bigint,TELVODEX_Template_Name", "9,Trades", "TELVODEX_Template_Name>Trades<")]
        [InlineData("GetProductMasterDetails", "<EntityID>7</EntityID>", "Product_Class", "Product_Id:bigint,Product_Code,Entity_ID:bigint", "3,FXO,7", "Product_Code>FXO<")]
        [InlineData("GetTemplateDocumentMap", "<EntityId>7</EntityId><TemplateId>1</TemplateId><EventId>2</EventId><ProductId>3</ProductId><ExportChannelId>SFTP</ExportChannelId>",
            "TELVODEX_Template_Document_Map", "FTDP_ID:bigint,FTDP_Entity_ID:bigint,FTDP_Template_ID:bigint,FTDP_Event_ID:bigint,FTDP_Product_ID:bigint,FTDP_Export_Channel_ID", "12,7,1,2,3,SFTP", "FTDP_ID>12<")]
        [InlineData("GetUCPTemplate", "", "Template_Master", "Template_Code", "U1", "Template_Code>U1<")]
        [InlineData("GetUCPTemplateDetails", "<ProductID>3</ProductID>", "Template_Master", "Template_ID:bigint,Template_Code,Product_ID", "5,U1,3", "Template_ID>5<")]
        [InlineData("GetTagLibrary", "", "DOCGEN_TABLE_ALIAS", "ALIAS_NAME", "DEAL", "ALIAS_NAME>DEAL<")]
        [InlineData("GetAuthenticationDetails", "<FilterAuthType>OAUTH</FilterAuthType>", "Interface_Auth_Param_Def", "IAPD_ID:bigint,IAPD_Name,IAPD_Auth_Type", "6,Bank,OAUTH", "IAPD_Name>Bank<")]
        [InlineData("GetAuthenticationType", "", "Interface_Auth_Param_Def", "IAPD_Auth_Type", "OAUTH", "IAPD_Auth_Type>OAUTH<")]
        [InlineData("GetAuthentication_Type_Name", "<AuthTypeID>6</AuthTypeID>", "Interface_Auth_Param_Def", "IAPD_Auth_Type,IAPD_ID:bigint", "OAUTH,6", "GetAuthentication_Type_NameResult>OAUTH<")]
        [InlineData("GetAuthenticationScheme", "<AuthType>OAUTH</AuthType>", "Interface_Auth_Param_Def", "IAPD_ID:bigint,IAPD_Name,IAPD_Auth_Type", "6,Bank,OAUTH", "IAPD_Name>Bank<")]
        [InlineData("GetDatabseNamesDesignPopup", "", "databases", "DBName", "RatesDB", "DBName>RatesDB<")]
        [InlineData("GetSchemaNamesDesignPopup", "", "schemas", "SchemaName", "dbo", "SchemaName>dbo<")]
        [InlineData("GetAliasNamesForDesignPopup", "<Database>Deals</Database><ShemaName>dbo</ShemaName><TableName>Trades</TableName>", "DOCGEN_TABLE_ALIAS", "TABLE_NAME,Alias", "Deals.dbo.Trades,TRD", "Alias>TRD<")]
        [InlineData("GetTableNamesForDesignPopup", "<Database>Deals</Database><SchemaName>dbo</SchemaName><AliasFor>Interface</AliasFor>", "DOCGEN_TABLE_ALIAS", "ALIAS_FOR,TableName", "Interface,Trades", "TableName>Trades<")]
        [InlineData("GetTagValuesForDesignPopup", "<Database>Deals</Database><SchemaName>dbo</SchemaName><TableName>Trades</TableName><AliasFor>Interface</AliasFor>",
            "DOCGEN_TAG_INFO", "DTI_TAG_ID:bigint,DTI_TAG_VALUE,TABLE_NAME", "21,[Notional],Deals.dbo.Trades", "DTI_TAG_VALUE>[Notional]<")]
        public void Reads_AnswerTheRowsOfTheirArguments(string operation, string body, string table, string header, string row, string expected)
        {
            // Each case seeds one row whose filter columns equal the arguments, such as Entity_ID
            // 7 for EntityID 7; in the popup cases the stored name Deals.dbo.Trades has to match
            // the separate database, schema and table arguments.
            _b.Rows(table, header, row);

            var (status, answer) = Call(operation, body);

            Assert.True(200 == (int)status, answer);
            // Most cases look for a column element of the row, but GetAuthentication_Type_Name
            // answers the value itself as its result element.
            Assert.Contains(expected, answer);
        }

        [Fact]
        public void CheckDuplicateForEventMaster_IsTrueWhenAnEventHasTheNameOrCode()
        {
            _b.Rows("TELVODEX_Event_Master", "TELVODEX_Event_Id:bigint,TELVODEX_Event_Code,TELVODEX_Event_Name", "4,NEW,New deal");

            // The name matches the seeded event while code X does not, and the answer is still
            // true because either match counts.
            Assert.Contains("CheckDuplicateForEventMasterResult>true<", Call("CheckDuplicateForEventMaster", "<EventName>New deal</EventName><EventCode>X</EventCode>").Item2);
            Assert.Contains("OR TELVODEX_Event_Name = @Name OR TELVODEX_Event_Code = @Code @Name=New deal @Code=X", _b.SqlOutput);
        }

        [Fact]
        public void CheckDuplicateForInterfaceMapping_FindsTheMappingOfTheUCPReferenceTemplate()
        {
            _b.Rows("TELVODEX_Template_Document_Map", "FTDP_ID:bigint,FTDP_Entity_ID:bigint,UCP_Reference_template", "12,7,U1");

            // The row holds only an entity and a reference template, and the check is expected to
            // find it through @UCPRefTemplateId.
            Assert.Contains("CheckDuplicateForInterfaceMappingResult>true<", Call("CheckDuplicateForInterfaceMapping",
                "<EntityId>7</EntityId><TemplateId>1</TemplateId><EventId>2</EventId><ProductId>3</ProductId><ExportChannelId>SFTP</ExportChannelId><UCPRefTemplateId>U1</UCPRefTemplateId>").Item2);
            Assert.Contains("@UCPRefTemplateId=U1", _b.SqlOutput);
        }

        // The deletes: of the listed template ids, of a template's mappings, of an authentication definition.
        [Theory]
        [InlineData("DeleteFromTemplateMaster", "<TemplateIDs>3,4</TemplateIDs>", "TELVODEX_Template_Master WHERE TELVODEX_Template_Id IN (@Id0, @Id1) @Id0=3 @Id1=4")]
        [InlineData("DeleteInterfaceMapping", "<TemplateId>1</TemplateId>", "TELVODEX_Template_Document_Map WHERE FTDP_Template_ID IN (@Id0) @Id0=1")]
        [InlineData("Delete_From_Interface_Auth_Param_Def", "<ID>6</ID>", "Interface_Auth_Param_Def WHERE IAPD_ID IN (@Id0) @Id0=6")]
        public void Deletes_DeleteByTheirIds(string operation, string body, string expected)
        {
            // Each operation turns its id list into positional parameters, so a single id gives IN
            // (@Id0); only the SQL is checked, not the reply's result value.
            var (status, answer) = Call(operation, body);

            Assert.True(200 == (int)status, answer);
            Assert.Contains(expected, _b.SqlOutput);
        }

        [Fact]
        public void GetConditionValues_AnswersNoValues()
        {
            // Nothing is seeded, and the answer must hold no string items.
            var (status, body) = Call("GetConditionValues");

            Assert.True(200 == (int)status, body);
            Assert.DoesNotContain("<a:string>", body);
        }

        [Fact]
        public void Get_INTMAPSaveTemplateCodeList_JoinsTheCommonDataValues()
        {
            // Only the two rows of the matching data type are joined, in seeded order with a comma
            // and no spaces; the Other row's T3 is left out.
            _b.Rows("Common_Data", "Data_Type,Data_Value", "INTMAPSaveTemplateCodeList,T1", "INTMAPSaveTemplateCodeList,T2", "Other,T3");

            Assert.Contains("Get_INTMAPSaveTemplateCodeListResult>T1,T2<", Call("Get_INTMAPSaveTemplateCodeList").Item2);
        }

        [Fact]
        public void GetInsertIntoScript_JoinsTheProceduresLines()
        {
            _b.Rows("USP_Get_InsertIntoScript", "Script", "INSERT A", "INSERT B");

            // Element names map to parameters with their own casing, for example ucpref to @UCPRef
            // and prodId to @ProductId.
            string body = Call("GetInsertIntoScript", "<tableName1>T1</tableName1><tableName2>T2</tableName2><entityId>7</entityId><prodId>3</prodId><templateId>1</templateId><ucpref>U1</ucpref><eventId>2</eventId>").Item2;

            // The lines are joined by Environment.NewLine, whose carriage return comes back
            // encoded as &#xD;. The body is decoded before the compare, so the check holds whether
            // NewLine is CRLF or LF.
            Assert.Contains("GetInsertIntoScriptResult>INSERT A" + System.Environment.NewLine + "INSERT B<", body.Replace("&#xD;", "\r"));
            Assert.Contains("@TableName1=T1 @TableName2=T2 @EntityId=7 @ProductId=3 @TemplateId=1 @UCPRef=U1 @EventId=2", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateTemplateMaster_InsertsTheRowByItsMembers()
        {
            // Only code and name are sent; the INSERT is checked to start with those two columns
            // and their parameters.
            string rows = "<oTemplateMaster xmlns:a=\"http://PelroRio.com/Services/INTMAP/Setup/TemplateMaster\"><a:TemplateMasterDTO><a:TELVODEX_Template_Code>T2</a:TELVODEX_Template_Code>"
                + "<a:TELVODEX_Template_Name>Deals</a:TELVODEX_Template_Name></a:TemplateMasterDTO></oTemplateMaster>";

            Assert.Contains("InsertUpdateTemplateMasterResult>true<", Call("InsertUpdateTemplateMaster", rows + "<Mode>Insert</Mode>").Item2);
            Assert.Contains("TELVODEX_Template_Master (TELVODEX_Template_Code, TELVODEX_Template_Name", _b.SqlOutput);
            Assert.Contains("@TELVODEX_Template_Code=T2 @TELVODEX_Template_Name=Deals", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateInterfaceMapping_UpdatesTheMappingOfItsId()
        {
            // Unlike the list contracts, MappingDetails is a single item; Update sets its members
            // by FTDP_ID 12.
            string mapping = "<MappingDetails xmlns:a=\"http://PelroRio.com/Services/INTMAP/Setup/TELVODEXTemplateDocumentMap\"><a:FTDP_ID>12</a:FTDP_ID><a:FTDP_Entity_ID>7</a:FTDP_Entity_ID></MappingDetails>";

            Assert.Contains("InsertUpdateInterfaceMappingResult>true<", Call("InsertUpdateInterfaceMapping", mapping + "<Mode>Update</Mode>").Item2);
            // UPDATE is checked apart from the SET clause, so whatever name prefix stands before
            // the table is left unconstrained.
            Assert.Contains("UPDATE ", _b.SqlOutput);
            Assert.Contains("TELVODEX_Template_Document_Map SET FTDP_Entity_ID = @FTDP_Entity_ID", _b.SqlOutput);
            Assert.Contains("WHERE FTDP_ID = @FTDP_ID", _b.SqlOutput);
            Assert.Contains("@FTDP_ID=12", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateInterface_Auth_Param_Def_InsertsTheDefinition()
        {
            // One authentication definition with name Bank and type OAUTH is inserted, both values
            // sent as parameters.
            string defs = "<oAuthType xmlns:a=\"http://PelroRio.com/Services/INTMAP/Setup/AuthenticationType\"><a:AuthenticationTypeDTO><a:IAPD_Name>Bank</a:IAPD_Name>"
                + "<a:IAPD_Auth_Type>OAUTH</a:IAPD_Auth_Type></a:AuthenticationTypeDTO></oAuthType>";

            Assert.Contains("InsertUpdateInterface_Auth_Param_DefResult>true<", Call("InsertUpdateInterface_Auth_Param_Def", defs + "<Mode>Insert</Mode>").Item2);
            Assert.Contains("Interface_Auth_Param_Def (IAPD_Name, IAPD_Auth_Type", _b.SqlOutput);
            Assert.Contains("@IAPD_Name=Bank @IAPD_Auth_Type=OAUTH", _b.SqlOutput);
        }
    }
}
