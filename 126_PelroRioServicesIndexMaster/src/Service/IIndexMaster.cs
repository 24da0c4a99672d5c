/*
 * Declares the WCF service contract for index masters and their fixing history. It covers grid
 * queries, duplicate lookup, save and delete, chart data and file imports, all exchanging arrays
 * of the data contracts. Operation and parameter names form part of the messages, so renaming them
 * changes the wire format that clients depend on.
 */
using System.ServiceModel;
using PelroRio.Services.IndexMaster.DataContract;


namespace PelroRio.Services.IndexMaster.Service
{
    [ServiceContract]
    public interface IIndexMaster
    {

        [OperationContract]
        PelroRio.Services.IndexMaster.DataContract.IndexMasterContracts[] GetIndexMasterGridData(string strIndexCode, string strFilter);

        [OperationContract]
        PelroRio.Services.IndexMaster.DataContract.IndexMasterContracts[] GetIndexMasterDataForDuplicate(string strIndexCode);

        [OperationContract]
        bool DeleteIndexMasterDetails(int strIM_ID);

        [OperationContract]
        bool SaveIndexMasterDetails(PelroRio.Services.IndexMaster.DataContract.IndexMasterSaveContracts[] oIndexMasterSaveContracts, bool BlbChkd);

        /// <summary>
        /// Date ranges arrive as strings here and in GetDataForChart, in whatever format the caller
        /// sends.
        /// </summary>
        [OperationContract]
        PelroRio.Services.IndexMaster.DataContract.IndexHistoryDataContracts[] GetIndexHistoryGridData(string strTag, string from_date, string to_date);

        [OperationContract]
        bool DeleteIndexHistoryDetails(int strIH_ID);

        [OperationContract]
        bool SaveIndexHistoryData(PelroRio.Services.IndexMaster.DataContract.IndexHistorySaveContracts[] oIndexHistorySaveContracts, string EntityID);

        [OperationContract]
        PelroRio.Services.IndexMaster.DataContract.FillChartDataContracts[] GetDataForChart(string IH_IM_ID, string from_date, string to_date);

        [OperationContract]
        bool UpdateIndexMasterValue(string IM_ID, string User_ID);

        [OperationContract]
        PelroRio.Services.IndexMaster.DataContract.IndMasterImportContracts[] GenerateFilesFromByte(byte[] FileData, long ientity, string name);

        /// <summary>
        /// This operation takes the same kinds of inputs as GenerateFilesFromByte, but with ientity
        /// first, so positional callers must not swap the order.
        /// </summary>
        [OperationContract]
        PelroRio.Services.IndexMaster.DataContract.IndexHistoryImportContracts[] GenerateFilesFromByteIndHst(long ientity, byte[] FileData, string name);
   

    }

 
}
