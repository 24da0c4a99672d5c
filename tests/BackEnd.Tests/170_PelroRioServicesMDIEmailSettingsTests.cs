using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core.Cryptography;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>170_PelroRioServicesMDIEmailSettings: the MDI e-mail alert settings service (MDIEmailSettings), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class MDIEmailSettingsTests
    {
        private const string Columns = "EmailAlertName,SMTPServerName,SMTPPortNo,SenderName,SenderEmail,IsSSL,EmailGroupTO,EmailGroupCC,EmailGroupBCC,email_subject,UserPassword";
        private readonly BackEndFixture _b;

        public MDIEmailSettingsTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("170_PelroRioServicesMDIEmailSettings", "MDIEmailSettings"), "IMDIEmailSettings", operation, body);
            return ((int)status, answer);
        }

        private static string Update(string password)
        {
            return "<EmailAlertName>Deadlock</EmailAlertName><SMTPServerName>127.0.0.1</SMTPServerName><SMTPPortNo>2525</SMTPPortNo><SenderName>MDI</SenderName>"
                + "<SenderEmail>mdi@example.com</SenderEmail><IsSSL>false</IsSSL><EmailGroupTO>ops@example.com</EmailGroupTO><EmailGroupCC></EmailGroupCC>"
                + "<EmailGroupBCC></EmailGroupBCC><email_subject>Deadlocks</email_subject>" + password;
        }

        // Every job opens the Diagnostics database as the alt user (PelroRioAlt_Accessor), with the password in the file that the
        // host's settings name (ReadFilePathName/PelroRio_Value_Alt).
        // Family: Get_EmailSettingsData and Search_EmailSettings (by the trimmed criteria) answer their procedure's rows.
        [Fact]
        public void SettingsReads_AnswerTheProceduresRows()
        {
            _b.Rows("Get_EmailSettingsData", Columns, "Deadlock,127.0.0.1,2525,MDI,mdi@example.com,false,ops@example.com,,,Deadlocks,");
            _b.Rows("USP_SearchEmailSettings", Columns, "Bottleneck,127.0.0.1,2525,MDI,mdi@example.com,false,ops@example.com,,,Slow,");

            var (status, all) = Call("Get_EmailSettingsData", "");
            var (searchStatus, found) = Call("Search_EmailSettings", "<I_Criteria> Bottle </I_Criteria>");

            Assert.True(status == 200, all);
            Assert.Contains("EmailAlertName>Deadlock<", all);
            Assert.True(searchStatus == 200, found);
            Assert.Contains("EmailAlertName>Bottleneck<", found);
            Assert.Contains("USP_SearchEmailSettings @I_Criteria=Bottle ", _b.SqlOutput);
        }

        // The settings go to USP_UpdateEmailSettings; the sender's password is then stored encrypted (context Other), keyed by
        // the SMTP server of its EmailSettings row.
        [Fact]
        public void USP_UpdateEmailSettings_StoresTheSettingsAndTheEncryptedPassword()
        {
            // The stand-in answers the file's columns: the row holds the SELECT's alias, SaltValue, for the SMTP server.
            _b.Rows("EmailSettings", "SaltValue,SenderEmail", "smtp.bank.test,mdi@example.com");

            var (status, body) = Call("USP_UpdateEmailSettings", Update("<UserPassword> s3cret </UserPassword>"));

            Assert.True(status == 200, body);
            Assert.Contains("USP_UpdateEmailSettingsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_UpdateEmailSettings @EmailAlertName=Deadlock @SMTPServerName=127.0.0.1 @SMTPPortNo=2525", sql);
            var stored = Regex.Match(sql, "SET UserPassword = '([^']+)' WHERE SenderEmail = 'mdi@example.com' AND EmailalertName = 'Deadlock'");
            Assert.True(stored.Success, sql);
            Assert.Equal("s3cret", new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("smtp.bank.test", stored.Groups[1].Value, PelroRioCyptoContext.Other)).Get_Decrypted_Val());
        }

        // A password whose sender has no EmailSettings row is not stored, and the update says so.
        [Fact]
        public void USP_UpdateEmailSettings_PasswordOfASenderWithoutRow_AnswersFalse()
        {
            _b.Rows("EmailSettings", "SaltValue,SenderEmail");

            var (status, body) = Call("USP_UpdateEmailSettings", Update("<UserPassword>s3cret</UserPassword>"));

            Assert.True(status == 200, body);
            Assert.Contains("USP_UpdateEmailSettingsResult>false<", body);
        }
    }
}
