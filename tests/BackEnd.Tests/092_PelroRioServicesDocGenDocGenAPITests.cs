using Xunit;

namespace BackEnd.Tests
{
    /// <summary>092_PelroRioServicesDocGenDocGenAPI: the document generation wrapper API (API, REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DocGenWrapperApiTests
    {
        private readonly BackEndFixture _b;

        public DocGenWrapperApiTests(BackEndFixture b)
        {
            _b = b;
            _b.ClearRows();
        }

        private string Generate(string entityId, string xml)
        {
            var (status, body) = _b.PostJson(_b.Address("092_PelroRioServicesDocGenDocGenAPI", "API") + "/GenerateDocument",
                "{\"Header\":{\"RequestEntityId\":" + entityId + ",\"RequestEntityName\":\"E\",\"RequestId\":\"R1\",\"RequestBy\":\"jdoe\",\"RequestAt\":\"now\","
                + "\"RequestSourceSystem\":\"S\"},\"Body\":{\"ProductName\":\"BAD_T\",\"ProductDetailsXml\":\"" + xml + "\"}}");
            Assert.True((int)status == 200, body);
            return body;
        }

        // The product is saved by 254's SaveUCP (template BAD_T, which Template_Master does not hold): no note is made,
        // so no document is asked of 094 and the answer is the failure with SaveUCP's warning.
        [Fact]
        public void GenerateDocument_FailsWhenTheProductIsNotSaved()
        {
            _b.Rows("Template_Master", "template_id:int,template_code,ActiveYN_Flag", "12,FCN_T,Y");

            string body = Generate("1", "<NewDataSet><Deal><ISIN>XS1</ISIN></Deal></NewDataSet>");

            Assert.Contains("\"Code\":\"PelroRio0013\"", body);
            Assert.Contains("Invalid Template Found", body);
            Assert.Contains("\"Status\":\"FAIL\"", body);
            Assert.Contains("template_code='BAD_T'", _b.SqlOutput);
        }

        // The request's checks answer their own codes before anything is saved: entity 0, product XML that is not XML.
        [Fact]
        public void GenerateDocument_RefusesAnInvalidRequestWithItsCode()
        {
            Assert.Contains("\"Code\":\"PelroRio0004\"", Generate("0", "<a/>"));
            Assert.Contains("\"Code\":\"PelroRio0012\"", Generate("1", "<a>"));
            Assert.DoesNotContain("Template_Master", _b.SqlOutput);
        }
    }
}
