/*
 * Drives the hosted LoginWrapper REST service with JSON posts. This service sits over the LSS
 * services and reaches the same tables and procedures. The constructor seeds the identity and
 * audit-counter rows that audits read, and Post fails the test on any status other than 200. The
 * tests cover user creation, verification, one-time passwords within their validity period, logon,
 * logout, authorisation and password override, checking the JSON answer and the SQL text the
 * service sent. Login rows are encrypted with the library's own class, so the stored password is
 * one the service can compare.
 */
using System;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>150_PelroRioServicesLoginWrapperAPI: the login wrapper (LoginWrapper, REST over 153's LSS services), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LoginWrapperTests
    {
        private readonly BackEndFixture _b;

        public LoginWrapperTests(BackEndFixture b)
        {
            _b = b;
            // Audits ask whether their ID column is an identity column; 1 answers yes.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // The Login and NewLogin audit trails number their rows from the largest sequence so
            // far. A count of 0 lets the first row follow it.
            _b.Rows("Login_Log", "Cnt:int", "0");
            _b.Rows("NewLogin_Log", "Cnt:int", "0");
        }

        private string Post(string operation, string json)
        {
            // Appends the operation to the service's base address as a path segment. Every caller
            // then gets the body only after the 200 check has passed.
            var (status, body) = _b.PostJson(_b.Address("150_PelroRioServicesLoginWrapperAPI", "LoginWrapper") + "/" + operation, json);
            Assert.True(200 == (int)status, body);
            return body;
        }

        /// <summary>
        /// Audit block shared by the requests. Its client IP is the value the OverridePassword
        /// audit is expected to carry.
        /// </summary>
        private const string Audit = "{\"ClientIP\":\"10.1.1.1\",\"ClientMachineName\":\"host1\",\"ApplicationMode\":\"Web\",\"AuditActionBy\":\"admin\",\"AuditUserHomeEntityID\":1,\"AuditUserRole\":\"SysAut\"}";

        [Fact]
        public void CreateLoginID_RefusesAnExistingUser()
        {
            // An existing NewLogin row for jdoe makes the create request answer Status 2, with the
            // user named in the message.
            _b.Rows("NewLogin", "L_ID", "jdoe");

            string body = Post("CreateLoginID", "{\"pelroRioUserInfoDTO\":{\"UserID\":\"jdoe\",\"GroupID\":\"GRP1\",\"UserPassword\":\"Kite42x\"},\"pelroRioAuditRequest\":" + Audit + "}");

            Assert.Contains("\"Status\":2", body);
            Assert.Contains("User [jdoe] already exists!", body);
        }

        [Fact]
        public void VerifyUser_NamesTheLoginStatus()
        {
            // Three logins with statuses E, D and N, each with its own e-mail.
            _b.Rows("Login", "L_Status,l_id,Primary_Email_Address", "E,jdoe,j@x.com", "D,ann,a@x.com", "N,bob,b@x.com");

            // The answers name status E as an active user, D as a deactivated user (Status false)
            // and N as a new user.
            Assert.Contains("{\"Status\":true,\"StatusMessage\":\"Active User!\"}", Post("VerifyUser", "{\"verifyUserRequest\":{\"UserID\":\"jdoe\",\"EmailID\":\"j@x.com\"}}"));
            Assert.Contains("\"Status\":false,\"StatusMessage\":\"Deactivated User!\"", Post("VerifyUser", "{\"verifyUserRequest\":{\"UserID\":\"ann\",\"EmailID\":\"a@x.com\"}}"));
            Assert.Contains("\"Status\":true,\"StatusMessage\":\"New User!\"", Post("VerifyUser", "{\"verifyUserRequest\":{\"UserID\":\"bob\",\"EmailID\":\"b@x.com\"}}"));
            // This call pairs jdoe with another login's e-mail, so the lookup on both values
            // together finds nothing.
            Assert.Contains("User does not exists!", Post("VerifyUser", "{\"verifyUserRequest\":{\"UserID\":\"jdoe\",\"EmailID\":\"a@x.com\"}}"));
        }

        /// <summary>
        /// Local time minus the given number of seconds, written to whole seconds in the form the
        /// seeded datetime columns take. For example, Ago(30) is half a minute before the call.
        /// </summary>
        private static string Ago(int seconds)
        {
            return DateTime.Now.AddSeconds(-seconds).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private string CheckOTP(string user, string otp)
        {
            // Builds the JSON by concatenation, so the user and OTP values must not contain
            // quotes.
            return Post("IsValidOTP", "{\"UserID\":\"" + user + "\",\"OTP\":\"" + otp + "\"}");
        }

        [Fact]
        public void IsValidOTP_ChecksTheLatestOTPWithinTheConfiguredPeriod()
        {
            // jdoe's OTP is 30 s old and ann's is 300 s old. The configured period is 120 s.
            _b.Rows("LoginTwoStepAuthentication", "L_ID,OneTimePassword,OTPGeneratedAt:datetime", "jdoe,123456," + Ago(30), "ann,654321," + Ago(300));
            _b.Rows("Config_Settings", "Default_Value", "120");

            // jdoe's OTP is right and 30 s is within 120 s: SUCCESS. A wrong OTP: UNMATCH. ann's
            // 300 s is past 120 s: EXPIRED. zed has no row: INVALID.
            Assert.Equal("\"SUCCESS\"", CheckOTP("jdoe", "123456"));
            Assert.Equal("\"UNMATCH\"", CheckOTP("jdoe", "000000"));
            Assert.Equal("\"EXPIRED\"", CheckOTP("ann", "654321"));
            Assert.Equal("\"INVALID\"", CheckOTP("zed", "654321"));
            // A period of 600 s keeps ann's OTP valid.
            _b.Rows("Config_Settings", "Default_Value", "600");
            Assert.Equal("\"SUCCESS\"", CheckOTP("ann", "654321"));
        }

        /// <summary>
        /// OTP request for jdoe of GRP1 in entity 1, delivered by e-mail.
        /// </summary>
        private const string OTPRequest = "{\"GroupID\":\"GRP1\",\"EntityID\":\"1\",\"UserID\":\"jdoe\",\"IPAddress\":\"127.0.0.1\",\"AuthMethod\":\"EMAIL\"}";

        [Fact]
        public void GenerateOTP_MailsTheOTPWithoutAnsweringIt()
        {
            // A login 600 s ago, and an OTP 111111 generated 300 s ago for the same session. With
            // a 600 s period that OTP is still current.
            _b.Rows("LoginDetails", "Login_ID,Login_Time:datetime", "jdoe," + Ago(600));
            _b.Rows("LoginTwoStepAuthentication", "L_ID,U_ID,Entity_ID,LoginTime:datetime,OneTimePassword,OTPGeneratedAt:datetime,IPAddress", "jdoe,GRP1,1," + Ago(600) + ",111111," + Ago(300) + ",127.0.0.1");
            _b.Rows("Config_Settings", "Default_Value", "600");

            // Within the configured period the stored OTP is mailed again.
            Assert.Contains("\"OneTimePassword\":\"\"", Post("GenerateOTP", OTPRequest));
            // The resend goes through the mail procedure with the stored OTP as its token, while
            // the JSON answer leaves OneTimePassword empty.
            Assert.Contains("EXEC Email_Insert_CSP @loginid=jdoe @ENS_DealType=NONSTANDARDREFERANCE @ENS_Action_Name=SendOTP @DealId=100 @tokenID=111111 @Misc=Misc", _b.SqlOutput);

            // Past the default period (120 s) a new one is stored, and mailed.
            _b.ClearRows();
            // Reseeds the same login and OTP rows without Config_Settings. The OTP's 300 s age is
            // now past the 120 s default.
            _b.Rows("LoginDetails", "Login_ID,Login_Time:datetime", "jdoe," + Ago(600));
            _b.Rows("LoginTwoStepAuthentication", "L_ID,U_ID,Entity_ID,LoginTime:datetime,OneTimePassword,OTPGeneratedAt:datetime,IPAddress", "jdoe,GRP1,1," + Ago(600) + ",111111," + Ago(300) + ",127.0.0.1");
            Assert.Contains("\"OneTimePassword\":\"\"", Post("GenerateOTP", OTPRequest));
            // Captures the digits written as @OneTimePassword on the UPDATE of
            // LoginTwoStepAuthentication. [^\n] keeps the match on that one line of the SQL
            // output.
            var stored = System.Text.RegularExpressions.Regex.Match(_b.SqlOutput, "UPDATE [^\n]*LoginTwoStepAuthentication[^\n]*@OneTimePassword=(\\d+)");
            Assert.True(stored.Success, _b.SqlOutput);
            Assert.NotEqual("111111", stored.Groups[1].Value);
            // The new OTP must be the mailed token. The trailing space stops a longer number that
            // merely starts with it from matching.
            Assert.Contains("@tokenID=" + stored.Groups[1].Value + " ", _b.SqlOutput);
        }

        private string Login(string password)
        {
            // Logon request for jdoe with the given password, from the local machine.
            return Post("UserLogin", "{\"pelroRioLogonRequest\":{\"InputUserID\":\"jdoe\",\"InputPassword\":\"" + password + "\",\"LSSClientMachineIP\":\"127.0.0.1\"}}");
        }

        [Fact]
        public void UserLogin_RefusesABlankPassword_AndAnswersTheLogonsFault()
        {
            // A single space counts as blank. The JSON answer escapes the slash, and the refusal
            // comes before the login-info procedure is run.
            Assert.Contains("\"StatusMessage\":\"User ID\\/ Password is blank.\"", Login(" "));
            Assert.DoesNotContain("PELRORIO_GET_LOGIN_INFO", _b.SqlOutput);

            // Without a licence the logon faults: its message is answered with an empty profile, and no e-mail address is read.
            _b.Settings();
            // Header only, no rows: there is no licence key.
            _b.Rows("LicenseKey", "Misc1,Misc2");
            // The login-info procedure gives jdoe home entity 7 and the Application role.
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "7,Main,M,jdoe,H,Application,GRP1");
            string body = Login("Kite42x");
            Assert.Contains("\"WLoginUserInfo\":{\"PelroRioUserRole\":null", body);
            Assert.DoesNotContain("\"StatusMessage\":null", body);
            string sql = _b.SqlOutput;
            // The logon got as far as reading the login info before the licence refused it.
            Assert.Contains("EXEC PELRORIO_GET_LOGIN_INFO @prmLoginID=jdoe", sql);
            Assert.DoesNotContain("Primary_Email_Address", sql);
        }

        [Fact]
        public void UserLogOut_WritesTheLogoutAndArchivesTheSession()
        {
            _b.Settings();

            // Logout of jdoe of GRP1 with session token TOK1, audited with the shared Audit block.
            string body = Post("UserLogOut", "{\"pelroRioLogoutRequest\":{\"UserID\":\"jdoe\",\"UserGroupID\":\"GRP1\",\"UserHomeEntityID\":1,\"UserSessionToken\":\"TOK1\",\"AuditInfo\":" + Audit + "}}");

            Assert.Contains("\"LoggedOut\":true", body);
            string sql = _b.SqlOutput;
            // The logout row is located by login and by the group ID, which the service passes as
            // @User_Name.
            Assert.Contains("WHERE Login_ID = @Login_ID And User_Name = @User_Name @Login_ID=jdoe @User_Name=GRP1", sql);
            // The session's security data is archived by its token.
            Assert.Contains("EXEC PelroRio_Archive_User_Application_Security_Data @UserToken=TOK1", sql);
        }

        /// <summary>
        /// The 19 columns of a seeded Login row. ":bit" and ":int" type a column; the rest are
        /// text.
        /// </summary>
        private const string LoginHeader = "Password_2,L_Id,U_Id,L_Status,Active:bit,Delete_Access:bit,Insert_Access:bit,Select_Access:bit,Update_Access:bit,Printer:bit,L_Password_Changed,L_Password_Expiry,Misc1,Misc2,Misc3,Misc4,Host,IP_Address,Login_Entity_Id:int";
        /// <summary>
        /// jdoe in GRP1 with the encrypted password Kite42x, status E, active, select access only,
        /// host, IP and entity 1. The password is encrypted once, when the class is first used.
        /// </summary>
        private static readonly string LoginRow = new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ENCRYPT_DECRYPT().Encrypt("Kite42x") + ",jdoe,GRP1,E,1,0,0,1,0,0,,,,,,,host1,127.0.0.1,1";

        [Fact]
        public void AuthoriseLoginID_AuthorisesAndEnablesTheLogin()
        {
            // The stand-in answers the group query from its first FROM, the login count's sub-query on Login.
            _b.Rows("Login", LoginHeader + ",L_Status_Reason,Group,Group Id,Status,Name,Role,Entity Id:int,UserLoginCount:int", LoginRow + ",Deactivation requested (idle) (by maker1),E,GRP1,E,Group one,EntAdm,1,1");
            // A Users row for the group with status E.
            _b.Rows("Users", "U_Status", "E");

            // AuthoriseFlag false, with both table flags E, for jdoe of GRP1 in entity 1.
            string body = Post("AuthoriseLoginID", "{\"authorisePelroRioUserRequest\":{\"UserID\":\"jdoe\",\"GroupID\":\"GRP1\",\"UserHomeEntityID\":1,\"GroupTableFlag\":\"E\",\"UserTableFlag\":\"E\",\"AuthoriseFlag\":false},\"pelroRioAuditRequest\":" + Audit + "}");

            Assert.Contains("\"UserID\":\"jdoe\",\"RequestProcessed\":true,\"ProcessResponseMessage\":\"User [jdoe] authorised successfully!\"", body);
            string sql = _b.SqlOutput;
            // The group's status is read from Users with the group ID; the login is then set to E.
            Assert.Contains("WHERE U_id = @U_ID),'N') L_Status @U_ID=GRP1", sql);
            Assert.Contains("Set L_Status = 'E' Where L_Id = @L_ID @L_ID=jdoe", sql);
        }

        /// <summary>A login whose authorisation fails (its group is not found) is not enabled.</summary>
        [Fact]
        public void AuthoriseLoginID_LeavesTheLoginAloneWhenNotAuthorised()
        {
            // jdoe exists in Login, but NewLogin has no groups.
            _b.Rows("Login", LoginHeader, LoginRow);
            _b.Rows("Users", "U_Status", "E");
            _b.Rows("NewLogin", "U_Id");

            // GRP9 with GroupTableFlag N is looked up among the new groups. Finding none, the
            // authorisation fails.
            string body = Post("AuthoriseLoginID", "{\"authorisePelroRioUserRequest\":{\"UserID\":\"jdoe\",\"GroupID\":\"GRP9\",\"UserHomeEntityID\":1,\"GroupTableFlag\":\"N\",\"UserTableFlag\":\"E\",\"AuthoriseFlag\":false},\"pelroRioAuditRequest\":" + Audit + "}");

            Assert.DoesNotContain("\"RequestProcessed\":true", body);
            Assert.DoesNotContain("Set L_Status = 'E'", _b.SqlOutput);
        }

        private string OverridePassword()
        {
            // Overrides jdoe's password with Rowan73, confirmed, under the session token TOK1.
            return Post("OverridePassword", "{\"passwordOverrideRequest\":{\"UserID\":\"jdoe\",\"GroupID\":\"GRP1\",\"NewPassword\":\"Rowan73\",\"ConfirmPassword\":\"Rowan73\",\"SessionSecurityToken\":\"TOK1\",\"AuditInfo\":" + Audit + "}}");
        }

        [Fact]
        public void OverridePassword_EnablesTheLoginOnlyWhenThePasswordIsWritten()
        {
            _b.Settings();
            _b.Rows("NewLogin", "U_Id,L_Id,U_Role", "GRP1,jdoe,EntAdm");
            _b.Rows("Login", LoginHeader, LoginRow);

            // With no LoginDetails row yet, TOK1 matches no session. The override is refused and
            // the login is not enabled.
            Assert.Contains("\"StatusMessage\":\"User session is not valid!\"", OverridePassword());
            Assert.DoesNotContain("Set L_Status = 'E'", _b.SqlOutput);

            // A LoginDetails row for admin, the audit's acting user, holding TOK1 in an active
            // session. This lets the second attempt through.
            _b.Rows("LoginDetails", "Login_ID,UserSecurityToken,ActiveSession:int", "admin,TOK1,1");
            string body = OverridePassword();
            Assert.Contains("{\"Status\":1,\"StatusMessage\":\"Password overridden successfully for user 'jdoe'", body);
            string sql = _b.SqlOutput;
            // A written password also enables the login.
            Assert.Contains("Set L_Status = 'E' Where L_Id = @L_ID @L_ID=jdoe", sql);
            // The audit takes the caller's client IP.
            Assert.Matches("INSERT INTO [^\n]*auditUpdate [^\n]*'WEB_PWD_OVRDE', '', '[^']*', '10.1.1.1'", sql);
        }
    }
}
