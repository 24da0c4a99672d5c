using System;
using System.Text;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 279_PelroRioServices with 286_PelroRio (the WebSocket callback services), as the host hosts them (basicHttp).
    /// Their Action="*" operations take any message; its body (byte[]) is the client's text "KIND|id|...". What they
    /// send back goes over the callback channel as a ByteStreamMessage, which Mono lacks: only their database
    /// look-ups before that are tested.
    /// </summary>
    [Collection("BackEnd")]
    public class WorkflowCallbackTests
    {
        private const string Part = "279_PelroRioServices";
        private readonly BackEndFixture _b;

        public WorkflowCallbackTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>Posts a client's text as a message body (base64Binary, as GetBody&lt;byte[]&gt; reads it); the ops are one-way.</summary>
        private void Send(string service, string text)
        {
            var (status, body) = _b.SoapEnvelope(_b.Address(Part, service), "urn:ws",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><base64Binary xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">"
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "</base64Binary></s:Body></s:Envelope>");
            Assert.True((int)status < 300, status + " " + body);
        }

        /// <summary>What the stand-in printed once it holds the text (the one-way op runs after the reply), or in 15 s.</summary>
        [Fact]
        public void SendMessageToServer_RFQResponse_LooksUpTheLoginsToNotifyOfTheDeal()
        {
            _b.Rows("USP_GetAttentionMarkerLogins_New", "UserID", "dealer1");

            Send("WorkflowCallbackService", "RFQRESPONSE|RFQ4711|Priced|ELN|dealer9");

            Assert.Contains("EXEC USP_GetAttentionMarkerLogins_New @DealNO=RFQ4711 => 1 rows", _b.WaitSql("@DealNO=RFQ4711"));
        }

        [Fact]
        public void WSCallbackNotification_ExchangeWSMessage_Subscribe_LooksUpTheLoginBeforeTheTilde()
        {
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "8,Singapore,SG,wsnote1,H,Dealer,g1");

            Send("WSCallbackNotification", "MASTERSUBSCRIBENOTIFICATION|wsnote1~SESSION42");

            string sql = _b.WaitSql("@prmLoginID=wsnote1");
            Assert.Contains("EXEC PELRORIO_GET_LOGIN_INFO @prmLoginID=wsnote1 => 1 rows", sql);
            Assert.DoesNotContain("SESSION42", sql);
        }
    }
}
