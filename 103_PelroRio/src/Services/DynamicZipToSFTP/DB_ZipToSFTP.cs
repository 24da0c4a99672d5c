/*
 * Returns the document rows for one note master id by calling the table-valued function
 * UDF_GetDocumentDetails_ForZip in the common database. Each call creates a new accessor and SQL
 * builder, and clears both fields in finally so neither outlives the call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.DynamicZipToSFTP
{
    /// <summary>
    /// Methods for ZipToSftp functionality
    /// </summary>
    internal class DB_ZipToSFTP
    {
        #region Variables

        StringBuilder strSQL;
        IFINIQDBAccess oConn;
        Logger oLogger;

        #endregion

        #region Constructors

        public DB_ZipToSFTP(Logger logger)
        {
            oLogger = logger;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Gets Document Details
        /// </summary>
        public DataTable DB_GetDocumentDetails_ByDealId(string noteMasterId)
        {
            DataTable dtFileDetails = new DataTable();
            try
            {
                // The accessor is opened on the database named by DBN.DCDDBName, while the
                // function name is qualified with the configured common database name.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                // The id is sent as a string parameter rather than written into the SQL text; only
                // the configured database name is spliced between the brackets.
                lstParameters.Add(oConn.GetINParameter("@NoteMasterId", noteMasterId, System.Data.DbType.String));
                strSQL.Append(" SELECT * FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("].[DBO].[UDF_GetDocumentDetails_ForZip](@NoteMasterId)");
                return oConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion
    }
}
