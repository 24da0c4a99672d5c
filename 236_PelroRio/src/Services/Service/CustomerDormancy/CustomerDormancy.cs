/*
 * Serves a customer's transaction summary to service clients. It reads a DataTable from the
 * DBCustomerDormancy provider and maps the rows to CUSTOMER_TRANSACTION_SUMMARY_DETAILS, returning
 * null when there are no rows.
 */
using System;
using System.Data;
using PelroRio.DataContract.CustomerDormancy;
using PelroRio.Services.DB_Provider.DBCustomerDormancy;
using System.ServiceModel;
using System.Linq;
using PelroRio.SVCLib.Core;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.Service.CustomerDormancy
{
    public class CustomerDormancy : ICustomerDormancy
    {
        private DBCustomerDormancy ODBCustomerDormancy = new DBCustomerDormancy();
        #region ICustomerDormancy Members

        public CUSTOMER_TRANSACTION_SUMMARY_DETAILS[] Get_And_Show_Customer_Transaction_Summary(string strCustomerID)
        {
            System.Data.DataTable dt = null;

            try
            {
                dt = ODBCustomerDormancy.DB_Get_And_Show_Customer_Transaction_Summary(strCustomerID);
                if (dt != null)
                {
                    // A null table and an empty table both produce null.
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CUSTOMER_TRANSACTION_SUMMARY_DETAILS>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Errors become a FaultException carrying the innermost exception's message, so
                // the client receives a service fault instead of the original exception type.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion
    }
}
