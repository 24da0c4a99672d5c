/*
 * Reads security, unit-trust holding, index fixing and note data from the common database and
 * writes calibrated Heston and SLV parameter sets back to it, using accessors from
 * PELRORIO_DB_FACTORY. Six of the read methods work in two steps: a count query on the target
 * table decides whether a second query fetches the detail rows. Both results pass through the
 * class field tbl, so when the count is zero the caller gets the one-row count table back. Query
 * text is built in StringBuilder objects with table names written as the database name followed by
 * '..', which in SQL Server means the default schema, and input values are bound as SQL parameters
 * held in the param field or in local lists. The two write methods each run one batch that updates
 * the row for a key or inserts it when absent, and errors raised inside the try blocks are either
 * logged through oLogger and rethrown or wrapped in PelroRioServiceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.Com;


namespace PelroRio.Service.PremiumCalculations
{
    public partial class DatabaseFunctions
    {
        public string[] GetSource2(string[] secName)
        {

            StringBuilder sbSQL = null;
            sbSQL = new StringBuilder();
            // Same length as secName, so entry i of the result answers name i.
            string[] isUT = new string[secName.Count()];
            // param is a class field, and its single slot is overwritten for every name in the
            // loop.
            param = new IDbDataParameter[1];
            try
            {
                for (int i = 0; i < secName.Count(); i++)
                {
                    string securityname = secName[i];
                    sbSQL.Append("select count(*) as rCount ");
                    sbSQL.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..UT_Holding" + DB_Com_Methods.WNLC());
                    sbSQL.Append(" where TRIM(UTH_Fund_Long_Name) in (");
                    sbSQL.Append("@tempsecName) OR TRIM(UTH_ISIN) in (@tempsecName");
                    sbSQL.Append(")");
                    param[0] = new SqlParameter("@tempsecName", securityname.Trim());

                    // A fresh accessor is requested from the factory on each pass of the loop.
                    IFINIQDBAccess data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    tbl = data.GetDataTable(sbSQL.ToString(), param);
                    // The same builder is reused for every name, so without Clear the next name's
                    // SELECT would be appended to this query's text.
                    sbSQL.Clear();
                    if (tbl == null && tbl.Rows.Count == 0)
                    {
                        isUT[i] = "miss";
                    }
                    else if (tbl != null & tbl.Rows.Count > 0)
                    {
                        // count(*) comes back as a boxed int, so Equals(0) is true only for a zero
                        // count.
                        if (tbl.Rows[0]["rCount"].Equals(0))
                        {
                            isUT[i] = "miss";
                        }
                        else
                        {
                            isUT[i] = "hit";
                        }
                    }
                    else
                    {
                        isUT[i] = "Could not identify";
                    }
                    // Reset so the field no longer holds this name's count table when the next
                    // pass starts.
                    tbl = null;

                }
                return isUT;
            }
            catch (Exception ex)
            {
                // The full exception text is logged before the exception goes back to the caller,
                // so no partial result array is returned.
                oLogger.LogInformationMessage("Error Message " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Returns the holdings rows (fund name, security ISIN, security name, percent of NAV) of a
        /// unit trust given by its long name or its ISIN. A count query runs first, and the detail
        /// query runs only when that count is nonzero. Otherwise the count table itself is
        /// returned, holding a single rCount of 0.
        /// </summary>
        public DataTable retrieveUTHoldings(string secName)
        {

            StringBuilder sbSQL = null;
            sbSQL = new StringBuilder();
            int isUT = 0;
            param = new IDbDataParameter[1];



            try
            {

                sbSQL.Append("select count(*) as rCount ");
                sbSQL.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..UT_Holding" + DB_Com_Methods.WNLC());
                sbSQL.Append(" where TRIM(UTH_Fund_Long_Name) in (");
                sbSQL.Append("@secName) OR TRIM(UTH_ISIN) in (@secName");
                sbSQL.Append(")");
                // The name is trimmed in .NET and the columns are trimmed in SQL, so padding on
                // either side does not prevent a match.
                param[0] = new SqlParameter("@secName", secName.Trim());


                IFINIQDBAccess data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                tbl = data.GetDataTable(sbSQL.ToString(), param);

                if (tbl == null && tbl.Rows.Count == 0)
                {
                    isUT = 0;
                }
                else if (tbl != null & tbl.Rows.Count > 0)
                {
                    if (tbl.Rows[0]["rCount"].Equals(0))
                    {
                        isUT = 0;
                    }
                    else
                    {
                        // The count is used only as a nonzero flag for the next step; its value is
                        // not returned.
                        isUT = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                    }
                }

                // param is rebuilt before the detail query, which binds the same @secName again.
                param = null;

                #region retrieve Data


                param = new IDbDataParameter[1];
                if (isUT != 0)
                {
                    sbSQL = null;

                    sbSQL = new StringBuilder();

                    // The detail WHERE clause is the same as the count query's, so a nonzero count
                    // means this query finds rows.
                    sbSQL.Append("SELECT  UTH_Fund_Long_Name, UTH_Security_ISIN, UTH_Security_Long_Name, UTH_Perc_To_NAV ");
                    sbSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UT_Holding " +
                        DB_Com_Methods.WNLC());
                    sbSQL.Append(" where TRIM(UTH_Fund_Long_Name) in (");
                    sbSQL.Append("@secName) OR TRIM(UTH_ISIN) in (@secName");
                    sbSQL.Append(")");
                    param[0] = new SqlParameter("@secName", secName.Trim());


                    data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    tbl = data.GetDataTable(sbSQL.ToString(), param);
                }
                #endregion


                // tbl holds either the holdings rows or, when the count was zero, the count table.
                return tbl;

            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("Error Message " + ex.ToString());
                throw ex;
            }
        }
        public DataTable retrieveSecuritiesLatestData(string[] shareName)
        {

            StringBuilder sbSQL = null;
            sbSQL = new StringBuilder();
            int isSecAnalytics = 0;
            // An empty array throws IndexOutOfRangeException at shareName[0] below, which is
            // logged and rethrown.
            int n = shareName.Length;

            param = new IDbDataParameter[1];
            try
            {
                
                sbSQL.Append("select count(SA_ID) as rCount ");
                sbSQL.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics " + DB_Com_Methods.WNLC());
                sbSQL.Append(" where TRIM(SA_Long_Name) in (");
                sbSQL.Append("@shareName) OR TRIM(SA_ISIN) in (@shareName");
                sbSQL.Append(")");
                // Replaces the one-slot array made above so that each name has its own slot.
                param = new IDbDataParameter[n];
                param[0] = new SqlParameter("@shareName", shareName[0].Trim());
                for (int i = 1; i < n; i++)
                {
                    // Each further name adds another OR pair, so a row is counted if it matches
                    // any name.
                    sbSQL.Append(" OR TRIM(SA_Long_Name) in (@shareName" + i.ToString() + ") OR TRIM(SA_ISIN) in (@shareName" + i.ToString() + ")");
                    param[i] = new SqlParameter("@shareName" + i.ToString(), shareName[i].Trim());
                }


                IFINIQDBAccess data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                tbl = data.GetDataTable(sbSQL.ToString(), param);

                if (tbl == null && tbl.Rows.Count == 0)
                {
                    isSecAnalytics = 0;
                }
                else if (tbl != null & tbl.Rows.Count > 0)
                {
                    if (tbl.Rows[0]["rCount"].Equals(0))
                    {
                        isSecAnalytics = 0;
                    }
                    else
                    {
                        isSecAnalytics = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                    }
                }


                param = null;

                #region retrieve Data


                // The parameter array is sized to the full name list here, and the count check
                // above covers every name. Only when no name has rows is nothing fetched.
                param = new IDbDataParameter[shareName.Length];
                // Holds the detail query's parameter names, one per name. They are built before
                // the count result is checked.
                string[] shareNameCode = new string[shareName.Length];
                string code = "";
                for (int i = 0; i < shareName.Length; i++)
                {
                    code = "@shareName" + i.ToString();
                    shareNameCode[i] = code;
                    // This writes the trimmed names back into the caller's array, so the caller
                    // sees its entries trimmed after the call.
                    shareName[i] = shareName[i].Trim();

                }
                if (isSecAnalytics != 0)
                {
                    sbSQL = null;

                    sbSQL = new StringBuilder();

                    sbSQL.Append("SELECT SA_Long_Name, SA_ISIN, SA_Date, SA_Close");
                    sbSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Analytics "
                        + DB_Com_Methods.WNLC() + "where ");

                    // Every name except the last ends with OR. The last closes the clause and
                    // appends the ORDER BY, so a single name gives one pair followed directly by
                    // the ORDER BY.
                    for (int i = 0; i < shareName.Length; i++)
                    {
                        if (i != shareName.Length - 1)
                        {
                            sbSQL.Append(
                                "TRIM(SA_Long_Name) in (");
                            sbSQL.Append(shareNameCode[i]);
                            sbSQL.Append(") OR TRIM(SA_ISIN) in (");
                            sbSQL.Append(shareNameCode[i]);
                            sbSQL.Append(") OR ");
                            param[i] = new SqlParameter(shareNameCode[i], shareName[i].Trim());
                        }
                        else
                        {
                            sbSQL.Append(" TRIM(SA_Long_Name) in (");
                            sbSQL.Append(shareNameCode[i]);
                            sbSQL.Append(") OR TRIM(SA_ISIN) in (");
                            sbSQL.Append(shareNameCode[i]);
                            sbSQL.Append(") ORDER BY SA_DATE desc");
                            param[i] = new SqlParameter(shareNameCode[i], shareName[i].Trim());
                        }
                    }


                    data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    tbl = data.GetDataTable(sbSQL.ToString(), param);
                }
                #endregion
                
                return tbl;

            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("Error Message " + ex.ToString());
                throw ex;
            }
        }
        public DataTable retrieveAssetInfo(string[] SecISIN)
        {

            StringBuilder sbSQL = null;
            sbSQL = new StringBuilder();
            int isSecInfo = 0;
            param = new IDbDataParameter[1];
            try
            {

                sbSQL.Append("select count(SA_ISIN) as rCount ");
                sbSQL.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Info " + DB_Com_Methods.WNLC());
                sbSQL.Append(" where TRIM(SA_ISIN) in (");
                sbSQL.Append("@SecISIN");
                sbSQL.Append(")");
                // Replaces the one-slot array. An empty SecISIN throws at index 0 just below, and
                // the error is logged and rethrown.
                param = new IDbDataParameter[SecISIN.Length];
                param[0] = new SqlParameter("@SecISIN", SecISIN[0].Trim());
                for (int i = 1; i < SecISIN.Length; i++)
                {
                    sbSQL.Append(" OR TRIM(SA_ISIN) in (@SecISIN" + i.ToString() + ")");
                    param[i] = new SqlParameter("@SecISIN" + i.ToString(), SecISIN[i].Trim());
                }

                IFINIQDBAccess data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                tbl = data.GetDataTable(sbSQL.ToString(), param);

                if (tbl == null && tbl.Rows.Count == 0)
                {
                    isSecInfo = 0;
                }
                else if (tbl != null & tbl.Rows.Count > 0)
                {
                    if (tbl.Rows[0]["rCount"].Equals(0))
                    {
                        isSecInfo = 0;
                    }
                    else
                    {
                        isSecInfo = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                    }
                }

                param = null;

                #region retrieve Data


                // The array is sized for every ISIN, and the existence check covers every ISIN.
                // A zero count across all ISINs returns the count table instead of asset info.
                param = new IDbDataParameter[SecISIN.Length];
                string[] secISIN = new string[SecISIN.Length];
                string code = "";
                for (int i = 0; i < SecISIN.Length; i++)
                {
                    code = "@SecISIN" + i.ToString();
                    secISIN[i] = code;
                    // The trimmed values are written back into the caller's array, and the detail
                    // parameters take those trimmed values directly.
                    SecISIN[i] = SecISIN[i].Trim();

                }
                if (isSecInfo != 0)
                {
                    sbSQL = null;

                    sbSQL = new StringBuilder();

                    sbSQL.Append("SELECT  SA_Long_Name, SA_ISIN, SA_Asset_Class, SA_Market_Type, SA_Market_Cap ");
                    sbSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Security_Info "
                        + DB_Com_Methods.WNLC() + "where ");

                    for (int i = 0; i < SecISIN.Length; i++)
                    {
                        // The last ISIN closes the clause with no OR after it. Unlike the
                        // analytics query there is no ORDER BY, so row order is left to the
                        // database.
                        if (i != SecISIN.Length -1 )
                        {
                            sbSQL.Append(
                                " TRIM(SA_ISIN) in (");
                            sbSQL.Append(secISIN[i]);
                            sbSQL.Append(") OR ");
                            param[i] = new SqlParameter(secISIN[i], SecISIN[i]);
                        }
                        else
                        {
                            sbSQL.Append(" TRIM(SA_ISIN) in (");
                            sbSQL.Append(secISIN[i]);
                            sbSQL.Append(") ");
                            param[i] = new SqlParameter(secISIN[i], SecISIN[i]);
                        }
                    }


                    data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    tbl = data.GetDataTable(sbSQL.ToString(), param);
                }
                #endregion


                // Either the asset rows or, when no ISIN matched, the count table.
                return tbl;

            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("Error Message " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Returns every index_master column for the rows whose IM_Index_Code equals shareName,
        /// oldest fixing first. Unlike the name lookups above, shareName is not trimmed and
        /// IM_Index_Code is compared without TRIM.
        /// </summary>
        public DataTable retrieveSharesData(string shareName)
        {
            int isIM = 0;
            StringBuilder sbSQL = null;
            sbSQL = new StringBuilder();
            param = new IDbDataParameter[1];

            try
            {
                sbSQL.Append("select count(IM_Index_Code) as rCount  ");
                sbSQL.Append(" FROM  " +PELRORIO_DBN.Instance().CommonDBName+"..index_master" + DB_Com_Methods.WNLC());
                sbSQL.Append(" where IM_Index_Code in (");
                sbSQL.Append("@AssetList");
                sbSQL.Append(")");
                // Only one code is bound, so the IN list holds a single parameter.
                param[0] = new SqlParameter("@AssetList", shareName);

                IFINIQDBAccess data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                tbl = data.GetDataTable(sbSQL.ToString(), param);

                #region checkRowCount
                if (tbl != null || tbl.Rows.Count != 0)
                {
                    if (tbl != null & tbl.Rows.Count > 0)
                    {
                        // A zero count is not DBNull, so it reaches Convert.ToInt32 and gives isIM
                        // = 0, which still skips the detail query.
                        if (tbl.Rows[0]["rCount"].Equals(DBNull.Value))
                        {
                            isIM = 0;
                        }
                        else
                        {
                            isIM = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                        }
                    }
                }
                #endregion

                param = null;
                // One slot, for the same @AssetList binding in the detail query.
                param = new IDbDataParameter[1];
                #region retrieveData
                if (isIM != 0)
                {
                    sbSQL = null;

                    sbSQL = new StringBuilder();
                   
                    sbSQL.Append("SELECT * FROM  " +PELRORIO_DBN.Instance().CommonDBName+"..index_master "
                        + DB_Com_Methods.WNLC());
                    sbSQL.Append(" where IM_Index_Code in (");
                    sbSQL.Append("@AssetList");
                    sbSQL.Append(")");
                    sbSQL.Append(" ORDER BY IM_Fixing_Date_Time ASC ");
                    param[0] = new SqlParameter("@AssetList", shareName);
                    // The accessor from the count query is reused here instead of a new one being
                    // requested.
                    tbl = data.GetDataTable(sbSQL.ToString(), param);
                }
                #endregion


                // The count table with rCount 0 when the code has no rows; otherwise all its
                // fixings in ascending date order.
                return tbl;

            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("Error Message " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Returns only IM_Fixing_Current for the last period fixings of one index code, in
        /// ascending date order, after the same code check as retrieveSharesData. For period "5"
        /// and a code with 20 fixings, the inner query keeps the 5 newest and the outer query lists
        /// them from oldest to newest.
        /// </summary>
        public DataTable getReturnsForGeometricfromDB(string shareName, string period)
        {
            int isIM = 0;
            StringBuilder sbSQL = null;
            sbSQL = new StringBuilder();
            param = new IDbDataParameter[1];

            try
            {
                sbSQL.Append("select count(IM_Index_Code) as rCount  ");
                sbSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..index_master" + DB_Com_Methods.WNLC());
                sbSQL.Append(" where IM_Index_Code in (");
                sbSQL.Append("@AssetList");
                sbSQL.Append(")");
                param[0] = new SqlParameter("@AssetList", shareName);

                IFINIQDBAccess data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                tbl = data.GetDataTable(sbSQL.ToString(), param);

                #region checkRowCount
                if (tbl != null || tbl.Rows.Count != 0)
                {
                    if (tbl != null & tbl.Rows.Count > 0)
                    {
                        if (tbl.Rows[0]["rCount"].Equals(DBNull.Value))
                        {
                            isIM = 0;
                        }
                        else
                        {
                            isIM = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                        }
                    }
                }
                #endregion

                param = null;
                // Two slots, for @AssetList and @period in the detail query.
                param = new IDbDataParameter[2];
                #region retrieveData
                if (isIM != 0)
                {
                    sbSQL = null;

                    sbSQL = new StringBuilder();

                    // TOP takes a parameter here. period must parse as an integer, and
                    // Convert.ToInt32 throws on text such as "30d". The inner query takes the
                    // latest fixings, and the outer query returns them in ascending order.
                    sbSQL.Append("SELECT IM_Fixing_Current FROM (SELECT TOP (@period) IM_Fixing_Current, IM_Fixing_Date_Time");
                    sbSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..index_master "
                        + DB_Com_Methods.WNLC());
                    sbSQL.Append(" where IM_Index_Code in (");
                    sbSQL.Append("@AssetList");
                    sbSQL.Append(")");
                    // SQL Server requires an alias on a derived table, hence latest. The inner
                    // query also selects IM_Fixing_Date_Time so that the outer ORDER BY can use
                    // it.
                    sbSQL.Append(" ORDER BY IM_Fixing_Date_Time DESC) latest");
                    sbSQL.Append(" ORDER BY IM_Fixing_Date_Time ASC ");
                    param[0] = new SqlParameter("@AssetList", shareName);
                    // Convert.ToInt32 returns 0 for a null string, so a null period gives TOP (0)
                    // and an empty result.
                    param[1] = new SqlParameter("@period", Convert.ToInt32(period));
                    tbl = data.GetDataTable(sbSQL.ToString(), param);
                }
                #endregion

                // When the code has no rows, the count table is returned and period is never
                // parsed.
                return tbl;

            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("Error Message " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Runs the same count check and the same detail query as retrieveSharesData. It returns
        /// every column of every fixing for one index code, oldest first, or the count table when
        /// the code has no rows.
        /// </summary>
        public DataTable getmarketIndexReturns(string shareName)
        {
            int isIM = 0;
            StringBuilder sbSQL = null;
            sbSQL = new StringBuilder();
            param = new IDbDataParameter[1];

            try
            {
                sbSQL.Append("select count(IM_Index_Code) as rCount  ");
                sbSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..index_master" + DB_Com_Methods.WNLC());
                sbSQL.Append(" where IM_Index_Code in (");
                sbSQL.Append("@AssetList");
                sbSQL.Append(")");
                param[0] = new SqlParameter("@AssetList", shareName);

                IFINIQDBAccess data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                tbl = data.GetDataTable(sbSQL.ToString(), param);

                #region checkRowCount
                if (tbl != null || tbl.Rows.Count != 0)
                {
                    if (tbl != null & tbl.Rows.Count > 0)
                    {
                        if (tbl.Rows[0]["rCount"].Equals(DBNull.Value))
                        {
                            isIM = 0;
                        }
                        else
                        {
                            isIM = Convert.ToInt32(tbl.Rows[0]["rCount"]);
                        }
                    }
                }
                #endregion

                param = null;
                param = new IDbDataParameter[1];
                #region retrieveData
                if (isIM != 0)
                {
                    sbSQL = null;

                    sbSQL = new StringBuilder();

                    sbSQL.Append("SELECT *");
                    sbSQL.Append(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..index_master "
                        + DB_Com_Methods.WNLC());
                    sbSQL.Append(" where IM_Index_Code in (");
                    sbSQL.Append("@AssetList");
                    sbSQL.Append(")");
                    sbSQL.Append(" ORDER BY IM_Fixing_Date_Time ASC ");
                    param[0] = new SqlParameter("@AssetList", shareName);
                    // As in retrieveSharesData, the count query's accessor is reused for the
                    // detail query.
                    tbl = data.GetDataTable(sbSQL.ToString(), param);
                }
                #endregion

                return tbl;

            }
            catch (Exception ex)
            {
                oLogger.LogInformationMessage("Error Message " + ex.ToString());
                throw ex;
            }

        }
        /// <summary>
        /// Method which returns the asset type and code of a held security.
        /// </summary>
        public DataTable retrieveSecuritiesNamesfromDB(string securityName)
        {

            try
            {
                IFINIQDBAccess data = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("  select A.TypeAsset, A.Code");
                // The join spans two databases: AssetDef from the definition database and the
                // holdings snapshot from the common database. Being an inner join, it returns a
                // code only if the snapshot has rows with that stock code. It returns one row for
                // each such snapshot row, so the same TypeAsset and Code pair can repeat.
                sbSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef A inner join "
                    + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_Snapshot_ByFacility B");
                sbSQL.AppendLine(" on A.Code = B.CEHDSF_CEHD_Stock_Code where A.Code = @securityName");
                // A null securityName is bound as an empty string rather than as null.
                IDbDataParameter[] securityParams = new IDbDataParameter[] { new SqlParameter("@securityName", securityName ?? "") };
                tbl = data.GetDataTable(sbSQL.ToString(), securityParams);
                return tbl;
            }
            catch (Exception ex)
            {

                // Unlike the methods above, the error is wrapped in PelroRioServiceException here
                // and not logged.
                throw new PelroRioServiceException(ex);
            }


        }

        /// <summary>
        /// function to InsertFXHestonParams DataInto the database table
        /// </summary>
        public bool InsertFXHestonParams(string CcyPair, string HestonParams, string Method)
        {
            // One batch performs an update-or-insert keyed on CcyPair and Method. The NOT EXISTS
            // test runs after the UPDATE. When the row already exists, the update runs and the
            // insert is skipped; when it does not, the update is skipped and the insert adds the
            // row.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StringBuilder sbSql = new StringBuilder();
                ParamList = new List<IDbDataParameter>();

                sbSql.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) WHERE CcyPair =@CcyPair AND Method = @Method)");

                sbSql.AppendLine(" BEGIN UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams  With (RowLock) ");

                sbSql.AppendLine(" Set Kappa = @Kappa,");
                sbSql.AppendLine(" Theta = @Theta,");
                sbSql.AppendLine(" Sigma = @Sigma,");
                sbSql.AppendLine(" V0 = @V0,");
                sbSql.AppendLine(" Rho = @Rho,");
                // The update sets Updated_At from the date alone, while the insert below uses
                // CONVERT(DATETIME, GETDATE()), which keeps the time of day.
                sbSql.AppendLine(" Updated_At = CONVERT(DATE,GETDATE()),");
                sbSql.AppendLine(" ObjFun_Value = @ObjFun_Value");
                sbSql.AppendLine(" WHERE CcyPair=@CcyPair ");
                sbSql.AppendLine(" AND ");
                sbSql.AppendLine(" Method = @Method");


                sbSql.AppendLine(" END");
                sbSql.AppendLine(" IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName
                    + "..FX_HestonParams with (nolock) WHERE CcyPair=@CcyPair AND Method = @Method) ");

                sbSql.AppendLine(" BEGIN INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams (CcyPair,Kappa,Theta,Sigma,V0,Rho,Updated_At,ObjFun_Value, Method) VALUES(@CcyPair, @Kappa,@Theta,@Sigma,@V0,@Rho,CONVERT(DATETIME,GETDATE()), @ObjFun_Value, @Method) END");



                // HestonParams must hold at least six comma-separated values in the order Kappa,
                // Theta, Sigma, V0, Rho, ObjFun_Value. For "1.2,0.04,0.5,0.03,-0.6,0.001", Kappa
                // gets "1.2" and ObjFun_Value gets "0.001". Fewer than six values throws
                // IndexOutOfRangeException, which is wrapped below, and values past the sixth are
                // ignored.
                ParamList.Add(oConn.GetINParameter("@CcyPair", CcyPair, DbType.String));
                ParamList.Add(oConn.GetINParameter("@Method", Method, DbType.String));
                // Each value is bound as DbType.String, so converting it to the column's type is
                // done by SQL Server, and the text must be in a form the server accepts.
                ParamList.Add(oConn.GetINParameter("@Kappa", HestonParams.Split(',')[0], DbType.String));
                ParamList.Add(oConn.GetINParameter("@Theta", HestonParams.Split(',')[1], DbType.String));
                ParamList.Add(oConn.GetINParameter("@Sigma", HestonParams.Split(',')[2], DbType.String));
                ParamList.Add(oConn.GetINParameter("@V0", HestonParams.Split(',')[3], DbType.String));
                ParamList.Add(oConn.GetINParameter("@Rho", HestonParams.Split(',')[4], DbType.String));
                ParamList.Add(oConn.GetINParameter("@ObjFun_Value", HestonParams.Split(',')[5], DbType.String));
                return oConn.ExecuteSQL(sbSql.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// function to InsertSLVParams DataInto the database table
        /// </summary>
        public bool InsertSLVParams(string assetList, string SLVParams, string Method)
        {
            // Runs the same update-or-insert batch as InsertFXHestonParams, but on EQ_Params keyed
            // by AssetList and Method. SLVParams uses the same six-value layout, so fewer than six
            // values throws and any extra values are dropped.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StringBuilder sbSql = new StringBuilder();
                ParamList = new List<IDbDataParameter>();

                sbSql.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params with (nolock) WHERE AssetList =@AssetList AND Method = @Method)");

                sbSql.AppendLine(" BEGIN UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params  With (RowLock) ");

                sbSql.AppendLine(" Set Kappa = @Kappa,");
                sbSql.AppendLine(" Theta = @Theta,");
                sbSql.AppendLine(" Sigma = @Sigma,");
                sbSql.AppendLine(" V0 = @V0,");
                sbSql.AppendLine(" Rho = @Rho,");
                sbSql.AppendLine(" Updated_At = CONVERT(DATE,GETDATE()),");
                sbSql.AppendLine(" ObjFun_Value = @ObjFun_Value");
                sbSql.AppendLine(" WHERE AssetList=@AssetList ");
                sbSql.AppendLine(" AND ");
                sbSql.AppendLine(" Method = @Method");


                sbSql.AppendLine(" END");
                sbSql.AppendLine(" IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName
                    + "..EQ_Params with (nolock) WHERE AssetList=@AssetList AND Method = @Method) ");

                sbSql.AppendLine(" BEGIN INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params (AssetList,Kappa,Theta,Sigma,V0,Rho,Updated_At,ObjFun_Value, Method) VALUES(@AssetList, @Kappa,@Theta,@Sigma,@V0,@Rho,CONVERT(DATETIME,GETDATE()), @ObjFun_Value, @Method) END");



                ParamList.Add(oConn.GetINParameter("@AssetList", assetList, DbType.String));
                ParamList.Add(oConn.GetINParameter("@Method", Method, DbType.String));

                ParamList.Add(oConn.GetINParameter("@Kappa", SLVParams.Split(',')[0], DbType.String));
                ParamList.Add(oConn.GetINParameter("@Theta", SLVParams.Split(',')[1], DbType.String));
                ParamList.Add(oConn.GetINParameter("@Sigma", SLVParams.Split(',')[2], DbType.String));
                ParamList.Add(oConn.GetINParameter("@V0", SLVParams.Split(',')[3], DbType.String));
                ParamList.Add(oConn.GetINParameter("@Rho", SLVParams.Split(',')[4], DbType.String));
                ParamList.Add(oConn.GetINParameter("@ObjFun_Value", SLVParams.Split(',')[5], DbType.String));
                return oConn.ExecuteSQL(sbSql.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        public string RetrieveFXHestonParams(string Method, string CcyPair)
        {
            // Returns Kappa, Theta, Sigma, V0 and Rho of one FX_HestonParams row, joined by commas
            // in that order. ObjFun_Value is left out, so the string has five fields, while
            // InsertFXHestonParams takes six. The argument order here is Method then CcyPair, the
            // reverse of the insert method.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StringBuilder sbSql = new StringBuilder();

                sbSql.AppendLine("  select (");
                // CONVERT to nvarchar with no length uses SQL Server's default of 30 characters
                // for each value.
                sbSql.AppendLine(" Convert(nvarchar,Kappa) + ',' ");
                sbSql.AppendLine("  + convert(nvarchar,Theta)+ ','");
                sbSql.AppendLine("  + convert(nvarchar,Sigma)+ ',' ");
                sbSql.AppendLine(" + convert(nvarchar,V0)+ ','");
                sbSql.AppendLine(" + convert(nvarchar,Rho)");

                // Method and CcyPair are written into the SQL as literals, not parameters. Each
                // single quote is doubled so the value stays inside its quoted string, and null
                // becomes an empty string.
                sbSql.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams where Method = '"
                    + (Method ?? "").Replace("'", "''") + "' And CcyPair = '" + (CcyPair ?? "").Replace("'", "''") + "'");
                return oConn.ExecuteStringScalar(sbSql.ToString(), "");
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Method which returns the current fixing of a fixed income security.
        /// </summary>
        public string retrieveBondIR(string fixedIncomeSecurity)
        {

            // Returns IM_Fixing_Current for one IM_Index_Code as text. The code is inlined as a
            // literal in the same way as in RetrieveFXHestonParams, with quotes doubled and null
            // turned into an empty string.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StringBuilder sbSql = new StringBuilder();

                sbSql.AppendLine("  select (");
                sbSql.AppendLine(" Convert(nvarchar,IM_Fixing_Current) ");
                sbSql.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName +
                    "..Index_Master where IM_Index_Code = '" + (fixedIncomeSecurity ?? "").Replace("'", "''") + "'");
                return oConn.ExecuteStringScalar(sbSql.ToString(), "");
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }


        }
        /// <summary>
        /// this method will get data from NOTE_MASTER and TEMPLATE_MASTER
        /// </summary>
        public DataTable DB_GetTemplateCodeAndWhatifPrefixbyNMid(string NoteMasterId)
        {
            // The accessor is created before the try block, so a failure here is not wrapped in
            // PelroRioServiceException.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            StringBuilder sbSql = new StringBuilder();

            try
            {
                
                // Each note is joined to its template on Template_ID, which puts the template code
                // and What_If_Prefix next to the note id and asset.
                sbSql.Append("select tm.template_code ,nm.note_master_id, tm.What_If_Prefix, nm.Asset from ")
                .Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".. Note_Master NM WITH(NOLOCK) join")
                .Append(PELRORIO_DBN.Instance().CommonDBName)
                .AppendLine(".. Template_Master TM WITH(NOLOCK)  on tm.Template_Id = nm.Template_ID ");

                // NoteMasterId is a comma-separated list, and each entry gets its own parameter.
                // For "12, '15'", the clause becomes in (@NoteMasterId0,@NoteMasterId1 ) with
                // values "12" and "15", because spaces and then single quotes are trimmed from
                // each entry. A null input is treated as an empty string and so yields a single
                // parameter.
                string[] noteMasterIds = (NoteMasterId ?? "").Split(',');
                List<IDbDataParameter> noteMasterParams = new List<IDbDataParameter>();
                sbSql.Append(" where NM.note_master_id in (");
                for (int i = 0; i < noteMasterIds.Length; i++)
                {
                    if (i > 0)
                    {
                        sbSql.Append(",");
                    }
                    sbSql.Append("@NoteMasterId" + i.ToString());
                    noteMasterParams.Add(new SqlParameter("@NoteMasterId" + i.ToString(), noteMasterIds[i].Trim().Trim('\'')));
                }
                sbSql.AppendLine(" ) order by nm.note_master_id desc");
                return oConn.GetDataTable(sbSql.ToString(), noteMasterParams.ToArray());
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // oConn is a class field, and clearing it in finally leaves it null after every
                // call, whether the query succeeded or threw.
                sbSql = null;
                oConn = null;
            }

        }

        public DataTable GetConcentration_by_underlying_WhatIf()
        {
            // Runs the stored procedure Concentration_by_underlying_WhatIf with no parameters and
            // returns its result table. As in the method above, the accessor is created outside
            // the try block and the field is cleared in finally.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                return oConn.GetDataTableFromStProc("Concentration_by_underlying_WhatIf", null);
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
            }

           
        }
    }
}
