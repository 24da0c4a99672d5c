/*
 * Looks up the parameter list of a named database object. It picks a database accessor from a
 * short database label, then queries the SQL Server catalog views for each parameter's name,
 * output flag and type name. The connection and SQL builder are class-level fields that the method
 * overwrites on entry and clears on exit.
 */
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.RuleEngine.DB_Provider
{
    internal partial class DBRuleEngineExecute
    {
        #region The Methods In Used
        /// <summary>
        /// Method used to return the parameters (name, output flag, data type) of a database object
        /// </summary>
        /// <returns></returns>
        private DataTable Get_FunctionName_ProtoType(string Fnc_Name,string DBname)
        {
            List<IDbDataParameter> LstParams = null;

            try
            {
                if (!string.IsNullOrEmpty(DBname))
                {
                    // Matching ignores case and surrounding spaces, so " rates " selects the Rates
                    // database; any name not listed falls back to PELRORIO_COMMON.
                    switch (DBname.Trim().ToUpper())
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
                        case "PELRORIO_COMMON":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                        case "RATES":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                            break;
                        default:
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                    }
                }
                else
                {
                    // A null or empty DBname also reads from PELRORIO_COMMON.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = null;
                LstParams = null;
                strSQL = new StringBuilder();
                LstParams = new List<IDbDataParameter>();
                // Joins objects to their parameters, and each parameter to its user type, giving
                // one row per parameter with the columns Name, is_output and datatype.
                strSQL.AppendLine(@" SELECT PAR.name as Name ,PAR.is_output ,TYP.name as datatype FROM sys.objects OBJ WITH (NOLOCK) ");
                strSQL.AppendLine(@" JOIN sys.parameters PAR WITH (NOLOCK) on OBJ.object_id = PAR.object_id ");
                strSQL.AppendLine(@" JOIN sys.types TYP with (NOLOCK) on PAR.user_type_id = TYP.user_type_id ");
                // The match is on the object name alone, with no schema, so objects with the same
                // name in different schemas all add rows.
                strSQL.AppendLine(@" WHERE obj.name = @Fnc_Name");
                // Drops rows with an empty name, such as the return-value row SQL Server lists for
                // a scalar function.
                strSQL.AppendLine(@" AND PAR.name <> ''");
                // The name is passed as a bound parameter, so it is not part of the SQL text; a
                // null Fnc_Name throws here at ToString.
                LstParams.Add(oConn.GetINParameter("@Fnc_Name", Fnc_Name.ToString(), DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), LstParams.ToArray());
            }
            catch (Exception)
            {
                // Rethrowing without wrapping keeps the original stack trace, and the finally
                // block still runs before the exception leaves the method.
                throw;
            }
            finally
            {
                // This runs on success and on failure, so after any call oConn and strSQL are
                // null.
                oConn = null;
                strSQL = null;
                LstParams = null;
            }
        }
        #endregion
    }
}
