/*
 * Runs the SQL behind the Common_Data maintenance calls: listing distinct data types, listing one
 * type's rows, testing whether a type/value pair exists, inserting, searching types by substring
 * and deleting a pair. Each method gets a fresh accessor for DBN.CommonDBName and builds its
 * statement with the table qualified by PELRORIO_DBN.Instance().CommonDBName. Caller values are
 * bound as parameters, and each method returns a DataTable or the Boolean from ExecuteSQL. The
 * instance fields hold per-call state only: each method rebuilds them at the start and clears them
 * in finally, so no call depends on another having run first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.CommonDataV45.DBProvider
{
    /// <summary>
    /// Builds and runs the SQL for the service. Table names are prefixed with CommonDBName so the
    /// queries reach Common_Data across databases through the common database's accessor.
    /// </summary>
    internal class CommonDataDB
    {
        /// <summary>
        /// Working state for the current call only; set up at the start of each method and reset in
        /// its finally block.
        /// </summary>
        IFINIQDBAccess I_dbConn;
        List<IDbDataParameter> parameters;
        StringBuilder sbSQL;
        DataTable dtTable;


        #region Master Screen Query-Method

        internal DataTable DB_Fill_DataType()
        {

            try
            {
                sbSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);



                // The db..Common_Data form names the table in that database's default schema.
                // DISTINCT with ORDER BY returns each type once, sorted alphabetically.
                sbSQL.AppendLine(@"SELECT DISTINCT(Data_Type) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) ORDER BY Data_Type");

                dtTable = I_dbConn.GetDataTable(sbSQL.ToString());
                return dtTable;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Clearing dtTable here leaves the result intact, because the return already took
                // the table reference before finally runs.
                I_dbConn = null;
                sbSQL = null;
                dtTable = null;
            }

        }

        internal DataTable DB_Fill_Grid(string strdatatype)
        {
            try
            {
                sbSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();


                // Rows are ordered by Misc1 ascending, not by Data_Value, so the grid shows them
                // in long-name order.
                sbSQL.AppendLine(@"SELECT Data_Type, Data_Value,Misc1, Misc2 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) Where Data_Type= @strdatatype order by misc1 asc");

                // The type is bound as a parameter, so it is compared exactly and never spliced
                // into the SQL text.
                parameters.Add(I_dbConn.GetINParameter("@strdatatype", strdatatype, DbType.String));

                dtTable = I_dbConn.GetDataTable(sbSQL.ToString(), parameters.ToArray());
                return dtTable;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                I_dbConn = null;
                sbSQL = null;
                dtTable = null;
            }

        }

        internal Boolean DB_CheckDuplicate_Records(string strDataType, string strDataValue)
        {
            try
            {
                sbSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();


                sbSQL.AppendLine(@"select Data_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) WHERE Data_Type = @strDataType AND Data_Value = @strDataValue");

                // Unlike the insert and delete methods, both values pass through
                // Core_String.gFixSQLString before binding.
                parameters.Add(I_dbConn.GetINParameter("@strDataType", Core_String.gFixSQLString(strDataType), DbType.String));
                parameters.Add(I_dbConn.GetINParameter("@strDataValue", Core_String.gFixSQLString(strDataValue), DbType.String));

                dtTable = I_dbConn.GetDataTable(sbSQL.ToString(), parameters.ToArray());
                // Any matching row counts: 0 rows gives false, and 1 or more gives true, so a pair
                // already stored twice still just reports true.
                return (dtTable.Rows.Count > 0) ? (true) : false;


            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                I_dbConn = null;
                sbSQL = null;
                dtTable = null;
            }

        }

        internal Boolean DB_Insert_GridRecords(string str_DataType, string str_DataValue, string str_LongName, string str_MiscInfo)
        {
            try
            {
                sbSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();

                // Columns map as Data_Type, Data_Value, then the long name into Misc1 and the misc
                // info into Misc2, the same columns DB_Fill_Grid reads back.
                sbSQL.AppendLine(@"INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data (Data_Type, Data_Value,Misc1,Misc2) VALUES ");
                sbSQL.AppendLine(@"(@str_DataType,@str_DataValue,@str_LongName,@str_MiscInfo)");

                parameters.Add(I_dbConn.GetINParameter("@str_DataType", str_DataType, DbType.String));
                parameters.Add(I_dbConn.GetINParameter("@str_DataValue", str_DataValue, DbType.String));
                parameters.Add(I_dbConn.GetINParameter("@str_LongName", str_LongName, DbType.String));
                parameters.Add(I_dbConn.GetINParameter("@str_MiscInfo", str_MiscInfo, DbType.String));
                // No duplicate test runs here; that check is the separate
                // DB_CheckDuplicate_Records call.
                return I_dbConn.ExecuteSQL(sbSQL.ToString(), parameters.ToArray());

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                I_dbConn = null;
                sbSQL = null;
            }

        }

        internal DataTable DB_Find_DataType(string strFind)
        {

            try
            {
                sbSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();

                sbSQL.AppendLine(@"select DISTINCT(Data_Type) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) WHERE Data_Type Like @strFind ");

                // The search text is wrapped in % on both sides, so it can match anywhere in
                // Data_Type: for example, 'CUR' matches both 'CURRENCY' and 'SECURITY'.
                parameters.Add(I_dbConn.GetINParameter("@strFind", "%" + Core_String.gFixSQLString(strFind) + "%", DbType.String));

                dtTable = I_dbConn.GetDataTable(sbSQL.ToString(), parameters.ToArray());
                return dtTable;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                I_dbConn = null;
                sbSQL = null;
                dtTable = null;
            }

        }

        internal Boolean DB_Delete_Records(string str_DataType, string str_DataValue) {
            try
            {
                sbSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();

                // Removes every row with this exact type/value pair, so if the pair was stored
                // more than once, all copies go together.
                sbSQL.AppendLine(@"DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = @str_DataType AND Data_Value = @str_DataValue ");

                parameters.Add(I_dbConn.GetINParameter("@str_DataType", str_DataType,DbType.String));
                parameters.Add(I_dbConn.GetINParameter("@str_DataValue", str_DataValue,DbType.String));

                // ExecuteSQL's Boolean is returned directly; the fields are cleared afterwards in
                // finally.
                return I_dbConn.ExecuteSQL(sbSQL.ToString(), parameters.ToArray());

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                I_dbConn = null;
                sbSQL = null;
            }

        }
        #endregion




    }
}
