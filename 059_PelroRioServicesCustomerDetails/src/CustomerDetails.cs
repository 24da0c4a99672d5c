/*
 * Exposes customer lookups as a WCF service by delegating each operation to a new
 * DB_CustomerDetails and returning its result. Table results are converted to contract arrays
 * before they are sent back. Any failure reaches the client as a fault, never as a raw exception.
 * Three operations wrap the error in PelroRioServiceException. ReadAllProductAllEvent sends only
 * the innermost exception's message in a FaultException.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.ServiceModel;

namespace PelroRio.Services.Customer_Details
{
    /// <summary>
    /// Service.Customer_Details
    /// </summary>
    public class CustomerDetails : ICustomerDetails
    {
        /// <summary>
        /// Rows are mapped to the contract by column name; any database error is wrapped in a
        /// PelroRioServiceException for the client.
        /// </summary>
        public Get_NoteDealsDetails[] DB_Get_Transaction_Details(string Customer_Id)
        {
            // A new data-access object is created for each call because DB_CustomerDetails keeps
            // its SQL builder, connection and parameter list in instance fields that every method
            // overwrites. A shared instance would let concurrent requests clobber each other.
            DB_CustomerDetails oDB_CustomerDetails = new DB_CustomerDetails();
            try
            {
                return oDB_CustomerDetails.DB_Get_Transaction_Details(Customer_Id).ToList<Get_NoteDealsDetails>().ToArray();
            }
            catch (Exception exc)
            {
                // A null Customer_Id fails at Trim inside the data layer and surfaces here as a
                // wrapped exception, the same as a database error.
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                oDB_CustomerDetails = null;
            }
        }

        /// <summary>
        /// The scalar is returned as is, with no row-to-contract conversion.
        /// </summary>
        public string DB_Get_CustomerName(string CustomerId)
        {
            DB_CustomerDetails oDB_CustomerDetails = new DB_CustomerDetails();
            try
            {
                return oDB_CustomerDetails.DB_Get_CustomerName(CustomerId);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                oDB_CustomerDetails = null;
            }
        }

        /// <summary>
        /// Same pattern as DB_Get_Transaction_Details, but the SSI query's columns are mapped onto
        /// Get_SSIDefaultsDetails.
        /// </summary>
        public Get_SSIDefaultsDetails[] DB_Get_SSIDefault_Details(string CustomerId)
        {
            DB_CustomerDetails oDB_CustomerDetails = new DB_CustomerDetails();
            try
            {
                return oDB_CustomerDetails.DB_Get_SSIDefault_Details(CustomerId).ToList<Get_SSIDefaultsDetails>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
            finally
            {
                oDB_CustomerDetails = null;
            }
        }

        public ReadAllProductAllEventContracts[] ReadAllProductAllEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            DB_CustomerDetails oDB_customerDetails = new DB_CustomerDetails();
            try
            {
                return oDB_customerDetails.ReadAllProductAllEvent(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent).ToList<ReadAllProductAllEventContracts>().ToArray();
            }
            catch (Exception exc)
            {
                // Unlike the other operations, the client receives only the base exception's
                // message text, not a wrapped exception object.
                throw new FaultException(exc.GetBaseException().Message);
            }            
        }
    }
}
