/*
 * Runs a like-style share search through a stored procedure in the common database, returning the
 * rows as a DataTable, or null when the call throws.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlTypes;
namespace PelroRio.DB_Provider.ShareSearchEngine
{
    class DB_ShareSearch
    {
        StringBuilder SQL;
        /// <summary>
        /// Set anew on each call and cleared in the finally block, so it holds nothing between
        /// calls.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Gets share details based on like search
        /// </summary>
         public DataTable Db_Get_Share_Details_Like(string I_MarketType,string I_exchange, string I_sLike,string I_ShareVAl,int I_entityID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] Method_parms = new IDbDataParameter[5];
            try
            {
                Method_parms[0] = oConn.GetINParameter("@AssetType", I_MarketType, DbType.String);
                Method_parms[1] = oConn.GetINParameter("@SearchAsset", I_sLike, DbType.String);
                Method_parms[2] = oConn.GetINParameter("@EntityID", I_entityID.ToString(), DbType.Int64);
                // Only market type, search text and entity id are bound here.
                return oConn.GetDataTableFromStProc("Get_RIC_Code_FromType", Method_parms);

            }
            catch (Exception)
            {
                // Errors while binding or running the procedure become null, but getting the
                // accessor happens before the try and still throws.
                return null;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
