/*
 * Builds SQL Server deployment scripts for user-defined functions and stored procedures, and runs
 * lookup queries against the common database for products, scheme codes, templates and two UCP
 * tables. The two script builders fetch an object's definition rows through
 * DB_GetStoreProcedureDetails. They wrap those rows in a USE, drop-if-exists and SET-options
 * header split into GO batches. The finished text goes into a caller-owned dictionary keyed by a
 * relative file path. Each method reassigns the shared oConn and strSQL fields at its start, and
 * each catch block logs the exception and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.UCPExport.Common;
using System.Data;

namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        /// <summary>
        /// Always returns Success; any failure reaches the caller as a rethrown exception. When
        /// _AllFunScripts is true, the script text is still built but nothing is added to
        /// SQLScripts. Adding a key that is already present throws ArgumentException, which is
        /// logged and rethrown.
        /// </summary>
        internal Database_Transaction_Response DB_CreateAlterFunctionScript(string strSPName, string strDBName, ref Dictionary<string, string> SQLScripts, bool _AllFunScripts)
        {
            Database_Transaction_Response Database_Response = Database_Transaction_Response.Success;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                string strDB;
                DataTable dtSPDetail = new DataTable();
                int _lenFunction = SQLScripts.Keys.Count();

                // Each row's first column is one line of the object's definition, appended in row
                // order below the header.
                dtSPDetail = DB_GetStoreProcedureDetails(strSPName, strDBName);
                strSQL = new StringBuilder();


                // The match ignores case because of ToUpper, so "rates" becomes "RATES" and
                // selects RatesDBName. Any unlisted name, such as "Reports", falls through to the
                // common database, the same as "PELRORIO COMMON".
                switch (strDBName.ToUpper())
                {
                    case "PELRORIO COMMON":
                        strDB = PELRORIO_DBN.Instance().CommonDBName;
                        break;
                    case "DEFINITION":
                        strDB = PELRORIO_DBN.Instance().DefinitionDBName;
                        break;
                    case "RATES":
                        strDB = PELRORIO_DBN.Instance().RatesDBName;
                        break;
                    case "CUSTOMER":
                        strDB = PELRORIO_DBN.Instance().CustomerDbName;
                        break;
                    default:
                        strDB = PELRORIO_DBN.Instance().CommonDBName;
                        break;
                }

                // GO is a batch separator read by client tools such as sqlcmd and SSMS, not by the
                // server. CREATE FUNCTION must be the first statement in its batch, which is why
                // the header ends with GO.
                strSQL.AppendLine("USE " + strDB + "");
                strSQL.AppendLine("GO");
                strSQL.AppendLine("IF EXISTS ( SELECT  * FROM sys.objects WHERE object_id = OBJECT_ID('dbo." + strSPName + "')");
                // These sys.objects type codes cover scalar, inline table-valued, multi-statement
                // table-valued, CLR scalar and CLR table-valued functions. A stored procedure with
                // the same name is therefore left alone.
                strSQL.AppendLine("AND type IN (N'FN', N'IF', N'TF', N'FS', N'FT') ) ");
                strSQL.AppendLine(" DROP FUNCTION [dbo].[" + strSPName + "]");
                strSQL.AppendLine("");
                strSQL.AppendLine("GO");
                // SQL Server saves the ANSI_NULLS and QUOTED_IDENTIFIER settings with a module
                // when it is created, so they are set before the definition batch.
                strSQL.AppendLine("SET ANSI_NULLS ON");
                strSQL.AppendLine("GO");
                strSQL.AppendLine("SET QUOTED_IDENTIFIER ON");
                strSQL.AppendLine("GO");

                // With no definition rows, the script still contains the USE, drop and SET batches
                // but no CREATE. Running it would then drop the object without recreating it.
                if (dtSPDetail.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSPDetail.Rows.Count; i++)
                    {
                        strSQL.AppendLine(dtSPDetail.Rows[i][0].ToString());
                    }
                }

                strSQL.AppendLine("GO");
                if (!_AllFunScripts)
                {
                    // The key doubles as a relative output path, for example
                    // "\Function_Scripts\dbo.<name>.UserDefinedFunction.sql". The name in it is
                    // passed through Core_String.gFixSQLString first.
                    SQLScripts.Add("\\Function_Scripts\\dbo." + Core_String.gFixSQLString(strSPName) + ".UserDefinedFunction.sql", strSQL.ToString());
                }


            }
            catch (Exception e)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_CreateAlterFunctionScript: " + e.ToString());
                throw e;
            }
            return Database_Response;
        }



        /// <summary>
        /// Same flow as DB_CreateAlterFunctionScript, but the script drops only objects of type P
        /// and is filed under StoredProcedure_Scripts. The same rules on the return value,
        /// _AllFunScripts and duplicate keys apply.
        /// </summary>
        internal Database_Transaction_Response DB_CreateAlterSPScript(string strSPName, string strDBName, ref Dictionary<string, string> SQLScripts, bool _AllFunScripts)
        {
            Database_Transaction_Response Database_Response = Database_Transaction_Response.Success;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                string strDB;
                DataTable dtSPDetail = new DataTable();
                int _lenFunction = SQLScripts.Keys.Count();

                dtSPDetail = DB_GetStoreProcedureDetails(strSPName, strDBName);
                strSQL = new StringBuilder();


                switch (strDBName.ToUpper())
                {
                    case "PELRORIO COMMON":
                        strDB = PELRORIO_DBN.Instance().CommonDBName;
                        break;
                    case "DEFINITION":
                        strDB = PELRORIO_DBN.Instance().DefinitionDBName;
                        break;
                    case "RATES":
                        strDB = PELRORIO_DBN.Instance().RatesDBName;
                        break;
                    case "CUSTOMER":
                        strDB = PELRORIO_DBN.Instance().CustomerDbName;
                        break;
                    default:
                        strDB = PELRORIO_DBN.Instance().CommonDBName;
                        break;
                }

                strSQL.AppendLine("USE " + strDB + "");
                strSQL.AppendLine("GO");
                strSQL.AppendLine("IF EXISTS ( SELECT  * FROM sys.objects WHERE object_id = OBJECT_ID('dbo." + strSPName + "')");
                // Type P matches T-SQL procedures only; a CLR procedure (type PC) with this name
                // is not dropped.
                strSQL.AppendLine("AND type IN (N'P') ) ");
                strSQL.AppendLine(" DROP PROCEDURE [dbo].[" + strSPName + "]");
                strSQL.AppendLine("");
                strSQL.AppendLine("GO");
                strSQL.AppendLine("SET ANSI_NULLS ON");
                strSQL.AppendLine("GO");
                strSQL.AppendLine("SET QUOTED_IDENTIFIER ON");
                strSQL.AppendLine("GO");
                if (dtSPDetail.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSPDetail.Rows.Count; i++)
                    {
                        strSQL.AppendLine(dtSPDetail.Rows[i][0].ToString());
                    }
                }

                strSQL.AppendLine("GO");
                if (!_AllFunScripts)
                {
                    SQLScripts.Add("\\StoredProcedure_Scripts\\dbo." + Core_String.gFixSQLString(strSPName) + ".StoredProcedure.sql", strSQL.ToString());
                }


            }
            catch (Exception e)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_CreateAlterSPScript: " + e.ToString());
                throw e;
            }
            return Database_Response;
        }

        /// <summary>
        /// Returns product_code and Product_Name for products whose document type is one of the two
        /// listed codes, sorted by name. WITH(NOLOCK) lets the read see rows that are not yet
        /// committed.
        /// </summary>
        public DataTable DB_GetModule()
        {


            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.Append("select product_code,Product_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(NOLOCK) ");
                strSQL.Append("where Product_Document_Type in ('UCPQEN','OPSTRP') ");
                strSQL.Append("order by Product_Name");

                return oConn.GetDataTable(strSQL.ToString());


            }
            catch (Exception e)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_GetModule: " + e.ToString());
                throw e;
            }

        }

        /// <summary>
        /// Scheme_Codes stores the product link as text in Misc2, so Product_Id is converted to
        /// nvarchar for the join. Passing "all" in any letter case skips the product filter and
        /// returns every active scheme. A null ModuleID throws at ToUpper.
        /// </summary>
        public DataTable DB_GetSchemeCodes(string ModuleID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.Append(" Select Scheme_Code, Scheme_Name, Scheme_Alias from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK)");
                strSQL.Append("inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) on SC.Misc2=CONVERT(nvarchar,PC.Product_Id)  where Active_YN='Y' ");
                if (ModuleID.ToUpper() != "ALL")
                {
                    // Single quotes are doubled so the code stays inside the literal; for example
                    // O'X becomes 'O''X'. If product_code matches more than one product, the
                    // subquery returns several rows and SQL Server raises an error.
                    strSQL.Append("and SC.Misc2= (SELECT PRODUCT_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class where product_code ='" + ModuleID.Replace("'", "''") + "') ");
                }
                strSQL.Append("order by Scheme_Name ");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception e)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_GetSchemeCodes: " + e.ToString());
                throw e;
            }


        }

        /// <summary>
        /// A null TemplateCode is looked up as an empty string. "-1" is passed to
        /// ExecuteStringScalar as its fallback value, and any other result, including an ID, counts
        /// as the template existing.
        /// </summary>
        public bool DB_CheckTemplateExists(string TemplateCode)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.Append("SELECT Template_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK)");
                strSQL.Append("WHERE Template_Code = '" + (TemplateCode ?? string.Empty).Replace("'", "''") + "'");

                if (oConn.ExecuteStringScalar(strSQL.ToString(), "-1") == "-1")
                {

                    return false;

                }
                else
                {

                    return true;
                }
            }
            catch (Exception e)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_CheckTemplateExists: " + e.ToString());
                throw e;
            }
        }

        /// <summary>
        /// Returns every row and column of UCP_Intersection_Field_Master with no filter or
        /// ordering.
        /// </summary>
        internal DataTable DB_GetIntersectionData()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception e)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_GetIntersectionData: " + e.ToString());
                throw e;
            }
        }

        /// <summary>
        /// Returns every row and column of UCP_Static_Access_Matrix with no filter or ordering.
        /// </summary>
        internal DataTable DB_GetStaticAccessData()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Static_Access_Matrix");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception e)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_GetStaticAccessData: " + e.ToString());
                throw e;
            }
        }
    }
}
