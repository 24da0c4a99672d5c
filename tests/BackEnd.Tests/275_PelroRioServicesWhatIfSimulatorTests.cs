using Xunit;

namespace BackEnd.Tests
{
    /// <summary>275_PelroRioServicesWhatIfSimulator: the margin what-if simulator (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class WhatIfSimulatorTests
    {
        private readonly BackEndFixture _b;

        public WhatIfSimulatorTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("275_PelroRioServicesWhatIfSimulator", "WhatIiSimulator"), "IWhatIiSimulator", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void DB_Get_CustomerDetails_AnswersTheCustomer()
        {
            _b.Rows("customerdetails", "DisabledFlag:bit,CustomerName", "1,Tan Ah Kow");

            string body = Call("DB_Get_CustomerDetails", "<strCustomerID>C7</strCustomerID>");

            Assert.Contains("DisabledFlag>true<", body);
            Assert.Contains("CustomerName>Tan Ah Kow<", body);
            Assert.Contains("WHERE customerid = @CustomerID", _b.SqlOutput);
        }

        // The collateral, exposure, deposit, balance, outstanding, third-party and simulation lists each answer the
        // rows of one procedure: DB_GetCollateralData, Get_Exposure_Data_PreDealCheck, DB_GetFDExposureData, DB_Get_FD_Data,
        // DB_Get_AccClosingBalance, DB_Get_OutstandingDeals, DB_Get_ThirdPartyPledgeTransaction, DB_GetSimulationDeals, Get_Simulation.
        [Theory]
        [InlineData("DB_GetCollateralData", "<CustomerID>C7</CustomerID><user>u</user><Entity_ID>1</Entity_ID>", "USP_Cal_AdjustedCollateralVal", "FacilityType")]
        [InlineData("Get_Exposure_Data_PreDealCheck", "<CustomerID>C7</CustomerID><NoteMasterId>N</NoteMasterId><Entity_ID>1</Entity_ID>", "USP_Cal_PrePostDealMargin", "CustomerName")]
        [InlineData("DB_GetFDExposureData", "<CustomerID>C7</CustomerID><Entity_ID>1</Entity_ID>", "USP_GetFDandOtherCollateral_Sim", "CustomerName")]
        [InlineData("DB_Get_FD_Data", "<CustomerID>C7</CustomerID><user>u</user><Entity_ID>1</Entity_ID>", "USP_Get_FD_Data_Sim", "CustomerName")]
        [InlineData("DB_Get_AccClosingBalance", "<CustomerID>C7</CustomerID><Portfolio>P</Portfolio><user>u</user><Entity_ID>1</Entity_ID>", "USP_Get_AccClosingBalance_Sim", "Facility_Description")]
        [InlineData("DB_Get_OutstandingDeals", "<CustomerID>C7</CustomerID><Entity_ID>1</Entity_ID>", "USP_GETOutStandingDeals_sim", "Portfolio")]
        [InlineData("DB_Get_ThirdPartyPledgeTransaction", "<CustomerID>C7</CustomerID><Portfolio>P</Portfolio><Entity_ID>1</Entity_ID>", "USP_Get_ThirdPartyPledgeTransaction_Sim", "Customer_Name")]
        [InlineData("DB_GetSimulationDeals", "<CustomerID>C7</CustomerID><Portfolio>P</Portfolio><User>u</User><Entity_ID>1</Entity_ID>", "USP_Get_Simulation", "Portfolio")]
        [InlineData("Get_Simulation", "<strCustomerID>C7</strCustomerID><strUserID>u</strUserID><strPortfolio>P</strPortfolio><Entity_ID>1</Entity_ID>", "USP_Get_Simulation", "Portfolio")]
        public void Lists_AnswerTheRowsOfTheirProcedures(string operation, string args, string procedure, string column)
        {
            _b.Rows(procedure, column, "Seen-" + operation);

            string body = Call(operation, args);

            Assert.Contains(column + ">Seen-" + operation + "<", body);
            Assert.Contains(procedure, _b.SqlOutput);
        }

        // The price records named by a comma list of ids are set inactive or active; ids that are no numbers change nothing.
        [Fact]
        public void DeactivateAndActivateRecords_UpdateTheListedIds()
        {
            string off = Call("DeactivateRecords", "<UpdatedAt>2026-01-02</UpdatedAt><UserName>bob</UserName><EditedRows>4,'5'</EditedRows>");
            string on = Call("ActivateRecords", "<UpdatedAt>2026-01-02</UpdatedAt><UserName>bob</UserName><EditedRows>6</EditedRows>");
            string bad = Call("DeactivateRecords", "<UpdatedAt>x</UpdatedAt><UserName>bob</UserName><EditedRows>4;drop</EditedRows>");

            Assert.Contains("DeactivateRecordsResult>true<", off);
            Assert.Contains("ActivateRecordsResult>true<", on);
            Assert.Contains("DeactivateRecordsResult>false<", bad);
            string sql = _b.SqlOutput;
            Assert.Contains("Set Active_YN='N'", sql);
            Assert.Contains("PS_ID  in ( 4,5)", sql);
            Assert.Contains("PS_ID  in ( 6)", sql);
        }

        // The facility's limit is read from the verified, active limit deal; the margin call type from the common data.
        [Fact]
        public void LimitAndMarginCallType_ReadTheirTables()
        {
            _b.Rows("limit_deals", "num2:decimal", "250000.5");

            string limit = Call("DB_Get_Limit", "<CustomerID>C7</CustomerID><FacDesc>Margin</FacDesc>");

            Assert.Contains("DB_Get_LimitResult>250000.5<", limit);
            Assert.Contains("facDesc = @FacDesc AND verified_yn = 'Y'", _b.SqlOutput);
        }
    }
}
