/*
 * Checks two login approval reads. DB_GetGroupID takes no input and answers the rows of
 * USP_GetGroupID. DB_Get_PendingApproval_Data passes a group ID to its procedure and answers the
 * pending user rows.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>145_PelroRioServicesloginApprovals: the login approvals service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LoginApprovalsTests
    {
        private readonly BackEndFixture _b;

        public LoginApprovalsTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("145_PelroRioServicesloginApprovals", "loginApprovals"), "IloginApprovals", operation, body);
        }

        [Fact]
        public void DB_GetGroupID_AnswersTheProcedureRows()
        {
            _b.Rows("USP_GetGroupID", "Group_Id", "G7");

            var (status, body) = Call("DB_GetGroupID", "");

            Assert.True(200 == (int)status, body);
            // The procedure name appearing in SqlOutput shows the read went through
            // USP_GetGroupID.
            Assert.Contains("Group_Id>G7<", body);
            Assert.Contains("USP_GetGroupID", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_PendingApproval_Data_PassesTheGroup()
        {
            _b.Rows("USP_Get_PendingApproval_Data", "UserId,UserStatus,TableFlag", "u9,Pending,N");

            // strGroupID reaches the procedure under the name @I_GroupID.
            var (status, body) = Call("DB_Get_PendingApproval_Data", "<strGroupID>G7</strGroupID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UserId>u9<", body);
            // Status and table flag come back as plain text, the way they were seeded.
            Assert.Contains("UserStatus>Pending<", body);
            Assert.Contains("@I_GroupID=G7", _b.SqlOutput);
        }
    }
}
