/*
 * Reads and saves notification details and product names through DB_VerifyCodeNotification.
 * Returned DataTables are turned into contract arrays with ToList, and input arrays into a
 * DataTable with ToDataTable. A single oDB instance is created with the service object and reused
 * by every method. Both read methods return null for a null or empty table and rethrow failures as
 * FaultException with the innermost exception's message.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.DataContract.VerifyCode;
using PelroRio.Services.DB_Provider.DB_VerifyCode;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.VerifyCode
{
    public class VerifyCodeNotification : IVerifyCodeNotification
    {
        DB_VerifyCodeNotification oDB = new DB_VerifyCodeNotification();

        /// <summary>
        /// Implemented explicitly, so this method can be called only through an
        /// IVerifyCodeNotification reference, not through a VerifyCodeNotification variable.
        /// </summary>
        ProductName[] IVerifyCodeNotification.Read_Product_Name()
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_Read_Product_Name();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<ProductName>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes Event straight to the DB layer and, like Read_Product_Name, maps each returned
        /// row to a VerifyCodeNotificationDetails.
        /// </summary>
        VerifyCodeNotificationDetails[] IVerifyCodeNotification.Read_VerifyCodeNotification_Details(String Event)
        {
            DataTable dt = null;

            try
            {
                dt = oDB.DB_Read_VerifyCodeNotification_Details(Event);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<VerifyCodeNotificationDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Converts the whole array into one DataTable and returns the DB layer's boolean result.
        /// Exceptions are rethrown as they are, not turned into FaultException as in the read
        /// methods.
        /// </summary>
        public bool Save_VerifyCodeNotification_Details(VerifyCodeNotificationDetails[] objDetails)
        {
            try
            {
                DataTable dtInput = objDetails.ToDataTable<VerifyCodeNotificationDetails>();

                if (oDB.Save_VerifyCodeNotification_Details(dtInput))
                {
                    return true;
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
        /// Returns the DB layer's result for Verifyid unchanged; errors are rethrown as they are.
        /// </summary>
        public bool Delete_VerifyCodeNotificationDtls(String Verifyid)
        {
            try
            {
                if (oDB.Delete_VerifyCodeNotificationDtls(Verifyid))
                {
                    return true;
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
    }
}
