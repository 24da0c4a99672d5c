/*
 * Tests the document viewer's two reads, DB_GetDocuments and DB_GetDocBody, both over SOAP and
 * through the JSON API. Each test seeds tracking rows, then checks the answer and the SQL in
 * SqlOutput. The constructor clears no rows; the class carries the ClearRowsAfterTest attribute
 * instead.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>098_PelrorioServicesDocumentViewer: the document viewer services (SOAP and REST), as the host hosts them.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class DocumentViewerTests
    {
        private const string Part = "098_PelrorioServicesDocumentViewer";
        private readonly BackEndFixture _b;

        public DocumentViewerTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Soap(string operation, string body)
        {
            // The SOAP endpoint is the DocumentViewer service of this part, with operations sent
            // against IDocumentViewer.
            var (status, answer) = _b.Soap(_b.Address(Part, "DocumentViewer"), "IDocumentViewer", operation, body);
            return ((int)status, answer);
        }

        [Fact]
        public void DB_GetDocuments_AnswersTheDealsTrackingRowsWithItsQuoteEscaped()
        {
            _b.Rows("DocGen_Tracking", "DGT_ID,Event_Code,Created_At", "41,MAT,2026-01-02");

            // The deal number contains a single quote so the assert below can check how it is
            // escaped.
            var (status, body) = Soap("DB_GetDocuments", "<DealNo>N'1</DealNo>");

            Assert.True(status == 200, body);
            Assert.Contains("DGT_ID>41<", body);
            // The quote in N'1 is doubled to N''1 inside the spliced literal, which keeps the
            // string closed.
            Assert.Contains("WHERE DT.Note_Ref_ID = 'N''1'", _b.SqlOutput);
        }

        [Fact]
        public void DB_GetDocBody_ReadsTheLatestImageOfTheDealsEvent()
        {
            _b.Rows("DocGen_Tracking_Image", "DealNo,Event,OutPutExtension,TargetFileName", "N-2,MAT,pdf,conf.pdf");

            // The empty secondary and tertiary numbers are sent as self-closing elements.
            var (status, body) = Soap("DB_GetDocBody", "<TokenId>t</TokenId><PrimaryTransactionNumber>N-2</PrimaryTransactionNumber>"
                + "<SecondaryTransactionNumber/><TertiaryTransactionNumber/><EventCode>MAT</EventCode>");

            Assert.True(status == 200, body);
            Assert.Contains("TargetFileName>conf.pdf<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("DT.Note_Ref_ID='N-2'", sql);
            // Deal and event are spliced as quoted literals, with no parameters.
            Assert.Contains("AND DT.Event_Code='MAT'", sql);
        }

        [Fact]
        public void Api_AnswersBothReadsAsJson()
        {
            _b.Rows("DocGen_Tracking", "DGT_ID,Event_Code,Created_At", "42,ISS,2026-01-03");
            _b.Rows("DocGen_Tracking_Image", "DealNo,Event,OutPutExtension,TargetFileName", "N-3,ISS,docx,term.docx");

            // DB_GetDocuments takes a bare JSON string as its body, while DB_GetDocBody takes an
            // object with the same members as the SOAP call.
            var (status, documents) = _b.PostJson(_b.Address(Part, "DocumentViewerAPI") + "/DB_GetDocuments", "\"N-3\"");
            var (_, image) = _b.PostJson(_b.Address(Part, "DocumentViewerAPI") + "/DB_GetDocBody",
                "{\"TokenId\":\"t\",\"PrimaryTransactionNumber\":\"N-3\",\"SecondaryTransactionNumber\":\"\",\"TertiaryTransactionNumber\":\"\",\"EventCode\":\"ISS\"}");

            Assert.True((int)status == 200, documents);
            // DGT_ID comes back as a JSON string, quotes included.
            Assert.Contains("\"DGT_ID\":\"42\"", documents);
            Assert.Contains("\"TargetFileName\":\"term.docx\"", image);
            Assert.Contains("DT.Note_Ref_ID='N-3'", _b.SqlOutput);
        }
    }
}
