/*
 * Declares the WCF contract for customer id formats per entity: reading formats, entities and
 * document codes, validating before a change, and a single insert, update or delete operation. The
 * two validation calls return bools that callers can check before the write.
 */
using System.ServiceModel;

using PelroRio.DataContracts.EntityMapping.FX;
using DC=PelroRio.DataContracts.EntityMaster;

namespace PelroRio.Services.CustomerIDFormats
{
    [ServiceContract]
    public interface IPelrorioEntityCustomerId
    {
        [OperationContract]
        CustomerID_DB_Get_Customer_Id_Format_Data[] DB_Get_Customer_Id_Format_Data(string I_Entity_Id);

        [OperationContract]
        CustomerID_DB_Get_Entity[] DB_Get_Entity(string EntityName, string CSV_MappedEntities);

        [OperationContract]
        CustomerID_DB_Get_Code[] DB_Get_Doc_Code(string CSV_MappedEntities);

        /// <summary>
        /// Takes the AppMode so the existence check can match the write mode; the delete check
        /// below takes only the format.
        /// </summary>
        [OperationContract]
        bool DB_IsValueExist(DC.AppMode I_AppMode, CustomerIDFormat I_udtCustomer_Id_Format);
        [OperationContract]
        bool DB_IsValidForDelete(CustomerIDFormat I_udtCustomer_Id_Format);

        /// <summary>
        /// Insert, update and delete share one void, request-reply operation, chosen by I_AppMode.
        /// </summary>
        [OperationContract]
        void DB_InsertUpdateDelete_Customer_Id_Format_Data(DC.AppMode I_AppMode, CustomerIDFormat I_udtCustomer_Id_Format, string UserID, string ipAddress);
    }
}
