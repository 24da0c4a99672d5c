/*
 * Checks the MPG report export service, called over SOAP: it runs each listed report procedure and
 * writes the rows to an xlsx workbook in the template's export folder, and it archives any earlier
 * file of the same name first. Each test gets a fresh temporary directory with out and archive
 * subfolders. Export seeds the template, the report list, the blotter and the procedure rows, then
 * calls Export_File. The tests cover the normal write, archiving, a failed archive or failed
 * procedure that leaves the earlier file alone, a missing export folder, and a non-numeric entity
 * id that faults.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>176_PelroRioServicesMPGReportExportV: the MPG report export (MPGReportExport, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MPGReportExportTests : IDisposable
    {
        private readonly BackEndFixture _b;
        /// <summary>
        /// A new GUID per test instance keeps the directories of separate tests apart while they
        /// share one fixture through the collection.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "MPGExport-" + Guid.NewGuid().ToString("N"));

        public MPGReportExportTests(BackEndFixture b)
        {
            _b = b;
            _b.ClearRows();
            Directory.CreateDirectory(Path.Combine(_dir, "out"));
            Directory.CreateDirectory(Path.Combine(_dir, "archive"));
        }

        public void Dispose()
        {
            // The delete is recursive, so the out and archive subfolders and any workbook or
            // archived file go with the root.
            Directory.Delete(_dir, true);
        }

        /// <summary>The template's HARDDRIVE row (export folder, archive folder, log folder, extension), the report list, its blotter and its rows.</summary>
        private (System.Net.HttpStatusCode, string) Export(string exportFolder, string entityId = "45", string amount = "100.5")
        {
            // The export folder is a parameter so that one test can point it at a folder that was
            // never created, while the archive and log folders stay fixed under the temporary
            // root.
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field1,FTDP_Field9,FTDP_Field10,FTDP_Output_File_extension,FTDP_Debug_YN",
                "HARDDRIVE," + exportFolder + "," + Path.Combine(_dir, "archive") + "," + _dir + ",xlsx,Y");
            _b.Rows("common_data", "Data_type,Data_value,Misc1,Misc3", "MPGExportReportList,Daily,usp_MPG_Daily,");
            _b.Rows("Blotter_Parent_Level_Master", "BPLM_ID,BPLM_Primary_Exec_Code", "B7,usp_MPG_Daily");
            // Amount is declared decimal in the header, so passing "none" gives a row that can't
            // be read as that column; the procedure-failure test relies on this.
            _b.Rows("usp_MPG_Daily", "Deal,Amount:decimal", "D-1," + amount);
            // The entity id is spliced into the body as text, so a non-numeric value reaches the
            // service unchanged and the fault test can expect a 500.
            return _b.Soap(_b.Address("176_PelroRioServicesMPGReportExportV", "MPGReportExport"), "IMPGReportExport", "Export_File",
                "<UserID>ops</UserID><ProcessingDate>2026-12-14</ProcessingDate><Product>MPG</Product><Event>EOD</Event>"
                + "<Template>MPGT</Template><EntityName>Bank</EntityName><EntityId>" + entityId + "</EntityId>");
        }

        private static string SheetText(string file)
        {
            using (var doc = SpreadsheetDocument.Open(file, false))
            {
                // InnerText joins the text of the first worksheet only, so the checks on it are
                // substring checks and not checks on cell positions.
                return doc.WorkbookPart.WorksheetParts.First().Worksheet.InnerText;
            }
        }

        [Fact]
        public void ExportFile_WritesEachListedProceduresRowsToASpreadsheet()
        {
            var (status, body) = Export(Path.Combine(_dir, "out"));

            Assert.True(200 == (int)status, body);
            // The expected name joins the MPGExport_ prefix, the list entry's Data_value "Daily"
            // and the template's extension.
            string text = SheetText(Path.Combine(_dir, "out", "MPGExport_Daily.xlsx"));
            Assert.Contains("D-1", text);
            Assert.Contains("100.5", text);
            // The procedure is the one named both in the list's Misc1 and in the blotter's exec
            // code; it must receive entity 45, user ops and blotter code B7.
            Assert.Contains("usp_MPG_Daily @I_Entity_ID=45 @I_User_Id=ops @I_BlotterCode=B7", _b.SqlOutput);
        }

        [Fact]
        public void ExportFile_ArchivesTheEarlierFileOfTheSameName()
        {
            File.WriteAllText(Path.Combine(_dir, "out", "MPGExport_Daily.xlsx"), "earlier");

            Export(Path.Combine(_dir, "out"));

            string archived = Directory.GetFiles(Path.Combine(_dir, "archive")).Single();
            // Only the prefix is checked because the archived name carries a varying suffix after
            // "Daily_".
            Assert.StartsWith("MPGExport_Daily_", Path.GetFileName(archived));
            Assert.Equal("earlier", File.ReadAllText(archived));
            Assert.Contains("D-1", SheetText(Path.Combine(_dir, "out", "MPGExport_Daily.xlsx")));
        }

        // A file that can't be archived (no archive folder) stays as it was: the export is not written over it.
        [Fact]
        public void ExportFile_WhenTheArchiveFails_KeepsTheEarlierFile()
        {
            File.WriteAllText(Path.Combine(_dir, "out", "MPGExport_Daily.xlsx"), "earlier");
            // With the archive folder gone, moving the earlier file can't succeed.
            Directory.Delete(Path.Combine(_dir, "archive"));

            Export(Path.Combine(_dir, "out"));

            Assert.Equal("earlier", File.ReadAllText(Path.Combine(_dir, "out", "MPGExport_Daily.xlsx")));
        }

        // A procedure that fails (a row the stand-in can't read) neither archives the earlier file nor writes an empty sheet over it.
        [Fact]
        public void ExportFile_WhenTheProcedureFails_KeepsTheEarlierFile()
        {
            File.WriteAllText(Path.Combine(_dir, "out", "MPGExport_Daily.xlsx"), "earlier");

            Export(Path.Combine(_dir, "out"), amount: "none");

            Assert.Empty(Directory.GetFiles(Path.Combine(_dir, "archive")));
            Assert.Equal("earlier", File.ReadAllText(Path.Combine(_dir, "out", "MPGExport_Daily.xlsx")));
        }

        [Fact]
        public void ExportFile_WithoutTheExportFolder_WritesNothingAndAnswers()
        {
            var (status, body) = Export(Path.Combine(_dir, "missing"));

            Assert.True(200 == (int)status, body);
            // The service still answers 200, but it must not create the missing folder or archive
            // anything.
            Assert.False(Directory.Exists(Path.Combine(_dir, "missing")));
            Assert.Empty(Directory.GetFiles(Path.Combine(_dir, "archive")));
        }

        [Fact]
        public void ExportFile_WithAnEntityThatIsNoNumber_Faults()
        {
            var (status, _) = Export(Path.Combine(_dir, "out"), "Bank");

            Assert.Equal(500, (int)status);
            // A fault must leave the out folder empty, with no partial workbook.
            Assert.Empty(Directory.GetFiles(Path.Combine(_dir, "out")));
        }
    }
}
