/*
 * Tests the reverse document generation SOAP service: its list reads, the term sheet lookup, and
 * ProcessRequestedTermseet. That operation reads each tag's value out of a client term sheet by
 * lining the sheet up against a template holding the tags. Process wraps the template and term
 * sheet HTML into one request. Tag definitions come from seeded DOCGEN_TAG_INFO rows giving each
 * tag's data type, format and mandatory flag.
 */
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>100_PelroRioServicesDocGenReverseDoc: the reverse document generation service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ReverseDocGenTests
    {
        private const string D = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DocGen.ReverseDocumentGeneration\"";
        private readonly BackEndFixture _b;

        public ReverseDocGenTests(BackEndFixture b)
        {
            _b = b;
            // Rows are cleared per test in the constructor, so each test sees only the rows it
            // seeds.
            _b.ClearRows();
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("100_PelroRioServicesDocGenReverseDoc", "ReverseDocGen"), "IReverseDocGen", operation, body);
            return ((int)status, answer);
        }

        private (int Status, string Body) Process(string template, string termsheet)
        {
            // SecurityElement.Escape turns <, >, &, quotes and apostrophes into entities, so the
            // HTML travels as text inside its XML element rather than as child elements.
            string e(string s) => System.Security.SecurityElement.Escape(s);
            // Both documents are declared as html and the temp directory is the system temp path.
            return Call("ProcessRequestedTermseet", "<requestParameter " + D + "><d:HomeEntityId>1</d:HomeEntityId><d:HomeEntityCode>H</d:HomeEntityCode>"
                + "<d:HomeEntityName>H</d:HomeEntityName><d:UserId>ops1</d:UserId><d:TemplateName>t</d:TemplateName><d:EntityName>E</d:EntityName>"
                + "<d:EntityId>1</d:EntityId><d:ClientTermsheetData>" + e(termsheet) + "</d:ClientTermsheetData><d:ClientTermsheetExtension>html</d:ClientTermsheetExtension>"
                + "<d:ClientTermsheetName>ts.html</d:ClientTermsheetName><d:SourceTemplateData>" + e(template) + "</d:SourceTemplateData>"
                + "<d:SourceTemplateExtension>html</d:SourceTemplateExtension><d:SourceTemplateName>t.html</d:SourceTemplateName>"
                + "<d:ClientTermsheetDirectory></d:ClientTermsheetDirectory><d:SourceTemplateDirectory></d:SourceTemplateDirectory>"
                + "<d:TempDirectory>" + Path.GetTempPath() + "</d:TempDirectory><d:Mode>BULK</d:Mode></requestParameter>");
        }

        [Fact]
        public void GetEntityDetails_AnswersTheEntitiesButTheSystemOnes()
        {
            _b.Rows("Entity_Master", "Entity_id:int,Entity_name", "2,Bank A");

            var (status, body) = Call("GetEntityDetails", "");

            Assert.True(status == 200, body);
            Assert.Contains("EntityId>2<", body);
            Assert.Contains("EntityName>Bank A<", body);
            // Confirms that the statement excludes system entities by name with a NOT IN list.
            Assert.Contains("NOT IN( 'SysAdm'", _b.SqlOutput);
        }

        // The family of plain reads: GetTemplateDetails, GetProductDetails and GetEventDetails answer their table's rows.
        [Fact]
        public void TemplateProductAndEventLists_AnswerTheirTablesRows()
        {
            _b.Rows("Template_Master", "Template_code,Template_Name", "T1,Autocall");
            _b.Rows("Product_Class", "Product_Code,Product_Name", "ELN,Notes");
            _b.Rows("Event_Master", "Event_Id:int,Event_Name", "4,Fixing");

            Assert.Contains("TemplateName>Autocall<", Call("GetTemplateDetails", "").Body);
            Assert.Contains("ProductName>Notes<", Call("GetProductDetails", "").Body);
            // Events answer their id, while templates and products are checked by name.
            Assert.Contains("EventId>4<", Call("GetEventDetails", "").Body);
        }

        [Fact]
        public void GetTermsheetDetails_AnswersTheNotesEventsDocument()
        {
            // The image is seeded in hex and must come back base64-encoded together with its
            // DOC_TYPE.
            _b.Rows("DocGen_Tracking", "DGI_Image:varbinary,DOC_TYPE,Event_Code,Note_Ref_ID", "48656C6C6F,PDF,MAT,N-1");

            var (status, body) = Call("GetTermsheetDetails", "<HomeEntityId>1</HomeEntityId><NoteRefId>N-1</NoteRefId><EventCode>MAT</EventCode>");

            Assert.True(status == 200, body);
            Assert.Contains("DGI_Image>SGVsbG8=<", body);
            Assert.Contains("DOC_TYPE>PDF<", body);
            // The note reference reaches SQL as the parameter @NoteRefId.
            Assert.Contains("@NoteRefId=N-1", _b.SqlOutput);
        }

        // The tag's value is the term sheet text standing where the template holds the tag (all of it: a space inside it
        // is no anchor); numbers lose their commas.
        [Fact]
        public void ProcessRequestedTermseet_ReadsEachTagsValueFromTheTermsheet()
        {
            // Only [RDG_Notional] has a tag info row, as a DECIMAL.
            _b.Rows("DOCGEN_TAG_INFO", "Tag,DbColumn,DataType,TagFormat,Mandatory", "[RDG_Notional],Notional,DECIMAL,,Y");

            // The text around each tag in the template anchors it in the term sheet. [RDG_Issuer]
            // lies between "Issuer " and " only.", so its value is all of "Bank A" despite the
            // inner space.
            var (status, body) = Process("<p>Notional [RDG_Notional] EUR, Issuer [RDG_Issuer] only.</p>", "<p>Notional 1,000,000 EUR, Issuer Bank A only.</p>");

            Assert.True(status == 200, body);
            Assert.Contains("IsParsingSuccessfull>true", body);
            // The parse result comes back as escaped XML text inside the SOAP body, hence the &lt;
            // and &gt; around each element name.
            Assert.Contains("&lt;Value&gt;1,000,000&lt;/Value&gt;", body);
            // The DECIMAL value is answered both raw and with its group separators dropped:
            // 1,000,000 becomes 1000000.
            Assert.Contains("&lt;FormattedValue&gt;1000000", body);
            Assert.Contains("&lt;Value&gt;Bank A&lt;/Value&gt;", body);
            Assert.Contains("@tag0", _b.SqlOutput);
        }

        // A negative number keeps its minus sign, and a date and time keeps its time.
        [Fact]
        public void ProcessRequestedTermseet_KeepsANumbersSignAndADateTimesTime()
        {
            // The DATETIME tag's TagFormat yyyy-MM-dd HH:mm sets how its formatted value is
            // written.
            _b.Rows("DOCGEN_TAG_INFO", "Tag,DbColumn,DataType,TagFormat,Mandatory", "[RDG_Notional],Notional,DECIMAL,,Y", "[RDG_Trade],TradeAt,DATETIME,yyyy-MM-dd HH:mm,Y");

            var (status, body) = Process("<p>Notional [RDG_Notional] EUR, Trade [RDG_Trade] only.</p>", "<p>Notional -1,250.50 EUR, Trade March 5, 2021 10:30 AM only.</p>");

            Assert.True(status == 200, body);
            // Dropping the commas keeps the minus sign and both decimals: -1,250.50 becomes
            // -1250.50.
            Assert.Contains("&lt;FormattedValue&gt;-1250.50&lt;", body);
            // The long-form date with its 12-hour AM time is rewritten in the 24-hour TagFormat
            // with hour and minute intact.
            Assert.Contains("&lt;FormattedValue&gt;2021-03-05 10:30&lt;", body);
        }

        [Fact]
        public void ProcessRequestedTermseet_WithoutTagsInTheTemplate_FailsTheParse()
        {
            // A template with no bracketed tags gives a failed parse inside a normal 200 answer
            // rather than a fault.
            var (status, body) = Process("<p>Notional EUR</p>", "<p>Notional 5 EUR</p>");

            Assert.True(status == 200, body);
            Assert.Contains("IsParsingSuccessfull>false", body);
        }
    }
}
