/*
 * Fills a template's field records from a deal's inputs, then runs the template's hard-block
 * functions on them. CreateDataContractAppTable returns the template's field rows, and each row
 * becomes an entry of the shared oUCPAppTablesData array. The entry's value comes from a date
 * default, from the row's own default, or from the input named by the row's Service_INTERFACE tag.
 * Mapped inputs are also written into the row's Field_Default_Value, so the table given to
 * ExecuteFunction carries the caller's values. Next the note master and order contracts are built,
 * four shared members are cleared, and the HARD BLOCK functions run by priority; their result is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.XPath;
using System.ServiceModel;
using System.ServiceModel.Web;


using PelroRio.NDLib.Common.Dal;
using PelroRio.NDLib.Common.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.UCPCTLREST;

using PelroRio.Services.BasketEntry.V47.BasketEntryBLL;
using PelroRio.Services.NoteMaster.V47;
using PelroRio.Services.BasketEntry.V47.BasketEntryDAL;
using PelroRio.Services.ScheduleGeneration.V47;
using PelroRio.Services.UCPCTLREST;
using PelroRio.DataContracts.UCPCTLREST.UCPCTLRESTUCPCTLREST;

namespace PelroRio.Services.UCPCTLREST
{
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {
        /// <summary>
        /// Every argument arrives as a string and, apart from TemplateID, is neither parsed nor
        /// checked here. A value reaches the deal only when some row of the template's field table
        /// carries the matching Service_INTERFACE tag. An input whose tag no row uses is dropped,
        /// and one whose tag appears on several rows is copied to each of them. TemplateID must
        /// hold an integer because Convert.ToInt32 turns it into Template_ID and into the function
        /// lookup key. A value such as "12a" throws FormatException, which the catch at the end
        /// passes on to the caller.
        /// </summary>
        public bool SetDataContractForDealSAve(
                                                string PelroRioUserID,
                                                string TemplateID,
                                                string NominalAmount,
                                                string CustomerName,
                                                string CustomerID,
                                                string strUnderlying,
                                                string strSpotRate,
                                                string strDomicileBranch,
                                                string Disc_Amt,
                                                string Purchase_Amt,
                                                string Transaction_Type,
                                                string Submitted_Date,
                                                string Currency,
                                                string Product_Code,
                                                string Investment_Type,
                                                string Pay_Method,
                                                string Settlement_Mode,
                                                string Fund_Code,
                                                string To_Fund_Code,
                                                string Switch_Units,
                                                string Realised_Amount,
                                                string Cust_Id_No,
                                                string Cust_Id_Type,
                                                string Cust_Id_Country,
                                                string Cust_Id_Name1,
                                                string Cust_CIF_No,
                                                string Cust_Address_Seq_No,
                                                string Risk_Review_Date,
                                                string Cust_Risk_Code,
                                                string ID_Type,
                                                string Acc_No,
                                                string Acc_Status,
                                                string Product_Risk_Code,
                                                string Record_Type,
                                                string Application_Id,
                                                string Application_Type,
                                                string Source_of_Origin,
                                                string Domicile_Branch_Code,
                                                string Domicile_Bank_Code,
                                                string Effecting_Branch_Code,
                                                string Effecting_Bank_Code,
                                                string Bank,
                                                string Salesperson_Officer_Code_Team,
                                                string UT_Salesperson_Code,
                                                string Salesperson_Employee_ID,
                                                string Salesperson_Name1_Last_Name,
                                                string Salesperson_Name2_Mid_Name,
                                                string Referror_Flag,
                                                string Referror_Employee_Name,
                                                string Referror_Employee_ID,
                                                string External_Referror_Name,
                                                string External_Referror_ID,
                                                string External_Referror_ID_Type,
                                                string External_Referror_ID_Country,
                                                string Submitted_Date_Time,
                                                string Rc_Rp_Indicator,
                                                string CIF_Number,
                                                string Applicant_Type,
                                                string Salutation,
                                                string Applicant_Name_1,
                                                string Applicant_Name_2,
                                                string ID_Information,
                                                string ID_Type_Code,
                                                string ID_Country_Code,
                                                string Phone_Work,
                                                string Phone_Home,
                                                string Phone_Mobile,
                                                string Email,
                                                string Date_of_Birth,
                                                string Age,
                                                string Gender,
                                                string Race,
                                                string Marital_Status,
                                                string Country_of_Citizenship_Code,
                                                string Country_of_Residenship_Code,
                                                string Permanent_Resident_Flg,
                                                string CDP_No,
                                                string CPF_No,
                                                string Tax_Status,
                                                string Other_Identification,
                                                string Employer_Name,
                                                string Type_of_Business,
                                                string Job_Designation,
                                                string Position,
                                                string Employee_Flag,
                                                string C_O_Name,
                                                string Address_Seq_Num,
                                                string Address_Type,
                                                string Address_Format,
                                                string Block,
                                                string Street,
                                                string Storey,
                                                string Unit,
                                                string Building_Name,
                                                string PO_Box,
                                                string Postal_Code,
                                                string City,
                                                string Country,
                                                string Address_Line_1,
                                                string Address_Line_2,
                                                string Address_Line_3,
                                                string Address_Line_4,
                                                string Segment,
                                                string Customer_Risk_Score_Rc,
                                                string Risk_Source,
                                                string Rc_Id,
                                                string Rc_Id_Type,
                                                string Rc_Id_Country,
                                                string ID_Expiry_Date,
                                                string Country_of_Birth_Code,
                                                string TIN1,
                                                string Country_1_Code,
                                                string TIN2,
                                                string Country_2_Code,
                                                string Reason1,
                                                string Reason2,
                                                string TIN3,
                                                string Country_3_code,
                                                string Reason3,
                                                string TIN4,
                                                string Country4,
                                                string Reason4,
                                                string Product_Risk_Score_Rp,
                                                string Currency_Denominated,
                                                string Trade_Date,
                                                string FIN_WP_No,
                                                string Discount,
                                                string Existing_Subscriber_of_Fund,
                                                string Existing_Subscriber_A_C_No,
                                                string Signing_Condition,
                                                string Mode_of_Payment,
                                                string Purchase_Amount,
                                                string Dividend_Instruction,
                                                string Regular_Savings_Mode,
                                                string Number_of_Mths_Qtrs_UI_known_as_Frequency,
                                                string Regular_Investment,
                                                string Deposit_Amount,
                                                string Switch_From,
                                                string Switch_To,
                                                string Mode_of_Settlement,
                                                string Realized_Amount_Units,
                                                string Account_Payment_Type,
                                                string MIDENO_Credit_Card_Number,
                                                string MIDENO_Credit_Card_Expiry,
                                                string Approval_Code,
                                                string Cheque_Number,
                                                string MIDENO_Debiting_A_C_No,
                                                string Telegraphic_Transfer_to_Fund_Manager_A_C_No,
                                                string CPF_Approved_Bank,
                                                string CPF_A_C_No,
                                                string CPF_Investment_A_C_No,
                                                string Completed_Standing_Instruction_Form_Previously,
                                                string SRS_Operator,
                                                string SRS_A_C_No,
                                                string Crediting_A_C_No,
                                                string Crediting_A_C_No_For_Dividend,
                                                string Crediting_A_C_Name_1_For_Dividend,
                                                string Crediting_A_C_Name_2_For_Dividend,
                                                string Crediting_A_C_Currency_For_Dividend,
                                                string Campaign_Code,
                                                string System_Campaign_Code,
                                                string Early_Maturity_Proceeds_Instruction,
                                                string Crediting_AC_No_Maturity,
                                                string Crediting_AC_Currency_Maturity,
                                                string Hedging_Type
                                                )
        {
            // Starts as null and is handed by reference to ExecuteFunction at the end. Nothing
            // after that call reads it, so any schedules ExecuteFunction places here stay local to
            // this call and are not returned to the caller.
            Dictionary<string, System.Data.DataTable> dsDynamicSchedules = null;

            // Every step from the user lookups to ExecuteFunction runs inside this block. The
            // method therefore has three outcomes: false when no field table comes back, the bool
            // from ExecuteFunction, or an exception passed on by the catch. A failing lookup,
            // conversion or row index is never turned into false.
            try
            {
                // The group and the entity id below are fetched only to be passed to
                // CreateDataContractAppTable. Nothing else in the method reads them, so the field
                // table that comes back can depend on who the user is.
                string strGroupName = GetUserGroup(PelroRioUserID);
                int intEntityID = this.oDB.GetEntityIdForUser(PelroRioUserID);

                // The empty second argument is sent as given. Only the first row of the returned
                // table is read. If the template id finds no rows, Rows[0] throws
                // IndexOutOfRangeException before any entry is built, and the catch passes it on.
                DataTable temp = oDB.GetTempCodenSchemeAlias(TemplateID, "");
                // This code is stamped on every entry as Template_Code and fills any row tagged
                // TEMPLATE_CODE. It is also the second argument that decides which field rows come
                // back below. It does not come from a parameter, so the caller cannot override it.
                string strTemplateCode = temp.Rows[0]["Template_Code"].ToString();

                #region set values

                // The leading "0" is the same literal later given to CreateDataContractNoteMaster.
                // The loop reads four columns from each returned row: Field_Name,
                // Field_PelroRio_Type, Field_Default_Value and Service_INTERFACE. It also writes
                // Field_Default_Value back for mapped rows, so this one table object is both the
                // source of the entries and the table that ExecuteFunction later receives.
                DataTable dtAppTables = CreateDataContractAppTable("0", strTemplateCode, Convert.ToInt32(TemplateID), strGroupName, PelroRioUserID, intEntityID);

                // Only a null table fails here. A table with zero rows passes, builds no entries,
                // and still goes on to the note master, the order and the functions.
                if (dtAppTables != null)
                {
                    // Runs once per field row, in table order, so entry k always describes row k.
                    // With zero rows the body never runs, and oUCPAppTablesData keeps whatever it
                    // held before this call.
                    for (int k = 0; k <= dtAppTables.Rows.Count - 1; k++)
                    {
                        // Sets the array to exactly k+1 entries on each pass and keeps the entries
                        // already built. Starting from a five-entry array left by an earlier call,
                        // a three-row table first cuts it to 1, then grows it to 2 and 3. When at
                        // least one row exists, the array ends with exactly one entry per row.
                        System.Array.Resize(ref oUCPAppTablesData, k + 1);
                        // A fresh object for every slot means no value from an earlier call or an
                        // earlier row can leak into this entry. Each property the branches below
                        // leave unset stays at the object's own initial value.
                        oUCPAppTablesData[k] = new UCPAppTablesData();
                        oUCPAppTablesData[k].Template_Code = strTemplateCode;
                        // Every entry gets the same two template keys. Template_ID holds the
                        // parsed integer, so " 12" and "12" both give 12 here, while a row tagged
                        // TEMPLATEID keeps the raw text.
                        oUCPAppTablesData[k].Template_ID = Convert.ToInt32(TemplateID);
                        oUCPAppTablesData[k].Field_Name = dtAppTables.Rows[k]["Field_Name"].ToString();
                        // The type is upper-cased before the test, so "date", "Date" and "DATE"
                        // are treated alike. DATE and DATETIME rows take this branch and never
                        // reach the tag switch. No input can fill them, even when their tag is
                        // TRADE_DATE or DATE_OF_BIRTH. Their Field_Default_Value cell is also
                        // never rewritten.
                        if (dtAppTables.Rows[k]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE" || dtAppTables.Rows[k]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                        {
                            // A DATE row formats its default through PelroRioDate. When that
                            // formatting yields an empty string, today's date goes through the
                            // same formatter instead. The old value and the new value are computed
                            // separately from the same expression, so the two always match.
                            if (dtAppTables.Rows[k]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE")
                            {
                                oUCPAppTablesData[k].Field_Old_Value = string.IsNullOrEmpty(Core_Date.PelroRioDate(dtAppTables.Rows[k]["Field_Default_Value"].ToString())) ? Core_Date.PelroRioDate(DateTime.Now) : Core_Date.PelroRioDate(dtAppTables.Rows[k]["Field_Default_Value"].ToString());
                                // Field_Value repeats the old value's expression, so a DATE row
                                // leaves this method unchanged from its default, or from today
                                // when the default gives nothing.
                                oUCPAppTablesData[k].Field_Value = string.IsNullOrEmpty(Core_Date.PelroRioDate(dtAppTables.Rows[k]["Field_Default_Value"].ToString())) ? Core_Date.PelroRioDate(DateTime.Now) : Core_Date.PelroRioDate(dtAppTables.Rows[k]["Field_Default_Value"].ToString());
                            }
                            // A second if rather than an else. The type string is the same for
                            // both tests, so at most one of the two blocks runs for a row.
                            if (dtAppTables.Rows[k]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                            {
                                // In the fallback for a DATETIME field, today comes through
                                // PelroRioDate rather than PelroRioDateTime. A missing or
                                // unparsable default therefore yields a date-only value, while a
                                // valid default keeps its time part.
                                oUCPAppTablesData[k].Field_Old_Value = string.IsNullOrEmpty(Core_Date.PelroRioDateTime(dtAppTables.Rows[k]["Field_Default_Value"].ToString())) ? Core_Date.PelroRioDate(DateTime.Now) : Core_Date.PelroRioDateTime(dtAppTables.Rows[k]["Field_Default_Value"].ToString());
                                oUCPAppTablesData[k].Field_Value = string.IsNullOrEmpty(Core_Date.PelroRioDateTime(dtAppTables.Rows[k]["Field_Default_Value"].ToString())) ? Core_Date.PelroRioDate(DateTime.Now) : Core_Date.PelroRioDateTime(dtAppTables.Rows[k]["Field_Default_Value"].ToString());
                            }
                        }
                        else
                        {
                            // The old value keeps the template's own default before any input is
                            // applied. For example, a row with default "USD" and tag CURRENCY,
                            // called with Currency "SGD", ends with Field_Old_Value "USD",
                            // Field_Value "SGD" and its table cell rewritten to "SGD".
                            oUCPAppTablesData[k].Field_Old_Value = dtAppTables.Rows[k]["Field_Default_Value"].ToString();
                            // The tag is upper-cased, so "NominalAmount" in the table matches the
                            // NOMINALAMOUNT case. An empty cell comes back as DBNull, whose text
                            // is empty. Such a row matches no case and takes the default branch. A
                            // tag must match a case label letter for letter apart from case;
                            // "REALIZED_AMOUNT" and "REALISED_AMOUNT" are different keys.
                            switch ((dtAppTables.Rows[k]["Service_INTERFACE"] != null ? dtAppTables.Rows[k]["Service_INTERFACE"].ToString() : "").ToUpper())
                            {
                                // These five tags fall through to one break. Neither Field_Value
                                // nor the table cell is touched, so no input replaces them and the
                                // template default is not copied into Field_Value either. The
                                // blank check after the switch then applies to whatever value the
                                // new entry started with.
                                case "CUSTOMER_PRICE":                                                   // Don't Over Write
                                case "DOMICILERM":
                                case "RMEMPLOYEID":
                                case "LOTSIZE":
                                case "STRIKEPRICE":
                                    break;
                                // The value is fixed at "0" whatever the caller sends. It is
                                // written both to the entry and to the table cell, so
                                // ExecuteFunction sees "0" for this tag too.
                                case "NOTEMASTERID":
                                    {
                                        oUCPAppTablesData[k].Field_Value = "0";
                                        dtAppTables.Rows[k]["Field_Default_Value"] = "0";
                                        break;
                                    }
                                // From here on, each mapped case writes the same input twice: into
                                // the entry's Field_Value and into the row's Field_Default_Value
                                // cell. The first few tags differ from their parameter names.
                                // UNDERLYING takes strUnderlying, SPOTRATE takes strSpotRate,
                                // CUSTNAME and CUSTID take CustomerName and CustomerID,
                                // DOMICILEBRANCH takes strDomicileBranch, and FINIQUSERID takes
                                // PelroRioUserID. From DISC_AMT onward, each tag is its
                                // parameter's name upper-cased.
                                case "UNDERLYING":
                                    {
                                        oUCPAppTablesData[k].Field_Value = strUnderlying;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = strUnderlying;
                                        break;
                                    }
                                // The spot rate is passed on here as the caller's raw text. The
                                // same string also goes to CreateDataContractOrder after the loop,
                                // so a row with this tag and the order contract always get the
                                // same value.
                                case "SPOTRATE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = strSpotRate;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = strSpotRate;
                                        break;
                                    }
                                // This is the same user id used for the group and entity lookups
                                // at the start. A row with this tag always records the user who
                                // made the call, not a value supplied separately.
                                case "FINIQUSERID":
                                    {
                                        oUCPAppTablesData[k].Field_Value = PelroRioUserID;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = PelroRioUserID;
                                        break;
                                    }
                                // Like NOTEMASTERID, this tag is forced to "0" in both the entry
                                // and the table, whatever any input says.
                                case "TEMPLATE_SR_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = "0";
                                        dtAppTables.Rows[k]["Field_Default_Value"] = "0";
                                        break;
                                    }
                                case "TEMPLATE_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = strTemplateCode;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = strTemplateCode;
                                        break;
                                    }
                                // The raw TemplateID text is stored here, not the parsed number.
                                // With TemplateID " 12", Convert.ToInt32 gives 12 for Template_ID,
                                // but this row's value and table cell hold " 12" with the spaces.
                                case "TEMPLATEID":
                                    {
                                        oUCPAppTablesData[k].Field_Value = TemplateID;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = TemplateID;
                                        break;
                                    }
                                // The amount is kept as the caller's text, with no numeric parsing
                                // or reformatting. "1,000,000" stays exactly "1,000,000" in the
                                // entry, in the table, and in the order contract that also
                                // receives NominalAmount.
                                case "NOMINALAMOUNT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = NominalAmount;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = NominalAmount;
                                        break;
                                    }
                                // CUSTNAME and CUSTID are separate from the CUST_ID_NO,
                                // CUST_ID_NAME1 and CIF_NUMBER tags further down. Each is filled
                                // from its own parameter, so a template using both sets can carry
                                // differing customer values.
                                case "CUSTNAME":
                                    {
                                        oUCPAppTablesData[k].Field_Value = CustomerName;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = CustomerName;
                                        break;
                                    }
                                case "CUSTID":
                                    {
                                        oUCPAppTablesData[k].Field_Value = CustomerID;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = CustomerID;
                                        break;
                                    }
                                // DOMICILEBRANCH (strDomicileBranch) and DOMICILE_BRANCH_CODE
                                // (Domicile_Branch_Code) are distinct tags fed by distinct
                                // parameters. Only strDomicileBranch is also passed to
                                // CreateDataContractOrder.
                                case "DOMICILEBRANCH":
                                    {
                                        oUCPAppTablesData[k].Field_Value = strDomicileBranch;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = strDomicileBranch;
                                        break;
                                    }
                                // DISC_AMT takes Disc_Amt, while the DISCOUNT tag further down
                                // takes Discount. The two are never merged, so a template must tag
                                // the row with the one whose input it wants.
                                case "DISC_AMT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Disc_Amt;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Disc_Amt;
                                        break;
                                    }
                                // PURCHASE_AMT takes Purchase_Amt, while the separate
                                // PURCHASE_AMOUNT tag takes Purchase_Amount. Neither falls back to
                                // the other when blank; a blank one becomes "NULLVALUE" after the
                                // switch.
                                case "PURCHASE_AMT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Purchase_Amt;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Purchase_Amt;
                                        break;
                                    }
                                case "TRANSACTION_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Transaction_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Transaction_Type;
                                        break;
                                    }
                                // The date arrives as text and is stored unchanged, with no date
                                // formatting. That happens only for rows whose type is not DATE or
                                // DATETIME, since those rows never reach this switch.
                                // SUBMITTED_DATE_TIME is a separate tag with its own parameter.
                                case "SUBMITTED_DATE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Submitted_Date;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Submitted_Date;
                                        break;
                                    }
                                // CURRENCY is one of several currency tags, alongside
                                // CURRENCY_DENOMINATED, CREDITING_A_C_CURRENCY_FOR_DIVIDEND and
                                // CREDITING_AC_CURRENCY_MATURITY. Each reads only its own
                                // parameter.
                                case "CURRENCY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Currency;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Currency;
                                        break;
                                    }
                                case "PRODUCT_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Product_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Product_Code;
                                        break;
                                    }
                                case "INVESTMENT_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Investment_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Investment_Type;
                                        break;
                                    }
                                // PAY_METHOD, MODE_OF_PAYMENT and ACCOUNT_PAYMENT_TYPE are three
                                // separate tags with three separate inputs. Nothing here checks
                                // that they agree.
                                case "PAY_METHOD":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Pay_Method;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Pay_Method;
                                        break;
                                    }
                                // SETTLEMENT_MODE (Settlement_Mode) and MODE_OF_SETTLEMENT
                                // (Mode_of_Settlement) are likewise independent tags, each copied
                                // from its own parameter.
                                case "SETTLEMENT_MODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Settlement_Mode;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Settlement_Mode;
                                        break;
                                    }
                                // FUND_CODE and TO_FUND_CODE are separate from the SWITCH_FROM and
                                // SWITCH_TO tags further down. All four are copied as given, and
                                // no code here relates one pair to the other.
                                case "FUND_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Fund_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Fund_Code;
                                        break;
                                    }
                                case "TO_FUND_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = To_Fund_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = To_Fund_Code;
                                        break;
                                    }
                                case "SWITCH_UNITS":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Switch_Units;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Switch_Units;
                                        break;
                                    }
                                // The spelling here is REALISED_AMOUNT with an S, while
                                // REALIZED_AMOUNT_UNITS further down uses a Z. A template tag has
                                // to use the spelling of the case whose parameter it wants.
                                case "REALISED_AMOUNT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Realised_Amount;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Realised_Amount;
                                        break;
                                    }
                                case "CUST_ID_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Cust_Id_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Cust_Id_No;
                                        break;
                                    }
                                case "CUST_ID_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Cust_Id_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Cust_Id_Type;
                                        break;
                                    }
                                case "CUST_ID_COUNTRY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Cust_Id_Country;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Cust_Id_Country;
                                        break;
                                    }
                                case "CUST_ID_NAME1":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Cust_Id_Name1;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Cust_Id_Name1;
                                        break;
                                    }
                                // CUST_CIF_NO takes Cust_CIF_No; the separate CIF_NUMBER tag takes
                                // CIF_Number. They can hold different values in the same deal.
                                case "CUST_CIF_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Cust_CIF_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Cust_CIF_No;
                                        break;
                                    }
                                case "CUST_ADDRESS_SEQ_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Cust_Address_Seq_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Cust_Address_Seq_No;
                                        break;
                                    }
                                // This date-like tag, like DATE_OF_BIRTH, ID_EXPIRY_DATE and
                                // TRADE_DATE, stores the caller's text as is. A row tagged this
                                // way but typed DATE would instead get its template default or
                                // today's date, because date-typed rows skip the switch.
                                case "RISK_REVIEW_DATE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Risk_Review_Date;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Risk_Review_Date;
                                        break;
                                    }
                                case "CUST_RISK_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Cust_Risk_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Cust_Risk_Code;
                                        break;
                                    }
                                // ID_TYPE is one of several id-type tags, along with ID_TYPE_CODE,
                                // CUST_ID_TYPE, RC_ID_TYPE and EXTERNAL_REFERROR_ID_TYPE. Each
                                // matches only its exact name.
                                case "ID_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = ID_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = ID_Type;
                                        break;
                                    }
                                case "ACC_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Acc_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Acc_No;
                                        break;
                                    }
                                case "ACC_STATUS":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Acc_Status;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Acc_Status;
                                        break;
                                    }
                                case "PRODUCT_RISK_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Product_Risk_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Product_Risk_Code;
                                        break;
                                    }
                                case "RECORD_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Record_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Record_Type;
                                        break;
                                    }
                                case "APPLICATION_ID":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Application_Id;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Application_Id;
                                        break;
                                    }
                                case "APPLICATION_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Application_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Application_Type;
                                        break;
                                    }
                                case "SOURCE_OF_ORIGIN":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Source_of_Origin;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Source_of_Origin;
                                        break;
                                    }
                                case "DOMICILE_BRANCH_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Domicile_Branch_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Domicile_Branch_Code;
                                        break;
                                    }
                                case "DOMICILE_BANK_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Domicile_Bank_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Domicile_Bank_Code;
                                        break;
                                    }
                                case "EFFECTING_BRANCH_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Effecting_Branch_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Effecting_Branch_Code;
                                        break;
                                    }
                                case "EFFECTING_BANK_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Effecting_Bank_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Effecting_Bank_Code;
                                        break;
                                    }
                                case "BANK":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Bank;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Bank;
                                        break;
                                    }
                                case "SALESPERSON_OFFICER_CODE_TEAM":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Salesperson_Officer_Code_Team;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Salesperson_Officer_Code_Team;
                                        break;
                                    }
                                case "UT_SALESPERSON_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = UT_Salesperson_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = UT_Salesperson_Code;
                                        break;
                                    }
                                case "SALESPERSON_EMPLOYEE_ID":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Salesperson_Employee_ID;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Salesperson_Employee_ID;
                                        break;
                                    }
                                case "SALESPERSON_NAME1_LAST_NAME":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Salesperson_Name1_Last_Name;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Salesperson_Name1_Last_Name;
                                        break;
                                    }
                                case "SALESPERSON_NAME2_MID_NAME":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Salesperson_Name2_Mid_Name;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Salesperson_Name2_Mid_Name;
                                        break;
                                    }
                                // The referror flag is copied like any other input and does not
                                // gate the referror name and id cases below. Those rows are filled
                                // from their own parameters whatever the flag holds.
                                case "REFERROR_FLAG":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Referror_Flag;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Referror_Flag;
                                        break;
                                    }
                                case "REFERROR_EMPLOYEE_NAME":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Referror_Employee_Name;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Referror_Employee_Name;
                                        break;
                                    }
                                case "REFERROR_EMPLOYEE_ID":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Referror_Employee_ID;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Referror_Employee_ID;
                                        break;
                                    }
                                case "EXTERNAL_REFERROR_NAME":
                                    {
                                        oUCPAppTablesData[k].Field_Value = External_Referror_Name;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = External_Referror_Name;
                                        break;
                                    }
                                case "EXTERNAL_REFERROR_ID":
                                    {
                                        oUCPAppTablesData[k].Field_Value = External_Referror_ID;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = External_Referror_ID;
                                        break;
                                    }
                                case "EXTERNAL_REFERROR_ID_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = External_Referror_ID_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = External_Referror_ID_Type;
                                        break;
                                    }
                                case "EXTERNAL_REFERROR_ID_COUNTRY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = External_Referror_ID_Country;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = External_Referror_ID_Country;
                                        break;
                                    }
                                // This tag keeps the caller's date-time text exactly. Only a row
                                // typed DATETIME gets the PelroRioDateTime formatting, and such a
                                // row would never reach this case.
                                case "SUBMITTED_DATE_TIME":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Submitted_Date_Time;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Submitted_Date_Time;
                                        break;
                                    }
                                case "RC_RP_INDICATOR":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Rc_Rp_Indicator;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Rc_Rp_Indicator;
                                        break;
                                    }
                                case "CIF_NUMBER":
                                    {
                                        oUCPAppTablesData[k].Field_Value = CIF_Number;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = CIF_Number;
                                        break;
                                    }
                                case "APPLICANT_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Applicant_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Applicant_Type;
                                        break;
                                    }
                                case "SALUTATION":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Salutation;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Salutation;
                                        break;
                                    }
                                case "APPLICANT_NAME_1":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Applicant_Name_1;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Applicant_Name_1;
                                        break;
                                    }
                                case "APPLICANT_NAME_2":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Applicant_Name_2;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Applicant_Name_2;
                                        break;
                                    }
                                case "ID_INFORMATION":
                                    {
                                        oUCPAppTablesData[k].Field_Value = ID_Information;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = ID_Information;
                                        break;
                                    }
                                case "ID_TYPE_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = ID_Type_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = ID_Type_Code;
                                        break;
                                    }
                                case "ID_COUNTRY_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = ID_Country_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = ID_Country_Code;
                                        break;
                                    }
                                case "PHONE_WORK":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Phone_Work;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Phone_Work;
                                        break;
                                    }
                                case "PHONE_HOME":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Phone_Home;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Phone_Home;
                                        break;
                                    }
                                case "PHONE_MOBILE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Phone_Mobile;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Phone_Mobile;
                                        break;
                                    }
                                case "EMAIL":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Email;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Email;
                                        break;
                                    }
                                // The birth date is copied as text, and the AGE case below copies
                                // Age separately. Nothing derives one from the other, so both keep
                                // whatever the caller sent.
                                case "DATE_OF_BIRTH":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Date_of_Birth;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Date_of_Birth;
                                        break;
                                    }
                                case "AGE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Age;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Age;
                                        break;
                                    }
                                case "GENDER":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Gender;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Gender;
                                        break;
                                    }
                                case "RACE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Race;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Race;
                                        break;
                                    }
                                case "MARITAL_STATUS":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Marital_Status;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Marital_Status;
                                        break;
                                    }
                                case "COUNTRY_OF_CITIZENSHIP_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Country_of_Citizenship_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Country_of_Citizenship_Code;
                                        break;
                                    }
                                // The tag is spelled RESIDENSHIP to match the parameter. A
                                // template row spelled any other way finds no case and keeps its
                                // default.
                                case "COUNTRY_OF_RESIDENSHIP_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Country_of_Residenship_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Country_of_Residenship_Code;
                                        break;
                                    }
                                case "PERMANENT_RESIDENT_FLG":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Permanent_Resident_Flg;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Permanent_Resident_Flg;
                                        break;
                                    }
                                case "CDP_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = CDP_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = CDP_No;
                                        break;
                                    }
                                case "CPF_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = CPF_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = CPF_No;
                                        break;
                                    }
                                case "TAX_STATUS":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Tax_Status;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Tax_Status;
                                        break;
                                    }
                                case "OTHER_IDENTIFICATION":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Other_Identification;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Other_Identification;
                                        break;
                                    }
                                case "EMPLOYER_NAME":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Employer_Name;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Employer_Name;
                                        break;
                                    }
                                case "TYPE_OF_BUSINESS":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Type_of_Business;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Type_of_Business;
                                        break;
                                    }
                                case "JOB_DESIGNATION":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Job_Designation;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Job_Designation;
                                        break;
                                    }
                                case "POSITION":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Position;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Position;
                                        break;
                                    }
                                case "EMPLOYEE_FLAG":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Employee_Flag;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Employee_Flag;
                                        break;
                                    }
                                case "C_O_NAME":
                                    {
                                        oUCPAppTablesData[k].Field_Value = C_O_Name;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = C_O_Name;
                                        break;
                                    }
                                // ADDRESS_SEQ_NUM takes Address_Seq_Num and is separate from
                                // CUST_ADDRESS_SEQ_NO above, which takes Cust_Address_Seq_No.
                                case "ADDRESS_SEQ_NUM":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Address_Seq_Num;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Address_Seq_Num;
                                        break;
                                    }
                                case "ADDRESS_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Address_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Address_Type;
                                        break;
                                    }
                                case "ADDRESS_FORMAT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Address_Format;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Address_Format;
                                        break;
                                    }
                                // The structured address parts (BLOCK through COUNTRY) and
                                // ADDRESS_LINE_1 to ADDRESS_LINE_4 are filled independently. No
                                // line is built from the parts or split into them.
                                case "BLOCK":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Block;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Block;
                                        break;
                                    }
                                case "STREET":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Street;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Street;
                                        break;
                                    }
                                case "STOREY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Storey;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Storey;
                                        break;
                                    }
                                case "UNIT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Unit;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Unit;
                                        break;
                                    }
                                case "BUILDING_NAME":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Building_Name;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Building_Name;
                                        break;
                                    }
                                case "PO_BOX":
                                    {
                                        oUCPAppTablesData[k].Field_Value = PO_Box;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = PO_Box;
                                        break;
                                    }
                                case "POSTAL_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Postal_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Postal_Code;
                                        break;
                                    }
                                case "CITY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = City;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = City;
                                        break;
                                    }
                                case "COUNTRY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Country;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Country;
                                        break;
                                    }
                                case "ADDRESS_LINE_1":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Address_Line_1;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Address_Line_1;
                                        break;
                                    }
                                case "ADDRESS_LINE_2":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Address_Line_2;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Address_Line_2;
                                        break;
                                    }
                                case "ADDRESS_LINE_3":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Address_Line_3;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Address_Line_3;
                                        break;
                                    }
                                case "ADDRESS_LINE_4":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Address_Line_4;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Address_Line_4;
                                        break;
                                    }
                                case "SEGMENT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Segment;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Segment;
                                        break;
                                    }
                                case "CUSTOMER_RISK_SCORE_RC":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Customer_Risk_Score_Rc;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Customer_Risk_Score_Rc;
                                        break;
                                    }
                                case "RISK_SOURCE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Risk_Source;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Risk_Source;
                                        break;
                                    }
                                case "RC_ID":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Rc_Id;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Rc_Id;
                                        break;
                                    }
                                case "RC_ID_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Rc_Id_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Rc_Id_Type;
                                        break;
                                    }
                                case "RC_ID_COUNTRY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Rc_Id_Country;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Rc_Id_Country;
                                        break;
                                    }
                                case "ID_EXPIRY_DATE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = ID_Expiry_Date;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = ID_Expiry_Date;
                                        break;
                                    }
                                case "COUNTRY_OF_BIRTH_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Country_of_Birth_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Country_of_Birth_Code;
                                        break;
                                    }
                                // The tax entries come as TIN1 to TIN4, each with a country and a
                                // reason tag. Case order inside a switch has no effect, so REASON1
                                // and REASON2 sitting after TIN2 changes nothing.
                                case "TIN1":
                                    {
                                        oUCPAppTablesData[k].Field_Value = TIN1;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = TIN1;
                                        break;
                                    }
                                case "COUNTRY_1_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Country_1_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Country_1_Code;
                                        break;
                                    }
                                case "TIN2":
                                    {
                                        oUCPAppTablesData[k].Field_Value = TIN2;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = TIN2;
                                        break;
                                    }
                                case "COUNTRY_2_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Country_2_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Country_2_Code;
                                        break;
                                    }
                                case "REASON1":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Reason1;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Reason1;
                                        break;
                                    }
                                case "REASON2":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Reason2;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Reason2;
                                        break;
                                    }
                                case "TIN3":
                                    {
                                        oUCPAppTablesData[k].Field_Value = TIN3;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = TIN3;
                                        break;
                                    }
                                // The parameter is spelled Country_3_code in lower case. That does
                                // not matter here, because only the upper-cased table tag is
                                // compared with the label.
                                case "COUNTRY_3_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Country_3_code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Country_3_code;
                                        break;
                                    }
                                case "REASON3":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Reason3;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Reason3;
                                        break;
                                    }
                                case "TIN4":
                                    {
                                        oUCPAppTablesData[k].Field_Value = TIN4;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = TIN4;
                                        break;
                                    }
                                // The fourth country tag is COUNTRY4, with no underscore and no
                                // _CODE suffix, unlike COUNTRY_1_CODE to COUNTRY_3_CODE. A row
                                // tagged COUNTRY_4_CODE matches nothing and keeps its default.
                                case "COUNTRY4":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Country4;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Country4;
                                        break;
                                    }
                                case "REASON4":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Reason4;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Reason4;
                                        break;
                                    }
                                case "PRODUCT_RISK_SCORE_RP":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Product_Risk_Score_Rp;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Product_Risk_Score_Rp;
                                        break;
                                    }
                                case "CURRENCY_DENOMINATED":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Currency_Denominated;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Currency_Denominated;
                                        break;
                                    }
                                // Trade date is stored as the caller's text. Because DATE rows
                                // skip the switch, only a row not typed DATE or DATETIME receives
                                // it.
                                case "TRADE_DATE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Trade_Date;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Trade_Date;
                                        break;
                                    }
                                case "FIN_WP_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = FIN_WP_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = FIN_WP_No;
                                        break;
                                    }
                                case "DISCOUNT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Discount;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Discount;
                                        break;
                                    }
                                case "EXISTING_SUBSCRIBER_OF_FUND":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Existing_Subscriber_of_Fund;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Existing_Subscriber_of_Fund;
                                        break;
                                    }
                                case "EXISTING_SUBSCRIBER_A_C_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Existing_Subscriber_A_C_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Existing_Subscriber_A_C_No;
                                        break;
                                    }
                                case "SIGNING_CONDITION":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Signing_Condition;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Signing_Condition;
                                        break;
                                    }
                                case "MODE_OF_PAYMENT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Mode_of_Payment;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Mode_of_Payment;
                                        break;
                                    }
                                case "PURCHASE_AMOUNT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Purchase_Amount;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Purchase_Amount;
                                        break;
                                    }
                                case "DIVIDEND_INSTRUCTION":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Dividend_Instruction;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Dividend_Instruction;
                                        break;
                                    }
                                case "REGULAR_SAVINGS_MODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Regular_Savings_Mode;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Regular_Savings_Mode;
                                        break;
                                    }
                                // The tag is this long parameter name upper-cased, character for
                                // character, including the UI_KNOWN_AS part.
                                case "NUMBER_OF_MTHS_QTRS_UI_KNOWN_AS_FREQUENCY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Number_of_Mths_Qtrs_UI_known_as_Frequency;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Number_of_Mths_Qtrs_UI_known_as_Frequency;
                                        break;
                                    }
                                case "REGULAR_INVESTMENT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Regular_Investment;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Regular_Investment;
                                        break;
                                    }
                                case "DEPOSIT_AMOUNT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Deposit_Amount;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Deposit_Amount;
                                        break;
                                    }
                                case "SWITCH_FROM":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Switch_From;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Switch_From;
                                        break;
                                    }
                                case "SWITCH_TO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Switch_To;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Switch_To;
                                        break;
                                    }
                                case "MODE_OF_SETTLEMENT":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Mode_of_Settlement;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Mode_of_Settlement;
                                        break;
                                    }
                                case "REALIZED_AMOUNT_UNITS":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Realized_Amount_Units;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Realized_Amount_Units;
                                        break;
                                    }
                                case "ACCOUNT_PAYMENT_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Account_Payment_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Account_Payment_Type;
                                        break;
                                    }
                                // Card number, expiry and approval code are copied as given into
                                // both the entry and the table cell that ExecuteFunction receives.
                                // No masking or format check is applied here.
                                case "MIDENO_CREDIT_CARD_NUMBER":
                                    {
                                        oUCPAppTablesData[k].Field_Value = MIDENO_Credit_Card_Number;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = MIDENO_Credit_Card_Number;
                                        break;
                                    }
                                case "MIDENO_CREDIT_CARD_EXPIRY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = MIDENO_Credit_Card_Expiry;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = MIDENO_Credit_Card_Expiry;
                                        break;
                                    }
                                case "APPROVAL_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Approval_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Approval_Code;
                                        break;
                                    }
                                case "CHEQUE_NUMBER":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Cheque_Number;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Cheque_Number;
                                        break;
                                    }
                                case "MIDENO_DEBITING_A_C_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = MIDENO_Debiting_A_C_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = MIDENO_Debiting_A_C_No;
                                        break;
                                    }
                                case "TELEGRAPHIC_TRANSFER_TO_FUND_MANAGER_A_C_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Telegraphic_Transfer_to_Fund_Manager_A_C_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Telegraphic_Transfer_to_Fund_Manager_A_C_No;
                                        break;
                                    }
                                // CPF_NO above, CPF_A_C_NO and CPF_INVESTMENT_A_C_NO are three
                                // different tags with three different parameters.
                                case "CPF_APPROVED_BANK":
                                    {
                                        oUCPAppTablesData[k].Field_Value = CPF_Approved_Bank;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = CPF_Approved_Bank;
                                        break;
                                    }
                                case "CPF_A_C_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = CPF_A_C_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = CPF_A_C_No;
                                        break;
                                    }
                                case "CPF_INVESTMENT_A_C_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = CPF_Investment_A_C_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = CPF_Investment_A_C_No;
                                        break;
                                    }
                                case "COMPLETED_STANDING_INSTRUCTION_FORM_PREVIOUSLY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Completed_Standing_Instruction_Form_Previously;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Completed_Standing_Instruction_Form_Previously;
                                        break;
                                    }
                                case "SRS_OPERATOR":
                                    {
                                        oUCPAppTablesData[k].Field_Value = SRS_Operator;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = SRS_Operator;
                                        break;
                                    }
                                case "SRS_A_C_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = SRS_A_C_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = SRS_A_C_No;
                                        break;
                                    }
                                // The crediting-account tags differ in small ways:
                                // CREDITING_A_C_NO and CREDITING_A_C_NO_FOR_DIVIDEND use A_C,
                                // while the maturity tags use AC. Each must be matched exactly.
                                case "CREDITING_A_C_NO":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Crediting_A_C_No;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Crediting_A_C_No;
                                        break;
                                    }
                                case "CREDITING_A_C_NO_FOR_DIVIDEND":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Crediting_A_C_No_For_Dividend;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Crediting_A_C_No_For_Dividend;
                                        break;
                                    }
                                case "CREDITING_A_C_NAME_1_FOR_DIVIDEND":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Crediting_A_C_Name_1_For_Dividend;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Crediting_A_C_Name_1_For_Dividend;
                                        break;
                                    }
                                case "CREDITING_A_C_NAME_2_FOR_DIVIDEND":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Crediting_A_C_Name_2_For_Dividend;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Crediting_A_C_Name_2_For_Dividend;
                                        break;
                                    }
                                case "CREDITING_A_C_CURRENCY_FOR_DIVIDEND":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Crediting_A_C_Currency_For_Dividend;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Crediting_A_C_Currency_For_Dividend;
                                        break;
                                    }
                                case "CAMPAIGN_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Campaign_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Campaign_Code;
                                        break;
                                    }
                                case "SYSTEM_CAMPAIGN_CODE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = System_Campaign_Code;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = System_Campaign_Code;
                                        break;
                                    }
                                case "EARLY_MATURITY_PROCEEDS_INSTRUCTION":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Early_Maturity_Proceeds_Instruction;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Early_Maturity_Proceeds_Instruction;
                                        break;
                                    }
                                // The maturity account tags are spelled with AC and no underscore
                                // between the letters, so a row tagged CREDITING_A_C_NO_MATURITY
                                // would fall to the default branch.
                                case "CREDITING_AC_NO_MATURITY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Crediting_AC_No_Maturity;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Crediting_AC_No_Maturity;
                                        break;
                                    }
                                case "CREDITING_AC_CURRENCY_MATURITY":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Crediting_AC_Currency_Maturity;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Crediting_AC_Currency_Maturity;
                                        break;
                                    }
                                // Hedging_Type is used twice. It fills this tag's row here and is
                                // also passed to CreateDataContractNoteMaster after the loop.
                                case "HEDGING_TYPE":
                                    {
                                        oUCPAppTablesData[k].Field_Value = Hedging_Type;
                                        dtAppTables.Rows[k]["Field_Default_Value"] = Hedging_Type;
                                        break;
                                    }
                                // Untagged rows, unknown tags and rows whose tag cell is empty
                                // land here. Field_Value then equals the Field_Old_Value set
                                // before the switch, and the table cell is left as it was.
                                default:
                                    {
                                        oUCPAppTablesData[k].Field_Value = dtAppTables.Rows[k]["Field_Default_Value"].ToString();
                                        break;
                                    }
                            }
                        }
                        // Null, empty and whitespace-only values become "NULLVALUE". Only the
                        // entry changes; the table cell is not. With Email "  " and tag EMAIL,
                        // Field_Value ends as "NULLVALUE" while the row's Field_Default_Value
                        // holds "  ". The check also covers the five left-alone tags and blank
                        // defaults.
                        if (string.IsNullOrEmpty(oUCPAppTablesData[k].Field_Value) || string.IsNullOrWhiteSpace(oUCPAppTablesData[k].Field_Value))
                        {
                            oUCPAppTablesData[k].Field_Value = "NULLVALUE";
                        }
                    }
                }
                else
                {
                    // Leaving here skips the note master, the order and the functions.
                    // oUCPAppTablesData is not touched on this path.
                    return false;
                }

                // Runs only after every entry of oUCPAppTablesData has been built. It uses the
                // same "0" literal as the field table call and the raw TemplateID text, not the
                // parsed number.
                CreateDataContractNoteMaster("0", PelroRioUserID, TemplateID, Hedging_Type);
                // These five inputs are the same strings that fed the NOMINALAMOUNT, CUSTNAME,
                // CUSTID, SPOTRATE and DOMICILEBRANCH rows. The order contract and those rows
                // therefore see identical text.
                CreateDataContractOrder(NominalAmount, CustomerName, CustomerID, strSpotRate, strDomicileBranch);

                #endregion

                #region FUNCTION DETAILS

                // These four shared members are cleared before the functions run. Whatever an
                // earlier call on this instance left in them is gone when ExecuteFunction starts.
                oDynamicCustGridData = null;
                oSubScriptionData = null;
                oMutatingSchedule = null;
                oPackageSchedule = null;

                // TemplateID is converted again for this lookup. The result is turned into a
                // DataTable through the ToDataTable extension, so both the filter below and
                // ExecuteFunction can work on rows.
                DataTable dtFunction = oDBCTL.GetFunctionDetails(Convert.ToInt32(TemplateID)).ToDataTable<FunctionData>();
                // Keeps only rows whose output form is exactly "HARD BLOCK" and sorts them by
                // Priority, lowest first. Other forms drop out of this array but remain in
                // dtFunction, which is passed along whole. If no row matches, the array is empty.
                DataRow[] drFunction = dtFunction.Select("UFD_Function_Output_Form = 'HARD BLOCK' ", "Priority");
                // The same dtAppTables object fills two argument positions, so any change made
                // through one is visible through the other. The bool returned here is the method's
                // result on the normal path.
                return ExecuteFunction(drFunction, TemplateID, dtAppTables, dtFunction, dtAppTables, ref dsDynamicSchedules);
                #endregion
            }
            catch (Exception ex)
            {

                // Every failure is passed on to the caller rather than turned into false. A caller
                // sees false only when the field table is null or when ExecuteFunction returns it.
                throw ex;
            }
        }
    }
}
