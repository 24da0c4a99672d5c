/*
 * Drives the application access SOAP endpoint through the shared back-end fixture. Each test seeds
 * result rows under a table or procedure name, makes one or more calls, and then checks both the
 * SOAP answer and the SQL text the fixture recorded.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>185_PelroRioServicesApplicationAcces: the application access service (ApplicationAccess, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ApplicationAccessTests
    {
        private readonly BackEndFixture _b;

        public ApplicationAccessTests(BackEndFixture b)
        {
            _b = b;
            // xUnit builds a new instance for every test, so seeded rows are cleared before each
            // test while the collection's one fixture is shared.
            _b.ClearRows();
        }

        /// <summary>
        /// Posts one operation of the IApplicationAccess contract to the service's
        /// ApplicationAccess endpoint. Any status other than 200 fails the test, with the returned
        /// body (a fault, for example) as the failure message.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("185_PelroRioServicesApplicationAcces", "ApplicationAccess"), "IApplicationAccess", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>DB_Get_Accessible_Application_USer and DB_Get_Accessible_Application_USerGroup: a login's and group's applications, from their procedures.</summary>
        [Theory]
        [InlineData("DB_Get_Accessible_Application_USer")]
        [InlineData("DB_Get_Accessible_Application_USerGroup")]
        public void AccessibleApplications_MapTheProceduresRows(string operation)
        {
            // The date column carries a datetime type suffix, so the date-only value must come
            // back as an XML datetime at midnight, as the second assertion expects.
            _b.Rows("USP_" + operation, "App_Id,App_Name,Registeration_Date:datetime,Page_Group_Name", "A7,Blotter,2026-01-02,Dealers");

            string body = Call(operation, "<LoginID>ops</LoginID><GroupID>G1</GroupID>");

            Assert.Contains("App_Name>Blotter<", body);
            Assert.Contains("Registeration_Date>2026-01-02T00:00:00<", body);
            // Both theory cases send LoginID and GroupID, and the recorded call is expected to
            // pass both, whichever of the two procedures is named.
            Assert.Contains("USP_" + operation + " @LoginID=ops @GroupID=G1", _b.SqlOutput);
        }

        [Fact]
        public void InsertAccessibleApplicationUser_SendsTheMapping()
        {
            string body = Call("DB_Insert_AccessibleApplicationUSer",
                "<strApplicationAccess>1</strApplicationAccess><App_name>Blotter</App_name><strUID>L9</strUID><strLoginID>ops</strLoginID><StrPageGroupName>Dealers</StrPageGroupName>");

            Assert.Contains(">true<", body);
            // The two identifiers cross over: strUID (L9) is expected as @Login_Id, while
            // strLoginID (ops) is expected as @U_Id.
            Assert.Contains("USP_INSERT_Login_Page_Group_Mapping @App_Name=Blotter @U_Id=ops @Login_Id=L9 @Page_Group_Name=Dealers @Application_Access=1", _b.SqlOutput);
        }

        [Fact]
        public void InsertAccessibleApplicationUserGroup_SendsTheGroupWithTheUserQuotesDoubled()
        {
            string body = Call("DB_Insert_AccessibleApplicationUSerGroup",
                "<AppID>A7</AppID><AppName>Blotter</AppName><PageGroupName>Dealers</PageGroupName><Menu_Sequence>2</Menu_Sequence>"
                + "<Application_Sequence>3</Application_Sequence><Active_YN>Y</Active_YN><AppUser>o'neil</AppUser><I_Date>2026-12-14</I_Date>");

            Assert.Contains(">true<", body);
            // Only the user name holds an apostrophe, and it is expected doubled ("o'neil" becomes
            // "o''neil"). Every other value passes through unchanged.
            Assert.Contains("USP_INSERT_Page_Group_Details @App_Id=A7 @App_Name=Blotter @Page_Group_Name=Dealers @Menu_Sequence=2 @Application_Sequence=3 @Active_YN=Y @Created_By=o''neil @Created_At=2026-12-14", _b.SqlOutput);
        }

        [Fact]
        public void MenuHeaderCaption_ListsTheRegisteredCaptions()
        {
            _b.Rows("Registeration", "App_MenuHeader_Caption", "Trading");

            Assert.Contains("App_MenuHeader_Caption>Trading<", Call("DB_Get_MenuHeader_Caption", ""));
        }

        [Theory]
        [InlineData("Trading", true)]
        [InlineData("", false)]
        public void MenuSubDetails_FiltersByTheCaptionOnlyWhenGiven(string caption, bool filtered)
        {
            _b.Rows("Registeration", "App_Name,Application_Access,App_Id", "Blotter,Y,A7");

            string body = Call("DB_Get_Menu_SubDetails", "<MenuHeader>" + caption + "</MenuHeader><LoginId>ops</LoginId>");

            Assert.Contains("APP_NAME>Blotter<", body);
            Assert.Contains("Application_Access>Y<", body);
            // With "Trading" the caption clause must appear in the SQL, and with an empty caption
            // it must not, while the seeded row comes back either way.
            Assert.Equal(filtered, _b.SqlOutput.Contains("AND App_MenuHeader_Caption=@MenuHeaderCaption"));
        }

        /// <summary>
        /// Each case gives exactly one of the login or L_ID. The clause for the given value must be
        /// sent, and the clause for the empty one must not.
        /// </summary>
        [Theory]
        [InlineData("ops", "", "AND U_id=@LoginID", "AND L_ID like")]
        [InlineData("", "L9", "AND L_ID like @L_ID", "AND U_id=")]
        public void LoginUserDetails_FiltersByWhatIsGiven(string login, string lid, string sent, string notSent)
        {
            _b.Rows("login", "u_id,L_Id", "ops,L9");

            string body = Call("DB_Get_Login_User_Details", "<LoginID>" + login + "</LoginID><L_ID>" + lid + "</L_ID>");

            Assert.Contains("L_Id>L9<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(sent, sql);
            Assert.DoesNotContain(notSent, sql);
            // In both cases L_ID is sent wrapped in percent signs, so an empty L_ID becomes
            // "@L_ID=%%" and the filter for the login case still carries it.
            Assert.Contains("@L_ID=%" + lid + "%", sql);
        }

        [Fact]
        public void DetailsLoginPageGroup_AnswersTheApplicationsAccess()
        {
            _b.Rows("Login_Page_Group_Mapping", "APP_ID,Application_Access", "A7,1");

            string body = Call("DB_Get_Details_loginpagegroup", "<APP_ID>A7</APP_ID>");

            Assert.Contains("Application_Access>1<", body);
            // The lookup is expected to filter the mapping table by the application id and answer
            // that application's access value.
            Assert.Contains("Where APP_ID= @APP_ID", _b.SqlOutput);
        }
    }
}
