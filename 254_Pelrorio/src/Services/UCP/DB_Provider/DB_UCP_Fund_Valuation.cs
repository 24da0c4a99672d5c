/*
 * Reads fund valuation data from the common database: a customer's holdings split by sector, the
 * same holdings priced at the latest index fixing, and the customers on a note. Each public method
 * puts a fresh StringBuilder and accessor into the shared instance fields. It builds one
 * parameterised SELECT, runs it through GetDataTable, and nulls both fields in finally. Because
 * the fields are shared, one instance must not serve overlapping calls. Customer and note ids that
 * are null are sent as empty strings.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCP.DB_Provider
{
    internal class DB_UCP_Fund_Valuation
    {
        StringBuilder strSQL;
        IFINIQDBAccess oConn;

        #region Database Functions
        /// <summary>
        /// Returns one row per fund, sector, holding, percentage and currency for the customer's
        /// active deals. Allocation is the summed nominal times the percentage over 100. For
        /// example, a nominal of 10,000 and an Investment of 25 give 10,000 × 25 / 100 = 2,500.
        /// </summary>
        public DataTable DB_getGridFundsValuation(string custId)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                DataTable dt = new DataTable();
                strSQL.AppendLine("SELECT ND.Asset_Code AS 'Fund', USA.Asset_Class AS 'Sector', USA.Holdings AS 'Share' ");
                strSQL.AppendLine(",Investment As 'Percentage', Note_Ccy As 'Ccy', SUM(ND.Nominal_Amt) As 'Investment'");
                strSQL.AppendLine(",(SUM(ND.Nominal_Amt) * Investment) / 100 As 'Allocation' ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND with(NOLOCK) ");
                strSQL.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Sector_Analysis USA with(NOLOCK) ");
                strSQL.AppendLine("on ND.Asset_Code = USA.UT_Code");
                strSQL.AppendLine("WHERE Customer_Id = @custId");
                strSQL.AppendLine("AND Active_YNFlag = 'Y'");
                strSQL.AppendLine("GROUP BY ND.Asset_Code,USA.Asset_Class,USA.Holdings,Investment,Note_Ccy");
                strSQL.AppendLine("Order by Note_Ccy desc");
                dt = oConn.GetDataTable(strSQL.ToString(), new IDbDataParameter[] { new SqlParameter("@custId", custId ?? string.Empty) });
                // An empty result becomes null rather than an empty table, so callers must check
                // for null. The other two methods in this class return the table as GetDataTable
                // gives it.
                if (dt.Rows.Count > 0) { return dt; } 
                else { return null; }

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }
        
        /// <summary>
        /// Returns the customer's active deals per fund and trade date. Each deal is priced at the
        /// most recent fixing of the index whose code ends with the fund's asset code, giving NAV,
        /// PnL and percentage performance against the customer price.
        /// </summary>
        public DataTable DB_getFundsValuationGraphDetails(string custId)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                DataTable dt = new DataTable();
                    strSQL.AppendLine("SELECT ND.Asset_Code AS 'Fund', ND.No_Of_Shares AS 'Units', ND.Trade_Date AS 'Trade_Date' ");
                    strSQL.AppendLine(",ND.Note_Ccy AS 'Ccy' ,SUM(ND.Nominal_Amt) AS 'Investment' ,ND.Customer_Price AS 'Cost'");
                    // The NAV subquery finds the Index_Master row whose code ends with the asset
                    // code and takes its newest IH_Fixing_Value by fixing date. The inner lookup
                    // must yield a single IM_ID for the equality to hold. The same lookup is
                    // repeated in PnL and Performance, so all three must change together.
                    strSQL.AppendLine(",(SELECT TOP 1 IH_Fixing_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History with(NOLOCK)");
                    strSQL.AppendLine("WHERE IH_IM_ID = (SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master with(NOLOCK)");
                    strSQL.AppendLine("WHERE IM_Index_Code LIKE '%' + ND.Asset_Code) ORDER BY IH_Fixing_Date DESC) AS 'NAV'");
                    // PnL is units times NAV minus units times cost. For example, 100 units at a
                    // NAV of 12 and a cost of 10 give 1,200 − 1,000 = 200.
                    strSQL.AppendLine(",((ND.No_Of_Shares * (SELECT TOP 1 IH_Fixing_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History with(NOLOCK)");
                    strSQL.AppendLine("WHERE IH_IM_ID = (SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master WITH(NOLOCK)");
                    strSQL.AppendLine("WHERE IM_Index_Code LIKE '%' + ND.Asset_Code) ORDER BY IH_Fixing_Date DESC) )");
                    strSQL.AppendLine("- (ND.No_Of_Shares * ND.Customer_Price)) AS 'PnL'");
                    // The CASE returns 0 when the customer price is 0, which avoids a division by
                    // zero. Otherwise performance is the percentage move from cost to NAV. For
                    // example, a NAV of 12 and a cost of 10 give (12 − 10) / 10 × 100 = 20.
                    strSQL.AppendLine(",CASE WHEN ND.Customer_Price = 0 THEN 0 ELSE");
                    strSQL.AppendLine("(((SELECT TOP 1 IH_Fixing_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History with(NOLOCK)");
                    strSQL.AppendLine("WHERE IH_IM_ID = (SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master WITH(NOLOCK) WHERE IM_Index_Code LIKE '%' + ND.Asset_Code)");
                    strSQL.AppendLine("ORDER BY IH_Fixing_Date DESC) - ND.Customer_Price) / ND.Customer_Price) * 100 END AS 'Performance'");
                    strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND with(NOLOCK) ");
                    // Joining to the distinct UT_Code list keeps only funds that appear in sector
                    // analysis. Unlike the grid query's plain join, it does not repeat a deal once
                    // per sector row.
                    strSQL.AppendLine("INNER JOIN (SELECT DISTINCT UT_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Sector_Analysis with(NOLOCK)) USA ");
                    strSQL.AppendLine("on ND.Asset_Code = USA.UT_Code");
                    strSQL.AppendLine("WHERE Customer_Id = @custId");
                    strSQL.AppendLine("AND Active_YNFlag = 'Y'");
                    // Nominal_Amt is itself grouped, so SUM only adds deals that match in every
                    // grouped column.
                    strSQL.AppendLine("GROUP BY ND.Asset_Code, ND.No_Of_Shares, ND.Trade_Date, ND.Note_Ccy, ND.Nominal_Amt, ND.Customer_Price");
                    strSQL.AppendLine("Order by ND.Asset_Code desc, ND.Trade_Date  desc");
                    return oConn.GetDataTable(strSQL.ToString(), new IDbDataParameter[] { new SqlParameter("@custId", custId ?? string.Empty) });
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }



        /// <summary>
        /// Lists the distinct non-counterparty customers on a note master, with deal id and active
        /// flag. Active deals are kept. Inactive deals are kept unless the deletion reason is
        /// Uplift, Unwind, Transfer, Split or Switch, and Closeout is kept explicitly.
        /// </summary>
        public DataTable DB_getCustNameOnly(string noteMasterId)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                DataTable dt = new DataTable();
                strSQL.AppendLine("Select DISTINCT Customer_Id,Customer_Name,note_deal_id ,Active_YNFlag FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND WITH (NOLOCK)");
                strSQL.AppendLine("WHERE Note_Master_Id = @noteMasterId");
                strSQL.AppendLine("AND Deal_Customer_Type <> 'Counterparty'");
                strSQL.AppendLine("and (Active_YNFlag = 'Y'");
                // ISNULL turns a null deletion reason into an empty string, so inactive deals with
                // no reason pass the exclusion tests and are kept.
                strSQL.AppendLine("OR (ND.Active_YNFlag='N' AND (isnull(Nd.Deletion_Reason,'') <>'Uplift' AND isnull(Nd.Deletion_Reason,'') <>'Unwind' AND isnull(Nd.Deletion_Reason,'') <>'Transfer' ");
                strSQL.AppendLine("AND isnull(Nd.Deletion_Reason, '') <> 'Split' AND isnull(Nd.Deletion_Reason, '') <> 'Switch')");
                strSQL.AppendLine("or  isnull(Nd.Deletion_Reason,'') ='Closeout' ) )");
                strSQL.AppendLine("order by note_deal_id ");
                return oConn.GetDataTable(strSQL.ToString(), new IDbDataParameter[] { new SqlParameter("@noteMasterId", noteMasterId ?? string.Empty) });
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        #endregion Database Functions
    }
}
