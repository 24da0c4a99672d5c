/*
 * Checks a new password against a symbol policy that fixes the exact sequence of character
 * classes. Each policy character stands for one character of the given class, in that position.
 * The constructor hands the policy to a Symbol2RegexConverter in static mode. The public overloads
 * lead to a private check: the pattern must be non-empty, banned characters and spaces are
 * rejected, and then the whole password must match the anchored pattern. Results are reported
 * through a ChangeResponse, and exceptions become ExceptionOccurred.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.BO.LSSLIB.PWDMGMT;

namespace PelroRio.BO.LSSLIB
{
    internal class StaticPasswordValidator : IPelroRioPasswordValidator
    {
        /// <summary>
        /// Built in static mode, so the pattern joins exact counts such as "[A-Z]{1}[a-z]{2}".
        /// </summary>
        private Symbol2RegexConverter oSym2RegConv;
        private string sPasswordPolicy;

        internal StaticPasswordValidator(string PasswordPolicy)
        {
            sPasswordPolicy = string.Empty;
            try
            {
                sPasswordPolicy = PasswordPolicy;
                oSym2RegConv = new Symbol2RegexConverter(PasswordPolicy, false);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw;
            }
        }

        /// <summary>
        /// The bool result is discarded. On a pass, Status stays Unknown from construction and
        /// Message is empty. Exceptions, including one from a null request, set ExceptionOccurred.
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
        /// Fills the caller's response and returns the verdict. When an exception is caught, it
        /// returns false.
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
            bool bRetVal;

            bool bPWDPLSuccess = true;
            string sRegEx = string.Empty;
            try
            {
                // The pattern is true only when empty, which happens when the policy is empty,
                // null, or holds no recognised symbol.
                if (string.CompareOrdinal(this.oSym2RegConv.RegularExpressionBasedPasswordPolicy, "") <= 0)
                {
                    PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.InvalidPasswordPolicy;
                    PasswordChangeResponse.Message = String.Format("Invalid password policy [{0}]. Password policies must be combination of symbols like a,A,$,0.", sPasswordPolicy);
                    return false;
                }
                else
                {
                    if (!this.oSym2RegConv.IsValidPassword(Password, ref PasswordChangeResponse.Message))
                    {
                        PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
                        return false;
                    }
                }
                PasswordChangeResponse.Message = String.Empty;
                // Anchoring forces the whole password to follow the sequence, so length is fixed
                // by the policy and no separate length check is needed. For policy "Aa0" the test
                // is "^[A-Z]{1}[a-z]{1}[0-9]{1}$". "Bc7" passes, while "bC7" and "Bc7x" fail.
                bPWDPLSuccess &= Regex.IsMatch(Password, "^" + this.oSym2RegConv.RegularExpressionBasedPasswordPolicy + "$");
                if (!bPWDPLSuccess)
                {
                    PasswordChangeResponse.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
                    // The description lists one line per run, such as "1 capital letter(s)", in
                    // policy order.
                    PasswordChangeResponse.Message = "Violated the below given occurrence sequence - \r\n" + this.oSym2RegConv.PasswordPolicyDescription;
                }
                bRetVal = bPWDPLSuccess;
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
