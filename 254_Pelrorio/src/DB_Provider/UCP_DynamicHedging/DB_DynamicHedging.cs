/*
 * Builds and runs two SQL Server queries that feed a pair of hedging grids for one note: customer
 * orders for the left grid and linked counterparty orders for the right grid. Both methods take
 * the same path. Each writes command text into SQLData and gets an accessor for the common
 * database. It narrows by order status when asked, runs the text, and returns the table, or null
 * when the table has no rows. The two fields are instance fields, reassigned at the start of every
 * call and set to null in each finally block.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.UCP_DynamicHedging
{
    class DB_DynamicHedging
    {
        /// <summary>
        /// Command text for the current call; replaced at the start of each method and cleared in
        /// finally.
        /// </summary>
        StringBuilder SQLData;
        /// <summary>
        /// Accessor for the common database, fetched from the factory on every call and dropped in
        /// finally.
        /// </summary>
        IFINIQDBAccess oConn;


        /// <summary>
        /// Returns the note's customer-side orders. The Right_ columns are empty strings or values
        /// derived from the same row, and they carry the names the right-grid query also returns.
        /// </summary>
        public DataTable DB_GetDataForLeftGrid(long iNoteMasterID, string sOrderStatus)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt;

                // STATUS maps OPEN to Order and FULL to Booked; with no ELSE branch, any other
                // Filled_Status yields NULL.
                SQLData.AppendLine("SELECT  '' as Right_RO_Id, '' AS Right_Parent_RO_Id,''as 'Right_Customer_Name', na.NA_Customer_ID as 'Customer_Id', NORM.RO_Id,CASE NORM.Filled_Status WHEN 'OPEN' THEN 'Order' WHEN 'FULL' THEN 'Booked'	END AS STATUS,norm.Exotic_Misc1");
                // Sr_No numbers rows by trade date while the final ORDER BY sorts on Exotic_Misc1,
                // so the serial numbers need not run in display order. Style 106 renders the date
                // as dd mon yyyy.
                SQLData.AppendLine(",ROW_NUMBER() OVER (ORDER BY norm.Trade_date) AS Sr_No	,convert(NVARCHAR(20), NORM.Trade_Date, 106) AS Trade_Date	,NORM.Customer_Name	,norm.BS_Direction	,norm.Nominal_Amount,convert(NVARCHAR(20), norm.Customer_Price_NR) AS Customer_Price_NR	,norm.No_Of_Shares");
                SQLData.AppendLine(",CASE NORM.Filled_Status WHEN 'OPEN' THEN 'Pending'	WHEN 'FULL'	THEN 'Hedged'END AS 'Right_STATUS'	,'' AS 'Right_Customer_Id'");
                // Right_BS_Direction proposes the opposite side of the customer trade: BUY becomes
                // SELL, and SELL or any other value becomes BUY.
                SQLData.AppendLine("	,norm.Dealer_Price	,CASE norm.BS_Direction	WHEN 'BUY'	THEN 'SELL'	ELSE 'BUY'	END AS 'Right_BS_Direction'	,norm.Deal_Customer_Type,'Counterparty' AS 'Right_Deal_Customer_Type'");
                // CheckStatus is the text TRUE only for OPEN orders; a NULL Hard_Margin is
                // reported as 0.00.
                SQLData.AppendLine(",CASE norm.Filled_Status WHEN 'OPEN' THEN 'TRUE' ELSE 'FALSE' END AS CheckStatus,norm.Exotic_Misc1 AS Right_Exotic_Misc1, ISNULL(NORM.Hard_Margin,'0.00') as Left_Hard_Margin");
                SQLData.AppendLine("	FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_order_rm NORM WITH (NOLOCK)");
                // The join to Note_Accounts must match both the note and the order id, so an order
                // with no account row is left out.
                SQLData.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts NA WITH(NOLOCK) ON NORM.Note_Master_ID=NA.NA_NM_ID and norm.RO_Id=na.NA_RO_ID");
                SQLData.AppendLine("WHERE NORM.Note_Master_Id ='" + iNoteMasterID + "' AND norm.Deal_Customer_Type = 'Customer'");
                // Status filter, compared without regard to case: PENDING keeps OPEN orders and
                // BOOKED keeps FULL orders. Any other text adds no filter, so both states come
                // back. A null sOrderStatus makes ToUpper throw, and the catch rethrows it.
                if (sOrderStatus.ToUpper() == "PENDING")
                {
                    SQLData.AppendLine("and  NORM.Filled_Status='OPEN'");

                }
                else if (sOrderStatus.ToUpper() == "BOOKED")
                {
                    SQLData.AppendLine("and  NORM.Filled_Status='FULL'");
                }
                SQLData.AppendLine("and NORM.Active_YNFlag='Y'");
                SQLData.AppendLine(" ORDER BY norm.Exotic_Misc1");


                // An empty result is turned into null, so callers test for null rather than for
                // zero rows.
                dt = oConn.GetDataTable(SQLData.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the note's counterparty orders that another order points to through
        /// LinkedOrderId. The Right_ columns hold the matching deal's customer name and direction.
        /// </summary>
        public DataTable DB_GetDataForRightGrid(long iNoteMasterID, string sOrderStatus)

        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt;

                // CheckStatus is always True here, unlike the left grid where it depends on the
                // fill status.
                SQLData.AppendLine("select 'True' as 'CheckStatus', NORM.RO_Id as 'Right_RO_Id',CASE NORM.Filled_Status WHEN 'OPEN' THEN 'Order' WHEN 'FULL' THEN 'Booked'	END AS  STATUS,NORM.Dealer_Price");
                SQLData.AppendLine(",ROW_NUMBER() OVER(ORDER BY norm.Trade_date ) AS Sr_No");
                SQLData.AppendLine(" ,convert(nvarchar(20), NORM.Trade_Date,106) as Trade_Date,NORM.Customer_Name,norm.BS_Direction,norm.Nominal_Amount,norm.Customer_Price_NR,norm.No_Of_Shares,NA.NA_Acc_Type ");
                SQLData.AppendLine(",norm1.RO_Id AS 'Right_Ro_Id'");
                SQLData.AppendLine("	, case NORM.Filled_Status when 'OPEN' THEN 'Pending' WHEN 'FULL' THEN 'Hedged' END AS 'Right_STATUS'");
                SQLData.AppendLine("	,ND.Customer_Name as 'Right_Customer_Name'");
                SQLData.AppendLine("	,na.NA_Customer_ID as 'Customer_Id','' as 'Right_Customer_Id'");
                SQLData.AppendLine(",ND.BS_Direction  AS 'Right_BS_Direction', ISNULL(NORM.Hard_Margin,'0.00')  AS Right_Hard_Margin");
                SQLData.AppendLine("	,norm.Deal_Customer_Type,nd.Deal_Customer_Type as 'Right_Deal_Customer_Type',norm.Exotic_Misc1 as Right_Exotic_MIsc1");
                // The self-join keeps only counterparty orders named in some order's
                // LinkedOrderId. An order named by several orders appears once per reference.
                SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..note_order_rm NORM WITH(NOLOCK) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM NORM1 WITH(NOLOCK) ON  NORM.RO_ID=NORM1.LinkedOrderId ");
                SQLData.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts NA WITH(NOLOCK) ON NORM.Note_Master_ID=NA.NA_NM_ID and norm.RO_Id=na.NA_RO_ID");
                // Outer join: when no note_Deals row has this order as parent, Right_Customer_Name
                // and Right_BS_Direction come back NULL while the order still shows.
                SQLData.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..note_Deals ND WITH (NOLOCK) ON nd.Parent_RO_Id = norm.RO_Id");
                // Upper-casing Deal_Customer_Type makes the Counterparty match ignore case.
                SQLData.AppendLine("where NORM.Note_Master_Id ='" + iNoteMasterID + "' and  upper(norm.Deal_Customer_Type)='COUNTERPARTY'");

                if (sOrderStatus.ToUpper() == "PENDING")
                {
                    SQLData.AppendLine("and  NORM.Filled_Status='OPEN'");

                }
                else if (sOrderStatus.ToUpper() == "BOOKED")
                {
                    SQLData.AppendLine("and  NORM.Filled_Status='FULL'");
                }
                SQLData.AppendLine("and NORM.Active_YNFlag='Y'");
                // Newest order ids come first, unlike the left grid's Exotic_Misc1 order.
                SQLData.AppendLine("	ORDER BY NORM.RO_Id desc");


                dt = oConn.GetDataTable(SQLData.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

    }
}
