/*
 * Exercises the customer statement REST service. Post sends JSON to an operation and returns the
 * single member of the answer object, and Rows casts a JSON array to row dictionaries.
 * TransactionRows, Balances and StatementFolder seed the procedures and tables that the operations
 * read. The data operations are checked one by one. GenerateStatementReport is then checked end to
 * end: the service combines customer details, transactions with a running balance, balances,
 * holdings and deals into the rendered statement and saves it in the configured folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>069_PelroRioServicesCustomerStatemen: the customer statement service (REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustomerStatementTests
    {
        private const string Part = "069_PelroRioServicesCustomerStatemen";
        /// <summary>
        /// Two accounts of customer 11, ACC1 in SGD and ACC2 in USD. BalDetails sends either the
        /// whole array or only its first object.
        /// </summary>
        private const string Accounts = "[{\"Customer_Cash_AC_Number\":\"ACC1\",\"Ccy1\":\"SGD\",\"CustomerID\":\"11\"},{\"Customer_Cash_AC_Number\":\"ACC2\",\"Ccy1\":\"USD\",\"CustomerID\":\"11\"}]";
        private readonly BackEndFixture _b;

        public CustomerStatementTests(BackEndFixture b)
        {
            _b = b;
        }

        private object Post(string operation, string json)
        {
            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerStatement") + "/" + operation, json);
            Assert.True(status == HttpStatusCode.OK, body);
            // Values.Single() requires the answer object to have exactly one member, the
            // operation's result, and fails the test otherwise.
            return ((Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(body)).Values.Single();
        }

        private static List<Dictionary<string, object>> Rows(object rows)
        {
            return ((object[])rows).Cast<Dictionary<string, object>>().ToList();
        }

        // ACC1 has transactions; the customer also has ACC2 (USD), which has none.
        private void TransactionRows()
        {
            // Two ACC1 transactions, +200 and -50, give the running balance traced in the
            // statement test.
            _b.Rows("Get_Transaction_Data_ForClientStatement_45", "CustomerID,Customer_Cash_AC_Number,Facility_Code,Facility_Name,Note_product_Name,Amount_in_A_C_ccy,Ccy1",
                "11,ACC1,SMF,Margin,Buy DBS,200,SGD", "11,ACC1,SMF,Margin,Sell UOB,-50,SGD");
            // The .2 set holds a single account row, ACC1 in SGD.
            _b.Rows("Get_Transaction_Data_ForClientStatement_45.2", "Customer_Cash_AC_Number,Ccy1,CustomerID", "ACC1,SGD,11");
            // Facility_Master maps SMF to Share Margin, the name carried by the no-transaction
            // row, while the transactions themselves keep Margin.
            _b.Rows("Facility_Master", "Facility_Name,facility_code", "Share Margin,SMF");
        }

        // USP_GetBalances: the opening balances, then the closing and the ledger balance.
        private void Balances(params string[] openingClosingLedger)
        {
            // Each call reseeds all three sets. With no arguments each set gets only its header,
            // so every balance read finds no row. Take and Skip split the arguments so a test can
            // pass one, two or three rows.
            _b.Rows("USP_GetBalances", new[] { "Opening_Balance,Customer_ID,CEHDC_Account_No,Facility_Type" }.Concat(openingClosingLedger.Take(1)).ToArray());
            _b.Rows("USP_GetBalances.2", new[] { "Closing" }.Concat(openingClosingLedger.Skip(1).Take(1)).ToArray());
            _b.Rows("USP_GetBalances.3", new[] { "Ledger" }.Concat(openingClosingLedger.Skip(2)).ToArray());
        }

        [Fact]
        public void Cust_Details_SendsEachCustomerAsAParameterAndMapsTheRows()
        {
            _b.Rows("CustomerDetails_misc", "CustomerID,CustomerName,AccountNo,SICurrency,Facility_Type", "11,ACC1 Jane,ACC1,SGD,SMF");

            // I_CustomerID arrives as a quoted, comma-separated list; each item is unquoted and
            // bound as its own numbered parameter, CustomerID0 and CustomerID1.
            var row = Rows(Post("Get_Cust_Details", "{\"I_CustomerID\":\"'11', '12'\",\"strDateFromm\":\"01-Mar-2026\",\"strDateToo\":\"31-Mar-2026\"}")).Single();

            Assert.Equal("11|ACC1 Jane|ACC1|SGD", row["CustomerID"] + "|" + row["CustomerName"] + "|" + row["AccountNo"] + "|" + row["SICurrency"]);
            Assert.Contains("CD.CustomerID IN (@CustomerID0,@CustomerID1)", _b.SqlOutput);
            Assert.Contains("@CustomerID0=11 @CustomerID1=12 @DateFrom=01-Mar-2026 @DateTo=31-Mar-2026", _b.SqlOutput);
        }

        [Fact]
        public void Tran_Details_AddsANoTransactionRowForEachAccountWithoutTransactions()
        {
            TransactionRows();

            // ACC2 is listed twice but yields one no-transaction row, so duplicate accounts are
            // collapsed.
            var answer = (Dictionary<string, object>)Post("Get_Tran_Details", "{\"_CustID\":\"11\",\"dateFrom\":\"01-Mar-2026\",\"dateTO\":\"31-Mar-2026\",\"SMFACCNoTable\":["
                + "{\"AccountNo\":\"ACC1\",\"SICurrency\":\"SGD\"},{\"AccountNo\":\"ACC2\",\"SICurrency\":\"USD\"},{\"AccountNo\":\"ACC2\",\"SICurrency\":\"USD\"}]}");

            var tran = Rows(answer["oDC_Tran_Details"]);
            Assert.Equal(new[] { "ACC1|200", "ACC1|-50", "ACC2|0" }, tran.Select(r => r["Customer_Cash_AC_Number"] + "|" + r["Amount_in_A_C_ccy"]));
            // The added row takes the facility code and its master name, the customer id, the
            // no-transaction note and the account's own currency, USD.
            Assert.Equal("SMF|Share Margin|11|--No Transaction--|USD", tran[2]["Facility_Code"] + "|" + tran[2]["Facility_Name"] + "|" + tran[2]["CustomerID"] + "|" + tran[2]["Note_Product_name"] + "|" + tran[2]["Ccy1"]);
            // oDCAccounts lists each distinct account once with its currency.
            Assert.Equal(new[] { "ACC1|SGD", "ACC2|USD" }, Rows(answer["oDCAccounts"]).Select(r => r["Customer_Cash_AC_Number"] + "|" + r["Ccy1"]));
            Assert.Contains("EXEC Get_Transaction_Data_ForClientStatement_45 @CustomerID=11 @FromDate=01-Mar-2026 @ToDate=31-Mar-2026", _b.SqlOutput);
        }

        // Holding_Details and TransactiondDetails pass their arguments to one procedure each and return its rows.
        [Theory]
        [InlineData("Get_Holding_Details", "{\"_CustID\":\"11\"}", "Get_ClientStatement_HoldingV45", "CustomerID,Stock,Actual_Qty", "11,DBS,100", "@CustomerID=11", "Actual_Qty")]
        [InlineData("Get_Transaction_Details", "{\"_CustID\":\"11\",\"FromDate\":\"01-Mar-2026\",\"ToDate\":\"31-Mar-2026\"}", "Customerwise_All_Deals_List",
            "ClientID,DealRef,DealNotional", "11,D1,100", "@ClientID=11 @FromDate=01-Mar-2026 @ToDate=31-Mar-2026", "DealNotional")]
        public void PassThroughReads_ReturnTheProceduresRows(string operation, string json, string procedure, string header, string row, string sql, string column)
        {
            // Each case seeds one procedure, then checks that the value 100 comes back in the
            // named column and that the EXEC carries the arguments in the given order.
            _b.Rows(procedure, header, row);

            Assert.Equal("100", Rows(Post(operation, json)).Single()[column]);
            Assert.Contains("EXEC " + procedure + " " + sql, _b.SqlOutput);
        }

        [Fact]
        public void BalDetails_TakesEachAccountsOpeningClosingAndLedgerBalance()
        {
            // ACC1 opens at 1000 and closes at 1150, with a ledger balance of 1100. Only the first
            // account object is sent, cut from Accounts at the first '},' and closed with ']'.
            Balances("1000,11,ACC1,SMF", "1150", "1100");

            var row = Rows(Post("Get_BalDetails", "{\"dateFrom\":\"01-Mar-2026\",\"dateTo\":\"31-Mar-2026\",\"_facilitycode\":\"\",\"_CustID\":\"11\",\"AccNo\":\"\",\"AccNOTable\":"
                + Accounts.Substring(0, Accounts.IndexOf("},") + 1) + "]}")).Single();

            Assert.Equal("ACC1|1000|1150|1100", row["CEHDC_Account_No"] + "|" + row["Opening_Balance"] + "|" + row["Closing_Balance"] + "|" + row["Ledger_Balance"]);
            // The account and its currency come from the AccNOTable entry, and dateFrom is passed
            // as the EXEC line shows.
            Assert.Contains("EXEC USP_GetBalances @CEHDCS_Account_No=ACC1 @CEHDCS_Currency=SGD @dateFrom=01-Mar-2026", _b.SqlOutput);

            // Accounts without balances get a row of zero balances each.
            Balances();
            var none = Rows(Post("Get_BalDetails", "{\"dateFrom\":\"01-Mar-2026\",\"dateTo\":\"31-Mar-2026\",\"_facilitycode\":\"\",\"_CustID\":\"11\",\"AccNo\":\"\",\"AccNOTable\":" + Accounts + "}"));
            // Each of the two accounts yields one zero-balance row in array order, carrying
            // customer 11.
            Assert.Equal(new[] { "ACC1|11|0|0|0", "ACC2|11|0|0|0" }, none.Select(r => r["CEHDC_Account_No"] + "|" + r["Customer_ID"] + "|" + r["Opening_Balance"] + "|" + r["Closing_Balance"] + "|" + r["Ledger_Balance"]));
        }

        [Fact]
        public void ZeroBalDetails_TakesTheBalancesOfTheCustomersMarginAccount()
        {
            // No account table is sent: the service finds ACC9 in SGD in the cash snapshot and
            // reads that account's balances.
            _b.Rows("EQCash_Holding_Details_Cash_Snapshot", "AccountNo,SICurrency", "ACC9,SGD");
            Balances("700,11,ACC9,SMF", "650", "640");

            var row = Rows(Post("Get_ZeroBalDetails", "{\"dateFrom\":\"01-Mar-2026\",\"dateTo\":\"31-Mar-2026\",\"_facilitycode\":\"\",\"_CustID\":\"11\",\"AccNo\":\"\"}")).Single();

            Assert.Equal("ACC9|700|650|640", row["CEHDC_Account_No"] + "|" + row["Opening_Balance"] + "|" + row["Closing_Balance"] + "|" + row["Ledger_Balance"]);
            // The snapshot lookup binds the customer as @CustomerId.
            Assert.Contains("and CustomerId = @CustomerId", _b.SqlOutput);
            Assert.Contains("EXEC USP_GetBalances @CEHDCS_Account_No=ACC9 @CEHDCS_Currency=SGD @dateFrom=01-Mar-2026", _b.SqlOutput);
        }

        /// <summary>
        /// Creates a fresh folder holding the Account Statement definition, points Get_Configvalue
        /// at it and seeds customer 11's details. GETDATE is seeded so the printed date and the
        /// default range are predictable. Tests then override whichever rows they need.
        /// </summary>
        private string StatementFolder()
        {
            string folder = Path.Combine(_b.DataFolder, "stm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Account Statement.rdlc"), "<Report/>");
            _b.Rows("Get_Configvalue", "Value", folder);
            // The :datetime suffix types the column. This value sets the printed date and, when no
            // dates are given, the statement range.
            _b.Rows("GETDATE", "Now:datetime", "2026-03-20 10:00:00");
            _b.Rows("CustomerDetails_misc", "CustomerID,CustomerName,AccountNo,SICurrency", "11,ACC1 Jane,ACC1,SGD");
            _b.Rows("GetCustomerNameFromId", "Name", "Jane Roe");
            return folder;
        }

        [Fact]
        public void GenerateCustomerStatement_RendersTheRunningBalanceOfEachTransaction()
        {
            string folder = StatementFolder();
            TransactionRows();
            Balances("1000,11,ACC1,SMF", "1150", "1100");
            _b.Rows("Get_ClientStatement_HoldingV45", "CustomerID,Stock,Actual_Qty", "11,DBS,100");
            // The deal's trade date is expected, reformatted, in the OtherTransaction set.
            _b.Rows("Customerwise_All_Deals_List", "ClientID,DealRef,Trade_date", "11,D1,2026-03-02");
            // Only the licence statement is seeded, so LogoPath and CompanyAddress render empty.
            _b.Rows("Common_Data", "DATA_TYPE,Data_Value,Misc1", "AccountStatementParams,LicenceStatement,Licensed");

            var client = new WebClient();
            string report = client.DownloadString(_b.Address(Part, "CustomerStatement") + "/GenerateStatementReport/11/01-Mar-2026/31-Mar-2026/5/u1/PDF").Replace("\r", "");

            Assert.Equal("application/pdf", client.ResponseHeaders["Content-Type"]);
            string file = client.ResponseHeaders["Content-Disposition"].Replace("attachment; filename=", "");
            Assert.StartsWith("11_AccountStatementReport_", file);
            // The saved file sits directly in the configured folder, unlike the P&L report's
            // APIReports subfolder.
            Assert.Equal(report, File.ReadAllText(Path.Combine(folder, file)).Replace("\r", ""));
            Assert.StartsWith("Report: Account Statement.rdlc (PDF)\nFrom=01-Mar-2026\nTo=31-Mar-2026\nPrinted_On=20-Mar-2026 ", report);
            Assert.Contains("CustomerName=Jane Roe\nLogoPath=\nCompanyAddress=\nLicenceStatement=Licensed\n", report);
            string[] lines = report.Split('\n');
            int at = Array.IndexOf(lines, "DataSet ACCSTM_DataSet_Rpt_TrasactionsDetails");
            string[] columns = lines[at + 1].Split('\t');
            // cell reads a row of the transaction set by header name, with rows counted from zero
            // after the header line.
            Func<int, string, string> cell = (row, name) => lines[at + 2 + row].Split('\t')[Array.IndexOf(columns, name)];
            // Opening 1000, then +200 and -50; every row of the account carries the opening, closing and ledger balances of its first.
            Assert.Equal("1200|1150", cell(0, "Running_Balance") + "|" + cell(1, "Running_Balance"));
            Assert.Equal("1000|1150|1100", cell(0, "OpeningBalance") + "|" + cell(0, "CloseBalance") + "|" + cell(0, "Ledger_Balance"));
            Assert.Contains("DataSet OtherTransaction", report);
            Assert.Contains("02-Mar-2026", report.Substring(report.IndexOf("DataSet OtherTransaction")));
            Assert.Contains("DataSet ACCSTM_DataSet_Rpt_CustDetails", report);
        }

        [Fact]
        public void GenerateCustomerStatement_WithoutTransactionsShowsTheMarginAccountsBalancesAndNoDatesTakeTheBusinessMonth()
        {
            StatementFolder();
            // No account of the customer's (so no transaction row at all); the margin account's balances come from the snapshot.
            _b.Rows("CustomerDetails_misc", "CustomerID,AccountNo");
            // Both transaction sets get only a header, so no transaction row comes back.
            _b.Rows("Get_Transaction_Data_ForClientStatement_45", "CustomerID");
            _b.Rows("Get_Transaction_Data_ForClientStatement_45.2", "CustomerID");
            _b.Rows("EQCash_Holding_Details_Cash_Snapshot", "AccountNo,SICurrency", "ACC9,SGD");
            Balances("700,11,ACC9,SMF", "650", "640");

            // Blank dates (%20) make the service take the range from the start of the seeded
            // GETDATE month up to that day, as the From and To lines show; EXCEL in capitals
            // renders as Excel.
            string report = new WebClient().DownloadString(_b.Address(Part, "CustomerStatement") + "/GenerateStatementReport/11/%20/%20/5/u1/EXCEL").Replace("\r", "");

            Assert.StartsWith("Report: Account Statement.rdlc (Excel)\nFrom=01-Mar-2026\nTo=20-Mar-2026\n", report);
            string[] lines = report.Split('\n');
            int at = Array.IndexOf(lines, "DataSet ACCSTM_DataSet_Rpt_TrasactionsDetails");
            string[] columns = lines[at + 1].Split('\t');
            string[] row = lines[at + 2].Split('\t');
            // The single row shows the snapshot account with the no-transaction note and its 700,
            // 650 and 640 balances.
            Assert.Equal("ACC9|--No Transaction--|700|650|640", string.Join("|", new[] { "Customer_Cash_AC_Number", "Note_Product_name", "OpeningBalance", "CloseBalance", "Ledger_Balance" }.Select(c => row[Array.IndexOf(columns, c)])));
        }

        // A customer id that is not a number (C11) is taken as text: its details, transactions and holdings are kept.
        [Fact]
        public void GenerateCustomerStatement_OfACustomerIdThatIsNotANumber()
        {
            StatementFolder();
            // Every seeded row uses C11, so each data set must keep a non-numeric id for its row
            // to appear.
            _b.Rows("CustomerDetails_misc", "CustomerID,CustomerName,AccountNo,SICurrency", "C11,ACC1 Jane,ACC1,SGD");
            _b.Rows("Get_Transaction_Data_ForClientStatement_45", "CustomerID,Customer_Cash_AC_Number,Facility_Code,Facility_Name,Note_product_Name,Amount_in_A_C_ccy,Ccy1",
                "C11,ACC1,SMF,Margin,Buy DBS,200,SGD");
            _b.Rows("Get_Transaction_Data_ForClientStatement_45.2", "Customer_Cash_AC_Number,Ccy1,CustomerID", "ACC1,SGD,C11");
            Balances("1000,C11,ACC1,SMF", "1200", "1200");
            _b.Rows("Get_ClientStatement_HoldingV45", "CustomerID,Stock,Actual_Qty", "C11,DBS,100");

            string report = new WebClient().DownloadString(_b.Address(Part, "CustomerStatement") + "/GenerateStatementReport/C11/01-Mar-2026/31-Mar-2026/5/u1/PDF").Replace("\r", "");

            string[] lines = report.Split('\n');
            // Wrapping the line in tabs lets Contains match only a whole cell.
            Assert.Contains("\tBuy DBS\t", "\t" + lines[Array.IndexOf(lines, "DataSet ACCSTM_DataSet_Rpt_TrasactionsDetails") + 2] + "\t");
            Assert.Contains("\tDBS\t", "\t" + lines[Array.IndexOf(lines, "DataSet ACCSTM_DataSet_Rpt_HoldingDetails") + 2] + "\t");
            Assert.Contains("\tACC1 Jane\t", "\t" + lines[Array.IndexOf(lines, "DataSet ACCSTM_DataSet_Rpt_CustDetails") + 2] + "\t");
        }

        [Fact]
        public void GenerateCustomerStatement_WithoutTheReportDefinitionAnswersNoReport()
        {
            string folder = StatementFolder();
            // With the definition deleted, the service stops before reading transactions: no
            // attachment header is sent and the transaction procedure does not appear in the SQL.
            File.Delete(Path.Combine(folder, "Account Statement.rdlc"));

            var client = new WebClient();
            client.DownloadString(_b.Address(Part, "CustomerStatement") + "/GenerateStatementReport/11/01-Mar-2026/31-Mar-2026/5/u1/PDF");

            Assert.Null(client.ResponseHeaders["Content-Disposition"]);
            Assert.DoesNotContain("Get_Transaction_Data_ForClientStatement_45", _b.SqlOutput);
        }
    }
}
