/*
 * Declares the WCF contract that CusDocGen implements. One operation lists generated documents for
 * a customer, folder, entity, date range and server. The other returns the stored files for a
 * customer's deals.
 */
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.CustomerDocGeneration.DataContract;


namespace PelroRio.Services.CustomerDocGeneration.Service
{
    [ServiceContract]
    public interface ICustDocGen 
    {
       

        [OperationContract]
        GetCustomerDocGeneratedDTO[] GetCustomerDocGenerated( string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName);


        [OperationContract]
        GetFileDetailsDTO[] GetFileDetails(string customerid);
    }

}
