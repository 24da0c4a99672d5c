/*
 * Exercises the customer allocation simulation service over SOAP. Each test seeds, through
 * _b.Rows, the rows that named procedures, functions or tables answer; calls an operation; and
 * checks the SOAP answer, the SQL recorded in _b.SqlOutput, or the report file written to disk.
 * Send returns status and body for tests that expect a failure, while Call asserts 200 and returns
 * the body. Report tests go through ReportFolder, which creates a fresh folder of .rdlc
 * definitions and points the configuration lookup at it, then read back the rendered text with
 * Report. Most theories pair an operation and its request with the source it reads and the
 * parameter text its SQL must contain.
 */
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
        /// <summary>
        /// Part name of the service. Together with the service name it resolves the address Send
        /// posts to.
        /// </summary>
        private const string Part = "058_PelroRioServicesCustAllocSimulat";
        /// <summary>
        /// Shared fixture of the BackEnd collection. Seeded rows live as .csv files in its
        /// DataFolder, and a .2 or .3 suffix holds a later result set, as the File.Delete calls
        /// below show.
        /// </summary>
        private readonly BackEndFixture _b;

        public CustAllocSimTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Converts the status to int so callers can compare it with 500 directly. Unlike Call, it
        /// asserts nothing.
        /// </summary>
        private (int Status, string Body) Send(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "CustAllocSim"), "ICustAllocSim", operation, body);
            return ((int)status, answer);
        }

        /// <summary>
        /// The status assertion carries the answer as its message, so the SOAP fault text shows
        /// when a call fails unexpectedly.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = Send(operation, body);
            Assert.True(200 == status, answer);
            return answer;
        }

        // The report folder (Get_Configvalue answers it for both the RDLC and the report path) with the given definitions.
        private string ReportFolder(params string[] definitions)
        {
            // A GUID-named folder keeps each test's rendered files apart, so Assert.Single on a
            // pdf pattern only sees this call's output.
            string folder = Path.Combine(_b.DataFolder, "rep-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Each definition is an empty <Report/> placeholder. Its file name must match the name
            // the operation looks up, such as Risk Assessment for the KYC report.
            foreach (string definition in definitions) File.WriteAllText(Path.Combine(folder, definition + ".rdlc"), "<Report/>");
            // Get_Configvalue answers this single value, so both the definition folder and the
            // output folder resolve to the new folder.
            _b.Rows("Get_Configvalue", "Value", folder);
            return folder;
        }

        private static string Report(string path)
        {
            // Strips carriage returns so expected text can use bare \n line breaks.
            return File.ReadAllText(path).Replace("\r", "");
        }

        [Fact]
        public void GenerateKYCReport_RendersTheCustomersLatestFeedback()
        {
            string folder = ReportFolder("Risk Assessment");
            _b.Rows("GetCustomerNameFromId", "Name", "Jane Roe");
            // The feedback id F9 from Get_LatestFeedbackID is what reaches Get_KYCFeedbackdetails.
            // The details therefore come from the latest feedback, not from the customer id.
            _b.Rows("Get_LatestFeedbackID", "Id", "F9");
            _b.Rows("Get_KYCFeedbackdetails", "Question,Answer", "Horizon,5y");

            string body = Call("GenerateKYCReport", "<sUserId>u1</sUserId><sEntityId>5</sEntityId><sCustomerId>11</sCustomerId>");

            // The output file is named with the customer id 11, then RiskProfileReport and a
            // varying suffix. Its full path is what the operation answers.
            string path = Assert.Single(Directory.GetFiles(folder, "11_RiskProfileReport_*.pdf"));
            Assert.Contains(path, body);

            // The rendered text lists CustomerName as a report parameter, then DataSet1 with a
            // tab-separated header and one line per row.
            Assert.Contains("CustomerName=Jane Roe\nDataSet DataSet1\nQuestion\tAnswer\nHorizon\t5y\n", Report(path));
            Assert.Contains("EXEC Get_KYCFeedbackdetails @FeedbackID=F9", _b.SqlOutput);
        }

        /// <summary>
        /// Customer id and user id: the request body shared by the customer count and balance rows
        /// of the theory below.
        /// </summary>
        private const string Customer = "<sCustomerId>11</sCustomerId><sUserId>u1</sUserId>";
        /// <summary>
        /// Fund calculation inputs used by GetCalculatedValue and its New variant.
        /// </summary>
        private const string Calc = "<sTransactionCode>SUB</sTransactionCode><sValue>1000</sValue><sSalesCharge>2</sSalesCharge><sNAV>10</sNAV><sCalculateUnits>Y</sCalculateUnits><sLoadCharge>1</sLoadCharge><sExitLoadFee>0</sExitLoadFee><sSameFundHouseFlag>N</sSameFundHouseFlag>";
        private const string CalcSql = "@Value=1000 @TransactionCode=SUB @SalesCharge=2 @NAV=10 @CalculateUnits=Y @LoadCharge=1 @ExitLoadFee=0 @SameFundHouseFlag=N";
        private const string Cash = "<CustId>11</CustId><Portfolio>SMF</Portfolio><AccountNo>A1</AccountNo><Currency>SGD</Currency>";
        private const string CashSql = "@CustomerID=11 @Facility_Type=SMF @Account_Number=A1 @settlCcy=SGD";

        // The figures that pass their arguments to one database function and answer its value: GetUpcomingPaymentsCount,
        // GetLatestOrderCount, GetInvestedHoldings, GetFreeCash, GetLTVSummary, GetRiskRating, GetSalesCharge, GetClientInsertMode,
        // GetSettlementDays, GetRepoIntAfterTax, GetLastCouponDate, GetInvestmentObjective, GetBenchmarkId, Getproposalportfoliodetails,
        // GetAvailableCash, GetCashReceivable, GetCashPayable, GetPortfolioName, GetAccountNumber, GetCashBalanceQty, GetExchangeRate,
        // GetLoadCharge, GetCalculatedValue(New), GetDescriptionFunds, ValidateLendingAmount, GetSNLTV (a table function's first cell),
        // GetProductNoteMasterId (a procedure's first cell), and the repo figures GetAccruedInterest (the nominal without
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
        [InlineData("GetCalculatedValue", Calc, "GetCalculatedValueFunds", CalcSql)]
        [InlineData("GetCalculatedValueNew", Calc + "<VAT>7</VAT><ChargesApplicability>A</ChargesApplicability>", "GetCalculatedValueFundsNew", CalcSql + " @Applicability=A @VAT=7")]
        [InlineData("GetDescriptionFunds", "<LoadFee>1</LoadFee><ExitFeeF1>2</ExitFeeF1><EntryFeeF2>3</EntryFeeF2><Applicationtype>SW</Applicationtype><SameFundHouse>Y</SameFundHouse>", "UCP_MF_Description", "@LoadFee=1 @ExitFeeF1=2 @EntryFeeF2=3 @Applicationtype=SW @SameFundHouse=Y")]
        [InlineData("ValidateLendingAmount", "<dblLendingAmount>900</dblLendingAmount><dblAvailableCash>1000</dblAvailableCash>", "ValidateLendingAmount", "@LendingAmount=900 @CashAvailable=1000")]
        [InlineData("GetSNLTV", "<CustomerId>11</CustomerId><Ticker>DBS</Ticker><ColType>EQ</ColType><Currency>SGD</Currency>", "Collateral_LendingRatio_Priority", "@Customer_ID=11 @SecurityCode=DBS @ColType=EQ @Customer_Grp=11 @Security_Grp= @Currency=SGD")]
        public void Figures_AnswerTheirFunctionsValue(string operation, string body, string function, string sql)
        {
            // Every source answers 42.5 in one Value column, and the operation's Result element
            // must hold it verbatim. Some rows also check parameter mapping: in GetSNLTV the
            // customer id also fills @Customer_Grp while @Security_Grp stays empty, and
            // GetLastCouponDate sends the date as @Tradedate before the note id @nmid.
            _b.Rows(function, "Value", "42.5");

            Assert.Contains("<" + operation + "Result>42.5</" + operation + "Result>", Call(operation, body));
            // Only the parameter text is checked, so the same assertion serves procedures, scalar
            // functions and table functions alike.
            Assert.Contains(sql, _b.SqlOutput);
        }

        // GetTemplateCode answers the code of the template's row, else nothing; GetDealerId the first dealer's id of that name.
        [Fact]
        public void TableLookUps_AnswerTheRowsFirstCell()
        {
            // Two templates are seeded. Id 2 answers T-B; id 3 matches neither, and the answer
            // then holds no T- code at all.
            _b.Rows("Template_Master", "TEMPLATE_CODE,template_id", "T-A,1", "T-B,2");
            _b.Rows("DealerDetails", "DealerId,DealerName", "D7,Ann");

            Assert.Contains(">T-B</GetTemplateCodeResult>", Call("GetTemplateCode", "<sTemplateId>2</sTemplateId>"));
            Assert.DoesNotContain("T-", Call("GetTemplateCode", "<sTemplateId>3</sTemplateId>"));
            // The dealer name arrives padded and is trimmed before it reaches @strDealerName.
            Assert.Contains(">D7</GetDealerIdResult>", Call("GetDealerId", "<strDealerName> Ann </strDealerName>"));
            Assert.Contains("@strDealerName=Ann", _b.SqlOutput);
        }

        // A period other than ALL starts on the first of this month; ALL on 01-Jan-1900 (GetOverallPnL, GetTotalDrawingLimit,
        // GetFXVolume and GetLatestDocumentsCount share the rule).
        [Fact]
        public void GetOverallPnL_ReadsThePeriodsRealizedAndUnrealizedPnL()
        {
            _b.Rows("USP_Get_Realized_Unrealized_PnL", "PnL", "-12.5");
            // Expected dates are built the way the service must build them: today, and the first
            // of the current month, both as dd-MMM-yyyy with invariant month names.
            string today = DateTime.Today.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
            string first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);

            // MTD is an ordinary period, so FromDate is the month's first day, and the mode is
            // passed through unchanged as @Mode.
            Assert.Contains(">-12.5<", Call("GetOverallPnL", "<sCustomerId>11</sCustomerId><sDateType>MTD</sDateType><sUserId>u1</sUserId>"));
            Assert.Contains("@CustomerID=11 @FromDate=" + first + " @ToDate=" + today + " @Mode=MTD", _b.SqlOutput);

            // GetFXVolume with ALL exercises the other branch of the shared period rule, using the
            // fixed earliest FromDate.
            Call("GetFXVolume", "<sCustomerId>11</sCustomerId><sDateType>ALL</sDateType><sUserId>u1</sUserId>");
            Assert.Contains("@CustomerId=11 @FromDate=01-Jan-1900 @ToDate=" + today + " @Mode=ALL", _b.SqlOutput);
        }

        [Fact]
        public void GetCashBalances_ReadsAvailablePayableAndReceivableAndABlankAvailableIsZero()
        {
            // The available-balance source is not seeded yet, so its blank answer becomes
            // Available 0. Payable 30 and receivable 45 come from their functions.
            _b.Rows("Get_Cash_Payable_Balance", "Value", "30");
            _b.Rows("Get_Cash_Receivable_Balance", "Value", "45");
            string body = "<sCustomerId>11</sCustomerId><sAccountNo>A1</sAccountNo><sFacilityType>SMF</sFacilityType><sCurrency>SGD</sCurrency><sAccountType>CASA</sAccountType>";

            string answer = Call("GetCashBalances", body);

            Assert.Contains("Available>0<", answer);
            Assert.Contains("Payable>30<", answer);
            Assert.Contains("Receivable>45<", answer);
            // Available is read by account type and account number; payable and receivable are
            // read by facility, account and settlement currency.
            Assert.Contains("@CustomerID=11 @AccountType=CASA @AccountNo=A1", _b.SqlOutput);
            Assert.Contains("@CustomerID=11 @Facility_Type=SMF @Account_Number=A1 @settlCcy=SGD", _b.SqlOutput);

            // Once the available-balance function answers 99, both GetCashBalances and
            // GetAvailableBalance return that value.
            _b.Rows("Get_Cash_available_Balalnce", "Value", "99");
            Assert.Contains("Available>99<", Call("GetCashBalances", body));
            Assert.Contains(">99<", Call("GetAvailableBalance", "<sCustomerId>11</sCustomerId><sAccountType>CASA</sAccountType><sAccountNo>A1</sAccountNo>"));
        }

        [Fact]
        public void GetUDFDefaultValues_TakesEachFieldsValueByName()
        {
            // The rows are name/value pairs matched by Field_Name. Several are renamed in the
            // answer: Tenor becomes DepositTenor, InitialMargin_Haircut becomes Haircut, RepoRate
            // becomes MarketRevRepoRate and Spread becomes UpfrontSpread.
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
            // Two rows are seeded; only the first (99.5, 4.25, 30/360) shows in the answer.
            _b.Rows("GetNMDependantFieldsRepo", "CleanMarketPrice,CouponRate,BondDayCountConv", "99.5,4.25,30/360", "1,2,3");

            string answer = Call("GetNMDependantFieldsRepo", "<sNoteMasterId>7</sNoteMasterId>");

            Assert.Contains("BondDayCountConv>30/360<", answer);
            Assert.Contains("CleanMarketPrice>99.5<", answer);
            Assert.Contains("CouponRate>4.25<", answer);
            Assert.Contains("EXEC GetNMDependantFieldsRepo @NoteMasterId=7", _b.SqlOutput);

            // A header with no data rows: the answer then carries no CouponRate element.
            _b.Rows("GetNMDependantFieldsRepo", "CleanMarketPrice,CouponRate,BondDayCountConv");
            Assert.DoesNotContain("CouponRate>", Call("GetNMDependantFieldsRepo", "<sNoteMasterId>7</sNoteMasterId>"));
        }

        [Fact]
        public void GetRebalancingStrategiesData_MapsTheRowsAndTheInputStringOfTheSecondSet()
        {
            // The base file is the first result set, holding the strategy rows.
            _b.Rows("USPGetInputStringForStrategies", "StockCode,InitialValue,RebalancingAmount", "DBS,100,-20");
            // The .2 file is the second result set, whose single cell becomes InputString.
            _b.Rows("USPGetInputStringForStrategies.2", "Input", "DBS:-20");

            string answer = Call("GetRebalancingStrategiesData", "<CustomerId>11</CustomerId><Portfolio>P1</Portfolio><RecordDate>01-Mar-2026</RecordDate>");

            Assert.Contains("InputString>DBS:-20<", answer);
            Assert.Contains("StockCode>DBS<", answer);
            Assert.Contains("RebalancingAmount>-20<", answer);
            Assert.Contains("@CustomerId=11 @Portfolio=P1 @RecordDate=01-Mar-2026", _b.SqlOutput);

            // One result set only: no strategies.
            File.Delete(Path.Combine(_b.DataFolder, "USPGetInputStringForStrategies.2.csv"));
            // With the second set gone the answer holds no strategy rows at all, rather than rows
            // without an input string.
            Assert.DoesNotContain("StockCode", Call("GetRebalancingStrategiesData", "<CustomerId>11</CustomerId><Portfolio>P1</Portfolio><RecordDate>01-Mar-2026</RecordDate>"));
        }

        // The reports of one procedure's rows, its dates shown as dd-MMM-yyyy where the report reformats them.
        [Theory]
        [InlineData("GenerateUpcomingEventsReport", "Upcoming Events", "UpcomingEventsReport", "USP_Get_UpcomingEventDetails", "Event,Event_Date", "Coupon,2026-03-02", "Coupon\t2026-03-02", "@Customer_Id=11 @FromDate=01-Jan-1900")]
        [InlineData("GenerateDocumentHistoryReport", "Document History", "DocumentHistoryReport", "Document_history_by_product_PDF", "Date,Event", "2026-03-02,Matured", "02-Mar-2026\t\tMatured", "@CustomerID=11 @DateFilter=ALL @FromDate=01-Jan-1900")]
        [InlineData("GeneratePaymentHistoryReport", "Payment History", "PaymentHistoryReport", "Payment_history_by_product_PDF", "Date,Event,Amount_Qty", "2026-03-02,Coupon,250", "02-Mar-2026\tCoupon\t\t250", "@CustomerID=11 @DateFilter=ALL @FromDate=01-Jan-1900")]
        public void ProcedureReports_RenderTheRowsForTheCustomer(string operation, string definition, string prefix, string procedure, string header, string row, string text, string sql)
        {
            // Each row gives the operation, the definition its folder needs, the output file
            // prefix, the procedure, one seeded row and the text that must render. Document and
            // Payment History reformat Date to dd-MMM-yyyy, while Upcoming Events keeps the raw
            // Event_Date. The extra tabs in the expected text are report columns left empty
            // because nothing was seeded for them.
            string folder = ReportFolder(definition);
            _b.Rows("GetCustomerNameFromId", "Name", "Jane Roe");
            _b.Rows(procedure, header, row);

            // sDateType ALL gives each procedure the fixed earliest FromDate, as the sql column of
            // the theory shows.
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
            // The cash summary fills DataSet1 and the OTC summary fills DataSet3. DataSet2 renders
            // empty because nothing is seeded for it.
            string folder = ReportFolder("FX Volume");
            _b.Rows("USP_FXCashTradeSummaryData", "Underlying,Trade_Date,Contract_Amount", "EURUSD,2026-03-02,1000000");
            _b.Rows("USP_OTCTradeSummaryData", "Payoff,Trade_Date", "Swap,2026-03-03");

            Call("GenerateFXVolumeReport", "<sUserId>u1</sUserId><sEntityId>5</sEntityId><sCustomerId>11</sCustomerId>");

            string report = Report(Assert.Single(Directory.GetFiles(folder, "11_FXVolumnReport_*.pdf")));
            Assert.Contains("DataSet DataSet1\n", report);
            Assert.Contains("EURUSD", report);
            // Both trade dates are rendered reformatted to dd-MMM-yyyy, one in each filled data
            // set.
            Assert.Contains("02-Mar-2026", report);
            Assert.Contains("DataSet DataSet2\n\nDataSet DataSet3\n", report);
            Assert.Contains("03-Mar-2026", report);
        }

        // A report's definition must be in the RDLC folder.
        [Fact]
        public void GenerateKYCReport_WithoutItsDefinitionFails()
        {
            // The folder exists but holds no definitions, so the KYC report has nothing to render
            // and the call fails with 500 instead of giving an empty answer.
            ReportFolder();

            Assert.Equal(500, Send("GenerateKYCReport", "<sUserId>u1</sUserId><sEntityId>5</sEntityId><sCustomerId>11</sCustomerId>").Status);
        }

        // Each parameter's name is checked before the function is called; the first entry names the database.
        [Fact]
        public void ExecGenericScalarFunction_CallsTheFunctionWithTheNamedParameters()
        {
            _b.Rows("fn_Rate", "Value", "1.35");
            // Format string of the parameter list. The first entry only names the database
            // (RATES), the second maps @Ccy to SGD, and {0} lets the second call append one more
            // entry.
            const string Parameters = "<ParamList xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\"><a:DC_GenericDataContract><a:Param1>RATES</a:Param1></a:DC_GenericDataContract>"
                + "<a:DC_GenericDataContract><a:Param1>@Ccy</a:Param1><a:Param2>SGD</a:Param2></a:DC_GenericDataContract>{0}</ParamList>";

            // The function is called by bracketed name with its parameter names in the argument
            // list, and their values are bound separately.
            Assert.Contains(">1.35<", Call("ExecGenericScalarFunction", "<FunctionName>fn_Rate</FunctionName>" + string.Format(Parameters, "")));
            Assert.Contains("SELECT DBO.[fn_Rate] (@Ccy)", _b.SqlOutput);
            Assert.Contains("@Ccy=SGD", _b.SqlOutput);

            // A parameter name holding more than a plain @name fails the whole call with 500
            // instead of being placed into the statement.
            string bad = "<a:DC_GenericDataContract><a:Param1>@x); DROP TABLE t--</a:Param1><a:Param2>1</a:Param2></a:DC_GenericDataContract>";
            Assert.Equal(500, Send("ExecGenericScalarFunction", "<FunctionName>fn_Rate</FunctionName>" + string.Format(Parameters, bad)).Status);
        }

        /// <summary>
        /// Request body for user u1, entity 5 and customer 11, shared by several report tests.
        /// </summary>
        private const string Report11 = "<sUserId>u1</sUserId><sEntityId>5</sEntityId><sCustomerId>11</sCustomerId>";

        // TWRR and MWRR are shown as percentages with two places (none as 0.00%); without its definition there is no report.
        [Fact]
        public void GenerateCustomerProfitLossReport_RendersTheStockPnLWithTheReturns()
        {
            string folder = ReportFolder("Profit and Loss");
            _b.Rows("GetCustomerNameFromId", "Name", "Jane Roe");
            _b.Rows("USP_StockPNL_Rpt", "Stock,Tran_Type,PnL", "AAA,S,120.5");
            // Get_TWRRMWRR fills the DSTWRR data set and the stock PnL fills DataSetRpt.
            _b.Rows("Get_TWRRMWRR", "Portfolio,TWRR,MWRR", "Growth,4.5,3.9");
            // The customer's TWRR 1234.5 renders as 1,234.50%, with grouping and two places; the
            // blank MWRR renders as 0.00%.
            _b.Rows("Get_CustTWRRMWRR", "TWRR,MWRR", "1234.5,");

            Call("GenerateCustomerProfitLossReport", Report11);

            string report = Report(Assert.Single(Directory.GetFiles(folder, "11_ProfitLossReport_*.pdf")));
            Assert.Contains("TWRR=1,234.50%\nMWRR=0.00%\nCustomerName=Jane Roe\nDataSet DataSetRpt\n", report);
            Assert.Contains("120.5", report);
            Assert.Contains("DataSet DSTWRR\n", report);

            // With the definition deleted the operation answers an empty result, unlike the KYC
            // report, which fails with 500.
            File.Delete(Path.Combine(folder, "Profit and Loss.rdlc"));
            Assert.Contains("<GenerateCustomerProfitLossReportResult></GenerateCustomerProfitLossReportResult>", Call("GenerateCustomerProfitLossReport", Report11));
        }

        [Fact]
        public void GenerateCollateralReport_ForACustomerWithoutGroupGivesNoReport()
        {
            // Nothing is seeded for customer 11, so no pdf is written and the result is empty. The
            // lookup is still sent with @CustID.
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
            // The CIF lookup answers CIF1, and the account lookup answers two accounts.
            _b.Rows("GetCIFfromCustomerID", "CIF", "CIF1");
            _b.Rows("GetAccountNosFromCIF_Portfolio", "AccountNo", "A1", "A2");

            Call("GenerateSPVReport", Report11);

            string report = Report(Assert.Single(Directory.GetFiles(folder, "11_CustomerHoldingsReport_*.pdf")));
            Assert.Contains("No Data Found", report);
            // The accounts reach Holdings_CASA joined as A1,A2. @I_CIFNumber carries the customer
            // id 11, not CIF1, and @custname is Test, as asserted.
            Assert.Contains("EXEC Holdings_CASA @I_Entity_ID=5 @I_CIFNumber=11 @custname=Test @accno=A1,A2", _b.SqlOutput);
        }

        // The combined report renders each report, then merges them by Aspose.Pdf, whose licence is read from the DocGen
        // setting AsposeLicenseFilePath: none is set here, so the merge fails after the reports are written.
        [Fact]
        public void GenerateCombinedReport_FailsAtTheLicenceOfTheMergeAfterTheReports()
        {
            // Six definitions, so each part report can render before the merge step runs.
            string folder = ReportFolder("Invested Holdings", "FX Volume", "Document History", "Payment History", "Risk Assessment", "Upcoming Events");

            Assert.Equal(500, Send("GenerateCombinedReport", "<sCustomerId>11</sCustomerId><sDateType>ALL</sDateType><sUserId>u1</sUserId><sEntityId>5</sEntityId>").Status);

            // Six customer pdfs show that every part report was written before the merge failed,
            // and no combined file exists.
            Assert.Equal(6, Directory.GetFiles(folder, "11_*.pdf").Length);
            Assert.Empty(Directory.GetFiles(folder, "*CombinedReport*"));
        }

        // Deletes the customer's allocation of the plan and benchmark, then inserts each row, in one transaction.
        [Fact]
        public void DB_Save_Customer_Allocation_ReplacesTheCustomersAllocation()
        {
            // COLUMNPROPERTY is seeded to answer IsIdentity 1 for the save.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // One Customer_Allocation row. The two rows sent differ only by Template_Id, and the
            // delete is scoped by Customer_Id.
            const string Row = "<a:Customer_Allocation><a:BM_Id>B1</a:BM_Id><a:Customer_Id>11</a:Customer_Id><a:PM_Id>P1</a:PM_Id><a:Template_Id>{0}</a:Template_Id></a:Customer_Allocation>";

            string answer = Call("DB_Save_Customer_Allocation", "<I_udtCustomer_Allocation xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\">"
                + string.Format(Row, "T1") + string.Format(Row, "T2") + "</I_udtCustomer_Allocation>");

            // The save answers true after the delete and both inserts run.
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
            // An empty objRequest fails inside the answer (Status Fail, code 0001) while the HTTP
            // status stays 200, since Call asserts it.
            string answer = Call("GetClientwisePortfolioHoldings", "<objRequest/>");

            Assert.Contains("Status>Fail<", answer);
            Assert.Contains("Code>0001<", answer);
            Assert.Contains("Empty Request Body/ Header", answer);

            // A header without its entity code fails 028's header check.
            Assert.Contains("Code>1001<", Call("GetClientwisePortfolioHoldings", Holdings("")));
        }

        /// <summary>
        /// Builds the holdings request. The header in the authentication namespace has the given
        /// entity code, entity 5 and login u1; the body asks for CIF1 and category EQ. extra
        /// appends more body fields, such as currency and portfolio.
        /// </summary>
        private static string Holdings(string entityCode, string extra = "")
        {
            return "<objRequest xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\"><a:PelroRioRequestHeader xmlns:b=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Authentication\">"
                + "<b:EntityCode>" + entityCode + "</b:EntityCode><b:EntityId>5</b:EntityId><b:ExternalRequestId>R1</b:ExternalRequestId><b:LoginId>u1</b:LoginId><b:SourceSystem>S</b:SourceSystem>"
                + "</a:PelroRioRequestHeader><a:RequestBody><a:CIFNumber>CIF1</a:CIFNumber><a:Category>EQ</a:Category>" + extra + "</a:RequestBody></objRequest>";
        }

        // The CIF's portfolios with their assets (by the login's home entity): AUM and P&L summed, a blank as 0; none: no holdings.
        [Fact]
        public void GetClientwisePortfolioHoldings_SumsTheCustomersPortfolios()
        {
            // The CIF resolves to customer 11, but no login info is seeded yet, so the call
            // answers code 0005.
            _b.Rows("UCP_Get_Customer_Id_from_cif", "Value", "11");
            Assert.Contains("Code>0005<", Call("GetClientwisePortfolioHoldings", Holdings("SG")));

            // The login maps u1 to entity 8, and that entity, not the header's 5, goes to the
            // per-portfolio procedure.
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "8,Singapore,SG,u1,H,Dealer,g1");
            // Two portfolios: F1 holds 1000.5 and F2 is blank, so TotalAUM is 1000.5 + 0 = 1000.5.
            _b.Rows("CustomerHolding_Portfolio_client", "CEHDF_Facility_Code,Risk_Profile,PortfolioNameWithoutIO,Holdings,RiskRating", "F1,Growth,Core,1000.5,R3", "F2,Income,Safe,,R3");
            // The per-portfolio procedure answers DBS 10.25 and a blank UOB for each of the two
            // portfolio calls, so TotalPnL is 2 × (10.25 + 0) = 20.5.
            _b.Rows("USP_Fill_CustomerHolding_Portfolio_By_Portfolio_Mode", "Code,UnRealizedPnL", "DBS,10.25", "UOB,");

            string answer = Call("GetClientwisePortfolioHoldings", Holdings("SG"));

            Assert.Contains("Status>Succeed<", answer);
            Assert.Matches("CRR>R3<.*TotalAUM>1000.5<.*TotalPnL>20.5<", answer);
            // F2's call is checked: @Portfolio_Name takes CEHDF_Facility_Code and @EntityId takes
            // the login's entity 8.
            Assert.Contains("EXEC USP_Fill_CustomerHolding_Portfolio_By_Portfolio_Mode @CustomerID=11 @Portfolio_Name=F2 @Category=EQ @EntityId=8", _b.SqlOutput);
        }

        /// <summary>
        /// Asset request shared by AllExchanges_EMSX and GetTradeDetails; AssetSql is the parameter
        /// text both must log.
        /// </summary>
        private const string Asset = "<sCustomerId>11</sCustomerId><sFacilityCode>F1</sFacilityCode><sAssetCode>EQ</sAssetCode>";
        private const string AssetSql = "@CustomerId=11 @FacilityCode=F1 @AssetCode=EQ";
        /// <summary>
        /// Product request shared by the two product-list reads; ProductSql shows that its fields
        /// keep their names in the SQL.
        /// </summary>
        private const string Product = "<TemplateCode>UT</TemplateCode><SubTemplate>S</SubTemplate><Category>EQ</Category>";
        private const string ProductSql = "@TemplateCode=UT @SubTemplate=S @Category=EQ";

        // The lists that pass their arguments to one procedure, table function or table and map its rows onto a contract (or
        // answer them as a DataTable).
        [Theory]
        [InlineData("GetTACategoryData", "<CustomerId>11</CustomerId><Portfolio>P1</Portfolio><BenchmarkId>3</BenchmarkId>", "TargetAllocationByCustomer", "SCHEME_NAME,TEMPLATE_NAME", "Equity,Shares", "SCHEME_NAME>Equity<", "@CustomerId=11 @Portfolio=P1 @BenchmarkId=3")]
        [InlineData("GetTargetAllocationAllCustomers", "<Benchmark>B1</Benchmark><InvestmentObjective>Growth</InvestmentObjective><EntityId>5</EntityId>", "TargetAllocationByPortfolio", "Scheme_Name,BA_Allocation", "Equity,60", "BA_Allocation>60<", "@EntityId=5 @Benchmark=B1 @InvestmentObjective=Growth")]
        [InlineData("GetFacilityType", "<CustomerId>11</CustomerId>", "USP_Get_Facility_Type", "FacDesc,LD_ID", "Margin,7", "LD_ID>7<", "@CustomerId=11")]
        [InlineData("GetRMList", "<sUserId>u1</sUserId><sEntityId>5</sEntityId>", "Get_RMForUser", "Dealing_RM", "Ann", "Dealing_RM>Ann<", "@I_UserID=u1 @I_EntityID=5")]
        [InlineData("GetSchemeProductFromTemplate", "<TemplateCode>UT</TemplateCode>", "USPGetSchemeProductFromTemplate", "Param1,Param2", "S1,Fund A", "Param2>Fund A<", "@TemplateCode=UT")]
        [InlineData("GetFundDetails", "<NoteMasterId>7</NoteMasterId>", "USPGetFundDetails", "Param1,Param2", "F1,USD", "Param2>USD<", "@NoteMasterId=7")]
        [InlineData("GetSchemeProduct", "<sProductCode>P1</sProductCode>", "GetSchemeProduct", "SchemeAlias,ProductId", "Alias,9", "ProductId>9<", "@ProductCode=P1")]
        [InlineData("GetBondNames", "", "GetBondNames", "Product_Name,Currency,Note_Master_ID", "Bond A,SGD,7", "Product_Name>Bond A<", "GetBondNames")]
        [InlineData("Get_Product_Recommendation", "<MajorAssetClass>EQ</MajorAssetClass><MaxAsset>60</MaxAsset><SecondMaxAsset>30</SecondMaxAsset><MajorAssetClassSecondMax>FI</MajorAssetClassSecondMax>", "SP_Get_Top_Asset_List", "Asset_Code,Risk_Score", "DBS,3", "Asset_Code>DBS<", "@MajorAssetClass=EQ @MaxAsset=60 @SecondMaxAsset=30 @MajorAssetClassSecondMax=FI")]
        [InlineData("GetLimitData", "<I_Portfolio>SMF</I_Portfolio><Customer_ID>11</Customer_ID>", "limit_deals", "customer_id,facdesc,Benchmark", "11,SMF,B1", "Benchmark>B1<", "@Customer_ID=11 @I_Portfolio=SMF")]
        [InlineData("GetFacDesc", "<Customer_ID>11</Customer_ID>", "limit_deals", "Customer_ID,FacDesc,LD_ID", "11,Margin,7", "LD_ID>7<", "@Customer_ID=11")]
        [InlineData("DB_Get_Investment_Objective_ByPortfolio", "", "CustomerDetails_Misc", "CDM_Misc2", "Growth", "CDM_Misc2>Growth<", "..CustomerDetails_Misc")]
        [InlineData("DB_GetTargetAllocationChartData", "<I_Benchmark_Id>3</I_Benchmark_Id>", "Benchmark_Allocation", "Benchmark_Id,TargetAllocation,Scheme", "3,60,Equity", "Scheme>Equity<", "@I_Benchmark_Id=3")]
        [InlineData("AllExchanges_EMSX", Asset, "USP_AssetByPortfolioClientMode", "Sector,LongName", "Banks,DBS Group", "LongName>DBS Group<", AssetSql)]
        [InlineData("GetTradeDetails", Asset, "USP_AssetByPortfolioClientModeTradeDetails", "Ref,Direction", "T1,Buy", "Direction>Buy<", AssetSql)]
        [InlineData("GetPriceHistoryData", "<sStockCode>DBS</sStockCode><sFromDate>01-Mar-2026</sFromDate><sToDate>05-Mar-2026</sToDate><sTimePeriod>1M</sTimePeriod>", "Get_PriceHistoryData", "IH_Fixing_Date,IH_Fixing_Value", "02-Mar-2026,35.2", "IH_Fixing_Value>35.2<", "@StockCode=DBS @FromDate=01-Mar-2026 @ToDate=05-Mar-2026 @TimePeriod=1M")]
        [InlineData("GetPrivateProposals", "<sEntityId>5</sEntityId>", "Get_Private_Proposal_Details", "PF_Folder_Name,PFD_Customer_Id", "Growth,11", "PF_Folder_Name>Growth<", "@EntityID=5")]
        [InlineData("GetPrivateProposalProductsDetails", "<sPortfolio>P1</sPortfolio><sCustomerId>11</sCustomerId><sEntityId>5</sEntityId>", "Get_Private_Proposal_Product_Details", "ProposalName,Scheme", "Plan A,Equity", "ProposalName>Plan A<", "@Portfolio=P1 @CustomerId=11 @EntityID=5")]
        [InlineData("GetFundManager", "<TemplateCode>UT</TemplateCode>", "GetFundManager", "Param1", "Acme", "Param1>Acme<", "@TemplateCode=UT")]
        [InlineData("GetIPOMarketOrderData", "<NoteMasterId>7</NoteMasterId><EntityId>5</EntityId>", "GetIPOMarketOrderData", "Param1", "IPO", "Param1>IPO<", "@NoteMasterId=7 @EntityId=5")]
        [InlineData("GetUTOrderEntryPara", "<NoteMasterId>7</NoteMasterId>", "Note_Master", "Note_Master_Id,scheme_code,template_code", "7,S1,UT", "template_code>UT<", "@NoteMasterId=7")]
        [InlineData("GetTemplateWiseDetails", "<sTemplateCode>UT</sTemplateCode>", "GetTemplateWiseFundDetails", "Param1", "Fund A", "Param1>Fund A<", "@TemplateCode=UT")]
        [InlineData("GetFundTradeDetails", "<TradeId>42</TradeId>", "USPGetFundTradeDetails", "FundCode,FundName", "F1,Fund A", "FundName>Fund A<", "@TradeId=42")]
        [InlineData("GetCampaignCashback", "<Nominal>1000</Nominal><FundCode>F1</FundCode><CommissionType>P</CommissionType><Commission>1.5</Commission><VAT>7</VAT>", "MutualFundsCampaignCashbackFetch", "ActiveCampaign,CashbackAmount", "Y,15", "CashbackAmount>15<", "@amount=1000 @FundCode=F1 @CommissionType=P @Commission=1.5 @VAT=7")]
        [InlineData("GetSecurities", "", "GetSecurities", "Param1", "DBS", "Param1>DBS<", "dbo.GetSecurities()")]
        [InlineData("getCustomerHoldingDetails", "<custID>11</custID><portfolio>P1</portfolio><EntityId>5</EntityId>", "USP_Get_CashHolding_Details_By_Portfolio", "CustomerName,CEHDC_Customer_ID", "Jane,11", "CustomerName>Jane<", "@custId=11 @I_Portfolio=P1 @EntityId=5")]
        [InlineData("getPortfolioDetails", "<custID>11</custID><portfolio>P1</portfolio>", "Customer_Portfolio_Details", "customer_id,portfolio_code,portfolio_beta", "11,P1,1.2", "portfolio_beta>1.2<", "@CustID=11 @portfolio=P1")]
        [InlineData("GetCurrentTargetAllocation", "<CustomerId>11</CustomerId><Portfolio>P1</Portfolio><Benchmark>B1</Benchmark><InvestmentObjective>Growth</InvestmentObjective>", "USPGetCurrentTargetAllocation", "Scheme,TargetAllocation", "Equity,60", "Scheme>Equity<", "@CustomerId=11 @Portfolio=P1 @BenchmarkName=B1 @InvestmentObjective=Growth")]
        [InlineData("GetSecurityDetails", Product, "USPGetProposalProductList", "Param1", "DBS", "Param1>DBS<", ProductSql)]
        [InlineData("GetRecommendedProductList", Product, "USPGetRecommendedProductList", "Param1", "DBS", "Param1>DBS<", ProductSql)]
        [InlineData("DB_Get_GridData", "<CustomerID>7</CustomerID>", "USP_Get_Preview_GridData", "code,LongName", "DBS,DBS Group", "LongName>DBS Group<", "@NoteMasterID=7")]
        [InlineData("DB_Get_PosterGraph", "<CustomerID>11</CustomerID><Ccy>P1</Ccy>", "USP_Get_Preview_PosterGraph", "Sub_Template,Allocation", "Equity,60", "Sub_Template>Equity<", "@CustomerID=11 @Portfolio=P1")]
        [InlineData("DB_Get_Preview_PorfolioGraph", "<CustomerID>11</CustomerID><Ccy>P1</Ccy>", "USP_Get_Preview_PorfolioGraph", "Asset,Nominal", "Equity,100", "Asset>Equity<", "@CustomerID=11 @Portfolio=P1")]
        [InlineData("Get_Private_Proposal_Customer_Details", "<CustomerId>11</CustomerId>", "USP_GetCustomers_Private_Proposal", "Code,City", "C1,Singapore", "City>Singapore<", "@CustomerID=11")]
        [InlineData("GetProposalDetails", "<ProposalName>Plan A</ProposalName>", "ProposalDetails", "ProposalName,Scheme", "Plan A,Equity", "Scheme>Equity<", "@ProposalName=Plan A")]
        [InlineData("GetProposalNames", "", "ProposalDetails", "ProposalName", "Plan A", "ProposalName>Plan A<", "SELECT DISTINCT ProposalName FROM ProposalDetails")]
        [InlineData("FillProductDetails", "<NoteMasterId>7</NoteMasterId><TemplateCode>SN</TemplateCode>", "USPGetProductDetails", "Product_Name,ISIN", "Note A,XS1", "ISIN>XS1<", "@NoteMasterId=7 @TemplateCode=SN")]
        [InlineData("GetAmendTradeDetails", "<TradeId>42</TradeId>", "USPGetTradeDetails", "Product_Name,ISIN", "Note A,XS1", "ISIN>XS1<", "@TradeId=42")]
        [InlineData("GetAccountSummaryDetails", "<CIFId>CIF1</CIFId>", "USPGetAccountSummaryDetails", "CustomerName", "Jane", "CustomerName>Jane<", "@CIFId=CIF1")]
        [InlineData("GetBankSpread", "<EntityId>5</EntityId><Segment>PB</Segment><CustomerId>11</CustomerId><CurrencyPair>EURUSD</CurrencyPair><SpreadType>S</SpreadType><Notional>1000</Notional><Currency>EUR</Currency>", "USPGetBankSpread", "Currency_Pair,Spread", "EURUSD,0.5", "Spread>0.5<", "@EntityId=5 @Segment=PB @CustomerId=11 @CurrencyPair=EURUSD @SpreadType=S @Notional=1000 @Currency=EUR")]
        [InlineData("DB_Get_Recommendation_Plan_Data", "", "plan_master", "pm_object_type,pm_active_yn,PM_Plan_Name", "plan,Y,Core", "PM_Plan_Name>Core<", "pm_object_type='plan'")]
        [InlineData("DB_Get_Investment_Objective", "<I_Customer_Id>11</I_Customer_Id>", "CustomerDetails_Misc", "CDM_Customer_ID,CDM_Misc2", "11,Growth", "CDM_Misc2>Growth<", "@I_Customer_Id=11")]
        [InlineData("DB_Get_Benchmark_Allocation_Data", "<I_Benchmark_Id>3</I_Benchmark_Id>", "Benchmark_Allocation", "Benchmark_Id,BA_Allocation,Scheme_Name", "3,60,Equity", "Scheme_Name>Equity<", "@I_Benchmark_Id=3")]
        [InlineData("DB_Get_Benchmark_Portfolio", "<I_Investment_Objective>Growth</I_Investment_Objective>", "Benchmark_Master", "Benchmark_Misc1,Benchmark_Name", "Growth,B1", "Benchmark_Name>B1<", "@I_Investment_Objective=Growth")]
        [InlineData("DB_Get_CDM_Benchmark_Id", "<I_Customer_Id>11</I_Customer_Id>", "CustomerDetails_Misc", "CDM_Customer_ID,CDM_BenchmarkID", "11,3", "CDM_BenchmarkID>3<", "@I_Customer_Id=11")]
        [InlineData("GetClientActual", "", "Common_Data", "Data_Type,Data_Value,Misc2", "SPV_ProductTemplateMapping,EQ,Equities", "Misc2>Equities<", "Data_Type = 'SPV_ProductTemplateMapping'")]
        public void Lists_MapTheRowsOntoTheirContract(string operation, string body, string source, string header, string row, string expected, string sql)
        {
            // Each row seeds one row for its source and checks one mapped field plus a fragment of
            // the SQL. Plain queries are checked on query text such as a WHERE filter. Some fields
            // are renamed: DB_Get_GridData sends CustomerID as @NoteMasterID, the two preview
            // graphs send Ccy as @Portfolio, GetCurrentTargetAllocation sends Benchmark as
            // @BenchmarkName and GetCampaignCashback sends Nominal as @amount.
            _b.Rows(source, header, row);

            Assert.Contains(expected, Call(operation, body));
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void GetSIPTradeDetails_AnswersTheTradesRowsAsXmlOrNothing()
        {
            // With nothing seeded the result element is empty. Once rows exist they come back as
            // an escaped XML string, one element per column.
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
            // The procedure answers one row, which is mapped onto the generic contract's Param
            // fields.
            _b.Rows("USP_Any", "Param1,Param2", "X,Y");

            // DEFINITION in the first entry only names the database, and the procedure runs with
            // @Id bound to 7.
            string answer = Call("ExecGenericStoredProcedure", "<StoredProcedureName>USP_Any</StoredProcedureName><ParamList xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\">"
                + "<a:DC_GenericDataContract><a:Param1>DEFINITION</a:Param1></a:DC_GenericDataContract><a:DC_GenericDataContract><a:Param1>@Id</a:Param1><a:Param2>7</a:Param2></a:DC_GenericDataContract></ParamList>");

            Assert.Contains("Param2>Y<", answer);
            Assert.Contains("EXEC USP_Any @Id=7", _b.SqlOutput);
        }

        // The reads that answer one procedure's rows as XML with its schema (GetBWSecurityHoldings then "~" and the record count).
        [Theory]
        [InlineData("GetEquitiesOrderDetails", "<LadderId>L1</LadderId>", "USPGetEquitiesOrderDetails", "@LadderId=L1")]
        [InlineData("GetValueFromTable", "<ColumnList>Code</ColumnList><Schema>dbo</Schema><Database>Common</Database><Table>T</Table><WhereClause>1=1</WhereClause>",
            "USPGetValueFromTableGeneric", "@ColumnList=Code @Schema=dbo @Database=Common @Table=T @WhereClause=1=1")]
        [InlineData("GetBWSecurityHoldingsByCustodian", "<ReconDate>02-Mar-2026</ReconDate><ReconBatch>1</ReconBatch><Custodian>C1</Custodian>", "USPBWSecurityHoldingsByCustodian", "@ReconDate=02-Mar-2026 @ReconBatch=1 @Custodian=C1")]
        [InlineData("GetBWSecurityHoldings", "<sRowsPerPage>10</sRowsPerPage><sPageNo>1</sPageNo><sExportToExcel>N</sExportToExcel>", "USP_Get_Bankwide_Security_Holding_Details", "@I_WhereClause= @RowsPerPage=10 @PageNo=1 @ExportToExcel=N")]
        public void XmlReads_AnswerTheRowsWithTheirSchema(string operation, string body, string procedure, string sql)
        {
            // Every procedure answers the same Code/Qty row. The result is an XML string carrying
            // an xs:schema and the escaped rows. GetBWSecurityHoldings logs an empty
            // @I_WhereClause because its request has none.
            _b.Rows(procedure, "Code,Qty", "DBS,100");

            string answer = Call(operation, body);

            Assert.Contains("xs:schema", answer);
            Assert.Contains("&lt;Code&gt;DBS&lt;/Code&gt;", answer);
            Assert.Contains("EXEC " + procedure + " " + sql, _b.SqlOutput);
        }

        private static string Deal(string fxRate, string altAmount)
        {
            // Counterparty deal request with dates as yyyy-MM-dd. The tests vary only the FX rate
            // and the settlement amount in the other currency.
            return "<Amount>1000</Amount><OrderNo>RO1</OrderNo><I_strLogin>u1</I_strLogin><Counterparty>Bank A</Counterparty><AccIntrst>5</AccIntrst><SettleAMt>1000</SettleAMt>"
                + "<ExecutionTime>10:00</ExecutionTime><YTM>4.1</YTM><FXRate>" + fxRate + "</FXRate><SettlAmtInAltCcy>" + altAmount + "</SettlAmtInAltCcy><settlementDate>2026-03-04</settlementDate>"
                + "<TradeDate>2026-03-02</TradeDate><rebate>0</rebate><reofferPrice>100</reofferPrice><ExecOrderID>E1</ExecOrderID><NoOfShares>10</NoOfShares>";
        }

        // The deal is multiplied (M) where the settlement in the other currency is the larger at a rate above 1 or the smaller at a
        // rate below 1, else divided (D); an error message of the procedure fails the call.
        [Fact]
        public void CreateManualCounterpartyDeal_BooksTheDealWithItsFXType()
        {
            // A blank ErrorMessage with DealID D9 counts as success, and D9 becomes the answer.
            _b.Rows("USPGenerateIPOMarketDealFunds", "ErrorMessage,DealID", ",D9");

            // Rate 1.35 with 1350 against 1000: the other-currency amount is the larger and the
            // rate is above 1, so the type is M.
            Assert.Contains(">D9<", Call("CreateManualCounterpartyDeal", Deal("1.35", "1350")));
            string sql = _b.SqlOutput;
            Assert.Contains("@RO_ID=RO1 @filled_By=u1", sql);
            // The deal's fields go to the procedure as XML, with both dates reformatted to
            // dd-MMM-yyyy.
            Assert.Contains("<SettlementDate>04-Mar-2026</SettlementDate><TradeDate>02-Mar-2026</TradeDate>", sql);
            Assert.Contains("<FXType>M</FXType>", sql);

            // Rate 0.9 with 1350: the amount is still the larger but the rate is below 1, so
            // neither M case holds and the type is D.
            Call("CreateManualCounterpartyDeal", Deal("0.9", "1350"));
            Assert.Contains("<FXType>D</FXType>", _b.SqlOutput);

            // A non-blank ErrorMessage turns into a 500 even though a row came back.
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
            // The transaction procedure answers two result sets (base and .2), and the balance
            // procedure answers three (base, .2 and .3).
            _b.Rows("Get_Transaction_Data_ForClientStatement_45", "CustomerID,Customer_Cash_AC_Number,Facility_Code,Facility_Name,Note_product_Name,Amount_in_A_C_ccy,Ccy1", "11,ACC1,SMF,Margin,Buy DBS,200,SGD");
            _b.Rows("Get_Transaction_Data_ForClientStatement_45.2", "Customer_Cash_AC_Number,Ccy1,CustomerID", "ACC1,SGD,11");
            // The opening balance 1000 for account ACC1 starts the running balance that the
            // transaction line carries.
            _b.Rows("USP_GetBalances", "Opening_Balance,Customer_ID,CEHDC_Account_No,Facility_Type", "1000,11,ACC1,SMF");
            _b.Rows("USP_GetBalances.2", "Closing", "1150");
            _b.Rows("USP_GetBalances.3", "Ledger", "1100");

            Call("GenerateCustomerStatement", Report11 + "<sDateType>ALL</sDateType>");

            string report = Report(Assert.Single(Directory.GetFiles(folder, "11_AccountStatementReport_*.pdf")));
            // For ALL, From is the fixed earliest date and To is today; both render as report
            // parameters.
            Assert.Contains("From=01-Jan-1900\nTo=" + DateTime.Today.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) + "\n", report);
            Assert.Contains("CustomerName=Jane Roe\n", report);
            // The amount shows with a sign (+200), and the line ends in the running balance 1000 +
            // 200 = 1200.
            Assert.Matches("Buy DBS\t+200\t.*\t1200\\b", report);
        }

        // The RM's clients: AUM and P&L, portfolios and assets, one result set each; without all three, none.
        [Fact]
        public void GetRMwiseClientHoldings_MapsTheThreeResultSets()
        {
            // Three result sets are seeded as the base file plus .2 and .3: customer AUM,
            // portfolios and assets.
            _b.Rows("USP_RMWiseClientHoldingDetails", "CustomerId,TotalAUM", "11,5000");
            _b.Rows("USP_RMWiseClientHoldingDetails.2", "CustomerId,portfolioName", "11,Growth");
            _b.Rows("USP_RMWiseClientHoldingDetails.3", "CustomerId,Code", "11,DBS");

            string answer = Call("GetRMwiseClientHoldings", "<sRM>RM1</sRM><sEntityId>5</sEntityId>");

            Assert.Contains("TotalAUM>5000<", answer);
            Assert.Contains("portfolioName>Growth<", answer);
            Assert.Contains("Code>DBS<", answer);
            Assert.Contains("EXEC USP_RMWiseClientHoldingDetails @RM=RM1 @EntityId=5", _b.SqlOutput);

            // Deleting the third set leaves two, and the answer then holds no AUM rows at all
            // instead of a partial result.
            File.Delete(Path.Combine(_b.DataFolder, "USP_RMWiseClientHoldingDetails.3.csv"));
            Assert.DoesNotContain("TotalAUM>", Call("GetRMwiseClientHoldings", "<sRM>RM1</sRM><sEntityId>5</sEntityId>"));
        }

        // The RM's current and target allocation: one list for each of the first two result sets.
        [Fact]
        public void GetRMWiseCurrentAllocation_AnswersAListForEachResultSet()
        {
            // Both sets share one column layout. Each becomes its own
            // ArrayOfDC_RMWiseCurrentAllocation, with DBS's list before UOB's.
            _b.Rows("USP_RMWiseCurrentAllocation", "CEHD_Stock_Code,Holdings", "DBS,100");
            _b.Rows("USP_RMWiseCurrentAllocation.2", "CEHD_Stock_Code,Holdings", "UOB,50");

            string answer = Call("GetRMWiseCurrentAllocation", "<RM>RM1</RM>");

            Assert.Matches("<[^>]*ArrayOfDC_RMWiseCurrentAllocation>.*DBS.*</[^>]*ArrayOfDC_RMWiseCurrentAllocation><[^>]*ArrayOfDC_RMWiseCurrentAllocation>.*UOB", answer);
            Assert.Contains("EXEC USP_RMWiseCurrentAllocation @RM=RM1", _b.SqlOutput);
        }

        // The first cell of the first row, else a default: the customer's net worth (0.00), the objective's risk score (0).
        [Fact]
        public void TableFigures_AnswerTheFirstCellOrADefault()
        {
            // With no bonds row seeded, net worth answers 0.00. After seeding 1500.5 for customer
            // 11 and entity 5, it answers 1500.5.
            Assert.Contains(">0.00<", Call("DB_Get_NetWorth", "<I_Customer_Id>11</I_Customer_Id><EntityId>5</EntityId>"));
            Assert.Contains("@I_Customer_Id=11 @EntityId=5", _b.SqlOutput);
            _b.Rows("view_Customer_Holding_Bonds", "USD_Equivalent,CustomerID,Entity_Id", "1500.5,11,5");
            Assert.Contains(">1500.5<", Call("DB_Get_NetWorth", "<I_Customer_Id>11</I_Customer_Id><EntityId>5</EntityId>"));

            // The risk score is misc2 of the Investment_Objective row whose data_value is the
            // objective. Growth gives 4, and Income, which matches no row, falls back to 0.
            _b.Rows("Common_Data", "misc2,Data_Type,data_value", "4,Investment_Objective,Growth");
            Assert.Contains(">4<", Call("DB_Get_RiskScore", "<InvestmentObjective>Growth</InvestmentObjective>"));
            Assert.Contains(">0<", Call("DB_Get_RiskScore", "<InvestmentObjective>Income</InvestmentObjective>"));
        }

        // The writes that call one procedure and answer true once it ran.
        [Theory]
        [InlineData("CancelFundsTrade", "<TradeId>42</TradeId><Remark>dup</Remark>", "USPCancelFundsTrade @TradeId=42 @Remark=dup")]
        [InlineData("CancelSNTrade", "<TradeId>42</TradeId><Remark>dup</Remark>", "USPCancelSNTrade @TradeId=42 @Remark=dup")]
        [InlineData("InsertCustomerLTV", "<CustomerId>11</CustomerId><SecCode>DBS</SecCode><LTV>50</LTV><UserId>u1</UserId>", "USP_Insert_CustomerLTV @Customer_ID=11 @LTV=50 @SecCode=DBS @User=u1")]
        [InlineData("SaveAmountBlockDetails", "<AccountNo>A1</AccountNo><FreezeAmount>500</FreezeAmount><NMId>7</NMId><Mode>B</Mode><UserId>u1</UserId>", "USPSaveAmountBlockDetails @AccountNo=A1 @Amount=500 @ParentRef=7 @Mode=B @UserId=u1")]
        [InlineData("UpdateBatchAmountBlockDetails", "<AccountNo>A1</AccountNo><RO_ID>RO1</RO_ID><ActionType>R</ActionType><ActionBy>u1</ActionBy>", "USPUpdateAmountBlockDetails @AccountNo=A1 @RO_ID=RO1 @ActionType=R @ActionBy=u1")]
        [InlineData("SuitabilityTokenInsertion", "<NoteMasterId>7</NoteMasterId><OrderRefId>O1</OrderRefId><CustomerId>11</CustomerId><Workflow>W</Workflow><TransactionAmount>1000</TransactionAmount><Portfolio>P1</Portfolio><Currency>SGD</Currency><QueueName>Q</QueueName><UserGroup>G</UserGroup><Rule>R</Rule><UserId>u1</UserId><EntityId>5</EntityId><OrderMode>M</OrderMode><FailedReason>F</FailedReason>",
            "USPSuitabilityTokenInsertion @NoteMasterId=7 @OrderRefId=O1 @CustomerId=11 @Workflow=W @TransactionAmount=1000 @Portfolio=P1 @Currency=SGD @QueueName=Q @UserId=u1 @UserGroup=G @Rule=R @EntityId=5 @OrderMode=M @FailedReason=F")]
        [InlineData("SaveProposalDetails", "<objProposalDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\"><a:DCProposalDetails><a:ProposalName>Plan A</a:ProposalName></a:DCProposalDetails></objProposalDetails><UserId>u1</UserId><EntityId>5</EntityId>",
            "USPSaveProposalDetails @UDTProposalDetails=[TVP")]
        public void Writes_CallTheirProcedure(string operation, string body, string sql)
        {
            // Each write is checked only for a true answer and for the EXEC with its parameter
            // order. SaveProposalDetails passes its rows as a table-valued parameter, which the
            // log shows as [TVP.
            Assert.Contains(">true<", Call(operation, body));
            Assert.Contains("EXEC " + sql, _b.SqlOutput);
        }

        // The benchmark is set in the customer's row inside a transaction that is committed.
        [Fact]
        public void DB_Update_CustomerDetails_Misc_SetsTheBenchmarkAndCommits()
        {
            // The benchmark update runs inside a transaction; the log must show its SET, both
            // parameters and the commit.
            Assert.Contains(">true<", Call("DB_Update_CustomerDetails_Misc", "<I_Customer_Id>11</I_Customer_Id><I_Benchmark_Id>3</I_Benchmark_Id>"));

            string sql = _b.SqlOutput;
            Assert.Contains("Set CDM_BenchmarkID = @I_Benchmark_Id", sql);
            Assert.Contains("@I_Customer_Id=11 @I_Benchmark_Id=3", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
        }

        // The answer is the procedure's @message output (not its @ED_ID).
        [Fact]
        public void InsertExposureDetails_AnswersTheCreditChecksMessage()
        {
            // Both output columns are seeded, and the answer must be the message column's value.
            _b.Rows("USP_Insert_ExposureDeals_CreditCheck", "ED_ID,message", "E9,Within limit");

            Assert.Contains(">Within limit<", Call("InsertExposureDetails", "<NoteMasterId>7</NoteMasterId><TemplateId>3</TemplateId><UserId>u1</UserId><CustomerId>11</CustomerId><Nominal>1000</Nominal><ExchangeRate>1.35</ExchangeRate>"
                + "<UpdatedEDId></UpdatedEDId><LTV>50</LTV><FundType>MF</FundType><BSDirection>B</BSDirection><Currency>USD</Currency><TradeDate>02-Mar-2026</TradeDate><MaturityDate>02-Mar-2027</MaturityDate>"));
            // The empty UpdatedEDId is still sent, as an empty @Update_ED_ID.
            Assert.Contains("@NoteMasterID=7 @TemplateId=3 @User=u1 @Customer_ID=11 @NominalAmt=1000 @ExchRate=1.35 @Update_ED_ID= @Order_LTV=50 @Fund_Type=MF @BSDirection=B @Currency=USD @TradeDate=02-Mar-2026 @MaturityDate=02-Mar-2027", _b.SqlOutput);
        }

        // The customer's P&L by asset: the third result set of the RM holdings procedure (all RMs).
        [Theory]
        [InlineData("GetClientWisePnL", "", "USP_RMWiseClientHoldingDetails", "")]
        [InlineData("GetClientWisePnL_LCYE", "<Currency>SGD</Currency><Portfolio>P1</Portfolio>", "USP_RMWiseClientHoldingDetails_LCYE", " @Currency=SGD @Portfolio=P1")]
        public void GetClientWisePnL_MapsTheThirdResultSet(string operation, string extra, string procedure, string sql)
        {
            // All three result sets are seeded, but only the third set's UnRealizedPnL is checked.
            _b.Rows(procedure, "CustomerId", "11");
            _b.Rows(procedure + ".2", "CustomerId", "11");
            _b.Rows(procedure + ".3", "CustomerId,Code,UnRealizedPnL", "11,DBS,10.5");

            Assert.Contains("UnRealizedPnL>10.5<", Call(operation, "<sCustomerId>11</sCustomerId><sEntityId>5</sEntityId>" + extra));
            // The RM is sent as ALL, and the entity and customer come from the request. The LCYE
            // variant appends currency and portfolio.
            Assert.Contains("EXEC " + procedure + " @RM=ALL @EntityId=5 @CustomerId=11" + sql, _b.SqlOutput);
        }

        // As GetClientwisePortfolioHoldings, in the currency asked for and of the portfolio asked for.
        [Fact]
        public void GetClientwisePortfolioHoldings_LCYE_SumsTheCustomersPortfoliosInTheCurrency()
        {
            _b.Rows("UCP_Get_Customer_Id_from_cif", "Value", "11");
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "8,Singapore,SG,u1,H,Dealer,g1");
            // Same setup as the non-LCYE test but with the _LCYE sources and a single portfolio,
            // so TotalPnL is just 10.25.
            _b.Rows("CustomerHolding_Portfolio_client_LCYE", "CEHDF_Facility_Code,Risk_Profile,PortfolioNameWithoutIO,Holdings,RiskRating", "F1,Growth,Core,1000.5,R3");
            _b.Rows("USP_Fill_CustomerHolding_Portfolio_By_Portfolio_Mode_LCYE", "Code,UnRealizedPnL", "DBS,10.25");

            string answer = Call("GetClientwisePortfolioHoldings_LCYE", Holdings("SG", "<a:Currency>SGD</a:Currency><a:Portfolio>P1</a:Portfolio>"));

            Assert.Contains("Status>Succeed<", answer);
            Assert.Matches("BaseCurrency>SGD<.*TotalAUM>1000.5<.*TotalPnL>10.25<", answer);
            string sql = _b.SqlOutput;
            // The request's currency and portfolio reach both the portfolio list and each
            // per-portfolio call, and the per-portfolio call still uses the login's entity 8.
            Assert.Contains("EXEC CustomerHolding_Portfolio_client_LCYE @CustomerID=11 @Currency=SGD @Portfolio=P1", sql);
            Assert.Contains("EXEC USP_Fill_CustomerHolding_Portfolio_By_Portfolio_Mode_LCYE @CustomerID=11 @Portfolio_Name=F1 @Category=EQ @EntityId=8 @Currency=SGD", sql);
        }

        // The rows go to 254's SaveUCP under the template named; one of a template that Template_Master lacks is hard-blocked.
        [Fact]
        public void GenericMigration_SavesTheRowsThroughSaveUCPUnderTheTemplate()
        {
            // Only FCN_T exists in Template_Master, so BAD_T from the request is looked up and not
            // found.
            _b.Rows("Template_Master", "template_id:int,template_code,ActiveYN_Flag", "12,FCN_T,Y");

            // dataXML is escaped XML text holding two Deal rows. Each row gets the
            // invalid-template warning, so the regex counts two.
            string answer = Call("GenericMigration", "<UserId>u1</UserId><EntityId>5</EntityId><dataXML>"
                + System.Security.SecurityElement.Escape("<NewDataSet><Deal><ISIN>XS1</ISIN></Deal><Deal><ISIN>XS2</ISIN></Deal></NewDataSet>")
                + "</dataXML><UCPRefTemplate>BAD_T</UCPRefTemplate><Mode>INSERT</Mode><NoteMasterId>0</NoteMasterId>");

            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(answer, "WarningMessage>Invalid Template Found. . Aborting further Migration for this record.<").Count);
            Assert.Contains("template_code='BAD_T'", _b.SqlOutput);
            // The upload procedure still appears in the log even though both rows were blocked.
            Assert.Contains("UCP_InsertEQCUploadData", _b.SqlOutput);
        }

        // The first entry names the database; the others are the function's parameters.
        [Fact]
        public void ExecGenericTableValuedFunction_SelectsFromTheFunctionWithTheParameters()
        {
            // The function answers one row, which is mapped onto Param1 and Param2.
            _b.Rows("fn_Holdings", "Param1,Param2", "DBS,100");

            string answer = Call("ExecGenericTableValuedFunction", "<functionName>fn_Holdings</functionName><ParamList xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\">"
                + "<a:DC_GenericDataContract><a:Param1>PELRORIO_COMMON</a:Param1></a:DC_GenericDataContract><a:DC_GenericDataContract><a:Param1>@Id</a:Param1><a:Param2>7</a:Param2></a:DC_GenericDataContract></ParamList>");

            Assert.Contains("Param2>100<", answer);
            // The function is selected from with its parameter names in the argument list, and @Id
            // is bound to 7.
            Assert.Contains("SELECT * FROM fn_Holdings (@Id)", _b.SqlOutput);
            Assert.Contains("@Id=7", _b.SqlOutput);
        }

        // The funds of the template's table whose name holds the text; a template without its table gives none.
        [Fact]
        public void GetFundList_ReadsTheTemplatesFundsWhereItsTableExists()
        {
            // Fund_Setup rows exist, but sysobjects does not list the table yet, so the first call
            // answers no funds.
            _b.Rows("Fund_Setup", "fundName,fundCode,fundCcy,NoteMasterId", "Asia Fund,AF1,USD,7");
            const string Body = "<inputFundName>Asia</inputFundName><templatecode>Fund_Setup</templatecode>";

            Assert.DoesNotContain("fundCode", Call("GetFundList", Body));

            // Listing Fund_Setup as a user table (xtype U) lets the second call read it, matching
            // fund names against the text.
            _b.Rows("sysobjects", "name,xtype", "Fund_Setup,U");
            string answer = Call("GetFundList", Body);
            Assert.Contains("fundCode>AF1<", answer);
            Assert.Contains("NoteMasterId>7<", answer);
            Assert.Contains("@inputFundName=Asia", _b.SqlOutput);
        }

        // The note's template names the table that holds the fund's details.
        [Fact]
        public void GetFundExtraDetails_ReadsTheFundFromItsTemplatesTable()
        {
            // note_master maps note 7 to template Fund_Setup, whose name becomes the table read,
            // aliased APP in the query.
            _b.Rows("note_master", "template_code,note_master_id", "Fund_Setup,7");
            _b.Rows("Fund_Setup", "Param1,Param2", "Asia Fund,LU1");

            string answer = Call("GetFundExtraDetails", "<sNoteMasterId>7</sNoteMasterId>");

            Assert.Contains("Param1>Asia Fund<", answer);
            Assert.Contains("Param2>LU1<", answer);
            Assert.Contains("Fund_Setup APP", _b.SqlOutput);
        }

        // Amends the deal with the counterparty's fill (as CreateManualCounterpartyDeal books it); true where the procedure reports no error.
        [Fact]
        public void AmendIPOMarketDeal_AmendsTheDealWithTheFill()
        {
            _b.Rows("USPAmendIPOMarketDealFunds", "ErrorMessage,DealID", ",D9");

            // The Deal body gains a DealId. D9 goes to @DealID and the login to @UserID, and rate
            // 1.35 with the larger other-currency amount again gives type M.
            Assert.Contains(">true<", Call("AmendIPOMarketDeal", Deal("1.35", "1350").Replace("<I_strLogin>", "<DealId>D9</DealId><I_strLogin>")));
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC USPAmendIPOMarketDealFunds @DealID=D9 @UserID=u1", sql);
            Assert.Contains("<FXType>M</FXType>", sql);
        }

        // The order's details go to the procedure as XML (amounts without separators); its internal order id is the answer.
        [Fact]
        public void InsertIPOMarketOrder_AnswersTheInternalOrderId()
        {
            // A blank ErrorMessage with IO9 counts as success, and IO9 becomes the answer.
            _b.Rows("USPInsertIPOMarketOrderFunds", "ErrorMessage,InternalOrderID", ",IO9");

            Assert.Contains(">IO9<", Call("InsertIPOMarketOrder", "<objOrderDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\">"
                + "<a:Customer_Price_NR>100</a:Customer_Price_NR><a:Dealer_Price>100</a:Dealer_Price><a:Exotic_Type>Market</a:Exotic_Type><a:Ind_Fx_Rate>1</a:Ind_Fx_Rate>"
                + "<a:Maximum_Tolerence_Amount>0</a:Maximum_Tolerence_Amount><a:Minimum_Tolerence_Amount>0</a:Minimum_Tolerence_Amount><a:Misc17>0</a:Misc17><a:No_Of_Shares>10</a:No_Of_Shares>"
                + "<a:Nominal_Amount>1,000</a:Nominal_Amount><a:Reoffer_Price>100</a:Reoffer_Price><a:Settlement_Amt>1000</a:Settlement_Amt><a:Total_Proceeds>1000</a:Total_Proceeds>"
                + "<a:Trigger_Amount_Warning>0</a:Trigger_Amount_Warning></objOrderDetails><UserID>u1</UserID><EntityID>5</EntityID>"));
            string sql = _b.SqlOutput;
            // Nominal_Amount arrives as 1,000 and reaches the order XML as 1000, without
            // separators.
            Assert.Contains("Nominal_Amount =\"1000\"", sql);
            Assert.Contains("@UserID=u1 @EntityID=5", sql);
        }

        // A new order has all its shares pending (10 shares for a nominal of 1,000), as it has all its nominal.
        [Fact]
        public void InsertIPOMarketOrder_LeavesAllTheSharesPending()
        {
            _b.Rows("USPInsertIPOMarketOrderFunds", "ErrorMessage,InternalOrderID", ",IO9");

            Call("InsertIPOMarketOrder", "<objOrderDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\">"
                + "<a:Customer_Price_NR>100</a:Customer_Price_NR><a:Dealer_Price>100</a:Dealer_Price><a:Exotic_Type>Market</a:Exotic_Type><a:Ind_Fx_Rate>1</a:Ind_Fx_Rate>"
                + "<a:Maximum_Tolerence_Amount>0</a:Maximum_Tolerence_Amount><a:Minimum_Tolerence_Amount>0</a:Minimum_Tolerence_Amount><a:Misc17>0</a:Misc17><a:No_Of_Shares>10</a:No_Of_Shares>"
                + "<a:Nominal_Amount>1,000</a:Nominal_Amount><a:Reoffer_Price>100</a:Reoffer_Price><a:Settlement_Amt>1000</a:Settlement_Amt><a:Total_Proceeds>1000</a:Total_Proceeds>"
                + "<a:Trigger_Amount_Warning>0</a:Trigger_Amount_Warning></objOrderDetails><UserID>u1</UserID><EntityID>5</EntityID>");
            string sql = _b.SqlOutput;
            // The pending nominal equals the order's whole 1000, and the pending shares equal its
            // whole 10.
            Assert.Contains("NominalAmt_Pending=\"1000\"", sql);
            Assert.Contains("NoOfShares_Pending =\"10\"", sql);
        }

        // An update of an RM's order keeps the deal's reference, writes the order's leg and the deal's fields, and answers the
        // note's last deal id.
        [Fact]
        public void UDTForRMOrderSave_UpdatesTheOrderAndItsDeal()
        {
            // Note 7 supplies the current spot 10.5 and the strike 11 that the order leg carries.
            _b.Rows("Note_Master", "note_master_Id,Current_Spot,Strike_Price", "7,10.5,11");
            _b.Rows("Note_Deals", "Deal_Reference_Number,Note_Deal_Id", "3,D9");
            _b.Rows("GetBookingCenterFromUserGroup", "Value", "SG");
            // The deal lookup, booking centre and last deal id are seeded so the update path can
            // run, and D9 is the answer.
            _b.Rows("GetLastNoteDealId", "Value", "D9");

            Assert.Contains(">D9<", Call("UDTForRMOrderSave", "<orderBookNM xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustAllocSimulation\">"
                + "<a:Client_Price>100</a:Client_Price><a:Client_Yield>4</a:Client_Yield><a:Customer>11</a:Customer><a:InsertUpdate>UPDATE</a:InsertUpdate><a:LoginId>u1</a:LoginId>"
                + "<a:Nominal_Amount>1,000.50</a:Nominal_Amount><a:NoteDealId>D9</a:NoteDealId><a:NoteMasterId>7</a:NoteMasterId><a:Order_Type>B</a:Order_Type><a:QueueCode>ADDON</a:QueueCode><a:SuitabilityTokenCount>0</a:SuitabilityTokenCount></orderBookNM>"));
            string sql = _b.SqlOutput;
            // The update keeps the request's NoteDealId D9 on the deal.
            Assert.Contains("@NoteDealId=D9", sql);
            // The order's leg goes as a table-valued parameter to UCP_InsertNoteOrders.
            Assert.Contains("EXEC UCP_InsertNoteOrders @NoteOrders=[TVP", sql);
            // The leg's customer 11, the note's strike 11, the client price and yield, then the note's current spot 10.5.
            Assert.Matches(@"@NoteOrders=\[TVP[^\]]*, 11, 11, 100, 4, NULL, NULL, 10\.5, ", sql);
            // The deal call carries ROID 0 along with the note, the UPDATE mode and the creator.
            Assert.Contains("@NoteMasterID=7 @InsertUpdate=UPDATE @CreatedBy=u1 @ROID=0", sql);
            // The deal's own fields go to UCP_InsertNoteDeals as a table-valued parameter after
            // the order leg.
            Assert.Contains("EXEC UCP_InsertNoteDeals @UDT_OrderData=[TVP", sql);
        }
    }
}
