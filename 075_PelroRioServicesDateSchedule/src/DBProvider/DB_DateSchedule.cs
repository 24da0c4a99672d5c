/*
 * Reads and writes date schedule rows in the common database through an accessor obtained from the
 * database factory. Reading passes a from-date string to a stored procedure and returns its table.
 * Importing first checks on the database server that the requested trade date is today. It then
 * copies the supplied records into an empty table shaped like the udtDateSchedule table type,
 * which DB_GetUDTSchema supplies, and sends that table as a table-valued parameter to an insert
 * procedure inside a transaction.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Data.SqlClient;
using PelroRio.Services.DateSchedule.DataContracts;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data.Common;

namespace PelroRio.Services.DateSchedule.DBProvider
{
    internal class DB_DateSchedule
    {
        /// <summary>
        /// Returns null without touching the database when the from-date is blank or whitespace,
        /// and a null from-date throws at Trim. The string is passed unchanged, so its format must
        /// be one USP_GetDateSchedule accepts.
        /// </summary>
        public DataTable GetDateSchedule_Records(string strFromDate)
        {

            IFINIQDBAccess objDBAccess = null;
            DataTable _dtDateScheduleUDT = null;
            IDbDataParameter[] oParams = null;

            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new IDbDataParameter[1];
                if (strFromDate.Trim() != "")
                {
                    oParams[0] = objDBAccess.GetINParameter("@FromDate", strFromDate, DbType.String);
                    _dtDateScheduleUDT = objDBAccess.GetDataTableFromStProc("USP_GetDateSchedule", oParams);

                }
                return _dtDateScheduleUDT;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_dtDateScheduleUDT != null)
                { _dtDateScheduleUDT.Dispose(); }

            }
        }
        /// <summary>
        /// Returns false with nothing written when the trade date is not today or when no supplied
        /// record passes the filter below. Returns true only after the insert procedure succeeds
        /// and the transaction commits.
        /// </summary>
        public bool ImportPartialDataFromExcel(DateScheduleDef objDateSchedule, string AppUser, DC_DateSchedule[] dschedule)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            IFINIQDBAccess objDBAccess = null;
            DataTable _dtImport = null, _dtDateScheduleUDT = null;
            DataTable __dt = null;
            StringBuilder __sbSQL = null;
            IDbDataParameter[] __oParams = null;
            StringBuilder _sbQuery = null;
            DataTable __dttrader = null;
            IDbDataParameter[] __oParamscheckuser = null;

            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _dtDateScheduleUDT = DB_GetUDTSchema("udtDateSchedule");

                __sbSQL = new StringBuilder();
                // The comparison uses the server clock and drops the time part on both sides, so a
                // trade date of yesterday yields 'False' whatever the caller's clock says.
                __sbSQL.Append("select case convert(date,@TradeDate) when CONVERT(date,getdate()) then 'True' else 'False' end as flag");

                __oParams = new IDbDataParameter[2];
                __oParams[0] = objDBAccess.GetINParameter("@TradeDate", objDateSchedule.TradeDate, DbType.String);

                __dt = objDBAccess.GetDataTable(__sbSQL.ToString(), __oParams);
                // Only the first cell of the single result row is read, and any value other than
                // FALSE lets the import continue.
                if (__dt.Rows[0][0].ToString().ToUpper() == "FALSE")
                {
                    return false;
                }
                _sbQuery = new StringBuilder();
                _sbQuery.AppendLine("SELECT Id,Freq_Type,Country,CounterParty,TradeDate,Tenor,StartDays,SettlementCycle,Period_Start,Period_End,Period_Settle,Exch_B_Days FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DateSchedule WITH(NOLOCK)");
                _sbQuery.AppendLine("  WHERE convert(DATE,TradeDate)=CONVERT(DATE,@TradeDate) ");
                __oParamscheckuser = new IDbDataParameter[1];
                __oParamscheckuser[0] = objDBAccess.GetINParameter("@TradeDate", objDateSchedule.TradeDate, DbType.String);


                __dttrader = objDBAccess.GetDataTable(_sbQuery.ToString(), __oParamscheckuser);
                // Builds a DataTable from the incoming records so that its rows can be copied into
                // the table-type schema.
                _dtImport = dschedule.ToDataTable<DC_DateSchedule>();

                foreach (DataRow row in _dtImport.Rows)
                {

                    // Rows whose first column is empty are skipped. An empty incoming array leaves
                    // the schema table with no rows, and the method then returns false.
                    if (!string.IsNullOrEmpty(row.ItemArray[0].ToString()))
                    {

                        _dtDateScheduleUDT.ImportRow(row);
                    }
                }

                if (_dtDateScheduleUDT.Rows.Count > 0)
                {
                    // The schema-shaped table is sent as a table-valued parameter, so its columns
                    // must match the udtDateSchedule type declared on the server.
                    oParams[0] = new SqlParameter("@udtFileData", _dtDateScheduleUDT);
                    oParams[1] = objDBAccess.GetINParameter("@UserID", AppUser, DbType.String);
                    // The transaction opens only once the parameters are ready. A false result
                    // from the procedure rolls it back, so no partial insert remains.
                    objDBAccess.BeginTransaction(OnErrorAction.RollBack);

                    if (objDBAccess.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_InsertCSDateSchedule_Web", oParams))
                    {
                        objDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        objDBAccess.RollBackTransaction(true);
                        return false;
                    }
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oParams = null;
                objDBAccess = null;

                if (_dtImport != null)
                { _dtImport.Dispose(); }

                if (_dtDateScheduleUDT != null)
                { _dtDateScheduleUDT.Dispose(); }

                if (__dt != null)
                { __dt.Dispose(); }

                 if (__dttrader != null)
                { __dttrader.Dispose(); }
                
               

                __sbSQL = null;
                __oParams = null;
                _sbQuery = null;
                __oParamscheckuser = null;
               



            }
        }

        /// <summary>
        /// Declares an empty variable of the named table type and selects from it, which gives a
        /// table with that type's columns and no rows. The name is concatenated into the SQL text,
        /// so it must be a valid table type name.
        /// </summary>
        public DataTable DB_GetUDTSchema(string I_sUDTName)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            DataTable _dt = null;
            StringBuilder _sbQuery = null;

            try
            {
                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _sbQuery = new StringBuilder();
                _sbQuery.AppendLine("DECLARE @udt AS " + I_sUDTName);
                _sbQuery.AppendLine(" SELECT * FROM @udt");
                _dt = objDBAccess.GetDataTable(_sbQuery.ToString());
                return _dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_dt != null)
                { _dt.Dispose(); }

                _sbQuery = null;
            }
        }
    }
}
