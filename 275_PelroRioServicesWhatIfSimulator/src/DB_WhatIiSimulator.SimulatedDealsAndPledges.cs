/*
 * Stores and removes what-if simulation collateral rows in the collateral database, and reads back
 * pledged holdings for a customer and facility. Save_ThirdPartyPledge draws a new simulation
 * number from GetNextSimulation_Id. It then writes a pledge-out row and a matching pledge-in row
 * to Collateral_Deals, both marked 'SIMULATION' and carrying that number in Char8, and commits
 * only if both batches succeed. DB_Delete_Simulated_Deals removes simulation rows by Char8 and
 * inserting user from Exposure_Deals and Collateral_Deals, while Get_PledgedHolding sums active,
 * verified simulation pledge rows last updated by the given user. The methods share the class
 * fields I_dbConn and strSQL, so calls on one instance must not overlap.
 */
using PelroRio.NDLib.ErrHandler;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Data.SqlTypes;

namespace PelroRio.Services.WhatIfSimulator
{
    public partial class DB_WhatIiSimulator
    {
        public bool DB_Delete_Simulated_Deals(DCDelete[] I_ListOfNoteId, string user)
        {
            StringBuilder sbl = null;
            try
            {
                sbl = new StringBuilder();
                // The accessor goes into the shared field, and the transaction is opened first so
                // that the deletes for every ID and both tables commit or roll back together.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                // Slot 0 holds @User and slots 1 to n hold the IDs, so the array is one longer
                // than the input. An empty input leaves only @User and an empty batch.
                IDbDataParameter[] parmList = new IDbDataParameter[I_ListOfNoteId.Length + 1];
                parmList[0] = new SqlParameter("@User", user);
                for (int n = 0; n <= I_ListOfNoteId.Length - 1; n++)
                {
                    // Each ID gets its own numbered parameter so that one batch can carry them
                    // all. Trim on a null ID throws here, before any SQL runs, and the exception
                    // goes on to the caller.
                    parmList[n + 1] = new SqlParameter("@ID" + n, I_ListOfNoteId[n].ID.Trim());
                    // Only rows marked 'SIMULATION' in char10 and inserted by this user are
                    // removed. char8 holds the simulation number that Save_ThirdPartyPledge
                    // writes.
                    sbl.AppendLine(" DELETE from " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals ");
                    sbl.AppendLine(" WHERE char10 = 'SIMULATION' ");
                    sbl.AppendLine(" AND char8 =  @ID" + n + " ");
                    sbl.AppendLine(" AND Inserted_By = @User ");
                    sbl.AppendLine(" DELETE from " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_deals ");
                    sbl.AppendLine(" WHERE char10 = 'SIMULATION' ");
                    sbl.AppendLine(" AND char8 = @ID" + n + " ");
                    sbl.AppendLine(" AND Inserted_By = @User ");
                }

                // A false result rolls everything back, so a partial delete is never committed.
                if (I_dbConn.ExecuteSQL(sbl.ToString(), parmList) == true)
                {
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    I_dbConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the caller, and the finally block still clears the fields.
                throw ex;
            }
            finally
            {
                // Clears the shared accessor, so the next method call must fetch its own.
                I_dbConn = null;
                sbl = null;
            }
        }

        /// <summary>
        /// Increments the simulation counter in LatestSimulationDealNumber and returns its new
        /// value, with Entity_ID recorded as UpdatedBy. Example: a stored 41 is updated to 42 and
        /// 42 is returned, while an empty table gets a row with 1 and 1 is returned. Any failure
        /// returns 0.
        /// </summary>
        public long GetNextSimulation_Id(String Entity_ID)
        {
            IDbDataParameter[] parm;
            StringBuilder strSql;
            long ret = 0;

            try
            {
                // A local accessor shadows the I_dbConn field, so the field opened by the caller
                // is left as it is.
                IFINIQDBAccess I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                strSql = new StringBuilder();
                parm = new IDbDataParameter[1];
                parm[0] = new SqlParameter("@User", Entity_ID);
                // The CASE turns the NULL max of an empty table into 0, so the check below can
                // branch on zero. This read passes no parameters.
                strSql.AppendLine(" SELECT case when max(dealnumber) is null then 0 else max(dealnumber) end  from " + PELRORIO_DBN.Instance().CollateralDBName + "..LatestSimulationDealNumber " + DB_Com_Methods.WNLC());

                // A result of zero inserts a first counter row starting at 1. Any other result
                // runs an UPDATE without a WHERE clause, which increments every row in the table.
                if (I_dbConn.ExecuteIntegerScalar(strSql.ToString()) == 0)
                {
                    strSql = new StringBuilder();
                    strSql.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..LatestSimulationDealNumber " + DB_Com_Methods.WRLC());
                    strSql.AppendLine(" ( Dealnumber , UpdatedBy,UpdatedAt ) ");
                    strSql.AppendLine(" VALUES ( 1 ,@User,getdate() ) ");
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..LatestSimulationDealNumber " + DB_Com_Methods.WRLC());
                    strSql.AppendLine(" SET DealNumber = DealNumber + 1 , UpdatedBy = @User , UpdatedAt = getdate() ");
                }
                // The counter is read back only after the write commits, and the value returned is
                // that fresh read, not a value computed here.
                if (I_dbConn.ExecuteSQL(strSql.ToString(), parm))
                {
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                    strSql = new StringBuilder();
                    strSql.AppendLine(" SELECT dealnumber FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..LatestSimulationDealNumber " + DB_Com_Methods.WNLC());

                    ret = I_dbConn.ExecuteIntegerScalar(strSql.ToString());
                    return ret;
                }
                else
                {
                    I_dbConn.RollBackTransaction(true);
                    // A failed write is rolled back and 0 is returned, the same value the catch
                    // block returns.
                    ret = 0;
                    return ret;
                }
            }
            catch (Exception ex)
            { ret = 0; Core_Exception.ShowException(ex, null); }
            // Callers can take 0 as the failure signal, because a successful call reads a counter
            // that was set to at least 1.
            return ret;
        }

        /// <summary>
        /// Runs a grouped query over this user's active, verified simulation pledge rows for one
        /// customer and facility. The query joins holding detail, security group, SSI, security
        /// master, asset definition and limit deals. Its scalar result is converted to double, and
        /// any exception yields 0.0.
        /// </summary>
        public double Get_PledgedHolding(string I_CustID, string I_FacDesc, string Entity_ID)
        {
            try
            {
                StringBuilder sbl = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                // Concatenating with "" turns a null customer or facility into an empty string, so
                // the parameter always has a value and then simply matches no rows.
                IDbDataParameter[] parmList = new IDbDataParameter[3];
                parmList[0] = new SqlParameter("@User", Entity_ID);
                parmList[1] = new SqlParameter("@CustID", "" + I_CustID);
                parmList[2] = new SqlParameter("@FacDesc", "" + I_FacDesc);
                sbl.Append("Select CD.Customer_id,sum(CD.num1) AS [collateral amount] ,Colref ");
                // OddLotQty rounds the summed quantity down to a whole multiple of the lot size.
                // Example: a sum of 250 with lot size 100 gives 250 − (250 % 100) = 200. A lot
                // size of 0 skips the modulo and keeps the sum.
                sbl.Append(",CD.Char5,sum(CD.num1) AS Quantity ,CASE WHEN AD.lotsize <> 0 THEN ");
                // CONVERT to BIGINT truncates fractional quantities before the modulo is taken.
                sbl.Append("CASE  WHEN CONVERT(BIGINT, (sum(CD.num1))) % CONVERT(BIGINT, AD.lotsize) <> 0.0 ");
                sbl.Append("THEN ((sum(CD.num1)) - (CONVERT(BIGINT, (sum(CD.num1))) % CONVERT(BIGINT, AD.lotsize)))  ");
                sbl.Append("ELSE (sum(CD.num1)) End ELSE (sum(CD.num1))  END OddLotQty  ");
                sbl.Append(" ,cd.currency  ");
                sbl.Append(",CSG.Security_group AS Sec_Group  ");
                sbl.Append(" ,AD.SettlementMode  ");
                sbl.Append(" ,AD.LotSize  ");
                sbl.Append("FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals CD WITH (NOLOCK)  ");
                // The left joins keep deals that have no holding detail, security group or SSI
                // row, so those columns come back NULL instead of dropping the deal.
                sbl.Append("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_ByFacility CEHDH WITH (NOLOCK) ON CD.Customer_ID = CEHDH.CEHDF_Customer_ID  ");
                sbl.Append("AND CD.Colref = CEHDH.CEHDF_Stock_Code  ");
                sbl.Append(" AND CEHDH.CEHDF_Facility_Code = CD.Char5  ");
                sbl.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..MOFbyClientSecurityGroup CSG WITH (NOLOCK) ON CSG.Security_Code = CD.ColRef  ");
                sbl.Append(" AND CSG.Customer_ID = CD.Customer_ID  ");
                sbl.Append(" AND CSG.Active_YN = 'Y'  ");
                sbl.Append(" AND CSG.Verified_YN = 'Y'");
                sbl.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..ssidefinition SSI WITH (NOLOCK) ON SSI.CustomerId = CD.Customer_ID  ");
                sbl.Append(" AND SSI.AccountNo = CD.AccNo  ");
                sbl.Append(" AND SSI.Facility_Description = CD.Char5  ");
                sbl.Append("  AND SSI.Facility_Type NOT IN ( 'CUS','BND')  ");
                sbl.Append("  AND SSI.activationflag = 1  ");
                // The comma-listed security master, asset definition and limit deals tables behave
                // as inner joins through the WHERE conditions, so a deal missing from any of them
                // drops out.
                sbl.Append(" ," + PELRORIO_DBN.Instance().CollateralDBName + "..COLL_Security_Master CSM   With (NOLOCK)");
                sbl.Append(" ," + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD  With (NOLOCK)");
                sbl.Append(" ," + PELRORIO_DBN.Instance().CollateralDBName + "..Limit_Deals LD  With (NOLOCK)");
                sbl.Append("        WHERE(CSM.SCS_Code = CD.ColRef)");
                sbl.Append("  AND AD.Code = CD.ColRef  ");
                sbl.Append(" AND LD.Customer_ID = CD.Customer_ID");
                sbl.Append(" AND LD.FacDesc = CD.Char5  ");
                sbl.Append(" AND LD.Active_YN_Flag = 'Y'  ");
                sbl.Append(" AND LD.Verified_YN = 'Y'  ");
                sbl.Append(" AND LD.ld_facility_code <> 'CUS'  ");
                sbl.Append(" AND csm.verified_YN = 'Y'");
                sbl.Append(" AND csm.Active_Sec = 'Y'  ");
                sbl.Append(" AND (  ");
                sbl.Append("  cd.Active_yn = 'y'  ");
                // Save_ThirdPartyPledge writes release rows with Active_YN 'N', so this filter
                // excludes them.
                sbl.Append(" AND CD.char10 IN ('SIMULATION')  ");
                sbl.Append("  AND CD.Verified_YN = 'Y'  ");
                sbl.Append("  AND cd.updated_by = @User");
                sbl.Append("  )  ");
                sbl.Append("  AND CD.Customer_id = @CustID AND CD.Char5 = @FacDesc");
                sbl.Append("   AND Collateral_Code IN ('EQC')  ");
                // The LIKE pattern matches PLEDGEOUT- and PLEDGEIN- descriptions alike.
                sbl.Append(" AND CD.CollateralDesc LIKE 'PLEDGE%'  ");
                sbl.Append("  GROUP BY cd.Customer_id  ");
                sbl.Append("  ,cd.colref  ");
                sbl.Append(" ,cd.Char5  ");
                sbl.Append(" ,cd.currency  ");
                sbl.Append(" ,CSG.Security_group  ");
                sbl.Append(" ,AD.SettlementMode  ");
                sbl.Append("  ,AD.LotSize  ");
                // Grouping also by the holding-detail quantity columns, none of which are
                // selected, splits groups wherever those quantities differ.
                sbl.Append(" ,CEHDH.CEHDF_Available_Qty  ");
                sbl.Append("  ,CEHDH.CEHDF_Pending_receive_Qty  ");
                sbl.Append("  ,CEHDH.CEHDF_Pending_pay_Qty ");
                sbl.Append(" ,CEHDH.CEHDF_Pledgedin_Qty");


                return Convert.ToDouble(I_dbConn.ExecuteScalar(sbl.ToString(), parmList, "0.0"));
            }
            catch (Exception ex)
            {

                // Any exception, including one from the conversion, is swallowed and reported as
                // 0.0.
                return 0.0;
            }
        }

        /// <summary>
        /// Builds a simulated pledge pair from the first element of structTpp, and only that
        /// element is read. It writes a pledge-out row, then a pledge-in row, and for a release it
        /// also deactivates the pledged-in rows. It commits only when both batches succeed, and an
        /// empty array throws inside the try and returns false.
        /// </summary>
        public bool Save_ThirdPartyPledge(DC_CollateralDeals[] structTpp, string Entity_ID)
        {
            bool ret = false;
            double simId = 0.0;
            double UnitPrice = 0;
            try
            {
                strSQL = new StringBuilder(" ");
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                I_dbConn.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);
                // The simulation number is drawn before any insert and written to Char8 and Char9
                // of both rows. DB_Delete_Simulated_Deals later finds rows by that number. If the
                // counter fails, the rows carry 0.
                simId = GetNextSimulation_Id(Entity_ID);
                // One unit price, looked up by share code, is written into both rows.
                UnitPrice = Get_UnitPrice(structTpp[0].PledgeShareCode);
                // One parameter array serves both batches. @PledgedInSimID is used only by the
                // release update.
                IDbDataParameter[] parmList = new IDbDataParameter[12];
                parmList[0] = new SqlParameter("@User", "" + Entity_ID);
                parmList[1] = new SqlParameter("@ShareCode", "" + structTpp[0].PledgeShareCode);
                parmList[2] = new SqlParameter("@AccNo", "" + structTpp[0].AccNo);
                parmList[3] = new SqlParameter("@Currency", "" + structTpp[0].Currency);
                parmList[4] = new SqlParameter("@FacDesc", structTpp[0].char5.ToString().Trim());
                parmList[5] = new SqlParameter("@Char7", "" + structTpp[0].Char7);
                parmList[6] = new SqlParameter("@CustID", structTpp[0].Customer_ID.ToString());
                parmList[7] = new SqlParameter("@PledgedInSimID", "" + structTpp[0].pledgedInSimID);
                parmList[8] = new SqlParameter("@Date1", structTpp[0].Date1.ToString());
                parmList[9] = new SqlParameter("@Date2", structTpp[0].Date2.ToString());
                parmList[10] = new SqlParameter("@Num1", structTpp[0].Num1);
                parmList[11] = new SqlParameter("@ColAmt", structTpp[0].ColAmt);
                strSQL = new StringBuilder("");
                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC());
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
                strSQL.AppendLine(",Char9");
                strSQL.AppendLine(",ExchRate");
                strSQL.AppendLine(",Char2");
                strSQL.AppendLine(" ) VALUES (");
                strSQL.AppendLine("'10009'");
                strSQL.AppendLine(",'EQC'");
                strSQL.AppendLine(",'EQC'");
                strSQL.AppendLine(" ,@ShareCode");
                strSQL.AppendLine(",@AccNo");
                strSQL.AppendLine(" ,@Currency");
                // For the pledge-out row, PLEDGEOUT-SHR negates Num1 and ColAmt, and
                // PLEDGEOUT-SHRREL stores them unchanged. Example: Num1 100 and ColAmt 5000 under
                // PLEDGEOUT-SHR become -100 and -5000. ToUpper makes these comparisons ignore
                // case.
                if ((structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHR"))
                {
                    strSQL.AppendLine(" ,(-1) * @Num1");
                }
                else if (structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHRREL")
                {
                    strSQL.AppendLine(" , @Num1");
                }
                if ((structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHR"))
                {
                    strSQL.AppendLine(" ,(-1) * @ColAmt");
                }
                else if (structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHRREL")
                {
                    strSQL.AppendLine(" ,@ColAmt");
                }
                // Any code other than PLEDGEOUT-SHR is labelled PLEDGEOUT-SHRREL here.
                if (structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHR")
                {
                    strSQL.AppendLine(" ,'PLEDGEOUT-SHR'");
                }
                else
                {
                    strSQL.AppendLine(" ,'PLEDGEOUT-SHRREL'");
                }
                // The dates are sent as text and cast by SQL Server, so their string form must be
                // one that the server's date settings can parse.
                strSQL.AppendLine(" , cast( @Date1 as datetime)");
                strSQL.AppendLine(" , cast( @Date2 as datetime)");
                strSQL.AppendLine(" ,@FacDesc");
                strSQL.AppendLine(" , 'SIMULATION'");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" , @User");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" , @User");
                strSQL.AppendLine(" , 'Y'");
                // This value fills Active_YN: 'N' for a release and 'Y' otherwise.
                if (structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHRREL")
                {
                    strSQL.AppendLine(" , 'N'");
                }
                else
                {

                    strSQL.AppendLine(" , 'Y'");
                }
                strSQL.AppendLine(" , 'Y'");
                strSQL.AppendLine(",@CustID");
                strSQL.AppendLine(",'DCS'");
                strSQL.AppendLine(" ,'Y' ");
                // The simulation number and unit price are concatenated in as text. Char8 and
                // Char9 get the simulation number, Num10 the quoted unit price, ExchRate the
                // rates-database function result for @Currency against 'SGD', and Char2 the
                // currency.
                strSQL.AppendLine(" ," + simId.ToString());
                strSQL.AppendLine(",@Char7");
                strSQL.AppendLine(",'" + UnitPrice.ToString() + "'");
                strSQL.AppendLine("," + simId.ToString());
                strSQL.AppendLine("," + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(@Currency,'SGD')");
                strSQL.AppendLine(",@Currency");
                strSQL.AppendLine(")");
                if (I_dbConn.ExecuteSQL(strSQL.ToString(), parmList))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }

                // If the first insert fails, the transaction is rolled back and false is returned
                // before the pledge-in row is built.
                if (ret == false)
                {
                    I_dbConn.RollBackTransaction(true);
                    return ret;
                }
                // The pledge-in row repeats the first insert with the num1 sign reversed. Example:
                // Num1 100 under PLEDGEOUT-SHR gives -100 on the out row and +100 here, and a
                // release gives +100 and -100.
                strSQL = new StringBuilder();
                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC());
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
                strSQL.AppendLine(",Char9");
                strSQL.AppendLine(",ExchRate");
                strSQL.AppendLine(",Char2");
                strSQL.AppendLine(" ) VALUES (");
                strSQL.AppendLine("'10009'");
                strSQL.AppendLine(",'EQC'");
                strSQL.AppendLine(",'EQC'");
                strSQL.AppendLine(" ,@ShareCode");
                strSQL.AppendLine(",@AccNo");
                strSQL.AppendLine(" ,@Currency");
                if ((structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHR"))
                {
                    strSQL.AppendLine(" , @Num1");
                }
                else if (structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHRREL")
                {
                    strSQL.AppendLine(" , (-1) * @Num1");
                }
                if ((structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHR"))
                {
                    strSQL.AppendLine(" , @Num1");
                }
                else if (structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHRREL")
                {
                    strSQL.AppendLine(" , (-1) * @Num1");
                }
                // The description becomes PLEDGEIN-SHR for PLEDGEOUT-SHR and PLEDGEIN-SHRREL for
                // anything else.
                if (structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHR")
                {
                    strSQL.AppendLine(" ,'PLEDGEIN-SHR'");
                }
                else
                {
                    strSQL.AppendLine(" ,'PLEDGEIN-SHRREL'");
                }

                strSQL.AppendLine(" , cast(@Date1 as datetime )");
                strSQL.AppendLine(" , cast(@Date1 as datetime)");
                strSQL.AppendLine(" ,@FacDesc");
                strSQL.AppendLine(" , 'SIMULATION'");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" ,@User");
                strSQL.AppendLine(" , GETDATE()");
                strSQL.AppendLine(" ,@User");
                strSQL.AppendLine(" , 'Y'");
                // As in the first row, a release is inserted with Active_YN 'N'.
                if (structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHRREL")
                {
                    strSQL.AppendLine(" , 'N'");
                }
                else
                {
                    strSQL.AppendLine(" , 'Y'");
                }
                strSQL.AppendLine(" , 'Y'");
                strSQL.AppendLine(",@CustID");
                strSQL.AppendLine(",'DCS'");
                strSQL.AppendLine(" ,'Y' ");
                strSQL.AppendLine(" ," + simId.ToString());
                strSQL.AppendLine(",@Char7");
                strSQL.AppendLine(",'" + UnitPrice.ToString() + "'");
                strSQL.AppendLine("," + simId.ToString());
                strSQL.AppendLine("," + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Exchange_rate_for_SettleCcy(@Currency,'SGD')");
                strSQL.AppendLine(",@Currency");
                strSQL.AppendLine(")");
                // For a release, the same batch also sets Active_Yn 'N' on this customer's rows
                // whose char8 equals @PledgedInSimID, so the pledge being released stops matching
                // active-only reads.
                if (structTpp[0].PledgeOutTransCode.ToString().ToUpper() == "PLEDGEOUT-SHRREL")
                {
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals SET Active_Yn = 'N' ");
                    strSQL.AppendLine(" WHERE Customer_ID =@CustID And char8 = " + structTpp[0]);

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_Deals SET Active_Yn = 'N' ");
                    strSQL.AppendLine(" WHERE Customer_ID =@CustID And char8 = @PledgedInSimID");
                }
                // The pledge-in insert and any release updates run in one call. The transaction
                // opened at the start covers both batches, so the commit happens only here, after
                // both succeed.
                if (I_dbConn.ExecuteSQL(strSQL.ToString(), parmList))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }

                if (ret == false)
                {
                    I_dbConn.RollBackTransaction(true);
                }
                else
                {
                    I_dbConn.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                }
                return ret;
            }
            catch (Exception ex)
            {


                // Exceptions are not rethrown, and ret is returned with whatever value it holds at
                // that point.
                return ret;
            }
            finally
            {
                // Both shared fields are cleared, so later calls build their own.
                strSQL = null;
                I_dbConn = null;
            }
        }

    }
}
