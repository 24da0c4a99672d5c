using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>058_PelroRioServicesCustAllocSimulat: the customer allocation simulation service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustAllocSimTests
    {
        private const string Part = "058_PelroRioServicesCustAllocSimulat";
        private readonly BackEndFixture _b;

        public CustAllocSimTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Send(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "CustAllocSim"), "ICustAllocSim", operation, body);
            return ((int)status, answer);
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = Send(operation, body);
            Assert.True(200 == status, answer);
            return answer;
        }

        // The report folder (Get_Configvalue answers it for both the RDLC and the report path) with the given definitions.
        private string ReportFolder(params string[] definitions)
        {
            string folder = Path.Combine(_b.DataFolder, "rep-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string definition in definitions) File.WriteAllText(Path.Combine(folder, definition + ".rdlc"), "<Report/>");
            _b.Rows("Get_Configvalue", "Value", folder);
            return folder;
        }

        private static string Report(string path)
        {
            return File.ReadAllText(path).Replace("\r", "");
        }

        [Fact]
        public void GenerateKYCReport_RendersTheCustomersLatestFeedback()
        {
            string folder = ReportFolder("Risk Assessment");
            _b.Rows("GetCustomerNameFromId", "Name", "Jane Roe");
            _b.Rows("Get_LatestFeedbackID", "Id", "F9");
            _b.Rows("Get_KYCFeedbackdetails", "Question,Answer", "Horizon,5y");

            string body = Call("GenerateKYCReport", "<sUserId>u1</sUserId><sEntityId>5</sEntityId><sCustomerId>11</sCustomerId>");

            string path = Assert.Single(Directory.GetFiles(folder, "11_RiskProfileReport_*.pdf"));
            Assert.Contains(path, body);

            Assert.Contains("CustomerName=Jane Roe\nDataSet DataSet1\nQuestion\tAnswer\nHorizon\t5y\n", Report(path));
            Assert.Contains("EXEC Get_KYCFeedbackdetails @FeedbackID=F9", _b.SqlOutput);
        }

        private const string Customer = "<sCustomerId>11</sCustomerId><sUserId>u1</sUserId>";
        private const string Cash = "<CustId>11</CustId><Portfolio>SMF</Portfolio><AccountNo>A1</AccountNo><Currency>SGD</Currency>";
        private const string CashSql = "@CustomerID=11 @Facility_Type=SMF @Account_Number=A1 @settlCcy=SGD";

        // The figures that pass their arguments to one database function and answer its value: GetUpcomingPaymentsCount,
        // GetLatestOrderCount, GetInvestedHoldings, GetFreeCash, GetLTVSummary, GetRiskRating, GetSalesCharge, GetClientInsertMode,
        // GetSettlementDays, GetRepoIntAfterTax, GetLastCouponDate, GetInvestmentObjective, GetBenchmarkId, Getproposalportfoliodetails,
        // GetAvailableCash, GetCashReceivable, GetCashPayable, GetPortfolioName, GetAccountNumber, GetCashBalanceQty, GetExchangeRate,
        // GetLoadCharge, GetProductNoteMasterId (a procedure's first cell), and the repo figures GetAccruedInterest (the nominal without
        // thousands separators), GetLendingAmountDummy, GetBankPnL, GetRepoIntBeforeTax, GetResaleSettlementAmount, GetMarketValuePledged.
        [Theory]
        [InlineData("GetUpcomingPaymentsCount", Customer, "Get_Client_Upcoming_Payments_Count", "@CustomerId=11")]
        [InlineData("GetLatestOrderCount", Customer, "Get_Client_Latest_Order_Count", "@CustomerId=11")]
        [InlineData("GetInvestedHoldings", Customer, "Get_Client_Invested_Holdings", "@CustomerId=11")]
        [InlineData("GetFreeCash", Customer, "Get_Client_Free_Cash", "@CustomerId=11")]
        [InlineData("GetLTVSummary", Customer, "Get_ACB_Value", "@CustomerId=11")]
        [InlineData("GetRiskRating", Customer, "Get_Client_Risk_Rating_Profile", "@CustID=11")]
        [InlineData("GetSalesCharge", "<Currency>USD</Currency><Direction>B</Direction>", "GetSalesChargeForFunds", "@Currency=USD @Direction=B")]
        [InlineData("GetClientInsertMode", "<sCustomerId>11</sCustomerId>", "GetClientInsertMode", "@CustomerId=11")]
        [InlineData("GetSettlementDays", "<sSettlementType>T2</sSettlementType>", "GetTenorDaysForRepo", "@SettlementType=T2")]
        [InlineData("GetRepoIntAfterTax", "<sRepoIntBeforeTax>100</sRepoIntBeforeTax><sWithHoldingTax>15</sWithHoldingTax>", "GetRepoIntAfterTax", "@RepoIntBeforeTax=100 @WithHoldingTax=15")]
        [InlineData("GetLastCouponDate", "<sNoteMasterId>7</sNoteMasterId><sPurchaseDate>01-Mar-2026</sPurchaseDate>", "Get_Coupon_Start_date", "@Tradedate=01-Mar-2026 @nmid=7")]
        [InlineData("GetInvestmentObjective", "<sCustomerId>11</sCustomerId><sFacilityCode>F1</sFacilityCode>", "Get_InvestmentObjective", "@CustomerId=11 @FacilityCode=F1")]
        [InlineData("GetBenchmarkId", "<Benchmark_Misc1>M</Benchmark_Misc1><Benchmark_Name>B1</Benchmark_Name>", "GET_BENCHMARKID", "@Benchmark_Misc1=M @Benchmark_Name=B1")]
        [InlineData("Getproposalportfoliodetails", "<CustomerID>11</CustomerID>", "GetCustPortfolioObjective", "@CustomerID=11")]
        [InlineData("GetAvailableCash", Cash, "Get_External_Available_Balance", CashSql)]
        [InlineData("GetCashReceivable", Cash, "Get_Cash_Receivable_Balance", CashSql)]
        [InlineData("GetCashPayable", Cash, "Get_Cash_Payable_Balance", CashSql)]
        [InlineData("GetPortfolioName", "<CustId>11</CustId><Currency>SGD</Currency>", "Get_Portfolio_Name_Interface", "@CustomerId=11 @currency=SGD")]
        [InlineData("GetAccountNumber", "<CustId>11</CustId><Currency>SGD</Currency><portfolio>P1</portfolio>", "Get_Account_Number_Interface", "@CustomerId=11 @currency=SGD @portfolio=P1")]
        [InlineData("GetCashBalanceQty", "<strFacilityCode>F1</strFacilityCode><strSecCode>S1</strSecCode>", "Get_Cash_Balance_Qty", "@FacilityCode=F1 @FundCode=S1")]
        [InlineData("GetExchangeRate", "<sCurrency>USD</sCurrency><intEntityId>5</intEntityId>", "CalculateExchangeRate", "@Currency=USD @EntityId=5")]
        [InlineData("GetLoadCharge", "<sFundCode>F1</sFundCode><sTransactionCode>SW</sTransactionCode><sToFundCode>F2</sToFundCode><sTemplateCode>T1</sTemplateCode>", "GetLoadCharge", "@FundCode=F1 @TransactionCode=SW @ToFundCode=F2 @TemplateCode=T1")]
        [InlineData("GetProductNoteMasterId", "<Ticker>DBS</Ticker>", "USPGetProductNoteMasterId", "@Ticker=DBS")]
        [InlineData("GetAccruedInterest", "<sBondDayCountConvention>ACT/365</sBondDayCountConvention><sCoupon>4</sCoupon><sLastCouponDate>01-Mar-2026</sLastCouponDate><sPurchaseSettlementDate>05-Mar-2026</sPurchaseSettlementDate><sNominal>1,250,000</sNominal>", "Get_AccruedInt_Repo", "@PayDayConvention=ACT/365 @CouponRate=4 @LastCouponDate=01-Mar-2026 @SettlementDate=05-Mar-2026 @Nominal=1250000")]
        [InlineData("GetLendingAmountDummy", "<sHaircut>10</sHaircut><sMarketValuePledged>1000</sMarketValuePledged>", "GetLendingAmountDummyRevRepo", "@InitialMargin_Haircut=10 @MktValue_Pledged=1000")]
        [InlineData("GetBankPnL", "<sLendingAmountDummy>900</sLendingAmountDummy><sSpread>0.25</sSpread><sDepositTenor>30</sDepositTenor>", "GetBankPLRevRepo", "@LendingAmountDummy=900 @Spread=0.25 @Tenor=30")]
        [InlineData("GetRepoIntBeforeTax", "<sDayCountConvention>ACT/365</sDayCountConvention><sRevRepoRate>3.5</sRevRepoRate><sDepositTenor>30</sDepositTenor><sHaircut>10</sHaircut><sLendingAmountDummy>900</sLendingAmountDummy>", "Get_RepoInterest_Repo", "@PayDayConvention=ACT/365 @RepoRate=3.5 @tenor=30 @Haircut=10 @PurchasePrice=900")]
        [InlineData("GetResaleSettlementAmount", "<sLendingAmount>900</sLendingAmount><sRepoInterestAfterTax>2</sRepoInterestAfterTax><sBankPL>1</sBankPL>", "GetResaleSettlAmount", "@LendingAmount=900 @RepoInterestAfterTax=2 @BankPL=1")]
        [InlineData("GetMarketValuePledged", "<sAccruedInterest>5</sAccruedInterest><sNominal>1000</sNominal><sCleanMarketPrice>99.5</sCleanMarketPrice>", "ucp_mktvalue_repo", "@accruedint=5 @availableamt=1000 @mktprice=99.5")]
        public void Figures_AnswerTheirFunctionsValue(string operation, string body, string function, string sql)
        {
            _b.Rows(function, "Value", "42.5");

            Assert.Contains("<" + operation + "Result>42.5</" + operation + "Result>", Call(operation, body));
            Assert.Contains(sql, _b.SqlOutput);
        }

        // GetTemplateCode answers the code of the template's row, else nothing; GetDealerId the first dealer's id of that name.
        [Fact]
        public void TableLookUps_AnswerTheRowsFirstCell()
        {
            _b.Rows("Template_Master", "TEMPLATE_CODE,template_id", "T-A,1", "T-B,2");
            _b.Rows("DealerDetails", "DealerId,DealerName", "D7,Ann");

            Assert.Contains(">T-B</GetTemplateCodeResult>", Call("GetTemplateCode", "<sTemplateId>2</sTemplateId>"));
            Assert.DoesNotContain("T-", Call("GetTemplateCode", "<sTemplateId>3</sTemplateId>"));
            Assert.Contains(">D7</GetDealerIdResult>", Call("GetDealerId", "<strDealerName> Ann </strDealerName>"));
            Assert.Contains("@strDealerName=Ann", _b.SqlOutput);
        }

        // A period other than ALL starts on the first of this month; ALL on 01-Jan-1900 (GetOverallPnL, GetTotalDrawingLimit,
        // GetFXVolume and GetLatestDocumentsCount share the rule).
        [Fact]
        public void GetOverallPnL_ReadsThePeriodsRealizedAndUnrealizedPnL()
        {
            _b.Rows("USP_Get_Realized_Unrealized_PnL", "PnL", "-12.5");
            string today = DateTime.Today.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
            string first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);

            Assert.Contains(">-12.5<", Call("GetOverallPnL", "<sCustomerId>11</sCustomerId><sDateType>MTD</sDateType><sUserId>u1</sUserId>"));
            Assert.Contains("@CustomerID=11 @FromDate=" + first + " @ToDate=" + today + " @Mode=MTD", _b.SqlOutput);

            Call("GetFXVolume", "<sCustomerId>11</sCustomerId><sDateType>ALL</sDateType><sUserId>u1</sUserId>");
            Assert.Contains("@CustomerId=11 @FromDate=01-Jan-1900 @ToDate=" + today + " @Mode=ALL", _b.SqlOutput);
        }

        [Fact]
        public void GetCashBalances_ReadsAvailablePayableAndReceivableAndABlankAvailableIsZero()
        {
            _b.Rows("Get_Cash_Payable_Balance", "Value", "30");
            _b.Rows("Get_Cash_Receivable_Balance", "Value", "45");
            string body = "<sCustomerId>11</sCustomerId><sAccountNo>A1</sAccountNo><sFacilityType>SMF</sFacilityType><sCurrency>SGD</sCurrency><sAccountType>CASA</sAccountType>";

            string answer = Call("GetCashBalances", body);

            Assert.Contains("Available>0<", answer);
            Assert.Contains("Payable>30<", answer);
            Assert.Contains("Receivable>45<", answer);
            Assert.Contains("@CustomerID=11 @AccountType=CASA @AccountNo=A1", _b.SqlOutput);
            Assert.Contains("@CustomerID=11 @Facility_Type=SMF @Account_Number=A1 @settlCcy=SGD", _b.SqlOutput);

            _b.Rows("Get_Cash_available_Balalnce", "Value", "99");
            Assert.Contains("Available>99<", Call("GetCashBalances", body));
            Assert.Contains(">99<", Call("GetAvailableBalance", "<sCustomerId>11</sCustomerId><sAccountType>CASA</sAccountType><sAccountNo>A1</sAccountNo>"));
        }

        [Fact]
        public void GetUDFDefaultValues_TakesEachFieldsValueByName()
        {
            _b.Rows("GetUDFDefaultValuesRepo", "Field_Name,Value", "DayCountConvention,ACT/365", "Tenor,30", "InitialMargin_Haircut,10", "RepoRate,3.5",
                "SettlementType,T2", "Spread,0.25", "Withholdingtax,15");

            string answer = Call("GetUDFDefaultValues", "");

            Assert.Contains("DayCountConvention>ACT/365<", answer);
            Assert.Contains("DepositTenor>30<", answer);
            Assert.Contains("Haircut>10<", answer);
            Assert.Contains("MarketRevRepoRate>3.5<", answer);
            Assert.Contains("SettlementType>T2<", answer);
            Assert.Contains("UpfrontSpread>0.25<", answer);
            Assert.Contains("Withholdingtax>15<", answer);
        }

        [Fact]
        public void GetNMDependantFieldsRepo_TakesTheNoteMastersFirstRowOrNothing()
        {
            _b.Rows("GetNMDependantFieldsRepo", "CleanMarketPrice,CouponRate,BondDayCountConv", "99.5,4.25,30/360", "1,2,3");

            string answer = Call("GetNMDependantFieldsRepo", "<sNoteMasterId>7</sNoteMasterId>");

            Assert.Contains("BondDayCountConv>30/360<", answer);
            Assert.Contains("CleanMarketPrice>99.5<", answer);
            Assert.Contains("CouponRate>4.25<", answer);
            Assert.Contains("EXEC GetNMDependantFieldsRepo @NoteMasterId=7", _b.SqlOutput);

            _b.Rows("GetNMDependantFieldsRepo", "CleanMarketPrice,CouponRate,BondDayCountConv");
            Assert.DoesNotContain("CouponRate>", Call("GetNMDependantFieldsRepo", "<sNoteMasterId>7</sNoteMasterId>"));
        }

        [Fact]
        public void GetRebalancingStrategiesData_MapsTheRowsAndTheInputStringOfTheSecondSet()
        {
            _b.Rows("USPGetInputStringForStrategies", "StockCode,InitialValue,RebalancingAmount", "DBS,100,-20");
            _b.Rows("USPGetInputStringForStrategies.2", "Input", "DBS:-20");

            string answer = Call("GetRebalancingStrategiesData", "<CustomerId>11</CustomerId><Portfolio>P1</Portfolio><RecordDate>01-Mar-2026</RecordDate>");

            Assert.Contains("InputString>DBS:-20<", answer);
            Assert.Contains("StockCode>DBS<", answer);
            Assert.Contains("RebalancingAmount>-20<", answer);
            Assert.Contains("@CustomerId=11 @Portfolio=P1 @RecordDate=01-Mar-2026", _b.SqlOutput);

            // One result set only: no strategies.
            File.Delete(Path.Combine(_b.DataFolder, "USPGetInputStringForStrategies.2.csv"));
            Assert.DoesNotContain("StockCode", Call("GetRebalancingStrategiesData", "<CustomerId>11</CustomerId><Portfolio>P1</Portfolio><RecordDate>01-Mar-2026</RecordDate>"));
        }

        // The reports of one procedure's rows, its dates shown as dd-MMM-yyyy where the report reformats them.
        [Theory]
        [InlineData("GenerateUpcomingEventsReport", "Upcoming Events", "UpcomingEventsReport", "USP_Get_UpcomingEventDetails", "Event,Event_Date", "Coupon,2026-03-02", "Coupon\t2026-03-02", "@Customer_Id=11 @FromDate=01-Jan-1900")]
        [InlineData("GenerateDocumentHistoryReport", "Document History", "DocumentHistoryReport", "Document_history_by_product_PDF", "Date,Event", "2026-03-02,Matured", "02-Mar-2026\t\tMatured", "@CustomerID=11 @DateFilter=ALL @FromDate=01-Jan-1900")]
        [InlineData("GeneratePaymentHistoryReport", "Payment History", "PaymentHistoryReport", "Payment_history_by_product_PDF", "Date,Event,Amount_Qty", "2026-03-02,Coupon,250", "02-Mar-2026\tCoupon\t\t250", "@CustomerID=11 @DateFilter=ALL @FromDate=01-Jan-1900")]
        public void ProcedureReports_RenderTheRowsForTheCustomer(string operation, string definition, string prefix, string procedure, string header, string row, string text, string sql)
        {
            string folder = ReportFolder(definition);
            _b.Rows("GetCustomerNameFromId", "Name", "Jane Roe");
            _b.Rows(procedure, header, row);

            string body = Call(operation, "<sUserId>u1</sUserId><sEntityId>5</sEntityId><sCustomerId>11</sCustomerId><sDateType>ALL</sDateType>");

            string path = Assert.Single(Directory.GetFiles(folder, "11_" + prefix + "_*.pdf"));
            Assert.Contains(path, body);
            Assert.Contains("CustomerName=Jane Roe\nDataSet DataSet1\n", Report(path));
            Assert.Contains(text, Report(path));
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void GenerateFXVolumeReport_RendersTheCashStructureAndOTCTradeSummaries()
        {
            string folder = ReportFolder("FX Volume");
            _b.Rows("USP_FXCashTradeSummaryData", "Underlying,Trade_Date,Contract_Amount", "EURUSD,2026-03-02,1000000");
            _b.Rows("USP_OTCTradeSummaryData", "Payoff,Trade_Date", "Swap,2026-03-03");

            Call("GenerateFXVolumeReport", "<sUserId>u1</sUserId><sEntityId>5</sEntityId><sCustomerId>11</sCustomerId>");

            string report = Report(Assert.Single(Directory.GetFiles(folder, "11_FXVolumnReport_*.pdf")));
            Assert.Contains("DataSet DataSet1\n", report);
            Assert.Contains("EURUSD", report);
            Assert.Contains("02-Mar-2026", report);
            Assert.Contains("DataSet DataSet2\n\nDataSet DataSet3\n", report);
            Assert.Contains("03-Mar-2026", report);
        }

        // A report's definition must be in the RDLC folder.
        [Fact]
        public void GenerateKYCReport_WithoutItsDefinitionFails()
        {
            ReportFolder();

            Assert.Equal(500, Send("GenerateKYCReport", "<sUserId>u1</sUserId><sEntityId>5</sEntityId><sCustomerId>11</sCustomerId>").Status);
        }

        // Each parameter's name is checked before the function is called; the first entry names the database.
        [Fact]
        public void ExecGenericScalarFunction_CallsTheFunctionWithTheNamedParameters()
        {
            _b.Rows("fn_Rate", "Value", "1.35");
            const string Parameters = "<ParamList xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\"><a:DC_GenericDataContract><a:Param1>RATES</a:Param1></a:DC_GenericDataContract>"
                + "<a:DC_GenericDataContract><a:Param1>@Ccy</a:Param1><a:Param2>SGD</a:Param2></a:DC_GenericDataContract>{0}</ParamList>";

            Assert.Contains(">1.35<", Call("ExecGenericScalarFunction", "<FunctionName>fn_Rate</FunctionName>" + string.Format(Parameters, "")));
            Assert.Contains("SELECT DBO.[fn_Rate] (@Ccy)", _b.SqlOutput);
            Assert.Contains("@Ccy=SGD", _b.SqlOutput);

            string bad = "<a:DC_GenericDataContract><a:Param1>@x); DROP TABLE t--</a:Param1><a:Param2>1</a:Param2></a:DC_GenericDataContract>";
            Assert.Equal(500, Send("ExecGenericScalarFunction", "<FunctionName>fn_Rate</FunctionName>" + string.Format(Parameters, bad)).Status);
        }

        private const string Report11 = "<sUserId>u1</sUserId><sEntityId>5</sEntityId><sCustomerId>11</sCustomerId>";

        // TWRR and MWRR are shown as percentages with two places (none as 0.00%); without its definition there is no report.
        [Fact]
        public void GenerateCustomerProfitLossReport_RendersTheStockPnLWithTheReturns()
        {
            string folder = ReportFolder("Profit and Loss");
            _b.Rows("GetCustomerNameFromId", "Name", "Jane Roe");
            _b.Rows("USP_StockPNL_Rpt", "Stock,Tran_Type,PnL", "AAA,S,120.5");
            _b.Rows("Get_TWRRMWRR", "Portfolio,TWRR,MWRR", "Growth,4.5,3.9");
            _b.Rows("Get_CustTWRRMWRR", "TWRR,MWRR", "1234.5,");

            Call("GenerateCustomerProfitLossReport", Report11);

            string report = Report(Assert.Single(Directory.GetFiles(folder, "11_ProfitLossReport_*.pdf")));
            Assert.Contains("TWRR=1,234.50%\nMWRR=0.00%\nCustomerName=Jane Roe\nDataSet DataSetRpt\n", report);
            Assert.Contains("120.5", report);
            Assert.Contains("DataSet DSTWRR\n", report);

            File.Delete(Path.Combine(folder, "Profit and Loss.rdlc"));
            Assert.Contains("<GenerateCustomerProfitLossReportResult></GenerateCustomerProfitLossReportResult>", Call("GenerateCustomerProfitLossReport", Report11));
        }

        [Fact]
        public void GenerateCollateralReport_ForACustomerWithoutGroupGivesNoReport()
        {
            string folder = ReportFolder("Credit Summary");

            Assert.Contains("<GenerateCollateralReportResult></GenerateCollateralReportResult>", Call("GenerateCollateralReport", Report11));
            Assert.Empty(Directory.GetFiles(folder, "*.pdf"));
            Assert.Contains("@CustID=11", _b.SqlOutput);
        }

        // The holdings of the customer's accounts, each product type's table; a type without holdings shows "No Data Found".
        [Fact]
        public void GenerateSPVReport_RendersTheHoldingsOfTheCustomersAccounts()
        {
            string folder = ReportFolder("Invested Holdings");
            _b.Rows("GetCIFfromCustomerID", "CIF", "CIF1");
            _b.Rows("GetAccountNosFromCIF_Portfolio", "AccountNo", "A1", "A2");

            Call("GenerateSPVReport", Report11);

            string report = Report(Assert.Single(Directory.GetFiles(folder, "11_CustomerHoldingsReport_*.pdf")));
            Assert.Contains("No Data Found", report);
            Assert.Contains("EXEC Holdings_CASA @I_Entity_ID=5 @I_CIFNumber=11 @custname=Test @accno=A1,A2", _b.SqlOutput);
        }

        // The combined report renders each report, then merges them by Aspose.Pdf, whose licence is read from the DocGen
        // setting AsposeLicenseFilePath: none is set here, so the merge fails after the reports are written.
        [Fact]
        public void GenerateCombinedReport_FailsAtTheLicenceOfTheMergeAfterTheReports()
        {
            string folder = ReportFolder("Invested Holdings", "FX Volume", "Document History", "Payment History", "Risk Assessment", "Upcoming Events");

            Assert.Equal(500, Send("GenerateCombinedReport", "<sCustomerId>11</sCustomerId><sDateType>ALL</sDateType><sUserId>u1</sUserId><sEntityId>5</sEntityId>").Status);

            Assert.Equal(6, Directory.GetFiles(folder, "11_*.pdf").Length);
            Assert.Empty(Directory.GetFiles(folder, "*CombinedReport*"));
        }

        // Deletes the customer's allocation of the plan and benchmark, then inserts each row, in one transaction.
        [Fact]
        public void DB_Save_Customer_Allocation_ReplacesTheCustomersAllocation()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            const string Row = "<a:Customer_Allocation><a:BM_Id>B1</a:BM_Id><a:Customer_Id>11</a:Customer_Id><a:PM_Id>P1</a:PM_Id><a:Template_Id>{0}</a:Template_Id></a:Customer_Allocation>";

            string answer = Call("DB_Save_Customer_Allocation", "<I_udtCustomer_Allocation xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\">"
                + string.Format(Row, "T1") + string.Format(Row, "T2") + "</I_udtCustomer_Allocation>");

            Assert.Contains(">true<", answer);
            string sql = _b.SqlOutput;
            Assert.Contains("Where Customer_Id=@Customer_Id", sql);
            Assert.Contains("@Customer_Id=11 @PM_Id=P1 @BM_Id=B1", sql);
            Assert.Contains("@Template_Id=T1", sql);
            Assert.Contains("@Template_Id=T2", sql);
        }

        [Fact]
        public void GetClientwisePortfolioHoldings_WithoutHeaderOrBodyFails()
        {
            string answer = Call("GetClientwisePortfolioHoldings", "<objRequest/>");

            Assert.Contains("Status>Fail<", answer);
            Assert.Contains("Code>0001<", answer);
            Assert.Contains("Empty Request Body/ Header", answer);

            // A header without its entity code fails 028's header check.
            Assert.Contains("Code>1001<", Call("GetClientwisePortfolioHoldings", Holdings("")));
        }

        private static string Holdings(string entityCode)
        {
            return "<objRequest xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\"><a:PelroRioRequestHeader xmlns:b=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Authentication\">"
                + "<b:EntityCode>" + entityCode + "</b:EntityCode><b:EntityId>5</b:EntityId><b:ExternalRequestId>R1</b:ExternalRequestId><b:LoginId>u1</b:LoginId><b:SourceSystem>S</b:SourceSystem>"
                + "</a:PelroRioRequestHeader><a:RequestBody><a:CIFNumber>CIF1</a:CIFNumber><a:Category>EQ</a:Category></a:RequestBody></objRequest>";
        }

        // The CIF's portfolios with their assets (by the login's home entity): AUM and P&L summed, a blank as 0; none: no holdings.
        [Fact]
        public void GetClientwisePortfolioHoldings_SumsTheCustomersPortfolios()
        {
            _b.Rows("UCP_Get_Customer_Id_from_cif", "Value", "11");
            Assert.Contains("Code>0005<", Call("GetClientwisePortfolioHoldings", Holdings("SG")));

            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "8,Singapore,SG,u1,H,Dealer,g1");
            _b.Rows("CustomerHolding_Portfolio_client", "CEHDF_Facility_Code,Risk_Profile,PortfolioNameWithoutIO,Holdings,RiskRating", "F1,Growth,Core,1000.5,R3", "F2,Income,Safe,,R3");
            _b.Rows("USP_Fill_CustomerHolding_Portfolio_By_Portfolio_Mode", "Code,UnRealizedPnL", "DBS,10.25", "UOB,");

            string answer = Call("GetClientwisePortfolioHoldings", Holdings("SG"));

            Assert.Contains("Status>Succeed<", answer);
            Assert.Matches("CRR>R3<.*TotalAUM>1000.5<.*TotalPnL>20.5<", answer);
            Assert.Contains("EXEC USP_Fill_CustomerHolding_Portfolio_By_Portfolio_Mode @CustomerID=11 @Portfolio_Name=F2 @Category=EQ @EntityId=8", _b.SqlOutput);
        }

        // The lists that pass their arguments to one procedure or table function and map its rows onto a contract: GetFacilityType,
        // GetRMList, GetSchemeProductFromTemplate, GetFundDetails, GetSchemeProduct, GetBondNames, GetTACategoryData,
        // GetTargetAllocationAllCustomers.
        [Theory]
        [InlineData("GetTACategoryData", "<CustomerId>11</CustomerId><Portfolio>P1</Portfolio><BenchmarkId>3</BenchmarkId>", "TargetAllocationByCustomer", "SCHEME_NAME,TEMPLATE_NAME", "Equity,Shares", "SCHEME_NAME>Equity<", "@CustomerId=11 @Portfolio=P1 @BenchmarkId=3")]
        [InlineData("GetTargetAllocationAllCustomers", "<Benchmark>B1</Benchmark><InvestmentObjective>Growth</InvestmentObjective><EntityId>5</EntityId>", "TargetAllocationByPortfolio", "Scheme_Name,BA_Allocation", "Equity,60", "BA_Allocation>60<", "@EntityId=5 @Benchmark=B1 @InvestmentObjective=Growth")]
        [InlineData("GetFacilityType", "<CustomerId>11</CustomerId>", "USP_Get_Facility_Type", "FacDesc,LD_ID", "Margin,7", "LD_ID>7<", "@CustomerId=11")]
        [InlineData("GetRMList", "<sUserId>u1</sUserId><sEntityId>5</sEntityId>", "Get_RMForUser", "Dealing_RM", "Ann", "Dealing_RM>Ann<", "@I_UserID=u1 @I_EntityID=5")]
        [InlineData("GetSchemeProductFromTemplate", "<TemplateCode>UT</TemplateCode>", "USPGetSchemeProductFromTemplate", "Param1,Param2", "S1,Fund A", "Param2>Fund A<", "@TemplateCode=UT")]
        [InlineData("GetFundDetails", "<NoteMasterId>7</NoteMasterId>", "USPGetFundDetails", "Param1,Param2", "F1,USD", "Param2>USD<", "@NoteMasterId=7")]
        [InlineData("GetSchemeProduct", "<sProductCode>P1</sProductCode>", "GetSchemeProduct", "SchemeAlias,ProductId", "Alias,9", "ProductId>9<", "@ProductCode=P1")]
        [InlineData("GetBondNames", "", "GetBondNames", "Product_Name,Currency,Note_Master_ID", "Bond A,SGD,7", "Product_Name>Bond A<", "GetBondNames")]
        public void Lists_MapTheRowsOntoTheirContract(string operation, string body, string source, string header, string row, string expected, string sql)
        {
            _b.Rows(source, header, row);

            Assert.Contains(expected, Call(operation, body));
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void GetSIPTradeDetails_AnswersTheTradesRowsAsXmlOrNothing()
        {
            Assert.Contains("<GetSIPTradeDetailsResult></GetSIPTradeDetailsResult>", Call("GetSIPTradeDetails", "<TradeRef>42</TradeRef>"));

            _b.Rows("USPGetSIPTradeDetails", "Fund,Units", "Fund A,12.5");
            string answer = Call("GetSIPTradeDetails", "<TradeRef>42</TradeRef>");
            Assert.Contains("&lt;Fund&gt;Fund A&lt;/Fund&gt;", answer);
            Assert.Contains("&lt;Units&gt;12.5&lt;/Units&gt;", answer);
            Assert.Contains("EXEC USPGetSIPTradeDetails @TradeRef=42", _b.SqlOutput);
        }

        // The first entry names the database; the others are the procedure's parameters.
        [Fact]
        public void ExecGenericStoredProcedure_CallsTheProcedureWithTheParametersAndMapsItsRows()
        {
            _b.Rows("USP_Any", "Param1,Param2", "X,Y");

            string answer = Call("ExecGenericStoredProcedure", "<StoredProcedureName>USP_Any</StoredProcedureName><ParamList xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\">"
                + "<a:DC_GenericDataContract><a:Param1>DEFINITION</a:Param1></a:DC_GenericDataContract><a:DC_GenericDataContract><a:Param1>@Id</a:Param1><a:Param2>7</a:Param2></a:DC_GenericDataContract></ParamList>");

            Assert.Contains("Param2>Y<", answer);
            Assert.Contains("EXEC USP_Any @Id=7", _b.SqlOutput);
        }

        // The reads that answer one procedure's rows as XML with its schema: GetEquitiesOrderDetails, GetValueFromTable.
        [Theory]
        [InlineData("GetEquitiesOrderDetails", "<LadderId>L1</LadderId>", "USPGetEquitiesOrderDetails", "@LadderId=L1")]
        [InlineData("GetValueFromTable", "<ColumnList>Code</ColumnList><Schema>dbo</Schema><Database>Common</Database><Table>T</Table><WhereClause>1=1</WhereClause>",
            "USPGetValueFromTableGeneric", "@ColumnList=Code @Schema=dbo @Database=Common @Table=T @WhereClause=1=1")]
        public void XmlReads_AnswerTheRowsWithTheirSchema(string operation, string body, string procedure, string sql)
        {
            _b.Rows(procedure, "Code,Qty", "DBS,100");

            string answer = Call(operation, body);

            Assert.Contains("xs:schema", answer);
            Assert.Contains("&lt;Code&gt;DBS&lt;/Code&gt;", answer);
            Assert.Contains("EXEC " + procedure + " " + sql, _b.SqlOutput);
        }

        private static string Deal(string fxRate, string altAmount)
        {
            return "<Amount>1000</Amount><OrderNo>RO1</OrderNo><I_strLogin>u1</I_strLogin><Counterparty>Bank A</Counterparty><AccIntrst>5</AccIntrst><SettleAMt>1000</SettleAMt>"
                + "<ExecutionTime>10:00</ExecutionTime><YTM>4.1</YTM><FXRate>" + fxRate + "</FXRate><SettlAmtInAltCcy>" + altAmount + "</SettlAmtInAltCcy><settlementDate>2026-03-04</settlementDate>"
                + "<TradeDate>2026-03-02</TradeDate><rebate>0</rebate><reofferPrice>100</reofferPrice><ExecOrderID>E1</ExecOrderID><NoOfShares>10</NoOfShares>";
        }

        // The deal is multiplied (M) where the settlement in the other currency is the larger at a rate above 1 or the smaller at a
        // rate below 1, else divided (D); an error message of the procedure fails the call.
        [Fact]
        public void CreateManualCounterpartyDeal_BooksTheDealWithItsFXType()
        {
            _b.Rows("USPGenerateIPOMarketDealFunds", "ErrorMessage,DealID", ",D9");

            Assert.Contains(">D9<", Call("CreateManualCounterpartyDeal", Deal("1.35", "1350")));
            string sql = _b.SqlOutput;
            Assert.Contains("@RO_ID=RO1 @filled_By=u1", sql);
            Assert.Contains("<SettlementDate>04-Mar-2026</SettlementDate><TradeDate>02-Mar-2026</TradeDate>", sql);
            Assert.Contains("<FXType>M</FXType>", sql);

            Call("CreateManualCounterpartyDeal", Deal("0.9", "1350"));
            Assert.Contains("<FXType>D</FXType>", _b.SqlOutput);

            _b.Rows("USPGenerateIPOMarketDealFunds", "ErrorMessage,DealID", "Order filled,");
            Assert.Equal(500, Send("CreateManualCounterpartyDeal", Deal("1.35", "1350")).Status);
        }

        // The statement from the first of the period (ALL: 01-Jan-1900) to today, by 069's statement service: the transactions
        // carry their running balance from the opening balance.
        [Fact]
        public void GenerateCustomerStatement_RendersTheTransactionsWithTheirRunningBalance()
        {
            string folder = ReportFolder("Account Statement");
            _b.Rows("GetCustomerNameFromId", "Name", "Jane Roe");
            _b.Rows("CustomerDetails_misc", "CustomerID,CustomerName,AccountNo,SICurrency", "11,ACC1 Jane,ACC1,SGD");
            _b.Rows("Get_Transaction_Data_ForClientStatement_45", "CustomerID,Customer_Cash_AC_Number,Facility_Code,Facility_Name,Note_product_Name,Amount_in_A_C_ccy,Ccy1", "11,ACC1,SMF,Margin,Buy DBS,200,SGD");
            _b.Rows("Get_Transaction_Data_ForClientStatement_45.2", "Customer_Cash_AC_Number,Ccy1,CustomerID", "ACC1,SGD,11");
            _b.Rows("USP_GetBalances", "Opening_Balance,Customer_ID,CEHDC_Account_No,Facility_Type", "1000,11,ACC1,SMF");
            _b.Rows("USP_GetBalances.2", "Closing", "1150");
            _b.Rows("USP_GetBalances.3", "Ledger", "1100");

            Call("GenerateCustomerStatement", Report11 + "<sDateType>ALL</sDateType>");

            string report = Report(Assert.Single(Directory.GetFiles(folder, "11_AccountStatementReport_*.pdf")));
            Assert.Contains("From=01-Jan-1900\nTo=" + DateTime.Today.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) + "\n", report);
            Assert.Contains("CustomerName=Jane Roe\n", report);
            Assert.Matches("Buy DBS\t+200\t.*\t1200\\b", report);
        }

        // The RM's clients: AUM and P&L, portfolios and assets, one result set each; without all three, none.
        [Fact]
        public void GetRMwiseClientHoldings_MapsTheThreeResultSets()
        {
            _b.Rows("USP_RMWiseClientHoldingDetails", "CustomerId,TotalAUM", "11,5000");
            _b.Rows("USP_RMWiseClientHoldingDetails.2", "CustomerId,portfolioName", "11,Growth");
            _b.Rows("USP_RMWiseClientHoldingDetails.3", "CustomerId,Code", "11,DBS");

            string answer = Call("GetRMwiseClientHoldings", "<sRM>RM1</sRM><sEntityId>5</sEntityId>");

            Assert.Contains("TotalAUM>5000<", answer);
            Assert.Contains("portfolioName>Growth<", answer);
            Assert.Contains("Code>DBS<", answer);
            Assert.Contains("EXEC USP_RMWiseClientHoldingDetails @RM=RM1 @EntityId=5", _b.SqlOutput);

            File.Delete(Path.Combine(_b.DataFolder, "USP_RMWiseClientHoldingDetails.3.csv"));
            Assert.DoesNotContain("TotalAUM>", Call("GetRMwiseClientHoldings", "<sRM>RM1</sRM><sEntityId>5</sEntityId>"));
        }

        // The RM's current and target allocation: one list for each of the first two result sets.
        [Fact]
        public void GetRMWiseCurrentAllocation_AnswersAListForEachResultSet()
        {
            _b.Rows("USP_RMWiseCurrentAllocation", "CEHD_Stock_Code,Holdings", "DBS,100");
            _b.Rows("USP_RMWiseCurrentAllocation.2", "CEHD_Stock_Code,Holdings", "UOB,50");

            string answer = Call("GetRMWiseCurrentAllocation", "<RM>RM1</RM>");

            Assert.Matches("<[^>]*ArrayOfDC_RMWiseCurrentAllocation>.*DBS.*</[^>]*ArrayOfDC_RMWiseCurrentAllocation><[^>]*ArrayOfDC_RMWiseCurrentAllocation>.*UOB", answer);
            Assert.Contains("EXEC USP_RMWiseCurrentAllocation @RM=RM1", _b.SqlOutput);
        }
    }
}
