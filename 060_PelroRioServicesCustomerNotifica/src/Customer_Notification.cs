/*
 * Exposes the customer notification operations to service clients. Each call is handed to a
 * DB_Customer_Notification instance, and the tables it returns are turned into contract arrays.
 * Read calls pass their filters straight through. Insert and update pass the whole batch and
 * report the database layer's success flag. Failures are rethrown either as
 * PelroRioServiceException, which for writes is logged to disk, or as FaultException carrying only
 * the innermost exception's message.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Linq;

namespace PelroRio.Services.Customer_Notification
{
    public class Customer_Notification : ICustomer_Notification
    {
        DB_Customer_Notification oDB = new DB_Customer_Notification();
        /// <summary>
        /// An empty string for either filter means no restriction on that column, so passing two
        /// empty strings returns every row of the table.
        /// </summary>
        public DC_Customer_Notification[] GetCustomer_Notification_data(string Customer_Name, string Event_Name)
        {
            try
            {
                return oDB.DB_GetCustomernotification(Customer_Name, Event_Name).ToList<DC_Customer_Notification>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns the flag from the database layer, which reflects the outcome of the last row in
        /// the batch; an empty array yields false.
        /// </summary>
        public bool Get_InsertCustomerNotification(DC_Customer_Notification[] Dto)
        {
            try
            {
                bool rec = oDB.DB_InsertCustomerNotification (Dto);
                if (rec == true)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException (ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }

        public bool Get_UpdateCustomerNotification(DC_Customer_Notification[] Dto)
        {
            try
            {
                bool rec = oDB.DB_UpdateCustomerNotification(Dto);
                if (rec == true)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }
        public DC_Customer_Notification[] Get_Event_Name()
        {
            try
            {
                return oDB.DB_Get_Event().ToList<DC_Customer_Notification>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException walks InnerException down to the deepest cause, so the client
                // sees only that message, not the wrapper's text or stack.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public DC_Customer_Notification[] Get_Event_Name_Filter(string Event_Name)
        {
            try
            {
                return oDB.DB_Get_EventFilter(Event_Name).ToList<DC_Customer_Notification>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
