/*
 * Replaces the account-holder links stored for one customer. It deletes every
 * Customer_Account_Holder row for the customer ID, then inserts one row for each non-null entry in
 * the array, and can also mark each linked account holder with AH_Old_New_Flag 'O'. With no
 * connection supplied, it opens one on the common database and begins its own transaction;
 * otherwise it runs on the caller's connection. The connection and the SQL builder live in class
 * fields (oConn, SQL) shared with the rest of CustomerManager. Failures of statements return
 * false, and exceptions are rethrown wrapped in PelroRioServiceException.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    partial class CustomerManager
    {

        /// <summary>
        /// I_use_AH_Old_New_Flag decides whether each inserted holder is also flagged 'O' in
        /// Account_Holder; I_dbConn, when given, lets this work join the caller's connection and
        /// transaction.
        /// </summary>
        internal bool DB_InsertUpdate_Customer_AH(String CustomerID
            ,CustomerAccountHolderData[] CustomerAccountData,Boolean I_use_AH_Old_New_Flag
            , IFINIQDBAccess I_dbConn = null)
        {
            // Stays false when the array is empty, because no insert runs after the delete to set
            // it.
            Boolean _Returned = false;
            StringBuilder oDynamcicSQL=null;
            // Records whether this method opened the connection; the begin, commit and rollback
            // calls gated on it are skipped for a caller's connection.
            Boolean _local_Connectivity = false;
            try
            {
                if (I_dbConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    _local_Connectivity = true;
                }
                else
                {
                    oConn = I_dbConn;
                    _local_Connectivity = false;
                }
                if (_local_Connectivity)
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL = new StringBuilder();
                
                // One slot is enough for the delete; the same array is resized before each later
                // statement.
                IDbDataParameter[] Params = new IDbDataParameter[1];
                var query = CustomerAccountData.Select(s => s).Count();


                // The delete runs first, so the inserts replace the customer's whole set instead
                // of adding to it. The table name is built as commonDb..Customer_Account_Holder,
                // which is SQL Server's database..table form with the default schema.
                SQL.AppendLine("DELETE FROM ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..Customer_Account_Holder WHERE CAH_Customer_Id=@CustomerId");

                Params[0] = oConn.GetINParameter("@CustomerId", CustomerID, DbType.String);
                // If the delete reports failure, no rows are inserted and an owned transaction is
                // rolled back.
                if (oConn.ExecuteSQL(SQL.ToString(), Params))
                {
                    foreach (var item in CustomerAccountData)
                    {
                        // Null entries are passed over without inserting anything.
                        if (CustomerAccountData != null && item != null)
                        {
                            oDynamcicSQL = new StringBuilder();
                            oDynamcicSQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).
                            Append("..Customer_Account_Holder");
                            oDynamcicSQL.AppendLine("(CAH_Customer_Id,CAH_Account_Holder_Id,CAH_Sequence_Id,CAH_Misc1,CAH_Misc2)");
                            oDynamcicSQL.AppendLine(" VALUES( @CustomerId ,@CAH_Account_Holder_Id ");
                            oDynamcicSQL.AppendLine("  ,@CAH_Sequence_Id ,@CAH_Misc1 ,@CAH_Misc2 ) ");

                            // Grows the array to five, the number of insert parameters, and each
                            // slot is then filled for this item.
                            Array.Resize(ref Params, 5);
                            Params[0] = oConn.GetINParameter("@CustomerId", CustomerID, DbType.String);
                            // The holder id and sequence id are converted with ToString and bound
                            // as strings.
                            Params[1] = oConn.GetINParameter("@CAH_Account_Holder_Id", item.CAH_Account_Holder_Id.ToString(), DbType.String);
                            Params[2] = oConn.GetINParameter("@CAH_Sequence_Id", item.CAH_Sequence_Id.ToString(), DbType.String);
                            Params[3] = oConn.GetINParameter("@CAH_Misc1", item.CAH_Misc1, DbType.String);
                            Params[4] = oConn.GetINParameter("@CAH_Misc2", item.CAH_Misc2, DbType.String);

                            if (oConn.ExecuteSQL(oDynamcicSQL.ToString(), Params))
                            {
                                //update ah table
                                if (I_use_AH_Old_New_Flag)
                                {
                                    // This update runs once per inserted item, and its outcome
                                    // overwrites _Returned. For example, with two items, the
                                    // result of the second update is what the method returns.
                                    oDynamcicSQL = new StringBuilder();
                                    oDynamcicSQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder ");
                                    oDynamcicSQL.AppendLine(" SET AH_Old_New_Flag='O'");
                                    oDynamcicSQL.AppendLine(" WHERE AH_ID =@CAH_Account_Holder_Id ");

                                    Array.Resize(ref Params, 2);
                                    Params[0] = oConn.GetINParameter("@CAH_Account_Holder_Id", item.CAH_Account_Holder_Id.ToString(), DbType.String);

                                    if (oConn.ExecuteSQL(oDynamcicSQL.ToString(), Params))
                                        _Returned = true;
                                    else
                                        _Returned = false;


                                }
                                else
                                {
                                    // Without the flag, an owned transaction is committed after
                                    // each successful insert.
                                    if (_local_Connectivity)
                                        oConn.CommitTransaction(OnErrorAction.RollBack, true);

                                    _Returned = true;
                                }
                            }
                            else
                            {
                                // A failed insert rolls back an owned transaction and ends the
                                // loop with false.
                                if (_local_Connectivity)
                                    oConn.RollBackTransaction(true);

                                _Returned = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (_local_Connectivity)
                        oConn.RollBackTransaction(true);

                    _Returned = false;
                }

            }
            catch (Exception ex)
            {
                // Errors reach the caller as a PelroRioServiceException rather than as a false
                // return.
                oConn.RollBackTransaction(true);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clears the shared SQL field on every exit path.
                SQL = null;
            }
            return _Returned;
        }
    }
}
