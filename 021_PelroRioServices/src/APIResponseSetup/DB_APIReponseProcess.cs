/*
 * Reads API response setup rows and runs database functions or stored procedures against a
 * database picked by a name string. Each method gets a fresh accessor from PELRORIO_DB_FACTORY,
 * builds its SQL text or parameters, and returns what the accessor gives back. The shared oConn
 * field is cleared in every finally block, and strSQL is cleared wherever it was used, so nothing
 * carries over between calls. Function and type names that are spliced into SQL text go through
 * QuoteSqlName first, while values travel as parameters. Failures are logged, using the inner
 * exception when one exists, and rethrown as a plain Exception that carries only the message.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;



namespace PelroRio.Services.APIResponseSetup
{
    internal class DB_APIReponseProcess
    {
        /// <summary>
        /// Scratch buffer for the SQL text of the current call; it is reassigned at the start of
        /// each method that builds SQL and set to null afterwards.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for whichever database the current call targets; it only has a value inside a
        /// method body, since every finally block sets it to null.
        /// </summary>
        IFINIQDBAccess oConn;
        PelroRio.NDLib.Core.Com.Logger oLogger;
        /// <summary>
        /// Only stores the logger and touches no database. A null logger would only show up inside
        /// a catch block, where calling LogErrorMessage on it would throw.
        /// </summary>
        public DB_APIReponseProcess(PelroRio.NDLib.Core.Com.Logger oLogger1)
        {
            oLogger = oLogger1;

        }

        /// <summary>
        /// Queries the common database's API_Response_Setup table for rows matching all four keys.
        /// The conditions are ANDed, so a row comes back only when the event code, product,
        /// template and entity all match.
        /// </summary>
        internal DataTable DB_Get_APIResponseFromEventCode(string EventCode,int TemplateID, int ProductID, int EntityID)
        {
            strSQL = new StringBuilder();
            try
            {
                IDbDataParameter[] _params = new IDbDataParameter[4];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT * FROM ");
                // The table is prefixed with the common database name, giving
                // <CommonDBName>..API_Response_Setup, where the double dot means the default
                // schema. NOLOCK reads without shared locks, so uncommitted rows can appear in the
                // result.
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..API_Response_Setup WITH(NOLOCK)");
                strSQL.AppendLine(" WHERE API_Event_Code = @EventCode");
                strSQL.AppendLine(" AND  API_Product_ID = @ProductID ");
                strSQL.AppendLine(" AND  API_Template_ID = @TemplateID");
                strSQL.AppendLine(" AND  API_Entity_ID =  @EntityID");
                // A null EventCode throws on ToString here and ends up in the catch block. The
                // integer keys are sent as DbType.String, so an ID of 7 goes out as '7' and any
                // conversion is left to the server.
                _params[0] = oConn.GetINParameter("@EventCode", EventCode.ToString(), System.Data.DbType.String);
                _params[1] = oConn.GetINParameter("@ProductID", ProductID.ToString(), System.Data.DbType.String);
                _params[2] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), System.Data.DbType.String);
                _params[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), _params);
            }
            catch (Exception Ex)
            {
                // The log gets the full text of the inner exception, or of the caught one if there
                // is none. The rethrown Exception keeps only the outer message, so callers lose
                // the original type and stack trace.
                oLogger.LogErrorMessage("Error in function 'DB_Get_APIResponseFromEventCode' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Calls a database function in the chosen database, passing the whole DataTable as one
        /// table-valued argument, and returns the function's value as a DataTable.
        /// </summary>
        internal DataTable DB_ExecuteFunction(string strFunctionName, string strDBName, System.Data.DataTable dtGenericAPIResponse)
        {

            IDbDataParameter[] _params = new IDbDataParameter[1];
            try
            {
           
                strSQL = new StringBuilder();
                // Names match exactly and case-sensitively. Anything else, including null or
                // "Rates", falls through to the common database.
                switch (strDBName)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;

                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;

                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;

                    case "PELRORIO COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;

                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;

                    default:
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                }
                // A DataTable in a SqlParameter with TypeName set is sent as a table-valued
                // parameter, so its columns must line up with the dbo.UDT_APIResponse table type.
                SqlParameter prmUDT = new SqlParameter("@dtGenericAPIResponse", dtGenericAPIResponse);
                prmUDT.TypeName = "dbo.UDT_APIResponse";

                _params[0] = prmUDT;
                // The function name is bracket-quoted and placed after dbo., so "fn_Resp" yields
                // select dbo.[fn_Resp](@dtGenericAPIResponse).
                strSQL.Append(" select dbo.").Append(QuoteSqlName(strFunctionName)).AppendLine("(@dtGenericAPIResponse)");
                return oConn.GetDataTable(strSQL.ToString(), _params);
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ExecuteFunction' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }



        /// <summary>
        /// Declares a variable of the named table type and selects from it, which returns an empty
        /// DataTable whose columns match that type. The same table is also written to o_dt, so
        /// callers receive it both ways.
        /// </summary>
        internal DataTable DB_GetUDTSchema(string I_sUDTName, ref DataTable o_dt)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // A type name can't be a parameter in DECLARE, so it is spliced in after
                // bracket-quoting: "dbo.UDT_APIResponse" becomes [dbo].[UDT_APIResponse].
                strSQL.AppendLine("DECLARE @udt AS " + QuoteSqlName(I_sUDTName));
                strSQL.AppendLine(" SELECT * FROM  @udt");
                o_dt = oConn.GetDataTable(strSQL.ToString());
                return o_dt;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUDTSchema' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Uses the same database choice and table-valued argument as DB_ExecuteFunction, but runs
        /// strFunctionName as a stored procedure and returns its result set. The name goes to the
        /// accessor as given, without QuoteSqlName.
        /// </summary>
        internal DataTable DB_ExecuteStoredProc(string strFunctionName, string strDBName, DataTable dtGenericAPIResponse)
        {

            IDbDataParameter[] _params1 = new IDbDataParameter[1];
            try
            {
                switch (strDBName)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;

                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;

                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;

                    case "PELRORIO COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;

                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;

                    default:
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                }
                SqlParameter prmUDT = new SqlParameter("@dtGenericAPIResponse", dtGenericAPIResponse);
                prmUDT.TypeName = "dbo.UDT_APIResponse";

                _params1[0] = prmUDT;
                return oConn.GetDataTableFromStProc(strFunctionName, _params1);
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ExecuteStoredProc' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                // Only oConn is reset here because this method never uses strSQL.
                oConn = null;
            }
        }


        internal bool TestDB_ExecuteStoredProc(string strFunctionName, string strDBName,string JSON_Input )
        {

            IDbDataParameter[] _params1 = new IDbDataParameter[1];
            try
            {
             
                switch (strDBName)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;

                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;

                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;

                    case "PELRORIO COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;

                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;

                    default:
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                }
               
                _params1[0] = oConn.GetINParameter("@JSONString", JSON_Input, System.Data.DbType.String);
                return oConn.ExecuteStoredProc(strFunctionName,_params1);
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'TestDB_ExecuteStoredProc' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Bracket-quotes each dot-separated part of a name: the part is trimmed, leading [ and
        /// trailing ] characters are removed, and any ] left inside is doubled. For example, "
        /// [a]b] " trims to "[a]b]", becomes "a]b", then "a]]b", and returns "[a]]b]". Null or
        /// empty input comes back unchanged.
        /// </summary>
        private static string QuoteSqlName(string strName)
        {
            if (string.IsNullOrEmpty(strName))
                return strName;
            string[] parts = strName.Split('.');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = "[" + parts[i].Trim().TrimStart('[').TrimEnd(']').Replace("]", "]]") + "]";
            return string.Join(".", parts);
        }
    }
}
