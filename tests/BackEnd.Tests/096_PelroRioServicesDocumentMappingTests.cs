/*
 * Tests the document mapping SOAP service through the shared BackEnd fixture. Each test seeds
 * table rows or settings on the fixture and calls an operation with a hand-built XML body. It then
 * checks both the SOAP answer and the SQL text collected in SqlOutput. Map, TemplateUpdate and
 * Check build the request bodies in the namespace D. The GeneratePdf tests write a source docx
 * into the per-instance temp folder and point the export settings at it. xUnit builds a fresh
 * instance for each test, so the constructor's row clearing and temp folder apply per test.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>096_PelroRioServicesDocumentMapping: the document mapping service (EventLanguageTemplateProductEventMapping, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DocumentMappingTests
    {
        /// <summary>
        /// Declared on each request's root element so that the d: prefixed members bind to the
        /// service's data contract namespace.
        /// </summary>
        private const string D = "xmlns:d=\"PelroRio.Services.DocumentMapping\"";
        private readonly BackEndFixture _b;
        /// <summary>
        /// Named with the Guid in "N" format (32 hex digits, no hyphens), so each test instance
        /// gets its own folder and file asserts never see another test's files.
        /// </summary>
        private readonly string _temp = Path.Combine(Path.GetTempPath(), "c096-" + Guid.NewGuid().ToString("N"));

        public DocumentMappingTests(BackEndFixture b)
        {
            _b = b;
            // The fixture is shared across the BackEnd collection, so rows seeded by an earlier
            // test would otherwise still be answered here.
            _b.ClearRows();
            Directory.CreateDirectory(_temp);
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            // The endpoint is found by part name and service name; the operation is sent against
            // the IEventLanguageTemplateProductEventMapping contract, and the status is cast to
            // int so asserts compare it with 200.
            var (status, answer) = _b.Soap(_b.Address("096_PelroRioServicesDocumentMapping", "EventLanguageTemplateProductEventMapping"), "IEventLanguageTemplateProductEventMapping", operation, body);
            return ((int)status, answer);
        }

        /// <summary>A mapping request (RequestTemplateDocumentMap's members in order) under the element name.</summary>
        private static string Map(string element, string flag)
        {
            // Wraps a value in a d: element; the value is concatenated through its ToString, so
            // ints appear as plain digits.
            string v(string n, object x) => "<d:" + n + ">" + x + "</d:" + n + ">";
            // Members go in the contract's order, which the data contract deserializer expects.
            // Each id has a distinct value (entity 2, language 1, template 7, product 4, event 9,
            // sub-product 5, issuer 6, segment 3, sub-template 8), so a value's position in an
            // asserted SQL row shows which field it came from. AQI= is base64 for the bytes 01 02.
            return "<" + element + " " + D + ">" + v("InsertUpdateDeleteFlag", flag) + v("EntityId", 2) + v("LanguageId", 1) + v("TemplateId", 7)
                + v("ProductId", 4) + v("EventId", 9) + v("SourceFileExtension", "docx") + v("SourceFilePath", "in") + v("OutputFileExtension", "pdf")
                + v("OutPutFilePath", "out") + v("DocTemplateMappedBy", "ops") + v("DocTemplateMappedAt", "2026-01-02T00:00:00") + v("DocSourceFileDataImage", "AQI=")
                + v("SubProductId", 5) + v("IssuerId", 6) + v("OptionStyle", "EU") + v("DocOrEmailTypeFilter", "DOC") + v("EmailSubject", "Subj")
                + v("HomeEntityId", 2) + v("DeliveryType", "MAIL") + v("SegmentId", 3) + v("UseCustomTags", "N") + v("ProductIdentifier", "PI")
                + v("EnablePasswordProtection", "N") + v("SubTemplateId", 8) + v("EffectiveFromDate", "2026-02-03T00:00:00") + "</" + element + ">";
        }

        private static string TemplateUpdate()
        {
            // TDP_Id 12 is the row both UpdateUnverifiedFileTemplate and UpdateFile target; AQI=
            // arrives in SQL as 0x0102.
            return "<unverifiedTemplate " + D + "><d:TDP_Id>12</d:TDP_Id><d:UnverifiedFileImage>AQI=</d:UnverifiedFileImage>"
                + "<d:UnverifiedComment>new terms</d:UnverifiedComment><d:UnverifiedBy>maker</d:UnverifiedBy><d:EffectiveFromDate>2026-03-01</d:EffectiveFromDate></unverifiedTemplate>";
        }

        /// <summary>
        /// The comment is spliced in unescaped, so callers pass plain text without XML special
        /// characters.
        /// </summary>
        private static string Check(string comment) => "<verifyTemplate " + D + "><d:TDP_Id>12</d:TDP_Id><d:VerifiedComment>" + comment + "</d:VerifiedComment><d:UserID>checker</d:UserID></verifyTemplate>";

        // The family of plain reads of the masters: GetEntityDetails, GetLanguageDetails, GetProductDetails, GetProductSchemeDetails,
        // GetTemplateDetails, GetEventDetails, GetDocGenTransactionEventCode, GetDocGenTransactionType, GetSubProducts, GetIsserDetails,
        // GetSegmentDetails and GetSubTemplateDetails answer their tables' rows.
        [Fact]
        public void MasterLists_AnswerTheirTablesRows()
        {
            // Columns are written as Name or Name:type, followed by one CSV row per further
            // argument; each master table gets a single row with ids matching Map's values.
            _b.Rows("Entity_Master", "Entity_Id:int,Entity_Name", "2,Bank A");
            _b.Rows("Language_Master", "Language_Id:int,Language_Name", "1,English");
            _b.Rows("Product_Class", "Product_Id:int,Product_Name", "4,Notes");
            _b.Rows("Template_Master", "Scheme_ID:int,Scheme_Name,Template_Id:int,Template_Name", "3,Retail,7,Autocall");
            _b.Rows("Event_Master", "Event_Id:int,Event_Name,Event_Code", "9,Advice,ADV");
            _b.Rows("Common_Data", "TransactionDataType,TransactionType", "DocGenTransactionType,DEAL");
            _b.Rows("Exotic_Types", "SubProductId:int,SubProductName", "5,Twin win (TW)");
            _b.Rows("Price_Provider", "IssuerId:int,IssuerName", "6,BNP");
            _b.Rows("Segment_Master", "Segment_Id:int,Segment_Name", "3,Private");
            _b.Rows("Template_Override_Master", "SubTemplateId:int,SubTemplateName", "8,Short");

            // Parameterless operations take an empty body, while filtered ones name each parameter
            // element exactly as the operation declares it, spelling included.
            Assert.Contains("EntityName>Bank A<", Call("GetEntityDetails", "").Body);
            Assert.Contains("LanguageName>English<", Call("GetLanguageDetails", "<EntityId>2</EntityId>").Body);
            Assert.Contains("ProductName>Notes<", Call("GetProductDetails", "").Body);
            Assert.Contains("Scheme_Name>Retail<", Call("GetProductSchemeDetails", "<ProductId>4</ProductId>").Body);
            Assert.Contains("TemplateName>Autocall<", Call("GetTemplateDetails", "<ProductId>4</ProductId><SchemeId>3</SchemeId>").Body);
            Assert.Contains("EventName>Advice<", Call("GetEventDetails", "").Body);
            Assert.Contains("EventCode>ADV<", Call("GetDocGenTransactionEventCode", "").Body);
            Assert.Contains("TransactionType>DEAL<", Call("GetDocGenTransactionType", "").Body);
            Assert.Contains("SubProductName>Twin win (TW)<", Call("GetSubProducts", "<ProductId>4</ProductId>").Body);
            Assert.Contains("IssuerName>BNP<", Call("GetIsserDetails", "<EntityId>2</EntityId><TetmplateId>7</TetmplateId><ProductId>4</ProductId><SubProductId>5</SubProductId>").Body);
            Assert.Contains("SegmentName>Private<", Call("GetSegmentDetails", "<entityId>2</entityId>").Body);
            var (status, body) = Call("GetSubTemplateDetails", "<TemplateId>7</TemplateId>");

            Assert.True(status == 200, body);
            Assert.Contains("SubTemplateName>Short<", body);
            // SqlOutput is read once after all the calls and holds statements from several of
            // them. Values spliced into SQL show as literals, such as Product_Id ='4' quoted and
            // ET.ProductId = 4 bare, while parameterised ones show as @Name=value.
            string sql = _b.SqlOutput;
            Assert.Contains("LMP.Entity_Id =2", sql);
            Assert.Contains("WHERE PC.Product_Id ='4'", sql);
            Assert.Contains("WHERE ET.ProductId = 4", sql);
            Assert.Contains("@EntityId=2", sql);
            Assert.Contains("@TemplateID=7", sql);
        }

        [Fact]
        public void GetTemplateDetails_FiltersByProductAndSchemeOnlyWhenTheSchemeFilterIsOn()
        {
            // The setting row has the same comma-separated shape as a data row; the value Yes
            // turns the scheme filter on.
            _b.Settings("DocMap_EnableSchemeFilter,Yes,0,");
            Call("GetTemplateDetails", "<ProductId>4</ProductId><SchemeId>3</SchemeId>");
            // Matched character for character, double spaces included, so any change to the
            // statement's spacing breaks this assert.
            Assert.Contains("And  PC.Product_Id ='4'   AND SC.Scheme_Code  ='3'", _b.SqlOutput);

            // With the filter off, the second call's SQL must not name Scheme_Template at all.
            _b.Settings("DocMap_EnableSchemeFilter,N,0,");
            _b.ClearRows();
            var (status, body) = Call("GetTemplateDetails", "<ProductId>4</ProductId><SchemeId>3</SchemeId>");

            Assert.True(status == 200, body);
            Assert.DoesNotContain("Scheme_Template", _b.SqlOutput);
        }

        // The family of mapping and file reads: GetEntityLanguageEventProductTemplateMappingDetails, GetVerifiedMappingDetails,
        // GetUnverifiedTemplates, GetAuditTemplates, GetMappedTemplateData, GetFileDetails, GetAuditFileDetails,
        // GetLastVerifiedfileDetails and GetLastUnVerifiedfileDetails answer their tables' rows.
        [Fact]
        public void MappingAndFileReads_AnswerTheirTablesRows()
        {
            // Varbinary cells are given in hex and answered in base64: 0102 as AQI=, 0506 as BQY=,
            // 0708 as Bwg= and 090A as CQo=.
            _b.Rows("Template_Document_Map", "Entity_Name,Template_Name,Source_File_Extension,Verified_File_Image:varbinary", "Bank A,Autocall,docx,0102");
            _b.Rows("Template_Document_Map_Tracking", "Template_Name,Source_File_Extension,UnVerified_File_image:varbinary,LastVerifiedTemplateImage:varbinary,LastUnVerifiedTemplateImage:varbinary", "Tracked,doc,0506,0708,090A");

            Assert.Contains("Template_Name>Autocall<", Call("GetEntityLanguageEventProductTemplateMappingDetails", "").Body);
            Assert.Contains("Template_Name>Autocall<", Call("GetVerifiedMappingDetails", "").Body);
            Assert.Contains("Template_Name>Tracked<", Call("GetAuditTemplates", "").Body);
            Assert.Contains("Template_Name>Autocall<", Call("GetUnverifiedTemplates", "").Body);
            // The seeded rows carry no TDP_Id, so these asserts check how columns map to the
            // answer; the id's use in the SQL is checked at the end.
            Assert.Contains("Verified_File_Image>AQI=<", Call("GetMappedTemplateData", "<TemplateDocumentMapId>12</TemplateDocumentMapId>").Body);
            Assert.Contains("Verified_File_Image>AQI=<", Call("GetFileDetails", "<Tdp_Id>12</Tdp_Id>").Body);
            Assert.Contains("UnVerified_File_image>BQY=<", Call("GetAuditFileDetails", "<Tdp_Id>12</Tdp_Id>").Body);
            Assert.Contains("LastVerifiedTemplateImage>Bwg=<", Call("GetLastVerifiedfileDetails", "<Tdp_Id>12</Tdp_Id>").Body);
            var (status, body) = Call("GetLastUnVerifiedfileDetails", "<Tdp_Id>12</Tdp_Id>");

            Assert.True(status == 200, body);
            Assert.Contains("LastUnVerifiedTemplateImage>CQo=<", body);
            // Confirms that GetFileDetails splices the id 12 as a literal and reads only rows with
            // a verified image.
            Assert.Contains("WHERE TDM.TDP_ID =12 And TDM.Verified_File_Image IS NOT NULL", _b.SqlOutput);
        }

        // GetUnVerifiedFileDetails: the map row's Rejected_YN picks the IF's branch, and either answers the row's file.
        [Fact]
        public void GetUnVerifiedFileDetails_TheRejectedFlagPicksTheBranch()
        {
            // Row 12 is rejected (Y) and row 13 is not (N), so the two calls below take different
            // branches of the IF.
            _b.Rows("Template_Document_Map", "TDP_Id:int,Rejected_YN,Source_File_Extension,UnVerified_File_Image:varbinary", "12,Y,docx,0102", "13,N,pdf,0304");

            // Each call answers its own row's file: 0102 as AQI= for id 12 and 0304 as AwQ= for id
            // 13.
            Assert.Contains("UnVerified_File_image>AQI=<", Call("GetUnVerifiedFileDetails", "<Tdp_Id>12</Tdp_Id>").Body);
            Assert.Contains("UnVerified_File_image>AwQ=<", Call("GetUnVerifiedFileDetails", "<Tdp_Id>13</Tdp_Id>").Body);
            string sql = _b.SqlOutput;
            // SqlOutput records which branch of the IF ran and how many rows it read, so these
            // asserts prove that each branch was taken once.
            Assert.Contains("=> IF true; 1 rows from Template_Document_Map", sql);
            Assert.Contains("=> IF false; 1 rows from Template_Document_Map", sql);
        }

        [Fact]
        public void InsertUpdateDelete_SendsTheFlagAndTheMappingRow()
        {
            var (status, body) = Call("InsertUpdateDelete", Map("ObjTemplateDocumentMap", "I"));

            Assert.True(status == 200, body);
            Assert.Contains("InsertUpdateDeleteResult>true<", body);
            string sql = _b.SqlOutput;
            // The flag goes as @InserUpdateDeleteFlag, named as the procedure spells it, with
            // HomeEntityId 2 as @HomeEntityID. The mapping travels as a one-row table-valued
            // parameter.
            Assert.Contains("Usp_Insert_Update_Delete_DocMap @InserUpdateDeleteFlag=I @HomeEntityID=2 @UDTDocMap=[TVP", sql);
            // The TVP column order differs from the request's: entity 2, language 1, template 7,
            // event 9, product 4, sub-product 5 and issuer 6. Then come option style, type filter,
            // subject, source and output extensions, source and output paths, and mapped-by. After
            // a NULL, the image bytes follow, decoded from AQI=.
            Assert.Contains("(2, 1, 7, 9, 4, 5, 6, EU, DOC, Subj, docx, pdf, in, out, ops, NULL, 0x0102,", sql);
            // The tail holds delivery type, segment 3, custom tags, product identifier, password
            // flag and sub-template 8; text after 8 is left unchecked.
            Assert.Contains("MAIL, 3, N, PI, N, 8, ", sql);
        }

        [Fact]
        public void InsertBulkMapping_SendsTheMappingRowWithoutSubTemplate()
        {
            var (status, body) = Call("InsertBulkMapping", Map("ObjTemplateDocumentMap", "I"));

            Assert.True(status == 200, body);
            Assert.Contains("InsertBulkMappingResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Usp_Insert_Update_Bulk_Templates @HomeEntityID=2 @UDTDocMap=[TVP", sql);
            // The same row ends in NULL where InsertUpdateDelete put SubTemplateId 8, so the bulk
            // insert drops the sub-template even when one is sent.
            Assert.Contains("MAIL, 3, N, PI, N, NULL)", sql);
        }

        [Fact]
        public void GetTemplateDocumentMapDetails_CallsTheProcedureWithTheRequest()
        {
            // Rows seeded under the procedure's name are its result; the Template_Document_Path
            // column answers as SourceFilePath in the response.
            _b.Rows("Usp_Get_DocMap_Details", "Source_File_Extension,Template_Document_Path,EmailSubject", "docx,/t/a.docx,Subj");

            var (status, body) = Call("GetTemplateDocumentMapDetails", Map("ObjTemplateDocumentMap", "S"));

            Assert.True(status == 200, body);
            Assert.Contains("SourceFilePath>/t/a.docx<", body);
            // Every filter parameter comes from Map's values, with the entity id sent both as the
            // home entity and as TDP_Entity_Id.
            Assert.Contains("@HomeEntityID=2 @TDP_Entity_Id=2 @TDP_Language_Id=1 @TDP_Template_Id=7 @TDP_Event_Id=9 @TDP_Product_ID=4 @TDP_SubProduct_ID=5 @TDP_Issuer_ID=6", _b.SqlOutput);
        }

        [Fact]
        public void UpdateUnverifiedFileTemplateAndUpdateFile_PutTheNewFileBackForChecking()
        {
            // Sets the unverified image, comment, author and effective date of map row 12 so that
            // the new file awaits a checker.
            Assert.Contains("UpdateUnverifiedFileTemplateResult>true<", Call("UpdateUnverifiedFileTemplate", TemplateUpdate()).Body);
            string sql = _b.SqlOutput;
            Assert.Contains(",UnVerified_EffectiveFromDate = @EffectiveFromDate", sql);
            Assert.Contains("@tdp_id=12 @unverified_by=maker @unverified_comment=new terms @Unverified_File_Image=0x0102 @EffectiveFromDate=2026-03-01", sql);

            // UpdateFile takes the same body and targets the same row, with the id spliced into
            // its WHERE clause.
            var (status, body) = Call("UpdateFile", TemplateUpdate());

            Assert.True(status == 200, body);
            Assert.Contains("UpdateFileResult>true<", body);
            Assert.Contains("WHERE TDP_ID = 12", _b.SqlOutput);
        }

        [Fact]
        public void VerifyFileTemplate_StoresTheTemplatesUsedTagsAndPromotesTheFile()
        {
            string temp = Path.Combine(_temp, "tags");
            Directory.CreateDirectory(temp);
            // Setting Docgen_TempDirectory points the service at a folder it can write into; it is
            // a subfolder of this test's own temp folder.
            _b.Settings("Docgen_TempDirectory," + temp + ",0,");
            // The helper from the used-tags tests sets up a mapped template holding this tag text,
            // which the asserts then expect among the stored tags with event 9 and template 7.
            DocGenTemplateUsedTagsTests.Mapped(_b, "<IF:DEAL_FLAG:Y>");

            var (status, body) = Call("VerifyFileTemplate", Check("ok"));

            Assert.True(status == 200, body);
            Assert.Contains("VerifyFileTemplateResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Insert_TemplateUsedTags @Event_ID=9 @Template_ID=7", sql);
            Assert.Contains("IF:DEAL_FLAG:Y, Y, SYSTEM", sql);
            // Verification copies the unverified image over the verified one in SQL rather than
            // sending the bytes again.
            Assert.Contains(" Verified_File_Image = Unverified_File_Image", sql);
            Assert.Contains("@tdp_id=12 @verified_comment=ok @verified_by=checker", sql);
        }

        [Fact]
        public void RejectFileTemplate_ResetsTheRowAndQueuesNoMailByDefault()
        {
            // Only the settings tested here are set in this test, so the reject path runs with
            // whatever the effective-date and mail settings are when they are left unset.
            var (status, body) = Call("RejectFileTemplate", Check("wrong"));

            Assert.True(status == 200, body);
            Assert.Contains("RejectFileTemplateResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Rejected_YN = 'Y'", sql);
            // Without the effective-date setting, a reject only flags the row with Rejected_YN and
            // removes nothing.
            Assert.DoesNotContain("DELETE FROM", sql);
            Assert.DoesNotContain("usp_Insert_Email_Notifications_DocMap", sql);
        }

        [Fact]
        public void RejectFileTemplate_WithEffectiveDatesDeletesANeverVerifiedRowAndMailsWhenOn()
        {
            // Both settings are on, the mail one given as lower-case yes.
            _b.Settings("DocMap_UseEffectiveFromDate,Y,0,", "DocMap_EnableRejectedMappingMailSending,yes,0,");

            var (status, body) = Call("RejectFileTemplate", Check("wrong"));

            Assert.True(status == 200, body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE Verified_File_Image IS NOT NULL", sql);
            Assert.Contains("DELETE FROM", sql);
            // The notification uses the map row's id 12 as the deal reference and DocMap as the
            // deal type.
            Assert.Contains("usp_Insert_Email_Notifications_DocMap @ENS_Action_Name=TemplateRejectEmail @ENS_Deal_Ref=12 @ENS_DealType=DocMap", sql);
        }

        private void ExportSettings(string template)
        {
            // The source docx is built from the given text and written to this test's temp folder,
            // which is also the export temp directory.
            string source = Path.Combine(_temp, "source.docx");
            File.WriteAllBytes(source, DocGenTemplateUsedTagsTests.Docx(template));
            // DocMap_Export_TempDirectroy is the setting's name as the service reads it.
            _b.Settings("DocMap_Export_SourceTemplatePath," + source + ",0,", "DocMap_Export_TempDirectroy," + _temp + ",0,");
        }

        [Fact]
        public void GeneratePdf_FillsTheTagsThenStopsAtTheUnlicensedConversion()
        {
            ExportSettings("Entity <EntityName> template <TemplateName> <Missing>");
            // The procedure row supplies values for EntityName and TemplateName only; the
            // template's <Missing> tag has no column.
            _b.Rows("Usp_Get_DocMap_Details", "EntityName,TemplateName", "Bank A,Autocall &LT 5");

            var (status, body) = Call("GeneratePdf", Map("ObjTemplateDocumentMap", "S"));

            Assert.True(status == 200, body);
            // PDF conversion fails, but the filled temp docx stays in the folder for inspection.
            Assert.Contains("GenerationStatus>FAIL<", body);
            // Exactly one TempTemplate_ file must exist, so a stray earlier file in this folder
            // would fail the test.
            string temp = Assert.Single(Directory.GetFiles(_temp, "TempTemplate_*"));
            using (var doc = WordprocessingDocument.Open(temp, false))
            {
                // The tags are replaced by their columns' values, &LT is written out as <, and
                // <Missing> leaves no text of its own.
                Assert.Equal("Entity Bank A template Autocall < 5  ", doc.MainDocumentPart.Document.Body.InnerText);
            }
        }

        [Fact]
        public void GeneratePdf_AnswersNoDataWithoutMappingRowsAndFailsWithoutTags()
        {
            ExportSettings("<EntityName>");
            // The constructor cleared all rows, so the procedure returns nothing and the answer is
            // NO DATA.
            Assert.Contains("GenerationStatus>NO DATA<", Call("GeneratePdf", Map("ObjTemplateDocumentMap", "S")).Body);

            ExportSettings("no tags");
            // This call also has no procedure rows, yet it answers FAIL rather than NO DATA, so
            // the no-tag check must run before the data read.
            var (status, body) = Call("GeneratePdf", Map("ObjTemplateDocumentMap", "S"));

            Assert.True(status == 200, body);
            Assert.Contains("GenerationStatus>FAIL<", body);
            Assert.Contains("No tag found in source template", body);
        }
    }
}
