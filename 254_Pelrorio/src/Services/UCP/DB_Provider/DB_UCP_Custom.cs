/*
 * Looks up the active entities a user belongs to. It joins the entity member map to the entity
 * master in the common database, keeps member type 'L' rows for the given user, and returns
 * distinct entity id and name pairs sorted by name.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.UCP.DataContract;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.UCP.DB_Provider
{
    internal class DB_UCP_Custom
    {
        StringBuilder SQLData;
        IFINIQDBAccess oConn;
        internal DataTable DB_GetEntity(string StrUserID)
        {
            SQLData = new StringBuilder();
            oConn = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("SELECT DISTINCT EMM.Entity_ID,EM.Entity_Name FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map EMM ");
                SQLData.AppendLine(DB_Com_Methods.WNLC()).Append(", ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ").Append(DB_Com_Methods.WNLC());
                SQLData.Append(" WHERE EMM.Member_Type = 'L' AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' AND Member_ID=@StrUserID ORDER BY EM.Entity_Name");
                // A null user id is sent as an empty-string parameter, so the query still runs.
                return oConn.GetDataTable(SQLData.ToString(), new IDbDataParameter[] { new SqlParameter("@StrUserID", StrUserID ?? string.Empty) });
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Both fields are cleared after every call, so an instance holds no builder or
                // accessor between calls.
                oConn = null;
                SQLData = null;
            }

        }
    }
}
