using System.Net;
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

        // The alerts and the summary mail open the Diagnostics database as the alt user (PelroRioAlt_Accessor), whose password is
        // read from the file that the INI's ReadFilePathName/PelroRio_Value_Alt names: the host's settings name none (see 076),
        // so each stops at the accessor, before any procedure, and answers the failure as a fault.
        // Family: DeadlockAlert, BottleneckAlert, CPUUtilizationGranularity (GET) and SummaryReportMail (POST).
        [Fact]
        public void AlertsAndSummaryMail_FaultWithoutTheAltUsersPasswordFile()
        {
            _b.Rows("USP_BottleneckAlerts", "Body,Flag,XML", "<b>slow</b>,True,<x/>");
            _b.Rows("USP_EmailAlert_Setup", Setup, "BottleneckAlert,127.0.0.1,2525,,MDI,mdi@example.com,false,ops@example.com,,Bottleneck,/tmp/,");

            foreach (string operation in new[] { "DeadlockAlert", "BottleneckAlert", "CPUUtilizationGranularity" })
            {
                var (status, body) = Get(Url(operation));
                Assert.True(status == 500, operation + ": " + body);
            }
            var (mailStatus, mail) = _b.PostJson(Url("SummaryReportMail"), "{\"from\":\"2026-01-01\",\"to\":\"2026-01-31\",\"recipients\":\"ops@example.com\"}");

            Assert.True((int)mailStatus == 500, mail);
            string sql = _b.SqlOutput;
            foreach (string procedure in new[] { "USP_DeadlockAlerts", "USP_BottleneckAlerts", "USP_DBWiseCPUUtilisation_Granularity", "USP_ReportSummaryMail", "USP_EmailAlert_Setup" })
                Assert.DoesNotContain(procedure, sql);
        }

        // The sender's password is encrypted (context Other, keyed by the SMTP server's name) before the alt user's accessor
        // is opened: the accessor stops, so nothing is stored.
        [Fact]
        public void PasswordEncryption_FaultsAndStoresNothingWithoutTheAltUsersPasswordFile()
        {
            var (status, body) = _b.PostJson(Url("PasswordEncryption"), "{\"userName\":\"mdi@example.com\",\"password\":\" s3cret \"}");

            Assert.True((int)status == 500, body);
            Assert.DoesNotContain("EmailSettings", _b.SqlOutput);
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
