/*
 * Tests the UCP collateral SOAP service, which records exposure and collateral deals, reads
 * mapping, template, scheme and column data, and saves or deletes field mappings. Tests seed rows
 * where needed, send one operation through Call, and check the status, the response and the SQL in
 * SqlOutput. Deals builds the deal-insert parameters, and Dc gives the data contract prefix that
 * the field-mapping requests use. Several tests make two calls in a row and check SqlOutput after
 * both.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>257_PelroRioServiceUCPCollateralServ: the UCP collateral service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UCPCollateralTests
    {
        /// <summary>
        /// Binds the prefix a to the collateral service's data contract namespace for the
        /// SaveAliasMasterData payloads.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.UCPCollateralService.DataContract\"";
        private readonly BackEndFixture _b;

        public UCPCollateralTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The body defaults to empty so operations without parameters send nothing.
        /// </summary>
        private (HttpStatusCode Status, string Body) Call(string operation, string body = "")
        {
            return _b.Soap(_b.Address("257_PelroRioServiceUCPCollateralServ", "UCPCollateral"), "IUCPCollateral", operation, body);
        }

        /// <summary>
        /// Builds the Insert_ExposureDeals parameters: a comma-separated deal id list, a mode,
        /// template 31, user ops, record-exists flag N and simulation mode LIVE.
        /// </summary>
        private static string Deals(string ids, string mode)
        {
            return "<strNoteDealID>" + ids + "</strNoteDealID><strTemplateID>31</strTemplateID><IsCollateralExposure>" + mode
                + "</IsCollateralExposure><strUserID>ops</strUserID><IsColEXPRecordExists>N</IsColEXPRecordExists><strSimulationMode>LIVE</strSimulationMode>";
        }

        [Fact]
        public void Insert_ExposureDeals_Both_RecordsExposureThenCollateralForEachDeal()
        {
            // Mode both, written in lower case, over two deal ids.
            var (status, body) = Call("Insert_ExposureDeals", Deals("D1,D2", "both"));

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Insert_ExposureDealsResult>true<", body);
            string sql = _b.SqlOutput;
            // The request fields map to the procedure's parameters: strTemplateID to @TemplateId,
            // strUserID to @User, IsColEXPRecordExists to @RecordExists and strSimulationMode to
            // @Mode.
            Assert.Contains("EXEC USP_Insert_ExposureDeals @NoteDealID=D1 @TemplateId=31 @User=ops @RecordExists=N @Mode=LIVE", sql);
            // The list D1,D2 is split, and each deal gets the collateral procedure as well as the
            // exposure one.
            Assert.Contains("EXEC USP_Insert_CollateralDeals @NoteDealID=D1", sql);
            Assert.Contains("EXEC USP_Insert_CollateralDeals @NoteDealID=D2", sql);
        }

        [Fact]
        public void Insert_ExposureDeals_OneDeal_TakesOnlyItsModesProcedure_AndAnUnknownModeNone()
        {
            // Collateral mode runs only the collateral procedure for the one deal.
            var (status, body) = Call("Insert_ExposureDeals", Deals("D3", "Collateral"));
            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Insert_ExposureDealsResult>true<", body);

            (status, body) = Call("Insert_ExposureDeals", Deals("D4", "Other"));
            // An unrecognized mode answers false.
            Assert.Contains("Insert_ExposureDealsResult>false<", body);

            string sql = _b.SqlOutput;
            Assert.Contains("EXEC USP_Insert_CollateralDeals @NoteDealID=D3", sql);
            // Checked after both calls: neither the Collateral call nor the Other call may have
            // run the exposure procedure.
            Assert.DoesNotContain("USP_Insert_ExposureDeals", sql);
            // The unknown mode sends no SQL that names D4.
            Assert.DoesNotContain("D4", sql);
        }

        [Fact]
        public void GetMappingdata_AnswersTheMappingsWithTheirTemplates_OrNullWhenNone()
        {
            // Nothing is seeded yet, so the result is serialized as a nil element.
            var (status, body) = Call("GetMappingdata");
            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("nil=\"true\"", body);

            _b.Rows("UCP_TO_Exposure_Mapping", "UEM_ID:bigint,UEM_Deal_ID,Template_Code,UCP_CollaterExposure", "7,D-77,ELN_T,Exposure");
            (status, body) = Call("GetMappingdata");
            Assert.Contains("UEM_ID>7<", body);
            Assert.Contains("Template_Code>ELN_T<", body);
            // The template code comes through a JOIN in the mapping query.
            Assert.Contains("JOIN", _b.SqlOutput);
        }

        // The flag is the first column of the answer (the stand-in answers the file's columns, flag first).
        [Fact]
        public void Get_CollateralExposure_AnswersTheTemplatesFlag()
        {
            // Two templates. The request asks for 32, whose flag is Exposure, so picking 31's Both
            // would fail.
            _b.Rows("Template_Master", "UCP_CollaterExposure,Template_Id:bigint", "Both,31", "Exposure,32");

            var (status, body) = Call("Get_CollateralExposure", "<strTemplateID>32</strTemplateID>");

            Assert.True(status == HttpStatusCode.OK, body);
            // The answer element is named isCollateralExposure.
            Assert.Contains("isCollateralExposure>Exposure<", body);
        }

        [Fact]
        public void GetProductClass_AnswersTheProductClasses()
        {
            _b.Rows("Product_Class", "Product_Id:bigint,Product_Name", "4,ELN");

            var (status, body) = Call("GetProductClass");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Product_Id>4<", body);
            Assert.Contains("Product_Name>ELN<", body);
        }

        [Fact]
        public void Get_SchemeData_FiltersByModuleUnlessAll()
        {
            // Misc2 holds each scheme's module id: 4 for scheme 11 and 5 for scheme 12.
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Scheme_Name,Misc2,Active_YN", "11,Equity notes,4,Y", "12,FX notes,5,Y");

            var (status, body) = Call("Get_SchemeData", "<moduleID>5</moduleID>");
            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Scheme_Code>12<", body);
            Assert.DoesNotContain("Scheme_Code>11<", body);
            // The module id is sent as a parameter, not inlined.
            Assert.Contains("@ModuleId=5", _b.SqlOutput);

            (status, body) = Call("Get_SchemeData", "<moduleID>ALL</moduleID>");
            Assert.Contains("Scheme_Code>11<", body);
            Assert.Contains("Scheme_Code>12<", body);
        }

        // Get_TemplateData (a scheme's templates) and Get_AllTemplateData (every doc-gen template, by an empty scheme code).
        [Fact]
        public void Get_TemplateData_TakesTheSchemesTemplates_AndGet_AllTemplateData_All()
        {
            // Two templates, in schemes 11 and 12. AppUserName must be carried into the answer.
            _b.Rows("Template_Master", "Template_Id:bigint,Template_Code,AppUserName,ST_Scheme_Code", "31,ELN_T,PelroRioApp,11", "33,FX_T,PelroRioApp,12");

            var (status, body) = Call("Get_TemplateData", "<schemeCode>12</schemeCode>");
            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Template_Code>FX_T<", body);
            Assert.DoesNotContain("ELN_T", body);
            Assert.Contains("AppUserName>PelroRioApp<", body);
            // The scheme code 12 is sent as @SchemeCode.
            Assert.Contains("@SchemeCode=12", _b.SqlOutput);

            (status, body) = Call("Get_AllTemplateData");
            Assert.Contains("Template_Code>ELN_T<", body);
            Assert.Contains("Template_Code>FX_T<", body);
        }

        [Fact]
        public void Insert_Field_Mapping_InsertsANewMapping_AndUpdatesOneWithAnId()
        {
            // UEM_ID 0 selects an insert.
            var (status, body) = Call("Insert_Field_Mapping", "<SaveAliasMasterData " + Dc + "><a:UEM_ID>0</a:UEM_ID><a:UEM_Template_ID>31</a:UEM_Template_ID><a:UEM_Deal_ID>D-5</a:UEM_Deal_ID></SaveAliasMasterData>");
            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Insert_Field_MappingResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO", sql);
            Assert.Contains("@UEM_Deal_ID=D-5", sql);

            (status, body) = Call("Insert_Field_Mapping", "<SaveAliasMasterData " + Dc + "><a:UEM_ID>8</a:UEM_ID><a:UEM_Template_ID>31</a:UEM_Template_ID></SaveAliasMasterData>");
            Assert.Contains("Insert_Field_MappingResult>true<", body);
            Assert.Contains("Where UEM_ID =@UEM_ID", _b.SqlOutput);
            Assert.Contains("@UEM_ID=8", _b.SqlOutput);
        }

        [Fact]
        public void Insert_Field_Mapping_SendsTypeAndDescAsPlainParameters()
        {
            // Type and Desc travel as ordinary @TYPE and @Desc parameters on insert.
            var (status, body) = Call("Insert_Field_Mapping", "<SaveAliasMasterData " + Dc + "><a:UEM_ID>0</a:UEM_ID><a:Type>CASH</a:Type><a:Desc>Margin</a:Desc></SaveAliasMasterData>");
            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("@TYPE=CASH", _b.SqlOutput);
            Assert.Contains("@Desc=Margin", _b.SqlOutput);

            (status, body) = Call("Insert_Field_Mapping", "<SaveAliasMasterData " + Dc + "><a:UEM_ID>8</a:UEM_ID><a:Type>CASH</a:Type><a:Desc>Margin</a:Desc></SaveAliasMasterData>");
            Assert.True(status == HttpStatusCode.OK, body);
            // On update the columns are written in brackets, since DESC is a reserved word in
            // T-SQL. The trailing commas show that more assignments follow.
            Assert.Contains("[Type] =@TYPE,", _b.SqlOutput);
            Assert.Contains("[Desc] =@Desc,", _b.SqlOutput);
        }

        [Fact]
        public void GetGridData_AnswersTheMappings()
        {
            _b.Rows("UCP_TO_Exposure_Mapping", "UEM_ID:int,UEM_Template_ID:int,Currency", "9,31,HKD");

            var (status, body) = Call("GetGridData");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("UEM_ID>9<", body);
            Assert.Contains("Currency>HKD<", body);
        }

        [Fact]
        public void GetColumnData_AnswersTheTablesColumns()
        {
            // Three column rows over two tables. Only ELN_Deal's two should come back.
            _b.Rows("COLUMNS", "column_name,TABLE_NAME", "Amount,ELN_Deal", "Ccy,ELN_Deal", "Rate,FX_Deal");

            var (status, body) = Call("GetColumnData", "<strTableName>ELN_Deal</strTableName>");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("column_name>Amount<", body);
            Assert.Contains("column_name>Ccy<", body);
            // Rate belongs to FX_Deal, so its absence shows the filter by table name.
            Assert.DoesNotContain("Rate", body);
        }

        [Fact]
        public void Insert_Field_Mapping_SP_SavesTheMappingsAsOneTable()
        {
            // One FieldsMappingColumn item inside the SaveAliasMasterData wrapper.
            var (status, body) = Call("Insert_Field_Mapping_SP", "<SaveAliasMasterData " + Dc + "><a:FieldsMappingColumn><a:UEM_Template_ID>31</a:UEM_Template_ID><a:UEM_Deal_ID>D-6</a:UEM_Deal_ID></a:FieldsMappingColumn></SaveAliasMasterData>");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Insert_Field_Mapping_SPResult>true<", body);
            // The mappings go to the procedure as one table-valued parameter, which the SQL text
            // shows as [TVP.
            Assert.Contains("UCP_InsertCollExposureMapping @UDT_CollExp=[TVP", _b.SqlOutput);
            Assert.Contains("D-6", _b.SqlOutput);
        }

        [Fact]
        public void Insert_Field_Mapping_SP_WithNoMappings_IsAFault()
        {
            // With no mapping payload the call ends in HTTP 500.
            var (status, _) = Call("Insert_Field_Mapping_SP");

            Assert.Equal(HttpStatusCode.InternalServerError, status);
        }

        [Fact]
        public void Delete_Mappig_Record_DeletesTheTemplatesMappings()
        {
            var (status, body) = Call("Delete_Mappig_Record", "<templateID>31</templateID>");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Delete_Mappig_RecordResult>true<", body);
            // The statement text is matched exactly, including its two spaces after WHERE.
            Assert.Contains("UCP_TO_Exposure_Mapping WHERE  UEM_Template_ID = @TemplateId", _b.SqlOutput);
            Assert.Contains("@TemplateId=31", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_GroupId_AnswersTheCustomersGroup()
        {
            // CustomerID is a string here, so C1 passes through as @CustomerId.
            _b.Rows("CustomerDetails", "CustomerID,Grpid", "C1,G-9");

            var (status, body) = Call("DB_Get_GroupId", "<CustomerID>C1</CustomerID>");

            Assert.True(status == HttpStatusCode.OK, body);
            // The group id is answered as plain text.
            Assert.Contains("DB_Get_GroupIdResult>G-9<", body);
            Assert.Contains("@CustomerId=C1", _b.SqlOutput);
        }
    }
}
