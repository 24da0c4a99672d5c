using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using PelroRio.Services.RestAPIWorkflowWrapper;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 210_PelroRioServicesRestAPIWorkflowW: the workflow blotter's REST door (RestAPIWorkflowWrapper), as the host hosts it.
    /// Each job hands its arguments to the workflow blotter service (276's, whose service class is not in the code) by its
    /// client; WorkflowBlotterStandIn stands in for it on 127.0.0.1:18276 (the tests' App.config points the client there).
    /// </summary>
    [Collection("BackEnd")]
    public class RestAPIWorkflowWrapperTests
    {
        private const string Blotter = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter\"";
        private static readonly WorkflowBlotterStandIn Back = new WorkflowBlotterStandIn("http://127.0.0.1:18276/");
        private readonly BackEndFixture _b;

        public RestAPIWorkflowWrapperTests(BackEndFixture b)
        {
            _b = b;
            Back.Clear();
        }

        private (HttpStatusCode Status, string Body) Post(string operation, string json)
        {
            return _b.PostJson(_b.Address("210_PelroRioServicesRestAPIWorkflowW", "RestAPIWorkflowWrapper") + "/" + operation, json);
        }

        [Fact]
        public void getQueues_HandsOnTheFiltersAndAnswersTheQueues()
        {
            Back.Answer("getQueues", "<getQueuesResult " + Blotter + "><a:QueueDetails><a:Display_Name>Pending</a:Display_Name><a:QM_ID>Q7</a:QM_ID></a:QueueDetails></getQueuesResult>");

            var (status, body) = Post("getQueues", "{\"filter\":[{\"sQueueId\":\"Q7\",\"sRm\":\"rm1\"}],\"Login\":\"ops\",\"customfilter\":\"\",\"datefilterType\":\"TODAY\","
                + "\"product_Id\":\"ELN\",\"paymentType\":\"ALL\",\"I_strApplyDealCreatedByFilter\":\"N\",\"IncludeAllDate\":\"Y\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Display_Name\":\"Pending\"", body);
            Assert.Contains("\"QM_ID\":\"Q7\"", body);
            XElement sent = Back.Sent("getQueues");
            Assert.Equal("Q7", sent.Descendants().First(e => e.Name.LocalName == "sQueueId").Value);
            Assert.Equal("ops", sent.Elements().First(e => e.Name.LocalName == "Login").Value);
        }

        [Fact]
        public void getTopPayoffs_AnswersTheDashboardRowsOfTheBlotter()
        {
            // 276's data contract (Payoffs), which the client's generated types lacked.
            Back.Answer("getTopPayoffs", "<getTopPayoffsResult " + Blotter + "><a:Payoffs><a:Template_ID>12</a:Template_ID><a:Template_Name>Autocall</a:Template_Name>"
                + "<a:Total_Count>40</a:Total_Count></a:Payoffs></getTopPayoffsResult>");

            var (status, body) = Post("getTopPayoffs", "{\"EntityID\":\"1\",\"LoginID\":\"ops\",\"DateFilter\":\"WEEK\",\"CustomerID\":\"C9\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Template_ID\":12,\"Template_Name\":\"Autocall\",\"Total_Count\":40", body);
        }

        [Fact]
        public void getDataFromUSP_AnswersTheBackEndsText()
        {
            Back.Answer("getDataFromUSP", "<getDataFromUSPResult>[{\"Token\":5}]</getDataFromUSPResult>");

            var (status, body) = Post("getDataFromUSP", "{\"filter\":[],\"login\":\"ops\",\"rowsPerPage\":50,\"pageNo\":2}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("[{\\\"Token\\\":5}]", body);
            Assert.Equal("50", Back.Sent("getDataFromUSP").Elements().First(e => e.Name.LocalName == "rowsPerPage").Value);
        }

        [Fact]
        public void SetWorkflowSequenceSetting_SendsTheRowsAndAnswersTheBackEndsFlag()
        {
            Back.Answer("SetWorkflowSequenceSetting", "<SetWorkflowSequenceSettingResult>true</SetWorkflowSequenceSettingResult>");

            var (status, body) = Post("SetWorkflowSequenceSetting", "{\"arr\":[{\"WSM_Display_Priority\":\"3\"}]}");

            Assert.True(200 == (int)status, body);
            Assert.Equal("{\"SetWorkflowSequenceSettingResult\":true}", body);
            Assert.Equal("3", Back.Sent("SetWorkflowSequenceSetting").Descendants().First(e => e.Name.LocalName == "WSM_Display_Priority").Value);
        }

        [Fact]
        public void AFaultOfTheBackEnd_IsAFaultOfTheJob()
        {
            var (status, body) = Post("GetUserId", "{\"LoginID\":\"ops\"}");

            // (Mono's webHttp endpoint answers the job's FaultException as an internal fault, without its text.)
            Assert.True(500 == (int)status, body);
            Assert.Contains("InternalServiceFault", body);
            Assert.Equal("ops", Back.Sent("GetUserId").Value);
        }

        /// <summary>
        /// Every job of the contract (getQueues ... getStatisticsData_RFQ, all 75) calls the blotter's operation of its name with
        /// its arguments in their order and answers what the blotter answers.
        /// </summary>
        [Fact]
        public void EveryJob_HandsItsArgumentsToTheBlotterOperationOfItsName()
        {
            foreach (var method in typeof(IRestAPIWorkflowWrapper).GetMethods())
            {
                string result = Result(method.ReturnType);
                Back.Answer(method.Name, "<" + method.Name + "Result>" + result + "</" + method.Name + "Result>");
                var parameters = method.GetParameters();
                string json = "{" + string.Join(",", parameters.Select(p => "\"" + p.Name + "\":" + Value(p.ParameterType, p.Name))) + "}";

                var (status, body) = Post(method.Name, json);

                Assert.True(200 == (int)status, method.Name + ": " + body);
                if (!method.ReturnType.IsArray) Assert.Contains(method.ReturnType == typeof(DateTime) ? "Date(" + new DateTimeOffset(new DateTime(2026, 3, 5, 10, 15, 0, DateTimeKind.Local)).ToUnixTimeMilliseconds() : result, body);
                XElement sent = Back.Sent(method.Name);
                Assert.True(sent != null, method.Name);
                var args = sent.Elements().ToList();
                Assert.Equal(parameters.Length, args.Count);
                for (int i = 0; i < parameters.Length; i++)
                {
                    string expected = Value(parameters[i].ParameterType, parameters[i].Name);
                    if (expected.StartsWith("\"")) Assert.Equal(expected.Trim('"'), args[i].Value);
                    else if (!expected.StartsWith("[") && !expected.StartsWith("{")) Assert.Equal(expected, args[i].Value);
                }
            }
        }

        private static string Result(Type type)
        {
            if (type == typeof(bool)) return "true";
            if (type == typeof(DateTime)) return "2026-03-05T10:15:00";
            return type == typeof(string) ? "answered" : "";
        }

        private static string Value(Type type, string name)
        {
            if (type == typeof(string)) return "\"v_" + name + "\"";
            if (type == typeof(bool)) return "true";
            if (type.IsArray) return "[]";
            if (type.IsPrimitive) return "7";
            return "{}";
        }
    }

    /// <summary>
    /// A stand-in for the workflow blotter service (SOAP, basicHttp): answers an operation with the result element the test
    /// set (a fault when none is set), and keeps each request's body.
    /// </summary>
    public sealed class WorkflowBlotterStandIn
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> _answers = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentQueue<XElement> _sent = new ConcurrentQueue<XElement>();

        public WorkflowBlotterStandIn(string prefix)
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

        public void Answer(string operation, string result)
        {
            _answers[operation] = "<" + operation + "Response xmlns=\"http://tempuri.org/\">" + result + "</" + operation + "Response>";
        }

        public XElement Sent(string operation)
        {
            return _sent.LastOrDefault(e => e.Name.LocalName == operation);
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
                if (!_answers.TryGetValue(body.Name.LocalName, out answer))
                {
                    context.Response.StatusCode = 500;
                    answer = "<s:Fault><faultcode>s:Server</faultcode><faultstring>No answer set for " + body.Name.LocalName + "</faultstring></s:Fault>";
                }
                byte[] reply = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + answer + "</s:Body></s:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }
    }
}
