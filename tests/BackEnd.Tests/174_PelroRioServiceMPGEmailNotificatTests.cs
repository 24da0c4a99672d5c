/*
 * One test sends the SetMPGEmailNotification SOAP operation through the shared fixture and checks
 * both its boolean answer and the procedure call recorded in SqlOutput.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>174_PelroRioServiceMPGEmailNotificat: the MPG report e-mail notification service (MPGEmailNotification), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class MPGEmailNotificationTests
    {
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit supplies the shared fixture of the BackEnd collection.
        /// </summary>
        public MPGEmailNotificationTests(BackEndFixture b)
        {
            _b = b;
        }

        // The notification is queued by usp_Insert_Email_Notifications_ReportEmailAlert, handed every argument as it came.
        [Fact]
        public void SetMPGEmailNotification_HandsTheNotificationToItsProcedure()
        {
            // All eleven arguments go as element text, the deal ref and token id included.
            var (status, body) = _b.Soap(_b.Address("174_PelroRioServiceMPGEmailNotificat", "MPGEmailNotification"), "IMPGEmailNotification", "SetMPGEmailNotification",
                "<ENS_Action_Name>MPG Report</ENS_Action_Name><ENS_Deal_Ref>9000000001</ENS_Deal_Ref><ENS_DealType>FX</ENS_DealType><ENS_Action_Done_by>mk</ENS_Action_Done_by>"
                + "<ENS_Action_Done_At>14-Dec-2026</ENS_Action_Done_At><ENS_Email_Status>Pending</ENS_Email_Status><ENS_Active_YN>Y</ENS_Active_YN><tokenid>7</tokenid>"
                + "<ens_subject>Daily MPG</ens_subject><ens_email_body>See attached</ens_email_body><attachmentfullpath>/tmp/mpg.xlsx</attachmentfullpath>");

            Assert.True((int)status == 200, body);
            // The operation answers true once the procedure call has been made.
            Assert.Contains("SetMPGEmailNotificationResult>true<", body);
            // The arguments appear in contract order under their element names and casing, so the
            // expected text has @ens_subject in lower case, for example.
            Assert.Contains("usp_Insert_Email_Notifications_ReportEmailAlert @ENS_Action_Name=MPG Report @ENS_Deal_Ref=9000000001 @ENS_DealType=FX @ENS_Action_Done_by=mk"
                + " @ENS_Action_Done_At=14-Dec-2026 @ENS_Email_Status=Pending @ENS_Active_YN=Y @tokenid=7 @ens_subject=Daily MPG @ens_email_body=See attached @attachmentfullpath=/tmp/mpg.xlsx", _b.SqlOutput);
        }
    }
}
