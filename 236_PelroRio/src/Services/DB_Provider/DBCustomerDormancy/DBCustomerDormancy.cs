/*
 * Fetches one customer's transaction summary: it builds a SQL query joining the customer details
 * table to the transaction summary table held in another database, runs it through a database
 * accessor and returns the rows as a DataTable. Any failure reaches service callers as a
 * FaultException.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.DB_Provider.DBCustomerDormancy
{
    internal class DBCustomerDormancy
    {
        #region Public Functions

        public DataTable DB_Get_And_Show_Customer_Transaction_Summary(string strCustomerID)
        {
            StringBuilder strQuery;
            try
            {

                IFINIQDBAccess oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                // Doubling quotes and wrapping in quotes turns the ID into a SQL string literal,
                // e.g. O'Neil becomes 'O''Neil'; a null ID throws here and ends up as a
                // FaultException.
                string strSafeCustomerID = "'" + strCustomerID.Replace("'", "''") + "'";

                strQuery = new StringBuilder();
                // Every returned row carries a constant 'N' in the MetalDealYN column.
                strQuery.AppendLine("SELECT 'N' as [MetalDealYN],CTS_NMT_FirstTxnDealNo,  ");
                strQuery.AppendLine(" CTS_NMT_FirstTxnDateTime ,");
                strQuery.AppendLine(" CTS_NMT_LastTxnDealNo ,");
                strQuery.AppendLine(" CTS_NMT_LastTxnDateTime ,CTS_FirstTxnDateTime,");
                strQuery.AppendLine(" CTS_FirstTxnDealNo, CTS_LastTxnDateTime, CTS_LastTxnDealNo, CD.CustomerName as CTS_CustomerName");
                strQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)");
                // The left join keeps a customer who has no summary row, with the CTS columns then
                // null; an unknown customer yields an empty table.
                strQuery.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Transaction_Summary CTS WITH(NOLOCK) ON CD.CustomerID = CTS.CTS_CustomerId ");
                strQuery.AppendLine(" WHERE CD.CustomerId = " + strSafeCustomerID);

                return oDbAccess.GetDataTable(strQuery.ToString());
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message is passed on.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                strQuery = null;
            }
        }

        #endregion Public Functions
    }
}
