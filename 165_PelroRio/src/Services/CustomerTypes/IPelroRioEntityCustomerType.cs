/*
 * Declares the WCF contract for customer types per entity: reading type data and entities,
 * checking for existing values and delete eligibility, and one combined insert, update or delete
 * operation that records the user and IP address.
 */
using System.ServiceModel;


using PelroRio.DataContracts.EntityMaster;
using PelroRio.DataContracts.EntityMapping.FX;

namespace PelroRio.Services.CustomerTypes
{
    [ServiceContract]
    public interface IPelroRioEntityCustomerType
    {
        [OperationContract]
        CustomerType_DB_Get_Customer_Type_Data[] DB_Get_Customer_Type_Data(int I_Entity_Id, string strEntityName);

        /// <summary>
        /// Besides AppMode it takes a CustomerType_StrUseDynamicCustomer value as its own argument.
        /// </summary>
        [OperationContract]
        void DB_InsertUpdateDelete_Event_CustomerType(AppMode I_AppMode, CustomerType I_udtCustomer_Type, CustomerType_StrUseDynamicCustomer CustomerType_StrUseDynamicCustomer, string strUserID, string ip_address);

        [OperationContract]
        bool DB_IsValueExist(CustomerType I_udtCustomer_Type);

        /// <summary>
        /// Delete eligibility takes a CustomerDetails value, not the CustomerType used by the other
        /// operations.
        /// </summary>
        [OperationContract]
        bool DB_IsValidForDelete(CustomerDetails I_udtCustomer_Type);

        [OperationContract]
        CustomerType_DB_Get_Entity[] DB_Get_Entity(string strEntityName, string strCSV_MappedEntities);
    }
}
