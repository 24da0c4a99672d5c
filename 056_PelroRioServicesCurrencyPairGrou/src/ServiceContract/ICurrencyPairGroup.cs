/*
 * Declares the WCF operations for currency pair groups and their mappings: grid reads, bulk insert
 * or update, verify and reject actions, a duplicate check and an audit report. Write operations
 * take whole arrays and return a single bool, so a caller gets no per-item result. Mode strings
 * such as strMode, VerifyRejectMode and IUDFlag are untyped, so nothing in the contract limits
 * their values.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.CurrencyPairGroup.ServiceContract
{
    [ServiceContract]
    
    public interface ICurrencyPairGroup
    {
        #region CurrenyPairGroup

        [OperationContract]
        PelroRio.Services.CurrencyPairGroup.DataContract.CurrencyPairGroup_DTO[] DisplayGridData(string EntityID, string strMode);

        [OperationContract]
        bool InsertUpdateCurrencyPairGroup(PelroRio.Services.CurrencyPairGroup.DataContract.CurrencyPairGroup_DTO[] strAddQueue);

        [OperationContract]
        bool VerifyRejectDeleteCurrencyPairGroup(string strMode, string strVerifyReject, PelroRio.Services.CurrencyPairGroup.DataContract.CurrencyPairGroup_DTO[] strAddQueue);

        [OperationContract]
        bool CheckDuplicate(string ID,string EntityID, string CurrencyPairGroups);
        #endregion

        #region CurrencyPairGroupMapping

        [OperationContract]
        PelroRio.Services.CurrencyPairGroup.DataContract.CurrencyGrpCcyPair_DTO[] GetCurrencyPairGroupCurrencyPair();

        /// <summary>
        /// The date range crosses the contract as two strings, so the contract fixes no format.
        /// Renaming or reordering the five bool flags changes the operation's message shape.
        /// </summary>
        [OperationContract]
        PelroRio.Services.CurrencyPairGroup.DataContract.CurrencyPairGroupLog_DTO[] CurrencyPairGroup_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        PelroRio.Services.CurrencyPairGroup.DataContract.CurrencyGrpCcyPair_DTO[] GetCurrencyPairGroupCcy();

        [OperationContract]
        PelroRio.Services.CurrencyPairGroup.DataContract.DC_CurrencyPairGroup[] GetCurrencyPairGroupMappingDetails(string Mode, string EntityID, string strID);

        [OperationContract]
        bool InsertUpdateCurrencyPairMappingDetails(string Mode, string EntityID, string UserID, string IUDFlag, PelroRio.Services.CurrencyPairGroup.DataContract.DC_CurrencyPairGroup[] CurrencyPairGroupMapData);

        /// <summary>
        /// MappingID is a string array even though Mapping_ID on DC_CurrencyPairGroup is a long, so
        /// callers must convert the ids to strings.
        /// </summary>
        [OperationContract]
        bool VerifyRejectCurrencyPairGroupMappingDetails(string Mode, string VerifyRejectMode, string EntityID, string UserID, string[] MappingID);

        #endregion


    }
}
