/*
 * Reads account closing balances for one customer's what-if report by calling a stored procedure
 * through a database accessor obtained from a factory. The method fills a parameter array from its
 * four string arguments plus a fixed mode. It then appends a long, multi-part SQL text to a
 * StringBuilder, adding portfolio filters in several branches only when the portfolio argument is
 * not an empty string. Finally it passes the procedure name and the parameter array to the
 * accessor. The SQL text joins account holdings with the requesting user's simulated deals, then
 * full-outer-joins that result with draft and unverified deal amounts, converting figures to SGD
 * through spot rates.
 */
using System;

using System.Data;

using System.Data.OleDb;

using System.Data.SqlClient;


using System.Linq;

using System.Text;

using System.Web;


using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.WhatIfSimulator
{
    public partial class DB_WhatIiSimulator

    {

        /// <summary>
        /// Returns one table of account closing balances for the what-if report, for the given
        /// customer and, optionally, portfolio. The rows come from the stored procedure called at
        /// the end. The figures combine account balances, the user's simulated deals and draft,
        /// unverified transactions, converted to Singapore dollars.
        /// </summary>
        public DataTable Get_Acc_Closing_BalanceandccyForReport(string strCustomerID, string strPortFolio, string user, string Entity_ID)
        {
            DataTable O_temptable = new DataTable();
            try
            {
                StringBuilder l_sql;
                // The array length has to match the five parameters filled below. An unfilled slot
                // would be passed to the procedure as a null element.
                IDbDataParameter[] SqlParams = new IDbDataParameter[5];



                // Each call starts with an empty builder, so no query text carries over from an
                // earlier call on the same instance.
                l_sql = new StringBuilder();

                // The accessor is taken from the factory on every call and stored in the I_dbConn
                // field. Calls made at the same time on one instance share that field.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Calling ToString on a null argument throws NullReferenceException here, before
                // any database work. Each of the four string arguments must therefore be non-null.
                // An empty portfolio string is still passed as a parameter.
                SqlParams[0] = new SqlParameter("@CustomerID", strCustomerID.ToString());

                SqlParams[1] = new SqlParameter("@Portfolio", strPortFolio.ToString());
                // The query text below has no @Entity_ID or @Mode placeholder, so these two values
                // are used only by the procedure call.
                SqlParams[2] = new SqlParameter("@Entity_ID", Entity_ID.ToString());
                SqlParams[3] = new SqlParameter("@User", user.ToString());
                // The mode is always "REPORT" in this method, so the procedure is asked for its
                // report output whatever the caller passes.
                SqlParams[4] = new SqlParameter("@Mode", "REPORT");
                // Each output key column prefers the account side (AccBal) and falls back to the
                // draft side (SimBal). The full outer join further down can produce a row that
                // exists only in SimBal, where every AccBal column is null. For such a row the
                // customer, facility, account and currency come from SimBal, and AccountType stays
                // null. The collate clauses put all text columns under one collation.
                l_sql.AppendLine("  Select Coalesce(AccBal.CEHDC_Customer_ID,Simbal.Customer_ID) CEHDC_Customer_ID ");
                l_sql.AppendLine(" ,Coalesce(AccBal.Facility_Description,SimBal.Facility_Type) collate SQL_Latin1_General_CP1_CI_AS AS Facility_Description ");
                l_sql.AppendLine(" ,Coalesce(AccBal.Account_No,SimBal.Account_No) collate SQL_Latin1_General_CP1_CI_AS AS Account_No ");
                l_sql.AppendLine(" ,AccBal.AccountType collate SQL_Latin1_General_CP1_CI_AS AS AccountType ");
                l_sql.AppendLine(" ,Coalesce(AccBal.SICurrency,SimBal.ExpoCcy) collate SQL_Latin1_General_CP1_CI_AS AS  SICurrency  ");
                // isnull turns the missing side of the full outer join into 0.0, so a draft-only
                // row reports zero balances instead of nulls.
                l_sql.AppendLine(" ,isnull(AccBal.Closing_Balance,0.0) Closing_Balance ");
                l_sql.AppendLine(" ,isnull(AccBal.Closing_Balance_SGD,0.0) Closing_Balance_SGD ");
                l_sql.AppendLine(",(isnull(AccBal.Sim_ClosingBalance, 0.0)) Simulated_ClosingBalance");
                l_sql.AppendLine(",(isnull(AccBal.Sim_ClosingBalanceSGD, 0.0)) Simulated_ClosingBalanceSGD");
                l_sql.AppendLine(",(isnull(DraftTransAmt, 0.0)) Draft_Trans_Amt");
                l_sql.AppendLine(",(isnull(DraftTransAmtSGD, 0.0)) Draft_Trans_Amt_SGD");
                // The total adds three SGD figures, each defaulted to zero. For example, a closing
                // balance of 1000 SGD, draft amounts of -200 SGD and simulated amounts of 50 SGD
                // give 1000 + (-200) + 50 = 850.
                l_sql.AppendLine(",(isnull(Closing_Balance_SGD, 0.0) + isnull(DraftTransAmtSGD, 0.0) + (isnull(AccBal.Sim_ClosingBalanceSGD, 0.0))) Total_Closing_Balance_SGD");
                l_sql.AppendLine(",isnull(AccBal.Ledger_bal, 0.0) Ledger_bal");
                l_sql.AppendLine(",isnull(AccBal.Unclear_Trans, 0.0) Unclear_Trans");
                // The earmark is reported with its sign flipped. A stored earmark of 300 appears
                // as -300, and a null earmark appears as 0.0.
                l_sql.AppendLine(",isnull(((-1) * AccBal.Earmark_Amt), 0.0) Earmark_Amt");
                // AccBal is built from two derived tables. A holds one row per qualifying account
                // with its live balance figures. B holds the user's summed simulated amounts,
                // left-joined so that accounts without simulations keep null simulated columns.
                l_sql.AppendLine(" FROM ( SELECT A.*,B.Sim_ClosingBalance,B.Sim_ClosingBalanceSGD ");
                l_sql.AppendLine(" from ( ");
                l_sql.AppendLine(" select SSI.CustomerId As CEHDC_Customer_ID, SSI.Facility_Description ");
                l_sql.AppendLine(",SSI.AccountNo As Account_No,SIRule collate SQL_Latin1_General_CP1_CI_AS as AccountType,");
                l_sql.AppendLine(" SSI.SICurrency collate SQL_Latin1_General_CP1_CI_AS as SICurrency");
                // For rule LN or OD the balance starts from the external available balance minus
                // the earmark. Any other rule starts from the available amount. Both paths then
                // add pending receipts, subtract pending payments, add pledged-in amounts and
                // subtract pledged-out amounts, and every null counts as zero. For example, an OD
                // account with external 1000, earmark 100, receive 50, pay 20 and pledged-out 30
                // gives 1000 - 100 + 50 - 20 - 30 = 900.
                l_sql.AppendLine(",CASE ");
                l_sql.AppendLine("WHEN SSI.SIRule IN (");
                l_sql.AppendLine(" 'LN'");
                l_sql.AppendLine(",'OD'");
                l_sql.AppendLine(")");
                l_sql.AppendLine("THEN (ISNULL(CEHDC_External_available_balance, 0.0) - (ISNULL(CEHDC_Earmark_Amt, 0.0)) + Isnull(CEHDC_Pending_receive_Amt, 0.0) - Isnull(CEHDC_Pending_pay_Amt, 0.0) + Isnull(CEHDC_PledgedIn_Amt, 0.0) - Isnull(CEHDC_PledgedOut_Amt, 0.0))");
                l_sql.AppendLine("ELSE (ISNULL(CEHDC_Available_Amt, 0.0) + Isnull(CEHDC_Pending_receive_Amt, 0.0) - Isnull(CEHDC_Pending_pay_Amt, 0.0) + Isnull(CEHDC_PledgedIn_Amt, 0.0) - Isnull(CEHDC_PledgedOut_Amt, 0.0))");
                l_sql.AppendLine("END AS Closing_Balance");
                l_sql.AppendLine(",CASE ");
                l_sql.AppendLine("WHEN SSI.SIRule IN (");
                l_sql.AppendLine("'LN'");
                l_sql.AppendLine(",'OD'");
                l_sql.AppendLine(")");
                // The SGD version repeats the same CASE and multiplies it by the spot rate, cast
                // and rounded to six decimals. When no rate row matched, the rate becomes 0 and so
                // does the SGD balance. For example, 900 at a rate of 1.350000 gives 1215.
                l_sql.AppendLine("THEN (ISNULL(CEHDC_External_available_balance, 0.0) - (ISNULL(CEHDC_Earmark_Amt, 0.0)) + Isnull(CEHDC_Pending_receive_Amt, 0.0) - Isnull(CEHDC_Pending_pay_Amt, 0.0) + Isnull(CEHDC_PledgedIn_Amt, 0.0) - Isnull(CEHDC_PledgedOut_Amt, 0.0)) * isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000)");
                l_sql.AppendLine("ELSE (ISNULL(CEHDC_Available_Amt, 0.0) + Isnull(CEHDC_Pending_receive_Amt, 0.0) - Isnull(CEHDC_Pending_pay_Amt, 0.0) + Isnull(CEHDC_PledgedIn_Amt, 0.0) - Isnull(CEHDC_PledgedOut_Amt, 0.0)) * isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000)");
                l_sql.AppendLine("END Closing_Balance_SGD");
                // Ledger balance adds the earmark back onto the available amount. Unclear
                // transactions are pending receipts minus pending payments. Both use zero for
                // nulls.
                l_sql.AppendLine(",Isnull( CEHDC_Available_Amt\t, 0.0) + Isnull(CEHDC_Earmark_Amt, 0.0) as Ledger_bal");
                l_sql.AppendLine(",Isnull(CEHDC_Pending_receive_Amt, 0.0) - Isnull(CEHDC_Pending_pay_Amt, 0.0) as Unclear_Trans");
                // The raw earmark is passed up unchanged and may be null. The outer select negates
                // it and defaults it to zero.
                l_sql.AppendLine(",CEHDC_Earmark_Amt as Earmark_Amt");
                l_sql.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI" + DB_Com_Methods.WNLC());
                // A left outer join keeps SSI accounts that have no holding row. All CEHDC columns
                // are then null, so both closing balances work out to 0.
                l_sql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_Cash EHDC " + DB_Com_Methods.WNLC());
                l_sql.AppendLine(" ON EHDC.CEHDC_Customer_ID = SSI.Customerid ");
                l_sql.AppendLine("AND EHDC.CEHDC_Account_Type = SSI.SIRule");
                l_sql.AppendLine(" AND EHDC.CEHDC_Facility_Type = SSI.Facility_Description ");
                l_sql.AppendLine(" AND EHDC.CEHDC_Account_No = SSI.AccountNo ");
                // The rate row is matched on a pair mnemonic built by appending a fixed literal to
                // the SSI currency. Because this is a left join, a currency without a rate still
                // yields an account row, with a zero SGD balance.
                l_sql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = SSI.SICurrency + ' - SGD '");
                // Only active SSI definitions of the requested customer, with facility type CRD or
                // SMF and rule MA, OD or LN, become rows of A.
                l_sql.AppendLine(" WHERE SSI.CustomerID  = @CustomerID ");
                l_sql.AppendLine(" AND SSI.Facility_Type in ('CRD','SMF') ");
                l_sql.AppendLine(" AND SSI.SIRule IN ('MA','OD','LN') and SSI.activationflag=1 ");
                // This is an ordinal string comparison. Only the exact empty string skips the
                // portfolio filter, and a whitespace-only value is still applied as a filter.
                if (strPortFolio != "")
                {
                    l_sql.AppendLine(" AND SSI.Facility_Description =@Portfolio ");
                }
                l_sql.AppendLine(") A");
                // B gathers simulated amounts from three UNION ALL branches and sums them per
                // customer, facility, account, type and currency.
                l_sql.AppendLine("LEFT OUTER JOIN (");
                l_sql.AppendLine("Select Customer_ID ");
                l_sql.AppendLine(",facility_type");
                l_sql.AppendLine(",AccNo");
                l_sql.AppendLine(",AccType ");
                l_sql.AppendLine(",SICurrency as ccy");
                l_sql.AppendLine(",Sum(Sim_ClosingBalance) Sim_ClosingBalance");
                l_sql.AppendLine(",Sum(Sim_ClosingBalanceSGD) Sim_ClosingBalanceSGD");
                l_sql.AppendLine("   from (");
                // First branch: active exposure deals flagged SIMULATION, summed in the deal's own
                // amount. Each deal is matched to its SSI row on account, facility, rule, currency
                // and customer.
                l_sql.AppendLine("Select Customer_ID,CD.facility_type,AccNo,Char7 AS AccType");
                l_sql.AppendLine(",SSI.SICurrency ");
                l_sql.AppendLine(",sum(isnull(CD.ExpoAmt, 0.0)) AS Sim_ClosingBalance");
                l_sql.AppendLine(",sum(isnull(CD.ExpoAmt, 0.0) * (isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000))) AS Sim_ClosingBalanceSGD ");
                l_sql.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals CD WITH (NOLOCK)");
                // The Latin1_General_CI_AI collate clauses make these matches ignore case and
                // accents.
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.AccNo collate Latin1_General_CI_AI "+
                " AND SSI.Facility_Description = CD.Facility_Type collate Latin1_General_CI_AI and SSI.activationflag=1 ");
                l_sql.AppendLine("and SSI.SIRule = CD.Char7 collate  Latin1_General_CI_AI and SSI.SICurrency = CD.Currency  collate  Latin1_General_CI_AI ");
                l_sql.AppendLine("AND SSI.CustomerId = CD.Customer_ID");
                l_sql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = SSI.SICurrency + ' - SGD '");
                // Rows are limited to the requesting user's own active simulation deals through
                // Inserted_By = @User.
                l_sql.AppendLine("WHERE Char10 = 'SIMULATION'");
                l_sql.AppendLine("and cd.active_Yn='Y'");
                l_sql.AppendLine("AND Customer_ID = @CustomerID ");
                // SSI is joined with LEFT OUTER JOIN, but these WHERE tests on SSI columns fail
                // when SSI is null. A deal with no matching SSI row is therefore dropped, as it
                // would be with an inner join.
                l_sql.AppendLine(" AND SSI.Facility_Type in ('CRD','SMF') ");
                l_sql.AppendLine(" AND SSI.SIRule IN ('MA','OD','LN') ");
                l_sql.AppendLine("AND cd.Inserted_By= @User ");
                // This branch keeps only deals whose Char2 is null. The next branch matches the
                // SSI currency to Char2, and its SSI filters drop rows where Char2 found no match.
                // A deal with a null Char2 is therefore counted here and not there.
                l_sql.AppendLine("AND cd.char2 is NULL");
                // NOT LIKE on a null Char6 is unknown rather than true, so the separate OR test is
                // what keeps deals with no Char6. Because 'LIMIT' has no wildcard, it only
                // excludes that exact value under the column's collation.
                l_sql.AppendLine(" AND ( CD.Char6 NOT LIKE 'GTD %' AND CD.Char6 NOT LIKE 'Market %' AND CD.Char6 NOT LIKE 'LIMIT' ");
                l_sql.AppendLine(" OR CD.Char6 IS NULL\t) ");
                l_sql.AppendLine("GROUP BY Cd.Customer_ID");
                l_sql.AppendLine(",Cd.Facility_type,cd.AccNo,cd.Char7,SSI.SICurrency,RS.CurrencySpotRate");
                l_sql.AppendLine("UNION ALL");
                // Second branch: the account number comes from Char6. The amount is converted from
                // the deal currency to the SSI currency by UCP_Exchange_rate_for_SettleCcy, and a
                // null rate gives 0. For example, an ExpoAmt of 100 with a function result of 0.74
                // adds 74.
                l_sql.AppendLine("Select Customer_ID,CD.facility_type,char6 as AccNo,Char7 AS AccType");
                l_sql.AppendLine(",SSI.SICurrency ");
                l_sql.AppendLine(",sum(isnull(CD.ExpoAmt, 0.0)*(isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0))) AS Sim_ClosingBalance");
                // The SGD spot rate multiplies the already summed amount outside SUM. This is
                // allowed because RS.CurrencySpotRate is one of this branch's GROUP BY columns.
                l_sql.AppendLine(",sum(isnull(CD.ExpoAmt, 0.0)*(isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0))) * (isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000)) AS Sim_ClosingBalanceSGD ");
                l_sql.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals CD WITH (NOLOCK)");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.char6  collate  Latin1_General_CI_AI "+
                "AND SSI.Facility_Description = CD.Facility_Type collate  Latin1_General_CI_AI and SSI.activationflag=1 ");
                l_sql.AppendLine("and SSI.SIRule = CD.Char7 collate  Latin1_General_CI_AI and SSI.SICurrency = CD.char2 collate  Latin1_General_CI_AI ");
                l_sql.AppendLine("AND SSI.CustomerId = CD.Customer_ID");
                l_sql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = SSI.SICurrency + ' - SGD '");
                l_sql.AppendLine("WHERE Char10 = 'SIMULATION'");
                l_sql.AppendLine("and cd.active_Yn='Y'");
                l_sql.AppendLine("AND Customer_ID = @CustomerID ");
                l_sql.AppendLine(" AND SSI.Facility_Type in ('CRD','SMF') ");
                l_sql.AppendLine(" AND SSI.SIRule IN ('MA','OD','LN') ");
                l_sql.AppendLine("AND cd.Inserted_By=@User");
                l_sql.AppendLine("GROUP BY Cd.Customer_ID");
                l_sql.AppendLine(",Cd.Facility_type,cd.char6,cd.Char7,SSI.SICurrency,CD.Char2,RS.CurrencySpotRate");
                l_sql.AppendLine("union all");
                // Third branch: collateral deals flagged SIMULATION. The facility comes from Char5
                // and the amount from colAmt, converted to the SSI currency in the same way as the
                // branch above.
                l_sql.AppendLine("Select CD.Customer_ID,CD.Char5,AccNo,Char7 AS AccType");
                l_sql.AppendLine(",SSI.SICurrency\t,sum(isnull(CD.colAmt, 0.0)*(isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0))) AS Sim_ClosingBalance");
                l_sql.AppendLine(",sum(isnull(CD.colAmt, 0.0)*(isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0))) * (isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000)) AS Sim_ClosingBalanceSGD");
                l_sql.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_deals CD WITH (NOLOCK)");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.AccNo collate  Latin1_General_CI_AI");
                l_sql.AppendLine("AND SSI.Facility_Description = CD.Char5 collate  Latin1_General_CI_AI");
                l_sql.AppendLine("AND SSI.SIRule = CD.Char7 collate  Latin1_General_CI_AI");
                l_sql.AppendLine("AND SSI.SICurrency = CD.Currency collate  Latin1_General_CI_AI");
                l_sql.AppendLine("AND SSI.CustomerId = CD.Customer_ID");
                l_sql.AppendLine("AND SSI.activationflag = 1");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs WITH (NOLOCK) ON RS.currencyPairMnemonic = SSI.SICurrency + ' - SGD '");
                l_sql.AppendLine("WHERE Char10 = 'SIMULATION'");
                l_sql.AppendLine("AND cd.active_Yn = 'Y'");
                l_sql.AppendLine("AND Customer_ID = @CustomerID");
                l_sql.AppendLine("AND SSI.Facility_Type IN ('CRD','SMF')");
                l_sql.AppendLine("AND SSI.SIRule IN ('MA','OD'\t,'LN')");
                // Only collateral deals whose Collateral_Code is in this fixed list contribute to
                // the simulated totals.
                l_sql.AppendLine("AND Collateral_Code IN ('FD','BND','DCI'\t,'PROP'\t,'CASH','IN','OTHER')");
                l_sql.AppendLine("AND SSI.activationflag = 1");
                l_sql.AppendLine("AND cd.Inserted_By =@User ");
                l_sql.AppendLine("GROUP BY CD.Customer_ID");
                l_sql.AppendLine(",Cd.char5");
                l_sql.AppendLine(",cd.AccNo");
                l_sql.AppendLine(",cd.Char7");
                l_sql.AppendLine(",SSI.SICurrency");
                l_sql.AppendLine(",RS.CurrencySpotRate");
                // The outer GROUP BY merges branch rows that share a key. For example, 100 from
                // the exposure branch and 40 from the collateral branch for the same account, type
                // and currency give a Sim_ClosingBalance of 140.
                l_sql.AppendLine(")SimTemp ");
                l_sql.AppendLine("Group by Customer_ID");
                l_sql.AppendLine(",facility_type");
                l_sql.AppendLine(",AccNo");
                l_sql.AppendLine(",AccType");
                l_sql.AppendLine(",SICurrency");
                l_sql.AppendLine(") B ");
                // B attaches to A on customer, facility, account and type. An account without
                // matching simulations keeps null Sim columns, which the outer select turns into
                // 0.0.
                l_sql.AppendLine("ON A.CEHDC_Customer_ID = B.Customer_ID");
                l_sql.AppendLine("AND A.Facility_Description = B.facility_type collate  Latin1_General_CI_AI");
                l_sql.AppendLine("AND A.Account_No = B.AccNo collate  Latin1_General_CI_AI");
                l_sql.AppendLine("AND A.AccountType = B.AccType collate  SQL_Latin1_General_CP1_CI_AS");
                l_sql.AppendLine(") AccBal");
                // A full outer join keeps draft amounts even for accounts absent from AccBal, and
                // keeps AccBal accounts that have no drafts.
                l_sql.AppendLine(" Full Outer Join (");
                // In a UNION ALL the column names come from the first SELECT. The Portfolio,
                // Sec_Group, Ccy, AMT and AMTSGD aliases in later branches are therefore read as
                // facility_type, Account_No, ExpoCcy, DraftTransAmt and DraftTransAmtSGD.
                l_sql.AppendLine(" select Customer_ID,facility_type,Account_No,ExpoCcy ");
                l_sql.AppendLine(",Sum(DraftTransAmt) DraftTransAmt");
                l_sql.AppendLine(",Sum(DraftTransAmtSGD) DraftTransAmtSGD");
                l_sql.AppendLine(" from ( ");
                // First draft branch: active, unverified exposure deals whose Char10 is DRAFT or
                // empty and whose exposure code is EQC or STK. Each must have an active SSI row
                // for the same account, facility and customer.
                l_sql.AppendLine(" select  ED.Customer_ID,ED.facility_type,ED.AccNo As Account_No,ED.Currency AS EDCcy ,SSI.SICurrency ExpoCcy");
                l_sql.AppendLine(",sum(isnull(ED.Expoamt, 0.0) ) AS DraftTransAmt");
                // The rate here has no isnull. A deal without a rate adds null, which SUM skips,
                // and an all-null group sums to null, which the outer select turns into 0.0.
                l_sql.AppendLine(",sum(isnull(ED.Expoamt, 0.0) * (round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6))) AS DraftTransAmtSGD");
                l_sql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..exposure_deals ED  WITH (NOLOCK)  ");
                l_sql.AppendLine("  inner join " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI   WITH (NOLOCK)  on  SSI.AccountNo = ED.AccNo collate  Latin1_General_CI_AI and SSI.Facility_Description = ED.facility_type collate Latin1_General_CI_AI and SSI.CustomerId = ED.Customer_ID and SSI.activationflag=1 ");
                // The SGD rate is looked up by the deal's own currency, not by the SSI currency
                // used on the account side.
                l_sql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ED.Currency + ' - SGD ' collate Latin1_General_CI_AI");
                l_sql.AppendLine(" WHERE 1=1");
                l_sql.AppendLine(" AND SSI.Facility_Type in ('CRD','SMF') ");
                l_sql.AppendLine(" AND SSI.SIRule IN ('MA','OD','LN') ");
                // This filter is appended whatever strPortFolio holds. With an empty portfolio it
                // compares Facility_Description to an empty string.
                l_sql.AppendLine("AND SSI.Facility_Description =@Portfolio ");
                l_sql.AppendLine(" AND ED.Customer_ID =@CustomerID ");
                l_sql.AppendLine(" AND ed.active_yn = 'Y' AND ED.Verified_YN = 'N'  ");
                l_sql.AppendLine(" AND ( ED.Char10 = 'DRAFT' OR ED.Char10 = '') ");
                l_sql.AppendLine(" AND ED.Exposure_Code  IN ('EQC','STK') ");
                if (strPortFolio != "")
                {
                    l_sql.AppendLine(" AND ED.facility_type =@Portfolio ");
                }
                l_sql.AppendLine(" AND ( ED.Char6 NOT LIKE 'GTD %'  AND ED.Char6 NOT LIKE 'Market %' AND ED.Char6 NOT LIKE 'LIMIT' )");
                l_sql.AppendLine("and Ed.char9 not in (select note_master_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals where Active_YNFlag='N' and Filled_Status='aggregated')");
                l_sql.AppendLine(" GROUP BY ED.Customer_ID ");
                // ExpoRef is a grouping column, so each exposure reference gives its own inner
                // row. The SimBal regrouping later adds these rows together.
                l_sql.AppendLine(" ,ED.facility_type,ED.AccNo,ED.ExpoRef,ED.Currency,SSI.SICurrency ,RS.CurrencySpotRate ");
                l_sql.AppendLine("  UNION ALL ");
                // Second draft branch: unverified, undeleted, uncancelled cash adjustment,
                // withdrawal and deposit notes. Each note's sign comes from the transaction code
                // linked through the note master's curve code.
                l_sql.AppendLine(" Select ND.Customer_id ");
                l_sql.AppendLine(" ,ND.Customer_FD_No AS Portfolio  ");
                l_sql.AppendLine(" ,ND.Customer_Cash_AC_Number Sec_Group  ");
                l_sql.AppendLine(" ,ND.Note_Ccy Edccy  ");
                l_sql.AppendLine(" ,ND.Note_Ccy Ccy  ");
                // AmtMethod '-' negates the nominal amount. For example, a 500 note with that
                // method adds -500, and one with any other method adds +500.
                l_sql.AppendLine(" ,sum (Case When TC.AmtMethod = '-' Then ((-1) * ND.Nominal_Amt) Else ND.Nominal_Amt ENd ) AMT  ");
                l_sql.AppendLine(" , sum(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (Case When TC.AmtMethod = '-' Then ((-1) * ND.Nominal_Amt) Else ND.Nominal_Amt ENd)) AMTSGD  ");
                l_sql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND  WITH (NOLOCK)  ");
                l_sql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
                l_sql.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM  WITH (NOLOCK)  ");
                l_sql.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Transaction_Code TC  WITH (NOLOCK)  ");
                // The comma-joined tables NM and TC are tied to the note in this WHERE clause, so
                // a note without a master or transaction code is excluded.
                l_sql.AppendLine(" WHERE ND.Note_Master_ID = NM.Note_Master_Id  AND TC.Code = NM.Curve_Code  AND ND.Customer_Id = @CustomerID ");
                l_sql.AppendLine(" AND ND.Verified_At IS NULL  ");
                l_sql.AppendLine("AND ND.Deleted_At is null ");
                l_sql.AppendLine("AND Upper(isnull(ND.Filled_Status,'')) <> 'CANCEL'");
                if (strPortFolio != "")
                {
                    l_sql.AppendLine(" AND ND.Customer_FD_No =@Portfolio ");
                }
                l_sql.AppendLine(" AND UPPER(NM.Curve_Code) IN ('ADJDOWN-CASH','ADJUP-CASH','WITHDRAWAL','DEPOSIT')  ");
                l_sql.AppendLine(" AND ND.Verified_At IS NULL Group By ");
                l_sql.AppendLine(" ND.Customer_id,ND.Customer_FD_No  ,ND.Customer_Cash_AC_Number ,ND.Note_Ccy  ");
                l_sql.AppendLine(" UNION ALL ");
                // Third draft branch: equity orders with no master reference number that are
                // either GTD or Limit orders with a non-zero Initial_MR, or Market Orders.
                l_sql.AppendLine("SELECT ND.Customer_Id,ND.Customer_FD_No AS Portfolio");
                l_sql.AppendLine(",ND.Customer_Cash_AC_Number Sec_Group");
                l_sql.AppendLine(",ND.Note_Ccy Edccy,ND.Note_Ccy Ccy");
                // Buys count negative and sells positive. A market order uses number of shares
                // times customer price, and any other order uses Initial_MR times spot price. For
                // example, a Limit buy with Initial_MR 100 and spot 2.5 adds -250.
                l_sql.AppendLine(",SUM((CASE WHEN Nd.BS_Direction = 'Buy' THEN ");
                l_sql.AppendLine("case when IPO_Order_Type = 'Market order' then");
                l_sql.AppendLine("isnull((-1) * ND.no_of_shares, 0)");
                l_sql.AppendLine("else isnull((- 1) * ND.Initial_MR, 0) end ");
                l_sql.AppendLine("ELSE isnull(case when IPO_Order_Type = 'Market order' then ND.no_of_shares else ND.Initial_MR end , 0)");
                l_sql.AppendLine("END * ( ");
                l_sql.AppendLine(" CASE \tWHEN IPO_Order_Type = 'Market Order' THEN ND.Customer_Price  ELSE ND.Spot_price\tEND )\t)) AMT ");
                l_sql.AppendLine(",sum(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (CASE WHEN Nd.BS_Direction = 'Buy' THEN ");
                l_sql.AppendLine("case when IPO_Order_Type = 'Market order' then");
                l_sql.AppendLine("isnull((-1) * ND.no_of_shares, 0)");
                l_sql.AppendLine("else isnull((- 1) * ND.Initial_MR, 0) end ");
                l_sql.AppendLine("ELSE isnull(case when IPO_Order_Type = 'Market order' then ND.no_of_shares else ND.Initial_MR end , 0)");
                l_sql.AppendLine("END * ( ");
                l_sql.AppendLine("CASE WHEN IPO_Order_Type = 'Market Order' THEN ND.Customer_Price  ELSE ND.Spot_price END ))) AMTSGD ");
                l_sql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH (NOLOCK)");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance TI WITH (NOLOCK) ON TI.TI_DealNo = ND.Note_Deal_Id");
                l_sql.AppendLine("AND TI.TI_Workflow_type = 'New Deal Workflow' and TI.TI_Active_YN='y' ");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
                l_sql.AppendLine("WITH (NOLOCK) ON AD.Code = ND.Asset_Code");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..note_master nm ON nm.Note_master_id = ND.Note_master_id");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..COLL_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = ND.Asset_Code collate Latin1_General_CI_AI");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = ND.Asset_Code collate Latin1_General_CI_AI");
                l_sql.AppendLine("AND CSG.Customer_ID = ND.Customer_Id");
                l_sql.AppendLine("AND CSG.Active_YN = 'Y'");
                l_sql.AppendLine("AND CSG.Verified_YN = 'Y'");
                l_sql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
                l_sql.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON TM.Template_id = ND.Template_ID");
                l_sql.AppendLine(" WHERE(ND.Customer_Id = @CustomerID )");
                // nm is left-joined, but a null Reference_Number fails this test, so rows without
                // a note master are dropped.
                l_sql.AppendLine("AND nm.Reference_Number = ''");
                l_sql.AppendLine("AND (");
                l_sql.AppendLine("(");
                l_sql.AppendLine("ND.IPO_Order_type IN (");
                l_sql.AppendLine("'GTD Order'");
                l_sql.AppendLine(",'Limit'");
                l_sql.AppendLine(")");
                l_sql.AppendLine("AND ND.Initial_MR <> 0");
                l_sql.AppendLine(")");
                l_sql.AppendLine("OR (");
                l_sql.AppendLine("\tND.IPO_Order_type IN ('Market Order')");
                l_sql.AppendLine(")");
                l_sql.AppendLine(")");
                // These tests on csm require a verified, active security-master row, which turns
                // the CSM left join into a required match.
                l_sql.AppendLine("AND ND.Verified_At IS NULL AND csm.verified_YN = 'Y' AND csm.Active_Sec = 'Y'");
                l_sql.AppendLine("AND ND.Deleted_At IS NULL");
                l_sql.AppendLine("AND Upper(isnull(ND.Filled_Status, '')) NOT IN('CANCEL','EXPIRED','Deleted')");
                l_sql.AppendLine("AND Template_Name IN ('EQC') AND ND.deal_customer_type IN ('Customer')");
                l_sql.AppendLine("AND ND.Misc15 IN ('PUR','SALE') ");
                if (strPortFolio != "")
                {
                    l_sql.AppendLine(" AND ND.Customer_FD_No =@Portfolio ");
                }
                // Orders that are fully filled and inactive and have no Created_By are excluded
                // from this branch.
                l_sql.AppendLine(" and nd.note_deal_id not in (select note_deal_id from " + PELRORIO_DBN.Instance().CommonDBName +
                "..note_deals where  Filled_Status='FULL' and Active_YNFlag = 'N' and  Created_By IS NULL and IPO_Order_Type in ('limit','GTD Order','Market Order'))");
                l_sql.AppendLine("GROUP BY ND.Customer_id");
                l_sql.AppendLine(",ND.Customer_FD_No");
                l_sql.AppendLine(",ND.Customer_Cash_AC_Number");
                l_sql.AppendLine(",ND.Note_Ccy");
                l_sql.AppendLine("UNION ALL");
                // Fourth draft branch: orders priced as shares times customer price, negative for
                // buys. Only GTD or Limit orders with a zero Initial_MR, or Market Orders, are
                // selected.
                l_sql.AppendLine("SELECT ND.Customer_Id,ND.Customer_FD_No AS Portfolio");
                l_sql.AppendLine(",ND.Customer_Cash_AC_Number Sec_Group,ND.Note_Ccy Edccy,ND.Note_Ccy Ccy");
                l_sql.AppendLine(",SUM((CASE WHEN Nd.BS_Direction = 'Buy' THEN isnull((- 1) * ND.No_Of_Shares, 0)\tELSE isnull(ND.No_Of_Shares, 0)\tEND * ND.Customer_Price\t)) AMT ");
                l_sql.AppendLine(",sum(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (CASE WHEN Nd.BS_Direction = 'Buy' THEN isnull((- 1) * ND.No_Of_Shares, 0) ELSE isnull(ND.No_Of_Shares, 0) END * ND.Customer_Price)) AMTSGD ");
                l_sql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH (NOLOCK)");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance TI WITH (NOLOCK) ON TI.TI_DealNo = ND.Note_Deal_Id");
                l_sql.AppendLine("\tAND TI.TI_Workflow_type = 'New Deal Workflow' and TI.TI_Active_YN='y'");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
                l_sql.AppendLine("WITH (NOLOCK) ON AD.Code = ND.Asset_Code");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..note_master nm ON nm.Note_master_id = ND.Note_master_id");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..COLL_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS");
                l_sql.AppendLine("AND CSG.Customer_ID = ND.Customer_Id");
                l_sql.AppendLine("AND CSG.Active_YN = 'Y'");
                l_sql.AppendLine("AND CSG.Verified_YN = 'Y'");
                l_sql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
                l_sql.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON TM.Template_id = ND.Template_ID");
                l_sql.AppendLine("WHERE(ND.Customer_Id = @CustomerID )");
                l_sql.AppendLine("AND (");
                l_sql.AppendLine("(");
                l_sql.AppendLine("ipo_order_type IN (");
                l_sql.AppendLine("'GTD Order'");
                l_sql.AppendLine(",'Limit'");
                l_sql.AppendLine(")");
                l_sql.AppendLine("AND ND.Initial_MR = 0");
                l_sql.AppendLine(")");
                l_sql.AppendLine("OR (");
                l_sql.AppendLine("IPO_Order_Type IN ('Market Order')");
                l_sql.AppendLine(")");
                l_sql.AppendLine(")");
                // A row passes if it is not aggregated and is either a GTD or Limit order with a
                // reference number or a Market Order. It also passes if it is aggregated, active,
                // and a GTD or Limit order without a reference number.
                l_sql.AppendLine("AND ((");
                l_sql.AppendLine("Filled_Status NOT IN ('Aggregated')");
                l_sql.AppendLine("AND (");
                l_sql.AppendLine("ipo_order_type IN (");
                l_sql.AppendLine("'GTD Order','Limit'\t)");
                l_sql.AppendLine("AND nm.Reference_Number <> ''");
                l_sql.AppendLine(")");
                l_sql.AppendLine("OR (");
                l_sql.AppendLine("(");
                l_sql.AppendLine("\tipo_order_type IN ('Market Order')");
                l_sql.AppendLine(")");
                l_sql.AppendLine(")");
                l_sql.AppendLine(")");
                l_sql.AppendLine("OR (");
                l_sql.AppendLine("Filled_Status = 'Aggregated'");
                l_sql.AppendLine("AND Active_YNFlag = 'Y'");
                l_sql.AppendLine("AND ipo_order_type IN (");
                l_sql.AppendLine(" 'GTD Order'");
                l_sql.AppendLine("\t,'Limit'");
                l_sql.AppendLine("\t)");
                l_sql.AppendLine("AND nm.Reference_Number = ''");
                l_sql.AppendLine(")");
                l_sql.AppendLine(")");
                l_sql.AppendLine("AND ND.Verified_At IS NULL AND csm.verified_YN = 'Y' AND csm.Active_Sec = 'Y'");
                l_sql.AppendLine("AND ND.Deleted_At IS NULL");
                l_sql.AppendLine("AND Upper(isnull(ND.Filled_Status, '')) NOT IN('CANCEL','EXPIRED','Deleted' )");
                l_sql.AppendLine("AND Template_Name IN ('EQC') AND ND.deal_customer_type IN ('Customer')");
                l_sql.AppendLine("AND ND.Misc15 IN ('PUR','SALE')");
                if (strPortFolio != "")
                {
                    l_sql.AppendLine(" AND ND.Customer_FD_No =@Portfolio ");
                }
                // These three subqueries remove inactive aggregated orders, partly filled GTD or
                // Limit orders, and fully filled, inactive, unconfirmed orders.
                l_sql.AppendLine("and nd.Note_Deal_Id not in (select note_deal_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals where Active_YNFlag='N' and Filled_Status='aggregated')");
                l_sql.AppendLine("and nd.note_deal_id not in (select note_deal_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals where  Filled_Status='part' and IPO_Order_Type in ('limit','GTD Order'))");
                l_sql.AppendLine("and nd.note_deal_id not in (select note_deal_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals where  Filled_Status='FULL' and confirm_verify_YN ='N' and Active_YNFlag = 'N' and IPO_Order_Type in ('limit','GTD Order','Market Order'))");
                l_sql.AppendLine("GROUP BY ND.Customer_id");
                l_sql.AppendLine(",ND.Customer_FD_NO");
                l_sql.AppendLine(",ND.Customer_Cash_AC_Number");
                l_sql.AppendLine(",ND.Note_Ccy");
                l_sql.AppendLine("UNION ALL");
                // Fifth draft branch: cash earmarks. EARMARK-CASH subtracts the nominal amount and
                // EARMARK-CASHREL adds it back. For example, a 200 earmark adds -200 and its 200
                // release adds +200.
                l_sql.AppendLine("Select ND.Customer_id");
                l_sql.AppendLine(",ND.Customer_FD_No AS Portfolio");
                l_sql.AppendLine(",ND.Customer_Cash_AC_Number Sec_Group");
                l_sql.AppendLine(",ND.Note_Ccy Edccy");
                l_sql.AppendLine(",ND.Note_Ccy Ccy");
                // The CASE sits outside SUM, which works because Misc15 is in this branch's GROUP
                // BY. Each earmark type therefore produces its own row.
                l_sql.AppendLine(",Case When ND.Misc15 IN ('EARMARK-CASH') then sum((-1) * ND.Nominal_Amt) ");
                l_sql.AppendLine(" When ND.Misc15 IN ('EARMARK-CASHREL') then sum(ND.Nominal_Amt) end AMT");
                l_sql.AppendLine(",Case When ND.Misc15 IN ('EARMARK-CASH') then sum((-1)*(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (ND.Nominal_Amt)))");
                l_sql.AppendLine(" When ND.Misc15 IN ('EARMARK-CASHREL') then sum(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (ND.Nominal_Amt)) end AMTSGD");
                l_sql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH (NOLOCK)");
                l_sql.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
                l_sql.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM With (NOLOCK)");
                l_sql.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM\tWITH (NOLOCK)");
                l_sql.AppendLine("WHERE(ND.Note_Master_ID = NM.Note_Master_Id)");
                l_sql.AppendLine("AND TM.Template_id = ND.Template_ID");
                l_sql.AppendLine("AND ND.Customer_Id = @CustomerID ");
                l_sql.AppendLine("AND ND.Verified_At IS NULL");
                l_sql.AppendLine("AND ND.Deleted_At IS NULL");
                l_sql.AppendLine("AND Upper(isnull(ND.Filled_Status, '')) <> 'CANCEL'");
                if (strPortFolio != "")
                {
                    l_sql.AppendLine(" AND ND.Customer_FD_No =@Portfolio ");
                }
                l_sql.AppendLine("AND TM.Template_Name IN ('Cash Earmark')");
                l_sql.AppendLine("AND ND.Misc15 IN ('EARMARK-CASH','EARMARK-CASHREL')");
                l_sql.AppendLine("GROUP BY ND.Customer_id");
                l_sql.AppendLine(",ND.Customer_FD_No");
                l_sql.AppendLine(",ND.Customer_Cash_AC_Number");
                l_sql.AppendLine(",ND.Note_Ccy,ND.Misc15");
                l_sql.AppendLine("Union all ");
                // Sixth draft branch: reversal orders (PUR-REV, SALE-REV), priced as shares times
                // customer price with buys negative. The collate clauses align the text columns
                // with the other branches.
                l_sql.AppendLine("Select ND.Customer_Id");
                l_sql.AppendLine("\t,ND.Customer_FD_No collate SQL_Latin1_General_CP1_CI_AS AS Portfolio");
                l_sql.AppendLine("\t,ND.Customer_Cash_AC_Number  collate SQL_Latin1_General_CP1_CI_AS AS Sec_Group");
                l_sql.AppendLine("\t,ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS as Edccy");
                l_sql.AppendLine("\t,ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS as  Ccy");
                l_sql.AppendLine("\t,SUM((");
                l_sql.AppendLine("\t\tCASE ");
                l_sql.AppendLine("\t\t\tWHEN Nd.BS_Direction = 'Buy'");
                l_sql.AppendLine("\t\t\t\tTHEN isnull((- 1) * ND.No_Of_Shares, 0)");
                l_sql.AppendLine("\t\t\tELSE isnull(ND.No_Of_Shares, 0)");
                l_sql.AppendLine("\t\t\tEND * ND.Customer_Price");
                l_sql.AppendLine("\t\t)) AMT");
                l_sql.AppendLine("\t,sum(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (");
                l_sql.AppendLine("\t\tCASE ");
                l_sql.AppendLine("\t\tWHEN Nd.BS_Direction = 'Buy'");
                l_sql.AppendLine("\t\t\tTHEN isnull((- 1) * ND.No_Of_Shares, 0)");
                l_sql.AppendLine("\t\tELSE isnull(ND.No_Of_Shares, 0)");
                l_sql.AppendLine("\t\tEND * ND.Customer_Price");
                l_sql.AppendLine("\t)) AMTSGD");
                l_sql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH (NOLOCK)");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance TI WITH (NOLOCK) ON TI.TI_DealNo = ND.Note_Deal_Id");
                l_sql.AppendLine("AND TI.TI_Workflow_type = 'New Deal Workflow'");
                l_sql.AppendLine("\tAND TI.TI_Active_YN = 'y'");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
                l_sql.AppendLine("WITH (NOLOCK) ON AD.Code = ND.Asset_Code");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..note_master nm ON nm.Note_master_id = ND.Note_master_id");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..COLL_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS");
                l_sql.AppendLine("AND CSG.Customer_ID = ND.Customer_Id");
                l_sql.AppendLine("AND CSG.Active_YN = 'Y'");
                l_sql.AppendLine("AND CSG.Verified_YN = 'Y'");
                l_sql.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs WITH (NOLOCK) ON RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
                l_sql.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON TM.Template_id = ND.Template_ID");
                l_sql.AppendLine(" WHERE(ND.Customer_Id = @CustomerID )");
                l_sql.AppendLine("AND ND.Verified_At IS NULL");
                l_sql.AppendLine("AND ND.Deleted_At IS NULL");
                l_sql.AppendLine("AND Upper(isnull(ND.Filled_Status, '')) NOT IN ( 'CANCEL','EXPIRED'\t,'Deleted')");
                l_sql.AppendLine("AND ND.Misc15 IN ( 'PUR-REV'\t,'SALE-REV')");
                l_sql.AppendLine("AND csm.verified_YN = 'Y'");
                l_sql.AppendLine("AND csm.Active_Sec = 'Y'");
                // This portfolio filter is appended unconditionally, like the one in the first
                // draft branch.
                l_sql.AppendLine("AND ND.Customer_FD_No = @Portfolio ");
                l_sql.AppendLine("GROUP BY ND.Customer_id");
                l_sql.AppendLine(",ND.Customer_FD_NO");
                l_sql.AppendLine(",ND.Customer_Cash_AC_Number");
                l_sql.AppendLine(",ND.Note_Ccy");
                // SimBal regroups by customer, facility, account and SSI-side currency. Rows that
                // differ only in the deal currency are added together.
                l_sql.AppendLine(" ) SimTotal  ");
                l_sql.AppendLine(" group by Customer_ID,facility_type,Account_No,ExpoCcy  ");
                l_sql.AppendLine(" ) SimBal ");
                // AccBal and SimBal are paired on customer, facility and account. Rows that match
                // on none of these keys each appear on their own in the full outer join.
                l_sql.AppendLine(" On AccBal.CEHDC_Customer_ID = SimBal.Customer_ID ");
                l_sql.AppendLine(" and AccBal.Facility_Description = SimBal.Facility_Type ");
                l_sql.AppendLine(" and AccBal.Account_No = SimBal.Account_No ");

                // Only the stored procedure and the five parameters above produce the returned
                // table. The parameter names must match the procedure's declared parameters, or
                // the call fails at the database. If no rows match, the table has no rows.
                return I_dbConn.GetDataTableFromStProc("USP_Get_AccClosingBalance_Sim", SqlParams);
            }
            catch (Exception ex)
            {
                // No handling happens here. Exceptions from the factory, the parameter setup or
                // the procedure call reach the caller as thrown.
                throw ex;

            }
        }
    }
}
