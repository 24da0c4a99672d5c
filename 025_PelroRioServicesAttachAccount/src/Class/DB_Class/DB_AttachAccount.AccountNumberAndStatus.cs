/*
 * Issues new account numbers from pre-allocated number ranges in the LatestNewFDNumber table, adds
 * a check digit under a configurable scheme, and stamps processing-status times for a deal.
 * DB_Get_New_Account_Number_From_Preallocation reads the caller's active, unfinished ranges in
 * priority order and advances the first range that still has room. It then pads the new pointer
 * with GetValueWithLeadingZeros and asks GenerateAccountCheckDigit for the last digit, drawing
 * another number when that digit would need two characters. DB_Update_Processing_Status builds one
 * UPDATE from the flags set on a DC_Processing_Status_Dates object, using Is_Column_Exist against
 * the table's live column list. Both database methods reassign the class-level objCon accessor and
 * strSQL builder before use, and they double single quotes in string inputs before placing them in
 * SQL text.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.AttachAccount.Class.DB_Class
{
    /// <summary>
    /// Contains database methods.
    /// </summary>
    public partial class DB_AttachAccount
    {
        /// <summary>
        /// Gets the new account number from pre allocation.
        /// </summary>
        /// <param name="I_strOur_Code">The i string our code.</param>
        /// <param name="I_strOur_SubCode">The i string our sub code.</param>
        /// <param name="I_strProductType">Type of the i string product.</param>
        /// <param name="lngBookID">The LNG book identifier.</param>
        /// <param name="lngEntityID">The LNG entity identifier.</param>
        /// <param name="O_strNewFDNumber">The o string new fd number.</param>
        /// <param name="NewFDCreatedAccountSize">Size of the new fd created account.</param>
        /// <param name="AccountNumberValidationMethod">The account number validation method.</param>
        /// <param name="strEntity_ID">The string entity_ identifier.</param>
        /// <param name="strErrMessage">The string err message.</param>
        /// <param name="o_strWarningMessage">The o string warning message.</param>
        /// <param name="blnUseNewTransaction">if set to <c>true</c> [BLN use new transaction].</param>
        /// <param name="blnCloseCon">if set to <c>true</c> [BLN close con].</param>
        /// <param name="i_strTheirCode">The i string their code.</param>
        /// <returns>System.Boolean.</returns>
        public bool DB_Get_New_Account_Number_From_Preallocation(string I_strOur_Code, string I_strOur_SubCode, string I_strProductType,
                                                                 long lngBookID, long lngEntityID,
                                                                 ref string O_strNewFDNumber,
                                                                  string NewFDCreatedAccountSize,
                                                                  string AccountNumberValidationMethod,
                                                                  string strEntity_ID,
                                                                  ref string strErrMessage,
                                                                  string o_strWarningMessage = "",
                                                                  bool blnUseNewTransaction = true,
                                                                  bool blnCloseCon = true,
                                                                  string i_strTheirCode = "")
        {
            #region VARIABLES
            // Holds the candidate ranges for the caller's keys; each pass of the outer loop
            // replaces it with a fresh query result, and it is disposed once a range is chosen.
            DataTable objDtblNoLock = new DataTable("DUMMY");
            // Receives the re-read of the one range whose pointer was just advanced.
            DataTable objDtblPreAlloc = new DataTable("TABLE");
            // Total count of numbers still free across all candidate ranges; it is used only to
            // choose the warning text.
            long lngPreAvailableNo = 0;
            int intCnt = 0;
            // Drives the outer do-while. It is set only when the check digit for the issued number
            // would take two characters, so that another number is drawn.
            bool blnRetry = false;
            #endregion VARIABLES

            try
            {
                // Every query and update below goes through this accessor for the DCD database,
                // held in the class-level objCon.
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                #region INTIALIZATION

                // Both flags are set to true here, whatever the caller passed.
                blnUseNewTransaction = true;
                blnCloseCon = true;

                // strErrMessage is passed by ref, so it is cleared first; otherwise a successful
                // call would keep error text from an earlier use of the caller's variable.
                strErrMessage = "";
                o_strWarningMessage = "";

                #endregion INTIALIZATION

                // The quotes are doubled because these three values are placed inside quoted SQL
                // literals below, e.g. O'X becomes O''X. The ?. operator leaves a null value as
                // null.
                I_strProductType = I_strProductType?.Replace("'", "''");
                I_strOur_Code = I_strOur_Code?.Replace("'", "''");
                I_strOur_SubCode = I_strOur_SubCode?.Replace("'", "''");

                do
                {
                    // Reset at the top of each pass, so the loop ends after this pass unless the
                    // check digit step asks for another number.
                    blnRetry = false;

                    /*Select data from Table by applying some logic*/
                    strSQL = new StringBuilder();
                    // A null or zero LN_Range_Pointer means nothing has been issued yet, so
                    // LN_Range_Start is reported in its place. This lets the comparison with
                    // LN_Range_End below and the Total_Available arithmetic work on a fresh range.
                    strSQL.AppendLine("SELECT LN_ID, CASE ISNULL(LN_Range_Pointer, 0) WHEN 0 THEN LN_Range_Start ELSE LN_Range_Pointer END LN_Range_Pointer, ");
                    strSQL.AppendLine(" LN_Range_Start, LN_Range_End, LN_Active_YN, LN_Finish_YN, ");
                    // Total_Available is the end minus the current position, in BIGINT. For
                    // example, start 1000, end 1005 and no pointer give 5; after one issue
                    // (pointer 1001) they give 4.
                    strSQL.AppendLine(" (CONVERT(BIGINT, LN_Range_End) - ");
                    strSQL.AppendLine(" Case CONVERT(BIGINT, ISNULL(LN_Range_Pointer, 0)) ");
                    strSQL.AppendLine(" WHEN 0 THEN CONVERT(BIGINT, LN_Range_Start) ");
                    strSQL.AppendLine(" ELSE CONVERT(BIGINT, LN_Range_Pointer) END) Total_Available");
                    strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LatestNewFDNumber  ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE LN_Product_Type = '" + I_strProductType + "'");
                    strSQL.AppendLine(" AND LN_Our_Code = '" + I_strOur_Code + "'");
                    strSQL.AppendLine(" AND LN_Our_SubCode = '" + I_strOur_SubCode + "'");
                    strSQL.AppendLine(" AND LN_Entity_ID = '" + lngEntityID.ToString() + "'");
                    strSQL.AppendLine(" AND LN_Book_ID = '" + lngBookID.ToString() + "'");
                    // Only rows flagged active and not finished are candidates, compared without
                    // regard to case. ORDER BY LN_Priority fixes the order in which the loop below
                    // tries them.
                    strSQL.AppendLine(" AND UPPER(LN_Active_YN) = 'Y' AND UPPER(ISNULL(LN_Finish_YN, '')) <> 'Y'");
                    strSQL.AppendLine(" ORDER BY LN_Priority");
                    // The query returns one row per matching range, which can be several for the
                    // same set of keys.
                    objDtblNoLock = objCon.GetDataTable(strSQL.ToString());

                    if (objDtblNoLock.Rows.Count > 0)
                    {
                        // Adds up the free count of every candidate range; e.g. two ranges with 5
                        // and 3 free give 8.
                        for (intCnt = 0; intCnt <= objDtblNoLock.Rows.Count - 1; intCnt++)
                        {
                            lngPreAvailableNo = lngPreAvailableNo + Convert.ToInt64(objDtblNoLock.Rows[intCnt]["Total_Available"]);
                        }

                        // E.g. a total of 8 becomes 7, and a total of 1 becomes 0, which selects
                        // the "reached the maximum" wording below.
                        if (lngPreAvailableNo > 0)
                        {
                            // Exclude the last number.
                            lngPreAvailableNo--;
                        }

                        // Prealloc
                        if (lngPreAvailableNo == 0)
                        {
                            // A free count of zero gives the "reached" wording, a count below
                            // PREALLOCATION_WARNING_THRESHOLD gives the "about to reach" wording,
                            // and anything else clears the text. These branches only set text and
                            // never stop a number from being issued.
                            o_strWarningMessage = "Warning!!! You have reached the maximum " + i_strTheirCode + " pre-allocation range. Please contact your system administrator.";
                        }
                        else if (lngPreAvailableNo < PREALLOCATION_WARNING_THRESHOLD)
                        {
                            o_strWarningMessage = "Warning!!! You are about to reach the maximum " + i_strTheirCode + " pre-allocation range. Please contact your system administrator.";
                        }
                        else
                        {
                            o_strWarningMessage = "";
                        }
                    }
                    else
                    {
                        // When no active, unfinished range exists for these keys, the call fails
                        // before any update, and O_strNewFDNumber keeps the caller's value.
                        strErrMessage = "Pre-allocation setup for " + i_strTheirCode + " number does not found. Please contact your system administrator.";
                        return false;
                    }

                    // Walks the ranges in priority order. Exhausted ones are marked finished and
                    // skipped, and the first one with room is advanced. After that every path
                    // returns, throws or breaks, so at most one range is advanced per pass of the
                    // outer loop.
                    for (intCnt = 0; intCnt <= objDtblNoLock.Rows.Count - 1; intCnt++)
                    {
                        //If the condition true then update the finish Y/N column to Y
                        if (Convert.ToString(objDtblNoLock.Rows[intCnt]["LN_Range_Pointer"]) == Convert.ToString(objDtblNoLock.Rows[intCnt]["LN_Range_End"]))
                        {
                            // LN_Range_Pointer here is the computed column (the start when nothing
                            // has been issued), compared as text with the end. A range whose
                            // pointer has reached its end has no number left to give.
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..LatestNewFDNumber ").Append(DB_Com_Methods.WRLC());
                            strSQL.AppendLine(" SET LN_Finish_YN = 'Y'");
                            strSQL.AppendLine(" WHERE LN_ID = '" + objDtblNoLock.Rows[intCnt]["LN_ID"]?.ToString() + "'");

                            // A failed finish-flag update only records the message and moves on to
                            // the next range. A later successful issue can therefore still return
                            // true while strErrMessage holds this text.
                            if (objCon.ExecuteSQL(strSQL.ToString()) == false)
                            {
                                strErrMessage = "Error while updating finish Y/N flag, please contact your system administrator.";
                            }
                        }
                        else
                        {
                            long lngLN_ID = 0;

                            // LN_ID is copied out first because the table is released next, and
                            // its rows can no longer be read after that.
                            lngLN_ID = Convert.ToInt64(objDtblNoLock.Rows[intCnt]["LN_ID"]);

                            // Releasing the table here is possible because this branch never goes
                            // back to the for loop: every path below returns, throws or breaks
                            // out.
                            objDtblNoLock?.Dispose();
                            objDtblNoLock = null;

                            /*Else it is incremnet by 1 (range_pointer plus 1)*/
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..LatestNewFDNumber ").Append(DB_Com_Methods.WRLC());
                            // Advances by one from the stored pointer, or from LN_Range_Start on
                            // first use. The first number issued from a range is therefore start +
                            // 1; e.g. start 1000 with no pointer becomes 1001.
                            strSQL.AppendLine(" SET LN_Range_Pointer = CASE ISNULL(LN_Range_Pointer, 0) WHEN 0 THEN LN_Range_Start ELSE LN_Range_Pointer END + 1");
                            // The WHERE clause repeats the product, code, sub code, entity and
                            // book keys on top of LN_ID, so only the row chosen above is updated.
                            strSQL.AppendLine(" WHERE LN_Product_Type = '" + I_strProductType + "'");
                            strSQL.AppendLine(" AND LN_Our_Code = '" + I_strOur_Code + "'");
                            strSQL.AppendLine(" AND LN_Our_SubCode = '" + I_strOur_SubCode + "'");
                            strSQL.AppendLine(" AND LN_Entity_ID = '" + lngEntityID.ToString() + "'");
                            strSQL.AppendLine(" AND LN_Book_ID = '" + lngBookID.ToString() + "'");
                            strSQL.AppendLine(" AND LN_ID = '" + lngLN_ID.ToString() + "'");

                            // A failed increment, unlike a failed finish-flag update, throws. The
                            // catch below passes the exception on to the caller.
                            if (objCon.ExecuteSQL(strSQL.ToString()) == false)
                            {
                                strErrMessage = "Error while updating Latest next value for " + I_strOur_Code + ", please contact your system administrator.";
                                throw new Exception(strErrMessage);
                            }

                            // Reads the pointer back after the increment to get the number just
                            // reserved, instead of adding one in code.
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("SELECT LN_Range_Pointer, LN_Range_End");
                            strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..LatestNewFDNumber ").Append(DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" WHERE LN_Product_Type = '" + I_strProductType + "'");
                            strSQL.AppendLine(" AND LN_Our_Code = '" + I_strOur_Code + "'");
                            strSQL.AppendLine(" AND LN_Our_SubCode = '" + I_strOur_SubCode + "'");
                            strSQL.AppendLine(" AND LN_Entity_ID = '" + lngEntityID.ToString() + "'");
                            strSQL.AppendLine(" AND LN_Book_ID = '" + lngBookID.ToString() + "'");
                            strSQL.AppendLine(" AND LN_ID = '" + lngLN_ID.ToString() + "'");

                            objDtblPreAlloc = objCon.GetDataTable(strSQL.ToString());

                            // If the re-read finds no row, the else branch below reports "0" and
                            // fails.
                            if (objDtblPreAlloc.Rows.Count > 0)
                            {
                                // The stored pointer is the base of the account number, before
                                // padding and the check digit.
                                O_strNewFDNumber = objDtblPreAlloc.Rows[0]["LN_Range_Pointer"].ToString();

                                // NewFDCreatedAccountSize is the full length including the check
                                // digit, so the base is padded to one less. For example, size 10
                                // and pointer 1001 give 000001001. A non-numeric size makes
                                // Convert.ToInt32 throw.
                                if (O_strNewFDNumber.Length != Convert.ToInt32(NewFDCreatedAccountSize) - 1)
                                {
                                    O_strNewFDNumber = GetValueWithLeadingZeros(O_strNewFDNumber, (Convert.ToInt32(NewFDCreatedAccountSize) - 1));
                                }

                                int intCheckDigit = 0;

                                // Passes blnPromptErrorMsg as false along with the caller's
                                // validation method. When that method is blank, the entity
                                // configuration decides which scheme applies.
                                if (GenerateAccountCheckDigit(O_strNewFDNumber, ref intCheckDigit, strEntity_ID, ref strErrMessage, false, AccountNumberValidationMethod) == true)
                                {
                                    // A result of 10 can come from SCBHK when the weighted sum mod
                                    // 11 is 1, and it cannot fit in one digit. This number is
                                    // dropped, the pointer stays advanced, and the outer loop
                                    // reruns from the SELECT to draw the next number.
                                    if (intCheckDigit > 9)
                                    {
                                        /* If Account Check Digit having 2 Char's */
                                        blnRetry = true;
                                        break;
                                    }

                                    // Appending the digit gives the full account number; e.g.
                                    // 000001001 with digit 4 gives 0000010014. Schemes that return
                                    // true without computing a digit leave intCheckDigit at 0, so
                                    // a 0 is appended.
                                    O_strNewFDNumber = Convert.ToString(O_strNewFDNumber) + Convert.ToString(intCheckDigit);

                                    return true;
                                }
                                else
                                {
                                    // The pointer increment already written stays in place, so
                                    // this number is used up even though "0" is returned.
                                    O_strNewFDNumber = "0";
                                    return false;
                                }
                            }
                            else
                            {
                                // The range row was not found on re-read after its update, so the
                                // call reports "0" and fails; the increment is not reversed here.
                                O_strNewFDNumber = "0";
                                return false;
                            }
                        }
                    }
                } while (blnRetry);

                // Reached only when every candidate range turned out to be exhausted in the loop
                // and was marked finished, so no number was issued.
                return false;
            }
            catch (Exception ex)
            {
                // The bare throw passes the exception on with its original stack trace; updates
                // already executed stay as they are.
                throw;
            }
        }

        /// <summary>
        /// Gets the value with leading zeros.
        /// </summary>
        /// <param name="I_strValue">The i string value.</param>
        /// <param name="I_lngMaxLength">Length of the i LNG maximum.</param>
        /// <returns>System.String.</returns>
        public string GetValueWithLeadingZeros(string I_strValue, long I_lngMaxLength)
        {
            #region VARIABLES DECLARATION

            // Holds the padded result; the method needs no other state.
            string strOutput_Now = null;

            #endregion VARIABLES DECLARATION
            // This function add leading zeros based on I_lngMaxLength in parameter to I_strValue.

            if (I_lngMaxLength < I_strValue.Length)
            {
                // Just copy for better readability.
                return I_strValue;
            }

            // Adds max − length zeros on the left; e.g. "1001" with 9 gives "000001001". Equal
            // lengths add no zeros, and a longer value was already returned unchanged above. A
            // null value throws at the Length check before this line.
            strOutput_Now = new string('0', Convert.ToInt32(I_lngMaxLength) - (I_strValue.Length)) + I_strValue;

            return strOutput_Now;
        }

        /// <summary>
        /// Gets the account check digit.
        /// </summary>
        /// <param name="I_strACNumber">The i string account number.</param>
        /// <param name="O_intCheckDigit">The o int check digit.</param>
        /// <param name="strEntity_ID">The string entity_ identifier.</param>
        /// <param name="o_strErrorMessage">The o string error message.</param>
        /// <param name="blnPromptErrorMsg">if set to <c>true</c> [BLN prompt error MSG].</param>
        /// <param name="strACNumberValidationMethod">The string account number validation method.</param>
        /// <param name="i_strACType">Type of the i string account.</param>
        /// <returns>System.Boolean.</returns>
        public bool GenerateAccountCheckDigit(string I_strACNumber, ref int O_intCheckDigit, string strEntity_ID, ref string o_strErrorMessage, bool blnPromptErrorMsg = true, string strACNumberValidationMethod = "", string i_strACType = "")
        {
            // The method's result. O_intCheckDigit is written only in the LORVIRA and SCBHK
            // branches, so every other scheme leaves the caller's value untouched.
            bool blnReturn = false;
            int I_intLcnt = 0, I_intResult = 0, I_intC = 0;
            string strAccType = string.Empty, strAccNumberValidationMethod = string.Empty;
            string strMultiEntityFlag;
            int Remainder;

            try
            {
                // The entity configuration is read only when no method is passed in.
                // Convert.ToInt32 throws if strEntity_ID is not numeric.
                if (string.IsNullOrEmpty(strACNumberValidationMethod))
                {
                    strMultiEntityFlag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableMultiEntity", Convert.ToInt32(strEntity_ID), "");
                    strAccNumberValidationMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AccountNumberValidationMethod", Convert.ToInt32(strEntity_ID), "");
                    // An empty configuration value is treated as "YES".
                    if (strAccNumberValidationMethod.Trim() == "")
                    {
                        strAccNumberValidationMethod = "YES";
                    }

                    // A "YES" or "Y" setting does not name a scheme. An empty method stays empty
                    // and becomes "N" below, while a null one takes the text "YES", which falls to
                    // the default case; both return true with no digit. Any other setting is used
                    // as the scheme name.
                    if ((strAccNumberValidationMethod.Trim().ToUpper() == "YES" || strAccNumberValidationMethod.Trim().ToUpper() == "Y"))
                    {
                        if (strACNumberValidationMethod != "")
                        {
                            strACNumberValidationMethod = strAccNumberValidationMethod;
                        }
                    }
                    else
                    {
                        strACNumberValidationMethod = strAccNumberValidationMethod;
                    }
                }
                // A method that is blank after trimming becomes "N". The switch below compares
                // case-sensitively, so for example "lorvira" falls to the default case.
                strACNumberValidationMethod = string.IsNullOrEmpty(strACNumberValidationMethod.Trim()) ? "N" : strACNumberValidationMethod;
                // "N", "NO", "ALNOVIA", "MIDENO" and any unlisted name all return true without a
                // digit. Only LORVIRA and SCBHK compute one.
                switch (strACNumberValidationMethod)
                {
                    //No Validation
                    case "N":
                    case "NO":
                        blnReturn = true;
                        break;
                    case "ALNOVIA":
                        // No Validation
                        blnReturn = true;
                        break;
                    // LORVIRA checks its input in this order: all digits, not zero, exactly 9
                    // characters. An empty string passes the digit test and then makes
                    // Convert.ToInt64 throw. A string of more than 19 digits overflows before the
                    // length check.
                    case "LORVIRA":
                        // SC magazine July 2000, page 19
                        if (!I_strACNumber.All(char.IsDigit))
                        {
                            o_strErrorMessage = "Account Number must be numeric.";
                            blnReturn = false;
                            return blnReturn;

                        }

                        if (Convert.ToInt64(I_strACNumber) == 0)
                        {
                            o_strErrorMessage = "Please enter valid account number.";
                            blnReturn = false;
                            return blnReturn;
                        }

                        if (I_strACNumber.Length != 9)
                        {
                            o_strErrorMessage = "Input Account Number must be of 9 characters.";
                            blnReturn = false;
                            return blnReturn;
                        }

                        // Weights by digit position (position 0 is not used)
                        int[] I_intLORVIRAWeight = { 0, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

                        // Weighted sum of the nine digits. For 000001001, only positions 6 and 9
                        // hold a 1, giving 1×5 + 1×2 = 7.
                        I_intC = 0;
                        for (I_intLcnt = 1; I_intLcnt <= 9; I_intLcnt++)
                        {
                            I_intC = I_intC + (Convert.ToInt32(I_strACNumber.Substring(I_intLcnt - 1, 1)) * I_intLORVIRAWeight[I_intLcnt]);
                        }

                        // Continuing the example, 7 % 11 = 7, so Remainder is 11 − 7 = 4, and 4
                        // becomes the check digit.
                        I_intResult = I_intC % 11;
                        Remainder = 11 - I_intResult;
                        // A result of 0 gives digit 0. A result of 1 would need 10, so the method
                        // reports -1 and false, which the account issuer turns into "0" and
                        // failure rather than a retry. Results 2 to 10 give digits 9 down to 1, so
                        // LORVIRA digits are always 0 to 9.
                        if (I_intResult == 0)
                        {
                            O_intCheckDigit = 0;
                        }
                        else if (I_intResult == 1)
                        {
                            O_intCheckDigit = -1;
                            blnReturn = false;
                            return blnReturn;
                        }
                        else
                        {
                            O_intCheckDigit = Remainder;
                        }
                        blnReturn = true;
                        break;
                    case "SCBHK":
                        {
                            // Both arrays are used from index 1, and index 0 is never read, so
                            // each index matches a digit position from 1 to 10.
                            int[] I_intWeight = new int[11];
                            int[] I_intCharValue = new int[11];

                            // SCBHK runs the same checks in the same order as LORVIRA, but
                            // requires 10 characters.
                            if (I_strACNumber.All(char.IsDigit) == false)
                            {
                                o_strErrorMessage = "Account Number must be numeric.";
                                blnReturn = false;
                                return blnReturn;
                            }
                            else
                            {
                                if (Convert.ToInt64(I_strACNumber) == 0)
                                {
                                    o_strErrorMessage = "Please enter valid account number.";
                                    blnReturn = false;
                                    return blnReturn;
                                }

                                //'check for LORVIRA HK account number's length
                                if (I_strACNumber.Length != 10)
                                {
                                    o_strErrorMessage = "Input Account Number must be of 10 characters.";
                                    blnReturn = false;
                                    return blnReturn;
                                }
                                //'check LORVIRA HK account number's validity base on LORVIRA HK generic modulus 11 formula
                                for (I_intLcnt = 1; I_intLcnt <= 10; I_intLcnt++)
                                {
                                    // Splits the number into single digit values at positions 1 to
                                    // 10.
                                    I_intCharValue[I_intLcnt] = Convert.ToInt32(I_strACNumber.Substring(I_intLcnt - 1, 1));
                                }

                                //Loan Facility Account Number - return 0 for validation
                                if (I_intCharValue[4] == 7)
                                {
                                    I_intWeight[1] = 0;
                                    I_intWeight[2] = 0;
                                    I_intWeight[3] = 0;
                                    I_intWeight[4] = 8;
                                    I_intWeight[5] = 7;
                                    I_intWeight[6] = 6;
                                    I_intWeight[7] = 5;
                                    I_intWeight[8] = 4;
                                    I_intWeight[9] = 3;
                                    I_intWeight[10] = 2;

                                    I_intC = 0;
                                    for (I_intLcnt = 1; I_intLcnt <= 10; I_intLcnt++)
                                    {
                                        I_intC = I_intC + (I_intCharValue[I_intLcnt] * I_intWeight[I_intLcnt]);
                                    }

                                    I_intResult = I_intC % 11;
                                    Remainder = 11 - I_intResult;

                                    if (I_intResult == 0)
                                    {
                                        O_intCheckDigit = 0;
                                        blnReturn = true;
                                        return blnReturn;
                                    }
                                    else
                                    {
                                        O_intCheckDigit = Remainder;
                                        blnReturn = true;
                                        return blnReturn;
                                    }
                                }

                                // The first digit is remapped only for the general formula below.
                                // The 4th-digit-7 branch above has already returned, and weighted
                                // the first digit 0 anyway.
                                switch (I_intCharValue[1])  //'validations for account type 0,2,4,5,9 - substitute 2,4,5 and 9 all as 0
                                {
                                    case 2:
                                    case 4:
                                    case 5: //1240        '<- 150703 added for US$ not for HK$
                                    case 9:
                                        I_intCharValue[1] = 0;
                                        break;
                                    case 3:
                                        I_intCharValue[1] = 1;
                                        break;
                                    default:
                                        break;
                                }

                                // Weights for the general formula: 3 and 2 on the first two
                                // positions, then 9 down to 2 on positions 3 to 10.
                                I_intWeight[1] = 3;
                                I_intWeight[2] = 2;
                                I_intWeight[3] = 9;
                                I_intWeight[4] = 8;
                                I_intWeight[5] = 7;
                                I_intWeight[6] = 6;
                                I_intWeight[7] = 5;
                                I_intWeight[8] = 4;
                                I_intWeight[9] = 3;
                                I_intWeight[10] = 2;

                                // For 3000000001, the first digit is remapped to 1, so the sum is
                                // 1×3 + 1×2 = 5; 5 % 11 = 5 and the check digit is 11 − 5 = 6.
                                I_intC = 0;
                                for (I_intLcnt = 1; I_intLcnt <= 10; I_intLcnt++)
                                {
                                    I_intC = I_intC + (I_intCharValue[I_intLcnt] * I_intWeight[I_intLcnt]);
                                }

                                I_intResult = I_intC % 11;   //'to check modulus base
                                Remainder = 11 - I_intResult; //'check digit
                                // A result of 0 gives digit 0. A result of 1 gives 10 and still
                                // returns true; the account issuer's > 9 check then draws another
                                // number.
                                if (I_intResult == 0)
                                {
                                    O_intCheckDigit = 0;
                                }
                                else
                                {
                                    O_intCheckDigit = Remainder;
                                }
                                blnReturn = true;
                                return blnReturn;

                            }
                        }

                    case "MIDENO":
                        // No Validation
                        blnReturn = true;
                        break;
                    // Any unlisted scheme name returns true and leaves O_intCheckDigit unchanged.
                    default:
                        blnReturn = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The bare throw passes the exception on with its stack trace.
                throw;
            }
            // Reached only by the cases that break out of the switch; LORVIRA's success path also
            // ends here, because its failures return early.
            return blnReturn;
        }

        /// <summary>
        /// Updates the processing status.
        /// </summary>
        /// <param name="I_Deal_Num">The i deal number.</param>
        /// <param name="I_Udt_PS_Dates">The i udt ps dates.</param>
        /// <param name="g_AP_User">The g ap user.</param>
        /// <param name="I_Deal_Type">Type of the i deal.</param>
        /// <returns>System.Boolean.</returns>
        public bool DB_Update_Processing_Status(long I_Deal_Num, DataContract.DC_Processing_Status_Dates I_Udt_PS_Dates, string g_AP_User, string I_Deal_Type = "")
        {
            // Names of the Processing_Status columns, grown by one slot per row read. They are
            // used to decide which optional columns may be written.
            string[] IA_ColumnNames = null;
            // Accumulates the SET list. Each entry is added with a leading comma only when
            // something is already there.
            string str_Sql_Colu_Data = "";
            string str_GetColumnInfo_Query = "";
            DataTable objDT_Dummy = new DataTable("DUMMY");
            int ColumnInfoCount = 0;

            try
            {
                // Gets the DCD database accessor, shared with the other database methods through
                // objCon.
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // A null or empty deal type defaults to "D". Its quotes are then doubled because
                // it goes into a quoted literal in the WHERE clause.
                if (string.IsNullOrEmpty(I_Deal_Type))
                {
                    I_Deal_Type = "D";
                }
                I_Deal_Type = I_Deal_Type.Replace("'", "''");
                // The user name is also written inside quoted literals, so its quotes are doubled
                // as well; a null name stays null.
                g_AP_User = g_AP_User?.Replace("'", "''");
                strSQL = new StringBuilder();
                // Only the table and lock hint are written here; the SET list and WHERE clause are
                // appended once the flags have been read.
                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Processing_Status WITH(ROWLOCK) SET ");

                //Check existing column, is its confirmed?
                str_GetColumnInfo_Query = "SELECT SC.Name [Column Name], SO.Name [Table Name] FROM sysColumns SC, SysObjects SO WHERE(SC.id = SO.id) AND SO.xtype = 'U'"
                                         + " AND SO.Name = 'Processing_Status'";
                // Reads the column names of the user table Processing_Status from the system
                // catalog, so optional _By and StatusUpdated columns are written only where they
                // exist.
                objDT_Dummy = objCon.GetDataTable(str_GetColumnInfo_Query);

                for (ColumnInfoCount = 0; ColumnInfoCount <= objDT_Dummy.Rows.Count - 1; ColumnInfoCount++)
                {
                    // Array.Resize keeps the names already copied, so the array ends up in the
                    // same order as the query's rows.
                    Array.Resize(ref IA_ColumnNames, (ColumnInfoCount + 1));
                    IA_ColumnNames[ColumnInfoCount] = objDT_Dummy.Rows[ColumnInfoCount]["Column Name"].ToString();
                }

                DataContract.DC_Processing_Status_Dates objConfV = I_Udt_PS_Dates;
                str_Sql_Colu_Data = "";
                // Pattern used for every flag: a true flag sets <Name>_At to the server's
                // GetDate() converted to smalldatetime, which rounds to the minute. It also sets
                // <Name>_By to the user when that column exists. E.g. with Entered and Confirmed
                // set: " Entered_At = …,Entered_By = 'u', Confirmed_At = …".
                if (objConfV.Entered_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Entered_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Entered_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Entered_By = '" + g_AP_User + "'";
                    }
                }

                // Flags are independent; any number may be set in one call, and each adds its own
                // pair to the same statement.
                if (objConfV.Completed_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Completed_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Completed_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Completed_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.Amended_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Amended_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Amended_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Amended_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.PreConfirmed_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " PreConfirmed_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("PreConfirmed_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",PreConfirmed_By = '" + g_AP_User + "'";
                    }
                }

                // The flags are tested in a fixed order, which sets the order of the assignments
                // in the SET list; the order does not change the stored values.
                if (objConfV.Confirmed_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Confirmed_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Confirmed_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Confirmed_By = '" + g_AP_User + "'";
                    }
                }

                // Only a flag equal to true adds a clause; false leaves that column as it is in
                // the row.
                if (objConfV.CashIn_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " CashIn_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("CashIn_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",CashIn_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.CashOut_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " CashOut_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("CashOut_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",CashOut_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.KnockedIn_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " KnockedIn_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("KnockedIn_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",KnockedIn_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.KnockedOut_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " KnockedOut_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("KnockedOut_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",KnockedOut_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.PreMatured_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " PreMatured_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("PreMatured_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",PreMatured_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.RateFixed_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " RateFixed_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("RateFixed_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",RateFixed_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.FixingConfirmed_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " FixingConfirmed_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("FixingConfirmed_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",FixingConfirmed_By = '" + g_AP_User + "'";
                    }
                }

                // Deleted_At is stamped like any other flag; the statement stays an UPDATE, so the
                // row itself remains.
                if (objConfV.Deleted_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Deleted_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Deleted_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Deleted_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.MTMGen_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " MTMGen_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("MTMGen_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",MTMGen_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.B2BGen_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " B2BGen_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("B2BGen_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",B2BGen_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.Rollover_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Rollover_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Rollover_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Rollover_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.MM_Accrual_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " MM_Accrual_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("MM_Accrual_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",MM_Accrual_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.MM_MTM_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " MM_MTM_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("MM_MTM_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",MM_MTM_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.Option_Accrual_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Option_Accrual_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Option_Accrual_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Option_Accrual_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.Option_MTM_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Option_MTM_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Option_MTM_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Option_MTM_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.FOSIAttached_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " FOSIAttached_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("FOSIAttached_By", IA_ColumnNames))
                    {
                        // The _By value is the user string passed in, after its quotes were
                        // doubled.
                        str_Sql_Colu_Data += ",FOSIAttached_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.BOSIAttached_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " BOSIAttached_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("BOSIAttached_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",BOSIAttached_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.ExtKey_MM_WithCustomer_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " ExtKey_MM_WithCustomer_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("ExtKey_MM_WithCustomer_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",ExtKey_MM_WithCustomer_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.ExtKey_OPT_WithCustomer_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " ExtKey_OPT_WithCustomer_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("ExtKey_OPT_WithCustomer_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",ExtKey_OPT_WithCustomer_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.ExtKey_MM_WithInternal_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " ExtKey_MM_WithInternal_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("ExtKey_MM_WithInternal_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",ExtKey_MM_WithInternal_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.ExtKey_PREM_WithInternal_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " ExtKey_PREM_WithInternal_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("ExtKey_PREM_WithInternal_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",ExtKey_PREM_WithInternal_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.ExtKey_OPT_WithInternal_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " ExtKey_OPT_WithInternal_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("ExtKey_OPT_WithInternal_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",ExtKey_OPT_WithInternal_By = '" + g_AP_User + "'";
                    }
                }

                //flags - 'RCF' (reshuffle confirmation) and 'MCF' (maturity confirmation)
                if (objConfV.ExtKey_RCF_WithCustomer_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " ExtKey_RCF_WithCustomer_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("ExtKey_RCF_WithCustomer_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",ExtKey_RCF_WithCustomer_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.ExtKey_MCF_WithCustomer_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " ExtKey_MCF_WithCustomer_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("ExtKey_MCF_WithCustomer_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",ExtKey_MCF_WithCustomer_By = '" + g_AP_User + "'";
                    }
                }

                // Each flag is tested separately, so a single call can stamp several advice and
                // termsheet columns at once.
                if (objConfV.Fixing_Advice_Generated_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Fixing_Advice_Generated_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Fixing_Advice_Generated_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Fixing_Advice_Generated_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.Cancellation_Advice_Generated_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Cancellation_Advice_Generated_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Cancellation_Advice_Generated_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Cancellation_Advice_Generated_By = '" + g_AP_User + "'";
                    }
                }

                if (objConfV.Internal_Termsheet_Generated_At == true)
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " Internal_Termsheet_Generated_At = CONVERT(smalldatetime, GetDate())";
                    if (Is_Column_Exist("Internal_Termsheet_Generated_By", IA_ColumnNames))
                    {
                        str_Sql_Colu_Data += ",Internal_Termsheet_Generated_By = '" + g_AP_User + "'";
                    }
                }

                // Added whenever the column exists, whatever flags are set, so every call stamps
                // the time of the latest status change.
                if (Is_Column_Exist("StatusUpdated_At", IA_ColumnNames))
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    str_Sql_Colu_Data += " StatusUpdated_At = CONVERT(smalldatetime, GetDate())";
                }

                // Same rule for the user column: it is written on every call where the column
                // exists.
                if (Is_Column_Exist("StatusUpdated_By", IA_ColumnNames))
                {
                    if (str_Sql_Colu_Data.Trim().Length > 0)
                    {
                        str_Sql_Colu_Data += ",";
                    }
                    // Because of the comma check above, this entry joins the list correctly even
                    // when it is the only entry.
                    str_Sql_Colu_Data = str_Sql_Colu_Data + " StatusUpdated_By = '" + g_AP_User + "'";
                }

                // Appends the whole SET list after the UPDATE header.
                strSQL.AppendLine(str_Sql_Colu_Data);

                // Deal_Num is a long and is written unquoted; Deal_Type is quoted. Every row
                // matching both values is updated.
                strSQL.AppendLine(" WHERE Deal_Num= " + I_Deal_Num.ToString() + " AND Deal_Type='" + I_Deal_Type + "'");

                // The result is whatever ExecuteSQL reports; true is returned only when it
                // succeeds.
                if (objCon.ExecuteSQL(strSQL.ToString()))
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                // The bare throw passes the exception on with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Determines whether [is column exist] [the specified i string column name].
        /// </summary>
        /// <param name="I_strColumnName">Name of the i string column.</param>
        /// <param name="IA_strColumnNames">The i (a string column names).</param>
        /// <returns>System.Boolean.</returns>
        private bool Is_Column_Exist(string I_strColumnName, string[] IA_strColumnNames)
        {
            // Starts as false, so an empty list reports that the column does not exist.
            bool blnResult = false;
            int intCnt = 0;

            if (IA_strColumnNames.Length > 0)
            {
                for (intCnt = 0; intCnt <= IA_strColumnNames.Length - 1; intCnt++)
                {
                    // Both names are upper-cased before comparing, so "entered_by" matches
                    // "Entered_By".
                    if (I_strColumnName.ToUpper() == IA_strColumnNames[intCnt].ToUpper())
                    {
                        blnResult = true;
                        // Stops at the first match; setting false in the else branch below changes
                        // nothing, because the result only matters once a match is found.
                        break;
                    }
                    else
                    {
                        blnResult = false;
                    }
                }
            }
            return blnResult;
        }
    }
}
