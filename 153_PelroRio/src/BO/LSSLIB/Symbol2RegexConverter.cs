/*
 * Turns a symbol policy into regex fragments and a readable description. The symbols are a
 * (lowercase), A (uppercase), 0 (digit) and $ (any other character). The constructor picks dynamic
 * mode ("{n,}", at least n) or static mode ("{n}", exactly n) through a shared separator, then
 * builds the fragment list once. Building also concatenates the fragments into one pattern and
 * writes a line of explanation for each fragment. After that the validators only read these
 * results, and they reuse the helpers for banned-character checks, explanations and parsing a
 * fragment's class and count.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSSLIB
{
    internal class Symbol2RegexConverter
    {
        private const string C_EXPLAIN_DYNAMIC_POLICY = "{0} or more {1}";
        private const string C_EXPLAIN_STATIC_POLICY = "{0} {1}";
        /// <summary>
        /// Characters rejected outright. Other non-alphanumerics such as '!', '@' or '#' are not
        /// listed, so they can still meet the $ class.
        /// </summary>
        private const string C_SPECIALCHARS_NOTALLOWED = "[.,<>/?;:'\"\\[\\]{}\\|+_\\-=()]";
        private StringBuilder sRegExBuilder;
        private StringBuilder sRegExDescription;
        private List<string> oPasswordPolicies;
        private string sCurrentPasswordPolicyMessage;
        private string sExplanation;
        /// <summary>
        /// Set to "," in dynamic mode and "" in static mode. It shapes both the generated
        /// quantifiers and the patterns that parse them back.
        /// </summary>
        private string sSep;

        internal Symbol2RegexConverter(string PasswordPolicy, bool bDynamic)
        {
            sCurrentPasswordPolicyMessage = String.Empty;
            sExplanation = String.Empty;
            sSep = string.Empty;
            try
            {
                sRegExBuilder = new StringBuilder();
                sRegExDescription = new StringBuilder();
                if (bDynamic)
                {
                    sSep = ",";
                    sExplanation = C_EXPLAIN_DYNAMIC_POLICY;
                }
                else
                {
                    sSep = "";
                    sExplanation = C_EXPLAIN_STATIC_POLICY;
                }
                oPasswordPolicies = PrepareRegEx(PasswordPolicy, bDynamic, ref sCurrentPasswordPolicyMessage);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw;
            }
        }

        internal List<string> PasswordPolicies
        {
            get
            {
                return oPasswordPolicies;
            }
        }
        /// <summary>
        /// The concatenation of all fragments. It is empty when the policy had no recognised
        /// symbol.
        /// </summary>
        internal string RegularExpressionBasedPasswordPolicy
        {
            get
            {
                return sRegExBuilder.ToString();
            }
        }
        internal string PasswordPolicyDescription
        {
            get
            {
                return sRegExDescription.ToString();
            }
        }

        /// <summary>
        /// Takes the single digit from the quantifier, maps the bracketed class to a phrase, and
        /// formats it with the mode's template. For example, dynamic "[a-z]{2,}" gives "2 or more
        /// small letter(s)", and static "[0-9]{3}" gives "3 number(s) ", keeping the phrase's
        /// trailing space.
        /// </summary>
        internal string ExplanationOfPolicy(string sPolicy)
        {
            string oReturnValue = default(string);
            string sPassType = string.Empty;

            try
            {
                int iMin = Conversions.ToInteger(Regex.Match(Regex.Match(sPolicy, @"\{\d" + sSep + @"\}").Value, @"\d").Value);
                sPassType = Regex.Match(sPolicy, @"\[.+\]").Value;
                if (string.CompareOrdinal(sPassType, "[a-z]") == 0)
                {
                    sPassType = "small letter(s)";
                }
                else if (string.CompareOrdinal(sPassType, "[A-Z]") == 0)
                {
                    sPassType = "capital letter(s)";
                }
                else if (string.CompareOrdinal(sPassType, "[0-9]") == 0)
                {
                    sPassType = "number(s) ";
                }
                else if (string.CompareOrdinal(sPassType, "[^a-zA-Z0-9]") == 0)
                {
                    sPassType = "special character(s)";
                }
                oReturnValue = string.Format(sExplanation, iMin, sPassType);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception _ex = ex;
                throw;
            }
            return oReturnValue;
        }

        /// <summary>
        /// Matches only the comma quantifier "{n,}", so it suits dynamic fragments. It returns the
        /// bracketed class, for example "[A-Z]", for per-character counting.
        /// </summary>
        internal void SplitClassNOccurance(string PPolicy, ref string PPClass, ref int PPOcc)
        {
            try
            {
                PPOcc = Conversions.ToInteger(Regex.Match(Regex.Match(PPolicy, @"\{\d,\}").Value, @"\d").Value);
                PPClass = Regex.Match(PPolicy, @"\[.+\]").Value;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw;
            }
        }

        /// <summary>
        /// Only the literal space character counts as white space here. A null password makes
        /// Regex.IsMatch throw, and the exception is rethrown to the validator.
        /// </summary>
        internal bool IsValidPassword(string Password, ref string sMsg)
        {
            bool bReturn = false;
            try
            {
                if (Regex.IsMatch(Password, @"[ ]"))
                {
                    sMsg = "White space not allowed in password!";
                    return false;
                }
                if (Regex.IsMatch(Password, C_SPECIALCHARS_NOTALLOWED))
                {
                    sMsg = "None of the characters in [.,<>/?;:'\"\\[\\]{}\\|+_\\-=()] is allowed in password!";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw;
            }
            bReturn = true;
            return bReturn;
        }

        /// <summary>
        /// Keeps the pattern and the description in step: each fragment adds its regex text and one
        /// explanation line ending in CRLF.
        /// </summary>
        private void AppendLines(string sLine)
        {
            string sYetAnotherLine = default(string);
            try
            {
                sRegExBuilder.Append(sLine);
                sYetAnotherLine = ExplanationOfPolicy(sLine);
                sRegExDescription.Append(sYetAnotherLine);
                sRegExDescription.Append("\r\n");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw;
            }
        }

        /// <summary>
        /// Returns the fragment list and fills both builders through AppendLines. The
        /// CurrentPasswordPolicyMsg parameter is not written here.
        /// </summary>
        private List<string> PrepareRegEx(string PasswordPolicy, bool bDynamic, ref string CurrentPasswordPolicyMsg)
        {
            List<string> reC;
            string sReg = string.Empty;
            string sRegTemp = string.Empty;
            string sFilter = string.Empty;
            int iCount = 0;
            try
            {
                // CompareOrdinal returns zero or less for an empty or null policy. The list is
                // then null and both builders stay empty.
                if (string.CompareOrdinal(PasswordPolicy, "") <= 0)
                {
                    reC = null;
                }
                else
                {
                    List<string> aReg = new List<string>();
                    char[] aChars = PasswordPolicy.ToCharArray();
                    for (int i = 0, loopTo = aChars.Length - 1; i <= loopTo; i++)
                    {
                        switch (aChars[i])
                        {
                            case 'a':
                                {
                                    sReg = @"[a-z]{1" + sSep + "}";
                                    break;
                                }

                            case 'A':
                                {
                                    sReg = @"[A-Z]{1" + sSep + "}";
                                    break;
                                }

                            case '0':
                                {
                                    sReg = @"[0-9]{1" + sSep + "}";
                                    break;
                                }

                            case '$':
                                {
                                    sReg = @"[^a-zA-Z0-9]{1" + sSep + @"}";
                                    break;
                                }

                            default:
                                {
                                    // This continue goes to the next character of the for loop, so
                                    // unknown characters are skipped. They leave sRegTemp as it
                                    // was, so a run such as "a-a" still merges.
                                    continue;
                                }
                        }

                        // A run of the same symbol folds into one fragment by raising the count in
                        // the last entry. For static "aaa": the first 'a' adds "[a-z]{1}". The
                        // second finds 1 in the last entry and writes "[a-z]{2}". The third finds
                        // 2 and writes "[a-z]{3}". sRegTemp stays the base "{1}" form, so the
                        // comparison keeps matching during the run.
                        if (string.CompareOrdinal(sRegTemp, sReg) == 0)
                        {
                            if (int.TryParse(Regex.Match(Regex.Match(aReg[aReg.Count - 1], @"\{\d" + sSep + @"\}").Value, @"\d").Value, out iCount))
                            {
                                iCount += 1;
                                sReg = Regex.Replace(sReg, @"\{\d" + sSep + @"\}", "{" + Conversions.ToString(iCount) + sSep + "}");
                            }
                            aReg[aReg.Count - 1] = sReg;
                        }
                        else
                        {
                            aReg.Add(sReg);
                            sRegTemp = sReg;
                        }
                    }
                    Array.ForEach(aReg.ToArray(), AppendLines);
                    reC = aReg;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw;
            }
            return reC;
        }
    }
    internal class PELRORIO_LSS_AuditTrail
    {
        public PELRORIO_LSS_AuditTrail()
        {
        }
        /// <summary>
        /// The local starts as null each time, so every call creates a new LSS_AuditTrail_SELF and
        /// returns it as ILSSAuditTrail.
        /// </summary>
        internal static ILSSAuditTrail Instance()
        {
            ILSSAuditTrail m_oInstance = null;
            if (m_oInstance == null)
            {
                m_oInstance = new LSS_AuditTrail_SELF();
            }
            return m_oInstance;
        }
    }
}
