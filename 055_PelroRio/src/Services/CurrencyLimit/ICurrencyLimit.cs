/*
 * Declares the WCF operations for currency limits: grid reads for live and archived rows, the
 * audit report, a duplicate check by currency and ID, and writes that take CurrencyLimitSave
 * arrays for insert/update, delete, verify and reject. Delete and insert/update also take the
 * caller's IP address, while verify and reject do not.
 */
using PelroRio.DataContracts.CurrencyLimit;
using System;
using System.ServiceModel;

namespace PelroRio.Services.CurrencyLimit
{
    [ServiceContract]
    public interface ICurrencyLimit
    {
        [OperationContract]
        DataGridCurrencyLimit_DTO[] DisplayGridData(String EntityID, String strmode);

        [OperationContract]
        bool DeleteCurrencyLimit(String ip_address, CurrencyLimitSave[] strAddQueue);

        [OperationContract]
        bool CheckDuplicate(String strCurrency, string ID);

        [OperationContract]
        bool InsertUpdateCurrencylimit(String ip_address, CurrencyLimitSave[] strAddQueue);

        [OperationContract]
        string GetBankBaseCurrency(string UserID);

        [OperationContract]
        DataGridResultDetails[] DisplayGridData_Archive(string EntityID);

        /// <summary>
        /// Date bounds come as strings, and the flag names match the IUDType and Old_New_Flag
        /// fields of the returned log rows.
        /// </summary>
        [OperationContract]
        CurrencyLimitLog_DTO[] Currencylimit_Rpt(Int64 I_lngEntity, String I_strLogin, String I_From_Date, String I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        bool verify_Data(CurrencyLimitSave[] strAddQueue);
        [OperationContract]
        bool Reject_Data(CurrencyLimitSave[] strAddQueue);
    }
}
