/*
 * Exposes transaction limit operations by forwarding each call to a newly created
 * TransactionLimitDB provider and returning its result. Read methods turn the provider's results
 * into TransactionLimitDC arrays. Write methods (insert/update, checker update, verify, reject,
 * delete) pass the caller's array straight through and return the provider's bool. Every method
 * catches any exception and rethrows it wrapped in PelroRioServiceException, and clears the shared
 * provider field in finally.
 */
using PelroRio.Services.TransactionLimitV45.DataContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;

namespace PelroRio.Services.TransactionLimitV45.Service
{
    internal class PelroRioTransactionLimit : ServiceContract.IPelroRioTransactionLimit
    {
        /// <summary>
        /// Held in an instance field rather than a local, so all methods on one instance share it.
        /// Each method assigns it before use and sets it to null in finally, so it is non-null only
        /// while a call is running.
        /// </summary>
        DBProvider.TransactionLimitDB objTransactionLimitDB;

        public TransactionLimitDC[] GetCurrency()
        {
            objTransactionLimitDB = new DBProvider.TransactionLimitDB();
            try
            {
                // The ToList extension maps the provider's result to TransactionLimitDC objects,
                // and ToArray gives the array shape the service contract returns.
                return objTransactionLimitDB.DBGetCurrency().ToList<TransactionLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                // Callers always see one exception type; the original stays as the inner cause,
                // and the message prefixes its text with the method name.
                throw new PelroRioServiceException(ex, "Error occured at GetCurrency() Message:" + ex.Message);
            }
            finally
            {
                // Runs after both a normal return and a throw, so the provider reference is
                // released either way.
                objTransactionLimitDB = null;
            }
        }

        public TransactionLimitDC[] GetTransactionLimitTable(string EntityId)
        {
            objTransactionLimitDB = new DBProvider.TransactionLimitDB();
            try
            {
                objTransactionLimitDB = new DBProvider.TransactionLimitDB();
                // EntityId goes to the provider as given; this layer does no filtering or checking
                // of it.
                return objTransactionLimitDB.DBGetTransactionLimitTable(EntityId).ToList<TransactionLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at GetTransactionLimitTable() Message:" + ex.Message);
            }
            finally
            {
                objTransactionLimitDB = null;
            }
        }

        public TransactionLimitDC[] GetTransactionLimitTable_viewer(string EntityId)
        {
            objTransactionLimitDB = new DBProvider.TransactionLimitDB();
            try
            {
                objTransactionLimitDB = new DBProvider.TransactionLimitDB();
                // Same shape as GetTransactionLimitTable, but reads through the provider's viewer
                // query.
                return objTransactionLimitDB.DBGetTransactionLimitTable_viewer(EntityId).ToList<TransactionLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at GetTransactionLimitTable() Message:" + ex.Message);
            }
            finally
            {
                objTransactionLimitDB = null;
            }
        }
        public bool InsertUpdateTrasactionLimit(TransactionLimitDC[] objTransactionLimitDC)
        {
            try
            {
                objTransactionLimitDB = new DBProvider.TransactionLimitDB();
                // The array is handed over as received, with no null or empty check at this layer,
                // and the provider's bool is returned unchanged.
                return objTransactionLimitDB.DBInsertUpdateTrasactionLimit(objTransactionLimitDC);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at InsertUpdateTrasactionLimit() Message:" + ex.Message);
            }
            finally
            {
                objTransactionLimitDB = null;
            }
        }        
        public bool CheckerUpdateTrasactionLimit(TransactionLimitDC[] objTransactionLimitDC)
        {
            try
            {
                objTransactionLimitDB = new DBProvider.TransactionLimitDB();
                // Checker step for submitted limit records; like the insert path, it returns the
                // provider's bool directly.
                return objTransactionLimitDB.DBCheckerUpdateTrasactionLimit(objTransactionLimitDC);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at CheckerUpdateTrasactionLimit() Message:" + ex.Message);
            }
            finally
            {
                objTransactionLimitDB = null;
            }
        }
        public bool DeleteTrasactionLimitRecord(TransactionLimitDC[] objTransactionLimitDC)
        {
            try
            {
                objTransactionLimitDB = new DBProvider.TransactionLimitDB();
                // Deletion passes the whole array to DB_Delete_Records; how many rows it touches
                // is decided by the provider.
                return objTransactionLimitDB.DB_Delete_Records(objTransactionLimitDC);


            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at DeleteTrasactionLimit() Message:" + ex.Message);
            }
            finally
            {
                objTransactionLimitDB = null;
            }
        }
        public bool VerifyTransactionUpdateRecord(TransactionLimitDC[] objTransactionLimitDC)
        {
            try
            {
                objTransactionLimitDB = new DBProvider.TransactionLimitDB();
                // Verification goes through the provider's checker verify method rather than a
                // separate provider type.
                return objTransactionLimitDB.DBCheckerUpdateTrasactionLimit_verify(objTransactionLimitDC);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at VerifyTransactionUpdateRecord() Message:" + ex.Message);
            }
            finally
            {
                objTransactionLimitDB = null;
            }
        }

        public bool CheckerUpdateTrasactionLimit_reject(TransactionLimitDC[] objTransactionLimitDC)
        {
            try
            {
                objTransactionLimitDB = new DBProvider.TransactionLimitDB();
                // The reject path mirrors verify, calling the provider's reject variant with the
                // same array.
                return objTransactionLimitDB.DBCheckerUpdateTrasactionLimit_reject(objTransactionLimitDC);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occured at CheckerUpdateTrasactionLimit_reject() Message:" + ex.Message);
            }
            finally
            {
                objTransactionLimitDB = null;
            }
        }

        /// <summary>
        /// All nine arguments reach the provider unchanged. The dates stay strings here, so their
        /// format is decided by the provider.
        /// </summary>
        public TransactionLimitDC[] TransactionLimitlog_rdlc(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            System.Data.DataTable dtEventTransactionLimit = null;
            try
            {
                dtEventTransactionLimit = new System.Data.DataTable("Transactionlimit");
                objTransactionLimitDB = new DBProvider.TransactionLimitDB();
                dtEventTransactionLimit = objTransactionLimitDB.DB_Event_Transaction_Limit_log(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                // The nested ifs return null both for a null table and for a table with zero rows.
                // For example, a table with 4 rows yields an array of 4, while an empty table
                // yields null rather than an empty array.
                if (dtEventTransactionLimit != null)
                    if (dtEventTransactionLimit.Rows.Count > 0)
                        return dtEventTransactionLimit.ToList<TransactionLimitDC>().ToArray();
                    else
                        return null;
                return null;
            }
            catch (Exception ex)
            {
                // Any failure, including in the row mapping, is wrapped the same way as in the
                // other methods.
                throw new PelroRioServiceException(ex, "Error occured at TransactionLimitlog_rdlc() Message:" + ex.Message);
            }
            finally
            {
                // Clears the shared field whether the report returned data, returned null or
                // threw.
                objTransactionLimitDB = null;
            }
        }
    }
   

}
