/*
 * Tests the used-tags SOAP service. Scan wraps template bytes and fixed entity, product, template
 * and event values into a ScanAndInsertUpdateTemplateTagsIn request. Mapped seeds a template
 * mapping row whose file is a generated .docx, and TagInfo seeds the tag details that the scan
 * looks up. The assertions check the answer and the SQL, including the table-valued rows sent to
 * USP_Insert_TemplateUsedTags. Every test instance starts from cleared rows and gets its own
 * temporary folder, named in Docgen_TempDirectory.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>102_PelroRioServicesDocGenTemplateUs: the template used tags service (UsedTags, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DocGenTemplateUsedTagsTests
    {
        private readonly BackEndFixture _b;
        /// <summary>
        /// A new GUID for each instance keeps this test's temporary folder apart from all others.
        /// </summary>
        private readonly string _temp = Path.Combine(Path.GetTempPath(), "c102-" + Guid.NewGuid().ToString("N"));

        public DocGenTemplateUsedTagsTests(BackEndFixture b)
        {
            _b = b;
            // Clears rows left by earlier tests, so only what this test seeds can match.
            _b.ClearRows();
            Directory.CreateDirectory(_temp);
            _b.Settings("Docgen_TempDirectory," + _temp + ",0,");
        }

        /// <summary>A .docx whose body is one paragraph of the text, with a bookmark where one is named.</summary>
        internal static byte[] Docx(string text, string bookmark = null)
        {
            var stream = new MemoryStream();
            // The document is disposed before ToArray so that the package is fully written into
            // the stream; read any earlier and the bytes would not form a complete .docx.
            using (var doc = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var paragraph = new W.Paragraph(new W.Run(new W.Text(text)));
                // The bookmark start and end share id 1, so the bookmark wraps nothing after the
                // text.
                if (bookmark != null) paragraph.Append(new W.BookmarkStart { Name = bookmark, Id = "1" }, new W.BookmarkEnd { Id = "1" });
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(paragraph));
            }
            return stream.ToArray();
        }

        /// <summary>The template mapping row (Template_Document_Map) of entity 0, template 7, event 9 and product 4, whose unverified file is a .docx of the text.</summary>
        internal static void Mapped(BackEndFixture b, string text)
        {
            // The .docx bytes go in as a hex string with no dashes for the varbinary column. The
            // ids 0, 7, 9 and 4 match the ones Scan sends.
            b.Rows("Template_Document_Map", "entity_id:int,entity_code,entity_name,Template_Code,Template_Id:int,Event_Code,Event_Id:int,Product_Code,Product_Id:int,Unverified_File_Image:varbinary,Source_File_Extension",
                "0,H,Home,TS1,7,ADV,9,ELN,4," + BitConverter.ToString(Docx(text)).Replace("-", "") + ",docx");
        }

        /// <summary>
        /// The status is returned rather than asserted, because one test expects 500.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("102_PelroRioServicesDocGenTemplateUs", "UsedTags"), "IUsedTags", operation, body);
            return ((int)status, answer);
        }

        private (int Status, string Body) Scan(byte[] template, string extension, string callingFrom)
        {
            // Wraps one value in a d:-prefixed element named after the contract member.
            string v(string n, object x) => "<d:" + n + ">" + x + "</d:" + n + ">";
            return Call("ScanAndInsertUpdateTemplateTagsIn", "<oUsedTagRequest xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DocGen.TemplateUsedTags\">"
                + v("HomeEntityId", 0) + v("HomeEntityCode", "H") + v("HomeEntityName", "Home") + v("HomeEntityLanguageId", 1) + v("LoginId", "ops")
                + v("TransactionProductId", 4) + v("TransactionProductCode", "ELN") + v("TemplateId", 7) + v("TemplateCode", "TS1")
                + v("TransactionEventId", 9) + v("TransactionEventCode", "ADV") + v("SourceTemplateExtension", extension)
                + v("SourceTemplateDetails", Convert.ToBase64String(template)) + v("CallingFrom", callingFrom) + "</oUsedTagRequest>");
        }

        // The tag info query's first FROM is that of its CASE's Template_Master look-up, whose rows the SQL Server stand-in answers.
        private void TagInfo()
        {
            // The columns give the tag DEAL_AMOUNT its alias 3, tag id 11, NATIVE type and
            // database, schema, table and column. The stored rows below carry these values.
            _b.Rows("Template_Master", "COLUMN_NAME,DTI_DATA_TYPE,DTI_Precision,TAGTYPE,DTAALIASID,DTITAGID,DATABASENAME,SCHEMANAME,TABLENAME,COLUMNNAME,TEMPLATECOLUMN",
                "DEAL_AMOUNT,NUMBER,2,NATIVE,3,11,DCD,dbo,Deal,Amount,x");
        }

        [Fact]
        public void ScanAndInsert_MapStoresTheTypedTagsAndBookmarksOfTheDocx()
        {
            TagInfo();
            _b.Rows("Usp_Get_DocGen_TagLibrary", "TAG", "DEAL_AMOUNT");
            _b.Rows("DocGenBookmarkMaster", "Bookmark_Type,Bookmark_Code", "IMAGE,Logo");

            // The text holds a plain tag and an IF condition, and the paragraph carries the
            // bookmark Logo that DocGenBookmarkMaster types as IMAGE.
            var (status, body) = Scan(Docx("Pay <DEAL_AMOUNT> if <IF:DEAL_FLAG:Y>", "Logo"), "docx", "MAP");

            Assert.True(status == 200, body);
            Assert.Contains("ScanAndInsertUpdateTemplateTagsInResult>true<", body);
            string sql = _b.SqlOutput;
            // The tag inside the IF is looked up together with the plain tag.
            Assert.Contains("IN ('DEAL_AMOUNT', 'DEAL_FLAG')", sql);
            Assert.Contains("Bookmark_Code = 'Logo'", sql);
            Assert.Contains("USP_Insert_TemplateUsedTags @Event_ID=9 @Template_ID=7 @UDTSaveTag=[TVP", sql);
            // Row values in order: template 7, event 9, alias 3, tag id 11, NATIVE, no bookmark
            // type, the column's location, then the tag.
            Assert.Contains("(7, 9, 3, 11, NATIVE, NULL, DCD, dbo, Deal, Amount, DEAL_AMOUNT, Y, SYSTEM,", sql);
            Assert.Contains("(7, 9, NULL, NULL, OTHER-CONDITION, NULL, NULL, NULL, NULL, NULL, IF:DEAL_FLAG:Y, Y, SYSTEM,", sql);
            Assert.Contains("(7, 9, NULL, NULL, BOOKMARK, IMAGE, NULL, NULL, NULL, NULL, Logo, Y, SYSTEM,", sql);
            // The scan leaves nothing behind in the temporary folder.
            Assert.Empty(Directory.GetFiles(_temp));
        }

        [Fact]
        public void ScanAndInsert_HtmlTemplateForAnotherCallerIsScannedButNotStored()
        {
            TagInfo();

            // An HTML template marks tags with square brackets. SERVERDATE_DMY is looked up among
            // the UDF tag values, and a PREVIEW caller gets false with no insert.
            var (status, body) = Scan(System.Text.Encoding.UTF8.GetBytes("<p>[DEAL_AMOUNT] [SERVERDATE_DMY]</p>"), "html", "PREVIEW");

            Assert.True(status == 200, body);
            Assert.Contains("ScanAndInsertUpdateTemplateTagsInResult>false<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("IN ('DEAL_AMOUNT')", sql);
            Assert.Contains("DUT.DUT_TAG_VALUE IN   ( 'SERVERDATE_DMY'  )", sql);
            Assert.DoesNotContain("USP_Insert_TemplateUsedTags", sql);
        }

        [Fact]
        public void ScanAndInsert_FailsWhenTheTemporaryFolderIsMissing()
        {
            // Points the setting at a folder that does not exist; the call then fails with 500
            // before any tag library query.
            _b.Settings("Docgen_TempDirectory," + Path.Combine(_temp, "none") + ",0,");

            var (status, _) = Scan(Docx("<A_B>"), "docx", "MAP");

            Assert.Equal(500, status);
            Assert.DoesNotContain("Usp_Get_DocGen_TagLibrary", _b.SqlOutput);
        }

        [Fact]
        public void VerifyTags_ReportsTheMappedTemplatesTagsMissingFromTheLibrary()
        {
            // NEW_TAG is not in the library, so it is reported as NEW. DEAL_FLAG, found inside the
            // IF, is reported as OTHER with the IF text as its source.
            Mapped(_b, "<DEAL_AMOUNT> <NEW_TAG> <IF:DEAL_FLAG:Y>");
            TagInfo();
            _b.Rows("DOCGEN_TAG_INFO", "TAG_WITHOUT_BRACKET,CUSTOMTAG_WITHOUT_BRAKET,TAGTYPE", "DEAL_AMOUNT,Amt,NATIVE");

            var (status, body) = Call("VerifyTags", "<TDP_ID>12</TDP_ID>");

            Assert.True(status == 200, body);
            Assert.DoesNotContain("Tag>DEAL_AMOUNT<", body);
            Assert.Contains("<d4p1:Tag>NEW_TAG</d4p1:Tag><d4p1:TagType>NEW</d4p1:TagType>", body);
            Assert.Contains("<d4p1:Tag>DEAL_FLAG</d4p1:Tag><d4p1:TagType>OTHER</d4p1:TagType><d4p1:TagFrom>IF:DEAL_FLAG:Y</d4p1:TagFrom>", body);
            Assert.Contains("WHERE  TDM.TDP_Id = 12", _b.SqlOutput);
        }

        [Fact]
        public void VerifyTags_CustomTagsMatchTheLibrarysCustomNamesAndSkipConditions()
        {
            _b.Settings("Docgen_TempDirectory," + _temp + ",0,", "DocGen_UseCustomTag,Y,0,");
            // With DocGen_UseCustomTag on, Amt matches the library row's custom name and is not
            // reported, whereas Rate matches nothing and is reported as NEW.
            Mapped(_b, "<Amt> <Rate> <IF:Amt:Y>");
            _b.Rows("DOCGEN_TAG_INFO", "COLUMN_NAME,DTI_DATA_TYPE,DTI_Precision,TAGTYPE,DTAALIASID,DTITAGID,DATABASENAME,SCHEMANAME,TABLENAME,COLUMNNAME,TEMPLATECOLUMN,TAG_WITHOUT_BRACKET,CUSTOMTAG_WITHOUT_BRAKET",
                "D.Amount,NUMBER,2,NATIVE,3,11,DCD,dbo,Deal,Amount,Amt,DEAL_AMOUNT,Amt");

            var (status, body) = Call("VerifyTags", "<TDP_ID>12</TDP_ID>");

            Assert.True(status == 200, body);
            Assert.DoesNotContain("Tag>Amt<", body);
            Assert.DoesNotContain("IF:Amt:Y</a:Tag>", body);
            Assert.Contains("<d4p1:Tag>Rate</d4p1:Tag><d4p1:TagType>NEW</d4p1:TagType>", body);
        }

        // A nested IF whose arguments are split by ^ is split into its tags like the other delimiters.
        [Fact]
        public void VerifyTags_CustomTagsSplitANestedIfWithCaret()
        {
            _b.Settings("Docgen_TempDirectory," + _temp + ",0,", "DocGen_UseCustomTag,Y,0,");
            // The ^ separators inside the nested IF are split like the colons, so Spread is
            // reported as OTHER from the whole IF text.
            Mapped(_b, "<IF:IF^Spread^Y:Z>");

            var (status, body) = Call("VerifyTags", "<TDP_ID>12</TDP_ID>");

            Assert.True(status == 200, body);
            Assert.Contains("<d4p1:Tag>Spread</d4p1:Tag><d4p1:TagType>OTHER</d4p1:TagType><d4p1:TagFrom>IF:IF^Spread^Y:Z</d4p1:TagFrom>", body);
        }

        [Fact]
        public void GetMappedTempalteDetailsForUpdatingUseTagTable_AnswersTheMappingAsAVerifyRequest()
        {
            Mapped(_b, "<DEAL_AMOUNT>");

            // The mapping row is turned into a request marked VERIFY. LoginId comes back as
            // Dealer00, which is not among the seeded columns.
            var (status, body) = Call("GetMappedTempalteDetailsForUpdatingUseTagTable", "<TDP_ID>12</TDP_ID>");

            Assert.True(status == 200, body);
            Assert.Contains("CallingFrom>VERIFY<", body);
            Assert.Contains("HomeEntityName>Home<", body);
            Assert.Contains("LoginId>Dealer00<", body);
            Assert.Contains("SourceTemplateExtension>docx<", body);
            Assert.Contains("TemplateId>7<", body);
            Assert.Contains("TransactionEventCode>ADV<", body);
            Assert.Contains("TransactionProductId>4<", body);
            Assert.Contains("SourceTemplateDetails>UEsDB", body);
            Assert.Contains("WHERE  TDM.TDP_Id = 12", _b.SqlOutput);
        }

        // The family of plain reads: GetUsedTagsDetails, GetTemplateDetails and GetEventDetails answer their tables' rows.
        [Fact]
        public void UsedTagTemplateAndEventLists_AnswerTheirTablesRows()
        {
            // SrNo is typed int so that it maps to the answer's numeric member.
            _b.Rows("DocGen_UsedTags", "SrNo:int,Template_Name,Event_Name,TagType,TemplateTag", "1,Autocall,Advice,NATIVE,Amt");
            _b.Rows("Template_Master", "Template_Id:int,Template_Name", "7,Autocall");
            _b.Rows("Event_Master", "Event_Id:int,Event_Name", "9,Advice");

            Assert.Contains("TemplateTag>Amt<", Call("GetUsedTagsDetails", "").Body);
            Assert.Contains("TemplateName>Autocall<", Call("GetTemplateDetails", "").Body);
            var (status, body) = Call("GetEventDetails", "");

            Assert.True(status == 200, body);
            Assert.Contains("EventId>9<", body);
        }
    }
}
