/*
 * Exposes the alert, report and password operations as a service. Each method creates a new
 * DB_MDI_EmailAlerts, forwards its arguments and returns the provider's result unchanged. Any
 * exception is wrapped in a PelroRioServiceException tagged with the method name, so callers see a
 * single fault type. No state carries over between calls, because every call builds its own
 * provider.
 */
using System;
using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.MDI_EmailAlerts
{
    public class MDI_EmailAlerts : IMDI_EmailAlerts
    {
        /// <summary>
        /// recipients is a semicolon-separated To list; from and to are passed unchanged to the
        /// summary procedure.
        /// </summary>
        public bool SummaryReportMail(string from, string to, string recipients)
        {
            bool blnReturnvalue = false;
            try
            {
                DB_Provider.DB_MDI_EmailAlerts objDbReports = new DB_Provider.DB_MDI_EmailAlerts();
                blnReturnvalue = objDbReports.SummaryReportMail(from, to, recipients);
                return blnReturnvalue;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e, "SummaryReportMail()");
            }
            finally
            {
            }
        }
        /// <summary>
        /// false means the procedure reported nothing to send, not a failure; failures arrive as
        /// PelroRioServiceException.
        /// </summary>
        public bool DeadlockAlert()
        {
            bool blnReturnvalue = false;
            try
            {
                DB_Provider.DB_MDI_EmailAlerts objDbReports = new DB_Provider.DB_MDI_EmailAlerts();
                blnReturnvalue = objDbReports.DeadlockAlert();
                return blnReturnvalue;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e, "DeadlockAlert()");
            }
            finally
            {
            }
        }
        public bool BottleneckAlert()
        {
            bool blnReturnvalue = false;
            try
            {
                DB_Provider.DB_MDI_EmailAlerts objDbReports = new DB_Provider.DB_MDI_EmailAlerts();
                blnReturnvalue = objDbReports.BottleneckAlert();
                return blnReturnvalue;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e, "BottleneckAlert()");
            }
            finally
            {
            }
        }
        /// <summary>
        /// true only means the procedure ran; its output is not returned to the caller.
        /// </summary>
        public bool CPUUtilizationGranularity()
        {
            bool blnReturnvalue = false;
            try
            {
                DB_Provider.DB_MDI_EmailAlerts objDbReports = new DB_Provider.DB_MDI_EmailAlerts();
                blnReturnvalue = objDbReports.CPUUtilizationGranularity();
                return blnReturnvalue;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e, "CPUUtilizationGranularity()");
            }
            finally
            {
            }
        }
        /// <summary>
        /// The provider turns send failures into false itself, so only errors outside its send step
        /// reach the wrapping here.
        /// </summary>
        public bool MailWithoutCredential()
        {
            bool blnReturnvalue = false;
            try
            {
                DB_Provider.DB_MDI_EmailAlerts objDbReports = new DB_Provider.DB_MDI_EmailAlerts();
                blnReturnvalue = objDbReports.MailWithoutCredential();
                return blnReturnvalue;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e, "MailWithoutCredential()");
            }
            finally
            {
            }
        }
        /// <summary>
        /// The provider stores the encrypted password and returns null, so callers receive null on
        /// success.
        /// </summary>
        public string PasswordEncryption(string userName, string password)
        {
            string blnReturnvalue = "";
            try
            {
                DB_Provider.DB_MDI_EmailAlerts objDbReports = new DB_Provider.DB_MDI_EmailAlerts();
                blnReturnvalue = objDbReports.PasswordEncryption(userName, password);
                return blnReturnvalue;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e, "PasswordEncryption()");
            }
            finally
            {
            }
        }
        /// <summary>
        /// Returns the plain value decrypted with the same fixed key string that PasswordEncryption
        /// uses when storing it.
        /// </summary>
        public string PasswordDecryption(string encryptedPassword)
        {
            string blnReturnvalue = "";
            try
            {
                DB_Provider.DB_MDI_EmailAlerts objDbReports = new DB_Provider.DB_MDI_EmailAlerts();
                blnReturnvalue = objDbReports.PasswordDecryption(encryptedPassword);
                return blnReturnvalue;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e, "PasswordDecryption()");
            }
            finally
            {
            }
        }
    }
}
