/*
 * Filters single typed characters for text entry. Most rules are written once over integer
 * character codes and exposed again as a char overload that converts with Strings.Asc, calls the
 * integer version and converts back with Strings.Chr. Most filters return an accepted key
 * unchanged, or uppercased for unit letters, and return a rejected one as 0 or '\0', sometimes
 * with a beep. The field-level validators take the current text and caret position and build on
 * OnlyNumeric, Number_Input_Validator, IsDecimalExist and IsMinusSignExist, so changing one of
 * these changes every rule layered on it.
 */
using System;
using System.Text;

namespace PelroRio.NDLib.Core.Com
{
    /// <summary>
    /// Holds no fields; every member is static.
    /// </summary>
    public class Core_Validator
    {

        public Core_Validator()
        {
        }

        /// <summary>
        /// Checks if entered character is AlphaNumeric.Allows BackSpace, WhiteSpace and AlphaNumericCharacters
        /// </summary>
        /// <param name="KeyChar">Character to check AlphaNumericity</param>
        /// <returns>True if AlphaNumeric, False Otherwise.</returns>
        public static bool IsAlphaNumeric(char KeyChar)
        {
            // Uses Unicode character classes, so letters and digits outside ASCII pass here,
            // unlike the code-range checks below; whitespace includes tab and line breaks, and
            // code 8 is backspace.
            return (char.IsLetterOrDigit(KeyChar) || char.IsWhiteSpace(KeyChar) || KeyChar == 8);
        }

        /// <summary>
        /// Checks if entered character is AlphaNumeric or Allows Special Characters(Ascii Range 32-126).Allows BackSpace, WhiteSpace and AlphaNumericCharacters
        /// </summary>
        /// <param name="I_KeyAscii">Character code to check AlphaNumericity</param>
        /// <returns>-1 if allowed, 0 Otherwise.</returns>
        public static int IsAlphaNumericSpecial(int I_KeyAscii)
        {
            int functionReturnValue = 0;
            // The listed ranges join into one unbroken span from 32 through 126 (space,
            // punctuation, digits and letters), plus backspace 8; for example 9 (tab) and 127 fall
            // outside and give 0.
            if (I_KeyAscii == 8 || (I_KeyAscii >= 48 && I_KeyAscii <= 57) || (I_KeyAscii >= 65 && I_KeyAscii <= 90) || (I_KeyAscii >= 97 && I_KeyAscii <= 122) || I_KeyAscii == 32 || (I_KeyAscii >= 33 && I_KeyAscii <= 47) || (I_KeyAscii >= 58 && I_KeyAscii <= 64) || (I_KeyAscii >= 91 && I_KeyAscii <= 96) || (I_KeyAscii >= 123 && I_KeyAscii <= 126))
            {
                // -1 is the Visual Basic value of True, so the char overload below tests for
                // non-zero rather than for 1.
                functionReturnValue = -1;
            }
            else
            {
                functionReturnValue = 0;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Checks if entered character is AlphaNumeric or Allows Special Characters(Ascii Range 32-126).Allows BackSpace, WhiteSpace and AlphaNumericCharacters
        /// </summary>
        /// <param name="I_KeyChar">Character to check AlphaNumericity</param>
        /// <returns>The character if allowed, '\0' Otherwise.</returns>
        public static char IsAlphaNumericSpecial(char I_KeyChar)
        {
            // Any non-zero result from the integer check keeps the character; otherwise the NUL
            // character marks it as rejected.
            return IsAlphaNumericSpecial(Microsoft.VisualBasic.Strings.Asc(I_KeyChar)) != 0 ? I_KeyChar : '\0';
        }

        /// <summary>
        /// Allows Numeric(0-9), Space, - And BackSpace
        /// </summary>
        /// <param name="I_KeyAscii"></param>
        /// <returns></returns>
        public static int OnlyNumeric(int I_KeyAscii)
        {
            int functionReturnValue = 0;
            // Accepts backspace, digits 48–57, space 32 and code 45, returning the same code so
            // the caller can assign it straight back; any other code, e.g. 46 for '.', yields 0.
            if (I_KeyAscii == 8 || (I_KeyAscii >= 48 && I_KeyAscii <= 57) || (I_KeyAscii == 32) || (I_KeyAscii == 45))
            {
                //(I_KeyAscii = 45) allows the '-'
                functionReturnValue = I_KeyAscii;
            }
            else
            {
                functionReturnValue = 0;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Allows Numeric(0-9), Space, - And BackSpace
        /// </summary>
        /// <param name="I_KeyChar"></param>
        /// <returns></returns>
        public static char OnlyNumeric(char I_KeyChar)
        {
            // A rejected key comes back as Chr(0), which is '\0'.
            return Microsoft.VisualBasic.Strings.Chr(OnlyNumeric(Microsoft.VisualBasic.Strings.Asc(I_KeyChar)));
        }

        /// <summary>
        /// Allows Alphabets(A-Z, a-z), Space And BackSpace
        /// </summary>
        /// <param name="I_KeyAscii"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int OnlyAlpha(int I_KeyAscii)
        {
            int functionReturnValue = 0;
            // Only ASCII letters pass, so an accented letter that IsAlphaNumeric accepts gives 0
            // here; space and backspace are also kept.
            if (I_KeyAscii == 8 || (I_KeyAscii >= 65 && I_KeyAscii <= 90) || (I_KeyAscii >= 97 && I_KeyAscii <= 122) || I_KeyAscii == 32)
            {
                functionReturnValue = I_KeyAscii;
            }
            else
            {
                functionReturnValue = 0;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Allows Alphabets(A-Z, a-z), Space And BackSpace
        /// </summary>
        /// <param name="I_KeyChar"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static char OnlyAlpha(char I_KeyChar)
        {
            // Same mapping as the char form of OnlyNumeric: a rejected key returns as '\0'.
            return Microsoft.VisualBasic.Strings.Chr(OnlyAlpha(Microsoft.VisualBasic.Strings.Asc(I_KeyChar)));
        }

        /// <summary>
        /// Function to validate E-Mail ID
        /// </summary>
        /// <param name="eMailId"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool IsValidEmail(string eMailId)
        {
            string strRegEx;
            // Requires a letter first and a letter or digit just before '@', so the local part has
            // at least two characters. After '@' it needs two or more characters, a dot, then a
            // suffix of two or more letters that may contain further dots. \w also admits
            // underscores and non-ASCII letters in the middle sections.
            strRegEx = "^[a-zA-Z][\\w\\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\\w\\.-]*[a-zA-Z0-9]\\.[a-zA-Z][a-zA-Z\\.]*[a-zA-Z]$";
            return System.Text.RegularExpressions.Regex.Match(eMailId, strRegEx).Success;
        }

        /// <summary>
        /// Returns whether a decimal already exist in the the entered value.
        /// Does not allow more than one decimal in a field.
        /// </summary>
        /// <param name="KeyASCII"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool IsDecimalExist(int KeyASCII, string Value)
        {
            bool functionReturnValue = false;
            // True only when the key is '.' (46), the trimmed field is not empty and the field
            // already contains a '.'. For example, key 46 with value "12.5" gives true, key 46
            // with "125" gives false, and any other key gives false.
            if (KeyASCII == 46 && Microsoft.VisualBasic.Strings.Len(Microsoft.VisualBasic.Strings.Trim(Value)) > 0 && Microsoft.VisualBasic.Strings.InStr(1, Value, ".", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
            {
                KeyASCII = 0;
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns whether a decimal already exist in the the entered value.
        /// Does not allow more than one decimal in a field.
        /// </summary>
        /// <param name="I_KeyChar"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool IsDecimalExist(char I_KeyChar, string Value)
        {
            return IsDecimalExist(Microsoft.VisualBasic.Strings.Asc(I_KeyChar), Value);
        }
        /// <summary>
        /// Returns whether minus sign exist at any other place than zero
        /// </summary>
        /// <param name="I_KeyAscii"></param>
        /// <param name="I_strValue"></param>
        /// <param name="I_intSelStart"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool IsMinusSignExist(ref int I_KeyAscii, string I_strValue, int I_intSelStart)
        {
            bool functionReturnValue = false;
            // A '-' (45) counts as misplaced when the field already holds a '-' or the caret is
            // not at position 0. For example, value "12" with caret 2 gives true, while an empty
            // value with caret 0 gives false.
            if (I_KeyAscii == 45 && (Microsoft.VisualBasic.Strings.InStr(1, I_strValue, "-", Microsoft.VisualBasic.CompareMethod.Binary) > 0 || I_intSelStart != 0))
            {
                functionReturnValue = true;
                // The key is cleared through ref, and the signed and amount validators below
                // depend on it: after a true result they see 0 instead of 45, and without this
                // OnlyNumeric would pass 45 through.
                I_KeyAscii = 0;
            }
            else
            {
                functionReturnValue = false;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns whether minus sign exist at any other place than zero
        /// </summary>
        /// <param name="I_KeyChar"></param>
        /// <param name="I_strValue"></param>
        /// <param name="I_intSelStart"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool IsMinusSignExist(ref char I_KeyChar, string I_strValue, int I_intSelStart)
        {
            int KeyAscii = Microsoft.VisualBasic.Strings.Asc(I_KeyChar);
            return IsMinusSignExist(ref KeyAscii, I_strValue, I_intSelStart);
        }

        /// <summary>
        /// Filters only numbers.
        /// </summary>
        /// <param name="i_KeyAscii"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int Number_Input_Validator(int i_KeyAscii)
        {
            // Space and '-' are refused here even though OnlyNumeric would accept them, leaving
            // digits and backspace as the only keys that pass; both refusals beep.
            if (i_KeyAscii == 32)
            {
                i_KeyAscii = 0;
                Microsoft.VisualBasic.Interaction.Beep();
            }
            else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii)), "-", false) == 0)
            {
                i_KeyAscii = 0;
                Microsoft.VisualBasic.Interaction.Beep();
            }
            else
            {
                // Every other key goes through OnlyNumeric, which keeps digits and backspace and
                // turns the rest into 0 silently, without a beep.
                i_KeyAscii = OnlyNumeric(i_KeyAscii);
            }

            return i_KeyAscii;
        }

        /// <summary>
        /// Filters only numbers.
        /// </summary>
        /// <param name="i_KeyChar"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static char Number_Input_Validator(char i_KeyChar)
        {
            return Microsoft.VisualBasic.Strings.Chr(Number_Input_Validator(Microsoft.VisualBasic.Strings.Asc(i_KeyChar)));
        }

        /// <summary>
        /// Filters only numbers including -ve sign.
        /// </summary>
        /// <param name="i_KeyAscii"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int Signed_Number_Input_Validator(int i_KeyAscii, string I_strValue, int I_intSelStart)
        {
            int functionReturnValue = 0;
            // Space is refused with a beep. For '-', IsMinusSignExist runs only because of the
            // short-circuit ||, and it decides the outcome: an allowed '-' (no '-' yet, caret at
            // 0) skips the filter and returns 45, while a refused one is zeroed by ref and then
            // gives 0.
            if (i_KeyAscii == 32)
            {
                i_KeyAscii = 0;
                Microsoft.VisualBasic.Interaction.Beep();
            }
            else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii)), "-", false) != 0 || IsMinusSignExist(ref i_KeyAscii, I_strValue, I_intSelStart))
            {
                // Reached by non-minus keys and by refused minus keys; a refused minus is already
                // 0 here, so OnlyNumeric cannot let 45 back through.
                i_KeyAscii = OnlyNumeric(i_KeyAscii);
            }
            functionReturnValue = i_KeyAscii;
            return functionReturnValue;
        }

        /// <summary>
        /// Filters only numbers including -ve sign.
        /// </summary>
        /// <param name="i_KeyChar"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static char Signed_Number_Input_Validator(char i_KeyChar, string I_strValue, int I_intSelStart)
        {
            return Microsoft.VisualBasic.Strings.Chr(Signed_Number_Input_Validator(Microsoft.VisualBasic.Strings.Asc(i_KeyChar), I_strValue, I_intSelStart));
        }

        /// <summary>
        /// Filters only numbers including Decimal point.
        /// </summary>
        /// <param name="i_KeyAscii"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int Amount_Input_Validator(int i_KeyAscii, string I_strValue, int I_intSelStart)
        {
            int functionReturnValue = 0;
            // Trace: '.' returns 46 early when the value has no '.', but with a '.' already
            // present it falls to the final branch, where OnlyNumeric turns 46 into 0. A '-' is
            // refused either way: when well placed the next branch zeroes it with a beep, and when
            // misplaced IsMinusSignExist zeroes it and OnlyNumeric keeps the 0.
            if (i_KeyAscii == 32)
            {
                //' space not allowed
                i_KeyAscii = 0;
                Microsoft.VisualBasic.Interaction.Beep();
            }
            else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii)), ".", false) == 0 && !IsDecimalExist(i_KeyAscii, I_strValue))
            {
                //'Decimal point allowed only once.
                functionReturnValue = i_KeyAscii;
                // Returns straight away because OnlyNumeric below would turn 46 into 0.
                return functionReturnValue;
            }
            else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii)), "-", false) == 0 && !IsMinusSignExist(ref i_KeyAscii, I_strValue, I_intSelStart))
            {
                //'"-" not allowed.
                i_KeyAscii = 0;
                Microsoft.VisualBasic.Interaction.Beep();
            }
            else
            {
                // Digits and backspace survive; letters, a second '.' and a '-' already zeroed by
                // IsMinusSignExist come back as 0, without a beep.
                i_KeyAscii = OnlyNumeric(i_KeyAscii);
            }
            // Also carries the 0 set in the space and minus branches.
            functionReturnValue = i_KeyAscii;
            return functionReturnValue;
        }

        /// <summary>
        /// Filters only numbers including Decimal point.
        /// </summary>
        /// <param name="i_KeyChar"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static char Amount_Input_Validator(char i_KeyChar, string I_strValue, int I_intSelStart)
        {
            return Microsoft.VisualBasic.Strings.Chr(Amount_Input_Validator(Microsoft.VisualBasic.Strings.Asc(i_KeyChar), I_strValue, I_intSelStart));
        }

        /// <summary>
        /// Filters only numbers including -ve sign and Decimal point.
        /// </summary>
        /// <param name="i_KeyAscii"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int Signed_Amount_Input_Validator(int i_KeyAscii, string I_strValue, int I_intSelStart)
        {
            int functionReturnValue = 0;
            // Differs from Amount_Input_Validator only in the minus branch. A '-' typed at caret 0
            // into a field with no '-' returns 45; for example "5" with caret 0 accepts '-', but
            // "5" with caret 1 refuses it because IsMinusSignExist zeroes the key and OnlyNumeric
            // keeps the 0.
            if (i_KeyAscii == 32)
            {
                //'space not allowed
                i_KeyAscii = 0;
                Microsoft.VisualBasic.Interaction.Beep();
            }
            else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii)), ".", false) == 0 && !IsDecimalExist(i_KeyAscii, I_strValue))
            {
                //'Decimal point allowed
                functionReturnValue = i_KeyAscii;
                // Returns early so the accepted '.' bypasses OnlyNumeric, which would turn 46 into
                // 0.
                return functionReturnValue;
            }
            else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii)), "-", false) == 0 && !IsMinusSignExist(ref i_KeyAscii, I_strValue, I_intSelStart))
            {
                //'Minus sign allowed
                functionReturnValue = i_KeyAscii;
                return functionReturnValue;
            }
            else
            {
                // Also reached for a second '.', which OnlyNumeric turns into 0.
                i_KeyAscii = OnlyNumeric(i_KeyAscii);
            }

            functionReturnValue = i_KeyAscii;
            return functionReturnValue;
        }

        /// <summary>
        /// Filters only numbers including -ve sign and Decimal point.
        /// </summary>
        /// <param name="i_KeyChar"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static char Signed_Amount_Input_Validator(char i_KeyChar, string I_strValue, int I_intSelStart)
        {
            return Microsoft.VisualBasic.Strings.Chr(Signed_Amount_Input_Validator(Microsoft.VisualBasic.Strings.Asc(i_KeyChar), I_strValue, I_intSelStart));
        }

        /// <summary>
        /// Select Tenor related Validations
        /// </summary>
        /// <param name="i_KeyAscii"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int Tenor_Input_Validator(int i_KeyAscii, string I_strValue, int I_intSelStart)
        {
            // Caret position decides the rule. At 0, only a digit or backspace can start the
            // value; after that, the unit letters M, Y, W and D are considered. A negative
            // position refuses every key but backspace and beeps in all cases.
            if (I_intSelStart == 0)
            {
                //Only Numbers allowed as first entry.
                i_KeyAscii = Number_Input_Validator(i_KeyAscii);
            }
            else if (I_intSelStart > 0)
            {
                //Subsequent entry
                string I_strLocalCopy = Microsoft.VisualBasic.Strings.Left(I_strValue, I_intSelStart);
                // Only the text left of the caret is inspected. For a key that is not a unit
                // letter in either case, backspace passes untouched, and any other key is refused
                // if the character just before the caret is a unit letter, so a digit cannot be
                // typed directly after the unit.
                if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "M", false) != 0 && Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "Y", false) != 0 && Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "W", false) != 0 && Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "D", false) != 0)
                {
                    //'Numbers except BackSpace.
                    if (i_KeyAscii != 8)
                    {
                        // Example: value "12M" with caret 3 and key '5' gives 0 with a beep, while
                        // value "12" with caret 2 and key '5' goes on to Number_Input_Validator
                        // and returns 53.
                        if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Right(I_strLocalCopy, 1)), "M", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Right(I_strLocalCopy, 1)), "Y", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Right(I_strLocalCopy, 1)), "W", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Right(I_strLocalCopy, 1)), "D", false) == 0)
                        {
                            i_KeyAscii = 0;
                            Microsoft.VisualBasic.Interaction.Beep();
                        }
                        else
                        {
                            // Keeps digits; space and '-' are refused with a beep and other keys
                            // silently.
                            i_KeyAscii = Number_Input_Validator(i_KeyAscii);
                        }
                    }
                }
                else if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "M", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "Y", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "W", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "D", false) == 0) & (Microsoft.VisualBasic.Strings.InStr(I_strLocalCopy, "M", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(I_strLocalCopy, "Y", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(I_strLocalCopy, "W", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(I_strLocalCopy, "D", Microsoft.VisualBasic.CompareMethod.Binary) > 0))
                {
                    // A unit letter is refused when the text left of the caret already has one.
                    // InStr with Binary compares case-sensitively, so only uppercase letters in
                    // the text count, as letters accepted below are uppercased. Example: "12M"
                    // with caret 3 and key 'y' gives 0.
                    i_KeyAscii = 0;
                    Microsoft.VisualBasic.Interaction.Beep();
                }
                else
                {
                    // An accepted unit letter is returned uppercased, e.g. 'm' (109) becomes 'M'
                    // (77), which keeps the stored value in the form the check above searches for.
                    i_KeyAscii = Microsoft.VisualBasic.Strings.Asc(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii)));
                }
            }
            else
            {
                //'Backspace
                if (i_KeyAscii != 8)
                    i_KeyAscii = 0;
                // Backspace keeps its code here but still beeps.
                Microsoft.VisualBasic.Interaction.Beep();
            }
            return i_KeyAscii;
        }

        /// <summary>
        /// Select Tenor related Validations
        /// </summary>
        /// <param name="i_KeyChar"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static char Tenor_Input_Validator(char i_KeyChar, string I_strValue, int I_intSelStart)
        {
            return Microsoft.VisualBasic.Strings.Chr(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Tenor_Input_Validator(Microsoft.VisualBasic.Strings.Asc(i_KeyChar), I_strValue, I_intSelStart)));
        }

        /// <summary>
        /// Select Amount related Validations.Takes K Lac thousand etc
        /// </summary>
        /// <param name="i_KeyAscii"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int Formatted_Amount_Input_Validator(int i_KeyAscii, string I_strValue, int I_intSelStart)
        {
            // Same caret rules as Tenor_Input_Validator, with unit letters K, T, L, M, B and P.
            if (I_intSelStart == 0)
            {
                //Only Numbers allowed as first entry.
                i_KeyAscii = Number_Input_Validator(i_KeyAscii);
            }
            else if (I_intSelStart > 0)
            {
                //Subsequent entry
                if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "K", false) != 0 && Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "T", false) != 0 && Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "L", false) != 0 && Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "M", false) != 0 && Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "B", false) != 0 && Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "P", false) != 0)
                {
                    //'Numbers except BackSpace.
                    if (i_KeyAscii != 8)
                    {
                        // Non-letter keys use Amount_Input_Validator, so a single '.' is allowed
                        // after the first character while space and '-' are refused. There is no
                        // check of the character before the caret, so digits may follow a unit
                        // letter.
                        i_KeyAscii = Amount_Input_Validator(i_KeyAscii, I_strValue, I_intSelStart);
                    }
                }
                else if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "K", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "T", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "L", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "M", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "B", false) == 0 | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii))), "P", false) == 0) & (Microsoft.VisualBasic.Strings.InStr(I_strValue, "K", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(I_strValue, "T", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(I_strValue, "L", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(I_strValue, "M", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(I_strValue, "B", Microsoft.VisualBasic.CompareMethod.Binary) > 0 | Microsoft.VisualBasic.Strings.InStr(I_strValue, "P", Microsoft.VisualBasic.CompareMethod.Binary) > 0))
                {
                    // Here the whole value, not only the text left of the caret, is searched
                    // case-sensitively for an existing uppercase unit, so a field holds one unit
                    // letter; e.g. "5K" with key 'l' gives 0 with a beep.
                    i_KeyAscii = 0;
                    Microsoft.VisualBasic.Interaction.Beep();
                }
                else
                {
                    // An accepted letter comes back uppercased, e.g. 'k' (107) becomes 'K' (75).
                    i_KeyAscii = Microsoft.VisualBasic.Strings.Asc(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Chr(i_KeyAscii)));
                }
            }
            else
            {
                //'Backspace
                if (i_KeyAscii != 8)
                    i_KeyAscii = 0;
                Microsoft.VisualBasic.Interaction.Beep();
            }
            return i_KeyAscii;
        }

        /// <summary>
        /// Select Amount related Validations.Takes K Lac thousand etc
        /// </summary>
        /// <param name="i_KeyChar"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static char Formatted_Amount_Input_Validator(char i_KeyChar, string I_strValue, int I_intSelStart)
        {
            return Microsoft.VisualBasic.Strings.Chr(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Formatted_Amount_Input_Validator(Microsoft.VisualBasic.Strings.Asc(i_KeyChar), I_strValue, I_intSelStart)));
        }

        /// <summary>
        /// Allows Phone And Fax Characters
        /// </summary>
        /// <param name="I_KeyChar"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static char AllowPhoneFax(char I_KeyChar)
        {
            char functionReturnValue = '\0';
            // Accepts backspace, digits, space, '(' 40, ')' 41 and '-' 45 and returns the
            // character itself; anything else, including '+', becomes '\0'.
            if (Microsoft.VisualBasic.Strings.Asc(I_KeyChar) == 8 || (Microsoft.VisualBasic.Strings.Asc(I_KeyChar) >= 48 && Microsoft.VisualBasic.Strings.Asc(I_KeyChar) <= 57) || (Microsoft.VisualBasic.Strings.Asc(I_KeyChar) == 32) || (Microsoft.VisualBasic.Strings.Asc(I_KeyChar) == 41) || (Microsoft.VisualBasic.Strings.Asc(I_KeyChar) == 40) || (Microsoft.VisualBasic.Strings.Asc(I_KeyChar) == 45))
            {
                functionReturnValue = I_KeyChar;
            }
            else
            {
                functionReturnValue = '\0';
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Allows Email ID Characters Numbers,Alphabets,_,@,. and BackSpace
        /// </summary>
        /// <param name="I_Keyascii"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int AllowEmailId(int I_Keyascii, string I_strValue)
        {
            int functionReturnValue = 0;
            //Allow Attherate  one time only
            if (I_Keyascii == 64 & Microsoft.VisualBasic.Strings.Len(Microsoft.VisualBasic.Strings.Trim(I_strValue)) > 0 & Microsoft.VisualBasic.Strings.InStr(1, I_strValue, "@", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
            {
                // Key 64 has met a non-blank value that already holds '@', so it is refused; a
                // first '@' falls through to the allowed list below. The non-short-circuit & means
                // Trim and InStr run for every key.
                functionReturnValue = 0;
            }
            else if (I_Keyascii >= 48 && I_Keyascii <= 57 || (I_Keyascii >= 65 && I_Keyascii <= 90) || (I_Keyascii >= 97 && I_Keyascii <= 122) || (I_Keyascii == 95 || I_Keyascii == 64 || I_Keyascii == 46) || (I_Keyascii == 8))
            {
                // Allowed codes are digits, ASCII letters, '_' 95, '@' 64, '.' 46 and backspace;
                // '-' and '+' are not among them, so they give 0.
                functionReturnValue = I_Keyascii;
            }
            else
            {
                functionReturnValue = 0;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Returns whether plus sign exist at any other place than zero
        /// </summary>
        /// <param name="I_KeyChar"></param>
        /// <param name="I_strValue"></param>
        /// <param name="I_intSelStart"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool IsPlusSignExist(ref char I_KeyChar, string I_strValue, int I_intSelStart)
        {
            bool functionReturnValue = false;
            // A '+' at any caret position other than 0 returns true; both sides of & are evaluated
            // on every call.
            if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(I_KeyChar), "+", false) == 0 & (Microsoft.VisualBasic.Strings.InStr(1, I_strValue, "-", Microsoft.VisualBasic.CompareMethod.Binary) > 0 || I_intSelStart != 0))
            {
                functionReturnValue = true;
                // Clears the caller's character to '\0' through ref when the sign is reported.
                I_KeyChar = '\0';
            }
            else
            {
                functionReturnValue = false;
            }
            return functionReturnValue;
        }

    } //End of Class


}
