/*
 * WCF service contract listing the four customer operations that CustomerDetails implements.
 */
using System.ServiceModel;


namespace PelroRio.Services.Customer_Details
{
    /// <summary>
    /// Service Contract : ICustomerDetails
    /// </summary>
    [ServiceContract]
    public interface ICustomerDetails
    {
        //---transaction_details---

        [OperationContract]
        Get_NoteDealsDetails[] DB_Get_Transaction_Details(string Customer_Id);

        /// <summary>
        /// Returns the single name text for the id.
        /// </summary>
        [OperationContract]
        string DB_Get_CustomerName(string CustomerId);

        [OperationContract]
        Get_SSIDefaultsDetails[] DB_Get_SSIDefault_Details(string CustomerId);

        /// <summary>
        /// The two string arrays are part of the contract signature, so clients must supply them.
        /// </summary>
        [OperationContract]
        ReadAllProductAllEventContracts[] ReadAllProductAllEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent);
    }
}
