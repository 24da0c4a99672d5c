/*
 * Drives the hosted LoginDealerMapping SOAP service through the shared BackEndFixture. Each test
 * seeds the rows the fixture serves for a view, table or procedure, calls one operation through
 * Call, and checks both the SOAP answer and the SQL text the service sent, read from SqlOutput.
 * The read test covers an entity's mapping rows and its logins. The write test sends the same
 * one-mapping list first to the map procedure and then to the unmap procedure. The duplicate check
 * shows the procedure's flag and message coming back under the answer's own element names.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>147_PelroRioServicesLoginDealerMappi: the login dealer mapping service (LoginDealerMapping, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LoginDealerMappingTests
    {
        private readonly BackEndFixture _b;

        public LoginDealerMappingTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts one operation of the ILoginDealerMapping contract to the service's address, then
        /// casts the HTTP status to an int so each test can compare it with 200 and print the body
        /// on failure.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("147_PelroRioServicesLoginDealerMappi", "LoginDealerMapping"), "ILoginDealerMapping", operation, body);
            return ((int)status, answer);
        }

        // The DTO has no [DataContract]: its members go on the wire in alphabetical order.
        private const string Mappings = "<objLoginDealerMapping_DTO xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.Services.LoginDealerMapping.DataContarct'>"
            + "<d:LoginDealerMapping_DTO><d:Dealer_ID>7</d:Dealer_ID><d:Entity_ID>3</d:Entity_ID><d:ID>0</d:ID><d:Login_Id>ann</d:Login_Id></d:LoginDealerMapping_DTO>"
            + "</objLoginDealerMapping_DTO>";

        [Fact]
        public void GetLoginDealerMappingDetails_And_GetLogins_ReadTheEntitysRows()
        {
            // One view row for entity 3. The ":bigint" suffixes type the ID columns, and the
            // DealerCode and DealerName columns stay text.
            _b.Rows("VW_GetLoginDealerMappingDetails", "ID:bigint,Dealer_ID:bigint,Login_Id,Entity_ID:bigint,DealerCode,DealerName", "1,7,ann,3,D7,Dan");
            // The Login table answers a single login ID for the GetLogins call.
            _b.Rows("Login", "L_Id", "ann");

            var (status, body) = Call("GetLoginDealerMappingDetails", "<EntityID>3</EntityID>");
            var (_, logins) = Call("GetLogins", "<EntityID>3</EntityID>");

            Assert.True(status == 200, body);
            Assert.Contains("DealerName>Dan<", body);
            Assert.Contains("Login_Id>ann<", body);
            Assert.Contains("L_Id>ann<", logins);
            // The logins query is expected to keep to application-role logins.
            Assert.Contains("ROLE='Application'", _b.SqlOutput);
        }

        [Fact]
        public void MapAndUnmap_SendTheMappingsToTheirProcedures()
        {
            // Both calls send the same list, which holds one mapping: login ann to dealer 7 in
            // entity 3, with ID 0.
            var (status, body) = Call("MapLoginDealerMapping", Mappings);
            var (_, unmap) = Call("UnmapLoginDealerMapping", Mappings);

            Assert.True(status == 200, body);
            Assert.Contains("MapLoginDealerMappingResult>true<", body);
            Assert.Contains("UnmapLoginDealerMappingResult>true<", unmap);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Map_LoginDealerMapping", sql);
            Assert.Contains("usp_Unmap_LoginDealerMapping", sql);
            Assert.Contains("ann", sql);
        }

        [Fact]
        public void ChkDuplicateLoginDealerMapping_AnswersTheProceduresFlagAndMessage()
        {
            // The procedure's columns are IsDuplicated (a bit) and DupMsg. The answer carries them
            // as IsDuplicated and ErrorMessage.
            _b.Rows("usp_ChkDuplicateLoginDealerMapping", "IsDuplicated:bit,DupMsg", "1,ann is mapped to D7");

            var (status, body) = Call("ChkDuplicateLoginDealerMapping", Mappings);

            Assert.True(status == 200, body);
            Assert.Contains("IsDuplicated>true<", body);
            Assert.Contains("ErrorMessage>ann is mapped to D7<", body);
        }
    }
}
