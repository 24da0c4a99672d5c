/*
 * Tests the e-mail XSL mapper service, which keeps XSL e-mail configs and their field mappings.
 * One theory checks the reads: it seeds a table or procedure, then looks for the row's last cell
 * in the answer and for the SQL sent. Another theory checks the writes: the operation's true
 * result and up to two SQL fragments. The remaining tests cover cases with logic of their own: the
 * solve-for filter by mode, DataTable and array arguments sent as table-valued parameters, the
 * single-row read of a provider's addresses, and the per-key config lookup of the V2 mapping save.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>112_PelroRioServiceEmailXSLMapper: the e-mail XSL mapper service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class EmailXSLMapperTests
    {
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.EmailXSLMapper\"";
        private readonly BackEndFixture _b;

        public EmailXSLMapperTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("112_PelroRioServiceEmailXSLMapper", "EmailXSLMapper"), "IEmailXSLMapper", operation, body);
        }

        /// <summary>
        /// Builds one V2 save row whose direction, provider and message type are fixed, so rows
        /// differ only by header, template and sub-template. Two rows with the same template and
        /// sub-template therefore share one config key.
        /// </summary>
        private static string Row(string header, string template, string subTemplate)
        {
            return "<a:XSLObjectSave_V2><a:Email_Header>" + header + "</a:Email_Header><a:Message_Direction>OUT</a:Message_Direction><a:Template>" + template
                + "</a:Template><a:SubTemplateId>" + subTemplate + "</a:SubTemplateId><a:Price_Provider>BKA</a:Price_Provider><a:Message_Type>RFQ</a:Message_Type></a:XSLObjectSave_V2>";
        }

        /// <summary>
        /// UDTColumnNames, FillDropDownPriceProvider, FillDropDownProductVariation, getXSLEmailMappingData(_V2), getUDFAliasForTemplate,
        /// getEmailConfigData, getIdForXSLMapping and getIdForXSLMappingTemplateFieldName pass their arguments to one procedure and answer its rows;
        /// DDLColumnNames, getTemplates, FillDropDownProductName, FillDropDownUserGroups and getUCPAliasForSolveFor answer the rows of their table.
        /// </summary>
        [Theory]
        [InlineData("UDTColumnNames", "<UDTName>udt_Map</UDTName>", "USP_FetchColumnNameForUDT", "UDTColumnName", "Product", "USP_FetchColumnNameForUDT @UDTName=udt_Map")]
        [InlineData("FillDropDownPriceProvider", "<mode>E</mode>", "USP_Fetch_Price_Provider", "Price_Provider,Price_Provider_Code", "Bank A,BKA", "@Mode=E")]
        [InlineData("FillDropDownProductVariation", "<ProductName>ELN</ProductName>", "USP_Get_SubTemplates_For_Template", "SubTemplateId,SubTemplateName", "11,Autocall", "@Template_Code=ELN")]
        [InlineData("getXSLEmailMappingData", "<Product>ELN</Product><Product_Variation>11</Product_Variation><Price_Provider>BKA</Price_Provider><Message_Type>RFQ</Message_Type><Message_Direction>OUT</Message_Direction>",
            "USP_Get_Xsl_Email_Mapping_Data", "id:int,Template_Field_Name", "3,STRIKE", "@Product=ELN @Product_Variation=11 @Price_Provider=BKA @Message_Type=RFQ @Message_Direction=OUT")]
        [InlineData("getXSLEmailMappingData_V2", "<Product>ELN</Product><Product_Variation>11</Product_Variation>", "USP_Get_Xsl_Email_Mapping_Data_V2", "id:int,Header_Code", "4,HC1", "_V2 @Product=ELN")]
        [InlineData("getUDFAliasForTemplate", "<Template>ELN</Template>", "USP_Get_UDF_Alias_For_Template", "Field_Name,Field_Display_Name", "STRIKE,Strike", "@Template=ELN")]
        [InlineData("getEmailConfigData", "<Product>ELN</Product><User_Group>ALL</User_Group>", "USP_Get_Email_Xsl_Config_Data", "id,Email_To", "8,desk@x", "@User_Group=ALL")]
        [InlineData("getIdForXSLMapping", "<xslMapping " + Dc + "><a:Template_Field_Name>STRIKE</a:Template_Field_Name><a:Template>ELN</a:Template></xslMapping>",
            "USP_GetIdForXSLMapping", "id:int", "21", "@Template_Field_Name=STRIKE")]
        [InlineData("getIdForXSLMappingTemplateFieldName", "<xsl_config_id>8</xsl_config_id><Template_Field_Name>STRIKE</Template_Field_Name>",
            "USP_GetIdOfXSLMappingForTemplateFieldName", "id:int", "22", "@xsl_config_id=8 @Template_Field_Name=STRIKE")]
        [InlineData("DDLColumnNames", "<TableName>XSL_Config</TableName>", "COLUMNS", "TABLE_NAME,COLUMN_NAME", "XSL_Config,Product", "PelroRioCommon.INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName")]
        [InlineData("getTemplates", "", "Template_Master", "Template_ID:bigint,TemplateCode", "7,ELN", "from PelroRioCommon..Template_Master")]
        [InlineData("FillDropDownProductName", "", "product_category_mapping", "Template_Name,Template_Code", "ELN Note,ELN", "from PelroRioCommon..product_category_mapping")]
        [InlineData("FillDropDownUserGroups", "", "BookDetails", "BookActivationFlag:int,UserGroups", "0,FX Desk", "from PelroRioDCD..BookDetails")]
        [InlineData("getUCPAliasForSolveFor", "", "Common_Data", "Data_Type,Text,Value", "SOLAR_SolveForCodes,SOLAR_SolveForCodes,CPN", "WHERE Data_Type = 'SOLAR_SolveForCodes'")]
        public void Reads_AnswerTheRowsTheyAreServed(string operation, string body, string source, string header, string row, string sent)
        {
            // The source is a procedure for the first nine cases and a table for the rest; either
            // way one row is served under the given header.
            _b.Rows(source, header, row);

            var (status, answer) = Call(operation, body);

            Assert.True(200 == (int)status, answer);
            // Takes the row's last cell. For "Bank A,BKA" the last comma is at index 6, so ">BKA<"
            // is sought. For "21", which has no comma, LastIndexOf gives -1, so the whole "21" is
            // used.
            Assert.Contains(">" + row.Substring(row.LastIndexOf(',') + 1) + "<", answer);
            // The expected fragment is a parameter list, or for table reads a piece of the query
            // text.
            Assert.Contains(sent, _b.SqlOutput);
        }

        [Fact]
        public void getCommonData_KeepsOnlyTheExtendedSolveForsInModeOne()
        {
            // Two solve-fors differ in Misc2. Mode 1 must keep only CPN, marked Extended, while
            // mode 0 returns both.
            _b.Rows("common_data", "Text,Value,data_type,Misc2", "Coupon,CPN,MasterSolveFor,Extended", "Strike,STK,MasterSolveFor,Basic");

            var (status, extended) = Call("getCommonData", "<mode>1</mode>");
            var (_, all) = Call("getCommonData", "<mode>0</mode>");

            Assert.True(200 == (int)status, extended);
            Assert.Contains("Value>CPN<", extended);
            Assert.DoesNotContain("STK", extended);
            Assert.Contains("Value>STK<", all);
        }

        /// <summary>The saves, updates and deletes each pass their arguments to their procedure and answer its success.</summary>
        [Theory]
        [InlineData("insertUpdateEmailXslMapping", "<EmailMapping " + Dc + "><a:id>5</a:id><a:Email_Header>Strike</a:Email_Header></EmailMapping><Mode>Insert</Mode><Email_CC>cc@x</Email_CC><Email_From>f@x</Email_From><Email_To>t@x</Email_To><Email_Bcc>b@x</Email_Bcc>",
            "USP_INSERTUPDATE_Xsl_Email_Mapping_Data @ID=5 @Email_Header=Strike", "@Email_TO=t@x @Email_BCC=b@x @Email_FROM=f@x @Email_CC=cc@x @Mode=Insert")]
        [InlineData("DeleteXSLMap", "<Id>5</Id>", "USP_INSERTUPDATE_Xsl_Email_Mapping_Data @ID=5", "@Message_Type= @Message_Direction= @CreatedBy=")]
        [InlineData("updateEmailConfigXslPath", "<Id>8</Id><XslPath>/x/a.xsl</XslPath>", "USP_Update_Email_Xsl_Config_Data @Id=8 @Xsl_Location_Path=/x/a.xsl", "")]
        [InlineData("updateEmailConfigXsl", "<Id>8</Id><Xsl>x</Xsl><UpdatedBy>ops</UpdatedBy><payoffInfo>AC</payoffInfo>", "USP_Update_Email_Xsl_Config_Data @Id=8 @Xsl=x @Updated_By=ops @payoffInfo=AC", "")]
        [InlineData("insertUpdateEmailConfigData", "<configData " + Dc + "><a:id>8</a:id><a:Template>ELN</a:Template><a:User_Group_Name>ALL</a:User_Group_Name></configData><CreatedBy>ops</CreatedBy><UpdatedBy>ops2</UpdatedBy><mode>Update</mode>",
            "USP_Insert_Update_XSL_Email_Config_Data @Product=ELN", "@id=8 @updatedBy=ops2 @CreatedBy=ops @mode=Update @User_Group_Name=ALL")]
        [InlineData("updateEmailMappingData", "<id>3</id><Email_Header>Strike</Email_Header>", "USP_UpdateXSLEmailMapping @id=3 @Email_Header=Strike", "")]
        [InlineData("insertEmailMappingData", "<Email_Header>Strike</Email_Header><Price_Provider>BKA</Price_Provider>", "USP_InsertXSLEmailMapping @PriceProvider=BKA @Email_Header=Strike", "")]
        [InlineData("deleteXSLMapping", "<id>3</id><Product>ELN</Product><Message_Direction>OUT</Message_Direction>", "USP_DeleteXSLEmailMapping @id=3 @Message_Direction=OUT @Product=ELN", "")]
        [InlineData("deleteXSLMappingForCopyTo", "<Product>ELN</Product><Product_Variation>11</Product_Variation><Price_Provider>BKA</Price_Provider>", "USP_DeleteXSLMapping @Product=ELN @Product_Variation=11 @Price_Provider=BKA", "")]
        [InlineData("importMappingData", "<DC_XSLEmailConfig " + Dc + "><a:DC_XSLEmailConfig><a:ID>8</a:ID><a:Product>ELN</a:Product></a:DC_XSLEmailConfig></DC_XSLEmailConfig><DC_XSLEmailMapping " + Dc
            + "><a:DC_XSLEmailMapping><a:Email_Header>Strike</a:Email_Header></a:DC_XSLEmailMapping></DC_XSLEmailMapping><userID>ops</userID>", "usp_InsertUpdate_XSLEmailMapping_Data @udt_EmailXSLConfig=[TVP: (8, ELN", "@udt_EmailXSLMapping=[TVP: (Strike")]
        public void Writes_CallTheirProcedure(string operation, string body, string sent, string alsoSent)
        {
            var (status, answer) = Call(operation, body);

            Assert.True(200 == (int)status, answer);
            // Each write's answer element is the operation name plus Result, for example
            // DeleteXSLMapResult.
            Assert.Contains(operation + "Result>true<", answer);
            // For DeleteXSLMap the expected SQL is the insert-update procedure with id 5 and its
            // other parameters empty. For importMappingData the two arrays go as two TVPs.
            Assert.Contains(sent, _b.SqlOutput);
            // Cases with an empty alsoSent pass this check trivially, since every string contains
            // the empty string.
            Assert.Contains(alsoSent, _b.SqlOutput);
        }

        [Fact]
        public void insertEmailXslMapping_SendsTheTableAsTheConfigOfTheKey()
        {
            // This is a DataTable in the DataSet XML form: an inline schema with one string
            // column, Email_Header, followed by a diffgram holding one row, Strike.
            string table = "<dt><xs:schema id=\"S\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"><xs:element name=\"S\" msdata:IsDataSet=\"true\" msdata:MainDataTable=\"M\">"
                + "<xs:complexType><xs:choice maxOccurs=\"unbounded\"><xs:element name=\"M\"><xs:complexType><xs:sequence><xs:element name=\"Email_Header\" type=\"xs:string\" minOccurs=\"0\"/></xs:sequence></xs:complexType></xs:element>"
                + "</xs:choice></xs:complexType></xs:element></xs:schema><diffgr:diffgram xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\"><S xmlns=\"\"><M><Email_Header>Strike</Email_Header></M></S></diffgr:diffgram></dt>";

            // The table follows the DTO as the second argument. The SQL check shows its one row
            // sent as the config TVP, with the DTO's Product beside it.
            var (status, body) = Call("insertEmailXslMapping", "<xslRowDataSave " + Dc + "><a:Product>ELN</a:Product><a:CreatedBy>ops</a:CreatedBy></xslRowDataSave>" + table);

            Assert.True(200 == (int)status, body);
            Assert.Contains("insertEmailXslMappingResult>true<", body);
            Assert.Contains("USP_InsertXSLEmailConfig @xslEmailConfig=[TVP: (Strike)] @Product=ELN", _b.SqlOutput);
        }

        [Fact]
        public void getEmailOfPriceProvider_TakesTheFirstRowAndFailsWithoutOne()
        {
            _b.Rows("USP_Get_Email_PriceProvider_XSL", "EmailFrom,EmailTo,EmailCc,EmailBcc", "f@x,t@x,c@x,b@x");

            var (status, body) = Call("getEmailOfPriceProvider", "<PriceProvider>BKA</PriceProvider>");
            // With the rows cleared the procedure returns nothing, and taking the first row of
            // none must fault with status 500.
            _b.ClearRows();
            var (failed, _) = Call("getEmailOfPriceProvider", "<PriceProvider>BKA</PriceProvider>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("EmailFrom>f@x<", body);
            Assert.Contains("EmailBcc>b@x<", body);
            Assert.Equal(500, (int)failed);
        }

        [Fact]
        public void insertEmailXslMapping_V2_LooksUpEachKeyOnceAndSendsAKeyOnlyConfigWhereNoneIsStored()
        {
            // The config procedure is given a header but no rows, so no config is stored for the
            // key.
            _b.Rows("USP_Get_Email_Xsl_Config_Data_V2", "ID:int,Product,Productvariation,PriceProvider,MessageType,MessageDirection,Email_TO");

            var (status, body) = Call("insertEmailXslMapping_V2", "<xslRowDataSave " + Dc + ">" + Row("Strike", "ELN", "11") + Row("Barrier", "ELN", "11") + "</xslRowDataSave><User>ops</User>");
            string sql = _b.SqlOutput;

            Assert.True(200 == (int)status, body);
            Assert.Contains("insertEmailXslMapping_V2Result>true<", body);
            // Both rows share ELN and 11 plus the fixed provider, type and direction, so the
            // config must be looked up exactly once, with User_Group ALL.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(sql, "EXEC USP_Get_Email_Xsl_Config_Data_V2 @Product=ELN @Product_Variation=11 @Price_Provider=BKA @Message_Type=RFQ @Message_Direction=OUT @User_Group=ALL"));
            // With no stored config only the key goes in the TVP, and the id and Email_TO are
            // NULL.
            Assert.Contains("@udt_EmailXSLConfig_V2=[TVP: (NULL, ELN, 11, BKA, RFQ, OUT, NULL)]", sql);
            Assert.Contains("@UserID=ops", sql);
        }

        [Fact]
        public void insertEmailXslMapping_V2_SendsTheStoredConfigOfAKey()
        {
            // Here the lookup finds config 8, and the TVP carries its whole row, Email_TO
            // included.
            _b.Rows("USP_Get_Email_Xsl_Config_Data_V2", "ID:int,Product,Productvariation,PriceProvider,MessageType,MessageDirection,Email_TO", "8,ELN,11,BKA,RFQ,OUT,desk@x");

            var (status, body) = Call("insertEmailXslMapping_V2", "<xslRowDataSave " + Dc + ">" + Row("Strike", "ELN", "11") + "</xslRowDataSave><User>ops</User>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("@udt_EmailXSLConfig_V2=[TVP: (8, ELN, 11, BKA, RFQ, OUT, desk@x)]", _b.SqlOutput);
        }
    }
}
