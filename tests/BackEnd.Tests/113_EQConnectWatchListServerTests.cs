/*
 * Exercises the watch list REST service over HTTP. Each test seeds the rows the fixture answers
 * for one procedure and calls a route under the service address. It then checks both the JSON body
 * and the procedure call recorded in the fixture's SQL output. Reads use a plain WebClient GET,
 * and the save posts JSON through the fixture's PostJson.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>113_EQConnectWatchListServer: the watch list service (REST), as the host hosts it (Global.asax's "apiv1" route names the same class).</summary>
    [Collection("BackEnd")]
    public class PelroRioWatchListServiceTests
    {
        private readonly BackEndFixture _b;

        public PelroRioWatchListServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Url(string path)
        {
            // Appends the route to the service base address; for example, "settings/default/u1"
            // asks for the defaults of user u1, which reach the procedure as @UserID=u1.
            return _b.Address("113_EQConnectWatchListServer", "PelroRioWatchListService") + "/" + path;
        }

        [Fact]
        public void getDefaultPageSettings_AnswersTheUsersDefaults()
        {
            _b.Rows("USP_getWatchListDefaultSettings", "UserID,Product,Tenor", "u1,ELN,6M");

            string body = new WebClient().DownloadString(Url("settings/default/u1"));

            Assert.Contains("\"Product\":\"ELN\"", body);
            Assert.Contains("\"Tenor\":\"6M\"", body);
            Assert.Contains("USP_getWatchListDefaultSettings @UserID=u1", _b.SqlOutput);
        }

        [Fact]
        public void SaveDefaultPageSettings_SendsTheSettingsAsATable()
        {
            // The JSON carries only three fields, UserID, Product and Underlying; the status check
            // passes the body as its message so a failure shows the reply.
            var (status, body) = _b.PostJson(Url("settings/default"), "{\"UserID\":\"u1\",\"Product\":\"ELN\",\"Underlying\":\"AAPL\"}");

            Assert.True(200 == (int)status, body);
            Assert.Equal("true", body);
            // The posted fields arrive as one table-valued row in the order u1, ELN, AAPL, and the
            // next column, absent from the JSON, shows as NULL. The prefix match leaves any later
            // columns unchecked.
            Assert.Contains("USP_setWatchListDefaultSettings @userID=u1 @UDTWatchListDefaultSettings=[TVP: (u1, ELN, AAPL, NULL", _b.SqlOutput);
        }

        [Fact]
        public void getKYBDashboardDetails_AnswersTheBoxesOfTheDate()
        {
            _b.Rows("KYB_Dashboard", "ID,BOX,LableTEXT", "1,KYC,Pending reviews");

            // The date travels as a path segment and reaches the procedure unchanged as
            // @ForDate=2026-03-05.
            string body = new WebClient().DownloadString(Url("KYB/Details/2026-03-05"));

            Assert.Contains("\"LableTEXT\":\"Pending reviews\"", body);
            Assert.Contains("KYB_Dashboard @ForDate=2026-03-05", _b.SqlOutput);
        }
    }
}
