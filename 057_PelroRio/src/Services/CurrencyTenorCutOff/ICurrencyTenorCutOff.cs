/*
 * Declares an internal WCF service contract for currency tenor cut-off data: operations take plain
 * strings or arrays of CurrencyTenorCutOffDetail and return a bool or an array of data contracts,
 * so record batches travel in one call.
 */
#region Auto generated service interface for PelroRio.Services.CurrencyTenorCutOff

using PelroRio.DataContract.CurrencyTenorCutOff;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace PelroRio.Services.CurrencyTenorCutOff {
    // PelroRio.Services.CurrencyTenorCutOff.ICurrencyTenorCutOff
    [System.ServiceModel.ServiceContractAttribute()]
    internal interface ICurrencyTenorCutOff {
        [System.ServiceModel.OperationContractAttribute()]
        CurrencyTenorCutOffDetail[] GetCurrencyTenorCutOffDetail(string EntityID, string strMode);

        /// <summary>
        /// Every argument, including ID and EntityID, is passed as a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool CheckDuplicate(string Segment, string Channel, string PurposeCode, string strCcyPair, string strTodTimeZone, string strTomTimeZone, string ID, string EntityID);


        /// <summary>
        /// The whole detail queue goes in one call with the caller's IP address, and one bool
        /// covers the batch.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool InsertUpdateCurrencyTenorCutOff(string ip_address, CurrencyTenorCutOffDetail[] strAddQueue);

        [System.ServiceModel.OperationContractAttribute()]
        bool VerifyRejectCurrencyTenorCutOff(string strMode, string strVerifyReject, CurrencyTenorCutOffDetail[] strAddQueue);

        [System.ServiceModel.OperationContractAttribute()]
        CurrencyTenorCurrencyPair[] GetCurrencyTenorCurrencyPair();
        
        [System.ServiceModel.OperationContractAttribute()]
        CurrencyTenorChannelDetail[] GetCurrencyTenorChannelDetail(string EntityID);

        /// <summary>
        /// Audit rows come back as CurrencyTenorOffCutLog_DTO; the date range arrives as strings,
        /// with five separate boolean flags.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContract.CurrencyTenorCutOff.CurrencyTenorOffCutLog_DTO[] CurrencyTenorCutOff_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);
    }
}
#endregion
