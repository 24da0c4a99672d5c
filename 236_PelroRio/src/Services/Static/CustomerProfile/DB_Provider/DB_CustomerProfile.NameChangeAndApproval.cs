/*
 * Data-access methods for customer (account holder) records, each running SQL or stored procedures
 * through an accessor taken from the database factory. A name change is copied onto three note
 * tables in order on one connection, and a failure stops the chain and rolls back unless the
 * caller supplied the connection. The IPQ import runs a score procedure and an optional details
 * procedure, parses their pipe-delimited rows into a one-row table, and maps text answers to
 * scores through Common_Data lookups. Approval, rejection, deactivation and gender updates are
 * single parameterised statements returning the accessor's success flag. Most methods build their
 * SQL in the class-level strSQL builder and set it to null in finally.
 */
using System;
using System.Text;
using System.Data;
using System.ServiceModel;
using PelroRio.DataContracts.Common;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;

using PelroRio.DataContracts.Static.CustomerProfile;
using System.IO;
using System.Runtime.ConstrainedExecution;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    /***************************************************************************************************/
    // Database wrapper class for Customer Profile
    /***************************************************************************************************/
    internal partial class DB_CustomerProfile
    {
        #region Private Member methods
        #region 0002_2995-Customer Master Name Change in AH and all the create time data and current order summary tables.
        /// <summary>
        /// DB_Update_Tranche_Order_Tables_For_Name - TO UPDATE THE NOTE ORDER TABLES FOR NAME CHANGE
        /// </summary>
        /// <param name="I_strCustomerId">PAN</param>
        /// <param name="I_strCustomerName">CUSTOMER NAME</param>
        internal bool DB_Update_Tranche_Order_Tables_For_Name(string I_strCustomerId, string I_strCustomerName, udt_AHName_Update_Count I_udtUpdateCount, bool blnLogDirExist, IFINIQDBAccess I_objDBCon = null)
        {
            // Returns true only when the Note_Order_Customer, Note_Order_RM and Note_Accounts
            // updates all succeed, in that order, and each later update runs only if the one
            // before it succeeded.
            IFINIQDBAccess objDBCon = null;
            string strMessage = null;
            bool blnLocalTransaction = false;
            bool blnStatus = false;
            StringBuilder l_StrSQL = null;
            IDbCommand objDBCMD = null;
            string strErrLogPath = null;
            InsertEditAHResponse objResponse = new InsertEditAHResponse();
            try
            {
                // SET - Transaction
                if (I_objDBCon != null)
                {
                    // With a caller-supplied connection, this method neither begins, commits nor
                    // rolls back, so those statements join whatever transaction the caller
                    // controls.
                    objDBCon = (IFINIQDBAccess)I_objDBCon;
                    blnLocalTransaction = false;
                }
                else
                {
                    // Without a caller connection, the method opens its own accessor and owns the
                    // transaction, so it must commit on success and roll back on any failure or
                    // exception.
                    objDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    blnLocalTransaction = true;
                }
                if (blnLocalTransaction)
                {
                    // The transaction is begun before the first update so that all three tables
                    // change together or not at all.
                    objDBCon.BeginTransaction(OnErrorAction.RollBack);
                }
                l_StrSQL = new StringBuilder();
                // Note_Order_Customer rows have no customer id of their own, so they are matched
                // to the customer through Note_Accounts, where Parent_RO_Id equals NA_RO_ID.
                l_StrSQL.AppendLine(" Update NOC  SET Customer_Name = @CustomerName");
                l_StrSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_Customer NOC  , " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts NA");
                l_StrSQL.AppendLine(" Where NA.NA_Customer_ID = @CustomerId");
                l_StrSQL.AppendLine(" AND NOC.Parent_RO_Id = NA.NA_RO_ID");

                // O_intTemp is set to zero before each statement and then added into that table's
                // running count, so counts held in the passed object carry across calls.
                I_udtUpdateCount.O_intTemp = 0;
                // A fresh parameter array is built for every execution, binding @CustomerName and
                // @CustomerId by name.
                if (objDBCon.ExecuteSQL(l_StrSQL.ToString(), GetNameChangeParameters(objDBCon, I_strCustomerId, I_strCustomerName)))
                {
                    I_udtUpdateCount.O_cntNOC = I_udtUpdateCount.O_cntNOC + I_udtUpdateCount.O_intTemp;

                    strMessage = I_udtUpdateCount.O_cntNOC + " Note Order Customer updated for Customer name change of PAN : " + I_strCustomerId;
                    if (blnLogDirExist)
                    {
                        File.WriteAllText(strErrLogPath, "I|" + strMessage);
                    }

                    l_StrSQL.AppendLine(" Update NOR ");
                    l_StrSQL.AppendLine(" SET Customer_Name = @CustomerName");
                    // Note_Order_RM is joined to Note_Accounts on RO_Id rather than on
                    // Parent_RO_Id as in the first update.
                    l_StrSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NOR");
                    l_StrSQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts NA");
                    l_StrSQL.AppendLine(" Where NA.NA_Customer_ID = @CustomerId");
                    l_StrSQL.AppendLine(" AND NOR.RO_Id = NA.NA_RO_ID");
                    I_udtUpdateCount.O_intTemp = 0;

                    if (objDBCon.ExecuteSQL(l_StrSQL.ToString(), GetNameChangeParameters(objDBCon, I_strCustomerId, I_strCustomerName)))
                    {
                        I_udtUpdateCount.O_cntNOR = I_udtUpdateCount.O_cntNOR + I_udtUpdateCount.O_intTemp;

                        strMessage = I_udtUpdateCount.O_cntNOR + " Note order RM updated for Customer name change of PAN : " + I_strCustomerId;
                        if (blnLogDirExist)
                        {
                            File.WriteAllText(strErrLogPath, "I|" + strMessage);
                        }

                        l_StrSQL.AppendLine(" Update ");
                        l_StrSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts ");
                        // On Note_Accounts the name is held in NA_Customer_Acc_Name and the
                        // customer id is filtered directly, with no join.
                        l_StrSQL.AppendLine(" SET NA_Customer_Acc_Name = @CustomerName");
                        l_StrSQL.AppendLine(" Where NA_Customer_ID = @CustomerId");
                        I_udtUpdateCount.O_intTemp = 0;

                        if (objDBCon.ExecuteSQL(l_StrSQL.ToString(), GetNameChangeParameters(objDBCon, I_strCustomerId, I_strCustomerName)))
                        {
                            I_udtUpdateCount.O_cntNA = I_udtUpdateCount.O_cntNA + I_udtUpdateCount.O_intTemp;

                            strMessage = I_udtUpdateCount.O_cntNA + " Note Accounts updated for Customer name change of PAN : " + I_strCustomerId;
                            if (blnLogDirExist)
                            {
                                File.WriteAllText(strErrLogPath, "I|" + strMessage);
                            }
                            // Only this innermost branch sets success; each else branch records
                            // which table's update failed.
                            objResponse.Response = true;
                            blnStatus = true;
                        }
                        else
                        {
                            objResponse.ErrorMessage = "Error : Update Note_Accounts (UPDATE ACCOUNTS) : AH Name change";
                            objResponse.Response = false;
                            blnStatus = false;
                        }
                    }
                    else
                    {
                        objResponse.ErrorMessage = "Error : Update Note_Order_RM (UPDATE ACCOUNTS) : AH Name change";
                        objResponse.Response = false;
                        blnStatus = false;
                    }
                }
                else
                {
                    objResponse.ErrorMessage = "Error : Update Note_Order_Customer (UPDATE ACCOUNTS) : AH Name change";
                    objResponse.Response = false;
                    blnStatus = false;
                }
                // On success, a local transaction is committed here and the method returns true at
                // once, before the failure path below.
                if (blnStatus)
                {
                    objResponse.Response = true;
                    if (blnLocalTransaction)
                    {
                        objDBCon.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    return true;
                }
                if (blnLogDirExist)
                {
                    File.WriteAllText(strErrLogPath, "E|" + objResponse.ErrorMessage);
                }
                // The failure path rolls back only a local transaction; with a caller connection,
                // the false result is the caller's signal to roll back.
                if (blnLocalTransaction)
                {
                    objDBCon.RollBackTransaction(true);
                }
                return false;
            }
            catch (Exception objException)
            {
                objResponse.Response = false;
                // The null check covers an exception thrown by the factory before any connection
                // existed; the exception is rethrown after the rollback.
                if (blnLocalTransaction && objDBCon != null)
                {
                    objDBCon.RollBackTransaction(true);
                }
                throw (objException);
            }
        }
        private static IDbDataParameter[] GetNameChangeParameters(IFINIQDBAccess objDBCon, string strCustomerId, string strCustomerName)
        {
            IDbDataParameter[] objParam = new IDbDataParameter[2];
            objParam[0] = objDBCon.GetINParameter("@CustomerName", strCustomerName, DbType.String);
            objParam[1] = objDBCon.GetINParameter("@CustomerId", strCustomerId, DbType.String);
            return objParam;
        }
        #endregion
        /// <summary>
        /// Returns the distinct non-empty AH_Resident_YN values held for the entity's account
        /// holders, one value per row.
        /// </summary>
        public DataTable DB_Get_ResidentYN(string EntityID)
        {

            IFINIQDBAccess objDBCon = null;
            IDbDataParameter[] objParam1 = new IDbDataParameter[1];

            try
            {
                // strSQL is a class-level field rather than a local, so it is recreated here and
                // set back to null in finally.
                strSQL = new StringBuilder();
                objDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT DISTINCT(AH_Resident_YN) FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE AH_Entity_Id = @slEntityId");
                // Rows whose flag is the literal text 'NULL' or empty are dropped, so an entity
                // with only such rows yields an empty table.
                strSQL.AppendLine(" AND AH_Resident_YN <> 'NULL' And AH_Resident_YN <> ''");
                objParam1[0] = objDBCon.GetINParameter("@slEntityId", EntityID, DbType.String);
                return objDBCon.GetDataTable(strSQL.ToString(),objParam1);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                objDBCon = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Approves or rejects one account holder by AH_Id and returns the accessor's success flag;
        /// the status is compared case-insensitively by upper-casing it.
        /// </summary>
        internal bool DB_Set_Customer_ApprovedRejected(string sStatus, string AH_Id, string Remarks, string LoginUser)
        {
            IFINIQDBAccess objDBCon = null;
            IDbDataParameter[] objParam = new IDbDataParameter[5];
            try
            {
                strSQL = new StringBuilder();
                objDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                #region Customer Approve

                // Approval marks the record verified (flag 0), stores the caller's status text as
                // the sub-status and copies every *_Pending professional-investor and review
                // column into its live column.
                if (sStatus.ToUpper().ToString() == "APPROVED")
                {
                    strSQL.AppendLine(" UPDATE").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder");
                    strSQL.AppendLine(" SET AH_Verified_By = @LoginUser, ");
                    strSQL.AppendLine(" AH_Verified_At = GetDate(), AH_Verified_YN_FLag = 0, ");
                    strSQL.AppendLine(" AH_Sub_Status = @sStatus, AH_Misc_9 = @Remarks ");

                    // Each of these assignments reads the row's own *_Pending column, so whatever
                    // values were staged before approval become the live values in one statement.
                    strSQL.AppendLine(" ,AH_Professional_Investor_YN = AH_Professional_Investor_YN_Pending");
                    strSQL.AppendLine(" ,AH_IPQ_ProfessionalInvestor_Date = AH_IPQ_ProfessionalInvestor_Date_Pending");
                    strSQL.AppendLine(" ,AH_IPQ_ProfessionalInvestor_NextReview = AH_IPQ_ProfessionalInvestor_NextReview_Pending");
                    strSQL.AppendLine(" ,AH_IPQ_SecurityTransactions_NextReview = AH_IPQ_SecurityTransactions_NextReview_Pending");
                    strSQL.AppendLine(" ,AH_Last_Txn_In_Past_Three_Years = AH_Last_Txn_In_Past_Three_Years_Pending");
                    strSQL.AppendLine(" ,AH_IPQ_Last_Txn_Date = AH_IPQ_Last_Txn_Date_Pending");

                    strSQL.AppendLine(" WHERE AH_Id = @AH_Id");

                    // Four of the five array slots are filled, and the unused slot stays null.
                    objParam[0] = objDBCon.GetINParameter("@LoginUser", LoginUser, DbType.String);
                    objParam[1] = objDBCon.GetINParameter("@sStatus", sStatus, DbType.String);
                    objParam[2] = objDBCon.GetINParameter("@Remarks", Remarks, DbType.String);
                    objParam[3] = objDBCon.GetINParameter("@AH_Id", AH_Id, DbType.String);
                }

                #endregion
                #region Customer Rejected
                else
                    if (sStatus.ToUpper().ToString() == "REJECTED")
                {
                    // Rejection sets the verified flag to 1 and resets the sub-status to
                    // 'PENDING'; the *_Pending columns are left as they are, so the staged values
                    // are not copied.
                    strSQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder");
                    strSQL.AppendLine(" SET AH_Verified_YN_FLag = 1");
                    strSQL.AppendLine(" , AH_Verified_By = @LoginUser, AH_Verified_At = GetDate()");
                    // Both branches write the remarks into AH_Misc_9, replacing what was there
                    // before.
                    strSQL.AppendLine(" , AH_Sub_Status = 'PENDING' , AH_Misc_9 = @Remarks WHERE AH_Id = @AH_Id ");

                    objParam[0] = objDBCon.GetINParameter("@LoginUser", LoginUser, DbType.String);
                    objParam[1] = objDBCon.GetINParameter("@Remarks", Remarks, DbType.String);
                    objParam[2] = objDBCon.GetINParameter("@AH_Id", AH_Id, DbType.String);

                }
                #endregion
                // The result is the accessor's own success flag; an exception is rethrown rather
                // than turned into false.
                if (objDBCon.ExecuteSQL(strSQL.ToString(), objParam))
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
                throw (ex);
            }
            finally
            {
                objDBCon = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Writes the caller's activation flag and remarks for one AH_Id and stamps who made the
        /// change and when, using the server's GetDate().
        /// </summary>
        public bool DB_Set_Customer_Deactivated(string sActiveStatus, string AH_Id, string Remarks, string AppUser)
        {
            IFINIQDBAccess objDBCon = null;
            IDbDataParameter[] objParam = new IDbDataParameter[5];
            try
            {
                strSQL = new StringBuilder();
                objDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. Account_Holder ");
                // AH_Misc_9 is the same column the approval and rejection statements use for
                // remarks, so the last action's remarks overwrite the earlier ones.
                strSQL.AppendLine(" SET AH_Activation_Flag = @sActiveStatus, AH_Misc_9 = @Remarks");
                strSQL.AppendLine(" ,AH_Deactivated_By= @AppUser, AH_Deactivated_At=GetDate() ");
                strSQL.AppendLine(" WHERE AH_Id = @AH_Id ");

                objParam[0] = objDBCon.GetINParameter("@sActiveStatus", sActiveStatus, DbType.String);
                objParam[1] = objDBCon.GetINParameter("@Remarks", Remarks, DbType.String);
                objParam[2] = objDBCon.GetINParameter("@AppUser", AppUser, DbType.String);
                objParam[3] = objDBCon.GetINParameter("@AH_Id", AH_Id, DbType.String);

                if (objDBCon.ExecuteSQL(strSQL.ToString(), objParam))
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
                throw (ex);
            }
            finally
            {
                objDBCon = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Builds a one-row customer table from two stored procedures, keyed by CIF number and by
        /// the entity's region code; columns are filled only from what the procedures return.
        /// </summary>
        internal DataTable DB_Get_Customer_Data_From_IPQ(string sCIFNo, string sp_Get_Customer_Details_From_IPQ, string LinkServerName, string LinkDatabaseName, string EntityId)
        {
            IDbDataParameter[] objParam = new IDbDataParameter[2];
            IDbDataParameter[] objParam1 = new IDbDataParameter[2];
            IDbDataParameter[] objParamEntityCode = new IDbDataParameter[1];
            DataTable dtbl_IPQ_Score, dtbl_IPQ_Details, dtbl_Entity_Code, dtbl_IPQ_Code_ED, dtbl_IPQ_Code_CTH;
            DataView dvCoCH, dvCoEd;
            int intCnt = 0;
            string TimeHorizon = "";
            string sExpTimeHorizon = "";
            string strNewData = "";
            IFINIQDBAccess objDBCon = null;
            // The accessor is obtained before the try block, so a failure here is not caught by
            // the catch below.
            objDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Every column except AH_Birth_Date is untyped, so it holds strings; the birth
                // date column is typed DateTime, so it can only take parsed values.
                DataTable dt_Customer = new DataTable("Dummy");
                foreach (string strColumn in new string[] { "AH_Visually_Impaired_YN", "AH_Risk_Profile_Rating", "AH_IPQ_Last_Update_Date", "AH_IPQ_Last_Update_Within_OneYear", "AH_Education_Level", "AH_IPQ_EducationLevel_Score", "AH_IPQ_TimeHorizon_Score", "AH_Customer_Expected_Time_Horizon", "AH_Net_Worth_Declaration", "AH_CIF_No", "AH_Name", "AH_Address_1", "AH_Address_2", "AH_Address_3", "AH_City", "AH_State", "AH_Doc_Id", "AH_Contact_1", "AH_Contact_2", "AH_Contact_3", "AH_Contact_4", "AH_Email", "AH_Country_Residence", "AH_Country_Nationality", "AH_Doc_Type" })
                {
                    dt_Customer.Columns.Add(strColumn);
                }
                dt_Customer.Columns.Add("AH_Birth_Date", typeof(DateTime));

                objParamEntityCode[0] = objDBCon.GetINParameter("@EntityId", EntityId, DbType.String);
                dtbl_Entity_Code = new DataTable("EntityCode");
                // Entity_Code is used as the @REGION parameter; Rows[0] is read without a count
                // check, so an entity id with no Entity_Master row throws below.
                dtbl_Entity_Code = objDBCon.GetDataTable("SELECT Entity_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WHERE entity_id = @EntityId", objParamEntityCode);

                dtbl_IPQ_Code_CTH = new DataTable("Common_Data_CTH");
                // The Customer_Time_Horizon and Education_Level code lists map answer text (Misc1)
                // to a score (Data_Value); they are filtered in memory for each answer row.
                dtbl_IPQ_Code_CTH = objDBCon.GetDataTable("SELECT Data_Value, Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = 'Customer_Time_Horizon'");

                dtbl_IPQ_Code_ED = new DataTable("Common_Data_EDU");
                dtbl_IPQ_Code_ED = objDBCon.GetDataTable("SELECT Data_Value, Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = 'Education_Level'");

                // The two arrays hold the same CIF and region values, one array for each stored
                // procedure call.
                objParam[0] = objDBCon.GetINParameter("@CIF", sCIFNo, DbType.String);
                objParam[1] = objDBCon.GetINParameter("@REGION", dtbl_Entity_Code.Rows[0]["Entity_Code"].ToString(), DbType.String);

                objParam1[0] = objDBCon.GetINParameter("@CIF", sCIFNo, DbType.String);
                objParam1[1] = objDBCon.GetINParameter("@REGION", dtbl_Entity_Code.Rows[0]["Entity_Code"].ToString(), DbType.String);

                dtbl_IPQ_Score = new DataTable("IPQScore");
                dtbl_IPQ_Details = new DataTable("CustomerDetails");

                string QueryString = "sp_PelroRio_getIPQ_Score";
                // The score procedure returns rows whose first column is pipe-delimited text; each
                // row is matched by keyword below, and the first check it passes ends its handling
                // through continue.
                objDBCon.FillDataTableFromStProc(ref dtbl_IPQ_Score, QueryString, objParam);

                DateTime dtCheck;

                if (dtbl_IPQ_Score.Rows.Count > 0)
                {
                    // The single output row is added only when score rows exist; the details
                    // section adds it later if needed.
                    dt_Customer.Rows.Add(dt_Customer.NewRow());
                    for (intCnt = 0; intCnt <= (dtbl_IPQ_Score.Rows.Count - 1); intCnt++)
                    {
                        // The visually-impaired answer is read from the first character: a leading
                        // Y or y is stored as is, and anything else becomes "N".
                        if (dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().ToUpper().Contains("VISUALLYIMPAIRED"))
                        {
                            if (dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().Substring(0, 1).ToUpper() == "Y")
                            {
                                dt_Customer.Rows[0]["AH_Visually_Impaired_YN"] = dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().Substring(0, 1);
                            }
                            else
                            {
                                dt_Customer.Rows[0]["AH_Visually_Impaired_YN"] = "N";
                            }
                            continue;
                        }
                        // Any row whose text contains CIF is skipped before the category and date
                        // checks, so those keywords are never looked for in such a row.
                        if (dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().ToUpper().Contains("CIF"))
                        {
                            continue;
                        }
                        if (dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().ToUpper().Contains("CATEGORYNO"))
                        {
                            // The rating is the text before the first pipe, e.g. "3|CategoryNo"
                            // gives "3"; a row without a pipe makes IndexOf return -1 and
                            // Substring throw.
                            dt_Customer.Rows[0]["AH_Risk_Profile_Rating"] = dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().Substring(0, dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().IndexOf("|"));
                            continue;
                        }

                        if (dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().ToUpper().Contains("UPDATEDATE"))
                        {
                            dt_Customer.Rows[0]["AH_IPQ_Last_Update_Date"] = dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().Substring(0, dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().IndexOf("|"));
                            if (DateTime.TryParse(dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().Substring(0, dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().IndexOf("|")), out dtCheck))
                            {
                                // The flag compares against today minus one year: a date eleven
                                // months back gives "Y" and one thirteen months back gives "N",
                                // and an unparsable date also gives "N".
                                dt_Customer.Rows[0]["AH_IPQ_Last_Update_Within_OneYear"] = dtCheck >= DateTime.Today.AddYears(-1) ? "Y" : "N";
                            }
                            else
                            {
                                dt_Customer.Rows[0]["AH_IPQ_Last_Update_Within_OneYear"] = "N";
                            }
                            continue;
                        }
                        if (dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().ToUpper().Contains("EDUCATION LEVEL"))
                        {
                            dvCoEd = dtbl_IPQ_Code_ED.DefaultView;
                            dvCoEd.RowFilter = "";
                            // The match uses the second pipe field from Get_CustomerData, with
                            // single quotes doubled so the value fits inside the RowFilter string
                            // literal.
                            dvCoEd.RowFilter = "Misc1 " + "=" + " " + "'" + Get_CustomerData(dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString()).Replace("'", "''") + "'";
                            // Without a matching Misc1, both the level text and its score are
                            // cleared rather than left unset.
                            if (dvCoEd.Count > 0)
                            {
                                dt_Customer.Rows[0]["AH_Education_Level"] = Get_CustomerData(dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString());
                                dt_Customer.Rows[0]["AH_IPQ_EducationLevel_Score"] = dvCoEd[0]["Data_Value"].ToString();
                            }
                            else
                            {
                                dt_Customer.Rows[0]["AH_Education_Level"] = "";
                                dt_Customer.Rows[0]["AH_IPQ_EducationLevel_Score"] = "";
                            }
                            // DefaultView belongs to the lookup table, so its filter is cleared
                            // after each use so that later reads start unfiltered.
                            dvCoEd.RowFilter = "";
                            continue;
                        }
                        if (dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().ToUpper().Contains("INVESTMENT TIME HORIZON"))
                        {
                            // The answer is normalised before matching: "years" is removed before
                            // "year" so no stray "s" is left, then spaces go, e.g. "3 - 5 years"
                            // becomes "3-5".
                            TimeHorizon = Get_CustomerData(dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString()).Replace("years", "").Replace("year", "").Replace(" ","");
                            dvCoCH = dtbl_IPQ_Code_CTH.DefaultView;
                            dvCoCH.RowFilter = "";
                            dvCoCH.RowFilter = "Misc1" + " = " + "'" + TimeHorizon.Replace("'", "''") + "'";
                            if (dvCoCH.Count > 0)
                            {
                                // More than one time-horizon row is accumulated comma-separated,
                                // e.g. matches scoring 2 and 3 give "2,3", and the texts are
                                // joined the same way.
                                if (string.IsNullOrEmpty(sExpTimeHorizon))
                                {
                                    sExpTimeHorizon = dvCoCH[0]["Data_Value"].ToString() ?? "";
                                }
                                else
                                {
                                    sExpTimeHorizon = sExpTimeHorizon + "," + dvCoCH[0]["Data_Value"].ToString();
                                }
                                dt_Customer.Rows[0]["AH_IPQ_TimeHorizon_Score"] = sExpTimeHorizon;
                                // Texts are appended only for rows whose code matched, so the text
                                // list and the score list stay in step.
                                if (string.IsNullOrEmpty(strNewData))
                                {
                                    strNewData = TimeHorizon ?? "";
                                }
                                else
                                {
                                    strNewData = strNewData + "," + TimeHorizon;
                                }
                                dt_Customer.Rows[0]["AH_Customer_Expected_Time_Horizon"] = strNewData ?? "";

                            }
                            dvCoCH.RowFilter = "";

                            continue;
                        }
                        if (dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString().ToUpper().Contains("PERSONAL NET WORTH"))
                        {
                            // The net worth declaration is stored as the raw second pipe field,
                            // with no code lookup.
                            dt_Customer.Rows[0]["AH_Net_Worth_Declaration"] = Get_CustomerData(dtbl_IPQ_Score.Rows[intCnt].ItemArray[0].ToString());
                            continue;
                        }
                    }
                }
                // The details procedure is named by the caller and runs only when a name is given;
                // otherwise dtbl_IPQ_Details stays an empty table.
                if (!string.IsNullOrEmpty(sp_Get_Customer_Details_From_IPQ))
                {
                    objDBCon.FillDataTableFromStProc(ref dtbl_IPQ_Details, sp_Get_Customer_Details_From_IPQ, objParam1);

                    if (dtbl_IPQ_Details.Rows.Count > 0)
                    {
                        // When the score procedure returned nothing, this adds the single row so
                        // the details can still be written.
                        if (dt_Customer.Rows.Count == 0)
                        {
                            dt_Customer.Rows.Add(dt_Customer.NewRow());
                        }
                        // Fields are read by column position from the procedure's first row;
                        // ordinal 1 and several others are skipped, so the procedure's column
                        // order must stay fixed.
                        dt_Customer.Rows[0]["AH_CIF_No"] = dtbl_IPQ_Details.Rows[0].ItemArray[0].ToString();
                        dt_Customer.Rows[0]["AH_Name"] = dtbl_IPQ_Details.Rows[0].ItemArray[2].ToString();
                        dt_Customer.Rows[0]["AH_Address_1"] = dtbl_IPQ_Details.Rows[0].ItemArray[3].ToString();
                        dt_Customer.Rows[0]["AH_Address_2"] = dtbl_IPQ_Details.Rows[0].ItemArray[4].ToString();
                        dt_Customer.Rows[0]["AH_Address_3"] = dtbl_IPQ_Details.Rows[0].ItemArray[5].ToString();
                        dt_Customer.Rows[0]["AH_City"] = dtbl_IPQ_Details.Rows[0].ItemArray[6].ToString();
                        dt_Customer.Rows[0]["AH_State"] = dtbl_IPQ_Details.Rows[0].ItemArray[7].ToString();
                        dt_Customer.Rows[0]["AH_Doc_Id"] = dtbl_IPQ_Details.Rows[0].ItemArray[15].ToString();
                        dt_Customer.Rows[0]["AH_Contact_1"] = dtbl_IPQ_Details.Rows[0].ItemArray[17].ToString();
                        dt_Customer.Rows[0]["AH_Contact_2"] = dtbl_IPQ_Details.Rows[0].ItemArray[18].ToString();
                        dt_Customer.Rows[0]["AH_Contact_3"] = dtbl_IPQ_Details.Rows[0].ItemArray[19].ToString();
                        dt_Customer.Rows[0]["AH_Contact_4"] = dtbl_IPQ_Details.Rows[0].ItemArray[20].ToString();
                        dt_Customer.Rows[0]["AH_Email"] = dtbl_IPQ_Details.Rows[0].ItemArray[21].ToString();

                        // The birth date is written only when the text is non-empty and parses;
                        // otherwise the typed column stays DBNull.
                        if (!(string.IsNullOrEmpty(dtbl_IPQ_Details.Rows[0].ItemArray[22].ToString())))
                        {
                            if (DateTime.TryParse(dtbl_IPQ_Details.Rows[0].ItemArray[22].ToString(), out dtCheck) == true)
                            {
                                dt_Customer.Rows[0]["AH_Birth_Date"] = Convert.ToDateTime(dtbl_IPQ_Details.Rows[0].ItemArray[22].ToString());
                            }
                        }
                        // Residence comes from ordinal 25 and nationality from ordinal 24, the
                        // reverse of their order here.
                        dt_Customer.Rows[0]["AH_Country_Residence"] = dtbl_IPQ_Details.Rows[0].ItemArray[25].ToString();
                        dt_Customer.Rows[0]["AH_Country_Nationality"] = dtbl_IPQ_Details.Rows[0].ItemArray[24].ToString();
                        dt_Customer.Rows[0]["AH_Doc_Type"] = dtbl_IPQ_Details.Rows[0].ItemArray[26].ToString();
                    }
                }
                // Both branches return the same table; with no data from either procedure it has
                // all columns but no rows.
                if (dtbl_IPQ_Score.Rows.Count == 0 & dtbl_IPQ_Details.Rows.Count == 0)
                {
                    return dt_Customer;
                }
                else
                {
                    return dt_Customer;
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                objDBCon = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the text between the first and second pipe, e.g. "EDU|Degree|4" gives sCode
        /// "EDU", then "Degree|4", then "Degree".
        /// </summary>
        internal string Get_CustomerData(string sParameter)
        {
            String sCode = "";
            String sValue = "";
            try
            {
                sCode = sParameter.Substring(0, sParameter.IndexOf("|"));
                // The start index skips the code and its pipe, and the length takes the whole
                // remainder, so this Substring cannot run past the end.
                sValue = sParameter.Substring(sCode.Length + 1, sParameter.Length - (sCode.Length + 1));
                // With only one pipe, e.g. "EDU|Degree", IndexOf returns -1, Substring throws, and
                // the exception is rethrown to the caller.
                sValue = sValue.Substring(0, sValue.IndexOf("|"));
                return sValue;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }
        /// <summary>
        /// Sets AH_Gender on every Account_Holder row carrying the given CIF number and returns the
        /// accessor's success flag.
        /// </summary>
        internal bool DB_Set_Gender(string Str_AH_CIF_No, string Str_AH_Gender)
        {
            IFINIQDBAccess objDBCon = null;
            IDbDataParameter[] objParam = new IDbDataParameter[2];
            try
            {
                objDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                // Unlike the other statements, this table name has no database prefix.
                strSQL.AppendLine(" UPDATE Account_Holder SET AH_Gender = @Str_AH_Gender");
                strSQL.AppendLine(" WHERE AH_CIF_No = @Str_AH_CIF_No");

                objParam[0] = objDBCon.GetINParameter("@Str_AH_Gender", Str_AH_Gender, DbType.String);
                objParam[1] = objDBCon.GetINParameter("@Str_AH_CIF_No", Str_AH_CIF_No, DbType.String);
                if (objDBCon.ExecuteSQL(strSQL.ToString(), objParam))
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
                throw (ex);
            }
            finally
            {
                objDBCon = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Reads account holders of one entity, narrowed by I_Mode: "AH_Id" filters by holder id,
        /// "AH_Doc_Type_Id" filters by document id and CIF, and any other value returns every
        /// holder of the entity.
        /// </summary>
        internal DataTable DB_Get_Account_Holder_By_Id(string I_Mode, string I_AH_Doc_Type_Id, string I_AH_Id, string I_CIFNo, string I_EntityId)
        {
            IFINIQDBAccess objDBCon = null;
            IDbDataParameter[] objParam = new IDbDataParameter[5];
            try
            {
                DataTable dt_Customer = new DataTable("Dummy");
                objDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT AH_ID, AH_Doc_Id, AH_Doc_Type, AH_Name, AH_Address_1, AH_Address_2, AH_Address_3, AH_Address_4, AH_Type_1,");
                strSQL.AppendLine(" AH_City, AH_State, AH_State_Code, ");
                strSQL.AppendLine(" AH_Country, AH_Contact_1, AH_Contact_2, AH_Contact_3, AH_Contact_4, AH_Contact_5, AH_Contact_6, AH_Email, AH_Alternate_Doc_ID, ");
                strSQL.AppendLine(" AH_Alternate_Doc_Type, AH_CIF_No, AH_Salutation, AH_Country_Residence, AH_Country_Nationality, AH_Occupation_Business_Code, ");
                strSQL.AppendLine(" AH_Birth_Date, AH_Company_Type, AH_Country_Registration, AH_Sbu_Code, AH_Registration_Date, AH_Misc_1, AH_Misc_2, AH_Misc_3,");
                strSQL.AppendLine(" AH_Misc_4, AH_Misc_5, ");
                strSQL.AppendLine(" AH_Misc_6, AH_Misc_7, AH_Misc_8, AH_Misc_9, AH_Sub_Status, AH_VIP_Code, AH_Class_Type, AH_Tax_1, AH_Tax_2, AH_Tax_3, ");
                strSQL.AppendLine(" AH_Created_At, AH_Created_By, AH_Activation_Flag, AH_Edited_By, AH_Edited_At, AH_Verified_By, AH_Verified_At,");
                strSQL.AppendLine(" AH_Verified_YN_FLag, AH_CounterParty_Id, AH_PCM_Id, AH_Foreign_Address_YN, AH_Entity_Id, ");
                strSQL.AppendLine(" AH_Deactivated_At, AH_Deactivated_By, AH_Issue_Country, AH_Country_Exposure, ");
                strSQL.AppendLine(" AH_Type_2, AH_Rel_Manager, AH_Industry_code, AH_Signature_Link, AH_Resident_YN, AH_Insert_Source,");
                // CM1 gives the nationality's country name and CM2 gives the country name under
                // the alias 'Country'; both are left joins, so holders with unknown codes still
                // appear.
                strSQL.AppendLine(" CM1.Country_Name ,CM2.Country_Name as 'Country', ");
                strSQL.AppendLine(" AH_IPQ_Last_Update_Date, AH_IPQ_Last_Update_Within_OneYear, AH_Risk_Profile_Rating, AH_Customer_Expected_Time_Horizon, ");
                strSQL.AppendLine(" AH_Net_Worth_Declaration, AH_Age, AH_Education_Level, AH_Visually_Impaired_YN, AH_Professional_Investor_YN,");
                strSQL.AppendLine(" AH_Last_Txn_In_Past_Three_Years, AH_IPQ_Last_Review_Date, AH_IPQ_Last_Txn_Date,");
                strSQL.AppendLine(" AH_IPQ_VisuallyImpaired_Score, AH_IPQ_EducationLevel_Score, AH_IPQ_TimeHorizon_Score,");
                strSQL.AppendLine(" AH_IPQ_NetWorth_Score, AH_IPQ_LastUpdate_NextReview,");
                strSQL.AppendLine(" AH_IPQ_ProfessionalInvestor_NextReview, AH_IPQ_SecurityTransactions_NextReview, ");
                strSQL.AppendLine(" AH_IPQ_ProfessionalInvestor_Date,AH_Update_Mode");

                strSQL.AppendLine(" ,AH_Professional_Investor_YN_Pending, AH_IPQ_ProfessionalInvestor_Date_Pending, AH_IPQ_ProfessionalInvestor_NextReview_Pending ");
                strSQL.AppendLine(" ,AH_IPQ_SecurityTransactions_NextReview_Pending, AH_Last_Txn_In_Past_Three_Years_Pending, AH_IPQ_Last_Txn_Date_Pending");
                strSQL.AppendLine(" ,AH_Staff_Indicator, AH_Race_Code, AH_Schedule_Code, AH_Sector_Code, AH_Premier_Indicator_YN, AH_Customer_Segment, AH_Gender");
                // The sector description is a per-row subquery on Common_Data, and COALESCE turns
                // a null Misc1 into an empty string.
                strSQL.AppendLine(", (SELECT COALESCE(Misc1, '') FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = 'Sector_Code' AND Data_Value = AH_Sector_Code) Sector_Code_Desc");

                strSQL.AppendLine(" , AH_Customer_Type,AH_Allocation_Code,AH_Involved_party_Type,AH_Business_Type,AH_Customer_Source_Channel,AH_Tax_ID,AH_Parent_Company,AH_Risk_Reason,Ah_Risk_Profile_Level,AH_Salutation,AH_Suggested_Spread,AH_Officer_Name,AH_Officer_Name1,AH_Officer_Name2 ");
                strSQL.AppendLine(" , AH_Officer_Name3,AH_Customer_Tier ,AH_Cust_RevalueMethod,AH_Target_Volume ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Country_Master CM1 WITH(NOLOCK) ON AH.AH_Country_Nationality = CM1.Country_Code LEFT OUTER JOIN ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Country_Master CM2 WITH(NOLOCK) ON AH.AH_Country = CM2.Country_Code ");
                strSQL.AppendLine(" WHERE ");
                strSQL.AppendLine(" AH.AH_Entity_Id= @I_EntityId");
                // The mode strings are compared exactly, including case, so any other spelling
                // applies only the entity filter.
                if (I_Mode == "AH_Id")
                {
                    strSQL.AppendLine(" AND AH.AH_Id= @I_AH_Id");
                }
                else if (I_Mode == "AH_Doc_Type_Id")
                {
                    strSQL.AppendLine(" AND  AH.Ah_Doc_Id = @I_AH_Doc_Type_Id ");
                    // ISNULL lets an empty I_CIFNo match holders whose CIF is null.
                    strSQL.AppendLine(" AND ISNULL(AH.AH_CIF_No,'') = @I_CIFNo");
                }

                // All four parameters are bound whatever the mode; those the chosen SQL does not
                // mention are simply unused.
                objParam[0] = objDBCon.GetINParameter("@I_EntityId", I_EntityId, DbType.String);
                objParam[1] = objDBCon.GetINParameter("@I_AH_Id", I_AH_Id, DbType.String);
                // I_AH_Doc_Type_Id is dereferenced and trimmed even in "AH_Id" mode, so it must
                // not be null in any mode.
                objParam[2] = objDBCon.GetINParameter("@I_AH_Doc_Type_Id", I_AH_Doc_Type_Id.ToString().Trim(), DbType.String);
                objParam[3] = objDBCon.GetINParameter("@I_CIFNo", I_CIFNo, DbType.String);
                dt_Customer = objDBCon.GetDataTable(strSQL.ToString(), objParam);
                return dt_Customer;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                objDBCon = null;
                strSQL = null;
            }
        }
        #endregion
    }
}
