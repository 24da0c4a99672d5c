/*
 * Turns account type codes into internal code and sub-code pairs and back, builds a drop-down
 * table from the same data, and checks account numbers against weighted-sum check digits chosen by
 * account type. The three lookup methods and the table builder share one gate: if
 * blnAC_Lookup_Data_Initialized is false they first call Initialize_AttAcc_Data, then pick one of
 * six lookup arrays by event and scan it. Account validation starts in
 * ValidateAccountNumber_ALNOVIA, which runs Is_ACNO_Zero, strips dashes and hands the digits to
 * one checker. The checkers share the fields sum, CheckDigitResult, nWeight and i, and each resets
 * them before use. Every method catches exceptions and returns a default value instead of
 * throwing.
 */
using System;
using PelroRio.Services.AttachAccounts.DataContract;

namespace PelroRio.Services.AttachAccounts.DBProvider
{
    public partial class DB_AttachAccounts
    {
        /// <summary>
        /// Returns a two-element array: index 0 is Our_Code and index 1 is Our_SubCode of the first
        /// entry whose AC_Type_Code matches i_strTheir_Code, ignoring case. If there is no match,
        /// or the event is outside 0 to 5, both elements stay null.
        /// </summary>
        public string[] Get_Our_AcCode(SI_Config_Settings_Struct g_udt_SI_Conf, string i_strTheir_Code, int intSIEvent, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity)
        {
            string[] strAcCode = new string[2];
            try
            {
                DC_SI_AC_Lookup_Struct[] objSI_AC_Struct = null;
                long cnt_i = 0;

                // Loads the lookup arrays only on the first call. The three account type constants
                // are passed as empty strings, so a later Fill_AC_Lookup_Drop_Down call with real
                // constants will not reload data that is already loaded.
                if (blnAC_Lookup_Data_Initialized == false)
                {
                    Initialize_AttAcc_Data(g_udt_SI_Conf, "", "", "", g_EntityId, g_DealEntityIdForSI, g_EnableMultiEntity);
                }

                // Each event number from 0 to 5 picks its own lookup array. Any other number
                // leaves objSI_AC_Struct null, so the scan below is skipped.
                switch (intSIEvent)
                {
                    case 0:
                        objSI_AC_Struct = udt_SI_EMTEACLookup;
                        break;

                    case 1:
                        objSI_AC_Struct = udt_SI_DRVEACLookup;
                        break;

                    case 2:
                        objSI_AC_Struct = udt_SI_NFVEACLookup;
                        break;

                    case 3:
                        objSI_AC_Struct = udt_SI_CRMOACLookup;
                        break;

                    case 4:
                        objSI_AC_Struct = udt_SI_CRMAACLookup;
                        break;

                    case 5:
                        objSI_AC_Struct = udt_SI_CRMIACLookup;
                        break;
                }

                if (objSI_AC_Struct != null)
                {
                    cnt_i = 0;
                    while (cnt_i < objSI_AC_Struct.Length)
                    {
                        // Both sides are upper-cased, so "abc" matches "ABC". The first matching
                        // entry wins, which means entries later in the array with the same code
                        // are never returned.
                        if (objSI_AC_Struct[cnt_i].AC_Type_Code.ToUpper() == i_strTheir_Code.ToUpper())
                        {
                            strAcCode[0] = objSI_AC_Struct[cnt_i].Our_Code;
                            strAcCode[1] = objSI_AC_Struct[cnt_i].Our_SubCode;
                            break;
                        }
                        cnt_i += 1;
                    }
                }
                return strAcCode;
            }
            catch (Exception e)
            {
                // Any failure, such as a null input or entry code, returns the array unchanged,
                // which is normally two nulls.
                return strAcCode;
            }
        }

        /// <summary>
        /// The reverse of Get_Our_AcCode. It returns the AC_Type_Code of the first entry whose code
        /// and sub-code both match, ignoring case, or "" if none does or if anything throws.
        /// </summary>
        public string Get_Their_AcCode(SI_Config_Settings_Struct g_udt_SI_Conf, string i_strOurAcCode, string i_strOurAcSubCode, int intSIEvent, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity)
        {
            string strAcCode = "";
            try
            {
                DC_SI_AC_Lookup_Struct[] objSI_AC_Struct = null;
                long cnt_i = 0;

                if (blnAC_Lookup_Data_Initialized == false)
                {
                    Initialize_AttAcc_Data(g_udt_SI_Conf, "", "", "", g_EntityId, g_DealEntityIdForSI, g_EnableMultiEntity);
                }

                switch (intSIEvent)
                {
                    case 0:
                        objSI_AC_Struct = udt_SI_EMTEACLookup;
                        break;

                    case 1:
                        objSI_AC_Struct = udt_SI_DRVEACLookup;
                        break;

                    case 2:
                        objSI_AC_Struct = udt_SI_NFVEACLookup;
                        break;

                    case 3:
                        objSI_AC_Struct = udt_SI_CRMOACLookup;
                        break;

                    case 4:
                        objSI_AC_Struct = udt_SI_CRMAACLookup;
                        break;

                    case 5:
                        objSI_AC_Struct = udt_SI_CRMIACLookup;
                        break;
                }

                if (objSI_AC_Struct != null)
                {
                    cnt_i = 0;
                    while (cnt_i < objSI_AC_Struct.Length)
                    {
                        // Both the code and the sub-code must match. Calling with only a code and
                        // a null sub-code throws inside the try, and the method returns "".
                        if ((objSI_AC_Struct[cnt_i].Our_Code.ToUpper() == i_strOurAcCode.ToUpper()) && (objSI_AC_Struct[cnt_i].Our_SubCode.ToUpper() == i_strOurAcSubCode.ToUpper()))
                        {
                            strAcCode = objSI_AC_Struct[cnt_i].AC_Type_Code;
                            break;
                        }
                        cnt_i += 1;
                    }
                }
                return strAcCode;
            }
            catch (Exception e)
            {
                return strAcCode;
            }
        }

        /// <summary>
        /// Works like Get_Our_AcCode, but it matches on Export_Code and also needs the entry to be
        /// visible for this event.
        /// </summary>
        public string[] Get_Our_AcCode_Hogan(SI_Config_Settings_Struct g_udt_SI_Conf, string i_strTheir_Code, int intSIEvent, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity)
        {
            string[] strAcCode = new string[2];
            try
            {
                DC_SI_AC_Lookup_Struct[] objSI_AC_Struct = null;

                long cnt_i = 0;

                if (blnAC_Lookup_Data_Initialized == false)
                {
                    Initialize_AttAcc_Data(g_udt_SI_Conf, "", "", "", g_EntityId, g_DealEntityIdForSI, g_EnableMultiEntity);
                }

                switch (intSIEvent)
                {
                    case 0:
                        objSI_AC_Struct = udt_SI_EMTEACLookup;
                        break;

                    case 1:
                        objSI_AC_Struct = udt_SI_DRVEACLookup;
                        break;

                    case 2:
                        objSI_AC_Struct = udt_SI_NFVEACLookup;
                        break;

                    case 3:
                        objSI_AC_Struct = udt_SI_CRMOACLookup;
                        break;

                    case 4:
                        objSI_AC_Struct = udt_SI_CRMAACLookup;
                        break;

                    case 5:
                        objSI_AC_Struct = udt_SI_CRMIACLookup;
                        break;
                }

                if (objSI_AC_Struct != null)
                {
                    cnt_i = 0;
                    while (cnt_i < objSI_AC_Struct.Length)
                    {
                        // The visibility flag for event n is the character at index n + 1 of
                        // Visibility_Map. For event 2 this reads Substring(3, 1), the fourth
                        // character. If the map is too short, Substring throws and the method
                        // returns two nulls.
                        if (objSI_AC_Struct[cnt_i].Export_Code.ToUpper() == i_strTheir_Code.ToUpper() && objSI_AC_Struct[cnt_i].Visibility_Map.Substring(intSIEvent + 1, 1) == "Y")
                        {
                            strAcCode[0] = objSI_AC_Struct[cnt_i].Our_Code;
                            strAcCode[1] = objSI_AC_Struct[cnt_i].Our_SubCode;
                            break;
                        }
                        cnt_i += 1;
                    }
                }
                return strAcCode;
            }
            catch (Exception e)
            {
                return strAcCode;
            }
        }

        /// <summary>
        /// Builds a three-column table (AC_Type_Code, Export_Code, Our_Code) for the selected
        /// event. It has a leading blank row, then one row per lookup entry in array order. It
        /// returns null if anything fails.
        /// </summary>
        public System.Data.DataTable Fill_AC_Lookup_Drop_Down(PelroRio.Services.AttachAccounts.DataContract.SI_Config_Settings_Struct g_udt_SI_Conf, SI_Event_Const i_SI_Event_Const, string I_strDebit_Ac_Type_Const, string I_strCredit_Original_Ac_Type_Const, string I_strCredit_Alternate_Ac_Type_Const, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity)
        {
            try
            {
                DC_SI_AC_Lookup_Struct[] objSI_AC_Struct = null;
                int cnt_i = 0;

                // Only this caller passes real debit and credit type constants to
                // Initialize_AttAcc_Data, and even here they are used only when the data is not
                // loaded yet.
                if (blnAC_Lookup_Data_Initialized == false)
                {
                    Initialize_AttAcc_Data(g_udt_SI_Conf, I_strDebit_Ac_Type_Const, I_strCredit_Original_Ac_Type_Const, I_strCredit_Alternate_Ac_Type_Const, g_EntityId, g_DealEntityIdForSI, g_EnableMultiEntity);
                }

                switch (i_SI_Event_Const)
                {
                    case SI_Event_Const.SI_TDE:
                        objSI_AC_Struct = udt_SI_EMTEACLookup;
                        break;

                    case SI_Event_Const.SI_VDE:
                        objSI_AC_Struct = udt_SI_DRVEACLookup;
                        break;

                    case SI_Event_Const.SI_NFD:
                        objSI_AC_Struct = udt_SI_NFVEACLookup;
                        break;

                    case SI_Event_Const.SI_MCO:
                        objSI_AC_Struct = udt_SI_CRMOACLookup;
                        break;

                    case SI_Event_Const.SI_MCA:
                        objSI_AC_Struct = udt_SI_CRMAACLookup;
                        break;

                    case SI_Event_Const.SI_MCI:
                        objSI_AC_Struct = udt_SI_CRMIACLookup;
                        break;
                }
                System.Data.DataTable dtTable = new System.Data.DataTable();
                dtTable.Columns.Add(new System.Data.DataColumn("AC_Type_Code", typeof(string)));
                dtTable.Columns.Add(new System.Data.DataColumn("Export_Code", typeof(string)));
                dtTable.Columns.Add(new System.Data.DataColumn("Our_Code", typeof(string)));
                // The first row has AC_Type_Code "" and Export_Code "0", and its Our_Code is left
                // unset (DBNull), giving a blank choice at the top of the list. It is added even
                // when the event matches no array.
                System.Data.DataRow new_dr = dtTable.NewRow();
                new_dr[0] = "";
                new_dr[1] = "0";
                dtTable.Rows.Add(new_dr);

                if (objSI_AC_Struct != null)
                {
                    cnt_i = 0;
                    while (cnt_i < objSI_AC_Struct.Length)
                    {
                        // Copies three fields per entry. Sub-code and visibility are not carried
                        // into the table, so no event filtering happens here.
                        System.Data.DataRow single_row = dtTable.NewRow();
                        single_row[0] = objSI_AC_Struct[cnt_i].AC_Type_Code;
                        single_row[1] = objSI_AC_Struct[cnt_i].Export_Code;
                        single_row[2] = objSI_AC_Struct[cnt_i].Our_Code;
                        dtTable.Rows.Add(single_row);
                        cnt_i += 1;
                    }
                }

                return dtTable;
            }

            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks a current account body of up to 9 digits against a mod-11 check digit. Digit k is
        /// multiplied by nWeight[k], counted from the left.
        /// </summary>
        public bool ALNOVIA_Validate_Current_Account(string I_AccountNo, int I_CheckDigit)
        {
            try
            {
                // These are shared instance fields, not locals. They are reset here so a value
                // left by an earlier check cannot leak into this one.
                sum = 0;
                CheckDigitResult = 0;
                nWeight[0] = 9;
                nWeight[1] = 2;
                nWeight[2] = 7;
                nWeight[3] = 8;
                nWeight[4] = 6;
                nWeight[5] = 5;
                nWeight[6] = 4;
                nWeight[7] = 3;
                nWeight[8] = 2;

                // Nine weights are loaded, so longer bodies are rejected before any index would
                // run past them.
                if (I_AccountNo.Length > 9)
                {
                    return false;
                }

                for (i = 0; i < I_AccountNo.Length; i++)
                {
                    // A non-digit character makes Convert.ToInt32 throw, and the catch turns that
                    // into false.
                    sum += Convert.ToInt32(I_AccountNo.Substring(i, 1)) * nWeight[i];
                }

                // An empty body or all zeros gives a sum of 0, which is rejected rather than given
                // check digit 0.
                if (sum == 0)
                {
                    return false;
                }

                // Remainders 0 and 1 both map to check digit 0, and the others map to 11 minus the
                // remainder. For "12": 1*9 + 2*2 = 13, 13 % 11 = 2, and 11 - 2 = 9, so check digit
                // 9 passes.
                CheckDigitResult = sum % 11;
                if (CheckDigitResult <= 1)
                {
                    CheckDigitResult = 0;
                }
                else
                {
                    CheckDigitResult = 11 - CheckDigitResult;
                }
                if (CheckDigitResult != I_CheckDigit)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same mod-11 scheme as the current account check, with savings weights 8, 2, 7, 7, 6, 5,
        /// 4, 3, 2 over up to 9 digits.
        /// </summary>
        public bool ALNOVIA_Validate_Savings_Account(string I_AccountNo, int I_CheckDigit)
        {
            try
            {
                sum = 0;
                CheckDigitResult = 0;
                nWeight[0] = 8;
                nWeight[1] = 2;
                nWeight[2] = 7;
                nWeight[3] = 7;
                nWeight[4] = 6;
                nWeight[5] = 5;
                nWeight[6] = 4;
                nWeight[7] = 3;
                nWeight[8] = 2;

                if (I_AccountNo.Length > 9)
                {
                    return false;
                }

                for (i = 0; i < I_AccountNo.Length; i++)
                {
                    sum += Convert.ToInt32(I_AccountNo.Substring(i, 1)) * nWeight[i];
                }
                if (sum == 0)
                {
                    return false;
                }
                // For "21": 2*8 + 1*2 = 18, 18 % 11 = 7, and 11 - 7 = 4, so check digit 4 passes.
                CheckDigitResult = sum % 11;
                if (CheckDigitResult <= 1)
                {
                    CheckDigitResult = 0;
                }
                else
                {
                    CheckDigitResult = 11 - CheckDigitResult;
                }
                if (CheckDigitResult != I_CheckDigit)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a fixed deposit body of up to 9 digits against a mod-23 check value. The caller
        /// passes the check value as a two-digit number.
        /// </summary>
        public bool ALNOVIA_Validate_Fixed_Deposit(string I_AccountNo, int I_CheckDigit)
        {
            try
            {
                sum = 0;
                CheckDigitResult = 0;
                // The weights sit at indexes 1 to 9. nWeight[0] is neither set nor read by this
                // method.
                nWeight[1] = 5;
                nWeight[2] = 6;
                nWeight[3] = 7;
                nWeight[4] = 8;
                nWeight[5] = 2;
                nWeight[6] = 3;
                nWeight[7] = 4;
                nWeight[8] = 5;
                nWeight[9] = 6;

                if (I_AccountNo.Length > 9)
                {
                    return false;
                }


                // The loop counter is one ahead of the character position, so character i - 1 is
                // paired with nWeight[i].
                for (i = 1; i <= I_AccountNo.Length; i++)
                {
                    sum += Convert.ToInt32(I_AccountNo.Substring(i - 1, 1)) * nWeight[i];
                }

                if (sum == 0)
                {
                    return false;
                }

                // The result is always between 1 and 23 and is never 0; a sum divisible by 23
                // gives 23. For "12": 1*5 + 2*6 = 17, 17 % 23 = 17, and 23 - 17 = 6, so check
                // value 6 (written "06") passes.
                CheckDigitResult = 23 - (sum % 23);

                if (CheckDigitResult != I_CheckDigit)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Mod-11 check for a body of up to 8 digits with weights 3, 2, 7, 6, 5, 4, 3, 2. It uses
        /// the same weights and rules as ALNOVIA_Validate_TALSAVO_Current_Account.
        /// </summary>
        public bool ALNOVIA_Validate_TALSAVO_Savings_Account(string I_AccountNo, int I_CheckDigit)
        {
            try
            {
                sum = 0;
                CheckDigitResult = 0;
                nWeight[0] = 3;
                nWeight[1] = 2;
                nWeight[2] = 7;
                nWeight[3] = 6;
                nWeight[4] = 5;
                nWeight[5] = 4;
                nWeight[6] = 3;
                nWeight[7] = 2;

                if (I_AccountNo.Length > 8)
                {
                    return false;
                }

                for (i = 0; i < I_AccountNo.Length; i++)
                {
                    sum += Convert.ToInt32(I_AccountNo.Substring(i, 1)) * nWeight[i];
                }
                if (sum == 0)
                {
                    return false;
                }
                // For "11": 1*3 + 1*2 = 5, 5 % 11 = 5, and 11 - 5 = 6, so check digit 6 passes.
                CheckDigitResult = sum % 11;
                if (CheckDigitResult <= 1)
                {
                    CheckDigitResult = 0;
                }
                else
                {
                    CheckDigitResult = 11 - CheckDigitResult;
                }
                if (CheckDigitResult != I_CheckDigit)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Identical to the TALSAVO savings check: the same weights, the 8-digit limit and the rule
        /// mapping remainders 0 and 1 to 0.
        /// </summary>
        public bool ALNOVIA_Validate_TALSAVO_Current_Account(string I_AccountNo, int I_CheckDigit)
        {
            try
            {
                sum = 0;
                CheckDigitResult = 0;
                nWeight[0] = 3;
                nWeight[1] = 2;
                nWeight[2] = 7;
                nWeight[3] = 6;
                nWeight[4] = 5;
                nWeight[5] = 4;
                nWeight[6] = 3;
                nWeight[7] = 2;

                if (I_AccountNo.Length > 8)
                {
                    return false;
                }

                for (i = 0; i < I_AccountNo.Length; i++)
                {
                    sum += Convert.ToInt32(I_AccountNo.Substring(i, 1)) * nWeight[i];
                }
                if (sum == 0)
                {
                    return false;
                }
                CheckDigitResult = sum % 11;
                if (CheckDigitResult <= 1)
                {
                    CheckDigitResult = 0;
                }
                else
                {
                    CheckDigitResult = 11 - CheckDigitResult;
                }

                if (CheckDigitResult != I_CheckDigit)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the whole number, check digit included, and compares the mod-11 result with its
        /// last character.
        /// </summary>
        public bool ALNOVIA_Validate_FCFD_ACNO(string I_AccountNo)
        {
            try
            {
                sum = 0;
                CheckDigitResult = 0;
                nWeight[0] = 2;
                nWeight[1] = 10;
                nWeight[2] = 9;
                nWeight[3] = 8;
                nWeight[4] = 7;
                nWeight[5] = 6;
                nWeight[6] = 5;
                nWeight[7] = 4;
                nWeight[8] = 3;
                nWeight[9] = 2;

                if (I_AccountNo.Length > 11)
                {
                    return false;
                }

                // Always weights exactly the first ten characters, whatever the length. A string
                // shorter than ten characters makes Substring throw, which returns false.
                for (i = 0; i <= 9; i++)
                {
                    sum += Convert.ToInt32(I_AccountNo.Substring(i, 1)) * nWeight[i];
                }
                if (sum == 0)
                {
                    return false;
                }
                CheckDigitResult = sum % 11;
                // The remainder is 0 to 10, so diff is 1 to 11. Remainders 1 and 0 give 10 and 11,
                // and both map to 0. For "10000000009": sum = 1*2 = 2, 2 % 11 = 2, and diff = 9,
                // which matches the final "9".
                int diff = 11 - CheckDigitResult;

                if (diff > 9) //10 and 11
                {
                    CheckDigitResult = 0;
                }
                else
                {
                    CheckDigitResult = diff;
                }

                // The check digit is the final character, so for an 11-character number it is the
                // one character left out of the sum.
                if (CheckDigitResult == Convert.ToInt32(I_AccountNo.Substring((I_AccountNo.Length - 1))))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the whole number of at most 8 characters. All characters but the last are weighted
        /// and summed, and the last one is the check digit.
        /// </summary>
        public bool ALNOVIA_Validate_FCCA_ACNO(string I_AccountNo)
        {
            try
            {
                sum = 0;
                CheckDigitResult = 0;
                nWeight[0] = 3;
                nWeight[1] = 9;
                nWeight[2] = 7;
                nWeight[3] = 4;
                nWeight[4] = 8;
                nWeight[5] = 4;
                nWeight[6] = 2;
                nWeight[7] = 5;
                nWeight[8] = 7;
                nWeight[9] = 9;

                if (I_AccountNo.Length > 8)
                {
                    return false;
                }

                // Stopping at Length - 1 leaves the check digit out. With at most 8 characters,
                // only weights 0 to 6 (3, 9, 7, 4, 8, 4, 2) are ever used.
                for (i = 0; i < I_AccountNo.Length - 1; i++)
                {
                    sum += Convert.ToInt32(I_AccountNo.Substring(i, 1)) * nWeight[i];
                }
                if (sum == 0)
                {
                    return false;
                }
                CheckDigitResult = sum % 11;
                // For "18": sum = 1*3 = 3, 3 % 11 = 3, and diff = 8, which matches the final "8".
                // A one-character string sums to 0 and is rejected.
                int diff = 11 - CheckDigitResult;

                if (diff > 9) //10 and 11
                {
                    CheckDigitResult = 0;
                }
                else
                {
                    CheckDigitResult = diff;
                }

                if (CheckDigitResult == Convert.ToInt32(I_AccountNo.Substring((I_AccountNo.Length - 1))))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the number is exactly "0" and the type is neither "Cash" nor
        /// "Others". The comparisons are case-sensitive, so "00" or "cash" do not count.
        /// </summary>
        public bool Is_ACNO_Zero(string i_strACType, string I_strACNo)
        {
            try
            {
                if ((i_strACType != "Cash") && (i_strACType != "Others") && (I_strACNo == "0"))
                {
                    return (true);
                }
                else
                {
                    return (false);
                }
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a two-element array: index 0 is a "Y" or "N" flag and index 1 is a message. Both
        /// stay null for an unknown type or for a number that passes its check.
        /// </summary>
        public string[] ValidateAccountNumber_ALNOVIA(string I_strACNo, string i_strACType, bool I_blnShowErrMsg)
        {
            string[] strRetVal = new string[2];
            try
            {
                // Runs before dashes are removed, so only the exact string "0" is caught here.
                if (Is_ACNO_Zero(i_strACType, I_strACNo))
                {
                    strRetVal[0] = "Y";
                    strRetVal[1] = "'" + i_strACType + "' A/C number can not be 0 ! ";
                    return (strRetVal);
                }

                //code to remove '-' if any
                I_strACNo = I_strACNo.Replace("-", string.Empty);
                // The type is trimmed and upper-cased, so " alnovia - ca " selects "ALNOVIA - CA".
                // Types not listed fall through with both elements null.
                switch (i_strACType.ToUpper().Trim())
                {
                    // No digits are checked for cash. Index 0 is set to "Y" and no message is set.
                    case "CASH":
                        strRetVal[0] = "Y";
                        //no need validation for Cash
                        break;
                    case "SRS":
                    case "CPF":
                    case "CHEQUE / REMITTANCES":
                    case "TALSAVO - PC":
                        // Index 0 is set only when the number is empty, but the blank message is
                        // written to index 1 in every case, so callers must look at index 0.
                        if (I_strACNo.Length < 1)
                        {
                            strRetVal[0] = "Y";
                        }
                        strRetVal[1] = "A/c number cannot be blank !";
                        break;

                    case "TALSAVO - SA":
                        if (I_strACNo.Length > 0)
                        {
                            // The last character is split off as the check digit and the rest is
                            // the body. A non-digit last character throws here, outside the
                            // helper, and ends up in the outer catch as "N".
                            if (ALNOVIA_Validate_TALSAVO_Savings_Account(I_strACNo.Substring(0, I_strACNo.Length - 1), Convert.ToInt32(I_strACNo.Substring(I_strACNo.Length - 1, 1))) == false)
                            {
                                strRetVal[0] = "Y";
                                strRetVal[1] = "Invalid TALSAVO Savings A/c no.!";
                            }
                        }
                        else
                        {
                            strRetVal[0] = "Y";
                            strRetVal[1] = "Invalid TALSAVO Savings A/c no.!";
                        }
                        break;
                    case "TALSAVO - CA":
                        if (I_strACNo.Trim().Length > 0)
                        {
                            if (ALNOVIA_Validate_TALSAVO_Current_Account(I_strACNo.Substring(0, I_strACNo.Length - 1), Convert.ToInt32(I_strACNo.Substring(I_strACNo.Length - 1, 1))) == false)
                            {
                                strRetVal[0] = "Y";
                                strRetVal[1] = "Invalid TALSAVO Current A/c no.!";
                            }
                        }
                        else
                        {
                            strRetVal[0] = "Y";
                            strRetVal[1] = "Invalid TALSAVO Current A/c no.!";
                        }
                        break;
                    case "ALNOVIA - SPLUS":
                        if (I_strACNo.Trim().Length > 0)
                        {
                            // The check digit is the fifth character. The body is characters 1 to
                            // 3 plus everything after the fifth, and the first character is
                            // dropped unread. For "0123845": check 8, body "12345", and the sum
                            // 8+4+21+28+30 = 91 gives 91 % 11 = 3 and 11 - 3 = 8, so it passes.
                            // Input shorter than five characters throws and yields "N".
                            int intCDig = Convert.ToInt32(I_strACNo.Substring(4, 1));
                            string strFinacc = I_strACNo.Substring(1, 3) + I_strACNo.Substring(5, I_strACNo.Length - 5);
                            if (ALNOVIA_Validate_Savings_Account(strFinacc, intCDig) == false)
                            {
                                strRetVal[0] = "Y";
                                strRetVal[1] = "Invalid ALNOVIA savings plus A/c no.!";
                            }
                        }
                        else
                        {
                            strRetVal[0] = "Y";
                            strRetVal[1] = "Invalid ALNOVIA savings plus A/c no.!";
                        }
                        break;
                    case "ALNOVIA - ATS":
                        if (I_strACNo.Length > 0)
                        {
                            // Auto save numbers use the same current-account check as ALNOVIA -
                            // CA.
                            if (ALNOVIA_Validate_Current_Account(I_strACNo.Substring(0, I_strACNo.Length - 1), Convert.ToInt32(I_strACNo.Substring(I_strACNo.Length - 1, 1))) == false)
                            {
                                strRetVal[0] = "Y";
                                strRetVal[1] = "Invalid ALNOVIA auto save A/c no.!";
                            }
                        }
                        else
                        {
                            strRetVal[0] = "Y";
                            strRetVal[1] = "Invalid ALNOVIA auto save A/c no.!";
                        }
                        break;
                    case "ALNOVIA - CA":
                        if (I_strACNo.Length > 0)
                        {
                            if (ALNOVIA_Validate_Current_Account(I_strACNo.Substring(0, I_strACNo.Length - 1), Convert.ToInt32(I_strACNo.Substring(I_strACNo.Length - 1, 1))) == false)
                            {
                                strRetVal[0] = "Y";
                                strRetVal[1] = "Invalid ALNOVIA Current A/c no.!";
                            }
                        }
                        else
                        {
                            strRetVal[0] = "Y";
                            strRetVal[1] = "Invalid ALNOVIA Current A/c no.!";
                        }
                        break;
                    case "S$ - FD":
                        if (I_strACNo.Length > 0)
                        {
                            // The last two characters form the check value, so "1206" checks body
                            // "12" against 6. A one-character number makes Substring throw and
                            // yields "N".
                            if (ALNOVIA_Validate_Fixed_Deposit(I_strACNo.Substring(0, I_strACNo.Length - 2), Convert.ToInt32(I_strACNo.Substring(I_strACNo.Length - 2, 2))) == false)
                            {
                                strRetVal[0] = "Y";
                                strRetVal[1] = "Invalid ALNOVIA Fixed Deposit A/c no.!";
                            }
                        }
                        else
                        {
                            strRetVal[0] = "Y";
                            strRetVal[1] = "Invalid ALNOVIA Fixed Deposit A/c no.!";
                        }
                        break;
                    case "FC - CA":
                        if (I_strACNo.Length > 0)
                        {
                            // The whole string goes to the checker, because
                            // ALNOVIA_Validate_FCCA_ACNO splits off its own check digit.
                            if (ALNOVIA_Validate_FCCA_ACNO(I_strACNo) == false)
                            {
                                strRetVal[0] = "Y";
                                strRetVal[1] = "Invalid Foreign Currency Current Account no.!";
                            }
                        }
                        else
                        {
                            strRetVal[0] = "Y";
                            strRetVal[1] = "Invalid Foreign Currency Current Account no.!";
                        }
                        break;
                    case "FCFD":
                        if (I_strACNo.Length > 0)
                        {
                            // Passes the full string too. The checker needs at least ten
                            // characters and rejects anything over eleven.
                            if (ALNOVIA_Validate_FCFD_ACNO(I_strACNo) == false)
                            {
                                strRetVal[0] = "Y";
                                strRetVal[1] = "Invalid Foreign Currency Fixed Deposit Account no.!";
                            }
                        }
                        else
                        {
                            strRetVal[0] = "Y";
                            strRetVal[1] = "Invalid Foreign Currency Fixed Deposit Account no.!";
                        }
                        break;
                }
                return (strRetVal);

            }
            catch (Exception err)
            {
                // Any exception, such as a null number or type, or a non-digit check character,
                // sets index 0 to "N". Any message set before the failure is kept in index 1.
                strRetVal[0] = "N";
                return (strRetVal);
            }
        }
    }
}
