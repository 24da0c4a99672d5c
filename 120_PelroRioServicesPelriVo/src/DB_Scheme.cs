/*
 * Serves the Scheme_Codes table, plus one read of Product_Class. It covers look-ups by code, the
 * largest code, duplicate checks on alias and name, and single-row insert and update. Reads build
 * a query in strSQL and return a DataTable. The alias and name checks load the whole table and
 * compare in memory, while DB_CheckSchemeNameDupt queries by code and then by name. Writes run in
 * a transaction on oConn and roll back on a false result or exception, and finally commits only
 * while oConn is still set. The strSQL and oConn fields are shared by all methods, so one instance
 * serves one call at a time.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data;

namespace PelroRio.Services.PelriVo
{
    class DB_Scheme
    {

        /// <summary>
        /// Query text of the current call, replaced at the start of each method.
        /// </summary>
        StringBuilder strSQL;

        /// <summary>
        /// Accessor shared by all methods. Each method fetches a new one from the factory before
        /// use.
        /// </summary>
        IFINIQDBAccess oConn = null;

        /// <summary>
        /// Returns every column of the rows whose Scheme_Code equals the argument. An unknown code
        /// gives an empty table.
        /// </summary>
        internal DataTable DB_GetSchemeDetails(string Scheme_Code)
        {
            DataTable dtGetSchemeDetails = new DataTable();

            // Accessor and builder are created before the try, so a failure in GetAccessor leaves
            // the method before the finally block is entered.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[1];

                strSQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes");
                strSQL.AppendLine(" where Scheme_Code = @Scheme_Code");
                oParams[0] = oConn.GetINParameter("@Scheme_Code", ToParamValue(Scheme_Code), DbType.String);

                return oConn.GetDataTable(strSQL.ToString(), oParams);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oConn = null;
            }
        }

        /// <summary>
        /// Returns the code, name and id of every Product_Class row, sorted by Product_Code.
        /// </summary>
        internal DataTable DB_GetProductDetails()
        {
            DataTable dtGetProductDetails = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            try
            {

                strSQL.AppendLine(" Select [Product_Code] ");
                strSQL.AppendLine(" ,[Product_Name] ");
                strSQL.AppendLine(" ,[Product_Id] ");
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(NOLOCK) ");
                strSQL.AppendLine(" order by Product_Code");

                return oConn.GetDataTable(strSQL.ToString());
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oConn = null;
            }
        }

        /// <summary>
        /// Returns a one-row table with the column MaxSchCode. MAX yields NULL over no rows, so an
        /// empty Scheme_Codes table gives a single DBNull value rather than no row.
        /// </summary>
        internal DataTable DB_GetMaxSchemeCode()
        {
            DataTable dtMaxSchemeCode = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine("select Max(Scheme_code) as MaxSchCode from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes ");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            { throw ex; }
            finally
            {
                strSQL = null; oConn = null;
            }

        }

        /// <summary>
        /// Returns true when any Scheme_Codes row has a Scheme_Alias equal to the argument.
        /// </summary>
        internal bool DB_CheckDuplScheme(string Scheme_Alias, string LoginID)
        {
            DataTable dt = new DataTable();
            DataTable dtCheckSchemes = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            string sCheckSchemes = "";
            bool flag = false;
            try
            {
                // The whole table is read without a WHERE clause and filtered in memory below.
                strSQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes");
                dtCheckSchemes = oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;

            }
            // The loop runs outside the try and visits every row even after a match. string.Equals
            // is ordinal and case-sensitive, so 'abc' does not match 'ABC'. A NULL alias reads as
            // "" through DBNull.ToString and so matches an empty argument. A null Scheme_Alias
            // throws NullReferenceException here once the table has a row.
            for (int row_index = 0; row_index < dtCheckSchemes.Rows.Count; row_index++)
            {
                sCheckSchemes = dtCheckSchemes.Rows[row_index]["Scheme_Alias"].ToString();
                if (Scheme_Alias.Equals(sCheckSchemes))
                {
                    flag = true;
                }

            }
            if (flag == true)
            {
                return true;

            }
            return false;
        }

        /// <summary>
        /// Applies the same in-memory scan as DB_CheckDuplScheme to Scheme_Name.
        /// </summary>
        internal bool DB_CheckDuplSchemeName(string Scheme_Name)
        {
            DataTable dt = new DataTable();
            DataTable dtCheckSchemes = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            string sCheckSchemes = "";
            bool flag = false;
            try
            {
                strSQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes");
                dtCheckSchemes = oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;

            }
            for (int row_index = 0; row_index < dtCheckSchemes.Rows.Count; row_index++)
            {
                // Uses the same comparison rules as the alias check: ordinal, case-sensitive, with
                // DBNull read as "".
                sCheckSchemes = dtCheckSchemes.Rows[row_index]["Scheme_Name"].ToString();
                if (Scheme_Name.Equals(sCheckSchemes))
                {
                    flag = true;
                }

            }
            if (flag == true)
            {
                return true;

            }
            return false;
        }

        /// <summary>
        /// Answers whether SchemeName would clash when scheme SchemeCode is renamed. Returns false
        /// when that code already has exactly this name. Otherwise returns true if any row, of any
        /// code, carries the name.
        /// </summary>
        internal bool DB_CheckSchemeNameDupt(string SchemeName, string SchemeCode)
        {
            DataTable dt = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            bool flag = false;

            try
            {
                strSQL = new StringBuilder();
                // The transaction covers both reads. The early return at the unchanged-name check
                // commits before leaving.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                strSQL.AppendLine("select Scheme_Name from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes ");
                strSQL.AppendLine("where Scheme_Code = @SchemeCode");
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oConn.GetINParameter("@SchemeCode", ToParamValue(SchemeCode), DbType.String);
                // Rows[0] needs the code to exist. An unknown code throws
                // IndexOutOfRangeException, which the catch rethrows. Example: with code 7 named
                // 'Alpha', SchemeName 'Alpha' returns false at once.
                if (oConn.GetDataTable(strSQL.ToString(), oParams).Rows[0][0].ToString() == SchemeName)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return flag;
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes ");
                strSQL.AppendLine("where Scheme_Name = @SchemeName");
                oParams = new IDbDataParameter[1];
                oParams[0] = oConn.GetINParameter("@SchemeName", ToParamValue(SchemeName), DbType.String);
                // This match is SQL equality, so its case handling follows the column collation,
                // while the first check used C# == and is case-sensitive. With code 7 named
                // 'Alpha', SchemeName 'Beta' returns true only if some row is named 'Beta'.
                DataTable dtChk = oConn.GetDataTable(strSQL.ToString(), oParams);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                if (dtChk.Rows.Count > 0)
                {
                    flag = true;
                    return flag;
                }

                return flag;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                strSQL = null; oConn = null;
            }
        }
        /// <summary>
        /// Inserts one Scheme_Codes row with SchemeCode as the key and LoginID as Created_By,
        /// taking the other eleven values from structDB. Returns ExecuteSQL's result.
        /// </summary>
        internal bool DB_InsertNewScheme(DC_SchemeDetails structDB, string SchemeCode, string LoginID)
        {
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            // The transaction starts before the try, so an error from BeginTransaction goes
            // straight to the caller with no rollback.
            oConn.BeginTransaction(OnErrorAction.RollBack);
            try
            {
                // Thirteen slots: twelve for column values and one for LoginID. Created_At is
                // filled on the server by Getdate().
                IDbDataParameter[] oParams = new IDbDataParameter[13];

                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes ");
                strSQL.AppendLine(" (");
                strSQL.AppendLine("  Scheme_Code,  ");
                strSQL.AppendLine("  Scheme_Alias, ");
                strSQL.AppendLine("  Scheme_Name, ");
                strSQL.AppendLine("  Strategy_Prefix, ");
                strSQL.AppendLine("  Active_YN, ");
                strSQL.AppendLine("  Security_No_Type,");
                strSQL.AppendLine("  Visibility_Map, ");
                strSQL.AppendLine("  Flow_YN, ");
                strSQL.AppendLine("  Offering, ");
                strSQL.AppendLine("  Misc2,");
                strSQL.AppendLine("  WM_ActiveYN,");
                strSQL.AppendLine("  WM_YN, ");
                strSQL.AppendLine("  Created_By,");
                strSQL.AppendLine(" Created_At");
                strSQL.AppendLine("  ) ");
                strSQL.AppendLine(" VALUES(");
                strSQL.AppendLine("  @SchemeCode");
                strSQL.AppendLine("  ,@Scheme_Alias");
                strSQL.AppendLine("  ,@Scheme_Name");
                strSQL.AppendLine("  ,@Strategy_Prefix");
                strSQL.AppendLine("  ,@Active_YN");
                strSQL.AppendLine("  ,@Security_No_Type");
                strSQL.AppendLine("  ,@Visibility_Map");
                strSQL.AppendLine("  ,@Flow_YN ");
                strSQL.AppendLine("  ,@Offering ");
                strSQL.AppendLine("  ,@Misc2 ");
                strSQL.AppendLine("  ,@WM_ActiveYN ");
                strSQL.AppendLine("  ,@WM_YN ");
                strSQL.AppendLine("  ,@LoginID ");
                strSQL.AppendLine("  ,Getdate() ");
                strSQL.AppendLine("  ) ");

                // Every value passes through ToParamValue, so a null field in structDB is sent as
                // "" rather than as null.
                oParams[0] = oConn.GetINParameter("@SchemeCode", ToParamValue(SchemeCode), DbType.String);
                oParams[1] = oConn.GetINParameter("@Scheme_Alias", ToParamValue(structDB.Scheme_Alias), DbType.String);
                oParams[2] = oConn.GetINParameter("@Scheme_Name", ToParamValue(structDB.Scheme_Name), DbType.String);
                oParams[3] = oConn.GetINParameter("@Strategy_Prefix", ToParamValue(structDB.Strategy_Prefix), DbType.String);
                oParams[4] = oConn.GetINParameter("@Active_YN", ToParamValue(structDB.Active_YN), DbType.String);
                oParams[5] = oConn.GetINParameter("@Security_No_Type", ToParamValue(structDB.Security_No_Type), DbType.String);
                oParams[6] = oConn.GetINParameter("@Visibility_Map", ToParamValue(structDB.Visibility_Map), DbType.String);
                oParams[7] = oConn.GetINParameter("@Flow_YN", ToParamValue(structDB.Flow_YN), DbType.String);
                oParams[8] = oConn.GetINParameter("@Offering", ToParamValue(structDB.Offering), DbType.String);
                oParams[9] = oConn.GetINParameter("@Misc2", ToParamValue(structDB.Misc2), DbType.String);
                oParams[10] = oConn.GetINParameter("@WM_ActiveYN", ToParamValue(structDB.WM_ActiveYN), DbType.String);
                oParams[11] = oConn.GetINParameter("@WM_YN", ToParamValue(structDB.WM_YN), DbType.String);
                oParams[12] = oConn.GetINParameter("@LoginID", ToParamValue(LoginID), DbType.String);

                // Success is left to the finally block to commit. A false result is rolled back
                // first, and then the commit in finally still runs on that accessor; after an
                // exception the commit is skipped.
                if (oConn.ExecuteSQL(strSQL.ToString(), oParams))
                {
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
                // Clearing oConn here makes the finally block skip its CommitTransaction call, so
                // the rethrown exception reaches the caller.
                oConn = null;
                throw ex;
            }

            finally
            {
                // Runs on every path that keeps the accessor, including after a rollback, so the
                // accessor must accept a commit once the transaction has ended.
                if (oConn != null) oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Overwrites the eleven structDB columns of the row whose Scheme_Code equals SchemeCode,
        /// and stamps Updated_By and Updated_At. Scheme_Code and the Created_ columns stay
        /// unchanged.
        /// </summary>
        internal bool DB_UpdateScheme(DC_SchemeDetails structDB, string SchemeCode, string LoginID)
        {
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            // As in the insert, the transaction begins outside the try, so only failures after
            // this point are rolled back by the catch.
            oConn.BeginTransaction(OnErrorAction.RollBack);
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[13];

                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes Set ");
                strSQL.AppendLine("  Scheme_Alias = @Scheme_Alias,");
                strSQL.AppendLine("  Scheme_Name = @Scheme_Name,");
                strSQL.AppendLine("  Strategy_Prefix = @Strategy_Prefix,");
                strSQL.AppendLine("  Active_YN = @Active_YN,");
                strSQL.AppendLine("  Security_No_Type = @Security_No_Type,");
                strSQL.AppendLine("  Visibility_Map = @Visibility_Map,");
                strSQL.AppendLine("  Flow_YN = @Flow_YN,");
                strSQL.AppendLine("  Offering = @Offering,");
                strSQL.AppendLine("  Misc2 = @Misc2,");
                strSQL.AppendLine("  WM_ActiveYN = @WM_ActiveYN,");
                strSQL.AppendLine("  WM_YN = @WM_YN,");
                strSQL.AppendLine("  Updated_By = @LoginID,");
                strSQL.AppendLine("  Updated_At = GETDATE()");
                strSQL.AppendLine(" where Scheme_Code = @SchemeCode");

                oParams[0] = oConn.GetINParameter("@Scheme_Alias", ToParamValue(structDB.Scheme_Alias), DbType.String);
                oParams[1] = oConn.GetINParameter("@Scheme_Name", ToParamValue(structDB.Scheme_Name), DbType.String);
                oParams[2] = oConn.GetINParameter("@Strategy_Prefix", ToParamValue(structDB.Strategy_Prefix), DbType.String);
                oParams[3] = oConn.GetINParameter("@Active_YN", ToParamValue(structDB.Active_YN), DbType.String);
                oParams[4] = oConn.GetINParameter("@Security_No_Type", ToParamValue(structDB.Security_No_Type), DbType.String);
                oParams[5] = oConn.GetINParameter("@Visibility_Map", ToParamValue(structDB.Visibility_Map), DbType.String);
                oParams[6] = oConn.GetINParameter("@Flow_YN", ToParamValue(structDB.Flow_YN), DbType.String);
                oParams[7] = oConn.GetINParameter("@Offering", ToParamValue(structDB.Offering), DbType.String);
                oParams[8] = oConn.GetINParameter("@Misc2", ToParamValue(structDB.Misc2), DbType.String);
                oParams[9] = oConn.GetINParameter("@WM_ActiveYN", ToParamValue(structDB.WM_ActiveYN), DbType.String);
                oParams[10] = oConn.GetINParameter("@WM_YN", ToParamValue(structDB.WM_YN), DbType.String);
                oParams[11] = oConn.GetINParameter("@LoginID", ToParamValue(LoginID), DbType.String);
                oParams[12] = oConn.GetINParameter("@SchemeCode", ToParamValue(SchemeCode), DbType.String);

                if (oConn.ExecuteSQL(strSQL.ToString(), oParams))
                {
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
                // As in DB_InsertNewScheme, clearing oConn after the rollback stops the finally
                // block from committing before the exception propagates.
                oConn.RollBackTransaction(true);
                oConn = null;
                throw ex;
            }
            finally
            {
                // This finally block, unlike the others, leaves strSQL set until the next call
                // replaces it.
                if (oConn != null) oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the Scheme_Alias of one scheme code as a single-column table, which is empty
        /// when the code is unknown.
        /// </summary>
        internal DataTable DB_GetSchemeAlias(string schemeCode)
        {
            DataTable dtGetSchemeAlias = new DataTable();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[1];

                strSQL.AppendLine("SELECT Scheme_Alias  FROM  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes Where Scheme_Code = @schemeCode");
                oParams[0] = oConn.GetINParameter("@schemeCode", ToParamValue(schemeCode), DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), oParams);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oConn = null;
            }
        }

        /// <summary>
        /// Null maps to "" and anything else to its ToString text, so the string parameters built
        /// in this class never receive null.
        /// </summary>
        private static string ToParamValue(object value)
        {
            return value == null ? "" : value.ToString();
        }

    }
}
