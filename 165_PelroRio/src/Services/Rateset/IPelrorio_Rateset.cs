/*
 * Declares a WCF contract with two groups of operations. The read-all, duplicate check, insert,
 * update and delete work on RatesetMaster_Get_Properties. DB_GetRateSet_Records, GetRateSetInfo
 * and RemoveRateSetInfo use RateSet_Columns and a string id.
 */
namespace PelroRio.Services.Rateset
{
    using PelroRio.DataContracts.EntityMaster;
    using System.ServiceModel;

    [ServiceContract]
    public interface IPelrorio_Rateset
    {
        [OperationContract(Name = "Get_All_RateSet_Data")]
        RatesetMaster_GetData[] Get_All_RateSet_Data();

        [OperationContract(Name = "Is_Duplicate")]
        bool Is_Duplicate(RatesetMaster_Get_Properties I_RateSet);

        [OperationContract(Name = "Insert_RateSet_Data")]
        bool Insert_RateSet_Data(RatesetMaster_Get_Properties I_RateSet, string ip_address);

        [OperationContract(Name = "Update_RateSet_Data")]
        bool Update_RateSet_Data(RatesetMaster_Get_Properties I_RateSet, string ip_address);

        [OperationContract(Name = "Delete_RateSet_Data")]
        bool Delete_RateSet_Data(RatesetMaster_Get_Properties I_RateSet, string ip_address);

        [OperationContract(Name = "DB_GetRateSet_Records")]
        RateSet_Columns[] DB_GetRateSet_Records();

        /// <summary>
        /// Unlike Delete_RateSet_Data, this takes only the id string, with neither the full record
        /// nor an ip_address.
        /// </summary>
        [OperationContract(Name = "RemoveRateSetInfo")]
        bool RemoveRateSetInfo(string RateSetID);
        
        [OperationContract(Name = "GetRateSetInfo")]
        RateSet_Columns[] GetRateSetInfo();
    }
}
