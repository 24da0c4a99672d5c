/*
 * Exercises the portfolio rebalancing SOAP service, grouped by how each operation reaches the
 * database. Table-valued functions are selected with every argument as a parameter. Procedures are
 * executed with their arguments. Scalar functions are read for lookups and order validations, the
 * validations wrapped in ARITHABORT. Each theory row pairs an operation and request body with the
 * database object it must use, the row seeded for that object, a fragment expected in the answer,
 * and a fragment expected in the recorded SQL.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>189_PelroRioServicesPortfolioRebalan: the portfolio rebalancing service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PortfolioRebalancingTests
    {
        /// <summary>
        /// The service folder name. All calls go to its rebalancingequities endpoint under the
        /// Irebalancingequities contract.
        /// </summary>
        private const string Part = "189_PelroRioServicesPortfolioRebalan";
        /// <summary>
        /// Request fields shared by the rebalancing reads. Share prefixes them with a share code
        /// for the per-share and per-fund reads.
        /// </summary>
        private const string Order = "<BuySell>S</BuySell><CustID>11</CustID><rebalanceamount>5000</rebalanceamount><portfolio>Core</portfolio>";
        private const string Share = "<sharecode>DBS</sharecode>" + Order;
        /// <summary>
        /// Buy names the customer CustID and carries a price and currency. Sell names it ClientID
        /// and carries the stock code instead, matching the two validation functions' argument
        /// lists.
        /// </summary>
        private const string Buy = "<QtyToSell>300</QtyToSell><CustID>11</CustID><BSDirection>B</BSDirection><Portfolio>Core</Portfolio><Stock_Code>DBS</Stock_Code><UnitPrice>35.2</UnitPrice><Ccy>SGD</Ccy>";
        private const string Sell = "<QtyToSell>300</QtyToSell><BSDirection>S</BSDirection><ClientID>11</ClientID><Portfolio>Core</Portfolio><Stock_Code>DBS</Stock_Code>";
        /// <summary>
        /// Request for both history PDFs: customer, date filter, date range and offset.
        /// </summary>
        private const string History = "<CustomerID>11</CustomerID><DateFilter>M</DateFilter><FromDate>2026-01-01</FromDate><ToDate>2026-03-01</ToDate><Offset>8</Offset>";
        private readonly BackEndFixture _b;

        public PortfolioRebalancingTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "rebalancingequities"), "Irebalancingequities", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The rebalancing reads, each the rows of a table-valued function of the order's direction, customer, amount and portfolio
        // (and share), as a table or mapped onto its contract (text to float, absent columns left at their defaults).
        [Theory]
        [InlineData("GetPortfolioRebalancing_equities", Order, "GetPortfolioRebalancing_equities", "CEHD_Stock_Code,Quantity", "DBS,300", "<Quantity>300</Quantity>", "(@BuySell,@CustID,@rebalanceamount,@portfolio) @BuySell=S @CustID=11 @rebalanceamount=5000 @portfolio=Core")]
        [InlineData("GetPortfolioRebalancing_bonds", Order, "GetPortfolioRebalancing_bonds", "CEHD_Stock_Code,Quantity,InstructionID", "SG123,2.5,77", "Quantity>2.5<", "(@BuySell,@CustID,@rebalanceamount,@portfolio) @BuySell=S")]
        [InlineData("Get_ShareDetails", Share, "GetPortfolioRebalancing_equities_Share", "CEHD_Stock_Code,Quantity", "DBS,120", "<Quantity>120</Quantity>", "(@BuySell,@CustID,@sharecode,@rebalanceamount,@portfolio) @BuySell=S @CustID=11 @sharecode=DBS")]
        [InlineData("Get_ShareDetailsAllocation", Share, "GetPortfolioRebalancing_equities_Share_Allocation", "CEHD_Stock_Code,Current_Allocation", "DBS,0.25", "<Current_Allocation>0.25</Current_Allocation>", "@sharecode=DBS @rebalanceamount=5000")]
        [InlineData("GetPortfolioRebalancing_funds", Order, "GetPortfolioRebalancing_funds", "CEHD_Stock_Code,Current_Allocation,LotSize", "F1,12.5,100", "Current_Allocation>12.5<", "@portfolio=Core")]
        [InlineData("Get_FundDetails", Share, "GetPortfolioRebalancing_equities_Funds", "CEHD_Stock_Code,InvAmt", "F1,2500", "InvAmt>2500<", "(@BuySell, @CustID, @sharecode, @rebalanceamount,@portfolio)")]
        [InlineData("Get_FundDetailsAllocation", Share, "GetPortfolioRebalancing_equities_Funds_Allocation", "CEHD_Stock_Code,Current_Allocation,BuySell", "F1,40,S", "Current_Allocation>40<", "@sharecode=DBS")]
        public void RebalancingReads_ReturnTheFunctionsRows(string operation, string body, string function, string header, string row, string expected, string sql)
        {
            _b.Rows(function, header, row);

            Assert.Contains(expected, Call(operation, body));
            // Every function in these cases takes the direction as its first argument, so the call
            // text must begin "(@BuySell" after the function name.
            Assert.Contains("SELECT * from dbo." + function + "(@BuySell", _b.SqlOutput);
            Assert.Contains(sql, _b.SqlOutput);
        }

        // The reads that pass their arguments to one procedure and return its rows: Get_FXCashTradeSummaryData,
        // Get_FXStructuresTradeSummary, Get_OTCTradeSummary, Get_FixingValueDate_chartdata, GetDocumentHistoryData,
        // GetDocument_history_by_product_PDF, GetPayment_history_by_product_PDF.
        [Theory]
        [InlineData("Get_FXCashTradeSummaryData", "<CustomerID>11</CustomerID>", "USP_FXCashTradeSummaryData", "Underlying,Contract_Amount", "EURUSD,1000000", "Contract_Amount>1000000<", "@CustomerID=11")]
        [InlineData("Get_FXStructuresTradeSummary", "<CustomerID>11</CustomerID>", "USP_FXStructuresTradeSummaryData", "Payoff,Underlying", "KIKO,USDJPY", "Payoff>KIKO<", "@CustomerID=11")]
        [InlineData("Get_OTCTradeSummary", "<CustomerID>11</CustomerID>", "USP_OTCTradeSummaryData", "Payoff,Contract_Ccy", "Swap,SGD", "Contract_Ccy>SGD<", "@CustomerID=11")]
        [InlineData("Get_FixingValueDate_chartdata", "<StockCode>DBS</StockCode><FromDate>2026-01-01</FromDate><ToDate>2026-03-01</ToDate><TimePeriod>1M</TimePeriod>",
            "Get_FixingValueDate_chartdata", "Date,IH_Fixing_Value", "2026-02-01,35.2", "IH_Fixing_Value>35.2<", "@StockCode=DBS @FromDate=2026-01-01 @ToDate=2026-03-01 @TimePeriod=1M")]
        [InlineData("GetDocumentHistoryData", "<Note_masterID>N9</Note_masterID>", "Document_history_by_product", "Event,TradeID", "Issued,T1", "TradeID>T1<", "@NoteMasterID=N9")]
        [InlineData("GetDocument_history_by_product_PDF", History, "Document_history_by_product_PDF", "Event,Classification", "Matured,Notice", "Classification>Notice<", "@CustomerID=11 @DateFilter=M @FromDate=2026-01-01 @ToDate=2026-03-01 @Offset=8")]
        [InlineData("GetPayment_history_by_product_PDF", History, "Payment_history_by_product_PDF", "Event,Amount_Qty,Direction", "Coupon,250,IN", "Amount_Qty>250<", "@CustomerID=11 @DateFilter=M @FromDate=2026-01-01 @ToDate=2026-03-01 @Offset=8")]
        public void ProcedureReads_ReturnTheProceduresRows(string operation, string body, string procedure, string header, string row, string expected, string sql)
        {
            _b.Rows(procedure, header, row);

            Assert.Contains(expected, Call(operation, body));
            // The procedure is executed with its parameters listed after its name. For document
            // history, the request's Note_masterID is expected as @NoteMasterID.
            Assert.Contains("EXEC " + procedure + " " + sql, _b.SqlOutput);
        }

        // Get_InstructionID and Get_AccountType: the value of a database function of the customer, portfolio and currency.
        [Theory]
        [InlineData("Get_InstructionID", "Get_InstructionID", "4711")]
        [InlineData("Get_AccountType", "Get_AccountType", "MA")]
        public void LookUps_AnswerTheFunctionsValue(string operation, string function, string value)
        {
            // A single-column row holds the function's value, which the answer carries in a Result
            // element.
            _b.Rows(function, "Value", value);

            Assert.Contains("Result>" + value + "<", Call(operation, "<CustomerID>11</CustomerID><portfolio>Core</portfolio><currency>SGD</currency>"));
            // The arguments are passed in the order customer, portfolio, currency, each bound as a
            // parameter.
            Assert.Contains("SELECT dbo." + function + "(@CustomerID,@portfolio,@currency)", _b.SqlOutput);
            Assert.Contains("@CustomerID=11 @portfolio=Core @currency=SGD", _b.SqlOutput);
        }

        // The order validations: the value of a database function of the order (buy: quantity, direction, price, customer, currency,
        // portfolio; sell: quantity, direction, client, portfolio, stock), in one batch with ARITHABORT on.
        [Theory]
        [InlineData("DB_FunctionalValidation1", Buy, "ucp_BuyQuantity_Validation_EQC", "(@QtyToSell,@BSDirection,@UnitPrice,@CustID,@Ccy,@Portfolio)", "@QtyToSell=300 @BSDirection=B @UnitPrice=35.2 @CustID=11 @Ccy=SGD @Portfolio=Core")]
        [InlineData("FunctionalValidation1_bonds", Buy, "ucp_BuyQuantity_Validation_EQC_Bonds", "(@QtyToSell,@BSDirection,@UnitPrice,@CustID,@Ccy,@Portfolio)", "@QtyToSell=300 @BSDirection=B @UnitPrice=35.2 @CustID=11 @Ccy=SGD @Portfolio=Core")]
        [InlineData("DB_FunctionalValidation2", Sell, "Sell_Order_validation_EQC", "(@QtyToSell,@BSDirection,@ClientID,@Portfolio,@Stock_Code)", "@QtyToSell=300 @BSDirection=S @ClientID=11 @Portfolio=Core @Stock_Code=DBS")]
        [InlineData("FunctionalValidation2_bonds", Sell, "Sell_Order_validation_EQC_bonds", "(@QtyToSell,@BSDirection,@ClientID,@Portfolio,@Stock_Code)", "@QtyToSell=300 @BSDirection=S @ClientID=11 @Portfolio=Core @Stock_Code=DBS")]
        public void OrderValidations_AnswerTheFunctionsValue(string operation, string body, string function, string arguments, string parameters)
        {
            // The validation result is text, a message here, and it is returned as given.
            _b.Rows(function, "Result", "Quantity exceeds holding");

            Assert.Contains("Result>Quantity exceeds holding<", Call(operation, body));
            // ARITHABORT is switched on just before the function select and off right after,
            // within the same recorded batch.
            Assert.Contains("SET ArithAbort ON SELECT dbo." + function + arguments + " SET ArithAbort OFF", _b.SqlOutput);
            Assert.Contains(parameters, _b.SqlOutput);
        }

        [Fact]
        public void GetDecimalPlaces_ReadsTheCurrencysAssetDefinition()
        {
            // Two currencies with different precisions are seeded, so the answer shows which row
            // was read.
            _b.Rows("AssetDef", "CODE,DecimalAmount,DecimalRate", "SGD,2,4", "JPY,0,2");

            string body = Call("GetDecimalPlaces", "<Currency>JPY</Currency>");

            // Asking for JPY must give its 0 and 2 rather than SGD's 2 and 4, so the row is chosen
            // by currency code.
            Assert.Contains("decimalAmount>0<", body);
            Assert.Contains("decimalRate>2<", body);
            Assert.DoesNotContain("decimalRate>4<", body);
            Assert.Contains("FROM PelroRioDefinition..AssetDef WHERE CODE = @Currency", _b.SqlOutput);
        }

        [Fact]
        public void GetcorporateActionDetails_AnswersTheRowsAsXmlWithTheirSchema()
        {
            // The ratio column is typed decimal so that the returned schema can show its type.
            _b.Rows("USP_GetCorpActionByAsset", "Asset,Action,Ratio:decimal", "DBS,Dividend,0.54");

            string body = Call("GetcorporateActionDetails", "<pageNo>2</pageNo><FromDate>2026-01-01</FromDate><ToDate>2026-03-01</ToDate>");

            // The rows come back as one XML string with an inline schema. Inside the SOAP body its
            // tags are escaped ("&lt;Action&gt;"), while the schema records Ratio as xs:decimal.
            Assert.Contains("xs:schema", body);
            Assert.Contains("name=\"Ratio\" type=\"xs:decimal\"", body);
            Assert.Contains("&lt;Action&gt;Dividend&lt;/Action&gt;", body);
            // The page number and date range are passed to the procedure as parameters in that
            // order.
            Assert.Contains("EXEC USP_GetCorpActionByAsset @pageNo=2 @FromDate=2026-01-01 @ToDate=2026-03-01", _b.SqlOutput);
        }
    }
}
