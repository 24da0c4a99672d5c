/*
 * Reads the list of audit report names from the common database's COMMON_DATA table, taking the
 * rows whose DATA_TYPE is AUDIT_REPORT_LIST. DATA_VALUE is returned under the column name
 * Report_Name.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    class DP_AuditReportList
    {
        IFINIQDBAccess Con;
        internal DataTable DB_GetAuditReportList()
        {
            string sSQL = string.Empty;
            DataTable objDT;
            try
            {
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objDT = new DataTable();
                IDbDataParameter[] objParam = new IDbDataParameter[1];
                // The database name is joined into the text with ".." so SQL Server resolves the
                // table in that database's default schema.
                sSQL = " SELECT DATA_VALUE AS [Report_Name] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..COMMON_DATA ";
                sSQL += " WHERE DATA_TYPE = @data_type ";
                // The data type is bound as a parameter rather than written into the SQL text.
                objParam[0] = Con.GetINParameter("@data_type", "AUDIT_REPORT_LIST", DbType.String);
                return Con.GetDataTable(sSQL, objParam);
            }
            catch (Exception dbEx)
            {                
                throw new Exception("Exception During DB_GetAuditReportList" + dbEx.Message);
            }
            finally
            {
                sSQL = null;
            }
        }
    }
}
