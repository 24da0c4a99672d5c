/*
 * Exercises the interface file import service end to end on real files in a temporary folder made
 * for each test. The constructor creates the folder and Dispose deletes it with everything under
 * it. Template seeds the template row that points the service at that folder, and Xlsx writes the
 * workbook the Excel import reads. Each import test writes a schema file, seeds any snapshot table
 * and calls one operation. It then checks the answer, CheckStatus, the SQL text in SqlOutput, and
 * whether the input file moved to the archive folder.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>137_PelroRioServicesINTGEN: the interface file import service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class INTGENTests : IDisposable
    {
        private readonly BackEndFixture _b;
        /// <summary>
        /// A fresh name per instance; xUnit builds a new instance for each test, so no test sees
        /// another's files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "intgen-" + Guid.NewGuid().ToString("N"));

        public INTGENTests(BackEndFixture b)
        {
            _b = b;
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Recursive, so the archive subfolder that the imports fill is removed too.
            Directory.Delete(_dir, true);
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body = "")
        {
            return _b.Soap(_b.Address("137_PelroRioServicesINTGEN", "INTGEN"), "IINTGEN", operation, body);
        }

        /// <summary>The template's row: hard drive channel, import and local folder, local file name, extension, schema file, archive and log folders.</summary>
        private void Template(string schema, string extension = "txt")
        {
            // The eight values are joined with commas into one row, so the folder path must hold
            // no comma or the columns would shift. The local file name trades plus the extension
            // is the file the import looks for, and the archive folder is only named here, not
            // created.
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field2,FTDP_Field7,FTDP_Field8,FTDP_Source_File_extension,FTDP_Template_Document_Path,FTDP_Field9,FTDP_Field10",
                string.Join(",", "HARDDRIVE", _dir, _dir, "trades", extension, Path.Combine(_dir, schema), Path.Combine(_dir, "archive"), _dir));
        }

        /// <summary>trades.xlsx: a sheet "Other" (skipped) and a sheet "Deals" of the given rows, text cells.</summary>
        private void Xlsx(params string[][] rows)
        {
            // The name trades.xlsx matches the template's local file name and the xlsx extension
            // that the Excel tests pass to Template; disposing the document at the end of the
            // using writes the package to disk.
            using (var doc = SpreadsheetDocument.Create(Path.Combine(_dir, "trades.xlsx"), DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook(new Sheets());
                // The first pass writes a one-cell decoy sheet and the second writes the given
                // rows, so the import has to pick the sheet by name rather than by position.
                foreach (var sheet in new[] { new[] { new[] { "Decoy" } }, rows })
                {
                    var data = new SheetData();
                    for (int r = 0; r < sheet.Length; r++)
                    {
                        var row = data.AppendChild(new Row { RowIndex = (uint)r + 1 });
                        // A null cell writes no Cell element at all, so for the row D2, null, EQ
                        // only A3 and C3 exist; the Excel test expects the import to keep the gap
                        // as an empty value, giving (D2, , EQ).
                        for (int c = 0; c < sheet[r].Length; c++)
                            if (sheet[r][c] != null) row.AppendChild(new Cell { CellReference = (char)('A' + c) + (r + 1).ToString(), CellValue = new CellValue(sheet[r][c]) });
                    }
                    var ws = wb.AddNewPart<WorksheetPart>();
                    ws.Worksheet = new Worksheet(data);
                    // Counted before the sheet is appended, so the decoy gets id 1 and the name
                    // Other, and the given rows get id 2 and the name Deals.
                    uint id = (uint)wb.Workbook.Sheets.ChildElements.Count + 1;
                    wb.Workbook.Sheets.AppendChild(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = id, Name = id == 1 ? "Other" : "Deals" });
                }
            }
        }

        [Fact]
        public void getTransctiondate_AnswersTheEntitysTradeDate()
        {
            // The seeded row has no entity column, so the entity filter is checked as the
            // @EntityId parameter in the SQL text rather than by what comes back.
            _b.Rows("PelroRio_Trade_Date", "FTD_Transaction_Date", "2026-03-05");

            var (status, body) = Call("getTransctiondate", "<EntityId>7</EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("getTransctiondateResult>2026-03-05<", body);
            Assert.Contains("FTD_Entity_Id = @EntityId", _b.SqlOutput);
        }

        [Fact]
        public void ReadImportFile_WithoutTheTemplatesSchemaFile_Answers11_AndCheckStatusGivesItOnce()
        {
            // The schema file absent.xml is never written, which makes the import answer 11;
            // CheckStatus reports that code on its first call and a nil result on the second.
            Template("absent.xml");

            var (status, body) = Call("ReadImportFile", "<UserID>ops</UserID><ProcessingDate></ProcessingDate><Product>P</Product><Event>E</Event><Template>T1</Template><EntityName>X</EntityName><EntityId>7</EntityId><P_Mode>M</P_Mode><strImportFilePath>x</strImportFilePath>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ReadImportFileResult>11<", body);
            Assert.Contains("CheckStatusResult>11<", Call("CheckStatus").Item2);
            Assert.Contains("nil=\"true\"", Call("CheckStatus").Item2);
        }
    
        [Fact]
        public void Import_Generic_Excel_LoadsTheSheetsRowsByChunkThroughTheSchemasProcedure_AndArchivesTheFile()
        {
            Template("schema.xml", "xlsx");
            // The schema names only the procedure the rows go through; its Fields list is empty.
            File.WriteAllText(Path.Combine(_dir, "schema.xml"), "<FileSchema><Body><dataSource><dbOperationSourceName>USP_DealImport</dbOperationSourceName></dataSource><Fields /></Body></FileSchema>");
            Xlsx(new[] { "DealRef", "Amount", "Desk" }, new[] { "D1", "100", "FX" }, new[] { "D2", null, "EQ" });

            // R_mode names the sheet to read and comes back as the @Mode parameter in the SQL.
            var (status, body) = Call("Import_Generic_Excel", "<UserID>ops</UserID><Product>P</Product><Event>E</Event><Template>T1</Template><EntityName>X</EntityName><EntityId>7</EntityId>"
                + "<P_Mode>M</P_Mode><strImportFilePath>x</strImportFilePath><strExportFilePath>y</strExportFilePath><R_mode>Deals</R_mode><ConfigChunkCount>1</ConfigChunkCount>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckStatusResult>0<", Call("CheckStatus").Item2);
            string sql = _b.SqlOutput;
            // Each data row reaches the SQL as a tuple in parentheses in column order, with D2's
            // missing Amount left empty between two commas.
            Assert.True(sql.Contains("(D1, 100, FX)") && sql.Contains("(D2, , EQ)"), sql);
            Assert.Contains("@Mode=Deals @EntityId=7", sql);
            Assert.False(File.Exists(Path.Combine(_dir, "trades.xlsx")));
            // The test never creates the archive folder, so GetFiles would throw unless the import
            // made it; the archived copy keeps the local file name with an underscore suffix.
            Assert.Single(Directory.GetFiles(Path.Combine(_dir, "archive"), "trades_*.xlsx"));
        }

        /// <summary>A workbook without the named sheet loads nothing: the import fails and the workbook stays (it was archived and deleted as a success).</summary>
        [Fact]
        public void Import_Generic_Excel_WithoutTheNamedSheet_Answers100_AndKeepsTheWorkbook()
        {
            Template("schema.xml", "xlsx");
            File.WriteAllText(Path.Combine(_dir, "schema.xml"), "<FileSchema><Body><dataSource><dbOperationSourceName>USP_DealImport</dbOperationSourceName></dataSource><Fields /></Body></FileSchema>");
            // The rows go to the sheet named Deals, but R_mode asks for Trades, which no sheet in
            // the workbook carries.
            Xlsx(new[] { "DealRef" }, new[] { "D1" });

            var (status, body) = Call("Import_Generic_Excel", "<UserID>ops</UserID><Product>P</Product><Event>E</Event><Template>T1</Template><EntityName>X</EntityName><EntityId>7</EntityId>"
                + "<P_Mode>M</P_Mode><strImportFilePath>x</strImportFilePath><strExportFilePath>y</strExportFilePath><R_mode>Trades</R_mode><ConfigChunkCount>1</ConfigChunkCount>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckStatusResult>100<", Call("CheckStatus").Item2);
            Assert.True(File.Exists(Path.Combine(_dir, "trades.xlsx")));
        }

        /// <summary>
        /// The lines split on the separator go to the schema's snapshot table with the caller's processing date (a file without a header
        /// loaded an empty one), its procedure runs with the caller's mode, and the file is archived.
        /// </summary>
        [Fact]
        public void ReadPipeSeparatedFile_LoadsTheSplitLinesIntoTheSnapshot_CallsTheSchemasProcedure_AndArchivesTheFile()
        {
            Template("schema.xml");
            Directory.CreateDirectory(Path.Combine(_dir, "archive"));
            string field = "<FieldSchema><fieldName>{0}</fieldName><dbDataType>VARCHAR</dbDataType><dataFormat></dataFormat><sequence>{1}</sequence></FieldSchema>";
            // With no header or footer every line is a data line, and each field's sequence gives
            // its position after the split, so D1|100 yields DealRef D1 and Amount 100.
            File.WriteAllText(Path.Combine(_dir, "schema.xml"), "<FileSchema><IsFileHasHeader>false</IsFileHasHeader><IsFileHasFooter>false</IsFileHasFooter><Body><dataSource>"
                + "<dbOperationSourceName>USP_PipeImport</dbOperationSourceName><SnapshotTableName>Snap_Pipe</SnapshotTableName></dataSource><Fields>"
                + string.Format(field, "DealRef", 1) + string.Format(field, "Amount", 2) + "</Fields></Body></FileSchema>");
            string file = Path.Combine(_dir, "trades.txt");
            File.WriteAllLines(file, new[] { "D1|100", "D2|250" });
            // The snapshot table is seeded under the columns the expected SQL names: the body
            // fields plus Processing_Date, Reason and Validate_YN.
            _b.Rows("Snap_Pipe", "Cnt:int,DealRef,Amount,Processing_Date,Reason,Validate_YN", "0,,,,,");

            // This operation takes UserId where the other import operations take UserID; element
            // names must match each operation's parameter names exactly.
            var (status, body) = Call("ReadPipeSeparatedFile", "<UserId>ops</UserId><ProcessingDate>05-Mar-2026</ProcessingDate><Product>P</Product><Event>E</Event><Template>T1</Template>"
                + "<EntityName>X</EntityName><EntityId>7</EntityId><P_Mode>M</P_Mode><strImportFilePath>" + file + "</strImportFilePath><separator>|</separator><IsbloombergFile>false</IsbloombergFile>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ReadPipeSeparatedFileResult>0<", body);
            Call("CheckStatus");
            string sql = _b.SqlOutput;
            Assert.Contains("DealRef=D2 Amount=250 Processing_Date=05-Mar-2026", sql);
            Assert.Contains("DealRef=D1 Amount=100 Processing_Date=05-Mar-2026", sql);
            // The procedure gets the caller's user as @LoginID, P_Mode as @Mode, and the entity
            // id.
            Assert.Contains("USP_PipeImport @LoginID=ops @Mode=M @EntityId=7", sql);
            Assert.False(File.Exists(file));
            Assert.Single(Directory.GetFiles(Path.Combine(_dir, "archive"), "trades_*.txt"));
        }

        /// <summary>A header's Business_Date, on an entity without USEBUSINESSDATEFORHEADERVALIDATION, stamps the rows (the import failed with 100).</summary>
        [Fact]
        public void ReadPipeSeparatedFile_WithoutTheBusinessDateSetting_TakesTheHeadersBusinessDate()
        {
            Template("schema.xml");
            Directory.CreateDirectory(Path.Combine(_dir, "archive"));
            string field = "<FieldSchema><fieldName>{0}</fieldName><dbDataType>VARCHAR</dbDataType><dataFormat>{1}</dataFormat><sequence>{2}</sequence></FieldSchema>";
            // Business_Date carries the format yyyyMMdd, which tells the service how to read the
            // header's second field.
            File.WriteAllText(Path.Combine(_dir, "schema.xml"), "<FileSchema><IsFileHasHeader>true</IsFileHasHeader><IsFileHasFooter>false</IsFileHasFooter>"
                + "<Header><Fields>" + string.Format(field, "Record_Type", "", 1) + string.Format(field, "Business_Date", "yyyyMMdd", 2) + "</Fields></Header><Body><dataSource>"
                + "<dbOperationSourceName>USP_PipeImport</dbOperationSourceName><SnapshotTableName>Snap_Pipe</SnapshotTableName></dataSource><Fields>"
                + string.Format(field, "DealRef", "", 1) + "</Fields></Body></FileSchema>");
            string file = Path.Combine(_dir, "trades.txt");
            // The header's date is one day before the caller's processing date, so the expected
            // row shows which of the two stamped it: the header's, rewritten in the caller's
            // day-month-year form.
            File.WriteAllLines(file, new[] { "H|20260304", "D1" });
            _b.Rows("Snap_Pipe", "Cnt:int,DealRef,Processing_Date,Reason,Validate_YN", "0,,,,");

            var (status, body) = Call("ReadPipeSeparatedFile", "<UserId>ops</UserId><ProcessingDate>05-Mar-2026</ProcessingDate><Product>P</Product><Event>E</Event><Template>T1</Template>"
                + "<EntityName>X</EntityName><EntityId>7</EntityId><P_Mode>M</P_Mode><strImportFilePath>" + file + "</strImportFilePath><separator>|</separator><IsbloombergFile>false</IsbloombergFile>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ReadPipeSeparatedFileResult>0<", body);
            Call("CheckStatus");
            Assert.Contains("DealRef=D1 Processing_Date=04-Mar-2026", _b.SqlOutput);
        }

        [Fact]
        public void UCPMigration_ClearsTheSnapshotByChunk_LoadsTheRowsWithTheirChunk_AndCreatesEachChunksProducts()
        {
            _b.Rows("Snap_Deals", "Cnt:int,DealRef,Processing_Date,Reason,ValidateYN,ChunkCount:int", "3,,,,,0");
            // Three rows in chunks of two make one chunk of two and one chunk of one, which is why
            // deletes of Top(2) and Top(1) are expected and why D3, the third row, carries
            // ChunkCount=2.
            string xml = "<NewDataSet><T><DealRef>D1</DealRef></T><T><DealRef>D2</DealRef></T><T><DealRef>D3</DealRef></T></NewDataSet>";

            // DataXML is escaped so the inner data set travels as the text of one element rather
            // than as child elements of the SOAP body.
            var (status, body) = Call("UCPMigration", "<DataXML>" + System.Security.SecurityElement.Escape(xml) + "</DataXML><ChunkCountSize1>2</ChunkCountSize1><SnapshotTableName>Snap_Deals</SnapshotTableName>"
                + "<TELVODEXTemplate>T1</TELVODEXTemplate><UCPTemplate>U1</UCPTemplate><EntityId>7</EntityId><UserId>ops</UserId><IsFileHasFooter>false</IsFileHasFooter><HedgingType>H</HedgingType><BusinessDateTemp>05-Mar-2026</BusinessDateTemp>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UCPMigrationResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("delete Top(2) from", sql);
            Assert.Contains("delete Top(1) from", sql);
            Assert.Contains("DealRef=D3 Processing_Date=05-Mar-2026 Reason= ValidateYN= ChunkCount=2", sql);
            Assert.Contains("@SnapshotChunkCount=2 @TemplateCode=U1", sql);
            // With IsFileHasFooter false, the report generation procedure is expected not to be
            // called.
            Assert.DoesNotContain("USP_Report_generation", sql);
        }
    }
}
