/*
 * Declares the WCF service contract for pledging, unpledging, suspending and unsuspending deals.
 * Four write operations take a DealPledge_Req and return a bool. The other operations are reads
 * that return arrays of detail rows, certificates, loan details, entities or tranche deals.
 */
using System.ServiceModel;
using PelroRio.Service.Deal_PledgeUnPledge.DataContract;

namespace PelroRio.Service.Deal_PledgeUnPledge.ServiceContract
{
    [ServiceContract]
    public interface IPledgeUnPledge
    {
        [OperationContract()]
        Pledge_Details[] Get_Pledge_Details(string DealNo);

        [OperationContract()]
        Cert_Details[] Get_Certificate_Details(string DealNo);

        [OperationContract()]
        bool DealPledge(DealPledge_Req DealPledge_Req);

        [OperationContract()]
        UnPledge_Details[] Get_UnPledge_Details(string DealNo);

       [OperationContract()]
        bool Deal_UnPledge(DealPledge_Req DealPledge_Req);

       [OperationContract()]
       Entity_Details[] Get_Entity_Details(string strLoginID);

       /// <summary>
       /// Takes Tranche_DealsReq filters and returns TrancheDeals_Details rows. Operation names
       /// default to the method names, so renaming a method changes the contract.
       /// </summary>
       [OperationContract()]
       TrancheDeals_Details[] Build_Tranche_Deals_sql(Tranche_DealsReq TrancheDealsReq);

       [OperationContract()]
       Loan_Details[] Get_Details(string DealNo);

       [OperationContract()]
        Pledge_Details[] Get_Suspend_Details(string DealNo);

       [OperationContract()]
       bool DealSuspend(DealPledge_Req DealPledge_Req);

       [OperationContract()]
       UnPledge_Details[] Get_UnSuspend_Details(string DealNo);

       [OperationContract()]
       bool DealUnSuspend(DealPledge_Req DealPledge_Req);

       

    }
}
