/*
 * Exercises the UCP_UCPCTL and UCP_ViewSchedule SOAP services of the 254_Pelrorio part through the
 * shared back-end fixture. Each test first sets the rows the fixture serves for a procedure or
 * table, and the settings it needs. It then posts one operation and checks two things: the answer
 * body, and the SQL text the fixture recorded. Request arguments are built by three local helpers:
 * an escaped data-set XML parameter, a product-data array serialized by data contract, and a
 * base64 one-sheet .xlsx workbook. Tests that change settings reset them afterwards, because the
 * fixture is shared across the BackEnd collection.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>254_Pelrorio's UCPCTL saves and migrations (UCP_UCPCTL) and UCP_ViewSchedule's file read, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelrorioUCPSaveTests
    {
        /// <summary>
        /// The part name that picks the service address inside the host.
        /// </summary>
        private const string Part = "254_Pelrorio";
        /// <summary>
        /// Column list for the rows that save procedures answer with; the ":int" suffix marks typed
        /// columns, and WarningMessage carries each row's message text.
        /// </summary>
        private const string Response = "RowNumber:int,NoteMasterID:int,OrderNo,DealNo,WarningMessage";
        /// <summary>
        /// Shared fixture that hosts the services and holds the fake rows, settings and recorded
        /// SQL that every test here reads and writes.
        /// </summary>
        private readonly BackEndFixture _b;

        public PelrorioUCPSaveTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts one operation to UCP_UCPCTL under the IUCP_UCPCTL contract and returns the HTTP
        /// status with the raw response body.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string args)
        {
            return _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", operation, args);
        }

        // An XML string parameter: the data set's XML, escaped.
        private static string Xml(string name, string xml)
        {
            // SecurityElement.Escape turns <, >, &, quotes and apostrophes into entities, so the
            // data set travels as the parameter's text rather than as nested elements.
            return "<" + name + ">" + System.Security.SecurityElement.Escape(xml) + "</" + name + ">";
        }

        // The product data element oProductData: one ProductDetailsRequest (its 189 members required) with the given values.
        private static string ProductData(params (string Name, object Value)[] values)
        {
            // Passing true makes a missing contract type throw here, so the test fails at once
            // instead of sending an empty element.
            var t = System.Type.GetType("PelroRio.DataContracts.UCPCTL.ProductDetailsRequest, 254_Pelrorio", true);
            var item = System.Activator.CreateInstance(t);
            // Only the named properties are set; every other member keeps its default value, and a
            // wrong name fails on the null PropertyInfo.
            foreach (var v in values)
                t.GetProperty(v.Name).SetValue(item, v.Value);
            // A one-element array of the contract type is built so that the serializer writes the
            // list shape the operation's parameter takes.
            var arr = System.Array.CreateInstance(t, 1);
            arr.SetValue(item, 0);
            var sb = new System.Text.StringBuilder();
            using (var w = System.Xml.XmlWriter.Create(sb, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true }))
                new System.Runtime.Serialization.DataContractSerializer(arr.GetType(), "oProductData", "http://tempuri.org/").WriteObject(w, arr);
            return sb.ToString();
        }

        [Fact]
        public void InsertALL_SendsAnRfqProductStraightToProductCreationAndAnswersItsRows()
        {
            // The fixture answers UCP_ProductCreation with one row, NoteMasterID 61 and DealNo
            // D61. The assertions below find those values echoed in the body.
            _b.Rows("UCP_ProductCreation", Response, "1,61,O61,D61,Saved");
            var (status, body) = Call("InsertALL", ProductData(("Hedging_Type", "RFQ"), ("Template_ID", 12), ("Entity_ID", 7))
                + "<sEntryMode>UCPQEN</sEntryMode><sInsertUpdate>INSERT</sInsertUpdate><isScheduleChanged>Yes</isScheduleChanged><sUserID>jdoe</sUserID><isMutationChanged>Y</isMutationChanged>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("NoteMasterID>61<", body);
            Assert.Contains("DealNo>D61<", body);
            // The entry mode and schedule flag from the request reach the procedure's parameters.
            // The product data sets no schedule, so @RuleSchedule goes as NULL.
            Assert.Contains("@EntryMode=UCPQEN", _b.SqlOutput);
            Assert.Contains("@ScheduleChangedFlag=Yes", _b.SqlOutput);
            Assert.Contains("@RuleSchedule=NULL", _b.SqlOutput);
        }

        [Fact]
        public void UCP_BULKProductCreation_AnswersTheProceduresProductsAndNullWithoutOne()
        {
            // Family "a procedure's rows as the answer, null without a row": UCP_BULKProductCreation UpdateMiscDataFromMultiUCP
            const string args = "<iChunkCount>50</iChunkCount><sTemplateCode>FCN_T</sTemplateCode><sHedging_Type>Product</sHedging_Type><sEntityID>7</sEntityID>"
                + "<sUserID>jdoe</sUserID><sIUMode>INSERT</sIUMode><sEntryMode>UCPMGR</sEntryMode>";
            // The same args are sent twice: first with a row so the procedure's products come
            // back, then with no rows.
            _b.Rows("usp_ProductCreation_Lite", Response, "1,70,O70,D70,Created");
            var (status, body) = Call("UCP_BULKProductCreation", args);
            Assert.True(200 == (int)status, body);
            Assert.Contains("NoteMasterID>70<", body);
            // iChunkCount 50 arrives as @SnapshotChunkCount, showing how the argument is renamed
            // on its way to the procedure.
            Assert.Contains("@SnapshotChunkCount=50", _b.SqlOutput);
            Assert.Contains("@Hedging_Type=Product", _b.SqlOutput);

            // Only the column list is given here, so the procedure returns no rows and the answer
            // must be a nil element.
            _b.Rows("usp_ProductCreation_Lite", Response);
            (status, body) = Call("UCP_BULKProductCreation", args);
            Assert.Contains("nil=\"true\"", body);

            // UpdateMiscDataFromMultiUCP belongs to the same family; its Note_Master_MultiUCP list
            // is passed to the procedure as a table-valued parameter.
            _b.Rows("UCP_UpdateMiscDataFromMultiUCP", "display_msg,err_msg", "Updated 61,");
            (status, body) = Call("UpdateMiscDataFromMultiUCP",
                "<note_master_csv xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL\"><a:Note_Master_MultiUCP><a:Note_Master_Id>61</a:Note_Master_Id></a:Note_Master_MultiUCP></note_master_csv>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("display_msg>Updated 61<", body);
            // The recorded TVP text starts with the note master id 61 taken from the request list.
            Assert.Contains("@UDT_MultiUCPNoteMasterData=[TVP: (61", _b.SqlOutput);
        }

        [Fact]
        public void SaveOrderMigration_DropsContractsMigratedTrueAndReplacesTheOthers()
        {
            // Contract 101 has status TRUE and 102 has FALSE; 103 has no row at all. The test
            // expects 101 to be dropped, 102 to be replaced through its where clause, and 103 to
            // be bulk inserted.
            _b.Rows("UCP_OrderMigration", "ContractID:int,Status,Acknowledged_By,PackageID:int", "101,TRUE,ops,2", "102,FALSE,ops,1");
            var (status, body) = Call("SaveOrderMigration", Xml("sXMLExcel",
                "<NewDataSet><Order><ContractID>101</ContractID></Order><Order><ContractID>102</ContractID></Order><Order><ContractID>103</ContractID></Order></NewDataSet>")
                + "<sUserID>jdoe</sUserID>");
            // Any 2xx status is accepted here, because the rest of the save is awaited below by
            // polling the SQL output.
            Assert.True((int)status < 300, body);
            // Polls up to 50 times at 200 ms, about ten seconds, until the bulk insert shows in
            // the recorded SQL. A timeout falls through to the assertions, which then fail.
            for (int i = 0; i < 50 && !_b.SqlOutput.Contains("UCP_InsertNoteDeals_Bulk"); i++)
                System.Threading.Thread.Sleep(200);
            string sql = _b.SqlOutput;
            Assert.Contains("where ContractID = '102'", sql);
            Assert.DoesNotContain("where ContractID = '101'", sql);
            Assert.Contains("UCP_InsertNoteDeals_Bulk", sql);
            // The bulk row for 103 carries the request's user id as Acknowledged_By.
            Assert.Matches("BULK UCP_OrderMigration ContractID=103 .*Acknowledged_By=jdoe", sql);
            Assert.DoesNotContain("BULK UCP_OrderMigration ContractID=101", sql);
        }

        [Fact]
        public void SaveGenericUCP_AnUnknownTemplateIsHardBlockedAndLogged_AbortingTheUploadWhenSetSo()
        {
            // Only FCN_T is an active template, so the BAD_T named in args is found unknown by the
            // template_code lookup.
            _b.Rows("Template_Master", "template_id:int,template_code,ActiveYN_Flag", "12,FCN_T,Y");
            const string args = "<sTemplateCode>BAD_T</sTemplateCode><sSubTemplateCode></sSubTemplateCode><hedgingType>Product</hedgingType><sUserID>jdoe</sUserID><entityID>1</entityID>";
            string xml = Xml("sXMLExcel", "<NewDataSet><Deal><ISIN>XS1</ISIN></Deal><Deal><ISIN>XS2</ISIN></Deal></NewDataSet>");
            var (status, body) = Call("SaveGenericUCP", xml + args);
            Assert.True(200 == (int)status, body);
            // Without the abort setting each row gets its own warning, so row 2 still appears in
            // the answer.
            Assert.True(body.Contains("WarningMessage>Invalid Template Found. . Aborting further Migration for this record.<"), body);
            Assert.True(body.Contains("RowNumber>2<"), body);
            Assert.Contains("template_code='BAD_T'", _b.SqlOutput);
            // UCP_InsertEQCUploadData shows the upload was logged even though every row was
            // blocked.
            Assert.Contains("UCP_InsertEQCUploadData", _b.SqlOutput);

            // With UCPMGRAbortSubsequentRecordsOnError set to Y, the first invalid row ends the
            // upload. The message changes, and row 2 is never answered.
            _b.Settings("UCPMGRAbortSubsequentRecordsOnError,Y,1,Y");
            (status, body) = Call("SaveGenericUCP", xml + args);
            Assert.True(200 == (int)status, body);
            Assert.True(body.Contains("WarningMessage>Invalid Template Found. . Aborting further upload.<"), body);
            Assert.DoesNotContain("RowNumber>2<", body);
            // Called with no values to reset the settings, so the abort flag does not reach later
            // tests that share the fixture.
            _b.Settings();
        }

        [Fact]
        public void SaveUCP_AnUnknownTemplateIsHardBlockedPerRowAndTheUploadLogged()
        {
            // SaveUCP_Migration runs the same save with its request's values.
            _b.Rows("Template_Master", "template_id:int,template_code,ActiveYN_Flag", "12,FCN_T,Y");
            string xml = "<NewDataSet><Deal><ISIN>XS1</ISIN></Deal></NewDataSet>";
            // A single Deal row with the unknown template BAD_T must come back with the per-record
            // warning.
            var (status, body) = Call("SaveUCP", Xml("sXMLExcel", xml)
                + "<sUserID>jdoe</sUserID><sTemplateCode>BAD_T</sTemplateCode><sMode>INSERT</sMode><sNoteMasterId>0</sNoteMasterId><migrationMode>DOCGEN</migrationMode><entryType></entryType>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("WarningMessage>Invalid Template Found. . Aborting further Migration for this record.<", body);
            Assert.Contains("UCP_InsertEQCUploadData", _b.SqlOutput);

            (status, body) = Call("SaveUCP_Migration", "<orequest xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL\"><a:SaveUCPRequest>"
                + Xml("a:sXMLExcel", xml) + "<a:sUserID>jdoe</a:sUserID><a:sTemplateCodeScreen>BAD_T</a:sTemplateCodeScreen><a:sMode>INSERT</a:sMode><a:sNoteMasterId>0</a:sNoteMasterId>"
                + "<a:migrationMode>DOCGEN</a:migrationMode><a:entryType></a:entryType><a:Misc1></a:Misc1><a:Misc2></a:Misc2><a:Misc3></a:Misc3><a:Misc4></a:Misc4></a:SaveUCPRequest></orequest>");
            // The request-object variant passes sTemplateCodeScreen and Misc1 to Misc4 inside
            // SaveUCPRequest and is expected to give the same warning.
            Assert.True(200 == (int)status, body);
            Assert.Contains("WarningMessage>Invalid Template Found. . Aborting further Migration for this record.<", body);
        }

        [Fact]
        public void SaveUCP_ARowWhoseImportFailsAbortsTheUploadWhenSetSo()
        {
            _b.Rows("Template_Master", "template_id:int,template_code,ActiveYN_Flag", "12,FCN_T,Y");
            // FCN_T is a known template, so the abort here comes from a row whose import fails
            // rather than from the template check.
            _b.Settings("UCPMGRAbortSubsequentRecordsOnError,Y,1,Y");
            var (status, body) = Call("SaveUCP", Xml("sXMLExcel", "<NewDataSet><Deal><ISIN>XS1</ISIN></Deal><Deal><ISIN>XS2</ISIN></Deal></NewDataSet>")
                + "<sUserID>jdoe</sUserID><sTemplateCode>FCN_T</sTemplateCode><sMode>INSERT</sMode><sNoteMasterId>0</sNoteMasterId><migrationMode>DOCGEN</migrationMode><entryType></entryType>");
            // Reset before the assertions, since a failing assert would throw and skip a reset
            // placed after it.
            _b.Settings();
            Assert.True(200 == (int)status, body);
            Assert.Contains(". Aborting further upload.<", body);
        }

        [Fact]
        public void SaveGenericUCPFromRFQ_SavesTheRfqUnderItsProductAndNothingWithoutOne()
        {
            _b.Rows("Template_Master", "template_id:int,template_code,ActiveYN_Flag", "12,FCN_T,Y");
            // RFQ 5 resolves to product BAD_T, so the save runs under that template and is blocked
            // as unknown.
            _b.Rows("VIEW_EQCProductDetails", "ER_QuoteRequestId:int,ER_Product,ER_Entity_ID:int", "5,BAD_T,1");
            var (status, body) = Call("SaveGenericUCPFromRFQ", "<iRFQid>5</iRFQid><loginId>jdoe</loginId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("WHERE ER_QuoteRequestId =5", _b.SqlOutput);
            Assert.Contains("template_code='BAD_T'", _b.SqlOutput);
            Assert.Contains("WarningMessage>Invalid Template Found. . Aborting further Migration for this record.<", body);

            // RFQ 6 has an empty product, so nothing is saved and the answer is nil.
            _b.Rows("VIEW_EQCProductDetails", "ER_QuoteRequestId:int,ER_Product,ER_Entity_ID:int", "6,,1");
            (status, body) = Call("SaveGenericUCPFromRFQ", "<iRFQid>6</iRFQid><loginId>jdoe</loginId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("nil=\"true\"", body);
        }

        /// <summary>
        /// UCPCTL's GenerateFilesFromByte reads the workbook's first sheet under its header row, each cell formatted by the type
        /// that the template's document tag of its column gives (a date, an amount) and as text otherwise, and answers the rows
        /// as a data set's XML.
        /// </summary>
        [Fact]
        public void GenerateFilesFromByte_ReadsTheSheetByTheTemplatesTagTypes()
        {
            // Files go under the fixture's data folder; DOCGEN_TEMP_PATH points the service at
            // that directory.
            string dir = System.IO.Path.Combine(_b.DataFolder, "u254ctl-docgen");
            System.IO.Directory.CreateDirectory(dir);
            _b.Settings("DOCGEN_TEMP_PATH," + dir + ",1,");
            // Fixing is tagged DATE and Settlement is tagged AMOUNT for template FCN_T. Note has
            // no tag, so it is read as text.
            _b.Rows("DOCGEN_TAG_INFO", "ExcelColumnName,UDFFieldName,Datatype,SourcingLink,TABLE_NAME", "Fixing,Fix_Date,DATE,,FCN_T", "Settlement,Settle_Amt,AMOUNT,2,FCN_T");

            var (status, body) = Call("GenerateFilesFromByte", "<FileData>" + Xlsx() + "</FileData><ientity>1</ientity><name>up</name><strTemplateCode>FCN_T</strTemplateCode>");

            Assert.True(200 == (int)status, body);
            // The expected strings are built in the test's own culture, the same way the service
            // formats them. A2 holds 45000.5, which as an OA date gives dd-MMM-yyyy. B2 holds
            // 45002.5, which as an amount gives N2, for example 45,002.50 in an en-US culture.
            Assert.Contains("&lt;Fixing&gt;" + System.DateTime.FromOADate(45000.5).ToString("dd-MMM-yyyy") + "&lt;/Fixing&gt;", body);
            Assert.Contains("&lt;Settlement&gt;" + string.Format("{0:N2}", 45002.5m) + "&lt;/Settlement&gt;", body);
            // C2 is shared string index 3, which resolves to Step-up.
            Assert.Contains("&lt;Note&gt;Step-up&lt;/Note&gt;", body);
            Assert.Contains("WHERE TABLE_NAME ='FCN_T'", _b.SqlOutput);
        }

        // An .xlsx workbook of one sheet "Coupons" with the shared strings Fixing, Settlement, Note; its row 2 (by default): two OA dates and shared string 3.
        private static string Xlsx(string row2 = "<c r=\"A2\"><v>45000.5</v></c><c r=\"B2\"><v>45002.5</v></c><c r=\"C2\" t=\"s\"><v>3</v></c>")
        {
            const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main", Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            var ms = new System.IO.MemoryStream();
            // leaveOpen is true so the stream outlives the archive. The archive writes its central
            // directory when disposed, which is why ToArray comes after the using block.
            using (var zip = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Create, true))
            {
                foreach (var e in new[] {
                    ("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                        + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>"
                        + "<Override PartName=\"/xl/sharedStrings.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml\"/></Types>"),
                    ("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"R1\" Type=\"" + Rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>"),
                    ("xl/workbook.xml", "<workbook xmlns=\"" + Main + "\" xmlns:r=\"" + Rel + "\"><sheets><sheet name=\"Coupons\" sheetId=\"1\" r:id=\"S1\"/></sheets></workbook>"),
                    ("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"S1\" Type=\"" + Rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/>"
                        + "<Relationship Id=\"S2\" Type=\"" + Rel + "/sharedStrings\" Target=\"sharedStrings.xml\"/></Relationships>"),
                    ("xl/sharedStrings.xml", "<sst xmlns=\"" + Main + "\"><si><t>Fixing</t></si><si><t>Settlement</t></si><si><t>Note</t></si><si><t>Step-up</t></si></sst>"),
                    ("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + Main + "\"><sheetData><row r=\"1\"><c r=\"A1\" t=\"s\"><v>0</v></c><c r=\"B1\" t=\"s\"><v>1</v></c><c r=\"C1\" t=\"s\"><v>2</v></c></row>"
                        + "<row r=\"2\">" + row2 + "</row></sheetData></worksheet>") })
                {
                    // Disposing the writer flushes the part's text into its zip entry before the
                    // next entry is created.
                    using (var w = new System.IO.StreamWriter(zip.CreateEntry(e.Item1).Open())) w.Write(e.Item2);
                }
            }
            // Base64 is how the byte[] FileData parameter travels in the SOAP body.
            return System.Convert.ToBase64String(ms.ToArray());
        }

        [Fact]
        public void ViewSchedule_GenerateFilesFromByte_ReadsTheSheetsRowsUnderTheScheduleDateNames()
        {
            // Both ViewSchedule tests share this directory and use different names, so their
            // uploaded files do not collide.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "u254e-docgen");
            System.IO.Directory.CreateDirectory(dir);
            _b.Settings("DOCGEN_TEMP_PATH," + dir + ",1,");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ViewSchedule"), "IUCP_ViewSchedule", "GenerateFilesFromByte",
                "<FileData>" + Xlsx() + "</FileData><ientity>1</ientity><name>sched61</name>");
            Assert.True(200 == (int)status, body);
            // The sheet name Coupons becomes the table element of the answered data set.
            Assert.Contains("&lt;Coupons&gt;", body);
            // Unlike UCPCTL, columns A and B come back as RS_Schedule_Date and RS_Schedule_PreDate
            // rather than under their header text. Their dates use the default DateTime format.
            Assert.Contains("&lt;RS_Schedule_Date&gt;" + System.DateTime.FromOADate(45000.5), body);
            Assert.Contains("&lt;RS_Schedule_PreDate&gt;" + System.DateTime.FromOADate(45002.5), body);
            Assert.Contains("&lt;Note&gt;Step-up&lt;/Note&gt;", body);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_ViewSchedule"), "IUCP_ViewSchedule", "GenerateFilesFromByte",
                "<FileData>" + Xlsx() + "</FileData><ientity>1</ientity><name>..\\..\\escape</name>");
            // A name with parent-directory segments must be refused with a 500. It must also leave
            // no escape.xlsx above the temp directory.
            Assert.Equal(500, (int)status);
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(dir, "..", "..", "escape.xlsx")));
        }

        [Fact]
        public void ViewSchedule_GenerateFilesFromByte_PlacesCellsByReferenceAndReadsSmallNumbersAsDates()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "u254e-docgen");
            System.IO.Directory.CreateDirectory(dir);
            _b.Settings("DOCGEN_TEMP_PATH," + dir + ",1,");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ViewSchedule"), "IUCP_ViewSchedule", "GenerateFilesFromByte",
                "<FileData>" + Xlsx("<c r=\"B2\"><v>2</v></c><c r=\"C2\" t=\"s\"><v>3</v></c>") + "</FileData><ientity>1</ientity><name>sched62</name>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("&lt;RS_Schedule_PreDate&gt;" + System.DateTime.FromOADate(2) + "&lt;", body);
            Assert.Contains("&lt;Note&gt;Step-up&lt;/Note&gt;", body);
        }
    }
}
