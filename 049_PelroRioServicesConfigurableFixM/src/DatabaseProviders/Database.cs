/*
 * Runs read-only SQL Server queries against the common database through an accessor from
 * PELRORIO_DB_FACTORY, always passing caller values as SqlParameters. Two methods return a
 * COUNT(*) of rows matching a quote request id or a note master id. The other two return a
 * DataTable, either from a table-valued function named by the caller or from a finiqapp table
 * joined to Note_Master. Each method wraps any failure in a new Exception that keeps the original
 * as its inner exception, and all four share the Logger given at construction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.ConfigurableFixMessageGen.DatabaseProviders
{
    internal class Database
    {
        /// <summary>
        /// Used for debug logging of every built SQL statement; the first three methods also write
        /// begin and end markers with it.
        /// </summary>
        private readonly Logger oLogger;

        internal Database(Logger pLogger)
        {
            oLogger = pLogger;
        }

        /// <summary>
        /// Returns the count itself rather than a bool, for example 0 when no ELN_RFQ row has this
        /// ER_QuoteRequestId.
        /// </summary>
        internal int IsRFQValid(string transactionNumber)
        {
            StringBuilder sbSQL;
            DataTable oResultTable = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();

                sbSQL.AppendLine(" SELECT COUNT(*)  ");


                sbSQL.Append(" FROM ");

                // The ".." form picks the default schema of the common database, and WITH(NOLOCK)
                // reads without taking shared locks, so uncommitted rows can be counted.
                sbSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_RFQ WITH(NOLOCK) ");

                sbSQL.AppendLine(" WHERE ER_QuoteRequestId = @TransactionNumber ");


                oLogger.LogDebugMessage("IsRFQValid : Declare @TransactionNumber nvarchar(100)='" + transactionNumber + "' SQL : " + sbSQL);

                // The transaction number is bound as @TransactionNumber rather than concatenated
                // into the SQL text.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).
                    ExecuteIntegerScalar(sbSQL.ToString(), new[] { new SqlParameter("@TransactionNumber", transactionNumber) });


            }
            catch (Exception ex)
            {
                // The original message is appended and the original exception is kept as
                // InnerException.
                throw new Exception("Error while validating rfq" + ex.Message, ex);
            }
            finally
            {
                if (oResultTable != null) oResultTable.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same shape as IsRFQValid but counts Note_Master rows whose Note_Master_Id equals the
        /// given value.
        /// </summary>
        internal int IsNoteMasterIdValid(string noteMasterId)
        {
            StringBuilder sbSQL;
            DataTable oResultTable = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();

                sbSQL.AppendLine(" SELECT COUNT(*)  ");


                sbSQL.Append(" FROM ");

                sbSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH(NOLOCK) ");

                sbSQL.AppendLine("  WHERE Note_Master_Id= @NoteMasterId ");

                oLogger.LogDebugMessage("IsRFQValid : Declare @NoteMasterId nvarchar(100)='" + noteMasterId + "' SQL : " + sbSQL);

                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).
                    ExecuteIntegerScalar(sbSQL.ToString(), new[] { new SqlParameter("@NoteMasterId", noteMasterId) });


            }
            catch (Exception ex)
            {
                throw new Exception("Error while note master id rfq" + ex.Message, ex);
            }
            finally
            {
                if (oResultTable != null) oResultTable.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        internal DataTable GetFunctionData(string functionName, string transactionNumber)
        {
            StringBuilder sbSQL;
            DataTable oResultTable = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();

                sbSQL.AppendLine(" SELECT * ");


                sbSQL.Append(" FROM ");

                // The function name is trimmed and each ']' is doubled so it stays inside the
                // bracketed identifier, for example "fn]x" becomes [fn]]x].
                sbSQL.Append(" [" + PELRORIO_DBN.Instance().CommonDBName + "].[DBO].["+ functionName.Trim().Replace("]", "]]") + "] ");

                // The transaction number is passed as the function's single argument.
                sbSQL.AppendLine(" (@TransactionNumber)" );


                oLogger.LogDebugMessage("GetFunctionData : Declare @TransactionNumber nvarchar(100)='" + transactionNumber + "' SQL : " + sbSQL);

                oResultTable = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).
                    GetDataTable(sbSQL.ToString(), new[] { new SqlParameter("@TransactionNumber", transactionNumber) });

                // Uses the name exactly as passed, so any spaces removed by Trim in the SQL are
                // kept here.
                oResultTable.TableName = functionName;

                // Marks the loaded rows Unchanged.
                oResultTable.AcceptChanges();

                // An empty result still yields one row, whose fields hold the column defaults
                // (DBNull unless a column sets a DefaultValue). Callers therefore always see at
                // least one row.
                if (oResultTable.Rows.Count == 0)
                {
                    DataRow oRow = oResultTable.NewRow();
                    oResultTable.Rows.Add(oRow);
                    oResultTable.AcceptChanges();
                }

                return oResultTable;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetFunctionData : Function -"+ functionName + " : " + ex.Message, ex);
            }
            finally
            {
                if (oResultTable != null) oResultTable.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the rows of the named finiqapp table whose Sr_No equals the Template_Sr_No of
        /// the given note master. Unlike the other methods, it writes no begin or end debug
        /// markers.
        /// </summary>
        internal DataTable GetAppTableData(string appTableName, string NoteMasterID)
        {
            StringBuilder sbSQL;
            try
            {
                sbSQL = new StringBuilder();

                sbSQL.AppendLine(" SELECT * ");

                sbSQL.Append(" FROM ");

                // A null table name becomes an empty identifier here, and any ']' is doubled as in
                // GetFunctionData.
                sbSQL.AppendLine(" [" + PELRORIO_DBN.Instance().CommonDBName + "].[finiqapp].[" + (appTableName ?? string.Empty).Replace("]", "]]") + "] AT WITH(NOLOCK) ");
                sbSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH (NOLOCK) ON AT.Sr_No = NM.Template_Sr_No");
                sbSQL.AppendLine(" WHERE NM.Note_Master_Id = @NoteMasterID");


                // Only the SQL text is logged; the note master id value is not.
                oLogger.LogDebugMessage("GetAppTableData : SQL : " + sbSQL);

                DataTable oResultTable = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).
                    GetDataTable(sbSQL.ToString(), new[] { new SqlParameter("@NoteMasterID", NoteMasterID) });

                oResultTable.TableName = appTableName;

                oResultTable.AcceptChanges();

                // Same single-row padding as GetFunctionData when nothing matches.
                if (oResultTable.Rows.Count == 0)
                {
                    DataRow oRow = oResultTable.NewRow();
                    oResultTable.Rows.Add(oRow);
                    oResultTable.AcceptChanges();
                }

                return oResultTable;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetAppTableData : Table -" + appTableName + " : " + ex.Message, ex);
            }
            finally
            {
                sbSQL = null;
            }
        }
    }
}
