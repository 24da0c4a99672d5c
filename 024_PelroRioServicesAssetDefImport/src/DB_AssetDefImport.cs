/*
 * Reads and writes asset-import data in the common database through one shared accessor field. One
 * query looks up template, event and product names by code, another reads the 'Asset_Import_Web'
 * rows from Common_Data, and two stored procedures receive a whole DataTable of rows to import.
 * Every method except the common-data reader opens a new accessor into oConn, and the template
 * lookup sets it back to null when done. So the common-data reader reuses whatever accessor an
 * earlier call left behind, and creates one only after a lookup or on first use.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.AssetDefImport
{
    class DB_AssetDefImport
    {
        /// <summary>
        /// Set only by the one-argument constructor, so the common-data reader's error path needs
        /// an instance built with a logger.
        /// </summary>
        Logger oLogger;
        StringBuilder strSQL;
        /// <summary>
        /// Shared by all methods, so the value each leaves here decides whether
        /// DB_Read_AssetImport_Commondata opens a new accessor.
        /// </summary>
        IFINIQDBAccess oConn;

        public DB_AssetDefImport() { }
        public DB_AssetDefImport(Logger oLogger1) { oLogger = oLogger1; }

        /// <summary>
        /// Gets the template event product name.
        /// </summary>
        /// <param name="I_Template_Code">The i template code.</param>
        /// <param name="I_Event_Code">The i event code.</param>
        /// <param name="I_Product_Code">The i product code.</param>
        /// <returns>System.Data.DataTable.</returns>
        internal DataTable GetTemplate_Event_ProductName(string I_Template_Code, string I_Event_Code, string I_Product_Code)
        {
            IDbDataParameter[] oParams;
            try
            {
                
                // The builder is a field, so calls on one instance must not overlap.
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new IDbDataParameter[3];
                oParams[0] = oConn.GetINParameter("@I_Template_Code", I_Template_Code, DbType.String);
                oParams[1] = oConn.GetINParameter("@I_Event_Code", I_Event_Code, DbType.String);
                oParams[2] = oConn.GetINParameter("@I_Product_Code", I_Product_Code, DbType.String);
                // Table names are built as "<common db name>..table", which takes the default
                // schema of that database; NOLOCK reads without shared locks and may see
                // uncommitted rows.
                strSQL.AppendLine("SELECT UCP_Reference_template,TELVODEX_Template_Name ,TELVODEX_Event_Name,Product_Name   from " + PELRORIO_DBN.Instance().CommonDBName);
                strSQL.AppendLine("..TELVODEX_template_master WITH(NOLOCK)  join "+ PELRORIO_DBN.Instance().CommonDBName + " ..TELVODEX_Template_Document_Map WITH (NOLOCK) ON TELVODEX_Template_Id = FTDP_Template_ID ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master EM WITH (NOLOCK) ON em.TELVODEX_Event_Id = FTDP_Event_ID ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + " ..Product_Class PC WITH(NOLOCK) on pc.Product_Id = FTDP_Product_ID ");
                // Inner joins mean a template, event or product code with no mapping row gives an
                // empty table, not an error.
                strSQL.AppendLine(" where TELVODEX_Template_Code =@I_Template_Code AND TELVODEX_Event_Code=@I_Event_Code AND Product_Code=@I_Product_Code ");
               
                // The finally block clears oConn after the return value is built, so the next
                // common-data read opens a fresh accessor.
                return oConn.GetDataTable(strSQL.ToString(), oParams);
            }
            catch (Exception oEx) { throw oEx;}
            finally {oConn = null; strSQL = null; oParams = null; }
        }

        /// <summary>
        /// Reads the asset import common data.
        /// </summary>
        /// <returns>System.Data.DataTable.</returns>
        internal DataTable DB_Read_AssetImport_Commondata()
        {
            StringBuilder strBuild = new StringBuilder();
            try
            {
                // Reuses the accessor left open by an earlier Call_SP or Call_SP_AssetImport on
                // this instance.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strBuild.Append("SELECT Data_Type ,Data_Value");
                strBuild.AppendLine(" From");
                strBuild.Append(" " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD WITH (NOLOCK)");
                strBuild.AppendLine("Where  ");
                // Only the rows of this one Data_Type come back, as type/value pairs.
                strBuild.AppendLine("CD.Data_Type = 'Asset_Import_Web'");

                return oConn.GetDataTable(strBuild.ToString());
            }
            catch (Exception oEx)
            {
                // Rolls back any open transaction on the shared accessor before the error is
                // logged and rethrown wrapped in PelroRioServiceException.
                oConn.RollBackTransaction(true);
                oLogger.LogDebugMessage("DB_Read_AssetImport_Commondata Error : " + oEx.GetBaseException().ToString());
                oLogger.LogDebugMessage("DB_Read_AssetImport_Commondata Stack : " + oEx.StackTrace);
                throw new PelroRioServiceException(oEx);
            }
        }


        /// <summary>
        /// Calls the sp.
        /// </summary>
        /// <param name="dt_Body">The dt_ body.</param>
        /// <param name="UserID">The user identifier.</param>
        /// <returns>returns bool</returns>
        internal bool Call_SP(DataTable dt_Body, string UserID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = new IDbDataParameter[2];

                // A DataTable passed to SqlParameter is sent as a table-valued parameter, so its
                // columns must match the table type the procedure declares.
                oParams[0] = new SqlParameter("@UDT_AssetDef", dt_Body);
                oParams[1] = new SqlParameter("@LoginUser", UserID);

                // The result is whatever success flag the accessor returns for USP_AssetImport;
                // failures that throw are rethrown to the caller.
                if (oConn.ExecuteStoredProc("USP_AssetImport", oParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception oEx) { throw oEx; }
        }


        /// <summary>
        /// Calls the sp asset import.
        /// </summary>
        /// <param name="dt_Body">The dt_ body.</param>
        /// <returns>returns bool</returns>
        internal bool Call_SP_AssetImport(DataTable dt_Body)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                // The whole table goes as one table-valued parameter with no user argument, unlike
                // Call_SP.
                oParams[0] = new SqlParameter("@UDT", dt_Body);
              
                if (oConn.ExecuteStoredProc("USPAssetImport_withUDT", oParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception oEx) { throw oEx; }
        }
    }
}
