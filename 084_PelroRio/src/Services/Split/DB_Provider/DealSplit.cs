/*
 * Database access for FX deal splitting. It lists the child deals of a parent, sends a split deal
 * for verification, stamps split details on the parent, restores parent amounts and deactivates
 * children when a split is discarded, and reads deal, scheme and verification data. Each method
 * fetches an accessor from PELRORIO_DB_FACTORY, builds its SQL in the shared SQL field, and clears
 * oConn and SQL in finally. Concurrent calls on one instance would therefore share those fields.
 * Updates to the dealsfx_misc_log and dealsfx_log tables touch only the row with the highest
 * SequenceId for the deal.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.Services.DealEntry.FX.DB_Provider;

namespace PelroRio.Services.Split.DB_Provider
{
    internal class DealSplit
    {
        /// <summary>
        /// Working SQL text, rebuilt by each method and set back to null in finally.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor for the current call; every method sets it back to null in finally.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Created anew inside DB_CheckSaveSend, only to read a deal's queue status.
        /// </summary>
        private DealEntry.FX.DB_Provider.DealEntry oDealEntry;

        /// <summary>
        /// Returns the Deal_No of every deal whose Parent_Ref_DealsFX equals ParentDealNo, in
        /// ascending order. Only the exact string "Y" adds the active-only filter; "y", null or any
        /// other value returns both active and inactive children.
        /// </summary>
        internal DataTable DB_GetChildDeals(string ParentDealNo, string ActiveYN)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                IDbDataParameter[] DBPara = new IDbDataParameter[1];

                SQL = new StringBuilder();
                SQL.AppendLine(" select DF.Deal_No FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX DF with(NOLOCK) INNER JOIN DealsfX_Misc DFM with(nolock) "
                    + " ON DF.Deal_No = DFM.DFM_Deal_No where Parent_Ref_DealsFX =@ParentDealNo");

                if (ActiveYN == "Y")
                {
                    SQL.AppendLine(" and ActiveYN_Flag= 'Y'");
                }

                // ORDER BY is appended after the optional filter so the clauses stay in valid SQL
                // order.
                SQL.AppendLine(" Order by deal_no asc");


                DBPara[0] = oConn.GetINParameter("@ParentDealNo", ParentDealNo, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), DBPara);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            
            }

        }

        /// <summary>
        /// Sends a split deal for verification, but only when its TRADE queue status, compared in
        /// upper case, is "SPLIT PENDING SEND" or "VERIFY REJECTED". For any other status it
        /// returns false without opening a transaction or writing anything.
        /// </summary>
        internal bool DB_CheckSaveSend(string DealNo)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                IDbDataParameter[] DBPara = new IDbDataParameter[1];

                string strStatus = string.Empty;

                oDealEntry = new DealEntry.FX.DB_Provider.DealEntry();
                strStatus = oDealEntry.DB_Get_Queue_Status(DealNo, "TRADE");

                if (strStatus.ToUpper() == "SPLIT PENDING SEND" || strStatus.ToUpper() == "VERIFY REJECTED")
                {

                    // The transaction starts only after the status check passes, so an ineligible
                    // deal causes no writes.
                    oConn.BeginTransaction(OnErrorAction.DoNothing);

                    SQL = new StringBuilder();
                    DBPara[0] = oConn.GetINParameter("@DealNo", DealNo, DbType.String);

                    // Three UPDATE statements go to the server as one batch with one @DealNo
                    // parameter: the deal type becomes 'To Verify', and Split_Send_YN becomes 'Y'
                    // in the misc table and in the latest misc log row.
                    SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx with(ROWLOCK) set FX_Deal_Type = 'To Verify'");
                    SQL.AppendLine(" where Deal_NO =@DealNo");

                    SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx_misc with(ROWLOCK) set Split_Send_YN = 'Y' ");
                    SQL.AppendLine(" where DFM_Deal_No =@DealNo");

                    SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx_misc_log with(ROWLOCK) set Split_Send_YN = 'Y' ");
                    SQL.AppendLine(" where DFM_Deal_No =@DealNo");

                    // The subquery picks the newest log entry. For example, if the deal has log
                    // rows with SequenceId 3, 7 and 9, only row 9 is updated.
                    SQL.AppendLine(" AND SequenceId IN (SELECT max(SequenceId)"
                + "	FROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx_misc_log WHERE DFM_Deal_No = @DealNo"
                + "	GROUP BY DFM_Deal_No) ");


                    // When ExecuteSQL reports success the batch is committed and true is returned.
                    // Otherwise it is rolled back and execution falls through to return false.
                    if (oConn.ExecuteSQL(SQL.ToString(), DBPara))
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }

                }

                return false;

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;

            }
        }

         /// <summary>
         /// Runs the stored procedure USP_MoveSplitTransactions against CommonDBName, passing the
         /// deal number, login id, button name and token id. No transaction is opened here, and the
         /// result is whatever ExecuteStoredProc returns.
         /// </summary>
         internal bool DB_MoveSplitTransactions(string strdealno,string strloginID,string strbtname, string strTokenID)
         {
             try
             {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] DBPara = new IDbDataParameter[4];

                DBPara[0] = oConn.GetINParameter("@CS_dealNo", strdealno, DbType.String);
                DBPara[1] = oConn.GetINParameter("@login_Id", strloginID, DbType.String);
                DBPara[2] = oConn.GetINParameter("@Action_Button_Name", strbtname, DbType.String);
                DBPara[3] = oConn.GetINParameter("@CS_TokenID", strTokenID, DbType.String);
                return oConn.ExecuteStoredProc("USP_MoveSplitTransactions", DBPara);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
             finally
             {
                 // Only oConn is cleared, because this method never builds SQL.
                 oConn = null;
             }
         }

        /// <summary>
        /// Records who split the parent and whether it is split. The timestamp comes from the
        /// server's GETDATE in style 121, "yyyy-mm-dd hh:mi:ss.mmm", which is 23 characters and
        /// fits VARCHAR(24).
        /// </summary>
        internal bool DB_UpdateParentDetails(string ParentDealNo, string Splitted_By, string Splitted_YN, string Data_Input)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                IDbDataParameter[] DBPara = new IDbDataParameter[4];

                oConn.BeginTransaction(OnErrorAction.DoNothing);

                SQL = new StringBuilder();
                DBPara[0] = oConn.GetINParameter("@DealNo", ParentDealNo, DbType.String);
                DBPara[1] = oConn.GetINParameter("@Splitted_By", Splitted_By, DbType.String);
                DBPara[2] = oConn.GetINParameter("@Splitted_YN", Splitted_YN, DbType.String);
                DBPara[3] = oConn.GetINParameter("@Data_Input", Data_Input, DbType.String);

                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx_misc  set Splited_At = CONVERT(VARCHAR(24), GETDATE(), 121)   ");
                SQL.AppendLine(" ,Splited_By = @Splitted_By ");
                SQL.AppendLine("  ,Splited_YN =@Splitted_YN ");
                SQL.AppendLine(" ,Data_Input = @Data_Input");
                SQL.AppendLine(" where DFM_Deal_No =@DealNo");

                // The latest log row gets the same split fields as the misc table, but not
                // Data_Input.
                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx_misc_log  set Splited_At = CONVERT(VARCHAR(24), GETDATE(), 121)   ");
                SQL.AppendLine(" ,Splited_By = @Splitted_By ");
                SQL.AppendLine("  ,Splited_YN =@Splitted_YN ");
                SQL.AppendLine(" where DFM_Deal_No =@DealNo");

                SQL.AppendLine(" AND SequenceId IN (SELECT max(SequenceId)"
                + "	FROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx_misc_log WHERE DFM_Deal_No = @DealNo"
                + "	GROUP BY DFM_Deal_No) ");

                if (oConn.ExecuteSQL(SQL.ToString(), DBPara))
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;

                }

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Undoes a split in two phases. First the parent's available amounts in the latest misc
        /// log row and its Ccy amounts in the latest dealsfx_log row are set back to the given
        /// values and committed. Then each child's latest dealsfx_log row is marked inactive and
        /// committed one child at a time. Because the parent phase is committed before the loop
        /// starts, a later false return leaves the parent amounts and any earlier children already
        /// updated.
        /// </summary>
        internal bool DB_UpdateDiscardedDealDetails(long ParentDealNo, string ChildDealNos, string deleted_by, double ParentCcy1_Amt, double ParentCcy2_Amt)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                IDbDataParameter[] DBPara = new IDbDataParameter[3];

                oConn.BeginTransaction(OnErrorAction.DoNothing);

                SQL = new StringBuilder();
                // The long and double values are turned into strings and sent as string
                // parameters, and SQL Server converts them to the column types.
                DBPara[0] = oConn.GetINParameter("@DealNo", ParentDealNo.ToString(), DbType.String);
                DBPara[1] = oConn.GetINParameter("@ParentCcy1_Amt", ParentCcy1_Amt.ToString(), DbType.String);
                DBPara[2] = oConn.GetINParameter("@ParentCcy2_Amt", ParentCcy2_Amt.ToString(), DbType.String);


                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx_misc_log  set AvailableAmtCCY1 =@ParentCcy1_Amt   ");
                SQL.AppendLine(" ,AvailableAmtCCY2 = @ParentCcy2_Amt ");
                SQL.AppendLine(" where DFM_Deal_No =@DealNo");

                SQL.AppendLine(" AND SequenceId IN (SELECT max(SequenceId)"
               + "	FROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx_misc_log WHERE DFM_Deal_No = @DealNo"
               + "	GROUP BY DFM_Deal_No) ");

                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx_log  set Ccy1_Amt =@ParentCcy1_Amt   ");
                SQL.AppendLine(" ,Ccy2_Amt = @ParentCcy2_Amt ");
                SQL.AppendLine(" where Deal_No =@DealNo");

                SQL.AppendLine(" AND SequenceId IN (SELECT max(SequenceId)"
               + "	FROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx_log WHERE Deal_No = @DealNo"
               + "	GROUP BY Deal_No) ");


                if (oConn.ExecuteSQL(SQL.ToString(), DBPara))
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }

                // Split(',') keeps entries exactly as written. For example, "101,102" gives two
                // updates, while "101, 102" passes " 102" with its leading space. A null
                // ChildDealNos throws, and that exception goes to the catch block.
                foreach (string ChildDealNo in ChildDealNos.Split(','))
                {
                    // Each child gets a new parameter array and SQL builder, so nothing from the
                    // parent phase or a previous child is reused.
                    DBPara = new IDbDataParameter[2];

                    DBPara[0] = oConn.GetINParameter("@DealNo", ChildDealNo, DbType.String);
                    DBPara[1] = oConn.GetINParameter("@deleted_by", deleted_by, DbType.String);

                    SQL = new StringBuilder();

                    SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx_log  set ActiveYN_Flag = 'N'   ");
                    SQL.AppendLine(" ,deleted_by = @deleted_by ");
                    // deleted_at is copied from the main dealsfx row of the same deal, so the log
                    // row matches it. If there is no such row, the subquery yields NULL.
                    SQL.AppendLine(" ,deleted_at = (Select deleted_at from " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx where deal_no =@DealNo) ");
                    SQL.AppendLine(" where Deal_No =@DealNo");

                    SQL.AppendLine(" AND SequenceId IN (SELECT max(SequenceId)"
                        + "	FROM " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.dealsfx_log WHERE Deal_No = @DealNo"
                        + "	GROUP BY Deal_No) ");

                    if (oConn.ExecuteSQL(SQL.ToString(), DBPara))
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;

                    }
                }


                return true;

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// DealID may hold several deal numbers separated by commas. It is passed whole to the
        /// ParmsToList function with ',' as the delimiter, and deals whose number appears in its
        /// Value column are returned. For example, "101,102" returns both deals.
        /// </summary>
        internal DataTable GetSplitDealData(string DealID)
        {

            SQL = new StringBuilder();

            try
            {

                IDbDataParameter[] DBPara = new IDbDataParameter[1];

                // This method always takes a new accessor rather than checking whether oConn is
                // already set.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                SQL.AppendLine("SELECT DF.Deal_No" 
                + ",Deal_Pair" 
                + ",Deal_Dir" 
                + ",Ccy1_Amt"
                + ",Deal_Rate"
                + ",Ccy2_Amt"
                + ",Maturity_Date"
                + ",Reason_Code"
                + ",DF.Entered_At"
                + ",DF.Entered_By"
                + ",Cust_PAN"
                + ",DF.Cust_Name"
                + ",Trade_Date"
                + ",temp_id"
                + ",Tm_Sr_No"
                + ",temp_id2"
                + ",Tm_Sr_No2"
                + ",Data_Input" 
                + ",Product_Acronym"
                + ",Parent_Ref_DealsFX"
                + ",OrgAmtCCY1"
                + ",OrgAmtCCY2"
                + ",AvailableAmtCCY1"
                + ",AvailableAmtCCY2"
                + ",External_Ref_No"
                + ",DFM_SplitRemark"
                + ",TLT_ID"
                + ",DFM.AH_Risk_Profile_Level" 
                + ",DFM.AH_Risk_Reason"
                + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX DF " + DB_Com_Methods.WNLC()
                + " INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealsfX_Misc DFM " + DB_Com_Methods.WNLC() + " on DF.Deal_No = DFM.DFM_Deal_No ");
                // Only the customer-to-account-holder link with sequence 1 is used to reach
                // Account_Holder for the risk columns. The outer joins keep deals that have no
                // such link, and their AH columns come back as NULL.
                SQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder CAH " + DB_Com_Methods.WNLC() + " ON DF.Cust_PAN  = CAH.CAH_Customer_Id AND CAH.CAH_Sequence_Id = 1 ");
                SQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH" + DB_Com_Methods.WNLC() + " ON AH.AH_ID = CAH.CAH_Account_Holder_Id ");
                SQL.Append(" WHERE DF.Deal_No IN (SELECT Value from " + PELRORIO_DBN.Instance().DCDDBName + ".[dbo].ParmsToList(@Deal_No,','))");

                DBPara[0] = oConn.GetINParameter("@Deal_No", DealID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), DBPara);

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns one row for each scheme code linked to the given template through
        /// Scheme_Template, together with that template's id and code.
        /// </summary>
        internal DataTable GetSchemeforTemplate(string TemplateID)
        {

            SQL = new StringBuilder();

            try
            {

                IDbDataParameter[] DBPara = new IDbDataParameter[1];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                SQL.AppendLine("SELECT SC.Scheme_Code"
                    + ",TM.Template_id"
                    + ",TM.Template_Code"
                    + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC " + DB_Com_Methods.WNLC()
                    + " inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST " + DB_Com_Methods.WNLC()
                    + " on SC.Scheme_Code=ST.ST_Scheme_Code  ");
                SQL.Append(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM " + DB_Com_Methods.WNLC()
                    + " on TM.Template_id  =ST.ST_Template_ID   ");
                SQL.Append(" where ST_Template_ID =@TemplateID");

                DBPara[0] = oConn.GetINParameter("@TemplateID", TemplateID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), DBPara);

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns true only when the first column of the first row is exactly "Y". No row, a NULL
        /// value (DBNull converts to an empty string), any other value, or any exception all give
        /// false, so callers cannot tell a failure from an unverified deal.
        /// </summary>
        internal bool GetVerifiedYN(string DealNo)
        {
            DataTable dt = new DataTable("Dt");
            SQL = new StringBuilder();

            try
            {

                IDbDataParameter[] DBPara = new IDbDataParameter[1];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                SQL.AppendLine("select BO_Verified_YN  from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx where Deal_No =@DealNo");

                DBPara[0] = oConn.GetINParameter("@DealNo", DealNo, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), DBPara);

                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0].ToString() == "Y")
                {
                    return true;
                }

                return false;


            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }




    }
}
