/*
 * WCF contract with one operation returning ticket ids for a trade date.
 */
using System.ServiceModel;


namespace PelroRio.Services.TicketExpiry
{
    [ServiceContract]
   public interface ITicketExpiry
    {
        [OperationContract]
        int[] ExpiryTickets(string tradeDate);
    }
}
