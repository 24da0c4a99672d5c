/*
 * Exercises the document history SOAP service. Tests seed the rows of tables or procedures, call
 * operations through Call, and check the SOAP answers along with the SQL and parameters the
 * service logged. Several tests chain calls and re-seed the same table between them to reach the
 * empty or alternate case. One test switches a setting with Settings to choose between two code
 * paths. The file-image test also makes a C:/Temp folder for the service to write into, and
 * removes it afterwards if the test made it.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>095_PelroRioServicesDocGenDocumentHi: the document history service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class DocumentHistoryTests
    {
        /// <summary>
        /// Namespace prefix of the DocumentHistory data contract, spliced into the requests whose
        /// arguments are contract types.
        /// </summary>
        private const string D = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DocGen.DocumentHistory\"";
        private readonly BackEndFixture _b;

        public DocumentHistoryTests(BackEndFixture b)
        {
            // Keeps the shared fixture handed in through the BackEnd collection.
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            // Posts to the Document_History endpoint of service 095 under contract
            // IDocument_History, with the status cast to int.
            var (status, answer) = _b.Soap(_b.Address("095_PelroRioServicesDocGenDocumentHi", "Document_History"), "IDocument_History", operation, body);
            return ((int)status, answer);
        }

        // GetDocumentHistoryDetails, GetDocumentViewDetails, GetGeneratedDocumentDetails and GetDetailsForDocumentUploadAPI
        // hand their arguments to one procedure each and answer its rows.
        [Fact]
        public void ProcedureReads_AnswerTheProceduresRows()
        {
            // Seeds one result per procedure, each with a value that only the matching call can
            // answer.
            _b.Rows("USP_GetAllGeneratedDocumentDetails", "SrNo:int,PrimaryTransactionNo", "1,N-1");
            _b.Rows("USP_GetAllGeneratedDocumentViewDetails", "SrNo:int,PrimaryTransactionNo", "2,N-2");
            _b.Rows("Usp_GetGeneratedDocumentDetails", "TrancheRefId,DGTID", "T-3,33");
            _b.Rows("FetchParametersForDocumentUploadAPI", "cifid,docName", "C-4,doc4");

            var (status, all) = Call("GetDocumentHistoryDetails", "<SearchField>x</SearchField>");
            // The view call searches with N-, the value later found in the log as @SearchField=N-.
            var (_, view) = Call("GetDocumentViewDetails", "<SearchField>N-</SearchField>");
            // EventCode and PanId are passed as @Event_code and @Pan_Id.
            var (_, generated) = Call("GetGeneratedDocumentDetails", "<TrancheRefId>T-3</TrancheRefId><EventCode>MAT</EventCode><PanId>P9</PanId>");
            // DGI_id is passed to the upload procedure as @dgtid.
            var (_, upload) = Call("GetDetailsForDocumentUploadAPI", "<notedealid>N-4</notedealid><DGI_id>4</DGI_id>");

            Assert.True(status == 200, all);
            Assert.Contains("PrimaryTransactionNo>N-1<", all);
            Assert.Contains("PrimaryTransactionNo>N-2<", view);
            Assert.Contains("DGTID>33<", generated);
            Assert.Contains("docName>doc4<", upload);
            string sql = _b.SqlOutput;
            Assert.Contains("@SearchField=N-", sql);
            Assert.Contains("@Event_code=MAT", sql);
            Assert.Contains("@Pan_Id=P9", sql);
            Assert.Contains("@dgtid=4", sql);
        }

        [Fact]
        public void GetFilteredDocumentHistoryDetails_SendsTheFilterAndTheDatabaseNames()
        {
            _b.Rows("Usp_GetFilteredGeneratedDocumentDetails", "SrNo:int,PrimaryTransactionNo", "5,N-5");

            // Every field of dCFilteredGrid is sent, but only a few are checked, by their
            // parameter names in the log.
            var (status, body) = Call("GetFilteredDocumentHistoryDetails", "<dCFilteredGrid " + D + "><d:EntityId>2</d:EntityId><d:productId>3</d:productId>"
                + "<d:templateId>4</d:templateId><d:eventId>5</d:eventId><d:fromdate>2026-01-01</d:fromdate><d:todate>2026-02-01</d:todate>"
                + "<d:searchtext>N-</d:searchtext><d:IsMaturedDeals>N</d:IsMaturedDeals><d:IsArchive>Y</d:IsArchive><d:PageNumber>1</d:PageNumber>"
                + "<d:PageSize>20</d:PageSize><d:EDMSYN>N</d:EDMSYN></dCFilteredGrid>");

            Assert.True(status == 200, body);
            Assert.Contains("PrimaryTransactionNo>N-5<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@TemplateId=4", sql);
            // The DocGen database name is not part of the request; the service adds it to the call
            // itself.
            Assert.Contains("@DocGenDbName=PelroRioDocGen", sql);
            // PageSize is passed to the procedure as @Size.
            Assert.Contains("@Size=20", sql);
        }

        [Fact]
        public void GetFileDetails_ReadsTheImageRowById()
        {
            _b.Rows("DocGen_Tracking", "GeneratedFileExtension,TransactionEvent,PrimaryTransactionNumber", "pdf,MAT,N-6");

            // DgtId is matched against DGI_ID of the image table, as a quoted literal.
            var (status, body) = Call("GetFileDetails", "<DgtId>12</DgtId>");

            Assert.True(status == 200, body);
            Assert.Contains("PrimaryTransactionNumber>N-6<", body);
            Assert.Contains("WHERE DTI.DGI_ID='12'", _b.SqlOutput);
        }

        // EDMS_UsedForEvent "Y"/"YES" takes the events from a procedure, else from the events mapped to document templates.
        [Fact]
        public void GetEventDetails_TakesTheProcedureOnlyWhenEdmsIsUsed()
        {
            _b.Rows("GetDocumentHistoryEvent", "EventId,EventName", "1,EDMS event");
            _b.Rows("Event_Master", "EventId,EventName", "2,Maturity");
            // Lowercase yes is accepted as well, so the setting check ignores case.
            _b.Settings("EDMS_UsedForEvent,yes,0,");
            var (status, edms) = Call("GetEventDetails", "");
            // Any other value, here N, switches the call to the events mapped to templates.
            _b.Settings("EDMS_UsedForEvent,N,0,");
            var (_, mapped) = Call("GetEventDetails", "");

            Assert.True(status == 200, edms);
            Assert.Contains("EventName>EDMS event<", edms);
            Assert.Contains("EventName>Maturity<", mapped);
            // The mapped path takes events linked through a subquery filtered on TypeFilter
            // 'Document' and sorts them by event name.
            Assert.Contains("where TypeFilter = 'Document' ) order by Event_Name", _b.SqlOutput);
        }

        [Fact]
        public void EntityProductAndTemplateLists_AnswerTheTablesRows()
        {
            _b.Rows("Entity_Master", "Entity_Id:int,Entity_Name", "7,Bank");
            _b.Rows("Product_Class", "Product_Id:int,Product_Name", "8,Notes");
            _b.Rows("Template_Master", "Template_Id:int,Template_Name", "9,Confirmation");

            var (status, entities) = Call("GetEntityDetails", "");
            var (_, products) = Call("GetProductDetails", "");
            var (_, templates) = Call("GetTemplateDetails", "<ProductId>8</ProductId>");

            Assert.True(status == 200, entities);
            Assert.Contains("EntityName>Bank<", entities);
            Assert.Contains("ProductName>Notes<", products);
            Assert.Contains("TemplateName>Confirmation<", templates);
            string sql = _b.SqlOutput;
            // The entity list leaves out the listed system entity codes.
            Assert.Contains("NOT IN( 'SysAdm', 'SysAut', 'SysReg','SupAdm','SupAut'  )", sql);
            // Templates are limited to one Product_Document_Type.
            Assert.Contains("Product_Document_Type='UCPQEN'", sql);
        }

        [Fact]
        public void GetArchiveGeneratedDoc_CallsTheArchiveProcedure()
        {
            // The combined note reference and tracking id is passed unsplit as @NoteRefId_DGT_ID.
            var (status, body) = Call("GetArchiveGeneratedDoc", "<NoteRefId_DGT_ID>N-1_5</NoteRefId_DGT_ID><IsArchive>Y</IsArchive><UserID>ops</UserID><EntityId>2</EntityId>");

            Assert.True(status == 200, body);
            Assert.Contains("GetArchiveGeneratedDocResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_ArchiveGeneratedDocuments", sql);
            Assert.Contains("@NoteRefId_DGT_ID=N-1_5", sql);
        }

        [Fact]
        public void UpdateDocumentExportFlag_SetsTheFlagThenClearsTheImage()
        {
            // Sends the flag as 89, a value other than Y.
            var (status, body) = Call("UpdateDocumentExportFlag", "<notedealid>N-1</notedealid><DGI_id>14</DGI_id><DocumentExportYN>89</DocumentExportYN>");

            Assert.True(status == 200, body);
            string sql = _b.SqlOutput;
            Assert.Contains("Set Misc5=@DocumentExportYN", sql);
            // Although it was sent as 89, the flag is logged as Y.
            Assert.Contains("@DocumentExportYN=Y", sql);
            // The image row with the same id is set to NULL through @dgtid.
            Assert.Contains("Set DGI_Image=NULL where DGI_ID=@dgtid", sql);
        }

        [Fact]
        public void GetDocParameter_AnswersTheTrackingRowsMiscColumns()
        {
            // The answer maps the tracking row's document index, folder index and reference id
            // columns.
            _b.Rows("Docgen_Tracking", "docIndex,parentFolderIndex,refid", "I-1,F-2,R-3");

            var (status, body) = Call("GetDocParameter", "<notedealid>N-1</notedealid><DGI_id>15</DGI_id>");

            Assert.True(status == 200, body);
            Assert.Contains("parentFolderIndex>F-2<", body);
            Assert.Contains("@dgtid=15", _b.SqlOutput);
        }

        // The first matching row's base64 text; none is a fault.
        [Fact]
        public void ReturnBase64ForDocIndex_AnswersTheStoredTextAndFailsOnNone()
        {
            // Only the first matching row's base64 column is answered.
            _b.Rows("DocumentDownloadAPI", "docIndex,base64", "I-1,QUJD");
            var (status, body) = Call("ReturnBase64ForDocIndex", "<docIndexID>I-1</docIndexID>");
            // Re-seeding with only the header leaves no row, so the second lookup finds nothing
            // and the call answers 500.
            _b.Rows("DocumentDownloadAPI", "docIndex,base64");
            var (none, _) = Call("ReturnBase64ForDocIndex", "<docIndexID>I-2</docIndexID>");

            Assert.True(status == 200, body);
            Assert.Contains("ReturnBase64ForDocIndexResult>QUJD<", body);
            Assert.Equal(500, none);
        }

        [Fact]
        public void ReturnDocumentDetailsToRender_DecodesTheTextAndRefusesBadBase64()
        {
            // Valid base64 is answered back as the file bytes, under a fixed download event name.
            var (status, body) = Call("ReturnDocumentDetailsToRender", "<base64>QUJD</base64><doctype>pdf</doctype><dealnum>N-9</dealnum>");
            // Text that is not base64 cannot be decoded, so the call ends in status 500.
            var (bad, _) = Call("ReturnDocumentDetailsToRender", "<base64>*not*</base64><doctype>pdf</doctype><dealnum>N-9</dealnum>");

            Assert.True(status == 200, body);
            Assert.Contains("GeneratedFileBytes>QUJD<", body);
            Assert.Contains("TransactionEvent>EDMS Document Download<", body);
            Assert.Equal(500, bad);
        }

        // Only the first row counts, its status SUCCESS in any case; no row is false.
        [Fact]
        public void SearchDocumentValidation_IsTrueOnlyForASuccessfulFirstRow()
        {
            // The success row comes first here and is in lowercase, so the status check ignores
            // case.
            _b.Rows("DocumentSearchAPI", "refid,status", "R-1,success", "R-1,FAILED");
            var (status, ok) = Call("SearchDocumentValidation", "<refid>R-1</refid>");
            // Now the failed row comes first, and the later SUCCESS row does not count.
            _b.Rows("DocumentSearchAPI", "refid,status", "R-1,FAILED", "R-1,SUCCESS");
            var (_, failed) = Call("SearchDocumentValidation", "<refid>R-1</refid>");
            // No row at all answers false rather than a fault.
            _b.Rows("DocumentSearchAPI", "refid,status");
            var (_, none) = Call("SearchDocumentValidation", "<refid>R-2</refid>");

            Assert.True(status == 200, ok);
            Assert.Contains("SearchDocumentValidationResult>true<", ok);
            Assert.Contains("SearchDocumentValidationResult>false<", failed);
            Assert.Contains("SearchDocumentValidationResult>false<", none);
        }

        // One tracked document: its image is written out under C:\Temp\ and read back.
        [Fact]
        public void GetGeneatedFileDetails_AnswersTheTrackedDocumentsImage()
        {
            // DGI_Image is seeded as hex bytes of a varbinary column; the answer must carry the
            // same bytes base64-encoded.
            _b.Rows("DocGen_Tracking", "DOC_TYPE,DGI_Image:varbinary,Note_Ref_ID,Event_Code,Product_Code,template_code,DGT_ID:int",
                "pdf,48656C6C6F,N-8,NEW,ELN,TS1,12");

            // The folder as on the service's Windows machine: here C:/Temp below the working folder.
            bool made = !System.IO.Directory.Exists("C:");
            // made, set just above, records whether a C: folder was missing, so the folder is
            // deleted after the call only when this test created it.
            System.IO.Directory.CreateDirectory("C:/Temp");
            // Of the comma-separated ids, only 12 reaches the IN list checked below.
            var (status, body) = Call("GetGeneatedFileDetails", "<DocumentTrakingId>12, x</DocumentTrakingId>");
            if (made) System.IO.Directory.Delete("C:", true);

            Assert.True(status == 200, body);
            Assert.Contains("GeneratedFileBytes>SGVsbG8=<", body);
            // The stored type pdf is answered as an extension with a leading dot.
            Assert.Contains("GeneratedFileExtension>.pdf<", body);
            Assert.Contains("DT.DGT_ID IN ( 12 )", _b.SqlOutput);
        }

        [Fact]
        public void UpdateEmail_Notification_Status_SendsTheRowsAsATable()
        {
            // One EmailNotificationStatus entry is sent, and its transaction number must appear in
            // the SQL of the update procedure.
            var (status, body) = Call("UpdateEmail_Notification_Status", "<EmailNotificationStatus " + D + "><d:EmailNotificationStatus><d:PrimaryTransactionNo>N-7</d:PrimaryTransactionNo>"
                + "</d:EmailNotificationStatus></EmailNotificationStatus><UserID>ops</UserID>");

            Assert.True(status == 200, body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Update_Email_Notification_Status", sql);
            Assert.Contains("N-7", sql);
        }
    }
}
