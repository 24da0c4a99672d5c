/*
 * Reads and writes the mappings between logins and dealers in the database. The two read methods
 * build SQL text with a single entity-id parameter and return a DataTable. Map and unmap turn the
 * DTO array into a DataTable and send it as one table-valued parameter to a stored procedure
 * inside a transaction. They commit when the procedure reports success and roll back otherwise.
 * The duplicate check sends the same table and reads two output parameters. All methods share the
 * lazily created accessor field oConn; only map, unmap and the duplicate check reset it to null
 * afterwards.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.LoginDealerMapping.DataContarct;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;


namespace PelroRio.Services.LoginDealerMapping.DB_Provider
{
    /// <summary>
    /// Each method opens an accessor only when oConn is null, so a call reuses any accessor a
    /// previous call on the same instance left behind.
    /// </summary>
    sealed class DB_LoginDealerMapping
    {
        /// <summary>
        /// Set on first use by any method. The map, unmap and duplicate-check methods clear it in
        /// finally; the two read methods leave it set.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Returns the view rows for one entity, sorted by dealer name, as a DataTable for the
        /// service layer to convert into DTOs.
        /// </summary>
        internal DataTable DB_GetLoginDealerMappingDetails(int EntityID)
        {
            IDbDataParameter[] p = null;
            StringBuilder query = null;
            try
            {
                query = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                p = new IDbDataParameter[1];
                // The int is bound as a string parameter, so entity 42 is sent as "42"; Trim has
                // nothing to remove from an int's text.
                p[0] = oConn.GetINParameter("@EntityID", EntityID.ToString().Trim(), DbType.String);

                // The database name is spliced into the SQL text because object names cannot be
                // parameters. Whatever DB_Com_Methods.WNLC() returns follows the view name, before
                // the WHERE line.
                query.AppendLine(" select * from " + PELRORIO_DBN.Instance().DefinitionDBName + "..[VW_GetLoginDealerMappingDetails] ").Append(DB_Com_Methods.WNLC()); ;
                query.AppendLine(" Where Entity_ID = @EntityID ORDER BY DealerName ");

                return oConn.GetDataTable(query.ToString(), p);
            }
            catch (Exception ex)
            {
                // GetBaseException yields the innermost error, so the message reads "Error while :
                // <method> : <root cause>" and the original exception stays attached as inner.
                throw new Exception("Error while : DB_GetLoginDealerMappingDetails : " + ex.GetBaseException().Message, ex);
            }
        }

        /// <summary>
        /// Returns true after a successful procedure call and commit, and false after a rollback
        /// when the procedure reports failure. Any exception is rethrown after a rollback.
        /// </summary>
        internal bool DB_MapLoginDealerMapping(LoginDealerMapping_DTO[] objLoginDealerMapping_DTO)
        {
            bool oResult = false;
            IDbDataParameter[] p = null;
            DataTable oDT_LoginDealerMapping = null;
            try
            {
                // The whole batch becomes one DataTable, so every row reaches the database in a
                // single parameter.
                oDT_LoginDealerMapping = objLoginDealerMapping_DTO.ToDataTable<LoginDealerMapping_DTO>();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Starting the transaction before the procedure call means the whole batch is
                // committed or rolled back as one unit.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                p = new IDbDataParameter[1];
                // ADO.NET sends a SqlParameter holding a DataTable as a table-valued parameter;
                // the name must match the procedure's parameter.
                p[0] = new SqlParameter("@UDT_LoginDealerMapping", oDT_LoginDealerMapping);

                if (oConn.ExecuteStoredProc("usp_Map_LoginDealerMapping", p))
                    oResult = true;
                else
                    oResult = false;

                // The procedure's bool result alone decides between commit and rollback.
                if (oResult)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Rolls back before rethrowing so a failed call does not leave the transaction
                // open.
                oConn.RollBackTransaction(true);
                throw new Exception("Error while : DB_MapLoginDealerMapping : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                // Clearing the field makes the next call obtain a new accessor instead of reusing
                // one whose transaction has ended.
                oConn = null;
            }
        }

        /// <summary>
        /// Follows DB_MapLoginDealerMapping step for step, with only the stored procedure name
        /// differing, so a change to one usually belongs in both.
        /// </summary>
        internal bool DB_UnmapLoginDealerMapping(LoginDealerMapping_DTO[] objLoginDealerMapping_DTO)
        {
            bool oResult = false;
            IDbDataParameter[] p = null;
            DataTable oDT_LoginDealerMapping = null;
            try
            {
                oDT_LoginDealerMapping = objLoginDealerMapping_DTO.ToDataTable<LoginDealerMapping_DTO>();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                oConn.BeginTransaction(OnErrorAction.RollBack);

                p = new IDbDataParameter[1];
                p[0] = new SqlParameter("@UDT_LoginDealerMapping", oDT_LoginDealerMapping);

                if (oConn.ExecuteStoredProc("usp_Unmap_LoginDealerMapping", p))
                    oResult = true;
                else
                    oResult = false;

                if (oResult)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw new Exception("Error while : DB_UnmapLoginDealerMapping : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// There are three outcomes. Duplicates found gives IsDuplicated true with the procedure's
        /// message. None found gives false with an empty message. If the procedure reports failure,
        /// IsDuplicated keeps its default false and ErrorMessage holds a generic text.
        /// </summary>
        internal DuplicationCheckResponse DB_ChkDuplicateLoginDealerMapping(LoginDealerMapping_DTO[] objLoginDealerMapping_DTO)
        {
            IDbDataParameter[] p = null;
            DataTable oDT_LoginDealerMapping = null;
            DuplicationCheckResponse resp = new DuplicationCheckResponse();
            try
            {
                oDT_LoginDealerMapping = objLoginDealerMapping_DTO.ToDataTable<LoginDealerMapping_DTO>();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                p = new IDbDataParameter[3];
                p[0] = new SqlParameter("@UDT_LoginDealerMapping", oDT_LoginDealerMapping);
                // Two output parameters, a boolean flag and a message of size 500, are read back
                // from p[1] and p[2] after the call.
                p[1] = oConn.GetOUTParameter("@IsDuplicated", 1, DbType.Boolean);
                p[2] = oConn.GetOUTParameter("@DupMsg", 500, DbType.String);

                if (oConn.ExecuteStoredProc("usp_ChkDuplicateLoginDealerMapping", p))
                {
                    if (Convert.ToBoolean(p[1].Value))
                    {
                        resp.IsDuplicated = true;
                        resp.ErrorMessage = p[2].Value.ToString();
                    }
                    else
                    {
                        resp.IsDuplicated = false;
                        resp.ErrorMessage = "";
                    }
                }
                else
                    resp.ErrorMessage = "Error while duplication check";

                return resp;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_ChkDuplicateLoginDealerMapping : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }


        /// <summary>
        /// Lists the entity's login ids whose user has the role 'Application', ordered by L_Id. It
        /// asks for an accessor on the common database, not the definition database the other
        /// methods use.
        /// </summary>
        internal DataTable DB_GetLogins(int EntityID)
        {
            IDbDataParameter[] p;
            StringBuilder query = null;
            try
            {
                query = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                p = new IDbDataParameter[1];
                query.AppendLine(" select L_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..[Login] ").Append(DB_Com_Methods.WNLC());
                // The subquery limits the result to logins whose U_ID belongs to an 'Application'
                // user. WITH(NOLOCK) reads USERS without waiting on locks, so uncommitted rows can
                // appear.
                query.AppendLine(" Where Login_Entity_Id = @EntityID AND U_ID IN (SELECT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..USERS WITH(NOLOCK) WHERE ROLE='Application') ORDER BY L_Id ");
                p[0] = oConn.GetINParameter("@EntityID", EntityID.ToString().Trim(), DbType.String);

                return oConn.GetDataTable(query.ToString(), p);
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_GetLogins : " + ex.GetBaseException().Message, ex);
            }
        }
    }
}
