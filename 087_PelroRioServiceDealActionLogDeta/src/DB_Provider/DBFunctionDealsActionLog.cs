/*
 * Runs the SQL behind a deal request/action log screen: it lists deals with their latest tranche
 * request and unwind data, records new tranche requests, and moves those requests and the matching
 * deal rows through accept, reject and price-clearing steps. Each method gets an accessor from
 * PELRORIO_DB_FACTORY (two of them only when the field is still null), builds a SQL string whose
 * tables are qualified by database names from PELRORIO_DBN, binds caller values as named
 * parameters and turns exceptions raised in its try block into PelroRioServiceException. A deal
 * and its request are linked through Note_Deals.Misc3: DB_Insert_Tranche_Deals_Request stores the
 * new TDR_ID there for 'U' requests, and DB_Accept_Deal and DB_Update_Price_Validity_Time read it
 * back to find the request they update. Note_Deals.Misc11 is set to 'GT', 'BM' or '' by the
 * different steps. The accessor lives in one instance field that the methods overwrite and, in
 * most of them, clear again in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.DealActionLogDetails.DataContract;

namespace PelroRio.Service.DealActionLogDetails.DB_Provider
{
    /// <summary>
    /// Internal to the assembly; its only state is the accessor field below.
    /// </summary>
    class DBFunctionDealsActionLog
    {

        /// <summary>
        /// Accessor shared by every method of the instance. Several methods set it to null in
        /// finally, so no accessor carries over from those calls. DB_Tranche_Reject_Deals,
        /// DB_Update_Price_Validity_Time and DB_Insert_Tranche_Deals_Request leave theirs in place,
        /// and the null checks in GetComboValues and DB_Accept_Deal would then reuse it.
        /// </summary>
        IFINIQDBAccess oDBAccess;

        #region Deals Request/Action Log

        /// <summary>
        /// To get the ComboBox values to bind in the screen
        /// </summary>
        /// <returns></returns>
        internal DataTable GetComboValues()
        {
            // The "Dummy" table is only a placeholder; the result of GetDataTable replaces it.
            DataTable l_dtmapping = new DataTable("Dummy");


            try
            {

                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                StringBuilder strB = new StringBuilder();


                // Returns each distinct CustomerStatus from the customer log table once. The <> ''
                // test drops empty values and also NULLs, since comparing NULL yields unknown in
                // SQL, so this query gives the combo no blank entries.
                strB.AppendLine(" select distinct (CustomerStatus) from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Log WITH (NOLOCK) where CustomerStatus <>''  ");


                l_dtmapping = oDBAccess.GetDataTable(strB.ToString());


                return l_dtmapping;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }
        }

        /// <summary>
        /// Marks the unwind request in Common db..Note_Deals_Misc and sets the Deal Request type as U in Common db..Tranche_Deals_Request
        /// </summary>
        /// <param name="I_strUser"></param>
        /// <param name="I_strDealID"></param>
        /// <returns></returns>
        internal bool DB_Accept_Deal(string I_strUser, string I_strDealID)
        {
            StringBuilder strQuery = null;
            IDbDataParameter[] parm = new IDbDataParameter[2];
            DataTable l_dtmapping = new DataTable();

            try
            {
                strQuery = new StringBuilder();

                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                // First step: stamp the deal's Note_Deals_Misc row with the current server time
                // and the requesting user. Each later step runs only if the previous ExecuteSQL
                // returned true. The first false returns false and skips the rest, and earlier
                // updates stay in place because no transaction is opened here.
                strQuery.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals_Misc WITH (ROWLOCK) ");
                strQuery.AppendLine(" set BLKUWD_Requested_At=getdate(),BLKUWD_Requested_By=@I_strUser ");
                strQuery.AppendLine(" Where Note_Deal_Id=@I_strDealID  ");
                parm[0] = oDBAccess.GetINParameter("@I_strUser", I_strUser, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@I_strDealID", I_strDealID, DbType.String);


                if (oDBAccess.ExecuteSQL(strQuery.ToString(), parm))
                {
                    // Empties the builder so it can be reused; without this the next statement
                    // would be appended to the previous one. Each statement also gets its own
                    // parameter array holding only the names it uses.
                    strQuery.Remove(0, strQuery.Length);

                    IDbDataParameter[] dealParm = new IDbDataParameter[1];
                    dealParm[0] = oDBAccess.GetINParameter("@I_strDealID", I_strDealID, DbType.String);

                    strQuery.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH (ROWLOCK) ");
                    // Sets Misc11 to 'BM', the same value DB_Insert_Tranche_Deals_Request writes
                    // for SMD, TFO and TFW requests.
                    strQuery.AppendLine(" set Misc11='BM' ");
                    strQuery.AppendLine(" Where Note_Deal_Id=@I_strDealID  ");

                    if (oDBAccess.ExecuteSQL(strQuery.ToString(), dealParm))
                    {
                        strQuery.Remove(0, strQuery.Length);

                        IDbDataParameter[] selectParm = new IDbDataParameter[1];
                        selectParm[0] = oDBAccess.GetINParameter("@I_strDealID", I_strDealID, DbType.String);

                        // Misc3 holds the TDR_ID that DB_Insert_Tranche_Deals_Request stored for a
                        // 'U' request; it ties the deal to its request row.
                        strQuery.AppendLine(" Select Misc3 from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH (NOLOCK) where Note_Deal_Id=@I_strDealID ");
                        l_dtmapping = oDBAccess.GetDataTable(strQuery.ToString(), selectParm);
                        if (l_dtmapping.Rows.Count > 0)
                        {
                            strQuery.Remove(0, strQuery.Length);

                            string strMisc3 = string.Empty;
                            // Only the first row is used if more come back. A DBNull value becomes
                            // "" through ToString, so it takes the false branch below.
                            strMisc3 = l_dtmapping.Rows[0]["Misc3"].ToString();

                            if (!String.IsNullOrEmpty(strMisc3))
                            {
                                IDbDataParameter[] tdrParm = new IDbDataParameter[1];
                                tdrParm[0] = oDBAccess.GetINParameter("@TDR_Id", strMisc3, DbType.String);

                                strQuery.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Deals_Request WITH (ROWLOCK) ");
                                // Marks the linked request as type 'U'. The result of this
                                // ExecuteSQL is not checked, so the method returns true once Misc3
                                // is non-empty, whatever this update reports.
                                strQuery.AppendLine(" SET TDR_Request_Type = 'U' ");
                                strQuery.AppendLine(" WHERE TDR_Id= @TDR_Id ");

                                oDBAccess.ExecuteSQL(strQuery.ToString(), tdrParm);

                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                // Clearing the field makes the null check at the top build a fresh accessor on the
                // next call.
                oDBAccess = null;
                strQuery = null;
            }

        }

        /// <summary>
        /// Get the Tranche Detail in Common..Note_Deals
        /// </summary>
        /// <param name="DealActionFnParameter"></param>
        /// <returns></returns>
        internal System.Data.DataTable DB_Get_TrancheDeals_Details(DealActionLogDetailsFuctionParametersDTO DealActionFnParameter)
        {
            // Each optional condition writes its parameter to a fixed index: 0 and 1 the dates, 2
            // the product login, 3 the deal number, 4 the customer, 5 the RM login under CHKLRC, 6
            // the RM login, 7 the branch, 8 the scheme, 9 the issuer, 10 the ISIN and 11 the RM
            // list. Slots whose condition is not added stay null, and the whole array is passed to
            // GetDataTable.
            IDbDataParameter[] spSCParm = new IDbDataParameter[14];

            StringBuilder l_strB = null;

            try
            {
                // Unlike the two methods above, this one always builds a new accessor.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                l_strB = new StringBuilder();

                l_strB.AppendLine(" Select ND.NOTE_DEAL_ID ");
                l_strB.AppendLine(",ND.Asset_Code ");
                l_strB.AppendLine(",ND.Note_Ccy");
                l_strB.AppendLine(",NDM.BLKUWD_Requested_At");
                l_strB.AppendLine(",NDM.BLKUWD_Requested_By");
                l_strB.AppendLine(",NDM.NDM_Remarks "); 
                l_strB.AppendLine(",NDM.Unwind_Request_Price ");
                l_strB.AppendLine(",NDM_Unwind_Validity_Time ");
                l_strB.AppendLine(",NUI.NUI_active_YN ");
                l_strB.AppendLine(",NUI.NUI_Verified_YN ");                
                l_strB.AppendLine(",ND.Deletion_reason ");
                l_strB.AppendLine(",null as REM_Mother_NM_ID ");
                l_strB.AppendLine(",null as ConfirmationYN ");
                l_strB.AppendLine(",null as DOCGenCreatedBy ");
                l_strB.AppendLine(",null as DOCGenCreatedAt ");
                l_strB.AppendLine(",Customer_Cash_AC_Type ");
                l_strB.AppendLine(",Customer_Cash_AC_Number ");                
                l_strB.AppendLine(",Customer_Sec_Cash_AC_Type ");
                l_strB.AppendLine(",Customer_Sec_Cash_AC_Number ");                
                l_strB.AppendLine(",Customer_Payout_Cash_AC_Type ");
                l_strB.AppendLine(",Customer_Payout_Cash_AC_Number ");                
                l_strB.AppendLine(",Customer_Credit_Cash_AC_Type ");
                l_strB.AppendLine(",Customer_Credit_Cash_AC_Number ");
                l_strB.AppendLine(",ND.NOTE_PRODUCT_NAME ");
                l_strB.AppendLine(",ND.NOMINAL_AMT ");
                l_strB.AppendLine(",ND.CUSTOMER_NAME ");
                l_strB.AppendLine(",ND.CUSTOMER_ID ");
                l_strB.AppendLine(",ND.Note_Master_ID ");
                l_strB.AppendLine(",ND.RM_ID ");
                l_strB.AppendLine(",ND.DEALER_NAME ");
                l_strB.AppendLine(",ND.RM_NAME");
                l_strB.AppendLine(",ND.CREATED_AT");
                l_strB.AppendLine(",ND.Maturity_Date");
                l_strB.AppendLine(",ND.Prematurity_Date");
                l_strB.AppendLine(",ND.Trade_Date");
                l_strB.AppendLine(",ND.ND_NORM_Reference_No");
                l_strB.AppendLine(",ND.Unwind_Cost AS 'UNWIND_COST'");
                l_strB.AppendLine(",TDR_Request_Type");
                l_strB.AppendLine(",TDR_ID");
                l_strB.AppendLine(",UNWIND_AMOUNT AS 'UNWIND_AMOUNT'");
                l_strB.AppendLine(",ND.COLLATERALISED_YN");
                l_strB.AppendLine(",ND.ACTIVE_YNFLAG");
                l_strB.AppendLine(",NM.CALLABLE_YN");
                l_strB.AppendLine(",NDM.BLKUWD_verify");
                l_strB.AppendLine(",TDR_Processed_YN");
                l_strB.AppendLine(",ND.Prematured_YN_Flag");
                // PrdType reports 'N' when Certificate_YN is empty or NULL, otherwise the stored
                // flag.
                l_strB.AppendLine(",CASE");
                l_strB.AppendLine("WHEN NM.Certificate_YN = ''");
                l_strB.AppendLine("OR NM.Certificate_YN IS NULL");
                l_strB.AppendLine("THEN 'N'");
                l_strB.AppendLine("ELSE NM.Certificate_YN");
                l_strB.AppendLine("END PrdType");
                // Unwind_Price prefers the price requested on the deal and falls back to the
                // note's MTM bid price. It is NULL only when both are NULL.
                l_strB.AppendLine(",CASE");
                l_strB.AppendLine("WHEN NDM.Unwind_Request_Price IS NULL");
                l_strB.AppendLine("THEN NMP.NMP_BID_PRICE");
                l_strB.AppendLine("ELSE NDM.Unwind_Request_Price");
                l_strB.AppendLine("END AS 'Unwind_Price'");
                // For an inactive deal (Active_YNFlag 'N') the last update time is its deletion
                // time. Otherwise it is the MTM price row's update time, or that row's creation
                // time if it was never updated.
                l_strB.AppendLine(",CASE");
                l_strB.AppendLine("WHEN ND.Active_YNFlag = 'N'");
                l_strB.AppendLine("THEN ND.Deleted_At");
                l_strB.AppendLine("ELSE CASE");
                l_strB.AppendLine("WHEN NMP.NMP_UPDATED_AT IS NULL");
                l_strB.AppendLine("THEN NMP.NMP_Created_At");
                l_strB.AppendLine("ELSE NMP.NMP_UPDATED_AT");
                l_strB.AppendLine("End");
                l_strB.AppendLine("END AS 'Last_Unwind_Updated_At'");
                l_strB.AppendLine(",Active_YNFlag");
                // A product type of 2 after trimming is shown as 'Islamic'. Every other value,
                // including NULL, shows 'Conventional'.
                l_strB.AppendLine(",CASE");
                l_strB.AppendLine("WHEN rtrim(ltrim(NM.Product_type)) = 2");
                l_strB.AppendLine("THEN 'Islamic'");
                l_strB.AppendLine("ELSE 'Conventional'");
                l_strB.AppendLine("END [ProductType]");
                l_strB.AppendLine(",NM.Value_Date [IssueDate]");
                l_strB.AppendLine(",PC.Product_Code [Product_Code]");
                l_strB.AppendLine(",NM.ISIN");
                l_strB.AppendLine(",ND.Settlement_Date");
                l_strB.AppendLine(",ND.Misc11,ND.Deletion_Reason,CD.CustomerID,ND.RM_Id,CDM.CDM_External_Id_1,CDM.CDM_External_Id_2,BM.BookName,BM.BookId,ND.Start_Date,ND.Remark,ND.AuditTimestamp");
                l_strB.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_DEALS ND WITH (NOLOCK)");
                // MTM price and unwind instruction rows are joined by note master id. If either
                // table holds several rows for one note, the deal row repeats once per match.
                l_strB.AppendLine("left outer join " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MTM_Price NMP  WITH (NOLOCK) on NMP.NMP_Note_Master_Id = ND.Note_Master_Id");
                l_strB.AppendLine("left outer join " + PELRORIO_DBN.Instance().CommonDBName + "..note_unwind_instruction NUI  WITH (NOLOCK) On NUI.NUI_NOte_id = ND.Note_Master_Id");
                l_strB.AppendLine("left outer join " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_DEALS_MISC NDM  WITH (NOLOCK) On ND.NOTE_DEAL_ID = NDM.NOTE_DEAL_ID");
                // The derived table keeps, for each deal, the request with the highest TDR_Id, so
                // the TDR columns describe that request. A deal with no request keeps NULLs there.
                l_strB.AppendLine("left outer join (");
                l_strB.AppendLine("Select TDR_Note_Deal_Id");
                l_strB.AppendLine(",TDR_Processed_YN");
                l_strB.AppendLine(",TDR_Request_Type");
                l_strB.AppendLine(",TDR_ID");
                l_strB.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Deals_Request  WITH (NOLOCK) ");
                l_strB.AppendLine("WHERE TDR_Id IN (");
                l_strB.AppendLine("Select max(TDR_Id)");
                l_strB.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Deals_Request  WITH (NOLOCK) ");
                l_strB.AppendLine("GROUP BY TDR_Note_Deal_Id) ");
                l_strB.AppendLine(") TDR On TDR.TDR_Note_Deal_Id = ND.Note_Deal_Id");
                l_strB.AppendLine("left outer join " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER NM  WITH (NOLOCK) on ND.NOTE_MASTER_ID = NM.NOTE_MASTER_ID ");
                l_strB.AppendLine(" left outer join " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes   SC  WITH (NOLOCK) ON SC.Scheme_Alias = NM.Type ");
                l_strB.AppendLine(" left outer join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class  PC   WITH (NOLOCK) ");
                // The product class is reached through the scheme code: NM.Type matches
                // Scheme_Alias, and SC.Misc2 holds the Product_Id.
                l_strB.AppendLine(" ON SC.Misc2  = PC.Product_Id " + Environment.NewLine);
                l_strB.AppendLine(" left outer join " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc  CDM  WITH (NOLOCK) ");
                l_strB.AppendLine(" ON ND.Customer_Id  = CDM.CDM_Customer_Id " + Environment.NewLine);
                l_strB.AppendLine(" left outer join " + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc  BM  WITH (NOLOCK) ");
                l_strB.AppendLine(" ON ND.Book_Name  = BM.BookName " + Environment.NewLine);
                l_strB.AppendLine(" left outer join " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails  CD   WITH (NOLOCK) ");
                l_strB.AppendLine(" ON ND.Customer_Id  = CD.CustomerId " + Environment.NewLine);
                // These flags belong to the CustomerDetails join, so unverified or inactive
                // notes only blank the CD columns.
                l_strB.AppendLine("AND NM.Active_YN_Flag = 'Y' AND NM.Verify_YN_Flag = 'Y'");
                l_strB.AppendLine("WHERE(1 = 1)");
                // This condition sits in WHERE. A product outside the login's mapped classes
                // removes the deal row.
                l_strB.AppendLine(" AND PC.Product_Code in (Select LF_Filter_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Select_Product_Class_Mapped_To_Login WITH (NOLOCK)  where LF_LoginId = @ProductLoginName)");
                // Binds the login for the product-class filter. A deal whose note has no scheme or
                // product class match has a NULL Product_Code, and IN never matches NULL, so such
                // deals are dropped as well.
                spSCParm[2] = oDBAccess.GetINParameter("@ProductLoginName", DealActionFnParameter.LoginName, DbType.String);
                // An Issuer of "0" skips the issuer condition. Issuer must not be null, because
                // Trim is called on it.
                if (DealActionFnParameter.Issuer.Trim() != "0")
                {
                    l_strB.AppendLine(" AND ND.Note_Issuer =@Issuer  " + Environment.NewLine);
                    spSCParm[9] = oDBAccess.GetINParameter("@Issuer", DealActionFnParameter.Issuer.Trim(), DbType.String);
                }

                // strCriteria decides deal activity. "Include" adds no condition, so active and
                // inactive deals both show. "Exclude" keeps only active ('Y') deals and "Only"
                // keeps only inactive ('N') ones. Any other value also adds no condition.
                if (DealActionFnParameter.strCriteria == "Include")
                {

                }
                else if (DealActionFnParameter.strCriteria == "Exclude")
                {
                    l_strB.AppendLine(" AND  ND.ACTIVE_YNFLAG='Y'" + Environment.NewLine);
                }
                else if (DealActionFnParameter.strCriteria == "Only")
                {
                    l_strB.AppendLine(" AND  ND.ACTIVE_YNFLAG='N'" + Environment.NewLine);
                }
                // With no deal number, the search is a date range on the column named by
                // strDateType, compared after trimming and upper-casing. A deal number replaces
                // the date range entirely. DealNo must not be null, since Trim is called on it.
                if (string.IsNullOrEmpty(DealActionFnParameter.DealNo.Trim()))
                {
                    if (DealActionFnParameter.strDateType.ToString().Trim().ToUpper() == "MATURITY DATE")
                    {
                        l_strB.AppendLine(" AND ND.Maturity_Date BETWEEN Convert(datetime,@fromDate  ) AND Convert(datetime,@toDate  ) " + Environment.NewLine);
                    }
                    else if (DealActionFnParameter.strDateType.ToString().Trim().ToUpper() == "PREMATURITY DATE")
                    {
                        l_strB.AppendLine(" AND ND.Prematurity_Date BETWEEN Convert(datetime,@fromDate  ) AND Convert(datetime, @toDate  ) " + Environment.NewLine);
                    }
                    else if (DealActionFnParameter.strDateType.ToString().Trim().ToUpper() == "TRADE DATE")
                    {
                        l_strB.AppendLine(" AND ND.trade_date BETWEEN Convert(datetime, @fromDate  ) AND Convert(datetime, @toDate  ) " + Environment.NewLine);
                    }


                    else if (DealActionFnParameter.strDateType.ToString().Trim().ToUpper() == "REQUEST DATE")
                    {
                        // For REQUEST DATE the timestamp is converted to an 11-character string
                        // and back, which drops the time of day so the whole day matches.
                        // AuditTimestamp is the column DB_Insert_Tranche_Deals_Request sets when a
                        // request is recorded.
                        l_strB.AppendLine(" AND convert(datetime,convert(nvarchar(11),ND.AuditTimestamp)) BETWEEN Convert(datetime, @fromDate  ) AND Convert(datetime, @toDate  ) " + Environment.NewLine);
                    }

                    // Both date parameters are bound whenever no deal number is given, even if
                    // strDateType matched none of the four names and no date condition was added.
                    // The dates are sent as strings and parsed by Convert(datetime, ...) on the
                    // server, so their format must be one SQL Server accepts.
                    spSCParm[0] = oDBAccess.GetINParameter("@fromDate", DealActionFnParameter.fromDate, DbType.String);
                    spSCParm[1] = oDBAccess.GetINParameter("@toDate", DealActionFnParameter.toDate, DbType.String);

                }
                else
                {
                    l_strB.AppendLine(" And ND.Note_Deal_Id LIKE @DealNo   ");
                    // Partial match: a DealNo of "12" becomes "%12%" and finds every deal id that
                    // contains 12. The value is wrapped untrimmed, while the emptiness test above
                    // used the trimmed value.
                    spSCParm[3] = oDBAccess.GetINParameter("@DealNo", "%" + DealActionFnParameter.DealNo + "%", DbType.String);
                }

                // A specific customer id (not "0" and not empty) narrows the search to that
                // customer and skips everything in the else branch. That includes the RM
                // restriction and the ORDER BY, so those results come back in no set order.
                if (DealActionFnParameter.StrCustID != "0" & !string.IsNullOrEmpty(DealActionFnParameter.StrCustID))
                {
                    l_strB.AppendLine(" And Customer_ID = @StrCustID  " + Environment.NewLine);

                    spSCParm[4] = oDBAccess.GetINParameter("@StrCustID", DealActionFnParameter.StrCustID, DbType.String);

                }
                else
                {
                    // CHKLRC adds an RM-name filter. When an RM list is given and is not "ALL", it
                    // is a comma-separated list such as "A,B", split by ParmsToList. Otherwise the
                    // filter uses the RMs mapped to the login.
                    if (DealActionFnParameter.CHKLRC)
                    {
                        if (!string.IsNullOrEmpty(DealActionFnParameter.RM.Trim()) & DealActionFnParameter.RM.Trim().ToUpper() != "ALL")
                        {
                            l_strB.AppendLine(" And ND.RM_Name in(select * From " + PELRORIO_DBN.Instance().DCDDBName + ".[dbo].[ParmsToList](@RM,','))" + Environment.NewLine);
                            spSCParm[11] = oDBAccess.GetINParameter("@RM", DealActionFnParameter.RM, DbType.String);

                        }
                        else
                        {
                            l_strB.AppendLine(" And ND.RM_Name in(SELECT REL_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map with (nolock) WHERE LoginID=@LoginName )" + Environment.NewLine);
                            spSCParm[5] = oDBAccess.GetINParameter("@LoginName", DealActionFnParameter.LoginName.Trim(), DbType.String);

                        }

                    }
                    // Drops deals with an empty customer name. NULL names fail <> '' as well.
                    l_strB.AppendLine(" And Customer_Name <> ''" + Environment.NewLine);
                    // Branch and Scheme must not be null, because Trim is called on them. An empty
                    // or whitespace-only value skips the filter.
                    if (!string.IsNullOrEmpty(DealActionFnParameter.Branch.Trim()))
                    {
                        l_strB.AppendLine(" AND ND.Book_Name =@Branch  " + Environment.NewLine);
                        spSCParm[7] = oDBAccess.GetINParameter("@Branch", DealActionFnParameter.Branch.Trim(), DbType.String);

                    }
                    if (!string.IsNullOrEmpty(DealActionFnParameter.Scheme.Trim()))
                    {
                        l_strB.AppendLine(" AND ND.Note_Type =@Scheme  " + Environment.NewLine);
                        spSCParm[8] = oDBAccess.GetINParameter("@Scheme", DealActionFnParameter.Scheme.Trim(), DbType.String);

                    }
                    if (DealActionFnParameter.Issuer.Trim() != "0")
                    {
                        l_strB.AppendLine(" AND ND.Note_Issuer =@Issuer  " + Environment.NewLine);
                        spSCParm[9] = oDBAccess.GetINParameter("@Issuer", DealActionFnParameter.Issuer.Trim(), DbType.String);

                    }
                    // ISIN is matched as a substring, but it is tested before trimming. A value of
                    // "   " passes the test and becomes "%%", which matches any non-NULL ISIN, so
                    // only deals whose note has no ISIN are dropped.
                    if (!string.IsNullOrEmpty(DealActionFnParameter.strisin))
                    {
                        l_strB.AppendLine(" AND NM.ISIN LIKE @ISIN  ");
                        spSCParm[10] = oDBAccess.GetINParameter("@ISIN", "%" + DealActionFnParameter.strisin.Trim() + "%", DbType.String);
                    }
                    // This RM restriction is added regardless of CHKLRC. With CHKLRC and an RM
                    // list, a deal must therefore both be in the list and be mapped to the login.
                    l_strB.AppendLine(" AND ND.RM_Name in (SELECT REL_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map with (nolock) WHERE LoginID=@RMLoginName ) ");
                    spSCParm[6] = oDBAccess.GetINParameter("@RMLoginName", DealActionFnParameter.LoginName.Trim(), DbType.String);
                    l_strB.AppendLine(" ORDER BY ND.Note_Deal_Id desc" + Environment.NewLine);

                }

                // The table from GetDataTable is returned as is; the finally block still clears
                // the field afterwards.
                return oDBAccess.GetDataTable(l_strB.ToString(), spSCParm);


            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;


            }
        }

        /// <summary>
        /// rejects the given Trache Deal Request
        /// </summary>
        /// <param name="I_lngTDR_ID"></param>
        /// <returns></returns>
        internal bool DB_Tranche_Reject_Deals(string I_lngTDR_ID)
        {
            try
            {
                // Builds a new accessor. This method has no finally, so the field keeps the
                // accessor after it returns.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                StringBuilder strQuery = new StringBuilder();
                IDbDataParameter[] parm = new IDbDataParameter[1];

                strQuery.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Deals_Request WITH (ROWLOCK) ");
                strQuery.AppendLine(" SET TDR_Request_Type = 'R',TDR_Processed_YN='Y' ");
                // I_lngTDR_ID is a comma-separated string of request ids, for example "101,102",
                // turned into rows by ParmsToList, so one call can reject several requests.
                strQuery.AppendLine(" WHERE TDR_Id In (select * From " + PELRORIO_DBN.Instance().DCDDBName + ".[dbo].[ParmsToList](@TDR_IDs,','))");
                // Only unprocessed requests change: those whose flag is 'N', empty or NULL. They
                // become type 'R' with processed flag 'Y'; already processed requests are left as
                // they are.
                strQuery.AppendLine(" AND( TDR_Processed_yn='N' OR TDR_Processed_yn='' OR TDR_Processed_yn is NULL )");
                parm[0] = oDBAccess.GetINParameter("@TDR_IDs", I_lngTDR_ID, DbType.String);

                if (oDBAccess.ExecuteSQL(strQuery.ToString(), parm))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }




        }

        /// <summary>
        /// Clears the unwind request price and validity time in Common..Note_Deals_Misc
        /// </summary>
        /// <param name="strdealid"></param>
        /// <param name="I_strRemark"></param>
        /// <param name="I_strUserID"></param>
        /// <returns></returns>
        public bool DB_Update_Price_Validity_Time(string strdealid, string I_strRemark, string I_strUserID)
        {
            DataTable l_dtComID = new DataTable("Dummy");
            try
            {

                // Builds a new accessor and, with no finally, leaves it in the field after
                // returning.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                StringBuilder strQuery = new StringBuilder();

                IDbDataParameter[] miscParm = new IDbDataParameter[1];
                miscParm[0] = oDBAccess.GetINParameter("@DealID", strdealid, DbType.String);

                strQuery.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals_Misc WITH(ROWLOCK)");
                // The price and the validity time are both cleared to NULL.
                strQuery.AppendLine("set Unwind_Request_Price=NULL,NDM_Unwind_Validity_Time=NULL");
                strQuery.AppendLine(" where Note_Deal_Id =@DealID ");

                // Same chained pattern as DB_Accept_Deal: each update runs only if the previous
                // one returned true. There is no transaction, so a later false leaves the earlier
                // updates in place.
                if (oDBAccess.ExecuteSQL(strQuery.ToString(), miscParm))
                {
                    strQuery.Remove(0, strQuery.Length);

                    IDbDataParameter[] dealParm = new IDbDataParameter[2];
                    dealParm[0] = oDBAccess.GetINParameter("@Remark", I_strRemark, DbType.String);
                    dealParm[1] = oDBAccess.GetINParameter("@DealID", strdealid, DbType.String);

                    strQuery.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH(ROWLOCK)");
                    // Clears Misc11 and replaces Remark with the given text.
                    strQuery.AppendLine("set Misc11='',Remark=@Remark ");
                    strQuery.AppendLine(" where Note_Deal_Id =@DealID ");

                    if (oDBAccess.ExecuteSQL(strQuery.ToString(), dealParm))
                    {
                        strQuery.Remove(0, strQuery.Length);

                        IDbDataParameter[] selectParm = new IDbDataParameter[1];
                        selectParm[0] = oDBAccess.GetINParameter("@DealID", strdealid, DbType.String);

                        strQuery.AppendLine(" Select Misc3 from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals With (NOLOCK) where Note_Deal_Id=@DealID ");
                        l_dtComID = oDBAccess.GetDataTable(strQuery.ToString(), selectParm);
                        if (l_dtComID.Rows.Count > 0)
                        {
                            strQuery.Remove(0, strQuery.Length);

                            string strMisc3 = string.Empty;
                            // Unlike DB_Accept_Deal, there is no empty check on Misc3 here, so an
                            // empty value still runs the request update below with an empty id.
                            strMisc3 = l_dtComID.Rows[0]["Misc3"].ToString();

                            IDbDataParameter[] tdrParm = new IDbDataParameter[1];
                            tdrParm[0] = oDBAccess.GetINParameter("@TDR_Id", strMisc3, DbType.String);

                            strQuery.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Deals_Request WITH (ROWLOCK) ");
                            // Sets the linked request back to type 'R' with processed flag ''.
                            // DB_Tranche_Reject_Deals counts that flag value as unprocessed.
                            strQuery.AppendLine(" SET TDR_Request_Type = 'R',TDR_Processed_YN='' ");
                            strQuery.AppendLine(" WHERE TDR_Id= @TDR_Id ");

                            if (oDBAccess.ExecuteSQL(strQuery.ToString(), tdrParm))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }



            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Update the Remark field (Common..Note_Deals)
        /// </summary>
        /// <param name="I_strRemark"></param>
        /// <param name="I_strDealID"></param>
        /// <param name="I_strUserID"></param>
        /// <returns></returns>
        public bool DB_Update_Remark(string I_strRemark, string I_strDealID, string I_strUserID)
        {
            IDbDataParameter[] parm = new IDbDataParameter[2];
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                StringBuilder strQuery = new StringBuilder();


                // Remark is replaced, not appended to.
                strQuery.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH (ROWLOCK) set Remark=@I_strRemark where Note_deal_id=@I_strDealID ");
                parm[0] = oDBAccess.GetINParameter("@I_strRemark", I_strRemark, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@I_strDealID", I_strDealID, DbType.String);

                if (oDBAccess.ExecuteSQL(strQuery.ToString(), parm))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }

        }

        /// <summary>
        /// Get the List of Products (Common..Note_Master)
        /// </summary>
        /// <param name="I_txtSearch"></param>
        /// <returns></returns>
        public DataTable DB_getProducts(string I_txtSearch)
        {
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                StringBuilder strQuery = new StringBuilder();

                IDbDataParameter[] param = new IDbDataParameter[1];

                strQuery.AppendLine("SELECT  Note_Master_Id, Product_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH (NOLOCK) ");

                // Without search text, param[0] stays null and every product is returned. With
                // text, "bond" becomes "%bond%" after trimming.
                if (!string.IsNullOrEmpty(I_txtSearch))
                {
                    strQuery.AppendLine(" Where Product_Name LIKE @Search");
                    param[0] = oDBAccess.GetINParameter("@Search", "%" + I_txtSearch.Trim() + "%", DbType.String);

                }

                strQuery.AppendLine(" ORDER BY Product_Name ");

                return oDBAccess.GetDataTable(strQuery.ToString(), param);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }
        }

        /// <summary>
        /// Get Current Customer Holding (Customer_Holding_Details)
        /// </summary>
        /// <param name="I_Cust_ID"></param>
        /// <param name="I_strNote_Master_Id"></param>
        /// <returns></returns>
        public System.Data.DataTable DB_Get_Current_Customer_Holding(string I_Cust_ID, string I_strNote_Master_Id)
        {

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                StringBuilder strQuery = new StringBuilder();

                IDbDataParameter[] param = new IDbDataParameter[3];

                string strUnwindAmt = string.Empty;


                DataTable l_dtUnwindAmt = new DataTable("Dummy");


                // Returns the CHD_Net_Amount rows for one customer and note master pair. Only the
                // first two parameter slots are filled.
                strQuery.AppendLine(" SELECT CHD_Net_Amount from " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Holding_Details WITH (NOLOCK) ");
                strQuery.AppendLine(" Where CHD_Customer_ID=@strCustomerID ");
                strQuery.AppendLine(" AND CHD_Note_Master_ID=@I_strNote_Master_Id ");
                param[0] = oDBAccess.GetINParameter("@strCustomerID", I_Cust_ID, DbType.String);

                param[1] = oDBAccess.GetINParameter("@I_strNote_Master_Id", I_strNote_Master_Id, DbType.String);


                return oDBAccess.GetDataTable(strQuery.ToString(), param);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }

        }

        /// <summary>
        /// Insert & Update the Request for Common..Tranche_Deals_Request
        /// </summary>
        /// <param name="DealsinsertFnParamsDTO"></param>
        /// <returns></returns>
        public bool DB_Insert_Tranche_Deals_Request(DealActionLogInsertTrancheDealsDTO DealsinsertFnParamsDTO)
        {
            // The accessor is created before the try, so a failure here is not wrapped in
            // PelroRioServiceException.
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
            string strQuery = "";

            try
            {

                // The transaction covers the id allocation, the insert and the remark update.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);


                #region Insert into Tranche_Deals_Request

                // The next TDR_ID comes from GetNextValue on the same accessor, so it is taken
                // inside the transaction.
                int lngID = DB_Com_Methods.GetNextValue(oDBAccess, "Tranche_Deals_Request", "TDR_ID");

                strQuery = "";
                strQuery = strQuery + "Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Deals_Request ";
                strQuery += " (  TDR_ID,TDR_Note_Deal_ID,TDR_Request_Type,TDR_Processed_YN,TDR_Request_Content,TDR_Requested_By,TDR_Requested_At )";
                // A new request always starts with processed flag 'N' and the server time as its
                // request time.
                strQuery += " Values(@ReqID  , @DealNo  , @strReqType  ,'N',@strXML  ,@LoginName  ,getdate())";

                IDbDataParameter[] parms = new IDbDataParameter[7];

                // The id is bound as a string. Only five of the seven slots are filled.
                parms[0] = oDBAccess.GetINParameter("@ReqID", Convert.ToString(lngID), DbType.String);
                parms[1] = oDBAccess.GetINParameter("@DealNo", Convert.ToString(DealsinsertFnParamsDTO.DealNo), DbType.String);
                parms[2] = oDBAccess.GetINParameter("@strReqType", Convert.ToString(DealsinsertFnParamsDTO.strReqType), DbType.String);
                parms[3] = oDBAccess.GetINParameter("@strXML", Convert.ToString(DealsinsertFnParamsDTO.strXML), DbType.String);
                parms[4] = oDBAccess.GetINParameter("@LoginName", Convert.ToString(DealsinsertFnParamsDTO.LoginName), DbType.String);

                #endregion

                #region update remarks in Note_Deals

                if (oDBAccess.ExecuteSQL(strQuery, parms))
                {
                    strQuery = "";
                    parms = new IDbDataParameter[2];

                    // Sets AuditTimestamp, which is the column the REQUEST DATE search in
                    // DB_Get_TrancheDeals_Details filters on.
                    strQuery = strQuery + "Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH (ROWLOCK) set Remark=@I_strRemark,AuditTimestamp=getdate() where Note_Deal_Id=@DealNo ";

                    parms[0] = oDBAccess.GetINParameter("@I_strRemark", DealsinsertFnParamsDTO.I_strRemark, DbType.String);
                    parms[1] = oDBAccess.GetINParameter("@DealNo", DealsinsertFnParamsDTO.DealNo, DbType.String);
                    #endregion remarks

                    #region update

                    if (oDBAccess.ExecuteSQL(strQuery, parms))
                    {

                        // The commit follows the insert and the remark update. The Misc11 and
                        // Misc3 updates below run after the commit, so if one of them returns
                        // false the method returns false while the request row and remark stay
                        // saved.
                        oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);


                        // The request type decides the follow-up, compared in upper case. 'U' sets
                        // Misc11 to 'GT' and stores the new id in Misc3. SMD, TFO and TFW set
                        // Misc11 to 'BM'. Any other type returns false after the commit.
                        if (DealsinsertFnParamsDTO.strReqType.ToUpper() == "U")
                        {
                            strQuery = "";
                            parms = new IDbDataParameter[1];
                            parms[0] = oDBAccess.GetINParameter("@DealNo", DealsinsertFnParamsDTO.DealNo, DbType.String);


                            strQuery = strQuery + "Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH (ROWLOCK) set Misc11='GT' where Note_Deal_Id=@DealNo ";
                            if (oDBAccess.ExecuteSQL(strQuery, parms))
                            {
                                strQuery = "";
                                parms = new IDbDataParameter[1];
                                parms[0] = oDBAccess.GetINParameter("@DealNo", DealsinsertFnParamsDTO.DealNo, DbType.String);
                                // Misc3 receives the new TDR_ID as text; DB_Accept_Deal and
                                // DB_Update_Price_Validity_Time read it back to find this request.
                                // The id is an int, so it is placed directly into the SQL text.
                                strQuery = strQuery + "Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH (ROWLOCK) set Misc3='" + lngID.ToString() + "' where Note_Deal_Id=@DealNo ";
                                if (oDBAccess.ExecuteSQL(strQuery, parms))
                                { return true; }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (DealsinsertFnParamsDTO.strReqType.ToUpper() == "SMD" | DealsinsertFnParamsDTO.strReqType.ToUpper() == "TFO" | DealsinsertFnParamsDTO.strReqType.ToUpper() == "TFW")
                        {
                            strQuery = "";
                            parms = new IDbDataParameter[1];
                            parms[0] = oDBAccess.GetINParameter("@DealNo", DealsinsertFnParamsDTO.DealNo, DbType.String);
                            strQuery = strQuery + "Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH (ROWLOCK) set Misc11='BM' where Note_Deal_Id=@DealNo ";
                            if (oDBAccess.ExecuteSQL(strQuery, parms))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                        {
                            return false;
                        }


                    }
                    else
                    {
                        // The remark update failed, so the insert is undone as well.
                        oDBAccess.RollBackTransaction(true);
                        return false;
                    }
                    #endregion update



                }
                else
                {
                    // A failed insert rolls back the transaction and returns false.
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception ex)
            {
                //Rollback the Changes
                oDBAccess.RollBackTransaction(true);
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion



    }
}
