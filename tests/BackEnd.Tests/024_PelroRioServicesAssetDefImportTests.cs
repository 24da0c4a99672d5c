/*
 * Tests the asset definition import against real .xlsx files. Each test instance gets its own
 * folder under the fixture's data folder, holding a schema file and an archive subfolder, and it
 * sets the sheet name setting. Template seeds the template row pointing at that folder, the
 * "assets" file name, the .xlsx extension, the schema and an archive path. Xlsx writes the
 * workbook there. Import calls one of the two import operations with fixed caller values and a
 * chunk size. The tests then read CheckStatus, the recorded USP_AssetImport calls and whether the
 * file was moved to the archive.
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 024_PelroRioServicesAssetDefImport: the asset definition import, as the host hosts it. The .xlsx files are
    /// written here with OpenXml; the INTMAP template (TELVODEX_Template_master) points at them and at a schema file.
    /// </summary>
    [Collection("BackEnd")]
    public class AssetDefImportTests
    {
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.AssetDefImport.DataContract\"";
        private readonly BackEndFixture _b;
        private readonly string _dir;

        public AssetDefImportTests(BackEndFixture b)
        {
            _b = b;
            // A fresh folder per instance, so workbooks and archives from different tests never
            // meet.
            _dir = Path.Combine(b.DataFolder, "adi" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_dir, "archive"));
            // The body's third field is a DATE with a format: its cells are Excel date serials.
            File.WriteAllText(Path.Combine(_dir, "schema.xml"), "<FileSchema><Body><Fields>" + Field(1, "VARCHAR", "") + Field(2, "VARCHAR", "")
                + Field(3, "DATE", "dd-MMM-yyyy") + "</Fields></Body></FileSchema>");
            // The setting names "AssetDef" as the sheet to read, so the import must skip the decoy
            // sheet "Other", which comes first.
            _b.Settings("SheetNameForAssetDef,AssetDef,3,");
        }

        private static string Field(int seq, string type, string format)
        {
            // One body field: its database type, an optional data format and its position in the
            // row.
            return "<FieldSchema><dbDataType>" + type + "</dbDataType><dataFormat>" + format + "</dataFormat><sequence>" + seq + "</sequence></FieldSchema>";
        }

        private void Template(string archive)
        {
            // The values are joined with commas like the column list, so each path must be free of
            // commas. An empty archive makes the import leave the file in place.
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field7,FTDP_Field8,FTDP_Source_File_extension,FTDP_Template_Document_Path,FTDP_Field9,FTDP_Field10",
                string.Join(",", "HARDDRIVE", _dir, "assets", ".xlsx", Path.Combine(_dir, "schema.xml"), archive, _dir));
        }

        /// <summary>An .xlsx whose sheet "Other" comes first (a decoy) and "AssetDef" holds the rows: "#n" a number, null no cell.</summary>
        private void Xlsx(params string[][] rows)
        {
            using (var doc = SpreadsheetDocument.Create(Path.Combine(_dir, "assets.xlsx"), SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook(new Sheets());
                // One shared string table serves both sheets, so string indexes keep counting
                // across them.
                var strings = wb.AddNewPart<SharedStringTablePart>();
                strings.SharedStringTable = new SharedStringTable();
                // The decoy sheet is written first with the strings "Decoy" and "DECOY", then the
                // caller's rows.
                foreach (var sheet in new[] { new[] { new[] { "Decoy" }, new[] { "DECOY" } }, rows })
                {
                    var data = new SheetData();
                    for (int r = 0; r < sheet.Length; r++)
                    {
                        var row = data.AppendChild(new Row { RowIndex = (uint)r + 1 });
                        for (int c = 0; c < sheet[r].Length; c++)
                        {
                            string v = sheet[r][c];
                            // A null leaves no cell at all, so the row is sparse and the reader
                            // has to map the gap to its column. In the first test, the second
                            // row's B cell is missing this way.
                            if (v == null) continue;
                            // The column letter is computed as 'A' plus c, which covers only the
                            // first 26 columns. For example, r=1 and c=2 give "C2".
                            var cell = row.AppendChild(new Cell { CellReference = (char)('A' + c) + (r + 1).ToString() });
                            // A "#" prefix writes a plain number cell with no data type, holding
                            // the text after the "#". "#x" therefore gives a number cell holding
                            // "x".
                            if (v.StartsWith("#")) { cell.CellValue = new CellValue(v.Substring(1)); continue; }
                            strings.SharedStringTable.AppendChild(new SharedStringItem(new Text(v)));
                            cell.DataType = CellValues.SharedString;
                            // The new string's index is the table's count minus one, so the first
                            // string stored is 0.
                            cell.CellValue = new CellValue((strings.SharedStringTable.ChildElements.Count - 1).ToString());
                        }
                    }
                    var ws = wb.AddNewPart<WorksheetPart>();
                    ws.Worksheet = new Worksheet(data);
                    // The ID is taken before the append: 1 for the first sheet, named "Other", and
                    // 2 for the second, named "AssetDef".
                    uint id = (uint)wb.Workbook.Sheets.ChildElements.Count + 1;
                    wb.Workbook.Sheets.AppendChild(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = id, Name = id == 1 ? "Other" : "AssetDef" });
                }
            }
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body = "")
        {
            return _b.Soap(_b.Address("024_PelroRioServicesAssetDefImport", "AssetDefImport"), "IAssetDefImport", operation, body);
        }

        private string Import(string operation, string chunk)
        {
            // The chunk count is the number of rows per call: with "2", three data rows go in two
            // calls of two rows and one row. strImportFilePath is empty, so the template supplies
            // the file.
            var (status, body) = Call(operation, "<UserID>ops</UserID><Product>ASSET</Product><Event>IMP</Event><Template>ADI</Template><EntityName>E1</EntityName>"
                + "<EntityId>3</EntityId><P_Mode>M</P_Mode><strImportFilePath/><strExportFilePath/><R_mode>R</R_mode><ConfigChunkCount>" + chunk + "</ConfigChunkCount>");
            Assert.True(200 == (int)status, body);
            return body;
        }

        private string Status()
        {
            // Item2 is the answer body. Each call reads the status once, which matters because the
            // status is reported only once.
            return Call("CheckStatus").Item2;
        }

        [Fact]
        public void ImportAssetDefFile_StoresTheSheetInChunksArchivesTheFileAndReportsStatusZeroOnce()
        {
            Template(Path.Combine(_dir, "archive"));
            // A header row plus three rows, covering a number date, a missing cell, the text
            // "null" and an unreadable date.
            Xlsx(new[] { "AssetCode", "Name", "Listed" }, new[] { "AAPL", "Apple", "#45296" }, new[] { "MSFT", null, "#45297" }, new[] { "IBM", "null", "#x" });

            Import("Import_AssetDef_File", "2");

            // The first read answers 0 and the next answers nil, so a finished import's status is
            // consumed by one read.
            Assert.Contains("CheckStatusResult>0<", Status());
            Assert.Contains("CheckStatusResult i:nil=\"true\"", Status());
            string sql = _b.SqlOutput;
            // Two chunks; the date serials as dd-MMM-yyy, a skipped cell, "null" and an unreadable date as NULL.
            Assert.Contains("EXEC USP_AssetImport @UDT_AssetDef=[TVP: (AAPL, Apple, 05-Jan-2024); (MSFT, NULL, 06-Jan-2024)] @LoginUser=ops", sql);
            Assert.Contains("EXEC USP_AssetImport @UDT_AssetDef=[TVP: (IBM, NULL, NULL)] @LoginUser=ops", sql);
            Assert.DoesNotContain("DECOY", sql);
            // On success the file leaves the source folder, and exactly one copy named
            // assets_*.xlsx appears in the archive.
            Assert.False(File.Exists(Path.Combine(_dir, "assets.xlsx")));
            Assert.Single(Directory.GetFiles(Path.Combine(_dir, "archive"), "assets_*.xlsx"));
        }

        [Fact]
        public void ImportAssetDefFile_ReportsOneHundredWhenAChunkFailsOrNoArchiveIsSet()
        {
            // No archive path: the rows are stored, but the status still reports 100.
            Template("");
            Xlsx(new[] { "AssetCode" }, new[] { "AAPL" });
            Import("Import_AssetDef_File", "5");
            // Stored, but with no archive folder the import counts as failed and the file stays.
            Assert.Contains("CheckStatusResult>100<", Status());
            Assert.Contains("EXEC USP_AssetImport", _b.SqlOutput);
            Assert.True(File.Exists(Path.Combine(_dir, "assets.xlsx")));

            Template(Path.Combine(_dir, "archive"));
            // Seeds the procedure result that makes the chunk fail.
            _b.Rows("USP_AssetImport", "Result:int", "failed");
            Import("Import_AssetDef_File", "5");
            Assert.Contains("CheckStatusResult>100<", Status());
            // A failed chunk leaves the archive empty even though an archive path is set.
            Assert.Empty(Directory.GetFiles(Path.Combine(_dir, "archive")));
        }

        [Fact]
        public void ImportAssetDefFileWeb_AnswersOneSuccessPerChunkLeavingBlankRowsOut()
        {
            Template("");
            // The middle row is all blanks and must not become a table row.
            Xlsx(new[] { "AssetCode", "Name" }, new[] { "AAPL", "Apple" }, new[] { "", "" }, new[] { "MSFT", "Microsoft" });

            string body = Import("Import_AssetDef_File_Web", "1");

            // Splitting on the marker and subtracting one counts its occurrences: two one-row
            // chunks, with the blank row skipped, give 2.
            Assert.Equal(2, body.Split(new[] { "O_Success>true<" }, System.StringSplitOptions.None).Length - 1);
            Assert.Contains("@UDT_AssetDef=[TVP: (AAPL, Apple)] @LoginUser=ops", _b.SqlOutput);
            Assert.Contains("@UDT_AssetDef=[TVP: (MSFT, Microsoft)] @LoginUser=ops", _b.SqlOutput);
            // The web import leaves the file in place here, where no archive is set.
            Assert.True(File.Exists(Path.Combine(_dir, "assets.xlsx")));
        }

        [Fact]
        public void ImportAssetDefFileWeb_ReadsTheCallersFileWhereTheTemplateNamesNone()
        {
            // The folder and file name in the template are empty, so the import must use the path
            // sent in strImportFilePath.
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field7,FTDP_Field8,FTDP_Source_File_extension,FTDP_Template_Document_Path,FTDP_Field9,FTDP_Field10",
                string.Join(",", "HARDDRIVE", "", "", ".xlsx", Path.Combine(_dir, "schema.xml"), "", _dir));
            Xlsx(new[] { "AssetCode", "Name" }, new[] { "AAPL", "Apple" });

            var (status, body) = Call("Import_AssetDef_File_Web", "<UserID>ops</UserID><Product>ASSET</Product><Event>IMP</Event><Template>ADI</Template><EntityName>E1</EntityName><EntityId>3</EntityId>"
                + "<P_Mode>M</P_Mode><strImportFilePath>" + Path.Combine(_dir, "assets.xlsx") + "</strImportFilePath><strExportFilePath/><R_mode>R</R_mode><ConfigChunkCount>5</ConfigChunkCount>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("O_Success>true<", body);
            Assert.Contains("@UDT_AssetDef=[TVP: (AAPL, Apple)] @LoginUser=ops", _b.SqlOutput);
        }

        [Fact]
        public void ImportAssetDefFileWeb_StoresNothingForAHeaderOnlySheetOrAFailingChunk()
        {
            Template("");
            Xlsx(new[] { "AssetCode" });
            // A sheet with only a header produces a nil response and no procedure call.
            Assert.Contains("ProductDetailsResponse_Web i:nil=\"true\"", Import("Import_AssetDef_File_Web", "1"));
            Assert.DoesNotContain("USP_AssetImport", _b.SqlOutput);

            Xlsx(new[] { "AssetCode" }, new[] { "AAPL" });
            _b.Rows("USP_AssetImport", "Result:int", "failed");
            // After a failing chunk, the answer carries no success.
            Assert.DoesNotContain("O_Success>true<", Import("Import_AssetDef_File_Web", "1"));
        }

        [Fact]
        public void ReadAssetImportCommondata_AnswersTheWebImportRowsOfCommonData()
        {
            // Only rows whose Data_Type is Asset_Import_Web must come back.
            _b.Rows("Common_Data", "Data_Type,Data_Value", "Asset_Import_Web,ChunkSize", "Other,x");

            var (status, body) = Call("Read_AssetImport_Commondata");

            Assert.True(200 == (int)status, body);
            // The list items are serialized under the d4p1 prefix.
            Assert.Contains("Data_Type>Asset_Import_Web</d4p1:Data_Type><d4p1:Data_Value>ChunkSize<", body);
            Assert.DoesNotContain(">Other<", body);
        }

        [Fact]
        public void AssetImportWithFields_SendsTheRecordsAsOneTableAndAnswersOneOrZero()
        {
            string records = "<ImportData_DC_AssetImport_Fields " + Dc + "><a:DC_AssetImport_Fields><a:AssetCode>AAPL</a:AssetCode>"
                + "<a:DecimalPlacesAmount>2</a:DecimalPlacesAmount><a:MaxNotional>1000</a:MaxNotional></a:DC_AssetImport_Fields></ImportData_DC_AssetImport_Fields>";

            var (status, body) = Call("AssetImport_withFields", records);

            Assert.True(200 == (int)status, body);
            Assert.Contains("AssetImport_withFieldsResult>1<", body);
            // The single record becomes one table row in member order. Missing members appear as
            // NULL, and the assertion stops before the remaining values.
            Assert.Contains("EXEC USPAssetImport_withUDT @UDT=[TVP: (AAPL, NULL, NULL, NULL, NULL, NULL, NULL, 2, 0, ", _b.SqlOutput);
            // Seeding a failing result turns the answer from 1 to 0.
            _b.Rows("USPAssetImport_withUDT", "Result:int", "failed");
            Assert.Contains("AssetImport_withFieldsResult>0<", Call("AssetImport_withFields", records).Item2);
        }
    }
}
