using System.Net;
using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core.Cryptography;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>168_PelroRioServicesMDIEmailAlerts: the MDI e-mail alerts service (MDI_EmailAlerts, REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class MDIEmailAlertsTests
    {
        private const string Setup = "EmailAlertName,SMTPServerName,SMTPPortNo,UserPassword,SenderName,SenderEmail,IsSSL,EmailGroupTO,EmailGroupCC,email_subject,Path,EmailGroupBCC";
        private readonly BackEndFixture _b;

        public MDIEmailAlertsTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Url(string operation)
        {
            return _b.Address("168_PelroRioServicesMDIEmailAlerts", "MDI_EmailAlerts") + "/" + operation;
        }

        private static (int Status, string Body) Get(string url)
        {
            try
            {
                return (200, new WebClient().DownloadString(url));
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var reader = new System.IO.StreamReader(ex.Response.GetResponseStream()))
                    return ((int)((HttpWebResponse)ex.Response).StatusCode, reader.ReadToEnd());
            }
        }

        // The alerts open the Diagnostics database as the alt user (PelroRioAlt_Accessor), with the password in the file that the
        // host's settings name (ReadFilePathName/PelroRio_Value_Alt). An alert whose procedure flags none answers false and mails
        // nothing; the granularity run passes on the file name and offset that USP_GetDataCommon gives.
        // Family: DeadlockAlert, BottleneckAlert and CPUUtilizationGranularity (GET).
        [Fact]
        public void Alerts_RunTheirProceduresAsTheAltUser()
        {
            _b.Rows("USP_GetDataCommon", "FileName,Offset", "dl.xel,42");
            _b.Rows("USP_DeadlockAlerts", "Id,Name,Flag,Body,XML", "1,dl,False,<b>none</b>,<x/>");
            _b.Rows("USP_BottleneckAlerts", "Body,Flag,XML", "<b>none</b>,False,<x/>");

            var (deadlockStatus, deadlock) = Get(Url("DeadlockAlert"));
            var (bottleneckStatus, bottleneck) = Get(Url("BottleneckAlert"));
            var (cpuStatus, cpu) = Get(Url("CPUUtilizationGranularity"));

            Assert.True(deadlockStatus == 200, deadlock);
            Assert.Contains(">false</boolean>", deadlock);
            Assert.True(bottleneckStatus == 200, bottleneck);
            Assert.Contains(">false</boolean>", bottleneck);
            Assert.True(cpuStatus == 200, cpu);
            Assert.Contains(">true</boolean>", cpu);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_DeadlockAlerts @fileName=dl.xel @offset=42", sql);
            Assert.Contains("USP_DBWiseCPUUtilisation_Granularity @fileName=dl.xel @offset=42", sql);
            Assert.DoesNotContain("USP_EmailAlert_Setup", sql);
        }

        // The summary mail reads the period's summary and the SummaryReport alert's mail settings, then sets
        // SmtpClient.UseDefaultCredentials, which Mono does not implement: here it faults before anything is sent.
        [Fact]
        public void SummaryReportMail_ReadsTheSummaryAndItsMailSettings()
        {
            string cipher = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("smtp.gmail.com", "s3cret", PelroRioCyptoContext.Other)).Get_Encrypted_Val();
            _b.Rows("USP_ReportSummaryMail", "Body", "<b>3 deadlocks</b>");
            _b.Rows("USP_EmailAlert_Setup", Setup, "SummaryReport,127.0.0.1,2525," + cipher + ",MDI,mdi@example.com,false,,,Summary,/tmp/,");

            var (status, body) = _b.PostJson(Url("SummaryReportMail"), "{\"from\":\"2026-01-01\",\"to\":\"2026-01-31\",\"recipients\":\"ops@example.com\"}");

            Assert.True((int)status == 500, body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_ReportSummaryMail @from=2026-01-01 @to=2026-01-31", sql);
            Assert.Contains("USP_EmailAlert_Setup @emailAlertname=SummaryReport", sql);
        }

        // The sender's password is encrypted (context Other, keyed by the SMTP server's name), its blanks trimmed, and stored for
        // the sender's rows.
        [Fact]
        public void PasswordEncryption_StoresTheEncryptedPassword()
        {
            var (status, body) = _b.PostJson(Url("PasswordEncryption"), "{\"userName\":\"mdi@example.com\",\"password\":\" s3cret \"}");

            Assert.True((int)status == 200, body);
            var stored = Regex.Match(_b.SqlOutput, "SET UserPassword = '([^']+)' WHERE SenderEmail = 'mdi@example.com'");
            Assert.True(stored.Success, _b.SqlOutput);
            Assert.Equal("s3cret", new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("smtp.gmail.com", stored.Groups[1].Value, PelroRioCyptoContext.Other)).Get_Decrypted_Val());
        }

        // The stored password is decrypted with the same key and context as it was encrypted, its blanks trimmed first.
        [Fact]
        public void PasswordDecryption_GivesThePasswordBack()
        {
            string cipher = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("smtp.gmail.com", "s3cret", PelroRioCyptoContext.Other)).Get_Encrypted_Val();

            var (status, body) = _b.PostJson(Url("PasswordDecryption"), "{\"encryptedPassword\":\" " + cipher + " \"}");

            Assert.True((int)status == 200, body);
            Assert.Contains(">s3cret</string>", body);
        }

        // Its SMTP server is the fixed name "smtpserver", which no host here answers to: the send fails and it answers false.
        [Fact]
        public void MailWithoutCredential_AnswersFalseWhenTheMailCannotBeSent()
        {
            var (status, body) = Get(Url("MailWithoutCredential"));

            Assert.True(status == 200, body);
            Assert.Contains(">false</boolean>", body);
        }
    }
}
