/*
 * Reads deal rows, tab mappings, queue buttons, grid mappings and payoff files from the MEEQ_BSS
 * accessor and returns each result as a DataTable. Four of the five methods build T-SQL text in
 * the shared SQLData builder and run it through the shared oConn field. Each method obtains a new
 * accessor at entry and clears these fields in finally. DB_Get_Tab_Mapping_Details instead calls a
 * stored procedure with parameters. String values placed inside quoted literals pass through
 * EscapeSqlText, and queue ids pass through SqlNumberOrNull.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.UCPCTLREST
{
    partial class DB_UCPCTL
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal; for example,
        /// O'Neil becomes O''Neil. Null stays null, and C# concatenation turns a null into empty
        /// text, so the query then compares against ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the text unchanged when long.TryParse accepts it, otherwise the keyword NULL, so
        /// the result can be spliced into a numeric comparison. For example, "42" gives 42, while
        /// "abc", "", null or a value beyond the 64-bit range give NULL. A test such as QM_ID= NULL
        /// matches no rows under the default ANSI_NULLS setting, so a bad id gives an empty result
        /// rather than a syntax error.
        /// </summary>
        private static string SqlNumberOrNull(string value)
        {
            long number;
            // TryParse with default styles also accepts a leading sign and surrounding spaces, and
            // the original text, spaces included, is what gets emitted.
            return long.TryParse(value, out number) ? value : "NULL";
        }

        /// <summary>
        /// Returns the deal rows of a note master, choosing the source from sNoteDealId. An id
        /// starting with R reads Note_Order_RM, and one starting with E reads note_deals. Any other
        /// id probes note_deals, then Note_Order_RM, and falls back to the note master and its
        /// template. sNoteDealId must not be null, because StartsWith is called on it first. The
        /// prefix test is case-sensitive, so "r12" takes the probing path.
        /// </summary>
        internal DataTable DB_GetDealDetails(string sNoteMasterId, string sNoteDealId)
        {
            DataTable oDT = new DataTable();
            SQLData = new StringBuilder();
            // oConn and SQLData are class fields shared with the other methods, so each call
            // reassigns them here and clears them in finally.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.MEEQ_BSS);
            try
            {
                // This branch uses sNoteDealId only for the prefix. It returns every active order
                // of the master, not just the one named.
                if (sNoteDealId.StartsWith("R"))
                {
                    SQLData = new StringBuilder();

                    // The aliases give order rows the column names of the note_deals queries.
                    // RO_Id becomes Note_Deal_Id, and Nominal_Amount fills Nominal_Amt,
                    // Initial_Notional and Current_Notional. Empty strings stand in for premium,
                    // margin, fee and notional columns that the order table does not supply.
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
                    SQLData.AppendLine(",NM.Transferable_YN_Flag");
                    // The CASE maps a NULL or empty status to New and Amend to AmendOld, and
                    // passes any other status through; for example, Cancelled stays Cancelled.
                    // Verified_YN is the constant 'Y' for order rows.
                    SQLData.AppendLine(",NORM_PC_Product_ID as ND_PC_Product_ID,case ISNULL(NORM.Order_Status,'') when '' THEn 'New' WHEN 'Amend' Then 'AmendOld' else NORM.Order_Status END Order_Status,'Y' as Verified_YN ");

                    // The comma-separated tables, joined by conditions in WHERE, act as inner
                    // joins. WITH(NOLOCK) reads without shared locks, so rows from uncommitted
                    // transactions can appear.
                    SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MAster NM WITH(NOLOCK),"+ PELRORIO_DBN.Instance().CommonDBName +"..Template_Master TM WITH(NOLOCK) ,");           SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NORM WITH(NOLOCK) , ");           SQLData.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)");
                    SQLData.AppendLine(" WHERE");                    SQLData.AppendLine(" NORM.Template_ID = TM.Template_ID");
                    // Customers are matched by name, so an order whose Customer_Name has no
                    // CustomerDetails row is dropped. A name held by two customers returns the
                    // order twice.
                    SQLData.AppendLine(" AND NM.Note_Master_Id=NORM.Note_Master_ID and CD.CustomerName= NORM.Customer_Name");
                    SQLData.AppendLine(" AND NM.Note_Master_ID ='" + EscapeSqlText(sNoteMasterId) + "'");
                    SQLData.AppendLine("AND NORM.Active_YNFlag='Y'");
                    // Rows are grouped by Deal_Customer_Type and then ordered by order id within
                    // each type.
                    SQLData.AppendLine("order by NORM.Deal_Customer_Type,NORM.RO_Id ");
                    oDT = oConn.GetDataTable(SQLData.ToString());
                }
                else if (sNoteDealId.StartsWith("E"))
                {
                    SQLData = new StringBuilder();



                    // The E branch reads stored deal values directly, including the fee, premium,
                    // margin and notional columns that the order branches fill with ''.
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
                    SQLData.AppendLine(",NM.NM_Watch_Level_Market,NM.NM_Watch_Level_Target,Collateralised_YN,Collateralised_By,Collateralised_At,ISNULL(ND.Deletion_Reason,'')AS Deletion_Reason");
                    SQLData.AppendLine(",NM.Restructured_YN,NM.Template_Instance");
                    SQLData.AppendLine(",ND.Start_Date");
                    SQLData.AppendLine(",NM.Transferable_YN_Flag");
                    SQLData.AppendLine(",ND.ND_PC_Product_ID ,isnull(Order_Entry_Type,'N')as Order_Entry_Type,case ISNULL( ND.Deal_Status ,'') when '' THEn 'New' WHEN 'Amend' Then 'AmendOld'  else ND.Deal_Status  END Order_Status,ND.Verified_YN ");


                 SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MAster NM WITH(NOLOCK),"+ PELRORIO_DBN.Instance().CommonDBName +"..Template_Master TM WITH(NOLOCK) ,");           SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND WITH(NOLOCK) , ");           SQLData.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)");
                    SQLData.AppendLine(" WHERE");       
                    SQLData.AppendLine(" ND.Template_ID = TM.Template_ID");
                    SQLData.AppendLine(" and NM.Note_Master_Id=ND.Note_Master_ID");
                    // This is an inner join on Customer_Id, so a deal without a CustomerDetails
                    // row is not returned here, unlike in the probing branch below.
                    SQLData.AppendLine("AND ND.Customer_Id=CD.CustomerID");
                    SQLData.AppendLine(" AND NM.Note_Master_ID ='" + EscapeSqlText(sNoteMasterId) + "'");
                    if (!String.IsNullOrEmpty(sNoteDealId))
                    {
                        SQLData.AppendLine("AND ND.Note_Deal_Id='" + EscapeSqlText(sNoteDealId) + "'");
                    }
                    // Keeps active deals, plus inactive deals whose deletion reason is not Uplift,
                    // Unwind, Transfer, Split or Switch; a NULL reason counts as '' and is kept.
                    // AND binds tighter than OR, so the trailing Closeout test admits Closeout
                    // rows whatever their flag. For example, an inactive deal deleted for Unwind
                    // is dropped, and an inactive one with a NULL reason is returned.
                    SQLData.AppendLine("AND (ND.Active_YNFlag='Y'");
                    SQLData.AppendLine("OR (ND.Active_YNFlag='N' AND (isnull(Nd.Deletion_Reason,'') <>'Uplift' AND isnull(Nd.Deletion_Reason,'') <>'Unwind' AND isnull(Nd.Deletion_Reason,'') <>'Transfer' ");
                    SQLData.AppendLine("AND isnull(Nd.Deletion_Reason, '') <> 'Split' AND isnull(Nd.Deletion_Reason, '') <> 'Switch')");
                    SQLData.AppendLine("or  isnull(Nd.Deletion_Reason,'') ='Closeout' ) )");
                    // Deals are ordered by customer type and then by deal id, the same order the R
                    // branch gives order rows.
                    SQLData.AppendLine("order by ND.Deal_Customer_Type,ND.Note_Deal_Id ");
                    oDT = oConn.GetDataTable(SQLData.ToString());
                }
                else
                {
                    // This select * is only an existence probe for active deals of the master. Its
                    // rows are counted and then replaced by the detailed query.
                    SQLData.AppendLine("select * from  " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals WITH(NOLOCK) where Note_Master_Id='" + EscapeSqlText(sNoteMasterId) + "' and Active_YNFlag='Y'");
                    oDT = oConn.GetDataTable(SQLData.ToString());
                    if (oDT.Rows.Count > 0)
                    {
                        SQLData = new StringBuilder();


                        // Same columns as the E branch except Currency, which comes from the
                        // deal's Note_CCy rather than NM.Currency.
                        SQLData.AppendLine("select ND.Template_ID,TM.Template_Code,ND.Nominal_Amt,ND.No_Of_Shares,ND.Hedging_Type,ND.Book_Name,ND.Nominal_Amt,ND.Customer_Name,NM.Created_By,ND.Customer_Id,ND.Note_Deal_Id,ND.Parent_RO_ID,ND.Parent_Deal_ID,ND.Deal_Reference_Number as Reference_Number ");
                        SQLData.AppendLine(" ,ND.Customer_Cash_AC_Number,CD.CustomerName as CounterPartyName,ND.Deal_Customer_Type,ND.Hedging_Type,ND.SubTemplate_ID as Link_No,ND.BS_Direction,ND.Note_Product_Name");
                        SQLData.AppendLine(",ND.Fee1_Amt,ND.Fee1_Ccy,ND.Initial_MR_Pct,ND.Solicited_YN,ND.Current_Notional,ND.Initial_Notional,ND.Customer_Price");
                        SQLData.AppendLine(",ND.Bank_Cash_AC_Number,ND.Total_Prem,ND.Initial_MR,NM.Asset,NM.RecepieFlag");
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
                        SQLData.AppendLine(",NM.Transferable_YN_Flag");
                        SQLData.AppendLine(",ND.ND_PC_Product_ID ,isnull(Order_Entry_Type,'N')as Order_Entry_Type,case ISNULL( ND.Deal_Status ,'') when '' THEn 'New' WHEN 'Amend' Then 'AmendOld'  else ND.Deal_Status  END Order_Status,ND.Verified_YN ");

                        // The LEFT OUTER JOIN keeps deals with no matching customer, returning
                        // NULL for CounterPartyName. The tab after JOIN is plain whitespace to
                        // SQL.
                        SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MAster NM WITH(NOLOCK),"+ PELRORIO_DBN.Instance().CommonDBName +"..Template_Master TM WITH(NOLOCK) ,");            SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND WITH(NOLOCK)  ");             SQLData.AppendLine("LEFT outer JOIN\t" + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)");
                        SQLData.AppendLine("ON ND.Customer_Id=CD.CustomerID");
                        SQLData.AppendLine(" WHERE");     SQLData.AppendLine(" ND.Template_ID = TM.Template_ID");
                        SQLData.AppendLine(" and NM.Note_Master_Id=ND.Note_Master_ID");
                        SQLData.AppendLine(" AND NM.Note_Master_ID ='" + EscapeSqlText(sNoteMasterId) + "'");
                        // An empty sNoteDealId skips this filter and returns every qualifying deal
                        // of the master. A non-empty id without an R or E prefix still filters by
                        // its exact value.
                        if (!String.IsNullOrEmpty(sNoteDealId))
                        {
                            SQLData.AppendLine("AND ND.Note_Deal_Id='" + EscapeSqlText(sNoteDealId) + "'");
                        }
                        SQLData.AppendLine("AND (ND.Active_YNFlag='Y'");
                        SQLData.AppendLine("OR (ND.Active_YNFlag='N' AND (isnull(Nd.Deletion_Reason,'') <>'Uplift' AND isnull(Nd.Deletion_Reason,'') <>'Unwind' AND isnull(Nd.Deletion_Reason,'') <>'Transfer' ");
                        SQLData.AppendLine("AND isnull(Nd.Deletion_Reason, '') <> 'Split' AND isnull(Nd.Deletion_Reason, '') <> 'Switch')");
                        SQLData.AppendLine("or  isnull(Nd.Deletion_Reason,'') ='Closeout' ) )");
                        SQLData.AppendLine("order by ND.Deal_Customer_Type,ND.Note_Deal_Id ");
                        oDT = oConn.GetDataTable(SQLData.ToString());
                    }
                    else
                    {
                        SQLData = new StringBuilder();
                        // The second probe runs only when the master has no active deals. It
                        // checks for active order rows in Note_Order_RM.
                        SQLData.AppendLine("select * from  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_order_rm WITH(NOLOCK) where Note_Master_Id='" + EscapeSqlText(sNoteMasterId) + "' and Active_YNFlag='Y'");
                        oDT = oConn.GetDataTable(SQLData.ToString());
                        if (oDT.Rows.Count > 0)
                        {
                            SQLData = new StringBuilder();
                            // Mirrors the R branch, except that Hedging_Type comes from the order
                            // row (NORM) rather than the note master.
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
                            SQLData.AppendLine(",NM.Transferable_YN_Flag,'Y' as Verified_YN");
                            SQLData.AppendLine(",NORM_PC_Product_ID as ND_PC_Product_ID, case ISNULL( NORM.Order_Status,'') when '' THEn 'New' WHEN 'Amend' Then 'AmendOld'   else NORM.Order_Status END Order_Status");


                         SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MAster NM WITH(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ,");           SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NORM WITH(NOLOCK) , ");           SQLData.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)");
                            SQLData.AppendLine(" WHERE");                            SQLData.AppendLine(" NORM.Template_ID = TM.Template_ID");
                            SQLData.AppendLine(" AND NM.Note_Master_Id=NORM.Note_Master_ID and CD.CustomerName= NORM.Customer_Name");
                            SQLData.AppendLine(" AND NM.Note_Master_ID ='" + EscapeSqlText(sNoteMasterId) + "'");
                            SQLData.AppendLine("AND NORM.Active_YNFlag='Y'");
                            SQLData.AppendLine("order by NORM.Deal_Customer_Type,NORM.RO_Id ");
                        }
                        else
                        {
                            SQLData = new StringBuilder();
                            // Last fallback, used when there are neither active deals nor active
                            // orders. It returns the note master joined to its template with all
                            // their columns and no deal columns. The result is empty if the master
                            // id does not exist.
                            SQLData.AppendLine("select  * from  " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM WITH(NOLOCK)");
                          SQLData.AppendLine("join  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM  WITH(NOLOCK)");
                            SQLData.AppendLine("on NM.Template_ID=TM.Template_id");
                            SQLData.AppendLine("where NM.Note_Master_Id='" + EscapeSqlText(sNoteMasterId) + "'");
                        }
                        // Runs whichever of the two queries above was built, the order-row query
                        // or the note-master query.
                        oDT = oConn.GetDataTable(SQLData.ToString());

                    }

                }
                return oDT;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // finally runs after the return value has been taken, so clearing oDT does not
                // affect the table the caller receives.
                oDT = null;
                SQLData = null;
                oConn = null;

            }
        }


        /// <summary>
        /// Calls the stored procedure UCP_Get_Tab_Details_with_Queue_Mapping with four string
        /// parameters. The integer ids are sent as decimal text; for example, template 15 is passed
        /// as "15".
        /// </summary>
        internal DataTable DB_Get_Tab_Mapping_Details(string sGroupId, int iTemplateID,string sExeMode, int iQueueId)
        {
        
            IDbDataParameter[] sqlPara = new IDbDataParameter[4];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.MEEQ_BSS);

            try
            {
                sqlPara[0] = oConn.GetINParameter("@GroupName", sGroupId, DbType.String);
                sqlPara[1] = oConn.GetINParameter("@TemplateId", Convert.ToString(iTemplateID), DbType.String);
                // This is an exact, case-sensitive comparison. UCPQEN selects Deal Entry, and
                // anything else, including null or "ucpqen", selects Deal Details.
                if (sExeMode == "UCPQEN")
                {
                    sqlPara[2] = oConn.GetINParameter("@Mode", "Deal Entry", DbType.String);
                }
                else
                {
                    sqlPara[2] = oConn.GetINParameter("@Mode", "Deal Details", DbType.String);
                }
                sqlPara[3] = oConn.GetINParameter("@QueueId", Convert.ToString(iQueueId), DbType.String);

                // Parameter order in sqlPara follows the array slots 0 to 3; every slot must be
                // filled before this call.
                return oConn.GetDataTableFromStProc("UCP_Get_Tab_Details_with_Queue_Mapping", sqlPara);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // Only the shared connection field needs clearing; the procedure's table has
                // already been returned to the caller.
                oConn = null;
                sqlPara = null;
            }


        }

        /// <summary>
        /// Looks up the queue name for QueueId and, when the queue exists, writes it to QueueName.
        /// It then returns the active buttons mapped to that queue and permitted for UserGroup, in
        /// display-priority order. An unknown or non-numeric QueueId returns null and leaves
        /// QueueName unchanged.
        /// </summary>
        internal DataTable GetQueueButtonDetails(string QueueId,ref string QueueName , string UserGroup)
        {
            DataTable oDT = new DataTable();
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.MEEQ_BSS);

            try
            {
                // AppendLine writes its line break after the text, so the following Append calls
                // continue on a new line, which SQL treats as whitespace. For example, the query
                // ends "...QueueMaster where QM_ID= 42".
                SQLData.AppendLine("select QM_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster where QM_ID= " + SqlNumberOrNull(QueueId));

                oDT = oConn.GetDataTable((SQLData.ToString()));
                if(oDT.Rows.Count > 0)
                {
                    // Only the first row's name is used if several queue rows share the id.
                    QueueName = oDT.Rows[0]["QM_Name"].ToString();

                    SQLData = new StringBuilder();
                    SQLData.AppendLine(" SELECT WB.WB_ID");
                    SQLData.AppendLine(" ,WB.WB_Caption AS Caption");
                    SQLData.AppendLine(" ,WB.WB_execution_object_type As Mode ");
                    // The bracketed alias names the subtype column ModeValue, next to Caption and
                    // Mode.
                    SQLData.AppendLine(" ,WB.WB_execution_object_subtype [ModeValue]");
                    SQLData.AppendLine(" ,WB.WB_Process_SP_Name");
                    SQLData.AppendLine(" ,WB.WB_execution_object_type_sec");
                    SQLData.AppendLine(" ,WB.WB_execution_object_subtype_sec");
                    SQLData.AppendLine(" ,WB.WB_Display_Priority");
                    SQLData.AppendLine(" ,QBM.QBM_WB_ID");
                    SQLData.AppendLine(" ,QBM.QBM_Enabled_YN,WB.WB_Color_YN,WB.WB_Visible_YN,WB_Process_Success_Queue_ID");
                    SQLData.AppendLine("\t,WB.WB_Enable_YN");
                    SQLData.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..workflow_buttons WB WITH (NOLOCK)");
                    // The join keeps only buttons mapped to UserGroup. The group is escaped and
                    // compared as text.
                    SQLData.AppendLine("  join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Button_User_Group_Map WBUGM with(nolock) on  WBUGM.BUG_Button_ID=WB.WB_ID and WBUGM.BUG_Group_ID ='" + EscapeSqlText(UserGroup) + "'");
                    SQLData.AppendLine(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Button_Mapping QBM WITH (NOLOCK)");
                    SQLData.AppendLine(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QUEUEMASTER QM WITH (NOLOCK)");
                    SQLData.AppendLine(" WHERE WB.WB_ID = QBM.QBM_WB_ID");
                    // Buttons must be active (WB_Active_YN='Y') and mapped to the same queue
                    // through Queue_Button_Mapping.
                    SQLData.AppendLine(" AND QBM.QBM_QM_ID = QM.QM_ID and WB.WB_Active_YN='Y'");
                    SQLData.AppendLine(" AND QBM.QBM_QM_ID =" + SqlNumberOrNull(QueueId));
                    SQLData.AppendLine(" ORDER BY WB.WB_Display_Priority");
                    // This tests oDT, which still holds the queue-name lookup, not the button
                    // query. The button table returned below can itself be empty.
                    if (oDT.Rows.Count > 0)
                    {
                        return oConn.GetDataTable(SQLData.ToString());
                    }
                    else
                    {
                        return null;
                    }
                   
                }
                else
                {
                    // Reached when no queue row matched, including when SqlNumberOrNull turned the
                    // id into NULL.
                    return null;
                }
                
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // Clears the shared fields after the return value has been taken, as in
                // DB_GetDealDetails.
                oDT = null;
                SQLData = null;
                oConn = null;
            }


        }

        /// <summary>
        /// Returns the active UCP_DealMapping rows for a template and mode. The result is an empty
        /// table when none match.
        /// </summary>
        internal DataTable DB_GetCustGridProperties(int templateID, string strMode)
        {
            SQLData = new StringBuilder();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.MEEQ_BSS);

            try
            {
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_DealMapping with(nolock)");
                // The int is written as a quoted literal; for example, 7 becomes '7'. Its text can
                // contain no quote, so it needs no escaping.
                SQLData.AppendLine("where UDM_Template_ID= '" + templateID + "'");
                SQLData.AppendLine("and UDM_Active_YN='Y'");
                // The mode is compared exactly as given after escaping; a null mode becomes ''.
                SQLData.AppendLine("and UDM_Mode='" + EscapeSqlText(strMode) + "'");


                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }


        }
        /// <summary>
        /// Returns the Template_ID and stored File_Image of each UCP_Payoff_Files row for the
        /// template. The result is an empty table when the template has no payoff file.
        /// </summary>
        internal DataTable DB_GetPayoffData(int templateID)
        {
            SQLData = new StringBuilder();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.MEEQ_BSS);

            try
            {
                SQLData.AppendLine("select Template_ID,File_Image from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Payoff_Files with(nolock)");
                // The template id is quoted in the same way as in DB_GetCustGridProperties.
                SQLData.AppendLine("where Template_ID= '" + templateID + "'");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // Clears the shared builder and connection fields for the next method that uses
                // them.
                SQLData = null;
                oConn = null;
            }
        }
    }
}
