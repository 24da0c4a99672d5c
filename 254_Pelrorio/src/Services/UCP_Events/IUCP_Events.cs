/*
 * Declares the WCF contract for the events tab. Each operation takes one request object and
 * returns an array of event, SWIFT message, name or status records.
 */
using System.ServiceModel;
using PelroRio.DataContracts.Events;
 
namespace PelroRio.Services.UCP_Events
{
    #region UCP_Events Service Contract

    [ServiceContract]
    public interface IUCP_Events
    {
        [OperationContract]
        outEventViewer[] FillGridEventViewer(FillGridEventViewer oReq);
        
        [OperationContract]
        SwiftMsg[] SwiftMessge(GetSwiftMsg oReq);

        [OperationContract]    
        GetCustomerCptyName[] GetCustomerCounterPartyName(SetCustomerCptyName oReq);
                
        [OperationContract]
        outEventStatusTAb[] EventsStatus(FillEventStatusTab oReq);

    }
#endregion
}
