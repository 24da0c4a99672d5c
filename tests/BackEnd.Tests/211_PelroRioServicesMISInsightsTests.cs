using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 211_PelroRioServicesMISInsights: the MIS insights service (MISInsights_Service), as the host hosts it: revenue slots
    /// padded to a full day, week or month, the deals behind them, the P&amp;L reads, the growth of capital with 251's
    /// rates, and the FXD dashboard.
    /// </summary>
    [Collection("BackEnd")]
    public class MISInsightsTests
    {
        private const string Slots = "TimeOfTheDay:int,HourPart:int,RFQCount:int,OrderCount:int,AvgRFQNotional,AvgOrderNotional,AvgPercentBP,AvgUSDRevenue";
        private readonly BackEndFixture _b;

        public MISInsightsTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("211_PelroRioServicesMISInsights", "MISInsights_Service"), "IMISInsights_IServices", operation, body);
            return ((int)status, answer);
        }

        private static int Count(string body, string member) => Regex.Matches(body, "<[^/>]*" + member + ">").Count;

        // Each revenue insight reads its procedure's slots; WOM pads the weeks 1 to 5 the procedure left out.
        [Theory]
        [InlineData("revenueInsightsAllInOne", "<Customer>C1</Customer>", "USP_Revenue_Insights_All_In_One_Customer @CustomerName=C1")]
        [InlineData("revenueInsights", "<time_quantum>M</time_quantum>", "USP_Revenue_Insights_For_Order_Details_With_Filters @TimeQuantum=M")]
        [InlineData("revenueInsightsForFXD", "<time_quantum>M</time_quantum>", "USP_Revenue_Insights_For_FXD_Order_Details_With_Filters")]
        [InlineData("revenueInsightsForEQC", "<time_quantum>M</time_quantum>", "USP_Revenue_Insights_For_EQC_Order_Details_With_Filters")]
        [InlineData("revenueInsightsForFunds", "<asset>A1</asset>", "USP_Revenue_Insights_For_Mutual_Funds_Order_Details_With_Filters")]
        [InlineData("revenueInsightsForDCI", "<ccyPair>EURUSD</ccyPair>", "USP_Revenue_Insights_For_DCI_Order_Details_With_Filters")]
        [InlineData("revenueInsightsForBonds", "<ccy>USD</ccy>", "USP_Revenue_Insights_For_Order_Details_With_Filters_Bonds")]
        public void RevenueInsights_PadTheWeeksOfTheMonth(string operation, string filter, string sql)
        {
            _b.Rows(sql.Split(' ')[0], Slots, "2,2,4,1,100,50,3,12");

            var (status, body) = Call(operation, filter + "<Index>WOM</Index>");

            Assert.True(status == 200, body);
            Assert.Equal(5, Count(body, "RFQCount"));
            Assert.Matches("RFQCount>0<.*RFQCount>4<.*RFQCount>0<", body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        // TOD pads the hours of the span asked (8AM - 8PM: twelve, labelled across noon), any other span all 24, in hour order.
        [Fact]
        public void RevenueInsights_TOD_PadsTheSpansHours()
        {
            _b.Rows("USP_Revenue_Insights_For_FXD_Order_Details_With_Filters", Slots.Replace("TimeOfTheDay:int", "TimeOfTheDay"), "9AM - 10AM,9,4,1,100,50,3,12");

            var (_, day) = Call("revenueInsightsForFXD", "<timeSpan>8am - 8pm</timeSpan><Index>TOD</Index>");
            var (_, all) = Call("revenueInsightsForFXD", "<timeSpan>ALL</timeSpan><Index>TOD</Index>");

            Assert.Equal(12, Count(day, "HourPart"));
            Assert.Matches("HourPart>8<.*HourPart>9<.*RFQCount>4<.*11AM - 12PM.*12PM - 1PM.*7PM - 8PM", day);
            Assert.Equal(24, Count(all, "HourPart"));
        }

        // DOM pads every day of the first row's month (28 in February 2025); an Index it doesn't know leaves the rows as they are.
        [Fact]
        public void RevenueInsights_DOM_PadsTheMonthsDays_OtherIndexLeavesTheRows()
        {
            _b.Rows("USP_Revenue_Insights_For_DCI_Order_Details_With_Filters", Slots.Replace("TimeOfTheDay:int", "TimeOfTheDay"), "2025-02-10,10,4,1,100,50,3,12");

            var (_, month) = Call("revenueInsightsForDCI", "<Index>DOM</Index>");
            var (_, other) = Call("revenueInsightsForDCI", "<Index>YEAR</Index>");

            Assert.Equal(28, Count(month, "HourPart"));
            Assert.Contains("01-Feb-2025", month);
            Assert.Contains("28-Feb-2025", month);
            Assert.Equal(1, Count(other, "HourPart"));
        }

        // The deals behind a slot: each product's procedure, its rows as that product's records.
        [Theory]
        [InlineData("getDealDetails", "<CcyPair>EURUSD</CcyPair>", "USP_Get_Revenue_Insights_Deals_Data @ccyPair=EURUSD", "Deal_No")]
        [InlineData("getDealDetailsAllInOne", "<productClass>FX</productClass>", "USP_Revenue_Insights_All_In_One_Customer_Deals_Data", "Deal_No")]
        [InlineData("getDealDetailsForFXD", "<CcyPair>EURUSD</CcyPair>", "USP_Get_Revenue_Insights_Deals_Data_FXD @dealPair=EURUSD", "Deal_No")]
        [InlineData("getDealDetailsForEQC", "<CcyPair>USD</CcyPair>", "USP_Revenue_Insights_Deals_Data_EQC @ccy=USD", "Deal_No")]
        [InlineData("getDealDetailsForFunds", "<asset>A1</asset>", "USP_Get_Revenue_Insights_Deals_Data_Mutual_Funds @asset=A1", "Deal_No")]
        [InlineData("getDealDetailsForDCI", "<ccyPair>EURUSD</ccyPair>", "USP_Revenue_Insights_For_DCI_Deals_Data", "OptionID")]
        [InlineData("getDealDetailsForBonds", "<ccy>USD</ccy>", "USP_Get_Revenue_Insights_Deals_Data_Bonds", "RFQIDBondsRFQ")]
        public void DealDetails_ReadTheProductsDeals(string operation, string filter, string sql, string member)
        {
            _b.Rows(sql.Split(' ')[0], member, "D42");

            var (status, body) = Call(operation, filter + "<timeline>WOM</timeline>");

            Assert.True(status == 200, body);
            Assert.Contains(member + ">D42<", body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        // A TOD deal query sends the hour the span starts at, as two digits.
        [Fact]
        public void DealDetails_TOD_SendsTheSpansStartHour()
        {
            Call("getDealDetailsForFXD", "<timeline>TOD</timeline><timespan>9AM - 10AM</timespan>");

            Assert.Contains("@timeline=TOD @timespan=09", _b.SqlOutput);
        }

        // The reads that hand one procedure's rows on: getAssetsForFunds, FinancialScorecard, getFXCashPieChart,
        // Get_PnLBySecurities_forCustomerPortfolio, Get_PnLByAssetClass_forCustomerPortfolio, Get_PnLBarChartData,
        // Get_PnLHoldingConcentration, getFXDDashBoardData, getFXDDashBoardDataLPWise, getLPRankData,
        // getRankAndTopperPerformance, getHistoricData, GetIssuerOverallData.
        [Theory]
        [InlineData("getAssetsForFunds", "", "USP_Get_Assets_For_Funds", "AssetName")]
        [InlineData("FinancialScorecard", "<start_date>2025-01-01</start_date>", "USP_Financial_Product_Distribution_Scorecard", "Product")]
        [InlineData("getFXCashPieChart", "<ccy_pair>EURUSD</ccy_pair>", "USP_Revenue_Insights_For_Order_Details_PieChart", "Product")]
        [InlineData("Get_PnLBySecurities_forCustomerPortfolio", "<customerID>7</customerID><portfolioName>P1</portfolioName>", "USP_Get_PnLBySecurities_forCustomerPortfolio @custid=7 @portfolio=P1", "Asset_Code")]
        [InlineData("Get_PnLByAssetClass_forCustomerPortfolio", "<customerID>7</customerID><portfolioName>P1</portfolioName>", "USP_Get_PnLByAssetClass_forCustomerPortfolio @custid=7 @portfolio=P1", "Asset_Class")]
        [InlineData("Get_PnLBarChartData", "<customerID>7</customerID><portfolioName>P1</portfolioName>", "USP_GetUnrealizedPnlPerc @CustomerID=7 @FacilityCode=P1", "FacDesc")]
        [InlineData("Get_PnLHoldingConcentration", "<customerID>7</customerID><portfolioName>P1</portfolioName>", "CustomerHolding_Portfolio_SPV @CustomerID=7 @Portfolio=P1", "CEHD_Stock_Code")]
        [InlineData("getFXDDashBoardData", "<Product>FXO</Product>", "usp_Get_FXD_DashBoard_Data @Product=FXO", "Issuer")]
        [InlineData("getFXDDashBoardDataLPWise", "<Product>FXO</Product><Issuer>LP1</Issuer><SolveFor>S</SolveFor>", "usp_Get_FXD_DashBoard_Data_LPWise @Issuer=LP1 @Product=FXO @SolveFor=S", "Issuer")]
        [InlineData("getLPRankData", "<Issuer>LP1</Issuer>", "usp_Get_FXD_Overall_LP_Ranking_Data @Issuer=LP1", "Issuer")]
        [InlineData("getRankAndTopperPerformance", "<Issuer>LP1</Issuer><Product>FXO</Product>", "usp_Get_FXD_Productwise_LP_Ranking_Data @Issuer=LP1 @Product=FXO", "Issuer")]
        [InlineData("getHistoricData", "<Issuer>LP1</Issuer><Product>FXO</Product>", "usp_Get_FXD_LP_DashBoard_Monthly_Data @Issuer=LP1 @Product=FXO", "Issuer")]
        [InlineData("GetIssuerOverallData", "<Issuer>LP1</Issuer>", "usp_Get_FXD_LP_Overall_Data @Issuer=LP1", "Issuer")]
        public void ProcedureReads_HandOnTheRows(string operation, string args, string sql, string member)
        {
            _b.Rows(sql.Split(' ')[0], member, "R42");

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(member + ">R42<", body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        // The product, issuer (active ones) and portfolio lists are read by SELECT from their tables.
        [Fact]
        public void TableReads_ListProductsActiveIssuersAndPortfolios()
        {
            _b.Rows("FXO_RFQ", "Product_Code,Product_Name", "FXO,FX Option");
            _b.Rows("Price_Provider", "PP_ID,PP_Code,PP_ActiveYN", "1,LP1,Y", "2,LP2,N");
            _b.Rows("PelroRio_TWRR_ByFacility", "Customer_ID,Facility_Code", "7,F1", "8,F2");

            var (_, products) = Call("getProductName", "");
            var (_, issuers) = Call("getIssuerName", "");
            var (_, portfolios) = Call("Get_customerPortfolio", "<customerID>7</customerID>");

            Assert.Contains("Product_Code>FXO<", products);
            Assert.Contains("PP_Code>LP1<", issuers);
            Assert.DoesNotContain("LP2", issuers);
            Assert.Contains("Facility_Code>F1<", portfolios);
            Assert.DoesNotContain("F2", portfolios);
        }

        // Currencies or pairs of an asset class pass through; with none, FX-like classes get the default pairs and
        // EQC/Bonds the default currencies.
        [Fact]
        public void CurrencyAndCurrencyPairs_DefaultsWhenTheProcedureHasNone()
        {
            _b.Rows("USP_Get_Revenue_Insights_Currencies_Or_Currency_Pairs", "AssetClass,Currency,CurrencyPair");

            var (_, fx) = Call("getCurrencyAndCurrencyPairs", "<asset_class>FXD</asset_class>");
            var (_, eqc) = Call("getCurrencyAndCurrencyPairs", "<asset_class>EQC</asset_class>");
            _b.Rows("USP_Get_Revenue_Insights_Currencies_Or_Currency_Pairs", "AssetClass,Currency,CurrencyPair", "FX,,NZD - USD");
            var (_, read) = Call("getCurrencyAndCurrencyPairs", "<asset_class>FX</asset_class>");

            Assert.Equal(6, Count(fx, "CurrencyPair"));
            Assert.Contains("CurrencyPair>USD - SGD<", fx);
            Assert.Contains("Currency>CHF<", eqc);
            Assert.Equal(1, Count(read, "CurrencyPair"));
            Assert.Contains("NZD - USD", read);
        }

        // The revenue plot comes back as the table's XML with its schema.
        [Fact]
        public void RevenuePlotData_IsTheTablesXmlWithSchema()
        {
            _b.Rows("USP_Get_Revenue_Plot", "Month,Revenue:decimal", "Jan,12.5");

            var (status, body) = Call("getRevenuePlotData", "");

            Assert.True(status == 200, body);
            Assert.Contains("xs:schema", body);
            Assert.Matches("Revenue(&gt;|>)12.5", body);
        }

        // Growth of capital: one row a period from the customer's first date, its amounts, a monthly label, and 251's
        // rates asked for the customer (all portfolios) from the first date; a customer with no history is a fault.
        [Fact]
        public void PnLGrowthOfCapital_BuildsEachPeriodWithTheRatesOf251()
        {
            _b.Rows("PelroRio_TWRR_ByFacility", "Customer_ID,Date", "7,2025-01-01");
            _b.Rows("usp_Get_customer_pnl_by_frequency", "FromDate,ToDate,Invested:decimal,InvestedCumulative:decimal,PnL:decimal,PnlCumulative:decimal,MTM_Current:decimal,DaysCount:int,Facility_Code,Asset_Code",
                "2025-02-01,2025-02-28,100,1100,5,15,1115,28,F1,A1");

            var (status, body) = Call("Get_PnLGrowthOfCapital", "<customerID>7</customerID><facilityCode>ALL</facilityCode><assetCode></assetCode><frequency>Monthly</frequency><count>3</count>");
            var (_, none) = Call("Get_PnLGrowthOfCapital", "<customerID>9</customerID><facilityCode>ALL</facilityCode><assetCode></assetCode><frequency>Monthly</frequency><count>3</count>");

            Assert.True(status == 200, body);
            Assert.Contains("Date>Feb '25<", body);
            Assert.Contains("AUM>1115<", body);
            Assert.Contains("Total_Invested>1100<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Get_customer_pnl_by_frequency @CustomerID=7 @FacilityCode=ALL @AssetCode= @frequency=Monthly @count=3", sql);
            Assert.Contains("USP_Get_NewCallingConvention_TWRRMWR_Customer @customerid=7", sql);
            Assert.Contains("s:Fault", none);
        }

        // A procedure that fails reaches the caller as a fault.
        [Fact]
        public void AFailingProcedure_IsAFault()
        {
            _b.Rows("usp_Get_FXD_LP_Overall_Data", "Id:int", "x");

            var (_, body) = Call("GetIssuerOverallData", "<Issuer>LP1</Issuer>");

            Assert.Contains("s:Fault", body);
        }
    }
}
