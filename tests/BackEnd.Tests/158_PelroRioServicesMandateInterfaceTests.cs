/*
 * Checks the hosted SOAP mandate interface through its two operations. The template mapping test
 * stages procedure rows, then asserts that the reply carries their columns and that the SQL output
 * shows all four request values passed as parameters. The save test stages nothing and posts one
 * data-contract mandate. It expects a true result and a single procedure call whose table-valued
 * parameter holds the mandate's fields, wrapped in a transaction.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>158_PelroRioServicesMandateInterface: the mandate interface's template mapping and save (MandateInterface, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MandateInterfaceTests
    {
        private readonly BackEndFixture _b;

        public MandateInterfaceTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Every operation goes to the same service address and the IMandateInterface contract, so
        /// a test supplies only the operation name and its parameter XML.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string parameters)
        {
            return _b.Soap(_b.Address("158_PelroRioServicesMandateInterface", "MandateInterface"), "IMandateInterface", operation, parameters);
        }

        [Fact]
        public void GetMandateInterfaceTemplateMapping_MapsTheTemplatesRows()
        {
            _b.Rows("USP_MandateInterfaceTemplateMapping", "HTTPMethod,URLPATH,Product_Name", "POST,/mandates,Notes");

            var (status, body) = Call("GetMandateInterfaceTemplateMapping", "<TemplateCode>T1</TemplateCode><EventCode>E1</EventCode><ProductCode>P1</ProductCode><EntityID>4</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("URLPATH>/mandates<", body);
            Assert.Contains("Product_Name>Notes<", body);
            Assert.Contains("USP_MandateInterfaceTemplateMapping @TemplateCode=T1 @EventCode=E1 @ProductCode=P1 @EntityID=4", _b.SqlOutput);
        }

        [Fact]
        public void SaveMandateInterface_SendsTheMandatesAsATable()
        {
            var (status, body) = Call("SaveMandateInterface", "<oDC_SaveMandate xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MandateInterface.DataContract\">"
                + "<a:DC_SaveMandate><a:bookDate>02-Jan-2026</a:bookDate><a:issues>none</a:issues></a:DC_SaveMandate></oDC_SaveMandate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveMandateInterfaceResult>true<", body);
            // The pattern requires BEGIN TRANSACTION, then the EXEC with a TVP listing bookDate
            // and issues in contract order, then COMMIT TRANSACTION. A reordered or missing step
            // fails the match.
            Assert.Matches("BEGIN TRANSACTION\\s+EXEC USP_SaveMandateInterface @udt=\\[TVP: \\(02-Jan-2026, none\\)\\][^\\n]*\\s+COMMIT TRANSACTION", _b.SqlOutput);
        }
    }
}
