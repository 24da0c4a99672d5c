// Not in the code: written from the service's use of it (GetQuoteValidityPeriod; the body's fields are the arguments of GetQuoteValidityPeriodDCD_Wrapper).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of QuoteValidityPeriodRequest
    /// </summary>
    public class QuoteValidityPeriodRequest
    {
        public PelroRio_MessageHeader Header;
        public QuoteValidityPeriodRequestBody Body;

        public QuoteValidityPeriodRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new QuoteValidityPeriodRequestBody();
        }
    }

    /// <summary>
    /// Contains properties of QuoteValidityPeriodRequestBody
    /// </summary>
    public class QuoteValidityPeriodRequestBody
    {
        public string DepoCcy;
        public string AltCcy;
        public string Notional;
        public string Tenor;
        public string CalculatedYield;
        public string EnteredDelta;
        public string CounterpartyCode;
        public string CustomerID;
        public string CustomerKey;

        public QuoteValidityPeriodRequestBody()
        {
        }
    }
}
