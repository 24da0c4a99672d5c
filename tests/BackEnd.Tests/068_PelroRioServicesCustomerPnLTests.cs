/*
 * Exercises the customer P&L REST service. Post and PostXml send a JSON body to an operation and
 * unwrap either a JSON result array or the XML row elements. Exec pulls one procedure's EXEC line
 * out of the recorded SQL, and PnLRows seeds the report rows together with the buy and sell totals
 * procedures. The tests pin how the service merges per-stock totals into each report row and how
 * RptMod maps to procedure parameters. They also cover how GeneratePnLReport reads its folder from
 * config, renders the data sets and parameters, saves the file under APIReports and returns it as
 * an attachment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>068_PelroRioServicesCustomerPnL: the customer P&amp;L service (REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustomerPnLTests
    {
        private const string Part = "068_PelroRioServicesCustomerPnL";
        private readonly BackEndFixture _b;

        public CustomerPnLTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The answer must be a JSON object whose member named by result holds the row array; if
        /// the shape differs, a cast throws and the test fails.
        /// </summary>
        private object[] Post(string operation, string json, string result)
        {
            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerPnL") + "/" + operation, json);
            Assert.True(status == HttpStatusCode.OK, body);
            return (object[])((Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(body))[result];
        }

        // The operations without a web attribute answer XML: each row's members by name.
        private List<Dictionary<string, string>> PostXml(string operation, string json, string row)
        {
            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerPnL") + "/" + operation, json);
            Assert.True(status == HttpStatusCode.OK, body);
            // Every descendant with the row's local name becomes one dictionary from its child
            // elements' local names to their text, so namespaces are ignored; a row with two
            // children of the same name would make ToDictionary throw.
            return XDocument.Parse(body).Descendants().Where(e => e.Name.LocalName == row)
                .Select(e => e.Elements().ToDictionary(m => m.Name.LocalName, m => m.Value)).ToList();
        }

        // The EXEC line that the stand-in printed for a procedure and customer.
        private string Exec(string procedure, string customer)
        {
            // Line endings are normalised first. The line must start with the procedure name
            // followed by a space, so USP_StockPNL_Rpt_ByPortfolio is never taken for
            // USP_StockPNL_Rpt. The customer is matched as ID=value, which also fits
            // @strCustomerID=C2. First throws if no line matches.
            string line = _b.SqlOutput.Replace("\r", "").Split('\n').First(l => l.StartsWith("EXEC " + procedure + " ") && l.Contains("ID=" + customer));
            // Everything from ' => ' on is cut, so the tests compare only the statement and its
            // parameters.
            return line.Substring(0, line.IndexOf(" => "));
        }

        // A stock's buy and sell totals, as its first row gives them.
        private static string Totals(object[] rows, string stock)
        {
            // Only the first row of the stock is read, and string concatenation turns a null total
            // into an empty field.
            var r = rows.Cast<Dictionary<string, object>>().First(x => (string)x["Stock"] == stock);
            return r["Buy_QtyTotal"] + "|" + r["Sell_QtyTotal"];
        }

        // AAA is bought and sold, BBB only bought, CCC only sold, DDD has no totals at all.
        private void PnLRows(string procedure)
        {
            // Only AAA's sell row and CCC's row carry a PnL; the trailing comma leaves the last
            // column empty on every other row.
            _b.Rows(procedure, "Stock,Tran_Type,PnL", "AAA,B,", "BBB,B,", "AAA,S,120.5", "CCC,S,-10", "DDD,B,");
            _b.Rows("GET_Total_Buy_Qty", "Stock,Buy_Qty", "AAA,100", "BBB,50");
            _b.Rows("GET_Total_Sell_Qty", "Stock,Sell_Qty", "AAA,40", "CCC,30");
        }

        [Fact]
        public void GetProfitNLossData_GivesEachRowItsStocksBuyAndSellTotals()
        {
            PnLRows("USP_StockPNL_Rpt");

            // RptMod CIFFULL is expected to give facility switch 0 and report type FULL in the
            // EXEC line below.
            object[] rows = Post("GetProfitNLossData", "{\"I_CustomerID\":\"C1\",\"RptMod\":\"CIFFULL\"}", "GetProfitNLossDataResult");

            // Grouped by stock in the order the stocks first appear.
            Assert.Equal(new[] { "AAA", "AAA", "BBB", "CCC", "DDD" }, rows.Cast<Dictionary<string, object>>().Select(r => (string)r["Stock"]));
            // Both AAA rows carry the same totals, 100 bought and 40 sold, so the totals are
            // attached per stock and not per row.
            Assert.All(rows.Cast<Dictionary<string, object>>().Where(r => (string)r["Stock"] == "AAA"), r => Assert.Equal("100|40", r["Buy_QtyTotal"] + "|" + r["Sell_QtyTotal"]));
            // Index 1 is AAA's sell row, which the grouping moved up next to AAA's buy row.
            Assert.Equal("120.5", ((Dictionary<string, object>)rows[1])["PnL"]);
            // A stock with no sell total keeps an empty sell total; one only sold has a buy total of 0 and its own sell total.
            Assert.Equal("50|", Totals(rows, "BBB"));
            Assert.Equal("0|30", Totals(rows, "CCC"));
            // A stock found in neither totals procedure gets 0 for both totals.
            Assert.Equal("0|0", Totals(rows, "DDD"));
            // The definition and common database names are passed as fixed parameters ahead of the
            // customer.
            Assert.Contains("USP_StockPNL_Rpt @strDefinitionDbName=PelroRioDefinition @strCommonDbName=PelroRioCommon @strCustomerID=C1 @strModFacilityONOFF=0 @report_type=FULL", _b.SqlOutput);
            Assert.Contains("GET_Total_Sell_Qty @CustomerID=C1", _b.SqlOutput);
        }

        // The report mode picks the facility switch and the report type; an unknown one sends neither.
        [Theory]
        [InlineData("PORTFFULL", "@strCustomerID=C2 @strModFacilityONOFF=1 @report_type=FULL")]
        [InlineData("PORTFOUT", "@strCustomerID=C2 @strModFacilityONOFF=1 @report_type=OUTSTANDING")]
        [InlineData("CIFOUT", "@strCustomerID=C2 @strModFacilityONOFF=0 @report_type=OUTSTANDING")]
        [InlineData("OTHER", "@strCustomerID=C2")]
        public void GetProfitNLossData_ReportModes(string mode, string sql)
        {
            // Only the tail of the statement is compared, so the fixed database parameters in
            // front of it play no part here.
            Post("GetProfitNLossData", "{\"I_CustomerID\":\"C2\",\"RptMod\":\"" + mode + "\"}", "GetProfitNLossDataResult");

            Assert.EndsWith(sql, Exec("USP_StockPNL_Rpt", "C2"));
        }

        [Fact]
        public void GetProfitNLossDataByPortfolio_FiltersByTheTrimmedPortfolioUnlessAll()
        {
            PnLRows("USP_StockPNL_Rpt_ByPortfolio");

            // The portfolio is sent with spaces around it and reaches @FacDesc trimmed; ALL leaves
            // @FacDesc out altogether, as the two EndsWith checks show.
            object[] rows = Post("GetProfitNLossDataByPortfolio", "{\"I_CustomerID\":\"C3\",\"RptMod\":\"CIFFULL\",\"sFacDesc\":\" Growth \"}", "GetProfitNLossDataByPortfolioResult");
            Post("GetProfitNLossDataByPortfolio", "{\"I_CustomerID\":\"C4\",\"RptMod\":\"CIFFULL\",\"sFacDesc\":\"ALL\"}", "GetProfitNLossDataByPortfolioResult");

            // The totals are merged the same way as in the customer-wide report.
            Assert.Equal("100|40", Totals(rows, "AAA"));
            Assert.Equal("0|0", Totals(rows, "DDD"));
            Assert.EndsWith("@strCustomerID=C3 @FacDesc=Growth", Exec("USP_StockPNL_Rpt_ByPortfolio", "C3"));
            Assert.EndsWith("@strCustomerID=C4", Exec("USP_StockPNL_Rpt_ByPortfolio", "C4"));
        }

        [Fact]
        public void Stock_PNLData_Rpt_BYFacility_TotalsEachStockPerFacility()
        {
            // Rows and totals are keyed by stock and facility together. CCC is sold in both F1 and
            // F2 but appears in the report only under F2.
            _b.Rows("USP_StockPNL_Rpt_Byfacility", "Stock,CEHDF_Facility_Code,PnL", "AAA,F1,5", "AAA,F2,6", "BBB,F1,7", "CCC,F2,8");
            _b.Rows("GET_Total_Buy_Qty_Facility", "Stock,CEHDF_Facility_Code,Buy_Qty", "AAA,F1,100", "AAA,F2,20", "BBB,F1,9");
            _b.Rows("GET_Total_Sell_Qty_Facility", "Stock,CEHDF_Facility_Code,Sell_Qty", "AAA,F1,40", "AAA,F2,5", "CCC,F1,7", "CCC,F2,3");

            // RptMod1 PORTFFULL is expected to give facility switch 1 and report type FULL.
            var rows = PostXml("Stock_PNLData_Rpt_BYFacility", "{\"I_CustomerID1\":\"C5\",\"RptMod1\":\"PORTFFULL\"}", "DC_Stock_PNLData_Rpt_BYFacility");

            var byKey = rows.ToDictionary(r => r["Stock"] + "/" + r["CEHDF_Facility_Code"], r => r["Buy_QtyTotal"] + "|" + r["Sell_QtyTotal"]);
            Assert.Equal("100|40", byKey["AAA/F1"]);
            Assert.Equal("20|5", byKey["AAA/F2"]);
            // BBB has no sell total in F1 and gets 0 here, not the empty value that the JSON
            // report gives.
            Assert.Equal("9|0", byKey["BBB/F1"]);
            // A stock only sold in a facility has a buy total of 0 and its sell total there, not another facility's.
            Assert.Equal("0|3", byKey["CCC/F2"]);
            Assert.Contains("USP_StockPNL_Rpt_Byfacility @strDefinitionDbName=PelroRioDefinition @strCommonDbName=PelroRioCommon @strCustomerID=C5 @strModFacilityONOFF=1 @report_type=FULL", _b.SqlOutput);
        }

        // Get_TWRRMWRR and Get_CustTWRRMWRR: each passes the customer to its procedure and returns its rows.
        [Theory]
        [InlineData("Get_TWRRMWRR", "Portfolio,TWRR,MWRR", "Growth,4.5,3.9", "Growth|4.5|3.9")]
        [InlineData("Get_CustTWRRMWRR", "TWRR,MWRR", "5.5,4.75", "|5.5|4.75")]
        public void TwrrMwrr_ReturnTheProceduresRows(string operation, string header, string row, string expected)
        {
            // The rows are seeded under the operation's own name, which is also the procedure name
            // asserted below.
            _b.Rows(operation, header, row);

            // The body is a bare JSON string holding the customer id. The row element is DC plus
            // the name after its first three characters, so Get_TWRRMWRR gives DC_TWRRMWRR.
            var r = Assert.Single(PostXml(operation, "\"C6\"", "DC" + operation.Substring(3)));

            // Get_CustTWRRMWRR rows have no Portfolio member, so that key's absence gives an empty
            // first field.
            Assert.Equal(expected, (r.ContainsKey("Portfolio") ? r["Portfolio"] : "") + "|" + r["TWRR"] + "|" + r["MWRR"]);
            Assert.Contains(operation + " @CustomerID=C6", _b.SqlOutput);
        }

        [Fact]
        public void GeneratePnLReport_RendersTheRowsRatesAndBrandingIntoTheSavedReport()
        {
            // Each run works in a fresh folder, so a report saved by another test cannot be
            // mistaken for this one's.
            string folder = Path.Combine(_b.DataFolder, "pnl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Only the definition file's presence matters; its content is a bare Report element.
            File.WriteAllText(Path.Combine(folder, "Profit and Loss.rdlc"), "<Report/>");
            PnLRows("USP_StockPNL_Rpt");
            // Get_Configvalue returns the folder in which the service looks for the .rdlc and
            // under which it saves APIReports.
            _b.Rows("Get_Configvalue", "Value", folder);
            _b.Rows("GetCustomerNameFromId", "Name", "Jane Roe");
            _b.Rows("Get_TWRRMWRR", "Portfolio,TWRR,MWRR", "Growth,4.5,3.9");
            // MWRR is left empty to show how an absent rate is rendered.
            _b.Rows("Get_CustTWRRMWRR", "TWRR,MWRR", "1234.5,");
            // Branding comes from Common_Data rows of type CustomerPnLParams, with the name in
            // Data_Value and the value in Misc1.
            _b.Rows("Common_Data", "DATA_TYPE,Data_Value,Misc1", "CustomerPnLParams,LogoPath,logo.png", "CustomerPnLParams,CompanyAddress,1 Main St");

            using (var client = new WebClient())
            {
                string report = client.DownloadString(_b.Address(Part, "CustomerPnL") + "/GeneratePnLReport/C7/u1/PDF");

                Assert.Equal("application/pdf", client.ResponseHeaders["Content-Type"]);
                // The file name comes from Content-Disposition. The body must equal the saved
                // file, so the service returns exactly what it wrote.
                string file = client.ResponseHeaders["Content-Disposition"].Replace("attachment; filename=", "");
                Assert.StartsWith("C7_CustomerPnLReport_", file);
                Assert.Equal(report, File.ReadAllText(Path.Combine(folder, "APIReports", file)));
                Assert.StartsWith("Report: Profit and Loss.rdlc (PDF)", report);
                // TWRR formatted with two decimals, the missing MWRR as 0.00, both with a percent sign.
                Assert.Contains("TWRR=1,234.50%\r\nMWRR=0.00%\r\nCustomerName=Jane Roe\r\nLogoPath=logo.png\r\nCompanyAddress=1 Main St\r\nLicenceStatement=\r\n", report.Replace("\n", "\r\n").Replace("\r\r", "\r"));
                Assert.Contains("DataSet DSTWRR\nPortfolio\tTWRR\tMWRR\nGrowth\t4.5\t3.9\n", report.Replace("\r", ""));
                string[] lines = report.Replace("\r", "").Split('\n');
                // Cells are found by their header position, so the column order in the rendered
                // data set can change without breaking the test.
                string[] columns = lines[Array.IndexOf(lines, "DataSet DataSetRpt") + 1].Split('\t');
                string aaa = lines.Skip(Array.IndexOf(lines, "DataSet DataSetRpt") + 2).First(l => l.Split('\t')[Array.IndexOf(columns, "Stock")] == "AAA");
                Assert.Equal("100", aaa.Split('\t')[Array.IndexOf(columns, "Buy_QtyTotal")]);
                Assert.Equal("40", aaa.Split('\t')[Array.IndexOf(columns, "Sell_QtyTotal")]);

                // The format is matched without regard to case: lower-case excel gives the Excel
                // content type and an .xls name.
                client.DownloadString(_b.Address(Part, "CustomerPnL") + "/GeneratePnLReport/C7/u1/excel");
                Assert.Equal("application/ms-excel", client.ResponseHeaders["Content-Type"]);
                Assert.EndsWith(".xls", client.ResponseHeaders["Content-Disposition"]);
            }
        }

        [Fact]
        public void GeneratePnLReport_WithoutPnLRowsOrRatesLeavesTheBrandingOutAndGivesZeroRates()
        {
            string folder = Path.Combine(_b.DataFolder, "pnl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Profit and Loss.rdlc"), "<Report/>");
            _b.Rows("Get_Configvalue", "Value", folder);
            // LogoPath is seeded here, yet it is expected to come out empty when there are no P&L
            // rows or rates.
            _b.Rows("Common_Data", "DATA_TYPE,Data_Value,Misc1", "CustomerPnLParams,LogoPath,logo.png");

            string report = new WebClient().DownloadString(_b.Address(Part, "CustomerPnL") + "/GeneratePnLReport/C8/u1/PDF").Replace("\r", "");

            Assert.Contains("TWRR=0.00%\nMWRR=0.00%\n", report);
            Assert.Contains("LogoPath=\n", report);
            // Both data sets are written with an empty line under their name and no rows.
            Assert.Contains("DataSet DataSetRpt\n\nDataSet DSTWRR\n\n", report);
        }

        [Fact]
        public void GeneratePnLReport_WithoutTheReportFolderAnswersNoReport()
        {
            // The configured folder does not exist. The request still returns, without an
            // attachment header, and the folder is not created by it.
            _b.Rows("Get_Configvalue", "Value", Path.Combine(_b.DataFolder, "no-such-folder"));

            var client = new WebClient();
            client.DownloadString(_b.Address(Part, "CustomerPnL") + "/GeneratePnLReport/C9/u1/PDF");

            Assert.Null(client.ResponseHeaders["Content-Disposition"]);
            Assert.False(Directory.Exists(Path.Combine(_b.DataFolder, "no-such-folder")));
        }
    }
}
