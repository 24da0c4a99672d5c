/*
 * Tests the configurable API mapper service through SOAP, where most operations hand their
 * arguments to one stored procedure each. Procedure reads are seeded under the procedure's name.
 * Each call is then checked by one mapped value in its answer and by the EXEC line with its bound
 * parameters in SqlOutput. Arguments that are data contract objects send their members under the
 * prefix a, in the namespace held by Dc. The last tests cover insertEmailXslMapping_V2. It looks
 * up the stored config for each distinct key among the saved rows, then sends the config entries
 * and the mapping rows as table-valued parameters.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>047_PelroRioServiceConfigurableAPIMa: the configurable API mapper service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ConfigurableAPIMapperTests
    {
        /// <summary>
        /// Namespace declaration for the data contract members. Every complex argument in these
        /// tests is an element carrying it, with its members written as a:Name.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.ConfigurableAPIMapper\"";
        private readonly BackEndFixture _b;

        public ConfigurableAPIMapperTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Checks the status before returning, with the answer as the message. A test that expects
        /// a fault passes 500 and still gets the body to inspect.
        /// </summary>
        private string Call(string operation, string body, int expected = 200)
        {
            var (status, answer) = _b.Soap(_b.Address("047_PelroRioServiceConfigurableAPIMa", "ConfigurableAPIMapper"), "IConfigurableAPIMapper", operation, body);
            Assert.True(expected == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// The four fields naming one mapping: template ELN, subtemplate 3, the given counterparty,
        /// and type NEW. Tests append the direction and other fields as each operation needs.
        /// </summary>
        private static string Key(string cp) =>
            "<TemplateName>ELN</TemplateName><SubtemplateID>3</SubtemplateID><Counterparty>" + cp + "</Counterparty><MessageType>NEW</MessageType>";

        // The reads that pass their arguments to one procedure and map its rows: FillDropDownPriceProvider,
        // FillDropDownProductVariation, getXSLEmailMappingData_V2, getUDFAliasForTemplate, getEmailConfigData,
        // getEmailConfigData_V2, getIdForXSLMapping.
        [Fact]
        public void ProcedureReads_SendTheirArgumentsAndMapTheRows()
        {
            // Each procedure gets one row whose distinct value is then looked for in that
            // operation's answer.
            _b.Rows("USP_Fetch_Price_Provider_ConfigAPIMap", "Counterparty,Price_Provider_Code", "Bank A,BKA");
            _b.Rows("USP_Get_SubTemplates_For_Template_ConfigAPIMap", "SubtemplateID,SubTemplateName", "7,Autocall");
            _b.Rows("USP_Get_API_Message_Mapping_Data_V2", "id:int,MessageKey,APICode", "11,Strike,STK");
            _b.Rows("USP_Get_UDF_Alias_For_Template_ConfigAPIMap", "Template_ID:bigint,Field_Name", "4,UDF_Coupon");
            _b.Rows("USP_Get_Email_Xsl_Config_Data", "id,Email_To,User_Group_Name", "5,desk@bank.test,G1");
            _b.Rows("USP_Get_API_Message_Config_Data_V2", "id,Email_To,Xsl", "6,ops@bank.test,<x/>");
            _b.Rows("USP_GetIdForXSLMapping", "id:int,MessageKey", "12,Barrier");
            // The email config reads take the key plus direction and user group, which follow the
            // key in the same order on their EXEC lines.
            string config = Key("CP1") + "<MessageDirection>OUT</MessageDirection><User_Group>G1</User_Group>";

            Assert.Contains("Price_Provider_Code>BKA<", Call("FillDropDownPriceProvider", "<mode>API</mode>"));
            Assert.Contains("SubTemplateName>Autocall<", Call("FillDropDownProductVariation", "<ProductName>ELN</ProductName>"));
            Assert.Contains("APICode>STK<", Call("getXSLEmailMappingData_V2", Key("CP1")));
            Assert.Contains("Field_Name>UDF_Coupon<", Call("getUDFAliasForTemplate", "<TemplateName>ELN</TemplateName>"));
            Assert.Contains("Email_To>desk@bank.test<", Call("getEmailConfigData", config));
            Assert.Contains("Email_To>ops@bank.test<", Call("getEmailConfigData_V2", config));
            // This argument is a data contract, so its members carry the a prefix. SrNo is
            // asserted on its own below, so other parameters may stand between it and MessageKey.
            Assert.Contains("MessageKey>Barrier<", Call("getIdForXSLMapping",
                "<xslMapping " + Dc + "><a:MessageKey>Barrier</a:MessageKey><a:SrNo>2</a:SrNo><a:MessageDirection>IN</a:MessageDirection></xslMapping>"));

            string sql = _b.SqlOutput;
            Assert.Contains("EXEC USP_Fetch_Price_Provider_ConfigAPIMap @Mode=API", sql);
            // ProductName arrives as @Template_Code, so SOAP argument names and procedure
            // parameter names need not match.
            Assert.Contains("EXEC USP_Get_SubTemplates_For_Template_ConfigAPIMap @Template_Code=ELN", sql);
            Assert.Contains("EXEC USP_Get_API_Message_Mapping_Data_V2 @TemplateName=ELN @SubtemplateID=3 @Counterparty=CP1 @MessageType=NEW", sql);
            Assert.Contains("EXEC USP_Get_UDF_Alias_For_Template_ConfigAPIMap @TemplateName=ELN", sql);
            Assert.Contains("EXEC USP_Get_Email_Xsl_Config_Data @TemplateName=ELN @SubtemplateID=3 @Counterparty=CP1 @MessageType=NEW @MessageDirection=OUT @User_Group=G1", sql);
            Assert.Contains("EXEC USP_Get_API_Message_Config_Data_V2 @TemplateName=ELN @SubtemplateID=3 @Counterparty=CP1 @MessageType=NEW @MessageDirection=OUT @User_Group=G1", sql);
            Assert.Contains("EXEC USP_GetIdForXSLMapping @MessageKey=Barrier", sql);
            Assert.Contains("@SrNo=2", sql);
        }

        [Fact]
        public void FillDropDownProductName_ListsTheTemplatesOfTheCategoryMapping()
        {
            _b.Rows("product_category_mapping", "Template_Code,Template_Name", "ELN,Equity Linked Note");

            string body = Call("FillDropDownProductName", "");

            Assert.Contains("Template_Name>Equity Linked Note<", body);
            Assert.Contains("from PelroRioCommon..product_category_mapping pcm with (NOLOCK)", _b.SqlOutput);
        }

        [Fact]
        public void CommonDataReads_TakeTheirDataType_AndMode1OnlyTheExtendedSolveFors()
        {
            // Four rows under three types. Of the two MasterSolveFor rows, only CPN has Misc2
            // Extended.
            _b.Rows("Common_Data", "Data_Type,Misc2,Text,Value",
                "SOLAR_SolveForCodes,,Solve,STRIKE", "ConfigAPIMap_MessageKeyType,,Key,TAG", "MasterSolveFor,Extended,Ext,CPN", "MasterSolveFor,,Plain,PX");

            // These two read one fixed type each: SOLAR_SolveForCodes and
            // ConfigAPIMap_MessageKeyType. The TAG check shows the first does not leak the
            // second's rows.
            string solveFor = Call("getUCPAliasForSolveFor", "");
            string keyTypes = Call("getMessageKeyType", "");
            // Mode 0 returns both MasterSolveFor rows. Mode 1 keeps CPN, the Extended one, and
            // drops PX.
            string all = Call("getCommonData", "<mode>0</mode>");
            string extended = Call("getCommonData", "<mode>1</mode>");

            Assert.Contains("Value>STRIKE<", solveFor);
            Assert.DoesNotContain("TAG", solveFor);
            Assert.Contains("Value>TAG<", keyTypes);
            Assert.Contains("Value>CPN<", all);
            Assert.Contains("Value>PX<", all);
            Assert.Contains("Value>CPN<", extended);
            Assert.DoesNotContain("Value>PX<", extended);
        }

        // The writes that pass their arguments to one procedure: updateEmailConfigXsl, insertUpdateEmailConfigData,
        // updateEmailMappingData, insertEmailMappingData, deleteXSLMapping, deleteXSLMappingForCopyTo.
        [Fact]
        public void ProcedureWrites_SendTheirArgumentsAndAnswerTrue()
        {
            // Shared arguments for updating and inserting a mapping. The expected lines show
            // Counterparty bound as @PriceProvider.
            string mapping = "<MessageKey>Strike</MessageKey><Template_Field_Display_Name>Strike %</Template_Field_Display_Name><Template_Field_Name>STK</Template_Field_Name>"
                + "<SrNo>4</SrNo><Display_YN>Y</Display_YN><Updated_By>u1</Updated_By><MessageDirection>OUT</MessageDirection><TemplateName>ELN</TemplateName>"
                + "<ExtendedName>X</ExtendedName><Sub_TemplateId>3</Sub_TemplateId><MessageType>NEW</MessageType><Counterparty>CP1</Counterparty>";

            // Xsl reaches the procedure as @JSON_Template, and UpdatedBy as @Updated_By.
            Assert.Contains("Result>true<", Call("updateEmailConfigXsl", "<Id>42</Id><Xsl>{}</Xsl><UpdatedBy>u1</UpdatedBy><payoffInfo>P</payoffInfo>"));
            // configData is a data contract with a-prefixed members. Its Template_variant 3 is
            // expected as @SubtemplateID and Email_To as @EmailTo, while CreatedBy, UpdatedBy and
            // mode are plain arguments beside it.
            Assert.Contains("Result>true<", Call("insertUpdateEmailConfigData", "<configData " + Dc + "><a:id>9</a:id><a:TemplateName>ELN</a:TemplateName>"
                + "<a:Template_variant>3</a:Template_variant><a:Email_To>t@bank.test</a:Email_To><a:User_Group_Name>G1</a:User_Group_Name></configData>"
                + "<CreatedBy>c1</CreatedBy><UpdatedBy>u1</UpdatedBy><mode>U</mode>"));
            Assert.Contains("Result>true<", Call("updateEmailMappingData", "<id>8</id>" + mapping));
            // The Replace renames the Updated_By element to Created_By, and the expected
            // @Created_By=u1 shows the insert reads that element.
            Assert.Contains("Result>true<", Call("insertEmailMappingData", mapping.Replace("Updated_By", "Created_By")));
            Assert.Contains("Result>true<", Call("deleteXSLMapping", "<id>8</id><TemplateName>ELN</TemplateName><MessageDirection>OUT</MessageDirection>"));
            Assert.Contains("Result>true<", Call("deleteXSLMappingForCopyTo", Key("CP1") + "<MessageDirection>OUT</MessageDirection>"));

            string sql = _b.SqlOutput;
            Assert.Contains("EXEC USP_Update_APIMapping_Config_Data @Id=42 @JSON_Template={} @Updated_By=u1 @payoffInfo=P", sql);
            Assert.Contains("EXEC USP_Insert_Update_XSL_Email_Config_Data @TemplateName=ELN @SubtemplateID=3", sql);
            Assert.Contains("@EmailTo=t@bank.test", sql);
            Assert.Contains("@id=9 @updatedBy=u1 @CreatedBy=c1 @mode=U @User_Group_Name=G1", sql);
            Assert.Contains("EXEC USP_UpdateXSLEmailMapping @id=8 @MessageKey=Strike", sql);
            Assert.Contains("@Sub_TemplateId=3 @MessageType=NEW @PriceProvider=CP1", sql);
            Assert.Contains("EXEC USP_InsertXSLEmailMapping @PriceProvider=CP1 @MessageKey=Strike", sql);
            Assert.Contains("@Created_By=u1", sql);
            Assert.Contains("EXEC USP_DeleteXSLEmailMapping @id=8 @MessageDirection=OUT @TemplateName=ELN", sql);
            Assert.Contains("EXEC USP_DeleteXSLMapping @TemplateName=ELN @SubtemplateID=3 @Counterparty=CP1 @MessageType=NEW @MessageDirection=OUT", sql);
        }

        [Fact]
        public void DeleteXSLMappingForCopyTo_FaultsOnANonNumericSubtemplate()
        {
            // The subtemplate is sent as the word three. The call must fault with 500, and
            // SqlOutput must not contain the delete procedure, so no delete may run.
            string body = Call("deleteXSLMappingForCopyTo", Key("CP1").Replace(">3<", ">three<") + "<MessageDirection>OUT</MessageDirection>", 500);

            Assert.Contains("s:Fault", body);
            Assert.DoesNotContain("USP_DeleteXSLMapping", _b.SqlOutput);
        }

        /// <summary>
        /// One save row with id 0. Only the message key and counterparty vary, so rows sharing a
        /// counterparty share the whole config key.
        /// </summary>
        private static string SaveRow(string key, string cp) =>
            "<a:XSLObjectSave_V2><a:id>0</a:id><a:MessageKey>" + key + "</a:MessageKey><a:MessageDirection>OUT</a:MessageDirection><a:TemplateName>ELN</a:TemplateName>"
            + "<a:SubtemplateID>3</a:SubtemplateID><a:Counterparty>" + cp + "</a:Counterparty><a:MessageType>NEW</a:MessageType></a:XSLObjectSave_V2>";

        [Fact]
        public void InsertEmailXslMapping_V2_SendsOneConfigRowForEachKeyOfTheRows_APlaceholderWhereNoneIsStored()
        {
            // Columns but no rows, so no config is stored for any key.
            _b.Rows("USP_Get_API_Message_Config_Data_V2", "id:int,TemplateName,SubtemplateID,Counterparty,MessageType,MessageDirection,Email_To");

            // Three rows give two config keys, CP1 (with K1 and K2) and CP2 (with K1), hence two
            // lookups and two config entries.
            string body = Call("insertEmailXslMapping_V2", "<xslRowDataSave " + Dc + ">" + SaveRow("K1", "CP1") + SaveRow("K2", "CP1") + SaveRow("K1", "CP2")
                + "</xslRowDataSave><User>u1</User>");

            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            // Each lookup sends User_Group ALL, a value that none of the saved rows carries.
            Assert.Contains("@Counterparty=CP1 @MessageType=NEW @MessageDirection=OUT @User_Group=ALL", sql);
            Assert.Contains("@Counterparty=CP2 @MessageType=NEW @MessageDirection=OUT @User_Group=ALL", sql);
            // With nothing stored, each config entry has NULL id and NULL Email_To, with its key
            // fields copied from the rows. CP1 comes first, as in the request.
            Assert.Contains("EXEC usp_InsertUpdate_APIMapping_Data @udt_APIMessageConfig_V2=[TVP: (NULL, ELN, 3, CP1, NEW, OUT, NULL); (NULL, ELN, 3, CP2, NEW, OUT, NULL)]", sql);
            // The mapping rows go in a second table-valued parameter. The K2 row must be there
            // with id 0 and the key fields of its config.
            Assert.Contains("(0, False, NULL, K2, NULL, NULL, NULL, OUT, NULL, NULL, NULL, ELN, 3, CP1, NEW, NULL, NULL)", sql);
            Assert.Contains("@UserID=u1", sql);
        }

        [Fact]
        public void InsertEmailXslMapping_V2_SendsTheStoredConfigOfAKey()
        {
            // One stored config for the CP1 key, with id 21 and a recipient.
            _b.Rows("USP_Get_API_Message_Config_Data_V2", "id:int,TemplateName,SubtemplateID,Counterparty,MessageType,MessageDirection,Email_To",
                "21,ELN,3,CP1,NEW,OUT,ops@bank.test");

            Call("insertEmailXslMapping_V2", "<xslRowDataSave " + Dc + ">" + SaveRow("K1", "CP1") + "</xslRowDataSave><User>u1</User>");

            // The stored id and recipient take the place of the NULLs the previous test expects.
            Assert.Contains("@udt_APIMessageConfig_V2=[TVP: (21, ELN, 3, CP1, NEW, OUT, ops@bank.test)]", _b.SqlOutput);
        }
    }
}
