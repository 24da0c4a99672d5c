/*
 * Drives the collateral CLPR report service over SOAP through the shared fixture. Each test calls
 * one operation of ICollateralCLPRReport, passing its parameters as raw XML elements, and requires
 * HTTP 200 with the body as the failure message. It then checks the SQL the fixture captured. Most
 * operations turn into one call of the report procedure with the operation's name as the section;
 * the entity list and the interface and pledge reads are checked against their own queries.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>043_PelroRioServiceCollateralCLPRRep, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CollateralCLPRReportTests
    {
        /// <summary>
        /// Combined with the service name in the fixture's Address to reach the hosted endpoint.
        /// </summary>
        private const string Part = "043_PelroRioServiceCollateralCLPRRep";
        private readonly BackEndFixture _b;

        public CollateralCLPRReportTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string parameters)
        {
            // The Soap helper takes the address, the contract name, the operation and the inner
            // parameter elements.
            var (status, body) = _b.Soap(_b.Address(Part, "CollCLPRReport"), "ICollateralCLPRReport", operation, parameters);
            // The status is cast to int so tests can compare it with a plain 200.
            return ((int)status, body);
        }

        [Fact]
        public void DB_Get_Entity_ListsTheUsersEntitiesFromTheCommonDatabase()
        {
            // One entity row that the user's list must show by name.
            _b.Rows("ENTITY_MASTER", "ENTITY_ID,ENTITY_NAME", "4,North Branch");
            var (status, body) = Call("DB_Get_Entity", "<strUserID>CL1</strUserID>");
            Assert.True(status == 200, body);
            Assert.Contains("ENTITY_NAME>North Branch<", body);
            // The query joins the entity table with the member map in another database and filters
            // on MEMBER_TYPE 'L' and the user ID.
            Assert.Contains("PelroRioCommon..ENTITY_MEMBER_MAP EMM WHERE EM.ENTITY_ID=EMM.ENTITY_ID AND EMM.MEMBER_TYPE='L' AND UPPER(MEMBER_ID)='CL1'", _b.SqlOutput);
        }

        // Each report section is one call of the collateral database's CollateralCLPR_Report with the section's name.
        [Theory]
        [InlineData("Get_Collateral_ShortFall", "<strUserID>G01</strUserID><strLiquidYN>Y</strLiquidYN>")]
        [InlineData("Get_Customer_Loan_Collateral_From_CreditMaster", "<strUserID>G02</strUserID><strLiquidYN>Y</strLiquidYN>")]
        [InlineData("Get_Exposure_Initial_facility_AvaliableLimit", "<strUserID>G03</strUserID><strLiquidYN>N</strLiquidYN>")]
        [InlineData("Get_Exposure_HKDEqvAmt", "<strUserID>G04</strUserID><strPositiveNegative>P</strPositiveNegative>")]
        [InlineData("Get_ReportSource_CreditSummary", "<strUserID>G05</strUserID>")]
        [InlineData("Get_ReportSource_CreditSummary1", "<strUserID>G06</strUserID>")]
        [InlineData("Get_ReportSource_CreditSummary2", "<strUserID>G07</strUserID>")]
        [InlineData("Get_ReportSource_CreditSummary3", "<strUserID>G08</strUserID>")]
        [InlineData("Get_Limit_Utilization_Exposure", "<strUserID>G09</strUserID>")]
        [InlineData("Get_Limit_Utilization_Exposure_NonLiq", "<strUserID>G10</strUserID>")]
        [InlineData("Get_Liquid_Collateral_PortFolio", "<strUserID>G11</strUserID>")]
        [InlineData("Get_Non_liquid_Collateral_Portfolio_Life_Insurance", "<strUserID>G12</strUserID>")]
        [InlineData("Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance", "<strUserID>G13</strUserID>")]
        [InlineData("Get_Earmark_of_loanable_collateral", "<strUserID>G14</strUserID>")]
        [InlineData("Get_ShowShortfallUnit", "<strUserID>G15</strUserID>")]
        [InlineData("Get_ReportSource", "<grpID>G16</grpID><iEntityId>2</iEntityId>")]
        [InlineData("Get_Available_Loanable_Value", "<grpID>G17</grpID><Liq_totaValAfterConcRule>1</Liq_totaValAfterConcRule><NonLiq_totaValAfterConcRule>2</NonLiq_totaValAfterConcRule>"
            + "<LimUti_TotallimitMargin>3</LimUti_TotallimitMargin><LimUti_TotallimitMargin_NonLiq>4</LimUti_TotallimitMargin_NonLiq><LiqEarmarkAmount>5</LiqEarmarkAmount><NonLiqEarmarkAmount>6</NonLiqEarmarkAmount>")]
        public void ReportSection_CallsTheReportProcedureForItsSection(string operation, string parameters)
        {
            var (status, body) = Call(operation, parameters);
            Assert.True(status == 200, body);
            // "(?i)" makes the match case-insensitive and "G\d+" accepts the group ID each case
            // sends, such as G16 for Get_ReportSource. The operation names hold only letters,
            // digits and underscores, so they match literally in the pattern. The trailing space
            // stops a match on Get_ReportSource_CreditSummary1 from also satisfying
            // Get_ReportSource_CreditSummary.
            Assert.Matches(@"(?i)EXEC CollateralCLPR_Report @Customer_Grp_ID=G\d+ @Section=" + operation + " ", _b.SqlOutput);
        }

        [Fact]
        public void Get_checkInterfaceDetails_And_Get_PledgedUnpledgedDetails_ReadTheCollateralDatabase()
        {
            // Both operations only need to succeed; what they read is checked in the captured SQL
            // below.
            Assert.Equal(200, Call("Get_checkInterfaceDetails", "<strUserID>u</strUserID>").Status);
            Assert.Equal(200, Call("Get_PledgedUnpledgedDetails", "<CustID>C7</CustID><DealStatus>A</DealStatus>").Status);
            Assert.Contains("from PelroRioCollateral..Interface_Details WITH(NOLOCK) where ID_Interface_Code='COLINT'", _b.SqlOutput);
            // The customer ID reaches the pledge procedure, while the DealStatus argument is not
            // checked.
            Assert.Contains("EXEC Collateral_GetPledgedUnpledgedDetails @customer_ID=C7", _b.SqlOutput);
        }
    }
}
