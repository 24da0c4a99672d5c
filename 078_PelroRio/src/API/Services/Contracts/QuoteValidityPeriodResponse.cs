// Not in the code: written from the service's use of it (GetQuoteValidityPeriod).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of QuoteValidityPeriodResponse
    /// </summary>
    public class QuoteValidityPeriodResponse
    {
        public PelroRio_MessageHeader Header;
        public QuoteValidityPeriodResponseBody Body;
        public PelroRio_MessageFooter Trailer;

        public QuoteValidityPeriodResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new QuoteValidityPeriodResponseBody();
            Trailer = new PelroRio_MessageFooter();
        }
    }

    /// <summary>
    /// Contains properties of QuoteValidityPeriodResponseBody
    /// </summary>
    public class QuoteValidityPeriodResponseBody
    {
        public string Return_Message;
        public double ValidityPeriod;

        public QuoteValidityPeriodResponseBody()
        {
        }
    }
}
