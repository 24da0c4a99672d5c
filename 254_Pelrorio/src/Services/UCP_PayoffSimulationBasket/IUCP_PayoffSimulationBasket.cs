/*
 * Declares a WCF service contract for payoff scenario work. Its operations return records, note
 * master lists, share names, template codes and scenario values, and they save curves, parameters
 * and scenario names. Nearly every identifier, including note master ids, scenario numbers and
 * dates, is passed as a string. Several operations come in variants that differ only in their
 * parameters or in a suffix such as _Low, _High, BackTest or _PayoffWhatIf.
 */
using System;
using System.ServiceModel;
using PelroRio.DataContracts.UCP_PayoffSimulationBasket;

namespace PelroRio.Services.UCP_PayoffSimulationBasket
{
    /// <summary>
    /// The contract of UCP_PayoffSimulationBasket: its operations, as the service implements them.
    /// </summary>
    [ServiceContract]
    public interface IUCP_PayoffSimulationBasket
    {
        /// <summary>
        /// Unlike GetRecords_Low and GetRecords_High, this variant also takes UserID, so callers
        /// must pass the user along with the note master id and scenario number.
        /// </summary>
        [OperationContract]
        Records[] GetRecords(string strNoteMasterId,string sScenarioNo,string UserID);

        [OperationContract]
        Records[] GetRecords_Low(string strNoteMasterId,string sScenarioNo);

        [OperationContract]
        Records[] GetRecords_High(string strNoteMasterId,string sScenarioNo);

        [OperationContract]
        ProductInfoByShareName[] GetProductInfoByShareName(string NoteMasterId);

        [OperationContract]
        NoteMastersID[] GetNoteMastersForCurrentDate(string noOfShares,string shareName);

        /// <summary>
        /// Adds tradeDate, tenor and AssetType, all as strings, to the two filters taken by
        /// GetNoteMastersForCurrentDate.
        /// </summary>
        [OperationContract]
        NoteMastersID[] GetNoteMastersForCurrentDate_PayoffWhatIf(string noOfShares, string shareName, string tradeDate, string tenor, string AssetType);

        /// <summary>
        /// Takes a startDate and endDate range as strings in place of the current date used by the
        /// other two lookups.
        /// </summary>
        [OperationContract]
        NoteMastersID[] GetNoteMastersForBackDate(string noOfShares, string shareName, string startDate, string endDate);

        /// <summary>
        /// Takes one ipRecordsBacktesting object rather than the loose string parameters used by
        /// the other record queries.
        /// </summary>
        [OperationContract]
        RecordsBackTesting[] GetRecordsBacktesting(ipRecordsBacktesting objRecord);

        [OperationContract]
        bool InsertFreehandCurve_Scenario(ipFreeHandCurve objFreeHandCurve);

        [OperationContract]
        string GetScenarion_Data(string strNoteMasterId, string sScenarioNo, string userID);

        [OperationContract]
        bool DeleteScenarion(string strNo, string strNoteMasterId, string userID);

        [OperationContract]
        string UsedForDocgen(string strNoteMasterId);

        [OperationContract]
        bool InsertForDocgen(string strScenarionNo, string strNoteMasterID, bool bFlag);

        [OperationContract]
        string GetMaxScenarioNo(string strNoteMasterId);

        [OperationContract]
        string GetMaxScenarioNoBackTest(string strNoteMasterId);

        [OperationContract]
        string GetShareNameList(string strNoteMasterId);

        /// <summary>
        /// The BackTest variant takes an ipShareName object, whereas GetShareNameList takes only
        /// the note master id.
        /// </summary>
        [OperationContract]
        string GetShareNameListBackTest(ipShareName objShareName);

        [OperationContract]
        string GetKIKOValues(string strNoteMasterId, bool AbsoluteSpot);

        [OperationContract]
        WhatIfCSVFromTemplateCode[] GetWhatIfCSVFromTemplateCode(string sTemplateCodeSingle, string sTemplateCodeBasket);

        [OperationContract]
        string GetTemplateCode(string strTemplateID);

        [OperationContract]
        string GetWhatIfCurrency(string sNoteMasterID);

        [OperationContract]
        bool InsertScenarioParameters(ScenarioParameters oScenarioParameters);

        /// <summary>
        /// Unlike most operations here, scenarioNo and noteMasterID arrive as int, so callers
        /// holding string ids must convert them first.
        /// </summary>
        [OperationContract]
        bool InsertNewScenarioCurveName(string scenarioCurveName, int scenarioNo, int noteMasterID, string userID);

        [OperationContract]
        ScenarioParameters[] GetScenariosFromSM(string term);

        [OperationContract]
        string GetAbsKO(string strNoteMasterId);

        [OperationContract]
        string GetTemplateIDFromNMID(string strNoteMasterId);
    }
}
