using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>058_PelroRioServicesCustAllocSimulat: the customer allocation simulation service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustAllocSimTests
    {
        private const string Part = "058_PelroRioServicesCustAllocSimulat";
        private readonly BackEndFixture _b;

        public CustAllocSimTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Send(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "CustAllocSim"), "ICustAllocSim", operation, body);
            return ((int)status, answer);
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = Send(operation, body);
            Assert.True(200 == status, answer);
            return answer;
        }

        // The report folder (Get_Configvalue answers it for both the RDLC and the report path) with the given definitions.
        private string ReportFolder(params string[] definitions)
        {
            string folder = Path.Combine(_b.DataFolder, "rep-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string definition in definitions) File.WriteAllText(Path.Combine(folder, definition + ".rdlc"), "<Report/>");
            _b.Rows("Get_Configvalue", "Value", folder);
            return folder;
        }

        private static string Report(string path)
        {
            return File.ReadAllText(path).Replace("\r", "");
        }

        [Fact]
        public void GenerateKYCReport_RendersTheCustomersLatestFeedback()
        {
            string folder = ReportFolder("Risk Assessment");
            _b.Rows("GetCustomerNameFromId", "Name", "Jane Roe");
            _b.Rows("Get_LatestFeedbackID", "Id", "F9");
            _b.Rows("Get_KYCFeedbackdetails", "Question,Answer", "Horizon,5y");

            string body = Call("GenerateKYCReport", "<sUserId>u1</sUserId><sEntityId>5</sEntityId><sCustomerId>11</sCustomerId>");

            string path = Assert.Single(Directory.GetFiles(folder, "11_RiskProfileReport_*.pdf"));
            Assert.Contains(path, body);

            Assert.Contains("CustomerName=Jane Roe\nDataSet DataSet1\nQuestion\tAnswer\nHorizon\t5y\n", Report(path));
            Assert.Contains("EXEC Get_KYCFeedbackdetails @FeedbackID=F9", _b.SqlOutput);
        }
    }
}
