using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>097_PelroRioServicesDocumentMerging: the document merging service (DocumentMerging, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DocumentMergingTests
    {
        private readonly BackEndFixture _b;

        public DocumentMergingTests(BackEndFixture b)
        {
            _b = b;
            _b.ClearRows();
            _b.Settings("Docgen_TempDirectory," + Path.GetTempPath().TrimEnd('/') + ",1,", "DocGen_UseDocGenDbForDocumentTracking,N,1,");
        }

        private (int Status, string Body) Merge(string csv)
        {
            var (status, body) = _b.Soap(_b.Address("097_PelroRioServicesDocumentMerging", "DocumentMerging"), "IDocumentMerging", "MergDocument",
                "<oDcDocumentMerging xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DocumentMerging\"><d:UserId>ops1</d:UserId>"
                + "<d:HomeEntityId>1</d:HomeEntityId><d:HomeEntityCodeOrName>H</d:HomeEntityCodeOrName><d:CsvTransactionDetails>" + csv
                + "</d:CsvTransactionDetails><d:MergedDocumentTransactionNumber>77#S1</d:MergedDocumentTransactionNumber>"
                + "<d:MergedDocumentTransactionType>PRODUCT</d:MergedDocumentTransactionType><d:MergedDocumentTransactionEventCode>BUNDLE</d:MergedDocumentTransactionEventCode>"
                + "<d:PdfMergingCallingFrom>t</d:PdfMergingCallingFrom><d:PdfMergingSourceSystem>t</d:PdfMergingSourceSystem></oDcDocumentMerging>");
            return ((int)status, body);
        }

        // Each document's newest tracking image is written to the temp folder; the merge then sets Aspose's licence from
        // the DocGen AsposeLicenseFilePath setting, which is not set here: the licence stays unset and nothing is merged.
        [Fact]
        public void MergDocument_ReadsEachDocumentThenStopsAtTheUnsetLicence()
        {
            _b.Rows("Note_Master", "Flag", "Y");
            _b.Rows("DocGen_Tracking", "DGT_ID:int,DGI_Image:varbinary,DOC_TYPE", "5,48656C6C6F,pdf");

            var (status, body) = Merge("TERMSHEET$77#S1:CONFIRMATION$77");

            Assert.True(status == 200, body);
            Assert.Contains("MergDocumentResult>false<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Note_Master_Id = @primaryTransactionNumber", sql);
            Assert.Contains("@TransactionEventCode", sql);
            Assert.Contains("CONFIRMATION", sql);
        }

        // An entry with only a primary number, after one with a secondary number, is read without that secondary number.
        [Fact]
        public void MergDocument_ReadsAPrimaryOnlyEntryWithoutTheEarlierSecondaryNumber()
        {
            _b.Rows("Note_Master", "Flag", "Y");

            var (status, body) = Merge("TERMSHEET$77#S1:CONFIRMATION$77");

            Assert.True(status == 200, body);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(_b.SqlOutput, "AND DT.SecondaryTransactionNumber = @SecondaryTransactionNumber"));
        }

        // A refusal is a fault (the service rethrows its exception): without the template's bundling flag no document is
        // read; fewer than two documents, or none well formed (EventCode$Number), are refused too.
        [Fact]
        public void MergDocument_RefusesWithoutTheBundlingFlagOrEnoughDocuments()
        {
            _b.Rows("Note_Master", "Flag", "N");
            Assert.Contains("s:Fault", Merge("TERMSHEET$77:CONFIRMATION$77").Body);
            Assert.DoesNotContain("DocGen_Tracking", _b.SqlOutput);

            _b.Rows("Note_Master", "Flag", "Y");
            Assert.Contains("s:Fault", Merge("TERMSHEET$77").Body);
            Assert.Contains("s:Fault", Merge("TERMSHEET:CONFIRMATION").Body);
            Assert.DoesNotContain("DocGen_Tracking", _b.SqlOutput);
        }
    }
}
