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
        public void LogonPelroRio_IsRefusedWithoutAValidLicence()
        {
            _b.Rows("Login", "L_Id,U_Id,L_Status,Active:bit", "jdoe,GRP1,N,1");
            _b.Rows("Users", "U_Id,ROLE,Users_Entity_Id:int", "GRP1,User,5");
            _b.Rows("LicenseKey", "Misc1,Misc2");

            const string ns = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSAuthenticationService/";
            var (status, body) = Call(ns, "ILSSAuthenticationService", "LSSAuthenticationService", "LogonPelroRio",
                "<PelroRioLogonRequest xmlns=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLogonRequest/\"><InputUserID xmlns=\"" + ns + "\">jdoe</InputUserID>"
                + "<InputPassword xmlns=\"" + ns + "\">Secret#1</InputPassword><LSSClientMachineIP xmlns=\"" + ns + "\">127.0.0.1</LSSClientMachineIP>"
                + "<LSSApplicationType xmlns=\"" + ns + "\">Web</LSSApplicationType></PelroRioLogonRequest>", false);

            Assert.True(500 == (int)status, body);
            Assert.Contains("Error code = 003", System.IO.File.ReadAllText("/tmp/PelroRioLogs/PelroRioServiceException.log"));
        }

        [Fact]
        public void IsValidPassword_ChecksThePasswordAgainstTheUsersPolicy()
        {
            _b.Rows("Login", "L_Id,U_Id,L_Status,Active:bit", "jdoe,GRP1,N,1");

            const string ns = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSPasswordManagementService";
            var (status, body) = Call(ns, "ILSSPasswordManagementService", "LSSPasswordManagementService", "IsValidPassword",
                "<PelroRioUserSecurityTextValidationRequest xmlns=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserSecurityTextValidationRequest/\"><GroupID xmlns=\"" + ns + "\">GRP1</GroupID>"
                + "<UserID xmlns=\"" + ns + "\">jdoe</UserID><PasswordToValidate xmlns=\"" + ns + "\">ab</PasswordToValidate>"
                + "<SessionUserProfile xmlns=\"" + ns + "\"/></PelroRioUserSecurityTextValidationRequest>", false);

            Assert.True(200 == (int)status, body);
            Assert.Contains("Status>", body);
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
            Assert.Contains("Status>", body);
        }

        [Fact]
        public void GetGroupsByEntity_ListsTheGroupsOfTheEntity()
        {
            _b.Rows("Users", "GroupID,GroupEntityID:int", "GRP1,5", "GRP2,5");

            var (status, body) = Call("http://PelroRio/Services/LSS/22/JAN/2016/ILSSBulkPasswordOverrideService/", "ILSSBulkPasswordOverrideService", "LSSBulkPasswordOverrideService", "GetGroupsByEntity",
                "<SessionUserRole>SysAdm</SessionUserRole><SessionUserID>admin</SessionUserID><SelectedEntityID>5</SelectedEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">GRP1<", body);
            Assert.Contains(">GRP2<", body);
        }

        [Fact]
        public void GetLicenseUsageData_IsRefusedWithoutALicence()
        {
            _b.Rows("LicenseKey", "Misc1,Misc2");

            var (status, body) = Call("http://PelroRio/Services/LSS/01/OCT/2018/ILSSLicenseUsageReportingService/", "ILSSLicenseUsageReportingService", "LSSLicenseUsageReportingService", "GetLicenseUsageData",
                "<Request xmlns:a=\"http://PelroRio/DataContracts/LSS/01/OCT/2018/PelroRioLicenseUsageQuery/\"><a:LicensedEntityID>5</a:LicensedEntityID></Request>");

            Assert.True(500 == (int)status, body);
        }

        [Fact]
        public void DormancyCheckJob_CountsTheDeactivatedLogins()
        {
            _b.Rows("USP_Get_User_List_For_Dormancy_Check", "LoginID,GroupID,LoginStatus", "jdoe,GRP1,N");

            var (status, body) = Call("http://PelroRio/Services/LSSJob/23/AUG/2016/ILSSJob/", "ILSSJob", "LSSDormancyCheckJobService", "Run",
                "<Request i:type=\"a:DormantCheckJobRequest\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:a=\"http://PelroRio/DataContracts/LSSJob/23/AUG/2016/DormantCheckJobRequest/\">"
                + "<AuditInfo xmlns=\"http://PelroRio/DataContracts/LSSJob/23/AUG/2016/LSSJobRequest/\" xmlns:b=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioAuditRequest/\"><b:AuditActionBy>job</b:AuditActionBy><b:AuditUserHomeEntityID>5</b:AuditUserHomeEntityID></AuditInfo></Request>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("users found dormant and is deactivated!", body);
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
