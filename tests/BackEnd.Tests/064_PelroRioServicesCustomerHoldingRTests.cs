/*
 * Tests drive the customer holding report SOAP service through the shared BackEnd fixture. They
 * cover the per-product holding readers, procedure reads, single-value look-ups, query reads and
 * the account list. Each test gives the fixture rows under the name of the procedure, table or
 * function an operation reads, calls it through Call, and checks the XML answer together with the
 * SQL recorded in SqlOutput. Holder is the body shared by every holding reader, and LINQ builds
 * each reader's row from its header. Regex pulls the account list out of the answer in order.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>064_PelroRioServicesCustomerHoldingR: the customer holding report service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustHoldingReportTests
    {
        private const string Part = "064_PelroRioServicesCustomerHoldingR";
        private const string Holder = "<Entity>5</Entity><CustomerCif>CIF1</CustomerCif><customer_name>Jane</customer_name><accountNo>A1</accountNo>";
        private readonly BackEndFixture _b;

        public CustHoldingReportTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "CustHoldingReport"), "ICustHoldingReport", operation, body);
            // The answer is the assertion message, so a fault body shows when the status is not
            // 200.
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The holding readers, one procedure a product type, each row mapped onto its contract: the CIF (first column) as it is,
        // the LCYE amount as a decimal, a blank payable as 0 and the receivable as a decimal. Every column must be there.
        [Theory]
        [InlineData("get_CustSDData", "Holdings_GTD_SD", "Principal Amount(LCYE)", "Customer CIF,Customer Name,Account Name,Account Number,Product Name,Receipt Number,Base Currency,Start Date,Maturity Date,Principal Amount(Base Currency),Principal Amount(LCYE),Market Exchange Rate,Tenor,Accumulated Coupon Amount,Maturity Instruction,Pledge Indicator,Tenorcode,Processing_Date,Payable,Receivable")]
        [InlineData("DB_get_UT", "Holdings_UT", "Market_Value_LCYE", "Customer_CIF,Customer_Name,Account_Name,Account_Number,Fund_Name,Fund_Code,ISIN_Code,Fund_Currency,Investment_Type,Current_Quantity,Pledged_Quantity,Pending_Subscription_Quantity,Pending_Redemption_Quantity,Average_Cost,Net_Cost_Value,Current_NAV,Market_Value,Market_Value_LCYE,Market_Exchange_Rate,Accumulated_Cash_Dividend,Unrealised_PL_Amount,Unrealised_PL_PC,Processing_Date,Payable,Receivable")]
        [InlineData("DB_Get_CASA_Data", "Holdings_CASA", "Available Balance (LCYE)", "Customer CIF,Customer Name,Account Name,Account Number,Product Name,Base Currency,Ledger Balance,Earmarked Amount,Float Amount,OD Limit,Available Balance (Base Ccy),Available Balance (LCYE),Market Exchange Rate,Processing_Date,Payable,Receivable")]
        [InlineData("Get_GTDData", "Holdings_GTD_TD", "Outstanding Principal Amount (LCYE)", "Customer CIF,Customer Name,Account Name,Account Number,Product Name,Receipt Number,Base Currency,Value Date,Maturity Date,Original Principal Amount,Outstanding Principal Amount (Base Currency),Outstanding Principal Amount (LCYE),Market Exchange Rate,Interest Rate,Interest Amount,Interest Paid,Maturity Instruction,Tenor,Pledge Indicator,TenorCode,Processing_Date,Payable,Receivable")]
        [InlineData("get_CustELNData", "Holdings_GTD_ELN", "Market Value (LCYE)", "Customer CIF,Customer Name,Account Name,Account Number,Product Name,Receipt Number,Base Currency,Trade Date,Maturity Date,Principal Amount (Base Currency),Principal Amount (LCYE),Issue Price,Strike Price,Market Price(MTM),Market Value (Base Currency),Market Value (LCYE),Yield Rate,Yield Amount,Pledge Indicator,Processing_Date,Payable,Receivable")]
        [InlineData("get_CustMax_YieldData", "Holdings_GTD_Max_Yield", "Principal Amount (LCYE)", "Customer CIF,Customer Name,Account Name,Account Number,Product Name,Deal Reference Number,Receipt Number,Principal Amount (Base Currency),Principal Amount (LCYE),Market Exchange Rate,Barrier Type - Upper,Barrier level - Upper,Barrier Type - Lower,Barrier level - Lower,Spot Price,Strike Price,Yield Rate,Tenor,Base Currency,Value Date,Fixing Date,Maturity Date,Alternate Currency,Base Amount,Alternate Amount,Pledge Indicator,TenorCode,Processing_Date,Payable,Receivable")]
        [InlineData("get_Cust_Bond_Details_dData", "Holdings_Bonds", "Market_Value_LCYE", "Customer_CIF,Customer_Name,Account_Name,Account_Number,Pledge_Indicator,Bond_Name,ISIN_Code,Base_Currency,Trade_Date,Maturity_Date,Coupon_Rate,Nominal_Amount,Average_Cost_Price,Net_Cost_Value,Initial_Accrued_Interest,Net_Settlement_Amount,Market_Price,Market_Value,Market_Value_LCYE,Market_Exchange_Rate,Current_Accrued_Interest,Accumulated_Coupon_Collected,Unrealised_PL_Amount,Total_Return_Amount,Unrealised_PL_PC,Total_Return_PC,Processing_Date,Payable,Receivable")]
        [InlineData("get_Cust_Structured_Notes_Data", "Holdings_SN", "Investment_Amount_LCYE", "Customer_CIF,Customer_Name,Account_Name,Account_Number,Pledge_Indicator,Product_Name,ISIN_Code,Trade_Date,Issue_Date,Maturity_Date,Base_Currency,Issuer,Investment_Amount_LCYE,Investment_Amount,Accumulated_Coupon_Collected,Issue_Price,Market_Value,Market_Value_LCYE,Processing_Date,Payable,Receivable,MTMper,Exchange")]
        [InlineData("get_Cust_Shares_Data", "Holdings_Shares", "Market_Price_LCYE", "Customer_CIF,Customer_Name,Account_Name,Account_Number,Pledge_Indicator,Shares_Name,Trade_Date,Market_Code_Description,ISIN_Code,Stock_Code,Quantity,Base_Currency,Average_Cost_Price,Net_Cost_Value,Accumulated_Cash_dividend,Market_Price,Market_Value,Market_Price_LCYE,Market_Exchange_Rate,Unrealised_PL_Amount,Total_Return_Amount,Unrealised_PL_PC,Total_Return_PC,Processing_Date,Payable,Receivable")]
        [InlineData("Get_Insurance_Data", "Holdings_Insurance", "Sum_Assured_LCYECcy", "Customer_CIF,Customer_Name,Policy_Name,Policy_Number,Insurer,Policy_Currency,Sum_Assured_BaseCcy,Face_Value_BaseCcy,Face_Value_LCYECcy,Policy_Tenor,Premium_Amount,Premium_Tenor,Premium_Payment_Mode,Policy_Inception_Date,Maturity_Date,Surrender_Value_BaseCcy,Sum_Assured_LCYECcy,Surrender_Value_LCYECcy,Market_Exchange_Rate,Life_Assured_1_Name,Life_Assured_1_Legal_ID_number,Life_Assured_2_Name,Life_Assured_2_Legal_ID_number,Policy_Owner_1_Name,Policy_Owner_1_Legal_ID_number,Next_premium_due_date,Premium_policy_status,Outstanding_premium_due_amount,Policy_Risk_Status,Policy_Risk_Commencement_Date,Processing_date,Payable,Receivable")]
        public void HoldingReaders_MapEachRowOntoTheirContract(string operation, string procedure, string lcye, string header)
        {
            string[] columns = header.Split(',');
            // The row puts CIF1 in the first column, 1234.5 in the column named by lcye and 7.25
            // in Receivable, and leaves every other column blank. For example, DB_Get_CASA_Data
            // has 16 columns, so its row has CIF1 first, 1234.5 at Available Balance (LCYE), 7.25
            // last and blanks elsewhere.
            string row = string.Join(",", columns.Select((c, i) => i == 0 ? "CIF1" : c == lcye ? "1234.5" : c == "Receivable" ? "7.25" : ""));
            // A second row, the same as the first but with CIF2, proves that every row is mapped
            // and not only the first.
            _b.Rows(procedure, header, row, row.Replace("CIF1", "CIF2"));

            string body = Call(operation, Holder);

            // The CIF is always the first column, whatever the product names it.
            Assert.Contains(">CIF1<", body);
            Assert.Contains(">CIF2<", body);
            Assert.Contains(">1234.5<", body);
            // Payable is blank in the row, so it reads as 0.
            Assert.Contains("Payable>0<", body);
            Assert.Contains("Receivable>7.25<", body);
            // All ten readers pass the same four parameters, taken from Holder.
            Assert.Contains("EXEC " + procedure + " @I_Entity_ID=5 @I_CIFNumber=CIF1 @custname=Jane @accno=A1", _b.SqlOutput);
        }

        [Fact]
        public void HoldingReaders_NoRowsGiveAnEmptyListAndABlankInsuranceSumAssuredIsZero()
        {
            // With no rows given, the shares reader answers an empty self-closed result element,
            // not nil.
            Assert.Matches("<get_Cust_Shares_DataResult [^>]*/></get_Cust_Shares_DataResponse>", Call("get_Cust_Shares_Data", Holder));

            // 55.5 falls on the 18th column, Surrender_Value_LCYECcy, while Sum_Assured_LCYECcy
            // just before it is blank. The row gives fewer values than the header names.
            _b.Rows("Holdings_Insurance", "Customer_CIF,Customer_Name,Policy_Name,Policy_Number,Insurer,Policy_Currency,Sum_Assured_BaseCcy,Face_Value_BaseCcy,Face_Value_LCYECcy,Policy_Tenor,Premium_Amount,Premium_Tenor,Premium_Payment_Mode,Policy_Inception_Date,Maturity_Date,Surrender_Value_BaseCcy,Sum_Assured_LCYECcy,Surrender_Value_LCYECcy,Market_Exchange_Rate,Life_Assured_1_Name,Life_Assured_1_Legal_ID_number,Life_Assured_2_Name,Life_Assured_2_Legal_ID_number,Policy_Owner_1_Name,Policy_Owner_1_Legal_ID_number,Next_premium_due_date,Premium_policy_status,Outstanding_premium_due_amount,Policy_Risk_Status,Policy_Risk_Commencement_Date,Processing_date,Payable,Receivable",
                "CIF3,,,,,,,,,,,,,,,,,55.5");
            string body = Call("Get_Insurance_Data", Holder);
            // The blank Sum_Assured_LCYECcy reads as 0.
            Assert.Contains("Sum_Assured_LCYECcy>0<", body);
            Assert.Contains("Surrender_Value_LCYECcy>55.5<", body);

            // A row without a column that the reader maps fails the read.
            _b.Rows("Holdings_Insurance", "Customer_CIF,Sum_Assured_LCYECcy,Surrender_Value_LCYECcy", "CIF4,,");
            // Soap is called directly because Call would fail the test on the expected non-200
            // status.
            var (status, fault) = _b.Soap(_b.Address(Part, "CustHoldingReport"), "ICustHoldingReport", "Get_Insurance_Data", Holder);
            // The missing columns surface as an HTTP 500 with a SOAP fault, not as a partial row.
            Assert.Equal(500, (int)status);
            Assert.Contains("s:Fault", fault);
        }

        // The reads that pass their arguments to one procedure and return its rows (mapped onto a contract or as a table):
        // Get_Portfolio_Summary_Headers, GetChartData, GetCompound_AR, GetCalendar_YR, GetAlertFeed, GetExpRet, Get_AUM1, Get_AUM,
        // Get_PRR, Get_StockSector_Chart_Data, Get_OtherTransationsData, Get_XAUGold_Data, Get_KYCFeedbackdetails.
        [Theory]
        [InlineData("Get_Portfolio_Summary_Headers", "<strEntityID>5'</strEntityID>", "USP_Get_Portfolio_Summary_Headers", "PSH_ID:bigint,Product", "7,Bonds", "@EntityID=5''", "PSH_ID>7<")]
        [InlineData("GetChartData", "<CIFNO>CIF1</CIFNO><benchmark>B1</benchmark><investmentobjective>Growth</investmentobjective>", "SP_Get_Benchmark_Allocation", "Scheme_Name,BA_Allocation", "Equity,60", "@CIFNO=CIF1 @BenchmarkName=B1 @investmentobjective=Growth", "BA_Allocation>60<")]
        [InlineData("GetCompound_AR", "<strCustomerId>11</strCustomerId><strInvObjective>Growth</strInvObjective>", "SP_Compound_Annualized_Returns", "Period,Return", "1Y,5.5", "@CustomerId=11 @Investment_Objective=Growth", "<Return>5.5</Return>")]
        [InlineData("GetCalendar_YR", "<strCustomerId>11</strCustomerId><strInvObjective>Growth</strInvObjective>", "SP_Calendar_Year_Returns", "Year,Return", "2025,4.5", "@CustomerId=11 @Investment_Objective=Growth", "<Return>4.5</Return>")]
        [InlineData("GetAlertFeed", "<strCustomerId>CIF1</strCustomerId><strEntityId>5</strEntityId>", "SP_KYC_Alert_Feed", "Alert", "KYC due", "@CIFNO=CIF1 @EntityId=5", "<Alert>KYC due</Alert>")]
        [InlineData("GetExpRet", "<CIFNO>CIF1</CIFNO><benchmark>B1</benchmark><investmentobjective>Growth</investmentobjective>", "SP_Get_Benchmark_Allocation_Expected_Return", "Expected", "6.1", "@CIFNO=CIF1 @BenchmarkName=B1 @investmentobjective=Growth", "<Expected>6.1</Expected>")]
        [InlineData("Get_AUM1", "<CustomerID>11</CustomerID><fromDate>2026-01-01</fromDate><toDate>2026-03-01</toDate>", "PMS_Get_RISK_Return", "Risk", "0.2", "@CustomerID=11 @fromDate=2026-01-01 @toDate=2026-03-01", "<Risk>0.2</Risk>")]
        [InlineData("Get_AUM", "<strCustomerId>11</strCustomerId>", "Portfolio_AUM", "AUM", "900", "@CustomerId=11", "<AUM>900</AUM>")]
        [InlineData("Get_PRR", "<strEntityID>5</strEntityID><strCustomerId>CIF1</strCustomerId><strCustName>Jane</strCustName><strAccNo>A1</strAccNo>", "Portfolio_PRR", "PRR", "3", "@I_Entity_ID=5 @I_CIFNumber=CIF1 @custname=Jane @accno=A1", "<PRR>3</PRR>")]
        [InlineData("Get_StockSector_Chart_Data", "<assetclass>EQ</assetclass><CustomerID>11</CustomerID>", "Dashboard_SectorWise_Holding", "Sector,Weight", "Banks,40", "@assetclass=EQ @CustomerID=11", "<Weight>40</Weight>")]
        [InlineData("Get_OtherTransationsData", "<FromDate>2026-01-01</FromDate><ToDate>2026-03-01</ToDate><customer_name>11</customer_name>", "Customerwise_All_Deals_List", "DealRef,DealNotional", "D1,100", "@FromDate=2026-01-01 @ToDate=2026-03-01 @ClientID=11", "DealNotional>100<")]
        [InlineData("Get_XAUGold_Data", Holder, "Holdings_XAUGold", "Customer_CIF,MarketValueLCYE:decimal,Payable:decimal", "CIF1,88.5,2", "@I_Entity_ID=5 @I_CIFNumber=CIF1 @custname=Jane @accno=A1", "MarketValueLCYE>88.5<")]
        [InlineData("Get_KYCFeedbackdetails", "<FeedbackID>F1</FeedbackID>", "Get_KYCFeedbackdetails", "Question_NO,Answer", "Q1,Yes", "@FeedbackID=F1", "Answer>Yes<")]
        public void ProcedureReads_ReturnTheProceduresRows(string operation, string body, string procedure, string header, string row, string sql, string expected)
        {
            _b.Rows(procedure, header, row);

            // The expected text is one column of the row, so it proves that row came back through
            // the operation's contract or table.
            Assert.Contains(expected, Call(operation, body));
            // The SQL shows how body elements become parameters. The apostrophe in "5'" is doubled
            // to @EntityID=5'', and Get_OtherTransationsData sends customer_name as @ClientID.
            Assert.Contains("EXEC " + procedure + " " + sql, _b.SqlOutput);
        }

        // The single-value look-ups: GetCustIDfromCIF, GetCustNameFromID, Get_Benchmark (each the first value of the query's
        // first row), GetCIF, GetportfolioName, GetGroupIDForCustomer, Get_Configvalue (each a database function's value).
        [Theory]
        [InlineData("GetCustIDfromCIF", "<CifNO>CIF1</CifNO>", "CustomerDetails", "CustomerID", "11", "where ExternalId=(select AH_Doc_ID from PelroRioCommon..Account_Holder where AH_CIF_NO in(@CIFNO))")]
        [InlineData("GetCustNameFromID", "<CustomerID>11</CustomerID>", "CustomerDetails", "CustomerName", "Jane Roe", "where CustomerID =@CustomerID")]
        [InlineData("Get_Benchmark", "<CustomerID>11</CustomerID>", "Benchmark_Master", "Benchmark_Name", "MSCI", "cdm.CDM_Customer_Id=@CustomerID")]
        [InlineData("GetCIF", "<CustomerID>11</CustomerID>", "GetCIFfromCustomerID", "CIF", "CIF1", "@CustomerID=11")]
        [InlineData("GetportfolioName", "<Customer_ID>11</Customer_ID><InvestmentObj>Growth</InvestmentObj>", "GetCustomerPortfolio", "Name", "Core", "@Customer_ID=11 @InvestmentObj=Growth")]
        [InlineData("GetGroupIDForCustomer", "<Customer_ID>11</Customer_ID>", "Get_GroupIDForCustomer", "GroupID", "G7", "@CustID=11")]
        [InlineData("Get_Configvalue", "<configName>Logo</configName>", "Get_Configvalue", "Value", "logo.png", "@configName=Logo")]
        public void LookUps_AnswerTheFirstValue(string operation, string body, string table, string header, string value, string sql)
        {
            // A second row, "other", follows the wanted value; the answer must carry the first
            // value only.
            _b.Rows(table, header, value, "other");

            // The single value sits directly in the operation's Result element.
            Assert.Contains("Result>" + value + "<", Call(operation, body));
            // For the look-ups, sql is a fragment of the recorded text. For CustomerDetails and
            // Benchmark_Master it is part of the query's WHERE; for the functions it is the
            // parameter list, for example Customer_ID sent as @CustID.
            Assert.Contains(sql, _b.SqlOutput);
        }

        // The query reads: GetGraphDataForAllocation (the benchmark's allocation by scheme), GetCommonData, GetCustomerInvestObjective,
        // Get_ModelPortfolioDetails; each the rows the query's WHERE keeps.
        [Theory]
        [InlineData("GetGraphDataForAllocation", "<CIFNO>CIF1</CIFNO>", "Account_Holder", "AH_CIF_NO,BA_Scheme_Id,Scheme_Name,BA_Allocation", "CIF1,S1,Equity,60", "BA_Allocation>60<")]
        [InlineData("GetCommonData", "<datatype>Risk</datatype>", "Common_Data", "Data_Type,Data_value,Misc1", "Risk,High,3", "Misc1>3<")]
        [InlineData("GetCustomerInvestObjective", "<CustomerID>11</CustomerID>", "CustomerDetails_Misc", "CDM_Customer_Id,custObjective", "11,Growth", "<custObjective>Growth</custObjective>")]
        [InlineData("Get_ModelPortfolioDetails", "<strCustomerId>11</strCustomerId>", "benchmark_master", "benchmark_misc1,benchmark_id", "Core,9", "benchmark_id>9<")]
        public void QueryReads_ReturnTheRowsTheirWhereKeeps(string operation, string body, string table, string header, string row, string expected)
        {
            // The row meets each query's WHERE, for example AH_CIF_NO CIF1 for the body's CIFNO
            // CIF1.
            _b.Rows(table, header, row);

            Assert.Contains(expected, Call(operation, body));
        }

        [Fact]
        public void Get_AccountNo_ForCIF_ListsTheAccountsAndNoneAsNull()
        {
            // Three rows, with A1 repeated.
            _b.Rows("GetAccountNosFromCIF_Portfolio", "AccountNo", "A1", "A2", "A1");

            string accounts = Call("Get_AccountNo_ForCIF", "<CIFNo>CIF1</CIFNo>");
            // The accounts come back in row order with the duplicate kept; the regex takes the
            // word between "string>" and "<" in each element.
            Assert.Equal(new[] { "A1", "A2", "A1" }, Regex.Matches(accounts, "string>(\\w+)<").Cast<Match>().Select(m => m.Groups[1].Value));
            // The CIF reaches the table function as @CIFNo.
            Assert.Contains("select * from GetAccountNosFromCIF_Portfolio (@CIFNo) @CIFNo=CIF1", _b.SqlOutput);

            // A header with no rows, so the next call finds no accounts.
            _b.Rows("GetAccountNosFromCIF_Portfolio", "AccountNo");
            // No accounts give a nil list, unlike the empty element of the shares reader.
            Assert.Contains("i:nil=\"true\"", Call("Get_AccountNo_ForCIF", "<CIFNo>CIF9</CIFNo>"));
        }
    }
}
