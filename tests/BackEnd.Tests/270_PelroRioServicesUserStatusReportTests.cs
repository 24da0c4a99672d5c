/*
 * Drives the user status report operations of the hosted back end over SOAP. Each test sets up
 * rows or settings on the shared fixture, calls one operation through Call and checks two things:
 * the mapped answer, and the SQL text in _b.SqlOutput. That SQL text keeps growing across calls
 * within a test.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>270_PelroRioServicesUserStatusReport: the user status report (UserStatusReport), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UserStatusReportTests
    {
        /// <summary>
        /// The BackEnd collection's shared fixture, given by xUnit through the constructor; every
        /// setup, call and SQL check goes through it.
        /// </summary>
        private readonly BackEndFixture _b;

        public UserStatusReportTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            // Sends the body to the named IUserStatusReport operation at this part's address and
            // gets back the status and the raw reply text.
            var (status, answer) = _b.Soap(_b.Address("270_PelroRioServicesUserStatusReport", "UserStatusReport"), "IUserStatusReport", operation, body);
            // Any status other than 200 fails the test at once, with the reply as the message, so
            // the callers only ever see a successful answer.
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        private static string Report(string flag, string check, string search, string entity, string statuses, string selected, string role)
        {
            // The request elements always go in this order, and LoginId is always ops. The entity
            // and status values pass through as comma-separated text such as 3,4.
            return "<FlagUserOrGroup>" + flag + "</FlagUserOrGroup><FlagCheckListChecked>" + check + "</FlagCheckListChecked><strSearch>" + search
                + "</strSearch><I_EntityId>" + entity + "</I_EntityId><I_UserStatus>" + statuses + "</I_UserStatus><SelectedEntityID>" + selected
                + "</SelectedEntityID><LoginId>ops</LoginId><sRole>" + role + "</sRole>";
        }

        [Fact]
        public void DB_GetUserIDStatusData_MapsTheStatuses()
        {
            _b.Rows("StatusMaster", "StatusCode,StatusDescription", "E,Existing");

            string body = Call("DB_GetUserIDStatusData", "");

            Assert.Contains(":StatusCode>E<", body);
            Assert.Contains(":StatusDescription>Existing<", body);
            // The status lookup filters on these four descriptions in its own SQL, whatever rows
            // are set up, so the assert checks the literal statement text.
            Assert.Contains("where Status_Description in('Brand New User','Deactivated','Existing','New')", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_UserStatus_ReportData_ForTheSystemAdminTakesEveryEntityOnlyWhenTheSettingSaysAll()
        {
            _b.Rows("Entity_Member_Map", "Entity_ID,Entity_Name", "11,Alpha", "12,Beta");
            // With the system-level access setting ALL, the admin's query lists every
            // Entity_Member_Map id inline (11 and 12) instead of the 3,4 it was given.
            _b.Settings("LSS_LSSRPT_ACCESS_TYPE_SYSTEM_LEVEL,ALL,0,");
            Call("DB_Get_UserStatus_ReportData", Report("User", "", "an", "3,4", "", "0", "SysAdm"));
            string all = _b.SqlOutput;
            // With the settings cleared, the same role falls back to the entities it was given,
            // one bound parameter each.
            _b.Settings();
            Call("DB_Get_UserStatus_ReportData", Report("Group", "", "TR", "3,4", "", "0", "SysAdm"));
            // The first call's text is a prefix of SqlOutput, so cutting at its length leaves only
            // the second call's SQL.
            string listed = _b.SqlOutput.Substring(all.Length);

            Assert.Contains("WHERE Login_Entity_Id IN ('11','12')", all);
            Assert.Contains("AND L_Id Like @strSearch", all);
            Assert.Contains("WHERE Login_Entity_Id IN (@SysEntityID_0,@SysEntityID_1)", listed);
            Assert.Contains("@SysEntityID_0=3 @SysEntityID_1=4", listed);
            // Flag User searches by L_Id, while flag Group searches by U_ID.
            Assert.Contains("AND U_ID Like @strSearch", listed);
        }

        /// <summary>A role other than the three (a system authorizer) with no entity chosen reads its given entities' logins and brand-new logins.</summary>
        [Fact]
        public void DB_Get_UserStatus_ReportData_ForAnotherRoleTakesTheGivenEntities()
        {
            Call("DB_Get_UserStatus_ReportData", Report("Group", "", "TR", "3", "", "0", "SysAut"));
            string sql = _b.SqlOutput;

            Assert.Contains("WHERE Login_entity_id IN (@HomeEntityID_0)", sql);
            Assert.Contains("WHERE NL_Entity_Id IN (@NLEntityID_0)", sql);
            Assert.Contains("@HomeEntityID_0=3", sql);
        }

        /// <summary>DB_GetGroup and DB_GetUserNames: the groups and the logins whose name holds the text.</summary>
        [Fact]
        public void DB_GetGroupAndDB_GetUserNames_SearchByContainedText()
        {
            _b.Rows("Login", "UId,LId", "TRADERS,ann");

            Assert.Contains(":UId>TRADERS<", Call("DB_GetGroup", "<GroupName>RAD</GroupName>"));
            Assert.Contains(":LId>ann<", Call("DB_GetUserNames", "<UserName>nn</UserName>"));
            // Both searches wrap the text in % on each side, so RAD matches TRADERS and nn matches
            // ann.
            Assert.Contains("where U_Id Like @GroupName @GroupName=%RAD%", _b.SqlOutput);
            Assert.Contains("where L_Id Like @UserName @UserName=%nn%", _b.SqlOutput);
        }
    }
}
