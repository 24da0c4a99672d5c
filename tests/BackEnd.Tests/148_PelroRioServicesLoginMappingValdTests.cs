/*
 * Drives the hosted LoginMapping SOAP service. A theory runs six read operations, each against one
 * seeded table, and checks that the seeded login and a second value come back and that the
 * expected SQL fragment was sent. A fact checks insertData twice. With the delete action, the
 * login's rows are deleted before the XML goes to the table's mapping procedure. With the add
 * action, only the mapping procedure is named.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>148_PelroRioServicesLoginMappingVald: the login mapping service (LoginMapping, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LoginMappingValdanixTests
    {
        private readonly BackEndFixture _b;

        public LoginMappingValdanixTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts one operation of ILoginMapping and returns the status as an int together with the
        /// answer text.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("148_PelroRioServicesLoginMappingVald", "LoginMapping"), "ILoginMapping", operation, body);
            return ((int)status, answer);
        }

        // GetLogins, getLoginRMMap, getLoginBookMap, getPersonalSettings, getEntityMemberMap, getApplicationAccess: each one
        // query of a login's mappings, its rows answered.
        [Theory]
        [InlineData("GetLogins", "", "Login", "L_Id,U_Id", "ann,U1", "Active=1")]
        [InlineData("getLoginRMMap", "<LoginID>ann</LoginID>", "Login_RM_Map", "LoginID,Rel_Manager_Name", "ann,Bob", "..Login_RM_Map")]
        [InlineData("getLoginBookMap", "<LoginID>ann</LoginID>", "Login_Book_Map", "LBM_LoginID,BookName", "ann,Bob", "..BookDetails")]
        [InlineData("getPersonalSettings", "<LoginID>ann</LoginID>", "PersonalSettings", "LoginName,ObjectName", "ann,Bob", "LoginName =@LoginID")]
        [InlineData("getEntityMemberMap", "<LoginID>ann</LoginID>", "Entity_Member_Map", "Member_Id,Member_Type", "ann,Bob", "Member_Id =@LoginID")]
        [InlineData("getApplicationAccess", "<LoginID>ann</LoginID><UserID>U1</UserID>", "ApplicationAccess", "L_Id,App_Id", "ann,Bob", "L_Id =@LoginID")]
        public void Reads_AnswerTheLoginsRows(string operation, string args, string table, string columns, string row, string sql)
        {
            // Seeds one row whose first value is always the login ann, under the column names that
            // operation's query reads.
            _b.Rows(table, columns, row);

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(">ann<", body);
            // Only the GetLogins row carries U1, as its U_Id. Every other row's second value is
            // Bob, so the check picks the value its own row seeded.
            Assert.Contains(row.Contains("U1") ? ">U1<" : ">Bob<", body);
            // Each case names a fragment of its own query, such as the Active=1 filter of
            // GetLogins or the parameter compared with the login.
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void InsertData_DeletesTheLoginsRowsFirstOnlyForDelete_ThenMapsTheXml()
        {
            // The XML argument is escaped so it travels as a string. The element is named
            // tableNmae because that is the name the operation reads.
            var (status, body) = Call("insertData", "<xml>&lt;rows/&gt;</xml><tableNmae>Login_RM_Map</tableNmae><mapAction>delete</mapAction><LoginID>ann</LoginID>");
            Assert.True(status == 200, body);
            string sql = _b.SqlOutput;
            Assert.Contains("..Login_RM_Map where LoginID =@LoginID", sql);
            Assert.Contains("usp_MapLRMData", sql);

            // Drops the seeded rows before the second call, which uses the add action on another
            // table.
            _b.ClearRows();
            Call("insertData", "<xml>&lt;rows/&gt;</xml><tableNmae>PersonalSettings</tableNmae><mapAction>add</mapAction><LoginID>ann</LoginID>");
            Assert.Contains("usp_MapPersonalSettingsData", _b.SqlOutput);
            Assert.DoesNotContain("delete", _b.SqlOutput);
        }
    }
}
