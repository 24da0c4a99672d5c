/*
 * Creates a four-digit one-time password, stores it as a row in the OneTimePasswords table of the
 * common database, and then asks NotificationService to deliver it. OTPReq carries the caller's
 * identifiers, delivery method and validity period into Authentication.DB_GetLimitOTP. That method
 * returns an OTPResp holding the password, the notification's message text and a success flag.
 * GenerateOTPNumber draws the password from a cryptographic generator, and it is zero-padded to
 * four characters. The insert must report success before any notification is attempted, and the
 * SQL and oConn fields only hold values while a call is running.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Web;



namespace PelroRio.Services.OTP
{
    #region LIMIT OTP

    /// <summary>
    /// DataContract for One Time Password Request.
    /// </summary>
    [DataContract]
    public class OTPReq
    {
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public long EntityID { get; set; }
        [DataMember]
        public string LoginID { get; set; }
        [DataMember]
        public string CustomerID { get; set; }
        [DataMember]
        public string AllocationCode { get; set; }
        [DataMember]
        public string IPAddress { get; set; }
        /// <summary>
        /// Forwarded unchanged to NotificationService.SendNotification, together with
        /// checkAllocationcodeYN, EntityID, LoginID and AllocationCode.
        /// </summary>
        [DataMember]
        public string OTPMethod { get; set; }
        [DataMember]
        public string OTPValidityPeriod { get; set; }
        [DataMember]
        public string OTPRemark { get; set; }
        [DataMember]
        public string checkAllocationcodeYN { get; set; }

    }

    /// <summary>
    /// DataContract for One Time Password Response.
    /// </summary>
    [DataContract]
    public class OTPResp
    {
        /// <summary>
        /// Copied from the message NotificationService fills in, on both success and failure; stays
        /// null when the insert reports failure and no notification is sent.
        /// </summary>
        [DataMember]
        public string ErrMsg { get; set; }
        /// <summary>
        /// Set before the insert runs, so the response carries the password even when the insert
        /// fails.
        /// </summary>
        [DataMember]
        public string OneTimePassword { get; set; }
        [DataMember]
        public string OTPID { get; set; }
        /// <summary>
        /// True only when the insert succeeded and SendNotification returned true; otherwise it
        /// keeps its default of false.
        /// </summary>
        [DataMember]
        public bool Success { get; set; }

    }

    [DataContract]
    internal class EmailSettings
    {
        [DataMember]
        internal string SMTP_Mail_Server { get; set; }
        [DataMember]
        internal string SMTP_Mail_User { get; set; }
        [DataMember]
        internal string SMTP_Mail_Password { get; set; }
        [DataMember]
        internal string SMTP_Mail_Port { get; set; }
        [DataMember]
        internal bool SMTP_Enable_SSL { get; set; }
        [DataMember]
        internal bool EmailSettingStatus { get; set; }
        [DataMember]
        internal string EmailErrorMessage { get; set; }
    }

    internal class Authentication
    {
        /// <summary>
        /// Per-call working state: DB_GetLimitOTP builds SQL and opens oConn if it is null, and the
        /// finally blocks set both back to null.
        /// </summary>
        StringBuilder SQL;
        IFINIQDBAccess oConn;

        /// <summary>
        /// Gets the string val.
        /// </summary>
        /// <param name="Val">The val.</param>
        /// <returns>System.String.</returns>
        string GetStringVal(object Val)
        {
            try
            {
                // Maps null and DBNull.Value to an empty string and anything else to its ToString
                // text.
                return (Val != null && Val != DBNull.Value) ? Val.ToString() : string.Empty;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns a number from 0 to 9999 drawn from a cryptographic source.
        /// </summary>
        int GenerateOTPNumber()
        {
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                uint value;
                // Rejection sampling: uint.MaxValue % 10000 is 7295, so any draw at or above
                // 4294960000 is repeated; the accepted range 0..4294959999 holds exactly 429496
                // copies of each remainder 0..9999, so every four-digit result is equally likely.
                do
                {
                    rng.GetBytes(buffer);
                    value = BitConverter.ToUInt32(buffer, 0);
                } while (value >= uint.MaxValue - (uint.MaxValue % 10000));
                // Example: a draw of 123456789 returns 6789; a draw of 42 returns 42, which the
                // caller pads to "0042".
                return (int)(value % 10000);
            }
        }

        #region ***** LIMIT OTP *****


        internal OTPResp DB_GetLimitOTP(OTPReq OTPRequestIN)
        {
            int ivalue = 0;

            try
            {
                #region
                SQL = new StringBuilder();
                OTPResp objOTPRes = new OTPResp();

                // Reuses an accessor already held in oConn; otherwise opens one on the common
                // database through the factory.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Genrating an OTP
                string strOneTimePassword = GenerateOTPNumber().ToString().PadLeft(4, Convert.ToChar("0"));

                objOTPRes.OneTimePassword = strOneTimePassword;

                // CreatedAt receives only the date, formatted as dd-MMM-yyyy, while ValidTill
                // receives the full local date and time from Convert.ToString, so the two columns
                // carry different precision.
                IDbDataParameter[] objSqlParamArray =
                {
                        new System.Data.SqlClient.SqlParameter("@I_LoginId", OTPRequestIN.LoginID),
                        new System.Data.SqlClient.SqlParameter("@I_CustId", OTPRequestIN.CustomerID),
                        new System.Data.SqlClient.SqlParameter("@OneTimePassword",objOTPRes.OneTimePassword),
                        new System.Data.SqlClient.SqlParameter("@OTPGeneratedAt", System.DateTime.Now.ToString("dd-MMM-yyyy")),
                        new System.Data.SqlClient.SqlParameter("@IPAddress",OTPRequestIN.IPAddress),
                        new System.Data.SqlClient.SqlParameter("@Remark",OTPRequestIN.OTPRemark),
                        new System.Data.SqlClient.SqlParameter("@Allocationcode",OTPRequestIN.AllocationCode),
                        new System.Data.SqlClient.SqlParameter("@EntityID",OTPRequestIN.EntityID),
                        new System.Data.SqlClient.SqlParameter("@ValidTill", Convert.ToString(DateTime.Now.AddSeconds(Convert.ToDouble(OTPRequestIN.OTPValidityPeriod))))
                    };


                // The login ID parameter fills both IntendedUserLogin and CreatedBy in the column
                // list below.
                SQL.Append("Insert into  ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append(@"..OneTimePasswords ")
                    .AppendLine(DB_Com_Methods.WRLC());

                SQL.AppendLine(@"(IntendedUserLogin,PasswordValue,CreatedAt,ValidTill,IPAddress,CustId,EntityID,Allocationcode,Remark,CreatedBy)");

                SQL.AppendLine(@"VALUES");

                SQL.AppendLine(@"(@I_LoginId,@OneTimePassword,@OTPGeneratedAt,@ValidTill,@IPAddress,@I_CustId,@EntityID,@Allocationcode,@Remark,@I_LoginId)");

                // The notification is sent only after ExecuteSQL reports success, so a delivered
                // password always has a stored row; if the insert returns false, the response
                // comes back with Success false and no message.
                if (oConn.ExecuteSQL(SQL.ToString(), objSqlParamArray, ref ivalue))
                {
                    #region Send Email Functionality And enity setting page Configuation comming from commondb...NotificationValues table

                    string emailSubject = "Your LIMIT one time password";
                    string emailBody = "As requested by you, your LIMIT one time password is " + (objOTPRes.OneTimePassword) + "." + System.Environment.NewLine + "If you did not request this password, please ignore the mail.";

                    NotificationService ns = new NotificationService();
                    string errMsg = "";
                    // The same errMsg, filled by reference, is copied into ErrMsg on both
                    // branches, so callers see the notification's own text whether delivery
                    // succeeded or not.
                    if (ns.SendNotification(OTPRequestIN.EntityID, OTPRequestIN.LoginID, OTPRequestIN.AllocationCode,
                        OTPRequestIN.OTPMethod, emailSubject, emailBody, OTPRequestIN.checkAllocationcodeYN, ref errMsg))
                    {
                        objOTPRes.ErrMsg = errMsg;
                        objOTPRes.Success = true;
                    }
                    else
                    {
                        objOTPRes.ErrMsg = errMsg;
                        objOTPRes.Success = false;
                    }

                    #endregion
                }

                return objOTPRes;

                #endregion
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace; the finally block still clears oConn and
                // SQL.
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        #endregion





    }

    #endregion
}
