/*
 * Writes and reads customer records and per-customer alternate addresses by building SQL text in
 * StringBuilders and binding values through the accessor's GetINParameter.
 * DB_Insert_Update_Diff_Address acts on the first address element according to its Mode, writing
 * Address_Master rows and the Customer_Product_Address rows that link them to a customer.
 * DB_Get_Diff_Address reads those rows back, joined on CPA_AM_ID = AM_Id. InsertCustomers creates
 * one customer across four tables under a single generated ID, while DB_Check_CustName_CustID and
 * DB_CHECK_DUPLICATE_ELIACCNO look up existing customers and account numbers. The last four
 * methods share the class field oConn, creating the accessor when it is null, and the three
 * customer methods also share the SQL builder and set both back to null in finally.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.DataContracts;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal partial class CustomerManager
    {
        /// <summary>
        /// Only oCustDiffAddr[0] is applied; any further elements are ignored. The caller must pass
        /// I_objDBConn, because the method uses it directly and never obtains an accessor of its
        /// own. The result is true only when every statement of the chosen branch reports success.
        /// The first ExecuteSQL that fails makes the method return false at once, and statements
        /// that already ran stay applied, since no transaction is opened here. A Mode other than
        /// ADD, EDIT or DELETE writes nothing and returns false.
        /// </summary>
        public bool DB_Insert_Update_Diff_Address(CustomerManagerData oCustData, String sCustomerId, string LoginUser, IFINIQDBAccess I_objDBConn = null)
        {
            StringBuilder SQL_AdMaster = new StringBuilder();
            // Filled only when AM_Id is not an identity column. The generated key is then written
            // into the Address_Master insert and bound again as @AMID in the link insert, so the
            // new Customer_Product_Address row points at the new address through CPA_AM_ID.
            string sAdMasterId = ""; // result of(insert into Address_Master)
            bool bResult = false;
            Customer_Different_Address[] oCustDiffAddr = null;
            try
            {
                oCustDiffAddr = oCustData.oCustDiffAddr;
                // A null first element returns false before any SQL is built. An empty array
                // throws IndexOutOfRangeException here and a null array throws
                // NullReferenceException, and both are rethrown to the caller.
                if(oCustDiffAddr[0] == null)
                {
                    return bResult;
                }
                // Mode is compared after ToString().ToUpper(), so "add", "Add" and "ADD" all take
                // this branch; the EDIT and DELETE tests below work the same way.
                if (oCustDiffAddr[0].Mode.ToString().ToUpper() == "ADD")
                {
                    SQL_AdMaster.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Address_Master ");
                    // The key column is listed only when the database does not generate AM_Id
                    // itself. The same IsIdentitySet test is repeated before the value list so
                    // that the column list and the value list gain or lose the key together. If
                    // the two answers differed, the insert would have one value too many or too
                    // few.
                    if (!I_objDBConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "Address_Master", "AM_Id"))
                    {
                        SQL_AdMaster.AppendLine("([AM_ID], ");
                    }
                    else
                    {
                        SQL_AdMaster.AppendLine("( ");
                    }
                    SQL_AdMaster.AppendLine("[AM_Address_Line1] ");
                    SQL_AdMaster.AppendLine(",[AM_Address_Line2] ");
                    SQL_AdMaster.AppendLine(",[AM_Address_Line3] ");
                    SQL_AdMaster.AppendLine(",[AM_City] ");
                    SQL_AdMaster.AppendLine(",[AM_State] ");
                    SQL_AdMaster.AppendLine(",[AM_Country] ");
                    SQL_AdMaster.AppendLine(",[AM_Zip_Code] ");
                    SQL_AdMaster.AppendLine(",[AM_Created_At] ");
                    SQL_AdMaster.AppendLine(",[AM_Created_By] ");
                    SQL_AdMaster.AppendLine(",[AM_Description] ");
                    SQL_AdMaster.AppendLine(",[AM_EffectiveDate] ");
                    SQL_AdMaster.AppendLine(",[AM_Daily_Advice_YN] ");
                    SQL_AdMaster.AppendLine(",[AM_Monthly_Statement_YN] ");
                    SQL_AdMaster.AppendLine(",[AM_Contact_1] ");
                    SQL_AdMaster.AppendLine(",[AM_Contact_2] ");
                    SQL_AdMaster.AppendLine(",[AM_Contact_3] ");
                    SQL_AdMaster.AppendLine(",[AM_Contact_4] ");
                    SQL_AdMaster.AppendLine(",[AM_Language_ID]) ");
                    SQL_AdMaster.AppendLine("VALUES ( ");
                    if (!I_objDBConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "Address_Master", "AM_Id"))
                    {
                        // The next key from GetNextValue is appended as literal text followed by a
                        // comma, not bound as a parameter. For example, a returned 105 makes the
                        // value list start "105," followed by @Line_1.
                        sAdMasterId = Convert.ToString(DB_Com_Methods.GetNextValue(I_objDBConn, PELRORIO_DBN.Instance().CommonDBName + "..Address_Master", "AM_Id"));
                        SQL_AdMaster.AppendLine(sAdMasterId + ",");
                    }
                    SQL_AdMaster.AppendLine("@Line_1");
                    SQL_AdMaster.AppendLine(",@Line_2");
                    SQL_AdMaster.AppendLine(",@Line_3");
                    SQL_AdMaster.AppendLine(",@City");
                    SQL_AdMaster.AppendLine(",@State");
                    SQL_AdMaster.AppendLine(",@Country");
                    SQL_AdMaster.AppendLine(",@ZipCode");
                    // AM_Created_At takes the database server's getDate() rather than a
                    // client-side time, and AM_Created_By takes the LoginUser parameter; the EDIT
                    // branch leaves both of these columns unchanged.
                    SQL_AdMaster.AppendLine(",getDate()");
                    SQL_AdMaster.AppendLine(",@LoginUser");
                    SQL_AdMaster.AppendLine(",@Description");
                    SQL_AdMaster.AppendLine(",@Effective_Date");
                    SQL_AdMaster.AppendLine(",@Daily_Advice");
                    SQL_AdMaster.AppendLine(",@Monthly_Statement");
                    SQL_AdMaster.AppendLine(",@Contact1");
                    SQL_AdMaster.AppendLine(",@Contact2");
                    SQL_AdMaster.AppendLine(",@Contact3");
                    SQL_AdMaster.AppendLine(",@Contact4");
                    SQL_AdMaster.AppendLine(",@Language");
                    SQL_AdMaster.AppendLine(") ");

                    // All values come from the first address element except @LoginUser, which is
                    // the caller's login. Each is bound as DbType.String, so conversion to the
                    // column types happens in the database.
                    IDbDataParameter[] p_Param = new IDbDataParameter[18];
                    p_Param[0] = I_objDBConn.GetINParameter("@Line_1", oCustDiffAddr[0].Line_1, DbType.String);
                    p_Param[1] = I_objDBConn.GetINParameter("@Line_2", oCustDiffAddr[0].Line_2, DbType.String);
                    p_Param[2] = I_objDBConn.GetINParameter("@Line_3", oCustDiffAddr[0].Line_3, DbType.String);
                    p_Param[3] = I_objDBConn.GetINParameter("@City", oCustDiffAddr[0].City, DbType.String);
                    p_Param[4] = I_objDBConn.GetINParameter("@State", oCustDiffAddr[0].State, DbType.String);
                    p_Param[5] = I_objDBConn.GetINParameter("@Country", oCustDiffAddr[0].Country, DbType.String);
                    p_Param[6] = I_objDBConn.GetINParameter("@ZipCode", oCustDiffAddr[0].ZipCode, DbType.String);
                    p_Param[7] = I_objDBConn.GetINParameter("@LoginUser", LoginUser, DbType.String);
                    p_Param[8] = I_objDBConn.GetINParameter("@Description", oCustDiffAddr[0].Description, DbType.String);
                    // The effective date goes through Core_Date.PelroRioDateTime before it is
                    // bound as a string. The EDIT branch binds Effective_Date.ToString() directly
                    // instead.
                    p_Param[9] = I_objDBConn.GetINParameter("@Effective_Date", Core_Date.PelroRioDateTime(oCustDiffAddr[0].Effective_Date), DbType.String);
                    p_Param[10] = I_objDBConn.GetINParameter("@Daily_Advice", oCustDiffAddr[0].Daily_Advice, DbType.String);
                    p_Param[11] = I_objDBConn.GetINParameter("@Monthly_Statement", oCustDiffAddr[0].Monthly_Statement, DbType.String);
                    p_Param[12] = I_objDBConn.GetINParameter("@Contact1", oCustDiffAddr[0].Contact1, DbType.String);
                    p_Param[13] = I_objDBConn.GetINParameter("@Contact2", oCustDiffAddr[0].Contact2, DbType.String);
                    p_Param[14] = I_objDBConn.GetINParameter("@Contact3", oCustDiffAddr[0].Contact3, DbType.String);
                    p_Param[15] = I_objDBConn.GetINParameter("@Contact4", oCustDiffAddr[0].Contact4, DbType.String);
                    p_Param[16] = I_objDBConn.GetINParameter("@Language", oCustDiffAddr[0].Language, DbType.String);

                    // A failed address insert returns false before the link statement is built, so
                    // no Customer_Product_Address row is written for an address that was not
                    // stored.
                    if (I_objDBConn.ExecuteSQL(SQL_AdMaster.ToString(), p_Param))
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                        return bResult;
                    }
                    // A new builder is needed because the link insert is a separate statement;
                    // appending to the old builder would resend the address insert together with
                    // the link insert.
                    SQL_AdMaster = new StringBuilder();
                    SQL_AdMaster.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Address ");
                    // Same pairing as for Address_Master: CPA_ID appears in the column list and in
                    // the values only when the table does not generate it, and both checks must
                    // give the same answer.
                    if (!I_objDBConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "Customer_Product_Address", "CPA_ID"))
                    {
                        SQL_AdMaster.AppendLine("([CPA_ID], ");
                    }
                    else
                    {
                        SQL_AdMaster.AppendLine("( ");
                    }
                    SQL_AdMaster.AppendLine("[CPA_Customer_ID] ");
                    SQL_AdMaster.AppendLine(",[CPA_Product_ID] ");
                    SQL_AdMaster.AppendLine(",[CPA_AM_ID] ");
                    SQL_AdMaster.AppendLine(",[CPA_Hold_Mail_YN] ");
                    SQL_AdMaster.AppendLine(",[CPA_Address_Type_Indicator] ");
                    SQL_AdMaster.AppendLine(",[CPA_Expiry_Date] ");
                    SQL_AdMaster.AppendLine(",[CPA_Created_At] ");
                    SQL_AdMaster.AppendLine(",[CPA_Created_By] ");
                    SQL_AdMaster.AppendLine(",[CPA_Entity_Id]) ");
                    SQL_AdMaster.AppendLine("VALUES ( ");
                    if (!I_objDBConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "Customer_Product_Address", "CPA_ID"))
                    {
                        // Same pattern as the Address_Master key: the generated CPA_ID is written
                        // as literal text and is kept only in this local.
                        String SCPAId = Convert.ToString(DB_Com_Methods.GetNextValue(I_objDBConn, PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Address", "CPA_ID"));
                        SQL_AdMaster.AppendLine(SCPAId + ",");
                    }
                    SQL_AdMaster.AppendLine("@sCustomerId");
                    SQL_AdMaster.AppendLine(",@Product");
                    SQL_AdMaster.AppendLine(",@AMID");
                    SQL_AdMaster.AppendLine(",@Hold_Mail_YN");
                    // Every link row written here carries the literal indicator 'D'.
                    // DB_Get_Diff_Address filters on CPA_Address_Type_Indicator, so rows added by
                    // this method come back only when it is called with "D" as the indicator.
                    SQL_AdMaster.AppendLine(",'D'");
                    SQL_AdMaster.AppendLine(",@Expiry_Date");
                    SQL_AdMaster.AppendLine(",getDate()");
                    SQL_AdMaster.AppendLine(",@LoginUser");
                    SQL_AdMaster.AppendLine(",@Entity_Id");
                    SQL_AdMaster.AppendLine(") ");
                    p_Param = new IDbDataParameter[8];
                    p_Param[0] = I_objDBConn.GetINParameter("@sCustomerId", sCustomerId, DbType.String);
                    p_Param[1] = I_objDBConn.GetINParameter("@Product", oCustDiffAddr[0].Product, DbType.String);
                    p_Param[2] = I_objDBConn.GetINParameter("@AMID", sAdMasterId, DbType.String);
                    p_Param[3] = I_objDBConn.GetINParameter("@Hold_Mail_YN", oCustDiffAddr[0].Hold_Mail_YN, DbType.String);
                    p_Param[4] = I_objDBConn.GetINParameter("@Expiry_Date", oCustDiffAddr[0].Expiry_Date.ToString(), DbType.String);
                    p_Param[5] = I_objDBConn.GetINParameter("@LoginUser", LoginUser, DbType.String);
                    p_Param[6] = I_objDBConn.GetINParameter("@Entity_Id", oCustDiffAddr[0].Entity_Id.ToString(), DbType.String);

                    // If the link insert fails the method returns false, but the Address_Master
                    // row inserted above has already been written and is not removed.
                    if (I_objDBConn.ExecuteSQL(SQL_AdMaster.ToString(), p_Param))
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                        return bResult;
                    }


                }
                else if (oCustDiffAddr[0].Mode.ToString().ToUpper() == "EDIT")
                {
                    // EDIT rewrites the address row whose AM_Id equals the element's AM_ID, and
                    // then its link row. Most placeholders here carry an extra "1": Line_1 becomes
                    // @Line_11 and Contact1 becomes @Contact11. Each must match the name given to
                    // GetINParameter below. AM_Created_At and AM_Created_By are not in the SET
                    // list, so they keep their insert values.
                    SQL_AdMaster = new StringBuilder();
                    SQL_AdMaster.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Address_Master Set ");
                    SQL_AdMaster.AppendLine("[AM_Address_Line1]=@Line_11");
                    SQL_AdMaster.AppendLine(",[AM_Address_Line2]=@Line_12");
                    SQL_AdMaster.AppendLine(",[AM_Address_Line3]=@Line_13");
                    SQL_AdMaster.AppendLine(",[AM_City]=@City1");
                    SQL_AdMaster.AppendLine(",[AM_State]=@State1");
                    SQL_AdMaster.AppendLine(",[AM_Country]=@Country1");
                    SQL_AdMaster.AppendLine(",[AM_Zip_Code]=@ZipCode1");
                    SQL_AdMaster.AppendLine(",[AM_Description]=@Description1");
                    SQL_AdMaster.AppendLine(",[AM_EffectiveDate]=@Effective_Date1");
                    SQL_AdMaster.AppendLine(",[AM_Daily_Advice_YN]=@Daily_Advice1");
                    SQL_AdMaster.AppendLine(",[AM_Monthly_Statement_YN]=@Monthly_Statement1");
                    SQL_AdMaster.AppendLine(",[AM_Contact_1]=@Contact11");
                    SQL_AdMaster.AppendLine(",[AM_Contact_2]=@Contact12");
                    SQL_AdMaster.AppendLine(",[AM_Contact_3]=@Contact13");
                    SQL_AdMaster.AppendLine(",[AM_Contact_4]=@Contact14");
                    SQL_AdMaster.AppendLine(",[AM_Language_ID]=@Language");
                    SQL_AdMaster.AppendLine(" Where AM_Id=@AM_ID1");

                    IDbDataParameter[] p_Param = new IDbDataParameter[19];
                    p_Param[0] = I_objDBConn.GetINParameter("@Line_11", oCustDiffAddr[0].Line_1, DbType.String);
                    p_Param[1] = I_objDBConn.GetINParameter("@Line_12", oCustDiffAddr[0].Line_2, DbType.String);
                    p_Param[2] = I_objDBConn.GetINParameter("@Line_13", oCustDiffAddr[0].Line_3, DbType.String);
                    p_Param[3] = I_objDBConn.GetINParameter("@City1", oCustDiffAddr[0].City, DbType.String);
                    p_Param[4] = I_objDBConn.GetINParameter("@State1", oCustDiffAddr[0].State, DbType.String);
                    p_Param[5] = I_objDBConn.GetINParameter("@Country1", oCustDiffAddr[0].Country, DbType.String);
                    p_Param[6] = I_objDBConn.GetINParameter("@ZipCode1", oCustDiffAddr[0].ZipCode, DbType.String);
                    p_Param[7] = I_objDBConn.GetINParameter("@LoginUser1", LoginUser, DbType.String);
                    p_Param[8] = I_objDBConn.GetINParameter("@Description1", oCustDiffAddr[0].Description, DbType.String);
                    p_Param[9] = I_objDBConn.GetINParameter("@Effective_Date1", oCustDiffAddr[0].Effective_Date.ToString(), DbType.String);
                    p_Param[10] = I_objDBConn.GetINParameter("@Daily_Advice1", oCustDiffAddr[0].Daily_Advice, DbType.String);
                    p_Param[11] = I_objDBConn.GetINParameter("@Monthly_Statement1", oCustDiffAddr[0].Monthly_Statement, DbType.String);
                    p_Param[12] = I_objDBConn.GetINParameter("@Contact11", oCustDiffAddr[0].Contact1, DbType.String);
                    p_Param[13] = I_objDBConn.GetINParameter("@Contact12", oCustDiffAddr[0].Contact2, DbType.String);
                    p_Param[14] = I_objDBConn.GetINParameter("@Contact13", oCustDiffAddr[0].Contact3, DbType.String);
                    p_Param[15] = I_objDBConn.GetINParameter("@Contact14", oCustDiffAddr[0].Contact4, DbType.String);
                    p_Param[16] = I_objDBConn.GetINParameter("@Language", oCustDiffAddr[0].Language, DbType.String);
                    // AM_ID is the only key of the address update. The element must carry the
                    // AM_ID of an existing Address_Master row, such as the one returned by
                    // DB_Get_Diff_Address, for the update to reach any row.
                    p_Param[17] = I_objDBConn.GetINParameter("@AM_ID1", oCustDiffAddr[0].AM_ID.ToString(), DbType.String);
                    if (I_objDBConn.ExecuteSQL(SQL_AdMaster.ToString(), p_Param))
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                        return bResult;
                    }
                    // The link update matches on both CPA_AM_Id and CPA_Customer_ID, so only this
                    // customer's link to that address changes. It sets the expiry date, product
                    // and hold-mail flag; the 'D' indicator and the creation columns stay as ADD
                    // wrote them.
                    SQL_AdMaster = new StringBuilder();
                    SQL_AdMaster.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Address Set ");
                    SQL_AdMaster.AppendLine("[CPA_Expiry_Date]=@Expiry_Date");
                    SQL_AdMaster.AppendLine(" , [CPA_Product_Id]=@Product");
                    SQL_AdMaster.AppendLine(", [CPA_Hold_Mail_YN]=@Hold_Mail_YN");
                    SQL_AdMaster.AppendLine(" Where CPA_AM_Id=@AMID");
                    SQL_AdMaster.AppendLine(" AND CPA_Customer_ID = @sCustomerId");
                    p_Param = new IDbDataParameter[7];
                    p_Param[1] = I_objDBConn.GetINParameter("@Expiry_Date", oCustDiffAddr[0].Expiry_Date.ToString(), DbType.String);
                    p_Param[2] = I_objDBConn.GetINParameter("@Product", oCustDiffAddr[0].Product, DbType.String);
                    p_Param[3] = I_objDBConn.GetINParameter("@Hold_Mail_YN", oCustDiffAddr[0].Hold_Mail_YN, DbType.String);
                    p_Param[4] = I_objDBConn.GetINParameter("@AMID", Convert.ToString(oCustDiffAddr[0].AM_ID), DbType.String);
                    p_Param[5] = I_objDBConn.GetINParameter("@sCustomerId", Convert.ToString(sCustomerId), DbType.String);
                    if (I_objDBConn.ExecuteSQL(SQL_AdMaster.ToString(), p_Param))
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                        return bResult;
                    }
                }
                else if (oCustDiffAddr[0].Mode.ToString().ToUpper() == "DELETE")
                {
                    // DELETE removes no rows; it only sets CPA_Hold_Mail_YN to 'N' on this
                    // customer's link to the address. The Address_Master row and the link stay in
                    // place, so DB_Get_Diff_Address still returns the address afterwards, with
                    // Hold_Mail_YN 'N'.
                    SQL_AdMaster = new StringBuilder();
                    SQL_AdMaster.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Address Set ");
                    SQL_AdMaster.AppendLine("[CPA_Hold_Mail_YN]='N'");
                    SQL_AdMaster.AppendLine(" Where CPA_AM_Id=@AMID ");
                    SQL_AdMaster.AppendLine(" AND CPA_Customer_ID = @sCustomerId");
                    IDbDataParameter[] p_Param = new IDbDataParameter[3];
                    p_Param[0] = I_objDBConn.GetINParameter("@AMID", Convert.ToString(oCustDiffAddr[0].AM_ID), DbType.String);
                    p_Param[1] = I_objDBConn.GetINParameter("@sCustomerId", Convert.ToString(sCustomerId), DbType.String);
                    if (I_objDBConn.ExecuteSQL(SQL_AdMaster.ToString(), p_Param))
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                        return bResult;
                    }
                }
                // Reached with true after a branch whose statements all succeeded, or with the
                // initial false when Mode matched none of the three branches.
                return bResult;
            }
            catch (Exception AdMasterERR)
            {
                throw AdMasterERR;
            }
            finally
            {
                // Only the local reference is cleared; the caller's accessor object is untouched
                // and stays usable after this method returns.
                I_objDBConn = null;
                SQL_AdMaster = null;
            }
        }

        /// <summary>
        /// Returns the addresses linked to CustomerID whose link carries Indicator_Type, one row
        /// per matching Customer_Product_Address row. Most columns are aliased to the address
        /// element's field names, such as Line_1, City and ZipCode. An accessor for CommonDBName is
        /// created only when oConn is null, and oConn is not cleared afterwards. A later call of
        /// the other methods here therefore reuses that accessor instead of opening one for
        /// CustomerDbName. The table names are qualified with the database name.
        /// </summary>
        internal DataTable DB_Get_Diff_Address(string CustomerID, string Indicator_Type)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] p_Param = new IDbDataParameter[2];
                StringBuilder AdMaster_SQL = new StringBuilder();
                AdMaster_SQL.AppendLine(" SELECT CPA_Expiry_Date,CPA_Customer_ID, CPA_Hold_Mail_YN AS Hold_Mail_YN, AM.AM_ID, AM.AM_Address_Line1 AS Line_1, AM.AM_Address_Line2 AS Line_2, ");
                AdMaster_SQL.AppendLine(" AM.AM_Address_Line3 AS Line_3, AM.AM_City AS City, AM.AM_State as State, AM.AM_Country as Country, AM.AM_Zip_Code as ZipCode ");
                AdMaster_SQL.AppendLine(",AM.AM_Description AS Description, AM.AM_EffectiveDate AS Effective_Date , AM.AM_Daily_Advice_YN Daily_Advice , AM.AM_Monthly_Statement_YN AS Monthly_Statement ");
                AdMaster_SQL.AppendLine(",AM.AM_Contact_1 AS Contact1, AM.AM_Contact_2 as Contact2, AM.AM_Contact_3 AS Contact3, AM.AM_Contact_4 as Contact4, AM.AM_Language_Id as Lanquage , CPA_Product_Id as Product");
                // Both filters sit in the ON clause of an inner join, which yields the same rows
                // as putting them in a WHERE clause. WITH(NOLOCK) reads without shared locks, so
                // rows from an uncommitted transaction can appear.
                AdMaster_SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Address CPA WITH(NOLOCK) JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Address_Master AM  WITH(NOLOCK) on  CPA.CPA_AM_ID = AM.AM_Id  ");
                AdMaster_SQL.AppendLine(" AND CPA.CPA_Address_Type_Indicator = @Indicator_Type ");
                AdMaster_SQL.AppendLine(" AND CPA.CPA_Customer_Id = @CustomerID ");
                p_Param[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                p_Param[1] = oConn.GetINParameter("@Indicator_Type", Indicator_Type, DbType.String);
                return oConn.GetDataTable(AdMaster_SQL.ToString(), p_Param);
            }
            catch (Exception SelUserErr)
            {
                throw SelUserErr;
            }
        }

        /// <summary>
        /// Registers a new customer under one generated CustomerID. The rows are written in this
        /// order: CustomerDetails, CustomerDetails_Misc, the DCD CustomerDetails, then the DCD
        /// CustomerGroup. Each insert runs only if the previous one succeeded. Returns null at the
        /// first failure, and rows already written by earlier inserts remain. On success it returns
        /// a one-row table with the new CustomerID.
        /// </summary>
        public DataTable InsertCustomers(CustomerManagerData CustManager)
        {
            long lngNextID = 0;
            InsertUpdateResponseOfCustomer ins_upd_obj = new InsertUpdateResponseOfCustomer();

            try
            {
                CustomerDetails oCustomerDetails = new CustomerDetails();
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }

                IDbDataParameter[] p_Param = new IDbDataParameter[16];

                if (lngNextID == 0)
                {
                    // This one CustomerID is bound as @lngNextID into all four inserts and the
                    // final select, which ties the CustomerDetails, CustomerDetails_Misc and both
                    // DCD rows to the same customer.
                    lngNextID = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails", "CustomerID");
                }
                SQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails WITH (ROWLOCK) (CustomerID,CustomerName,CustomerType,ExternalKey,ExternalId,Customer_Entity_Id,InsertMode");
                SQL.AppendLine(",DisabledFlag, Verification_Status, CustomerActivationFlag, CustomerRegisterDate ,Edited_By  ");

                // Joint columns are added only when the entity's AllowJointAccount setting is
                // non-empty and starts with Y in either case. "Yes" or "y" enables them; "" or
                // "No" does not. Customer_Entity_Id goes through Convert.ToInt32, so a non-numeric
                // value throws here. The setting is read twice, once for the empty test and once
                // for the first letter.
                bool bAllowJoint = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y";
                // The same flag decides both this column list and the tail of the value list
                // further down. The five columns JointAccountName1, CreditRating1, CreditRating2,
                // SMS1 and SMS2 line up in order with @txtOnlineAHName2, @OnlineDocId2,
                // @OnlineDocId3, @ddlOnlineDocType2 and @ddlOnlineDocType3.
                if (bAllowJoint)
                {
                    SQL.AppendLine(",JointAccountName1, CreditRating1, CreditRating2, SMS1, SMS2)");
                }
                else
                {
                    SQL.AppendLine(")");
                }

                SQL.AppendLine("VALUES (");
                // Values follow the column order above. @ddlOnlineDocType fills the ExternalKey
                // column and is bound from CustManager.ExternalKey, although its name differs from
                // the column.
                SQL.AppendLine("@lngNextID ,@CustomerName");
                SQL.AppendLine(" ,@CustomerType ,@ddlOnlineDocType");
                SQL.AppendLine(" ,@ExternalId ");
                SQL.AppendLine(" ,@Customer_Entity_Id");
                SQL.AppendLine(" ,@InsertMode");

                SQL.AppendLine(",@df , @verstat,");
                // The activation column gets a literal 0 only when CustomerActivationFlag is
                // exactly "ACTIVE"; "active", null or any other text gives 1. The DCD insert below
                // repeats this test and must stay in step with it.
                if (CustManager.CustomerActivationFlag == "ACTIVE")
                {
                    SQL.AppendLine("0");
                }
                else
                {
                    SQL.AppendLine("1");
                }

                if (bAllowJoint)
                {
                    SQL.AppendLine(",GETDATE(), @editedby  , @txtOnlineAHName2 , @OnlineDocId2 , @OnlineDocId3 , @ddlOnlineDocType2 , @ddlOnlineDocType3)");
                }
                else
                {
                    SQL.AppendLine(",GETDATE(), @editedby)");
                }

                // The ID from GetNextValue is bound as text, like every other value here, and the
                // database converts it to the type of CustomerID.
                p_Param[0] = oConn.GetINParameter("@lngNextID", lngNextID.ToString(), DbType.String);
                p_Param[1] = oConn.GetINParameter("@CustomerName", CustManager.CustomerName, DbType.String);
                p_Param[2] = oConn.GetINParameter("@CustomerType", CustManager.CustomerType, DbType.String);
                p_Param[3] = oConn.GetINParameter("@ddlOnlineDocType", CustManager.ExternalKey, DbType.String);
                p_Param[4] = oConn.GetINParameter("@ExternalId", CustManager.ExternalId, DbType.String);
                p_Param[5] = oConn.GetINParameter("@Customer_Entity_Id", CustManager.Customer_Entity_Id.ToString(), DbType.String);
                p_Param[6] = oConn.GetINParameter("@InsertMode", CustManager.InsertMode.ToString(), DbType.String);
                p_Param[7] = oConn.GetINParameter("@df", CustManager.DisabledFlag.ToString(), DbType.String);
                p_Param[8] = oConn.GetINParameter("@verstat", CustManager.Verification_Status, DbType.String);
                p_Param[9] = oConn.GetINParameter("@custstat", CustManager.CustomerActivationFlag, DbType.String);
                p_Param[10] = oConn.GetINParameter("@editedby", CustManager.Edited_By, DbType.String);
                p_Param[11] = oConn.GetINParameter("@txtOnlineAHName2", CustManager.JointAccountName1, DbType.String);
                p_Param[12] = oConn.GetINParameter("@OnlineDocId2", CustManager.CreditRating1, DbType.String);
                p_Param[13] = oConn.GetINParameter("@OnlineDocId3", CustManager.CreditRating2, DbType.String);
                p_Param[14] = oConn.GetINParameter("@ddlOnlineDocType2", CustManager.SMS1, DbType.String);
                p_Param[15] = oConn.GetINParameter("@ddlOnlineDocType3", CustManager.SMS2, DbType.String);

                // Each later insert is nested inside the success branch of the one before it. A
                // false from any ExecuteSQL skips every insert after it, and the method returns
                // null.
                if (oConn.ExecuteSQL(SQL.ToString(), p_Param))
                {
                    SQL1 = new StringBuilder();
                    SQL2 = new StringBuilder();
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    }

                    IDbDataParameter[] p_Param1 = new IDbDataParameter[7];

                    //////INSERTING VALUES INTO CUSTOMER SCHEMA START/////////

                    SQL1.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc WITH (ROWLOCK) (CDM_Customer_ID,CDM_CustomerName,CDM_External_Id_1,CDM_Input_Source,CDM_Region,CDM_Customer_Entity_Id, CDM_AIO_Account_No)");
                    // 'ELI' and 'HK' are written as fixed values into CDM_Input_Source and
                    // CDM_Region for every customer this method creates. CDM_AIO_Account_No
                    // receives the account number that DB_CHECK_DUPLICATE_ELIACCNO looks up.
                    SQL1.AppendLine("VALUES (@lngNextID,@custname ,@extid1 ,'ELI','HK', @cdmcustentityid, @eliaccno)");
                    p_Param1[1] = oConn.GetINParameter("@eliaccno", CustManager.CDM_AIO_Account_No, DbType.String);
                    p_Param1[0] = oConn.GetINParameter("@lngNextID", lngNextID.ToString(), DbType.String);
                    p_Param1[2] = oConn.GetINParameter("@custname", CustManager.CustomerName, DbType.String);
                    p_Param1[3] = oConn.GetINParameter("@extid1", CustManager.ExternalId, DbType.String);
                    p_Param1[6] = oConn.GetINParameter("@cdmcustentityid", CustManager.Customer_Entity_Id.ToString(), DbType.String);
                    //////INSERTING VALUES INTO CUSTOMER SCHEMA END/////////
                   
                    if (oConn.ExecuteSQL(SQL1.ToString(), p_Param1))
                    {
                        SQL3 = new StringBuilder();
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        }

                        IDbDataParameter[] p_Param2 = new IDbDataParameter[4];
                        ////////INSERTING VALUES INTO DCD SCHEMA START //////////
                        
                        SQL3.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..CustomerDetails WITH (ROWLOCK) (CustomerId,CustomerName,CustomerRegisterDate,CustomerActivationFlag,Customer_Entity_Id)");
                        // The DCD copy of CustomerDetails reuses the same ID and name, stamps its
                        // own getdate() registration date and repeats the 0/1 activation choice,
                        // so both databases get the flag from the same test.
                        SQL3.AppendLine("VALUES (@lngNextID, @custname, getdate(),");
                        if (CustManager.CustomerActivationFlag == "ACTIVE")
                        {
                            SQL3.AppendLine("0");
                        }
                        else
                        {
                            SQL3.AppendLine("1");
                        }
                        SQL3.AppendLine(",@custentid  )");
                        p_Param2[0] = oConn.GetINParameter("@lngNextID", lngNextID.ToString(), DbType.String);
                        p_Param2[1] = oConn.GetINParameter("@custname", CustManager.CustomerName, DbType.String);
                        p_Param2[2] = oConn.GetINParameter("@custactflag", CustManager.CustomerActivationFlag, DbType.String);
                        p_Param2[3] = oConn.GetINParameter("@custentid", CustManager.Customer_Entity_Id.ToString(), DbType.String);
                        ////////INSERTING VALUES INTO DCD SCHEMA END //////////
                        if (oConn.ExecuteSQL(SQL3.ToString(), p_Param2))
                        {
                            SQL4 = new StringBuilder();
                            if (oConn == null)
                            {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                            }

                            IDbDataParameter[] p_Param3 = new IDbDataParameter[3];
                            ////////INSERTING VALUES INTO DCD SEGMENT START //////////

                            SQL4.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..CustomerGroup WITH (ROWLOCK) (CustomerId,CustomerName,CustomerGroup) ");
                            // The group comes from a subquery rather than a parameter: the first
                            // Group_Name in Customer_Segment with Misc3 = 1 and CS_Entity_Id = 23.
                            // TOP 1 has no ORDER BY, so when several rows match, which one is
                            // chosen is not fixed. When none match, the subquery yields NULL for
                            // CustomerGroup.
                            SQL4.AppendLine("VALUES (@lngNextID, @custname , (SELECT TOP 1 Group_Name FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Segment WITH(NOLOCK) WHERE Misc3 = 1 AND CS_Entity_Id = 23))");
                            p_Param3[0] = oConn.GetINParameter("@lngNextID", lngNextID.ToString(), DbType.String);
                            p_Param3[1] = oConn.GetINParameter("@custname", CustManager.CustomerName, DbType.String);
                            ////////INSERTING VALUES INTO DCD SEGMENT END //////////

                            if (oConn.ExecuteSQL(SQL4.ToString(), p_Param3))
                            {
                                // Reads back the CustomerID row that was just inserted with
                                // lngNextID.
                                SQL2.AppendLine("SELECT CustomerID as CustomerID from").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails WITH (NOLOCK) WHERE CustomerID = @lngNextID");
                                if (oConn.ExecuteSQL(SQL2.ToString(), p_Param3))
                                {
                                    return oConn.GetDataTable(SQL2.ToString(), p_Param3);
                                }
                                else
                                    return null;
                            }
                            else
                                return null;
                        }
                        else
                            return null;
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception CustomerERR)
            {
                throw CustomerERR;
            }
            finally
            {
                // Clearing oConn and SQL makes the next call through this class create a new
                // accessor. SQL1 to SQL4 are not cleared here; each call rebuilds them with new
                // StringBuilders.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Looks up customers already registered with the given identity document. Returns the
        /// matching CustomerDetails rows, or null when ExecuteSQL reports failure.
        /// </summary>
        public DataTable DB_Check_CustName_CustID(String custidtype, String custidno, String custtype, String custidtype2, String custidno2)
        {
            try
            {
                DataTable dt123 = new DataTable();
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }

                // Descriptive labels are turned into stored codes: "HK ID" gives "01", "PP" gives
                // "04" and "SPECIAL PP" gives "08". Matching is exact and case-sensitive, and any
                // other value, including a code already in that form, is used unchanged.
                if (custidtype == "HK ID")
                {
                    custidtype = "01";
                }
                else if (custidtype == "PP")
                {
                    custidtype = "04";
                }
                else if (custidtype == "SPECIAL PP")
                {
                    custidtype = "08";
                }

                if (custidtype2 == "HK ID")
                {
                    custidtype2 = "01";
                }
                else if (custidtype2 == "PP")
                {
                    custidtype2 = "04";
                }
                else if (custidtype2 == "SPECIAL PP")
                {
                    custidtype2 = "08";
                }

                // With custtype exactly "Single", only ExternalKey and ExternalId must match, and
                // only CustomerName is returned. Any other custtype, including "single", also
                // requires SMS1 to equal the second document type and CreditRating1 to equal the
                // second number, and JointAccountName1 is returned as well. SMS1 and CreditRating1
                // are the columns InsertCustomers fills when joint accounts are allowed. For
                // example, "PP" with number "A123" as Single searches for ExternalKey '04' and
                // ExternalId 'A123'.
                if (custtype == "Single")
                {
                    SQL.AppendLine("SELECT CustomerName from ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append(".. CustomerDetails WHERE ExternalKey= @custidtype and ExternalId=@custidno");
                }
                else
                {
                    SQL.AppendLine("SELECT CustomerName,JointAccountName1 from ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append(".. CustomerDetails WHERE ExternalId=@custidno and ExternalKey= @custidtype and SMS1= @custidtype2 and CreditRating1= @custidno2");

                }

                IDbDataParameter[] p_Param = new IDbDataParameter[4];
                p_Param[0] = oConn.GetINParameter("@custidtype", custidtype, DbType.String);
                p_Param[1] = oConn.GetINParameter("@custidno", custidno, DbType.String);
                p_Param[2] = oConn.GetINParameter("@custidtype2", custidtype2, DbType.String);
                p_Param[3] = oConn.GetINParameter("@custidno2", custidno2, DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), p_Param))
                {
                    return oConn.GetDataTable(SQL.ToString(), p_Param);
                }
                else
                    return null;

            }
            catch (Exception CustomerERR)
            {
                throw CustomerERR;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns true when no CustomerDetails_Misc row has CDM_AIO_Account_No equal to eliaccno,
        /// meaning the number has not yet been stored by InsertCustomers. It returns false when
        /// such a row exists, and also when ExecuteSQL fails or GetDataTable gives null, so false
        /// alone does not tell a duplicate from a failed query. A null eliaccno throws
        /// NullReferenceException at the ToString call, and the exception propagates.
        /// </summary>
        public bool DB_CHECK_DUPLICATE_ELIACCNO(string eliaccno)
        {
            try
            {
                DataTable dt123 = new DataTable();
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                IDbDataParameter[] p_Param = new IDbDataParameter[1];
                p_Param[0] = oConn.GetINParameter("@eliaccno", eliaccno.ToString(), DbType.String);

                // WITH(NOLOCK) lets the lookup see rows from transactions that have not yet
                // committed, so such a row already counts as a duplicate.
                SQL.AppendLine("SELECT CDM_AIO_Account_No FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc WITH(NOLOCK) WHERE CDM_AIO_Account_No = @eliaccno ");

                if (oConn.ExecuteSQL(SQL.ToString(), p_Param))
                {
                    dt123 = oConn.GetDataTable(SQL.ToString(), p_Param);

                    if (dt123 != null)
                    {
                        // Any matching row means the number is taken: a count of 1 returns false,
                        // and a count of 0 returns true.
                        if (dt123.Rows.Count > 0)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                        return false;
                }
                else
                    return false;

            }
            catch (Exception Ins_atchp_rec_detailERR2)
            {
                throw Ins_atchp_rec_detailERR2;
            }
            finally
            {
                // As in the other customer methods, oConn and SQL are reset so that the next call
                // starts from a new accessor and a new builder.
                oConn = null;
                SQL = null;
            }
        }
    }
}
