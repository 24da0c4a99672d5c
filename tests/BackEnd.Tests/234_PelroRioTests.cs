/*
 * Exercises the SSI import service over SOAP and checks both its answers and the SQL it ran. One
 * test seeds the interface file monitor and checks that H_Window answers the seeded label and
 * queries only today's exports. The other builds a one-row workbook in a fresh folder and
 * registers that folder in the template master. It then checks that Import_File passes the row to
 * the upload procedure and moves the file to the archive folder. Because that operation is
 * one-way, the test waits for its SQL and for the file to move before asserting.
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 234_PelroRio: the SSI import service, as the host hosts it.
    /// </summary>
    [Collection("BackEnd")]
    public class SSIImportTests
    {
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit supplies the fixture argument because the class belongs to the BackEnd collection.
        /// </summary>
        public SSIImportTests(BackEndFixture b)
        {
            _b = b;
        }

        // The export window's label: the first cell of the count of today's exports in the interface file monitor.
        [Fact]
        public void H_Window_AnswersTheLabelOfTodaysExports()
        {
            // The seeded Label W3 is the value the answer must echo.
            _b.Rows("Limit_Interface_File_Monitor", "Label", "W3");

            // H_Window is called with an empty body, since it takes no arguments.
            var (status, body) = _b.Soap(_b.Address("234_PelroRio", "ServiceSSIImport"), "ISSIImport", "H_Window", "");

            // The answer body is the assertion message, so a failing status shows what the service
            // returned.
            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            Assert.Contains("H_WindowResult>W3<", body);
            // Only the date part of exported_at and of getdate() is compared, so an export at any
            // time today counts.
            Assert.Contains("from Limit_Interface_File_Monitor where convert(date,exported_at)=convert(date,getdate())", _b.SqlOutput);
        }

        // Import_File (one-way): each file of the HARDDRIVE template's local folder (FTDP_Field7) is read from its Sheet1
        // (row 1 the headers), its first nine columns sent as the table-valued @PortfolioDetails of Usp_Portfolio_Upload,
        // then the file is moved to the archive folder (FTDP_Field9) with a timestamp.
        [Fact]
        public void Import_File_SavesEachFilesRowsByTheUploadProcedureAndArchivesIt()
        {
            // A GUID in "N" format (32 hex digits, no hyphens) names a fresh folder, so the
            // archive later holds only this run's file and Single can find it.
            string dir = Path.Combine(_b.DataFolder, "ssi" + System.Guid.NewGuid().ToString("N"));
            string local = Path.Combine(dir, "in"), archive = Path.Combine(dir, "archive");
            Directory.CreateDirectory(local);
            Directory.CreateDirectory(archive);
            // Nine headers for the nine columns the upload sends; row 1 holds them and row 2 the
            // single data row.
            string[] headers = { "CIF", "Portfolio", "Name", "Ccy", "Created", "By", "Account", "Type", "AccCcy" };
            // The package is written out when the using block disposes the document, so the
            // workbook is complete on disk before the service is called.
            using (var doc = SpreadsheetDocument.Create(Path.Combine(local, "ssi.xlsx"), DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var wb = doc.AddWorkbookPart();
                var ws = wb.AddNewPart<WorksheetPart>();
                var data = new SheetData();
                // Each tuple pairs a 1-based row index with that row's cell texts.
                foreach (var (index, cells) in new[] { (1u, headers), (2u, new[] { "C77", "P1", "Main", "USD", "20261201", "ops", "A9", "CASH", "EUR" }) })
                {
                    // References come from letter arithmetic on the column index: index 0 gives A
                    // and index 8 gives I, so the data row's last cell is I2.
                    data.AppendChild(new Row(cells.Select((v, c) => new Cell { CellReference = (char)('A' + c) + index.ToString(), CellValue = new CellValue(v) })) { RowIndex = index });
                }
                ws.Worksheet = new Worksheet(data);
                // The sheet's Id ties the Sheet1 entry to the worksheet part added above.
                wb.Workbook = new Workbook(new Sheets(new Sheet { Name = "Sheet1", SheetId = 1, Id = wb.GetIdOfPart(ws) }));
            }
            // FTDP_Field7 is the input folder, FTDP_Field9 the archive and FTDP_Field10 the run
            // folder, all under the HARDDRIVE channel with FTDP_GUI_YN set to Y.
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field7,FTDP_Field9,FTDP_Field10,FTDP_GUI_YN", string.Join(",", "HARDDRIVE", local, archive, dir, "Y"));

            // strImportFilePath is sent empty and P_Mode is GUI, so the folders come from the
            // template row seeded above.
            var (status, body) = _b.Soap(_b.Address("234_PelroRio", "ServiceSSIImport"), "ISSIImport", "Import_File",
                "<UserID>ops</UserID><ProcessingDate>2026-12-14</ProcessingDate><Product>SSI</Product><Event>IMP</Event><Template>SSIT</Template>"
                + "<EntityName>Bank</EntityName><EntityId>45</EntityId><P_Mode>GUI</P_Mode><strImportFilePath></strImportFilePath><strRetryCount>0</strRetryCount>");

            // Any 2xx status passes, because a one-way operation can answer without a 200 result
            // body.
            Assert.True((int)status < 300, body);
            // The call returns before the work ends, so the test waits for the upload procedure to
            // appear in the SQL output.
            string sql = _b.WaitSql("Usp_Portfolio_Upload");
            // The nine columns arrive as one table-valued parameter, logged as [TVP, and the data
            // row's CIF C77 must be among its values.
            Assert.Contains("Usp_Portfolio_Upload @PortfolioDetails=[TVP", sql);
            Assert.Contains("C77", sql);
            // Polls every 100 ms for up to 15 seconds until the input file is gone, because the
            // archive move comes after the upload.
            for (var watch = System.Diagnostics.Stopwatch.StartNew(); File.Exists(Path.Combine(local, "ssi.xlsx")) && watch.ElapsedMilliseconds < 15000; ) System.Threading.Thread.Sleep(100);
            // Single throws if the archive holds no file or more than one; the name must be ssi_
            // plus 14 digits of timestamp plus the original extension.
            Assert.Matches(@"^ssi_\d{14}\.xlsx$", Path.GetFileName(Directory.GetFiles(archive).Single()));
            Assert.False(File.Exists(Path.Combine(local, "ssi.xlsx")));
        }
    }
}
