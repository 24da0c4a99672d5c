using System;
using System.Text;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 287_PelroRioServicesWSWFCallback (the workflow WebSocket callback service), as the host hosts it (basicHttp).
    /// ExchangeWSWFMessage (Action="*") takes the client's text "KIND|loginId" as its body (byte[]); what it sends back
    /// goes as a ByteStreamMessage, which Mono lacks, so a subscription is seen by the look-up that
    /// ResponseAfterQueueMovement makes for each subscribed login before it sends.
    /// </summary>
    [Collection("BackEnd")]
    public class WSWFCallbackTests
    {
        private const string Part = "287_PelroRioServicesWSWFCallback";
        private readonly BackEndFixture _b;

        public WSWFCallbackTests(BackEndFixture b)
        {
            _b = b;
        }

        private void Exchange(string text)
        {
            var (status, body) = _b.SoapEnvelope(_b.Address(Part, "WSWFCallback"), "urn:ws",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><base64Binary xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">"
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "</base64Binary></s:Body></s:Envelope>");
            Assert.True((int)status < 300, status + " " + body);
        }

        private void QueueMovement(string content)
        {
            var (status, body) = _b.Soap(_b.Address(Part, "WSWFCallback"), "IWSWFCallback", "ResponseAfterQueueMovement",
                "<oCallbackData xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.WSWFCallback.DataContract\">"
                + "<d:MessageType>NOTIFICATION</d:MessageType><d:MessageContent>" + content + "</d:MessageContent></oCallbackData>");
            Assert.True((int)status < 300, status + " " + body);
        }

        /// <summary>A subscribed login is asked of the common database's function with the device id and the sender from the message.</summary>
        [Fact]
        public void Subscribe_ThenQueueMovement_AsksWhetherTheMessageIsForTheSubscriber()
        {
            _b.Rows("CheckIFCBMessageApplicableToThisUser", "Applicable,CallBackMessage", "YES,moved");

            Exchange("MASTERSUBSCRIBE|wswf1");
            QueueMovement("dealer9:WF::Approved::42");

            Assert.Contains("CheckIFCBMessageApplicableToThisUser(N'wswf1',42,N'dealer9',N'dealer9:WF::Approved::42')", _b.WaitSql("N'wswf1'"));
        }

        /// <summary>An unsubscribed login is asked no more.</summary>
        [Fact]
        public void Unsubscribe_ThenQueueMovement_AsksNothingForThatLogin()
        {
            _b.Rows("CheckIFCBMessageApplicableToThisUser", "Applicable,CallBackMessage", "NO,moved");
            Exchange("MASTERSUBSCRIBE|wswf2");
            Exchange("MASTERSUBSCRIBE|wswf3");
            Exchange("MASTERUNSUBSCRIBE|wswf2");

            QueueMovement("dealer8:WF::Approved::7");

            string sql = _b.WaitSql("N'wswf3'");
            Assert.Contains("CheckIFCBMessageApplicableToThisUser(N'wswf3',7,N'dealer8'", sql);
            Assert.DoesNotContain("N'wswf2'", sql);
        }
    }
}
