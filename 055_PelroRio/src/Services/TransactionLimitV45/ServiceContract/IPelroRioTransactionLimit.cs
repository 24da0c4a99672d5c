/*
 * Declares the internal WCF operations for transaction limits, each of which passes
 * TransactionLimitDC values. They cover currency and table reads, a separate viewer table read,
 * insert/update and delete, checker update, verify and reject, and the audit log report. Each
 * write takes an array and returns one bool for the whole batch.
 */
using PelroRio.Services.TransactionLimitV45.DataContract;
using System;
using System.ServiceModel;

namespace PelroRio.Services.TransactionLimitV45.ServiceContract
{
    [ServiceContract]
    internal interface IPelroRioTransactionLimit
    {
        [OperationContract]
        TransactionLimitDC[] GetCurrency();

        [OperationContract]
        TransactionLimitDC[] GetTransactionLimitTable(string EntityId);

        [OperationContract]
        TransactionLimitDC[] GetTransactionLimitTable_viewer(string EntityId);

        [OperationContract]
        bool InsertUpdateTrasactionLimit(TransactionLimitDC[] objTransactionLimitDC);


        [OperationContract]
        bool DeleteTrasactionLimitRecord(TransactionLimitDC[] objTransactionLimitDC);

        [OperationContract]
        bool CheckerUpdateTrasactionLimit(TransactionLimitDC[] objTransactionLimitDC);

        [OperationContract]
        bool VerifyTransactionUpdateRecord(TransactionLimitDC[] objTransactionLimitDC);

        [OperationContract]
        bool CheckerUpdateTrasactionLimit_reject(TransactionLimitDC[] objTransactionLimitDC);

        /// <summary>
        /// The report takes the same entity, login, string date bounds and five flags as the
        /// currency limit and max order limit reports.
        /// </summary>
        [OperationContract]
        TransactionLimitDC[] TransactionLimitlog_rdlc(Int64 I_lngEntity, String I_strLogin, String I_From_Date, String I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);
    }
}
