/*
 * Reads product descriptions, product codes and currency codes from the common database's
 * Product_Maintenance table. Each method builds SQL text and runs it through an accessor obtained
 * from PELRORIO_DB_FACTORY. Each query method puts a new StringBuilder and accessor into the
 * shared strSQL and oConn fields, so those fields hold only the current call's objects.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.Service.DealEntry
{
    [DataContract]
    public class DC_GetProductname
    {
        #region Product_Description
        [DataMember]
        public String Product_Description { get; set; }
        #endregion
    }

    public class DB_PelroRio_DealEntry
    {
        private StringBuilder strSQL = null;
        private IFINIQDBAccess oConn = null;

        /// <summary>
        /// Escapes text for use inside a quoted LIKE pattern. '[' is replaced first so that the
        /// brackets added later for '%' and '_' aren't escaped again. '%' and '_' are then made
        /// literal with brackets, and a single quote is doubled for the SQL literal, so FX_10%
        /// becomes FX[_]10[%]. A null value throws NullReferenceException.
        /// </summary>
        private static String ToLikeLiteral(String value)
        {
            return value.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]").Replace("'", "''");
        }
        /// <summary>
        /// Returns every Product_Description row, since there is no WHERE clause. The rows are read
        /// WITH (NOLOCK), so rows from uncommitted transactions can appear. An empty table is
        /// returned as it is, and callers decide what empty means.
        /// </summary>
        internal DataTable DB_GetProductName()
        {
            DataTable dtProductName = new DataTable();

            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("SELECT ");
                strSQL.AppendLine("  Product_Description ");
                strSQL.AppendLine("FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp.Product_Maintenance WITH (NOLOCK)");

                dtProductName = oConn.GetDataTable(strSQL.ToString());

                if (dtProductName != null)
                {
                    int iCount = dtProductName.Rows.Count;

                    return dtProductName;
                }
                else
                {
                    return dtProductName;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears both shared fields whether the query succeeded or failed.
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Finds a Product_Code whose description contains the given text anywhere, using '%…%'.
        /// The query has no ORDER BY, so when several rows match, it does not fix which one
        /// answers. A null argument fails in ToLikeLiteral and surfaces as a FaultException
        /// carrying the innermost exception's message.
        /// </summary>
        internal String DB_GetProductCode(String Product_Description)
        {
            String strMSGid = String.Empty;

            try
            {
                IDbDataParameter[] oPrms = new IDbDataParameter[1];

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("Select	Product_Code  From " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp.Product_Maintenance WHERE Product_Description like '%" + ToLikeLiteral(Product_Description) + "%'");

                oPrms[0] = oConn.GetINParameter("@Product_Description", Product_Description.ToString(), DbType.String);

                return oConn.ExecuteStringScalar(strSQL.ToString(), "");

            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                strSQL.Clear();
            }
        }
        /// <summary>
        /// Runs the same partial-match lookup as DB_GetProductCode, with the same escaping and
        /// error wrapping, but returns Currency_Code.
        /// </summary>
        internal String DB_GetCurrency(String Product_Description)
        {
            String strMSGid = String.Empty;

            try
            {
                IDbDataParameter[] oPrms = new IDbDataParameter[1];

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("Select	Currency_Code  From " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp.Product_Maintenance WHERE Product_Description like '%" + ToLikeLiteral(Product_Description) + "%'");

                oPrms[0] = oConn.GetINParameter("@Product_Description", Product_Description.ToString(), DbType.String);

                return oConn.ExecuteStringScalar(strSQL.ToString(), "");

            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                strSQL.Clear();
            }

        }
    }
}
