using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>191_PelroRioServicesPreTradeAPIWrapp: the pre-trade API router (REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PreTradeAPIRouterTests
    {
        private const string Api = "http://127.0.0.1:18191/";
        private readonly BackEndFixture _b;

        public PreTradeAPIRouterTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string json)
        {
            var (status, body) = _b.PostJson(_b.Address("191_PelroRioServicesPreTradeAPIWrapp", "PreTradeAPIRouter") + "/" + operation, json);
            return ((int)status, body);
        }

        // The HTTP POST template: the URL with a [DealNo] tag, the procedure of the deals and, where given, the JSON template file.
        private void Template(string jsonFile, string objectType = "")
        {
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field1,FTDP_Object_Type,FTDP_Object_Name,FTDP_Template_Document_Path,FTDP_Entity_ID:int",
                "HTTP POST," + Api + "deals/[DealNo]," + objectType + ",USP_PreTrade_Deals," + jsonFile + ",45");
            _b.Rows("USP_PreTrade_Deals", "DealNo,Amount,TokenId", "D1,100,T-1", "D2,250,T-2");
        }

        private static string JsonFile(string header = "")
        {
            string path = Path.Combine(Path.GetTempPath(), "pretrade-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(path, "{\n" + header + "\"Body\":\n{\n'deal': '[DealNo]',\n'amt': '[Amount]'\n}\n}\n");
            return path;
        }

        // Answers each request with its method, path and body (with its length: the connection stays open until the caller
        // closes the answer, and two held ones fill the per-host limit); the requests are listed.
        private static List<string> Serve(Action call, string header = null)
        {
            var seen = new List<string>();
            var listener = new HttpListener();
            listener.Prefixes.Add(Api);
            listener.Start();
            Task.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = listener.GetContext();
                        string line = context.Request.HttpMethod + " " + context.Request.RawUrl + " " + new StreamReader(context.Request.InputStream).ReadToEnd()
                            + (header == null ? "" : " " + header + "=" + context.Request.Headers[header]);
                        lock (seen) seen.Add(line);
                        byte[] answer = Encoding.UTF8.GetBytes("got " + line);
                        context.Response.ContentLength64 = answer.Length;
                        context.Response.OutputStream.Write(answer, 0, answer.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            });
            try { call(); } finally { listener.Close(); }
            return seen;
        }

        private static string Request(string method) =>
            "{\"APIReqParams\":\"Book:FX1\",\"oPreTradeRouter\":{\"TemplateCode\":\"PTW\",\"ProductCode\":\"FXD\",\"RequestEventCode\":\"NEW\",\"EntityID\":45,"
            + "\"LoginID\":\"alice\",\"ResponseEventCode\":\"RESP\"},\"typeofAPI\":\"" + method + "\"}";

        // A request a row of the template's procedure (called with the given arguments): its URL and the JSON body from the row.
        [Fact]
        public void PreTradeAPIRouter_Function_CallsTheApiForEachRowWithItsBody()
        {
            Template(JsonFile());
            string body = null;
            var seen = Serve(() => body = Call("PreTradeAPIRouter_Function", Request("POST")).Body);

            Assert.Contains("got POST /deals/D1 {\"deal\": \"D1\",\"amt\": \"100\"}", body);
            Assert.Contains("got POST /deals/D2 {\"deal\": \"D2\",\"amt\": \"250\"}", body);
            Assert.Equal(2, seen.Count);
            Assert.Contains("USP_PreTrade_Deals @Book=FX1", _b.SqlOutput);
        }

        // The template's header block goes with each request as its headers, without the block's braces.
        [Fact]
        public void PreTradeAPIRouter_Function_SendsTheTemplatesHeaderBlock()
        {
            Template(JsonFile("\"Header\":\n{\n'X-Desk': 'FX'\n}\n"));
            string body = null;
            var seen = Serve(() => body = Call("PreTradeAPIRouter_Function", Request("POST")).Body, "X-Desk");

            Assert.Contains("got POST /deals/D2 {\"deal\": \"D2\",\"amt\": \"250\"} X-Desk=FX", body);
            Assert.Equal(2, seen.Count);
        }

        // Without a template file no body goes, with the given method; a missing template row (no URL) faults.
        [Fact]
        public void PreTradeAPIRouter_Function_WithoutTemplateFileSendsNoBody_WithoutTemplateFaults()
        {
            Template("");
            string body = null;
            var seen = Serve(() => body = Call("PreTradeAPIRouter_Function", Request("GET")).Body);

            Assert.Contains("got GET /deals/D2 <", body);
            Assert.Equal(new[] { "GET /deals/D1 ", "GET /deals/D2 " }, seen.ToArray());

            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field1");
            Assert.Equal(500, Call("PreTradeAPIRouter_Function", Request("POST")).Status);
        }

        // Where the entity asks for it, each answer goes to the response template's procedure with the request, URL and row's token.
        [Fact]
        public void PreTradeAPIRouter_Function_ProcessesTheAnswersByTheResponseProcedure()
        {
            _b.Settings("UseProcessExternalAPIResponse,Y,45,N");
            Template(JsonFile(), "STORED PROCEDURE");
            Serve(() => Call("PreTradeAPIRouter_Function", Request("POST")));
            _b.Settings();

            string sql = _b.SqlOutput;
            Assert.Contains("USP_PreTrade_Deals @ProductCode=FXD @TemplateCode=PTW @EventCode=NEW @EntityId=45", sql);
            Assert.Contains("@LoginId=alice @TokenId=T-2 @ButtonId= @ResponseJSON=got POST /deals/D2", sql);
            Assert.Contains("@APIURL=" + Api + "deals/[DealNo]", sql);
        }

        // The ~-separated request: eleven fields carry the method, ten mean POST, fewer send nothing.
        [Fact]
        public void PreTradeRequestWF_RoutesTheEncodedRequest()
        {
            Template(JsonFile());
            var seen = Serve(() =>
            {
                Assert.Equal("{\"PreTradeRequestWFResult\":\"\"}", Call("PreTradeRequestWF", "{\"InputParams\":\"FXD~PTW~NEW~UCP~alice~45~Book:FX1~T1~B1~RESP~PUT\"}").Body);
                Call("PreTradeRequestWF", "{\"InputParams\":\"FXD~PTW~NEW~UCP~alice~45~Book:FX1~T1~B1~RESP\"}");
                Call("PreTradeRequestWF", "{\"InputParams\":\"FXD~PTW~NEW~UCP~alice~45~Book:FX2~T1~B1\"}");
            });

            Assert.Equal(new[] { "PUT /deals/D1", "PUT /deals/D2", "POST /deals/D1", "POST /deals/D2" }, seen.Select(s => s.Substring(0, s.IndexOf(" {"))).ToArray());
            Assert.DoesNotContain("FX2", _b.SqlOutput);
        }

        // The token of the template's authentication (BASIC: the client id and decrypted secret), by 028's service.
        [Fact]
        public void GenerationOfAccessToken_IsTheTemplatesToken()
        {
            var (_, enc) = _b.Soap(_b.Address("044_PelroRioServices", "PelroRioCryptographicService"), "IPelroRioCryptographicService", "GetEncryptedString",
                "<Key>client7</Key><PlainText>s3cret</PlainText><CryptoContext>Other</CryptoContext>", "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/");
            _b.Rows("TELVODEX_Template_master", "FTDP_AuthType_ID:int,FTDP_ClientCertificateFile", "9,/etc/ssl/certs/ca-certificates.crt");
            _b.Rows("Interface_Auth_Param_Def", "IAPD_Name,IAPD_Auth_Type,IAPD_ClientID,IAPD_Entity_ID:int,IAPD_Client_Secret",
                "VENDOR2,BASIC,client7,281," + Regex.Match(enc, "GetEncryptedStringResult>([^<]*)<").Groups[1].Value);

            var (status, body) = Call("GenerationOfAccessToken", "{\"EntityId\":281,\"Template\":\"PUSH\",\"Product\":\"FXD\",\"RequestEvent\":\"NEW\"}");

            Assert.True(status == 200, body);
            Assert.Contains(">" + Convert.ToBase64String(Encoding.ASCII.GetBytes("client7:s3cret")) + "<", body);
        }

        // The status and system name go upper-cased to the connectivity procedure.
        [Fact]
        public void UpdateConnectivityStatus_SendsTheStatusToTheProcedure()
        {
            var (status, body) = Call("UpdateConnectivityStatus", "{\"AuthName\":\"vendor1\",\"OnOffStatus\":\"off\"}");

            Assert.True(status == 200, body);
            Assert.Contains(">true<", body);
            Assert.Contains("USP_Check_ExternalSystemConnectivity @OnOffStatus=OFF @AuthName=VENDOR1", _b.SqlOutput);
        }

        // A system is online while its status row says anything but OFF (any case); no row is offline.
        [Fact]
        public void CheckInterfaceSystemStatus_IsOnlineUnlessOffOrMissing()
        {
            _b.Rows("INTERFACEONLINESTATUS", "STATUS", "DOWN");
            Assert.Equal("true", Call("CheckInterfaceSystemStatus", "\"SYSTEMX\"").Body);
            Assert.Contains("@SystemName=SYSTEMX", _b.SqlOutput);
            _b.Rows("INTERFACEONLINESTATUS", "STATUS", "off");
            Assert.Equal("false", Call("CheckInterfaceSystemStatus", "\"SYSTEMX\"").Body);
            _b.Rows("INTERFACEONLINESTATUS", "STATUS");
            Assert.Equal("false", Call("CheckInterfaceSystemStatus", "\"SYSTEMX\"").Body);
        }
    }
}
