/*
 * Serves the IDataFetch operations, which run SQL against the database named by DBN.CommonDBName:
 * listing database names, returning a query's rows as a DataTable, and executing a statement for
 * an int status. DataFetch is the service layer, and each of its calls builds a fresh
 * DatabaseClass. Each DatabaseClass method gets a new accessor from the factory, runs the text,
 * and clears the accessor in finally. Errors are wrapped twice: DatabaseClass prefixes the message
 * with the failing method, then DataFetch rewraps that in a PelroRioServiceException tagged with
 * the operation name.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DataFetchV45
{
    /// <summary>
    /// Wraps a single database name so the list can cross the service boundary as data contract
    /// items.
    /// </summary>
    [DataContract]
    public class DataBaseName
    {
        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>
    /// Carries a query result; the whole DataTable is serialized as its only data member.
    /// </summary>
    [DataContract]
    public class DataFromSQL
    {
        [DataMember]
        public DataTable Data { get; set; }
    }

    class DatabaseClass
    {
        /// <summary>
        /// Holds the accessor only for the length of one call; each method assigns it anew and sets
        /// it to null in finally, so nothing carries over between calls.
        /// </summary>
        IFINIQDBAccess objCon;
        internal DataTable DB_GetDatabaseNames()
        {
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Reads the name column from SQL Server's master.sys.databases catalog view, one
                // row per database.
                return objCon.GetDataTable("SELECT name FROM master.sys.databases", null);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetDatabaseNames : " + ex.Message, ex);
            }
            finally
            {
                objCon = null;
            }
        }
        internal DataTable DB_GetDataForSQL(string strSQLstring)
        {
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The caller's SQL text is handed to the accessor unchanged.
                return objCon.GetDataTable(strSQLstring, null);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at GetDataForSQL : " + ex.Message, ex);
            }
            finally
            {
                objCon = null;
            }
        }
        internal int DB_InsertUpdateDataForSQL(string strSQLstring)
        {
            try
            {
                // Starts at 0 and is returned as whatever ExecuteSQL writes through the ref
                // argument.
                int resultStatus = 0;
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objCon.ExecuteSQL(strSQLstring, ref resultStatus);
                return resultStatus;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_InsertUpdateDataForSQL : " + ex.Message, ex);
            }
            finally
            {
                objCon = null;
            }
        }
    }

    class DataFetch : IDataFetch
    {
        public DataBaseName[] GetDatabaseNames()
        {
            try
            {
                DatabaseClass objDatabaseClass = new DatabaseClass();
                // The ToList<DataBaseName> extension turns the table into contract objects before
                // the array is built.
                return objDatabaseClass.DB_GetDatabaseNames().ToList<DataBaseName>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetDatabaseNames()");
            }
            finally
            {

            }
        }
        public DataFromSQL GetDataForSQL(string strSQLstring)
        {
            DatabaseClass objDatabaseClass = null;
            try
            {
                objDatabaseClass = new DatabaseClass();
                DataFromSQL objDataFromSQL = new DataFromSQL();
                objDataFromSQL.Data = objDatabaseClass.DB_GetDataForSQL(strSQLstring);
                return objDataFromSQL;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetDataForSQL()");
            }
            finally
            {
                objDatabaseClass = null;
            }
        }
        public int InsertUpdateDataForSQL(string strSQLstring)
        {
            try
            {
                DatabaseClass objDatabaseClass = new DatabaseClass();
                return objDatabaseClass.DB_InsertUpdateDataForSQL(strSQLstring);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "InsertUpdateDataForSQL()");
            }
            finally
            {

            }
        }
    }
}
