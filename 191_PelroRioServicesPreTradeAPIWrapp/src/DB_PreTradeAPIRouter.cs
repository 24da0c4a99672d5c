/*
 * Wraps three database operations in one class whose only state is the logger.
 * DB_ExecuteStoredProc picks an accessor by database name, builds a fixed set of sixteen string
 * parameters from a PreTradeRequestParams and the request, response, URL and token values, and
 * runs the named procedure. DB_UpdateConnectivityStatus passes upper-cased name and on/off values
 * to a fixed procedure on the common database. DB_CheckInterfaceSystemStatus reads a system's
 * status from INTERFACEONLINESTATUS with a direct query. Each method builds its own accessor from
 * the factory, so the calls need no particular order, and each rethrows any failure to its caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.PreTradeAPIWrapper
{
   public class DB_PreTradeAPIRouter
   {       
        /// <summary>
        /// The constructor stores this without a check, so a null logger makes each method fail at
        /// its first log call inside the try, and that exception is rethrown.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger;
        const string CONST_FILEGENERATED = "FILEGENERATED";
        const string CONST_FILEEXPORT = "FILEEXPORT";
        const string CONST_FILEEXPORTFAILED = "FILEEXPORTFAILED";
        const string CONST_TRI_STATE = "TRI-STATE";
        const string CONST_DELETE = "DELETE";

            public DB_PreTradeAPIRouter(PelroRio.NDLib.Core.Com.Logger logger)
            {
                oLogger = logger;
            }

        
        //Execute Stored Procedure
        internal bool DB_ExecuteStoredProc(string strFunctionName,string strDBName, string ResponseJSON, PreTradeRequestParams oPreTradeRequestParams, string RequestJSON, string APIURL, string TokenId)
        {
            // The result is the accessor's ExecuteStoredProc return value, unchanged, and the
            // procedure name comes from the caller. A null oPreTradeRequestParams or strDBName, or
            // a failing procedure, comes back as a rethrown exception, and this method logs no
            // error for it.
            try
            {
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName));
                oLogger.LogInformationMessage("Control is in the function DB_ExecuteStoredProc ");
                oLogger.LogInformationMessage("DBName is " + strDBName);


                // Matching ignores case, and "PELRORIO COMMON" needs its space. Any name not
                // listed, such as "RATES2", falls to the common database. A null name throws
                // before any accessor is picked.
                switch (strDBName.ToUpper())
                {
                    case "COLLATERAL":
                        sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CollateralDBName));
                        break;
                    case "CUSTOMER":
                        sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CustomerDbName));
                        break;
                    case "DCD":
                        sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName));
                        break;
                    case "DEFINITION":
                        sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName));
                        break;
                    case "DOCGEN":
                        sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DOCGenDBName));
                        break;
                    case "PELRORIO COMMON":
                        sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName));
                        break;
                    case "RATES":
                        sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName));
                        break;
                    default:
                        sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName));
                        break;
                }
                

                // The parameter names are fixed, so the procedure must declare all sixteen. Null
                // LoginID and RequestJSON are sent as empty strings, while ResponseJSON, APIURL
                // and TokenId go as given. EntityID is turned into a string, so 42 is sent as
                // "42". UCPReferenceTemplate, ButtonId and MISC1 to MISC5 are always empty, and
                // the request's own TokenID, UCPReferenceTemplateCode and ButtonID are not read.
                List<IDbDataParameter> inParameters = new List<IDbDataParameter>
                {
                    sqlBuilder.GetINParameter("@ProductCode", oPreTradeRequestParams.ProductCode, DbType.String),
                    sqlBuilder.GetINParameter("@TemplateCode", oPreTradeRequestParams.TemplateCode, DbType.String),
                    sqlBuilder.GetINParameter("@EventCode", oPreTradeRequestParams.RequestEventCode, DbType.String),
                    sqlBuilder.GetINParameter("@EntityId", oPreTradeRequestParams.EntityID.ToString(), DbType.String),
                    sqlBuilder.GetINParameter("@UCPReferenceTemplate", "", DbType.String),
                    sqlBuilder.GetINParameter("@LoginId", string.IsNullOrEmpty(oPreTradeRequestParams.LoginID)? string.Empty : oPreTradeRequestParams.LoginID , DbType.String),
                    sqlBuilder.GetINParameter("@TokenId", TokenId, DbType.String),
                    sqlBuilder.GetINParameter("@ButtonId", "", DbType.String),
                    sqlBuilder.GetINParameter("@ResponseJSON", ResponseJSON, DbType.String),
                    sqlBuilder.GetINParameter("@RequestJSON", string.IsNullOrEmpty(RequestJSON) ? "" : RequestJSON, DbType.String),
                    sqlBuilder.GetINParameter("@APIURL", APIURL, DbType.String),
                    sqlBuilder.GetINParameter("@MISC1", "", DbType.String),
                    sqlBuilder.GetINParameter("@MISC2", "", DbType.String),
                    sqlBuilder.GetINParameter("@MISC3", "", DbType.String),
                    sqlBuilder.GetINParameter("@MISC4", "", DbType.String),
                    sqlBuilder.GetINParameter("@MISC5", "", DbType.String)
                };

                oLogger.LogInformationMessage("Executing the SP " + strFunctionName);
                return sqlBuilder.ExecuteStoredProc(strFunctionName, inParameters.ToArray());

                }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Update the connectivity status
        public bool DB_UpdateConnectivityStatus(string AuthName, string OnOffStatus)
        {
            StringBuilder sbSQL = null;
       
            // Both arguments are upper-cased, so ("abc", "on") reaches
            // USP_Check_ExternalSystemConnectivity as @OnOffStatus "ON" and @AuthName "ABC". A
            // null argument throws here and is logged as an error, then rethrown. The procedure's
            // bool result is returned as it is.
            try
            {
                oLogger.LogInformationMessage("Control is in the function DB_UpdateConnectivityStatus");

                PelroRio.SVCLib.Core.DB.IFINIQDBAccess sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName));
                sbSQL = new StringBuilder();
                            
                oLogger.LogInformationMessage("SQL string is " + sbSQL.ToString());

                List<IDbDataParameter> inParameters = new List<IDbDataParameter>
                {
                    sqlBuilder.GetINParameter("@OnOffStatus", OnOffStatus.ToUpper(), DbType.String),
                    sqlBuilder.GetINParameter("@AuthName", AuthName.ToUpper(), DbType.String)
                };

                return sqlBuilder.ExecuteStoredProc("USP_Check_ExternalSystemConnectivity", inParameters.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in DB_UpdateConnectivityStatus");
                throw ex;
            }

        }

        //Check the connectivity status of the interface system
        internal bool DB_CheckInterfaceSystemStatus(string AuthName)
        {      
            try
            {
                oLogger.LogInformationMessage("Control is in the function DB_CheckInterfaceSystemStatus");

                StringBuilder sbSQL = new StringBuilder();

                // NOLOCK reads without taking shared locks, so a status change that is not yet
                // committed can be seen.
                sbSQL.AppendLine("SELECT STATUS FROM INTERFACEONLINESTATUS WITH(NOLOCK) WHERE SYSTEMNAME = @SystemName");
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess sqlBuilder = (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName));
                // AuthName is passed as given here, not upper-cased as in
                // DB_UpdateConnectivityStatus.
                string strstatus = sqlBuilder.ExecuteStringScalar(sbSQL.ToString(), new IDbDataParameter[] { sqlBuilder.GetINParameter("@SystemName", AuthName, DbType.String) }, string.Empty);

                // Only a null or empty status, or "OFF" in any case, counts as offline. "off"
                // gives false, while "ON", "DOWN" or "OFF " with a trailing space all give true.
                return (string.IsNullOrEmpty(strstatus) || strstatus.ToUpper() == "OFF") ? false: true;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in DB_CheckInterfaceSystemStatus");
                throw ex;
            }
        }



   }

}
