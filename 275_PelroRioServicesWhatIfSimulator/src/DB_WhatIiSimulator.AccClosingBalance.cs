/*
 * Prepares a per-account closing-balance view for one customer that combines current cash holdings
 * with simulated and pending deal amounts, with each amount also converted to SGD through spot
 * rates. DB_Get_AccClosingBalance gets an accessor for the common database and assembles a long
 * SQL text in the shared strSQL builder. That text holds an account side (active SSI accounts with
 * holdings plus simulation totals) full-outer-joined to a side of unverified note and exposure
 * deals. The method returns the DataTable produced by the stored procedure
 * USP_Get_AccClosingBalance_Sim, called with the customer, portfolio, entity, user and mode
 * parameters. The instance fields I_dbConn and strSQL are assigned at the start of each call and
 * cleared in the finally block.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.WhatIfSimulator
{
  public partial class DB_WhatIiSimulator
    {

     
	   /// <summary>
	   /// Returns the DataTable from USP_Get_AccClosingBalance_Sim for the given customer,
	   /// portfolio, entity and user. Portfolio is compared with "" to decide whether the optional
	   /// portfolio clauses are appended to the query text. An empty string leaves them out. A null
	   /// Portfolio is not equal to "", so it adds them.
	   /// </summary>
	   internal DataTable DB_Get_AccClosingBalance(string CustomerID,string Portfolio,string User,string Entity_ID)
        {
            try
            {
            // The accessor is built for the common database name. The stored-procedure call at the
            // end goes through it.
            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			strSQL = new StringBuilder();
            DataTable dtOutput = new DataTable("dtFDData");
            // Parameter values bound by name. The query text refers to @CustomerID, @Portfolio
            // (also written @PortFolio) and @User. @Mode is always sent as an empty string.
            IDbDataParameter[] parmParams = {
												new SqlParameter("@CustomerID", CustomerID),
                                             new SqlParameter("@Portfolio", Portfolio),
                                             new SqlParameter("@Entity_ID", Entity_ID),
                                                  
												new SqlParameter("@User", User),
                                                new SqlParameter("@Mode", "")
                                                   
                                                   
                                            };
			// Outermost projection over AccBal (account side) and SimBal (pending-deal side).
			// Because they are full-outer-joined, one side can be entirely null. Coalesce takes
			// the key from AccBal when present, otherwise from SimBal. For example, a pending deal
			// on an account with no SSI row yields the customer, facility and account number from
			// SimBal alone.
			strSQL.AppendLine("  Select Coalesce(AccBal.CEHDC_Customer_ID,Simbal.Customer_ID) CEHDC_Customer_ID ");
            // Each text column is forced to one collation so values that come from different
            // databases compare and merge under the same rules.
            strSQL.AppendLine(" ,Coalesce(AccBal.Facility_Description,SimBal.Facility_Type) collate SQL_Latin1_General_CP1_CI_AS AS Facility_Description ");
            strSQL.AppendLine(" ,Coalesce(AccBal.Account_No,SimBal.Account_No) collate SQL_Latin1_General_CP1_CI_AS AS Account_No ");
            // AccountType has no SimBal fallback, so rows that exist only on the pending-deal side
            // carry a null AccountType.
            strSQL.AppendLine(" ,AccBal.AccountType collate SQL_Latin1_General_CP1_CI_AS AS AccountType ");
            strSQL.AppendLine(" ,Coalesce(AccBal.SICurrency,SimBal.Ccy) collate SQL_Latin1_General_CP1_CI_AS AS SICurrency ");
			// Pending-only rows have no holding, so both current balances fall back to 0.0 instead
			// of null.
			strSQL.AppendLine(" ,isnull(AccBal.Closing_Balance,0.0) Closing_Balance ");
            strSQL.AppendLine(" ,isnull(AccBal.Closing_Balance_SGD,0.0) Closing_Balance_SGD ");
		
            // The simulated balance adds two sources: SimBal's unverified deals and AccBal's
            // 'SIMULATION' totals. Example: SimBal 200 and AccBal.Sim_ClosingBalance 300 give 500.
            // A missing side counts as 0.
            strSQL.AppendLine(",(isnull(Simulated_ClosingBalance, 0.0) + isnull(AccBal.Sim_ClosingBalance, 0.0)) Simulated_ClosingBalance");
            strSQL.AppendLine(",(isnull(Simulated_ClosingBalanceSGD, 0.0)  + isnull(AccBal.Sim_ClosingBalanceSGD, 0.0)) Simulated_ClosingBalanceSGD");
            // Grand SGD total is the current SGD balance plus both simulated SGD amounts. Example:
            // 1000 + 200 + 300 = 1500, with any null part counted as 0.
            strSQL.AppendLine(",(isnull(Closing_Balance_SGD, 0.0) + isnull(Simulated_ClosingBalanceSGD, 0.0) + (isnull(AccBal.Sim_ClosingBalanceSGD,0.0) ) ) Total_Closing_Balance_SGD");
            // AccBal is A (active SSI accounts with their holdings) left-joined to B (simulation
            // totals). Every A row survives, and B adds its two sums where the keys match.
            strSQL.AppendLine(" FROM ( SELECT A.*,B.Sim_ClosingBalance,B.Sim_ClosingBalanceSGD ");
            strSQL.AppendLine(" from ( ");
            strSQL.AppendLine(" select SSI.CustomerId As CEHDC_Customer_ID, SSI.Facility_Description ");
            strSQL.AppendLine(",SSI.AccountNo collate SQL_Latin1_General_CP1_CI_AS AS Account_No ,SIRule collate SQL_Latin1_General_CP1_CI_AS as AccountType,");
            strSQL.AppendLine(" SSI.SICurrency collate SQL_Latin1_General_CP1_CI_AS as SICurrency");
			
            // Closing balance in account currency. For SIRule LN or OD it starts from the external
            // available balance and subtracts the earmark. For other rules (MA here) it starts
            // from the available amount. Both then add pending receipts and pledges in, and
            // subtract pending payments and pledges out. Example LN: 1000 - 100 + 50 - 30 + 0 - 20
            // = 900. Each null part is treated as 0.
            strSQL.AppendLine(",CASE ");
            strSQL.AppendLine("WHEN SSI.SIRule IN (");
            strSQL.AppendLine(" 'LN'");
            strSQL.AppendLine(",'OD'");
            strSQL.AppendLine(")");
            strSQL.AppendLine("THEN (ISNULL(CEHDC_External_available_balance, 0.0) - (ISNULL(CEHDC_Earmark_Amt, 0.0)) + Isnull(CEHDC_Pending_receive_Amt, 0.0) - Isnull(CEHDC_Pending_pay_Amt, 0.0) + Isnull(CEHDC_PledgedIn_Amt, 0.0) - Isnull(CEHDC_PledgedOut_Amt, 0.0))");
            strSQL.AppendLine("ELSE (ISNULL(CEHDC_Available_Amt, 0.0) + Isnull(CEHDC_Pending_receive_Amt, 0.0) - Isnull(CEHDC_Pending_pay_Amt, 0.0) + Isnull(CEHDC_PledgedIn_Amt, 0.0) - Isnull(CEHDC_PledgedOut_Amt, 0.0))");
            strSQL.AppendLine("END AS Closing_Balance");

            strSQL.AppendLine(",CASE ");
            strSQL.AppendLine("WHEN SSI.SIRule IN (");
            strSQL.AppendLine("'LN'");
            strSQL.AppendLine(",'OD'");
            strSQL.AppendLine(")");
            // Same balance multiplied by the SGD spot rate, cast to DECIMAL(36,6) and rounded to 6
            // places. When no rate row is found, the rate becomes 0. Example: 900 with rate
            // 1.345678 gives 1211.1102, but 900 with no rate gives 0 SGD while the local 900 is
            // kept.
            strSQL.AppendLine("THEN (ISNULL(CEHDC_External_available_balance, 0.0) - (ISNULL(CEHDC_Earmark_Amt, 0.0)) + Isnull(CEHDC_Pending_receive_Amt, 0.0) - Isnull(CEHDC_Pending_pay_Amt, 0.0) + Isnull(CEHDC_PledgedIn_Amt, 0.0) - Isnull(CEHDC_PledgedOut_Amt, 0.0)) * isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000)");
            strSQL.AppendLine("ELSE (ISNULL(CEHDC_Available_Amt, 0.0) + Isnull(CEHDC_Pending_receive_Amt, 0.0) - Isnull(CEHDC_Pending_pay_Amt, 0.0) + Isnull(CEHDC_PledgedIn_Amt, 0.0) - Isnull(CEHDC_PledgedOut_Amt, 0.0)) * isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000)");
            strSQL.AppendLine("END Closing_Balance_SGD");
			
			   // SSIDefinition drives A. The holdings table is left-joined, so an active SSI
			   // account with no holding row still appears, with every amount treated as 0.
			   strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI" + DB_Com_Methods.WNLC());
			            strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_Cash EHDC " + DB_Com_Methods.WNLC());
			            strSQL.AppendLine(" ON EHDC.CEHDC_Customer_ID = SSI.Customerid ");
			            strSQL.AppendLine(" AND EHDC.CEHDC_Account_Type = SSI.SIRule");
			            strSQL.AppendLine(" AND EHDC.CEHDC_Facility_Type = SSI.Facility_Description ");
			            strSQL.AppendLine(" AND EHDC.CEHDC_Account_No = SSI.AccountNo  ");
			            // The rate row is found by a built mnemonic. For an SICurrency of 'USD',
			            // the text compared is 'USD - SGD '.
			            strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = SSI.SICurrency + ' - SGD '");
			            strSQL.AppendLine(" WHERE SSI.CustomerID  = @CustomerID ");
			            // A keeps only CRD/SMF facilities, MA/OD/LN rules and activated SSI rows
			            // for the requested customer.
			            strSQL.AppendLine(" AND SSI.Facility_Type in ('CRD','SMF') ");
			            strSQL.AppendLine(" AND SSI.SIRule IN ('MA','OD','LN') and SSI.activationflag=1 ");
			            // Optional portfolio filter on the SSI facility description. Skipped only
			            // when Portfolio is exactly "".
			            if (Portfolio != "")
			            {
			                strSQL.AppendLine(" AND SSI.Facility_Description =@Portfolio ");
			            }
					    strSQL.AppendLine(") A");
					
            // B gathers simulation amounts from three union branches. It then sums them again per
            // customer, facility, account, account type and currency, so several branches hitting
            // one account collapse to a single row.
            strSQL.AppendLine("LEFT OUTER JOIN (");
            strSQL.AppendLine("Select Customer_ID ");
            strSQL.AppendLine(",facility_type");
            strSQL.AppendLine(",AccNo");
            strSQL.AppendLine(",AccType "); 
            strSQL.AppendLine(",SICurrency as ccy");
            strSQL.AppendLine(",Sum(Sim_ClosingBalance) Sim_ClosingBalance");
            strSQL.AppendLine(",Sum(Sim_ClosingBalanceSGD) Sim_ClosingBalanceSGD");
            strSQL.AppendLine("   from (");
            // Branch 1: exposure deals marked 'SIMULATION', matched to SSI by account, facility,
            // rule, currency and customer. ExpoAmt is already in the account currency, so only the
            // SGD column applies a spot rate.
            strSQL.AppendLine("Select Customer_ID,CD.facility_type,AccNo,Char7 AS AccType");
            strSQL.AppendLine(",SSI.SICurrency "); 
            strSQL.AppendLine(",sum(isnull(CD.ExpoAmt, 0.0)) AS Sim_ClosingBalance");
           strSQL.AppendLine(",sum(isnull(CD.ExpoAmt, 0.0) * (isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000))) AS Sim_ClosingBalanceSGD ");
		
            strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals CD WITH (NOLOCK)");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.AccNo collate SQL_Latin1_General_CP1_CI_AS AND SSI.Facility_Description = CD.Facility_Type collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("and SSI.SIRule = CD.Char7 collate SQL_Latin1_General_CP1_CI_AS and SSI.SICurrency = CD.Currency  collate SQL_Latin1_General_CP1_CI_AS ");
           strSQL.AppendLine("AND SSI.CustomerId = CD.Customer_ID and SSI.activationflag=1 ");
		     strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = SSI.SICurrency + ' - SGD '");
            // These conditions test SSI columns after a left join. An exposure with no matching
            // SSI row has nulls there, fails the IN tests and is left out.
            strSQL.AppendLine("WHERE Char10 = 'SIMULATION'");
            strSQL.AppendLine("and cd.active_Yn='Y'");
            strSQL.AppendLine(" AND CustomerID  = @CustomerID ");
            strSQL.AppendLine(" AND SSI.Facility_Type in ('CRD','SMF') ");
            strSQL.AppendLine(" AND SSI.SIRule IN ('MA','OD','LN') and SSI.activationflag=1 ");
             strSQL.AppendLine("AND cd.Inserted_By=@user");
            // This branch takes only deals with a null char2. Branch 2 joins on char2 as the
            // account currency, so deals with a char2 value are picked up there instead.
            strSQL.AppendLine("AND cd.char2 is NULL");
			
            // Because AND binds tighter than OR, this reads as (none of the three Char6 patterns)
            // OR Char6 IS NULL. The IS NULL arm is needed because NOT LIKE on a null gives
            // unknown, which would drop the row.
            strSQL.AppendLine(" AND ( CD.Char6 NOT LIKE 'GTD %' AND CD.Char6 NOT LIKE 'Market %' AND CD.Char6 NOT LIKE 'LIMIT' ");
            strSQL.AppendLine(" OR CD.Char6 IS NULL	) ");
            // The spot rate is part of the grouping so that each grouped row has one rate to
            // multiply by. B's outer grouping later merges the rows again.
            strSQL.AppendLine("GROUP BY Cd.Customer_ID");
            strSQL.AppendLine(",Cd.Facility_type,cd.AccNo,cd.Char7,SSI.SICurrency ,RS.CurrencySpotRate");
      
            strSQL.AppendLine("UNION All");
            // Branch 2: simulation exposures where Char6 holds the account number and char2 the
            // account currency. ExpoAmt is converted from the deal currency to the SSI currency by
            // UCP_Exchange_rate_for_SettleCcy, and a null rate becomes 0. Example: 1000 at 1.35
            // gives 1350, then times the SGD spot rate for the SGD column.
            strSQL.AppendLine("Select Customer_ID,CD.facility_type,char6 as AccNo,Char7 AS AccType");
            strSQL.AppendLine(",SSI.SICurrency ");
            strSQL.AppendLine(",sum(isnull(CD.ExpoAmt, 0.0)*(isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0))) AS Sim_ClosingBalance");
            strSQL.AppendLine(",sum(isnull(CD.ExpoAmt, 0.0)*(isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0))) * (isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000)) AS Sim_ClosingBalanceSGD ");
		
            strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals CD WITH (NOLOCK)");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.char6 collate SQL_Latin1_General_CP1_CI_AS AND SSI.Facility_Description = CD.Facility_Type collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("and SSI.SIRule = CD.Char7 collate SQL_Latin1_General_CP1_CI_AS and SSI.SICurrency = CD.char2 collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("AND SSI.CustomerId = CD.Customer_ID and SSI.activationflag=1 ");	
			 strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = SSI.SICurrency + ' - SGD '");
            strSQL.AppendLine("WHERE Char10 = 'SIMULATION'");
            strSQL.AppendLine("and cd.active_Yn='Y'");
            strSQL.AppendLine("AND Customer_ID = @CustomerID ");
            strSQL.AppendLine(" AND SSI.Facility_Type in ('CRD','SMF') ");
            // Unlike branch 1, this branch has no activationflag test here, but the SSI join
            // itself requires activationflag = 1.
            strSQL.AppendLine(" AND SSI.SIRule IN ('MA','OD','LN') ");
             strSQL.AppendLine("AND cd.Inserted_By=@user");
            strSQL.AppendLine("GROUP BY Cd.Customer_ID");
            strSQL.AppendLine(",Cd.Facility_type,cd.char6,cd.Char7,SSI.SICurrency,RS.CurrencySpotRate");
      
            strSQL.AppendLine("union all");
            // Branch 3: simulation collateral deals. Char5 supplies the facility, and colAmt is
            // converted to the account currency the same way as branch 2.
            strSQL.AppendLine("Select CD.Customer_ID,CD.Char5,AccNo,Char7 AS AccType");
            strSQL.AppendLine(",SSI.SICurrency	,sum(isnull(CD.colAmt, 0.0)*(isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0))) AS Sim_ClosingBalance");
            strSQL.AppendLine(",sum(isnull(CD.colAmt, 0.0)*(isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0))) * (isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000)) AS Sim_ClosingBalanceSGD");
       
            strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_deals CD WITH (NOLOCK)");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.AccNo collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("AND SSI.Facility_Description = CD.Char5 collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("AND SSI.SIRule = CD.Char7 collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("AND SSI.SICurrency = CD.Currency collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("AND SSI.CustomerId = CD.Customer_ID");
            strSQL.AppendLine("AND SSI.activationflag = 1");	 
           strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs WITH (NOLOCK) ON RS.currencyPairMnemonic = SSI.SICurrency + ' - SGD '");
            strSQL.AppendLine("WHERE Char10 = 'SIMULATION'");
            strSQL.AppendLine("AND cd.active_Yn = 'Y'");
            strSQL.AppendLine("AND Customer_ID = @CustomerID");
            strSQL.AppendLine("AND SSI.Facility_Type IN ('CRD','SMF')");
			
            strSQL.AppendLine("AND SSI.SIRule IN ('MA','OD'	,'LN')");
            // Only the listed collateral codes count toward the simulated balance.
            strSQL.AppendLine("AND Collateral_Code IN ('FD','BND','DCI'	,'PROP'	,'CASH','IN','OTHER')");
            strSQL.AppendLine("AND SSI.activationflag = 1");
            strSQL.AppendLine("AND cd.Inserted_By =@User ");
       
            strSQL.AppendLine("GROUP BY CD.Customer_ID");
            strSQL.AppendLine(",Cd.char5");
            strSQL.AppendLine(",cd.AccNo");
            strSQL.AppendLine(",cd.Char7");
            strSQL.AppendLine(",SSI.SICurrency");
            strSQL.AppendLine(",RS.CurrencySpotRate");
           
            // SimTemp is the union of the three branches. The grouping below sums them per
            // account, so 200 from exposures plus 300 from collateral on one account becomes 500.
            strSQL.AppendLine(")SimTemp ");
       
            strSQL.AppendLine("Group by Customer_ID");
            strSQL.AppendLine(",facility_type");
            strSQL.AppendLine(",AccNo");
            strSQL.AppendLine(",AccType");
            strSQL.AppendLine(",SICurrency");
          
            strSQL.AppendLine(") B ");
            // A and B are matched on customer, facility, account number and account type. The
            // currency is not part of the match.
            strSQL.AppendLine("ON A.CEHDC_Customer_ID = B.Customer_ID");
            strSQL.AppendLine("AND A.Facility_Description = B.facility_type collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("AND A.Account_No = B.AccNo");
            strSQL.AppendLine("AND A.AccountType = B.AccType");
            strSQL.AppendLine(") AccBal");
            // SimBal holds unverified and draft activity. The full outer join keeps its rows even
            // when no active SSI account with a holding matches them.
            strSQL.AppendLine(" Full Outer Join (");
            strSQL.AppendLine(" select Customer_ID,facility_type collate SQL_Latin1_General_CP1_CI_AS as facility_type ,Account_No collate SQL_Latin1_General_CP1_CI_AS AS Account_No,Ccy collate SQL_Latin1_General_CP1_CI_AS as Ccy ");
            strSQL.AppendLine(" ,Sum(Amt) Simulated_ClosingBalance ");
            strSQL.AppendLine(" ,Sum(AmtSGD) Simulated_ClosingBalanceSGD ");
            strSQL.AppendLine(" from ( ");
            // SimBal branch 1: draft exposures. SSI is inner-joined on account, facility and
            // customer only, so an exposure without such an SSI row is dropped.
            strSQL.AppendLine(" select  ED.Customer_ID,ED.facility_type collate SQL_Latin1_General_CP1_CI_AS as facility_Type ,ED.AccNo collate SQL_Latin1_General_CP1_CI_AS AS Account_No ,ED.Currency collate SQL_Latin1_General_CP1_CI_AS AS EDCcy,SSI.SICurrency collate SQL_Latin1_General_CP1_CI_AS Ccy ");
            strSQL.AppendLine(" ,sum(isnull(ED.Expoamt, 0.0)) AS AMT");
		
            // No isnull on the rate here. A missing spot rate makes that product null, SUM skips
            // nulls, and an all-null group sums to null, which the outer projection then turns
            // into 0.
            strSQL.AppendLine(" ,sum(isnull(ED.Expoamt, 0.0) * (round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6))) As AMTSGD");
            strSQL.AppendLine(" FROM "+PELRORIO_DBN.Instance().CollateralDBName+"..exposure_deals ED  WITH (NOLOCK)  ");
           
            strSQL.AppendLine("  inner join "+PELRORIO_DBN.Instance().DCDDBName+"..SSIDefinition SSI   WITH (NOLOCK)  on  SSI.AccountNo = ED.AccNo collate Latin1_General_CI_AI and SSI.Facility_Description = ED.facility_type collate Latin1_General_CI_AI and SSI.CustomerId = ED.Customer_ID ");
            // This rate lookup uses the exposure's own currency, not the SSI currency.
            strSQL.AppendLine( " LEFT OUTER JOIN "+PELRORIO_DBN.Instance().RatesDBName+"..RatesSpotRates rs  "+DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ED.Currency + ' - SGD ' collate Latin1_General_CI_AI") ;
            strSQL.AppendLine(" WHERE 1=1 ");
             strSQL.AppendLine(" AND SSI.Facility_Type in ('CRD','SMF') ");
			
            strSQL.AppendLine(" AND SSI.SIRule IN ('MA','OD','LN') ");
            strSQL.AppendLine("  and SSI.activationflag=1 AND SSI.Facility_Description =@PortFolio ");
            strSQL.AppendLine(" AND ED.Customer_ID = @CustomerID ");
            // Only active, unverified exposures whose Char10 is 'DRAFT' or empty are counted.
            strSQL.AppendLine(" AND ed.active_yn = 'Y'  AND ED.Verified_YN = 'N' ");
            strSQL.AppendLine(" AND (ED.Char10 = 'DRAFT' OR ED.Char10 = '') ");
            strSQL.AppendLine(" AND ED.Exposure_Code  IN ('EQC','STK') ");
             if (Portfolio != "")
             {
                 strSQL.AppendLine(" AND ED.facility_type = @PortFolio ");
             }
             // There is no IS NULL alternative here, so, unlike the simulation branch, exposures
             // with a null Char6 fail NOT LIKE and are left out.
             strSQL.AppendLine(" AND ( ED.Char6 NOT LIKE 'GTD %'  AND ED.Char6 NOT LIKE 'Market %' AND ED.Char6 NOT LIKE 'LIMIT' )");
			 
               // Excludes exposures whose char9 equals the note master id of a note deal that is
               // inactive and in the 'aggregated' filled status.
               strSQL.AppendLine("and Ed.char9 not in (select note_master_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals where Active_YNFlag='N' and Filled_Status='aggregated')");

			 
              strSQL.AppendLine(" GROUP BY ED.Customer_ID ");
            // Grouping includes ExpoRef, so each exposure reference gives its own row. The
            // SimTotal grouping sums them per account.
            strSQL.AppendLine(" ,ED.facility_type,ED.AccNo,ED.ExpoRef,ED.Currency,SSI.SICurrency ,RS.CurrencySpotRate ");
      
            strSQL.AppendLine("  UNION ALL ");
            // SimBal branch 2: cash adjustment notes. The FD number stands in for the facility and
            // the cash account number for the account, so they line up with the account-side keys.
            strSQL.AppendLine(" Select ND.Customer_id ");
            strSQL.AppendLine(" ,ND.Customer_FD_No collate SQL_Latin1_General_CP1_CI_AS AS Facility_Type  ");
            strSQL.AppendLine(" ,ND.Customer_Cash_AC_Number collate SQL_Latin1_General_CP1_CI_AS AS Account_No  ");
            strSQL.AppendLine(" ,ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS as Edccy  ");
            strSQL.AppendLine(" ,ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS as Ccy  ");
            // AmtMethod '-' on the transaction code flips the sign. A nominal of 500 becomes -500,
            // and any other method keeps +500.
            strSQL.AppendLine(" ,sum (Case When TC.AmtMethod = '-' Then ((-1) * ND.Nominal_Amt) Else ND.Nominal_Amt ENd ) AMT  ");
		
            strSQL.AppendLine(" , sum(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (Case When TC.AmtMethod = '-' Then ((-1) * ND.Nominal_Amt) Else ND.Nominal_Amt ENd)) AMTSGD  ");
            strSQL.AppendLine(" FROM "+PELRORIO_DBN.Instance().CommonDBName+"..Note_Deals ND  WITH (NOLOCK)  ");
			 strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
            // Note master and transaction code are joined with commas. Their join conditions sit
            // in the WHERE clause below, so a note without a matching master or code row is
            // excluded.
            strSQL.AppendLine(" ,"+ PELRORIO_DBN.Instance().CommonDBName+"..note_Master NM  WITH (NOLOCK)  ");
            strSQL.AppendLine(" ,"+ PELRORIO_DBN.Instance().CommonDBName+"..Transaction_Code TC  WITH (NOLOCK)  ");
            strSQL.AppendLine(" WHERE ND.Note_Master_ID = NM.Note_Master_Id  AND TC.Code = NM.Curve_Code  AND ND.Customer_Id = @CustomerID ");
            strSQL.AppendLine(" AND ND.Verified_At IS NULL  ");
            strSQL.AppendLine("AND ND.Deleted_At is null ");
            strSQL.AppendLine("AND Upper(isnull(ND.Filled_Status,'')) <> 'CANCEL'");
             
              if (Portfolio != "")
              {
                  strSQL.AppendLine(" AND ND.Customer_FD_No =@PortFolio ");
              }

            // Only notes whose master curve code (case-folded) is one of the four cash adjustment
            // codes count.
            strSQL.AppendLine(" AND UPPER(NM.Curve_Code) IN ('ADJDOWN-CASH','ADJUP-CASH','WITHDRAWAL','DEPOSIT')  ");
            strSQL.AppendLine(" AND ND.Verified_At IS NULL ");
            strSQL.AppendLine(" GROUP By ND.Customer_id,ND.Customer_FD_No  ,ND.Customer_Cash_AC_Number ,ND.Note_Ccy  ");
			 strSQL.AppendLine(" UNION ALL ");
				
				
			 // SimBal branch 3: EQC customer orders in PUR or SALE that are still unverified and
			 // not deleted. This covers GTD and Limit orders with a non-zero Initial_MR, and all
			 // market orders.
			 strSQL.AppendLine("SELECT ND.Customer_Id,ND.Customer_FD_No collate SQL_Latin1_General_CP1_CI_AS AS Portfolio ");
            strSQL.AppendLine(",ND.Customer_Cash_AC_Number collate SQL_Latin1_General_CP1_CI_AS AS Sec_Group");
            strSQL.AppendLine(",ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS Edccy ,ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS Ccy ");
			 
            // Signed amount: Buy is negative, sell is positive. A market order uses share count
            // times customer price; other orders use Initial_MR times spot price. Example: buy of
            // 100 shares at 2.50 as a market order gives -250. A sell GTD order with Initial_MR 40
            // at 3.00 gives +120.
            strSQL.AppendLine(",SUM((CASE WHEN Nd.BS_Direction = 'Buy' THEN ");
            strSQL.AppendLine("case when IPO_Order_Type = 'Market order' then");
            strSQL.AppendLine("isnull((-1) * ND.no_of_shares, 0)");
            strSQL.AppendLine("else isnull((- 1) * ND.Initial_MR, 0) end ");
            strSQL.AppendLine("ELSE isnull(case when IPO_Order_Type = 'Market Order' then ND.no_of_shares else ND.Initial_MR end , 0)");
            strSQL.AppendLine("END * ( ");
            strSQL.AppendLine(" CASE WHEN IPO_Order_Type = 'Market order' THEN ND.Customer_Price ELSE ND.Spot_price   End )	)) AMT ");

            // The same signed amount times the rounded SGD spot rate. With no rate row, the
            // product is null and is left out of the SUM.
            strSQL.AppendLine(",sum(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (CASE WHEN Nd.BS_Direction = 'Buy' THEN ");
            strSQL.AppendLine("case when IPO_Order_Type = 'Market order' then");
            strSQL.AppendLine("isnull((-1) * ND.no_of_shares, 0)");
            strSQL.AppendLine("else isnull((- 1) * ND.Initial_MR, 0) end ");
            strSQL.AppendLine("ELSE isnull(case when IPO_Order_Type = 'Market Order' then ND.no_of_shares else ND.Initial_MR end , 0)");
            strSQL.AppendLine("END * ( ");
            strSQL.AppendLine(" CASE WHEN IPO_Order_Type = 'Market order' THEN ND.Customer_Price	ELSE ND.Spot_price   End )	)) AMTSGD ");
            
			 strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH (NOLOCK)");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance TI WITH (NOLOCK) ON TI.TI_DealNo = ND.Note_Deal_Id");
            strSQL.AppendLine("AND TI.TI_Workflow_type = 'New Deal Workflow'  and TI.TI_Active_YN='y'");
			
			
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
            strSQL.AppendLine("WITH (NOLOCK) ON AD.Code = ND.Asset_Code");
             strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..note_master nm ON nm.Note_master_id = ND.Note_master_id");
            // CSM is a left join, but the WHERE clause requires csm.verified_YN and Active_Sec to
            // be 'Y'. Notes whose asset has no security master row therefore fail and are
            // excluded.
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..COLL_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("AND CSG.Customer_ID = ND.Customer_Id");
            strSQL.AppendLine("AND CSG.Active_YN = 'Y'");
            strSQL.AppendLine("AND CSG.Verified_YN = 'Y'");
			strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
             // Inner join to Template_Master supplies Template_Name, which is restricted to EQC
             // below.
             strSQL.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON TM.Template_id = ND.Template_ID");
			strSQL.AppendLine(" WHERE(ND.Customer_Id = @CustomerID  )");
            strSQL.AppendLine("AND ((ND.IPO_Order_type in ('GTD Order','Limit') and ND.Initial_MR <> 0)    or (ND.IPO_Order_type in ('Market Order') ) )");
            strSQL.AppendLine("AND ND.Verified_At IS NULL");
			strSQL.AppendLine(" AND csm.verified_YN = 'Y' AND csm.Active_Sec = 'Y' ");
            strSQL.AppendLine("AND ND.Deleted_At IS NULL");
            strSQL.AppendLine("AND Upper(isnull(ND.Filled_Status, '')) NOT IN('CANCEL','EXPIRED','Deleted' )");
            strSQL.AppendLine("AND Template_Name IN ('EQC') AND ND.deal_customer_type IN ('Customer')");
            strSQL.AppendLine("AND ND.Misc15 IN ('PUR','SALE')  ");
            if (Portfolio != "")
            {
                strSQL.AppendLine(" AND ND.Customer_FD_No = @PortFolio");
            }
			
			   // Drops orders that appear among fully filled, inactive note deals with no
			   // Created_By value.
			   strSQL.AppendLine(" and nd.note_deal_id not in (select note_deal_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals where  Filled_Status='FULL' and Active_YNFlag = 'N' and  Created_By IS NULL and IPO_Order_Type in ('limit','GTD Order','Market Order'))");
			
			
            strSQL.AppendLine("GROUP BY ND.Customer_id");
            strSQL.AppendLine(",ND.Customer_FD_No");
            strSQL.AppendLine(",ND.Customer_Cash_AC_Number");
            strSQL.AppendLine(",ND.Note_Ccy");
            strSQL.AppendLine("UNION ALL");
            // SimBal branch 4: GTD and Limit orders with zero Initial_MR, and market orders. Each
            // is valued at share count times customer price with the buy-negative sign, e.g. buy
            // 10 at 5.00 gives -50.
            strSQL.AppendLine("SELECT ND.Customer_Id,ND.Customer_FD_No collate SQL_Latin1_General_CP1_CI_AS AS Portfolio");
            strSQL.AppendLine(",ND.Customer_Cash_AC_Number collate SQL_Latin1_General_CP1_CI_AS AS Sec_Group ,ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS Edccy ,ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS Ccy ");
            strSQL.AppendLine(",SUM((CASE WHEN Nd.BS_Direction = 'Buy' THEN isnull((- 1) * ND.No_Of_Shares, 0)	ELSE isnull(ND.No_Of_Shares, 0)	END * ND.Customer_Price	)) AMT ");
		
			 strSQL.AppendLine(",sum(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (CASE WHEN Nd.BS_Direction = 'Buy' THEN isnull((- 1) * ND.No_Of_Shares, 0) ELSE isnull(ND.No_Of_Shares, 0) END * ND.Customer_Price)) AMTSGD ");
            strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH (NOLOCK)");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance TI WITH (NOLOCK) ON TI.TI_DealNo = ND.Note_Deal_Id");
            strSQL.AppendLine("	AND TI.TI_Workflow_type = 'New Deal Workflow'  and TI.TI_Active_YN='y' ");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
            strSQL.AppendLine("WITH (NOLOCK) ON AD.Code = ND.Asset_Code");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..note_master nm ON nm.Note_master_id = ND.Note_master_id");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..COLL_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("AND CSG.Customer_ID = ND.Customer_Id");
            strSQL.AppendLine("AND CSG.Active_YN = 'Y'");
            strSQL.AppendLine("AND CSG.Verified_YN = 'Y'");
            strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
            strSQL.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON TM.Template_id = ND.Template_ID");
            strSQL.AppendLine("WHERE(ND.Customer_Id = @CustomerID )");
			
			// Order-type gate: GTD or Limit only when Initial_MR is 0, or any Market Order. This
			// keeps these rows apart from branch 3's non-zero Initial_MR GTD and Limit rows.
			strSQL.AppendLine("AND (");
strSQL.AppendLine("(");
strSQL.AppendLine("ipo_order_type IN (");
strSQL.AppendLine("'GTD Order'");
strSQL.AppendLine(",'Limit'");
strSQL.AppendLine(")");
strSQL.AppendLine("AND ND.Initial_MR = 0");
strSQL.AppendLine(")");
strSQL.AppendLine("OR (");
strSQL.AppendLine("IPO_Order_Type IN ('Market Order')");
strSQL.AppendLine(")");
strSQL.AppendLine(")");
			
			// Status gate with two cases. In the first, the order is not 'Aggregated' and is
			// either a GTD/Limit order with a non-empty master reference or a market order. In the
			// second, the order is 'Aggregated', still active, a GTD/Limit order, and has an empty
			// master reference.
			strSQL.AppendLine("AND ((");
strSQL.AppendLine("Filled_Status NOT IN ('Aggregated')");
strSQL.AppendLine("AND (");
strSQL.AppendLine("ipo_order_type IN (");
strSQL.AppendLine("'GTD Order','Limit'	)");
strSQL.AppendLine("AND nm.Reference_Number <> ''");
strSQL.AppendLine(")");
strSQL.AppendLine("OR (");
strSQL.AppendLine("(");
strSQL.AppendLine("	ipo_order_type IN ('Market Order')");
strSQL.AppendLine(")");
strSQL.AppendLine(")");
strSQL.AppendLine(")");
strSQL.AppendLine("OR (");
strSQL.AppendLine("Filled_Status = 'Aggregated'");
strSQL.AppendLine("AND Active_YNFlag = 'Y'");
strSQL.AppendLine("AND ipo_order_type IN (");
strSQL.AppendLine(" 'GTD Order'");
strSQL.AppendLine("	,'Limit'");
strSQL.AppendLine("	)");
strSQL.AppendLine("AND nm.Reference_Number = ''");
strSQL.AppendLine(")");
strSQL.AppendLine(")");

       strSQL.AppendLine("AND ND.Verified_At IS NULL");
			strSQL.AppendLine("AND ND.Deleted_At IS NULL");
			strSQL.AppendLine(" AND csm.verified_YN = 'Y' AND csm.Active_Sec = 'Y' ");
            strSQL.AppendLine("AND Upper(isnull(ND.Filled_Status, '')) NOT IN('CANCEL','EXPIRED','Deleted')");
            strSQL.AppendLine("AND Template_Name IN ('EQC') AND ND.deal_customer_type IN ('Customer')");
            strSQL.AppendLine("AND ND.Misc15 IN ('PUR','SALE') ");
             // These subqueries remove inactive aggregated deals, part-filled GTD and Limit deals,
             // and fully filled, unconfirmed, inactive deals.
             strSQL.AppendLine("and nd.Note_Deal_Id not in (select note_deal_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals where Active_YNFlag='N' and Filled_Status='aggregated')");

			
			   strSQL.AppendLine("and nd.note_deal_id not in (select note_deal_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals where  Filled_Status='part' and IPO_Order_Type in ('limit','GTD Order'))");
            strSQL.AppendLine("and nd.note_deal_id not in (select note_deal_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals where  Filled_Status='FULL' and confirm_verify_YN ='N' and Active_YNFlag = 'N' and IPO_Order_Type in ('limit','GTD Order','Market Order'))");
			
            if (Portfolio != "")
            {
                strSQL.AppendLine(" AND ND.Customer_FD_No = @PortFolio");
            }
			
			
            strSQL.AppendLine("GROUP BY ND.Customer_id");
            strSQL.AppendLine(",ND.Customer_FD_NO");
            strSQL.AppendLine(",ND.Customer_Cash_AC_Number");
            strSQL.AppendLine(",ND.Note_Ccy");
            strSQL.AppendLine("UNION ALL");
           
			// SimBal branch 5: cash earmarks. EARMARK-CASH counts as negative and EARMARK-CASHREL
			// as positive. For example, an earmark of 500 and a release of 200 give -500 and +200,
			// which the SimTotal grouping nets to -300.
			strSQL.AppendLine("Select ND.Customer_id");
            strSQL.AppendLine(",ND.Customer_FD_No collate SQL_Latin1_General_CP1_CI_AS AS Portfolio");
            strSQL.AppendLine(",ND.Customer_Cash_AC_Number collate SQL_Latin1_General_CP1_CI_AS AS Sec_Group");
            strSQL.AppendLine(",ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS Edccy");
            strSQL.AppendLine(",ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS Ccy");
            strSQL.AppendLine(",Case When ND.Misc15 IN ('EARMARK-CASH') then sum((-1) * ND.Nominal_Amt) ");
		
            strSQL.AppendLine(" When ND.Misc15 IN ('EARMARK-CASHREL') then sum(ND.Nominal_Amt) end AMT");
            strSQL.AppendLine(",Case When ND.Misc15 IN ('EARMARK-CASH') then sum((-1)*(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (ND.Nominal_Amt)))");
		
            strSQL.AppendLine(" When ND.Misc15 IN ('EARMARK-CASHREL') then sum(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (ND.Nominal_Amt)) end AMTSGD");
		
         
            strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH (NOLOCK)");
			 strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
            // Comma joins again; the master and template conditions are in the WHERE clause, so
            // every row needs both matches.
            strSQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM With (NOLOCK)");
            strSQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM	WITH (NOLOCK)");
            strSQL.AppendLine("WHERE(ND.Note_Master_ID = NM.Note_Master_Id)");
            strSQL.AppendLine("AND TM.Template_id = ND.Template_ID");
            strSQL.AppendLine("AND ND.Customer_Id = @CustomerID  ");
            strSQL.AppendLine("AND ND.Verified_At IS NULL");
            strSQL.AppendLine("AND ND.Deleted_At IS NULL");
            strSQL.AppendLine("AND Upper(isnull(ND.Filled_Status, '')) <> 'CANCEL'");
            if (Portfolio != "")
            {
                strSQL.AppendLine(" AND ND.Customer_FD_No = @PortFolio ");
            }
            strSQL.AppendLine("AND TM.Template_Name IN ('Cash Earmark')");
            strSQL.AppendLine("AND ND.Misc15 IN ('EARMARK-CASH','EARMARK-CASHREL')");
            strSQL.AppendLine("GROUP BY ND.Customer_id");
            strSQL.AppendLine(",ND.Customer_FD_No");
            strSQL.AppendLine(",ND.Customer_Cash_AC_Number");
            // Misc15 is in the grouping because the CASE in the select picks the sign per Misc15
            // value, which requires one Misc15 per group.
            strSQL.AppendLine(",ND.Note_Ccy , ND.Misc15");
            strSQL.AppendLine("Union all ");

            // SimBal branch 6: reversal orders (PUR-REV, SALE-REV), signed and valued like branch
            // 4 as share count times customer price.
            strSQL.AppendLine("Select ND.Customer_Id");
            strSQL.AppendLine("	,ND.Customer_FD_No collate SQL_Latin1_General_CP1_CI_AS AS Portfolio");
            strSQL.AppendLine("	,ND.Customer_Cash_AC_Number collate SQL_Latin1_General_CP1_CI_AS AS Sec_Group");
            strSQL.AppendLine("	,ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS as Edccy");
            strSQL.AppendLine("	,ND.Note_Ccy collate SQL_Latin1_General_CP1_CI_AS as Ccy");
            strSQL.AppendLine("	,SUM((");
            strSQL.AppendLine("		CASE ");
            strSQL.AppendLine("			WHEN Nd.BS_Direction = 'Buy'");
            strSQL.AppendLine("				THEN isnull((- 1) * ND.No_Of_Shares, 0)");
            strSQL.AppendLine("			ELSE isnull(ND.No_Of_Shares, 0)");
            strSQL.AppendLine("			END * ND.Customer_Price");
            strSQL.AppendLine("		)) AMT");
            strSQL.AppendLine("	,sum(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * (");
            strSQL.AppendLine("		CASE ");
            strSQL.AppendLine("		WHEN Nd.BS_Direction = 'Buy'");
            strSQL.AppendLine("			THEN isnull((- 1) * ND.No_Of_Shares, 0)");
            strSQL.AppendLine("		ELSE isnull(ND.No_Of_Shares, 0)");
            strSQL.AppendLine("		END * ND.Customer_Price");
            strSQL.AppendLine("	)) AMTSGD");
			
			strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH (NOLOCK)");
			
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance TI WITH (NOLOCK) ON TI.TI_DealNo = ND.Note_Deal_Id");
            strSQL.AppendLine("AND TI.TI_Workflow_type = 'New Deal Workflow'");
			  strSQL.AppendLine("	AND TI.TI_Active_YN = 'y'");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
            strSQL.AppendLine("WITH (NOLOCK) ON AD.Code = ND.Asset_Code");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..note_master nm ON nm.Note_master_id = ND.Note_master_id");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..COLL_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS");
            strSQL.AppendLine("AND CSG.Customer_ID = ND.Customer_Id");
            strSQL.AppendLine("AND CSG.Active_YN = 'Y'");
            strSQL.AppendLine("AND CSG.Verified_YN = 'Y'");
			strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs WITH (NOLOCK) ON RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
            strSQL.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON TM.Template_id = ND.Template_ID");
            strSQL.AppendLine(" WHERE(ND.Customer_Id = @CustomerID)");
            strSQL.AppendLine("AND ND.Verified_At IS NULL");
            strSQL.AppendLine("AND ND.Deleted_At IS NULL");
            strSQL.AppendLine("AND Upper(isnull(ND.Filled_Status, '')) NOT IN ( 'CANCEL','EXPIRED'	,'Deleted')");
            strSQL.AppendLine("AND ND.Misc15 IN ( 'PUR-REV'	,'SALE-REV')");
			strSQL.AppendLine("AND csm.verified_YN = 'Y'");
            strSQL.AppendLine("AND csm.Active_Sec = 'Y'");
                // In this branch the portfolio filter is appended without the empty-string check
                // used by the other branches.
                strSQL.AppendLine("AND ND.Customer_FD_No = @PortFolio ");
            strSQL.AppendLine("GROUP BY ND.Customer_id");
            strSQL.AppendLine(",ND.Customer_FD_NO");
            strSQL.AppendLine(",ND.Customer_Cash_AC_Number");
            strSQL.AppendLine(",ND.Note_Ccy");
			// SimTotal closes the union of the pending-deal branches. The grouping below sums them
			// into one amount and one SGD amount per customer, facility, account and currency.
			strSQL.AppendLine(" ) SimTotal  ");
            
			strSQL.AppendLine(" group by Customer_ID,facility_type,Account_No,Ccy  ");
            strSQL.AppendLine(" ) SimBal ");
            // AccBal and SimBal are matched on customer, facility and account number.
            strSQL.AppendLine(" On AccBal.CEHDC_Customer_ID = SimBal.Customer_ID ");
            strSQL.AppendLine(" and AccBal.Facility_Description = SimBal.Facility_Type ");
            strSQL.AppendLine(" and AccBal.Account_No = SimBal.Account_No ");
			// The returned table comes from USP_Get_AccClosingBalance_Sim with the five
			// parameters. Any exception from the accessor or the call goes to the catch below.
			return I_dbConn.GetDataTableFromStProc("USP_Get_AccClosingBalance_Sim", parmParams);
            
            }
			 catch (System.Exception objErr)
            {
                // The caught exception is thrown again, so callers see the failure and no partial
                // table is returned.
                throw objErr;
            }
            finally
            {
                // Runs on both success and failure, so the accessor and builder fields never keep
                // a reference after the call ends.
                I_dbConn = null;
                strSQL = null;
            }
        }
		
    }
}
