using Xunit;

namespace BackEnd.Tests
{
    /// <summary>155_PelroRio: the LSS report services (audit and login reports), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class LSSReportsTests
    {
        private const string Part = "155_PelroRio";
        private const string Ns = "http://PelroRio/Services/LSS/Reports/21/SEP/2016/";
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.LSS.Reports\"";
        private readonly BackEndFixture _b;

        public LSSReportsTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Lss(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "LSSReportsService"), "ILSSReportsService", operation, body, Ns + "ILSSReportsService/");
        }

        private (System.Net.HttpStatusCode, string) Login(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "LoginReportsService"), "ILoginReportsService", operation, body, Ns + "ILoginReportsService/");
        }

        private static string Request(string element, string mode, int entity, string role)
        {
            return "<" + element + " " + Dc + "><a:CSVSelectedEntities></a:CSVSelectedEntities><a:EntityID>" + entity + "</a:EntityID><a:FromDate></a:FromDate>"
                + "<a:LoginGroupID>GRP1</a:LoginGroupID><a:LoginID>admin</a:LoginID><a:MappedEntityCSVList></a:MappedEntityCSVList>"
                + "<a:ReportMode>" + mode + "</a:ReportMode><a:Role>" + role + "</a:Role><a:ToDate></a:ToDate></" + element + ">";
        }

        [Fact]
        public void FixedAnswers_NoWatermarkAndTheDatFolderForExports()
        {
            var (_, watermark) = Lss("ShowWatermarkOnPDFReport", "");
            var (_, export) = Lss("LSSReportExportToExcelPath", "");

            Assert.Contains("ShowWatermarkOnPDFReportResult>false<", watermark);
            Assert.Contains("LSSReportExportToExcelPathResult>DAT<", export);
        }

        [Fact]
        public void GetLoginProfileData_ListsTheLoginsOfTheEntityAndLimitsAGroupAdminToItsGroups()
        {
            _b.Rows("Users", "Group Name,User ID,User Name", "TRADERS,jdoe,John Doe");

            var (status, body) = Lss("GetLoginProfileData", Request("LoginProfile", "Login", 5, "GrpAdm"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("GroupName>TRADERS<", body);
            Assert.Contains("UserID>jdoe<", body);
            Assert.Contains("UserName>John Doe<", body);
            Assert.Contains("And Users_Entity_Id IN (5)", _b.SqlOutput);
            Assert.Contains("WHERE Group_Admin = 'GRP1'", _b.SqlOutput);
        }

        [Fact]
        public void GetAuditReportData_ReadsTheLoginAuditOfTheEntity()
        {
            _b.Rows("AuditLogin", "ID:int,User,CreatedAt:datetime,ObjectName,KeyValue,SessionTime:datetime,SessionIP,SessionOS,DatabaseType,AppMode,AppPath,LoginName,GroupID",
                "11,jdoe,2026-02-03 09:15:00,Login,jdoe,2026-02-03 09:15:00,127.0.0.1,Linux,SQLSERVER,WEB,/lss,John Doe,TRADERS");

            var (status, body) = Lss("GetAuditReportData", Request("AuditReport", "AuditLogin", 6, "SysAdm"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("ID>11<", body);
            Assert.Contains("User>jdoe<", body);
            Assert.Contains("LoginName>John Doe<", body);
            Assert.Contains("LogType = 'I'", _b.SqlOutput);
        }

        [Fact]
        public void GetStatusMasterData_ListsTheStatusCodes()
        {
            _b.Rows("StatusMaster", "Status_Code,Status_Description", "A,Active", "L,Locked");

            var (status, body) = Login("GetStatusMasterData", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Status_Code>L<", body);
            Assert.Contains("Status_Description>Locked<", body);
            Assert.Contains("StatusFlag>true<", body);
        }

        [Fact]
        public void GetMappedEntities_AnswersTheEntitiesAsCodeAndValue()
        {
            _b.Rows("Entity_Master", "Entity_ID:int,Entity_Name", "9,Singapore");

            var (status, body) = Login("GetMappedEntities",
                "<MappedEntitiesRequest " + Dc + "><a:EntityID>9</a:EntityID><a:LoginUserID>admin</a:LoginUserID><a:MappedCSVEntityList></a:MappedCSVEntityList><a:Role>SupAdm</a:Role></MappedEntitiesRequest>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Code>9<", body);
            Assert.Contains("Value>Singapore<", body);
            Assert.Contains("Member_Type = 'SELA' AND Member_ID = @UserID", _b.SqlOutput);
        }

        [Fact]
        public void GetBusinessDate_AnswersTheEntityBusinessDateOfTheProcedure()
        {
            _b.Settings("EnableTimeZone,Y,12,N", "UseStoredProcedureForTimezone,Y,12,N");
            _b.Rows("USP_GetEntityBusinessDate", "BusinessDate,LocalDateTime", "14-Mar-2026,14-Mar-2026 10:00:00");

            var (status, body) = Login("GetBusinessDate", "<EntityID>12</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetBusinessDateResult>14-Mar-2026<", body);
            Assert.Contains("USP_GetEntityBusinessDate @EntityId=12", _b.SqlOutput);
        }
    }
}
