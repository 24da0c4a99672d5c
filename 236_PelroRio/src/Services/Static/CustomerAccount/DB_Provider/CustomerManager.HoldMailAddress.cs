/*
 * Adds, edits or retires a customer's hold-mail address, saves edits to a customer's details and
 * reads customer details by AIO account number. The hold-mail method reads only the first entry of
 * the input's hold-mail array and picks a path from its Mode. On add it inserts an Address_Master
 * row and then a Customer_Product_Address link row marked 'H'. On edit it updates both rows, and
 * on delete it clears the link row's hold-mail flag. Each statement runs through the passed
 * accessor, and a failed statement ends the method with false. The other two methods share the
 * fields oConn and SQL: each creates an accessor when oConn is null and sets both fields to null
 * in finally, so the next call creates an accessor again.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    /// <summary>
    /// Class: CustomerManager
    /// Function: Used to Add/Modify and delete customer details
    /// </summary>
    internal partial class CustomerManager
    {
        #region CustomerHoldMailAddress

        /// <summary>
        /// DB_Insert_Update_Hold_Mail_Address;
        /// Function::DB_Insert_Update_Hold_Mail_Address
        /// This with Insert in Address_Master as well Customer_Product_Address when Type is Add and Update the Data in address_master and customer_product_address when Type is edit..
        /// </summary>
        /// <param name="oCustData"></param>
        /// <param name="sCustomerId"></param>
        /// <param name="LoginUser"></param>
        /// <param name="I_objDBConn"></param>
        /// <returns></returns>
        public bool DB_Insert_Update_Hold_Mail_Address(CustomerManagerData oCustData, string sCustomerId, string LoginUser, IFINIQDBAccess I_objDBConn = null)
        {
            // Each SQL statement is built in this builder, and a new builder replaces it before
            // the next statement so that text from the earlier statement is not run again.
            StringBuilder sSql = new StringBuilder();
            // Holds the Address_Master id as text when this method generates one for the add path.
            // It stays empty otherwise and is later bound as @AMID on the link row.
            string AMId = "";
            // Stays false until a statement reports success. It is the value returned on every
            // normal exit.
            bool isSuccess = false;
            Customer_HoldMail_Address[] oCustHoldMailAddrData = null;

            try
            {
                // Only element 0 is used, and any further entries in the array are ignored. A null
                // array throws NullReferenceException and an empty one throws
                // IndexOutOfRangeException, and the catch passes either to the caller.
                oCustHoldMailAddrData = oCustData.oCustHoldMailAddr;

                // A null first entry returns false before any SQL is built or run.
                if (oCustHoldMailAddrData[0] == null)
                {
                    return isSuccess;
                }

                // Mode is upper-cased before the compare, so "add", "Add" and "ADD" all take this
                // path. A Mode other than ADD, EDIT or DELETE runs no SQL and returns false.
                if (oCustHoldMailAddrData[0].Mode.ToString().ToUpper() == "ADD")
                {
                    // The CommonDBName..Address_Master form is a SQL Server three-part name with
                    // the schema left to the default.
                    sSql.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Address_Master ( ");
                    // When AM_Id is not an identity column, the database does not assign it, so
                    // the id column must appear in the insert and its value must be supplied
                    // below.
                    if (!I_objDBConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "Address_Master", "AM_Id"))
                    {
                        // The AM_ID column carries its own trailing comma, so the column list is
                        // well formed whether or not this line runs.
                        sSql.AppendLine("[AM_ID] ,");
                    }
                    // These columns must stay in the same order as the values in the VALUES list
                    // below. Adding or moving a column means moving its value to match.
                    sSql.AppendLine("[AM_Address_Line1] ");
                    sSql.AppendLine(",[AM_Address_Line2] ");
                    sSql.AppendLine(",[AM_Address_Line3] ");
                    sSql.AppendLine(",[AM_City] ");
                    sSql.AppendLine(",[AM_State] ");
                    sSql.AppendLine(",[AM_Country] ");
                    sSql.AppendLine(",[AM_Zip_Code] ");
                    sSql.AppendLine(",[AM_Created_At] ");
                    sSql.AppendLine(",[AM_Created_By] ");
                    sSql.AppendLine(",[AM_Description] ");
                    sSql.AppendLine(",[AM_EffectiveDate] ");
                    sSql.AppendLine(",[AM_Daily_Advice_YN] ");
                    sSql.AppendLine(",[AM_Monthly_Statement_YN] ");
                    sSql.AppendLine(",[AM_Contact_1] ");
                    sSql.AppendLine(",[AM_Contact_2] ");
                    sSql.AppendLine(",[AM_Contact_3] ");
                    sSql.AppendLine(",[AM_Contact_4] ");
                    sSql.AppendLine(",[AM_Language_ID]) ");
                    sSql.AppendLine("VALUES ( ");
                    // This repeats the identity check on the column list, so the values line up
                    // with the columns. If the two checks disagreed, every value would shift by
                    // one column.
                    if (!I_objDBConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "Address_Master", "AM_Id"))
                    {
                        // The next AM_Id comes from DB_Com_Methods.GetNextValue and is written
                        // into the SQL text itself, not bound as a parameter. For example, a next
                        // value of 105 makes the VALUES list start with "105,".
                        AMId = System.Convert.ToString(DB_Com_Methods.GetNextValue(I_objDBConn, PELRORIO_DBN.Instance().CommonDBName + "..Address_Master", "AM_Id"));
                        sSql.AppendLine(AMId + ",");
                    }
                    sSql.AppendLine("@Line_1");
                    sSql.AppendLine(",@Line_2");
                    sSql.AppendLine(",@Line_3");
                    sSql.AppendLine(",@City");
                    sSql.AppendLine(",@State");
                    sSql.AppendLine(",@Country");
                    sSql.AppendLine(",@ZipCode");
                    // The creation time comes from the database server's clock through getDate(),
                    // so it needs no parameter.
                    sSql.AppendLine(",getDate()");
                    sSql.AppendLine(",@LoginUser");
                    sSql.AppendLine(",@Description");
                    sSql.AppendLine(",@Effective_Date");
                    sSql.AppendLine(",@Daily_Advice");
                    sSql.AppendLine(",@Monthly_Statement");
                    sSql.AppendLine(",@Contact1");
                    sSql.AppendLine(",@Contact2");
                    sSql.AppendLine(",@Contact3");
                    sSql.AppendLine(",@Contact4");
                    sSql.AppendLine(",@Language");
                    sSql.AppendLine(") ");

                    // Each @ placeholder in the VALUES list gets one entry here, filled in slots 0
                    // through 16 and matched to the SQL by parameter name.
                    IDbDataParameter[] arrDbParameterAdd = new IDbDataParameter[18];

                    arrDbParameterAdd[0] = I_objDBConn.GetINParameter("@Line_1", oCustHoldMailAddrData[0].Line_1, DbType.String);
                    arrDbParameterAdd[1] = I_objDBConn.GetINParameter("@Line_2", oCustHoldMailAddrData[0].Line_2, DbType.String);
                    arrDbParameterAdd[2] = I_objDBConn.GetINParameter("@Line_3", oCustHoldMailAddrData[0].Line_3, DbType.String);
                    arrDbParameterAdd[3] = I_objDBConn.GetINParameter("@City", oCustHoldMailAddrData[0].City, DbType.String);
                    arrDbParameterAdd[4] = I_objDBConn.GetINParameter("@State", oCustHoldMailAddrData[0].State, DbType.String);
                    arrDbParameterAdd[5] = I_objDBConn.GetINParameter("@Country", oCustHoldMailAddrData[0].Country, DbType.String);
                    arrDbParameterAdd[6] = I_objDBConn.GetINParameter("@ZipCode", oCustHoldMailAddrData[0].ZipCode, DbType.String);
                    // The caller's LoginUser is written as the row's creator.
                    arrDbParameterAdd[7] = I_objDBConn.GetINParameter("@LoginUser", LoginUser, DbType.String);
                    arrDbParameterAdd[8] = I_objDBConn.GetINParameter("@Description", oCustHoldMailAddrData[0].Description, DbType.String);
                    // The effective date goes through Core_Date.PelroRioDateTime and is bound as a
                    // string, leaving the database to convert it to the column type.
                    arrDbParameterAdd[9] = I_objDBConn.GetINParameter("@Effective_Date", Core_Date.PelroRioDateTime(oCustHoldMailAddrData[0].Effective_Date), DbType.String);
                    arrDbParameterAdd[10] = I_objDBConn.GetINParameter("@Daily_Advice", oCustHoldMailAddrData[0].Daily_Advice, DbType.String);
                    arrDbParameterAdd[11] = I_objDBConn.GetINParameter("@Monthly_Statement", oCustHoldMailAddrData[0].Monthly_Statement, DbType.String);
                    arrDbParameterAdd[12] = I_objDBConn.GetINParameter("@Contact1", oCustHoldMailAddrData[0].Contact1, DbType.String);
                    arrDbParameterAdd[13] = I_objDBConn.GetINParameter("@Contact2", oCustHoldMailAddrData[0].Contact2, DbType.String);
                    arrDbParameterAdd[14] = I_objDBConn.GetINParameter("@Contact3", oCustHoldMailAddrData[0].Contact3, DbType.String);
                    arrDbParameterAdd[15] = I_objDBConn.GetINParameter("@Contact4", oCustHoldMailAddrData[0].Contact4, DbType.String);
                    arrDbParameterAdd[16] = I_objDBConn.GetINParameter("@Language", oCustHoldMailAddrData[0].Language, DbType.String);


                    // If the address insert fails, the method returns false at once and no link
                    // row is attempted.
                    if (I_objDBConn.ExecuteSQL(sSql.ToString(), arrDbParameterAdd))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                        return isSuccess;
                    }

                    // Starts the second statement, which links the customer and product to the
                    // address.
                    sSql = new StringBuilder();
                    sSql.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Address ( ");
                    // As with Address_Master, the CPA_ID column is written only when the table
                    // has no identity on CPA_ID.
                    if (!I_objDBConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "Customer_Product_Address", "CPA_ID"))
                    {
                        // The trailing comma keeps the column list valid whether or not this line
                        // is added.
                        sSql.AppendLine("[CPA_ID] ,");
                    }
                    sSql.AppendLine("[CPA_Customer_ID] ");
                    sSql.AppendLine(",[CPA_Product_ID] ");
                    sSql.AppendLine(",[CPA_AM_ID] ");
                    sSql.AppendLine(",[CPA_Hold_Mail_YN] ");
                    sSql.AppendLine(",[CPA_Address_Type_Indicator] ");
                    sSql.AppendLine(",[CPA_Expiry_Date] ");
                    sSql.AppendLine(",[CPA_Created_At] ");
                    sSql.AppendLine(",[CPA_Created_By] ");
                    sSql.AppendLine(",[CPA_Entity_Id]) ");
                    sSql.AppendLine("VALUES ( ");

                    // This identity check names CommonDBName, as the column-list check does, and
                    // the next id is read from CommonDBName, where the row goes.
                    if (!I_objDBConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "Customer_Product_Address", "CPA_ID"))
                    {
                        // As with AM_Id, the generated CPA_ID goes into the SQL text as a literal.
                        string CPA_Id = Convert.ToString(DB_Com_Methods.GetNextValue(I_objDBConn, PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Address", "CPA_ID"));
                        sSql.AppendLine(CPA_Id + ",");
                    }

                    // The values follow the column order above, from CPA_Customer_ID through
                    // CPA_Entity_Id.
                    sSql.AppendLine("@sCustomerId");
                    sSql.AppendLine(",@Product");
                    sSql.AppendLine(",@AMID");
                    sSql.AppendLine(",@Hold_Mail_YN");
                    //Inserting 'H' as Address Type Indicator for Holding Address.
                    sSql.AppendLine(",'H'");
                    sSql.AppendLine(",@Expiry_Date");
                    sSql.AppendLine(",getDate()");
                    sSql.AppendLine(",@LoginUser");
                    sSql.AppendLine(",@Entity_Id");
                    sSql.AppendLine(") ");

                    // Slots 0 through 6 are filled, one for each @ placeholder in this insert.
                    IDbDataParameter[] arrDbParameter2 = new IDbDataParameter[8];
                    arrDbParameter2[0] = I_objDBConn.GetINParameter("@sCustomerId", sCustomerId, DbType.String);
                    arrDbParameter2[1] = I_objDBConn.GetINParameter("@Product", oCustHoldMailAddrData[0].Product, DbType.String);
                    // AMId carries the id generated for the Address_Master insert above, so the
                    // link row refers to that address.
                    arrDbParameter2[2] = I_objDBConn.GetINParameter("@AMID", AMId, DbType.String);
                    arrDbParameter2[3] = I_objDBConn.GetINParameter("@Hold_Mail_YN", oCustHoldMailAddrData[0].Hold_Mail_YN, DbType.String);
                    // Expiry_Date is turned into a string and passed through
                    // Core_Date.PelroRioDateTime, the same way the effective date is handled.
                    arrDbParameter2[4] = I_objDBConn.GetINParameter("@Expiry_Date", Core_Date.PelroRioDateTime(oCustHoldMailAddrData[0].Expiry_Date.ToString()), DbType.String);
                    arrDbParameter2[5] = I_objDBConn.GetINParameter("@LoginUser", LoginUser, DbType.String);
                    // Entity_Id is bound as its string form.
                    arrDbParameter2[6] = I_objDBConn.GetINParameter("@Entity_Id", oCustHoldMailAddrData[0].Entity_Id.ToString(), DbType.String);

                    // A failed link insert returns false. A success here is the result of the
                    // whole add path.
                    if (I_objDBConn.ExecuteSQL(sSql.ToString(), arrDbParameter2))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                        return isSuccess;
                    }

                }
                else if (oCustHoldMailAddrData[0].Mode.ToString().ToUpper() == "EDIT")
                {
                    // The edit path generates no ids. It updates the existing Address_Master row
                    // named by the input's AM_ID. Most placeholder names carry a "1" suffix, and
                    // each one must match its name in the parameter array below.
                    sSql = new StringBuilder();
                    sSql.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Address_Master Set ");
                    sSql.AppendLine("[AM_Address_Line1]=@Line_11");
                    sSql.AppendLine(",[AM_Address_Line2]=@Line_12");
                    sSql.AppendLine(",[AM_Address_Line3]=@Line_13");
                    sSql.AppendLine(",[AM_City]=@City1");
                    sSql.AppendLine(",[AM_State]=@State1");
                    sSql.AppendLine(",[AM_Country]=@Country1");
                    sSql.AppendLine(",[AM_Zip_Code]=@ZipCode1");
                    sSql.AppendLine(",[AM_Description]=@Description1");
                    sSql.AppendLine(",[AM_EffectiveDate]=@Effective_Date1");
                    sSql.AppendLine(",[AM_Daily_Advice_YN]=@Daily_Advice1");
                    sSql.AppendLine(",[AM_Monthly_Statement_YN]=@Monthly_Statement1");
                    sSql.AppendLine(",[AM_Contact_1]=@Contact11");
                    sSql.AppendLine(",[AM_Contact_2]=@Contact12");
                    sSql.AppendLine(",[AM_Contact_3]=@Contact13");
                    sSql.AppendLine(",[AM_Contact_4]=@Contact14");
                    sSql.AppendLine(",[AM_Language_ID]=@Language");
                    // Only the row whose AM_Id equals the input's AM_ID is changed.
                    sSql.AppendLine(" Where AM_Id=@AM_ID1");

                    // Each placeholder in this update is bound by its suffixed name.
                    IDbDataParameter[] arrDbParameterEdit = new IDbDataParameter[19];

                    arrDbParameterEdit[0] = I_objDBConn.GetINParameter("@Line_11", oCustHoldMailAddrData[0].Line_1, DbType.String);
                    arrDbParameterEdit[1] = I_objDBConn.GetINParameter("@Line_12", oCustHoldMailAddrData[0].Line_2, DbType.String);
                    arrDbParameterEdit[2] = I_objDBConn.GetINParameter("@Line_13", oCustHoldMailAddrData[0].Line_3, DbType.String);
                    arrDbParameterEdit[3] = I_objDBConn.GetINParameter("@City1", oCustHoldMailAddrData[0].City, DbType.String);
                    arrDbParameterEdit[4] = I_objDBConn.GetINParameter("@State1", oCustHoldMailAddrData[0].State, DbType.String);
                    arrDbParameterEdit[5] = I_objDBConn.GetINParameter("@Country1", oCustHoldMailAddrData[0].Country, DbType.String);
                    arrDbParameterEdit[6] = I_objDBConn.GetINParameter("@ZipCode1", oCustHoldMailAddrData[0].ZipCode, DbType.String);
                    arrDbParameterEdit[7] = I_objDBConn.GetINParameter("@LoginUser1", LoginUser, DbType.String);
                    arrDbParameterEdit[8] = I_objDBConn.GetINParameter("@Description1", oCustHoldMailAddrData[0].Description, DbType.String);
                    arrDbParameterEdit[9] = I_objDBConn.GetINParameter("@Effective_Date1", Core_Date.PelroRioDateTime(oCustHoldMailAddrData[0].Effective_Date.ToString()), DbType.String);
                    arrDbParameterEdit[10] = I_objDBConn.GetINParameter("@Daily_Advice1", oCustHoldMailAddrData[0].Daily_Advice, DbType.String);
                    arrDbParameterEdit[11] = I_objDBConn.GetINParameter("@Monthly_Statement1", oCustHoldMailAddrData[0].Monthly_Statement, DbType.String);
                    arrDbParameterEdit[12] = I_objDBConn.GetINParameter("@Contact11", oCustHoldMailAddrData[0].Contact1, DbType.String);
                    arrDbParameterEdit[13] = I_objDBConn.GetINParameter("@Contact12", oCustHoldMailAddrData[0].Contact2, DbType.String);
                    arrDbParameterEdit[14] = I_objDBConn.GetINParameter("@Contact13", oCustHoldMailAddrData[0].Contact3, DbType.String);
                    arrDbParameterEdit[15] = I_objDBConn.GetINParameter("@Contact14", oCustHoldMailAddrData[0].Contact4, DbType.String);
                    arrDbParameterEdit[16] = I_objDBConn.GetINParameter("@Language", oCustHoldMailAddrData[0].Language, DbType.String);
                    // AM_ID is bound as a string to match the DbType.String used for every
                    // parameter here.
                    arrDbParameterEdit[17] = I_objDBConn.GetINParameter("@AM_ID1", oCustHoldMailAddrData[0].AM_ID.ToString(), DbType.String);

                    // If the address update fails, the method returns false and the link row is
                    // left as it was.
                    if (I_objDBConn.ExecuteSQL(sSql.ToString(), arrDbParameterEdit))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                        return isSuccess;
                    }
                    // The link update filters on both the address id and the customer id, so
                    // another customer's link to the same address is not changed.
                    sSql = new StringBuilder();
                    sSql.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Address Set ");
                    sSql.AppendLine("[CPA_Expiry_Date]=@Expiry_Date");
                    sSql.AppendLine(" , [CPA_Product_Id]=@Product");
                    sSql.AppendLine(", [CPA_Hold_Mail_YN]=@Hold_Mail_YN");
                    sSql.AppendLine(" Where CPA_AM_Id=@AMID");
                    sSql.AppendLine(" AND CPA_Customer_ID = @sCustomerId");

                    // The parameters bound here are @Expiry_Date, @Product, @Hold_Mail_YN, @AMID
                    // and @sCustomerId.
                    IDbDataParameter[] arrDbParameter2Edit = new IDbDataParameter[7];

                    // The expiry date is formatted the same way as on the add path.
                    arrDbParameter2Edit[1] = I_objDBConn.GetINParameter("@Expiry_Date", Core_Date.PelroRioDateTime(oCustHoldMailAddrData[0].Expiry_Date.ToString()), DbType.String);
                    arrDbParameter2Edit[2] = I_objDBConn.GetINParameter("@Product", oCustHoldMailAddrData[0].Product, DbType.String);
                    arrDbParameter2Edit[3] = I_objDBConn.GetINParameter("@Hold_Mail_YN", oCustHoldMailAddrData[0].Hold_Mail_YN, DbType.String);
                    arrDbParameter2Edit[4] = I_objDBConn.GetINParameter("@AMID", Convert.ToString(oCustHoldMailAddrData[0].AM_ID), DbType.String);
                    arrDbParameter2Edit[5] = I_objDBConn.GetINParameter("@sCustomerId", sCustomerId, DbType.String);
                    // The success of this last update is the result of the edit path.
                    if (I_objDBConn.ExecuteSQL(sSql.ToString(), arrDbParameter2Edit))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                        return isSuccess;
                    }
                }
                else if (oCustHoldMailAddrData[0].Mode.ToString().ToUpper() == "DELETE")
                {
                    // Delete removes no rows. It only sets CPA_Hold_Mail_YN to 'N' on the
                    // customer's link row and leaves the Address_Master row unchanged.
                    sSql = new StringBuilder();
                    sSql.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Address Set ");
                    sSql.AppendLine("[CPA_Hold_Mail_YN]='N'");
                    sSql.AppendLine(" Where CPA_AM_Id=@AMID ");
                    sSql.AppendLine(" AND CPA_Customer_ID = @sCustomerId");

                    IDbDataParameter[] arrDbParameterDel = new IDbDataParameter[3];

                    // The address id and the customer id together select the link row, as in the
                    // edit path.
                    arrDbParameterDel[0] = I_objDBConn.GetINParameter("@AMID", Convert.ToString(oCustHoldMailAddrData[0].AM_ID), DbType.String);
                    arrDbParameterDel[1] = I_objDBConn.GetINParameter("@sCustomerId", sCustomerId, DbType.String);

                    // The success of this single update is the result of the delete path.
                    if (I_objDBConn.ExecuteSQL(sSql.ToString(), arrDbParameterDel))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                        return isSuccess;
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception goes back to the caller rather than becoming a false return.
                throw e;
            }
            finally
            {
                // Only the local parameter is cleared. The caller's accessor object is not
                // affected.
                I_objDBConn = null;
            }
            // Reached when a mode path finishes without an early return. It gives true after the
            // path's last statement succeeds, or false for an unmatched Mode.
            return isSuccess;
        }

        #endregion CustomerHoldMailAddress

        #region Customer update screen
        /// <summary>
        /// DB_updatecustinfo
        /// Updating Customer Account Details in CustomerDetails, CustomerAccount, CustomerGroup tables.
        /// </summary>
        /// <param name="CustomerInfo"></param>
        /// <returns></returns>
        public bool DB_updatecustinfo(CustomerManagerData CustomerInfo)
        {
            try
            {
                // SQL and SQL1 are class fields, and they are recreated on every call.
                SQL = new StringBuilder();
                SQL1 = new StringBuilder();
                // An oConn already set on this instance is reused. Otherwise an accessor is
                // created from the factory for DBN.DCDDBName.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // The first update writes seven columns of CustomerDetails in CustomerDbName for
                // the matching CustomerId.
                SQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails SET ");
                SQL.Append("CustomerName = @custname,");
                SQL.Append("JointAccountName1=@custname2 ,");
                SQL.Append("ExternalID=@extid, ");
                SQL.Append("ExternalKey=@extkey");
                SQL.Append(",SMS1 = @SMS1");
                SQL.Append(", CreditRating1 = @creditrating");
                SQL.Append(", CustomerType =@custtype");

                SQL.Append(" WHERE CustomerId = @custid");
                // The array holds eight parameters, one for each placeholder in the SQL above.
                IDbDataParameter[] Para = new System.Data.IDbDataParameter[8];
                Para[0] = oConn.GetINParameter("@custid", CustomerInfo.CustomerID.ToString(), DbType.String);
                Para[1] = oConn.GetINParameter("@custname", CustomerInfo.CustomerName, DbType.String);
                Para[2] = oConn.GetINParameter("@custname2", CustomerInfo.JointAccountName1, DbType.String);
                Para[3] = oConn.GetINParameter("@extid", CustomerInfo.ExternalId, DbType.String);
                Para[4] = oConn.GetINParameter("@creditrating", CustomerInfo.CreditRating1, DbType.String);
                Para[5] = oConn.GetINParameter("@extkey", CustomerInfo.ExternalKey, DbType.String);
                Para[6] = oConn.GetINParameter("@SMS1", CustomerInfo.SMS1, DbType.String);
                Para[7] = oConn.GetINParameter("@custtype", CustomerInfo.CustomerType, DbType.String);

                // The copies of the name in DCDDBName are updated only after the main
                // CustomerDetails update reports success. Otherwise the method returns false.
                if (oConn.ExecuteSQL(SQL.ToString(), Para))
                {
                    System.Data.IDbDataParameter[] Para1 = new System.Data.IDbDataParameter[2];
                    // The DCDDBName copy of CustomerDetails receives only the customer name.
                    SQL1.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..CustomerDetails SET ");
                    SQL1.Append("CustomerName = @custname ");
                    SQL1.Append(" WHERE CustomerId =@custid");
                    Para1[0] = oConn.GetINParameter("@custname", CustomerInfo.CustomerName, DbType.String);
                    Para1[1] = oConn.GetINParameter("@custid", CustomerInfo.CustomerID.ToString(), DbType.String);

                    //If single database is there, Don't update DCDDB database.
                    if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("Use_Single_Database", 0, ""))
                    {
                        // A failure here returns false, and CustomerGroup is not updated.
                        if (!oConn.ExecuteSQL(SQL1.ToString(), Para1))
                            return false;
                    }
                    // The CustomerGroup name update in DCDDBName runs whether or not the
                    // single-database setting skipped the update before it.
                    SQL2 = new StringBuilder();
                    System.Data.IDbDataParameter[] Para2 = new System.Data.IDbDataParameter[2];
                    SQL2.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..CustomerGroup SET ");
                    SQL2.Append("CustomerName = @custname ");
                    SQL2.Append(" WHERE CustomerId = @custid");
                    Para2[0] = oConn.GetINParameter("@custname", CustomerInfo.CustomerName, DbType.String);
                    Para2[1] = oConn.GetINParameter("@custid", CustomerInfo.CustomerID.ToString(), DbType.String);
                    // The method returns true only when this last update succeeds, after the
                    // earlier ones have.
                    if (oConn.ExecuteSQL(SQL2.ToString(), Para2))
                    {
                        return true;
                    }
                    else
                        return false;

                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Exceptions are passed to the caller and are not turned into false.
                throw ex;
            }
            finally
            {

                // Clearing oConn makes the next call on this instance obtain a new accessor.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// fillelicustomeraccount
        /// Customer Account Details from CustomerDetails_Misc table based on AIO Account Number.
        /// </summary>
        /// <param name="eliaccno"></param>
        /// <returns></returns>
        public DataTable fillelicustomeraccount(string eliaccno)
        {
            try
            {
                CustomerManagerData CustomerInfo = new CustomerManagerData();
                SQL = new StringBuilder();
                // When no accessor is set, one is created for DBN.CustomerDbName.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                IDbDataParameter[] dbPara = new IDbDataParameter[1];
                // A null eliaccno throws NullReferenceException at ToString, and the catch passes
                // it on.
                dbPara[0] = oConn.GetINParameter("@eliaccno", eliaccno.ToString(), DbType.String);
                SQL.AppendLine("SELECT  CD.Edited_By as Edited_By,CD.CustomerID as CustomerID,CD.CustomerType as CustomerType , CD.ExternalId as ExternalId, CD.ExternalKey as ExternalKey, CD.CustomerName as CustomerName,");
                // A CASE with no ELSE gives NULL, so CustomerActivationFlag reads 'Active' for 0,
                // 'Inactive' for 1 and NULL for any other value.
                SQL.AppendLine("CD.SMS1 as SMS1 , CD.JointAccountName1 as JointAccountName1, CD.CreditRating1 as CreditRating1, CD.Verification_Status as Verification_Status,(case when CD.CustomerActivationFlag=0 then 'Active' when CD.CustomerActivationFlag=1 then 'Inactive' end)as CustomerActivationFlag ");
                // The two tables are joined with a comma and the WHERE condition below. NOLOCK
                // reads without taking shared locks, so rows changed by uncommitted transactions
                // can be seen.
                SQL.AppendLine("from ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD WITH (NOLOCK) , ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                // Only customers whose Misc row has the given AIO account number are returned, and
                // one number can match more than one customer.
                SQL.AppendLine(" where CD.CustomerID= CDM.CDM_Customer_ID AND CDM.CDM_AIO_Account_No = @eliaccno ");


                // The query is first run through ExecuteSQL. The rows are fetched only when that
                // call returns true, and a false result returns null.
                if (oConn.ExecuteSQL(SQL.ToString(), dbPara))
                {
                    // GetDataTable runs the same SQL again with a newly built @eliaccno parameter
                    // and returns its rows.
                    return oConn.GetDataTable(SQL.ToString(), new[] { oConn.GetINParameter("@eliaccno", eliaccno.ToString(), DbType.String) });
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Exceptions are passed to the caller.
                throw ex;
            }
            finally
            {
                // As in the update method, oConn and SQL are cleared whatever the outcome.
                oConn = null;
                SQL = null;
            }
        }
        #endregion
    }
}
