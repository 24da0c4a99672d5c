/*
 * Reads and writes what-if collateral data for the simulator: netted pledged share quantities,
 * lending ratios, pledge-in and deposit collateral rows, FD account numbers, exchange rates and
 * exchange lists, plus inserting new collateral rows marked 'SIMULATION'. Every method reassigns
 * the shared strSQL and I_dbConn fields of the partial class. Get_collateralID and
 * Get_ExchangeRate open no accessor of their own, so they run on whatever I_dbConn holds.
 * Save_FDAndOtherCollateral therefore opens a transactional accessor, restores it after
 * Get_FDAccNo replaces it, and runs the lookups and the insert on it. The readers find saved rows
 * by filtering on Char10 = 'SIMULATION', customer, portfolio (Char5) and user.
 */
using System;
using System.Text;
using System.ServiceModel;
using PelroRio.NDLib.ErrHandler;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using System.Linq;

namespace PelroRio.Services.WhatIfSimulator
{
    public partial class DB_WhatIiSimulator
    {
        #region GetMaxQty
        /// <summary>
        /// Returns the absolute pledged share quantity for one customer, portfolio, stock and
        /// transaction code. It adds booked Note_Deals rows to this entity's active simulated
        /// Collateral_Deals rows of collateral code 'EQC'. For example, booked rows of 30 and 20
        /// under 'PLEDGEOUT-SHR' net to -50, giving 50; a simulated row of 10 adds 10, so 60 is
        /// returned.
        /// </summary>
        public double Get_PledgeOutShares(string CustomerID, string TransCode, string Portfolio, string shareCode, string Entity_ID)
        {
           // Stays 0.0 until the scalar is converted, so the catch returns 0.0 when the query or
           // the conversion throws.
           double Qty = 0.0;
            try
            {
                strSQL = new StringBuilder(" ");
                // The accessor is opened on the common database, but every table name below is
                // qualified with its own database name, so the query can read across the common,
                // rates, collateral, DCD and definition databases.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prm = new IDbDataParameter[5];
                // Null arguments become empty strings, so a null filter matches only rows whose
                // column is an empty string rather than throwing.
                prm[0] = new SqlParameter("@CustomerID", CustomerID ?? "");
                prm[1] = new SqlParameter("@TransCode", TransCode ?? "");
                prm[2] = new SqlParameter("@Portfolio", Portfolio ?? "");
                prm[3] = new SqlParameter("@shareCode", shareCode ?? "");
                prm[4] = new SqlParameter("@Entity_ID", Entity_ID ?? "");
                // The outer select adds the one or more rows of both branches. isnull turns an
                // empty union into 0 instead of NULL.
                strSQL.AppendLine("Select isnull(sum(T.Qty),0) Qty from (");
                strSQL.AppendLine("Select ");
                // The CASE gives a sign to pledge-in and pledge-out share codes and their
                // releases. Any other code counts as positive. abs then makes the branch total
                // positive whatever sign the matched rows carried.
                strSQL.AppendLine(" abs(sum(CASE ");
                strSQL.AppendLine("WHEN Upper(ND.Misc15) IN (");
                strSQL.AppendLine(" 'PLEDGEIN-SHR'");
                strSQL.AppendLine("\t\t,'PLEDGEOUT-SHRREL'");
                strSQL.AppendLine("\t\t)");
                strSQL.AppendLine("\tTHEN (ND.No_Of_Shares)");
                strSQL.AppendLine("WHEN Upper(ND.Misc15) IN (");
                strSQL.AppendLine(" 'PLEDGEOUT-SHR'");
                strSQL.AppendLine("\t\t,'PLEDGEIN-SHRREL'");
                strSQL.AppendLine("\t\t)");
                strSQL.AppendLine("\tTHEN ((-1) * ND.No_Of_Shares)");
                strSQL.AppendLine("ELSE (ND.No_Of_Shares)");
                strSQL.AppendLine("END))Qty");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH (NOLOCK)");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_ByFacility CEHDH WITH (NOLOCK) ON ND.Customer_ID = CEHDH.CEHDF_Customer_ID");
                strSQL.AppendLine("AND ND.Asset_Code = CEHDH.CEHDF_Stock_Code");
                strSQL.AppendLine("AND CEHDH.CEHDF_Facility_Code = ND.Customer_FD_No");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs WITH (NOLOCK) ON RS.currencyPairMnemonic = ND.Note_Ccy + ' - SGD '");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = ND.Asset_Code");
                strSQL.AppendLine("AND CSG.Customer_ID = ND.Customer_ID");
                strSQL.AppendLine("AND CSG.Active_YN = 'Y'");
                strSQL.AppendLine("AND CSG.Verified_YN = 'Y'");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..ssidefinition SSI WITH (NOLOCK) ON SSI.CustomerId = ND.Customer_ID");
                strSQL.AppendLine("AND SSI.AccountNo = ND.Customer_Cash_AC_Number");
                strSQL.AppendLine("AND SSI.Facility_Description = ND.Customer_FD_No");
                strSQL.AppendLine("AND SSI.Facility_Type NOT IN ( 'CUS','BND')");
                strSQL.AppendLine("AND SSI.activationflag = 1");
                // The comma-joined tables are inner joins through the WHERE clause: a deal counts
                // only when its asset has a verified, active security master row, an AssetDef row,
                // and a verified, active Limit_Deals facility for the same customer and portfolio.
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().CollateralDBName + "..COLL_Security_Master CSM  With (NOLOCK)");
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD With (NOLOCK)");
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().CollateralDBName + "..Limit_Deals LD With (NOLOCK)");
                strSQL.AppendLine(" WHERE(CSM.SCS_Code = ND.Asset_Code)");
                strSQL.AppendLine("AND AD.Code = ND.Asset_Code");
                strSQL.AppendLine("AND ND.Customer_Id = @CustomerID");
                strSQL.AppendLine("AND ND.Misc15 = @TransCode");
                strSQL.AppendLine("AND ND.Deleted_At IS NULL");
                // Deleted deals and deals with filled status CANCEL are left out. isnull lets a
                // NULL status pass this test.
                strSQL.AppendLine("AND Upper(isnull(ND.Filled_Status, '')) <> 'CANCEL'");
                strSQL.AppendLine("AND LD.Customer_ID = nd.Customer_ID");
                strSQL.AppendLine("AND LD.FacDesc = ND.Customer_FD_NO");
                strSQL.AppendLine("AND LD.Verified_YN = 'Y'");
                strSQL.AppendLine("AND LD.Active_YN_Flag = 'Y'");
                strSQL.AppendLine("AND LD.ld_facility_code NOT IN ('CUS','BND') ");
                strSQL.AppendLine("AND CSM.Verified_YN = 'Y'");
                strSQL.AppendLine("AND csm.Active_Sec = 'Y'");
                strSQL.AppendLine("AND ND.Customer_FD_NO = @Portfolio");
                strSQL.AppendLine("AND ND.Asset_Code = @shareCode");
                // The customer is fixed by the WHERE clause, so this branch yields at most one
                // row.
                strSQL.AppendLine("group by ND.Customer_Id");
                strSQL.AppendLine("UNION ALL");
                // The second branch reads simulated deals from Collateral_Deals. Char5 holds the
                // portfolio, ColRef the stock, CollateralDesc the transaction code, and num1 the
                // quantity.
                strSQL.AppendLine("Select ");
                strSQL.AppendLine(" abs(sum(CD.num1)) Qty");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals CD WITH (NOLOCK)");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_ByFacility CEHDH WITH (NOLOCK) ON CD.Customer_ID = CEHDH.CEHDF_Customer_ID");
                strSQL.AppendLine("AND CD.Colref = CEHDH.CEHDF_Stock_Code");
                strSQL.AppendLine("AND CEHDH.CEHDF_Facility_Code = CD.Char5");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = CD.ColRef");
                strSQL.AppendLine("AND CSG.Customer_ID = CD.Customer_ID");
                strSQL.AppendLine("AND CSG.Active_YN = 'Y'");
                strSQL.AppendLine("AND CSG.Verified_YN = 'Y'");
                strSQL.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..ssidefinition SSI WITH (NOLOCK) ON SSI.CustomerId = CD.Customer_ID");
                strSQL.AppendLine("AND SSI.AccountNo = CD.AccNo");
                strSQL.AppendLine("AND SSI.Facility_Description = CD.Char5");
                strSQL.AppendLine("AND SSI.Facility_Type NOT IN ( 'CUS','BND')");
                strSQL.AppendLine("AND SSI.activationflag = 1");
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().CollateralDBName + "..COLL_Security_Master CSM");
                strSQL.AppendLine(" With (NOLOCK)");
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD  With (NOLOCK)");
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().CollateralDBName + "..Limit_Deals LD  With (NOLOCK)");
                strSQL.AppendLine("WHERE(CSM.SCS_Code = CD.ColRef)");
                strSQL.AppendLine("AND AD.Code = CD.ColRef");
                strSQL.AppendLine("AND LD.Customer_ID = CD.Customer_ID");
                strSQL.AppendLine("AND LD.FacDesc = CD.Char5");
                strSQL.AppendLine("AND LD.Active_YN_Flag = 'Y'");
                strSQL.AppendLine("AND LD.Verified_YN = 'Y'");
                strSQL.AppendLine("AND LD.ld_facility_code NOT IN ('CUS','BND')");
                strSQL.AppendLine("AND csm.verified_YN = 'Y'");
                strSQL.AppendLine("AND csm.Active_Sec = 'Y'");
                strSQL.AppendLine("AND (");
                // Only verified, active simulation rows last updated by the given entity are
                // counted, so one entity's what-if rows never raise another entity's total.
                strSQL.AppendLine("\tcd.Active_yn = 'y'");
                strSQL.AppendLine("\tAND CD.char10 IN ('SIMULATION')");
                strSQL.AppendLine("\tAND CD.Verified_YN = 'Y'");
                strSQL.AppendLine("\tAND cd.updated_by = @Entity_ID");
                strSQL.AppendLine("\t)");
                strSQL.AppendLine("AND CD.Char5 = @Portfolio");
                strSQL.AppendLine("AND CD.Customer_id = @CustomerID");
                strSQL.AppendLine("AND CD.Colref = @shareCode");
                strSQL.AppendLine("AND Collateral_Code IN ('EQC')");
                strSQL.AppendLine("AND CD.CollateralDesc  = @TransCode");
                // The long GROUP BY can split the matching rows into several groups. The outer sum
                // adds their absolute values back together.
                strSQL.AppendLine("GROUP BY cd.Customer_id");
                strSQL.AppendLine("\t,cd.colref");
                strSQL.AppendLine("\t,cd.Char5");
                strSQL.AppendLine("\t,cd.currency");
                strSQL.AppendLine("\t,CSG.Security_group");
                strSQL.AppendLine("\t,AD.SettlementMode");
                strSQL.AppendLine("\t,AD.LotSize");
                strSQL.AppendLine("\t,CEHDH.CEHDF_Available_Qty");
                strSQL.AppendLine("\t,CEHDH.CEHDF_Pending_receive_Qty");
                strSQL.AppendLine("\t,CEHDH.CEHDF_Pending_pay_Qty");
                strSQL.AppendLine("\t,CEHDH.CEHDF_Pledgedin_Qty");
                strSQL.AppendLine(") T");
                // "0.0" is passed to the accessor as the default text, and the result is parsed as
                // a double.
                Qty = Convert.ToDouble(I_dbConn.ExecuteStringScalar(strSQL.ToString(), prm, "0.0"));
                return Qty;
            }
            catch (Exception ex)
            {
                return Qty;
            }
        }
        #endregion

        #region Get MOF
        /// <summary>
        /// Returns the initial lending ratio for a collateral code in a currency. The customer's
        /// own verified, active row is preferred, and the SYSTEM default row is used when the
        /// customer has none. Any exception gives 0.0.
        /// </summary>
        public double Get_MOF(string customerID,string ccy,string collateralCode)
        {
            try
            {
                strSQL = new StringBuilder(" ");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                IDbDataParameter[] prm = new IDbDataParameter[3];
                prm[0] = new SqlParameter("@customerID", customerID ?? "");
                prm[1] = new SqlParameter("@ccy", ccy ?? "");
                prm[2] = new SqlParameter("@collateralCode", collateralCode ?? "");
                strSQL.AppendLine("select initial, 1 as pri from " + PELRORIO_DBN.Instance().CollateralDBName +"..Lending_Ratio_Master ");
                strSQL.AppendLine("WHERE Customer_Level = 'INDIVIDUAL'");
                strSQL.AppendLine("AND Security_Level = 'COLLATERAL'");
                strSQL.AppendLine("AND ActiveYN = 'Y'");
                strSQL.AppendLine("AND Verified_YN = 'Y'");
                strSQL.AppendLine(" and Cust_pool_ID = @customerID");
                strSQL.AppendLine(" and Code = @collateralCode");
                strSQL.AppendLine(" and Currency  = @ccy");
                // The union joins the customer's individual ratio with the SYSTEM default ratio.
                // The pri column orders the customer's own ratio before the default one.
                strSQL.AppendLine(" union ");
                // The two branches always differ in pri, so the union keeps both rows. For
                // example, a customer row of 0.6 and a default of 0.5 give rows (0.6, 1) and (0.5,
                // 2), and the scalar read takes 0.6.
                strSQL.AppendLine("select initial, 2 as pri from " + PELRORIO_DBN.Instance().CollateralDBName + "..Lending_Ratio_Master ");
                strSQL.AppendLine("WHERE Customer_Level = 'DEFAULT'");
                strSQL.AppendLine("AND Security_Level = 'COLLATERAL'");
                strSQL.AppendLine("AND Customer_Pool_name = 'SYSTEM'");
                strSQL.AppendLine("AND ActiveYN = 'Y'");
                strSQL.AppendLine("AND Verified_YN = 'Y'");
                strSQL.AppendLine(" and Currency  = @ccy");
                strSQL.AppendLine(" and Code = @collateralCode");
                // This ordering is what makes the scalar read take the customer ratio. Without it
                // the default row could come first.
                strSQL.AppendLine(" order by pri");

                return Convert.ToDouble(I_dbConn.ExecuteStringScalar(strSQL.ToString(), prm, "0.0"));
            }
            catch (Exception ex)
            {
                return 0.0;
            }
        }
        #endregion
        #region Get PledgeIn Deals
        /// <summary>
        /// Returns active simulated 'PLEDGEIN-SHR' rows for a stock whose Char8 id also appears on
        /// a simulated 'PLEDGEOUT-SHR' row of the same customer, portfolio and stock made by this
        /// entity. The pairing therefore runs through a shared Char8 value.
        /// </summary>
        public DataTable Get_PledgeInDeals(string customerID, string portfolio, string stockCode, string Entity_ID)
        {
            try
            {
                DataTable returnTable = new DataTable();
                strSQL = new StringBuilder(" ");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                IDbDataParameter[] prm = new IDbDataParameter[4];
                prm[0] = new SqlParameter("@customerID", customerID ?? "");
                prm[1] = new SqlParameter("@portfolio", portfolio ?? "");
                prm[2] = new SqlParameter("@stockCode", stockCode ?? "");
                prm[3] = new SqlParameter("@Entity_ID", Entity_ID ?? "");
                // Name joins customer id, stock and amount for display, for example 1001, ABC and
                // 500 become "1001:ABC:500 Qty". Char8 is exposed as ID, which
                // Save_FDAndOtherCollateral fills with the simulation id.
                strSQL.AppendLine("select convert(varchar,customer_id) + ':' + colref + ':' + convert(varchar,Colamt) + ' Qty' as Name ,char8 as ID,customer_id ,abs(colAmt),currency,ColRef,CollateralDesc,char4,ExchRate,num2,char5,colamt,Char7,AccNo from " + PELRORIO_DBN.Instance().CollateralDBName + " ..Collateral_Deals");
                // The outer filter on customer and portfolio comes only through the Char8
                // subquery. The pledge-in row itself is matched by stock, description, simulation
                // flag and active flag.
                strSQL.AppendLine("where CollateralDesc = 'PLEDGEIN-SHR' and Char10 = 'SIMULATION' and active_yn = 'Y' and colref = @stockCode and Char8 IN ");
                strSQL.AppendLine("( select Char8 from " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals  where Customer_ID = @customerID and Char5 = @portfolio");
                // In SQL, AND binds tighter than OR. The entity test is bracketed, so the
                // pledge-out row may match on either updated_by or Inserted_By.
                strSQL.AppendLine("and CollateralDesc = 'PLEDGEOUT-SHR' and Char10 = 'SIMULATION' and ColRef = @stockCode AND (updated_by = @Entity_ID or Inserted_By = @Entity_ID))");
                return returnTable = I_dbConn.GetDataTable(strSQL.ToString(), prm);
            }
            catch (Exception ex)
            {
                // A rollback is requested on the accessor before the exception is rethrown to the
                // caller.
                I_dbConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                // Clearing the shared fields means any later method must set I_dbConn again before
                // using it.
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region Get_CollID
        /// <summary>
        /// Lists this user's active, verified, simulated deposit rows (Char2 'DEP-COLL') of one
        /// collateral type for a customer and portfolio. It leaves out any deposit that a simulated
        /// withdrawal refers back to.
        /// </summary>
        public DataTable Get_CollID(string customerID, string coltype, string portfolio, string User)
        {
            try
            {
                strSQL = new StringBuilder(" ");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                IDbDataParameter[] llParms = new IDbDataParameter[4];
                // These parameters are not null-coalesced. A null coltype throws at ToUpper, and
                // the catch returns null rather than an empty table.
                llParms[0] = new SqlParameter("@CustomerID", customerID);
                llParms[1] = new SqlParameter("@Portfolio", portfolio);
                llParms[2] = new SqlParameter("@coltype", coltype);
                llParms[3] = new SqlParameter("@User", User);
                strSQL.AppendLine("select char8 as ID,colAmt,currency,ColRef,CollateralDesc,char4,ExchRate,num2 from " + PELRORIO_DBN.Instance().CollateralDBName + "..collateral_deals " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("where char2 = 'DEP-COLL' ");

                // Known type names become fixed collateral-code filters. INS matches both 'INS'
                // and 'IN', the second being the code Save_FDAndOtherCollateral writes for INS.
                // Any other value, such as FD or CASH, is compared through the @coltype parameter
                // as given.
                if (coltype.ToUpper() == "PROP")
                {
                    strSQL.AppendLine("and collateral_code='PROP'");
                }
                else if (coltype.ToUpper() == "INS")
                {
                    strSQL.AppendLine("and collateral_code in ('INS','IN')");
                }
                else if (coltype.ToUpper() == "DCI")
                {
                    strSQL.AppendLine("and collateral_code='DCI'");
                }
                else if (coltype.ToUpper() == "BND")
                {
                    strSQL.AppendLine("and collateral_code='BND'");
                }
                else if (coltype.ToUpper() == "OTHER")
                {
                    strSQL.AppendLine("and collateral_code='OTHER'");
                }
                else
                {
                    strSQL.AppendLine("and collateral_code=@coltype ");
                }
                strSQL.AppendLine("AND updated_by = @User ");
                strSQL.AppendLine("AND Char5 = @Portfolio ");
                // A 'WDR-COLL' simulation row stores in Char9 the Char8 id of the deposit it
                // withdraws. Any deposit whose id is found there is hidden, so withdrawn deposits
                // drop out of the list.
                strSQL.AppendLine("and Char8 not in (select Char9 from " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals where Char2 = 'WDR-COLL' and char10='SIMULATION' and Customer_ID = @CustomerID )");
                strSQL.AppendLine("and char10='SIMULATION' and Customer_ID =@CustomerID AND updated_by = @User and Active_YN = 'Y' and Verified_YN = 'Y' ");
                return I_dbConn.GetDataTable(strSQL.ToString(), llParms);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion
        #region Save_FDAndOtherCollateral

        /// <summary>
        /// Inserts one simulated collateral row inside its own transaction and commits it when the
        /// insert succeeds. It returns false and rolls back when the insert reports failure or any
        /// step throws. PledgeOutTransCode 'DEP-COLL' (any case) stores positive amounts; any other
        /// code stores them negated.
        /// </summary>
        public bool Save_FDAndOtherCollateral(DC_CollateralDeals structTpp, string Entity_ID, string PledgeOutTransCode)
        {
            bool retval = false;
            try
            {
                strSQL = new StringBuilder(" ");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                // The transaction is opened on this accessor. The id, exchange-rate and
                // collateral-id lookups below must run on it too.
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                double transactionEventId = GetNextSimulation_Id(Entity_ID);
                // Get_FDAccNo replaces I_dbConn with a fresh DCD accessor. Keeping txConn and
                // restoring it puts the later lookups, the insert and the commit back on the
                // transactional accessor.
                var txConn = I_dbConn;
                string FDAccNo = Get_FDAccNo(structTpp.char5.ToString(), structTpp.Currency, structTpp.Customer_ID.ToString());
                I_dbConn = txConn;
                double ExchangeRate = Get_ExchangeRate(structTpp.Currency);
                // Get_collateralID and Get_ExchangeRate use the restored I_dbConn. An exception
                // from either one reaches the catch and rolls back.
                string colltype = Get_collateralID(structTpp.ColType.ToString().ToUpper());
                strSQL = new StringBuilder(" ");
                // The VALUES list below is positional. Each appended line must stay in the same
                // order as this column list, or values land in the wrong columns.
                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals " + DB_Com_Methods.WRLC());
                strSQL.AppendLine(" ( ");
                strSQL.AppendLine(" CD_CM_ID,Collateral_Code ");
                strSQL.AppendLine(" ,ColType ");
                strSQL.AppendLine(" ,ColRef ");
                strSQL.AppendLine(" ,AccNo ");
                strSQL.AppendLine(" ,Currency ");
                strSQL.AppendLine(" ,num1 ");
                strSQL.AppendLine(" ,ColAmt ");
                strSQL.AppendLine(" ,CollateralDesc ");
                strSQL.AppendLine(" ,Date1 ");
                strSQL.AppendLine(" ,Date2 ");
                strSQL.AppendLine(" ,char5 ");
                strSQL.AppendLine(" ,char10 ");
                strSQL.AppendLine(" ,Inserted_At ");
                strSQL.AppendLine(" ,Inserted_By ");
                strSQL.AppendLine(" ,Updated_At ");
                strSQL.AppendLine(" ,Updated_By ");
                strSQL.AppendLine(" ,LiquidYN ");
                strSQL.AppendLine(" ,Active_YN ");
                strSQL.AppendLine(" ,Draft_YN ");
                strSQL.AppendLine(" ,Customer_ID ");
                strSQL.AppendLine(" ,SysCode ");
                strSQL.AppendLine(" ,Verified_YN ");
                strSQL.AppendLine(" ,Char8 ");
                strSQL.AppendLine(" ,Char7 ");
                strSQL.AppendLine(",Num10");
                strSQL.AppendLine(",Num2");
                strSQL.AppendLine(",Char2");
                strSQL.AppendLine(",Char9");
                strSQL.AppendLine(",ExchRate");
                strSQL.AppendLine(",char4");
                strSQL.AppendLine(" ) VALUES (");
                // The first value is the CM_ID lookup result and goes into CD_CM_ID. The two
                // identical chains that follow fill Collateral_Code and then ColType.
                strSQL.AppendLine("'" + EscapeSqlText(colltype) + "'");
                // ColType must be one of these seven codes. Any other value appends nothing to
                // either chain, leaving the VALUES list two items shorter than the column list.
                // INS is stored as 'IN'.
                if (structTpp.ColType.ToString().ToUpper() == "FD")
                {
                    strSQL.AppendLine(",'FD'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "BND")
                {
                    strSQL.AppendLine(",'BND'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "PROP")
                {
                    strSQL.AppendLine(",'PROP'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "DCI")
                {
                    strSQL.AppendLine(",'DCI'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "CASH")
                {
                    strSQL.AppendLine(",'CASH'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "INS")
                {
                    strSQL.AppendLine(",'IN'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "OTHER")
                {
                    strSQL.AppendLine(",'OTHER'");
                }
                if (structTpp.ColType.ToString().ToUpper() == "FD")
                {
                    strSQL.AppendLine(",'FD'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "BND")
                {
                    strSQL.AppendLine(",'BND'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "PROP")
                {
                    strSQL.AppendLine(",'PROP'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "DCI")
                {
                    strSQL.AppendLine(",'DCI'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "CASH")
                {
                    strSQL.AppendLine(",'CASH'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "INS")
                {
                    strSQL.AppendLine(",'IN'");
                }
                else if (structTpp.ColType.ToString().ToUpper() == "OTHER")
                {
                    strSQL.AppendLine(",'OTHER'");
                }
                strSQL.AppendLine(" ,''");
                strSQL.AppendLine(",'" + EscapeSqlText(FDAccNo) + "'");
                strSQL.AppendLine(" ,'" + EscapeSqlText(structTpp.Currency.ToString().Trim()) + "'");
                // The sign of num1 and ColAmt comes from the transaction code. For example, Num1
                // 500 is written as 500 for 'DEP-COLL' and as -500 for any other code, so
                // withdrawals net against deposits.
                if (PledgeOutTransCode.ToUpper() == "DEP-COLL")
                {
                    strSQL.AppendLine(" ," + Convert.ToString(structTpp.Num1));
                }
                else
                {
                    strSQL.AppendLine(" ,-" + Convert.ToString(structTpp.Num1));
                }
                if (PledgeOutTransCode.ToUpper() == "DEP-COLL")
                {
                    strSQL.AppendLine(" ," + Convert.ToString(structTpp.ColAmt));
                }
                else 
                {
                    strSQL.AppendLine(" ,-" + Convert.ToString(structTpp.ColAmt));
                }
                strSQL.AppendLine(" ,''");
                // Date1 and Date2 take the server time. Char5 carries the portfolio, and Char10
                // 'SIMULATION' is the flag the reader queries filter on.
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" ,'" + EscapeSqlText(structTpp.char5.ToString().Trim()) + "'");
                strSQL.AppendLine(" , 'SIMULATION'");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" , '" + EscapeSqlText(structTpp.Inserted_By) + "'");
                strSQL.AppendLine(" , GETDATE()");
                // Updated_By is also set from Inserted_By. Readers such as Get_CollID filter on
                // updated_by, so the row is found under the inserting user.
                strSQL.AppendLine(" , '" + EscapeSqlText(structTpp.Inserted_By) + "'");
                strSQL.AppendLine(" , 'Y'");
                strSQL.AppendLine(" , 'Y'");
                strSQL.AppendLine(" , 'Y'");
                strSQL.AppendLine("," + structTpp.Customer_ID.ToString());
                strSQL.AppendLine(",'DCS'");
                strSQL.AppendLine(" ,'Y' ");
                // The simulation id becomes Char8, the row's ID that Get_CollID and
                // Get_PledgeInDeals return. Withdrawals refer back to it through Char9.
                strSQL.AppendLine(" ," + transactionEventId.ToString());
                strSQL.AppendLine(",NULL");
                strSQL.AppendLine(",''");
                // Num2 and the numeric amounts above are concatenated unquoted, so they must
                // format as SQL numerals.
                strSQL.AppendLine("," + structTpp.Num2 + "");
                strSQL.AppendLine(",'" + EscapeSqlText(structTpp.Char2) + "'");
                strSQL.AppendLine(",'" + EscapeSqlText(structTpp.Char9) + "'");
                strSQL.AppendLine(",'" + ExchangeRate.ToString() + "'");
                strSQL.AppendLine(",'" + EscapeSqlText(structTpp.Char4) + "'");
                strSQL.AppendLine(")");
                if (I_dbConn.ExecuteSQL(strSQL.ToString()))
                {
                    retval = true;
                }
                else
                {
                    retval = false;
                }
                // A failed insert is rolled back here. The commit is reached only when ExecuteSQL
                // reports success.
                if (retval == false)
                {
                    I_dbConn.RollBackTransaction(true);
                }
                else
                {
                    // Only commit from function which has BeginTransaction()
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                return retval;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a lookup, rolls back and returns false,
                // because retval is still false or was just set false.
                I_dbConn.RollBackTransaction(true);
                return retval;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted SQL literal, for example
        /// a'b becomes a''b. A null value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Looks up CM_ID in COLLATERAL_MASTER for a collateral code, using whatever accessor
        /// I_dbConn currently holds. It returns an empty string when the lookup throws; "" is also
        /// passed as the accessor default.
        /// </summary>
        public string Get_collateralID(string collVal)
        {
            try
            {

                strSQL = new StringBuilder();
                IDbDataParameter[] prm = new IDbDataParameter[1];
                prm[0] = new SqlParameter("@collVal", collVal);
                strSQL.AppendLine("Select CM_ID from " + PELRORIO_DBN.Instance().CollateralDBName + "..COLLATERAL_MASTER " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where Collateral_Code = @collVal  ");
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), prm, "");
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        #endregion

        #region Get_Exchange Rate
        /// <summary>
        /// Returns the rate from the currency to SGD by calling a function in the rates database.
        /// There is no try block, so errors reach the caller, and the current I_dbConn must already
        /// be set. "0.0000" is passed as the default text before parsing.
        /// </summary>
        public double Get_ExchangeRate(string currency)
        {
            strSQL = new StringBuilder();
            IDbDataParameter[] prm = new IDbDataParameter[1];
            prm[0] = new SqlParameter("@currency", currency ?? "");
            strSQL.AppendLine("select " + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(@currency,'SGD')");

            return Convert.ToDouble(I_dbConn.ExecuteStringScalar(strSQL.ToString(), prm, "0.0000"));
        }
        #endregion

        #region Get_FDAccNumber
        /// <summary>
        /// Retrives fd account number for selected portfolio and currency.
        /// </summary>
        /// <param name="portfolio"></param>
        /// <param name="currency"></param>
        /// <returns></returns>
        public string Get_FDAccNo(string portfolio, string currency, string customerid)
        {
            try
            {
                strSQL = new StringBuilder(" ");
                // This replaces the shared I_dbConn with a fresh DCD accessor, so callers that
                // were holding another accessor must restore it afterwards.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                string AccNo = "";
                IDbDataParameter[] prm = new IDbDataParameter[3];
                prm[0] = new SqlParameter("@portfolio", portfolio);
                prm[1] = new SqlParameter("@currency", currency);
                prm[2] = new SqlParameter("@customerid", customerid);
                strSQL.AppendLine("Select AccountNo from " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where facility_description = @portfolio and SICurrency = @currency and customerid = @customerid ");
                AccNo = I_dbConn.ExecuteStringScalar(strSQL.ToString(), prm, "");
                if (AccNo == "")
                {
                    strSQL = new StringBuilder();
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    IDbDataParameter[] prm1 = new IDbDataParameter[2];
                    prm1[0] = new SqlParameter("@portfolio", portfolio);
                    prm1[1] = new SqlParameter("@customerid", customerid);
                    strSQL.AppendLine("Select AccountNo from " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" where facility_description = @portfolio and SICurrency = 'SGD' and customerid = @customerid ");
                    AccNo = I_dbConn.ExecuteStringScalar(strSQL.ToString(), prm1, "");
                }
                return AccNo;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion
        #region Get_FDExposure

        /// <summary>
        /// Runs the stored procedure USP_GetFDandOtherCollateral_Sim for a customer, entity and
        /// user and returns its result table. When it throws, the exception is passed to
        /// Core_Exception.ShowException and the empty table is returned.
        /// </summary>
        public DataTable Get_FDExposure_Data(string CustomerID, string Entity_ID, string User)
        {
            IDbDataParameter[] prm = new IDbDataParameter[3];
            DataTable dt = new DataTable();
            try
            {
                strSQL = new StringBuilder(" ");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The procedure takes four parameters, so the three-slot array made above is
                // replaced. The fourth is an integer output parameter named @O_errOut.
                prm = new IDbDataParameter[4];
                prm[0] = new SqlParameter("@Customer_ID", CustomerID);
                prm[1] = new SqlParameter("@User", User);
                prm[2] = new SqlParameter("@Entity_ID", Entity_ID.ToString());
                prm[3] = new SqlParameter("@O_errOut", SqlDbType.Int, 10);
                prm[3].Direction = ParameterDirection.Output;
                dt = I_dbConn.GetDataTableFromStProc("USP_GetFDandOtherCollateral_Sim", prm);
                return dt;
            }
            #region -  Catch  -
            catch (Exception exContext)
            {
                strSQL = null;
                Core_Exception.ShowException(exContext, null);
                return dt;
            }
            #endregion  // Catch
        }
        #endregion
        #region Get_Exchange
        /// <summary>
        /// Returns exchange data from Note_Exchange. In 'COLLATERAL' mode (any case) it returns
        /// distinct non-blank currencies sorted by currency; any other mode returns exchange name
        /// and currency sorted by exchange name.
        /// </summary>
        public DataTable Get_Exchange(string DealMode, string Entity_ID)
        {
            // This runs before the try, so a null DealMode throws to the caller. A query exception
            // inside the try returns the empty table.
            string mode = DealMode.ToString().ToUpper();
            DataTable dt = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The same mode test picks both the select list and the matching WHERE and ORDER
                // BY clause, so the two halves of the query must change together.
                if (mode == "COLLATERAL")
                {
                    strSQL.AppendLine("SELECT distinct CCY FROM ");
                }
                else
                {
                    strSQL.AppendLine("SELECT Exchange_Name,CCY FROM ");
                }
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange " + DB_Com_Methods.WNLC());
                if (mode == "COLLATERAL")
                {
                    strSQL.AppendLine(" Where CCY <> '' order by CCY");
                }
                else
                {
                    strSQL.AppendLine("  order by Exchange_name");
                }
                dt = I_dbConn.GetDataTable(strSQL.ToString());
                return dt;
            }
            catch (Exception ex)
            {
                return dt;
            }
        }
        #endregion
    }
}
