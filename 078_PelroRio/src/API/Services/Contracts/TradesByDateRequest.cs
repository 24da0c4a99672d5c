// Not in the code: written from the service's use of it (the GetTradesBy*Date operations; the body's fields are arguments of DB_Get_RMLog_Data_For_API).
namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of TradesByDateRequest
    /// </summary>
    public class TradesByDateRequest
    {
        public PelroRio_MessageHeader Header;
        public TradesByDateRequestBody Body;

        public TradesByDateRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new TradesByDateRequestBody();
        }
    }

    /// <summary>
    /// Contains properties of TradesByDateRequestBody
    /// </summary>
    public class TradesByDateRequestBody
    {
        public string DealType;
        public string DeletedDealFilter;
        public string MaturedDealFilter;
        public string CustomerGroup;
        public string FromDate;
        public string ToDate;
        public string BusinessDate;
        public string ProductType;

        public TradesByDateRequestBody()
        {
        }
    }
}
