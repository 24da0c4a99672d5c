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

        /// <summary>Calls an operation of a contract with its own namespace (action: namespace/contract/operation).</summary>
        private (System.Net.HttpStatusCode, string) Call(string ns, string contract, string service, string operation, string body, bool wrapped = true)
        {
            string envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                + (wrapped ? "<" + operation + " xmlns=\"" + ns + "\">" + body + "</" + operation + ">" : body) + "</s:Body></s:Envelope>";
            return _b.SoapEnvelope(_b.Address(Part, service), ns.TrimEnd('/') + "/" + contract + "/" + operation, envelope);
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

        [Fact]
        public void SaveLSSDisclaimer_UpdatesTheExistingDisclaimer()
        {
            _b.Rows("Misc_Text", "N:int", "1");

            var (status, body) = Call("http://PelroRio/Services/LSS/09/SEP/2015/ILSSDisclaimerService/", "ILSSDisclaimerService", "LSSDisclaimerService", "SaveLSSDisclaimer",
                "<DisclaimerText>Authorised use only</DisclaimerText><SavedBy>jdoe</SavedBy>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveLSSDisclaimerResult>false<", body);
            Assert.Contains("UPDATE ", _b.SqlOutput);
        }

        [Fact]
        public void UpdateUserLoginStatus_FindsTheLoginOfTheExternalUser()
        {
            _b.Rows("Login", "LoginID", "jdoe");

            var (status, body) = Call("http://PelroRio/Services/LSS/28/JUL/2017/ILSSUserLoginStatusUpdateService/", "ILSSUserLoginStatusUpdateService", "LSSUserLoginStatusUpdateService", "UpdateUserLoginStatus",
                "<UpdateRequest xmlns:a=\"http://PelroRio/DataContracts/LSS/28/JUL/2017/PelroRioUserLoginStatusUpdateRequest/\"><a:CurrentLoginStatus>E</a:CurrentLoginStatus><a:ExternalUserID>X123</a:ExternalUserID>"
                + "<a:LoginStatusChangeReason>left</a:LoginStatusChangeReason><a:PelroRioGroupID>GRP1</a:PelroRioGroupID><a:ProposedLoginStatus>D</a:ProposedLoginStatus></UpdateRequest>"
                + "<AuditRequest xmlns:a=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioAuditRequest/\"><a:ApplicationMode>Web</a:ApplicationMode><a:AuditActionBy>admin</a:AuditActionBy></AuditRequest>");

            Assert.True(200 == (int)status, body);
            Assert.DoesNotContain("not mapped in PelroRio", body);
            Assert.Contains("FROM [Login]", _b.SqlOutput);
        }

        [Fact]
        public void GetLicenseUsageData_IsRefusedWithoutALicence()
        {
            _b.Rows("LicenseKey", "Misc1,Misc2");

            var (status, body) = Call("http://PelroRio/Services/LSS/01/OCT/2018/ILSSLicenseUsageReportingService/", "ILSSLicenseUsageReportingService", "LSSLicenseUsageReportingService", "GetLicenseUsageData",
                "<Request xmlns:a=\"http://PelroRio/DataContracts/LSS/01/OCT/2018/PelroRioLicenseUsageQuery/\"><a:LicensedEntityID>5</a:LicensedEntityID></Request>");

            Assert.True(500 == (int)status, body);
            Assert.Contains("filling security info!. Error code = 002", System.IO.File.ReadAllText("/tmp/PelroRioLogs/PelroRioServiceException.log"));
        }

        [Fact]
        public void UpdateLicensePath_WritesNoKeyWithoutAKeyGenerationMethod()
        {
            _b.Rows("LicenseKey", "Misc1,Misc2");

            var (status, body) = Call("http://PelroRio/Services/LSS/21/SEP/2015/ILSSLicensingService/", "ILSSLicensingService", "LSSLicensingService", "UpdateLicensePath", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DELETE FROM [LicenseKey]", _b.SqlOutput);
        }
    }
}
