using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 217_PelroRioServicesRMWMService: the workbench metadata service (RMWMetaDataService, SOAP, on its contract
    /// IRMWMService written from its operations) as the host hosts it: templates, layout codes, a template's code.
    /// </summary>
    [Collection("BackEnd")]
    public class RMWMServiceTests
    {
        private readonly BackEndFixture _b;

        public RMWMServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("217_PelroRioServicesRMWMService", "RMWMetaDataService"), "IRMWMService", operation, body);
            return ((int)status, answer);
        }

        // The templates' names and ids.
        [Fact]
        public void getTemplateName_ReadsTheTemplates()
        {
            _b.Rows("Template_Master", "Template_Name,Id", "ELI Daily,7");

            var (status, body) = Call("getTemplateName", "");

            Assert.True(status == 200, body);
            Assert.Matches("Id>7<.*Template_Name>ELI Daily<", body);
        }

        // A template's layout codes from their procedure, the id trimmed.
        [Fact]
        public void GetLayoutCodes_ReadsTheTemplatesCodes()
        {
            _b.Rows("USP_GetLayoutCodes", "RFMD_Layout_Code", "GRID");

            var (status, body) = Call("GetLayoutCodes", "<TemplateID> 7 </TemplateID>");

            Assert.True(status == 200, body);
            Assert.Contains("RFMD_Layout_Code>GRID<", body);
            Assert.Contains("USP_GetLayoutCodes @TemplateID=7", _b.SqlOutput);
        }

        // A type's common data: the RMWDATATYPES mode (case and spaces aside) narrows by Misc1, any other does not.
        [Fact]
        public void GetCommonData_RMWDataTypesModeNarrowsByMisc1()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "T,X,A", "T,Y,B", "U,Z,A");

            var (status, typed) = Call("GetCommonData", "<data_Type>T</data_Type><misc1>A</misc1><mode> rmwDataTypes </mode>");
            var (_, all) = Call("GetCommonData", "<data_Type>T</data_Type><misc1>A</misc1><mode>OTHER</mode>");

            Assert.True(status == 200, typed);
            Assert.Contains("Data_Value>X<", typed);
            Assert.DoesNotContain("Data_Value>Y<", typed);
            Assert.Matches("Data_Value>X<.*Data_Value>Y<", all);
            Assert.DoesNotContain("Data_Value>Z<", all);
        }

        // A template's code from the database function.
        [Fact]
        public void GetTemplateCode_ReadsTheFunction()
        {
            _b.Rows("GetTemplateCode", "Code", "ELI");

            var (status, body) = Call("GetTemplateCode", "<sTemplateId>7</sTemplateId>");

            Assert.True(status == 200, body);
            Assert.Contains("GetTemplateCodeResult>ELI<", body);
        }
    }
}
