/*
 * Base class for password-change input checks. IsValidInput runs a fixed sequence of checks on a
 * CPParams object and stops at the first failure, putting the same text in ProcessResultMessage
 * and the error log. Subclasses supply only the final old-password check through
 * ValidateOldPassword. The logger is created in the protected constructor from the TRACEPATH
 * setting, so every subclass instance logs to that path.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DrariRa.My;

namespace DrariRa
{

    /// <summary>
    /// Provide common validations for Application password management functaionality
    /// </summary>
    public abstract class DBUSERPWD_Validator
    {
        private AppLogger oAppLogger;

        protected DBUSERPWD_Validator()
        {
            oAppLogger = new AppLogger(MySettingsProperty.Settings.TRACEPATH);            
        }

        /// <summary>
        /// Returns true only when every applicable check passes; the old-password checks run only
        /// when ValidateOldPassword is set on the input.
        /// </summary>
        public bool IsValidInput(CPParams CPParamObject, ref string ProcessResultMessage)
        {            
            Logger().WriteDebug("DBUSERPWD_Validator: IsValidInput(): Begin i/p validation");
            
            //validate on the null/empty-ness of an object
            try
            {                             
                if(Information.IsNothing(CPParamObject))
                {
                    ProcessResultMessage = "Input param object not set!";
                    Logger().WriteError("Input param object not set!");
                    return false;
                }

                //validate if the database user name is a non empty string
                if(Operators.CompareString(CPParamObject.DatabaseUserName, "", false) <= 0)
                {
                    // CompareString treats null as empty and any non-empty string sorts above "",
                    // so "<= 0" catches exactly null or empty names; whitespace-only names pass
                    // because nothing is trimmed here.
                    ProcessResultMessage = "Database user name should be a non empty string!";
                    Logger().WriteError("Database user name should be a non empty string!");
                    return false;
                }

                //validate if the new password is a non empty string
                if(Operators.CompareString(CPParamObject.NewPassword, "", false) <= 0)
                {
                    ProcessResultMessage = "Database user password should be a non empty string!";
                    Logger().WriteError("Database user password should be a non empty string!");
                    return false;
                }

                //validate if the passwords match
                if(string.Compare(CPParamObject.NewPassword, CPParamObject.ConfirmedPassword, false) != 0)
                {
                    // string.Compare with ignoreCase false makes the match case-sensitive, so
                    // "Abc" and "abc" count as different.
                    ProcessResultMessage = "New password and confirm password does not match!. Please re-enter the passwords";
                    Logger().WriteError("New password and confirm password does not match!. Please re-enter the passwords");
                    return false;
                }

                if(CPParamObject.ValidateOldPassword)
                {
                    //check if the old password is not empty
                    if(Operators.CompareString(Strings.Trim(CPParamObject.OldPassword), "", false) <= 0)
                    {
                        // Unlike the earlier checks, this one trims first, so an old password of
                        // only spaces is rejected.
                        ProcessResultMessage = "Old password should not be empty. Please enter old password.";
                        Logger().WriteError("Old password should not be empty. Please enter old password.");
                        return false;
                    }

                    //check if the New Password and Old Password are same
                    if(string.Compare(CPParamObject.NewPassword, CPParamObject.OldPassword, false) == 0)
                    {
                        // Uses the same case-sensitive comparison as the confirmation check.
                        ProcessResultMessage = "New and old passwords should not be same!. Enter different new password!";
                        Logger().WriteError("New and old passwords should not be same!. Enter different new password!");
                        return false;
                    }

                    //validates the old password
                    if(!ValidateOldPassword(CPParamObject.OldPassword))
                    {
                        // The subclass hook runs last, after the cheaper local checks have passed.
                        ProcessResultMessage = "Invalid old password!";
                        Logger().WriteError("Invalid old password!");
                        return false;
                    }
                }

                return true;
            }
            catch(Exception ex)
            {
                // Any exception, including one from the subclass hook, is logged and returned in
                // full as the message, and the input is treated as invalid.
                Logger().WriteError(ex.ToString());
                ProcessResultMessage = ex.ToString();
                return false;                
            }
        }

        private AppLogger Logger()
        {
            return oAppLogger;
        }

        /// <summary>
        /// Implementations return true when the old password is acceptable; DBUser_Validator_WNSU
        /// accepts any value.
        /// </summary>
        protected abstract bool ValidateOldPassword(string OldPassword);
    }
}
