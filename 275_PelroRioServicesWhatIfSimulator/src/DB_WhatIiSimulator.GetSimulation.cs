/*
 * Returns the simulation rows for one customer, portfolio, entity and user as a DataTable fetched
 * through the stored procedure USP_Get_Simulation. Get_Simulation fills five SQL parameters, gets
 * a database accessor from the factory into the shared field I_dbConn, and passes the parameters
 * to that accessor's stored-procedure call, returning its table. Along the way it assembles a long
 * SELECT text in a StringBuilder. That text unions simulated exposure deals, collateral transfers,
 * share pledges and non-equity collateral, and converts amounts to SGD. On an exception it asks
 * the accessor to roll back and rethrows, and in every case it clears I_dbConn before leaving.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.WhatIfSimulator
{
    public partial class DB_WhatIiSimulator
    {


        /// <summary>
        /// To retrieve simulation data
        /// </summary>
        public DataTable Get_Simulation(string strCustomerID, string strUserID, string strPortfolio,string Entity_ID)
        {
            // The try also covers building the parameters, so a null strCustomerID, where ToString
            // throws NullReferenceException, reaches the catch block just as a database failure
            // would.
            try
            {
                // Named parameters for the stored procedure, whose names must match the
                // procedure's own parameters; @Mode is sent with the same fixed value on every
                // call. @CustomerID and @Portfolio are also referenced by name in the SELECT text
                // below, while the user ID goes into that text as a quoted literal.
                IDbDataParameter[] spParams = {
										   new SqlParameter("@CustomerID",strCustomerID.ToString()),
                                           new SqlParameter("@Portfolio",strPortfolio),
                                           new SqlParameter("@Entity_ID",Entity_ID),
                                           new SqlParameter("@User", strUserID),
                                           new SqlParameter("@Mode","")
										  };
               



                // The table created here is replaced by the one the accessor returns, so the
                // caller receives that table and its name, not this "Simulation" instance.
                DataTable Dt_AccData = new DataTable("Simulation");

                // Collects the SELECT statement one line per AppendLine. The line breaks matter
                // because the text contains SQL "--" comments, which run to the next newline.
                StringBuilder strActual = new StringBuilder();

                #region  // DB Connection

                // The accessor goes into the shared field I_dbConn, so it must be set here before
                // both the stored-procedure call and the rollback in catch use it; finally resets
                // it to null.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                #endregion
                // Outer SELECT over the derived table A, which holds the deal branches unioned
                // below, adding an exchange rate and an SGD amount to each row.
                strActual.AppendLine("Select A.Portfolio ");
                // Picks the security group in priority order: A.Sec_Group if non-empty, else
                // LRM.Code if non-empty, else the exchange default CGM.Security_Group_Code, and ''
                // if all are NULL. For example, A.Sec_Group '' with LRM.Code 'G1' yields 'G1'.
                strActual.AppendLine(",Isnull(Case when (Coalesce(A.Sec_Group, '') = '' or Isnull(A.Sec_Group,'') ='') Then \t");
                strActual.AppendLine("Case when (Coalesce(LRM.Code, '') = '' or Isnull(LRM.Code,'') ='')  Then ");
                strActual.AppendLine("CGM.Security_Group_Code else LRM.Code End");
                strActual.AppendLine("Else A.Sec_Group END,'') As Sec_Group");
                strActual.AppendLine(",A.TransCode ");
                strActual.AppendLine(",Isnull(A.StockCode,'') StockCode");
                strActual.AppendLine(",Isnull(A.StockName,'') StockName");
                strActual.AppendLine(",A.Quantity");
                strActual.AppendLine(",A.Price");
                strActual.AppendLine(",A.Ccy");
                strActual.AppendLine(",A.AMT");
                strActual.AppendLine(",A.Customer_ID");
                strActual.AppendLine(",A.SettlementMode");
                strActual.AppendLine(",A.char8,A.Acc_No");
                // Settlement currency falls back to the trade currency when none was recorded, so
                // a USD row with NULL SettCcy reports SettCcy 'USD'.
                strActual.AppendLine(",case when A.SettCcy is null");
			    strActual.AppendLine("then A.Ccy ");
			    strActual.AppendLine("ELSE");
			    strActual.AppendLine(" A.SettCcy");
			    strActual.AppendLine("END AS SettCcy");
                // With no settlement currency, the rate to SGD is the joined spot rate rounded to
                // 6 decimals. Otherwise UCP_Fun_Get_Spot_Rate_ByDir is called with the settlement
                // currency, 'SGD' and the first letter of TransCode, such as 'B' for BUY, 'S' for
                // SELL or 'T' for TI and TO.
                strActual.AppendLine(", CASE ");
                strActual.AppendLine("WHEN A.SettCcy IS NULL");
                strActual.AppendLine("THEN round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6)");   
                strActual.AppendLine("ELSE (SELECT " + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Fun_Get_Spot_Rate_ByDir(A.settCcy, 'SGD', left(A.transCode,1)))");
                strActual.AppendLine("END AS Exch_Rate");
                // The Exch_Rate expression is repeated because a SELECT-list alias cannot be used
                // in another expression of the same SELECT. Multiplying by AMT gives the SGD
                // amount, so AMT 1000 at rate 1.350000 gives AMTSGD 1350.
                strActual.AppendLine(",(\tCASE  WHEN A.SettCcy IS NULL\tTHEN round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6)");
                strActual.AppendLine("ELSE (SELECT " + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Fun_Get_Spot_Rate_ByDir(A.settCcy, 'SGD', left(A.transCode,1)))       End");
                strActual.AppendLine(") * A.AMT AS AMTSGD");
                strActual.AppendLine("from");
                // Opens derived table A, made of five SELECTs joined by UNION ALL. Column names
                // and order come from the first SELECT, so every later SELECT must keep the same
                // 14 columns in the same positions.
                strActual.AppendLine("(");
                // BOD/SOD Equity & Cash (EQC/STK) and CASH
                strActual.AppendLine("SELECT CD.facility_type AS Portfolio");
                // CASH rows report their account number as Sec_Group. Other rows report the
                // customer's verified, active security group, or NULL when that LEFT JOIN finds
                // nothing.
                strActual.AppendLine(",CASE ");
                strActual.AppendLine(" WHEN CD.Exposure_code = 'CASH'");
                strActual.AppendLine(" THEN CD.AccNo");
                strActual.AppendLine("ELSE CSG.Security_group");
                strActual.AppendLine(" END AS Sec_Group");
                strActual.AppendLine("--,Misc15 AS TransCode");
                // TransCode follows the sign of Num1: STK with Num1 >= 0 is BUY and negative is
                // SELL, and CASH becomes DEPOSIT or WITHDRAWAL the same way. Zero counts as BUY or
                // DEPOSIT, and EQC rows match neither WHEN and get NULL.
                strActual.AppendLine(",Case When CD.Exposure_code = 'STK' THEN " );
                strActual.AppendLine(" Case When CD.Num1 >= 0.0 Then 'BUY' ELSE 'SELL' END " );
                strActual.AppendLine(" WHEN CD.Exposure_code = 'CASH' Then Case When CD.Num1 >= 0.0 Then 'DEPOSIT' ELSE 'WITHDRAWAL' END " );
                strActual.AppendLine(" End " );
                strActual.AppendLine("  As TransCode");
                strActual.AppendLine(",CD.ExpoRef StockCode ");
                strActual.AppendLine(",AD.LongName StockName");
                // Quantity is the absolute Num1, so a sell of -500 shows 500 and TransCode carries
                // the direction; CASH rows get ''.
                strActual.AppendLine(", CASE WHEN CD.Exposure_code = 'CASH'  THEN ''  ELSE Abs(CD.Num1) END as Quantity");
                // Price prefers the deal's own Num10 and falls back to the security master mid
                // price, rounded to 6 decimals, only when Num10 is NULL.
                strActual.AppendLine(",Isnull(CD.Num10, round(CAST((CSM.Mid_Price1) AS DECIMAL(36, 6)), 6)) AS Price ");
                strActual.AppendLine(",cd.Currency Ccy");
                strActual.AppendLine(",Abs(Cd.ExpoAmt) AMT");
                strActual.AppendLine(",CD.Customer_id");
                strActual.AppendLine(",AD.SettlementMode");
                strActual.AppendLine(" ,CD.char8 AS char8 ,CD.AccNo as Acc_no");
                strActual.AppendLine(" ,CD.CHAR2 AS SettCcy");
                // Database names are read from PELRORIO_DBN.Instance() while the text is built and
                // spliced in, so each table is addressed as database..table.
                strActual.AppendLine("FROM  " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals CD WITH (NOLOCK)");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = CD.ExpoRef");
                strActual.AppendLine(" AND CSG.Customer_ID = CD.Customer_ID and CSG.Active_YN='Y' and CSG.Verified_YN='Y'");
                // Settlement instructions are matched on account, customer, rule (Char7), currency
                // and facility. The COLLATE clauses force one collation so that string comparisons
                // between the databases do not fail with a collation conflict.
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.AccNo collate SQL_Latin1_General_CP1_CI_AS and SSI.activationflag=1 ");
                strActual.AppendLine("AND SSI.CustomerId = CD.Customer_ID and SSI.SIRule = CD.Char7 collate SQL_Latin1_General_CP1_CI_AS and SSI.SICurrency = CD.Currency collate SQL_Latin1_General_CP1_CI_AS   AND SSI.Facility_Description = CD.Facility_Type collate SQL_Latin1_General_CP1_CI_AS AND SSI.Facility_Type NOT IN ( 'CUS','BND') ");
                strActual.AppendLine("Left Outer Join   " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = CD.ExpoRef");
                strActual.AppendLine("Left Outer Join " + PELRORIO_DBN.Instance().DefinitionDBName + " ..AssetDef AD    WITH (NOLOCK) ON  AD.Code = CD.ExpoRef collate SQL_Latin1_General_CP1_CI_AS ");
                // SSI and CSM are LEFT JOINs, yet the WHERE tests on csm columns and SSI.SIRule
                // reject rows where those joins found nothing, since a comparison with NULL is
                // never true. In effect, EQC/STK rows need a verified, active security, and every
                // row needs a matching instruction.
                strActual.AppendLine("WHERE");
                strActual.AppendLine("     CD.Customer_Id =@CustomerID");
                strActual.AppendLine("AND ( ");
                strActual.AppendLine("(CD.Exposure_code IN ('EQC','STK')" );
                strActual.AppendLine("AND csm.verified_YN = 'Y'");
                strActual.AppendLine("AND csm.Active_Sec = 'Y' )");
                strActual.AppendLine("OR (CD.Exposure_code IN ('CASH'))" );
                strActual.AppendLine(")");
                strActual.AppendLine(" AND (");
                strActual.AppendLine("   CD.char10 = 'SIMULATION'");
                strActual.AppendLine("   AND CD.Active_YN = 'Y'");
                strActual.AppendLine("    )");
                // Keeps only deals inserted by the given user, whose ID is written into the text
                // between single quotes.
                strActual.AppendLine(" AND CD.Inserted_By = '" + strUserID + "'");
                // This branch takes only deals with no settlement currency in char2. The next
                // branch joins SSI on char2, and char2 = NULL never matches, so that branch only
                // gets deals with char2 set and the two do not overlap.
                strActual.AppendLine("AND cd.char2 is NULL ");
                strActual.AppendLine(" AND SSI.SIRule IN (");
                strActual.AppendLine("    'LN'");
                strActual.AppendLine("    ,'MA'");
                strActual.AppendLine("   ,'OD','CA'" );
                // Only the requested portfolio, which for exposure deals is facility_type.
                strActual.AppendLine("   ) and CD.facility_type = @Portfolio ");
                // UNION ALL keeps duplicates, so no rows are merged across branches.
                strActual.AppendLine("UNION ALL");
                // BOD/SOD Trading 
                strActual.AppendLine("SELECT CD.facility_type AS Portfolio ");
                // Same columns as the first branch, with the same rules for Sec_Group, TransCode,
                // Quantity and Price.
                strActual.AppendLine(",CASE WHEN CD.Exposure_code = 'CASH'\tTHEN CD.AccNo");
                strActual.AppendLine("\tELSE CSG.Security_group\tEND AS Sec_Group");
                strActual.AppendLine(",CASE WHEN CD.Exposure_code = 'STK' THEN CASE WHEN CD.Num1 >= 0.0 THEN 'BUY'\tELSE 'SELL' End ");
                strActual.AppendLine("WHEN CD.Exposure_code = 'CASH' THEN CASE WHEN CD.Num1 >= 0.0\tTHEN 'DEPOSIT' ELSE 'WITHDRAWAL' End END AS TransCode ");
                strActual.AppendLine(",CD.ExpoRef StockCode,AD.LongName StockName,CASE WHEN CD.Exposure_code = 'CASH' THEN '' ELSE Abs(CD.Num1) END AS Quantity ");
                // UCP_Exchange_rate_for_SettleCcy converts the amount from the deal currency into
                // the instruction currency. When it returns NULL, ISNULL makes the factor 0.0 and
                // AMT becomes 0.
                strActual.AppendLine(",Isnull(CD.Num10, round(CAST((CSM.Mid_Price1) AS DECIMAL(36, 6)), 6)) AS Price,cd.Currency Ccy,Abs(Cd.ExpoAmt)* (isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0)) as  AMT,CD.Customer_id ");
                strActual.AppendLine(",AD.SettlementMode,CD.char8 AS char8,CD.Accno AS Acc_no");
                strActual.AppendLine(" ,CD.CHAR2 AS SettCcy");
                strActual.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals CD WITH (NOLOCK) ");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = CD.ExpoRef");
                strActual.AppendLine("AND CSG.Customer_ID = CD.Customer_ID");
                strActual.AppendLine("AND CSG.Active_YN = 'Y'");
                strActual.AppendLine("AND CSG.Verified_YN = 'Y'");
                // Unlike the first branch, the instruction account comes from char6 and its
                // currency from char2.
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.char6 collate SQL_Latin1_General_CP1_CI_AS ");
                strActual.AppendLine("AND SSI.CustomerId = CD.Customer_ID");
                strActual.AppendLine("AND SSI.SIRule = CD.Char7 collate SQL_Latin1_General_CP1_CI_AS ");
                strActual.AppendLine("AND SSI.SICurrency = CD.char2 collate SQL_Latin1_General_CP1_CI_AS ");
                strActual.AppendLine("AND SSI.Facility_Description = CD.Facility_Type collate SQL_Latin1_General_CP1_CI_AS AND SSI.Facility_Type NOT IN ( 'CUS','BND') and SSI.activationflag=1 ");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = CD.ExpoRef ");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
                strActual.AppendLine("WITH (NOLOCK) ON AD.Code = CD.ExpoRef collate SQL_Latin1_General_CP1_CI_AS WHERE(CD.Customer_Id =@CustomerID)");
                strActual.AppendLine("AND ( ");
                strActual.AppendLine("(CD.Exposure_code IN ('EQC','STK')");
                strActual.AppendLine("AND csm.verified_YN = 'Y'");
                strActual.AppendLine("AND csm.Active_Sec = 'Y' )");
                strActual.AppendLine("OR (CD.Exposure_code IN ('CASH'))");
                strActual.AppendLine(")");
                strActual.AppendLine("AND ( CD.char10 = 'SIMULATION'\tAND CD.Active_YN = 'Y')");
                // No char2 IS NULL test here, because the char2 join condition already limits this
                // branch to deals with char2 set.
                strActual.AppendLine("AND CD.Inserted_By = '" + strUserID + "' AND SSI.SIRule IN ('LN','MA','OD','CA'\t)AND CD.facility_type = @Portfolio");
                strActual.AppendLine("UNION ALL");
                // Collateral Transfer-In/out Equity
                strActual.AppendLine("SELECT CD.char5 AS Portfolio\t,CASE WHEN CD.collateral_code = 'EQC' THEN CSG.Security_group END AS Sec_Group ");
                // TI when Num1 >= 0, TO when negative.
                strActual.AppendLine(",CASE WHEN CD.collateral_code = 'EQC' THEN CASE \tWHEN CD.Num1 >= 0.0 \tTHEN 'TI' ELSE 'TO'  End END AS TransCode ");
                strActual.AppendLine(",CD.ColRef StockCode\t,AD.LongName StockName,Abs(CD.Num1) AS Quantity\t,Isnull(CD.Num10, round(CAST((CSM.Mid_Price1) AS DECIMAL(36, 6)), 6)) AS Price ");
                // As in the trading branch, ColAmt is converted into the instruction currency and
                // becomes 0 when no rate comes back.
                strActual.AppendLine(",cd.Currency Ccy,Abs(Cd.ColAmt)* (isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0)) as  AMT,CD.Customer_id,AD.SettlementMode,CD.char8 AS char8,CD.AccNo AS Acc_no");
                strActual.AppendLine(" ,CD.CHAR2 AS SettCcy");
                strActual.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals CD WITH (NOLOCK) ");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = CD.colRef");
                strActual.AppendLine("AND CSG.Customer_ID = CD.Customer_ID");
                strActual.AppendLine("AND CSG.Active_YN = 'Y'");
                strActual.AppendLine("AND CSG.Verified_YN = 'Y'");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.char6 collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("AND SSI.CustomerId = CD.Customer_ID");
                strActual.AppendLine("AND SSI.SIRule = CD.Char7 collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("AND SSI.SICurrency = CD.char2  collate SQL_Latin1_General_CP1_CI_AS AND SSI.Facility_Type NOT IN ( 'CUS','BND') ");
                strActual.AppendLine("AND SSI.Facility_Description = CD.char5 collate SQL_Latin1_General_CP1_CI_AS and SSI.activationflag=1 ");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = CD.colRef ");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
                strActual.AppendLine("WITH (NOLOCK) ON AD.Code = CD.colRef collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("WHERE(CD.Customer_Id = @CustomerID )");
                strActual.AppendLine("AND CD.Collateral_code IN ('EQC') AND csm.verified_YN = 'Y' AND csm.Active_Sec = 'Y'");
                strActual.AppendLine("AND (CD.char10 = 'SIMULATION' AND CD.Active_YN = 'Y'\t)");
                strActual.AppendLine("AND CD.Inserted_By = '" + strUserID + "'");
                // Transfers are rows with 'transfer' anywhere in CollateralDesc, and char5 must
                // equal the requested portfolio.
                strActual.AppendLine("AND SSI.SIRule IN ('LN'\t,'MA','OD','CA')\tAND CD.char5 = @Portfolio AND cd.CollateralDesc LIKE '%transfer%' ");
                // Transfer rows without a settlement currency. SSI is joined on AccNo and the deal
                // currency instead of char6 and char2, and AMT is ColAmt without conversion.
                strActual.AppendLine(" UNION all ");
                strActual.AppendLine(" SELECT CD.char5 AS Portfolio ");
                strActual.AppendLine(",CASE ");
                strActual.AppendLine("WHEN CD.collateral_code = 'EQC'");
                strActual.AppendLine("then CSG.Security_group \t");
                strActual.AppendLine("END AS Sec_Group");
                strActual.AppendLine(",CASE ");
                strActual.AppendLine("WHEN CD.collateral_code = 'EQC'");
                strActual.AppendLine("THEN CASE ");
                strActual.AppendLine("WHEN CD.Num1 >= 0.0");
                strActual.AppendLine("THEN 'TI'");
                strActual.AppendLine("ELSE 'TO'");	
                strActual.AppendLine("End");	
                strActual.AppendLine("END AS TransCode");
                strActual.AppendLine(",CD.ColRef StockCode");
                strActual.AppendLine(",AD.LongName StockName");
                strActual.AppendLine(", Abs(CD.Num1) AS Quantity");
                strActual.AppendLine(",Isnull(CD.Num10, round(CAST((CSM.Mid_Price1) AS DECIMAL(36, 6)), 6)) AS Price ");
                strActual.AppendLine(",cd.Currency Ccy");
                strActual.AppendLine(",Abs(Cd.ColAmt) AMT");
                strActual.AppendLine(",CD.Customer_id");
                strActual.AppendLine(",AD.SettlementMode");
                strActual.AppendLine(",CD.char8 AS char8 ,CD.AccNo as Acc_no");
                strActual.AppendLine(" ,CD.CHAR2 AS SettCcy");
                strActual.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals CD WITH (NOLOCK)");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = CD.colRef");
                strActual.AppendLine("AND CSG.Customer_ID = CD.Customer_ID");
                strActual.AppendLine("AND CSG.Active_YN = 'Y'");
                strActual.AppendLine("AND CSG.Verified_YN = 'Y'");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.AccNo collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("AND SSI.CustomerId = CD.Customer_ID");
                strActual.AppendLine("AND SSI.SIRule = CD.Char7 collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("AND SSI.SICurrency = CD.Currency collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("AND SSI.Facility_Description = CD.char5 collate SQL_Latin1_General_CP1_CI_AS AND SSI.Facility_Type NOT IN ( 'CUS','BND') and SSI.activationflag=1 ");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = CD.colRef");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
                strActual.AppendLine("WITH (NOLOCK) ON AD.Code = CD.colRef collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("WHERE(CD.Customer_Id = @CustomerID)");
                strActual.AppendLine("AND CD.Collateral_code IN (");
                strActual.AppendLine("'EQC')");
                strActual.AppendLine("AND (");
                strActual.AppendLine("CD.char10 = 'SIMULATION'");
                strActual.AppendLine("AND CD.Active_YN = 'Y'");
                strActual.AppendLine(")");
                strActual.AppendLine("AND CD.Inserted_By = '" + strUserID + "'");
                // The char2 IS NULL test keeps this branch apart from the previous one, which only
                // matches deals with char2 set.
                strActual.AppendLine("AND cd.char2 is NULL AND csm.verified_YN = 'Y' AND csm.Active_Sec = 'Y'");
                strActual.AppendLine("AND SSI.SIRule IN ( 'LN'\t,'MA','OD','CA'\t)");
                strActual.AppendLine("AND CD.char5 = @Portfolio");
                strActual.AppendLine("and cd.CollateralDesc like '%transfer%'");
                // Share pledges, whose TransCode is the CollateralDesc text itself.
                strActual.AppendLine("union all");
                strActual.AppendLine("SELECT CD.char5 AS Portfolio");
                strActual.AppendLine(",CASE ");
                strActual.AppendLine("WHEN CD.collateral_code = 'EQC'");
                strActual.AppendLine("\tTHEN CSG.Security_group");	
                strActual.AppendLine("END AS Sec_Group");
                strActual.AppendLine(",CD.CollateralDesc  AS TransCode");
                strActual.AppendLine(",CD.ColRef StockCode");	
                strActual.AppendLine(",AD.LongName StockName");
                strActual.AppendLine(",Abs(CD.Num1) AS Quantity");
                // Price comes only from the security master mid price; Num10 is not consulted in
                // this branch.
                strActual.AppendLine(",round(CAST((CSM.Mid_Price1) AS DECIMAL(36, 6)), 6) AS Price");
                strActual.AppendLine(",cd.Currency Ccy");
                // AMT is ColAmt times the mid price times the currency factor, so ColAmt 200 at
                // price 5.000000 with factor 1 gives 1000. A NULL price makes AMT NULL, and a
                // missing rate makes it 0.
                strActual.AppendLine(",Abs(Cd.ColAmt) *  round(CAST((CSM.Mid_Price1) AS DECIMAL(36, 6)), 6) * (isnull(" + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(CD.Currency, SSI.SICurrency), 0.0)) AS AMT");
                strActual.AppendLine(",CD.Customer_id");
                strActual.AppendLine(",AD.SettlementMode");
                strActual.AppendLine(",CD.char8 AS char8");
                strActual.AppendLine(",CD.AccNo AS Acc_no");
                strActual.AppendLine(",CD.CHAR2 AS SettCcy");
                strActual.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals CD WITH (NOLOCK)");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = CD.colRef");
                strActual.AppendLine("AND CSG.Customer_ID = CD.Customer_ID");
                strActual.AppendLine("AND CSG.Active_YN = 'Y'");
                strActual.AppendLine("AND CSG.Verified_YN = 'Y'");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.AccNo collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("AND SSI.CustomerId = CD.Customer_ID");
                strActual.AppendLine("AND SSI.SIRule = CD.Char7 collate SQL_Latin1_General_CP1_CI_AS");
                // This line is an SQL comment, so pledge rows match instructions without comparing
                // currency; the newline from AppendLine ends the comment before the next
                // condition.
                strActual.AppendLine("--AND SSI.SICurrency = CD.char2 collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("AND SSI.Facility_Type NOT IN ( 'CUS','BND')");
                strActual.AppendLine("AND SSI.Facility_Description = CD.char5 collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("AND SSI.activationflag = 1");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = CD.colRef");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
                strActual.AppendLine("WITH (NOLOCK) ON AD.Code = CD.colRef collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("WHERE(CD.Customer_Id =@CustomerID)");
                strActual.AppendLine("AND CD.Collateral_code IN ('EQC')");
                strActual.AppendLine("AND csm.verified_YN = 'Y'");
                strActual.AppendLine("AND csm.Active_Sec = 'Y'");
                strActual.AppendLine("AND (");
                strActual.AppendLine("\tCD.char10 = 'SIMULATION'");
                strActual.AppendLine("\tAND CD.Active_YN = 'Y'");
                strActual.AppendLine("\t)");
                strActual.AppendLine("AND CD.Inserted_By = '" + strUserID + "'");
                strActual.AppendLine("AND SSI.SIRule IN ( 'LN','MA','OD','CA')");
                strActual.AppendLine("AND CD.char5 = @Portfolio");
                // Only the two pledge descriptions are taken, and neither contains 'transfer', so
                // these rows do not repeat the transfer branches.
                strActual.AppendLine("AND cd.CollateralDesc IN ('PLEDGEOUT-SHR','PLEDGEIN-SHR')");
                // Closes derived table A.
                strActual.AppendLine(") A");
                // Lending ratio codes are looked up per individual customer at security-group
                // level for the exchange in A.SettlementMode. If several active, verified rows
                // match, each one yields its own output row.
                strActual.AppendLine("Left Outer Join " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_master LRM with (nolock) ");
                strActual.AppendLine("ON A.Customer_id = LRM.Cust_pool_Id");
                strActual.AppendLine("and LRM.Security_level = 'SECURITYGROUP' and LRM.Customer_level = 'INDIVIDUAL' and LRM.ActiveYN='Y' and LRM.Verified_YN = 'Y' ");
                strActual.AppendLine("and A.SettlementMode = LRM.Exchange collate SQL_Latin1_General_CP1_CI_AS");
                // Default security group of the exchange, used by the Sec_Group fallback above.
                strActual.AppendLine("Left Outer Join ");
                strActual.AppendLine(PELRORIO_DBN.Instance().CollateralDBName + "..Security_Group_Master CGM");
                strActual.AppendLine("ON CGM.Exchange_Name = A.SettlementMode collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("and CGM.Default_YN = 'Y' and CGM.ActiveYN='Y' and CGM.Verified_YN='Y'");
                // The comma adds RatesSpotRates as a cross join, pairing every A row with every
                // spot-rate row; the WHERE below keeps only the matching pair.
                strActual.AppendLine("," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates RS WITH (NOLOCK)");
                strActual.AppendLine("WHERE(1 = 1)");
                // The pair name is the currency + ' - SGD ', so SettCcy 'USD' looks for 'USD - SGD
                // '. A row whose currency has no such pair is dropped, and a pair listed twice
                // doubles the row.
                strActual.AppendLine("AND (\t(SettCcy IS NOT NULL \tAND RS.currencyPairMnemonic = SettCcy + ' - SGD ' collate SQL_Latin1_General_CP1_CI_AS ");
                strActual.AppendLine("\t)\tOR (\tSettCcy IS NULL AND RS.currencyPairMnemonic = Ccy + ' - SGD ' collate SQL_Latin1_General_CP1_CI_AS\t)\t)");
                // Collateral Cash/NonPhysical Columns
                strActual.AppendLine("UNION ALL");
                // Non-equity collateral is unioned onto the whole outer query, not into A, so it
                // brings its own rate and SGD amount and skips the spot-rate filter above. Its
                // last expression has no name and takes AMTSGD from the first SELECT.
                strActual.AppendLine("SELECT CD.Char5 AS Portfolio");
                // Sec_Group joins collateral code, currency and num2, so 'FD', 'USD' and an
                // integer num2 of 3 give 'FDUSD3'.
                strActual.AppendLine(",CD.Collateral_code + CD.Currency + convert(NVARCHAR, CD.num2) AS Sec_Group");
                // TransCode comes from Char2 here, and StockCode, StockName, SettlementMode and
                // SettCcy are empty strings.
                strActual.AppendLine(",CD.Char2 AS TransCode,'' StockCode,'' StockName");
                // Quantity and AMT are both the absolute ColAmt, with Price 0.0.
                strActual.AppendLine(",abs(CD.ColAmt) AS Quantity");
                strActual.AppendLine(",0.0 AS Price");
                strActual.AppendLine(",cd.Currency Ccy");
                strActual.AppendLine(",Abs(Cd.ColAmt) AS AMT");
                strActual.AppendLine(",CD.Customer_id,'' SettlementMode");
                strActual.AppendLine(",CD.char8 AS char8");
                strActual.AppendLine(",CD.Accno AS Acc_no,'' AS SettCcy");
                // Rates come through a LEFT JOIN with ISNULL to 0. A currency with no matching
                // pair such as 'EUR - SGD ' keeps its row, with rate 0 and SGD amount 0.
                strActual.AppendLine(",isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000) AS exch_rate");
                strActual.AppendLine(",Abs(Cd.ColAmt) *  isnull(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6), 0.000000)");
                strActual.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals CD WITH (NOLOCK)");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON");
                strActual.AppendLine("SSI.AccountNo = CD.AccNo collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("AND SSI.CustomerId = CD.Customer_ID");
                strActual.AppendLine("AND SSI.Facility_Description = CD.Char5 collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine("AND SSI.Facility_Type NOT IN ( 'CUS','BND')");
                strActual.AppendLine("AND SSI.activationflag = 1");
                strActual.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs ON RS.currencyPairMnemonic = CD.Currency + ' - SGD ' collate SQL_Latin1_General_CP1_CI_AS");
                strActual.AppendLine(" WHERE(CD.Customer_Id = @CustomerID)");
                strActual.AppendLine("AND (");
                strActual.AppendLine("\tCD.char10 = 'SIMULATION'");
                strActual.AppendLine("\tAND CD.Active_YN = 'Y'");
                strActual.AppendLine("\t)");
                strActual.AppendLine("AND CD.Inserted_By = '" + strUserID + "'");
                // Only these collateral codes; EQC is handled by the branches inside A.
                strActual.AppendLine("AND CD.Collateral_Code IN ('DCI','FD','BND','IN','CASH','PROP','OTHER')");
                // The SIRule test again turns the SSI LEFT JOIN into a required match.
                strActual.AppendLine("AND SSI.SIRule IN (");
                strActual.AppendLine("'LN','MA','OD','CA'\t)");
                strActual.AppendLine("AND CD.char5 = @Portfolio");

                // The rows come from the stored procedure USP_Get_Simulation, called through the
                // accessor with the five parameters above; its table is what the caller receives.
                Dt_AccData = I_dbConn.GetDataTableFromStProc("USP_Get_Simulation", spParams);
                int a = Dt_AccData.Rows.Count;
                return Dt_AccData;
            }
            catch (Exception ex)
            {
                // On any failure the accessor is asked to roll back before the exception is
                // rethrown to the caller.
                I_dbConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                // Clearing the shared field means each call gets its own accessor from the factory
                // line.
                I_dbConn = null;
            }
        }
    }
}
