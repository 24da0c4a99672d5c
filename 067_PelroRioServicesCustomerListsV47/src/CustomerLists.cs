/*
 * Serves the customer-list contract by handing each call to a new DB_CustomerLists and returning
 * its table as an array of contract objects. The customer search forwards all eight inputs
 * unchanged; the country list takes none.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;



namespace PelroRio.Services.CustomerLists.V47
{
    public class CustomerLists : ICustomerLists
    {
        #region Data Members

        DB_CustomerLists oDBCustomerLists;
        #endregion

        public DC_CustomerLists[] Get_CustomerDetails_O(string I_strSearchString, string I_EntityId, string I_allowMultipleDocId, string I_CountryCode, string I_mode, string strRMName, string g_EnableMultiEntity, string strLoginName)
        {
            try
            {
                // A new data-access object is made for every call and kept in the field.
                oDBCustomerLists = new DB_CustomerLists();

                DataTable Table = new DataTable("FillEntityTable");

                // The returned table passes through the ToList<DC_CustomerLists> extension and
                // then ToArray, giving the array type the contract declares.
                return oDBCustomerLists.DB_Get_CustomerDetails_O(I_strSearchString, I_EntityId, I_allowMultipleDocId,I_CountryCode, I_mode, strRMName, g_EnableMultiEntity, strLoginName).ToList<DC_CustomerLists>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DC_Country[] Get_Country()
        {
            try
            {
                oDBCustomerLists = new DB_CustomerLists();

                DataTable Table = new DataTable("FillEntityTable");

                return oDBCustomerLists.DB_Get_Country().ToList<DC_Country>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
