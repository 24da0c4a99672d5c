/*
 * Drives the LSS SOAP services that the back-end host opens, across administration,
 * authentication, configuration, password management, licensing, disclaimer, bulk override and job
 * contracts. Each test seeds the rows that BackEndFixture serves for named tables, views and
 * procedures through Rows and Settings. It then calls an operation through one of the helpers
 * (Call, Admin, Checker, Bulk, Licence, Logon), which build the SOAP envelope and action. It
 * checks the answer body and the SQL text in SqlOutput. A length mark taken before a call, read
 * back through Substring or OwnSql, limits a check to that call's SQL. Tests that need an INI
 * setting rewrite the INI file and reset its reader, then restore both in a finally block. Because
 * the class belongs to xUnit's BackEnd collection, it doesn't run in parallel with the other tests
 * of that collection.
 */
using System.IO;
using System.Linq;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.Util;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>153_PelroRio (with 154): the LSS services (administration, configuration, ...), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class LSSServicesTests
    {
        /// <summary>
        /// Part name of the host's 153 services. Every address below is built from it and a service
        /// name.
        /// </summary>
        private const string Part = "153_PelroRio";
        /// <summary>
        /// Namespace used by the first Call overload. The fixture receives it with the contract
        /// name and a slash appended.
        /// </summary>
        private const string Ns = "http://PelroRio/Services/LSS/09/SEP/2015/";
        private readonly BackEndFixture _b;

        public LSSServicesTests(BackEndFixture b)
        {
            _b = b;
            // The audits ask SELECT COLUMNPROPERTY(OBJECT_ID(@TableName), @FieldName, 'IsIdentity'): their ID is an identity column.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // The login audit trails number their rows from SELECT ISNULL(MAX(SequenceID),0) AS 'Cnt' FROM Login_Log (NewLogin_Log).
            _b.Rows("Login_Log", "Cnt:int", "0");
            _b.Rows("NewLogin_Log", "Cnt:int", "0");
        }

        private (System.Net.HttpStatusCode, string) Call(string service, string operation, string body)
        {
            // For service LSSConfigurationService this posts to that service's address under the
            // contract ILSSConfigurationService, passing Ns plus "ILSSConfigurationService/" as
            // the namespace.
            return _b.Soap(_b.Address(Part, service), "I" + service, operation, body, Ns + "I" + service + "/");
        }

        /// <summary>Calls an operation of a contract with its own namespace (action: namespace/contract/operation).</summary>
        private (System.Net.HttpStatusCode, string) Call(string ns, string contract, string service, string operation, string body, bool wrapped = true)
        {
            // When wrapped is true, the body goes inside an element named for the operation, with
            // the given namespace as its default. Unwrapped callers pass a body whose root element
            // they build themselves.
            string envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                + (wrapped ? "<" + operation + " xmlns=\"" + ns + "\">" + body + "</" + operation + ">" : body) + "</s:Body></s:Envelope>";
            // The SOAPAction joins the namespace without its trailing slash, the contract and the
            // operation. A namespace ending in ILSSJob/ with operation Run gives an action ending
            // ILSSJob/ILSSJob/Run. PwdNs has no trailing slash and gives the same shape.
            return _b.SoapEnvelope(_b.Address(Part, service), ns.TrimEnd('/') + "/" + contract + "/" + operation, envelope);
        }

        /// <summary>The SQL sent since the mark, less the polls of 121's execution-report worker (which any FIXEQC in the process starts, every 5 s).</summary>
        private string OwnSql(int from)
        {
            // Takes the SQL after the mark, drops the worker's poll lines, and joins the rest with
            // no line breaks. A regex can then span statements that sat on separate lines. An
            // empty result means the calls sent no SQL of their own.
            return string.Concat(_b.SqlOutput.Substring(from).Split('\n').Where(l => !l.Contains("FIXEQCExecutionReportStage"))).Trim();
        }

        [Fact]
        public void Host_OpensTheLSSServices()
        {
            // The host writes the address of each service it opens into its output. All five
            // services are checked by their built addresses.
            foreach (var service in new[] { "LSSAdministrationService", "LSSAuthenticationService", "LSSConfigurationService", "LSSPasswordManagementService", "LSSLicensingService" })
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
        }

        [Fact]
        public void GetAllDefinedRoles_ListsTheRolesOfTheGroups()
        {
            // Two Users rows with one role each; the answer should list both.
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
            // Settings take a row of name, value, entity ID and a fourth field. The same setting
            // is Y for entity 531 and N for 532.
            _b.Settings("UseDateRangeInLogonHours,Y,531,N", "UseDateRangeInLogonHours,N,532,N");

            var (_, on) = Call("LSSConfigurationService", "UseDateRangeInLogonHours", "<EntityID>531</EntityID>");
            var (_, off) = Call("LSSConfigurationService", "UseDateRangeInLogonHours", "<EntityID>532</EntityID>");

            // Y is read as true for entity 531, and N as false for 532.
            Assert.Contains("UseDateRangeInLogonHoursResult>true<", on);
            Assert.Contains("UseDateRangeInLogonHoursResult>false<", off);
        }

        [Fact]
        public void SaveLSSDisclaimer_UpdatesTheExistingDisclaimer()
        {
            // One Misc_Text row is counted (N = 1) for the existing disclaimer.
            _b.Rows("Misc_Text", "N:int", "1");

            var (status, body) = Call("http://PelroRio/Services/LSS/09/SEP/2015/ILSSDisclaimerService/", "ILSSDisclaimerService", "LSSDisclaimerService", "SaveLSSDisclaimer",
                "<DisclaimerText>Authorised use only</DisclaimerText><SavedBy>jdoe</SavedBy>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveLSSDisclaimerResult>true<", body);
            // With a disclaimer already present, the save is sent as an UPDATE.
            Assert.Contains("UPDATE ", _b.SqlOutput);
        }

        [Fact]
        public void SaveLSSDisclaimer_UpdatesOnlyTheDisclaimerRows()
        {
            _b.Rows("Misc_Text", "N:int", "1");
            // Marks the SQL output, so only the save's own statements are checked.
            int from = _b.SqlOutput.Length;

            Call("http://PelroRio/Services/LSS/09/SEP/2015/ILSSDisclaimerService/", "ILSSDisclaimerService", "LSSDisclaimerService", "SaveLSSDisclaimer",
                "<DisclaimerText>Authorised use only</DisclaimerText><SavedBy>jdoe</SavedBy>");

            // The UPDATE sets the purpose and reaches only rows with no purpose or with the
            // disclaimer's purpose. The double spaces are part of the text the service sends.
            Assert.Contains("Purpose = @PURPOSE_CODE  WHERE (ISNULL(Purpose, '') = '' OR Purpose = @PURPOSE_CODE )", OwnSql(from));
        }

        [Fact]
        public void UpdateUserLoginStatus_FindsTheLoginOfTheExternalUser()
        {
            // Login answers jdoe for the external ID lookup, so the external user counts as
            // mapped.
            _b.Rows("Login", "LoginID", "jdoe");

            var (status, body) = Call("http://PelroRio/Services/LSS/28/JUL/2017/ILSSUserLoginStatusUpdateService/", "ILSSUserLoginStatusUpdateService", "LSSUserLoginStatusUpdateService", "UpdateUserLoginStatus",
                "<UpdateRequest xmlns:a=\"http://PelroRio/DataContracts/LSS/28/JUL/2017/PelroRioUserLoginStatusUpdateRequest/\"><a:CurrentLoginStatus>E</a:CurrentLoginStatus><a:ExternalUserID>X123</a:ExternalUserID>"
                + "<a:LoginStatusChangeReason>left</a:LoginStatusChangeReason><a:PelroRioGroupID>GRP1</a:PelroRioGroupID><a:ProposedLoginStatus>D</a:ProposedLoginStatus></UpdateRequest>"
                + "<AuditRequest xmlns:a=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioAuditRequest/\"><a:ApplicationMode>Web</a:ApplicationMode><a:AuditActionBy>admin</a:AuditActionBy></AuditRequest>");

            Assert.True(200 == (int)status, body);
            // The refusal text for an unmapped external user must be absent.
            Assert.DoesNotContain("not mapped in PelroRio", body);
            Assert.Contains("FROM [Login]", _b.SqlOutput);
        }

        [Fact]
        public void GetLicenseUsageData_IsRefusedWithoutALicence()
        {
            // Header only, no rows: there is no licence key.
            _b.Rows("LicenseKey", "Misc1,Misc2");

            var (status, body) = Call("http://PelroRio/Services/LSS/01/OCT/2018/ILSSLicenseUsageReportingService/", "ILSSLicenseUsageReportingService", "LSSLicenseUsageReportingService", "GetLicenseUsageData",
                "<Request xmlns:a=\"http://PelroRio/DataContracts/LSS/01/OCT/2018/PelroRioLicenseUsageQuery/\"><a:LicensedEntityID>5</a:LicensedEntityID></Request>");

            // The refusal is a fault with HTTP 500. The service's exception log records the
            // security-info error together with its code.
            Assert.True(500 == (int)status, body);
            Assert.Contains("filling security info!. Error code = 002", System.IO.File.ReadAllText("/tmp/PelroRioLogs/PelroRioServiceException.log"));
        }

        [Fact]
        public void UpdateLicensePath_ReplacesTheLicenceKeyRow()
        {
            // An empty licence table. The update deletes the table's rows and inserts one row.
            _b.Rows("LicenseKey", "Misc1,Misc2");

            var (status, body) = Call("http://PelroRio/Services/LSS/21/SEP/2015/ILSSLicensingService/", "ILSSLicensingService", "LSSLicensingService", "UpdateLicensePath", "");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM [LicenseKey]", sql);
            // Misc1 gets the fixed value shown. Misc2 comes out empty, since the call passes no
            // path.
            Assert.Contains("(Misc1,Misc2) values(@Misc1,@Misc2) @Misc1=PelroRio @Misc2=", sql);
        }

        /// <summary>
        /// No trailing slash here; Call's TrimEnd gives the same action as it would with one.
        /// </summary>
        private const string PwdNs = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSPasswordManagementService";
        private const string AdmNs = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSAdministrationService/";
        /// <summary>
        /// The audit members are in alphabetical order, the order a DataContractSerializer expects
        /// for members with no explicit Order. Callers wrap the block in an element that binds a:
        /// to AuditNs.
        /// </summary>
        private const string Audit = "<a:ApplicationMode>Web</a:ApplicationMode><a:AuditActionBy>admin</a:AuditActionBy><a:AuditUserHomeEntityID>1</a:AuditUserHomeEntityID>"
            + "<a:AuditUserRole>SysAut</a:AuditUserRole><a:AuditUserSessionStartedAt>2026-01-02T00:00:00</a:AuditUserSessionStartedAt><a:ClientIP>127.0.0.1</a:ClientIP>";
        private const string AuditNs = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioAuditRequest/";

        /// <summary>
        /// The 19 columns of a seeded Login row. ":bit" and ":int" type a column; the rest are
        /// text.
        /// </summary>
        private const string LoginHeader = "Password_2,L_Id,U_Id,L_Status,Active:bit,Delete_Access:bit,Insert_Access:bit,Select_Access:bit,Update_Access:bit,Printer:bit,L_Password_Changed,L_Password_Expiry,Misc1,Misc2,Misc3,Misc4,Host,IP_Address,Login_Entity_Id:int";

        /// <summary>The Login row of jdoe (group GRP1, entity 1) with its stored password, status, password change date and first history value.</summary>
        private static string LoginRow(string password, string status, string changed, string history)
        {
            // Fills the columns in header order. Password_2 gets the encrypted password, then come
            // jdoe, GRP1 and the status, Active 1, select access only, the change date in
            // L_Password_Changed, an empty expiry, the history value in Misc1, three empty Misc
            // columns, the host, the IP and entity 1.
            return Enc(password) + ",jdoe,GRP1," + status + ",1,0,0,1,0,0," + changed + ",," + history + ",,,,host1,127.0.0.1,1";
        }

        private static void Has(string body, string text)
        {
            // A contains check whose failure message is the whole body, so the reason for a wrong
            // answer shows in the test output.
            Assert.True(body.Contains(text), body);
        }

        private static string Enc(string text)
        {
            // Tests compare the service's SQL with this output, so they rely on the same text
            // always encrypting to the same value.
            return new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ENCRYPT_DECRYPT().Encrypt(text);
        }

        /// <summary>The user jdoe of group GRP1, whose stored password is Kite42x and whose history holds Used9pw.</summary>
        private void UserRows()
        {
            _b.Settings();
            // NewLogin gives jdoe's group GRP1 and role EntAdm, which the password checks read.
            _b.Rows("NewLogin", "U_Id,L_Id,U_Role", "GRP1,jdoe,EntAdm");
            // The Login row holds password Kite42x, status E, an encrypted change date, and
            // Used9pw as the first history value.
            _b.Rows("Login", LoginHeader, LoginRow("Kite42x", "E", Enc("01-Jan-2026"), Enc("Used9pw")));
        }

        private string ValidatePassword(string password, string groupID = "GRP1")
        {
            // Sent unwrapped. The request element makes the service namespace the default for
            // GroupID, PasswordToValidate and UserID, and the session profile's role is SysAdm.
            var (status, body) = Call(PwdNs, "ILSSPasswordManagementService", "LSSPasswordManagementService", "IsValidPassword",
                "<w:PelroRioUserSecurityTextValidationRequest xmlns:w=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserSecurityTextValidationRequest/\" xmlns=\"" + PwdNs + "\">"
                + "<GroupID>" + groupID + "</GroupID><PasswordToValidate>" + password + "</PasswordToValidate>"
                + "<SessionUserProfile xmlns:p=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserProfile/\"><p:PelroRioUserRole>SysAdm</p:PelroRioUserRole></SessionUserProfile>"
                + "<UserID>jdoe</UserID></w:PelroRioUserSecurityTextValidationRequest>", false);
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void IsValidPassword_AcceptsAPasswordThatKeepsTheRules()
        {
            UserRows();

            // Kite42x has 7 characters, starts with a letter, holds both a digit and a letter,
            // contains neither ID, and is not in the history.
            Has(ValidatePassword("Kite42x"), "Password is valid");
            // The check reads the user from NewLogin.
            Assert.Contains("FROM NewLogin", _b.SqlOutput);
        }

        [Fact]
        public void IsValidPassword_RefusesEachBrokenRule()
        {
            UserRows();

            // 3 characters, under the minimum of 6.
            Has(ValidatePassword("Ab1"), "minimum of 6 character length and maximum of 16");
            // 17 characters, over the maximum of 16.
            Has(ValidatePassword("Abcdefgh12345678x"), "minimum of 6 character length and maximum of 16");
            // Starts with a space.
            Has(ValidatePassword(" Kite42x"), "First character can not be a space.");
            // Contains grp1, the group ID in lower case, so the match ignores case. The service
            // reports it under the UserId message.
            Has(ValidatePassword("Kgrp1x42"), "UserId is present in the Password.");
            // Contains JDOE, the login ID in upper case.
            Has(ValidatePassword("xJDOE42"), "LoginId is present in the Password.");
            // Has letters but no digit.
            Has(ValidatePassword("Kitexyz"), "Please enter atleast one digit in Password.");
            // Has digits but no letter.
            Has(ValidatePassword("9876543"), "Please enter atleast one character in password.");
            // Used9pw is the seeded history value, so reuse is refused.
            Has(ValidatePassword("Used9pw"), "Please try different password ..!");
        }

        [Fact]
        public void IsValidPassword_AcceptsAPasswordWithoutAGroupID()
        {
            UserRows();

            // An empty group ID still lets Kite42x pass every rule.
            Has(ValidatePassword("Kite42x", ""), "Password is valid");
        }

        private (System.Net.HttpStatusCode, string) CallChangePassword(string oldPassword, string newPassword, string confirm)
        {
            // Sent unwrapped, with members in alphabetical order as in Audit. The session profile
            // names jdoe of GRP1 in entity 1 as EntAdm, and VoluntaryChange is false.
            return Call(PwdNs, "ILSSPasswordManagementService", "LSSPasswordManagementService", "ChangePassword",
                "<w:PelroRioUserSecurityTextChangeRequest xmlns:w=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserSecurityTextChangeRequest/\" xmlns=\"" + PwdNs + "\">"
                + "<AuditRequest xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditRequest>"
                + "<ConfirmNewSecurity>" + confirm + "</ConfirmNewSecurity><NewSecurity>" + newPassword + "</NewSecurity><OldSecurity>" + oldPassword + "</OldSecurity>"
                + "<SessionUserProfile xmlns:p=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserProfile/\"><p:HomeEntityID>1</p:HomeEntityID><p:PelroRioGroupID>GRP1</p:PelroRioGroupID>"
                + "<p:PelroRioUserID>jdoe</p:PelroRioUserID><p:PelroRioUserRole>EntAdm</p:PelroRioUserRole></SessionUserProfile>"
                + "<VoluntaryChange>false</VoluntaryChange></w:PelroRioUserSecurityTextChangeRequest>", false);
        }

        private string ChangePassword(string oldPassword, string newPassword, string confirm)
        {
            var (status, body) = CallChangePassword(oldPassword, newPassword, confirm);
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void ChangePassword_WritesTheNewPassword()
        {
            UserRows();

            Has(ChangePassword("Kite42x", "Rowan73", "Rowan73"), "Password changed successfully!");
            // The change procedure gets the encrypted new password. The trailing space in the
            // expected text marks where that value ends.
            Assert.Contains("EXEC PELRORIO_ChangeLoginPassword @LoginID=jdoe @NewPassword=" + Enc("Rowan73") + " ", _b.SqlOutput);
        }

        [Fact]
        public void ChangePassword_RefusesABadRequestBeforeWriting()
        {
            UserRows();

            // A new password and confirmation that differ are refused. The XML answer escapes the
            // ampersand.
            Has(ChangePassword("Kite42x", "Rowan73", "Rowan74"), "New &amp; Confirm passwords are not matching");
            // New equal to old.
            Has(ChangePassword("Kite42x", "Kite42x", "Kite42x"), "Old/New Passwords are same!");
            // The new password breaks a rule: it has no digit.
            Has(ChangePassword("Kite42x", "Rowanxy", "Rowanxy"), "Please enter atleast one digit in Password.");
            // Kite99x is not the stored Kite42x.
            Has(ChangePassword("Kite99x", "Rowan73", "Rowan73"), "Invalid Old Password!");
        }

        [Fact]
        public void DormancyCheckJob_ChecksEachListedLogin()
        {
            _b.Settings();
            // The template row gives the job's log folder and the debug flag N.
            _b.Rows("TELVODEX_Template_master", "FTDP_Field10,FTDP_Debug_YN", "/tmp/PelroRioLogs,N");
            // The list procedure names one login to check: jdoe of GRP1 with status N.
            _b.Rows("USP_Get_User_List_For_Dormancy_Check", "LoginID,GroupID,LoginStatus", "jdoe,GRP1,N");
            // jdoe's Login row has status N, an old encrypted change date and no history.
            _b.Rows("Login", LoginHeader, LoginRow("Kite42x", "N", Enc("01-Jan-2020"), ""));
            // SysColumns answers the Login columns the job looks up.
            _b.Rows("SysColumns", "COLUMN_NAME", "L_Id", "U_Id", "L_Status", "L_Password_Changed");
            int from = _b.SqlOutput.Length;

            var (status, body) = Call("http://PelroRio/Services/LSSJob/23/AUG/2016/ILSSJob/", "ILSSJob", "LSSDormancyCheckJobService", "Run",
                "<Request i:type=\"d:DormantCheckJobRequest\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:d=\"http://PelroRio/DataContracts/LSSJob/23/AUG/2016/DormantCheckJobRequest/\" xmlns:j=\"http://PelroRio/DataContracts/LSSJob/23/AUG/2016/LSSJobRequest/\">"
                + "<j:AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</j:AuditInfo><j:EventCode>DORM</j:EventCode><j:ProductCode>LSS</j:ProductCode><j:TemplateCode>DORMLOG</j:TemplateCode></Request>");

            Assert.True(200 == (int)status, body);
            // Emptied straight after the call, because other tests decide from SysColumns whether
            // a column exists (RegistrationColumns, GetRegisteredFilesWithAppAccessNotAllowed).
            _b.Rows("SysColumns", "COLUMN_NAME");
            // The single listed login is reported dormant and deactivated.
            Has(body, "1 users found dormant and is deactivated!");
            string sql = _b.SqlOutput.Substring(from);
            Assert.Contains("EXEC USP_Get_User_List_For_Dormancy_Check", sql);
            // Each listed login is read again from Login by its ID.
            Assert.Contains("SELECT * FROM Login WITH(NOLOCK) WHERE L_ID = @LoginID @LoginID=jdoe", sql);
        }

        private (System.Net.HttpStatusCode, string) Admin(string operation, string body)
        {
            // Administration operations, each wrapped in an element named for the operation.
            return Call(AdmNs, "ILSSAdministrationService", "LSSAdministrationService", operation, body);
        }

        /// <summary>
        /// Namespace of the checker request's members, bound to the c: prefix.
        /// </summary>
        private const string CheckerNs = "http://PelroRio/DataContracts/LSS/09/SEP/2015/LSSCommonCheckerRequest/";

        private string Checker(string operation, long proposal)
        {
            // A checker's decision on the given proposal ID, with a fixed time stamp, a remark and
            // the audit block in AuditInfo.
            var (status, body) = Admin(operation, "<Request xmlns:c=\"" + CheckerNs + "\"><c:AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</c:AuditInfo>"
                + "<c:ProposalID>" + proposal + "</c:ProposalID><c:ProposalTimeStamp>AAAAAAAAB9E=</c:ProposalTimeStamp><c:Remark>ok</c:Remark></Request>");
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void MakeProposalForUserDeletion_RecordsTheMakersProposal()
        {
            // jdoe exists in Login; NewLogin has no row for it.
            _b.Rows("Login", LoginHeader, LoginRow("Kite42x", "E", "", ""));
            _b.Rows("NewLogin", "L_Id");

            // Maker admin of group ADM proposes deleting jdoe.
            var (status, body) = Admin("MakeProposalForUserDeletion", "<Request xmlns:m=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioMakerUserDeletionRequest/\">"
                + "<m:MakerGroupID>ADM</m:MakerGroupID><m:MakerIP>127.0.0.1</m:MakerIP><m:MakerUserID>admin</m:MakerUserID><m:UserIDToDelete>jdoe</m:UserIDToDelete></Request>");

            Assert.True(200 == (int)status, body);
            Has(body, ">Success<");
            // The proposal is written to Login_Maker.
            Assert.Contains("Login_Maker", _b.SqlOutput);
        }

        [Fact]
        public void UserDeletionProposal_IsRejectedByTheChecker_AndAMissingOneIsNotApproved()
        {
            // A pending proposal for jdoe of GRP1.
            _b.Rows("Login_Maker", "UserID,UserGroupID", "jdoe,GRP1");
            _b.Rows("Login", LoginHeader, LoginRow("Kite42x", "E", "", ""));

            // The stand-in reports no row updated by the checker's UPDATE Login_Maker, so both actions end there (false).
            Checker("RejectMakerRequestForUserDeletion", 7);
            // A rejection records status R against proposal 7.
            Assert.Contains("@APR_Status=R @Checker_Proposal_ID=7", _b.SqlOutput);
            Checker("ApproveMakerRequestForUserDeletion", 7);
            // An approval records status A against the same proposal.
            Assert.Contains("@APR_Status=A @Checker_Proposal_ID=7", _b.SqlOutput);

            // With Login_Maker emptied, proposal 8 is not found and the approval answers false.
            _b.Rows("Login_Maker", "UserID,UserGroupID");
            Has(Checker("ApproveMakerRequestForUserDeletion", 8), "ApproveMakerRequestForUserDeletionResult>false<");
        }

        [Fact]
        public void DeleteUser_DeletesTheLogin()
        {
            // jdoe exists in Login.
            _b.Rows("Login", LoginHeader, LoginRow("Kite42x", "E", "", ""));

            // Deletion of jdoe with the audit block in AuditInfo.
            var (status, body) = Admin("DeleteUser", "<UserDeletionRequest xmlns:d=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserDeletionRequest/\">"
                + "<d:AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</d:AuditInfo><d:UserIDToDelete>jdoe</d:UserIDToDelete></UserDeletionRequest>");

            Assert.True(200 == (int)status, body);
            Has(body, ">Success<");
        }

        [Fact]
        public void CreateNewUser_IsRefusedWithoutALicence()
        {
            _b.Rows("LicenseKey", "Misc1,Misc2");

            // Empty user info with an audit.
            var (status, body) = Admin("CreateNewUser", "<NewUserInfo/><AuditRequest xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditRequest>");

            Assert.True(500 == (int)status, body);
            // The refusal comes before the login-creation procedure runs.
            Assert.DoesNotContain("PELRORIO_CREATE_LOGIN", _b.SqlOutput);
        }

        private const string GroupNs = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PELRORIOGroupInfoDTO/";

        private string UpdateGroups(string added)
        {
            // The added groups, if any, come before the audit request.
            var (status, body) = Admin("UpdateGroups", added + "<AuditRequest xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditRequest>");
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void UpdateGroups_AddsANewGroup()
        {
            // NewUser has no groups yet, so GRP9 is new.
            _b.Rows("NewUser", "NU_Id");

            string body = UpdateGroups("<GroupsAdded xmlns:g=\"" + GroupNs + "\"><g:PelroRioGroupInfoDTO><g:GroupID>GRP9</g:GroupID><g:Role>EntAdm</g:Role></g:PelroRioGroupInfoDTO></GroupsAdded>");

            // The insert into NewUser names GRP9 on the same line.
            Assert.Matches("INSERT INTO\\s+NewUser[^\n]*GRP9", _b.SqlOutput);
        }

        [Fact]
        public void UpdateGroups_RefusesNothingAndAnExistingGroup()
        {
            // GRP1 is already pending in NewUser.
            _b.Rows("NewUser", "NU_Id", "GRP1");

            // With no GroupsAdded element at all there is nothing to update. Adding GRP1 again
            // names it as existing.
            Has(UpdateGroups(""), "Nothing to update!");
            Has(UpdateGroups("<GroupsAdded xmlns:g=\"" + GroupNs + "\"><g:PelroRioGroupInfoDTO><g:GroupID>GRP1</g:GroupID></g:PelroRioGroupInfoDTO></GroupsAdded>"), "Following groups already exists (GRP1).");
        }

        [Fact]
        public void DeleteGroup_DeletesTheGroup()
        {
            // The group's row in Users.
            _b.Rows("Users", "U_Id,Role", "GRP1,EntAdm");

            var (status, body) = Admin("DeleteGroup", "<GroupDeletionRequest xmlns:d=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioGroupDeletionRequest/\">"
                + "<d:AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</d:AuditInfo><d:GroupInfo xmlns:g=\"" + GroupNs + "\"><g:GroupID>GRP1</g:GroupID></d:GroupInfo></GroupDeletionRequest>");

            Assert.True(200 == (int)status, body);
            // The group ID is written into the DELETE as a quoted literal.
            Assert.Contains("DELETE FROM Users WITH(ROWLOCK) WHERE U_ID = 'GRP1'", _b.SqlOutput);
        }

        [Fact]
        public void AuthorisationStatusOverride_IsProposed_AndAMissingProposalIsNotApproved()
        {
            // jdoe's Login row, with an empty Login_Maker, so no earlier proposal is pending.
            _b.Rows("Login", LoginHeader, LoginRow("Kite42x", "E", "", ""));
            _b.Rows("Login_Maker", "UserID,UserGroupID");

            // Maker admin proposes making jdoe of GRP1 inactive, giving a reason and a request IP.
            var (status, body) = Admin("CreateProposalToOverrideAuthorisationStatusOfSelectedUser", "<Request xmlns:u=\"http://PelroRio/DataContracts/LSS/20/JUN/2018/UserAuthorisationStatusChangeRequest/\">"
                + "<u:GroupID>GRP1</u:GroupID><u:MakerGroupID>ADM</u:MakerGroupID><u:MakerReason>left</u:MakerReason><u:MakerRequestIP>127.0.0.1</u:MakerRequestIP>"
                + "<u:MakerUserID>admin</u:MakerUserID><u:ProposedActiveStatus>false</u:ProposedActiveStatus><u:UserID>jdoe</u:UserID></Request>");
            Assert.True(200 == (int)status, body);
            Has(body, ">Success<");
            // The maker procedure gets subtype UASUR in its XML.
            Assert.Matches("USP_Login_Maker[^\n]*<Maker_IUDSubType>UASUR<", _b.SqlOutput);

            // Proposal 9 is not in the empty Login_Maker, so the approval answers Failed.
            Has(Checker("ApproveMakerRequestForExistingUserAuthorisationStatusModification", 9), ">Failed<");
        }

        private const string UserNs = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserInfoDTO/";

        [Fact]
        public void UpdateUsers_UpdatesTheLogin()
        {
            UserRows();

            // The password is sent already encrypted, with status E, role EntAdm and table flag E.
            var (status, body) = Admin("UpdateUsers", "<UserInfo xmlns:u=\"" + UserNs + "\"><u:GroupID>GRP1</u:GroupID><u:TableFlag>E</u:TableFlag><u:UserEntityID>1</u:UserEntityID>"
                + "<u:UserID>jdoe</u:UserID><u:UserPassword>" + Enc("Kite42x") + "</u:UserPassword><u:UserRole>EntAdm</u:UserRole><u:UserStatus>E</u:UserStatus></UserInfo>"
                + "<AuditRequest xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditRequest>");

            Assert.True(200 == (int)status, body);
            Has(body, ">Success<");
            // The login is read again from Login by L_Id.
            Assert.Contains("SELECT * FROM Login WITH(NOLOCK) WHERE L_Id = @L_Id @L_Id=jdoe", _b.SqlOutput);
        }

        /// <summary>
        /// Column names of the group query, from the group ID to the login count. Tests append them
        /// to a table's own columns.
        /// </summary>
        private const string GroupRowHeader = "Group,Group Id,Status,Name,Role,Entity Id:int,UserLoginCount:int";

        [Fact]
        public void AuthorizeGroup_MovesTheNewGroupToUsers()
        {
            // The stand-in answers the group query from its first FROM, the login count's sub-query on NewLogin.
            _b.Rows("NewLogin", GroupRowHeader + ",NU_Id", "N,GRP9,E,Group nine,EntAdm,1,0,GRP9");
            // GRP9 is not in Users yet. Users_Log starts its audit count at 0.
            _b.Rows("Users", "U_Id");
            _b.Rows("Users_Log", "AuditId:int", "0");

            // Authorisation of GRP9 in home entity 1, with the audit block in AuditInfo.
            var (status, body) = Admin("AuthorizeGroup", "<GroupAuthorisationRequest xmlns:g=\"http://PelroRio/DataContracts/LSS/30/JAN/2018/AuthorisePelroRioGroupRequest/\">"
                + "<g:AuthorisePelroRioGroupRequest><g:GroupHomeEntityID>1</g:GroupHomeEntityID><g:GroupID>GRP9</g:GroupID></g:AuthorisePelroRioGroupRequest></GroupAuthorisationRequest>"
                + "<AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditInfo>");

            Assert.True(200 == (int)status, body);
            Has(body, "RequestProcessed>true<");
            // The authorised group is inserted into Users.
            Assert.Matches("INSERT INTO Users[^\n]*'GRP9'", _b.SqlOutput);
        }

        private string AuthoriseUser(bool authorise)
        {
            // The authorisation request for jdoe of GRP1, with both table flags E. The flag
            // chooses activation (true) or deactivation (false).
            var (status, body) = Admin("AuthoriseUser", "<UserAuthorisationRequest xmlns:u=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/AuthorisePelroRioUserRequest/\">"
                + "<u:AuthorisePelroRioUserRequest><u:AuthoriseFlag>" + (authorise ? "true" : "false") + "</u:AuthoriseFlag><u:GroupID>GRP1</u:GroupID><u:GroupTableFlag>E</u:GroupTableFlag>"
                + "<u:UserHomeEntityID>1</u:UserHomeEntityID><u:UserID>jdoe</u:UserID><u:UserTableFlag>E</u:UserTableFlag></u:AuthorisePelroRioUserRequest></UserAuthorisationRequest>"
                + "<AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditInfo>");
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void AuthoriseUser_DeactivatesButIsRefusedActivationWithoutALicence()
        {
            // The stand-in answers the group query from its first FROM, the login count's sub-query on Login.
            // The maker's reason ends "(...) (by X)", which the deactivation rewrites (an empty reason fails the split).
            _b.Rows("Login", LoginHeader + ",L_Status_Reason," + GroupRowHeader, LoginRow("Kite42x", "E", "", "") + ",Deactivation requested (idle) (by maker1),E,GRP1,E,Group one,EntAdm,1,1");
            // No licence row.
            _b.Rows("LicenseKey", "Misc1,Misc2");

            // Deactivation needs no licence. It is processed and the UPDATE clears Active.
            Has(AuthoriseUser(false), "RequestProcessed>true<");
            Assert.Matches("UPDATE Login WITH\\(ROWLOCK\\) SET [^\n]*@Active=0", _b.SqlOutput);

            // Activation reads the licence and is refused, so nothing is processed.
            string body = AuthoriseUser(true);
            Has(body, "filling security info!");
            Has(body, "RequestProcessed>false<");
        }

        private string OverridePassword(string token)
        {
            // Sent unwrapped like ValidatePassword. It overrides jdoe's password of GRP1 with
            // Rowan73 under the given session token.
            var (status, body) = Call(PwdNs, "ILSSPasswordManagementService", "LSSPasswordManagementService", "OverridePassword",
                "<w:PelroRioUserSecurityTextOverrideRequest xmlns:w=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserSecurityTextOverrideRequest/\" xmlns=\"" + PwdNs + "\">"
                + "<AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditInfo><ConfirmNewSecurity>Rowan73</ConfirmNewSecurity><GroupID>GRP1</GroupID>"
                + "<NewSecurity>Rowan73</NewSecurity><SessionSecurityToken>" + token + "</SessionSecurityToken><UserID>jdoe</UserID></w:PelroRioUserSecurityTextOverrideRequest>", false);
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void OverridePassword_WritesTheNewPasswordOnlyForAValidSession()
        {
            UserRows();
            // A LoginDetails row for admin, the audit's acting user, holding TOK1 in an active
            // session.
            _b.Rows("LoginDetails", "Login_ID,UserSecurityToken,ActiveSession:int", "admin,TOK1,1");

            // TOK2 matches no session row.
            Has(OverridePassword("TOK2"), "User session is not valid!");
            Has(OverridePassword("TOK1"), "Password overridden successfully for user 'jdoe'");
        }

        [Fact]
        public void OverridePassword_OfANewLogin_AuditsTheNewLoginProcedure()
        {
            _b.Settings();
            // jdoe is only in NewLogin, with role EntAdm, and Login is empty, so the override is
            // for a login not yet authorised.
            _b.Rows("NewLogin", LoginHeader + ",U_Role", LoginRow("Kite42x", "E", "", "") + ",EntAdm");
            _b.Rows("Login", LoginHeader);
            // TOK1 is a valid session of admin.
            _b.Rows("LoginDetails", "Login_ID,UserSecurityToken,ActiveSession:int", "admin,TOK1,1");
            // Marks the SQL output so only the override's statements are checked.
            int from = _b.SqlOutput.Length;

            Has(OverridePassword("TOK1"), "Password overridden successfully for user 'jdoe'");
            string sql = _b.SqlOutput.Substring(from);
            // The new-login procedure runs for jdoe.
            Assert.Contains("EXEC PELRORIO_OverrideNewLoginPassword @LoginID=jdoe", sql);
            // The audit names the procedure that ran.
            Assert.Contains("'PELRORIO_OverrideNewLoginPassword @LoginID=jdoe", sql);
        }

        [Fact]
        public void RejectMakerRequestForUserCreation_DeletesTheNewLogin()
        {
            // jdoe is pending in NewLogin.
            _b.Rows("NewLogin", LoginHeader, LoginRow("Kite42x", "E", "", ""));

            var (status, body) = Admin("RejectMakerRequestForUserCreation", "<NewUserRejectionRequest xmlns:r=\"http://PelroRio/DataContracts/LSS/23/FEB/2018/PelroRioNewUserRejectionRequest/\">"
                + "<r:AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</r:AuditInfo><r:NewUserIDToBeRejected>jdoe</r:NewUserIDToBeRejected></NewUserRejectionRequest>");

            Assert.True(200 == (int)status, body);
            // The answer names the rejected login as deleted.
            Has(body, "User id [jdoe] deleted successfully from the system.");
        }
            // Family: the configuration service's setting getters, LSS_PARAM over the entity settings (BankName, Login_Attempts, DefaultLoginGroup, DefaultLoginID, ServerDateTimeRegion, LSS_Use_Generic_Password_Message, LSS_GENERIC_PASSWORD_MESSAGE, DonotCountLoginAttemptsForAARUsers, KeyGenerationMethod, EnableLSSLogonHours, SuppressSessionCheckWhileLogin, LSSImplementsGroupLevelAdministration, IgnoreLicenseCheckForAdminLevelUsers, FinIQLSSAuthenticationMethod, DistinguishedName, AllowLoginLogoutAuditInLSS, LoginDormantPeriodInDays, UseADSAuthentication, PreviousKeyGenerationMethod, ActiveDirectoryServiceIdPasswordFilePath, ActiveDirectoryServiceUserID, AllowApplicationAccessToAdminLevelUsers, AllowEntityDefinitionAccessToEntAdm, AllowEntityDefinitionAccessToSupAdm, AllowEscForAARPassword, AllowSecurityReportGenerationForSystemAdminInLSS, AllowSecurityReportGenerationForSuperAdminInLSS, AllowSecurityReportGenerationForEntityAdminInLSS, PasswordOverrideMode, TemplateDocumentProtectionAccessLevel, ShowLoginAttemptsInformationInLSS, Use_LSS_Disclaimer, UseMakerCheckerInApplicationAccess, UseMakerCheckerForOverridingLoginStatus, UseMakerCheckerForUserDeletion, EnableLSSAutoLogout, MasterExePath, EXEDateMismatchAllowed, LSSFileSyncMethod, SyncSourceFolderFilesToClient, CopyAllExecutables, LSS_Sync_Regd_Files_WAANA, AutoCloseOnExit, ExeTypeCalledByLSS, LoginTimeOutPeriodInMinutes, AccessControlFlagForEntMstByLSS, ChkSpecialCharacterInPassword, PasswordValidationMethod, ShowPasswordChangeInformationInLSS, PasswordChangeInformationFileName, AllowAdminToForceLogoutRemoteLSSUserSession, ClearPreviousSessionDetails, RestrictMultipleApplicationInstancesFromLSS, LSSApplicationAccessView, FTPFileSyncINTMAPSettings, LSSAdminBroadcastPortNumber, UseMCLogicWhileReactivatingDormantUser, MarkMandatoryInputFieldsInLSS, MaxGroupIDLength, UsePasswordInEncryptionKey, ForceExternalIDSameAsLoginIDInLSS, MinLoginLength, MaxLoginLength, CaptureIPByLoginHostNameInLSS, CaptureADDomainNameByLogin, AllowUserDeletionDuringLoginSession, EnableTestRunInLSS, DisableUserUnAuthorisationInLSS, AuthoriseUsingRightClick, ExportToExcelPath, EXCEL_LAUNCH_SAVE_OPTION, LSSApplicationPasswordPolicy, MaximumPasswordLength, LSSApplicationAccessBasedOn, SourceOfDepartmentDataForLSSGroups, DynamicDepartmentSelectionEnabledFor, LSSAllowsExternalUserProfileBrowsing, EnableSelfSyncExternalProfileInLSS, UseMakerCheckerForEditingUserDetails, AutoCreateRMForLoginFromLSS, CaptureDepartmentOfUserInLSS, EnableEditingApplicationIDInRegistration, EnableDomainSelectionInLSSLoginScreen, DisableHardDeleteOfUserGroupsInLSS, DisableHardDeleteOfUsersInLSS, EnableBulkSoftDeleteOfUsersInLSS, UseMakerCheckerForNewUserCreation, LSSAllowsToAuthoriseUserGroup, UseMakerCheckerForAuthUnAuthExistingUsers).
        [Fact]
        public void SettingGetters_ReadTheEntitySettings()
        {
            // Settings for entity 0: the licensee name and 2 login attempts.
            _b.Settings("Licensee,Acme bank,0,", "Login_Attempts,2,0,");

            // The bank name is answered in upper case.
            Has(Call("LSSConfigurationService", "BankName", "").Item2, "BankNameResult>ACME BANK<");
            // The stored value 2 is answered as 3.
            Has(Call("LSSConfigurationService", "Login_Attempts", "").Item2, "Login_AttemptsResult>3<");
        }

        // Family: the configuration service's INI readers (ServerName, LogPath, LogFileFormat, LogLevel, ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes).
        [Fact]
        public void IniGetters_ReadTheBackEndIni()
        {
            // Values read from the INI the host ships. The log path joins the configured folder
            // and the file name with a backslash.
            Has(Call("LSSConfigurationService", "ServerName", "").Item2, "ServerNameResult>127.0.0.1,14330<");
            Has(Call("LSSConfigurationService", "LogPath", "").Item2, "LogPathResult>/tmp/PelroRioLogs\\PelroRio.log<");
            // The element is matched on its ending only, KiloBytesResult.
            Has(Call("LSSConfigurationService", "MaximumSizeAllowedForLogFileInKiloBytes", "").Item2, "KiloBytesResult>1024<");
        }

        [Fact]
        public void CaptureLaunchedApplicationInfo_RefusesEmptyNames()
        {
            // An application ID of a single space counts as empty.
            Has(Admin("CaptureLaunchedApplicationInfo", "<RegisteredApplicationID> </RegisteredApplicationID><ProcessName>p</ProcessName>").Item2, "Registered application id should be non-empty!");
            // An empty process name is refused as well.
            Has(Admin("CaptureLaunchedApplicationInfo", "<RegisteredApplicationID>APP1</RegisteredApplicationID><ProcessName></ProcessName>").Item2, "Process name should be non-empty!");
        }

        [Fact]
        public void ValidateUserSessionSecurityToken_NamesTheSessionState()
        {
            // The stand-in answers the scalar Login_Time with its first column.
            _b.Rows("LoginDetails", "Login_Time:datetime,Login_Id,ActiveSession:int,UserSecurityToken", "2026-01-02,jdoe,1,TOK1");

            // The checks apply in order: an empty user ID, then an empty session ID. A token that
            // matches no session gives Terminated, and TOK1 matches jdoe's active session.
            Has(Admin("ValidateUserSessionSecurityToken", "<PelroRioUserID></PelroRioUserID><PelroRioUserSessionID>TOK1</PelroRioUserSessionID>").Item2, "User id should be a non-empty string!");
            Has(Admin("ValidateUserSessionSecurityToken", "<PelroRioUserID>jdoe</PelroRioUserID><PelroRioUserSessionID></PelroRioUserSessionID>").Item2, "session identifier should be a non-empty string!");
            Has(Admin("ValidateUserSessionSecurityToken", "<PelroRioUserID>jdoe</PelroRioUserID><PelroRioUserSessionID>TOK2</PelroRioUserSessionID>").Item2, "Session terminated!");
            Has(Admin("ValidateUserSessionSecurityToken", "<PelroRioUserID>jdoe</PelroRioUserID><PelroRioUserSessionID>TOK1</PelroRioUserSessionID>").Item2, ">Success<");
        }

        [Fact]
        public void QLists_QuoteTheRolesOfTheGroupKinds()
        {
            // Each list is a comma-joined run of quoted role codes.
            Has(Admin("QListOfSystemGroupRole", "").Item2, "QListOfSystemGroupRoleResult>'SysAdm','SysAut','SysReg','SupAdm','SupAut'<");
            Has(Admin("QListOfGroupAdministrationRoles", "").Item2, "QListOfGroupAdministrationRolesResult>'GrpAdm','GrpAut'<");
        }

        [Fact]
        public void IsAARUser_FindsTheAARLogins()
        {
            // No rows are seeded. The answer is true for aut and false for jdoe.
            Has(Admin("IsAARUser", "<UserID>aut</UserID>").Item2, "IsAARUserResult>true<");
            Has(Admin("IsAARUser", "<UserID>jdoe</UserID>").Item2, "IsAARUserResult>false<");
        }

        [Fact]
        public void HasPasswordOverrideAuthority_HoldsForAnyRoleWithoutMultiEntity()
        {
            // With role SysAut the authority holds.
            var (status, body) = Call(PwdNs, "ILSSPasswordManagementService", "LSSPasswordManagementService", "HasPasswordOverrideAuthority", "<SessionUserRole>SysAut</SessionUserRole>");

            Assert.True(200 == (int)status, body);
            Has(body, "HasPasswordOverrideAuthorityResult>true<");
        }

        [Fact]
        public void GetLicenseScheme_IsDefaultWithoutASetting()
        {
            // ENTITYWISE is set only for entity 7.
            _b.Settings("LicensingScheme,ENTITYWISE,7,");
            const string ns = "http://PelroRio/Services/LSS/01/OCT/2018/ILSSLicenseUsageReportingService/";

            Has(Call(ns, "ILSSLicenseUsageReportingService", "LSSLicenseUsageReportingService", "GetLicenseScheme", "<EntityID>7</EntityID>").Item2, "GetLicenseSchemeResult>ENTITYWISE<");
            // Entity 8 has no setting and falls back to DEFAULT.
            Has(Call(ns, "ILSSLicenseUsageReportingService", "LSSLicenseUsageReportingService", "GetLicenseScheme", "<EntityID>8</EntityID>").Item2, "GetLicenseSchemeResult>DEFAULT<");
        }

        [Fact]
        public void ForceCloseUserSessions_ClosesTheQuotedLogins()
        {
            // The IDs arrive as a serialized string array. One of them holds an apostrophe.
            var (status, body) = Admin("ForceCloseUserSessions", "<UserIDs xmlns:r=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><r:string>jdoe</r:string><r:string>o'neil</r:string></UserIDs>"
                + "<AuditRequest xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditRequest>");

            Assert.True(200 == (int)status, body);
            // Each ID becomes an N-prefixed quoted literal with its apostrophe doubled, so o'neil
            // turns into N'o''neil'.
            Assert.Contains("WHERE Login_Id IN (N'jdoe',N'o''neil')", _b.SqlOutput);
        }

        [Fact]
        public void GetUserInfo_ReadsTheLogin_ElseTheNewLogin()
        {
            // jdoe is found in Login, under GRP1.
            _b.Rows("Login", LoginHeader, LoginRow("Kite42x", "E", "", ""));
            _b.Rows("NewLogin", LoginHeader);
            Has(Admin("GetUserInfo", "<UserID>jdoe</UserID>").Item2, "GroupID>GRP1<");

            // Reseeding leaves Login empty and puts jdoe under GRP2 in NewLogin. The answer now
            // comes from NewLogin.
            _b.Rows("Login", LoginHeader);
            _b.Rows("NewLogin", LoginHeader, LoginRow("Kite42x", "N", "", "").Replace("GRP1", "GRP2"));
            Has(Admin("GetUserInfo", "<UserID>jdoe</UserID>").Item2, "GroupID>GRP2<");
        }

        [Fact]
        public void IsUserLoggedOn_GivesTheSessionsIP()
        {
            // Misc1 of the session row holds the client IP.
            _b.Rows("LoginDetails", "Login_Id,Login_Time:datetime,Misc1", "jdoe,2026-01-02,10.1.2.3");

            string body = Admin("IsUserLoggedOn", "<UserID>jdoe</UserID>").Item2;

            Has(body, "IsLoggedOn>true<");
            Has(body, ">10.1.2.3<");
        }

        // Family: group-level role lists by entity (GetAllGroupLevelAdministratorsByEntity, GetAllGroupLevelAuthorizersByEntity).
        [Fact]
        public void GetAllGroupLevelAdministratorsByEntity_AsksForTheEntitysGroupAdministrators()
        {
            // The stand-in answers no SELECT that opens with a bracket: what it was asked is asserted.
            var (status, body) = Admin("GetAllGroupLevelAdministratorsByEntity", "<EntityID>5</EntityID>");

            // No rows are seeded, so only the status and the SQL are checked.
            Assert.True(200 == (int)status, body);
            // The entity ID and the GrpAdm role are written into the query as literals.
            Assert.Contains("WHERE Users_Entity_ID = 5 AND ROLE = 'GrpAdm'", _b.SqlOutput);
        }

        // Family: department lists read into code/value pairs (GetAllRMDepartments, GetAllRMDepartmentsByGroup, GetAllRMDepartments_WithEntityID).
        [Fact]
        public void GetAllRMDepartmentsByGroup_PairsCodesAndNames()
        {
            // The procedure answers the code D1 and the name Equities.
            _b.Rows("USP_get_DeptORBookForLogin", "DepartmentCode,DepartmentName", "D1,Equities");

            string body = Admin("GetAllRMDepartmentsByGroup", "<GroupID>GRP1</GroupID>").Item2;

            // The answer pairs the code with the name.
            Has(body, ">D1<");
            Has(body, ">Equities<");
        }

        [Fact]
        public void DeleteNewUser_FindsNoNewLogin()
        {
            // Header only: jdoe is not among the new logins.
            _b.Rows("NewLogin", LoginHeader);

            var (status, body) = Admin("DeleteNewUser", "<UserDeletionRequest xmlns:d=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserDeletionRequest/\">"
                + "<d:AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</d:AuditInfo><d:UserIDToDelete>jdoe</d:UserIDToDelete></UserDeletionRequest>");

            Assert.True(200 == (int)status, body);
            Has(body, "User data not found!");
        }

        // Family: rows read into data contracts by their column names (GetCreateddetails, Get_LockedUsers, Get_ReActiveLogins, GetGroupDivisionInfoForAppAccess, ...).
        [Fact]
        public void GetCreateddetails_ListsWhoCreatedTheLogin()
        {
            // Replaces the constructor's count row for NewLogin_Log with one creation audit row.
            // Its AuditActionBy is maker1.
            _b.Rows("NewLogin_Log", "L_Id,U_Id,IUDType,AuditActionBy,AuditActionAt", "jdoe,GRP1,I,maker1,2026-01-02");

            string body = Admin("GetCreateddetails", "<LoginId>jdoe</LoginId><Uid>GRP1</Uid>").Item2;

            Has(body, ">maker1<");
        }
            [Fact]
        public void GetDepartmentList_FallsBackToTreasuryWithoutDepartments()
        {
            // No department rows, so the list falls back to Non Treasury.
            _b.Rows("Common_Data", "Data_Type,Department");
            Has(Admin("GetDepartmentList", "").Item2, ">Non Treasury<");

            // A department row of type LSS_GROUP_DEPARTMENTS replaces the fallback.
            _b.Rows("Common_Data", "Data_Type,Department", "LSS_GROUP_DEPARTMENTS,Sales");
            string body = Admin("GetDepartmentList", "").Item2;
            Has(body, ">Sales<");
            Assert.DoesNotContain("Treasury", body);
        }

        [Fact]
        public void GetUserLoginSessionState_IsTerminatedWithoutAnActiveSession()
        {
            // jdoe's session row has ActiveSession 0.
            _b.Rows("LoginDetails", "Login_Time:datetime,Login_Id,ActiveSession:int", "2026-01-02,jdoe,0");

            Has(Admin("GetUserLoginSessionState", "<PelroRioUserID>jdoe</PelroRioUserID>").Item2, "GetUserLoginSessionStateResult>Terminated<");
        }

        [Fact]
        public void ProcessApplicationAccess_RefusesTheNonMakerCheckerWay()
        {
            // MakerCheckerEnabled is false, and that way is refused.
            var (status, body) = Admin("ProcessApplicationAccess", "<Request xmlns:p=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationAccessProcessingRequest/\"><p:MakerCheckerEnabled>false</p:MakerCheckerEnabled></Request>"
                + "<AuditRequest xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditRequest>");

            Assert.True(200 == (int)status, body);
            Has(body, "Non maker-checker way of granting/revoking application access is not supported");
        }

        [Fact]
        public void GetCurrentStatus_User_TakesTheFirstRow_ElseAnEmptyStatus()
        {
            // One status row, for jdoe of GRP1, with role EntAdm.
            _b.Rows("login", "L_Id,U_Id,L_Status,Active:bit,UserRole", "jdoe,GRP1,E,1,EntAdm");

            Has(Admin("GetCurrentStatus_User", "<U_Id>GRP1</U_Id><LoginId>jdoe</LoginId>").Item2, "UserRole>EntAdm<");
            // No row for GRP2. The answer is an empty status with Active false.
            Has(Admin("GetCurrentStatus_User", "<U_Id>GRP2</U_Id><LoginId>jdoe</LoginId>").Item2, "Active>false<");
        }
            [Fact]
        public void SaveRegistrationData_RefusesADuplicateApplicationID()
        {
            // APP1 is already registered.
            _b.Rows("Registeration", "App_Id", "APP1");

            // Registration of APP1 again, under the name One.
            var (status, body) = Admin("SaveRegistrationData", "<RegistrationDataToBeAdded xmlns:r=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationInfoDTO/\">"
                + "<r:PelroRioApplicationInfoDTO><r:AppId>APP1</r:AppId><r:AppName>One</r:AppName></r:PelroRioApplicationInfoDTO></RegistrationDataToBeAdded>"
                + "<AuditRequest xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditRequest>");

            Assert.True(200 == (int)status, body);
            Has(body, "Registration failed for [APP1] due to duplicate application id(s)!");
        }
            [Fact]
        public void GetRegistrationDataByApplicationID_ReadsTheApplication_OrNone()
        {
            // A full Registeration row for APP1, with types on its int, bit and datetime columns.
            _b.Rows("Registeration", "Allow_App_Access:bit,App_DNETVersion,App_Expiry_Date,App_Help,App_Id,App_Max_Copies:int,App_Menu_Order:int,App_Misc1,App_Misc2,App_Name,App_No:int,"
                + "App_Password,App_Path,App_Version,App_Warning_Days:int,Created_By,Registeration_Date:datetime,App_MenuHeader_Caption,Allow_App_Menu_Access",
                "1,4.8,x,dnc_lss,APP1,1,1,m1,m2,One,1,p,/apps/one.exe,1.0,5,admin,2026-01-02,Main,true");

            string body = Admin("GetRegistrationDataByApplicationID", "<ApplicationID>APP1</ApplicationID>").Item2;
            Has(body, "AppName>One<");
            // The row sets NeedsManualClosing to true.
            Has(body, "NeedsManualClosing>true<");
            // APP2 is not found. The result is nil and carries no AppName.
            body = Admin("GetRegistrationDataByApplicationID", "<ApplicationID>APP2</ApplicationID>").Item2;
            Has(body, "i:nil=\"true\"");
            Assert.DoesNotContain("AppName", body);
        }

        /// <summary>
        /// Columns of a Login_Maker proposal, from the user and group, through the proposed and
        /// current status, to the contact and directory fields.
        /// </summary>
        private const string MakerHeader = "UserID,UserGroupID,ProposedBy,ProposedLoginStatus,CurrentLoginStatus,ProposedActiveStatus:bit,CurrentActiveStatus:bit,AutoCreateRM:bit,Checker_Proposal_ID:int,APR_Status,Maker_IUDType"
            + ",IP_Address,Host,External_ID,Primary_Email_Address,Secondary_Email_Address,Primary_Phone_Number,Secondary_Phone_Number,L_LogonHoursBitmap,L_Login_ADDomain,DeptName,Region,MFARequired";
        /// <summary>
        /// Proposal 7 for jdoe of GRP1 by maker1. It proposes status D in place of E and inactive
        /// in place of active, with APR_Status P and Maker_IUDType U.
        /// </summary>
        private const string MakerRow = "jdoe,GRP1,maker1,D,E,0,1,0,7,P,U,127.0.0.1,host1,X77,j@x.com,k@x.com,1,2,FFFF,DOM,Sales,EU,false";

        [Fact]
        public void CheckerRejections_RecordTheDecisionOnThePendingProposal_AndMissAnother()
        {
            // Proposal 7 is pending.
            _b.Rows("Login_Maker", MakerHeader, MakerRow);

            Has(Checker("RejectMakerRequestForLoginStatusModification", 7), "RejectMakerRequestForLoginStatusModificationResult>true<");
            Has(Checker("RejectMakerRequestForUserDetailsModification", 7), "RejectMakerRequestForUserDetailsModificationResult>true<");
            Has(Checker("RejectMakerRequestForExistingUserAuthorisationStatusModification", 7), ">Success<");
            // The rejections record status R against proposal 7.
            Assert.Contains("@APR_Status=R @Checker_Proposal_ID=7", _b.SqlOutput);

            // Proposal 8 is not in Login_Maker, so both approvals answer false.
            Has(Checker("ApproveMakerRequestForLoginStatusModification", 8), "ApproveMakerRequestForLoginStatusModificationResult>false<");
            Has(Checker("ApproveMakerRequestForUserDetailsModification", 8), "ApproveMakerRequestForUserDetailsModificationResult>false<");
        }

        [Fact]
        public void ApproveMakerRequestForUserDetailsModification_WritesTheProposedDetails_WithoutTheOptionalColumns()
        {
            UserRows();
            // No DeptName, Region or MFARequired column (a schema without them); no external ID ("").
            _b.Rows("Login_Maker", "UserID,UserGroupID,AutoCreateRM:bit,Checker_Proposal_ID:int,APR_Status,Maker_IUDType,IP_Address,Host,External_ID,Primary_Email_Address",
                "jdoe,GRP1,0,7,P,U,127.0.0.1,host1,\"\",new@x.com");
            // SysColumns lists only the Login columns shown, so the optional columns are left out
            // of the update.
            _b.Rows("SysColumns", "COLUMN_NAME", "L_Id", "U_Id", "L_Status", "Login_Entity_Id");
            // L_Id first: the login check reads the first column of "Select L_ID FROM Login ...".
            _b.Rows("Login", "L_Id,U_Id,L_Status,Active:bit,Login_Entity_Id:int", "jdoe,GRP1,E,1,1");
            int from = _b.SqlOutput.Length;

            string body = Checker("ApproveMakerRequestForUserDetailsModification", 7);
            // Emptied again, because other tests read column existence from SysColumns.
            _b.Rows("SysColumns", "COLUMN_NAME");
            Has(body, "ApproveMakerRequestForUserDetailsModificationResult>true<");
            string sql = _b.SqlOutput.Substring(from);
            Assert.Contains("@APR_Status=A @Checker_Proposal_ID=7", sql);
            // The update procedure runs on Login for jdoe with the proposed e-mail, all on one
            // line.
            Assert.Matches("PELRORIO_UPDATE_LOGIN @LoginTableName=Login @LoginID=jdoe [^\n]*@PrimaryEmail=new@x.com", sql);
        }

        [Fact]
        public void ApproveMakerRequestForLoginStatusModification_OverridesTheLoginStatus()
        {
            UserRows();
            // Proposal 7 from MakerRow proposes status D for jdoe.
            _b.Rows("Login_Maker", MakerHeader, MakerRow);
            int from = _b.SqlOutput.Length;

            Has(Checker("ApproveMakerRequestForLoginStatusModification", 7), "ApproveMakerRequestForLoginStatusModificationResult>true<");
            // Approval records status A against proposal 7.
            Assert.Contains("@APR_Status=A @Checker_Proposal_ID=7", _b.SqlOutput.Substring(from));
        }

        [Fact]
        public void PendingLoginStatusProposals_ListTheSysAdmMakersProposals()
        {
            // The session user aut is SysAut in entity 1.
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "1,Main,M,aut,H,SysAut,ADM");
            // Two pending status proposals: one by maker1 with role SysAdm, one by maker2 with
            // role EntAdm.
            _b.Rows("vuPendingUserStatusChangeProposals", "UserID,UserGroupID,ProposedBy,MakerRole,Maker_IUDSubType,ProposalID:bigint",
                "jdoe,GRP1,maker1,SysAdm,MLSUR,7", "ann,GRP1,maker2,EntAdm,MLSUR,8");

            string body = Admin("GetPendingMakerRequestsForLoginStatusModification", "<SessionUserID>aut</SessionUserID><SessionUserRole>SysAut</SessionUserRole>").Item2;
            // Only the SysAdm maker's proposal is listed for the SysAut session.
            Has(body, ">maker1<");
            Assert.DoesNotContain("maker2", body);

            // Searches UserID for ann, whose proposal was made by the EntAdm maker.
            body = Admin("GetFilteredPendingMakerRequestsForLoginStatusModification", "<Request xmlns:m=\"http://PelroRio/DataContracts/LSS/14/JUN/2018/MakerProposalRetrievalRequest/\">"
                + "<m:SearchFor>ann</m:SearchFor><m:SearchIn>UserID</m:SearchIn><m:SessionUserID>aut</m:SessionUserID><m:SessionUserRole>SysAut</m:SessionUserRole></Request>").Item2;
            // No maker appears, since that proposal is not one this session may see.
            Assert.DoesNotContain("maker", body);
        }

        // Family: status maintenance rows read from vu_LOGIN_STATUS into DTOs (GetStatusMaintenanceInfoOfUser's second read, GetStatusMaintenanceInfoOfUsersByGroup).
        [Fact]
        public void GetStatusMaintenanceInfoOfUser_ReadsTheStatusOfAFoundUser_ElseABlankOne()
        {
            // Login finds jdoe by user ID.
            _b.Rows("Login", "UserID,L_ID", "jdoe,jdoe");
            // The status view gives jdoe status D, described as Deactivated.
            _b.Rows("vu_LOGIN_STATUS", "UserID,LoginID,CurrentStatus,CurrentStatusDescription,GroupID", "jdoe,jdoe,D,Deactivated,GRP1");

            Has(Admin("GetStatusMaintenanceInfoOfUser", "<SessionUserId>admin</SessionUserId><SessionUserRole>SysAdm</SessionUserRole><SearchedUserId>jdoe</SearchedUserId>").Item2, "CurrentStatusDescription>Deactivated<");
            // ann is not found, so the answer carries a blank status.
            Assert.DoesNotContain("Deactivated", Admin("GetStatusMaintenanceInfoOfUser", "<SessionUserId>admin</SessionUserId><SessionUserRole>SysAdm</SessionUserRole><SearchedUserId>ann</SearchedUserId>").Item2);
        }

        [Fact]
        public void UserAgreement_IsAcceptedForAUserWithAMiscRow_AndReadBack()
        {
            // The Login_Misc row exists for jdoe only.
            _b.Rows("Login_Misc", "UserAgreementAcceptance:bit,L_ID", "1,jdoe");
            // The logged-in user block. Replace swaps in ann for the calls that need another user.
            const string jdoe = "<LoggedInUserID>jdoe</LoggedInUserID><LoggedInUserGroupID>GRP1</LoggedInUserGroupID><LoggedInUserRole>EntAdm</LoggedInUserRole><LoggedInUserHomeEntityID>1</LoggedInUserHomeEntityID>";

            // Acceptance needs a Login_Misc row, which ann lacks.
            Has(Admin("AcceptUserAgreement", jdoe).Item2, "AcceptUserAgreementResult>true<");
            Has(Admin("AcceptUserAgreement", jdoe.Replace("jdoe", "ann")).Item2, "AcceptUserAgreementResult>false<");
            // jdoe's row holds acceptance 1; ann has no row.
            Has(Admin("HasAcceptedUserAgreement", jdoe).Item2, "HasAcceptedUserAgreementResult>true<");
            Has(Admin("HasAcceptedUserAgreement", jdoe.Replace("jdoe", "ann")).Item2, "HasAcceptedUserAgreementResult>false<");
        }

        private string RoleConflicts(string user, string external)
        {
            // Conflict check for a login and an external ID in GRP1, entity 1, role EntAdm.
            var (status, body) = Admin("CheckExternalUserRoleConflicts", "<Request xmlns:r=\"http://PelroRio/DataContracts/LSS/06/FEB/2018/ExternalUserRoleConflictCheckRequest/\">"
                + "<r:ExternalUserID>" + external + "</r:ExternalUserID><r:PelroRioEntityID>1</r:PelroRioEntityID><r:PelroRioGroupID>GRP1</r:PelroRioGroupID><r:PelroRioGroupRole>EntAdm</r:PelroRioGroupRole>"
                + "<r:PelroRioUserID>" + user + "</r:PelroRioUserID></Request>");
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void CheckExternalUserRoleConflicts_AsksTheProcedureOnlyForAMappedExternalID()
        {
            // The procedure answers a conflict with error code 3 and its message.
            _b.Rows("PELRORIO_CheckExternalUserIDAlreadyMappped", "ErrorCode:int,ResponseMessage,ConflictingMappingFound:bit", "3,Mapped to GRP2,1");

            // An empty login ID is refused.
            Has(RoleConflicts("", "X1"), "PelroRio user id should not be empty!");
            // An empty external ID skips the check and reports no conflicts.
            Has(RoleConflicts("jdoe", ""), "MappingConflicts>false<");
            // X1 reaches the procedure, whose conflict and message are answered.
            string body = RoleConflicts("jdoe", "X1");
            Has(body, "MappingConflicts>true<");
            Has(body, "Mapped to GRP2");
            // The external ID is passed to the procedure inside its XML.
            Assert.Matches("PELRORIO_CheckExternalUserIDAlreadyMappped[^\n]*<ExternalUserID>X1<", _b.SqlOutput);
        }

        [Fact]
        public void GetLoginStatusMasterList_ReadsTheStatusCodes()
        {
            // One status code, D, described as Deactivated.
            _b.Rows("StatusMaster", "Code,Description", "D,Deactivated");

            Has(Admin("GetLoginStatusMasterList", "").Item2, "Description>Deactivated<");
        }

        [Fact]
        public void SaveLoginStatusMasterList_UpdatesEachStatus()
        {
            // sysobjects lists StatusMaster_Log, so the log table exists. Its count answers 1.
            _b.Rows("sysobjects", "name", "StatusMaster_Log");
            _b.Rows("StatusMaster_Log", "Cnt:int", "1");

            Has(Admin("SaveLoginStatusMasterList", "<ModifiedData xmlns:s=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLoginStatusDTO/\">"
                + "<s:PelroRioLoginStatusDTO><s:Code>D</s:Code><s:Description>Gone</s:Description></s:PelroRioLoginStatusDTO></ModifiedData>"
                + "<AuditRequest xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditRequest>").Item2, "SaveLoginStatusMasterListResult>true<");
            // The description and code are written into the UPDATE as quoted literals.
            Assert.Contains("UPDATE StatusMaster  SET  Status_Description ='Gone' WHERE  Status_Code ='D'", _b.SqlOutput);
        }

        [Fact]
        public void SaveLoginStatusMasterList_AuditsTheUpdateUnderTheStatusCode()
        {
            _b.Rows("sysobjects", "name", "StatusMaster_Log");
            _b.Rows("StatusMaster_Log", "Cnt:int", "1");
            int from = _b.SqlOutput.Length;

            Has(Admin("SaveLoginStatusMasterList", "<ModifiedData xmlns:s=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLoginStatusDTO/\">"
                + "<s:PelroRioLoginStatusDTO><s:Code>X</s:Code><s:Description>Gone</s:Description></s:PelroRioLoginStatusDTO></ModifiedData>"
                + "<AuditRequest xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditRequest>").Item2, "SaveLoginStatusMasterListResult>true<");
            // The service's rows have the columns Code and Description: the audit's key is the code.
            Assert.Contains("'StatusMaster', 'X',", _b.SqlOutput.Substring(from));
        }

        private string ValidateLoginID(string login)
        {
            // Sent with password history off, multi-entity off, and notification by EMAIL.
            return Admin("ValidateLoginIDExist", "<LoginID>" + login + "</LoginID><EmailID>j@x.com</EmailID><IPAddress>127.0.0.1</IPAddress><PasswordHistoryCount>3</PasswordHistoryCount>"
                + "<LSS_Password_NotificationMethod>EMAIL</LSS_Password_NotificationMethod><UsePasswordHistory>N</UsePasswordHistory><EnableMultiEntity>N</EnableMultiEntity><GlobalServerDateTime>2026-01-02</GlobalServerDateTime>").Item2;
        }

        [Fact]
        public void ValidateLoginIDExist_RefusesPendingDisabledAndUnknownLogins()
        {
            // ann exists only in NewLogin, pending authorisation.
            _b.Rows("NewLogin", "L_Id,U_Id,Primary_Email_Address", "ann,GRP1,j@x.com");
            // jdoe has status D and is active. bob has status E and is inactive.
            _b.Rows("Login", "Login_Entity_Id:int,U_Id,Primary_Email_Address,L_Status,Active:bit,Lockrequest_YN,L_ID", "1,GRP1,j@x.com,D,1,N,jdoe", "1,GRP1,j@x.com,E,0,N,bob");

            // ann is pending authorisation.
            Has(ValidateLoginID("ann"), "User ann is not authorised,please contact authoriser !!");
            // Status D reads as disabled.
            Has(ValidateLoginID("jdoe"), "User jdoe is disabled, please contact your administrator !!");
            // Active 0 reads as Deactivated.
            Has(ValidateLoginID("bob"), "User bob is Deactivated, please contact your authoriser !!");
            // eve is in neither table.
            Has(ValidateLoginID("eve"), "Invalid user name or email id");
        }

        [Fact]
        public void Change_PasswordOverride_AutoGenerate_WritesAGeneratedPassword()
        {
            UserRows();

            string body = Admin("Change_PasswordOverride_AutoGenerate", "<I_UserId>jdoe</I_UserId><I_PasswordHistoryCount>3</I_PasswordHistoryCount><I_UsePasswordHistory>N</I_UsePasswordHistory>"
                + "<I_EnableMultiEntity>N</I_EnableMultiEntity><I_GroupID>GRP1</I_GroupID><I_GlobalServerDateTime>2026-01-02</I_GlobalServerDateTime><I_IPAddress>127.0.0.1</I_IPAddress>"
                + "<I_isNewLogin>N</I_isNewLogin><I_AutoGenPasswd>true</I_AutoGenPasswd><I_PasswdLength>10</I_PasswdLength><I_LSS_Password_NotificationMethod>EMAIL</I_LSS_Password_NotificationMethod>"
                + "<I_Loggedin_LID>admin</I_Loggedin_LID><I_ChangePass_YN>YES</I_ChangePass_YN>").Item2;

            // The generated password comes back in I_NewPwd.
            Assert.Matches("I_NewPwd>[^<]+</", body);
            // It is stored in Password_1 as encrypted data.
            Assert.Contains("Update Login set Password_1=@EncryptedData", _b.SqlOutput);
        }

        [Fact]
        public void LockedLogin_IsAuthorised_AndItsLockRequestCleared()
        {
            // jdoe's Login row with a Password_1 column.
            _b.Rows("Login", LoginHeader + ",Password_1", LoginRow("Kite42x", "E", "", "") + ",p1");
            // The same arguments serve both operations.
            const string args = "<strLoginIDToAuthorise>jdoe</strLoginIDToAuthorise><strIP>127.0.0.1</strIP><sLoginID>admin</sLoginID>";

            Has(Admin("Authorise_Locked_Login", args).Item2, "Authorise_Locked_LoginResult>true<");
            // Authorising the locked login sets its status to D.
            Assert.Contains("Set L_Status='D'", _b.SqlOutput);
            Has(Admin("Update_LockRequest_YN", args).Item2, "Update_LockRequest_YNResult>true<");
            // The lock request flag is cleared to NULL.
            Assert.Contains("set LockRequest_YN=NULL", _b.SqlOutput);
        }

        [Fact]
        public void DeleteNewGroup_DeletesThePendingGroup_ElseFails()
        {
            // GRP9 is pending in NewUser.
            _b.Rows("NewUser", "NU_Id,Role", "GRP9,EntAdm");
            string Delete(string group) => Admin("DeleteNewGroup", "<GroupDeletionRequest xmlns:d=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioGroupDeletionRequest/\">"
                + "<d:AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</d:AuditInfo><d:GroupInfo xmlns:g=\"" + GroupNs + "\"><g:GroupID>" + group + "</g:GroupID></d:GroupInfo></GroupDeletionRequest>").Item2;

            // GRP9 is deleted from NewUser by a quoted literal.
            Has(Delete("GRP9"), ">Success<");
            Assert.Contains("DELETE FROM NewUser WITH(ROWLOCK) WHERE NU_ID = 'GRP9'", _b.SqlOutput);
            // GRP8 is not pending, so the deletion fails.
            Has(Delete("GRP8"), "Group deletion failed!");
        }

        private const string AppNs = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationInfoDTO/";

        [Fact]
        public void DeleteRegistrationData_KeepsApplicationsMappedToUsers()
        {
            // With this setting, an application still granted to a user is kept.
            _b.Settings("RestrictDeletionOfApplicationsMappedToUser,Y,0,");
            // APP1 is still granted.
            _b.Rows("ApplicationAccess", "App_Id,Application_Access:bit", "APP1,1");

            var (status, body) = Admin("DeleteRegistrationData", "<RegistrationDataToBeDeleted xmlns:r=\"" + AppNs + "\">"
                + "<r:PelroRioApplicationInfoDTO><r:AppId>APP1</r:AppId><r:AppName>One</r:AppName></r:PelroRioApplicationInfoDTO>"
                + "<r:PelroRioApplicationInfoDTO><r:AppId>APP2</r:AppId><r:AppName>Two</r:AppName></r:PelroRioApplicationInfoDTO></RegistrationDataToBeDeleted>"
                + "<AuditRequest xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditRequest>");

            Assert.True(200 == (int)status, body);
            // One is kept and Two is deleted, so 1 of 2 records are deleted.
            Has(body, "[One] deletion failed. Reason:- Mapped to one or more users!");
            Has(body, "1 of 2 record(s) deleted successfully.");
        }

        [Fact]
        public void GetFilteredRegistrationData_SearchesTheNames_AndDecryptsThePassword()
        {
            // The stored application password is encrypted.
            _b.Rows("Registeration", "AppId,AppName,AppPassword,AppExpiryDate", "APP1,One," + Enc("pw9") + ",x");

            // The search text holds an apostrophe.
            string body = Admin("GetFilteredRegistrationData", "<SearchedOn>AppName</SearchedOn><SearchedFor>O'k</SearchedFor>").Item2;

            // The answer carries the password decrypted.
            Has(body, "AppPassword>pw9<");
            // The apostrophe is doubled inside the LIKE pattern.
            Assert.Contains("App_Name LIKE '%O''k%'", _b.SqlOutput);
        }

        [Fact]
        public void UnAuthorizeGroup_GivesTheProceduresAnswerPerGroup()
        {
            // The procedure answers a message, error code 0 and a result of 1.
            _b.Rows("PelroRio_UnAuthorize_Group", "ActionResponseMessage,ActionErrorCode:int,ActionResult:bit", "Group unauthorised,0,1");

            string body = Admin("UnAuthorizeGroup", "<GroupAuthorisationRequest xmlns:g=\"http://PelroRio/DataContracts/LSS/30/JAN/2018/AuthorisePelroRioGroupRequest/\">"
                + "<g:AuthorisePelroRioGroupRequest><g:GroupHomeEntityID>1</g:GroupHomeEntityID><g:GroupID>GRP9</g:GroupID></g:AuthorisePelroRioGroupRequest></GroupAuthorisationRequest>"
                + "<AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditInfo>").Item2;

            // The message and code are joined as "message. (Error Code = n)".
            Has(body, "Group unauthorised. (Error Code = 0)");
            Has(body, "RequestProcessed>true<");
            // The group ID is passed to the procedure.
            Assert.Matches("PelroRio_UnAuthorize_Group[^\n]*GRP9", _b.SqlOutput);
        }

        [Fact]
        public void GetApplications_ListsTheRegisteredApplicationsWithoutMakerChecker()
        {
            // One registered application, APP1, named One.
            _b.Rows("registeration", "ApplicationID,ApplicationName", "APP1,One");

            string body = Admin("GetApplications", "<Request xmlns:q=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationQueryRequest/\"><q:MakerCheckerEnabled>false</q:MakerCheckerEnabled>"
                + "<q:SessionUserHomeEntityID>1</q:SessionUserHomeEntityID><q:SessionUserID>admin</q:SessionUserID><q:SessionUserRole>SysAdm</q:SessionUserRole></Request>").Item2;

            Has(body, "ApplicationName>One<");
        }

        [Fact]
        public void WriteStatistics_AppendsTheLineToTheLoginLog()
        {
            // A GUID makes the line unique, so only this call's write can match.
            string line = "stat " + System.Guid.NewGuid();

            Assert.True(200 == (int)Admin("WriteStatistics", "<SessionUserID>jdoe</SessionUserID><LogMessage>" + line + "</LogMessage><AppendToFile>true</AppendToFile>").Item1);

            // Any file in the log folder may hold the line.
            Assert.Contains(System.IO.Directory.GetFiles("/tmp/PelroRioLogs"), f => System.IO.File.ReadAllText(f).Contains(line));
        }

        [Fact]
        public void ValidateOverrideActionCredentials_AllowsAKnownUser_AndRefusesAnUnknownOne()
        {
            // jdoe is in NewLogin with its group and entity. ann has no row.
            _b.Rows("NewLogin", "U_Id,L_Id,U_Role,Entity_ID:bigint,Entity_Name", "GRP1,jdoe,EntAdm,1,Main");
            string Validate(string user) => Call(PwdNs, "ILSSPasswordManagementService", "LSSPasswordManagementService", "ValidateOverrideActionCredentials",
                "<Request xmlns:v=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioValidateOverrideCredentialsRequest/\"><v:InputUserID>" + user + "</v:InputUserID>"
                + "<v:SessionUserEntityID>1</v:SessionUserEntityID><v:SessionUserID>admin</v:SessionUserID><v:SessionUserRole>SysAdm</v:SessionUserRole></Request>").Item2;

            // jdoe may be overridden, and the answer names its group.
            string body = Validate("jdoe");
            Has(body, "OverrideAllowed>true<");
            Has(body, "UserGroupID>GRP1<");
            Has(Validate("ann"), "Failed to retrieve group/entity information of user [ann]");
        }

        [Fact]
        public void LogoutPelroRio_RecordsTheLogout()
        {
            // The authentication contract's namespace; the request is sent unwrapped.
            const string ns = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSAuthenticationService/";
            var (status, body) = Call(ns, "ILSSAuthenticationService", "LSSAuthenticationService", "LogoutPelroRio",
                "<w:PelroRioLogoutRequest xmlns:w=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLogoutRequest/\" xmlns=\"" + ns + "\">"
                + "<AuditInfo xmlns:a=\"" + AuditNs + "\">" + Audit + "</AuditInfo><LoginSessionStartedDateTime>2026-01-02</LoginSessionStartedDateTime>"
                + "<UserGroupID>GRP1</UserGroupID><UserHomeEntityID>1</UserHomeEntityID><UserID>jdoe</UserID><UserSessionToken>TOK1</UserSessionToken></w:PelroRioLogoutRequest>", false);

            Assert.True(200 == (int)status, body);
            // The element name may carry a namespace declaration before the closing bracket.
            Assert.Matches("LoggedOut[^>]*>true<", body);
        }

        [Fact]
        public void CreateChangeRequestForUserInfo_ProposesTheEdit_UnlessTheExternalIDConflicts()
        {
            // jdoe's rows, with an empty Login_Maker so no proposal is pending.
            UserRows();
            _b.Rows("Login_Maker", "UserID,UserGroupID");
            string Propose() => Admin("CreateChangeRequestForUserInfo", "<UserInfo xmlns:u=\"" + UserNs + "\"><u:ExternalUserID>X1</u:ExternalUserID><u:GroupID>GRP1</u:GroupID><u:TableFlag>E</u:TableFlag>"
                + "<u:UserEntityID>1</u:UserEntityID><u:UserID>jdoe</u:UserID><u:UserRole>EntAdm</u:UserRole><u:UserStatus>E</u:UserStatus></UserInfo>"
                + "<MakerUserID>admin</MakerUserID><MakerGroupID>ADM</MakerGroupID><MakerIP>127.0.0.1</MakerIP><ApplicationType>Web</ApplicationType>").Item2;

            // With no restricting setting, the edit is proposed as subtype EDITUSER.
            Has(Propose(), ">Success<");
            Assert.Matches("USP_Login_Maker[^\n]*<Maker_IUDSubType>EDITUSER<", _b.SqlOutput);

            // The setting turns the external ID check on.
            _b.Settings("RestrictConflictingRolesOfExternalUserInLSS,Y,0,");
            // The check procedure reports that X1 is mapped to GRP2.
            _b.Rows("PELRORIO_CheckExternalUserIDAlreadyMappped", "ErrorCode:int,ResponseMessage,ConflictingMappingFound:bit", "3,Mapped to GRP2,1");
            // The conflict's message is appended to the failure.
            Has(Propose(), "Operation failed! Mapped to GRP2");
        }

        [Fact]
        public void CreateChangeRequestForUserInfo_ChecksTheConflictsOfTheEditedLogin()
        {
            UserRows();
            // The check is on, and the procedure reports no conflict.
            _b.Settings("RestrictConflictingRolesOfExternalUserInLSS,Y,0,");
            _b.Rows("PELRORIO_CheckExternalUserIDAlreadyMappped", "ErrorCode:int,ResponseMessage,ConflictingMappingFound:bit", "0,,0");

            Admin("CreateChangeRequestForUserInfo", "<UserInfo xmlns:u=\"" + UserNs + "\"><u:ExternalUserID>X1</u:ExternalUserID><u:GroupID>GRP1</u:GroupID><u:TableFlag>E</u:TableFlag>"
                + "<u:UserEntityID>1</u:UserEntityID><u:UserID>jdoe</u:UserID><u:UserRole>EntAdm</u:UserRole><u:UserStatus>E</u:UserStatus></UserInfo>"
                + "<MakerUserID>admin</MakerUserID><MakerGroupID>ADM</MakerGroupID><MakerIP>127.0.0.1</MakerIP><ApplicationType>Web</ApplicationType>");

            // The procedure gets jdoe, the edited login, and not the maker.
            Assert.Matches("PELRORIO_CheckExternalUserIDAlreadyMappped[^\n]*<PelroRioUserID>jdoe<", _b.SqlOutput);
        }

        [Fact]
        public void ActiveInactive_TogglesAnExistingLoginsActiveFlag()
        {
            // jdoe is not in NewLogin; it exists only in Login.
            _b.Rows("NewLogin", LoginHeader);
            _b.Rows("Login", LoginHeader + ",Password_1", LoginRow("Kite42x", "E", "", "") + ",p1");

            Has(Admin("ActiveInactive", "<UserID>jdoe</UserID><GroupID>GRP1</GroupID><LoginID>admin</LoginID><EntityId>1</EntityId><ServerDate>2026-01-02</ServerDate>"
                + "<g_SS_IP>127.0.0.1</g_SS_IP><IP>127.0.0.1</IP>").Item2, "ActiveInactiveResult>true<");
            // The flag is toggled in place by XOR with 1.
            Assert.Contains("update login set active=active^1 where l_id=@UserID; @UserID=jdoe", _b.SqlOutput);
        }
    
        [Fact]
        public void LoginAttemptedWarningMessage_CountsTheFailedAttemptsSinceTheLastLogin()
        {
            // 3 failed attempts, the last one after the previous login.
            _b.Rows("Login_Violation", "LoginAttempts:int,LastLoginViolationOn:datetime", "3,2026-01-02 10:00");
            const string profile = "<AuthenticatedUserProfile xmlns:p=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserProfile/\"><p:PelroRioGroupID>GRP1</p:PelroRioGroupID>"
                + "<p:PelroRioUserID>jdoe</p:PelroRioUserID><p:PreviousLoginTime>2026-01-01T14:05:00</p:PreviousLoginTime></AuthenticatedUserProfile>";

            string body = Admin("LoginAttemptedWarningMessage", profile).Item2;
            // The previous login of 14:05 is shown as 02:05:00 PM with its day. The last violation
            // is shown as a day only.
            Has(body, "There have been 3 unsuccessful login attempt(s) since you last logged in at 02:05:00 PM on 01-Jan-2026. Last unsuccessful login attempt occurred on 02-Jan-2026");
            Has(body, "UnsuccessfulLoginAttemptOccurred>true<");
            // The login and group are written into the query as quoted literals.
            Assert.Contains("WHERE LV_L_Id = 'jdoe' AND LV_U_ID = 'GRP1'", _b.SqlOutput);

            // With 0 attempts the answer says there were none.
            _b.Rows("Login_Violation", "LoginAttempts:int,LastLoginViolationOn:datetime", "0,2026-01-02");
            Has(Admin("LoginAttemptedWarningMessage", profile).Item2, "There have been no unsuccessful login attempt(s)");
        }

        [Fact]
        public void CheckUserEmailID_ReadsTheNewOrTheExistingLogin_AndNeedsAnAddress()
        {
            // ann is only in NewLogin, with an e-mail.
            _b.Rows("NewLogin", "L_Id,U_Id,Primary_Email_Address", "ann,GRP1,a@x.com");
            // In Login, jdoe has no e-mail and bob has one.
            _b.Rows("Login", "L_Id,U_Id,Primary_Email_Address", "jdoe,GRP1,", "bob,GRP1,b@x.com");
            string Check(string user, string type) => Admin("checkUserEmailID", "<I_StrUserID>" + user + "</I_StrUserID><I_StrUserType>" + type + "</I_StrUserType>").Item2;

            // Type new reads NewLogin and finds ann's address.
            Has(Check("ann", "new"), "checkUserEmailIDResult>true<");
            // Type OLD reads Login, where ann is missing.
            Has(Check("ann", "OLD"), "checkUserEmailIDResult>false<");
            Has(Check("bob", "OLD"), "checkUserEmailIDResult>true<");
            // jdoe's address is empty.
            Has(Check("jdoe", "OLD"), "checkUserEmailIDResult>false<");
        }

        [Fact]
        public void GetUserLoginSessionStateBySecurityToken_GivesTheActiveSessionsToken_ElseEmpty()
        {
            // jdoe of GRP1 has the active session TOK1.
            _b.Rows("LoginDetails", "UserSecurityToken,User_Name,Login_Id,ActiveSession:int", "TOK1,GRP1,jdoe,1");

            Has(Admin("GetUserLoginSessionStateBySecurityToken", "<LoginID>jdoe</LoginID><UserGroup>GRP1</UserGroup>").Item2, "GetUserLoginSessionStateBySecurityTokenResult>TOK1<");
            // ann has no session, so the answer is empty.
            Assert.DoesNotContain("TOK1", Admin("GetUserLoginSessionStateBySecurityToken", "<LoginID>ann</LoginID><UserGroup>GRP1</UserGroup>").Item2);
        }

        // Family: column look-ups of the Registeration and Login tables (GetColumnExistDataForRegistrationTable, CheckColumnExistInRegistrationTable, GetLoginTableColumnList, ExternalIDColumnExists).
        [Fact]
        public void RegistrationColumns_AreFoundInTheTablesColumns()
        {
            // Only two of the registration columns exist.
            _b.Rows("SysColumns", "COLUMN_NAME", "App_DNETVersion", "App_Menu_Order");

            string body = Admin("GetColumnExistDataForRegistrationTable", "").Item2;
            Has(body, "AppDNETVersionColumnExists>true<");
            Has(body, "AppMenuOrderColumnExists>true<");
            // Allow_App_Access is not listed, so it reads false.
            Has(body, "AllowAppAccessColumnExists>false<");
            int from = _b.SqlOutput.Length;
            // An empty column name answers false without querying.
            Has(Admin("CheckColumnExistInRegistrationTable", "<RegTableColumnName></RegTableColumnName>").Item2, "CheckColumnExistInRegistrationTableResult>false<");
            // OwnSql is empty: the call sent no SQL.
            Assert.Equal("", OwnSql(from));
        }

        [Fact]
        public void EXPORTTOEXCELPATH_ReadsTheEntitysSetting()
        {
            // The entity's setting row holds a path.
            _b.Rows("Entity_Config", "Config_Value", "/tmp/xl");

            Has(Admin("EXPORTTOEXCELPATH", "<EntityID>5</EntityID>").Item2, "EXPORTTOEXCELPATHResult>/tmp/xl<");
            // The entity ID and the upper-cased setting name are written into the query.
            Assert.Contains("EC.Entity_Id = 5 AND UPPER(Setting_Name) = 'EXPORTTOEXCELPATH'", _b.SqlOutput);
        }

        [Fact]
        public void GetGroupID_V2_FindsTheLoginAmongTheRolesTheSysAdmMayPick()
        {
            // jdoe is in GRP1 in LOGIN. NewLogin is empty.
            _b.Rows("LOGIN", "L_Id,U_Id", "jdoe,GRP1");
            _b.Rows("NewLogin", "L_Id,U_Id");

            string body = Admin("GetGroupID_V2", "<Searched_LoginID>jdoe</Searched_LoginID><LoggedInUsersEntityID>1</LoggedInUsersEntityID><LoggedInUserRole>SysAdm</LoggedInUserRole><LoggedInUserID>admin</LoggedInUserID>").Item2;
            Has(body, ">GRP1<");
            // A SysAdm may pick among the seven roles listed.
            Assert.Contains("U.[Role] IN ('SysAdm','SysAut','EntAdm','EntAut','SysReg','SupAdm','SupAut')", _b.SqlOutput);
        }

        [Fact]
        public void GetLogConfigurations_TakesThePathAndDebugFlagFromTheTemplate()
        {
            // The template gives the log folder and the debug flag Y.
            _b.Rows("TELVODEX_Template_master", "FTDP_Field10,FTDP_Debug_YN", "/tmp/PelroRioLogs/job,Y");

            var (status, body) = Call("http://PelroRio/Services/LSSJob/23/AUG/2016/ILSSJob/", "ILSSJob", "LSSDormancyCheckJobService", "GetLogConfigurations",
                "<EntityID>1</EntityID><ProductCode>LSS</ProductCode><TemplateCode>DORMLOG</TemplateCode><EventCode>DORM</EventCode>");

            Assert.True(200 == (int)status, body);
            Has(body, "/tmp/PelroRioLogs/job");
            // Y is answered as EnableDebugFlag true.
            Assert.Matches("EnableDebugFlag>true<", body);
        }

        [Fact]
        public void CreateStatusOverrideProposal_RecordsTheMakersProposal()
        {
            // jdoe's rows, with no pending proposal.
            UserRows();
            _b.Rows("Login_Maker", "UserID,UserGroupID");

            // Maker admin proposes status D for jdoe, with a reason.
            var (status, body) = Admin("CreateStatusOverrideProposal", "<UserID>jdoe</UserID><GroupID>GRP1</GroupID><Status>D</Status><Reason>left</Reason>"
                + "<MakerUserID>admin</MakerUserID><MakerGroupID>ADM</MakerGroupID><MakerRequestIP>127.0.0.1</MakerRequestIP>");

            Assert.True(200 == (int)status, body);
            Has(body, ">Success<");
            // The proposal is written to Login_Maker.
            Assert.Contains("Login_Maker", _b.SqlOutput);
        }

        [Fact]
        public void CreateProposalToOverrideAuthorisationStatusOfAllUsersInSelectedGroup_ProposesForAFoundGroup()
        {
            // The stand-in answers the group query from its first FROM, the login count's sub-query on Login.
            _b.Rows("Login", GroupRowHeader);
            // No pending proposals.
            _b.Rows("Login_Maker", "UserID,UserGroupID");
            string Propose() => Admin("CreateProposalToOverrideAuthorisationStatusOfAllUsersInSelectedGroup", "<Request xmlns:g=\"http://PelroRio/DataContracts/LSS/20/JUN/2018/GroupAuthorisationStatusChangeRequest/\">"
                + "<g:GroupID>GRP1</g:GroupID><g:MakerGroupID>ADM</g:MakerGroupID><g:MakerReason>left</g:MakerReason><g:MakerRequestIP>127.0.0.1</g:MakerRequestIP>"
                + "<g:MakerUserID>admin</g:MakerUserID><g:ProposedActiveStatus>false</g:ProposedActiveStatus></Request>").Item2;

            // Without a group row, the proposal is refused.
            Has(Propose(), "Group data not found!");
            // GRP1 is found, with 2 logins.
            _b.Rows("Login", GroupRowHeader, "E,GRP1,E,Group one,EntAdm,1,2");
            Propose();
            // The proposal is recorded with subtype GASUR.
            Assert.Contains("GASUR", _b.SqlOutput);
        }

        // Family: counts and existence checks by one query (GetUserCountInGroup, IsUserExists, IsGroupExists).
        [Fact]
        public void GetUserCountInGroup_CountsTheLoginsOfTheGroup()
        {
            // Two logins in GRP1.
            _b.Rows("LOGIN", "L_ID,U_Id", "jdoe,GRP1", "ann,GRP1");

            var (status, body) = Admin("GetUserCountInGroup", "<GroupID>GRP1</GroupID>");

            Assert.True(200 == (int)status, body);
            // The group is passed as a parameter.
            Assert.Contains("WHERE U_Id = @GroupID", _b.SqlOutput);
        }

        // Family: proposal lists read from the pending-proposal views (GetPendingMakerRequestsForUserDeletion, GetFilteredPendingMakerRequestsForUserDeletion, GetPendingMakerRequestsForEditedUserDetails, GetFilteredPendingMakerRequestsForEditedUserDetails, GetFilteredPendingMakerRequestsForUserActiveStatusChange).
        [Fact]
        public void GetPendingMakerRequestsForUserDeletion_ListsTheDeletionProposals()
        {
            // Session user aut is SysAut in entity 1.
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "1,Main,M,aut,H,SysAut,ADM");
            // The same proposal is seeded in both deletion views.
            _b.Rows("vuPendingUserDeletionProposals", "UserID,UserGroupID,ProposedBy,MakerRole,Maker_IUDSubType,ProposalID:bigint", "jdoe,GRP1,maker1,SysAdm,DELUSER,7");
            _b.Rows("vuPendingUserDeletionProposalsWithBDConversion", "UserID,UserGroupID,ProposedBy,MakerRole,Maker_IUDSubType,ProposalID:bigint", "jdoe,GRP1,maker1,SysAdm,DELUSER,7");

            var (status, body) = Admin("GetPendingMakerRequestsForUserDeletion", "<SessionUserID>aut</SessionUserID><SessionUserRole>SysAut</SessionUserRole>");

            Assert.True(200 == (int)status, body);
            // The query reads the deletion-proposal view.
            Assert.Contains("vuPendingUserDeletionProposals", _b.SqlOutput);
        }

        // Family: group/entity pairs of the groups the session user may manage (GetAuthorisedGroupListBy, GetAuthorisedGroupListForGrantRevokeApplicationAccessBy).
        [Fact]
        public void GetAuthorisedGroupListBy_PairsGroupsWithTheirEntities()
        {
            // One group row, GRP1 in entity 3.
            _b.Rows("Users", "GroupID,EntityID:int", "GRP1,3");

            string body = Admin("GetAuthorisedGroupListBy", "<SessionUserID>admin</SessionUserID><SessionUserHomeEntityName>Main</SessionUserHomeEntityName><SessionUserRole>SysAdm</SessionUserRole>").Item2;

            Has(body, "GroupID>GRP1<");
            Has(body, "EntityID>3<");
        }

        [Fact]
        public void Get_Users_LoginLogout_Details_ReadsTheSessionTimes_AndBlanksNulls()
        {
            // Misc2 holds the previous login time. Misc3 is empty.
            _b.Rows("LoginDetails", "Login_ID,Login_Time,Misc2,Misc3", "jdoe,02-Jan-2026 09:00,01-Jan-2026 08:00,");

            string body = Admin("Get_Users_LoginLogout_Details", "<I_strLoginId>jdoe</I_strLoginId>").Item2;

            // The session's login time and the previous login time come back as stored.
            Has(body, "IO_strLoginTime>02-Jan-2026 09:00<");
            Has(body, "IO_strPrvLoginTime>01-Jan-2026 08:00<");
            // The login is written into the query as a quoted literal.
            Assert.Contains("WHERE Login_ID = 'jdoe'", _b.SqlOutput);
        }

        [Fact]
        public void GetEntityListAfterExclusions_LeavesOutTheQuotedNames()
        {
            // The one entity row left after the exclusions.
            _b.Rows("entity_master", "EntityID:int,EntityName", "2,Other");

            // The names to exclude include an empty one and one with an apostrophe.
            string body = Admin("GetEntityListAfterExclusions", "<ExcludeEntityNames xmlns:r=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><r:string>Main</r:string><r:string></r:string><r:string>O'k</r:string></ExcludeEntityNames>").Item2;

            Has(body, "EntityName>Other<");
            // The empty name is dropped and O'k becomes 'O''k'.
            Assert.Contains("WHERE entity_name not in ('Main','O''k')", _b.SqlOutput);
        }

        // Family: applications granted through the application access (GetApplicationsGrantedToGroup, GetApplicationsGrantedToUser).
        [Fact]
        public void GetApplicationsGrantedToGroup_FiltersOnTheFileExtensions()
        {
            // No registrations, so only the SQL is checked.
            _b.Rows("Registeration", "App_Id");

            // Extensions are given as exe, .xlsm, %dll, and an empty one.
            var (status, body) = Admin("GetApplicationsGrantedToGroup", "<GroupID>GRP1</GroupID><LoggedInUserEntityID>1</LoggedInUserEntityID>"
                + "<FileExtensionsFilter xmlns:r=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><r:string>exe</r:string><r:string>.xlsm</r:string><r:string>%dll</r:string><r:string></r:string></FileExtensionsFilter>");

            Assert.True(200 == (int)status, body);
            // Each becomes a pattern starting '%.': exe gives '%.exe', .xlsm gives '%.xlsm' and
            // %dll gives '%.dll'. The empty one is dropped.
            Assert.Matches("SELECT '%.exe' AS \\[FileExtension\\] UNION ALL\\s+SELECT '%.xlsm' AS \\[FileExtension\\] UNION ALL\\s+SELECT '%.dll' AS \\[FileExtension\\]\\s+\\)", _b.SqlOutput);
        }

        [Fact]
        public void senOTP_For_TwoStepAuth_KeepsAStillValidOTP_ElseWritesANewOne()
        {
            // jdoe's session, logged in and not yet logged out.
            _b.Rows("LoginDetails", "Login_ID,Login_Time,Logout_Time", "jdoe,02-Jan-2026 09:00,");
            // The stored OTP 123456 was generated before that login.
            _b.Rows("LoginTwoStepAuthentication", "L_ID,LoginTime,OTPGeneratedAt,OneTimePassword", "jdoe,02-Jan-2026 09:00,01-Jan-2026 10:00,123456");
            string Send(string validity) => Admin("senOTP_For_TwoStepAuth", "<Uid>GRP1</Uid><EntityId>1</EntityId><LoginId>jdoe</LoginId><IPAddress>127.0.0.1</IPAddress>"
                + "<TwoFactorAuthenticationMethod>EMAIL</TwoFactorAuthenticationMethod><TwoFactorOTPValidityPeriod>" + validity + "</TwoFactorOTPValidityPeriod>").Item2;

            // A very long validity keeps the stored OTP.
            Has(Send("999999999"), "OneTimePassword>123456<");
            // A validity of 60 is past the OTP's age, so a new OTP replaces it.
            string body = Send("60");
            Assert.DoesNotContain("123456", body);
            // Writing the new OTP also updates the session's login time.
            Assert.Contains("SET LoginTime = @Login_Time", _b.SqlOutput);
        }
        [Fact]
        public void MinimumPasswordLength_TakesANumericSetting_Else6()
        {
            // A numeric setting of 8 is answered as is.
            _b.Settings("MinPasswordLength,8,0,");
            Has(Call("LSSConfigurationService", "MinimumPasswordLength", "<UserRole>Application</UserRole><UserHomeEntityID>1</UserHomeEntityID>").Item2, "MinimumPasswordLengthResult>8<");

            // The non-numeric value x falls back to 6.
            _b.Settings("MinPasswordLength,x,0,");
            Has(Call("LSSConfigurationService", "MinimumPasswordLength", "<UserRole>Application</UserRole><UserHomeEntityID>1</UserHomeEntityID>").Item2, "MinimumPasswordLengthResult>6<");
        }

        // Family: fixed answers of the configuration service (IsMultiEntityEnabled, C_GRP_GROUPROLE, C_SYS_GROUPROLE, C_DORMANCY_EXCEEDED_MESSAGE, C_MC_DORMANCY_ACTIVATION_MESSAGE, C_MAKER_ENABLE_BY_ADMIN_MESSAGE, C_ENABLE_BY_ADMIN_MESSAGE, C_MAKER_DISABLE_BY_ADMIN_MESSAGE, C_DISABLE_BY_ADMIN_MESSAGE, C_NA_MESSAGE).
        [Fact]
        public void FixedGetters_AnswerTheirTexts()
        {
            // Both answers are fixed in the service, with no rows seeded.
            Has(Call("LSSConfigurationService", "IsMultiEntityEnabled", "").Item2, "IsMultiEntityEnabledResult>True<");
            Has(Call("LSSConfigurationService", "C_DORMANCY_EXCEEDED_MESSAGE", "").Item2, "MESSAGEResult>DORMANT PERIOD EXCEEDED<");
        }

        [Fact]
        public void GetLSSDisclaimer_DecodesTheStoredBytes()
        {
            // The disclaimer is stored as varbinary bytes, with its creator and purpose.
            _b.Rows("Misc_Text", "Inserted_By,Inserted_At,Updated_BY,Updated_At,value:varbinary,Purpose", "admin,2026-01-02 10:00,,,0x486920746865726521,Disclaimer");

            var (status, body) = Call("http://PelroRio/Services/LSS/09/SEP/2015/ILSSDisclaimerService/", "ILSSDisclaimerService", "LSSDisclaimerService", "GetLSSDisclaimer", "");

            Assert.True(200 == (int)status, body);
            // The bytes come back as the text the test expects.
            Has(body, "Disclaimer>Hi there!<");
            Has(body, "CreatedBy>admin<");
        }

        private string Bulk(string operation, string body)
        {
            // Calls the bulk override contract, wrapped, and fails on any status other than 200.
            var (status, answer) = Call("http://PelroRio/Services/LSS/22/JAN/2016/ILSSBulkPasswordOverrideService/", "ILSSBulkPasswordOverrideService", "LSSBulkPasswordOverrideService", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Session user admin, role SysAdm, entity 3.
        /// </summary>
        private const string BulkArgs = "<SessionUserID>admin</SessionUserID><SessionUserRole>SysAdm</SessionUserRole><SelectedEntityID>3</SelectedEntityID>";

        [Fact]
        public void GetAuthorisedUserList_ListsTheApplicationLogins_OfTheGroupUnlessAll()
        {
            // One application login, jdoe of GRP1.
            _b.Rows("Login", "Group,UserID,Login Name,Role,U_Id", "GRP1,jdoe,John,Application,GRP1");

            Has(Bulk("GetAuthorisedUserList", BulkArgs + "<SelectedGroupID>GRP1</SelectedGroupID>"), "UserID>jdoe<");
            // A chosen group adds the @Group filter.
            Assert.Contains("AND L.U_id = @Group  ORDER BY L.U_Id,L.L_Id", _b.SqlOutput);
            Assert.Contains("@Group=GRP1", _b.SqlOutput);
            int from = _b.SqlOutput.Length;
            Has(Bulk("GetAuthorisedUserList", BulkArgs + "<SelectedGroupID>ALL</SelectedGroupID>"), "UserID>jdoe<");
            // ALL leaves out the group filter and its parameter.
            Assert.DoesNotContain("@Group", _b.SqlOutput.Substring(from));
        }

        [Fact]
        public void GetUnAuthorisedUserList_ListsTheLoginsWithoutPasswords_OfTheEntity()
        {
            // ann of GRP1 in entity 3 has no passwords.
            _b.Rows("NewLogin", "Group,UserID,UserName,Role,U_Id,NL_Entity_Id:int", "GRP1,ann,Ann,Application,GRP1,3");
            int from = _b.SqlOutput.Length;

            Has(Bulk("GetUnAuthorisedUserList", BulkArgs + "<SelectedGroupID>ALL</SelectedGroupID>"), "UserName>Ann<");
            string sql = _b.SqlOutput.Substring(from);
            // Only logins without either password are listed, filtered by entity.
            Assert.Contains("AND (NL.Password_1 = '' AND NL.Password_2 = '')", sql);
            Assert.Contains("AND NL.NL_Entity_Id = @NL_Entity_Id", sql);
            // ALL adds no group parameter.
            Assert.DoesNotContain("@U_Id", sql);
        }

        // With multi-entity on (WithMultiEntityOn, below), a role that none of the lists' branches names gets no logins.
        [Fact]
        public void UserLists_AreEmptyForARoleTheyDoNotName_WithMultiEntityOn()
        {
            WithMultiEntityOn(() =>
            {
                // SysAut, a role that none of the branches names.
                const string args = "<SessionUserID>aut1</SessionUserID><SessionUserRole>SysAut</SessionUserRole><SelectedEntityID>3</SelectedEntityID><SelectedGroupID>ALL</SelectedGroupID>";
                int from = _b.SqlOutput.Length;

                Bulk("GetAuthorisedUserList", args);
                Bulk("GetUnAuthorisedUserList", args);
                // The stand-in doesn't read WHERE 1 = 0 (SQL Server keeps no row): the SQL shows it.
                string sql = OwnSql(from);
                // The query ends up as WHERE 1 = 0. .{0,40} spans the text joined by OwnSql.
                Assert.Matches("FROM Login L .{0,40}WHERE 1 = 0\\s+ORDER BY L.U_Id,L.L_Id", sql);
                // The NewLogin list does the same, and keeps its entity filter after it.
                Assert.Matches("FROM NewLogin NL .{0,40}WHERE 1 = 0\\s+AND NL.NL_Entity_Id = @NL_Entity_Id", sql);
            });
        }

        // The groups' and user lists' multi-entity SQL is written only with multi-entity on (the INI's Backend/EnableMultiEntity,
        // which the host's INI lacks). The INI is read once a process: this sets it in the file that the reader reads, has it
        // read the file again (as after a restart), runs the test, and puts the file back after.
        private static void WithMultiEntityOn(System.Action test)
        {
            // Reads the INI path from the reader and keeps the INI's current text to put back.
            string ini = PELRORIO_INI_READER.Instance().FINIQINIPATH, shipped = File.ReadAllText(ini);
            try
            {
                // Adds the setting inside the BackEnd element.
                File.WriteAllText(ini, shipped.Replace("</BackEnd>", "<EnableMultiEntity>YES</EnableMultiEntity></BackEnd>"));
                // Disposing the reader makes the next Instance() read the file again.
                PELRORIO_INI_READER.Instance().Dispose();
                test();
            }
            finally
            {
                // The finally block restores the INI even when the test fails. Disposing again
                // makes later tests read the restored file.
                File.WriteAllText(ini, shipped);
                PELRORIO_INI_READER.Instance().Dispose();
            }
        }

        // With the INI's Backend/HashAlgorithmForApplicationUserPassword at PBKDF2 (the MSDN key method's password saves), the
        // user's password is encrypted with a key derived by PBKDF2 from a salt kept in the hash store under the user's login.
        // The INI is read once a process: this sets it in the file that the reader reads and puts the file back after.
        [Fact]
        public void ApplicationUserPassword_WithPBKDF2Hashing_IsEncryptedWithTheSaltKeptInTheHashStore()
        {
            string ini = PELRORIO_INI_READER.Instance().FINIQINIPATH, shipped = File.ReadAllText(ini);
            try
            {
                // Adds the hashing setting inside the BackEnd element.
                File.WriteAllText(ini, shipped.Replace("</BackEnd>", "<HashAlgorithmForApplicationUserPassword>PBKDF2</HashAlgorithmForApplicationUserPassword></BackEnd>"));
                // The next Instance() reads the file again.
                PELRORIO_INI_READER.Instance().Dispose();
                int from = _b.SqlOutput.Length;

                // Encrypts Rowan73 for jdoe as an application user password, with the salt saved
                // to the store.
                string cipher = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("jdoe", "Rowan73", PelroRioCyptoContext.ApplicationUserPassword,
                    PelroRioHashParamStoreAction.SaveToStore)).Get_Encrypted_Val();

                Assert.NotEqual("", cipher);
                Assert.Contains("HashKeyParamStore", OwnSql(from));
                // The salt is saved under the application user password key type.
                Assert.Contains("@HKPS_KEY_TYPE=ApplicationUserPassword", OwnSql(from));
            }
            finally
            {
                File.WriteAllText(ini, shipped);
                PELRORIO_INI_READER.Instance().Dispose();
            }
        }

        [Fact]
        public void GetGroupsByEntity_ListsTheGroupAdminsApplicationGroups_WithMultiEntityOn()
        {
            WithMultiEntityOn(() =>
            {
                // Two application groups in entity 3, with different group admins.
                _b.Rows("Users", "GroupID,GroupEntityID:int,Users_Entity_Id:int,Role,Group_Admin", "GRP1,3,3,Application,admin", "GRP2,3,3,Application,eve");
                int from = _b.SqlOutput.Length;

                // Asked as GrpAdm admin, in entity 3.
                string body = Bulk("GetGroupsByEntity", "<SessionUserRole>GrpAdm</SessionUserRole><SessionUserID>admin</SessionUserID><SelectedEntityID>3</SelectedEntityID>");

                Has(body, "GroupID>GRP1<");
                Has(body, "GroupEntityID>3<");
                // GRP2's group admin is eve, so GRP2 is not listed.
                Assert.DoesNotContain("GRP2", body);
                string sql = OwnSql(from);
                Assert.Contains("FROM PelroRioCommon..Users", sql);
                Assert.Contains("WHERE Users_Entity_Id =  @EntityID AND Role = 'Application'  AND Group_Admin = @GroupAdmin  ORDER BY U_ID ASC", sql);
                Assert.Contains("@GroupAdmin=admin", sql);
                Assert.Contains("@EntityID=3", sql);
            });
        }

        [Fact]
        public void GetAllUsersInGroup_ReadsTheGroupsLogins_ForTheAuthorisationAsked()
        {
            // The group's new logins: ann in GRP1, eve in GRP2.
            _b.Settings();
            _b.Rows("NewLogin", "TableFlag,UserID,U_Id,UserActive:int", "N,ann,GRP1,0", "N,eve,GRP2,0");

            string body = Admin("GetAllUsersInGroup", "<GroupID>GRP1</GroupID><AuthorizationStatus>Authorised</AuthorizationStatus>").Item2;

            Has(body, "UserID>ann<");
            Assert.DoesNotContain("eve", body);
            // Authorised filters on UserActive = 1.
            Assert.Contains("WHERE TBL.[UserActive] = 1 ORDER BY [UserId]", _b.SqlOutput);
        }

        [Fact]
        public void GetFilteredGroupsList_SearchesTheGroupIDs_AndReadsTheGroupRows()
        {
            // The reader takes columns named Group-ID, Group-Name, ... (the query names them [Group Id], [Name], ...): the stand-in serves the csv's names.
            _b.Settings();
            // One GRP1 row under the reader's column names, added by maker1.
            _b.Rows("Login", "Group-ID,Group-Name,Group-Role,Group-Entity-ID:int,Group-Entity-Name,Is-Group-Enabled:bit,Is-Group-Deleted:bit,Is-Group-Add-Proposal:bit,"
                + "Is-Group-Edit-Proposal:bit,Is-Group-Delete-Proposal:bit,Added-By,Added-On:datetime,Verified-By,Verified-On:datetime",
                "GRP1,Group one,EntAdm,1,Main,1,0,0,0,0,maker1,2026-01-02,aut1,2026-01-03");

            string body = Admin("GetFilteredGroupsList", "<SessionUserID>admin</SessionUserID><SessionUserGroupID>ADM</SessionUserGroupID><SessionUserRole>SysAdm</SessionUserRole>"
                + "<SessionUserHomeEntityName>Main</SessionUserHomeEntityName><SearchIn>GroupID</SearchIn><SearchFor>GR'P</SearchFor><AuthorizationStatus>All</AuthorizationStatus>").Item2;

            Has(body, "AddedBy>maker1<");
            // The apostrophe in GR'P is doubled inside the LIKE pattern.
            Assert.Matches("FROM Users U WITH\\(NOLOCK\\) WHERE\\s+\\( U.U_Id LIKE '%GR''P%' \\)\\s+UNION", _b.SqlOutput);
        }

        [Fact]
        public void GetFilteredGroupsList_ListsTheAuthorisedGroups_WithoutAFilter()
        {
            _b.Settings();
            // Header only, so only the SQL is checked.
            _b.Rows("Login", "Group-ID,Group-Name");
            int from = _b.SqlOutput.Length;

            var (status, body) = Admin("GetFilteredGroupsList", "<SessionUserID>admin</SessionUserID><SessionUserGroupID>ADM</SessionUserGroupID><SessionUserRole>SysAdm</SessionUserRole>"
                + "<SessionUserHomeEntityName>Main</SessionUserHomeEntityName><SearchIn>NoFilter</SearchIn><SearchFor></SearchFor><AuthorizationStatus>Authorised</AuthorizationStatus>");

            Assert.True(200 == (int)status, body);
            // No filter means WHERE 1=1. Authorised limits the list to groups in Users.
            Assert.Contains("FROM Users U WITH(NOLOCK) WHERE 1=1  AND (U.U_Id IN (SELECT DISTINCT U_ID FROM", OwnSql(from));
        }

        private string NewGroupsForChecker(string field)
        {
            // Searches the checker's new groups for GRP9 in the given field.
            return Admin("GetFilteredBrandNewGroupsForChecker", "<SessionUserID>aut</SessionUserID><SessionUserRole>SysAut</SessionUserRole><SessionUserHomeEntityID>1</SessionUserHomeEntityID>"
                + "<SearchInField>" + field + "</SearchInField><SearchFor>GRP9</SearchFor>").Item2;
        }

        [Fact]
        public void GetFilteredBrandNewGroupsForChecker_FindsTheGroupByID_AndRefusesAUserFilter()
        {
            _b.Settings();
            // GRP9 is pending in NewLogin under the group query's columns.
            _b.Rows("NewLogin", GroupRowHeader, "N,GRP9,E,Group nine,EntAdm,1,0");

            Has(NewGroupsForChecker("GroupID"), ">Group nine<");
            // The GroupID field compares NU_Id with @SearchText.
            Assert.Contains("WHERE 1 = 1 AND ( NU.NU_Id = @SearchText)  ORDER BY [NU_Id]", _b.SqlOutput);
            // Searching the UserID field finds no group.
            Assert.DoesNotContain("Group nine", NewGroupsForChecker("UserID"));
        }

        [Fact]
        public void GetFilteredBrandNewUsersForChecker_GivesAnApplicationUserOnlyItsOwnLogin()
        {
            // ann of GRP1 is pending.
            _b.Rows("NewLogin", "TableFlag,UserID,GroupID", "N,ann,GRP1");

            string body = Admin("GetFilteredBrandNewUsersForChecker", "<Request xmlns:m=\"http://PelroRio/DataContracts/LSS/14/JUN/2018/MakerProposalRetrievalRequest/\">"
                + "<m:SearchFor>an%</m:SearchFor><m:SearchIn>UserID</m:SearchIn><m:SessionUserID>ann</m:SessionUserID><m:SessionUserRole>Application</m:SessionUserRole></Request>").Item2;

            Has(body, "UserID>ann<");
            // An Application session user sees only its own login, filtered by LIKE.
            Assert.Contains("WHERE 1 = 1 AND [NL].[L_ID] = @LoggedInUserID AND ([NL].[L_ID] LIKE @SearchedText) ORDER BY [NL].[L_Id]", _b.SqlOutput);
            // The search text goes in as a parameter, % included.
            Assert.Contains("@SearchedText=an%", _b.SqlOutput);
        }

        [Fact]
        public void RegisteredApplicationPaths_AreListed_OnlyExesToCloseOnExit()
        {
            // One .exe path and one .xlsm path.
            _b.Rows("Registeration", "App_Path", "/apps/one.exe", "/apps/two.xlsm");
            int from = _b.SqlOutput.Length;

            Has(Admin("GetListOfExecutablePaths", "").Item2, ">/apps/two.xlsm<");
            // This list has no .exe filter.
            Assert.DoesNotContain("Like '%.exe'", _b.SqlOutput.Substring(from));
            Has(Admin("GetRegisteredApplicationPathsLSSShouldCloseOnExit", "").Item2, ">/apps/one.exe<");
            // Only .exe paths whose App_Misc2 is null, YES or empty are closed on exit.
            Assert.Contains("WHERE (( App_Misc2 IS NULL ) OR (UPPER(App_Misc2) IN ('YES',''))) AND App_Path Like '%.exe'", _b.SqlOutput);
        }

        [Fact]
        public void GetRegisteredFilesWithAppAccessNotAllowed_FiltersOnTheAccessColumnWhereItExists()
        {
            // One registered file, with no SysColumns rows.
            _b.Rows("Registeration", "AppId,AppName,App_Path", "APP1,One,/tmp/none.exe");
            int from = _b.SqlOutput.Length;

            Has(Admin("GetRegisteredFilesWithAppAccessNotAllowed", "").Item2, "AppName>One<");
            // Without the Allow_App_Access column, no access filter is added.
            Assert.DoesNotContain("Allow_App_Access = 0", _b.SqlOutput.Substring(from));
            // Listing the column in SysColumns turns the filter on.
            _b.Rows("SysColumns", "COLUMN_NAME", "Allow_App_Access");
            Has(Admin("GetRegisteredFilesWithAppAccessNotAllowed", "").Item2, "AppName>One<");
            // The filter is OR Allow_App_Access = 0 after a WHERE that is never true.
            Assert.Contains("WHERE 1 <> 1  OR Allow_App_Access = 0", _b.SqlOutput);
        }

        [Fact]
        public void GetRegistrationDataFor_SelectsTheFields_OfTheApplication_WithTheConfiguredExtensions()
        {
            // The configured extension is xlsm.
            _b.Settings("LSS_File_Ext_WAANA_To_Sync,xlsm,0,");
            _b.Rows("Registeration", "AppId,AppName", "APP1,One");

            string body = Admin("GetRegistrationDataFor", "<ApplicationID>APP1</ApplicationID><SelectOnlyConfiguredExtensions>true</SelectOnlyConfiguredExtensions>"
                + "<FieldNames xmlns:r=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><r:string>App_Id AS AppId</r:string><r:string>App_Name AS AppName</r:string></FieldNames>").Item2;

            Has(body, "AppName>One<");
            // The fields are selected verbatim, joined to the extension pattern and filtered by
            // application ID.
            Assert.Matches("SELECT App_Id AS AppId,App_Name AS AppName FROM \\w*\\.\\.Registeration R[^\n]*INNER JOIN\\s+\\(\\s*SELECT '%xlsm' AS EXT\\s*\\) T ON R.\\[App_Path\\] LIKE T.EXT WHERE 1 = 1 AND R.\\[App_Id\\] = 'APP1'", _b.SqlOutput);
        }

        [Fact]
        public void GetSELAEntityListForUser_ListsTheEntitiesTheUserIsMappedTo()
        {
            // Entity 3, Main, active.
            _b.Rows("Entity_Master", "EntityID:bigint,EntityCode,EntityName,ActiveYN", "3,M,Main,Y");

            Has(Admin("GetSELAEntityListForUser", "<UserID>o'neil</UserID>").Item2, "EntityName>Main<");
            // The user ID is written into the query with its apostrophe doubled.
            Assert.Contains("WHERE Member_Type = 'SELA' AND Member_Id = 'o''neil')", _b.SqlOutput);
        }

        [Fact]
        public void GetUserSessionDetails_SearchesTheSysAdmsSessions_StillOpen()
        {
            // admin is SysAdm in entity 1.
            _b.Settings();
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "1,Main,M,admin,H,SysAdm,ADM");
            // An open session of jdoe in GRP1, role EntAdm.
            _b.Rows("vuUserSessionInfo", "GroupId,UserId,SessionIP,UserRole", "GRP1,jdoe,10.1.2.3,EntAdm");
            int from = _b.SqlOutput.Length;

            // The second parameter is the session user's home entity name; the role is the session user's own (SysAdm).
            string body = Admin("GetUserSessionDetails", "<SessionUserID>admin</SessionUserID><SessionUserHomeEntityName>Main</SessionUserHomeEntityName><SearchedOn>GroupName</SearchedOn>"
                + "<SearchedFor>GRP</SearchedFor><SessionState>Valid</SessionState>").Item2;

            Has(body, "SessionIP>10.1.2.3<");
            string sql = _b.SqlOutput.Substring(from);
            // The roles a SysAdm may see.
            Assert.Contains("AND [V].[UserRole] IN ('SysAdm', 'SysAut', 'SysReg', 'EntAdm', 'EntAut', 'SupAdm', 'SupAut')", sql);
            // Valid keeps only sessions that have no logout time.
            Assert.Contains("AND [V].[LogoutTime] IS NULL", sql);
            // GroupName searches with %GRP%. The user fragment is %%, since no user was searched.
            Assert.Contains("@SearchedGroupFragment=%GRP% @SearchedUserFragment=%%", sql);
        }


        [Fact]
        public void UnLockAllApplicationsForUser_AnswersTrueWithoutADatabaseCall()
        {
            int from = _b.SqlOutput.Length;

            var (status, body) = Admin("UnLockAllApplicationsForUser", "<UserID>jdoe</UserID>");

            Assert.True(200 == (int)status, body);
            // The answer is true, and OwnSql shows no SQL was sent.
            Has(body, "UnLockAllApplicationsForUserResult>true<");
            Assert.Equal("", OwnSql(from));
        }

        private const string LicNs = "http://PelroRio/Services/LSS/01/OCT/2018/ILSSLicenseUsageReportingService/";

        private (System.Net.HttpStatusCode, string) Licence(string operation, string body)
        {
            // Licence usage operations, wrapped, under their own namespace.
            return Call(LicNs, "ILSSLicenseUsageReportingService", "LSSLicenseUsageReportingService", operation, body);
        }

        // Family: the licence reports GetLicenseType, GetConcurrentLicenseUsageMonitorData and GetLicenseUsageByAllUsers
        // each read the entity's licence type first (PelroRio_Security): without a licence key each is refused before its report is read.
        [Fact]
        public void LicenceReports_AreRefusedWithoutALicence()
        {
            _b.Settings();
            // No licence row.
            _b.Rows("LicenseKey", "Misc1,Misc2");
            int from = _b.SqlOutput.Length;

            // Each report is refused with HTTP 500.
            Assert.Equal(500, (int)Licence("GetLicenseType", "<EntityID>5</EntityID>").Item1);
            Assert.Equal(500, (int)Licence("GetConcurrentLicenseUsageMonitorData", "<Request xmlns:a=\"http://PelroRio/DataContracts/LSS/01/OCT/2018/PelroRioConcurrentLicenseUsageQuery/\">"
                + "<a:LicensedEntityID>5</a:LicensedEntityID><a:UsageFromDate>2026-01-01T00:00:00</a:UsageFromDate><a:UsageToDate>2026-01-31T00:00:00</a:UsageToDate></Request>").Item1);
            Assert.Equal(500, (int)Licence("GetLicenseUsageByAllUsers", "<Request xmlns:a=\"http://PelroRio/DataContracts/LSS/01/OCT/2018/PelroRioLicenseUsageQuery/\"><a:LicensedEntityID>5</a:LicensedEntityID></Request>").Item1);

            string sql = _b.SqlOutput.Substring(from);
            // Each of the three calls reads the licence of entity 5 once.
            Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(sql, "FROM LicenseKey WITH\\(NOLOCK\\) WHERE Misc1='PelroRio' @Misc1=5 ").Count);
            // No report query follows a refusal.
            Assert.DoesNotContain("ConcurrentLicenseUsageMonitor", sql);
            Assert.DoesNotContain("FROM [Login] [L]", sql);
        }

        private const string AuthNs = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSAuthenticationService/";

        private (System.Net.HttpStatusCode, string) Logon(string password)
        {
            // Sent unwrapped: jdoe's logon from the local machine, as a Web application.
            return Call(AuthNs, "ILSSAuthenticationService", "LSSAuthenticationService", "LogonPelroRio",
                "<w:PelroRioLogonRequest xmlns:w=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLogonRequest/\" xmlns=\"" + AuthNs + "\"><InputUserID>jdoe</InputUserID>"
                + "<InputPassword>" + password + "</InputPassword><LSSClientMachineIP>127.0.0.1</LSSClientMachineIP><LSSClientPortNumber>1</LSSClientPortNumber><LSSClientMachineName>host1</LSSClientMachineName>"
                + "<ClientMachineOSName>Linux</ClientMachineOSName><LSSApplicationStartupPath>/tmp</LSSApplicationStartupPath><LSSApplicationType>Web</LSSApplicationType></w:PelroRioLogonRequest>", false);
        }

        [Fact]
        public void LogonPelroRio_ChecksTheLicenceBeforeThePassword_AndRollsBackItsTransactionWithoutOne()
        {
            // The internal method (PELRORIO, the default) reads the licence of the user's home entity before the password.
            _b.Settings();
            // No licence.
            _b.Rows("LicenseKey", "Misc1,Misc2");
            // The login info gives jdoe home entity 7.
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "7,Main,M,jdoe,H,Application,GRP1");
            // jdoe's Login row with password Kite42x and status E.
            _b.Rows("Login", LoginHeader, LoginRow("Kite42x", "E", Enc("01-Jan-2026"), ""));
            int from = _b.SqlOutput.Length;

            var (status, body) = Logon("Kite42x");

            Assert.True(500 == (int)status, body);
            string sql = _b.SqlOutput.Substring(from);
            // Order: begin, read the login info, read the licence of entity 7 taken from that
            // info, then roll back.
            Assert.Matches("BEGIN TRANSACTION\\s+EXEC PELRORIO_GET_LOGIN_INFO @prmLoginID=jdoe [^\n]*\\s+SQL SELECT Misc2, Misc1 FROM LicenseKey [^\n]*@Misc1=7 [^\n]*\\s+ROLLBACK TRANSACTION", sql);
            Assert.DoesNotContain("COMMIT TRANSACTION", sql);
        }

        private (System.Net.HttpStatusCode, string) AuthenticateExternal(string user, string domain)
        {
            // Sent unwrapped: the external user and domain, with a fixed password.
            return Call(AuthNs, "ILSSAuthenticationService", "LSSAuthenticationService", "AuthenticateExternalCredentials",
                "<w:PelroRioExternalCredentialsAuthenticationRequest xmlns:w=\"http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioExternalCredentialsAuthenticationRequest/\" xmlns=\"" + AuthNs + "\">"
                + "<UserID>" + user + "</UserID><UserPassword>pw</UserPassword><UserDomainName>" + domain + "</UserDomainName><LSSApplicationType>Web</LSSApplicationType>"
                + "<LSSClientMachineIP>127.0.0.1</LSSClientMachineIP><LSSClientMachineName>host1</LSSClientMachineName><AuthenticationRequestedAt>2026-01-02T00:00:00</AuthenticationRequestedAt></w:PelroRioExternalCredentialsAuthenticationRequest>", false);
        }

        /// <summary>The web client authenticates by its Windows user, looked up in Login (SSO_WINPRINCIPAL_WITH_NO_AD_QUERY: no directory asked).</summary>
        private void WindowsUserRows()
        {
            // The web client authentication method for entity 0.
            _b.Settings("PelroRioWebClientAuthenticationMethod,SSO_WINPRINCIPAL_WITH_NO_AD_QUERY,0,");
            // jdoe maps to X123 and ann to X456, both in domain CORP and active.
            _b.Rows("Login", "LoginID,GroupID,External_Id,L_Login_ADDomain,Active:bit", "jdoe,GRP1,X123,CORP,1", "ann,GRP2,X456,CORP,1");
            // Login info for jdoe, home entity Main.
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "1,Main,M,jdoe,H,Application,GRP1");
        }

        [Fact]
        public void AuthenticateExternalCredentials_MapsTheWindowsUserToItsLogins()
        {
            WindowsUserRows();

            var (status, body) = AuthenticateExternal("X123", "CORP");

            Assert.True(200 == (int)status, body);
            Has(body, "Authenticated xmlns=\"" + AuthNs + "\">true<");
            Has(body, "LoginID>jdoe<");
            // Only the login mapped to X123 is returned.
            Assert.DoesNotContain("LoginID>ann<", body);
            Has(body, "HomeEntityName>Main<");
            // Logins are matched by external ID and domain, with status E or N and active.
            Assert.Contains("AND L_Login_ADDomain = @ADDomain AND L_STATUS IN ('E','N') AND Active = 1 @ExternalID=X123 @ADDomain=CORP", _b.SqlOutput);
        }

        [Fact]
        public void AuthenticateExternalCredentials_RefusesAWindowsUserNotMappedInTheDomain()
        {
            WindowsUserRows();

            // X123 is not mapped in domain ELSE.
            var (status, body) = AuthenticateExternal("X123", "ELSE");

            Assert.True(200 == (int)status, body);
            Has(body, "Authenticated xmlns=\"" + AuthNs + "\">false<");
            // The user is named as domain\ID.
            Has(body, "Authentication failed for user ELSE\\X123");
            // Login info is not read after the failure.
            Assert.DoesNotContain("PELRORIO_GET_LOGIN_INFO", _b.SqlOutput);
        }

        [Fact]
        public void LogonPelroRio_ByAnExternalMethod_RefusesAUserNotAuthenticatedFirst()
        {
            WindowsUserRows();

            // An internal logon under the external method, with no prior authentication.
            var (status, body) = Logon("Kite42x");

            Assert.True(200 == (int)status, body);
            // Refused as InvalidLoginID, with its message.
            Has(body, "Status xmlns=\"" + AuthNs + "\">InvalidLoginID<");
            Has(body, "StatusMessage xmlns=\"" + AuthNs + "\">External user not authenticated!<");
        }
}
}
