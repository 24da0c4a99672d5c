using Xunit;

namespace BackEnd.Tests
{
    /// <summary>153_PelroRio (with 154): the LSS services (administration, configuration, ...), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class LSSServicesTests
    {
        private const string Part = "153_PelroRio";
        private const string Ns = "http://PelroRio/Services/LSS/09/SEP/2015/";
        private readonly BackEndFixture _b;

        public LSSServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string service, string operation, string body)
        {
            return _b.Soap(_b.Address(Part, service), "I" + service, operation, body, Ns + "I" + service + "/");
        }

        [Fact]
        public void Host_OpensTheLSSServices()
        {
            foreach (var service in new[] { "LSSAdministrationService", "LSSAuthenticationService", "LSSConfigurationService", "LSSPasswordManagementService", "LSSLicensingService" })
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
        }

        [Fact]
        public void GetAllDefinedRoles_ListsTheRolesOfTheGroups()
        {
            _b.Rows("Users", "ROLE", "EntAdm", "SysAut");

            var (status, body) = Call("LSSAdministrationService", "GetAllDefinedRoles", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">EntAdm<", body);
            Assert.Contains(">SysAut<", body);
            Assert.Contains("SELECT ROLE FROM USERS", _b.SqlOutput);
        }

        [Fact]
        public void UseDateRangeInLogonHours_IsReadPerEntity()
        {
            _b.Settings("UseDateRangeInLogonHours,Y,531,N", "UseDateRangeInLogonHours,N,532,N");

            var (_, on) = Call("LSSConfigurationService", "UseDateRangeInLogonHours", "<EntityID>531</EntityID>");
            var (_, off) = Call("LSSConfigurationService", "UseDateRangeInLogonHours", "<EntityID>532</EntityID>");

            Assert.Contains("UseDateRangeInLogonHoursResult>true<", on);
            Assert.Contains("UseDateRangeInLogonHoursResult>false<", off);
        }
    }
}
