/*
 * Declares the WCF service contract for reading, inserting, updating, deleting and
 * duplicate-checking two-way map rows. It also covers the entity, provider, product and
 * login-entity lookups that supply those rows. Every operation exchanges the DataContract types as
 * arrays or single objects.
 */
using PelroRio.Services.TwoWayMap.DataContract;
using System.ServiceModel;

namespace PelroRio.Services.TwoWayMap.ServiceContract
{
	/// <summary>
	/// Operation names default to method names, and parameter names become message element names,
	/// so renaming either one breaks existing clients.
	/// </summary>
	[ServiceContract]
    internal interface ITwoWayMap
    {
        [OperationContract]
        TwoWayMap_DTO[] Get_Fill_DataGrid_Buyer(string strMode, string strIssuerbuyerEntity, string strAppUser, string strSelectedIssuer, string strSelectedProduct);
        [OperationContract]
        bool Update_TwoWayMap_Buyer(TwoWayMap_DTO objDBTwoWayMap, string I_StrAppUser);
        [OperationContract]
        TwoWayMap_DTO[] Get_Fill_DataGrid(string strMode, string strIssuerbuyerEntity, string strAppUser);
        [OperationContract]
        bool Get_Delete(string ID);
        [OperationContract]
        bool Get_Insert_TwoWayMap(TwoWayMap_DTO FillDataGridDTO, string I_StrAppUser);
        [OperationContract]
        bool Get_Update_TwoWayMap(TwoWayMap_DTO FillDataGridDTO, string I_StrAppUser);
        [OperationContract]
        TwoWayMap_DTO[] Get_CheckDuplicate(TwoWayMap_DTO FillDataGridDTO, string I_StrAppUser);
        [OperationContract]
        Entity_Master_DTO[] Get_Providers(string strMode);
        [OperationContract]
        Entity_Master_DTO[] Get_BuyerEntity(string strMode);
        [OperationContract]
        Product_DTO[] Get_Product(string strLoginId);
        [OperationContract]
        LoginEntity_DTO[] Get_LoginEntity(string LoginId, string LoginName);
    }
}
