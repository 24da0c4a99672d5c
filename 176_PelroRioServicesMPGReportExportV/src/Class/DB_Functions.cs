/*
 * Runs the database reads for the MPG report export: the list of configured report procedures from
 * common_data, the blotter row for a given procedure, and the result set of that procedure. Each
 * method gets a new accessor for the common database from the factory before it queries, so no
 * state carries from one call to the next. Generate_File calls them in that order: list first,
 * then blotter, then data. A failed list or data query is rethrown to the caller, while a failed
 * blotter lookup comes back as an empty table.
 */
using System;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using PelroRio.SVCLib.Core;



namespace PelroRio.Services.MPGReportExport.V47.Class
{
    public class DB_Functions
    {
        Logger oLogger;
        /// <summary>
        /// Reassigned at the start of every query method before use, so neither field carries
        /// anything between calls.
        /// </summary>
        PelroRio.SVCLib.Core.DB.IFINIQDBAccess oConn;
        StringBuilder strSQL;
        /// <summary>
        /// Leaves the logger null; none of the query methods here log.
        /// </summary>
        public DB_Functions()
        {

        }
        public DB_Functions(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
       
        /// <summary>
        /// Returns the procedure's result table; a failure of the procedure is passed on to the
        /// caller.
        /// </summary>
        public DataTable DB_GetSPData(string BlotterCode,string SPName,string EntityID,string UserID)
        {
            DataTable oDt = new DataTable();
        
            // SPName is run against the common database. Its value comes from the Misc1 column of
            // common_data, so the table decides which procedure runs.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[9];
                oParams[0] = oConn.GetINParameter("@I_Entity_ID", EntityID, DbType.String);
                oParams[1] = oConn.GetINParameter("@I_User_Id", UserID, DbType.String);
                oParams[2] = oConn.GetINParameter("@I_BlotterCode", BlotterCode, DbType.String);
                // Both date bounds are the current time as a culture-formatted string, so the
                // procedure gets one instant as both its from and its to value.
                oParams[3] = oConn.GetINParameter("@I_FromDate", DateTime.Now.ToString(), DbType.String);
                oParams[4] = oConn.GetINParameter("@I_ToDate",DateTime.Now.ToString(), DbType.String);
                oParams[5] = oConn.GetINParameter("@I_DealFacing", "ALL", DbType.String);
                oParams[6] = oConn.GetINParameter("@I_WhereClause", "", DbType.String);
                // Asks for page 1 with the page size passed as a string, so one call returns a
                // single page of the result.
                oParams[7] = oConn.GetINParameter("@RowsPerPage", "99999", DbType.String);
                oParams[8] = oConn.GetINParameter("@PageNo", "1", DbType.String);

                oDt = oConn.GetDataTableFromStProc(SPName, oParams);
                return oDt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only Data_type, Data_value, Misc1 and Misc3 are read. Generate_File uses Misc1 as the
        /// procedure name and Data_value inside the output file name.
        /// </summary>
        public DataTable DB_GetCommonDataSpNames(string EntityID,string UserID)
        {
            DataTable oDt = new DataTable();
                      
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL.AppendLine(" select Data_type,Data_value,Misc1,Misc3 ");
                // The database name comes from the instance settings and uses the two-dot form,
                // which takes the default schema. The NOLOCK hint reads without waiting on locks.
                strSQL.AppendLine(" FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..common_data with (nolock) where Data_Type = 'MPGExportReportList' ");
                oDt = oConn.GetDataTable(strSQL.ToString());
                return oDt;
            }
            catch
            {
                throw;
            }
        }
        public DataTable DB_GetBlotterCode(string SpName)
        {
            DataTable oDt = new DataTable();
            
            strSQL = new StringBuilder();
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL.AppendLine(" select *  ");
                // The procedure name is bound as a parameter, not concatenated into the SQL.
                // Callers read BPLM_ID from the first row returned.
                strSQL.AppendLine(" FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Blotter_Parent_Level_Master with (nolock) where BPLM_Primary_Exec_Code = @SpName ");
                oParams[0] = oConn.GetINParameter("@SpName", SpName, DbType.String);
                oDt = oConn.GetDataTable(strSQL.ToString(), oParams);
                return oDt;
            }
            catch
            {
                // Any failure returns the empty table created above. The caller sees zero rows and
                // skips this procedure without running it.
                return oDt;
            }
        }      


    }
}
