/*
 * Declares the WCF service contract clients use to look up customers, logins, entities and RMs,
 * set flags and login status, and page through RM mapping data. Lookups return arrays of data
 * contracts or DataTables, while updates return nothing.
 */
using System.ServiceModel;
using PelroRio.DataContract.LoginCustomer;


namespace PelroRio.Service.LoginCustomer
{
    [ServiceContract]
    public interface ILoginCustomer
    {

        [OperationContract]
        DC_Customer[] GetCustomerGroup(string CustomerName, string EntityID);

   

        [OperationContract]
        GetEntity[] GetEntity();

        [OperationContract]
        DC_Login[] GetLoginGroup(string L_ID, string EntityID);

        [OperationContract]
        void InitializeLogger(string UserID, string EntityID);

        [OperationContract]
        string GetDealDetails(long CustomerId);

        /// <summary>
        /// None of the void operations is marked IsOneWay, so the caller still waits for the reply
        /// and receives any fault the service raises.
        /// </summary>
        [OperationContract]
        void updateflag(int flag, long CustomerId);



        [OperationContract]
        DC_Login_Count[] GetLoginUser_Count();

        [OperationContract]
        void UpdateLoginStatus(int status,string L_Id);


        [OperationContract]
        RMDTO[] GetRMGroup(string RMName, string EntityID);

        [OperationContract]
        void RMupdateflag(int flag, long RMId);


        [OperationContract]
        string GetRMDetails(long RMId);


        //--------------------------Mapping------------------//

        [OperationContract]
        System.Data.DataTable GetLoginGroupRM(string entityID, string UID);

        /// <summary>
        /// A DataTable returned through WCF must have its TableName set, or serializing the reply
        /// fails.
        /// </summary>
        [OperationContract]
        System.Data.DataTable GetLoginInfoRM(string entityID, string UID);
       

        /// <summary>
        /// The defaults for exp and dir exist only for callers compiled against this interface;
        /// generated proxies do not carry them, so the service sees whatever value the client
        /// sends.
        /// </summary>
        [OperationContract]
        System.Data.DataTable GetMappingSortRM(string LoginID, int PageNumber, int PageSize, int expflag,
            string exp = "", string dir = "");

        [OperationContract]
        System.Data.DataTable GetMappingRM(string LoginID, int PageNumber, int PageSize, int expflag);

        [OperationContract]
        System.Data.DataTable GetMappingRMSortSearch(string LoginID, string RMID, int PageNumber, int PageSize, int expflag,
            string exp = "", string dir = "");

        [OperationContract]
        System.Data.DataTable GetMappingRMSearch(string LoginID, string RMID, int PageNumber, int PageSize, int expflag);

        [OperationContract]
        System.Data.DataTable DBGetDealDetailsLID(string LoginID);

        [OperationContract]
        System.Data.DataTable GetUserStatus(string EntityID); 
    }
}
