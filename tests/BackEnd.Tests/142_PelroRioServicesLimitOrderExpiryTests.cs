/*
 * Checks that the FX limit order expiry update passes the login and entity to
 * usp_FXLimitOrderExpiryStatus and answers the procedure's row count. Update builds the arrayobj
 * body for any login and entity, with Boolvalue sent as false.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>142_PelroRioServicesLimitOrderExpiry: the FX limit order expiry service (FXLimitOrderExpiry, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class FXLimitOrderExpiryTests
    {
        private readonly BackEndFixture _b;

        public FXLimitOrderExpiryTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Update(string login, long entity)
        {
            return _b.Soap(_b.Address("142_PelroRioServicesLimitOrderExpiry", "FXLimitOrderExpiry"), "IFXLimitOrderExpiry", "Get_FXOrderExpiryStatusUpdate",
                "<arrayobj xmlns:a=\"http://services.example/Services/LimitOrderExpiry/DC_LimitOrderExpiry\"><a:LoginUser>" + login
                + "</a:LoginUser><a:EntityId>" + entity + "</a:EntityId><a:Boolvalue>false</a:Boolvalue></arrayobj>");
        }

        [Fact]
        public void Get_FXOrderExpiryStatusUpdate_AnswersTheProceduresRowCount()
        {
            // RowCount is typed int, so the seeded 7 comes back as the numeric result.
            _b.Rows("usp_FXLimitOrderExpiryStatus", "RowCount:int", "7");

            var (status, body) = Update("fxops", 42);

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_FXOrderExpiryStatusUpdateResult>7<", body);
            // LoginUser goes to the procedure as @LoginID, and EntityId keeps its name.
            Assert.Contains("EXEC usp_FXLimitOrderExpiryStatus @LoginID=fxops @EntityId=42", _b.SqlOutput);
        }
    }
}
