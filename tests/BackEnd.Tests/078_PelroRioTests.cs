using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 078_PelroRio: the DCI API (FinIQDCIApiServices, REST), as the host hosts it. Its jobs call the DCD web services
    /// (ASMX), which are not in the code: DcdWebServices stands in for them on 127.0.0.1:18078 (the tests' App.config
    /// points WebServicePath and the proxies' settings there), answering each operation as the test sets it.
    /// </summary>
    [Collection("BackEnd")]
    public class DciApiServicesTests
    {
        private readonly BackEndFixture _b;
        private static readonly DcdWebServices Dcd = new DcdWebServices("http://127.0.0.1:18078/");

        static DciApiServicesTests()
        {
            // The proxies of the masters and of the validator take their addresses from their client settings, which Mono
            // reads from the entry program's configuration; the test runner's domain has none, so they are set here.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(PelroRio.Services.DCIAPI.FinIQDCIApiServices).Assembly
                .GetType("PelroRio.Services.DCI.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["PelroRio_Services_DCI_WR_DCDCALC_APIFunction"] = "http://127.0.0.1:18078/APIFunction/APIFunction.asmx";
            settings["PelroRio_Services_DCI_WR_VALIDATOR_PelroRio_Validator"] = "http://127.0.0.1:18078/APIFunction/Validator/PelroRio_Validator.asmx";
        }

        public DciApiServicesTests(BackEndFixture b)
        {
            _b = b;
            Dcd.Clear();
            // The entity and product masters (read once a process) and the request header's validator.
            Dcd.Answer("DB_Get_Entity_DetailsWrapper", "Db_Successful", ("dtEntity", DcdWebServices.Table("Entity_ID,Entity_Code,Entity_Name", "5,BANK1,Bank One")));
            Dcd.Answer("Get_ProductType_Wrapper", "Db_Successful", ("dtProductType", DcdWebServices.Table("Product_ID,Product_Code,Product_Name", "7,DCI,Dual Currency")));
            Dcd.Answer("IsValidRequestHeader", "true", ("ErrorCode", ""), ("ErrorMsg", ""));
        }

        private JObject Call(string route, string json)
        {
            var (status, body) = _b.PostJson(_b.Address("078_PelroRio", "FinIQDCIApiServices") + "/" + route, json);
            Assert.True(200 == (int)status, body);
            return JObject.Parse(body);
        }

        private static string Request(string body = "", string entity = "BANK1", string product = "DCI")
        {
            return "{\"Header\":{\"EntityCode\":\"" + entity + "\",\"ProductCode\":\"" + product + "\",\"LoginID\":\"u1\",\"RequestID\":\"R9\"}" + body + "}";
        }

        [Fact]
        public void GetTenorList_MapsTheRowsByPositionForTheResolvedEntity()
        {
            Dcd.Answer("PELRORIO_WEBMTD_GetTenorListByProductCode", "Db_Successful", ("dtTenor", DcdWebServices.Table("Code,Name,Days", "1W,One week,7", "1M,One month,30")));

            JObject r = Call("GetTenorList", Request());

            Assert.Equal("1M", (string)r["Body"][1]["Tenor_Code"]);
            Assert.Equal("7", (string)r["Body"][0]["Tenor_Days"]);
            Assert.Equal(2, (int)r["Trailer"]["Count"]);
            Assert.Equal("S000", (string)r["Trailer"]["ResponseCode"]);
            XElement sent = Dcd.Sent("PELRORIO_WEBMTD_GetTenorListByProductCode");
            Assert.Equal("5", DcdWebServices.Value(sent, "EntityID"));
            Assert.Equal("DCI", DcdWebServices.Value(sent, "ProductCode"));
        }
    }

    /// <summary>
    /// A stand-in for the DCD web services (ASMX, SOAP 1.1 document/literal): answers an operation with the result and
    /// the out values (text, or a DataTable as .NET serializes it) that the test set, and keeps each request's body.
    /// </summary>
    public sealed class DcdWebServices
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> _answers = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentQueue<XElement> _sent = new ConcurrentQueue<XElement>();
        private static readonly XNamespace Tempuri = "http://tempuri.org/";

        public DcdWebServices(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Clear()
        {
            _answers.Clear();
            while (_sent.TryDequeue(out _)) { }
        }

        public void Answer(string operation, string result, params (string Name, object Value)[] outs)
        {
            var response = new XElement(Tempuri + operation + "Response", new XElement(Tempuri + operation + "Result", result));
            foreach (var (name, value) in outs)
            {
                var element = new XElement(Tempuri + name);
                if (value is DataTable table)
                {
                    var writer = new StringWriter();
                    new XmlSerializer(typeof(DataTable)).Serialize(writer, table);
                    element.Add(XElement.Parse(writer.ToString()).Nodes());
                }
                else
                {
                    element.Value = (string)value;
                }
                response.Add(element);
            }
            _answers[operation] = response.ToString();
        }

        /// <summary>The body of the last request of the operation (null when none came).</summary>
        public XElement Sent(string operation)
        {
            return _sent.LastOrDefault(e => e.Name.LocalName == operation);
        }

        public static string Value(XElement request, string name)
        {
            return (string)request.Element(Tempuri + name);
        }

        public static DataTable Table(string columns, params string[] rows)
        {
            var table = new DataTable("Rows");
            foreach (string column in columns.Split(',')) table.Columns.Add(column);
            foreach (string row in rows) table.Rows.Add(row.Split(','));
            return table;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch (HttpListenerException) { return; }
                XElement body = XDocument.Load(context.Request.InputStream).Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
                _sent.Enqueue(body);
                string answer;
                byte[] reply;
                if (_answers.TryGetValue(body.Name.LocalName, out answer))
                {
                    reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + answer + "</soap:Body></soap:Envelope>");
                }
                else
                {
                    context.Response.StatusCode = 500;
                    reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>No answer set for " + body.Name.LocalName + "</faultstring></soap:Fault></soap:Body></soap:Envelope>");
                }
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }
    }
}
