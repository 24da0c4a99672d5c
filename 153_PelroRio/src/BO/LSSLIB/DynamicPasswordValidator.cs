/*
 * Checks a new password against a symbol policy in which each character sets a minimum count of
 * one character class, in any order. The constructor hands the policy to a Symbol2RegexConverter
 * in dynamic mode. Every public entry point leads to the private string overload. That overload
 * runs four checks in order, and the first failure ends the run: the policy must yield a pattern,
 * banned characters and spaces are rejected, the length must fall in range, and each class needs
 * enough occurrences. Outcomes go back through the Status and Message of a ChangeResponse, and
 * exceptions become the ExceptionOccurred status.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.BO.LSSLIB.PWDMGMT;

namespace PelroRio.BO.LSSLIB
{
    internal class DynamicPasswordValidator : IPelroRioPasswordValidator
    {
        /// <summary>
        /// Built in dynamic mode, so each entry in PasswordPolicies has the form "[class]{n,}",
        /// which SplitClassNOccurance expects.
        /// </summary>
        private Symbol2RegexConverter oSym2RegConv;
        /// <summary>
        /// The raw policy text. Its length, counting any characters the converter ignores, is used
        /// as the minimum password length, and the text is quoted in the invalid-policy message.
        /// </summary>
        private string sPasswordPolicy;

        internal DynamicPasswordValidator(string PasswordPolicy)
        {
            oSym2RegConv = null;
            sPasswordPolicy = string.Empty;
            try
            {
                sPasswordPolicy = PasswordPolicy;
                // A converter failure is recorded through ProjectData and rethrown, so the caller
                // never receives a validator without a converter.
                oSym2RegConv = new Symbol2RegexConverter(PasswordPolicy, true);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw;
            }
        }

        /// <summary>
        /// Returns a new response and discards the bool result. On a pass, Status keeps the Unknown
        /// value given here and Message is empty, so callers must treat failure statuses as the
        /// signal. If the request is null, the exception is caught and the response reports
        /// ExceptionOccurred.
        /// </summary>
        internal PelroRio.BO.LSSLIB.PWDMGMT.ChangeResponse IsValidPassword(PelroRio.BO.LSSLIB.PWDMGMT.ChangeRequest PasswordChangeRequest)
        {
            PelroRio.BO.LSSLIB.PWDMGMT.ChangeResponse PasswordChangeResponse = null;

            try
            {
                PasswordChangeResponse = new PelroRio.BO.LSSLIB.PWDMGMT.ChangeResponse(PelroRioPasswordChangeStatus.Unknown, "");
                IsValidPassword(PasswordChangeRequest.NewPassword, ref PasswordChangeResponse);

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oException = ex;
                if (!Information.IsNothing(PasswordChangeResponse))
                {
                    PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
                    PasswordChangeResponse.Message = oException.GetBaseException().Message;
                }
                ProjectData.ClearProjectError();
            }
            return PasswordChangeResponse;
        }

        PelroRio.BO.LSSLIB.PWDMGMT.ChangeResponse IPelroRioPasswordValidator.IsValidPassword(PelroRio.BO.LSSLIB.PWDMGMT.ChangeRequest PasswordChangeRequest)
        {
            return this.IsValidPassword(PasswordChangeRequest);
        }

        /// <summary>
        /// Fills a response the caller supplies. Any exception, such as one from a null request,
        /// sets ExceptionOccurred with the base exception's message when the response exists, and
        /// the method returns false.
        /// </summary>
        public bool IsValidPassword(PelroRio.BO.LSSLIB.PWDMGMT.ChangeRequest PasswordChangeRequest, ref PelroRio.BO.LSSLIB.PWDMGMT.ChangeResponse PasswordChangeResponse)
        {
            bool bRetVal;
            try
            {
                bRetVal = IsValidPassword(PasswordChangeRequest.NewPassword, ref PasswordChangeResponse);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oException = ex;
                if (!Information.IsNothing(PasswordChangeResponse))
                {
                    PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
                    PasswordChangeResponse.Message = oException.GetBaseException().Message;
                }
                bRetVal = default(bool);
                ProjectData.ClearProjectError();
            }
            return bRetVal;
        }

        private bool IsValidPassword(string Password, ref PelroRio.BO.LSSLIB.PWDMGMT.ChangeResponse PasswordChangeResponse)
        {
            int iCount = default(int);
            bool bRetVal;
            string sPolicy = string.Empty;

            try
            {
                // The pattern comes from a StringBuilder and is never null, so this is true only
                // when it is empty. That happens when the policy is empty or null, or holds none
                // of the symbols a, A, 0 or $.
                if (string.CompareOrdinal(oSym2RegConv.RegularExpressionBasedPasswordPolicy, "") <= 0)
                {
                    PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.InvalidPasswordPolicy;
                    PasswordChangeResponse.Message = String.Format("Invalid password policy [{0}].  Password policies must be combination of symbols like a,A,$,0.", sPasswordPolicy);
                    return false;
                }
                else if (!oSym2RegConv.IsValidPassword(Password, ref PasswordChangeResponse.Message))
                {
                    PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
                    return false;
                }
                else
                {
                    bool bPWDPLSuccess;
                    // The upper length bound comes from LSS_PARAM configuration, not from the
                    // policy. A value that cannot convert to an integer throws, and the catch
                    // below reports it.
                    int MaximumPasswordLength = Conversions.ToInteger(LSS_PARAM.Instance().MaximumPasswordLength());
                    if (this.sPasswordPolicy.Length > MaximumPasswordLength)
                    {
                        PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.InvalidPasswordPolicy;
                        PasswordChangeResponse.Message = "Maximum password length must be greater than minimum password length.\r\nPlease check Config/INI settings.";
                        return false;
                    }
                    // For example, policy "aA0" with a configured maximum of 12 accepts lengths 3
                    // to 12. "ab" fails here before any class is counted.
                    if (Password.Length < this.sPasswordPolicy.Length || Password.Length > MaximumPasswordLength)
                    {
                        PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
                        PasswordChangeResponse.Message = "Password should be minimum of " + Conversions.ToString(this.sPasswordPolicy.Length) + " character length and maximum of " + Conversions.ToString(MaximumPasswordLength) + " character.";
                        return false;
                    }
                    bPWDPLSuccess = true;
                    PasswordChangeResponse.Message = "";
                    // Each entry is checked on its own by counting single-character matches of its
                    // class anywhere in the password. For policy "aA0", the password "ab1" has 2
                    // lowercase letters, which is at least 1, but 0 capitals, which is below 1.
                    // The loop stops with "Policy [1 or more capital letter(s)] is violated!".
                    // Repeated symbols that are not next to each other, as in "aAa", give two
                    // separate "[a-z]{1,}" entries, and each needs only one lowercase letter.
                    foreach (string sX in oSym2RegConv.PasswordPolicies)
                    {
                        oSym2RegConv.SplitClassNOccurance(sX, ref sPolicy, ref iCount);
                        bPWDPLSuccess &= (Regex.Matches(Password, sPolicy).Count >= iCount);
                        if (!bPWDPLSuccess)
                        {
                            PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
                            PasswordChangeResponse.Message = "Policy [" + this.oSym2RegConv.ExplanationOfPolicy(sX) + "] is violated!";
                            break;
                        }
                    }
                    bRetVal = bPWDPLSuccess;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oException = ex;
                if (!Information.IsNothing(PasswordChangeResponse))
                {
                    PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
                    PasswordChangeResponse.Message = oException.GetBaseException().Message;
                }
                bRetVal = default(bool);
                ProjectData.ClearProjectError();
            }
            return bRetVal;
        }
    }
}
