/*
 * Declares a WCF service contract whose operations return arrays of EntityTenorDefinition or
 * Get_Product_Data records, or a bool for the duplicate check, insert and delete. Each Name
 * argument fixes the operation's name on the wire. Renaming a C# method leaves clients unaffected,
 * but editing a Name string breaks them.
 */
namespace PelroRio.Services.EntityTenorDef
{
    using PelroRio.DataContracts.EntityMapping.FX;
    using System.ServiceModel;

    /// <summary>
    /// This contract and IPelroRio_Entity_ValDay both expose DB_Get_Entity_Data and Is_Duplicate.
    /// That is allowed because names only need to be unique within one contract.
    /// </summary>
    [ServiceContract]
    public interface IPelroRio_Entity_Tenor
    {
        [OperationContract(Name = "DB_Get_Entity_Data")]
        EntityTenorDefinition[] DB_Get_Entity_Data(string strEntityName, string CSV_MappedEntities);

        [OperationContract(Name = "DB_Get_Tenor_Definition_Data")]
        EntityTenorDefinition[] DB_Get_Tenor_Definition_Data(string I_Entity_Id, string I_Product_Id);

        [OperationContract(Name = "Is_Duplicate")]
        bool Is_Duplicate(string I_Entity_Id, string Tenor, string I_ProductId);

        /// <summary>
        /// Takes the entity id as a long and VD_Id as an int, while the other operations pass ids
        /// as strings, so callers must convert between the two.
        /// </summary>
        [OperationContract(Name = "DB_Insert_Tenor_Definiton")]
        bool DB_Insert_Tenor_Definiton(long intET_Id, int VD_Id, string ip_address, string _VD_Mem_Id, string I_ProductId);

        [OperationContract(Name = "DB_Delete_Tenor_Definiton")]
        bool DB_Delete_Tenor_Definiton(string strUserID, string ip_address, string _VD_Mem_Id);

        [OperationContract(Name = "DB_Get_Product_Data")]
        Get_Product_Data[] DB_Get_Product_Data();
    }
}
