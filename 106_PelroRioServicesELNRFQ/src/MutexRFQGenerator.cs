namespace PelroRio.Services.ELNRFQ
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Threading;
    using PelroRio.SVCLib.Core.DB;

    /// <summary>
    /// Reserves blocks of RFQ numbers for the bulk RFQ inserts (when EQC_MutexRFQGenerator_YN is on),
    /// from the ELN_Latest_Price_RFQ_Number counter of the common database. The callers take the
    /// returned number as the one just before the reserved block (@lastRFQId): the RFQs of the
    /// block are numbered from it plus one.
    /// </summary>
    internal static class MutexRFQGenerator
    {
        private static readonly Mutex oRFQNumberMutex = new Mutex(false, "MutexRFQGenerator");

        /// <summary>
        /// Reserves iCount RFQ numbers and returns the latest number before them. The read and the
        /// advance of the counter run under the mutex and in one transaction.
        /// </summary>
        internal static Int64 GetLatestRFQNumber(int iCount)
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            DataTable dtLatest = null;
            Int64 lLatestRFQNumber = 0;

            oRFQNumberMutex.WaitOne();
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                try
                {
                    strSql = new StringBuilder();
                    strSql.Append("select MAX(RFQNumber) as RFQNumber from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Latest_Price_RFQ_Number WITH (UPDLOCK, HOLDLOCK)");
                    dtLatest = oDBAccess.GetDataTable(strSql.ToString());
                    if (dtLatest != null && dtLatest.Rows.Count > 0 && dtLatest.Rows[0]["RFQNumber"].ToString() != "")
                    {
                        lLatestRFQNumber = Convert.ToInt64(dtLatest.Rows[0]["RFQNumber"]);
                    }

                    strSql = new StringBuilder();
                    strSql.Append("update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Latest_Price_RFQ_Number WITH(ROWLOCK) ");
                    strSql.Append("set RFQNumber=@NewRFQNumber");
                    List<IDbDataParameter> oParamList = new List<IDbDataParameter>();
                    oParamList.Add(oDBAccess.GetINParameter("@NewRFQNumber", (lLatestRFQNumber + iCount).ToString(), DbType.Int64));
                    if (!oDBAccess.ExecuteSQL(strSql.ToString(), oParamList.ToArray()))
                    {
                        throw new Exception("Error occurred at GetLatestRFQNumber : the RFQ number counter could not be advanced.");
                    }
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                }
                catch
                {
                    oDBAccess.RollBackTransaction(true);
                    throw;
                }
                return lLatestRFQNumber;
            }
            finally
            {
                oRFQNumberMutex.ReleaseMutex();
                if (dtLatest != null)
                {
                    dtLatest.Dispose();
                }
                oDBAccess = null;
            }
        }
    }
}
