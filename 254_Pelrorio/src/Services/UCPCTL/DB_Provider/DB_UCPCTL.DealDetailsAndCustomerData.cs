/*
 * Loads the deal rows shown in the UCP popup for one note master, and counts that master's
 * customer rows. The source table is chosen from the deal id's first letter and from which tables
 * already hold qualifying rows: Note_Deals first, then Note_Order_RM, then the Note_Master
 * defaults. Both methods build SQL text in the shared SQLData field and run it through the
 * accessor held in oConn. Each method assigns these fields on entry and nulls them in its finally
 * block. Text ids pass through EscapeSqlLiteral before being placed inside quoted literals, and
 * paged results hold 10 rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    internal partial class DB_UCPCTL
    {
        #region <Get Deal Details Data>
        //DB_GetDealDetails will fetch Deal Details to be loaded in UCP Popup
        internal DataTable DB_GetDealDetails(string sNoteMasterId, string sNoteDealId, string strPageNo)
        {
            // The shape of the returned table depends on the path taken. It is the detailed
            // Note_Deals select, the detailed Note_Order_RM select, or a raw select * of
            // Note_Master joined to Template_Master. A null sNoteDealId comes back from
            // EscapeSqlLiteral as null, so StartsWith throws and the exception is rethrown. A
            // strPageNo of "" returns all rows; any other value has to parse as an integer.
            DataTable dtDeal = new DataTable();
            SQLData = new StringBuilder();
            string sShowCancelledLegs = "";
            // The accessor is opened for the common database. The queries name both databases with
            // the db..table form, so CustomerDetails in the customer database is reached through
            // this same accessor.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Doubling single quotes keeps a quote in an id from closing the literal it is
                // spliced into. For example, A'1 becomes A''1, which the server reads back as A'1.
                sNoteMasterId = EscapeSqlLiteral(sNoteMasterId);
                sNoteDealId = EscapeSqlLiteral(sNoteDealId);
                // Introduced for showing the Cancelled deal in UCP
                sShowCancelledLegs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPShowCancelledLegs", 0);
                // An empty setting counts as NO. Later checks compare the upper-cased value with
                // YES, so yes or Yes also turn cancelled legs on, while any other text behaves
                // like NO.
                if (sShowCancelledLegs == "")
                {
                    sShowCancelledLegs = "NO";
                }
                // Ids starting with R go straight to Note_Order_RM without looking at Note_Deals.
                // An empty id fails both StartsWith tests and falls through to the last branch,
                // where the deal filter is skipped and every qualifying deal of the master is
                // listed.
                if (sNoteDealId.StartsWith("R")) // Check for RO from Note_Order_RM
                {
                    SQLData = new StringBuilder();
                    // Note_Order_RM has no columns for several deal fields, so they are selected
                    // as empty strings or fixed values. Nominal_Amount is repeated as Nominal_Amt,
                    // Initial_Notional and Current_Notional. Together these give the order rows
                    // many of the same column names as the Note_Deals select.
                    SQLData.AppendLine("select NORM.Template_ID,TM.Template_Code,NORM.Nominal_Amount as Nominal_Amt,NORM.Nominal_Amount as Initial_Notional,NORM.Nominal_Amount as Current_Notional,NORM.No_Of_Shares,NM.Hedging_Type,NORM.Book_Name,NORM.Customer_Name,NM.Created_By,NORM.RO_Id,NORM.Parent_PO_ID,NORM.Parent_Deal_ID,NORM.Reference_Number");
                    SQLData.AppendLine(" ,NORM.Customer_Name as CounterPartyName,NORM.Deal_Customer_Type,NM.Hedging_Type,NM.Link_No as Link_No,NORM.BS_Direction,NORM.Note_Product_Name");
                    SQLData.AppendLine(",NORM.Customer_Price_NR,'' as Total_Prem,'' as Initial_MR,'' AS Bank_Cash_AC_Number");
                    SQLData.AppendLine(",NM.Asset,TSM_Employee_ID as RM_ID,NORM.Margin_PC AS Initial_MR_Pct,NM.RecepieFlag");
                    SQLData.AppendLine(",NM.Template_Sr_No,NM.Type,NM.RM,NM.Currency,NM.Entity_ID,NM.Exchange,NM.C_Fixing_Frequency,NM.Note_Master_Id");
                    SQLData.AppendLine(",NM.C_Settlement_Frequency,NM.Coupon_Frequency,NM.Callable_Frequency,NM.Soft_Tenor,NM.Upfront,NM.Misc4,NORM.Trade_Date,NM.Value_Date,NM.Valuation_Date,NM.Maturity_Date");
                    SQLData.AppendLine(",NORM.Book_Name,NORM.RM_Employee_ID,NORM.RM_Name,''as Fee1_Amt,''as Fee1_Ccy,''as Note_Ccy_Profit,''as tax_Amount");
                    SQLData.AppendLine(",NORM.RO_Id as Note_Deal_Id,NORM.No_Of_Shares,''as ccy1_notional,'' as ccy2_notional");
                    SQLData.AppendLine(",NM.Participation_Rate , NM.ISIN,NM.Product_Catagory,NM.Note_Product_Rating,NM.Open_Date,NM.Close_Date,NM.Option_cut,NM.CutOff_Time,NM.Note_Issuer_Date_Offset ");
                    SQLData.AppendLine(",NM.Strategy_Code,NM.Minimum_Investment_Amount,NM.Minimum_Issue_Size , NM.PerUnit_Equivalent_Amount , NM.Max_Orders_Per_Product,NM.Maximum_Issue_Size ,NM.Remarks");
                    SQLData.AppendLine(", NM.Minimum_Tolerence_Amount , NM.Maximum_Tolerence_Amount , NM.Trigger_Amount_Warning ");
                    SQLData.AppendLine(",NORM.Currency as Fee_Ccy,NORM.Currency as ccy1,NORM.Currency as ccy2,isnull(Order_Entry_Type,'N')as Order_Entry_Type");
                    SQLData.AppendLine(",NM.Product_Name,NORM.Dealer_Price,NORM.Profit_PA as Profit_Spread_PA,NORM.Customer_Price_NR as Customer_Price,NORM.Created_at,NORM.BS_Direction");
                    SQLData.AppendLine(",NM.NM_Watch_Level_Market,NM.NM_Watch_Level_Target");
                    SQLData.AppendLine(",NM.Restructured_YN,NM.Template_Instance");
                    SQLData.AppendLine(",NORM.Start_Date,CD.CustomerID as Customer_Id");
                    SQLData.AppendLine(",NM.Transferable_YN_Flag,NORM.Active_YNFlag,NORM.Deal_type,NORM.Reference_number as Note_Ref");
                    // An empty or NULL Order_Status is reported as New and Amend as AmendOld; any
                    // other status passes through unchanged. Verified_YN is the constant Y for
                    // every order row.
                    SQLData.AppendLine(",NORM_PC_Product_ID as ND_PC_Product_ID,case ISNULL(NORM.Order_Status,'') when '' THEn 'New' WHEN 'Amend' Then 'AmendOld' else NORM.Order_Status END Order_Status,'Y' as Verified_YN ,NORM.Beneficiary_Book_Id as BookId ");
                    SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MAster NM WITH(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ,");
                    SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NORM WITH(NOLOCK) , ");
                    SQLData.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)");
                    SQLData.AppendLine(" WHERE");
                    SQLData.AppendLine(" NORM.Template_ID = TM.Template_ID");
                    // Customers are matched by comparing CustomerDetails.CustomerName with the
                    // order's Customer_Name, not by id. An order whose name has no exact match in
                    // CustomerDetails is left out, and a name held by two customers yields one row
                    // per match.
                    SQLData.AppendLine(" AND NM.Note_Master_Id=NORM.Note_Master_ID and CD.CustomerName= NORM.Customer_Name");
                    // This path filters only on active flags and never reads the
                    // UCPShowCancelledLegs setting, so inactive orders do not appear here whatever
                    // the setting says.
                    SQLData.AppendLine(" AND NM.Note_Master_ID ='" + sNoteMasterId + "'  AND NM.Active_YN_Flag='Y' ");
                    SQLData.AppendLine("AND NORM.Active_YNFlag='Y'");
                    SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                    SQLData.AppendLine("order by NORM.Deal_Customer_Type,NORM.RO_Id ");
                    // With strPageNo "3", the query skips 10*(3-1)=20 rows and returns rows 21 to
                    // 30 of the ordered list; "1" gives rows 1 to 10. OFFSET only works after the
                    // ORDER BY just above. A page text that Convert.ToInt32 cannot parse throws,
                    // and the exception is rethrown.
                    if (strPageNo != "")
                    {
                        int i = Convert.ToInt32(strPageNo);
                        SQLData.AppendLine("OFFSET 10 * (" + i.ToString() + " - 1) ROWS");
                        SQLData.AppendLine("FETCH NEXT 10 ROWS ONLY OPTION(RECOMPILE);");
                    }
                    dtDeal = oConn.GetDataTable(SQLData.ToString());
                }
                else if (sNoteDealId.StartsWith("E")) // Check for data in Note_Deals
                {
                    // This first query only tests whether the master has any qualifying rows in
                    // Note_Deals. It ignores the deal id, and its rows are thrown away when a
                    // later select replaces dtDeal.
                    SQLData.AppendLine("select * from  " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals WITH(NOLOCK) where Note_Master_Id='" + sNoteMasterId + "'");
                    // With the setting YES, inactive legs whose Deletion_Reason is Cancel or
                    // InProgress are added to the active and unwound ones. Otherwise only active
                    // legs and inactive legs deleted by Unwind qualify.
                    if (sShowCancelledLegs.ToUpper() == "YES")
                    {
                        SQLData.AppendLine(" AND (Active_YNFlag='Y' OR (Active_YNFlag='N' AND Deletion_Reason='Unwind') OR (Active_YNFlag = 'N' AND Deletion_Reason = 'Cancel') OR (Active_YNFlag='N' AND Deletion_Reason='InProgress'))");
                    }
                    else
                    {
                        SQLData.AppendLine(" AND (Active_YNFlag='Y' OR (Active_YNFlag='N' AND Deletion_Reason='Unwind'))");
                    }

                    dtDeal = oConn.GetDataTable(SQLData.ToString());
                    // If the probe finds rows, the detailed select runs. If the deal id matches
                    // none of them, the returned table is empty; there is no fallback to
                    // Note_Master in that case.
                    if (dtDeal.Rows.Count > 0)
                    {
                        SQLData = new StringBuilder();
                        // Note_Deals columns are joined with Note_Master fields and with the
                        // customer name from CustomerDetails, matched on Customer_Id. A deal whose
                        // Customer_Id has no CustomerDetails row drops out of the result.
                        SQLData.AppendLine("select ND.Template_ID,TM.Template_Code,ND.Nominal_Amt,ND.No_Of_Shares,ND.Hedging_Type,ND.Book_Name,ND.Nominal_Amt,ND.Customer_Name,NM.Created_By,ND.Customer_Id,ND.Note_Deal_Id,ND.Parent_RO_ID,ND.Parent_Deal_ID,ND.Deal_Reference_Number as Reference_Number  ");
                        SQLData.AppendLine(" ,ND.Customer_Cash_AC_Number,CD.CustomerName as CounterPartyName,ND.Deal_Customer_Type,ND.Hedging_Type,ND.SubTemplate_ID as Link_No,ND.BS_Direction,ND.Note_Product_Name");
                        SQLData.AppendLine(",ND.Fee1_Amt,ND.Fee1_Ccy,ND.Initial_MR_Pct,ND.Solicited_YN,ND.Current_Notional,ND.Initial_Notional,ND.Customer_Price");
                        SQLData.AppendLine(",ND.Bank_Cash_AC_Number,ND.Total_Prem,ND.Initial_MR,NM.Asset,NM.RecepieFlag");
                        SQLData.AppendLine(",NM.Template_Sr_No,NM.Type,NM.RM,NM.Currency,NM.Entity_ID,NM.Exchange,NM.C_Fixing_Frequency,NM.Note_Master_Id");
                        SQLData.AppendLine(",NM.C_Settlement_Frequency,NM.Coupon_Frequency,NM.Callable_Frequency,NM.Soft_Tenor,NM.Upfront,NM.Misc4,ND.Trade_Date,NM.Value_Date,NM.Valuation_Date,NM.Maturity_Date");
                        SQLData.AppendLine(",ND.Book_Name,ND.SubTemplate_ID,ND.Customer_Cash_AC_Number,ND.RM_ID,ND.RM_Name");
                        SQLData.AppendLine(",ND.Note_Deal_Id,ND.Current_Notional,ND.Total_Prem,ND.Initial_MR,ND.Initial_MR_Pct,ND.Solicited_YN,ND.Fee1_Amt,ND.Fee1_Ccy,ND.No_Of_Shares");
                        SQLData.AppendLine(", NM.Participation_Rate , NM.ISIN,NM.Product_Catagory,NM.Note_Product_Rating,NM.Open_Date,NM.Close_Date,NM.Option_cut,NM.CutOff_Time,NM.Note_Issuer_Date_Offset ");
                        SQLData.AppendLine(",NM.Strategy_Code,NM.Minimum_Investment_Amount,NM.Minimum_Issue_Size , NM.PerUnit_Equivalent_Amount , NM.Max_Orders_Per_Product,NM.Maximum_Issue_Size ,NM.Remarks");
                        SQLData.AppendLine(", NM.Minimum_Tolerence_Amount , NM.Maximum_Tolerence_Amount , NM.Trigger_Amount_Warning ");
                        SQLData.AppendLine(",ND.ccy1_notional,ND.Ccy2_notional,ND.Fee1_Ccy,ND.Ccy1,ND.Ccy2,ND.tax_Amount,ND.Note_Ccy_Profit");
                        SQLData.AppendLine(",NM.Product_Name,ND.Dealer_Price,ND.Profit_Spread_PA,ND.Customer_Price,ND.Created_at,ND.BS_Direction");
                        // Deletion_Reason is wrapped in ISNULL, so rows without a reason read as
                        // an empty string rather than DBNull.
                        SQLData.AppendLine(",NM.NM_Watch_Level_Market,NM.NM_Watch_Level_Target,Collateralised_YN,Collateralised_By,Collateralised_At,ISNULL(ND.Deletion_Reason,'')AS Deletion_Reason");
                        SQLData.AppendLine(",NM.Restructured_YN,NM.Template_Instance");
                        SQLData.AppendLine(",ND.Start_Date");
                        SQLData.AppendLine(",NM.Transferable_YN_Flag,ND.Active_YNFlag,ND.Deal_type,ND.ND_PC_Product_ID as Note_Ref");
                        SQLData.AppendLine(",ND.ND_PC_Product_ID ,isnull(Order_Entry_Type,'N')as Order_Entry_Type,case ISNULL( ND.Deal_Status ,'') when '' THEn 'New' WHEN 'Amend' Then 'AmendOld'  else ND.Deal_Status  END Order_Status,ND.Verified_YN ,ND.BookId as BookId ");
                        SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MAster NM WITH(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ,");
                        SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND WITH(NOLOCK) , ");
                        SQLData.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)");
                        SQLData.AppendLine(" WHERE");
                        SQLData.AppendLine(" ND.Template_ID = TM.Template_ID");
                        SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                        SQLData.AppendLine(" and NM.Note_Master_Id=ND.Note_Master_ID");
                        SQLData.AppendLine("AND ND.Customer_Id=CD.CustomerID");
                        SQLData.AppendLine(" AND NM.Note_Master_ID ='" + sNoteMasterId + "'  AND NM.Active_YN_Flag='Y' ");
                        // In this branch the id starts with E, so it is not empty and the select
                        // is narrowed to that single deal.
                        if (!string.IsNullOrEmpty(sNoteDealId))
                        {
                            SQLData.AppendLine("AND ND.Note_Deal_Id='" + sNoteDealId + "'");
                        }
                        // This is the same cancelled-legs rule as the probe, so the probe and the
                        // detailed select agree on which Note_Deals rows qualify.
                        if (sShowCancelledLegs.ToUpper() == "YES")
                        {
                            SQLData.AppendLine("AND (ND.Active_YNFlag='Y' OR (ND.Active_YNFlag='N' AND Deletion_Reason='Unwind') OR (ND.Active_YNFlag = 'N' AND Deletion_Reason = 'Cancel') OR (Active_YNFlag='N' AND Deletion_Reason='InProgress'))");
                        }
                        else
                        {
                            SQLData.AppendLine("AND (ND.Active_YNFlag='Y' OR (ND.Active_YNFlag='N' AND Deletion_Reason='Unwind'))");
                        }

                        // Ordering by customer type and then deal id decides which rows fall on
                        // each page of 10 when paging is applied below.
                        SQLData.AppendLine("order by ND.Deal_Customer_Type,ND.Note_Deal_Id ");
                        if (strPageNo != "")
                        {
                            int i = Convert.ToInt32(strPageNo);
                            SQLData.AppendLine("OFFSET 10 * (" + i.ToString() + " - 1) ROWS");
                            SQLData.AppendLine("FETCH NEXT 10 ROWS ONLY OPTION(RECOMPILE);");
                        }
                        dtDeal = oConn.GetDataTable(SQLData.ToString());
                    }
                    else // Default value from Note_Master
                    {
                        // With no qualifying Note_Deals rows, the template defaults come back as
                        // select *. The result carries the raw Note_Master and Template_Master
                        // columns instead of the aliased set, and no paging is applied.
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("select  * from  " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM WITH(NOLOCK)");
                        SQLData.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM  WITH(NOLOCK)");
                        SQLData.AppendLine("on NM.Template_ID=TM.Template_id");
                        SQLData.AppendLine("where NM.Note_Master_Id='" + sNoteMasterId + "' AND NM.Active_YN_Flag='Y' ");
                        SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                        dtDeal = oConn.GetDataTable(SQLData.ToString());
                    }

                }
                else // Check For RO from Note_Deals or from Note_Order_RM
                {
                    // This is the same probe as in the E branch. Any qualifying Note_Deals row
                    // sends the request to the detailed deal select; otherwise Note_Order_RM is
                    // tried next.
                    SQLData.AppendLine("select * from  " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals WITH(NOLOCK) where Note_Master_Id='" + sNoteMasterId + "'");
                    if (sShowCancelledLegs.ToUpper() == "YES")
                    {
                        SQLData.AppendLine(" AND (Active_YNFlag='Y' OR (Active_YNFlag='N' AND Deletion_Reason='Unwind') OR (Active_YNFlag = 'N' AND Deletion_Reason = 'Cancel') OR (Active_YNFlag='N' AND Deletion_Reason='InProgress'))");
                    }
                    else
                    {
                        SQLData.AppendLine(" AND (Active_YNFlag='Y' OR (Active_YNFlag='N' AND Deletion_Reason='Unwind'))");
                    }

                    dtDeal = oConn.GetDataTable(SQLData.ToString());
                    if (dtDeal.Rows.Count > 0) // Data is there in Note_Deals
                    {
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("select ND.Template_ID,TM.Template_Code,ND.Nominal_Amt,ND.No_Of_Shares,ND.Hedging_Type,ND.Book_Name,ND.Nominal_Amt,ND.Customer_Name,NM.Created_By,ND.Customer_Id,ND.Note_Deal_Id,ND.Parent_RO_ID,ND.Parent_Deal_ID,ND.Deal_Reference_Number as Reference_Number ");
                        SQLData.AppendLine(" ,ND.Customer_Cash_AC_Number,CD.CustomerName as CounterPartyName,ND.Deal_Customer_Type,ND.Hedging_Type,ND.SubTemplate_ID as Link_No,ND.BS_Direction,ND.Note_Product_Name");
                        SQLData.AppendLine(",ND.Fee1_Amt,ND.Fee1_Ccy,ND.Initial_MR_Pct,ND.Solicited_YN,ND.Current_Notional,ND.Initial_Notional,ND.Customer_Price");
                        SQLData.AppendLine(",ND.Bank_Cash_AC_Number,ND.Total_Prem,ND.Initial_MR,NM.Asset,NM.RecepieFlag");
                        // Unlike the E branch, Currency here comes from the deal's Note_CCy rather
                        // than from Note_Master.Currency.
                        SQLData.AppendLine(",NM.Template_Sr_No,NM.Type,NM.RM,ND.Note_CCy as Currency,NM.Entity_ID,NM.Exchange,NM.C_Fixing_Frequency,NM.Note_Master_Id");
                        SQLData.AppendLine(",NM.C_Settlement_Frequency,NM.Coupon_Frequency,NM.Callable_Frequency,NM.Soft_Tenor,NM.Upfront,NM.Misc4,ND.Trade_Date,NM.Value_Date,NM.Valuation_Date,NM.Maturity_Date");
                        SQLData.AppendLine(",ND.Book_Name,ND.SubTemplate_ID,ND.Customer_Cash_AC_Number,ND.RM_ID,ND.RM_Name");
                        SQLData.AppendLine(",ND.Note_Deal_Id,ND.Current_Notional,ND.Total_Prem,ND.Initial_MR,ND.Initial_MR_Pct,ND.Solicited_YN,ND.Fee1_Amt,ND.Fee1_Ccy,ND.No_Of_Shares");
                        SQLData.AppendLine(", NM.Participation_Rate , NM.ISIN,NM.Product_Catagory,NM.Note_Product_Rating,NM.Open_Date,NM.Close_Date,NM.Option_cut,NM.CutOff_Time,NM.Note_Issuer_Date_Offset ");
                        SQLData.AppendLine(",NM.Strategy_Code,NM.Minimum_Investment_Amount,NM.Minimum_Issue_Size , NM.PerUnit_Equivalent_Amount , NM.Max_Orders_Per_Product,NM.Maximum_Issue_Size ,NM.Remarks");
                        SQLData.AppendLine(", NM.Minimum_Tolerence_Amount , NM.Maximum_Tolerence_Amount , NM.Trigger_Amount_Warning ");
                        SQLData.AppendLine(",ND.ccy1_notional,ND.Ccy2_notional,ND.Fee1_Ccy,ND.Ccy1,ND.Ccy2,ND.tax_Amount,ND.Note_Ccy_Profit");
                        SQLData.AppendLine(",NM.Product_Name,ND.Dealer_Price,ND.Profit_Spread_PA,ND.Customer_Price,ND.Created_at,ND.BS_Direction");
                        SQLData.AppendLine(",NM.NM_Watch_Level_Market,NM.NM_Watch_Level_Target,Collateralised_YN,Collateralised_By,Collateralised_At,ISNULL(ND.Deletion_Reason,'')AS Deletion_Reason");
                        SQLData.AppendLine(",NM.Restructured_YN,NM.Template_Instance");
                        SQLData.AppendLine(",ND.Start_Date");
                        SQLData.AppendLine(",NM.Transferable_YN_Flag,ND.Active_YNFlag,ND.Deal_type,ND.ND_PC_Product_ID as Note_Ref");
                        SQLData.AppendLine(",ND.ND_PC_Product_ID ,isnull(Order_Entry_Type,'N')as Order_Entry_Type,case ISNULL( ND.Deal_Status ,'') when '' THEn 'New' WHEN 'Amend' Then 'AmendOld'  else ND.Deal_Status  END Order_Status,ND.Verified_YN,ND.BookId as BookId ");
                        SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MAster NM WITH(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ,");
                        SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND WITH(NOLOCK) , ");
                        SQLData.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)");
                        SQLData.AppendLine(" WHERE");
                        SQLData.AppendLine(" ND.Template_ID = TM.Template_ID");
                        SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                        SQLData.AppendLine(" and NM.Note_Master_Id=ND.Note_Master_ID");
                        SQLData.AppendLine("AND ND.Customer_Id=CD.CustomerID");
                        SQLData.AppendLine(" AND NM.Note_Master_ID ='" + sNoteMasterId + "'  AND NM.Active_YN_Flag='Y' ");
                        // With an empty deal id this filter is skipped, so every qualifying deal
                        // of the master is returned. That is one page of 10 when strPageNo is set.
                        if (!string.IsNullOrEmpty(sNoteDealId))
                        {
                            SQLData.AppendLine("AND ND.Note_Deal_Id='" + sNoteDealId + "'");
                        }
                        if (sShowCancelledLegs.ToUpper() == "YES")
                        {
                            SQLData.AppendLine("AND (ND.Active_YNFlag='Y' OR (ND.Active_YNFlag='N' AND Deletion_Reason='Unwind') OR (Active_YNFlag = 'N' AND Deletion_Reason = 'Cancel') OR (Active_YNFlag='N' AND Deletion_Reason='InProgress'))");
                        }
                        else
                        {
                            SQLData.AppendLine("AND (ND.Active_YNFlag='Y' OR (ND.Active_YNFlag='N' AND Deletion_Reason='Unwind'))");
                        }

                        SQLData.AppendLine("order by ND.Deal_Customer_Type,ND.Note_Deal_Id ");
                        if (strPageNo != "")
                        {
                            int i = Convert.ToInt32(strPageNo);
                            SQLData.AppendLine("OFFSET 10 * (" + i.ToString() + " - 1) ROWS");
                            SQLData.AppendLine("FETCH NEXT 10 ROWS ONLY OPTION(RECOMPILE);");
                        }
                        dtDeal = oConn.GetDataTable(SQLData.ToString());
                    }
                    else // Look up in Note_Order_RM
                    {
                        SQLData = new StringBuilder();
                        // Only active orders count for this probe, which matches the Active_YNFlag
                        // filter used by the order select that follows.
                        SQLData.AppendLine("select * from  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_order_rm WITH(NOLOCK) where Note_Master_Id='" + sNoteMasterId + "' and Active_YNFlag='Y'");
                        dtDeal = oConn.GetDataTable(SQLData.ToString());
                        // Both inner branches only build SQL text. The single GetDataTable call
                        // after them runs whichever statement was built.
                        if (dtDeal.Rows.Count > 0)
                        {
                            SQLData = new StringBuilder();
                            // This matches the R branch select except that the first Hedging_Type
                            // comes from the order row rather than from Note_Master.
                            SQLData.AppendLine("select NORM.Template_ID,TM.Template_Code,NORM.Nominal_Amount as Nominal_Amt,NORM.Nominal_Amount as Initial_Notional,NORM.Nominal_Amount as Current_Notional,NORM.No_Of_Shares,NORM.Hedging_Type,NORM.Book_Name,NORM.Customer_Name,NM.Created_By,NORM.RO_Id,NORM.Parent_PO_ID,NORM.Parent_Deal_ID,NORM.Reference_Number");
                            SQLData.AppendLine(" ,NORM.Customer_Name as CounterPartyName,NORM.Deal_Customer_Type,NM.Hedging_Type,NM.Link_No as Link_No,NORM.BS_Direction,NORM.Note_Product_Name");
                            SQLData.AppendLine(",NORM.Customer_Price_NR,'' as Total_Prem,'' as Initial_MR,'' AS Bank_Cash_AC_Number");
                            SQLData.AppendLine(",NM.Asset,TSM_Employee_ID as RM_ID,NORM.Margin_PC AS Initial_MR_Pct,NM.RecepieFlag");
                            SQLData.AppendLine(",NM.Template_Sr_No,NM.Type,NM.RM,NM.Currency,NM.Entity_ID,NM.Exchange,NM.C_Fixing_Frequency,NM.Note_Master_Id");
                            SQLData.AppendLine(",NM.C_Settlement_Frequency,NM.Coupon_Frequency,NM.Callable_Frequency,NM.Soft_Tenor,NM.Upfront,NM.Misc4,NORM.Trade_Date,NM.Value_Date,NM.Valuation_Date,NM.Maturity_Date");
                            SQLData.AppendLine(",NORM.Book_Name,NORM.RM_Employee_ID,NORM.RM_Name,''as Fee1_Amt,''as Fee1_Ccy,''as Note_Ccy_Profit,''as tax_Amount");
                            SQLData.AppendLine(",NORM.RO_Id as Note_Deal_Id,NORM.No_Of_Shares,''as ccy1_notional,'' as ccy2_notional");
                            SQLData.AppendLine(", NM.Participation_Rate , NM.ISIN,NM.Product_Catagory,NM.Note_Product_Rating,NM.Open_Date,NM.Close_Date,NM.Option_cut,NM.CutOff_Time,NM.Note_Issuer_Date_Offset ");
                            SQLData.AppendLine(",NM.Strategy_Code,NM.Minimum_Investment_Amount,NM.Minimum_Issue_Size , NM.PerUnit_Equivalent_Amount , NM.Max_Orders_Per_Product,NM.Maximum_Issue_Size ,NM.Remarks");
                            SQLData.AppendLine(", NM.Minimum_Tolerence_Amount , NM.Maximum_Tolerence_Amount , NM.Trigger_Amount_Warning ");
                            SQLData.AppendLine(",NORM.Currency as Fee_Ccy,NORM.Currency as ccy1,NORM.Currency as ccy2,isnull(Order_Entry_Type,'N')as Order_Entry_Type");
                            SQLData.AppendLine(",NM.Product_Name,NORM.Dealer_Price,NORM.Profit_PA as Profit_Spread_PA,NORM.Customer_Price_NR as Customer_Price,NORM.Created_at,NORM.BS_Direction");
                            SQLData.AppendLine(",NM.NM_Watch_Level_Market,NM.NM_Watch_Level_Target");
                            SQLData.AppendLine(",NM.Restructured_YN,NM.Template_Instance");
                            SQLData.AppendLine(",NORM.Start_Date,CD.CustomerID as Customer_Id");
                            SQLData.AppendLine(",NM.Transferable_YN_Flag,'Y' as Verified_YN,NORM.Active_YNFlag,NORM.Deal_type,NORM.Reference_number as Note_Ref");
                            SQLData.AppendLine(",NORM_PC_Product_ID as ND_PC_Product_ID, case ISNULL( NORM.Order_Status,'') when '' THEn 'New' WHEN 'Amend' Then 'AmendOld'   else NORM.Order_Status END Order_Status ,NORM.Beneficiary_Book_Id as BookId");
                            SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MAster NM WITH(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ,");
                            SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NORM WITH(NOLOCK) , ");
                            SQLData.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)");
                            SQLData.AppendLine(" WHERE");
                            SQLData.AppendLine(" NORM.Template_ID = TM.Template_ID");
                            SQLData.AppendLine(" AND NM.Note_Master_Id=NORM.Note_Master_ID and CD.CustomerName= NORM.Customer_Name");
                            SQLData.AppendLine(" AND NM.Note_Master_ID ='" + sNoteMasterId + "'  AND NM.Active_YN_Flag='Y' ");
                            SQLData.AppendLine("AND NORM.Active_YNFlag='Y'");
                            // Paging and the Template_Master active check are applied on this
                            // path in the same way as in the other order selects.
                            SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                            SQLData.AppendLine("order by NORM.Deal_Customer_Type,NORM.RO_Id ");
                            if (strPageNo != "")
                            {
                                int i = Convert.ToInt32(strPageNo);
                                SQLData.AppendLine("OFFSET 10 * (" + i.ToString() + " - 1) ROWS");
                                SQLData.AppendLine("FETCH NEXT 10 ROWS ONLY OPTION(RECOMPILE);");
                            }
                            
                        }
                        else
                        {
                            // The master has no qualifying deals and no active orders, so the
                            // unpaged Note_Master and Template_Master defaults are built instead.
                            SQLData = new StringBuilder();
                            SQLData.AppendLine("select  * from  " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM WITH(NOLOCK)");
                            SQLData.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM  WITH(NOLOCK)");
                            SQLData.AppendLine("on NM.Template_ID=TM.Template_id");
                            SQLData.AppendLine("where NM.Note_Master_Id='" + sNoteMasterId + "' AND NM.Active_YN_Flag='Y' ");
                            SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                        }
                        // If the master itself or its template is inactive, the defaults select
                        // finds nothing and an empty table is returned.
                        dtDeal = oConn.GetDataTable(SQLData.ToString());
                    }

                }

                // The return value is taken before the finally block runs, so setting dtDeal to
                // null there does not affect the table handed back.
                return dtDeal;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unparsable page number or a database error, reaches the
                // caller. The finally block still clears the shared fields first.
                throw ex;
            }
            finally
            {
                // Clearing the fields means no query text or accessor is kept between calls. Each
                // method assigns fresh ones on entry, so none of them relies on leftovers from an
                // earlier call.
                dtDeal = null;
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// A null value is returned as null. Any other value has each single quote doubled, which
        /// is how a quote is written inside a T-SQL string literal.
        /// </summary>
        private static string EscapeSqlLiteral(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }
        #endregion
        #region Get Customer Data
        /// <summary>
        /// Returns the number of active deals for the master, or the number of active Note_Order_RM
        /// orders when there are no active deals. This follows the same table preference as
        /// DB_GetDealDetails. Only rows with Active_YNFlag Y are counted, so unwound or cancelled
        /// legs that the detail query can list are not included. For example, 25 active deals give
        /// 25, which covers pages 1 to 3 at 10 rows per page.
        /// </summary>
        internal int DB_GetCustomerGridRowCount(Int64 iNoteMasterId)
        {
            DataTable dtGrid = new DataTable();
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            int iCustomerGridRowCount = 0;
            try
            {
                
                    // The id is an Int64, so it is appended as a number without quotes or
                    // escaping. count(note_Deal_id) leaves out rows whose Note_Deal_Id is NULL.
                    SQLData.AppendLine("select count(note_Deal_id) AS Count from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH(NOLOCK) where Note_Master_ID=" + iNoteMasterId.ToString() + " and Active_YNFlag='Y'");
                    // The scalar result is converted to text and then parsed with Convert.ToInt32,
                    // so the count ends up as an int.
                    iCustomerGridRowCount = Convert.ToInt32(oConn.ExecuteScalar(SQLData.ToString(), "0").ToString()); //Note_Deal_ID Count

                    // Only a zero deal count falls back to orders. A nonzero count is returned
                    // without querying Note_Order_RM, so deals and orders are never added
                    // together.
                    if (iCustomerGridRowCount == 0) //If no deal take Note_order_RM ID for count
                    {
                        // Clear empties the builder for reuse; without it, the order count
                        // statement would be appended after the deal count text.
                        SQLData.Clear();
                        SQLData.AppendLine("select count(RO_Id) AS Count from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM WITH(NOLOCK) where Note_Master_ID=" + iNoteMasterId.ToString() + " and Active_YNFlag='Y'");
                        iCustomerGridRowCount = Convert.ToInt32(oConn.ExecuteScalar(SQLData.ToString(), "0").ToString());
                    }
                return iCustomerGridRowCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The shared fields are reset here in the same way as in DB_GetDealDetails,
                // whether the count succeeded or threw.
                SQLData = null;
                oConn = null;
            }
        }
        #endregion
    }
}
