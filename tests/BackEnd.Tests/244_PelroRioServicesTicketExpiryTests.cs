using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 244_PelroRioServicesTicketExpiry: the ticket expiry service, as the host hosts it. USP_ExpireTickets expires the
    /// tickets of a trade date and answers their ids.
    /// </summary>
    [Collection("BackEnd")]
    public class TicketExpiryTests
    {
        private readonly BackEndFixture _b;

        public TicketExpiryTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string tradeDate)
        {
            var (status, body) = _b.Soap(_b.Address("244_PelroRioServicesTicketExpiry", "TicketExpiry"), "ITicketExpiry", "ExpiryTickets", "<tradeDate>" + tradeDate + "</tradeDate>");
            return ((int)status, body);
        }

        // The expired ids come back in order, the trade date sent without its time.
        [Fact]
        public void ExpiryTickets_AnswersTheExpiredIdsOfTheDate()
        {
            _b.Rows("USP_ExpireTickets", "Ticket_Id:int", "12", "7");

            var (status, body) = Call("2024-05-06T15:30:00");

            Assert.True(status == 200, body);
            Assert.Matches(">12</[a-z0-9:]*int><[a-z0-9:]*int>7<", body);
            Assert.Contains("USP_ExpireTickets @TradeDate=2024-05-06T00:00:00 ", _b.SqlOutput);
        }

        // Nothing expired answers no array; a date that does not parse is taken as today.
        [Fact]
        public void ExpiryTickets_NoneExpiredAnswersNothingAndABadDateIsToday()
        {
            var (status, body) = Call("not a date");

            Assert.True(status == 200, body);
            Assert.Contains("i:nil=\"true\"", body);
            Assert.Contains("USP_ExpireTickets @TradeDate=" + System.DateTime.Now.ToString("yyyy-MM-dd") + "T00:00:00 ", _b.SqlOutput);
        }
    }
}
