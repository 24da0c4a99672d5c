/*
 * Tests the 267 part's DB_GetApplicationDetails for entity 3. One call searches "pay" and a second
 * searches nothing. The test checks the mapped columns and the logged procedure call, and the
 * empty search still reaches the procedure, wrapped as %%.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>267_PelroRioServicesUserAppAccessVie: the application access view, as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class UserAppAccessViewTests
    {
        private readonly BackEndFixture _b;

        public UserAppAccessViewTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the status with the body so the test can check the status of the first call
        /// only.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string search)
        {
            return _b.Soap(_b.Address("267_PelroRioServicesUserAppAccessVie", "UserAppAccessVIew"), "IUserAppAccessVIew", "DB_GetApplicationDetails",
                "<EntityID>3</EntityID><strSearch>" + search + "</strSearch>");
        }

        [Fact]
        public void DB_GetApplicationDetails_MapsTheEntitysRowsAndWrapsTheSearch()
        {
            _b.Rows("USP_UACViewByEntity", "SrNo:int,App_ID:int,L_ID,U_ID,App_Name,Application_Access", "1,12,L7,asha,Payments,Y");

            var (status, body) = Call("pay");
            string sql = _b.SqlOutput;
            var (_, all) = Call("");

            Assert.True(200 == (int)status, body);
            Assert.Contains("App_ID>12<", body);
            Assert.Contains("App_Name>Payments<", body);
            Assert.Contains("Application_Access>Y<", body);
            Assert.Contains("USP_UACViewByEntity @SearchText=%pay% @EntityID=3", sql);
            // Checked against the whole log, because this line only appears after the second call.
            Assert.Contains("USP_UACViewByEntity @SearchText=%% @EntityID=3", _b.SqlOutput);
            Assert.Contains("U_ID>asha<", all);
        }
    }
}
