/*
 * Saves a customer's FX settlement limit and currency in the FX_Customer_Scheme table of the
 * database named by DCDDBName. It either inserts a new row or updates the existing one. It first
 * looks the customer up by ID on the shared connection, creating that connection if needed. It
 * then builds one parameterized INSERT or UPDATE and returns whatever ExecuteSQL reports.
 */
using System;
using System.Text;

using System.Data;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    partial class DealEntry
    {
        #region Local Variables
        

        #endregion


        #region DB Methods

        internal bool DB_SaveData(String SettlementCcy, Decimal SettlementAmt, Int64 CustomerID, DateTime SettlementDateFrom, DateTime SettlementDateTo)
        {
            try
            {
                // oConn is a class field reused across calls. It is created only on first use, so
                // later calls share the same accessor.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                SQL = new StringBuilder();

                IDbDataParameter[] sqlParam = new IDbDataParameter[1];
                // The ID is sent as text, so customer 1024 is passed as "1024".
                sqlParam[0] = oConn.GetINParameter("@CustomerID", CustomerID.ToString(), DbType.String);

                SQL.AppendLine("SELECT FCS_CustomerID FROM " + PELRORIO_DBN.Instance().DCDDBName + @"..FX_Customer_Scheme " + @DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE FCS_CustomerID = @CustomerID");

                // No matching row means the customer has no scheme yet, so an INSERT is built. One
                // or more rows lead to an UPDATE instead.
                if (oConn.GetDataTable(SQL.ToString(), sqlParam).Rows.Count == 0)
                {
                    SQL = new StringBuilder();
                    sqlParam = new IDbDataParameter[3];
                    sqlParam[0] = oConn.GetINParameter("@SettlementCcy", SettlementCcy.ToString(), DbType.String);
                    // The amount is also passed as its string form, so 2500.50m is sent as
                    // "2500.50".
                    sqlParam[1] = oConn.GetINParameter("@SettlementAmt", SettlementAmt.ToString(), DbType.String);
                    sqlParam[2] = oConn.GetINParameter("@CustomerID", CustomerID.ToString(), DbType.String);

                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + @"..FX_Customer_Scheme");

                    SQL.AppendLine("(FCS_Settlement_Limit_Amount, FCS_SettlementCcy, FCS_CustomerID) " +
                        "VALUES (@SettlementAmt, @SettlementCcy, @CustomerID)");
                }
                else
                {
                    SQL = new StringBuilder();
                    sqlParam = new IDbDataParameter[3];
                    sqlParam[0] = oConn.GetINParameter("@SettlementCcy", SettlementCcy.ToString(), DbType.String);
                    sqlParam[1] = oConn.GetINParameter("@SettlementAmt", SettlementAmt.ToString(), DbType.String);
                    sqlParam[2] = oConn.GetINParameter("@CustomerID", CustomerID.ToString(), DbType.String);


                    // The UPDATE changes every row with this customer ID, setting both the limit
                    // and the currency.
                    SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + @"..FX_Customer_Scheme " + @DB_Com_Methods.WRLC());
                    SQL.AppendLine("SET FCS_Settlement_Limit_Amount = @SettlementAmt, FCS_SettlementCcy = @SettlementCcy");

                    SQL.AppendLine("WHERE FCS_CustomerID = @CustomerID");

                }

                return oConn.ExecuteSQL(SQL.ToString(), sqlParam);
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message is kept, so callers lose the original
                // exception type and stack trace.
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion
    }
}
