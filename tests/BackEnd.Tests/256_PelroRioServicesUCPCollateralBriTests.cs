/*
 * Tests the UCP collateral bridge SOAP service, which lists scheme, template, note and mapping
 * rows and inserts, updates and deletes exposure mappings. Each test optionally seeds rows, calls
 * one operation through Call, and checks the status, the response and the SQL text in SqlOutput.
 * Mapping payloads are built by Mappings around one or more Mapping items in the Dc data contract
 * namespace. The last test shows that a missing mapping list ends in a SOAP fault.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>256_PelroRioServicesUCPCollateralBri: the UCP collateral bridge service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UCPCollateralBridgeTests
    {
        /// <summary>
        /// Namespace declaration that binds the prefix a to the bridge's data contract namespace.
        /// Mappings places it on the wrapper element.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.UCPCollateralBridge.DataContract\"";
        private readonly BackEndFixture _b;

        public UCPCollateralBridgeTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The body defaults to empty, so operations without parameters send no parameter elements.
        /// </summary>
        private (HttpStatusCode Status, string Body) Call(string operation, string body = "")
        {
            return _b.Soap(_b.Address("256_PelroRioServicesUCPCollateralBri", "UCPCollateralBridgeService"), "IUCPCollateralBridgeService", operation, body);
        }

        /// <summary>
        /// Wraps mapping items in the DC_UCPTOExposureMapping parameter element, which declares the
        /// prefix they use.
        /// </summary>
        private static string Mappings(string mappings)
        {
            return "<DC_UCPTOExposureMapping " + Dc + ">" + mappings + "</DC_UCPTOExposureMapping>";
        }

        /// <summary>
        /// Builds one mapping item. Id 0 is used for new rows and a real id for updates, while the
        /// template 12 and currency HKD are fixed.
        /// </summary>
        private static string Mapping(long id, string deal)
        {
            return "<a:DC_UCPTOExposureMapping><a:UEM_ID>" + id + "</a:UEM_ID><a:UEM_Template_ID>12</a:UEM_Template_ID><a:UEM_Deal_ID>" + deal
                + "</a:UEM_Deal_ID><a:Currency>HKD</a:Currency></a:DC_UCPTOExposureMapping>";
        }

        [Fact]
        public void DB_Get_SchemaDetails_AnswersTheActiveSchemes()
        {
            // The second scheme has Active_YN N, so only scheme 11 should be answered.
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Scheme_Alias,Scheme_Name,Product_Name,Product_Id:bigint,Active_YN", "11,EQ,Equity notes,ELN,4,Y", "12,OLD,Old notes,ELN,4,N");

            var (status, body) = Call("DB_Get_SchemaDetails");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Scheme_Code>11<", body);
            Assert.Contains("Product_Id>4<", body);
            Assert.DoesNotContain("Scheme_Code>12<", body);
        }

        [Fact]
        public void DB_Get_TemplateDetails_AnswersTheActivelyLinkedTemplates()
        {
            // The second template has ActiveYN_Flag N. The answer should also keep its
            // UCP_CollaterExposure flag.
            _b.Rows("Template_Master", "Template_Id:bigint,Template_Code,Template_Name,ST_Scheme_Code:bigint,UCP_CollaterExposure,ActiveYN_Flag", "31,ELN_T,ELN,11,Exposure,Y", "32,OLD_T,Old,11,Both,N");

            var (status, body) = Call("DB_Get_TemplateDetails");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Template_Code>ELN_T<", body);
            Assert.Contains("UCP_CollaterExposure>Exposure<", body);
            Assert.DoesNotContain("OLD_T", body);
            // Templates are read through the Scheme_Template mapping, as the SQL text shows.
            Assert.Contains("Scheme_Template", _b.SqlOutput);
        }

        // DB_Get_NoteMaster and DB_Get_NoteDeals: every row of Note_Master and Note_Deals.
        [Fact]
        public void DB_Get_NoteMaster_and_NoteDeals_AnswerTheRows()
        {
            _b.Rows("Note_Master", "Note_Master_Id:bigint,Product_Name,Trade_Date:datetime", "501,ELN HSBC,2026-03-05 00:00:00");
            _b.Rows("Note_Deals", "Note_Deal_Id,Note_Master_Id:bigint", "D-77,501");

            var (status, body) = Call("DB_Get_NoteMaster");
            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Product_Name>ELN HSBC<", body);
            // The datetime column comes back in xs:dateTime form, with a T between date and time.
            Assert.Contains("Trade_Date>2026-03-05T00:00:00", body);

            (status, body) = Call("DB_Get_NoteDeals");
            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Note_Deal_Id>D-77<", body);
            Assert.Contains("Note_Master_Id>501<", body);
        }

        [Fact]
        public void DB_Get_UCPCollBridge_AnswersTheMappingsWithTheirTemplateFlag()
        {
            _b.Rows("UCP_TO_Exposure_Mapping", "UEM_ID:bigint,UEM_Template_ID:int,UEM_Deal_ID,UCP_CollaterExposure", "7,31,D-77,Collateral");

            var (status, body) = Call("DB_Get_UCPCollBridge");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("UEM_ID>7<", body);
            Assert.Contains("UEM_Deal_ID>D-77<", body);
            Assert.Contains("UCP_CollaterExposure>Collateral<", body);
        }

        [Fact]
        public void DB_INSERT_UCPCollBridge_InsertsEachMapping()
        {
            // Two new mappings (id 0) for deals D-1 and D-2.
            var (status, body) = Call("DB_INSERT_UCPCollBridge", Mappings(Mapping(0, "D-1") + Mapping(0, "D-2")));

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("DB_INSERT_UCPCollBridgeResult>true<", body);
            string sql = _b.SqlOutput;
            // Each mapping gets its own insert, with its own deal id parameter and the shared HKD
            // currency.
            Assert.Contains("INSERT INTO", sql);
            Assert.Contains("@UEM_Deal_ID=D-1", sql);
            Assert.Contains("@UEM_Deal_ID=D-2", sql);
            Assert.Contains("@Currency=HKD", sql);
        }

        [Fact]
        public void DB_Update_UCPCollBridge_UpdatesEachMappingByItsId()
        {
            var (status, body) = Call("DB_Update_UCPCollBridge", Mappings(Mapping(9, "D-9")));

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("DB_Update_UCPCollBridgeResult>true<", body);
            // The update is keyed by the @UEM_ID parameter, whose value 9 comes from the mapping
            // item.
            Assert.Contains("WHERE UEM_ID = @UEM_ID", _b.SqlOutput);
            Assert.Contains("@UEM_ID=9", _b.SqlOutput);
        }

        [Fact]
        public void DB_Delete_UCPCollBridge_DeletesEachId()
        {
            // The ids are a serialized array of longs in the standard arrays namespace, bound to
            // the prefix b.
            var (status, body) = Call("DB_Delete_UCPCollBridge",
                "<id xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><b:long>3</b:long><b:long>4</b:long></id>");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("DB_Delete_UCPCollBridgeResult>true<", body);
            // Ids 3 and 4 each produce their own @UEM_ID parameter.
            Assert.Contains("@UEM_ID=3", _b.SqlOutput);
            Assert.Contains("@UEM_ID=4", _b.SqlOutput);
        }

        [Fact]
        public void GetAppTableDatainXMLFormat_AnswersTheColumnNamesJoinedByCommas()
        {
            // The header order SR_No, Notional, Ccy is what the answer repeats.
            _b.Rows("ELN_Deal", "SR_No:int,Notional:decimal,Ccy", "5,1000000,HKD");

            var (status, body) = Call("GetAppTableDatainXMLFormat", "<iTemplateSrNo>5</iTemplateSrNo><sTemplateCode>ELN_Deal</sTemplateCode><AppCode>PelroRioApp</AppCode>");

            Assert.True(status == HttpStatusCode.OK, body);
            // The answer joins the column names, not the values, with commas and no spaces.
            Assert.Contains("GetAppTableDatainXMLFormatResult>SR_No,Notional,Ccy<", body);
            // AppCode becomes the bracketed schema and sTemplateCode the bracketed table.
            // iTemplateSrNo of 5 is passed as @SR_No.
            Assert.Contains("[PelroRioApp].[ELN_Deal]", _b.SqlOutput);
            Assert.Contains("@SR_No=5", _b.SqlOutput);
        }

        [Fact]
        public void DB_INSERT_UCPCollBridge_WithNoMappings_IsAFault()
        {
            // With no mapping list in the body, the call ends in HTTP 500 with a SOAP fault.
            var (status, body) = Call("DB_INSERT_UCPCollBridge");

            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.Contains("Fault", body);
        }
    }
}
