/*
 * Drives the audit and login report services of part 155_PelroRio over SOAP through the shared
 * BackEnd fixture. Each test gives the fixture rows under a table or procedure name and calls one
 * or more operations through Lss or Login. It then checks fragments of the answer's XML and of the
 * SQL text the fixture records in SqlOutput. The builders Request, Req, Lgn and Wrapped assemble
 * data-contract bodies whose a: children rely on the prefix that Dc declares. The fixture is
 * shared through the BackEnd collection, so the one test that sets an access-type setting resets
 * it in a finally block, and tests that compare SQL across calls cut SqlOutput at a known point.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>155_PelroRio: the LSS report services (audit and login reports), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class LSSReportsTests
    {
        /// <summary>
        /// Both service addresses are built from this part name, so every call in the class goes to
        /// the same hosted part.
        /// </summary>
        private const string Part = "155_PelroRio";
        /// <summary>
        /// Base of the SOAP action; each helper appends its contract name and a slash before
        /// handing it to the fixture.
        /// </summary>
        private const string Ns = "http://PelroRio/Services/LSS/Reports/21/SEP/2016/";
        /// <summary>
        /// Declares the a prefix for the report data-contract namespace. It is pasted into the
        /// opening tag of every top-level request element so that the a: child elements resolve.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.LSS.Reports\"";
        private readonly BackEndFixture _b;

        public LSSReportsTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one operation to LSSReportsService and returns the HTTP status together with the
        /// raw response text; the status is left for the caller to check.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Lss(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "LSSReportsService"), "ILSSReportsService", operation, body, Ns + "ILSSReportsService/");
        }

        /// <summary>
        /// Same as Lss, but for LoginReportsService under its own contract name and action base.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Login(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "LoginReportsService"), "ILoginReportsService", operation, body, Ns + "ILoginReportsService/");
        }

        /// <summary>
        /// Example: Request("LoginProfile", "Login", 5, "GrpAdm") gives a LoginProfile element with
        /// EntityID 5, ReportMode Login and Role GrpAdm, group GRP1 and login admin, and empty
        /// dates and CSV lists. The children stay in alphabetical order, the order a data contract
        /// reads members that set no explicit Order.
        /// </summary>
        private static string Request(string element, string mode, int entity, string role)
        {
            return "<" + element + " " + Dc + "><a:CSVSelectedEntities></a:CSVSelectedEntities><a:EntityID>" + entity + "</a:EntityID><a:FromDate></a:FromDate>"
                + "<a:LoginGroupID>GRP1</a:LoginGroupID><a:LoginID>admin</a:LoginID><a:MappedEntityCSVList></a:MappedEntityCSVList>"
                + "<a:ReportMode>" + mode + "</a:ReportMode><a:Role>" + role + "</a:Role><a:ToDate></a:ToDate></" + element + ">";
        }

        [Fact]
        public void FixedAnswers_NoWatermarkAndTheDatFolderForExports()
        {
            // Both operations take an empty body, and only their fixed answers are checked, not
            // the status.
            var (_, watermark) = Lss("ShowWatermarkOnPDFReport", "");
            var (_, export) = Lss("LSSReportExportToExcelPath", "");

            Assert.Contains("ShowWatermarkOnPDFReportResult>false<", watermark);
            Assert.Contains("LSSReportExportToExcelPathResult>DAT<", export);
        }

        [Fact]
        public void GetLoginProfileData_ListsTheLoginsOfTheEntityAndLimitsAGroupAdminToItsGroups()
        {
            // The second argument is the column header and each later string is one row, so this
            // seeds a single user of group TRADERS.
            _b.Rows("Users", "Group Name,User ID,User Name", "TRADERS,jdoe,John Doe");

            var (status, body) = Lss("GetLoginProfileData", Request("LoginProfile", "Login", 5, "GrpAdm"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("GroupName>TRADERS<", body);
            Assert.Contains("UserID>jdoe<", body);
            Assert.Contains("UserName>John Doe<", body);
            // The request's EntityID 5 becomes an IN (5) filter, and for a GrpAdm role its
            // LoginGroupID GRP1 limits the rows to the groups that group admin administers.
            Assert.Contains("And Users_Entity_Id IN (5)", _b.SqlOutput);
            Assert.Contains("WHERE Group_Admin = 'GRP1'", _b.SqlOutput);
        }

        [Fact]
        public void GetAuditReportData_ReadsTheLoginAuditOfTheEntity()
        {
            // Column names may carry :int or :datetime; the answers in later tests give such
            // datetime columns back in ISO form.
            _b.Rows("AuditLogin", "ID:int,User,CreatedAt:datetime,ObjectName,KeyValue,SessionTime:datetime,SessionIP,SessionOS,DatabaseType,AppMode,AppPath,LoginName,GroupID",
                "11,jdoe,2026-02-03 09:15:00,Login,jdoe,2026-02-03 09:15:00,127.0.0.1,Linux,SQLSERVER,WEB,/lss,John Doe,TRADERS");

            var (status, body) = Lss("GetAuditReportData", Request("AuditReport", "AuditLogin", 6, "SysAdm"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("ID>11<", body);
            Assert.Contains("User>jdoe<", body);
            Assert.Contains("LoginName>John Doe<", body);
            // ReportMode AuditLogin is read as the log-in side of the audit, LogType 'I'; the
            // AuditLogout case further down gets 'O'.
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
            // Besides the seeded codes, the answer carries StatusFlag true.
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
            // For the SupAdm role, the entities are picked by the user's SELA membership, with the
            // login passed as @UserID.
            Assert.Contains("Member_Type = 'SELA' AND Member_ID = @UserID", _b.SqlOutput);
        }

        [Fact]
        public void GetBusinessDate_AnswersTheEntityBusinessDateOfTheProcedure()
        {
            // Each setting is given as name, value, entity and a fourth field. Turning on both
            // settings for entity 12 sends the business date through the stored procedure.
            _b.Settings("EnableTimeZone,Y,12,N", "UseStoredProcedureForTimezone,Y,12,N");
            _b.Rows("USP_GetEntityBusinessDate", "BusinessDate,LocalDateTime", "14-Mar-2026,14-Mar-2026 10:00:00");

            // The body is a bare EntityID element, not a data-contract wrapper.
            var (status, body) = Login("GetBusinessDate", "<EntityID>12</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetBusinessDateResult>14-Mar-2026<", body);
            Assert.Contains("USP_GetEntityBusinessDate @EntityId=12", _b.SqlOutput);
        }

        /// <summary>
        /// Example: Req("lssReportReq", "SysAdm") gives group GRP1, home entity 5, user admin, role
        /// SysAdm and SelectedEntityID 0. The optional extra goes between role and
        /// SelectedEntityID, which keeps an element such as ReportMode in alphabetical place.
        /// </summary>
        private static string Req(string element, string role, string extra = "")
        {
            return "<" + element + " " + Dc + "><a:LoggedInUserGroup>GRP1</a:LoggedInUserGroup><a:LoggedInUserHomeEntityID>5</a:LoggedInUserHomeEntityID><a:LoggedInUserID>admin</a:LoggedInUserID>"
                + "<a:LoggedInUserRole>" + role + "</a:LoggedInUserRole>" + extra + "<a:SelectedEntityID>0</a:SelectedEntityID></" + element + ">";
        }

        /// <summary>
        /// The inner text goes before the LGNRPT block and the after text follows it. The block
        /// itself always states entity 5, group GRP1, user admin and role EntAdm.
        /// </summary>
        private static string Lgn(string element, string inner = "", string after = "")
        {
            return "<" + element + " " + Dc + ">" + inner + "<a:LGNRPT><a:EntityID>5</a:EntityID><a:LoginGroupID>GRP1</a:LoginGroupID><a:LoginUserID>admin</a:LoginUserID><a:Role>EntAdm</a:Role></a:LGNRPT>" + after + "</" + element + ">";
        }

        /// <summary>
        /// Nests a SysAdm Req as a:LoginRPTRequest. Replace strips its own xmlns:a declaration,
        /// because the outer element already declares the prefix. So Wrapped("X", "") gives one X
        /// element holding a single a:LoginRPTRequest child.
        /// </summary>
        private static string Wrapped(string element, string inner, string after = "")
        {
            return "<" + element + " " + Dc + ">" + inner + Req("a:LoginRPTRequest", "SysAdm").Replace(" " + Dc, "") + after + "</" + element + ">";
        }

        /// <summary>
        /// Column header shared by the login-report tables; Jdoe is one matching row, and the
        /// branch test varies its BookName.
        /// </summary>
        private const string Logins = "LoginID,LoginName,LoginGroup,LoginGroupDesc,CreatedAt:datetime,LastLoginDate:datetime,Status,UserId,ExternalId,PrimaryPhoneNo,SecondaryPhoneNo,PrimaryEmail,SecondaryEmail,LoginADDomain,BookName";
        private const string Jdoe = "jdoe,John Doe,TRADERS,Traders,2025-01-02 08:00:00,2026-02-03 09:15:00,E,TRADERS,X1,1,2,jdoe@example.com,j@example.com,CORP,FX Book";

        [Fact]
        public void IniPaths_AnswerTheDatFolderAndTheIniFile()
        {
            var (_, dat) = Lss("GetLogFilePath", "");
            var (_, ini) = Lss("FINIQINIPATH", "");

            // In C#, "dat\\" is dat followed by a single backslash, so the log path must end with
            // a folder separator.
            Assert.Contains("dat\\</GetLogFilePathResult>", dat);
            Assert.Contains("PelroRio_INI_XML.xml</FINIQINIPATHResult>", ini);
        }

        [Fact]
        public void GetGlobalServerDate_AnswersTheServerTimeInTheReportFormat()
        {
            var (_, lss) = Lss("GetGlobalServerDate", "");
            var (_, login) = Login("GetGlobalServerDate", "");

            // Expects a two-digit day, a three-letter month with a capital first letter, a
            // four-digit year, a 12-hour time and AM or PM, from both services alike.
            Assert.Matches(@"GetGlobalServerDateResult>\d\d-[A-Z][a-z]{2}-\d{4} \d\d:\d\d:\d\d [AP]M<", lss);
            Assert.Matches(@"GetGlobalServerDateResult>\d\d-[A-Z][a-z]{2}-\d{4} \d\d:\d\d:\d\d [AP]M<", login);
            // The server time is read from the database, not from the host clock.
            Assert.Contains("SELECT GETDATE()", _b.SqlOutput);
        }

        [Fact]
        public void EnableTimeZone_AnswersTheEntitySetting()
        {
            // Only EnableTimeZone is set, for entity 14, which is the entity the call names.
            _b.Settings("EnableTimeZone,Y,14,N");

            var (_, body) = Login("EnableTimeZone", "<EntityID>14</EntityID>");

            Assert.Contains("EnableTimeZoneResult>Y<", body);
        }

        [Fact]
        public void ApplicationProfileByGroup_ListsTheGroupsApplications()
        {
            _b.Rows("Registeration", "Group Name,Application ID,Application Name", "TRADERS,FXD,FX Deals");

            // The same seeded rows are read through two contracts, the ApplicationProfileRequest
            // form and the lssReportReq form.
            var (status, byRequest) = Lss("GetApplicationProfileData", "<ApplicationProfileRequest " + Dc + "><a:CSVSelectedEntities></a:CSVSelectedEntities><a:EntityId>5</a:EntityId>"
                + "<a:LoginGroupID>GRP1</a:LoginGroupID><a:LoginID>admin</a:LoginID><a:MappedEntityCSVList></a:MappedEntityCSVList><a:Role>EntAdm</a:Role></ApplicationProfileRequest>");
            var (_, byReport) = Lss("Get_ApplicationProfileGroup", Req("lssReportReq", "SysAdm"));

            Assert.True(200 == (int)status, byRequest);
            Assert.Contains("ApplicationID>FXD<", byRequest);
            Assert.Contains("GroupName>TRADERS<", byRequest);
            Assert.Contains("ApplicationName>FX Deals<", byReport);
            // Only applications whose access row has New_Application_Access = 1 are listed.
            Assert.Contains("AA.New_Application_Access = 1", _b.SqlOutput);
        }

        [Fact]
        public void GetApplicationProfileData_KeepsAHomeEntityAdminToItsEntityWhenSeveralAreSelected()
        {
            // Sets HOME_ENTITY access at application level for entity 5.
            _b.Settings("LSS_LSSRPT_ACCESS_TYPE_APPLICATION_LEVEL,HOME_ENTITY,5,");
            try
            {
                var (status, body) = Lss("GetApplicationProfileData", "<ApplicationProfileRequest " + Dc + "><a:CSVSelectedEntities>5,9</a:CSVSelectedEntities><a:EntityId>5</a:EntityId>"
                    + "<a:LoginGroupID>GRP1</a:LoginGroupID><a:LoginID>admin</a:LoginID><a:MappedEntityCSVList></a:MappedEntityCSVList><a:Role>EntAdm</a:Role></ApplicationProfileRequest>");

                Assert.True(200 == (int)status, body);
                // Although CSVSelectedEntities lists 5,9, the EntAdm request is cut back to its
                // own entity, so '5' alone stays in the IN list.
                Assert.Contains("U.Users_Entity_Id IN ( '5' )", _b.SqlOutput);
            }
            finally
            {
                // Settings with no arguments runs in finally, so the access-type setting is not
                // left on the shared fixture even when an assert fails.
                _b.Settings();
            }
        }

        [Fact]
        public void ApplicationProfileByLogin_ListsTheLoginsApplications()
        {
            _b.Rows("ApplicationAccess", "Login Name,Application Name,GroupID", "jdoe,FX Deals,TRADERS");

            var (status, byRequest) = Lss("GetApplicationProfileName", "<AppProfileName " + Dc + "><a:CSVSelectedEntities></a:CSVSelectedEntities><a:EntityId>5</a:EntityId>"
                + "<a:LoginGroupID>GRP1</a:LoginGroupID><a:LoginID>admin</a:LoginID><a:MappedEntityCSVList></a:MappedEntityCSVList><a:Role>GrpAdm</a:Role></AppProfileName>");
            var (_, byReport) = Lss("Get_ApplicationProfileUser", Req("lssReportReq", "SysAdm"));

            Assert.True(200 == (int)status, byRequest);
            Assert.Contains("LoginName>jdoe<", byRequest);
            Assert.Contains("ApplicationName>FX Deals<", byReport);
            Assert.Contains("GroupID>TRADERS<", byReport);
            // The GrpAdm request gets the Group_Admin filter for its LoginGroupID GRP1.
            Assert.Contains("WHERE Group_Admin = 'GRP1'", _b.SqlOutput);
            // The SysAdm report call puts its role text at the head of an entity_name IN list.
            Assert.Contains("entity_name IN ('SysAdm'", _b.SqlOutput);
        }

        [Fact]
        public void Get_ApplicationProfileUser_LimitsAGroupAdminWithNoSelectedEntityToItsEntity()
        {
            // No rows are seeded, because only the SQL matters here. With SelectedEntityID 0, a
            // GrpAdm is limited to its own entity through @EntityID.
            var (status, body) = Lss("Get_ApplicationProfileUser", Req("lssReportReq", "GrpAdm"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Login_Entity_Id IN ( @EntityID )", _b.SqlOutput);
        }

        [Fact]
        public void GetAuditStatsReportData_ReadsTheLoginAuditWithTheLoginOfEachEntry()
        {
            _b.Rows("AuditLogin", "ID:int,User,LoginName,GroupID,CreatedAt:datetime,ObjectName,KeyValue,SessionTime:datetime,SessionIP,SessionOS,DatabaseType,AppMode,AppPath",
                "12,jdoe,John Doe,TRADERS,2026-02-03 09:15:00,Login,jdoe,2026-02-03 09:15:00,127.0.0.1,Linux,SQLSERVER,WEB,/lss");

            // The extra ReportMode AuditLogout picks the log-out side, so the SQL filters LogType
            // 'O'. The SupAdm role adds the SELA membership check on @LoginUserID.
            var (status, body) = Lss("GetAuditStatsReportData", Req("AuditStatsData", "SupAdm", "<a:ReportMode>AuditLogout</a:ReportMode>"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("LoginName>John Doe<", body);
            Assert.Contains("User>jdoe<", body);
            Assert.Contains("WHERE LogType = 'O'", _b.SqlOutput);
            Assert.Contains("Member_Type = 'SELA' AND Member_Id = @LoginUserID", _b.SqlOutput);
        }

        [Fact]
        public void UserIdReports_ShapeTheLoginsOfTheEntity()
        {
            // One seeded table feeds the active, inactive and combined operations, so the loop
            // checks the same row in all three answers.
            _b.Rows("login", Logins, Jdoe);

            var (status, active) = Login("GetUserIDReportData", "<LoginReportRequest " + Dc + "><a:EntityID>5</a:EntityID><a:LoginUserID>admin</a:LoginUserID><a:Role>EntAdm</a:Role></LoginReportRequest>");
            var (_, inactive) = Login("GetInActiveUserIDReportData", "<LoginReportRequest " + Dc + "><a:EntityID>5</a:EntityID><a:LoginUserID>admin</a:LoginUserID><a:Role>EntAdm</a:Role></LoginReportRequest>");
            var (_, report) = Login("Get_ActiveINActiveLoginReport", Wrapped("ActiveLoginReq", "", "<a:activeFlag>true</a:activeFlag>"));

            Assert.True(200 == (int)status, active);
            foreach (string body in new[] { active, inactive, report })
            {
                Assert.Contains("LoginID>jdoe<", body);
                Assert.Contains("PrimaryEmail>jdoe@example.com<", body);
                // The datetime column comes back in ISO form, with a T between date and time.
                Assert.Contains("LastLoginDate>2026-02-03T09:15:00<", body);
            }
        }

        [Fact]
        public void GetUserStatusReportData_FiltersTheSelectedStatuses()
        {
            _b.Rows("login", "Login_ID,Login_Name,LoginGroup,Login_Status,Activated", "jdoe,John Doe,TRADERS,Existing,YES");

            // SelectedStatusList sits after the LGNRPT block, because of the alphabetical order of
            // the contract's members.
            var (status, body) = Login("GetUserStatusReportData", Lgn("UserStatusReportRequest", "", "<a:SelectedStatusList>E,D</a:SelectedStatusList>"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Login_Status>Existing<", body);
            // Each CSV status gets its own numbered parameter: E becomes @Status0 and D becomes
            // @Status1, which the next line confirms.
            Assert.Contains("L_Status In (@Status0,@Status1)", _b.SqlOutput);
            Assert.Contains("@Status1=D", _b.SqlOutput);
        }

        [Fact]
        public void PasswordAuditReports_PairTheOldAndNewLoginEntries()
        {
            // One row carries both OldAuditID 70 and NewAuditID 71; the queries pair an old and a
            // new log entry per change.
            _b.Rows("Login_Log", "LoginGroup,LoginID,AuditActionAt:datetime,AuditActionBy,AuditSequenceNo:int,OldAuditID:int,NewAuditID:int", "TRADERS,jdoe,2026-02-03 09:15:00,admin,3,70,71");

            var (status, trail) = Login("GetPasswordAuditTrailData", Lgn("PasswordReportRequest"));
            var (_, reset) = Login("Get_PasswordResetAuditReport", Req("PasswordReportRequest", "SysAdm"));

            Assert.True(200 == (int)status, trail);
            Assert.Contains("NewAuditID>71<", trail);
            Assert.Contains("OldAuditID>70<", reset);
            Assert.Contains("AuditSequenceNo>3<", reset);
            // A password change is found by comparing Misc4 between the old (LLO) and new (LLN)
            // entries.
            Assert.Contains("LLO.Misc4 <> LLN.Misc4", _b.SqlOutput);
        }

        [Fact]
        public void DormantIdsAndLoginList_ReadTheUsersLogins()
        {
            _b.Rows("users", "LoginID,LoginName,Group,UserRole,CreatedAt,LastLoginDate,CurrLoginName,CurrPeriod", "jdoe,John Doe,TRADERS,Dealer,2025-01-02 08:00:00,2026-02-03 09:15:00,admin,For the Period");

            var (status, dormant) = Login("GetUserDorminantIDsData", Lgn("UserDorminantRequest"));
            var (_, list) = Login("GetLoginList", Wrapped("LoginUsersRequest", ""));

            Assert.True(200 == (int)status, dormant);
            Assert.Contains("LastLoginDate>2026-02-03T09:15:00<", dormant);
            Assert.Contains("CurrPeriod>For the Period<", dormant);
            Assert.Contains("UserRole>Dealer<", list);
            Assert.Contains("CreatedAt>2025-01-02T08:00:00<", list);
        }

        [Fact]
        public void GetUserDorminantIDsData_AllFlags_TheUnauthorizedLoginsGiveTheirNameAndGroupInTheUnionsColumns()
        {
            // The answer is ignored, and only the SQL of the AllFlags branch is inspected.
            Login("GetUserDorminantIDsData", Lgn("UserDorminantRequest", "<a:AllFlags>true</a:AllFlags>"));

            // The union's columns are named by its first member: LoginID, LoginName (host), Group (U_ID), UserRole.
            string sql = _b.SqlOutput.Substring(_b.SqlOutput.LastIndexOf("'New User' AS UserStatus"));
            // The two expected members differ only in a space before the comma after CurrPeriod,
            // so each union member that yields Unauthorized rows is matched once.
            Assert.Contains("SELECT L.L_ID,  L.host,  L.U_ID,  U.Role,  LM.Created_at,'' AS LastLoginDate,  @UserID AS CurrLoginName,  '' AS CurrPeriod,  'Unauthorized' [Status] FROM", sql);
            Assert.Contains("SELECT L.L_ID,  L.host,  L.U_ID,  U.Role,  LM.Created_at,'' AS LastLoginDate,  @UserID AS CurrLoginName,  '' AS CurrPeriod , 'Unauthorized' [Status] FROM", sql);
            // Host must come before U_ID in every member; the swapped order would put the group
            // under LoginName and the name under Group.
            Assert.DoesNotContain("L.U_ID,  L.host", sql);
        }

        [Fact]
        public void GetDormantList_AnswersTheLoginsIdleForTheGivenDays()
        {
            _b.Rows("login", "LoginID,LoginName,GroupID,UserRole,LastLoginDate:datetime,InactiveDays:int", "jdoe,John Doe,TRADERS,Dealer,2026-01-01 09:00:00,45");

            // The day count goes in the inner part, ahead of the wrapped LoginRPTRequest.
            var (status, body) = Login("GetDormantList", Wrapped("DormantUsersRequest", "<a:InActiveDays>30</a:InActiveDays>"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("InactiveDays>45<", body);
            // The requested 30 days goes to the SQL as @InActiveDays. The seeded row with 45 idle
            // days stands for a result of that query.
            Assert.Contains("@InActiveDays=30", _b.SqlOutput);
        }

        [Fact]
        public void UserAuditReports_ByLoginAndByTime_ShapeTheLoginLog()
        {
            // Gives the system-object lookup a Login_Violation entry, so the audit queries find
            // that table.
            _b.Rows("sysobjects", "name", "Login_Violation");
            _b.Rows("Login_Log", "UpdateDateTime:datetime,UpdatedBy,ACTION,LoginID,LoginName,Group,CreatedAt:datetime,CurrPeriod", "2026-02-03 09:15:00,admin,UPDATE,jdoe,John Doe,TRADERS,2025-01-02 08:00:00,Selected Date");

            var (status, byLogin) = Login("GetUserAuditReportByLogin", Lgn("UserAuditReportByLoginRequest"));
            var (_, byTime) = Login("GetUserAuditReportByTime", Lgn("UserAuditReportByLoginRequest"));

            Assert.True(200 == (int)status, byLogin);
            Assert.Contains("ACTION>UPDATE<", byLogin);
            Assert.Contains("ACTION>UPDATE<", byTime);
            Assert.Contains("CreatedAt>2025-01-02T08:00:00<", byTime);
        }

        [Fact]
        public void Get_AuditReport_ByTimeByLogin_TakesTheReportTheFirstLetterNames()
        {
            _b.Rows("sysobjects", "name", "Login_Violation");
            _b.Rows("login", "UpdateDateTime:datetime,UpdatedBy,ACTION,LoginID,LoginName,Group,CreatedAt:datetime,CurrPeriod", "2026-02-03 09:15:00,admin,INSERT,jdoe,John Doe,TRADERS,2025-01-02 08:00:00,Selected Date");

            var (status, byLogin) = Login("Get_AuditReport_ByTimeByLogin", Wrapped("LoginIDAuditReq", "<a:BytimeORlogin>login</a:BytimeORlogin>"));
            // Saves the first call's SQL. The second call's SQL can then be taken as everything
            // beyond this length.
            string sql = _b.SqlOutput;
            var (_, byTime) = Login("Get_AuditReport_ByTimeByLogin", Wrapped("LoginIDAuditReq", "<a:BytimeORlogin>Time</a:BytimeORlogin>"));

            Assert.True(200 == (int)status, byLogin);
            Assert.Contains("ACTION>INSERT<", byLogin);
            Assert.Contains("ACTION>INSERT<", byTime);
            Assert.Contains("L.L_Id = LL.L_Id And L.U_Id = LL.U_Id", sql);
            // Only the SQL added by the Time call is searched, so the Time join is not satisfied
            // by the login call's text.
            Assert.Contains("LL.L_Id = LM.L_Id AND L.L_Id = LL.L_Id", _b.SqlOutput.Substring(sql.Length));
        }

        [Fact]
        public void ActiveLoginsByBranch_ListTheLoginsWithTheirBooks()
        {
            _b.Rows("usp_LSSReport_ActiveLoginbyGroup", Logins, Jdoe);
            // The second source gets a different BookName, so each answer shows which source it
            // was read from.
            _b.Rows("login", Logins, Jdoe.Replace("FX Book", "Rates Book"));

            // The outer LoginGroupID follows the LGNRPT block and is the group handed to the
            // procedure.
            var (status, byGroup) = Login("GetUserIDReportGroupByBranch", Lgn("UserIDReportByBranchRequest", "", "<a:LoginGroupID>GRP1</a:LoginGroupID>"));
            var (_, byBranch) = Login("Get_ActiveLoginGroupByBranch", Req("loginReportReq", "SysAdm"));

            Assert.True(200 == (int)status, byGroup);
            Assert.Contains("BookName>FX Book<", byGroup);
            Assert.Contains("BookName>Rates Book<", byBranch);
            // The procedure gets entity 5 and role EntAdm from the LGNRPT block, and GRP1 from the
            // outer LoginGroupID.
            Assert.Contains("usp_LSSReport_ActiveLoginbyGroup @EntityID=5 @UserRole=EntAdm @LoginGroupId=GRP1", _b.SqlOutput);
        }

        [Fact]
        public void SignOnReports_ShapeTheLoginViolations()
        {
            _b.Rows("sysobjects", "name", "Login_Violation");
            _b.Rows("login_Violation", "LoginID,LoginName,SystemName,ExternalID,EntityName,GroupID,UserGroupName,LoginStatus,ActionDateTime:datetime,Action,Attempt:int,IPAddress",
                "jdoe,John Doe,WS01,X1,Singapore,TRADERS,Traders,Active,2026-02-03 09:15:00,Login Successful,1,10.0.0.7");

            // The same violation rows are read by the LGNRPT form and the wrapped form of the
            // sign-on report.
            var (status, successful) = Login("GetSignOnSuccessfulData", Lgn("SignOnSuccessfulRequest", "<a:IsSignOnSuccessful>true</a:IsSignOnSuccessful>"));
            var (_, report) = Login("Get_SignOnReport", Wrapped("SignOnSuccessfulRequest", "<a:IsSigonOnSuccessful>true</a:IsSigonOnSuccessful>"));

            Assert.True(200 == (int)status, successful);
            Assert.Contains("IPAddress>10.0.0.7<", successful);
            Assert.Contains("SystemName>WS01<", report);
            Assert.Contains("Attempt>1<", report);
            // The successful case compares the action text in upper case with Login Successful.
            Assert.Contains("Upper('Login Successful')", _b.SqlOutput);
        }

        [Fact]
        public void GetEntitiesOnRoleBasis_ListsTheEntitiesTheRoleSees()
        {
            _b.Rows("Entity_Master", "entity_id:int,entity_name", "9,Singapore");

            var (status, body) = Login("GetEntitiesOnRoleBasis", "<EntityDDLRequest " + Dc + "><a:LoggedInUserHomeEntityID>5</a:LoggedInUserHomeEntityID><a:LoggedInUserID>admin</a:LoggedInUserID><a:LoggedInUserRole>SysAdm</a:LoggedInUserRole></EntityDDLRequest>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Entity_ID>9<", body);
            Assert.Contains("Entity_Name>Singapore<", body);
            // For SysAdm, the role text heads the entity_code IN list of the entity query.
            Assert.Contains("entity_code IN ( 'SysAdm'", _b.SqlOutput);
        }
    }
}
