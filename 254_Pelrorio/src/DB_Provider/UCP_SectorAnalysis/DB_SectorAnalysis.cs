/*
 * Supplies chart and grid data from UCP_Sector_Analysis, whose rows are keyed by UT_Code and carry
 * Fund_Type, Asset_Class, Holdings and an Investment weight. The three graph queries form a
 * drill-down for one note. The note's Asset selects the UT_Code; the fund-type chart sums
 * Investment per fund type, the asset-class chart sums within the top fund type, and the holdings
 * chart lists holdings within the top asset class. The grid query instead starts from a customer's
 * active deals and turns each weight into an allocated amount. Each call builds parameterized SQL
 * in strSQL, runs it on a freshly obtained accessor and clears both fields in finally.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.DataContracts.UCP_SectorAnalysis;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.UCP_SectorAnalysis
{
    class DB_SectorAnalysis
    {
        /// <summary>
        /// Query text for the current call; cleared in finally.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common database, reassigned on every call.
        /// </summary>
        IFINIQDBAccess oConn;

        #region "Get Data For The Graph For Fund Type"
        /// <summary>
        /// Get Data for the Graph For Fund Type
        /// </summary>
        internal DataTable DB_GetGraphDetailsFundType(string NMId)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Empty prefix, so each table name starts with the common database name.
                string CommonDB = "";
                DataTable GraphData = new DataTable();
                
                // Sums Investment per Fund_Type for the asset held by the note, largest total
                // first.
                strSQL.AppendLine("SELECT Fund_Type,SUM(Investment) As Value FROM ");
                strSQL.Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.UCP_Sector_Analysis with(NOLOCK) ");
                strSQL.Append("WHERE UT_Code = (select Asset FROM ").Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_Master with(NOLOCK) ");
                // The subquery turns the note id into its Asset, which is matched against UT_Code.
                // A note id with no row gives NULL and so no result rows.
                strSQL.Append("WHERE Note_Master_Id = @NMId").AppendLine(")");
                strSQL.AppendLine("group by Fund_Type");
                strSQL.AppendLine("order by Value desc");

                IDbDataParameter[] parms = new IDbDataParameter[1];
                // A null NMId is bound as an empty string rather than as NULL.
                parms[0] = oConn.GetINParameter("@NMId", NMId ?? string.Empty, DbType.String);
                
                return oConn.GetDataTable(strSQL.ToString(), parms);
            }
            catch (Exception)
            {
                // Any failure, including a connection error, returns null instead of throwing, so
                // callers must test for null. The other methods here wrap the error in
                // PelroRioServiceException.
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region "Get Data For The Graph For Asset Class"
        /// <summary>
        /// Get Data for the Graph for Asset Class
        /// </summary>
        internal DataTable DB_GetGraphDetailsAssetClass(string NMId)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable GraphData = new DataTable();
                string CommonDB = "";
                
                // Sums Investment per Asset_Class, restricted to the same asset and to the fund
                // type with the largest total.
                strSQL.AppendLine("select Asset_Class, SUM(Investment) As Value FROM" );
                strSQL.Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.UCP_Sector_Analysis with(NOLOCK) ");
                // The derived table T picks that fund type. For example, totals of Equity 60 and
                // Bond 40 give Equity, so only Equity's asset classes are summed. When totals tie,
                // TOP 1 may return either.
                strSQL.AppendLine("where Fund_Type = (select T.Fund_Type FROM"); 
                strSQL.AppendLine("(select TOP 1 Fund_Type,SUM(Investment) as value FROM" );
                strSQL.Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.UCP_Sector_Analysis with(NOLOCK) ");
                strSQL.Append("WHERE UT_Code = (select Asset from ").Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.note_Master with(NOLOCK) where Note_Master_Id = @NMId").AppendLine(") ");
                strSQL.AppendLine("group by Fund_Type order by value desc ) T) ");
                // The asset filter is repeated outside the subquery, because the top fund type
                // alone would also match rows of other assets.
                strSQL.AppendLine("and UT_Code = (select Asset from ").Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.note_Master with(NOLOCK) where Note_Master_Id = @NMId").AppendLine(") ");
                strSQL.AppendLine("group by Asset_Class");
                strSQL.AppendLine("order by Value desc");

                IDbDataParameter[] parms = new IDbDataParameter[1];
                parms[0] = oConn.GetINParameter("@NMId", NMId ?? string.Empty, DbType.String);
                
                return oConn.GetDataTable(strSQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                // Errors are wrapped in PelroRioServiceException; finally still clears the fields.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region "Get Data for the Graph For Holdings"
        /// <summary>
        /// Get Data for the Graph For Holdings
        /// </summary>
        internal DataTable DB_GetGraphDetailsHoldings(string NMId)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable GraphData = new DataTable();
                string CommonDB = "";

                // Lists holdings with their Investment for the note's asset, limited to the asset
                // class with the largest summed Investment.
                strSQL.AppendLine("select Holdings, Investment As Value FROM");
                strSQL.Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.UCP_Sector_Analysis with(NOLOCK) ");
                strSQL.AppendLine("where Asset_Class = (select T.Asset_Class FROM" );
                // This top asset class is chosen across all fund types of the asset, not within
                // the top fund type used by the asset-class chart. The two charts can therefore
                // drill into different branches.
                strSQL.AppendLine("(select TOP 1 Asset_Class,SUM(Investment) as value FROM" );
                strSQL.Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.UCP_Sector_Analysis with(NOLOCK) ");
                strSQL.Append("where UT_Code = (select Asset from ").Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master with(NOLOCK) where Note_Master_Id = @NMId").AppendLine(")");
                strSQL.AppendLine("group by Asset_Class order by value desc ) T)");
                strSQL.Append("and UT_Code = (select Asset from ").Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master with(NOLOCK) where Note_Master_Id = @NMId").AppendLine(")");
                // Grouping on Holdings and Investment collapses rows that repeat the same pair
                // into one.
                strSQL.AppendLine("group by Holdings, Investment ");
                strSQL.AppendLine("order by Value desc");

                IDbDataParameter[] parms = new IDbDataParameter[1];
                parms[0] = oConn.GetINParameter("@NMId", NMId ?? string.Empty, DbType.String);
                
                return oConn.GetDataTable(strSQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region Get Data for the  Grid
        /// <summary>
        /// Get Data for the Grid
        /// </summary>
        public DataTable DB_GetGridDetails(string custId)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string CommonDB = "";
                DataTable GraphData = new DataTable();
                
                // For each fund the customer holds, lists every sector and share from the sector
                // table with its weight, the customer's summed nominal and the implied amount.
                strSQL.AppendLine("SELECT ND.Asset_Code AS 'Fund', USA.Asset_Class AS 'Sector', USA.Holdings AS 'Share' ");
                strSQL.AppendLine(",Investment As 'Percentage', Note_Ccy As 'Ccy', SUM(ND.Nominal_Amt) As 'Investment'");
                // Allocation treats Investment as a percentage of the summed nominal. A nominal
                // total of 200000 with Investment 12.5 gives 200000 × 12.5 / 100 = 25000.
                strSQL.AppendLine(",(SUM(ND.Nominal_Amt) * Investment) / 100 As 'Allocation' ");
                strSQL.Append("FROM ").Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_deals ND with(NOLOCK) ");
                strSQL.Append("INNER JOIN ").Append(CommonDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.UCP_Sector_Analysis USA with(NOLOCK) ");
                // Deals join sector rows on the fund code. A fund without sector rows is left out,
                // and each of its sector rows repeats the fund's nominal sum.
                strSQL.AppendLine("on ND.Asset_Code = USA.UT_Code");
                // Only the customer's rows whose Active_YNFlag is Y are counted.
                strSQL.AppendLine("WHERE Customer_Id = @CustId");
                strSQL.AppendLine("AND Active_YNFlag = 'Y'");
                strSQL.AppendLine("GROUP BY ND.Asset_Code,USA.Asset_Class,USA.Holdings,Investment,Note_Ccy");
                // Rows sort by currency, descending; the order within one currency is not fixed.
                strSQL.AppendLine("Order by Note_Ccy desc");

                IDbDataParameter[] parms = new IDbDataParameter[1];
                parms[0] = oConn.GetINParameter("@CustId", custId ?? string.Empty, DbType.String);
            
                return oConn.GetDataTable(strSQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion

    }
}
