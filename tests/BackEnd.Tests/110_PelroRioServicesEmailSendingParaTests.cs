/*
 * Checks the single operation of the e-mail sending parameters service. GetEmalNotificationStatus
 * passes the attempt limit to its procedure and answers that procedure's rows, attachment path
 * included.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>110_PelroRioServicesEmailSendingPara: the e-mail sending parameters service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class SendEmailParamsTests
    {
        private readonly BackEndFixture _b;

        public SendEmailParamsTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void GetEmalNotificationStatus_ListsTheMailsOfTheProcedureUnderTheAttemptLimit()
        {
            _b.Rows("Usp_GetEmalNotificationStatus", "ens_id,ens_action_name,ens_deal_ref,ens_email_status,ENS_Subject,AttachmentFullPath",
                "71,PurchaseDealBooked,DL-9,P,Deal booked,/tmp/ts.pdf");

            var (status, body) = _b.Soap(_b.Address("110_PelroRioServicesEmailSendingPara", "SendEmailParams"), "ISendEmailParams",
                "GetEmalNotificationStatus", "<Email_Limit_Counter>3</Email_Limit_Counter>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ens_id>71<", body);
            Assert.Contains("ens_deal_ref>DL-9<", body);
            Assert.Contains("AttachmentFullPath>/tmp/ts.pdf<", body);
            // Only the parameter name is checked here, not the limit value that follows it.
            Assert.Contains("Usp_GetEmalNotificationStatus @email_Attampt_Counter", _b.SqlOutput);
        }
    }
}
