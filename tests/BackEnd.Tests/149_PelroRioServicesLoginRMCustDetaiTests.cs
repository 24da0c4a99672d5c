/*
 * Drives the hosted LoginRMCustDetailsService over its web endpoint with JSON posts. One operation
 * takes a bare JSON string and answers XML mapped from its procedure's rows. The other takes a
 * wrapped JSON object and answers JSON. Both tests also look for the parameter name in the SQL
 * that was sent.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>149_PelroRioServicesLoginRMCustDetai: the login RM customer details service (LoginRMCustDetailsService), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LoginRMCustDetailsServiceTests
    {
        private readonly BackEndFixture _b;

        public LoginRMCustDetailsServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Base address of the service. Each test appends an operation name as a path segment.
        /// </summary>
        private string Url => _b.Address("149_PelroRioServicesLoginRMCustDetai", "LoginRMCustDetailsService");

        [Fact]
        public void GetLoginRMCustomerDetails_MapsTheEntitysRows()
        {
            // One procedure row; the answer's RMName and CIF elements are expected to carry it.
            _b.Rows("Get_LoginRMCustomerDetails", "LoginID,RMName,CIF", "ann,Bob Tan,C001");

            // No web attribute: the webHttp endpoint's default, a bare body and an XML answer.
            var (status, body) = _b.PostJson(Url + "/GetLoginRMCustomerDetails", "\"4\"");

            Assert.True((int)status == 200, body);
            Assert.Contains("RMName>Bob Tan<", body);
            Assert.Contains("CIF>C001<", body);
            Assert.Contains("@I_Entity_ID", _b.SqlOutput);
        }

        [Fact]
        public void GetLoginRMDetails_AnswersTheCustomersRowsAsJson()
        {
            _b.Rows("Get_LoginCustomerDetails", "LoginID,Customer,Email", "ann,Ann Lee,ann@example.com");

            // A wrapped JSON object. Its customerID member is expected to reach the procedure as
            // the @customerID parameter.
            var (status, body) = _b.PostJson(Url + "/GetLoginRMDetails", "{\"customerID\":\"C001\"}");

            Assert.True((int)status == 200, body);
            Assert.Contains("\"Customer\":\"Ann Lee\"", body);
            Assert.Contains("\"Email\":\"ann@example.com\"", body);
            Assert.Contains("@customerID", _b.SqlOutput);
        }
    }
}
