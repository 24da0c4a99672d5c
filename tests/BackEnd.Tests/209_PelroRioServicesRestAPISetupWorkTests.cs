using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 209_PelroRioServicesRestAPISetupWork: the setup workflow API (RestAPISetupWorkflow, SOAP), as the host hosts it.
    /// Each of its jobs hands its arguments to the operation of the same name of the setup workflow services (230's
    /// SetupWorkflow and SetupWorkflow_MultiEdit, not in the build) and answers what they answer: SetupWorkflowBackEnd
    /// stands in for them on 127.0.0.1:18209, where the tests' App.config points the service's clients.
    /// </summary>
    [Collection("BackEnd")]
    public class RestAPISetupWorkflowTests
    {
        private const string Wf = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow";
        private static readonly SetupWorkflowBackEnd BackEnd = new SetupWorkflowBackEnd("http://127.0.0.1:18209/");
        private readonly BackEndFixture _b;

        public RestAPISetupWorkflowTests(BackEndFixture b)
        {
            _b = b;
            BackEnd.Clear();
        }

        private (HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("209_PelroRioServicesRestAPISetupWork", "RestAPISetupWorkflow"), "IRestAPISetupWorkflow", operation, body);
        }

        [Fact]
        public void get_WorkflowQueueStatistics_HandsOnTheFilterAndAnswersTheBackEndsQueues()
        {
            BackEnd.Answer("get_WorkflowQueueStatistics", "<get_WorkflowQueueStatisticsResult xmlns:a=\"" + Wf + "\">"
                + "<a:WorkflowQueueStatistics><a:QM_Name>Approval</a:QM_Name><a:Count>4</a:Count></a:WorkflowQueueStatistics>"
                + "<a:WorkflowQueueStatistics><a:QM_Name>Settlement</a:QM_Name><a:Count>9</a:Count></a:WorkflowQueueStatistics></get_WorkflowQueueStatisticsResult>");

            var (status, body) = Call("get_WorkflowQueueStatistics", "<fromDate>01-Jan-2026</fromDate><toDate>31-Jan-2026</toDate>"
                + "<userGroup>OPS</userGroup><entityID>3</entityID><searchText>FX</searchText><refSearchText>R1</refSearchText>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            var queues = XDocument.Parse(body).Descendants(a + "WorkflowQueueStatistics").ToList();
            Assert.Equal(new[] { "Approval:4", "Settlement:9" }, queues.Select(q => (string)q.Element(a + "QM_Name") + ":" + (string)q.Element(a + "Count")));
            XElement sent = BackEnd.Sent("get_WorkflowQueueStatistics").Body;
            Assert.Equal(new[] { "01-Jan-2026", "31-Jan-2026", "OPS", "3", "FX", "R1" }, sent.Elements().Select(e => e.Value));
        }

        [Fact]
        public void FillWFType_AnswersTheBackEndsWorkflowTypes()
        {
            BackEnd.Answer("FillWFType", "<FillWFTypeResult xmlns:a=\"" + Wf + "\"><a:WFTypeMaster><a:WTM_Code>FXD</a:WTM_Code></a:WFTypeMaster></FillWFTypeResult>");

            var (status, body) = Call("FillWFType", "<WFType>FX</WFType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("WTM_Code>FXD<", body);
            Assert.Equal("FX", BackEnd.Sent("FillWFType").Body.Value);
        }

        [Fact]
        public void SaveQueueName_HandsOnTheQueueAndAnswersTheBackEndsFlag()
        {
            BackEnd.Answer("SaveQueueName", "<SaveQueueNameResult>true</SaveQueueNameResult>");

            var (status, body) = Call("SaveQueueName", "<I_StrQueueName>Approval</I_StrQueueName><I_StrAliasCode>APR</I_StrAliasCode>"
                + "<I_StrProductcode>FXD</I_StrProductcode><intWFTypeId>4</intWFTypeId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveQueueNameResult>true<", body);
            Assert.Equal(new[] { "Approval", "APR", "FXD", "4", "maker1" }, BackEnd.Sent("SaveQueueName").Body.Elements().Select(e => e.Value));
        }

        [Fact]
        public void Get_Queue_ID_Name_Combo_TakesAndAnswersTheXmlSerializerRows()
        {
            BackEnd.Answer("Get_Queue_ID_Name_Combo", "<Get_Queue_ID_Name_ComboResult><Queue_ID_Name_Combo><QM_ID xmlns=\"" + Wf + "\">5</QM_ID>"
                + "<QM_Name xmlns=\"" + Wf + "\">Approval</QM_Name></Queue_ID_Name_Combo></Get_Queue_ID_Name_ComboResult>");

            var (status, body) = Call("Get_Queue_ID_Name_Combo", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">5</QM_ID>", body);
            Assert.Contains(">Approval</QM_Name>", body);
        }

        [Fact]
        public void iudQBAdetails_multiEdit_HandsOnTheActionsToTheMultiEditService()
        {
            BackEnd.Answer("iudQBAdetails_multiEdit", "<iudQBAdetails_multiEditResult>2</iudQBAdetails_multiEditResult>");

            var (status, body) = Call("iudQBAdetails_multiEdit", "<qbaDetails xmlns:a=\"" + Wf + "\"><a:QueueBackgroundActions><a:QBA_ID>11</a:QBA_ID>"
                + "</a:QueueBackgroundActions></qbaDetails><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetails_multiEditResult>2<", body);
            var sent = BackEnd.Sent("iudQBAdetails_multiEdit");
            Assert.EndsWith("/SetupWorkflow_MultiEdit.svc", sent.Path);
            Assert.Contains("QBA_ID>11<", sent.Body.ToString());
        }

        [Fact]
        public void MapUnmap_AnswersTheBackEndsFlagAsText()
        {
            BackEnd.Answer("MapUnmap", "<MapUnmapResult>true</MapUnmapResult>");

            var (status, body) = Call("MapUnmap", "<workflowId>3</workflowId><operation>MAP</operation>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("MapUnmapResult>True<", body);
        }

        /// <summary>
        /// The family of pass-through jobs (each hands its arguments to the back-end operation of its name and answers
        /// its answer): one or two of each of the service's files and answer kinds, on both back-end services. Not all
        /// 253: each call makes the client of 482 operations twice, which takes Mono most of a second.
        /// </summary>
        [Fact]
        public void Jobs_CallTheBackEndOperationOfTheirNameOnTheirService()
        {
            Assembly part = typeof(PelroRio.Services.RestAPISetupWorkflow.RestAPISetupWorkflow).Assembly;
            Type multiEdit = part.GetType("PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit");
            Type setup = part.GetType("PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.ISetupWorkflow");
            string[] jobs = { "ChkRCALabelExist", "NextStepQID", "getWorkflows", "get_Workflow_maxRecordCount", "ProcessData", "getSetUpReport_RowsCountQM",
                "getSetup_QMDetails", "GetUserId", "get_Log_tables", "updateMetadataRecords_MultiEdit", "VerifyButtonDetails", "FillExistingQueue_Checker",
                "getWorkflowSetupDetails_Checker", "FetchTemplates", "CommonData", "GetUserGroup", "GetQueueDensity", "WorkflowExportScripts",
                "SaveWFTypeData_MultiEdit", "VerifyWEMDetails_Checker", "GetWorkflowObjectMapping", "FillQueueDesigner", "FillProductIDSchemeID" };
            var failures = new List<string>();
            foreach (string job in jobs)
            {
                bool onMultiEdit = multiEdit.GetMethod(job) != null;
                Type type = (onMultiEdit ? multiEdit : setup).GetMethod(job).ReturnType;
                BackEnd.Answer(job, type == typeof(void) || !type.IsValueType ? "" : "<" + job + "Result>" + (type == typeof(bool) ? "false" : "0") + "</" + job + "Result>");
                var (status, body) = Call(job, "");
                var sent = BackEnd.Sent(job);
                if ((int)status != 200 || sent.Body == null || !sent.Path.EndsWith(onMultiEdit ? "/SetupWorkflow_MultiEdit.svc" : "/SetupWorkflow.svc"))
                {
                    failures.Add(job + " " + (int)status + " " + sent.Path);
                }
            }
            Assert.Empty(failures);
        }

        [Fact]
        public void iudWEMdetails_Checker_HandsOnTheListAndAnswersTheBackEndsFlag()
        {
            BackEnd.Answer("iudWEMdetails_Checker", "<iudWEMdetails_CheckerResult>true</iudWEMdetails_CheckerResult>");

            var (status, body) = Call("iudWEMdetails_Checker", "<wemDetailslist xmlns:a=\"" + Wf + "\"><a:WorkflowEntityMapping><a:WEM_Action>ADD</a:WEM_Action>"
                + "</a:WorkflowEntityMapping></wemDetailslist><dbMode>I</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetails_CheckerResult>true<", body);
            string sent = BackEnd.Sent("iudWEMdetails_Checker").Body.ToString();
            Assert.Contains("WEM_Action>ADD<", sent);
            Assert.Contains("maker1", sent);
        }

        [Fact]
        public void AJobWhoseBackEndFaults_AnswersAFault()
        {
            // (Mono answers a FaultException as an internal fault, without its reason.)
            var (status, body) = Call("CheckQueueName", "<I_CurrentQName>Approval</I_CurrentQName>");

            Assert.Equal(500, (int)status);
            Assert.Contains("s:Fault", body);
            Assert.Equal("Approval", BackEnd.Sent("CheckQueueName").Body.Elements().First().Value);
        }
    }

    /// <summary>
    /// A stand-in for the setup workflow services (WCF basicHttp, SOAP 1.1): answers an operation with the response
    /// content that the test set (a fault when none), and keeps each request's path and operation element.
    /// </summary>
    public sealed class SetupWorkflowBackEnd
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> _answers = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentQueue<(string Path, XElement Body)> _sent = new ConcurrentQueue<(string, XElement)>();

        public SetupWorkflowBackEnd(string prefix)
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

        public void Answer(string operation, string content)
        {
            _answers[operation] = "<" + operation + "Response xmlns=\"http://tempuri.org/\">" + content + "</" + operation + "Response>";
        }

        /// <summary>The last request of the operation: the path it came to and its operation element (nulls when none came).</summary>
        public (string Path, XElement Body) Sent(string operation)
        {
            return _sent.LastOrDefault(e => e.Body.Name.LocalName == operation);
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch (HttpListenerException) { return; }
                XElement body = XDocument.Load(context.Request.InputStream).Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
                _sent.Enqueue((context.Request.Url.AbsolutePath, body));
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
