using System;
using System.Linq;
using PelroRio.StaticDataView.DataContract;
using PelroRio.Services.DB_Provider.StaitcDataView;
using System.ServiceModel;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.StaticDataView
{
   /// <summary>
   /// Internal class. WCF can still host it, but other assemblies cannot create or reference it
   /// directly. Each search method returns null for both a missing table and an empty table.
   /// </summary>
   internal class StaticDataView : IStaticDataView
    {
        DB_StaticDataView oDB_StaticDataView = new DB_StaticDataView();

        #region"Get_StaticDataView_ForDealerDetails"
        /// <summary>
        /// this Service will Return's the Dealer Details.
        /// </summary>
                /// <returns>dealer Details</returns>
        public DealerDetails_Table[] Get_StaticDataView_For_DealerDetails(Int64 Entity,String Search)
        {
            DataTable goDatable = null;
            try
            {
                // DB_ReadData_ForDealer takes its arguments as (Search, Entity), the reverse of
                // this method's parameters. Keep that order when changing either one.
                goDatable = oDB_StaticDataView.DB_ReadData_ForDealer(Search,Entity);
                if (goDatable != null)
                {
                    if (goDatable.Rows.Count > 0)
                    {
                        return goDatable.ToList<DealerDetails_Table>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
	#endregion

        #region"Get_StaticDataView_ForBookDetail"
        /// <summary>
        /// This Method will reads the Book Details from the DB.
        /// </summary>
        /// <returns>bookDeiltils.</returns>
        public BookDetail_Table[] Get_StaticDataView_For_BookDetails(Int64 EntityID, String Search)
        {
            DataTable dtBookInfo = null;
            try
            {
                //calling DBProvider method for search purpose to the particular Entity 
                //and for the Listed Book
                dtBookInfo = oDB_StaticDataView.DB_ReadData_ForBook(Search, EntityID);

                // Convert DataTable to array to pass to the service layer. if no records found returns null
                if (dtBookInfo != null)
                {
                    if (dtBookInfo.Rows.Count > 0)
                    {
                        return dtBookInfo.ToList<BookDetail_Table>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
	#endregion

        #region"Get_StaticDataView_ForCustomerGroup"
        /// <summary>
        /// This Method will reads the Customer Group Details from the DB.
        /// </summary>
        /// <returns>customerGroupKey.</returns>
        public CustomerGroup_Table[] Get_StaticDataView_ForCustomerGroup(string sSearchString, long EntityID)
    	{
            DataTable dtCustomerGroup = null;
		    try
		    {
                //calling DBProvider method for search purpose to get Count based on the search string
                //and for the App type is DBM on CustomerGroup table
                dtCustomerGroup = oDB_StaticDataView.DB_ReadData_ForCustomerGroup(sSearchString, EntityID);
                  
                // Convert DataTable to array to pass to the service layer. If no records found returns null
                if (dtCustomerGroup != null)
                {
                    if (dtCustomerGroup.Rows.Count > 0)
                    {
                        return dtCustomerGroup.ToList<CustomerGroup_Table>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
    
		    }
            catch (Exception Ex)
            {
                // Throws a plain Exception, not a FaultException, so clients receive a generic
                // fault, not the database message.
                throw new Exception(Ex.GetBaseException().Message);
            }

	    }
        #endregion

        #region"Get_StaticDataView_ForCustomerSSI"
        /// <summary>
        /// This Method will reads the customer  SSI Details from the DB.
        /// </summary>
        /// <returns>Customer SSI Details</returns>
        public CustomerSSI_Table[] Get_StaticDataView_ForCustomerSSI(string ssearchString, bool applyCounterpartyFilter, long EnityID)
    	{
            // No try/catch here. A database error escapes as a raw exception, and WCF turns it
            // into a generic fault for the client.
            DataTable dtCustomerSSI = null;
            //calling DBProvider method for search purpose to get information based on the search string
            //and for the App type is DBM on CustomerSSI table
            dtCustomerSSI = oDB_StaticDataView.DB_ReadData_ForCustomerSSI(ssearchString,applyCounterpartyFilter,EnityID);

            // Convert DataTable to array to pass to the service layer. If no records found returns null
            if (dtCustomerSSI != null)
            {
                if (dtCustomerSSI.Rows.Count > 0)
                {
                    return dtCustomerSSI.ToList<CustomerSSI_Table>().ToArray();
                }
                else
                    return null;
            }
            else
                return null;
	}
	#endregion

        #region"Get_StaticDataView_ForCounterPartySSI"
        /// <summary>
        /// This Method will reads the counterPartySSI Details from the DB.
        /// </summary>
        /// <returns>counterPartySSI.</returns>
        public CounterPartySSI_Table[] Get_StaticDataView_ForCounterPartySSI(string ssearchString, long EnityID)
	    {
            DataTable dtCPSSI = null;
		//calling DBProvider method for search purpose to get information based on the search string
        //and for the App type is DBM on CounterpartySSI table
            dtCPSSI = oDB_StaticDataView.DB_ReadData_ForCounterpartySSI(EnityID, ssearchString);

        // Convert DataTable to array to pass to the service layer. If no records found returns null
            if (dtCPSSI != null)
            {
                if (dtCPSSI.Rows.Count > 0)
                {
                    return dtCPSSI.ToList<CounterPartySSI_Table>().ToArray();
                }
                else
                    return null;
            }
            else
                return null;
	}
	#endregion

        #region"Get_StaticDataView_ForCustomerDetail"
        /// <summary>
        /// This Method will return the customerDetails from the database.
        /// </summary>
        /// <returns>customerDetails.</returns>
        public Customer_Table[] Get_StaticDataView_ForCustomerDetail(long EntityId,string sSearchString)
        {
            // Same as the SSI reads: exceptions are not wrapped, and no rows gives null.
            DataTable dtCustomer = null;
            //calling DBProvider method for search purpose to get information based on the search string
            //and for the App type is DBM on CustomerIdentity table
            dtCustomer = oDB_StaticDataView.DB_ReadData_ForCustomerIdentity(EntityId, sSearchString);

            // Convert DataTable to array to pass to the service layer. If no records found returns null
            if (dtCustomer != null)
            {
                if (dtCustomer.Rows.Count > 0)
                {
                    return dtCustomer.ToList<Customer_Table>().ToArray();
                }
                else
                    return null;
            }
            else
                return null;

        }
	#endregion
    }
}
