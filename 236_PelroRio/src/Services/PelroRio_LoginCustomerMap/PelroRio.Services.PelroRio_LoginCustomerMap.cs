/*
 * Service layer over the login-to-customer mapping provider: one method passes an array of
 * mappings to the provider and returns the resulting rows as DC_loginCustomerMap items, or null
 * when there are none, while the delete and insert methods return the provider's bool. Exceptions
 * are caught and thrown again as the same object, not wrapped in FaultException.
 */
namespace PelroRio.Services.PelroRio_LoginCustomerMap
{
    using System;
    using System.Data;

    using NDLib.Core.ExtendedMethods;

    using PelroRio.DataContracts.PelroRio_LoginCustomerMap;

    public class LoginCustomerMap : ILoginCustomerMap
    {
        /// <summary>
        /// One provider instance is created with each service object and used by all three methods.
        /// </summary>
        private PelroRio.Services.DB_Provider.PelroRio_LoginCustomerMap.LoginCustomerMap objDB = new PelroRio.Services.DB_Provider.PelroRio_LoginCustomerMap.LoginCustomerMap();

        /// <summary>
        /// The input array goes to the provider as it is; a null table or zero rows gives null
        /// rather than an empty array.
        /// </summary>
        public DC_loginCustomerMap[] LoginCustMap(DC_loginCustomerMap[] I_LoginCustomerMap)
        {
            DataTable DT_Grid = null;
            try
            {
                DT_Grid = objDB.DB_LoginCustomerMap(I_LoginCustomerMap);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        return DT_Grid.ToList<DC_loginCustomerMap>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// An explicit ILoginCustomerMap implementation, so callers reach it only through the
        /// interface type.
        /// </summary>
        bool ILoginCustomerMap.DB_DeleteLoginCustomerMap(string LoginCustMapID)
        {
            try
            {
                // The if/else only mirrors the provider's result: true returns true and false
                // returns false.
                if (objDB.DB_DeleteLoginCustomerMap(LoginCustMapID) == true)
                    return true;
                else
                    return false;

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        bool ILoginCustomerMap.DB_InsertLoginCustomerMap(DC_loginCustomerMap[] I_LoginCustomerMap)
        {
            try
            {
                // Insert follows the same pattern: the whole array is handed over in one call and
                // its bool result passed back.
                if (objDB.DB_InsertLoginCustomerMap(I_LoginCustomerMap) == true)
                    return true;
                else
                    return false;

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
