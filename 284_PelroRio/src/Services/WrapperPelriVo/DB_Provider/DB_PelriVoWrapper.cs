/*
 * Runs the stored procedures behind the wrapper service and returns their result sets as
 * DataTables. Each method gets an accessor for the common database from the factory, builds string
 * IN parameters and calls GetDataTableFromStProc. It then returns the table, and any exception is
 * rethrown as its innermost cause. The finally blocks clear the accessor field, so no accessor is
 * carried from one call to the next and each call asks the factory again.
 */
using System;
using System.Data;
using System.Text;
using System.ServiceModel;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.WrapperPelriVo.DB_Provider
{

    internal class DB_PelriVoWrapper
    {


        #region Private Variables

        private StringBuilder strSQL;

        /// <summary>
        /// Holds the accessor for the current call. Every method's finally block resets it to null,
        /// so a later call builds a new accessor from the factory.
        /// </summary>
        private IFINIQDBAccess oConn;

        #endregion

        #region Get Methods

        /// <summary>
        /// Feeds the KI/KO watch procedure with the date range, the kind of date filter, the view
        /// and the scheme. All of them are passed as strings without any parsing. A null argument
        /// fails at its ToString() call with a NullReferenceException, which the catch rethrows.
        /// </summary>
        internal DataTable DB_Get_KI_KO_WatchData(string FromDate, string ToDate, string DateFilterType, string view,string scheme)
        {


            DataTable MyDataTable = new DataTable("DtFillGridDetail");
            IDbDataParameter[] oParam = null;
            try
            {
                oParam = new IDbDataParameter[6];

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                oParam[0] = oConn.GetINParameter("@FromDate", FromDate.ToString(), DbType.String);
                oParam[1] = oConn.GetINParameter("@ToDate", ToDate.ToString(), DbType.String);
                oParam[2] = oConn.GetINParameter("@DateFilterType ", DateFilterType.ToString(), DbType.String);
                oParam[3] = oConn.GetINParameter("@view", view.ToString(), DbType.String);
                oParam[4] = oConn.GetINParameter("@scheme", scheme.ToString(), DbType.String);
                MyDataTable = oConn.GetDataTableFromStProc("USP_Get_KI_KO_Watch_Data_New", oParam);
                return MyDataTable;
            }
            catch (Exception exc)
            {
                // GetBaseException rethrows the innermost exception, so callers see the root
                // database error instead of any wrapper around it.
                throw exc.GetBaseException();
            }
            finally
            {
                oParam = null;
                oConn = null;
                if (MyDataTable != null) { MyDataTable.Dispose(); }
            }
        }
        internal DataTable DB_Get_Infographics_Data_KO(string scheme,string spName)
        {


            DataTable MyDataTable = new DataTable("DtFillGridDetail");
            IDbDataParameter[] oParam = null;
            try
            {
                oParam = new IDbDataParameter[6];

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                oParam[0] = oConn.GetINParameter("@Scheme", scheme.ToString(), DbType.String);
                MyDataTable = oConn.GetDataTableFromStProc(spName, oParam);
                return MyDataTable;
            }
            catch (Exception exc)
            {
                throw exc.GetBaseException();
            }
            finally
            {
                oParam = null;
                oConn = null;
                if (MyDataTable != null) { MyDataTable.Dispose(); }
            }
        }
        /// <summary>
        /// Fetches the template's metadata rows from Usp_FetchInitEXP. The service passes an empty
        /// column CSV and reads only the first column of each returned row, using it as a field
        /// name.
        /// </summary>
        internal DataTable DB_Get_InitEXP_Data(String strTemplate, string strColumnCSV, int maxCount)
        {


            DataTable MyDataTable = new DataTable("DtFillGridDetail");
            IDbDataParameter[] oParam = null;
            try
            {
                oParam = new IDbDataParameter[2];

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                oParam[0] = oConn.GetINParameter("@Template", strTemplate, DbType.String);
                oParam[1] = oConn.GetINParameter("@ColumnCSV", strColumnCSV, DbType.String);

                MyDataTable = oConn.GetDataTableFromStProc("Usp_FetchInitEXP", oParam);
                return MyDataTable;
            }
            catch (Exception exc)
            {
                throw exc.GetBaseException();
            }
            finally
            {
                oParam = null;
                oConn = null;
                if (MyDataTable != null) { MyDataTable.Dispose(); }
            }
        }

        /// <summary>
        /// Fetches the script text for a template and data type from Usp_FetchPelriVoScript. The
        /// service reads only row 0, column 0 of the result.
        /// </summary>
        internal DataTable DB_Get_PelriVo_Data(String strTemplate, String strDataType)
        {


            DataTable MyDataTable = new DataTable("DtFillGridDetail");
            IDbDataParameter[] oParam = null;
            try
            {
                oParam = new IDbDataParameter[2];

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                oParam[0] = oConn.GetINParameter("@Template", strTemplate, DbType.String);
                oParam[1] = oConn.GetINParameter("@DataType", strDataType, DbType.String);

                MyDataTable = oConn.GetDataTableFromStProc("Usp_FetchPelriVoScript", oParam);
                return MyDataTable;
            }
            catch (Exception exc)
            {
                throw exc.GetBaseException();
            }
            finally
            {
                oParam = null;
                oConn = null;
                if (MyDataTable != null) { MyDataTable.Dispose(); }
            }
        }

        #endregion

    }
}
