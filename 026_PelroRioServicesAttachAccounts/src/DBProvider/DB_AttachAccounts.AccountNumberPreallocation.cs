/*
 * Issues new account numbers from preallocated number ranges, computes their check digits, builds
 * audit-trail SQL for account rows, and loads and searches cached account-type lookup data.
 * DB_Get_New_Account_Number_From_Preallocation reads the active, unfinished ranges for one
 * product/code/entity/book in priority order, advances one range's pointer in the database, pads
 * the result and appends a digit from GenerateAccountCheckDigit. Account-type rows flow from
 * DB_Get_ACType_By_Visibility_Bitmap through Fill_AC_Lookup_Data_By_Visibility into six cached
 * arrays filled by Initialize_AttAcc_Data, which Get_AC_Type_Info triggers on first use and then
 * searches. All SQL is built by string concatenation, with text values passed through
 * EscapeSqlValue.
 */
using System;
using System.Text;
using System.Data;

using PelroRio.Services.AttachAccounts.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.AttachAccounts.DBProvider
{
    public partial class DB_AttachAccounts
    {
        #region "Public Methods"

      
        /// <summary>
        /// Returns the next number through O_strNewFDNumber and a status code; low-range warnings
        /// go to o_strWarningMessage and failures to strErrMessage. i_strTheirCode is used only
        /// inside message text. The database pointer moves before the check digit is known, so a
        /// number whose digit is rejected is consumed and the next one is tried.
        /// </summary>
        public Database_Transaction_Response  DB_Get_New_Account_Number_From_Preallocation (SI_Config_Settings_Struct g_udt_SI_Conf,
                                                                                            String I_strOur_Code, 
                                                                                            String I_strOur_SubCode, 
                                                                                            String I_strProductType, 
                                                                                            Int64 lngBookID,
                                                                                            Int64 lngEntityId, 
                                                                                            ref String O_strNewFDNumber,  
                                                                                            ref String strErrMessage,
                                                                                            ref String o_strWarningMessage,
                                                                                            String i_strTheirCode, String g_EnableMultiEntity)
        {
            IFINIQDBAccess oDBA;
            DataTable ds = new DataTable();
            String strSQL = "";

            try
            {

                // One accessor serves every read and update below, so all statements go to the
                // same database.
                oDBA = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                Int32 intCounter = 0;

                // A range whose pointer is null or 0 counts as sitting at its start.
                // Total_Available is end minus that current value, for example start 1000, end
                // 1010, no pointer gives 10.
                strSQL += " SELECT LN_ID, CASE ISNULL(LN_Range_Pointer, 0) WHEN 0 THEN LN_Range_Start ELSE LN_Range_Pointer END LN_Range_Pointer, ";
                strSQL += " LN_Range_Start, LN_Range_End, LN_Active_YN, LN_Finish_YN, ";
                strSQL += " (CONVERT(BIGINT, LN_Range_End) - ";
                strSQL += " Case CONVERT(BIGINT, ISNULL(LN_Range_Pointer, 0)) ";
                strSQL += " WHEN 0 THEN CONVERT(BIGINT, LN_Range_Start) ";
                strSQL += " ELSE CONVERT(BIGINT, LN_Range_Pointer) END) Total_Available";
                strSQL += " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..LatestNewFDNumber ";
                // Text keys are escaped; entity and book IDs are numbers, so their string form
                // cannot contain a quote.
                strSQL += " WHERE LN_Product_Type = '" + EscapeSqlValue(I_strProductType) + "'";
                strSQL += " AND LN_Our_Code = '" + EscapeSqlValue(I_strOur_Code) + "'";
                strSQL += " AND LN_Our_SubCode = '" + EscapeSqlValue(I_strOur_SubCode) + "'";
                strSQL += " AND LN_Entity_ID = '" + lngEntityId.ToString() + "'";
                strSQL += " AND LN_Book_ID = '" + lngBookID.ToString() + "'";
                // Only active ranges not yet marked finished are read, lowest LN_Priority first,
                // so the top row is the range numbers are drawn from.
                strSQL += " AND UPPER(LN_Active_YN) = 'Y' AND UPPER(ISNULL(LN_Finish_YN, '')) <> 'Y'";
                strSQL += " ORDER BY LN_Priority";

                ds = oDBA.GetDataTable(strSQL.ToString());

                // No matching range is treated as missing setup, not as an exhausted range.
                if ((ds != null) && (ds.Rows.Count > 0))
                {
                    int totalAvailable = 0;
                    // calculate the total available and set the warning message
                    while (intCounter != ds.Rows.Count)
                    {
                        // Adds the remaining count of every fetched range, for example 10 from one
                        // range and 5 from another gives 15.
                        totalAvailable = totalAvailable + Convert.ToInt32(ds.Rows[intCounter]["Total_Available"].ToString());
                        intCounter++;
                    }


                    // Reduces the total by one when it is positive, so 15 becomes 14 and 1 becomes
                    // 0, which then triggers the maximum-reached warning.
                    if (totalAvailable > 0)
                    {
                        totalAvailable--;
                    }



                    // Zero left gives the maximum-reached warning and a total below
                    // PREALLOCATION_WARNING_THRESHOLD gives the about-to-reach warning. Neither
                    // stops the allocation below.
                    if (totalAvailable == 0)
                    {
                        o_strWarningMessage = "Warning!!! You have reached the maximum " + i_strTheirCode + " pre-allocation range. Please contact your system administrator.";
                    }
                    else if (totalAvailable < PREALLOCATION_WARNING_THRESHOLD)
                    {
                        o_strWarningMessage = "Warning!!! You are about to reach the maximum " + i_strTheirCode + " pre-allocation range. Please contact your system administrator.";
                    }
                    else
                    {
                        o_strWarningMessage = String.Empty;
                    }


                }
                else
                {
                    // Returns before any update, so no pointer moves and O_strNewFDNumber keeps
                    // its incoming value.
                    strErrMessage = "Pre-allocation setup for " + i_strTheirCode + " number does not found. Please contact your system administrator.";
                    return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_FAIL_NO_ROWS_RETURN;
                }



                // Second pass over the same rows in priority order. It stops at the first range
                // that yields a usable number.
                intCounter = 0;
                strSQL = "";
                while (intCounter != ds.Rows.Count)
                {
                    // Compares the current pointer with the range end as text. Equal means the
                    // range is used up, so it is closed and the loop moves on to the next
                    // priority.
                    if (ds.Rows[intCounter]["LN_Range_Pointer"].ToString() == ds.Rows[intCounter]["LN_Range_End"].ToString())
                    {

                                // Marks the range finished so the first SELECT of later calls no
                                // longer returns it.
                                strSQL = strSQL + "UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..LatestNewFDNumber WITH (ROWLOCK) ";
                                strSQL += " SET LN_Finish_YN = 'Y'";
                                strSQL = strSQL + " WHERE LN_ID = '" + ds.Rows[intCounter]["LN_ID"].ToString() + "'";

                                if(oDBA.ExecuteSQL(strSQL) == false)
                                {
                                    // Failed to update the flag.
                                    strErrMessage = "Error while updating finish Y/N flag, please contact your system administrator.";
                                    return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_FAIL;
                                }
                                else
                                {
                                    // The counter moves on only after the flag update succeeds. A
                                    // failed update returns DB_FAIL at once.
                                    intCounter++;
                                }                          
                    }
                    else
                    {
                        Int64 lngID;
                        // LN_ID pins the update and the re-read below to this one range row.
                        lngID = Convert.ToInt32(ds.Rows[intCounter]["LN_ID"].ToString());

                        DataTable dtPointer = null;

                        strSQL = "";
                        strSQL = strSQL + " UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..LatestNewFDNumber WITH (ROWLOCK) ";
                        // Increments in the database from start-or-pointer, so the first number
                        // issued from a fresh range starting at 1000 is 1001, not 1000.
                        strSQL += " SET LN_Range_Pointer = CASE ISNULL(LN_Range_Pointer, 0) WHEN 0 THEN LN_Range_Start ELSE LN_Range_Pointer END + 1 ";
                        strSQL = strSQL + " WHERE LN_Product_Type = '" + EscapeSqlValue(I_strProductType) + "'";
                        strSQL = strSQL + " AND LN_Our_Code = '" + EscapeSqlValue(I_strOur_Code) + "'";
                        strSQL = strSQL + " AND LN_Our_SubCode = '" + EscapeSqlValue(I_strOur_SubCode) + "'";
                        strSQL = strSQL + " AND LN_Entity_ID = '" + lngEntityId.ToString() + "'";
                        strSQL = strSQL + " AND LN_Book_ID = '" + lngBookID.ToString() + "'";
                        strSQL = strSQL + " AND LN_ID = '" + lngID.ToString() + "'";

                        // A failed increment returns before any number is read, so
                        // O_strNewFDNumber is left unchanged.
                        if (oDBA.ExecuteSQL(strSQL) == false)
                        {
                            // Failed to increment
                            strErrMessage = "Error while updating Latest next value for " + I_strOur_Code + ", please contact your system administrator.";
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_FAIL;
                        }


                        strSQL = "";
                        strSQL += " SELECT LN_Range_Pointer, LN_Range_End";
                        // Reads back the value just written so the returned number matches what
                        // the database now holds.
                        strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..LatestNewFDNumber WITH (NOLOCK)";
                        strSQL = strSQL + " WHERE LN_Product_Type = '" + EscapeSqlValue(I_strProductType) + "'";
                        strSQL = strSQL + " AND LN_Our_Code = '" + EscapeSqlValue(I_strOur_Code) + "'";
                        strSQL = strSQL + " AND LN_Our_SubCode = '" + EscapeSqlValue(I_strOur_SubCode) + "'";
                        strSQL = strSQL + " AND LN_Entity_ID = '" + lngEntityId.ToString() + "'";
                        strSQL = strSQL + " AND LN_Book_ID = '" + lngBookID.ToString() + "'";
                        strSQL = strSQL + " AND LN_ID = '" + lngID.ToString() + "'";


                        dtPointer = oDBA.GetDataTable(strSQL.ToString());
                        if ((dtPointer != null) && (dtPointer.Rows.Count > 0))
                        {
                                O_strNewFDNumber = dtPointer.Rows[0]["LN_Range_Pointer"].ToString();
                                // Pads to one less than the length of NewFDCreatedAccountSize,
                                // leaving room for the check digit. For a length of 10, pointer
                                // 12345 becomes 000012345 and then gains a tenth character.
                                if (O_strNewFDNumber.Length != g_udt_SI_Conf.NewFDCreatedAccountSize.Length - 1)
                                {
                                    O_strNewFDNumber = GetValueWithLeadingZeros(O_strNewFDNumber, g_udt_SI_Conf.NewFDCreatedAccountSize.Length - 1);
                                }

                                // Starts at 0. Validation methods that return true without setting
                                // a digit therefore end up with 0 appended.
                                Int32 intCheckDigit = 0;


                                
                               // A false result sets the output to "0" and fails the call.
                               // strErrMessage holds whatever the check-digit routine wrote.
                               if (GenerateAccountCheckDigit(O_strNewFDNumber, ref intCheckDigit, false, g_udt_SI_Conf.AccountNumberValidationMethod, ref strErrMessage, "", g_EnableMultiEntity))
                                {


                                    // A value above 9 cannot be appended as one digit. The new
                                    // pointer is copied into the local row and the loop repeats
                                    // the same range without moving the counter, so the
                                    // end-of-range test sees the consumed number and the database
                                    // pointer is incremented again.
                                    if (intCheckDigit > 9)
                                    {
                                        ds.Rows[intCounter]["LN_Range_Pointer"] = dtPointer.Rows[0]["LN_Range_Pointer"];
                                        continue;
                                    }
                                    else
                                    {
                                        // The padded number plus one check digit is the final
                                        // account number.
                                        O_strNewFDNumber = O_strNewFDNumber + intCheckDigit.ToString();

                                        // Leave the while loop
                                        break;
                                    }



                                }
                                else
                                {
                                    // "0" is returned as the number whenever no valid number could
                                    // be built.
                                    O_strNewFDNumber = "0";
                                    return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_FAIL;
                                }
                        }
                        else
                        {
                            // No data found
                            O_strNewFDNumber = "0";
                            // Reached when the re-read of the range just incremented returns no
                            // row.
                            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_FAIL_NO_ROWS_RETURN;
                        }


                    }


                } //WHile loop intCounter

                // Reached after a number is built and the loop breaks, or after every fetched row
                // has been walked through.
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_SUCCESS;



            }
            catch (Exception ex)
            {
                // Any exception is logged with its full text and reported as DB_FAIL. Pointer
                // updates already run are not undone here.
                oLogger.LogErrorMessage("Error in function 'DB_Get_New_Account_Number_From_Preallocation' " + ex.ToString());
                return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                // Only the fetched range table is disposed. The accessor reference is just
                // cleared.
                oDBA = null;
                strSQL = null;
                if (ds != null)
                {
                    ds.Dispose();
                }
            }
        }

        /// <summary>
        /// Left-pads I_strValue with zeros up to I_lngMaxLength characters. A value already at
        /// least that long is returned unchanged.
        /// </summary>
        public String GetValueWithLeadingZeros(String I_strValue, Int64 I_lngMaxLength)
        {
            Int64 intCounter;
            String strZeros = "";

            // A value longer than the target returns here. An equal length falls through to a loop
            // that runs zero times.
            if (I_lngMaxLength < I_strValue.Length)
            {
                // No Leading zero required
                return I_strValue;
            }

            // Adds exactly (I_lngMaxLength - length) zeros, for example value 12345 and length 9
            // gives 4 zeros and 000012345.
            for (intCounter = 0; intCounter <= I_lngMaxLength - I_strValue.Length - 1; intCounter++)
            {
                strZeros += "0";
            }

            return strZeros + I_strValue;
        }


        /// <summary>
        /// Computes a check digit for I_strACNumber according to strACNumberValidationMethod.
        /// Returns true when O_intCheckDigit can be used and false when validation fails, in which
        /// case o_strErrorMessage is set for the bad-input cases.
        /// </summary>
        public Boolean GenerateAccountCheckDigit(String I_strACNumber, ref Int32 O_intCheckDigit, 
                                                 Boolean blnPromptErrorMsg, 
                                                 String strACNumberValidationMethod, ref String o_strErrorMessage, String i_strACType, String g_EnableMultiEntity)
        {
            try
            {
                // An empty method name is treated as "N", which means no check digit.
                if (strACNumberValidationMethod == "")
                {
                    strACNumberValidationMethod = "N";
                }

                switch (strACNumberValidationMethod)
                {
                    // These methods return true without setting O_intCheckDigit, so the caller
                    // keeps its own starting value.
                    case "N":
                    case "NO":
                    case "ALNOVIA":
                        return true;

                    // The number must be 9 numeric characters. Each is multiplied by the weights
                    // 2,9,8,7,6,5,4,3,2 from left to right, and the sum is reduced modulo 11.
                    case "LORVIRA":
                        // 9 Characters Numeric
                        if (!I_strACNumber.All(char.IsNumber))
                        {
                            o_strErrorMessage = "Account Number must be numeric.";
                            return false;
                        }
                        else
                        {
                            int intCounter = 0;
                            int intRemainderSum = 0;
                            // The single-character "0" is rejected before the length test.
                            if (I_strACNumber == "0")
                            {
                                o_strErrorMessage = "Please enter valid account number.";
                                return false;
                            }
                            if (I_strACNumber.Length != 9)
                            {
                                o_strErrorMessage = "Input Account Number must be of 9 characters.";
                                return false;
                            }
                            // The switch applies one weight per position. Changing a weight
                            // changes every check digit this method produces.
                            for (intCounter = 1; intCounter <= 9; intCounter++)
                            {
                                switch (intCounter)
                                {
                                    case 1:
                                        intRemainderSum += Convert.ToInt32(I_strACNumber.Substring(intCounter - 1, 1)) * 2;
                                        break;
                                    case 2:
                                        intRemainderSum += Convert.ToInt32(I_strACNumber.Substring(intCounter - 1, 1)) * 9;
                                        break;
                                    case 3:
                                        intRemainderSum += Convert.ToInt32(I_strACNumber.Substring(intCounter - 1, 1)) * 8;
                                        break;
                                    case 4:
                                        intRemainderSum += Convert.ToInt32(I_strACNumber.Substring(intCounter - 1, 1)) * 7;
                                        break;
                                    case 5:
                                        intRemainderSum += Convert.ToInt32(I_strACNumber.Substring(intCounter - 1, 1)) * 6;
                                        break;
                                    case 6:
                                        intRemainderSum += Convert.ToInt32(I_strACNumber.Substring(intCounter - 1, 1)) * 5;
                                        break;
                                    case 7:
                                        intRemainderSum += Convert.ToInt32(I_strACNumber.Substring(intCounter - 1, 1)) * 4;
                                        break;
                                    case 8:
                                        intRemainderSum += Convert.ToInt32(I_strACNumber.Substring(intCounter - 1, 1)) * 3;
                                        break;
                                    case 9:
                                        intRemainderSum += Convert.ToInt32(I_strACNumber.Substring(intCounter - 1, 1)) * 2;
                                        break;
                                }
                            }
                            // Worked example: 123456789 gives 2+18+24+28+30+30+28+24+18 = 202, and
                            // 202 % 11 = 4, so the digit is 11 - 4 = 7.
                            var intRemainder = intRemainderSum % 11;
                            var intdigit11 = 11 - intRemainder;
                            // Remainder 0 gives digit 0 and remainders 2 to 10 give 9 down to 1,
                            // so this method never produces a value above 9.
                            switch (intRemainder)
                            {
                                case 0:
                                    O_intCheckDigit = 0;
                                    break;
                                case 1:
                                    O_intCheckDigit = 1;
                                    // Remainder 1 would need digit 10, so the number is rejected.
                                    // The preallocation caller then returns DB_FAIL instead of
                                    // trying the next number.
                                    return false;
                                    
                                default:
                                    O_intCheckDigit = intdigit11;
                                    break;
                            }
                            
                            return true;
                        }
                    // The number must be 10 numeric characters. The weights and the first digit
                    // depend on whether the fourth digit is 7.
                    case "SCBHK":
                        //10 Characters Numeric
                        int[] Weight = new int[11];
                        // Both arrays are used from index 1 to 10 so that index matches character
                        // position. Index 0 stays unused.
                        int[] Digit = new int[11];
                        int intCounterHkk, intWeightageHk = 0;
                        int intRemainderSumHk = 0;
                        if (!I_strACNumber.All(char.IsNumber))
                        {
                            o_strErrorMessage = "Account Number must be numeric.";
                            return false;
                        }
                        if (I_strACNumber == "0")
                        {
                            o_strErrorMessage = "Please enter valid account number.";
                            return false;
                        }
                        if (I_strACNumber.Length != 10)
                        {
                            o_strErrorMessage = "Input Account Number must be of 10 characters.";
                            return false;
                        }

                       
                        // Splits the 10 characters into Digit[1] through Digit[10].
                        for (intCounterHkk = 1; intCounterHkk <= 10; intCounterHkk++)
                        {
                            Digit[intCounterHkk] = Convert.ToInt32(I_strACNumber.Substring(intCounterHkk - 1, 1));
                        }

                        // A fourth digit of 7 gives the first three positions weight 0, so those
                        // digits do not affect the result.
                        if (Digit[4] == 7)
                        {
                            Weight[1] = 0;
                            Weight[2] = 0;
                            Weight[3] = 0;
                            Weight[4] = 8;
                            Weight[5] = 7;
                            Weight[6] = 6;
                            Weight[7] = 5;
                            Weight[8] = 4;
                            Weight[9] = 3;
                            Weight[10] = 2;

                            for (intCounterHkk = 1; intCounterHkk <= 10; intCounterHkk++)
                            {
                                intRemainderSumHk += Digit[intCounterHkk] * Weight[intCounterHkk];
                            }

                            // Example: 0007000000 gives 7*8 = 56 and 56 % 11 = 1, so the digit is
                            // 10. The preallocation caller skips such numbers.
                            intRemainderSumHk = intRemainderSumHk % 11;
                            intWeightageHk = 11 - intRemainderSumHk;
                            if (intRemainderSumHk == 0)
                            {
                                O_intCheckDigit = 0;
                                return true;
                            }
                            
                            // Any remainder from 1 to 10 gives 11 minus it, so values from 1 to 10
                            // can come out of this branch.
                            O_intCheckDigit = intWeightageHk;
                            return true;
                        }
                        else
                        {
                            // Before weighting, a first digit of 2, 4, 5 or 9 counts as 0 and 3
                            // counts as 1. Other first digits keep their value.
                            switch (Digit[1])
                            {
                                case 2:
                                case 4:
                                case 5:
                                case 9:
                                    Digit[1] = 0;
                                    break;
                                case 3:
                                    Digit[1] = 1;
                                    break;
                            }
                            Weight[1] = 3;
                            Weight[2] = 2;
                            Weight[3] = 9;
                            Weight[4] = 8;
                            Weight[5] = 7;
                            Weight[6] = 6;
                            Weight[7] = 5;
                            Weight[8] = 4;
                            Weight[9] = 3;
                            Weight[10] = 2;

                            // Example: 0000000001 weighs only the last digit, 1*2 = 2, and
                            // remainder 2 gives digit 9.
                            for (intCounterHkk = 1; intCounterHkk <= 10; intCounterHkk++)
                            {
                                intRemainderSumHk += Digit[intCounterHkk] * Weight[intCounterHkk];
                            }
                            intRemainderSumHk = intRemainderSumHk % 11;
                            intWeightageHk = 11 - intRemainderSumHk;
                            if (intRemainderSumHk == 0)
                            {
                                O_intCheckDigit = 0;
                            }
                            else
                            {
                                O_intCheckDigit = intWeightageHk;
                            }

                            return true;
                        }
                    // Sets no digit and falls through to the final return true.
                    case "MIDENO":                       
                        break;
                    // Unknown method names are accepted without a digit, just like "N".
                    default:
                        return true;
                }

                return true;

            }
            catch (Exception ex)
            {
                // Any exception, such as a failed digit conversion, returns false without setting
                // an error message.
                return false;
            }
        }


        /// <summary>
        /// Returns an INSERT ... SELECT that copies the matching DealsAccounts row(s) into
        /// DealsAccountsTrail, tagged with operation name, machine IP, old/new flag and a sequence
        /// number. The statement is only built here; the caller runs it.
        /// </summary>
        public StringBuilder Get_Audit_Trail_SQL
                                    (SI_Config_Settings_Struct g_udt_SI_Conf, 
                                     DB_Event_Const DB_Operation, 
                                    Int64 i_lngDealNo, 
                                    String i_strEntry_Key, 
                                    String strMachineIP)
        {
            StringBuilder strSB = new StringBuilder();

           
            
            try
            {

                String strDBOperation = "";
                String strOld_New_Flag = "";
               

                PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                strSB = new StringBuilder();


                StringBuilder strSB4Seq = new StringBuilder();
                // The sequence subquery runs when the statement runs, not now. It gives MAX+1 for
                // this deal and entry key, or 1 when no trail row exists yet.
                strSB4Seq.AppendLine(" (SELECT SEQ_ID = CASE  WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) + 1 END ");
                strSB4Seq.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccountsTrail WITH (NOLOCK) ");
                strSB4Seq.AppendLine(" WHERE Deal_No = '" + i_lngDealNo.ToString() + "' AND Entry_Key = '" + EscapeSqlValue(i_strEntry_Key) + "')");



            // INSERT and POSTUPDATE rows are flagged "N" (new values) and DELETE and PREUPDATE
            // rows "O" (old values). Any other operation leaves both the name and the flag empty.
            switch (DB_Operation)
            {
                case DB_Event_Const.DB_INSERT:
                    strDBOperation = "INSERT";                 
                    strOld_New_Flag = "N";
                    break;
                case DB_Event_Const.DB_DELETE:
                    strDBOperation = "DELETE";
                    strOld_New_Flag = "O";
                    break;
                case DB_Event_Const.DB_PREUPDATE:
                    strDBOperation = "PREUPDATE";
                    strOld_New_Flag = "O";
                    break;
                case DB_Event_Const.DB_POSTUPDATE:
                        strDBOperation = "POSTUPDATE";
                        strOld_New_Flag = "N";

                        strSB4Seq = new StringBuilder();
                        // POSTUPDATE reuses the current MAX instead of adding 1, so it shares the
                        // sequence number of the PREUPDATE row written just before it. Example:
                        // with max 3, PREUPDATE gets 4 and the following POSTUPDATE also gets 4.
                        // This holds only if PREUPDATE runs first.
                        strSB4Seq.AppendLine(" (SELECT SEQ_ID = CASE  WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                        strSB4Seq.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccountsTrail WITH (NOLOCK) ");
                        strSB4Seq.AppendLine(" WHERE Deal_No = '" + i_lngDealNo.ToString() + "' AND Entry_Key = '" + EscapeSqlValue(i_strEntry_Key) + "')");


                        break;
            }   
          
            // The column list here and the SELECT list below must stay in the same order and
            // count, or the INSERT fails or fills the wrong columns.
            strSB.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccountsTrail ");
            strSB.AppendLine(" ( ");
            strSB.AppendLine(" Deal_No, Data_Type, Action_No, Action_Code, ");
            strSB.AppendLine(" AC_Type, AC_No, FD_No, Entry_Ccy, Entry_Amount, ");
            strSB.AppendLine(" Updated_By, Updated_At, Checked_By, Checked_At, EarMarked_By, Earmarked_At, Released_By, Released_At, ");
            strSB.AppendLine(" Remark1, Remark2, External_Key, Entry_Key, Misc1, Misc2, Misc3, ");
            strSB.AppendLine(" Operation, User_IP, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10, ");
            strSB.AppendLine(" Product_Type, External_AC_Type, AC_Tenor, Bank_Name, Swift_Code, Bank_City, ");
            strSB.AppendLine(" Old_New_Flag , Sequence_Id");

                //Added for TIN Number Verification
                if ((g_udt_SI_Conf.ShowTINVerificationColumnForDebitAccount.ToString() == "YES") || (g_udt_SI_Conf.ShowTINVerificationColumnForDebitAccount.ToString() == "Y"))
                {                    
                    // The five TIN-verification columns are added to both lists under the same
                    // configuration test, so the two lists stay aligned.
                    strSB.AppendLine(" ,HostPIN,HostResponse,PD_Prod_Type,CBS_Bank_ID,CBS_Branch_ID ");
                }
                            

            strSB.AppendLine(" ) ");
            strSB.AppendLine(" SELECT ");
            strSB.AppendLine(" DA.Deal_No, DA.Data_Type, DA.Action_No, DA.Action_Code, ");
            strSB.AppendLine(" DA.AC_Type, DA.AC_No, DA.FD_No, DA.Entry_Ccy, DA.Entry_Amount, ");
            strSB.AppendLine(" DA.Updated_By, DA.Updated_At, DA.Checked_By, DA.Checked_At, DA.EarMarked_By, DA.Earmarked_At, DA.Released_By, DA.Released_At, ");
            strSB.AppendLine(" DA.Remark1, DA.Remark2, DA.External_Key, DA.Entry_Key, DA.Misc1, DA.Misc2, DA.Misc3, ");
            // Operation and IP go into Operation and User_IP, and Misc4 through Misc10 are filled
            // with empty strings, matching the seven entries in the column list.
            strSB.AppendLine(" '" + strDBOperation + "', '" + EscapeSqlValue(strMachineIP) + "', '', '', '', '', '', '', '', ");
            strSB.AppendLine(" DA.Product_Type, DA.External_AC_Type, DA.AC_Tenor, DA.Bank_Name, DA.Swift_Code, DA.Bank_City, ");
            // The sequence subquery is placed inline as the value for Sequence_Id.
            strSB.AppendLine(" '" + strOld_New_Flag + "', " + strSB4Seq.ToString());

                //Added for TIN Number Verification
                if ((g_udt_SI_Conf.ShowTINVerificationColumnForDebitAccount.ToString() == "YES") || (g_udt_SI_Conf.ShowTINVerificationColumnForDebitAccount.ToString() == "Y"))
                {                    
                    // The TIN values are read from the same DealsAccounts row.
                    strSB.AppendLine(",HostPIN,HostResponse,PD_Prod_Type,CBS_Bank_ID,CBS_Branch_ID");
                }                           
            


            strSB.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA WITH (NOLOCK) ");
            // Every DealsAccounts row with this deal number and entry key is copied, each as its
            // own trail row with the same sequence number.
            strSB.AppendLine(" WHERE DA.Deal_No = " + i_lngDealNo.ToString() + " AND DA.Entry_Key = '" + EscapeSqlValue(i_strEntry_Key) + "' ");

            return strSB;

        }
        catch (Exception ex)
        {
            // Errors return whatever was already appended, which can be an empty or partial
            // statement.
            return strSB;
        }
        finally
        {
        }
    }


    /// <summary>
    /// Returns account-type rows whose visibility string matches a SQL LIKE pattern, or null when
    /// the definition table is absent or the query throws.
    /// </summary>
    public DataTable DB_Get_ACType_By_Visibility_Bitmap (SI_Config_Settings_Struct g_udt_SI_Conf, String strVisibilityPattern, 
                                                        String lngEntityID, String I_PrdRestrictionCode, String g_EnableMultiEntity)
        {
            try
            {

                IFINIQDBAccess oDBA = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                
                StringBuilder strSB;

                // The existence of ACTypeDefinition is checked even when ACCodeSource is "OLD" and
                // the data comes from AttAcc_Lookup.
                if (!oDBA.IsTableExists("ACTypeDefinition"))
                {
                    return null;
                }
                else
                {
                    if (g_udt_SI_Conf.ACCodeSource == "OLD")
                    {
                        strSB = new StringBuilder();

                        strSB.AppendLine("SELECT ");
                        strSB.AppendLine("LookupID [AC_Type_ID], NULL [Entity_ID], Their_Code [AC_Type_Code], NULL [AC_Type_Desc], ");
                        // The legacy table is aliased to the ACTypeDefinition column names so both
                        // paths yield the same shape. Export_Code is the last three characters of
                        // Their_Code, and fields the legacy table lacks come back as NULL.
                        strSB.AppendLine("Our_Code [Our_Code], Our_SubCode [Our_SubCode], Right(Their_Code, 3) [Export_Code], Visibility_Bitmap [Visibility_Map], ");
                        strSB.AppendLine("NULL [AC_No_BasedYN], NULL [Tenor_BasedYN], NULL [AC_No_RequiredYN], NULL [Tenor_RequiredYN], NULL [Early_Uplift_RequiredYN], ");
                        strSB.AppendLine("NULL [Residual_RelatedYN], NULL [Created_By], NULL [Created_At], NULL [Updated_By], NULL [Updated_At], NULL [ActiveYN], ");
                        strSB.AppendLine("Misc1 [Misc1], Misc2 [Misc2], Misc3 [Misc3], Misc4 [Misc4], Misc5 [Misc5] ");
                        strSB.AppendLine("FROM " + PELRORIO_DBN.Instance().DCDDBName + "..AttAcc_Lookup ");
                        // The pattern uses LIKE wildcards: "_" matches one character and "%" any
                        // run, so "___Y%" selects rows whose fourth visibility flag is Y.
                        strSB.AppendLine("WHERE Visibility_Bitmap like '" + EscapeSqlValue(strVisibilityPattern) + "' ");
                        strSB.AppendLine("ORDER BY Their_Code");

                        return oDBA.GetDataTable(strSB.ToString());
                    }
                    else
                    {
                        strSB = new StringBuilder();

                        strSB.AppendLine("SELECT * ");
                        strSB.AppendLine("FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition ");
                        strSB.AppendLine("WHERE ");

                        // The entity filter is added only in multi-entity mode and only for an
                        // entity other than "0". Otherwise types of every entity are returned.
                        if (g_EnableMultiEntity == "YES" || g_EnableMultiEntity == "Y")
                        {
                            if (lngEntityID != "0")
                            {
                                strSB.AppendLine("Entity_ID = '" + EscapeSqlValue(lngEntityID) + "' AND ");
                            }
                        }

                        // The trailing AND of the entity condition joins onto this condition, so
                        // the WHERE clause is valid with or without it.
                        strSB.AppendLine("ActiveYN = 'Y' ");
                        strSB.AppendLine("AND Visibility_Map LIKE '" + EscapeSqlValue(strVisibilityPattern) + "' ");


                        // Only with metals processing enabled are account types listed in the
                        // active 'DCD COMMODITY' restriction rows excluded.
                        if ((g_udt_SI_Conf.AllowSpecialProcessingForMetalsInDCD == "YES") ||
                            (g_udt_SI_Conf.AllowSpecialProcessingForMetalsInDCD == "Y"))
                        {
                            // Only whether I_PrdRestrictionCode is empty is tested. Its value does
                            // not enter the query.
                            if (I_PrdRestrictionCode != "") 
                            {
                                strSB.AppendLine(" AND AC_Type_Code NOT IN");
                                strSB.AppendLine(" (");
                                strSB.AppendLine(" Select PRM_Object_Value");
                                strSB.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Restriction_Matrix");
                                strSB.AppendLine(" WHERE PRM_Product_Code='DCD COMMODITY'");
                                strSB.AppendLine(" AND PRM_Active_YN='Y'");

                                // The restriction subquery uses the same entity condition as the
                                // main query.
                                if (g_EnableMultiEntity == "YES" || g_EnableMultiEntity == "Y")
                                {
                                    if (lngEntityID != "0") 
                                    {
                                        strSB.AppendLine(" AND PRM_Entity_ID = '" + EscapeSqlValue(lngEntityID) + "'");
                                    }
                                }

                                strSB.AppendLine(" ) ");
                            }
                        }

                        strSB.AppendLine(" ORDER BY AC_Type_Code");
                        
                        return oDBA.GetDataTable(strSB.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error returns null, the same result as a missing table.
                return null;
            }
            finally
            {
                
            }
        }


        /// <summary>
        /// Wraps the visibility query and converts its rows into lookup structs. Null means no rows
        /// or an error, never an empty array.
        /// </summary>
        public DC_SI_AC_Lookup_Struct[] Fill_AC_Lookup_Data_By_Visibility (SI_Config_Settings_Struct g_udt_SI_Conf, String strVisibilityPattern, String lngEntityID, String I_PrdRestrictionCode, String g_EnableMultiEntity)
        {
            try
            {
                DataTable DT;
            
                // The restriction code is passed on only in multi-entity mode. Otherwise "" is
                // sent, so no product restriction is applied.
                if (g_EnableMultiEntity == "YES" || g_EnableMultiEntity == "Y")
                {
                    DT = DB_Get_ACType_By_Visibility_Bitmap(g_udt_SI_Conf, strVisibilityPattern, lngEntityID, I_PrdRestrictionCode, g_EnableMultiEntity);
                }
                else
                {
                    DT = DB_Get_ACType_By_Visibility_Bitmap(g_udt_SI_Conf, strVisibilityPattern, lngEntityID, "", g_EnableMultiEntity);
                }

                if ((DT != null) && DT.Rows.Count > 0)
                {
                    // Rows become structs through the ToList extension, matching columns to struct
                    // members.
                    return DT.ToList<DC_SI_AC_Lookup_Struct>().ToArray();
                }

                return null;
            }
            catch (Exception ex)
            {   
                return null;
            }
        }

        /// <summary>
        /// Fills the six cached lookup arrays, one per visibility-string position, and sets
        /// blnAC_Lookup_Data_Initialized once all of them are assigned.
        /// </summary>
        public void Initialize_AttAcc_Data 
                            (SI_Config_Settings_Struct g_udt_SI_Conf, 
                            String I_strDebit_Ac_Type_Const, 
                            String I_strCredit_Original_Ac_Type_Const, 
                            String I_strCredit_Alternate_Ac_Type_Const,
                            String g_EntityId,
                            String g_DealEntityIdForSI,
                            String g_EnableMultiEntity)
        {
            try
            {
                // Cleared first, so a failure partway through leaves the flag false and the next
                // Get_AC_Type_Info call loads again.
                blnAC_Lookup_Data_Initialized = false;

                String strEntityID;

                // The deal's SI entity takes precedence, and the global entity is used only when
                // the deal entity is "0".
                if (g_DealEntityIdForSI != "0")
                {
                    strEntityID = g_DealEntityIdForSI;
                }
                else
                {
                    strEntityID = g_EntityId;
                }

                // In multi-entity mode the debit constant restricts the first two arrays, the
                // original and alternate credit constants the fourth and fifth, and the third and
                // sixth get no restriction.
                if ((g_EnableMultiEntity == "YES") || (g_EnableMultiEntity == "Y"))
                {
                    // Patterns "Y%" through "____Y%" pick rows whose first through fifth
                    // visibility character is Y.
                    udt_SI_EMTEACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "Y%", strEntityID, I_strDebit_Ac_Type_Const, g_EnableMultiEntity);
                    udt_SI_DRVEACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "_Y%", strEntityID, I_strDebit_Ac_Type_Const, g_EnableMultiEntity);
                    udt_SI_NFVEACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "__Y%", strEntityID, "", g_EnableMultiEntity);
                    udt_SI_CRMOACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "___Y%", strEntityID, I_strCredit_Original_Ac_Type_Const, g_EnableMultiEntity);
                    udt_SI_CRMAACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "____Y%", strEntityID, I_strCredit_Alternate_Ac_Type_Const, g_EnableMultiEntity);
                    // This pattern has no trailing %, so it matches only visibility strings
                    // exactly six characters long with Y last.
                    udt_SI_CRMIACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "_____Y", strEntityID, "", g_EnableMultiEntity);
                }
                else
                {
                    udt_SI_EMTEACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "Y%", strEntityID, "", g_EnableMultiEntity);
                    udt_SI_DRVEACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "_Y%", strEntityID, "", g_EnableMultiEntity);
                    udt_SI_NFVEACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "__Y%", strEntityID, "", g_EnableMultiEntity);
                    udt_SI_CRMOACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "___Y%", strEntityID, "", g_EnableMultiEntity);
                    udt_SI_CRMAACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "____Y%", strEntityID, "", g_EnableMultiEntity);
                    udt_SI_CRMIACLookup = Fill_AC_Lookup_Data_By_Visibility(g_udt_SI_Conf, "_____Y", strEntityID, "", g_EnableMultiEntity);
                }

                // Set only after all six calls return. Exceptions are swallowed, leaving the flag
                // false.
                blnAC_Lookup_Data_Initialized = true;

            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Looks up one property of an account type within the cached list for an event. Returns ""
        /// when the type is not found, the event has no list, or an error occurs.
        /// </summary>
        public String Get_AC_Type_Info
                            (SI_Config_Settings_Struct g_udt_SI_Conf, 
                            SI_Event_Const i_SI_Event_Const, 
                            SI_AC_Lookup_Const i_SI_ACL_Const, 
                            String i_strAC_Type, 
                            String g_EntityId,
                            String g_DealEntityIdForSI,
                            String g_EnableMultiEntity)
        {
            try
            {

                String strResult;

                DC_SI_AC_Lookup_Struct[] lData = null;
                Int64 intFindIndex = 0;
                strResult = "";

                // Loads the cache only once and with empty restriction codes. Later calls with a
                // different entity reuse the cached arrays until Initialize_AttAcc_Data is run
                // again.
                if (blnAC_Lookup_Data_Initialized == false)
                {
                    Initialize_AttAcc_Data(g_udt_SI_Conf, "", "", "", g_EntityId, g_DealEntityIdForSI, g_EnableMultiEntity);
                }

                


                // Each event selects one of the six cached arrays. An unlisted event leaves lData
                // null, which leads to "".
                switch (i_SI_Event_Const)
                {
                    case SI_Event_Const.SI_TDE:
                        lData = udt_SI_EMTEACLookup;
                        break;

                    case SI_Event_Const.SI_VDE:
                        lData = udt_SI_DRVEACLookup;
                        break;

                    case SI_Event_Const.SI_NFD:
                        lData = udt_SI_NFVEACLookup;
                        break;

                    case SI_Event_Const.SI_MCO:
                        lData = udt_SI_CRMOACLookup;
                        break;

                    case SI_Event_Const.SI_MCA:
                        lData = udt_SI_CRMAACLookup;
                        break;

                    case SI_Event_Const.SI_MCI:
                        lData = udt_SI_CRMIACLookup;
                        break;
                }

                Boolean blnFound = false;

                // A null array, from no matching rows or a failed load, is treated the same as no
                // match.
                if (lData != null)
                {
                    for (intFindIndex = 0; intFindIndex <= lData.Length - 1; intFindIndex++)
                    {

                        // Matching ignores case by upper-casing both sides. The first match wins,
                        // and intFindIndex keeps its position for the switch below.
                        if (lData[intFindIndex].AC_Type_Code.ToUpper() == i_strAC_Type.ToUpper())
                        {
                            blnFound = true;
                            break;
                        }

                    }
                }

                // Returns before the switch, so intFindIndex never points past the array when a
                // field is read.
                if (blnFound == false)
                {
                    return "";
                }

                // Picks the requested field of the matched row. An unlisted constant leaves the
                // result at "".
                switch (i_SI_ACL_Const)
                {
                    case SI_AC_Lookup_Const.ACL_AC_TYPE_ID:
                        strResult = lData[intFindIndex].AC_Type_ID;
                        break;
                    case SI_AC_Lookup_Const.ACL_ENTITY_ID:
                        strResult = lData[intFindIndex].Entity_ID;
                        break;
                    case SI_AC_Lookup_Const.ACL_AC_TYPE_CODE:
                        strResult = lData[intFindIndex].AC_Type_Code;
                        break;
                    case SI_AC_Lookup_Const.ACL_AC_TYPE_DESC:
                        strResult = lData[intFindIndex].AC_Type_Desc;
                        break;
                    case SI_AC_Lookup_Const.ACL_OUR_CODE:
                        strResult = lData[intFindIndex].Our_Code;
                        break;
                    case SI_AC_Lookup_Const.ACL_OUR_SUBCODE:
                        strResult = lData[intFindIndex].Our_SubCode;
                        break;
                    case SI_AC_Lookup_Const.ACL_EXPORT_CODE:
                        strResult = lData[intFindIndex].Export_Code;
                        break;
                    case SI_AC_Lookup_Const.ACL_VISIBILITY_MAP:
                        strResult = lData[intFindIndex].Visibility_Map;
                        break;
                    case SI_AC_Lookup_Const.ACL_AC_NO_BASEDYN:
                        strResult = lData[intFindIndex].AC_No_BasedYN;
                        break;
                    case SI_AC_Lookup_Const.ACL_TENOR_BASEDYN:
                        strResult = lData[intFindIndex].Tenor_BasedYN;
                        break;
                    case SI_AC_Lookup_Const.ACL_AC_NO_REQUIREDYN:
                        strResult = lData[intFindIndex].AC_No_RequiredYN;
                        break;
                    case SI_AC_Lookup_Const.ACL_TENOR_REQUIREDYN:
                        strResult = lData[intFindIndex].Tenor_RequiredYN;
                        break;
                    case SI_AC_Lookup_Const.ACL_EARLY_UPLIFT_REQUIREDYN:
                        strResult = lData[intFindIndex].Early_Uplift_RequiredYN;
                        break;
                    case SI_AC_Lookup_Const.ACL_RESIDUAL_RELATEDYN:
                        strResult = lData[intFindIndex].Residual_RelatedYN;
                        break;
                    case SI_AC_Lookup_Const.ACL_ACTIVEYN:
                        strResult = lData[intFindIndex].ActiveYN;
                        break;
                    case SI_AC_Lookup_Const.ACL_MISC1:
                        strResult = lData[intFindIndex].Misc1;
                        break;
                    case SI_AC_Lookup_Const.ACL_MISC2:
                        strResult = lData[intFindIndex].Misc2;
                        break;
                    case SI_AC_Lookup_Const.ACL_MISC3:
                        strResult = lData[intFindIndex].Misc3;
                        break;
                    case SI_AC_Lookup_Const.ACL_MISC4:
                        strResult = lData[intFindIndex].Misc4;
                        break;
                    case SI_AC_Lookup_Const.ACL_MISC5:
                        strResult = lData[intFindIndex].Misc5;
                        break;
                }

                // A field read from the database as NULL can come back as null, not "".
                return strResult;
            


            }
            catch (Exception ex)
            {
                // Errors, such as a null AC_Type_Code during the search, are reported as "", the
                // same as not found.
                return "";
            }
        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Makes a value fit inside a quoted SQL string literal by doubling each single quote, for
        /// example A'B becomes A''B.
        /// </summary>
        private static String EscapeSqlValue(String I_strValue)
        {
            // Null is returned as null. When concatenated into the SQL text it adds nothing.
            if (I_strValue == null)
            {
                return I_strValue;
            }

            return I_strValue.Replace("'", "''");
        }

        #endregion


    }
}
