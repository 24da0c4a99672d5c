/*
 * Checks the deals log service by posting to its DealsLog endpoint under contract IDealsLog
 * through the shared fixture, then reading the answer and the captured SQL. Fill_Grid is checked
 * for which filters set and blank criteria add. Get_Trade_Date is checked for how it maps the
 * dates, and Check_Debit_Settled for how the order's status flag and the deal direction decide
 * DebitFlag.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>089_PelrorioServicesDealsLog: the deals log service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DealsLogTests
    {
        private readonly BackEndFixture _b;

        public DealsLogTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            // Sends one operation to this part's DealsLog endpoint and casts the status to int.
            var (status, answer) = _b.Soap(_b.Address("089_PelrorioServicesDealsLog", "DealsLog"), "IDealsLog", operation, body);
            return ((int)status, answer);
        }

        [Fact]
        public void Fill_Grid_FiltersByTheGivenCustomerDealAndSettlement()
        {
            // There is no leading space here, because the concatenation below already puts a space
            // after the element name.
            const string d = "xmlns:d=\"http://schemas.datacontract.org/2004/07/Pelrorio.Services.DealsLog.DataContract\"";

            // Customer 55, deal D-7, "Maturity Date" and "Outstanding" are set. RM id 0 and an
            // empty DocGenYN are the inputs that must add no filter.
            var (status, body) = Call("Fill_Grid", "<IpDealsLog " + d + "><d:DocGenYN></d:DocGenYN><d:I_strLogin>ops1</d:I_strLogin><d:strBookName></d:strBookName>"
                + "<d:strCustID>55</d:strCustID><d:strDateType>Maturity Date</d:strDateType><d:strDealNo>D-7</d:strDealNo><d:strEntityID>2</d:strEntityID>"
                + "<d:strFromDate>2026-01-01T00:00:00</d:strFromDate><d:strISIN></d:strISIN><d:strIssuerID>0</d:strIssuerID><d:strNMID>0</d:strNMID>"
                + "<d:strRMID>0</d:strRMID><d:strRMName></d:strRMName><d:strScheme></d:strScheme><d:strSettledOption>Outstanding</d:strSettledOption>"
                + "<d:strToDate>2026-12-31T00:00:00</d:strToDate></IpDealsLog>");

            Assert.True(status == 200, body);
            string sql = _b.SqlOutput;
            // "Maturity Date" picks the maturity column, converted to char(20) for the BETWEEN.
            Assert.Contains("convert(char(20),ND.maturity_date) BETWEEN", sql);
            Assert.Contains("AND ND.Customer_Id =@strCustID", sql);
            Assert.DoesNotContain("ND.RM_ID= @strRMID", sql);
            // The deal number is matched as a substring, with the wildcards added in SQL around
            // the bound value.
            Assert.Contains("ND.Note_Deal_Id LIKE ('%' + @strDealNo + '%')", sql);
            // "Outstanding" keeps only the deals whose status is not like Settled.
            Assert.Contains("Not like '%Settled%'", sql);
            Assert.DoesNotContain("DocGen.ConfirmationYN=@DocGenYN", sql);
        }

        [Fact]
        public void Get_Trade_Date_AnswersTheDealsDates()
        {
            // Typed datetime columns, so the answer carries them as dateTime values with a
            // midnight time, under upper-case element names.
            _b.Rows("Note_Deals", "Note_Deal_Id,settlement_date:datetime,trade_date:datetime", "D-7,2026-03-04,2026-03-02");

            var (status, body) = Call("Get_Trade_Date", "<Deal_ID>D-7</Deal_ID>");

            Assert.True(status == 200, body);
            Assert.Contains("SETTLEMENT_DATE>2026-03-04T00:00:00", body);
            Assert.Contains("TRADE_DATE>2026-03-02T00:00:00", body);
        }

        // The stand-in answers the SUBSTRING of the status flags with the first column of Note_order_RM.
        [Fact]
        public void Check_Debit_Settled_FlagsByTheQuantityThenTheCashFlag()
        {
            // Flag Y for order 9, and the direction is sent in lower case.
            _b.Rows("Note_order_RM", "Flag,RO_Id", "Y,9");
            var (status, quantity) = Call("Check_Debit_Settled", "<Deal_Dir>buy</Deal_Dir><RO_ID>9</RO_ID>");
            // The same order is reseeded with flag N, yet the BUY call must still answer Y,
            // through the second check named in the test title.
            _b.Rows("Note_order_RM", "Flag,RO_Id", "N,9");
            var (_, cash) = Call("Check_Debit_Settled", "<Deal_Dir>BUY</Deal_Dir><RO_ID>9</RO_ID>");
            // A SELL for order 8, which has no seeded row, must not answer Y.
            var (_, none) = Call("Check_Debit_Settled", "<Deal_Dir>SELL</Deal_Dir><RO_ID>8</RO_ID>");

            Assert.True(status == 200, quantity);
            Assert.Contains("DebitFlag>Y<", quantity);
            Assert.Contains("DebitFlag>Y<", cash);
            // The flag is the fifth character of the trimmed status flags.
            Assert.Contains("SUBSTRING(RTRIM(LTRIM(NORM_Interface_StatusFlags)), 5, 1)", _b.SqlOutput);
            Assert.DoesNotContain("DebitFlag>Y<", none);
        }
    }
}
