/*
 * Runs the SQL this service needs against the common database. It writes a newly issued token back
 * to its Interface_Auth_Param_Def row, reads a definition's scope, reads a COMMON_DATA value, and
 * reads or updates a system's InterfaceOnlineStatus row. Every method opens its own accessor from
 * the factory for DBN.CommonDBName, so no connection state is held between calls; the only field
 * is the logger. Each method brackets its work with begin and end debug markers, with the end
 * marker in finally so it is written on failure too. Any exception is rethrown unchanged, and
 * input values travel as bound parameters, with most null strings sent as empty ones.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.Authentication
{
    internal class DBAuthentication
    {
        /// <summary>
        /// Logger supplied by the caller, used for the begin/end markers and the missing-table
        /// message.
        /// </summary>
        private Logger oLogger;
        public DBAuthentication(Logger logger)
        {
            oLogger = logger;
        }

        /// <summary>
        /// Stores a new access token, refresh token, lifetime and issue time on the definition row
        /// matched by entity, auth type, scope and name, and returns the accessor's ExecuteSQL
        /// result. When the definition has no Token_Type it returns false without touching the
        /// database.
        /// </summary>
        internal Boolean UpdateNewTokenDetails(string AccessToken, string RefreshToken, int ExpirySeconds, DateTime TokenGeneratedAt, int EntityId, PelroRio.SVCLib.INTMap.AuthParamDef AuthParamDef, string Scope = "")
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The auth type is read from the definition rather than passed in, so the WHERE
                // clause targets the row that matches this definition's type and IAPD_Name.
                string sAuthType = AuthParamDef.Auth_Type;
                if (!string.IsNullOrWhiteSpace(AuthParamDef.Token_Type))
                {
                    StringBuilder sbAPPQuery = new StringBuilder();
                    IFINIQDBAccess oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    sbAPPQuery.AppendLine("UPDATE Interface_Auth_Param_Def WITH(ROWLOCK) SET IAPD_Access_Token_Updated_At = @TokenGeneratedAt ");
                    sbAPPQuery.AppendLine(", IAPD_ACCESS_TOKEN = @AccessToken, IAPD_Refresh_Token = @RefreshToken ");
                    sbAPPQuery.AppendLine(", IAPD_Token_Expiry_Seconds = @ExpirySeconds ");
                    sbAPPQuery.AppendLine("WHERE IAPD_Entity_ID = @EntityId AND IAPD_Auth_Type = @AuthType ");
                    // ISNULL turns a NULL scope column into an empty string, so the default Scope
                    // of "" matches rows whose scope was never set, and a non-empty Scope matches
                    // only that exact value.
                    sbAPPQuery.AppendLine("AND ISNULL(IAPD_SCOPE, '') = @IAPD_SCOPE ");
                    sbAPPQuery.AppendLine("AND IAPD_Name = @IAPD_Name");

                    List<IDbDataParameter> prmAPPQuery = new List<IDbDataParameter>()
                    {
                        oDBAccessor.GetINParameter("@AccessToken", AccessToken ?? string.Empty, DbType.String),
                        oDBAccessor.GetINParameter("@RefreshToken", RefreshToken ?? string.Empty, DbType.String),
                        oDBAccessor.GetDateParameter("@TokenGeneratedAt", TokenGeneratedAt),
                        oDBAccessor.GetINParameter("@AuthType", sAuthType, DbType.String),
                        oDBAccessor.GetIntParameter("@EntityId", EntityId),
                        oDBAccessor.GetINParameter("@IAPD_SCOPE", Scope, DbType.String),
                        oDBAccessor.GetIntParameter("@ExpirySeconds", ExpirySeconds),
                        oDBAccessor.GetINParameter("@IAPD_Name", AuthParamDef.Name, DbType.String)
                    };
                    return oDBAccessor.ExecuteSQL(sbAPPQuery.ToString(), prmAPPQuery.ToArray());
                }
                return false;
            }
            catch (Exception)
            {
                // Rethrows unchanged and keeps the original stack trace; the finally block still
                // writes the end marker.
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Looks up the scope configured for one definition name and auth type, the kind of value
        /// UpdateNewTokenDetails takes as Scope; null inputs are sent as empty strings.
        /// </summary>
        internal string DB_GetIAPDScope(string IAPD_Name, string IAP_Auth_Type)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                StringBuilder sbAPPQuery = new StringBuilder();
                IFINIQDBAccess oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbAPPQuery.AppendLine("SELECT IAPD_SCOPE FROM INTERFACE_AUTH_PARAM_DEF WITH(NOLOCK) WHERE IAPD_NAME = @IAPD_NAME");
                sbAPPQuery.AppendLine(" AND IAPD_AUTH_TYPE = @IAPD_AUTH_TYPE");
                List<IDbDataParameter> prmAPPQuery = new List<IDbDataParameter>()
                {
                oDBAccessor.GetINParameter("@IAPD_NAME", IAPD_Name ?? string.Empty, DbType.String),
                oDBAccessor.GetINParameter("@IAPD_AUTH_TYPE", IAP_Auth_Type ?? string.Empty, DbType.String)
                };
                return oDBAccessor.ExecuteStringScalar(sbAPPQuery.ToString(), prmAPPQuery.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Reads the DATA_VALUE stored under one DATA_TYPE key in COMMON_DATA and returns it as a
        /// string.
        /// </summary>
        internal string DB_GetCommonData(string Data_Type)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                StringBuilder sbAPPQuery = new StringBuilder();
                IFINIQDBAccess oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbAPPQuery.AppendLine("SELECT DATA_VALUE FROM COMMON_DATA WITH(NOLOCK) WHERE DATA_TYPE = @DATA_TYPE");
                List<IDbDataParameter> prmAPPQuery = new List<IDbDataParameter>()
                {
                oDBAccessor.GetINParameter("@DATA_TYPE", Data_Type ?? string.Empty, DbType.String)
                };
                return oDBAccessor.ExecuteStringScalar(sbAPPQuery.ToString(), prmAPPQuery.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Records a system's status and attempt count; the timestamp comes from the database clock
        /// through GETDATE(), and UpdatedBy is always 'SYSTEM'.
        /// </summary>
        internal Boolean UpdateSystemStatus(string Status, string SystemName, int NoOfAttempts)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                StringBuilder sbAPPQuery = new StringBuilder();
                IFINIQDBAccess oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // When the status table is absent, the update is skipped, a message is logged and
                // true is returned, so callers carry on as if the write succeeded.
                if (oDBAccessor.IsTableExists("InterfaceOnlineStatus"))
                {
                    sbAPPQuery.AppendLine("UPDATE InterfaceOnlineStatus WITH(ROWLOCK) SET Status = @Status ");
                    sbAPPQuery.AppendLine(", UpdatedAt = GETDATE(), UpdatedBy = 'SYSTEM', NoOfAttempts = @NoOfAttempts ");
                    sbAPPQuery.AppendLine("WHERE SystemName = @SystemName ");
                    List<IDbDataParameter> prmAPPQuery = new List<IDbDataParameter>()
                    {
                        oDBAccessor.GetINParameter("@Status", Status ?? string.Empty, DbType.String),
                        oDBAccessor.GetINParameter("@SystemName", SystemName ?? string.Empty, DbType.String),
                        oDBAccessor.GetIntParameter("@NoOfAttempts", NoOfAttempts)
                    };
                    return oDBAccessor.ExecuteSQL(sbAPPQuery.ToString(), prmAPPQuery.ToArray());
                }
                else
                {
                    oLogger.LogInformationMessage("InterfaceOnlineStatus table does not exist.");
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns the stored attempt count as a string, which callers must parse before doing
        /// arithmetic; this is the same column UpdateSystemStatus writes.
        /// </summary>
        internal string DB_GetNoOfAttempts(string SystemName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                StringBuilder sbAPPQuery = new StringBuilder();
                IFINIQDBAccess oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbAPPQuery.AppendLine("SELECT NoOfAttempts FROM InterfaceOnlineStatus WITH(NOLOCK) WHERE SystemName = @SystemName");
                List<IDbDataParameter> prmAPPQuery = new List<IDbDataParameter>()
                {
                oDBAccessor.GetINParameter("@SystemName", SystemName ?? string.Empty, DbType.String)
                };
                return oDBAccessor.ExecuteStringScalar(sbAPPQuery.ToString(), prmAPPQuery.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }

}
