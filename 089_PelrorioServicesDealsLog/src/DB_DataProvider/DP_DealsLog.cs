/*
 * Builds and runs SQL queries over note deal data for a deals log. It returns three kinds of
 * result: a filtered, ranked list of deals with customer, product, hedge, issuer, rate and
 * confirmation details; the trade and settlement dates of a single deal; and a one-row debit flag
 * read from an order's interface status flags. Each public method gets an accessor for the common
 * database, assembles SQL text in StringBuilder fields, binds caller values as named parameters
 * and returns a DataTable. The builders and the accessor are instance fields shared by all three
 * methods, and each method's finally block sets the accessor and the main builder back to null.
 * Every exception leaves as a FaultException that carries only the innermost exception's message.
 */
using System;
using System.Linq;
using System.Text;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using Pelrorio.Services.DealsLog.DataContract;
using System.ServiceModel;

namespace Pelrorio.Services.DealsLog.DB_DataProvider
{
    /// <summary>
    /// Every public method fetches its own accessor and fresh builders before use. Field contents
    /// therefore carry no meaning from one call into the next.
    /// </summary>
    public class DP_DealsLog
    {
        /// <summary>
        /// In DB_Get_Deals_Details this ends up as the same builder object as Line_select, because
        /// StringBuilder.Append returns its own instance. In the other two methods it holds the
        /// first query's text.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Line_select, Line_from, Line_where, Line_GroupBy and Line_orderby hold the five pieces
        /// of the deals query, in the order they are concatenated. Line_from also carries the
        /// opening WHERE 1 = 1, and Line_GroupBy carries the close of the derived table.
        /// </summary>
        private StringBuilder Line_select;
        private StringBuilder Line_from;
        private StringBuilder Line_where;
        private StringBuilder Line_GroupBy;
        private StringBuilder Line_orderby;
        /// <summary>
        /// Accessor from the factory for DBN.CommonDBName. It creates the parameters and executes
        /// the SQL text, and each finally block drops it.
        /// </summary>
        private IFINIQDBAccess Con;
        /// <summary>
        /// strSQL1, strSQL2 and strSQL3 are used only by DB_Check_Debit_For_Settled for its
        /// status-flag lookups, and that method replaces them at its start.
        /// </summary>
        private StringBuilder strSQL1;
        private StringBuilder strSQL2;
        private StringBuilder strSQL3;

        /// <summary>
        /// Returns the grouped deal rows that match the filters in IpDealsLog, always limited to
        /// the caller's entity and to product codes mapped to the login. An optional filter is
        /// added only when its input is non-empty or is not "0". The SQL text then refers to the
        /// matching named parameter, whose value is bound below.
        /// </summary>
        public DataTable DB_Get_Deals_Details(DC_Input_Fill_Grid IpDealsLog)
        {
            try
            {
                // Sixteen slots, one per bound parameter. All are filled further down whichever
                // filters were appended, so the parameter list keeps the same shape while the SQL
                // text varies.
                IDbDataParameter[] aIPara = new IDbDataParameter[16];
                this.Line_select = new StringBuilder();
                this.Line_from = new StringBuilder();
                this.Line_where = new StringBuilder();
                this.Line_GroupBy = new StringBuilder();
                this.Line_orderby = new StringBuilder();
                // Only this one accessor is opened. Tables in other databases are reached by
                // prefixing their names with database names from PELRORIO_DBN, for example
                // CustomerDbName..Customerdetails.
                this.Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // The grouped query becomes the derived table AAA, which is closed at the end of
                // Line_GroupBy, and the outer ORDER BY refers to AAA.Note_Deal_Id. RANKING numbers
                // rows by descending deal id, and equal ids share a rank: ids 105, 104, 104 get 1,
                // 2, 2.
                this.Line_select.AppendLine(" Select AAA.* from  ");
                this.Line_select.AppendLine(" ( Select RANK() OVER(ORDER BY ND.Note_Deal_Id DESC) RANKING,");
                this.Line_select.AppendLine(" ND.Note_Deal_Id,");
                this.Line_select.AppendLine(" ND.Note_Ref,");
                this.Line_select.AppendLine(" ND.Note_Product_Name,");
                this.Line_select.AppendLine(" ND.CO_Id,");
                this.Line_select.AppendLine(" ND.Parent_RO_Id,");
                this.Line_select.AppendLine(" ND.Parent_PO_Id,");
                this.Line_select.AppendLine(" ND.Spot_Price,");
                this.Line_select.AppendLine(" ND.Strike_Price,");
                this.Line_select.AppendLine(" ND.Strike_Price_PC,");
                this.Line_select.AppendLine(" ND.Tenor_Code,");
                this.Line_select.AppendLine(" ND.Tenor_Days,");
                this.Line_select.AppendLine(" ND.Year_Basis,");
                this.Line_select.AppendLine(" ND.No_Of_Shares,");
                this.Line_select.AppendLine(" ND.Nominal_Amt,");
                this.Line_select.AppendLine(" ND.Soft_Margin,");
                // For product codes that contain BOND, such as XBOND1, the Customer_Price column
                // shows Misc17 instead of the deal's own Customer_Price. Both source columns
                // therefore appear in the GROUP BY.
                this.Line_select.AppendLine(" case when PC.Product_Code like '%BOND%' then ");
                this.Line_select.AppendLine(" ND.Misc17 else ND.Customer_Price  end as Customer_Price,");
                this.Line_select.AppendLine(" ND.Dealer_Price,");
                this.Line_select.AppendLine(" ND.Redemption_Amt,");
                this.Line_select.AppendLine(" ND.Dealer_Yield_PA,");
                this.Line_select.AppendLine(" ND.Profit_Spread_PA,");
                this.Line_select.AppendLine(" ND.Base_Ccy_Profit,");
                this.Line_select.AppendLine(" ND.Accrued_Int_Amt,");
                this.Line_select.AppendLine(" ND.Accrued_Int_Days,");
                this.Line_select.AppendLine(" ND.Asset_Code,");
                this.Line_select.AppendLine(" ND.Asset_Long_Name,");
                this.Line_select.AppendLine(" ND.Exchange,");
                this.Line_select.AppendLine(" ND.Guarantor,");
                this.Line_select.AppendLine(" ND.Note_Issuer,");
                // The deal's note currency is returned under the name settlement_ccy. The master's
                // currency comes back separately as Note_Currency.
                this.Line_select.AppendLine(" ND.Note_Ccy as settlement_ccy,");
                this.Line_select.AppendLine(" ND.Published_Spot,");
                this.Line_select.AppendLine(" ND.Published_DateTime,");
                this.Line_select.AppendLine(" ND.Trade_Date,");
                this.Line_select.AppendLine(" ND.Settlement_Date,");
                this.Line_select.AppendLine(" ND.Start_Date,");
                this.Line_select.AppendLine(" ND.Fixing_Date,");
                this.Line_select.AppendLine(" ND.Maturity_Date,");
                this.Line_select.AppendLine(" ND.Dealer_Name,");
                this.Line_select.AppendLine(" ND.Customer_Id,");
                this.Line_select.AppendLine(" ND.Customer_Name,");
                this.Line_select.AppendLine(" ND.RM_Name,");
                this.Line_select.AppendLine(" ND.Book_Name,");
                this.Line_select.AppendLine(" ND.Note_Type,");
                this.Line_select.AppendLine(" ND.Sent_To,");
                this.Line_select.AppendLine(" ND.Sent_At,");
                this.Line_select.AppendLine(" ND.Received_At,");
                this.Line_select.AppendLine(" ND.Filled_By,");
                this.Line_select.AppendLine(" ND.Filled_At,");
                this.Line_select.AppendLine(" ND.Filled_Status,");
                this.Line_select.AppendLine(" ND.Created_By,");
                this.Line_select.AppendLine(" ND.Created_At,");
                this.Line_select.AppendLine(" ND.Verified_By,");
                this.Line_select.AppendLine(" ND.Verified_At,");
                this.Line_select.AppendLine(" ND.Completed_By,");
                this.Line_select.AppendLine(" ND.Completed_At,");
                this.Line_select.AppendLine(" ND.Acknowledged_By,");
                this.Line_select.AppendLine(" ND.Acknowledged_At,");
                this.Line_select.AppendLine(" ND.Remark,");
                this.Line_select.AppendLine(" ND.BO_Reconciled_By,");
                this.Line_select.AppendLine(" ND.BO_Reconciled_At,");
                this.Line_select.AppendLine(" ND.Misc1,");
                this.Line_select.AppendLine(" ND.Misc2,");
                this.Line_select.AppendLine(" ND.Misc3,");
                this.Line_select.AppendLine(" ND.Misc4,");
                this.Line_select.AppendLine(" ND.Misc5,");
                this.Line_select.AppendLine(" ND.Customer_Cash_AC_Type,");
                this.Line_select.AppendLine(" ND.Customer_Cash_AC_Sub_Type,");
                this.Line_select.AppendLine(" ND.Customer_Cash_AC_Name,");
                this.Line_select.AppendLine(" ND.Customer_Cash_AC_Number,");
                this.Line_select.AppendLine(" ND.Customer_Cash_AC_Ccy,");
                this.Line_select.AppendLine(" ND.Customer_Cash_AC_Amount,");
                this.Line_select.AppendLine(" ND.Customer_Cash_AC_FI_Bank,");
                this.Line_select.AppendLine(" ND.Customer_Cash_Posted_At,");
                this.Line_select.AppendLine(" ND.Customer_Sec_AC_Type,");
                this.Line_select.AppendLine(" ND.Customer_Sec_AC_Sub_Type,");
                this.Line_select.AppendLine(" ND.Customer_Sec_AC_Name,");
                this.Line_select.AppendLine(" ND.Customer_Sec_AC_Number,");
                this.Line_select.AppendLine(" ND.Customer_Sec_AC_Ccy,");
                this.Line_select.AppendLine(" ND.Customer_Sec_AC_Amount,");
                this.Line_select.AppendLine(" ND.Customer_Sec_AC_FI_Bank,");
                this.Line_select.AppendLine(" ND.Customer_Sec_Posted_At,");
                this.Line_select.AppendLine(" ND.Bank_Cash_AC_Type,");
                this.Line_select.AppendLine(" ND.Bank_Cash_AC_Sub_Type,");
                this.Line_select.AppendLine(" ND.Bank_Cash_AC_Name,");
                this.Line_select.AppendLine(" ND.Bank_Cash_AC_Number,");
                this.Line_select.AppendLine(" ND.Bank_Cash_AC_Ccy,");
                this.Line_select.AppendLine(" ND.Bank_Cash_AC_Amount,");
                this.Line_select.AppendLine(" ND.Bank_Cash_AC_FI_Bank,");
                this.Line_select.AppendLine(" ND.Bank_Cash_Posted_At,");
                this.Line_select.AppendLine(" ND.Bank_Sec_AC_Type,");
                this.Line_select.AppendLine(" ND.Bank_Sec_AC_Sub_Type,");
                this.Line_select.AppendLine(" ND.Bank_Sec_AC_Name,");
                this.Line_select.AppendLine(" ND.Bank_Sec_AC_Number,");
                this.Line_select.AppendLine(" ND.Bank_Sec_AC_Ccy,");
                this.Line_select.AppendLine(" ND.Bank_Sec_AC_Amount,");
                this.Line_select.AppendLine(" ND.Bank_Sec_AC_FI_Bank,");
                this.Line_select.AppendLine(" ND.Bank_Sec_Posted_At,");
                this.Line_select.AppendLine(" ND.Customer_Remarks,");
                this.Line_select.AppendLine(" ND.Note_Delta,");
                this.Line_select.AppendLine(" ND.Notes_AC_No,");
                this.Line_select.AppendLine(" ND.Active_YNFlag,");
                this.Line_select.AppendLine(" ND.TSM_Employee_Name,");
                this.Line_select.AppendLine(" ND.TSM_Employee_ID,");
                this.Line_select.AppendLine(" ND.Unwind_Cost,");
                this.Line_select.AppendLine(" ND.Unwind_Amount,");
                this.Line_select.AppendLine(" ND.Deletion_Reason,");
                this.Line_select.AppendLine(" ND.Unwind_Bank_PL,");
                this.Line_select.AppendLine(" ND.Unwind_Link_No,");
                this.Line_select.AppendLine(" ND.Deal_Link_No,");
                this.Line_select.AppendLine(" ND.Deletion_Remark,");
                this.Line_select.AppendLine(" ND.Deleted_By,");
                this.Line_select.AppendLine(" ND.Deleted_At,");
                this.Line_select.AppendLine(" ND.Amended_By,");
                this.Line_select.AppendLine(" ND.Amended_At,");
                this.Line_select.AppendLine(" ND.RM_ID,");
                this.Line_select.AppendLine(" ND.Tranche_YN_Flag,");
                this.Line_select.AppendLine(" ND.Misc6,");
                // Comes from the order row that matches the deal's Parent_RO_Id.
                this.Line_select.AppendLine(" NORM.Reference_Code,");
                this.Line_select.AppendLine(" ND.MTM_Asset,");
                this.Line_select.AppendLine(" ND.MTM_Value,");
                this.Line_select.AppendLine(" ND.Daily_EXTERNAL_MTM,");
                this.Line_select.AppendLine(" ND.Daily_EXTERNAL_MTM_UPDATED_At,");
                this.Line_select.AppendLine(" ND.Daily_EXTERNAL_MTM_UPDATED_BY,");
                this.Line_select.AppendLine(" CD.ResidentYN,");
                this.Line_select.AppendLine(" CD.SMS1,");
                this.Line_select.AppendLine(" CD.SMS2,");
                this.Line_select.AppendLine(" CD.CreditRating1,");
                this.Line_select.AppendLine(" CD.CreditRating2,");
                this.Line_select.AppendLine(" CD.ExternalKey,");
                this.Line_select.AppendLine(" CD.ExternalId,");
                this.Line_select.AppendLine(" NM.PreHedged_YN,");
                this.Line_select.AppendLine(" NM.Note_Master_Id,");
                this.Line_select.AppendLine(" DocGen.ConfirmationYN,");
                // These two columns are unqualified because only the DocGen derived table produces
                // them. The GROUP BY refers to them the same way.
                this.Line_select.AppendLine(" DOCGenCreatedBy,");
                this.Line_select.AppendLine(" DOCGenCreatedAt,");
                this.Line_select.AppendLine(" PC.Product_Code,");
                this.Line_select.AppendLine(" NM.ISIN,");
                this.Line_select.AppendLine(" NM.Template_Sr_No,");
                this.Line_select.AppendLine(" NM.Template_Id,");
                this.Line_select.AppendLine(" ND.BS_Direction,");
                this.Line_select.AppendLine(" ND.Customer_Yield_PA,");
                this.Line_select.AppendLine(" ND.Note_Ccy_Profit,");
                this.Line_select.AppendLine(" ND.Fill_Reference_No,");
                this.Line_select.AppendLine(" ND.AuditorInteractionType,");
                // The premium percentage is returned as PREMIUM_PERC and also feeds the two
                // computed amounts below.
                this.Line_select.AppendLine(" ND.PREM_PAYABLE_PC as [PREMIUM_PERC],");
                // The rate join can match several RateSet_RatesMoney rows per deal: every maturity
                // for the currency. MAX over those up to the deal's tenor collapses them into one
                // board rate and one spread, which is why the whole query is grouped.
                this.Line_select.AppendLine(" MAX(CASE WHEN RS.MoneyMaturity <= ND.Tenor_Days THEN RS.MoneyYield END) AS [BOARD_RATE], ");
                this.Line_select.AppendLine(" MAX(CASE WHEN RS.MoneyMaturity <= ND.Tenor_Days THEN RS.MoneySpread END) AS [MM_SPREAD], ");
                // Premium = shares × spot × percentage / 100, rounded to 2 places. For example,
                // 1000 shares at spot 50 with 2.5 percent gives 1000 × 50 × 2.5 × 0.01 = 1250.00.
                // A null operand makes the result null.
                this.Line_select.AppendLine(" ROUND(ND.No_Of_Shares*ND.Spot_Price*ND.PREM_PAYABLE_PC*0.01,2) as [OPTION_PREMIUM_AMOUNT], ");
                // Taken from the hedge row whose NH_ID equals the deal's Fill_Reference_No.
                this.Line_select.AppendLine(" NH.NH_Counterparty [HEDGING_COUNTERPARTY], ");
                // Nominal minus settlement amount plus note-currency profit minus the same premium
                // expression, rounded to 2 places. For example, 100000 − 98000 + 500 − 1250 =
                // 1250.00. Any null operand makes the whole amount null.
                this.Line_select.AppendLine(" ROUND(ND.Nominal_Amt-ND.Settlement_Amt+ND.Note_Ccy_Profit-ROUND(ND.No_Of_Shares*ND.Spot_Price*ND.PREM_PAYABLE_PC*0.01,2),2) as [MM_AMOUNT], ");
                this.Line_select.AppendLine(" NM.Currency as [Note_Currency],");
                this.Line_select.AppendLine(" ND.Settlement_Amt as settlement_amt,");
                // Null for deals with no tranche request, because of the left join below.
                this.Line_select.AppendLine(" TDR.TDR_Id ,");
                // A rounding value of '0' becomes an empty string, and so does null: the
                // comparison with '0' is unknown, and isnull then supplies ''. Any other value,
                // such as 2, is returned as its nvarchar text '2'.
                this.Line_select.AppendLine(" case when Yield_Rounding = '0' Then  '' else CONVERT(nvarchar, isnull( Yield_Rounding,''))   End  as Yield_Rounding ");
                // Issuer name from Issuer_Master, matched through the text comparison of
                // Note_Issuer in Line_where.
                this.Line_select.AppendLine("  ,IM.Issuer_Name ");
    

                // Tables are listed with commas and joined through conditions appended to
                // Line_where. The text returned by DB_Com_Methods.WNLC() follows each table
                // reference. Customerdetails comes from the customer database, and most other
                // tables come from the common database.
                this.Line_from.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customerdetails CD ").Append(DB_Com_Methods.WNLC()).Append(",");
                this.Line_from.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM ").Append(DB_Com_Methods.WNLC()).Append(", ");
                this.Line_from.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Order_RM NORM ").Append(DB_Com_Methods.WNLC()).Append(",");
                this.Line_from.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC ").Append(DB_Com_Methods.WNLC()).Append(",");
                this.Line_from.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC ").Append(DB_Com_Methods.WNLC()).Append(",");
                // The left join keeps deals with no Tranche_Deals_Request row. A deal with several
                // requests yields one row per TDR_Id, because TDR_Id is grouped.
                this.Line_from.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. Note_Deals ND ").Append(DB_Com_Methods.WNLC());
                this.Line_from.AppendLine(" ").Append(" left join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Deals_Request TDR ");
                this.Line_from.AppendLine(" on ND.Note_Deal_Id = TDR.TDR_Note_Deal_Id ,");
                // DocGen gives one row per deal and event code. A deal with no CONFIRMATION
                // tracking rows gets ConfirmationYN = 'NO'. A deal with CONFIRMATION rows gets
                // 'YES', with the latest creator and time. The event filter sits in the outer
                // join condition. A deal whose only tracking rows have other event codes therefore
                // still has one DocGen row, marked 'NO'.
                this.Line_from.AppendLine(" (select ND1.Note_Deal_Id,");
                this.Line_from.AppendLine("  ConfirmationYN =CASE When DT.Event_Code IS NULL then 'NO' ELSE 'YES' END,");
                this.Line_from.AppendLine(" DT.Event_Code, ");
                this.Line_from.AppendLine(" max(dt.Created_By) as DOCGenCreatedBy,");
                this.Line_from.AppendLine(" max(DT.Created_At) as DOCGenCreatedAt ");
                this.Line_from.AppendLine(" from ");
                // ND1 is a second, unfiltered reference to Note_Deals, so DocGen covers every
                // deal. The DocGen.Note_Deal_Id condition in Line_where narrows it to the selected
                // deals.
                this.Line_from.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. Note_Deals ND1 ").Append(DB_Com_Methods.WNLC()).Append(" LEFT OUTER JOIN ");
                this.Line_from.AppendLine(" ").Append(PELRORIO_DBN.Instance().DOCGENDBName).Append("..DocGen_Tracking DT ").Append(DB_Com_Methods.WNLC());
                this.Line_from.AppendLine(" ON ND1.Note_Deal_Id=DT.Note_Ref_ID AND DT.Event_Code ='CONFIRMATION' ");
                this.Line_from.AppendLine(" WHERE (DT.Event_Code ='CONFIRMATION' OR DT.Event_Code IS NULL) ");
                // Grouping by deal id and Event_Code gives one row per deal. Each MAX is taken on
                // its own, so the creator and the time can come from different confirmation rows
                // when a deal has several.
                this.Line_from.AppendLine(" GROUP BY ND1.Note_Deal_Id,DT.Event_Code) DOCGen, ");
                // The asset definition links the deal's note currency, through ND.Note_Ccy =
                // AD.Code, to the currency id used by the rate join.
                this.Line_from.AppendLine(" ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD").Append(DB_Com_Methods.WNLC());
                // Rates are joined through the asset definition for the note currency (see
                // ND.Note_Ccy = AD.Code). The maturity condition is applied inside the aggregates
                // in the select list, so deals without a matching rate still appear.
                this.Line_from.AppendLine(" LEFT OUTER JOIN  ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RateSet_RatesMoney RS").Append(DB_Com_Methods.WNLC());
                this.Line_from.AppendLine("  ON AD.ID = RS.CurrencyID,");
                // Note_Hedge and Issuer_Master are comma joins. Their conditions in Line_where
                // mean that a deal with no hedge row for its Fill_Reference_No, or with no
                // matching issuer, is left out.
                this.Line_from.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Hedge NH ").Append(DB_Com_Methods.WNLC());
                this.Line_from.AppendLine(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Issuer_Master IM ").Append(DB_Com_Methods.WNLC());

                // This always-true condition lets every condition that follows in Line_where begin
                // with AND, whichever optional filters are present.
                this.Line_from.AppendLine(" WHERE 1 = 1 ");

                // The date range applies only when both strFromDate and strToDate are non-empty.
                // With only one bound supplied, no date condition is added.
                if (!string.IsNullOrEmpty(IpDealsLog.strFromDate.ToString()) )
                {
                    if (!string.IsNullOrEmpty(IpDealsLog.strToDate.ToString()) )
                    {
                        // strDateType is upper-cased, so "Trade Date" and "TRADE DATE" match
                        // alike. Any label other than the five listed, including an empty one,
                        // filters on the trade date just as the first branch does.
                        if (IpDealsLog.strDateType.ToUpper() == "TRADE DATE")
                        {
                            // BETWEEN includes both ends, and both bounds are converted to date
                            // inside SQL from the string parameters.
                            this.Line_where.AppendLine(" AND convert(char(20),ND.Trade_Date) BETWEEN convert(date,@strFromDate) AND convert(date,@strToDate) ");
                        }
                        else if (IpDealsLog.strDateType.ToUpper() == "START DATE")
                        {
                            this.Line_where.AppendLine(" AND convert(char(20),ND.start_date) BETWEEN convert(date,@strFromDate) AND convert(date,@strToDate)");
                        }
                        else if (IpDealsLog.strDateType.ToUpper() == "FIXING DATE")
                        {
                            this.Line_where.AppendLine(" AND convert(char(20),ND.fixing_date) BETWEEN convert(date,@strFromDate) AND convert(date,@strToDate)");
                        }
                        else if (IpDealsLog.strDateType.ToUpper() == "MATURITY DATE")
                        {
                            this.Line_where.AppendLine(" AND convert(char(20),ND.maturity_date) BETWEEN convert(date,@strFromDate) AND convert(date,@strToDate)");
                        }
                        else if (IpDealsLog.strDateType.ToUpper() == "DELETED DATE")
                        {
                            this.Line_where.AppendLine(" AND convert(char(20),ND.Deleted_At) BETWEEN convert(date,@strFromDate) AND convert(date,@strToDate)");
                        }
                        else
                        {
                            this.Line_where.AppendLine(" AND convert(char(20),ND.trade_date) BETWEEN convert(date,@strFromDate) AND convert(date,@strToDate)");
                        }
                    }
                }

                // These equalities are the join conditions for the comma-listed tables. Dropping
                // one would pair every row of that table with every deal.
                this.Line_where.AppendLine(" AND ND.Customer_Id = CD.CustomerID ");
                this.Line_where.AppendLine(" AND ND.Note_Master_Id = NM.Note_Master_Id ");
                this.Line_where.AppendLine(" AND ND.Parent_RO_Id = NORM.RO_ID");
                // The product class is reached through the scheme: NM.Type matches
                // SC.Scheme_Alias, and SC.Misc2 holds the PC.Product_Id.
                this.Line_where.AppendLine(" AND SC.Misc2 = PC.Product_Id");
                this.Line_where.AppendLine(" AND NM.Type= SC.Scheme_Alias");
                // The entity filter is always present, so every result belongs to @strEntityID.
                this.Line_where.AppendLine(" AND ND.ND_Entity_Id=@strEntityID ");
                // Only product codes mapped to @LoginID pass. A login with no mapped codes gets an
                // empty result.
                this.Line_where.AppendLine(" AND PC.Product_Code in ");
                this.Line_where.AppendLine(" (Select LF_Filter_Value from ");
                this.Line_where.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Select_Product_Class_Mapped_To_Login ").Append(DB_Com_Methods.WNLC());
                this.Line_where.AppendLine(" ").Append(" where LF_LOGINId =@LoginID ) ");
                this.Line_where.AppendLine(" AND ND.Note_Ccy = AD.Code ");
                this.Line_where.AppendLine(" AND NH.NH_ID = ND.Fill_Reference_No ");
                // The issuer id is converted to nvarchar and compared as text. Issuer_Id 42
                // becomes '42', so a Note_Issuer of '042' would not match.
                this.Line_where.AppendLine(" AND ND.Note_Issuer = convert(nvarchar,IM.Issuer_Id) ");

                // "0" means no note master filter. Any other value, including an empty string,
                // adds the condition.
                if (IpDealsLog.strNMID != "0")
                {
                    this.Line_where.AppendLine(" AND ND.Note_Master_ID =@strNMID");
                }
                // Customer and RM filters combine: both conditions when both ids differ from "0",
                // only one when only one does, and none when both are "0".
                if (IpDealsLog.strCustID.ToString() != "0" && IpDealsLog.strRMID != "0")
                {
                    this.Line_where.AppendLine(" AND ND.Customer_Id =@strCustID AND ND.RM_ID= @strRMID ");
                }
                else if (IpDealsLog.strCustID.ToString() != "0")
                {
                    // The missing leading space is harmless because the previous AppendLine ended
                    // the text with a line break.
                    this.Line_where.AppendLine("AND ND.Customer_Id =@strCustID");
                }
                else if (IpDealsLog.strRMID != "0")
                {
                    this.Line_where.AppendLine(" AND ND.RM_ID= @strRMID");
                }
                // Substring match on the deal id. An input of 12 matches deals 12, 112 and 1203.
                if (!string.IsNullOrEmpty(IpDealsLog.strDealNo.ToString()))
                {
                    this.Line_where.AppendLine(" AND ND.Note_Deal_Id LIKE ('%' + @strDealNo + '%')");
                }
                // "0" means all issuers. Otherwise the issuer is compared exactly with
                // Note_Issuer.
                if (IpDealsLog.strIssuerID != "0")
                {
                    this.Line_where.AppendLine(" AND ND.Note_Issuer = @strIssuerID");
                }

                // Scheme and book name are exact matches. An empty value skips the condition.
                if (!string.IsNullOrEmpty(IpDealsLog.strScheme.ToString()))
                {
                    this.Line_where.AppendLine(" AND ND.Note_Type =@strScheme");
                }
                if (!string.IsNullOrEmpty(IpDealsLog.strBookName.ToString()))
                {
                    this.Line_where.AppendLine(" AND ND.Book_Name = @strBookName");
                }
                // Substring match on the ISIN, in the same way as the deal number.
                if (!string.IsNullOrEmpty(IpDealsLog.strISIN.ToString()))
                {
                    this.Line_where.AppendLine("AND NM.ISIN LIKE ('%' + @strISIN + '%')");
                }
                // Joins the derived DocGen table. It has one row per deal, so this adds the
                // confirmation columns without multiplying rows.
                this.Line_where.AppendLine(" AND DocGen.Note_Deal_Id=ND.Note_Deal_Id");
                // Keeps only deals that have no parent deal.
                this.Line_where.AppendLine(" AND ( ND.Parent_Deal_ID IS NULL ) ");

                // "SETTLED" keeps deals whose AuditorInteractionType contains Settled, and
                // "OUTSTANDING" keeps the rest. Any other non-empty value adds no condition.
                if (!string.IsNullOrEmpty(IpDealsLog.strSettledOption.ToString()))
                {
                    if (IpDealsLog.strSettledOption.ToUpper() == "SETTLED")
                    {
                        this.Line_where.AppendLine(" AND ND.AuditorInteractionType  like '%Settled%' ");
                    }
                    else if (!string.IsNullOrEmpty(IpDealsLog.strSettledOption.ToString()))
                    {
                        if (IpDealsLog.strSettledOption.ToUpper() == "OUTSTANDING")
                        {
                            // The IS NULL branch is needed because NOT LIKE on a null column is
                            // unknown, and the row would otherwise be dropped. The parentheses
                            // keep the OR from escaping the AND chain.
                            this.Line_where.AppendLine(" AND( ND.AuditorInteractionType Not like '%Settled%'  or ND.AuditorInteractionType IS null) ");
                        }
                    }
                }
                // DocGen only produces 'YES' or 'NO', so any other DocGenYN value returns no rows.
                if(!string.IsNullOrEmpty(IpDealsLog.DocGenYN.ToString()))
                {
                    this.Line_where.AppendLine(" AND DocGen.ConfirmationYN=@DocGenYN");
                }

                // Every non-aggregated column of the select list must appear here. A column added
                // to Line_select without a matching entry here makes SQL Server reject the query.
                this.Line_GroupBy.AppendLine("  GROUP BY ND.Note_Deal_Id ");
                this.Line_GroupBy.AppendLine(" ,ND.Note_Ref ");
                this.Line_GroupBy.AppendLine(" ,ND.Note_Product_Name ");
                this.Line_GroupBy.AppendLine(" ,ND.CO_Id ");
                this.Line_GroupBy.AppendLine(" ,ND.Parent_RO_Id ");
                this.Line_GroupBy.AppendLine(" ,ND.Parent_PO_Id ");
                this.Line_GroupBy.AppendLine(" ,ND.Spot_Price ");
                this.Line_GroupBy.AppendLine(" ,ND.Strike_Price");
                this.Line_GroupBy.AppendLine(" ,ND.Strike_Price_PC");
                this.Line_GroupBy.AppendLine(" ,ND.Tenor_Code");
                this.Line_GroupBy.AppendLine(" ,ND.Tenor_Days");
                this.Line_GroupBy.AppendLine(" ,ND.Year_Basis");
                this.Line_GroupBy.AppendLine(" ,ND.No_Of_Shares");
                this.Line_GroupBy.AppendLine(" ,ND.Nominal_Amt");
                this.Line_GroupBy.AppendLine(" ,ND.Soft_Margin");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Price");
                // Grouped because the CASE in the select list reads Misc17 for bond products.
                this.Line_GroupBy.AppendLine(" ,ND.Misc17");
                this.Line_GroupBy.AppendLine(" ,ND.Dealer_Price");
                this.Line_GroupBy.AppendLine(" ,ND.Redemption_Amt");
                this.Line_GroupBy.AppendLine(" ,ND.Dealer_Yield_PA");
                this.Line_GroupBy.AppendLine(" ,ND.Profit_Spread_PA");
                this.Line_GroupBy.AppendLine(" ,ND.Base_Ccy_Profit");
                this.Line_GroupBy.AppendLine(" ,ND.Accrued_Int_Amt");
                this.Line_GroupBy.AppendLine(" ,ND.Accrued_Int_Days");
                this.Line_GroupBy.AppendLine(" ,ND.Asset_Code");
                this.Line_GroupBy.AppendLine(" ,ND.Asset_Long_Name");
                this.Line_GroupBy.AppendLine(" ,ND.Exchange");
                this.Line_GroupBy.AppendLine(" ,ND.Guarantor");
                this.Line_GroupBy.AppendLine(" ,ND.Note_Issuer");
                this.Line_GroupBy.AppendLine(" ,ND.Note_Ccy");
                this.Line_GroupBy.AppendLine(" ,ND.Published_Spot");
                this.Line_GroupBy.AppendLine(" ,ND.Published_DateTime");
                this.Line_GroupBy.AppendLine(" ,ND.Trade_Date");
                this.Line_GroupBy.AppendLine(" ,ND.Settlement_Date");
                this.Line_GroupBy.AppendLine(" ,ND.Start_Date");
                this.Line_GroupBy.AppendLine(" ,ND.Fixing_Date");
                this.Line_GroupBy.AppendLine(" ,ND.Maturity_Date");
                this.Line_GroupBy.AppendLine(" ,ND.Dealer_Name");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Id");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Name");
                this.Line_GroupBy.AppendLine(" ,ND.RM_Name");
                this.Line_GroupBy.AppendLine(" ,ND.Book_Name");
                this.Line_GroupBy.AppendLine(" ,ND.Note_Type");
                this.Line_GroupBy.AppendLine(" ,ND.Sent_To");
                this.Line_GroupBy.AppendLine(" ,ND.Sent_At");
                this.Line_GroupBy.AppendLine(" ,ND.Received_At");
                this.Line_GroupBy.AppendLine(" ,ND.Filled_By");
                this.Line_GroupBy.AppendLine(" ,ND.Filled_At");
                this.Line_GroupBy.AppendLine(" ,ND.Filled_Status");
                this.Line_GroupBy.AppendLine(" ,ND.Created_By");
                this.Line_GroupBy.AppendLine(" ,ND.Created_At");
                this.Line_GroupBy.AppendLine(" ,ND.Verified_By");
                this.Line_GroupBy.AppendLine(" ,ND.Verified_At");
                this.Line_GroupBy.AppendLine(" ,ND.Completed_By");
                this.Line_GroupBy.AppendLine(" ,ND.Completed_At");
                this.Line_GroupBy.AppendLine(" ,ND.Acknowledged_By");
                this.Line_GroupBy.AppendLine(" ,ND.Acknowledged_At");
                this.Line_GroupBy.AppendLine(" ,ND.Remark");
                this.Line_GroupBy.AppendLine(" ,ND.BO_Reconciled_By");
                this.Line_GroupBy.AppendLine(" ,ND.BO_Reconciled_At");
                this.Line_GroupBy.AppendLine(" ,ND.Misc1");
                this.Line_GroupBy.AppendLine(" ,ND.Misc2");
                this.Line_GroupBy.AppendLine(" ,ND.Misc3");
                this.Line_GroupBy.AppendLine(" ,ND.Misc4");
                this.Line_GroupBy.AppendLine(" ,ND.Misc5");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Cash_AC_Type");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Cash_AC_Sub_Type");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Cash_AC_Name");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Cash_AC_Number");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Cash_AC_Ccy");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Cash_AC_Amount");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Cash_AC_FI_Bank");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Cash_Posted_At");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Sec_AC_Type");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Sec_AC_Sub_Type");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Sec_AC_Name");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Sec_AC_Number");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Sec_AC_Ccy");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Sec_AC_Amount");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Sec_AC_FI_Bank");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Sec_Posted_At");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Cash_AC_Type");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Cash_AC_Sub_Type");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Cash_AC_Name");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Cash_AC_Number");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Cash_AC_Ccy");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Cash_AC_Amount");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Cash_AC_FI_Bank");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Cash_Posted_At");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Sec_AC_Type");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Sec_AC_Sub_Type");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Sec_AC_Name");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Sec_AC_Number");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Sec_AC_Ccy");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Sec_AC_Amount");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Sec_AC_FI_Bank");
                this.Line_GroupBy.AppendLine(" ,ND.Bank_Sec_Posted_At");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Remarks");
                this.Line_GroupBy.AppendLine(" ,ND.Note_Delta");
                this.Line_GroupBy.AppendLine(" ,ND.Notes_AC_No");
                this.Line_GroupBy.AppendLine(" ,ND.Active_YNFlag ");
                this.Line_GroupBy.AppendLine(" ,ND.TSM_Employee_Name ");
                this.Line_GroupBy.AppendLine(" ,ND.TSM_Employee_ID");
                this.Line_GroupBy.AppendLine(" ,ND.Unwind_Cost");
                this.Line_GroupBy.AppendLine(" ,ND.Unwind_Amount");
                this.Line_GroupBy.AppendLine(" ,ND.Deletion_Reason");
                this.Line_GroupBy.AppendLine(" ,ND.Unwind_Bank_PL ");
                this.Line_GroupBy.AppendLine(" ,ND.Unwind_Link_No");
                this.Line_GroupBy.AppendLine(" ,ND.Deal_Link_No");
                this.Line_GroupBy.AppendLine(" ,ND.Deletion_Remark");
                this.Line_GroupBy.AppendLine(" ,ND.Deleted_By ");
                this.Line_GroupBy.AppendLine(" ,ND.Deleted_At");
                this.Line_GroupBy.AppendLine(" ,ND.Amended_By");
                this.Line_GroupBy.AppendLine(" ,ND.Amended_At");
                this.Line_GroupBy.AppendLine(" ,ND.RM_ID");
                this.Line_GroupBy.AppendLine(" ,ND.Tranche_YN_Flag");
                this.Line_GroupBy.AppendLine(" ,ND.Misc6");
                this.Line_GroupBy.AppendLine(" ,NORM.Reference_Code");
                this.Line_GroupBy.AppendLine(" ,ND.MTM_Asset");
                this.Line_GroupBy.AppendLine(" ,ND.MTM_Value");
                this.Line_GroupBy.AppendLine(" ,ND.Daily_EXTERNAL_MTM");
                this.Line_GroupBy.AppendLine(" ,ND.Daily_EXTERNAL_MTM_UPDATED_At");
                this.Line_GroupBy.AppendLine(" ,ND.Daily_EXTERNAL_MTM_UPDATED_BY");
                this.Line_GroupBy.AppendLine(" ,CD.ResidentYN");
                this.Line_GroupBy.AppendLine(" ,CD.SMS1");
                this.Line_GroupBy.AppendLine(" ,CD.SMS2");
                this.Line_GroupBy.AppendLine(" ,CD.CreditRating1");
                this.Line_GroupBy.AppendLine(" ,CD.CreditRating2");
                this.Line_GroupBy.AppendLine(" ,CD.ExternalKey");
                this.Line_GroupBy.AppendLine(" ,CD.ExternalId");
                this.Line_GroupBy.AppendLine(" ,NM.PreHedged_YN");
                this.Line_GroupBy.AppendLine(" ,NM.Note_Master_Id");
                this.Line_GroupBy.AppendLine(" ,DocGen.ConfirmationYN");
                this.Line_GroupBy.AppendLine(" ,DOCGenCreatedBy ");
                this.Line_GroupBy.AppendLine(" ,DOCGenCreatedAt ");
                this.Line_GroupBy.AppendLine(" ,PC.Product_Code ");
                this.Line_GroupBy.AppendLine(" ,NM.ISIN ");
                this.Line_GroupBy.AppendLine(" ,NM.Template_Sr_No ");
                this.Line_GroupBy.AppendLine(" ,NM.Template_Id ");
                this.Line_GroupBy.AppendLine(" ,ND.BS_Direction ");
                this.Line_GroupBy.AppendLine(" ,ND.Customer_Yield_PA ");
                this.Line_GroupBy.AppendLine(" ,ND.Note_Ccy_Profit ");
                this.Line_GroupBy.AppendLine(" ,ND.Fill_Reference_No ");
                this.Line_GroupBy.AppendLine(" ,ND.AuditorInteractionType ");
                this.Line_GroupBy.AppendLine(" ,NH.NH_Counterparty ");
                this.Line_GroupBy.AppendLine(" ,ND.PREM_PAYABLE_PC ");
                // Yield_Rounding is grouped by its qualified name, while the select list reads it
                // unqualified through the CASE expression.
                this.Line_GroupBy.AppendLine(" ,NM.Currency, ND.Settlement_Amt,NM.Yield_Rounding ");
                this.Line_GroupBy.AppendLine(" ,TDR.TDR_Id  ");
                this.Line_GroupBy.AppendLine(" ,IM.Issuer_Name");
                // Closes the derived table opened in Line_select and names it AAA.
                this.Line_GroupBy.AppendLine(" )AAA ");

                // Same order as RANKING, so rank 1 appears first.
                this.Line_orderby.AppendLine(" ORDER by AAA.Note_Deal_Id desc");

                // Every parameter is bound, matched to the SQL text by name. Values whose
                // condition was not appended are still passed to the command.
                aIPara[0] = Con.GetINParameter("@strEntityID", IpDealsLog.strEntityID.ToString(), DbType.String);
                aIPara[1] = Con.GetINParameter("@LoginID", IpDealsLog.I_strLogin, DbType.String);
                aIPara[2] = Con.GetINParameter("@strScheme", IpDealsLog.strScheme, DbType.String);
                aIPara[3] = Con.GetINParameter("@strRMName", IpDealsLog.strRMName, DbType.String);
                aIPara[4] = Con.GetINParameter("@strNMID", IpDealsLog.strNMID, DbType.String);
                aIPara[5] = Con.GetINParameter("@strDateFilter", IpDealsLog.strDateType, DbType.String);
                aIPara[6] = Con.GetINParameter("@strFromDate", IpDealsLog.strFromDate.ToString(), DbType.String);
                aIPara[7] = Con.GetINParameter("@strToDate", IpDealsLog.strToDate.ToString(), DbType.String);
                aIPara[8] = Con.GetINParameter("@strCustID", IpDealsLog.strCustID.ToString(), DbType.String);
                aIPara[9] = Con.GetINParameter("@strIssuerID", IpDealsLog.strIssuerID, DbType.String);
                aIPara[10] = Con.GetINParameter("@strRMID", IpDealsLog.strRMID, DbType.String);
                aIPara[11] = Con.GetINParameter("@strBookName", IpDealsLog.strBookName, DbType.String);
                aIPara[12] = Con.GetINParameter("@strDealNo", IpDealsLog.strDealNo, DbType.String);
                aIPara[13] = Con.GetINParameter("@DocGenYN", IpDealsLog.DocGenYN, DbType.String);
                aIPara[14] = Con.GetINParameter("@strISIN", IpDealsLog.strISIN, DbType.String);
                aIPara[15] = Con.GetINParameter("@strSettledOption", IpDealsLog.strSettledOption, DbType.String);

                // Append mutates Line_select, so strSQL and Line_select are the same object
                // holding select, from, where, group and order text in that order.
                this.strSQL = this.Line_select.Append(this.Line_from).Append(this.Line_where).Append(this.Line_GroupBy).Append(this.Line_orderby);
                return this.Con.GetDataTable(this.strSQL.ToString(), aIPara);

            }
            catch (Exception error)
            {
                // Callers see a FaultException carrying the innermost exception's message. The
                // original exception type and stack do not travel with it.
                throw new FaultException(error.GetBaseException().Message);
            }
            finally
            {
                // Runs after the return value has been produced, so clearing the fields does not
                // affect the returned table.
                this.Con = null;
                this.strSQL = null;
                this.Line_select = null;
                this.Line_from = null;
                this.Line_orderby = null;
                this.Line_where = null;
                this.Line_GroupBy = null;
            }
        }

        /// <summary>
        /// Returns the settlement date and trade date of the deal whose Note_Deal_Id equals
        /// Deal_ID. The table has no rows when no deal matches.
        /// </summary>
        public DataTable DB_GetTradeDate(string Deal_ID)
        {
            try
            {
                System.Data.IDbDataParameter[] aIPara = new System.Data.IDbDataParameter[1];

                this.strSQL = new System.Text.StringBuilder();
                this.Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.strSQL.AppendLine(" SELECT settlement_date");
                this.strSQL.AppendLine(" ,trade_date ");
                this.strSQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals").Append(DB_Com_Methods.WNLC());
                this.strSQL.AppendLine("WHERE Note_Deal_Id = @Deal_ID");
                // A null Deal_ID throws at ToString and reaches the caller as a FaultException.
                aIPara[0] = this.Con.GetINParameter("@Deal_ID", Deal_ID.ToString(), System.Data.DbType.String);
                return this.Con.GetDataTable(this.strSQL.ToString(), aIPara);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                this.Con = null;
                this.strSQL = null;
            }
        }

        /// <summary>
        /// Builds a one-row, one-column table whose DebitFlag is "Y" or "". The value comes from
        /// single-character flags in the order row's NORM_Interface_StatusFlags, picked by deal
        /// direction.
        /// </summary>
        public DataTable DB_Check_Debit_For_Settled(string Deal_Dir, string RO_ID)
        {
            // Created before the try, so the column and row are added to this instance and it is
            // returned as is.
            DataTable dtDebitFlag = new DataTable();
            try
            {
                // Both flags start empty. A direction other than BUY or SELL leaves them empty,
                // and the result is then "".
                string Quantity = "";
                string Cash = "";
                string DebitFlag = "";

                IDbDataParameter[] aIPara = new IDbDataParameter[1];
                this.strSQL = new StringBuilder();
                this.strSQL1 = new StringBuilder();
                this.strSQL2 = new StringBuilder();
                this.strSQL3 = new StringBuilder();

                this.Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Direction is upper-cased, so "buy" and "Buy" both take this branch.
                if (Deal_Dir.ToString().ToUpper() == "BUY")
                {
                    // SUBSTRING is 1-based after trimming. For flags "NYNNY", position 2 gives 'Y'
                    // and position 5 gives 'Y'.
                    this.strSQL.AppendLine(" SELECT SUBSTRING(RTRIM(LTRIM(NORM_Interface_StatusFlags)), 2, 1) FROM  ");
                    this.strSQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_order_RM  ").Append(DB_Com_Methods.WNLC());
                    this.strSQL.AppendLine(" WHERE RO_Id =@RO_ID");
                    aIPara[0] = Con.GetINParameter("@RO_ID", RO_ID, DbType.String);
                    // The trailing "" is the last argument to ExecuteStringScalar. The checks
                    // below treat an empty result like "N".
                    Quantity = Con.ExecuteStringScalar(this.strSQL.ToString(), aIPara, "");

                    // For BUY, the cash flag at position 5 is read only when the quantity flag is
                    // N or empty. A quantity flag of Y decides the result on its own.
                    if (Quantity == "N" || Quantity == "")
                    {
                        this.strSQL1 = new StringBuilder();

                        this.strSQL1.AppendLine(" SELECT SUBSTRING(RTRIM(LTRIM(NORM_Interface_StatusFlags)), 5, 1) FROM  ");
                        this.strSQL1.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_order_RM  ").Append(DB_Com_Methods.WNLC());
                        this.strSQL1.AppendLine(" WHERE RO_Id =@RO_ID");

                        aIPara[0] = Con.GetINParameter("@RO_ID", RO_ID, DbType.String);
                        Cash = Con.ExecuteStringScalar(this.strSQL1.ToString(), aIPara, "");
                    }
                }
                else if (Deal_Dir.ToString().ToUpper() == "SELL")
                {
                    this.strSQL2 = new StringBuilder();

                    // SELL reads the quantity flag from position 3 and the cash flag from position
                    // 6.
                    this.strSQL2.AppendLine(" SELECT SUBSTRING(RTRIM(LTRIM(NORM_Interface_StatusFlags)), 3, 1) FROM  ");
                    this.strSQL2.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_order_RM  ").Append(DB_Com_Methods.WNLC());
                    this.strSQL2.AppendLine(" WHERE RO_Id =@RO_ID");
                    aIPara[0] = Con.GetINParameter("@RO_ID", RO_ID, DbType.String);
                    Quantity = Con.ExecuteStringScalar(this.strSQL2.ToString(), aIPara, "");

                    // This comparison is case-insensitive, unlike the BUY branch. The condition
                    // only decides whether strSQL3 gets a fresh builder.
                    if (Quantity.ToUpper() == "N" || Quantity.ToUpper() == "")
                    {
                        this.strSQL3 = new StringBuilder();
                    }
                    // For SELL the cash flag is read in every case, whatever the quantity flag
                    // holds.
                    this.strSQL3.AppendLine(" SELECT SUBSTRING(RTRIM(LTRIM(NORM_Interface_StatusFlags)), 6, 1) FROM  ");
                    this.strSQL3.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_order_RM  ").Append(DB_Com_Methods.WNLC());
                    this.strSQL3.AppendLine(" WHERE RO_Id =@RO_ID");
                    aIPara[0] = Con.GetINParameter("@RO_ID", RO_ID, DbType.String);
                    Cash = Con.ExecuteStringScalar(this.strSQL3.ToString(), aIPara, "");
                }

                // The flags are checked in order and compared case-sensitively. Quantity "Y" gives
                // "Y". Otherwise a cash flag of "Y" or "N" gives "Y", and anything else, such as
                // "" or "y", gives "".
                if (Quantity == "Y")
                {
                    DebitFlag = "Y";
                }
                else if (Cash == "Y")
                {
                    DebitFlag = "Y";
                }
                else if (Cash == "N")
                {
                    DebitFlag = "Y";
                }
                else
                {
                    DebitFlag = "";
                }

                // The caller receives a single row with the column DebitFlag.
                dtDebitFlag.Columns.Add("DebitFlag");

                dtDebitFlag.Rows.Add();

                dtDebitFlag.Rows[0]["DebitFlag"] = DebitFlag;

                return dtDebitFlag;
            }

            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Clears only the accessor and strSQL. strSQL1 to strSQL3 keep their builders
                // until the next call replaces them.
                this.Con = null;
                this.strSQL = null;
            }
        }


    }
}
