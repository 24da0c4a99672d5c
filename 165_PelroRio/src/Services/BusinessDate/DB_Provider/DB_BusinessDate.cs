/*
 * Builds and runs SQL against the common database for the business-date service. It reads an
 * entity's PELRORIO_TRADE_DATE rows, counts those rows updated on the current server date, and
 * sets Next_Local_Rollover_Date in Entity_Timezone_Master. Each method creates an accessor from
 * PELRORIO_DB_FACTORY when oConn is null and clears oConn and SQL in finally, so every call builds
 * a new query and gets a new accessor.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;

namespace PelroRio.Services.BusinessDate.DB_Provider
{
    class DB_BusinessDate
    {
        /// <summary>
        /// Query text for the current call; each method replaces it on entry and sets it to null on
        /// exit.
        /// </summary>
        StringBuilder SQL;

        /// <summary>
        /// Accessor for the current call only; finally always resets it, so the null check at the
        /// start of each method always creates a new one.
        /// </summary>
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Returns every PELRORIO_TRADE_DATE column listed for rows whose FTD_Entity_ID equals
        /// EntityID.
        /// </summary>
        internal DataTable GetBusinessDate(Int64 EntityID)
        {
            IDbDataParameter[] paramSel = new IDbDataParameter[1];
            SQL = new StringBuilder();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }               

                SQL.AppendLine(" SELECT FTD_ID, FTD_Product_ID, FTD_Entity_ID, FTD_Sub_Entity_ID, FTD_UnverifiedTransaction_Date, FTD_Transaction_Date, FTD_Previous_Date, FTD_Remark, FTD_Verified_Remark, FTD_ActiveYN, FTD_VerifiedYN, FTD_Created_By, FTD_Created_At, FTD_Updated_By, FTD_Updated_At, FTD_Verified_By, FTD_Verified_At");
                // The table is qualified as database name plus ".." plus table name, and the WNLC
                // text goes directly after the table name.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PELRORIO_TRADE_DATE").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE FTD_Entity_ID=@EntityID");


                // The numeric entity id is bound as a string parameter, leaving the conversion to
                // the database.
                paramSel[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), paramSel);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Counts the entity's trade-date rows whose FTD_Updated_At falls on the same calendar day
        /// as the server's GETDATE(), returning the count as a string such as "2".
        /// </summary>
        internal string GetBusinesDateLogCount(Int64 EntityID)
        {
            IDbDataParameter[] paramSel = new IDbDataParameter[1];
            SQL = new StringBuilder();
            DataTable oDataTable = null;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" SELECT COUNT(FTD_ID) as Count ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PELRORIO_TRADE_DATE ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE FTD_Entity_ID=@EntityID");
                // DATEDIFF(day, ...) = 0 means the two values share a calendar date, so a row
                // updated at 23:59 yesterday is excluded even if it was only minutes ago.
                SQL.AppendLine(" AND DATEDIFF(day, FTD_Updated_At, GETDATE()) = 0");

                paramSel[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);

                oDataTable = oConn.GetDataTable(SQL.ToString(), paramSel);

                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        // An aggregate without GROUP BY returns one row, so a count of zero comes
                        // back as "0"; null is returned only when no table or no row comes back.
                        return oDataTable.Rows[0][0].ToString();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
               
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Writes NextLocalRollOverDate, as given, into Next_Local_Rollover_Date for the entity and
        /// returns the accessor's ExecuteSQL result.
        /// </summary>
        internal bool UpdateNextLocalRollOverDate(Int64 EntityID, string NextLocalRollOverDate)
        {
            IDbDataParameter[] paramSel = new IDbDataParameter[2];
            SQL = new StringBuilder();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Timezone_Master ");
                SQL.AppendLine(" SET ");
                SQL.AppendLine(" Next_Local_Rollover_Date= @NextLocalRollOverDate");
                SQL.AppendLine(" WHERE FTD_Entity_ID=@EntityID");

                paramSel[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                paramSel[1] = oConn.GetINParameter("@NextLocalRollOverDate", NextLocalRollOverDate, DbType.String);

                return oConn.ExecuteSQL(SQL.ToString(), paramSel);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

       

    }
}
