/*
 * WCF service contract for product master maintenance. Read operations return arrays of the
 * single-string lookup contracts or full product rows. The delete and insert-update operations
 * report their outcome as a Boolean, and the duplicate check returns an Int32. Only members marked
 * OperationContract are exposed to clients.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.DCIProductMaster.V47.DataContract;
using System.Data.SqlClient;


namespace PelroRio.Services.DCIProductMaster.V47
{
    [ServiceContract]
    public interface IDCIProductMaster
    {
        [OperationContract]
        DC_GetProductInformations[] GetProduct_Informations(string EntityID);

        [OperationContract]
        DC_GetOptionBasedOnTypes[] GetOptionBasedOnTypes();

        [OperationContract]
        DC_GetSettlementTypes[] GetSettlementTypes();

        /// <summary>
        /// All product ids arrive in one string, and one Boolean reports the outcome for the whole
        /// call.
        /// </summary>
        [OperationContract]
        Boolean DeleteProduct_Informations(string ProductIds);

        [OperationContract]
        Int32 DB_CheckDuplicate(string ProductIds,string sProductName, string sProductCode);
       
		[OperationContract]
		DC_GetApplicationUserGroups[] DB_GetApplicationUserGroups();

        /// <summary>
        /// Takes a batch of DC_ProductMaster_In items and returns one Boolean for the entire batch.
        /// </summary>
        [OperationContract]
        Boolean DB_InsertUpdate_Product_Class(DC_ProductMaster_In[] IProductMasterIn);

		[OperationContract]
		DC_GetSubProductCode[] GetSubProductCode();
    }
}
