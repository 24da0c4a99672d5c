/*
 * Declares the WCF contract for product set-up. It covers reads of active products, entities and
 * product classes, and writes that map products to entities, save or delete product classes and
 * log the mapping. Each method is a service operation, so renaming one or changing its signature
 * changes what every client must send.
 */
using PelroRio.DataContracts.UCPProductMaster;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCPProductMaster
{
    /// <summary>
    /// Service contract of the product set-up (written from PelroRio_ProductMaster, which implements it: its public operations).
    /// </summary>
    [ServiceContract]
    public interface IProductMaster
    {
        [OperationContract]
        ActiveProducts[] DB_GetActive_Products();

        [OperationContract]
        EntityDetails[] DB_Get_Entity_Details(string I_strLoginId);

        [OperationContract]
        EntityProductSelect[] DB_Select_Entity_Product(string I_SelectedEntity);

        /// <summary>
        /// Returns only a bool, so the caller learns whether the call succeeded but not which
        /// mappings in the array were stored.
        /// </summary>
        [OperationContract]
        bool DB_Insert_Entity_Product(Entity_Product_Map[] I_udtEntityProduct, string ip_address, string strUserID, string I_SelectedEId, string I_UpdateId, string I_ProductTag);

        [OperationContract]
        bool DB_IU_EPM_Log(Entity_Product_Map[] I_EPM_Data, string ip_address, string strUserID, string strIUDType, int i, string I_BandMode, IFINIQDBAccess I_dbConn);

        [OperationContract]
        ProductMasters[] DB_GetProduct_Informations(bool flag);

        [OperationContract]
        bool ProductDocumentType_Column_Exist();

        [OperationContract]
        DataValue[] DB_GetInternalProductClass();

        [OperationContract]
        bool DB_DeleteProduct_Informations(string sProductIds);

        [OperationContract]
        bool DB_InsertUpdate_Product_Class(ProductMasters[] I_UdtProduct_Class, string strUserID);

        /// <summary>
        /// Reports duplicates as TotalCount rows rather than as a bool, so the caller has to read
        /// the count itself.
        /// </summary>
        [OperationContract]
        TotalCount[] DB_CheckDuplicate(string sProductId, string sProductName, string sProductCode);

        [OperationContract]
        DataValue[] GetApplicationUserGroups();
    }
}
