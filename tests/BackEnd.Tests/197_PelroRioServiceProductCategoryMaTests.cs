/*
 * Tests the product category mapping SOAP service through the shared BackEnd collection fixture.
 * Each test gives rows for the tables or procedures an operation reads, calls that operation by
 * name through Call, then checks both the SOAP answer and the SQL text the fixture recorded. The
 * constructor clears the rows before every test, so each test starts with nothing given. Record
 * builds the common body of the insert and update calls, with spaces around the id and the
 * category so the SQL checks can show them trimmed.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>197_PelroRioServiceProductCategoryMa: the product category mapping service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ProductCategoryMappingTests
    {
        /// <summary>
        /// The collection's fixture. Call, the row set-up and every check on SqlOutput go through
        /// it.
        /// </summary>
        private readonly BackEndFixture _b;

        public ProductCategoryMappingTests(BackEndFixture b)
        {
            _b = b;
            // xUnit builds a new instance of the class for each test, so this runs before every
            // test; without it, rows given by an earlier test could answer this test's calls.
            _b.ClearRows();
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            // Targets this service's folder, endpoint and contract, and narrows the status to an
            // int so tests can compare it with 200 or 500.
            var (status, answer) = _b.Soap(_b.Address("197_PelroRioServiceProductCategoryMa", "ProductCategoryMapping"), "IProductCategoryMapping", operation, body);
            return ((int)status, answer);
        }

        private static string Record(string misc3)
        {
            // The mapping's fields in element order, with misc3 appended last so a test can leave
            // PCM_Misc3 out. " 7 " and " Structured " carry spaces, yet the SQL checks expect
            // @PCM_Id=7 and @PCM_ProductCategory=Structured.
            return "<PCM_Id> 7 </PCM_Id><PCM_Entity_Id>1</PCM_Entity_Id><PCM_ProductCategory> Structured </PCM_ProductCategory><SubTemplate_Id>3</SubTemplate_Id>"
                + "<PCM_Template_Code>AC</PCM_Template_Code><PCM_Created_By>mk</PCM_Created_By><PCM_Updated_By>ck</PCM_Updated_By><PCM_Email_Subject>New AC</PCM_Email_Subject>"
                + "<PCM_Misc1>a</PCM_Misc1><PCM_Misc2>b</PCM_Misc2>" + misc3;
        }

        // The mapping grid: the procedure's rows.
        [Fact]
        public void GetProductCategoryData_ReadsTheMappings()
        {
            // The :datetime suffix makes the created date a date value, which the answer is
            // expected to carry as 2026-12-01T00:00:00.
            _b.Rows("USP_Get_Product_Category_Mapping", "PCM_Id,PCM_ProductCategory,PCM_Created_At:datetime,PCM_Template_Name", "7,Structured,2026-12-01,AC");

            var (status, body) = Call("GetProductCategoryData", "");

            Assert.True(status == 200, body);
            Assert.Contains("PCM_Id>7<", body);
            Assert.Contains("PCM_Created_At>2026-12-01T00:00:00<", body);
            Assert.Contains("PCM_Template_Name>AC<", body);
            // The procedure is reached by its database-qualified name in PelroRioCommon, with the
            // schema part left empty.
            Assert.Contains("PelroRioCommon..USP_Get_Product_Category_Mapping", _b.SqlOutput);
        }

        // The look-up lists: categories, entities, templates, the mapped templates, and a mapping's codes by its id.
        [Fact]
        public void Lookups_ReadTheirTables()
        {
            _b.Rows("Category_Master", "Category_Code,Category_Name", "SP,Structured");
            _b.Rows("entity_master", "entity_id,entity_name", "1,Bank");
            _b.Rows("Template_Master", "Template_Code,Template_Name", "AC,Autocall");
            // Two mappings, so the id lookup has to pick one: Get_PCMCodes with id 8 must answer
            // Flow and must not answer the Structured row of id 7.
            _b.Rows("Product_Category_Mapping", "PCM_ID:int,PCM_ProductCategory,PCM_Template_Name,Template_Code", "7,Structured,AC,AC", "8,Flow,TW,TW");

            var (status, categories) = Call("GetProductCategoryList", "");
            var (_, entities) = Call("Get_EntityIDs", "");
            var (_, templates) = Call("GetProductList", "");
            var (_, mapped) = Call("GetProductListMapped", "");
            var (_, codes) = Call("Get_PCMCodes", "<PCM_ID>8</PCM_ID>");

            Assert.True(status == 200, categories);
            Assert.Contains("Category_Name>Structured<", categories);
            Assert.Contains("Entity_Id>1<", entities);
            Assert.Contains("Entity_Name>Bank<", entities);
            Assert.Contains("Template_Name>Autocall<", templates);
            Assert.Contains("Template_Code>TW<", mapped);
            Assert.Contains("PCM_ProductCategory>Flow<", codes);
            Assert.DoesNotContain("Structured", codes);
        }

        // A template's variations, by its procedure.
        [Fact]
        public void GetProductVariationList_ReadsTheSubTemplates()
        {
            // bigint so that SubTemplateId comes back as the number 31.
            _b.Rows("USP_Get_SubTemplates_For_Template", "SubTemplateId:bigint,SubTemplateName", "31,Autocall Daily");

            var (status, body) = Call("GetProductVariationList", "<TemplateCode>AC</TemplateCode>");

            Assert.True(status == 200, body);
            Assert.Contains("SubTemplateId>31<", body);
            Assert.Contains("SubTemplateName>Autocall Daily<", body);
            // The template code from the request reaches the procedure as @Template_Code, unquoted
            // in the recorded text.
            Assert.Contains("USP_Get_SubTemplates_For_Template @Template_Code=AC", _b.SqlOutput);
        }

        // The insert and the update send the trimmed values (the id only to the update); a missing value faults before any SQL.
        [Fact]
        public void InsertAndUpdate_SendTheTrimmedValues()
        {
            // Three calls: an insert with every value, an update of the same record without
            // PCM_Created_By, and an update with id 9 and no PCM_Misc3, which is expected to
            // answer 500.
            var (status, inserted) = Call("InsertProductRecord", Record("<PCM_Misc3>c</PCM_Misc3>"));
            var (_, updated) = Call("UpdateProductRecord", Record("<PCM_Misc3>c</PCM_Misc3>").Replace("<PCM_Created_By>mk</PCM_Created_By>", ""));
            var (faultStatus, _) = Call("UpdateProductRecord", Record("").Replace("<PCM_Created_By>mk</PCM_Created_By>", "").Replace("<PCM_Id> 7 </PCM_Id>", "<PCM_Id>9</PCM_Id>"));

            Assert.True(status == 200, inserted);
            Assert.Contains("InsertProductRecordResult>true<", inserted);
            Assert.Contains("UpdateProductRecordResult>true<", updated);
            Assert.Equal(500, faultStatus);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioCommon..Product_Category_Mapping", sql);
            // The insert's parameters run from @PCM_Entity_Id to @PCM_Template_Code in this order,
            // with the creator mk between them and no updater.
            Assert.Contains("@PCM_Entity_Id=1 @PCM_ProductCategory=Structured @SubTemplate_Id=3 @PCM_Created_By=mk @PCM_Email_Subject=New AC @PCM_Misc1=a @PCM_Misc2=b @PCM_Misc3=c @PCM_Template_Code=AC", sql);
            // The update's list starts with the trimmed id 7 and carries the updater ck.
            Assert.Contains("@PCM_Id=7 @PCM_Entity_Id=1 @PCM_ProductCategory=Structured @SubTemplate_Id=3 @PCM_Updated_By=ck", sql);
            // Id 9 never shows in the SQL, so the update without Misc3 stops before any statement
            // is sent.
            Assert.DoesNotContain("@PCM_Id=9", sql);
        }

        // A mapping is deleted by its id.
        [Fact]
        public void DeleteProduct_DeletesTheId()
        {
            var (status, body) = Call("DeleteProduct", "<PCM_ID>7</PCM_ID>");

            Assert.True(status == 200, body);
            Assert.Contains("DeleteProductResult>true<", body);
            string sql = _b.SqlOutput;
            // A parameterised statement: the recorded text shows the statement first and then the
            // bound value 7.
            Assert.Contains("Delete from PelroRioCommon..Product_Category_Mapping where PCM_Id = @PCM_Id", sql);
            Assert.Contains("@PCM_Id=7", sql);
        }
    }
}
