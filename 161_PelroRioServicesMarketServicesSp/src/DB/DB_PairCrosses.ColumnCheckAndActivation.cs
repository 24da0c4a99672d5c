/*
 * Helpers that check for optional columns, load active FX assets and switch a row's maker
 * activation flag, all through the class's shared oConn accessor. Each method creates oConn from
 * the factory only when it is null, so whichever method runs first chooses the database name
 * (common or definition) that later calls reuse. Table names cannot be bound as parameters and are
 * pasted into the SQL text, so every such name first passes IsSafeObjectName.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using System.Text.RegularExpressions;

using System.Data.Common;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    partial class DB_PairCrosses
    {
        /// <summary>
        /// Matching ignores case and surrounding spaces: " delta_reference_ccy " becomes
        /// "DELTA_REFERENCE_CCY" and checks CrossDef and CrossDef_Log. Any other name falls to
        /// default and returns false.
        /// </summary>
        public Boolean DB_Check_Column_Exists(string I_ColumnName)
        {
            Boolean B_ColumnExists = false;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oDBParameters = new IDbDataParameter[1];
                oDBParameters[0] = oConn.GetINParameter("@I_ColumnName", I_ColumnName, DbType.String);
                switch (Strings.UCase(Strings.Trim(I_ColumnName)))
                {
                    case "RATEINTERPOLATIONBASIS":
                        // Both the base table and its _Log table must have the column; the
                        // non-short-circuit & runs both lookups even when the first one fails.
                        if (oConn.ColumnExists("AssetDef", "RateInterpolationBasis") & oConn.ColumnExists("AssetDef_Log", "RateInterpolationBasis"))
                            B_ColumnExists = true;
                        else
                            B_ColumnExists = false;
                        break;

                    case "DELTA_REFERENCE_CCY":
                        if (!(oConn.ColumnExists("CrossDef", "Delta_Reference_Ccy") & oConn.ColumnExists("CrossDef_Log", "Delta_Reference_Ccy")))
                        { B_ColumnExists = false; }
                        else
                        {
                            B_ColumnExists = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure but keeps the original exception as the inner exception.
                throw new Exception("Error occurred at DB_Check_Column_Exists :" + ex.Message, ex);
            }
            return B_ColumnExists;
        }

        public DataTable DB_GetAssetIDMnemonic(string I_strTableName)
        {
            DataTable oDt = new DataTable("AssetIDMnemonic");
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            string strSQLStmnt = "";
            try
            {
                // The trimmed name is validated, and the same trimmed form is spliced into the
                // query below.
                if (!IsSafeObjectName(Strings.Trim(I_strTableName)))
                {
                    return null;
                }
                IDbDataParameter[] oDBParameters = new IDbDataParameter[1];
                oDBParameters[0] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                strSQLStmnt = "";
                // The table is qualified as DefinitionDBName..table, so the default schema of that
                // database is used.
                strSQLStmnt = " SELECT Id As value, Code As Code FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + Strings.Trim(I_strTableName) + " WITH (NOLOCK) ";
                strSQLStmnt += " WHERE ActivationFlag = 1";
                strSQLStmnt += " AND TypeAsset = 'FX' AND TypeMarket = 'FX'";
                strSQLStmnt += " ORDER BY Code ASC";
                oDt = oConn.GetDataTable(strSQLStmnt, oDBParameters);
                // Callers get null both for no matching rows and for any failure, never an empty
                // table.
                if (oDt.Rows.Count > 0)
                {
                    return oDt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Clears the verification and rejection fields, so the changed row must be verified again.
        /// </summary>
        public bool DB_ActivateDeactivateCrossDef(int intID, string strADFlag, string strTableNAme)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                if (!IsSafeObjectName(strTableNAme))
                {
                    return false;
                }
                IDbDataParameter[] oDBParameters = new IDbDataParameter[3];
                oDBParameters[0] = oConn.GetINParameter("@intID", Convert.ToString(intID), DbType.String);
                oDBParameters[1] = oConn.GetINParameter("@strADFlag", strADFlag, DbType.String);
                oDBParameters[2] = oConn.GetINParameter("@strTableNAme", strTableNAme, DbType.String);
                string strSQLStmnt = "";
                // strTableNAme goes into the SQL text unquoted, which is why it must pass
                // IsSafeObjectName first.
                strSQLStmnt = strSQLStmnt + " Update " + strTableNAme + DB_Com_Methods.WRLC();
                strSQLStmnt += " SET MakerActiveYN = @strADFlag , IsVerify = 'N',Verified_At='', Verified_By = '', Rejected_YN= 'N', Rejected_By = '', Rejected_At=''";
                strSQLStmnt += " WHERE ID = @intID";
                if (oConn.ExecuteSQL(strSQLStmnt, oDBParameters))
                {
                    // Clearing oConn here means the finally block skips the rollback on success;
                    // the next call builds a new accessor.
                    oConn = null;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (oConn != null)
                {
                    // Reached only on failure, an exception or a rejected table name, where oConn
                    // is still set.
                    oConn.RollBackTransaction(true);
                }
            }
        }

        private static bool IsSafeObjectName(string strObjectName)
        {
            // Allows only letters, digits, underscore, dot and square brackets, so
            // "dbo.[CrossDef]" passes while a name with a space, quote or semicolon, or an empty
            // or null name, fails.
            return !string.IsNullOrEmpty(strObjectName) && Regex.IsMatch(strObjectName, @"^[A-Za-z0-9_\.\[\]]+$");
        }
    }
}
