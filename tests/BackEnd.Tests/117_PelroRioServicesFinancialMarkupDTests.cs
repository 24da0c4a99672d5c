/*
 * Tests the markup documents SOAP service. It reads a note's documents from a database function
 * chosen by document type and answers them either as mapped records or as one zip. The tests seed
 * each function's rows with BinaryData given as hex. They then check the Base64 bytes in the
 * reply, the zip's entry names and order, and the function call in the SQL log. Separate cases
 * cover an unknown type, an empty result and a row without data.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>117_PelroRioServicesFinancialMarkupD: the financial markup documents service (FinancialMarkupDocs), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class FinancialMarkupDocsTests
    {
        private const string Part = "117_PelroRioServicesFinancialMarkupD";
        /// <summary>
        /// Columns every seeded function answers; the ":varbinary" suffix makes BinaryData bytes.
        /// </summary>
        private const string Columns = "RFQ,EventName,Extension,BinaryData:varbinary";
        private readonly BackEndFixture _b;

        public FinancialMarkupDocsTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "FinancialMarkupDocs"), "IFinancialMarkupDocs", operation, body);
        }

        /// <summary>
        /// Hex of the ASCII bytes, the form a varbinary column takes in seeded rows; "fmm" becomes
        /// 666D6D.
        /// </summary>
        private static string Hex(string text)
        {
            return BitConverter.ToString(Encoding.ASCII.GetBytes(text)).Replace("-", "");
        }

        [Fact]
        public void Get_FMMDocDetails_MapsTheNoteDocumentsOfTheFmmFunction()
        {
            _b.Rows("UCP_OpenFile_Quotepad_FMM", Columns, "R1,Trade,pdf," + Hex("fmm"));

            // The id contains a quote, which the SQL check shows doubled inside a quoted literal
            // as 'N''1'.
            var (status, body) = Call("Get_FMMDocDetails", "<NM_Id>N'1</NM_Id>");

            Assert.True(200 == (int)status, body);
            // Byte arrays are serialized as Base64, so the seeded bytes "fmm" come back as their
            // Base64 text.
            Assert.Contains("BinaryData>" + Convert.ToBase64String(Encoding.ASCII.GetBytes("fmm")) + "<", body);
            Assert.Contains("Extension>pdf<", body);
            Assert.Contains("RFQ>R1<", body);
            Assert.Contains("].[DBO].UCP_OpenFile_Quotepad_FMM(  'N''1')", _b.SqlOutput);
        }

        [Fact]
        public void Get_MXMLDocDetails_MapsTheMxmlFunctionAndAnswersNilWithoutDocuments()
        {
            // Called before the MXML function has rows, so the reply is nil.
            var (_, none) = Call("Get_MXMLDocDetails", "<NM_Id>N2</NM_Id>");
            _b.Rows("UCP_OpenFile_DM_MXML", Columns, "R2,Fix,xml," + Hex("<m/>"));
            var (status, body) = Call("Get_MXMLDocDetails", "<NM_Id>N2</NM_Id>");

            Assert.Contains("i:nil=\"true\"", none);
            Assert.True(200 == (int)status, body);
            Assert.Contains("Extension>xml<", body);
            Assert.Contains("].[DBO].UCP_OpenFile_DM_MXML(  'N2')", _b.SqlOutput);
        }

        [Fact]
        public void Get_ZippedFiles_FMM_MXML_ZipsEachDocumentOfTheTypeUnderItsRfqEventAndCount()
        {
            // Eleven documents: the zip lists the last written first, by number (10 before 9).
            _b.Rows("UCP_OpenFile_Quotepad_DocFMM", new[] { Columns, "R3,Trade,docx," + Hex("one"), "R3,Amend,pdf," + Hex("two") }
                .Concat(Enumerable.Range(2, 9).Select(i => "R3,Note,txt," + Hex("n" + i))).ToArray());

            // DOCFMM selects the UCP_OpenFile_Quotepad_DocFMM function, as the last check shows.
            var (status, body) = Call("Get_ZippedFiles_FMM_MXML", "<NM_Id>N3</NM_Id><DocType>DOCFMM</DocType>");

            Assert.True(200 == (int)status, body);
            // The zip arrives as Base64 text in the result element; the regex takes it up to the
            // next '<'.
            byte[] zip = Convert.FromBase64String(Regex.Match(body, "Get_ZippedFiles_FMM_MXMLResult>([^<]+)<").Groups[1].Value);
            using (var archive = new ZipArchive(new MemoryStream(zip)))
            {
                // Each entry name ends in an underscore plus the row's index, 0 to 10, and the
                // entries run from 10 down to 0; the first entry listed is the one numbered 10.
                Assert.Equal(Enumerable.Range(0, 11).Reverse(), archive.Entries.Select(e => int.Parse(Regex.Match(e.Name, @"_(\d+)\.").Groups[1].Value)));
                // The two non-txt entries are rows 0 and 1; sorting by extension puts .docx before
                // .pdf.
                var entries = archive.Entries.Where(e => !e.Name.EndsWith(".txt")).OrderBy(e => Path.GetExtension(e.Name)).ToList();
                // Names follow RFQ_ten digits_EventName_index.extension.
                Assert.Matches(@"^R3_\d{10}_Trade_0\.docx$", entries[0].Name);
                Assert.Matches(@"^R3_\d{10}_Amend_1\.pdf$", entries[1].Name);
                // The entry holds row 1's raw bytes, read back as "two".
                Assert.Equal("two", new StreamReader(entries[1].Open()).ReadToEnd());
            }
            Assert.Contains("UCP_OpenFile_Quotepad_DocFMM(  'N3')", _b.SqlOutput);
        }

        [Fact]
        public void Get_ZippedFiles_FMM_MXML_AnswersNilForAnUnknownTypeOrNoDocuments()
        {
            // A header with no rows gives the FMM function an empty result.
            _b.Rows("UCP_OpenFile_Quotepad_FMM", Columns);

            var (_, unknown) = Call("Get_ZippedFiles_FMM_MXML", "<NM_Id>N4</NM_Id><DocType>PDF</DocType>");
            var (_, empty) = Call("Get_ZippedFiles_FMM_MXML", "<NM_Id>N4</NM_Id><DocType>FMM</DocType>");

            Assert.Contains("Get_ZippedFiles_FMM_MXMLResult i:nil=\"true\"", unknown);
            Assert.Contains("Get_ZippedFiles_FMM_MXMLResult i:nil=\"true\"", empty);
            // Exactly one logged SQL line means the unknown PDF type queried nothing and only the
            // FMM call reached the database.
            Assert.True(1 == _b.SqlOutput.Split('\n').Count(l => l.StartsWith("SQL ")), _b.SqlOutput);
        }

        [Fact]
        public void Get_ZippedFiles_FMM_MXML_FaultsOnADocumentWithoutData()
        {
            // The BinaryData field is empty, so the row has no data to zip.
            _b.Rows("UCP_OpenFile_DM_MXML", Columns, "R5,Trade,xml,");

            var (status, body) = Call("Get_ZippedFiles_FMM_MXML", "<NM_Id>N5</NM_Id><DocType>MXML</DocType>");

            Assert.Equal(500, (int)status);
            Assert.Contains("Fault", body);
        }
    }
}
