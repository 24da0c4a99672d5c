/*
 * Declares a WCF service over products and their mapping to entities. It lists active products and
 * the entities for a login. It reads and writes entity-product map rows, with a separate logging
 * operation. It also reads, deletes, inserts or updates, and duplicate-checks product class
 * records.
 */
using System;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Service.ProductMaster
{
    [ServiceContract]
    public interface IProductMaster
    {
        [OperationContract]
        PelroRio.DataContracts.ProductMaster.ActiveProducts[] DB_GetActive_Products();

        [OperationContract]
        PelroRio.DataContracts.ProductMaster.EntityDetails[] DB_Get_Entity_Details(string I_strLoginId);

        [OperationContract]
        PelroRio.DataContracts.ProductMaster.EntityProductSelect[] DB_Select_Entity_Product(string I_SelectedEntity);

        [OperationContract]
        bool DB_Insert_Entity_Product(DataContracts.ProductMaster.Entity_Product_Map[] I_udtEntityProduct, string ip_address, string strUserID, string I_SelectedEId, string I_UpdateId, string I_ProductTag);
        
        /// <summary>
        /// Takes the caller's IFINIQDBAccess as I_dbConn, plus strIUDType, an index i and
        /// I_BandMode, alongside the same Entity_Product_Map row type that DB_Insert_Entity_Product
        /// receives.
        /// </summary>
        [OperationContract]
        bool DB_IU_EPM_Log(PelroRio.DataContracts.ProductMaster.Entity_Product_Map[] I_EPM_Data, string ip_address, string strUserID, string strIUDType, int i, string I_BandMode, IFINIQDBAccess I_dbConn);

        [OperationContract]
        DataContracts.ProductMaster.ProductMasters[] DB_GetProduct_Informations(bool flag);

        [OperationContract]
        bool ProductDocumentType_Column_Exist();
        
        [OperationContract]
        DataContracts.ProductMaster.DataValue[] DB_GetInternalProductClass();

        /// <summary>
        /// All product ids arrive in one string, sProductIds, in a format the implementation
        /// defines.
        /// </summary>
        [OperationContract]
        bool DB_DeleteProduct_Informations(string sProductIds);

        [OperationContract]
        bool DB_InsertUpdate_Product_Class(DataContracts.ProductMaster.ProductMasters[] I_UdtProduct_Class, String strUserID);
        
        [OperationContract]
        DataContracts.ProductMaster.TotalCount[] DB_CheckDuplicate(string sProductId, string sProductName, string sProductCode);
    }
}
