/*
 * Declares the WCF contract for currency pair trader mapping: reading logins, entities, pairs and
 * existing mappings, saving mapping changes, and querying a mapping log report. Each operation is
 * request-reply, so even the void save calls wait for the service and surface its faults.
 */
using System;

using PelroRio.DataContracts.CounterPartySetup;
using System.ServiceModel;
using PelroRio.DataContracts.CurrencyPairTraderMapping;

namespace PelroRio.Services.CPT
{
    /// <summary>
    /// CPT
    /// Currency Pair Trader Mapping
    /// </summary>
    [ServiceContract]
    public interface ICPT
    {
        [OperationContract]
        DB_Get_Login[] DB_Get_Login(int Entity_Id);

        [OperationContract]
        DB_Get_Entity[] DB_Get_Entity(string strEntityName, string strCSV_MappedEntities);

        [OperationContract]
        DB_Get_Pairs[] DB_Get_CurrrencyPairs();

        [OperationContract]
        DB_Get_Mapping[] DB_Get_Mapping(int Entity_Id, string strloginname);

        [OperationContract]
        void SaveCurrenyPairTraderMapping(string loginname, string PairID, string EntityID, string User);

        /// <summary>
        /// Added and removed pairs travel as separate string arguments, so one call can carry both
        /// sides of a change.
        /// </summary>
        [OperationContract]
        void SaveFXUserCcyPairMapping(string loginname, string PairIDAdd, string PairIDRemove, string EntityID, string User);

        /// <summary>
        /// Entity is a 64-bit id and both dates travel as strings; the five Boolean flags go
        /// alongside them.
        /// </summary>
        [OperationContract]
        Asset_Pair_Trader_Map_Log[] DB_CurrencyPairTrader_Rpt(Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag);
    }
}
