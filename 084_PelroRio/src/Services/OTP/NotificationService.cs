/*
 * Looks up the primary email address and phone number for a login or an allocation code in the
 * common database, checks that the contact the requested method needs is present, and sends the
 * message by email. SendNotification drives the flow: it picks one of the two DB_Get_ lookups,
 * passes the results to PrimaryValidation, then reads the entity's PriorityForOTP setting to
 * decide whether to hand the message to PelroRio_eMail_Service. Both lookups create the oConn
 * accessor on first use, reuse it after that, and rebuild the shared SQL builder on each call, so
 * one instance carries connection state between calls. Most failures come back as false with a
 * reason in ErrMsg, and exceptions are rethrown to the caller.
 */
using System;
using System.Net.Mail;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Security.Cryptography;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.OTP
{
    public class NotificationService
    {

        #region Types and EnumsLog_Error

        /// <summary>
        /// Channel codes; the methods below take the channel as a string such as "MAIL" or "SMSOTP"
        /// rather than as these values.
        /// </summary>
        public enum NotificationMethod
        {
            NONE = 0,
            EMAIL = 1,
            SMS = 2,
            EMAILSMS = 3
        }

        public enum NotificationEvent
        {
            OTP = 0,
            Passwd = 1
        }
        #endregion

        #region Declarations

        /// <summary>
        /// Query text for the current lookup; each DB_Get_ method replaces it with a new builder
        /// before appending.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Created by the first lookup against the common database and kept for all later lookups
        /// on this instance.
        /// </summary>
        private IFINIQDBAccess oConn;

        #endregion
        #region "Methods"

        /// <summary>
        /// Returns true only when an email was handed to the mail service and it reported success;
        /// every other path returns false. checkAllocationYN must be exactly "Y" or "YES" to look
        /// up the officer by AllocationCode; anything else, including "y", looks up LoginID
        /// instead.
        /// </summary>
        public bool SendNotification(long EntityID, string LoginID, string AllocationCode, string NotificationMethod, string NotifySubject,
                                              string NotifyMessage,string checkAllocationYN, ref string ErrMsg)
        {

            string EString = "";
            string CString = "";
            string Notifymode = "";

            try
            {
                // Only the exact strings "" and "NONE" are rejected here; other spellings such as
                // "none" go on to the lookup.
                if ((NotificationMethod == "") || (NotificationMethod == "NONE"))
                {
                    ErrMsg = "Contact administrator. Invalid notification method";
                    return false;
                }

                //1.GET Mail Id and Phone Number
                if ((checkAllocationYN == "Y") || (checkAllocationYN == "YES"))
                {
                    if (!DB_Get_MailIDAndPhoneNumberFromAllocationCode(AllocationCode,EntityID,
                        ref EString, ref CString))
                    {
                        ErrMsg = "Error occured while getting primary email address for " + AllocationCode;
                        return false;
                    }
                }

                else
                {
                    if (!DB_Get_MailIDAndPhoneNumberFromUserLogin(LoginID,EntityID,
                                                           ref EString, ref CString))
                    {
                        ErrMsg = "Error occured while getting primary email address for " + LoginID;
                        return false;
                    }
                }

                //2.Primary mail and phone validation
                if(!PrimaryValidation(LoginID, NotificationMethod, EString, CString, ref ErrMsg))
                {
                    return false;
                }

                // Only the mail methods send anything; "SMS", "SMSOTP" and the combined methods
                // pass validation and then fall through to return false. The comparison trims and
                // upper-cases, so " mail " matches.
                if ((NotificationMethod.ToUpper().Trim() == "MAILOTP" ||
                    (NotificationMethod.ToUpper().Trim() == "MAIL")))
                {
                    PelroRio_eMail_Service objEmail = new PelroRio_eMail_Service();
                    // PriorityForOTP picks the channel per entity. Example: method "MAIL" with
                    // priority "SMS" sends by email only when the lookup found no phone number;
                    // with a phone number present it returns false and ErrMsg stays "SMS".
                    Notifymode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PriorityForOTP",EntityID);

                    if(Notifymode.Trim().ToUpper() == "EMAIL")
                    {
                        if (objEmail.SendeMail(ref ErrMsg, EntityID, EString, NotifySubject,
                                                  NotifyMessage, false))
                        {
                            return true;
                        }

                    }
                    else if(Notifymode.Trim().ToUpper() == "SMS")
                    {
                        // Set before the send so that, when a phone number exists and the email is
                        // skipped, the caller receives "SMS" as the message; a failed send may
                        // overwrite it.
                        ErrMsg = "SMS";
                        if (string.IsNullOrEmpty(CString) && objEmail.SendeMail(ref ErrMsg, EntityID, EString, NotifySubject,
                                                 NotifyMessage, false))
                        {
                            return true;
                        }
                    }
                    else if (string.IsNullOrEmpty(Notifymode))
                    {
                        if (objEmail.SendeMail(ref ErrMsg, EntityID, EString, NotifySubject,
                                                 NotifyMessage, false))
                        {
                            return true;
                        }
                    }
                }
                // Also reached when SendeMail returns false; ErrMsg then holds whatever the mail
                // service set, which is nothing when its setup check failed.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns true when the contact the method needs is present, and also for any method name
        /// it does not recognise. Method names are trimmed and compared without case, but the
        /// emptiness checks test for exactly "", which is what Convert.ToString gives for a
        /// database NULL in the lookups.
        /// </summary>
        public bool PrimaryValidation(string LoginID, string TwoFactorAuthentication, string PrimaryEmailAddress, string PrimaryPhoneNumber, ref string ErrMsg)
        {
            try
            {
                // Check SMS authentication
                if ((TwoFactorAuthentication.ToUpper().Trim() == "SMSOTP") || (TwoFactorAuthentication.ToUpper().Trim() == "SMS"))
                {
                    if ((PrimaryPhoneNumber == ""))
                    {
                        ErrMsg = "Primary phone number not set for " + LoginID;
                        return false;
                    }
                }
                // Check Email authentication
                else if ((TwoFactorAuthentication.ToUpper().Trim() == "MAILOTP") || (TwoFactorAuthentication.ToUpper().Trim() == "MAIL"))
                {
                    // Check Primary email have value
                    if ((PrimaryEmailAddress == ""))
                    {
                        ErrMsg = "Primary email address not set for " + LoginID;
                        return false;
                    }

                    if (Core_Validator.IsValidEmail(PrimaryEmailAddress) == false)
                    {
                        ErrMsg = "Set valid primary email address for " + LoginID;
                        return false;
                    }
                }
                // Check Email and SMS both authentication
                else if (TwoFactorAuthentication.ToUpper().Trim() == "SMSMAILOTP" || (TwoFactorAuthentication.ToUpper().Trim() == "SMSMAIL"))
                {
                    if ((PrimaryPhoneNumber == ""))
                    {
                        ErrMsg = "Primary phone number not set for " + LoginID;
                        return false;
                    }
                    if ((PrimaryEmailAddress == ""))
                    {
                        ErrMsg = "Primary email address not set for " + LoginID;
                        return false;
                    }

                    if (Core_Validator.IsValidEmail(PrimaryEmailAddress) == false)
                    {
                        ErrMsg = "Set valid primary email address for " + LoginID;
                        return false;
                    }
                }
 
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads the first matching Login row for this login and entity and returns its primary
        /// email and phone through the ref parameters; the secondary columns are fetched but not
        /// read here. Returns false, leaving the ref values as they were, when no row is found or
        /// the accessor returns null.
        /// </summary>
        public bool DB_Get_MailIDAndPhoneNumberFromUserLogin(string LoginID,long EntityID,
                                   ref string oMailID, ref string oMobileNumber)
        {
            try
            {
                // Open Data access for Application
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                SQL = new StringBuilder("");

                // Login and entity are bound as parameters; only the database name and the WNLC()
                // text are joined into the statement.
                IDbDataParameter[] oParams = new SqlParameter[2];
                oParams[0] = new SqlParameter("@I_LoginId", LoginID);
                oParams[1] = new SqlParameter("@EntityID", EntityID);
                SQL.AppendLine("SELECT Primary_Email_Address,Secondary_Email_Address,Primary_Phone_Number,Secondary_Phone_Number from " + PELRORIO_DBN.Instance().CommonDBName + "..Login " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE L_Id =@I_LoginId  And Login_Entity_Id=@EntityID");
                // Get Login details 
                DataTable tLogin = new DataTable("dtMail");
                tLogin = oConn.GetDataTable(SQL.ToString(), oParams);

                if (tLogin != null)
                {
                    if (tLogin.Rows.Count > 0)
                    {
                        // With several matches only the first row is used.
                        oMailID = Convert.ToString(tLogin.Rows[0]["Primary_Email_Address"]);
                        oMobileNumber = Convert.ToString(tLogin.Rows[0]["Primary_Phone_Number"]);

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern as the login lookup, but reads Email_Id and Phone_No from the
        /// Credit_Officer row whose Officer_Code equals AllocationCode within the entity.
        /// </summary>
        public bool DB_Get_MailIDAndPhoneNumberFromAllocationCode(string AllocationCode, long EntityID,
                                  ref string oMailID, ref string oMobileNumber)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL = new StringBuilder("");

                IDbDataParameter[] oParams = new SqlParameter[2];
                oParams[0] = new SqlParameter("@EntityID", EntityID);
                oParams[1] = new SqlParameter("@AllocationCode", AllocationCode);
               
                SQL.AppendLine("select Email_Id ,Phone_No from " + PELRORIO_DBN.Instance().CommonDBName + "..Credit_Officer " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE EntityID =@EntityID And  Officer_Code=@AllocationCode ");

                // Get Credit Officer details 
                DataTable tLogin = new DataTable("dtMail");
                tLogin = oConn.GetDataTable(SQL.ToString(), oParams);

                if (tLogin != null)
                {
                    if (tLogin.Rows.Count > 0)
                    {
                        oMailID = Convert.ToString(tLogin.Rows[0]["Email_Id"]);
                        oMobileNumber = Convert.ToString(tLogin.Rows[0]["Phone_No"]);

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
