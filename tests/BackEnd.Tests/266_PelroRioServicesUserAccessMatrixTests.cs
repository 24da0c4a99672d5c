/*
 * Tests the 266 part's UserAccessMatrix SOAP service. Each test gives the fixture table rows,
 * calls an operation, and checks the mapped answer elements together with the SQL and parameter
 * values in the log. Where one test makes two calls, the log text taken after the first call is
 * cut off with Substring(sql.Length), so the second call's SQL is checked on its own.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>266_PelroRioServicesUserAccessMatrix: the user access matrix (UserAccessMatrix), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UserAccessMatrixTests
    {
        private readonly BackEndFixture _b;

        public UserAccessMatrixTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("266_PelroRioServicesUserAccessMatrix", "UserAccessMatrix"), "IUserAccessMatrix", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Builds the DBUserAccessMatrix body in the service's element order, always as login ops.
        /// </summary>
        private static string Matrix(string flag, string search, string entity, string selected, string role)
        {
            return "<FlagUserOrGroup>" + flag + "</FlagUserOrGroup><strSearch>" + search + "</strSearch><EntityId>" + entity
                + "</EntityId><SelectedEntityId>" + selected + "</SelectedEntityId><LoginID>ops</LoginID><sRole>" + role + "</sRole>";
        }

        [Fact]
        public void DBUserAccessMatrix_MapsTheGrantedApplicationsOfTheSelectedEntity()
        {
            // Only ann's row has Application_Access 1; bob's row with 0 must not reach the answer.
            _b.Rows("ApplicationAccess", "MenuGroup,LoginID,TitleOption,GroupID,Application_Access:int", "Deals,ann,Blotter,TRADERS,1", "Deals,bob,Pricer,TRADERS,0");

            // Group flag, search "Dea", entity 1 and selected entity 5.
            string body = Call("DBUserAccessMatrix", Matrix("Group", "Dea", "1", "5", ""));

            Assert.Contains(":GroupID>TRADERS<", body);
            Assert.Contains(":LoginID>ann<", body);
            Assert.Contains(":MenuGroup>Deals<", body);
            Assert.Contains(":TitleOption>Blotter<", body);
            Assert.DoesNotContain("bob", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND UAM.MenuGroup Like @strSearch", sql);
            // The search text goes to LIKE wrapped in percent signs, so "Dea" matches anywhere in
            // the menu group.
            Assert.Contains("@SelectedEntityID=5 @strSearch=%Dea%", sql);
        }

        [Fact]
        public void DBUserAccessMatrix_WithoutAnEntityFiltersByRoleAndAnswersNullForNoRows()
        {
            // The padded lower-case role " supadm " is expected to take the path that filters by
            // the login's SELA membership.
            string supadm = Call("DBUserAccessMatrix", Matrix("User", "an", "3", "0", " supadm "));
            string sql = _b.SqlOutput;
            Call("DBUserAccessMatrix", Matrix("ALL", "", "3", "0", "ENTADM"));
            // Only the part of the log added by the second call.
            string entadm = _b.SqlOutput.Substring(sql.Length);

            // No rows are given, so the answer holds no LoginID element.
            Assert.DoesNotContain("LoginID>", supadm);
            Assert.Contains("Member_Type = 'SELA' AND Member_Id = @LoginID", sql);
            Assert.Contains("AND UAM.LoginID Like @strSearch", sql);
            Assert.Contains("@LoginId=ops @strSearch=%an%", sql);
            Assert.Contains("@SelectedEntityID=3", entadm);
            // With flag ALL and an empty search, no LIKE filter is added, only the selected
            // entity.
            Assert.DoesNotContain("Like @strSearch", entadm);
        }

        [Fact]
        public void DB_Group_ListsSystemGroupsForAnAdminAndTheEntitysOtherwise()
        {
            _b.Rows("Users", "U_Id", "TRADERS");

            // SysAdm gets the admin role list; the call after it, as Usr, gets the other roles of
            // entity 4.
            string admin = Call("DB_Group", "<uRole>SysAdm</uRole><I_strUser>4</I_strUser>");
            string sql = _b.SqlOutput;
            string user = Call("DB_Group", "<uRole>Usr</uRole><I_strUser>4</I_strUser>");

            Assert.Contains(":U_Id>TRADERS<", admin);
            Assert.Contains(":U_Id>TRADERS<", user);
            // The expected strings keep the SQL's double spaces, so they must match that text
            // exactly.
            Assert.Contains("AND Role  IN('SysAdm','SysAut','EntAdm','EntAut','DBA')", sql);
            Assert.Contains("AND Role NOT IN('SysAdm','SysAut','EntAdm','EntAut','DBA')  AND Users_Entity_Id=@I_strUser", _b.SqlOutput.Substring(sql.Length));
            Assert.Contains("@I_strUser=4", _b.SqlOutput.Substring(sql.Length));
        }

        [Fact]
        public void DB_User_ListsTheActiveLoginsOfTheGroup()
        {
            // bob is inactive and cat belongs to SALES, so ann is the only login left for TRADERS.
            _b.Rows("LOGIN", "U_Id,L_Id,Active:int", "TRADERS,ann,1", "TRADERS,bob,0", "SALES,cat,1");

            // The group is sent padded with spaces and must still match TRADERS.
            string body = Call("DB_User", "<group> TRADERS </group>");

            Assert.Contains(":L_Id>ann<", body);
            Assert.Contains(":U_Id>TRADERS<", body);
            Assert.DoesNotContain("bob", body);
            Assert.DoesNotContain("cat", body);
        }

        /// <summary>DB_GetGroup and DB_GetUserNames: the menu groups and the logins whose name holds the text.</summary>
        [Fact]
        public void DB_GetGroupAndDB_GetUserNames_SearchByContainedText()
        {
            _b.Rows("Registeration", "App_Misc1", "Deals");
            _b.Rows("Login", "L_Id", "ann");

            // Both searches use fragments from inside the names and are wrapped in percent signs,
            // as the SQL checks below show.
            Assert.Contains(":App_Misc1>Deals<", Call("DB_GetGroup", "<MenuGroup>eal</MenuGroup>"));
            Assert.Contains(":L_Id>ann<", Call("DB_GetUserNames", "<UserName>nn</UserName>"));
            Assert.Contains("where App_Misc1 Like @MenuGroup @MenuGroup=%eal%", _b.SqlOutput);
            Assert.Contains("where L_Id Like @UserName @UserName=%nn%", _b.SqlOutput);
        }
    }
}
