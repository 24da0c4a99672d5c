/*
 * WCF service contract with three operations: process an inbound file, reconcile by date with an
 * email subject and an inbound subfolder, and reconcile positions for one deal link number.
 */
using System;
using System.ServiceModel;
using Pelrorio.Services.DealsLog.DataContract;

namespace Pelrorio.Services.DealsLog
{
    [ServiceContract(Namespace = "http://finiqservice.webservice.businesslib.example")]
    public interface IDealsLog
    {
      
        [OperationContract]
        int ProcessRequestDealsLog(string inboundFileName);


        [OperationContract]
        int ReconcileRequestDealsLog(DateTime date,string emailSubject, string inbondSubFolder);

        [OperationContract]
        bool ReconcilePositionsData(string dealLinkNumber);
        
    }

}
