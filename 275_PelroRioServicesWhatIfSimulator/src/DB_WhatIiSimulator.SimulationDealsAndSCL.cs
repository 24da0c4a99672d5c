/*
 * Reads data for a what-if simulator. Third-party pledge rows and simulation deals come back as
 * DataTables from stored procedures. Single values come from scalar queries: an SCL counter, an
 * SCL figure, a Common_Data setting, and a facility's limit and remark from limit_deals. Every
 * method follows the same steps: put an accessor from PELRORIO_DB_FACTORY into the shared field
 * I_dbConn, put a new StringBuilder in the shared field strSQL, bind the inputs as SqlParameters,
 * run the call, then null both fields in finally. No method relies on another having run first.
 * Table names are prefixed with database names from PELRORIO_DBN.Instance(), so one query can read
 * several databases through a single accessor.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Web.Configuration;

namespace PelroRio.Services.WhatIfSimulator
{
    public partial class DB_WhatIiSimulator
    {
        #region DB_GET

        /// <summary>
        /// Returns the DataTable that the stored procedure USP_Get_ThirdPartyPledgeTransaction_Sim
        /// produces for one customer, portfolio and entity. Any exception from the factory, the
        /// accessor or the procedure is rethrown to the caller.
        /// </summary>
        internal DataTable DB_Get_ThirdPartyPledgeTransaction(string Customer_ID, string Portfolio, string Entity_ID)
        {
            try
            {
                // The accessor is opened against the common database name from DBN. The pledge
                // methods and the simulation-deal method use this one, while the SCL, limit and
                // remark lookups use the collateral database.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                DataTable dtPledgeOutData = new DataTable("dtThirdPartyPledge");
                // The three string arguments are passed as named parameters @CustomerID,
                // @Portfolio and @Entity_ID, exactly as given, with no trimming or validation.
                IDbDataParameter[] arParam = new IDbDataParameter[] { new SqlParameter("@CustomerID", Customer_ID)
                                                                 ,new SqlParameter("@Portfolio",Portfolio)
                                                                 ,new SqlParameter("@Entity_ID",Entity_ID)};

                strSQL.Append("Select PLEDGEOUT.Customer_Name,PLEDGEIN.Customer_Id,PLEDGEIN.Portfolio,PLEDGEIN.Asset_Code,PLEDGEIN.LongName ");
                strSQL.AppendLine(",PLEDGEIN.Sec_Group,PLEDGEIN.Start_Date");
                strSQL.AppendLine(",PLEDGEIN.Fixing_Date as Maturity_Date");
                strSQL.AppendLine(",Sum(PLEDGEIN.Qty) As Qty ");
                strSQL.AppendLine(" from ( ");
                strSQL.AppendLine("SELECT A.Customer_id,A.Portfolio,A.Note_Master_Id,A.Asset_Code,A.LongName,A.Qty ");
                strSQL.AppendLine(" ,CASE WHEN ( Coalesce(A.Security_Group, '') = '' OR Isnull(A.Security_Group, '') = '')	");
                strSQL.AppendLine("THEN CASE WHEN ( Coalesce(LRM.Code, '') = ''OR Isnull(LRM.Code, '') = ''	) ");
                strSQL.AppendLine("THEN CGM.Security_Group_Code	ELSE LRM.Code  End ELSE A.Security_Group END AS Sec_Group");
                strSQL.AppendLine(",A.Start_Date,A.Fixing_Date ,A.Misc15 As TransactionCode");
                strSQL.AppendLine(" FROM ( ");
                strSQL.AppendLine(" Select ND.Customer_id ,ND.Customer_Name,ND.Note_Master_Id,ND.Customer_FD_No AS Portfolio,CSG.Security_Group,ND.Asset_Code,Ad.LongName");
                strSQL.AppendLine(",CASE WHEN ND.Misc15 = 'PLEDGEIN-SHR' THEN ND.No_Of_Shares ELSE ((- 1) * (ND.No_Of_Shares)) END AS Qty");
                strSQL.AppendLine(",ND.Start_Date,ND.Fixing_Date,ND.Misc15");
                strSQL.AppendLine(",AD.SettlementMode FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG " + DB_Com_Methods.WNLC() + " ON CSG.Security_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS ");
                strSQL.AppendLine("AND CSG.Customer_ID = ND.Customer_ID");
                strSQL.AppendLine("AND CSG.Active_YN = 'Y'");
                strSQL.AppendLine("AND CSG.Verified_YN = 'Y'");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..ssidefinition SSI " + DB_Com_Methods.WNLC() + " ON SSI.CustomerId = ND.Customer_ID");
                strSQL.AppendLine("AND SSI.AccountNo = ND.Customer_Cash_AC_Number");
                strSQL.AppendLine("AND SSI.Facility_Description = ND.Customer_FD_No");
                strSQL.AppendLine("AND SSI.SIRule <> 'CA' and SSI.activationflag=1");
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().CollateralDBName + "..COLL_Security_Master CSM  " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD  " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().CollateralDBName + "..Limit_Deals LD  " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE(CSM.SCS_Code = ND.Asset_Code collate SQL_Latin1_General_CP1_CI_AS )");
                strSQL.AppendLine("AND AD.Code = ND.Asset_Code");
                strSQL.AppendLine("AND ND.Customer_Id = @CustomerID");
                strSQL.AppendLine("and Upper(ND.Misc15) IN ('PLEDGEIN-SHR','PLEDGEIN-SHRREL')");
                strSQL.AppendLine("AND ND.Deleted_At is null ");
                strSQL.AppendLine("AND Upper(isnull(ND.Filled_Status,'')) <> 'CANCEL'");
                strSQL.AppendLine("--AND ND.Verified_At is not null");
                strSQL.AppendLine("AND LD.Customer_ID = nd.Customer_ID");
                strSQL.AppendLine("AND LD.FacDesc = ND.Customer_FD_NO collate SQL_Latin1_General_CP1_CI_AS ");
                strSQL.AppendLine("AND LD.Verified_YN = 'Y'");
                strSQL.AppendLine("AND LD.Active_YN_Flag = 'Y'");
                strSQL.AppendLine("AND LD.ld_facility_code NOT IN ('CUS','BND') ");
                strSQL.AppendLine("AND CSM.Verified_YN = 'Y'");
                strSQL.AppendLine("AND csm.Active_Sec = 'Y'");
                strSQL.AppendLine("AND ND.Customer_FD_No = @Portfolio");
                strSQL.AppendLine(") A");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_master LRM " + DB_Com_Methods.WNLC() + " ON A.Customer_id = LRM.Cust_pool_Id");
                strSQL.AppendLine("AND LRM.Security_level = 'SECURITYGROUP'");
                strSQL.AppendLine("AND LRM.Customer_level = 'INDIVIDUAL'");
                strSQL.AppendLine("AND LRM.ActiveYN = 'Y'");
                strSQL.AppendLine("AND LRM.Verified_YN = 'Y'");
                strSQL.AppendLine("AND A.SettlementMode = LRM.Exchange collate Latin1_General_CI_AI ");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..Security_Group_Master CGM ON CGM.Exchange_Name = A.SettlementMode collate SQL_Latin1_General_CP1_CI_AS ");
                strSQL.AppendLine("AND CGM.Default_YN = 'Y'");
                strSQL.AppendLine("AND CGM.ActiveYN = 'Y'");
                strSQL.AppendLine("AND CGM.Verified_YN = 'Y'");
                strSQL.AppendLine(") PLEDGEIN ");
                strSQL.AppendLine("Inner Join ");
                strSQL.AppendLine("( ");
                strSQL.AppendLine("SELECT ND.Note_Master_Id,ND.Customer_Id,ND.Customer_Name,ND.Asset_Code,ND.No_Of_Shares ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE Upper(ND.Misc15) IN ('PLEDGEOUT-SHR')");
                strSQL.AppendLine("AND ND.Deleted_At is null");
                strSQL.AppendLine("AND Upper(isnull(ND.Filled_Status,'')) <> 'CANCEL'");
                strSQL.AppendLine("AND ND.Note_Deal_ID NOT IN (");
                strSQL.AppendLine("Select Note_Deal_Id");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND1 " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE MISC16 = @CustomerID");
                strSQL.AppendLine("AND Misc15 = 'PLEDGEOUT-SHR'");
                strSQL.AppendLine("AND Active_YNFlag = 'Y'");
                strSQL.AppendLine("AND nd1.Verified_at IS NOT NULL");
                strSQL.AppendLine("AND Verified_By IS NOT NULL");
                strSQL.AppendLine("AND misc17 IS NOt NULL");
                strSQL.AppendLine("AND misc19 IS NOT NULL");
                strSQL.AppendLine("AND ND1.Asset_Code = ND.Asset_Code");
                strSQL.AppendLine(")");
                strSQL.AppendLine(") PLEDGEOUT ");
                strSQL.AppendLine("On PLEDGEIN.Note_Master_Id = PLEDGEOUT.Note_Master_Id");
                strSQL.AppendLine("Group by");
                strSQL.AppendLine("PLEDGEOUT.Customer_Name,PLEDGEIN.Customer_Id,PLEDGEIN.Portfolio,PLEDGEIN.Asset_Code");
                strSQL.AppendLine(",PLEDGEIN.LongName,PLEDGEIN.Sec_Group,PLEDGEIN.Start_Date,PLEDGEIN.Fixing_Date ");
                // The accessor runs the named stored procedure with arParam, and its DataTable is
                // returned as is. The return value is captured before finally runs, so clearing
                // the fields afterwards does not affect what the caller receives.
                return I_dbConn.GetDataTableFromStProc("USP_Get_ThirdPartyPledgeTransaction_Sim", arParam);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs on both success and exception. Each later call builds a new accessor and
                // StringBuilder, so nothing from this call is reused.
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the DataTable from the stored procedure USP_Get_Simulation for one customer,
        /// portfolio, user and entity. Exceptions are rethrown to the caller.
        /// </summary>
        internal DataTable DB_GetSimulationDeals(string Customer_ID, string PortFolio, string User, string Entity_ID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                DataTable dtFDData = new DataTable("dtFDData");
                // Calling ToString on Customer_ID throws NullReferenceException when it is null,
                // before any database work starts. The other arguments are passed unchanged. @Mode
                // is fixed to "REPORT" on every call, so callers cannot choose another mode
                // through this method.
                IDbDataParameter[] arParam = new IDbDataParameter[] {new SqlParameter("@CustomerID", Customer_ID.ToString())
                                                                    ,new SqlParameter("@Portfolio", PortFolio)
                                                                    ,new SqlParameter("@Entity_ID", Entity_ID)
                                                                    ,new SqlParameter("@User", User)
                                                                    ,new SqlParameter("@Mode", "REPORT")};


                strSQL.AppendLine("Select A.Portfolio ");
                strSQL.AppendLine(",Isnull(Case when (Coalesce(A.Sec_Group, '') = '' or Isnull(A.Sec_Group,'') ='') Then 	");
                strSQL.AppendLine("Case when (Coalesce(LRM.Code, '') = '' or Isnull(LRM.Code,'') ='')  Then ");
                strSQL.AppendLine("CGM.Security_Group_Code else LRM.Code End");
                strSQL.AppendLine("Else A.Sec_Group END,'') As Sec_Group");
                strSQL.AppendLine(",A.TransCode ");
                strSQL.AppendLine(",Isnull(A.StockCode,'') StockCode");
                strSQL.AppendLine(",Isnull(A.StockName,'') StockName");
                strSQL.AppendLine(",A.Quantity");
                strSQL.AppendLine(",A.Price");
                strSQL.AppendLine(",A.Ccy");
                strSQL.AppendLine(",A.AMT");
                strSQL.AppendLine(",A.Customer_ID");
                strSQL.AppendLine(",A.SettlementMode");
                strSQL.AppendLine(",A.char8,A.Acc_No");
                strSQL.AppendLine(",RS.RegSpotRate as Exch_Rate");
                strSQL.AppendLine(",RS.RegSpotRate * A.AMT as AMTSGD ");
                strSQL.AppendLine("from");
                strSQL.AppendLine("(");
                strSQL.AppendLine("SELECT CD.facility_type AS Portfolio");
                strSQL.AppendLine(",CASE ");
                strSQL.AppendLine(" WHEN CD.Exposure_code = 'CASH'");
                strSQL.AppendLine(" THEN CD.AccNo");
                strSQL.AppendLine("ELSE CSG.Security_group");
                strSQL.AppendLine(" END AS Sec_Group");
                strSQL.AppendLine("--,Misc15 AS TransCode");
                strSQL.AppendLine(",Case When CD.Exposure_code = 'STK' THEN ");
                strSQL.AppendLine(" Case When CD.Num1 >= 0.0 Then 'BUY' ELSE 'SELL' END ");
                strSQL.AppendLine(" WHEN CD.Exposure_code = 'CASH' Then Case When CD.Num1 >= 0.0 Then 'DEPOSIT' ELSE 'WITHDRAWAL' END ");
                strSQL.AppendLine(" End ");
                strSQL.AppendLine("  As TransCode");
                strSQL.AppendLine(",CD.ExpoRef StockCode ");
                strSQL.AppendLine(",AD.LongName StockName");
                strSQL.AppendLine(", CASE WHEN CD.Exposure_code = 'CASH'  THEN ''  ELSE Abs(CD.Num1) END as Quantity");
                strSQL.AppendLine(",Isnull(CD.Num10, round(CAST((CSM.Mid_Price1) AS DECIMAL(36, 6)), 6)) AS Price ");
                strSQL.AppendLine(",cd.Currency Ccy");
                strSQL.AppendLine(",Abs(Cd.ExpoAmt) AMT");
                strSQL.AppendLine(",CD.Customer_id");
                strSQL.AppendLine(",AD.SettlementMode");
                strSQL.AppendLine(" ,CD.char8 AS char8 ,CD.AccNo as Acc_no");
                strSQL.AppendLine("FROM  " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals CD WITH (NOLOCK)");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = CD.ExpoRef");
                strSQL.AppendLine(" AND CSG.Customer_ID = CD.Customer_ID and CSG.Active_YN='Y' and CSG.Verified_YN='Y'");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.AccNo collate Latin1_General_CI_AI");
                strSQL.AppendLine("AND SSI.CustomerId = CD.Customer_ID and SSI.SIRule = CD.Char7 collate Latin1_General_CI_AI and SSI.SICurrency = CD.Currency collate Latin1_General_CI_AI AND SSI.Facility_Description = CD.Facility_Type  collate Latin1_General_CI_AI and SSI.activationflag=1 ");
                strSQL.AppendLine("Left Outer Join   " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = CD.ExpoRef collate Latin1_General_CI_AI ");
                strSQL.AppendLine("Left Outer Join " + PELRORIO_DBN.Instance().DefinitionDBName + " ..AssetDef AD    WITH (NOLOCK) ON  AD.Code = CD.ExpoRef collate Latin1_General_CI_AI");
                strSQL.AppendLine("WHERE");
                strSQL.AppendLine("     CD.Customer_Id = @CustomerID ");
                strSQL.AppendLine(" AND CD.Exposure_code IN (");
                strSQL.AppendLine("   'EQC'");
                strSQL.AppendLine("   ,'STK'");
                strSQL.AppendLine("   ,'CASH'");
                strSQL.AppendLine("   )");
                strSQL.AppendLine(" AND (");
                strSQL.AppendLine("   CD.char10 = 'SIMULATION'");
                strSQL.AppendLine("   AND CD.Active_YN = 'Y'");
                strSQL.AppendLine("    )");
                strSQL.AppendLine(" AND CD.Inserted_By = @User ");
                strSQL.AppendLine(" AND SSI.SIRule IN (");
                strSQL.AppendLine("    'LN'");
                strSQL.AppendLine("    ,'MA'");
                strSQL.AppendLine("   ,'OD'");
                strSQL.AppendLine("   ) and CD.facility_type = @Portfolio");
                strSQL.AppendLine(" UNION all ");
                strSQL.AppendLine(" SELECT CD.char5 AS Portfolio ");
                strSQL.AppendLine(",CASE ");
                strSQL.AppendLine("WHEN CD.collateral_code = 'EQC'");
                strSQL.AppendLine("then CSG.Security_group 	");
                strSQL.AppendLine("END AS Sec_Group");
                strSQL.AppendLine(",CASE ");
                strSQL.AppendLine("WHEN CD.collateral_code = 'EQC'");
                strSQL.AppendLine("THEN CASE ");
                strSQL.AppendLine("WHEN CD.Num1 >= 0.0");
                strSQL.AppendLine("THEN 'TI'");
                strSQL.AppendLine("ELSE 'TO'");
                strSQL.AppendLine("End");
                strSQL.AppendLine("END AS TransCode");
                strSQL.AppendLine(",CD.ColRef StockCode");
                strSQL.AppendLine(",AD.LongName StockName");
                strSQL.AppendLine(", Abs(CD.Num1) AS Quantity");
                strSQL.AppendLine(",Isnull(CD.Num10, round(CAST((CSM.Mid_Price1) AS DECIMAL(36, 6)), 6)) AS Price ");
                strSQL.AppendLine(",cd.Currency Ccy");
                strSQL.AppendLine(",Abs(Cd.ColAmt) AMT");
                strSQL.AppendLine(",CD.Customer_id");
                strSQL.AppendLine(",AD.SettlementMode");
                strSQL.AppendLine(",CD.char8 AS char8 ,CD.AccNo as Acc_no");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals CD WITH (NOLOCK)");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = CD.colRef");
                strSQL.AppendLine("AND CSG.Customer_ID = CD.Customer_ID");
                strSQL.AppendLine("AND CSG.Active_YN = 'Y'");
                strSQL.AppendLine("AND CSG.Verified_YN = 'Y'");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SSI WITH (NOLOCK) ON SSI.AccountNo = CD.AccNo collate Latin1_General_CI_AI ");
                strSQL.AppendLine("AND SSI.CustomerId = CD.Customer_ID");
                strSQL.AppendLine("AND SSI.SIRule = CD.Char7 collate Latin1_General_CI_AI ");
                strSQL.AppendLine("AND SSI.SICurrency = CD.Currency collate Latin1_General_CI_AI ");
                strSQL.AppendLine("AND SSI.Facility_Description = CD.char5 collate Latin1_General_CI_AI and SSI.activationflag=1 ");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master CSM WITH (NOLOCK) ON CSM.SCS_Code = CD.colRef");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
                strSQL.AppendLine("WITH (NOLOCK) ON AD.Code = CD.colRef collate Latin1_General_CI_AI");
                strSQL.AppendLine("WHERE(CD.Customer_Id = @CustomerID )");
                strSQL.AppendLine("AND CD.Collateral_code IN (");
                strSQL.AppendLine("'EQC')");
                strSQL.AppendLine("AND (");
                strSQL.AppendLine("CD.char10 = 'SIMULATION'");
                strSQL.AppendLine("AND CD.Active_YN = 'Y'");
                strSQL.AppendLine(")");
                strSQL.AppendLine("AND CD.Inserted_By = @User");
                strSQL.AppendLine("AND SSI.SIRule IN ( 'LN'	,'MA','OD'	)");
                strSQL.AppendLine("AND CD.char5 = @Portfolio");
                strSQL.AppendLine("and cd.CollateralDesc like '%transfer%'");
                strSQL.AppendLine(") A");
                strSQL.AppendLine("	left outer Join " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRegulatory RS  WITH (NOLOCK) ON  RS.PairCode = A.Ccy + ' - SGD ' collate Latin1_General_CI_AI ");
                strSQL.AppendLine("Left Outer Join " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_master LRM with (nolock) ");
                strSQL.AppendLine("ON A.Customer_id = LRM.Cust_pool_Id");
                strSQL.AppendLine("and LRM.Security_level = 'SECURITYGROUP' and LRM.Customer_level = 'INDIVIDUAL' and LRM.ActiveYN='Y' and LRM.Verified_YN = 'Y' ");
                strSQL.AppendLine("and A.SettlementMode = LRM.Exchange collate Latin1_General_CI_AI ");
                strSQL.AppendLine("Left Outer Join ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CollateralDBName + "..Security_Group_Master CGM");
                strSQL.AppendLine("ON CGM.Exchange_Name = A.SettlementMode collate SQL_Latin1_General_CP1_CI_AS ");
                strSQL.AppendLine("and CGM.Default_YN = 'Y' and CGM.ActiveYN='Y' and CGM.Verified_YN='Y'");
                // The procedure runs with the five parameters above, and its result table goes
                // straight back to the caller.
                return I_dbConn.GetDataTableFromStProc("USP_Get_Simulation", arParam);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Returns the SCL counter that applies to an exposure amount. A client-level rule for this
        /// customer wins over a company-level rule, and 0 is returned when neither matches.
        /// </summary>
        internal int DB_Get_SCLCounter(string Customer_ID, string ExpoAmt)
        {
            float fltExpoAmt = 0.0f;
            try
            {
                // The amount text has its commas removed and is parsed as a float. Positive
                // exposures are treated as 0; zero or negative ones use their absolute value. For
                // example, "3,000" gives 3000, which is above 0, so 0 is used. "-1,250.50" gives
                // -1250.5, so 1250.5 is used. Text that isn't a number throws FormatException, and
                // null throws on Replace.
                if (float.Parse(ExpoAmt.Replace(",", "")) > 0)
                { fltExpoAmt = 0.0f; }
                else { fltExpoAmt = Math.Abs(float.Parse(ExpoAmt.Replace(",", ""))); }
                // This uses the collateral database accessor, because SCL_Master lives in the
                // collateral database named just below.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                strSQL = new StringBuilder();
                // @ExpoAmt is bound as a float value, not text, so the BETWEEN comparisons in the
                // query are numeric.
                IDbDataParameter[] arParam = new IDbDataParameter[] { new SqlParameter("@CustomerID", Customer_ID)
                                                                    , new SqlParameter("@ExpoAmt", fltExpoAmt) };
                // The outer query keeps one row out of up to three candidates. The ORDER BY on
                // Priority decides which candidate wins.
                strSQL.Append("SELECT TOP 1 Counters FROM (");
                // Priority 1 is the client-level rule. Counters is turned into 0 when the column
                // is null.
                strSQL.AppendLine("SELECT top 1 isnull(SCL.Counters,0) Counters ,1 AS Priority");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..SCL_Master SCL");
                strSQL.AppendLine("WHERE SCL.SCL_Level = 'Client'");
                // The client branch is limited to this customer. The company branch below has no
                // customer filter.
                strSQL.AppendLine("AND SCL.SCL_Customer_ID = @CustomerID");
                // BETWEEN includes both ends. With FromAmount 0 and ToAmount 1000, an amount of
                // exactly 1000 matches, and so does 0.
                strSQL.AppendLine("AND @ExpoAmt BETWEEN SCL.FromAmount AND SCL.ToAmount");
                // Only generic client rules count here: a StockCode that is null or empty.
                // Stock-specific rows are excluded.
                strSQL.AppendLine("AND isnull(SCL.StockCode,'') = ''");
                // Rows whose flags are null or not 'Y' are excluded, because isnull turns null
                // into an empty string before the comparison.
                strSQL.AppendLine("AND isnull(SCL.VerifiedYN,'')='Y' and isnull(SCL.ActiveYN,'')='Y'");
                strSQL.AppendLine("UNION ALL ");
                // Priority 2 is the company-level rule. It uses the same amount range and flag
                // checks but no customer or StockCode filter. If several rows match one level, TOP
                // 1 without ORDER BY leaves the choice of row to the server.
                strSQL.AppendLine("SELECT TOP 1 isnull(SCL.Counters,0) Counters ,2 AS Priority ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..SCL_Master SCL ");
                strSQL.AppendLine("WHERE SCL.SCL_Level = 'Company' ");
                strSQL.AppendLine("AND @ExpoAmt BETWEEN SCL.FromAmount   AND SCL.ToAmount ");
                strSQL.AppendLine("AND isnull(SCL.VerifiedYN,'')='Y' and isnull(SCL.ActiveYN,'')='Y' ");
                strSQL.AppendLine("UNION ALL ");
                // A constant row with Priority 3 ensures the outer query always has a row. When no
                // rule matches, the method returns 0 instead of an empty result.
                strSQL.AppendLine("SELECT 0 Counters  ,3 AS Priority ");
                strSQL.AppendLine(" ) A ");
                // Ascending priority puts the client rule first, then the company rule, then the
                // constant 0. For example, a customer with a matching client rule gets that rule's
                // counter even if a company rule also covers the amount.
                strSQL.AppendLine("ORDER BY Priority ASC");
                // The accessor runs the built SQL text with arParam and returns the single
                // Counters value as an int.
                return I_dbConn.ExecuteIntegerScalar(strSQL.ToString(), arParam);

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the SCL figure that the database function getSCL computes for a customer and an
        /// exposure amount, parsed as a float.
        /// </summary>
        internal float DB_Get_SCL(string Customer_ID, string ExpoAmt)
        {

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                strSQL = new StringBuilder();

                // ExpoAmt is sent as text, exactly as given, with commas and sign kept. This
                // differs from DB_Get_SCLCounter, which cleans and parses the amount first. Any
                // conversion to a number is left to the server.
                IDbDataParameter[] arParam = new IDbDataParameter[] { new SqlParameter("@CustomerID", Customer_ID)
                                                                 ,new SqlParameter("@ExpoAmt", ExpoAmt) };

                // The query calls the scalar function getSCL in the collateral database. Its third
                // argument is always an empty string.
                strSQL.Append("SELECT " + PELRORIO_DBN.Instance().CollateralDBName + " .dbo.getSCL(@CustomerID,@ExpoAmt,'')");

                // The scalar result is turned into text, with "0" passed to the accessor along
                // with the query.
                String SCLValue = I_dbConn.ExecuteScalar(strSQL.ToString(), arParam, "0").ToString();

                // float.Parse throws FormatException if the returned text is not a number, and the
                // exception reaches the caller through the catch block.
                return float.Parse(SCLValue);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Returns the Data_Value stored in Common_Data for the given Data_Type, as text and
        /// without parsing.
        /// </summary>
        internal string DB_Get_MarginCallType(string DataType)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                IDbDataParameter[] arParam = new IDbDataParameter[] { new SqlParameter("@DataType", DataType)
                                                                 };

                strSQL.AppendLine(" SELECT Data_Value ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) ");
                // Rows are selected by Data_Type alone. The query has no TOP or ORDER BY, so it
                // does not decide which row is used when several rows share a Data_Type.
                strSQL.AppendLine(" WHERE Data_Type =@DataType ");
                // The accessor receives "0" along with the query, and the scalar result is
                // returned as a string.
                string Data_Value = I_dbConn.ExecuteScalar(strSQL.ToString(), arParam,"0").ToString();
                return Data_Value;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the num2 column of limit_deals for a customer and facility description, parsed
        /// as a double.
        /// </summary>
        internal double DB_Get_Limit(string CustomerID, string FacDesc)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] arParam = new IDbDataParameter[] { new SqlParameter("@CustomerID", CustomerID)
                                                                    , new SqlParameter("@FacDesc", FacDesc)};

                strSQL.Append("select num2 from  " + PELRORIO_DBN.Instance().CollateralDBName + "..limit_deals " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where customer_id = @CustomerID");
                // Only verified and active limit rows are considered. DB_Get_Remark below does not
                // apply these two flags.
                strSQL.AppendLine(" And facDesc = @FacDesc AND verified_yn = 'Y' AND active_yn_flag = 'Y'  ");
                // "0.0" is passed to the accessor along with the query. The scalar is then turned
                // into text so it can be parsed.
                String SCLValue = I_dbConn.ExecuteScalar(strSQL.ToString(), arParam,"0.0").ToString();
                // double.Parse throws FormatException on non-numeric text, and the exception is
                // rethrown by the catch block.
                return double.Parse(SCLValue);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the char7 column of limit_deals for a customer and facility description, as
        /// text.
        /// </summary>
        internal string DB_Get_Remark(string CustomerID, string FacDesc)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] arParam = new IDbDataParameter[] { new SqlParameter("@CustomerID", CustomerID)
                                                                    , new SqlParameter("@FacDesc", FacDesc)};

                strSQL.Append("select char7 from  " + PELRORIO_DBN.Instance().CollateralDBName + "..limit_deals " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where customer_id = @CustomerID");
                // Unlike DB_Get_Limit, this filter has no verified or active flag checks. A row
                // may match here even when DB_Get_Limit would skip it.
                strSQL.AppendLine(" And facDesc = @FacDesc");
                // An empty string is passed to the accessor along with the query, and the scalar
                // result is returned as text without parsing.
                String SCLValue = I_dbConn.ExecuteScalar(strSQL.ToString(), arParam, "").ToString();
                return SCLValue;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion
    }
}
