/*
 * Covers the document attachment SOAP service. Each test seeds the rows a table or procedure
 * answers, calls operations through Call, and then checks the SOAP answer and the logged SQL.
 * Reads backed by a procedure are checked by the parameter values in the log, and table reads by
 * the columns mapped into the answer. Writes are checked by the UPDATE, DELETE or procedure text
 * they issue.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>093_PelroRioServiceDocGenDocumentAtt: the document attachment service (DocumentAttachmentService, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DocGenDocumentAttachmentTests
    {
        /// <summary>
        /// Shared back-end fixture, handed in through the BackEnd collection.
        /// </summary>
        private readonly BackEndFixture _b;

        public DocGenDocumentAttachmentTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one SOAP operation to the DocumentAttachmentService endpoint of service 093 under
        /// contract IDocumentAttachmentService, with the status cast to int.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("093_PelroRioServiceDocGenDocumentAtt", "DocumentAttachmentService"), "IDocumentAttachmentService", operation, body);
            return ((int)status, answer);
        }

        [Fact]
        public void GetDocAttachmentDetails_CallsTheProcedureWithTypeAndNumber()
        {
            // Rows seeded under the procedure name are what Usp_Get_Transaction_Details answers.
            _b.Rows("Usp_Get_Transaction_Details", "Note_Master_Id,Product_Name,Template_name,CustomerName,Note_Deal_Id", "12,ELN,T1,Acme,D9");

            // TransactionId is passed to the procedure as @TransactionNumber, as the log line
            // checked below shows.
            var (status, body) = Call("GetDocAttachmentDetails",
                "<req xmlns:d='PelroRio.Service.DocGen.DocumentAttachment'><d:TransactionType>DEAL</d:TransactionType><d:TransactionId>D9</d:TransactionId></req>");

            Assert.True(status == 200, body);
            Assert.Contains("Product_Name>ELN<", body);
            Assert.Contains("@TransactionType=DEAL @TransactionNumber=D9", _b.SqlOutput);
        }

        [Fact]
        public void GetAttachedDocuments_ReadsTheImportedTrackingRowsOfTheNote()
        {
            _b.Rows("DOCGEN_TRACKING", "SerialNo:int,Version,Note_Ref_ID,Document_Output_Path,View,Inserted_At,Inserted_By,DGT_ID:int,DGI_ID:int,Event_Name",
                "1,2,N1,/d/a.pdf,Y,2026-01-01,bob,5,6,Advice");

            // The note reference goes to the query as @NoteRefId.
            var (status, body) = Call("GetAttachedDocuments", "<PrimaryTransactionNUmber>N1</PrimaryTransactionNUmber>");

            Assert.True(status == 200, body);
            Assert.Contains("Event_Name>Advice<", body);
            Assert.Contains("DGT_ID>5<", body);
            Assert.Contains("@NoteRefId=N1", _b.SqlOutput);
        }

        [Fact]
        public void GetAttachedFile_ReadsTheImageRow()
        {
            // The column is seeded as DOC_TYPE but answered under the contract name Doc_Type.
            _b.Rows("DOCGEN_TRACKING_IMAGE", "DOC_TYPE", "pdf");

            // DTI_ID in the request becomes the @DGI_ID parameter.
            var (status, body) = Call("GetAttachedFile", "<DTI_ID>8</DTI_ID>");

            Assert.True(status == 200, body);
            Assert.Contains("Doc_Type>pdf<", body);
            Assert.Contains("@DGI_ID=8", _b.SqlOutput);
        }

        [Fact]
        public void UpdateTokenInstance_FlagsTheNoteAndPushesTheToken()
        {
            // The single colon-separated argument carries six fields. The second, third and fourth
            // become @button_id, @Remark and @login_ID, and the sixth picks the deal whose note is
            // flagged.
            var (status, body) = Call("UpdateTokenInstance", "<TokenInstancePara>T1:B2:ok:bob:Y:D7</TokenInstancePara>");

            Assert.True(status == 200, body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET NM.DocAttachButtonPressed = 'Y'", sql);
            Assert.Contains("WHERE ND.Note_Deal_Id = 'D7'", sql);
            // Besides the UPDATE, the token is pushed on through USP_PUSH_NEXT_Wrapper.
            Assert.Contains("USP_PUSH_NEXT_Wrapper", sql);
            Assert.Contains("@button_id=B2 @Remark=ok @login_ID=bob", sql);
        }

        [Fact]
        public void EventDetails_AllFilteredAndByMisc_WithTheIssuerOnlyWhenGiven()
        {
            // GetEventDetails, GetFilteredEventDetails and GetEventDetailsByMisc all read Event_Master.
            _b.Rows("Event_Master", "Event_Id:int,Event_Code,Event_Name", "3,ADV,Advice");

            Assert.Contains("Event_Name>Advice<", Call("GetEventDetails", "").Body);
            Assert.Contains("Event_Code>ADV<", Call("GetFilteredEventDetails", "<EventType>TS</EventType>").Body);
            // Without an Issuer element the misc query carries no @Issuer, which the next line
            // checks before the second call adds one.
            Call("GetEventDetailsByMisc", "<MiscData>M</MiscData>");
            Assert.DoesNotContain("@Issuer", _b.SqlOutput);
            var (status, body) = Call("GetEventDetailsByMisc", "<MiscData>M</MiscData><Issuer>BNP</Issuer>");

            Assert.True(status == 200, body);
            Assert.Contains("Event_Id>3<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@EventType=TS", sql);
            // With an issuer the filter is a substring match, with the parameter wrapped in % on
            // both sides.
            Assert.Contains("Misc4 LIKE '%' + @Issuer + '%'", sql);
        }

        [Fact]
        public void AttachedDocumentDetailsAndCount_CallTheirProcedures()
        {
            // Each procedure answers its own seeded rows; queueName comes from the count
            // procedure.
            _b.Rows("usp_FetchAttachedDocuments", "SrNo:int,EventName,DGT_ID:int", "1,Advice,4");
            _b.Rows("usp_ELI_GetAttachedDocumentsCount", "attachedCount,queueName", "2,Q1");

            Assert.Contains("EventName>Advice<", Call("AttachedDocumentDetails", "<DealNo>D1</DealNo><MiscData>M</MiscData>").Body);
            var (status, body) = Call("GetAttachedDocumentsCount", "<strNoteMasterID>12</strNoteMasterID><Issuer>BNP</Issuer><strTokenID>T</strTokenID>");

            Assert.True(status == 200, body);
            Assert.Contains("queueName>Q1<", body);
            string sql = _b.SqlOutput;
            // DealNo goes to @DealNumber and MiscData to @Code_Misc5.
            Assert.Contains("@DealNumber=D1 @Code_Misc5=M", sql);
            Assert.Contains("@Note_Master_Id=12 @Issuer=BNP @TokenID=T", sql);
        }

        [Fact]
        public void DealDetails_ReadsTheTemplateOfTheNote()
        {
            // note_master answers the Template and ProductName columns of the deal.
            _b.Rows("note_master", "Template,ProductName", "TS1,ELN");

            var (status, body) = Call("DealDetails", "<DealNo>12</DealNo>");

            Assert.True(status == 200, body);
            Assert.Contains("Template>TS1<", body);
            Assert.Contains("@DealNo=12", _b.SqlOutput);
        }

        [Fact]
        public void PromotionAndDelete_UpdateAndDeleteTheirRows()
        {
            // Both writes answer true; no rows are seeded because neither operation reads any.
            Assert.Contains("UpdatePromotionYNResult>true<", Call("UpdatePromotionYN", "<NoteMasterID>12</NoteMasterID>").Body);
            Assert.Contains("DeleteAttachedDocumentResult>true<", Call("DeleteAttachedDocument", "<DGT_ID>5</DGT_ID>").Body);

            string sql = _b.SqlOutput;
            Assert.Contains("SET PromotionYN = 'Y'", sql);
            // The id lands in the DELETE as a quoted literal, and the assertion matches its exact
            // spacing.
            Assert.Contains("DELETE FROM DOCGEN_TRACKING WHERE DGT_ID  ='5'", sql);
        }
    }
}
