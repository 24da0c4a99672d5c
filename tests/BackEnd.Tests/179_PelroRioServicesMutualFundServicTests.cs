/*
 * Fetches the mutual fund list with a plain HTTP GET and checks the JSON body, wrapped in a
 * GetMutualFundsDetailsResult array, against one seeded fund row.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>179_PelroRioServicesMutualFundServic: the mutual fund service (MutualFundService, REST GET), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MutualFundServiceTests
    {
        private readonly BackEndFixture _b;

        public MutualFundServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void GetMutualFundsDetails_ReadsPricesAndFeesAsNumbers_AnyOtherTextAsZero()
        {
            // Of this row's text, 10.5 must come back as the number 10.5 and n/a as 0, while
            // BackendFees stays the string 1%.
            _b.Rows("USP_MF_GetMutualFunds",
                "Code,Manager,Name,Type,Sector,Ccy,BidNAV,AskNAV,Min_Inv_Amt,Rating,TrailerFees,BackendFees,AnnualFees,SalesCharge,Factsheet,Prospectus,HighlightSheet,AnnualReport,FundDetails",
                "MF1,Acme,Growth,Equity,Tech,USD,10.5,n/a,1000,AA,0.25,1%,1.5,2,f.pdf,p.pdf,h.pdf,a.pdf,d");

            // DownloadString throws on a non-success status, so a failing service stops the test
            // here.
            string body = new WebClient().DownloadString(_b.Address("179_PelroRioServicesMutualFundServic", "MutualFundService") + "/GetMutualFundsDetails");

            Assert.StartsWith("{\"GetMutualFundsDetailsResult\":[", body);
            Assert.Contains("\"BidNAV\":10.5", body);
            Assert.Contains("\"AskNAV\":0", body);
            Assert.Contains("\"BackendFees\":\"1%\"", body);
            Assert.Contains("\"Code\":\"MF1\"", body);
            Assert.Contains("USP_MF_GetMutualFunds", _b.SqlOutput);
        }
    }
}
