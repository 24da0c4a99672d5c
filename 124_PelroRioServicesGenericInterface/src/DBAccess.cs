/*
 * Runs a database scalar function described by an array of name/value pairs and returns its result
 * as a string. The first element selects the target database by key in Param1 and names the
 * function in Param2. Every later element becomes a string input parameter, and its name is also
 * added to the function's argument list. The SQL builder, parameter list and connection accessor
 * are instance fields that are rebuilt during each call and cleared in finally, so every call
 * starts from fresh state.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;

namespace PelroRio.Services.GenericInterfaceCaller.V47
{
    public class DB_GenericInterfaceCaller
    {
        /// <summary>
        /// Per-call working state, recreated inside DB_ExecGenericScalarFunction and set to null
        /// again in its finally block.
        /// </summary>
        StringBuilder strSQL = new StringBuilder();
        List<IDbDataParameter> paramList = null;
        IFINIQDBAccess oConn = null;

        private readonly Logger oLogger = null;

        public DB_GenericInterfaceCaller(Logger logger)
        {
            this.oLogger = logger;
        }

        internal String DB_ExecGenericScalarFunction(DC_GenericDataContract[] ParamList )
        {
            String retVal = null;
            try
            {
                strSQL = new StringBuilder();

                // Defaults to the common database, so a database key that matches no case below
                // still leaves an accessor to run against.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                String funcParam = string.Empty;
                // Checked before any access to ParamList[0], because element 0 must carry the
                // database key and the function name.
                if (ParamList.Length == 0)
                {
                    throw new Exception("No parameters passed for database function execution."); 

                }
                // Upper-casing makes the key case-insensitive, so "rates" selects the same
                // database as "RATES"; a null Param1 throws here and is logged by the catch below.
                String dbType = ParamList[0].Param1.ToUpper();
                switch (dbType)
                {
                    case "PELRORIO_COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "COLLATERAL":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                        break;
                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;
                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;
                    case "DOCGEN":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                        break;
                    case "FINIQLOGINDB":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                        break;
                }
                paramList = new List<IDbDataParameter>();
                int paramLength = 0;
                foreach (DC_GenericDataContract param in ParamList)
                {
                    // Skips element 0, which was already consumed as the database key and function
                    // name.
                    if (paramLength == 0)
                    {
                        paramLength++; continue;
                    }
                    // Names must look like an identifier with an optional leading @, so "@Tenor"
                    // passes and "a b" is rejected; a null or empty name skips this check.
                    if (!string.IsNullOrEmpty(param.Param1) && !Regex.IsMatch(param.Param1, @"^@?[A-Za-z_][A-Za-z0-9_]*$"))
                    {
                        throw new Exception("Invalid parameter name for database function execution.");
                    }
                    paramList.Add(oConn.GetINParameter(param.Param1,param.Param2,DbType.String));
                    
                    // Builds the comma-separated argument list in array order, for example "@Ccy,
                    // @Tenor".
                    if( string.IsNullOrEmpty(funcParam))
                    {
                        funcParam = param.Param1;
                    }
                    else
                    {
                        funcParam += ", "+param.Param1;
                    }

                }

                // Doubling "]" keeps the name inside one bracketed identifier, so "f]x" becomes
                // "[f]]x]"; a null name becomes empty.
                String funcName = (ParamList[0].Param2 ?? string.Empty).Replace("]", "]]");
                // For function GetRate with two parameters this produces "SELECT DBO.[GetRate]
                // (@Ccy, @Tenor)", with the values supplied through paramList.
                strSQL.AppendLine("SELECT DBO.[" + funcName + "] (" + funcParam + ") ");

                retVal = oConn.ExecuteStringScalar(strSQL.ToString(), paramList.ToArray(), string.Empty);
            }
            catch (Exception ex)
            {
                // Logs the innermost exception and then rethrows it to the caller, which wraps it
                // for the service client.
                oLogger?.LogDebugMessage("DB_ExecGenericScalarFunction Error : " + ex.GetBaseException().ToString());
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
                paramList = null;
            }
            return retVal;
        }

    }

    [DataContract]
    public class DC_GenericDataContract
    {
        [DataMember]
        public String Param1 { get; set; }

        [DataMember]
        public String Param2 { get; set; }



    }
}
