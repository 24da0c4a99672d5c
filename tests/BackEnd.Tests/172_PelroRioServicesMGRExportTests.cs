using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>172_PelroRioServicesMGRExport: the migration export service (MGRExport, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class MGRExportTests : IDisposable
    {
        private const string CommonData = "Data_Type,Data_Value,Misc1,Misc2,Misc3,COMMONDATA_ID:int";
        // The imports' arguments: user, product, event, INTMAP template code, entity and its name.
        private const string ImportArgs = "<UserID>ops</UserID><Product>FND</Product><Event>NEW</Event><Template>MIG</Template><EntityId>1</EntityId><EntityName>E</EntityName>";
        private const string Invalid = "Invalid Template Found. . Aborting further Migration for this record.";
        private readonly BackEndFixture _b;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "mgr-" + Guid.NewGuid().ToString("N"));

        public MGRExportTests(BackEndFixture b)
        {
            _b = b;
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// The INTMAP hard-drive template (its schema file: fields Note_Deal_Id, Amount, Trade_Date (a date) and Hedging_Type1),
        /// whose first column is also the UCP template that the imports read from it; 254's SaveUCP knows only the Bonds template
        /// (7), so every row sent gets its warning and no note master.
        /// </summary>
        private void Template(string ucpTemplate)
        {
            const string Field = "<FieldSchema><fieldName>{0}</fieldName><dataFormat>{1}</dataFormat><sequence>{2}</sequence></FieldSchema>";
            File.WriteAllText(Path.Combine(_dir, "schema.xml"), "<FileSchema><Body><Fields>" + string.Format(Field, "Note_Deal_Id", "", 1) + string.Format(Field, "Amount", "", 2)
                + string.Format(Field, "Trade_Date", "dd-MMM-yyyy", 3) + string.Format(Field, "Hedging_Type1", "", 4) + "</Fields></Body></FileSchema>");
            _b.Rows("TELVODEX_Template_master", "UCP_Reference_template,FTDP_Export_Channel_ID,FTDP_Template_Document_Path,FTDP_Field7,FTDP_Field8,FTDP_Field9,FTDP_Source_File_extension",
                string.Join(",", ucpTemplate, "HARDDRIVE", Path.Combine(_dir, "schema.xml"), _dir, "deals", Path.Combine(_dir, "archive"), "xlsx"));
            _b.Rows("Template_Master", "template_id:int,template_code,ActiveYN_Flag", "7,Bonds,Y");
        }

        // The view's rows: a cash payment, a share payment and a manual deposit (RH_Id 0) of the Bonds template.
        private void View(string name)
        {
            _b.Rows(name, "RH_ID,RH_Payment_Type,Template_Id:int,transaction_code,Note_Deal_Id,Amount,Hedging_Type1,Application_Type,DealRef",
                "11,CASH,3,BUY,ND1,100,Product,,R1", "12,SHARE,3,SCRAD,ND2,200,Product,,R2", "0,,7,DEPOSIT,ND3,300,Product,SW,R3");
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("172_PelroRioServicesMGRExport", "MGRExport"), "IMGRExport", operation, body);
            return ((int)status, answer);
        }

        [Fact]
        public void ReadOrgCode_Product_OneTime_ReadsTheBulkPaymentInjectionRows()
        {
            _b.Rows("Common_Data", CommonData, "Bulk_Payment_Injection_Upload,ORG7,,,,1", "Pledge_Import_Parameters,P:N:G,,,,2");

            var (status, body) = Call("ReadOrgCode_Product_OneTime", "");

            Assert.True(status == 200, body);
            Assert.Contains("Data_Value>ORG7<", body);
            Assert.DoesNotContain("P:N:G", body);
        }

        [Fact]
        public void BOProcessing_CommonData_ReadsTheRowsOfTheTemplateCode()
        {
            _b.Rows("Common_Data", CommonData, "Bulk_Payment_Injection_Upload,ORG7,,,,1", "Pledge_Import_Parameters,P:N:G,m1,m2,m3,2");

            var (status, body) = Call("BOProcessing_CommonData", "<template_code>Pledge_Import_Parameters</template_code>");

            Assert.True(status == 200, body);
            Assert.Contains("Data_Value>P:N:G<", body);
            Assert.Contains("Misc3>m3<", body);
            Assert.DoesNotContain("ORG7", body);
        }

        // Family: AUMComputation (usp_Insert_Daily_AUM, no arguments) and TrailerFeeComputation (the business date and login).
        [Fact]
        public void Computations_RunTheirProcedures()
        {
            var (aumStatus, aum) = Call("AUMComputation", "");
            var (feeStatus, fee) = Call("TrailerFeeComputation", "<LoginID>ops</LoginID>");

            Assert.True(aumStatus == 200, aum);
            Assert.Contains("AUMComputationResult>true<", aum);
            Assert.True(feeStatus == 200, fee);
            Assert.Contains("TrailerFeeComputationResult>true<", fee);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Insert_Daily_AUM", sql);
            Assert.Contains("@LoginID=ops", sql);
        }

        // The procedure's and view's definitions by dbo.GetObjectDefinition, and the data script of USP_Generate_Script_MPG's
        // outputs, each under its heading, keyed by their file paths.
        [Fact]
        public void MPGExportScripts_GivesTheScriptsByTheirPaths()
        {
            _b.Rows("GetObjectDefinition", "Definition", "CREATE THING");
            _b.Rows("USP_Generate_Script_MPG", "deleteSQL,ParentSQL,WorkflowSQL,ButtonSQL,ButtonUserMappingSQL,CodeUserMappingSQL,FilterMetadataSQL,MetadataSQL,ZoomSQL",
                "DELETE X,P,W,B,BU,CU,FM,M,ZOOM Z");

            var (status, body) = Call("MPGExportScripts", "<BPLMCode>BP1</BPLMCode><spName>usp_A</spName><viewName>vw_A</viewName>");

            Assert.True(status == 200, body);
            Assert.Contains(@"\Stored Procedure\usp_A.sql</", body);
            Assert.Contains(@"\View\vw_A.sql</", body);
            Assert.Contains(@"\Data script\BP1.sql</", body);
            Assert.Contains("CREATE THING", body);
            Assert.Matches(@"DELETE SQL-+\s+DELETE X\s+-+", body);
            Assert.Matches(@"ZOOM MASTER SQL-+\s+ZOOM Z\s+-+", body);
            Assert.Contains("Db_Successful", body);
            Assert.Contains("@BPLM_CODE=BP1", _b.SqlOutput);
        }

        // With nothing pending, the migration batches answer true and the auto-pledge batch false, having created nothing.
        [Fact]
        public void Batches_WithNothingPending_CreateNothing()
        {
            var (cdStatus, cd) = Call("Migration_Cpn_Mat_CD", "<UserID>ops</UserID>");
            var (tbStatus, tb) = Call("Migration_Mat_TBills", "<UserID>ops</UserID>");
            var (apStatus, ap) = Call("AutoPledgeSecurities", "<sTransactionCode>PLEDGEOUT-SHR</sTransactionCode><sUserId>ops</sUserId>");

            Assert.True(cdStatus == 200 && tbStatus == 200 && apStatus == 200, cd + tb + ap);
            Assert.Contains("Migration_Cpn_Mat_CDResult>true<", cd);
            Assert.Contains("Migration_Mat_TBillsResult>true<", tb);
            Assert.Contains("AutoPledgeSecuritiesResult>false<", ap);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_RIS_CD_Migration", sql);
            Assert.Contains("USP_RIS_TBills_Migration", sql);
            Assert.Contains("@Mode=SELECT", sql);
            Assert.DoesNotContain("USP_Update_processData", sql);
        }

        // Only the two pledge-out codes are taken; a customer without holdings in the facility pledges nothing.
        [Fact]
        public void PledgeUnpledgeSecurities_AnswersFalseForAnotherCodeOrNoHoldings()
        {
            const string Args = "<sCustomerId>C1</sCustomerId><sFacilityType>MAIN</sFacilityType><sTransactionCode>{0}</sTransactionCode><sUserId>ops</sUserId><lEntityId>1</lEntityId><sEntityName>E</sEntityName>";

            var (_, other) = Call("PledgeUnpledgeSecurities", string.Format(Args, "PLEDGEIN-SHR"));
            Assert.Contains("PledgeUnpledgeSecuritiesResult>false<", other);
            Assert.DoesNotContain("USP_Fill_CustomerHolding", _b.SqlOutput);

            var (_, none) = Call("PledgeUnpledgeSecurities", string.Format(Args, "PLEDGEOUT-SHR"));
            Assert.Contains("PledgeUnpledgeSecuritiesResult>false<", none);
            Assert.Contains("@Portfolio_Name=MAIN", _b.SqlOutput);
        }

        // The warnings of the rows that one SaveUCP call got (UCP_InsertEQCUploadData's rows), one number a call.
        private string Saves()
        {
            return string.Join(",", Regex.Matches(_b.SqlOutput, @"UCP_InsertEQCUploadData @UDT_EQCUploadData=\[TVP: (.*?)\] @CreatedBy=ops")
                .Cast<Match>().Select(m => Regex.Matches(m.Groups[1].Value, Regex.Escape(Invalid)).Count));
        }

        // The cash rows and the manual deposit (RH_Id 0) are sent one by one, the share row not; no row gets a note master, so none is flagged.
        [Fact]
        public void ImportDataFromView_SendsEachRowOfTheTemplatesPaymentTypeOnItsOwn()
        {
            Template("CASH_ADJUSTMENT");
            View("VW_Migration");

            var (status, body) = Call("ImportDataFromView", ImportArgs);

            Assert.True(status == 200, body);
            Assert.Contains("ImportDataFromViewResult>true<", body);
            Assert.Equal("1,1", Saves());
            string sql = _b.SqlOutput;
            Assert.Contains("template_code='CASH_ADJUSTMENT'", sql);
            Assert.DoesNotContain("RULE_OUTPUT_HISTORY", sql);
            Assert.DoesNotContain("VW_Migration_SW_OUT", sql);
        }

        // The earlier form sends the kept rows (cash payments and the Bonds template's deposits and withdrawals) in one call.
        [Fact]
        public void ImportDataFromViewOldBeforeOneByOneChange09052019_SendsTheKeptRowsInOneCall()
        {
            Template("CASH_ADJUSTMENT");
            View("VW_Migration");

            var (status, body) = Call("ImportDataFromViewOldBeforeOneByOneChange09052019", ImportArgs);

            Assert.True(status == 200, body);
            Assert.Contains("ImportDataFromViewOldBeforeOneByOneChange09052019Result>true<", body);
            Assert.Equal("2", Saves());
            Assert.DoesNotContain("RULE_OUTPUT_HISTORY", _b.SqlOutput);
        }

        // Every row of the securities view goes in one call; without a note master no deal is marked.
        [Fact]
        public void ImportDataFromViewForTemplateSecurities_SendsTheViewsRowsInOneCall()
        {
            Template("FI_T");
            View("VW_FI_Migration");

            var (status, body) = Call("ImportDataFromViewForTemplateSecurities", ImportArgs);

            Assert.True(status == 200, body);
            Assert.Contains("ImportDataFromViewForTemplateSecuritiesResult>true<", body);
            Assert.Equal("3", Saves());
            Assert.DoesNotContain("Prematured_YN_Flag", _b.SqlOutput);
        }

        // The switch-out view's rows of the given adjustment template, one call each, under the template named.
        [Fact]
        public void ProcessRecordsForSW_SendsEachSwitchOutRowOfTheTemplate()
        {
            View("VW_Migration_SW_OUT");
            const string a = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.NDLib.IO.File.FixedLength.Structure\"";

            var (status, body) = Call("ProcessRecordsForSW", "<oFileSchema " + a + "><a:Body><a:Fields><a:FieldSchema><a:fieldName>Note_Deal_Id</a:fieldName></a:FieldSchema>"
                + "<a:FieldSchema><a:fieldName>Amount</a:fieldName></a:FieldSchema></a:Fields></a:Body></oFileSchema>"
                + "<I_TemplateId>7</I_TemplateId><I_UCPTemplateName>Share_Adjustment</I_UCPTemplateName><UserID>ops</UserID>");

            Assert.True(status == 200, body);
            Assert.Contains("ProcessRecordsForSWResult>true<", body);
            Assert.Equal("1", Saves());
            Assert.Contains("template_code='Share_Adjustment'", _b.SqlOutput);
        }

        /// <summary>An .xlsx of one sheet: text cells as shared strings (as Excel keeps a header), numbers as numbers, null no cell.</summary>
        private static byte[] Xlsx(params string[][] rows)
        {
            var ms = new MemoryStream();
            using (var doc = SpreadsheetDocument.Create(ms, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook(new Sheets());
                var strings = wb.AddNewPart<SharedStringTablePart>();
                strings.SharedStringTable = new SharedStringTable();
                var data = new SheetData();
                for (int r = 0; r < rows.Length; r++)
                {
                    var row = data.AppendChild(new Row { RowIndex = (uint)r + 1 });
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        if (rows[r][c] == null) continue;
                        var cell = row.AppendChild(new Cell { CellReference = (char)('A' + c) + (r + 1).ToString() });
                        if (double.TryParse(rows[r][c], out _)) cell.CellValue = new CellValue(rows[r][c]);
                        else
                        {
                            strings.SharedStringTable.AppendChild(new SharedStringItem(new Text(rows[r][c])));
                            cell.DataType = CellValues.SharedString;
                            cell.CellValue = new CellValue((strings.SharedStringTable.ChildElements.Count - 1).ToString());
                        }
                    }
                }
                var ws = wb.AddNewPart<WorksheetPart>();
                ws.Worksheet = new Worksheet(data);
                wb.Workbook.Sheets.AppendChild(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = "Deals" });
            }
            return ms.ToArray();
        }

        // The sheet (written to the entity's DOCGEN_TEMP_PATH under the template's file name) goes in one call without its blank
        // row; the file is archived under a timestamped name, and the plain import deletes it where the web one keeps it.
        [Theory]
        [InlineData("ImportDataFromExcel", false)]
        [InlineData("ImportDataFromExcel_Web", true)]
        public void ImportDataFromExcel_SendsTheSheetsRowsAndArchivesTheFile(string operation, bool kept)
        {
            Template("CASH_ADJUSTMENT");
            _b.Settings("DOCGEN_TEMP_PATH," + _dir + ",1,");
            try
            {
                byte[] file = Xlsx(new[] { "Note_Deal_Id", "Amount", "Trade_Date" }, new[] { "ND1", "100", "45000" }, new string[0], new[] { "ND2", null, "45001" });

                var (status, body) = Call(operation, "<UserID>ops</UserID><Product>FND</Product><Event>NEW</Event><Template>MIG</Template><EntityId>1</EntityId>"
                    + "<FileData>" + Convert.ToBase64String(file) + "</FileData>");

                Assert.True(status == 200, body);
                Assert.Contains(operation + "Result>true<", body);
                Assert.Equal("2", Saves());
                Assert.Matches(@"^deals_\d{8}_\d\d-\d\d-\d\d-(AM|PM)\.xlsx$", Path.GetFileName(Directory.GetFiles(Path.Combine(_dir, "archive")).Single()));
                Assert.Equal(kept, File.Exists(Path.Combine(_dir, "deals.xlsx")));
            }
            finally
            {
                _b.Settings();
            }
        }

        // The archived copy is the uploaded sheet byte for byte (a valid spreadsheet), for both imports.
        [Theory]
        [InlineData("ImportDataFromExcel")]
        [InlineData("ImportDataFromExcel_Web")]
        public void ImportDataFromExcel_ArchivesTheSheetAsItCame(string operation)
        {
            Template("CASH_ADJUSTMENT");
            _b.Settings("DOCGEN_TEMP_PATH," + _dir + ",1,");
            try
            {
                byte[] file = Xlsx(new[] { "Note_Deal_Id", "Amount" }, new[] { "ND1", "100" });

                Call(operation, "<UserID>ops</UserID><Product>FND</Product><Event>NEW</Event><Template>MIG</Template><EntityId>1</EntityId>"
                    + "<FileData>" + Convert.ToBase64String(file) + "</FileData>");

                Assert.Equal(file, File.ReadAllBytes(Directory.GetFiles(Path.Combine(_dir, "archive")).Single()));
            }
            finally
            {
                _b.Settings();
            }
        }

        // The EQC template reads the EQC view and sends each row on its own, but not one whose MOID or order quantity is blank or 0.
        [Fact]
        public void ProcessData_OfTheEqcTemplateSendsTheViewsOrdersWithAQuantity()
        {
            Template("EQC_T");
            _b.Rows("VW_EQC_Migration", "ParentID,MOID,OrderQuantity", "P1,5,10", "P2,0,10", "P3,6,", "P4,7,20");

            var (status, body) = Call("ProcessData", ImportArgs.Replace("MIG", "EQC"));

            Assert.True(status == 200, body);
            Assert.Contains("ProcessDataResult>true<", body);
            Assert.Equal("1,1", Saves());
            Assert.Contains("template_code='EQC_T'", _b.SqlOutput);
        }

        [Fact]
        public void ProcessData_RIS_SendsTheCallersXmlAndAnswersTheLastMessage()
        {
            Template("CASH_ADJUSTMENT");

            var (status, body) = Call("ProcessData_RIS", ImportArgs + "<dataXML>&lt;NewDataSet&gt;&lt;Deal&gt;&lt;Amount&gt;5&lt;/Amount&gt;&lt;/Deal&gt;&lt;/NewDataSet&gt;</dataXML>");

            Assert.True(status == 200, body);
            Assert.Contains("ProcessData_RISResult>" + Invalid + "<", body);
            Assert.Contains("template_code='CASH_ADJUSTMENT'", _b.SqlOutput);
        }
    }
}
