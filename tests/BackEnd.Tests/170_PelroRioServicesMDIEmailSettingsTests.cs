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

        // Every job opens the Diagnostics database as the alt user (PelroRioAlt_Accessor), whose password is read from the file
        // that the INI's ReadFilePathName/PelroRio_Value_Alt names: the host's settings name none (see 076), so the accessor
        // refuses the empty password before any procedure is called.
        // Search_EmailSettings and Get_EmailSettingsData answer the accessor's failure as a fault.
        [Fact]
        public void SettingsReads_FaultWithoutTheAltUsersPasswordFile()
        {
            _b.Rows("Get_EmailSettingsData", Columns, "Deadlock,127.0.0.1,2525,MDI,mdi@example.com,false,ops@example.com,,,Deadlocks,");

            var (status, all) = Call("Get_EmailSettingsData", "");
            var (searchStatus, found) = Call("Search_EmailSettings", "<I_Criteria>Bottle</I_Criteria>");

            Assert.True(status == 500, all);
            Assert.Contains("s:Fault", all);
            Assert.True(searchStatus == 500, found);
            Assert.DoesNotContain("EmailSettings", _b.SqlOutput);
        }

        [Fact]
        public void USP_UpdateEmailSettings_AnswersFalseAndStoresNoPasswordWithoutTheAltUsersPasswordFile()
        {
            var (status, body) = Call("USP_UpdateEmailSettings", Update("<UserPassword>s3cret</UserPassword>"));

            Assert.True(status == 200, body);
            Assert.Contains("USP_UpdateEmailSettingsResult>false<", body);
            Assert.DoesNotContain("EmailSettings", _b.SqlOutput);
        }
    }
}
