/*
 * Serves product, customer, counterparty, relationship-manager, user, purpose-code, issuer,
 * guarantor and dealer lookups as a WCF service. Each operation builds a DBSearchEngine, asks it
 * for a DataTable, and turns the rows into data-contract arrays with the ToList extension. Many
 * operations then narrow those rows in memory with case-insensitive substring matches on the
 * query. Product acronyms, RM officers, user groups and purpose codes live in static arrays that
 * are loaded on first use or by a Refresh operation; every access to them happens under a lock on
 * SyncCheck. Customer and counterparty searches load each call's rows into instance fields before
 * filtering by search mode, and most errors reach the client wrapped in PelroRioServiceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroRio.SVCLib.Core.Com;
using System.Data;
using PelroRio.DataContracts.ShareSearchEngine;
using PelroRio.Services.ShareSearchEngine.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.IO;
using System.Runtime.Serialization.Json;
using PelroRio.Services.ShareSearchEngine;
using System.ServiceModel.Activation;
using System.ServiceModel;

namespace PelroRio.Services.ShareSearchEngine
{
    /// <summary>
    /// RequirementsMode Allowed lets the host run this service with or without ASP.NET
    /// compatibility mode switched on; the service does not demand that mode.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    public class SearchEngine : ISearchEngine
    {
        /// <summary>
        /// Holds the customer rows fetched by the most recent customer search helper on this
        /// instance. Each helper assigns it from the database table and then filters it by search
        /// mode. If no LRCMode branch matched, the filter runs on rows left here by an earlier
        /// call.
        /// </summary>
        private CustomerData[] CustDetailsRunTime;
        /// <summary>
        /// Holds the loaded rows whose CustomerName contains the query. The MASSMARKET path uses
        /// its length to choose between returning name matches and returning document-id matches.
        /// </summary>
        private CustomerData[] CustDetailsRunTimeQuick;
        /// <summary>
        /// Counterparty rows that SearchCounterPartyOnMode loads before applying its mode filter.
        /// </summary>
        private CounterPartyData[] CounterpartyDetailsRunTime;
        /// <summary>
        /// Last result of GetCSAAccountDetails; it is assigned only when that lookup returns rows.
        /// </summary>
        private CSANumber[] CSAAccountDetails;

        /// <summary>
        /// Static, so every instance and request shares it. The four paged product lookups
        /// overwrite it with their latest result. Get_Product_Details_ForAllScheme treats any
        /// non-null value as already loaded and filters that array instead of querying the
        /// database.
        /// </summary>
        private static ProductDetails[] ProductDetailsNew = null;
        /// <summary>
        /// Product acronym cache. GetProductSearch loads it on first use and RefreshProducts
        /// reloads it, both while holding SyncCheck. It is replaced only when the database returns
        /// at least one row.
        /// </summary>
        private static ProductAcronyms[] ProductDetails = null;
        /// <summary>
        /// The one lock object used by every cached lookup and refresh in this class. Monitor locks
        /// are re-entrant, so a method that already holds it can call a public Refresh method that
        /// locks it again without blocking itself.
        /// </summary>
        private static object SyncCheck = new object();
        /// <summary>
        /// Filled by RefreshCustomers through RefreshCustomerCache while SyncCheck is held.
        /// </summary>
        private static CustomerData[] CustomerDetails = null;
        /// <summary>
        /// RM officer cache. GetRMOfficerSearch loads it lazily and RefreshRMOfficerDetails reloads
        /// it.
        /// </summary>
        private static RMOfficerDetails[] RMOfficerData = null;
        /// <summary>
        /// User-to-group cache. GetUserFromGroup loads it lazily and RefreshUserGroupDetails
        /// reloads it.
        /// </summary>
        private static UserInfo[] UserInfoData = null;
        /// <summary>
        /// Purpose-code cache. GetPurposeCodeSearch declares a local with the same name, so it
        /// reaches this field as SearchEngine.PurposeCodeDetails.
        /// </summary>
        private static PurposeCode[] PurposeCodeDetails = null;
        /// <summary>
        /// Last customer-profile result. SearchCustomerProfileOnMode returns this field, so a null
        /// table from the database yields the value an earlier call stored.
        /// </summary>
        private static CustomerProfileData[] CustomerProfileDetails = null;
        /// <summary>
        /// Static issuer result that Get_Issuer_Details overwrites on each call that gets a table
        /// back. The guarantor, RM demo and dealer fields below follow the same pattern with their
        /// own lookups.
        /// </summary>
        private static IssuerDetails[] IssuerDetails = null;
        private static GuarantorDetails[] GuarantorDetails = null;
        private static RMDataDemo[] RMDataDemo = null;
        private static Dealer_Ref[] Dealer_Data = null;

        /// <summary>
        /// Runs the paged product query and returns the rows as ProductDetails. QueryString is not
        /// passed to the provider; the five trailing provider arguments are empty strings. The
        /// result is stored in the static ProductDetailsNew before it is returned, so it also
        /// becomes the list the ForAllScheme lookup filters.
        /// </summary>
        ProductDetails[] ISearchEngine.Get_Product_Details(string strEntityID, string strLogin, string strProductName, string strPagingValue, string strCurrentPage, string QueryString)
        {

            try
            {

                DBSearchEngine OBJ = new DBSearchEngine();
                DataTable oProductDtls = OBJ.DB_Get_Product_Details(strEntityID, strLogin, strProductName, strPagingValue, strCurrentPage, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                if (oProductDtls != null)
                {
                    // Both branches convert the table the same way, so an empty table gives an
                    // empty array rather than null.
                    if (oProductDtls.Rows.Count > 0)
                    {
                        ProductDetailsNew = oProductDtls.ToList<ProductDetails>().ToArray();
                    }
                    else
                    {
                        ProductDetailsNew = oProductDtls.ToList<ProductDetails>().ToArray();
                    }
                }
                // When the provider returned null nothing was assigned, so this returns whatever
                // ProductDetailsNew held from an earlier call, or null if nothing has been stored
                // yet.
                return ProductDetailsNew;
            }
            catch (Exception e)
            {
                // Any failure, including one during row conversion, reaches the client wrapped in
                // PelroRioServiceException.
                throw new PelroRioServiceException(e);
            }
        }

        //SVCW-7040 | Blotter | ShareSettlementEngine | On filter click -> (IPO Blotter)
        ProductDetails[] ISearchEngine.Get_Product_DetailsForIPOBlotter(string strEntityID, string strLogin, string strProductName, string strPagingValue, string strCurrentPage, string QueryString)
        {

            try
            {

                DBSearchEngine OBJ = new DBSearchEngine();
                // Same flow as Get_Product_Details, but through the IPO blotter query. QueryString
                // again is not passed on, and the result again replaces the shared
                // ProductDetailsNew.
                DataTable oProductDtls = OBJ.DB_Get_Product_DetailsForIPOBlotter(strEntityID, strLogin, strProductName, strPagingValue, strCurrentPage, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                if (oProductDtls != null)
                {
                    if (oProductDtls.Rows.Count > 0)
                    {
                        ProductDetailsNew = oProductDtls.ToList<ProductDetails>().ToArray();
                    }
                    else
                    {
                        ProductDetailsNew = oProductDtls.ToList<ProductDetails>().ToArray();
                    }
                }
                return ProductDetailsNew;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Order-entry variant. It passes the customer and dealer ids to the provider instead of
        /// empty trailing arguments. Like the other product lookups, it stores its result in the
        /// shared ProductDetailsNew and returns that field.
        /// </summary>
        ProductDetails[] ISearchEngine.Get_Product_Details_OrderEntry(string strEntityID, string strLogin, string strProductName, string strPagingValue, string strCurrentPage, string QueryString, string strCustomerID, string strDealerID)
        {

            try
            {

                DBSearchEngine OBJ = new DBSearchEngine();
                DataTable oProductDtls = OBJ.DB_Get_Product_Details_OrderEntry(strEntityID, strLogin, strProductName, strPagingValue, strCurrentPage, strCustomerID, strDealerID);
                if (oProductDtls != null)
                {
                    if (oProductDtls.Rows.Count > 0)
                    {
                        ProductDetailsNew = oProductDtls.ToList<ProductDetails>().ToArray();
                    }
                    else
                    {
                        ProductDetailsNew = oProductDtls.ToList<ProductDetails>().ToArray();
                    }
                }
                return ProductDetailsNew;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Passes the issue-date, restructure and certificate flags straight through as strings;
        /// this method does not interpret them. The result overwrites ProductDetailsNew like the
        /// other product lookups.
        /// </summary>
        ProductDetails[] ISearchEngine.Get_Product_Details_ForRestructure_Reinvestment(string strEntityID, string strLogin, string strProductName, string strPagingValue, string strCurrentPage, string QueryString, string strApplyIssueDateFilter, string strShowProductsMarkedForRestructure, string strCert_ProductYN)
        {
            try
            {

                DBSearchEngine OBJ = new DBSearchEngine();
                DataTable oProductDtls = OBJ.DB_Get_Product_Details_ForRestructure_Reinvestment(strEntityID, strLogin, strProductName, strPagingValue, strCurrentPage, string.Empty, string.Empty, strApplyIssueDateFilter, strShowProductsMarkedForRestructure, strCert_ProductYN);
                if (oProductDtls != null)
                {
                    if (oProductDtls.Rows.Count > 0)
                    {
                        ProductDetailsNew = oProductDtls.ToList<ProductDetails>().ToArray();
                    }
                    else
                    {
                        ProductDetailsNew = oProductDtls.ToList<ProductDetails>().ToArray();
                    }
                }
                return ProductDetailsNew;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Loads the scheme product list only while ProductDetailsNew is null, then filters it in
        /// memory by ProductID and product name. The database filters (yield, coupon, price, tenor,
        /// likes, folder, criteria and paging) take effect only on that first load. Later calls
        /// reuse the shared array whatever filters they pass.
        /// </summary>
        ProductDetails[] ISearchEngine.Get_Product_Details_ForAllScheme(
            string strSchemeName, 
            string strEntityId, 
            string I_strLogin, 
            string ProductID, 
            string strYieldFrom, 
            string strYieldTo, 
            string strCouponFrom, 
            string strCouponTo, 
            string strPriceFrom, 
            string strPriceTo, 
            string strCustomerID, 
            string I_strTenorDays, 
            string I_strShowMyLikes, 
            string I_strProductFolder, 
            string I_strFilterCriteria, 
            string I_strPagingValue, 
            string I_strCurrentPage, 
            string QueryString)
        {
            try
            {
                ProductDetails[] ProductList = null;
                // Holding SyncCheck keeps the null check, the load and the filtering together, so
                // two calls of this method cannot both load the list at once.
                lock (SyncCheck)
                {
                    if (ProductDetailsNew == null)

                    {
                        DBSearchEngine dB = new DBSearchEngine();
                        DataTable Dtls = dB.DB_Get_Product_Details_ForAllScheme(strSchemeName, strEntityId, I_strLogin, ProductID, strYieldFrom, strYieldTo, strCouponFrom, strCouponTo, strPriceFrom, strPriceTo, strCustomerID, I_strTenorDays, I_strShowMyLikes, I_strProductFolder, I_strFilterCriteria, I_strPagingValue, I_strCurrentPage);
                        // If the load returns null the field stays null, and the Where call below
                        // then throws; the caller receives that as PelroRioServiceException.
                        if (Dtls != null)
                        {
                            if (Dtls.Rows.Count > 0)
                            {
                                ProductDetailsNew = Dtls.ToList<ProductDetails>().ToArray();
                            }
                            else
                            {
                                ProductDetailsNew = Dtls.ToList<ProductDetails>().ToArray();
                            }
                        }
                    }
                        ProductList = ProductDetailsNew;
                    // Products are kept only when Note_Master_ID equals ProductID exactly and the
                    // name contains QueryString, ignoring case. A null QueryString makes IndexOf
                    // throw, and the exception surfaces as a PelroRioServiceException.
                    ProductList = ProductDetailsNew.Where(x => x.Note_Master_ID.ToString().Equals(ProductID)).Where(x => x.Product_Name.IndexOf(QueryString, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                }
               return ProductList;
              

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Searches the cached acronym list for products visible to the login or its group whose
        /// acronym contains QueryString, ignoring case. When check is "YES", Side must also equal
        /// Dir. For any direction other than SELL, Rate_Type must also equal TransType.
        /// </summary>
        ProductAcronyms[] ISearchEngine.GetProductSearch(string LoginID, string LoginGroup, string QueryString, string Dir, string TransType, string check)
        {
            ProductAcronyms[] ProductList = null;
            try
            {
                lock (SyncCheck)
                {
                    // Loads the cache on first use. If the database has no rows, the field stays
                    // null and the Where calls below throw, which the caller receives as
                    // PelroRioServiceException.
                    if (ProductDetails == null)
                    {
                        RefreshProductsCache();
                    }
                    ProductList = ProductDetails;
                    // Exact, case-sensitive comparison: "yes" or "Yes" takes the else branch,
                    // which ignores Side and Rate_Type.
                    if (check == "YES")
                    {
                        // Example: Dir "buy" with TransType "fixed" keeps rows whose Side is "Buy"
                        // and Rate_Type is "FIXED", because both sides of each comparison are
                        // upper-cased. Dir "Sell" matches rows by side alone. A null Dir throws
                        // here.
                        if (Dir.ToUpper() == "SELL")
                        {
                            // LoginID and U_ID use ordinal, case-sensitive Equals, while the
                            // acronym match ignores case.
                            ProductList = ProductDetails.Where(x => x.LoginID.Equals(LoginID) || x.U_ID.Equals(LoginGroup))
                                .Where(x => x.Product_Acrynm.IndexOf(QueryString, StringComparison.OrdinalIgnoreCase) >= 0)
                                .Where(x => x.Side.ToUpper().Equals(Dir.ToUpper())).ToArray();
                        }
                        else
                        {
                            ProductList = ProductDetails.Where(x => x.LoginID.Equals(LoginID) || x.U_ID.Equals(LoginGroup))
                                .Where(x => x.Product_Acrynm.IndexOf(QueryString, StringComparison.OrdinalIgnoreCase) >= 0 && x.Side.ToUpper().Equals(Dir.ToUpper()))
                                .Where(x => x.Rate_Type.ToUpper().Equals(TransType.ToUpper())).ToArray();
                        }
                    }
                    else
                    {
                        ProductList = ProductDetails.Where(x => x.LoginID.Equals(LoginID) || x.U_ID.Equals(LoginGroup))
                            .Where(x => x.Product_Acrynm.IndexOf(QueryString, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                    }
                }
                return ProductList;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }

        }

        /// <summary>
        /// Forces a reload of the acronym cache under SyncCheck. An empty or null result leaves the
        /// current cache in place.
        /// </summary>
        void ISearchEngine.RefreshProducts()
        {
            try
            {
                lock (SyncCheck)
                {
                    RefreshProductsCache();
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Both callers hold SyncCheck when they call this, because it assigns the shared static
        /// ProductDetails.
        /// </summary>
        private void RefreshProductsCache()
        {
            DBSearchEngine OBJ = new DBSearchEngine();
            DataTable oProductDtls = OBJ.GetProductDetails();
            // Only a non-empty table replaces the cache, so an empty result never clears it.
            if (oProductDtls != null && oProductDtls.Rows.Count > 0)
            {
                ProductDetails = oProductDtls.ToList<ProductAcronyms>().ToArray();
            }
        }

        /// <summary>
        /// Loads the customer list for an entity, login and LRC mode into the static
        /// CustomerDetails. Only a non-empty table replaces it. RefreshCustomers calls it inside
        /// SyncCheck.
        /// </summary>
        private void RefreshCustomerCache(string EntityID, string LoginId, string LRCMode)
        {
            DBSearchEngine OBJ = new DBSearchEngine();
            DataTable oProductDtls = OBJ.GetCustomerData(EntityID, LoginId, LRCMode);
            if (oProductDtls != null && oProductDtls.Rows.Count > 0)
            {
                CustomerDetails = oProductDtls.ToList<CustomerData>().ToArray();
            }
        }
        /// <summary>
        /// Deactivated-customer search. LRCMode, compared after upper-casing, picks one of three
        /// provider queries (LRC, NONLRC, MASSMARKET), and each receives the deactivation flag. A
        /// null or empty table returns an empty array at once. The loaded rows are then filtered by
        /// Mode with case-insensitive substring matching.
        /// </summary>
        private CustomerData[] SearchDeactivedMode(string Query, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode, CustomerDeactived deacivate)
        {
            try
            {
                // An empty query returns an empty array without touching the database. A null
                // query is not equal to "" and goes on to the provider.
                if (Query != "")
                {
                    DBSearchEngine OBJ = new DBSearchEngine();
                    // Upper-casing means "lrc" and "Lrc" also choose this branch. A null LRCMode
                    // throws here and surfaces as PelroRioServiceException.
                    if (LRCMode.ToUpper().ToString() == "LRC")
                    {
                        DataTable DTDactivedData = OBJ.GetCustomerDataDeactived(Query , Mode, EntityID, LoginId, deacivate);

                        if (DTDactivedData != null)
                        {
                            if (DTDactivedData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTDactivedData.ToList<CustomerData>().ToArray();
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }

                    else
                        if (LRCMode.ToUpper().ToString() == "NONLRC")
                    {
                        // The non-LRC query receives I_Calling_Mode in place of the login id.
                        DataTable DTData = OBJ.GetCustomerDataNonLRCDeactived(Query, Mode, EntityID, I_Calling_Mode, deacivate);
                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }
                    else
                          if (LRCMode.ToUpper().ToString() == "MASSMARKET")
                    {
                        DataTable DTData = OBJ.GetCustomerDatamMassMarketDeactived(Query, Mode, EntityID, LoginId, deacivate);
                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }

                    }


                    // If LRCMode matched none of the three branches, nothing was loaded in this
                    // call, and the switch works on whatever CustDetailsRunTime already held. This
                    // switch has no CustomerName case, so that mode returns every loaded row
                    // unfiltered.
                    switch (Mode)
                    {
                        case CustomerSearchMode.CustomerID:

                            // CustomerID is turned into text first, so the match is on digits.
                            // Example: query "12" keeps customer 4123, because "4123" contains
                            // "12" at index 1.
                            return CustDetailsRunTime.Where(x => x.CustomerID.ToString().IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.CIFNUMBER:
                            return CustDetailsRunTime.Where(x => x.AH_CIF_No.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.ACCOUNTNUMBER:
                            return CustDetailsRunTime.Where(x => x.AccountNo.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.CUSTOMERTYPE:
                            return CustDetailsRunTime.Where(x => x.AH_Type_1.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.DOCID:
                            return CustDetailsRunTime.Where(x => x.AH_Doc_ID.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        default:
                            return CustDetailsRunTime;

                    }

                }
                return new CustomerData[0];

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

      
        /// <summary>
        /// Reloads the static CustomerDetails under SyncCheck for the given entity, login and mode.
        /// </summary>
        void ISearchEngine.RefreshCustomers(string EntityID, string LoginId, string LRCMode)
        {
            try
            {
                lock (SyncCheck)
                {
                    RefreshCustomerCache(EntityID, LoginId, LRCMode);
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Runs the deactivated search under SyncCheck. These searches therefore run one at a time
        /// and also wait for any cache load or refresh in progress.
        /// </summary>
        CustomerData[] ISearchEngine.CustomerDeactivedSearch(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode, CustomerDeactived deacivate)
        {
            
            CustomerData[] CustomerList = null;
            try
            {
                lock (SyncCheck)
                {

                    CustomerList = SearchDeactivedMode(QueryString, Mode, EntityID, LoginId, LRCMode, I_Calling_Mode, deacivate);

                }
                return CustomerList;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }

        }
        /// <summary>
        /// Removes every "|FENTITY|" marker from the query, then searches across entities using the
        /// CSV entity flag and CA config setting; picker properties are null. Example:
        /// "ACME|FENTITY|" becomes "ACME". A null QueryString makes Replace throw, which is wrapped
        /// as PelroRioServiceException.
        /// </summary>
        CustomerData[] ISearchEngine.CustomerSearchcrossEntiy(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode, string csvEntityFlag, string EnableCAConfig)
        {
            try
            {
                QueryString = QueryString.Replace("|FENTITY|", "");
                return SearchCustomerOnModecrossEntiy(QueryString, Mode, EntityID, LoginId, LRCMode, I_Calling_Mode, csvEntityFlag, EnableCAConfig, null);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Strips markers the same way as the cross-entity search, then runs the single-entity
        /// search with no picker properties. Unlike the deactivated search, this path takes no
        /// lock.
        /// </summary>
        CustomerData[] ISearchEngine.CustomerSearch(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode)
        {
            try
            {
                QueryString = QueryString.Replace("|FENTITY|", "");
                return SearchCustomerOnMode(QueryString, Mode, EntityID, LoginId, LRCMode, I_Calling_Mode, null);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Identical to CustomerSearch, except that the caller's PickerProperties reach the non-LRC
        /// provider query.
        /// </summary>
        CustomerData[] ISearchEngine.GetCustomer(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode, PickerProperties Properties)
        {
            try
            {
                QueryString = QueryString.Replace("|FENTITY|", "");
                return SearchCustomerOnMode(QueryString, Mode, EntityID, LoginId, LRCMode, I_Calling_Mode, Properties);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }




        /// <summary>
        /// Cross-entity customer search. Only the LRC branch uses the cross-entity query and
        /// receives csvEntityFlag and EnableCAConfig. The NONLRC and MASSMARKET branches run the
        /// same queries as SearchCustomerOnMode. After loading, MASSMARKET results get a
        /// name-then-document-id match, and other modes go through the switch.
        /// </summary>
        private CustomerData[] SearchCustomerOnModecrossEntiy(string Query, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode, string csvEntityFlag, string EnableCAConfig, PickerProperties Properties)
        {  
            try
            {
                if (Query != "")
                {
                    DBSearchEngine OBJ = new DBSearchEngine();
                    if (LRCMode.ToUpper().ToString() == "LRC")
                    {
                        // LRCMode itself is also passed through to the cross-entity query.
                        DataTable DTData = OBJ.GetCustomerDatacrossEntiy(Query, Mode, EntityID, LoginId, I_Calling_Mode, csvEntityFlag  , EnableCAConfig, LRCMode);

                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }
                    else if (LRCMode.ToUpper().ToString() == "NONLRC")
                    {
                        DataTable DTData = OBJ.GetCustomerDataNonLRC(Query, Mode, EntityID, I_Calling_Mode, Properties);
                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }
                    else if (LRCMode.ToUpper().ToString() == "MASSMARKET")
                    {
                        DataTable DTData = OBJ.GetCustomerDatamMassMarket(Query, Mode, EntityID, LoginId);
                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }

                    }

                    // Computed for every mode, but only the MASSMARKET branch below reads it.
                    CustDetailsRunTimeQuick = CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                    // This check is case-sensitive, unlike the upper-cased checks above. A value
                    // of "massmarket" loads through the mass-market query but skips this fallback
                    // and is filtered by the Mode switch instead.
                    if (LRCMode == "MASSMARKET")
                    {
                        // Example: for query "7788", if no customer name contains it, the rows
                        // whose AH_Doc_ID contains "7788" are returned. If any name matches, only
                        // the name matches are returned and document ids are ignored. Mode plays
                        // no part here.
                        if (CustDetailsRunTimeQuick.Length != 0)
                        {
                            return CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        }
                        else
                        {
                            return CustDetailsRunTime.Where(x => x.AH_Doc_ID.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        }
                    }


                    switch (Mode)
                    {
                        case CustomerSearchMode.CustomerName:
                            
                            return CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                            
                        case CustomerSearchMode.CustomerID:

                            return CustDetailsRunTime.Where(x => x.CustomerID.ToString().IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.CIFNUMBER:
                            return CustDetailsRunTime.Where(x => x.AH_CIF_No.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.ACCOUNTNUMBER:
                            return CustDetailsRunTime.Where(x => x.AccountNo.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.CUSTOMERTYPE:
                            return CustDetailsRunTime.Where(x => x.AH_Type_1.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.DOCID:
                            return CustDetailsRunTime.Where(x => x.AH_Doc_ID.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        // Modes without their own case return every loaded row.
                        default:
                            return CustDetailsRunTime;
                        
                    }

                }
                return new CustomerData[0];
            } 
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Single-entity customer search used by CustomerSearch and GetCustomer. It loads rows
        /// through the provider chosen by LRCMode, stores them in CustDetailsRunTime, and narrows
        /// them by Mode with case-insensitive substring matches. An empty query or an empty result
        /// table yields an empty array, never null.
        /// </summary>
        private CustomerData[] SearchCustomerOnMode(string Query, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode , string I_Calling_Mode, PickerProperties Properties)
        {
            try
            {
                
                if (Query != "")
                {
                    DBSearchEngine OBJ = new DBSearchEngine();
                    if (LRCMode.ToUpper().ToString() == "LRC")
                    {
                        // The LRC query takes the login id. The NONLRC query below takes the
                        // calling mode and picker properties instead.
                        DataTable DTData = OBJ.GetCustomerData(Query, Mode, EntityID, LoginId);

                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }
                    else if (LRCMode.ToUpper().ToString() == "NONLRC")
                    {
                       DataTable DTData = OBJ.GetCustomerDataNonLRC(Query, Mode, EntityID, I_Calling_Mode, Properties);
                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }
                    else if (LRCMode.ToUpper().ToString() == "MASSMARKET")
                    {
                        DataTable DTData = OBJ.GetCustomerDatamMassMarket(Query, Mode, EntityID, LoginId);
                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }

                    }

                    CustDetailsRunTimeQuick = CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                    if (LRCMode == "MASSMARKET")
                    {
                        if (CustDetailsRunTimeQuick.Length != 0)
                        {
                            return CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        }
                        else
                        {
                            return CustDetailsRunTime.Where(x => x.AH_Doc_ID.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        }
                    }


                    // A request whose LRCMode is exactly "MASSMARKET" has already returned above,
                    // so this switch handles the other loaded modes.
                    switch (Mode)
                    {
                        case CustomerSearchMode.CustomerName:
                            return CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CustomerID:

                            return CustDetailsRunTime.Where(x => x.CustomerID.ToString().IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.CIFNUMBER:
                            return CustDetailsRunTime.Where(x => x.AH_CIF_No.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.ACCOUNTNUMBER:
                            return CustDetailsRunTime.Where(x => x.AccountNo.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.CUSTOMERTYPE:
                            return CustDetailsRunTime.Where(x => x.AH_Type_1.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.DOCID:
                            return CustDetailsRunTime.Where(x => x.AH_Doc_ID.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        default:
                            return CustDetailsRunTime;

                    }

                }
                return new CustomerData[0];

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }



        /// <summary>
        /// Filters the cached RM officer list to one entity and to officers whose display name
        /// contains QueryString, ignoring case. EntityID is compared as text with exact Equals, so
        /// EntityId "3" matches 3 but "03" does not.
        /// </summary>
        public RMOfficerDetails[] GetRMOfficerSearch(string QueryString, string EntityId)
        {
            RMOfficerDetails[] RMOfficerDetails = null;
            try
            {
                lock (SyncCheck)
                {
                    if (RMOfficerData == null)
                    {
                        // RefreshRMOfficerDetails locks SyncCheck again. This thread already holds
                        // the lock, and re-entry does not block.
                        RefreshRMOfficerDetails();
                    }
                    RMOfficerDetails = RMOfficerData;
                    // If the officer table was empty, the cache stays null and this line throws,
                    // which surfaces as PelroRioServiceException.
                    RMOfficerDetails = RMOfficerData.Where(x => x.EntityID.ToString().Equals(EntityId) && x.OfficerDisplayName.IndexOf(QueryString, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                }
                return RMOfficerDetails;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }



        /// <summary>
        /// Returns cached users of one entity and one group whose UserID contains QueryString,
        /// ignoring case. The group name must match exactly, including case.
        /// </summary>
        public UserInfo[] GetUserFromGroup(string QueryString, string UserGroupName, string EntityID)
        {
            UserInfo[] UserInfo = null;

            try
            {
                lock (SyncCheck)
                {
                    if (UserInfoData == null)
                    {
                        // Loads the user cache on first use. This thread re-enters the nested lock
                        // in RefreshUserGroupDetails.
                        RefreshUserGroupDetails();
                    }
                    UserInfo = UserInfoData;
                    UserInfo = UserInfoData.Where(x => x.Login_Entity_Id.ToString().Equals(EntityID) && x.UserID.IndexOf(QueryString, StringComparison.OrdinalIgnoreCase) >= 0 && x.UserGroup.Equals(UserGroupName)).ToArray();
                }
                return UserInfo;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }



        /// <summary>
        /// Public entry point for reloading RM officers. It can be called on its own or from inside
        /// the lock GetRMOfficerSearch holds.
        /// </summary>
        public void RefreshRMOfficerDetails()
        {
            try
            {
                lock (SyncCheck)
                {
                    RefreshRMOfficerCache();
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Replaces RMOfficerData only when the table has rows, so an empty or null reload keeps
        /// the previous list.
        /// </summary>
        private void RefreshRMOfficerCache()
        {
            DBSearchEngine OBJ = new DBSearchEngine();
            DataTable oCustomerDetails = OBJ.DB_GetRMOfficerWithIndustryCode();
            if (oCustomerDetails != null && oCustomerDetails.Rows.Count > 0)
            {
                RMOfficerData = oCustomerDetails.ToList<RMOfficerDetails>().ToArray();
            }
        }


        /// <summary>
        /// Public entry point for reloading the user-group cache under SyncCheck.
        /// </summary>
        public void RefreshUserGroupDetails()
        {
            try
            {
                lock (SyncCheck)
                {
                    RefreshUserGroupCache();
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Replaces UserInfoData only when the table has rows.
        /// </summary>
        private void RefreshUserGroupCache()
        {
            DBSearchEngine OBJ = new DBSearchEngine();
            DataTable OUserInfoDeatails = OBJ.DB_GetUserFromGroup();
            if (OUserInfoDeatails != null && OUserInfoDeatails.Rows.Count > 0)
            {
                UserInfoData = OUserInfoDeatails.ToList<UserInfo>().ToArray();
            }
        }


        /// <summary>
        /// Matches purpose codes whose code or description contains QueryString, using
        /// case-sensitive Contains. Deal_Dir "BS" skips the direction filter. Any other value keeps
        /// codes whose Deal_Dir contains it, so "B" keeps codes with Deal_Dir "B" or "BS".
        /// </summary>
        PurposeCode[] ISearchEngine.GetPurposeCodeSearch(string QueryString, string Deal_Dir)
        {
            PurposeCode[] PurposeCodeDetails = null;
            try
            {
                lock (SyncCheck)
                {
                    // The SearchEngine. prefix is needed because the local variable of the same
                    // name hides the static field.
                    if (SearchEngine.PurposeCodeDetails == null)
                    {
                        RefreshPurposeCodesCache();
                    }
                    PurposeCodeDetails = SearchEngine.PurposeCodeDetails;
                    if (Deal_Dir != "BS")
                    {
                        PurposeCodeDetails = PurposeCodeDetails.Where(X => (X.Purpose_Code.ToString().Contains(QueryString) || X.Description.ToString().Contains(QueryString)) && (X.Deal_Dir.ToString().Contains(Deal_Dir))).ToArray();
                    }
                    else
                    {
                        PurposeCodeDetails = PurposeCodeDetails.Where(X => X.Purpose_Code.ToString().Contains(QueryString) || X.Description.ToString().Contains(QueryString)).ToArray();
                    }                  
                    // The lock is released when control leaves the block, including through this
                    // return.
                    return PurposeCodeDetails;
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Forces a reload of the purpose-code cache under SyncCheck.
        /// </summary>
        void ISearchEngine.RefreshPurposeCode()
        {
            try
            {
                lock (SyncCheck)
                {
                    RefreshPurposeCodesCache();
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Only a non-empty table replaces the static list.
        /// </summary>
        private void RefreshPurposeCodesCache()
        {
            DBSearchEngine OBJ = new DBSearchEngine();
            DataTable oPurposeDetails = OBJ.DB_GetPurposeCodeSearch();
            if (oPurposeDetails != null && oPurposeDetails.Rows.Count > 0)
            {

                PurposeCodeDetails = oPurposeDetails.ToList<PurposeCode>().ToArray();
            }
        }
        /// <summary>
        /// Profile search without picker properties. GetCustomerProfile makes the same call with
        /// them.
        /// </summary>
        CustomerProfileData[] ISearchEngine.CustomerProfileSearch(string QueryString, CustomerProfileSearchMode Mode, string EntityID)
        {
            try
            {

                return SearchCustomerProfileOnMode(QueryString, Mode, EntityID, null);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        
        CustomerProfileData[] ISearchEngine.GetCustomerProfile(string QueryString, CustomerProfileSearchMode Mode, string EntityID, PickerProperties oPickerProperties)
        {
            try
            {

                return SearchCustomerProfileOnMode(QueryString, Mode, EntityID, oPickerProperties);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Stores a non-empty profile table in the static CustomerProfileDetails. Unlike
        /// SearchCustomerProfileOnMode, it leaves the field unchanged when the table is empty.
        /// </summary>
        private void RefreshCustomerProfileCache(string QueryString, CustomerProfileSearchMode Mode, string EntityID, PickerProperties oPickerProperties)
        {
            DBSearchEngine OBJ = new DBSearchEngine();
            DataTable oCustomerProfileDetails = OBJ.GetCustomerProfileData(QueryString, Mode, EntityID, oPickerProperties);
            if (oCustomerProfileDetails != null && oCustomerProfileDetails.Rows.Count > 0)
            {
                CustomerProfileDetails = oCustomerProfileDetails.ToList<CustomerProfileData>().ToArray();
            }
        }

        /// <summary>
        /// Profile search. Unlike the customer searches, an empty table replaces the static list
        /// with an empty array. An empty Query returns an empty array, as the customer searches do.
        /// </summary>
        private CustomerProfileData[] SearchCustomerProfileOnMode(string Query, CustomerProfileSearchMode Mode, string EntityID, PickerProperties oPickerProperties)
        {
            try
            {
                if (Query != "")
                {
                    DBSearchEngine OBj = new DBSearchEngine();
                    DataTable oDtlsOfCustomerProfile = OBj.GetCustomerProfileData(Query, Mode, EntityID, oPickerProperties);

                    // A null table skips the assignment, so the method returns whatever an earlier
                    // call left in the static field, or null if no call has set it.
                    if (oDtlsOfCustomerProfile != null)
                    {
                        CustomerProfileDetails = oDtlsOfCustomerProfile.ToList<CustomerProfileData>().ToArray();
                    }

                    return CustomerProfileDetails;

                }
                return new CustomerProfileData[0];

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Returns the customers for a query, RM and entity, or null when there are none. Errors
        /// are rethrown as they are rather than wrapped in PelroRioServiceException. A null table
        /// from the provider throws at the Rows check.
        /// </summary>
        public CustomerData[] DB_getcustomerdetails(string QueryString, string RmID, string entity_id)
        {
            try
            {
                DataTable dt = new DataTable();
                DBSearchEngine obj = new DBSearchEngine();
                dt = obj.getcustomerdetails(QueryString, RmID, entity_id);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CustomerData>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Counterparty lookup by query and entity. A null table and an empty one both give null
        /// rather than an empty array.
        /// </summary>
        public CounterParty[] Get_Counterparty_details(string QueryString, string entity_id)
        {
            try
            {
                DataTable dt = new DataTable();
                DBSearchEngine obj = new DBSearchEngine();
                dt = obj.Get_Counterparty_details(QueryString, entity_id);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CounterParty>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Issuer lookup whose result is stored in the static IssuerDetails. An empty table gives
        /// an empty array. A null table returns the value an earlier call stored.
        /// </summary>
        IssuerDetails[] ISearchEngine.Get_Issuer_Details(string strSearch)
        {
            try
            {

                DBSearchEngine OBJ = new DBSearchEngine();
                DataTable oIssuerDetails = OBJ.DB_Get_Issuer_Details(strSearch);
                if (oIssuerDetails != null)
                {
                    if (oIssuerDetails.Rows.Count > 0)
                    {
                        IssuerDetails = oIssuerDetails.ToList<IssuerDetails>().ToArray();
                    }
                    else
                    {
                        IssuerDetails = oIssuerDetails.ToList<IssuerDetails>().ToArray();
                    }
                }
                return IssuerDetails;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Database errors surface as a plain FaultException that carries only the innermost
        /// exception's message, unlike the other operations, which wrap errors in
        /// PelroRioServiceException.
        /// </summary>
        public GetPrivateNotPrivateCustDetails[] GetPrivateNotPrivateCustDetails(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string PrivateOrNOt)
        {
            // The provider's result replaces this empty table. If the provider returns null, the
            // Rows access throws and the caller receives a FaultException.
            DataTable oPrivateOrNotPrivateCustomerDtls = new DataTable();
            try
            {
                DBSearchEngine prenew = new DBSearchEngine();
                oPrivateOrNotPrivateCustomerDtls = prenew.GetPrivateNotPrivateCustDetails(QueryString, Mode, EntityID, LoginId, PrivateOrNOt);
                // No rows gives null, not an empty array.
                if (oPrivateOrNotPrivateCustomerDtls.Rows.Count > 0)
                {
                    return oPrivateOrNotPrivateCustomerDtls.ToList<GetPrivateNotPrivateCustDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
        }


        GuarantorDetails[] ISearchEngine.Get_Guarantor_Details(string strSearch)
        {
            try
            {

                DBSearchEngine OBJ = new DBSearchEngine();
                // Guarantor lookup stored in the static GuarantorDetails, with the same
                // empty-table and null-table behaviour as the issuer lookup.
                DataTable oIssuerDetails = OBJ.DB_Get_Guarantor_Details(strSearch);
                if (oIssuerDetails != null)
                {
                    if (oIssuerDetails.Rows.Count > 0)
                    {
                        GuarantorDetails = oIssuerDetails.ToList<GuarantorDetails>().ToArray();
                    }
                    else
                    {
                        GuarantorDetails = oIssuerDetails.ToList<GuarantorDetails>().ToArray();
                    }
                }
                return GuarantorDetails;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }


        /// <summary>
        /// Fetches one customer's general details by id and returns null when the table is null or
        /// empty. The provider is built before the try block, so a failure in its constructor is
        /// not wrapped.
        /// </summary>
        CustomerData[] ISearchEngine.GetCustomerDetails(long CustomerID)
        {
            DBSearchEngine DBengine = new DBSearchEngine();
            DataTable dtCustGeneralDet = null;

            try
            {
                dtCustGeneralDet = DBengine.CustomerData(CustomerID);
                if(dtCustGeneralDet!=null)
                {
                    if(dtCustGeneralDet.Rows.Count>0)
                    {
                        return dtCustGeneralDet.ToList<CustomerData>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Same as GetCustomerDetails, but reads through the CDE customer query.
        /// </summary>
        CustomerData[] ISearchEngine.GetCDECustomerDetails(long CustomerID)
        {
            DBSearchEngine DBengine = new DBSearchEngine();
            DataTable dtCustGeneralDet = null;

            try
            {
                dtCustGeneralDet = DBengine.CDECustomerData(CustomerID);
                if(dtCustGeneralDet!=null)
                {
                    if(dtCustGeneralDet.Rows.Count>0)
                    {
                        return dtCustGeneralDet.ToList<CustomerData>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        //Added search parameters as check , LoginID , ParentIDs for SVCNEXT-267
        CustomerData[] ISearchEngine.PerformCustomerSearch(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode)
        {
            try
            {

                // This resolves to the six-argument SearchCustomerOnMode overload, not the one
                // that takes LRCMode and picker properties.
                return SearchCustomerOnMode(QueryString, LoginID, EntityID, check, ParentIDs, Mode);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }


        string ISearchEngine.PerformSmartCustomerSearch(SmartSearchRequestDTO RequestParams)
        {
            try
            {
                
                // Overload resolution on the DTO type picks the SmartSearchCustomer that has no
                // SEGMENT mode.
                return SmartSearchCustomer(RequestParams);
                
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        string ISearchEngine.PerformSmartCustomerSearch_SpreadEngine(SmartSearchRequestDTO_SpreadEngine RequestParams)
        {
            try
            {

                // The SpreadEngine DTO selects the overload that also accepts SEGMENT.
                return SmartSearchCustomer(RequestParams);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Smart search through the ICX query. It returns JSON of extended customers for ALL,
        /// EXTERNAL_CUSTOMER or SEGMENT, and JSON of extended RM rows for RM. It returns null for
        /// an empty search string or a null or empty table. Any other mode with rows also returns
        /// null, because ReqString is never set.
        /// </summary>
        string ISearchEngine.SmartSearchCustomer_SpreadEngine_ICX(SmartSearchRequestDTO_SpreadEngine RequestParms)
        {
            CustomerDataExtended[] DataDetails = null;
            RMData[] RMDetails = null;
            string ReqString = null;
            try
            {
                if (RequestParms.SearchString != "")
                {
                    DBSearchEngine DBService = new DBSearchEngine();
                    DataTable oSearchDetails = DBService.DB_GetSmartSearchData_ICX(RequestParms);
                    if (oSearchDetails != null)
                    {
                        if (oSearchDetails.Rows.Count > 0)
                        {
                            if (RequestParms.SearchMode == SmartSearchMode.ALL || RequestParms.SearchMode == SmartSearchMode.EXTERNAL_CUSTOMER || RequestParms.SearchMode == SmartSearchMode.SEGMENT)
                            {
                                DataDetails = oSearchDetails.ToList<CustomerDataExtended>().ToArray();
                                // A serialization failure yields an empty string, which differs
                                // from the null returned when there is no data.
                                ReqString = ParseToJSONMessage(DataDetails, typeof(CustomerDataExtended[]));
                            }
                            else if (RequestParms.SearchMode == SmartSearchMode.RM)
                            {
                                // The array is created as RMDataExtended[] and typed as RMData[]
                                // only through array covariance. Serializing with
                                // typeof(RMDataExtended[]) therefore matches the objects' real
                                // type.
                                RMData[] MyRMDetails = oSearchDetails.ToList<RMDataExtended>().ToArray();
                                RMDetails = MyRMDetails;
                                ReqString = ParseToJSONMessage(RMDetails, typeof(RMDataExtended[]));

                            }

                        }
                        else
                        {
                            return null;
                        }

                        return ReqString;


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
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        //Added for SVCNEXT-4111 | CDE Search - BackEnd - Get Customer List based on Credit Consolidated Data
        CustomerData[] ISearchEngine.PerformCDECustomerSearch(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode, string BookName)
        {
            try
            {

                // Passes BookName to the CDE query. Filtering afterwards depends only on Mode.
                return SearchCustomerOnCDEMode(QueryString, LoginID, EntityID, check, ParentIDs, Mode, BookName);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// CDE customer search. After the rows load, only CIFNUMBER narrows them, using CIF_NO
        /// rather than the AH_CIF_No field the other searches use. Every other mode returns all
        /// loaded rows.
        /// </summary>
        private CustomerData[] SearchCustomerOnCDEMode(string Query, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode, string BookName)
        {
            CustomerData[] CustomerList = null;
            DBSearchEngine DBEngine;
            try
            {
                if (Query != "")
                {
                    DBEngine = new DBSearchEngine();
                    DataTable DTTest = DBEngine.GetCustomerCDEData(Query, LoginID, EntityID, check, ParentIDs, Mode, BookName);

                    if (DTTest != null)
                    {
                        if (DTTest.Rows.Count > 0)
                        {
                            CustDetailsRunTime = DTTest.ToList<CustomerData>().ToArray();
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }
                    else
                    {
                        return new CustomerData[0];
                    }

                    if (Mode == CustomerSearchMode.CIFNUMBER)
                    {
                        // Example: query "0045" keeps customers whose CIF_NO contains "0045"
                        // anywhere, ignoring case.
                        CustomerList = CustDetailsRunTime.Where(x => x.CIF_NO.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                    }
                    else
                        CustomerList = CustDetailsRunTime;
                    return CustomerList;

                }
                return new CustomerData[0];

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        //Added search parameters as check , LoginID , ParentIDs for SVCNEXT-267
        private CustomerData[] SearchCustomerOnMode(string Query, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode)
        {
            // Reached from PerformCustomerSearch. It loads rows using the login, check flag and
            // parent ids, then filters them by Mode.
            DBSearchEngine DBEngine;
            try
            {
                if (Query != "")
                {
                    DBEngine = new DBSearchEngine();
                    // The three trailing arguments are fixed and are the same on every call from
                    // this method.
                    DataTable DTTest = DBEngine.GetCustomerData(Query, LoginID, EntityID, check, ParentIDs, Mode, 1, false, 15);

                    if (DTTest != null)
                    {
                        if (DTTest.Rows.Count > 0)
                        {
                            CustDetailsRunTime = DTTest.ToList<CustomerData>().ToArray();
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }
                    else
                    {
                        return new CustomerData[0];
                    }

                    // Unlike the LRC-mode searches, this switch has a CustomerSegment case and no
                    // DOCID case, so DOCID returns every loaded row.
                    switch (Mode)
                    {
                        case CustomerSearchMode.CustomerName:
                            return CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CustomerID:

                            return CustDetailsRunTime.Where(x => x.CustomerID.ToString().IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CIFNUMBER:
                            return CustDetailsRunTime.Where(x => x.AH_CIF_No.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.ACCOUNTNUMBER:
                            return CustDetailsRunTime.Where(x => x.AccountNo.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CUSTOMERTYPE:
                            return CustDetailsRunTime.Where(x => x.AH_Type_1.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CustomerSegment:
                            return CustDetailsRunTime.Where(x => x.AH_Customer_Segment.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        default:
                            return CustDetailsRunTime;
                    }

                }
                return new CustomerData[0];

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Returns every counterparty without filtering, or null when the table has no rows. A null
        /// table throws at Rows, and the error is wrapped.
        /// </summary>
        public CounterPartyData[] GetCounterpartySearch()
        {
            CounterPartyData[] CounterpartyCodeList = null;
            try
            {
                DBSearchEngine OBJ = new DBSearchEngine();
                DataTable oCounterpartyDetails = OBJ.DB_GetCounterpartySearch();
                if (oCounterpartyDetails.Rows.Count > 0)
                {
                    CounterpartyCodeList = oCounterpartyDetails.ToList<CounterPartyData>().ToArray();
                    return CounterpartyCodeList;
                }
                else
                {
                    return CounterpartyCodeList;
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        CounterPartyData[] ISearchEngine.PerformCounterpartySearch(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CounterpartySearchMode Mode)
        {
            try
            {

                return SearchCounterPartyOnMode(QueryString, LoginID, EntityID, check, ParentIDs, Mode);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Counterparty search. It loads rows for the query, login, entity, check flag and parent
        /// ids, then filters by code, numeric id as text, or name with case-insensitive substring
        /// matching. An empty query or an empty table gives an empty array.
        /// </summary>
        private CounterPartyData[] SearchCounterPartyOnMode(string Query, string LoginID, string EntityID, string check, string ParentIDs, CounterpartySearchMode Mode)
        {
            try
            {
                if (Query != "")
                {
                    DBSearchEngine DBEngine = new DBSearchEngine();
                    DataTable DTTest = DBEngine.GetCounterpartyData(Query, LoginID, EntityID, check, ParentIDs, Mode);

                    if (DTTest != null)
                    {
                        if (DTTest.Rows.Count > 0)
                        {
                            CounterpartyDetailsRunTime = DTTest.ToList<CounterPartyData>().ToArray();
                        }
                        else
                        {
                            return new CounterPartyData[0];
                        }
                    }
                    else
                    {
                        return new CounterPartyData[0];
                    }

                    switch (Mode)
                    {
                        case CounterpartySearchMode.CounterpartyCode:
                            return CounterpartyDetailsRunTime.Where(x => x.PP_Code.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CounterpartySearchMode.CounterpartyID:
                            // Example: query "10" keeps PP_ID 210 and 1007, because both contain
                            // "10" as text.
                            return CounterpartyDetailsRunTime.Where(x => x.PP_ID.ToString().IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CounterpartySearchMode.CounterpartyName:
                            return CounterpartyDetailsRunTime.Where(x => x.PP_Name.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        default:
                            return CounterpartyDetailsRunTime;
                    }

                }
                return new CounterPartyData[0];

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }


        /// <summary>
        /// Passes the query, login, entity and mode to the RM query and converts its table
        /// directly, with no in-memory filtering.
        /// </summary>
        RMData[] ISearchEngine.PerformRMSearch(string QueryString, string LoginID, string EntityID, RMSearchMode Mode)
        {
            RMData[] CustomerDetails = null;
            string RMQueryString = null;

          
            try
            {
                DataTable DTTest = new DataTable("RMDATA");
                RMQueryString = QueryString;
                DBSearchEngine DB = new DBSearchEngine();
               
                CustomerDetails = DB.GetRMData(RMQueryString, LoginID, EntityID, Mode).ToList<RMData>().ToArray();
                
                return CustomerDetails;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
            }
        }
        CustomerData[] ISearchEngine.PerformTAPSearch(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode, string RMID)
        {
            try
            {
                // TAP customer search, additionally scoped by RMID.
                return SearchCustomerTAPMode(QueryString, LoginID, EntityID, check, ParentIDs, Mode, RMID);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        private CustomerData[] SearchCustomerTAPMode(string Query, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode, string RMID)
        {
            DBSearchEngine DBEngine;
            try
            {
                if (Query != "")
                {
                    DBEngine = new DBSearchEngine();
                    // The TAP query receives RMID along with the usual login, check flag and
                    // parent ids.
                    DataTable DTTest = DBEngine.GetTAPCustomerData(Query, LoginID, EntityID, check, ParentIDs, Mode, RMID);

                    if (DTTest != null)
                    {
                        if (DTTest.Rows.Count > 0)
                        {
                            CustDetailsRunTime = DTTest.ToList<CustomerData>().ToArray();
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }
                    else
                    {
                        return new CustomerData[0];
                    }
                    switch (Mode)
                    {
                        case CustomerSearchMode.CustomerName:
                            return CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CustomerID:
                            return CustDetailsRunTime.Where(x => x.CustomerID.ToString().IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CIFNUMBER:
                            // CIFNUMBER applies no in-memory filter here; the rows come back
                            // exactly as the query produced them.
                            return CustDetailsRunTime;
                        case CustomerSearchMode.ACCOUNTNUMBER:
                            return CustDetailsRunTime.Where(x => x.AccountNo.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CUSTOMERTYPE:
                            return CustDetailsRunTime.Where(x => x.AH_Type_1.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CustomerSegment:
                            return CustDetailsRunTime.Where(x => x.AH_Customer_Segment.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CustomerPortfolio:
                            // The Portfolio and CSAAccount filters appear only in this search.
                            return CustDetailsRunTime.Where(x => x.Portfolio.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CSAAccount:
                            return CustDetailsRunTime.Where(x => x.CSAAccount.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        default:
                            return CustDetailsRunTime;
                    }

                }
                return new CustomerData[0];

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// Returns the CSA accounts for a portfolio. A null or empty Portfolio returns null without
        /// a query, and so does a null or empty table. Only database and conversion errors are
        /// wrapped in PelroRioServiceException.
        /// </summary>
        public CSANumber[] GetCSAAccountDetails(string Portfolio)
        {
            if (Portfolio != null)
            {
                if (Portfolio != "")
                {
                    try
                    {
                        DBSearchEngine OBJ = new DBSearchEngine();
                        DataTable dt = OBJ.DB_GetCSAAccountDetails(Portfolio);
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                CSAAccountDetails = dt.ToList<CSANumber>().ToArray();
                                return CSAAccountDetails;
                            }
                            else { return null; }
                        }
                        else { return null; }
                    }
                    catch (Exception e)
                    {
                        throw new PelroRioServiceException(e);
                    }
                }
                else { return null; }
            }
            else { return null; }
        }
        //SVCNEXT-1508
        #region "ShareSearch_Extended"
        /// <summary>
        /// Smart search over customers or RMs, extended for SVCNEXT-1412
        /// </summary>
        private string SmartSearchCustomer(SmartSearchRequestDTO RequestParms)
        {
            // Smart search with the base DTO. It returns customers for ALL or EXTERNAL_CUSTOMER
            // and RMs for RM. SEGMENT, or any other mode, with rows returns null, because no
            // branch sets ReqString.
            CustomerDataExtended[] DataDetails = null;
            RMData[] RMDetails = null;
            string ReqString = null;
            try
            {
                // A null SearchString is not equal to "", so it is passed on to the query.
                if (RequestParms.SearchString != "")
                {
                    DBSearchEngine DBService = new DBSearchEngine();
                    DataTable oSearchDetails = DBService.GetSmartSearchData(RequestParms);
                    if (oSearchDetails != null)
                    {
                        if (oSearchDetails.Rows.Count > 0)
                        {
                            if (RequestParms.SearchMode == SmartSearchMode.ALL || RequestParms.SearchMode == SmartSearchMode.EXTERNAL_CUSTOMER)
                            {
                                DataDetails = oSearchDetails.ToList<CustomerDataExtended>().ToArray();
                                ReqString = ParseToJSONMessage(DataDetails, typeof(CustomerDataExtended[]));

                            }
                            else if (RequestParms.SearchMode == SmartSearchMode.RM)
                            {
                                RMData[] MyRMDetails = oSearchDetails.ToList<RMDataExtended>().ToArray();
                                RMDetails = MyRMDetails;
                                ReqString = ParseToJSONMessage(RMDetails, typeof(RMDataExtended[]));

                            }

                        }
                        else
                        {
                            return null;
                        }

                        return ReqString;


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
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        //Same as SmartSearchCustomer. It is just extended for SVCNEXT-1412
        private string SmartSearchCustomer(SmartSearchRequestDTO_SpreadEngine RequestParms)
        {
            // Works like the base-DTO overload, except that SEGMENT also returns customer JSON and
            // the query receives the SpreadEngine DTO.
            CustomerDataExtended[] DataDetails = null;
            RMData[] RMDetails = null;
            string ReqString = null;
            try
            {
                if (RequestParms.SearchString != "")
                {
                    DBSearchEngine DBService = new DBSearchEngine();
                    DataTable oSearchDetails = DBService.GetSmartSearchData(RequestParms);
                    if (oSearchDetails != null)
                    {
                        if (oSearchDetails.Rows.Count > 0)
                        {
                            if (RequestParms.SearchMode == SmartSearchMode.ALL || RequestParms.SearchMode == SmartSearchMode.EXTERNAL_CUSTOMER || RequestParms.SearchMode == SmartSearchMode.SEGMENT)
                            {
                                DataDetails = oSearchDetails.ToList<CustomerDataExtended>().ToArray();
                                ReqString = ParseToJSONMessage(DataDetails, typeof(CustomerDataExtended[]));
                            }
                            else if (RequestParms.SearchMode == SmartSearchMode.RM)
                            {
                                RMData[] MyRMDetails = oSearchDetails.ToList<RMDataExtended>().ToArray();
                                RMDetails = MyRMDetails;
                                ReqString = ParseToJSONMessage(RMDetails, typeof(RMDataExtended[]));

                            }

                        }
                        else
                        {
                            return null;
                        }

                        return ReqString;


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

            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// This function serializes the data from DB service to string used for jQuery autocomplete
        /// </summary>
        internal string ParseToJSONMessage(object oMessage, Type type)
        {
            // Serializes oMessage with a DataContractJsonSerializer for the given type into memory
            // and returns the JSON text. The type must describe the runtime object, as the
            // RMDataExtended[] calls show.
            MemoryStream stream;
            try
            {
                stream = new MemoryStream();
                DataContractJsonSerializer Serializer = new DataContractJsonSerializer(type);
                Serializer.WriteObject(stream, oMessage);
                // WriteObject leaves the position at the end of the stream. Rewinding to 0 lets
                // the reader see the JSON; without it, ReadToEnd would return an empty string.
                stream.Position = 0;
                // The serializer writes UTF-8 by default, which matches the reader's default
                // encoding.
                StreamReader sr = new StreamReader(stream);
                return sr.ReadToEnd();
            }
            catch (Exception)
            {
                // Any failure becomes an empty string instead of an exception, so callers see ""
                // rather than a fault.
                return string.Empty;
            }

            finally
            {
                stream = null;
            }
        }
        #endregion

        /// <summary>
        /// RM group lookup by login and search string, stored in the static RMDataDemo. An empty
        /// table gives an empty array, and a null table returns the value an earlier call stored.
        /// </summary>
        public RMDataDemo[] Get_RM_Details(string I_strLoginID,string searchString)
        {
            try
            {

                DBSearchEngine OBJ = new DBSearchEngine();
                DataTable oRMDataDemo = OBJ.DB_Fill_RM_GroupMap(I_strLoginID, searchString); // added searchString new parameter along with I_strLoginID 
                if (oRMDataDemo != null)
                {
                    if (oRMDataDemo.Rows.Count > 0)
                    {
                        RMDataDemo = oRMDataDemo.ToList<RMDataDemo>().ToArray();
                    }
                    else
                    {
                        RMDataDemo = oRMDataDemo.ToList<RMDataDemo>().ToArray();
                    }
                }
                return RMDataDemo;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Converts the RM details table for the query, login and entity directly, with no caching
        /// or filtering.
        /// </summary>
        RMData[] ISearchEngine.GetRMDetails(string QueryString, string LoginID, string EntityID)
        {
            RMData[] CustomerDetails = null;
            string RMQueryString = null;

            DataTable DTTest = null;
            try
            {
                DTTest = new DataTable("RMDATA");
                RMQueryString = QueryString;
                DBSearchEngine DB = new DBSearchEngine();

                CustomerDetails = DB.GetRMDetails(RMQueryString, LoginID, EntityID).ToList<RMData>().ToArray();

                return CustomerDetails;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
            }
        }


        /// <summary>
        /// Customers for one RM over a date range. The dates go to the query as the caller's
        /// strings and are not parsed here.
        /// </summary>
        Custdata[] ISearchEngine.GetCustomerDetailsForRM(string RMID, string LoginID, string EntityID, string Fromdate, string Todate)
        {
            Custdata[] CustomerDetails = null;

            DataTable DTTest = null;
            try
            {
                DTTest = new DataTable("RMDATA");

                DBSearchEngine DB = new DBSearchEngine();

                CustomerDetails = DB.GetCustomerDetailsForRM(RMID, LoginID, EntityID, Fromdate, Todate).ToList<Custdata>().ToArray();

                return CustomerDetails;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same as Get_RM_Details with an extra query string. It shares the static RMDataDemo with
        /// that method, so either call can replace the other's result.
        /// </summary>
        public RMDataDemo[] Get_RM_DetailsWithMode(string QueryString, string I_strLoginID, string searchString)
        {
            try
            {

                DBSearchEngine OBJ = new DBSearchEngine();
                DataTable oRMDataDemo = OBJ.DB_Fill_RM_GroupMapWithMode(QueryString,I_strLoginID, searchString); // added searchString new parameter along with I_strLoginID 
                if (oRMDataDemo != null)
                {

                    if (oRMDataDemo.Rows.Count > 0)
                    {
                        RMDataDemo = oRMDataDemo.ToList<RMDataDemo>().ToArray();
                    }
                    else
                    {
                        RMDataDemo = oRMDataDemo.ToList<RMDataDemo>().ToArray();
                    }
                }
                return RMDataDemo;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Bond product search by name, held in a local variable. A null table returns null and an
        /// empty table returns an empty array.
        /// </summary>
        public Bonds_productDetailsDC[] Get_Bonds_Product_Search_details(string strProductName)
        {
            Bonds_productDetailsDC[] Bonds_Product_Details_IPO = null;
            try
            {
                DBSearchEngine DB = new DBSearchEngine();
                DataTable oBonds_Product_Details_IPO = DB.DB_Get_Bonds_Product_Search_details(strProductName);
                if (oBonds_Product_Details_IPO != null)
                {
                    if (oBonds_Product_Details_IPO.Rows.Count > 0)
                    {
                        Bonds_Product_Details_IPO = oBonds_Product_Details_IPO.ToList<Bonds_productDetailsDC>().ToArray();
                    }
                    else
                    {
                        Bonds_Product_Details_IPO = oBonds_Product_Details_IPO.ToList<Bonds_productDetailsDC>().ToArray();
                    }
                }
                return Bonds_Product_Details_IPO;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Customers with CIF numbers for an entity, login and LRC mode, converted directly.
        /// </summary>
        public CustCIFData[] GetCustomerWithCIF(string EntityId, string LoginID, string LRCMode)
        {
            CustCIFData[] ArrCustCIF = null;

            DataTable DT = null;
            try
            {
                DT = new DataTable("dtCust");
                DBSearchEngine DBService = new DBSearchEngine();

                ArrCustCIF = DBService.DB_GetCustomerWithCIF(EntityId, LoginID, LRCMode).ToList<CustCIFData>().ToArray();

                return ArrCustCIF;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Customer search that takes a CustomerType. Unlike CustomerSearch, it does not strip
        /// "|FENTITY|" from the query.
        /// </summary>
        CustomerData[] ISearchEngine.CustomerSearchNew(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode, string CustomerType)
        {
           
            try
            {
                return SearchCustomerOnModeNew(QueryString, Mode, EntityID, LoginId, LRCMode, I_Calling_Mode, CustomerType);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Same flow as SearchCustomerOnMode, except that the NONLRC branch uses the query that
        /// accepts CustomerType and receives no picker properties.
        /// </summary>
        private CustomerData[] SearchCustomerOnModeNew(string Query, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode, string CustomerType)
        {
          
            try
            {

                if (Query != "")
                {
                    DBSearchEngine OBJ = new DBSearchEngine();
                    if (LRCMode.ToUpper().ToString() == "LRC")
                    {
                        DataTable DTData = OBJ.GetCustomerData(Query, Mode, EntityID, LoginId);

                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();                                
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }
                    else if (LRCMode.ToUpper().ToString() == "NONLRC")
                    {

                        // CustomerType reaches only this non-LRC query; the LRC and MASSMARKET
                        // branches ignore it.
                        DataTable DTData = OBJ.GetCustomerDataNonLRCNew(Query, Mode, EntityID, I_Calling_Mode, CustomerType);
                        
                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {                                
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();                               
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }
                    }
                    else if (LRCMode.ToUpper().ToString() == "MASSMARKET")
                    {
                        DataTable DTData = OBJ.GetCustomerDatamMassMarket(Query, Mode, EntityID, LoginId);
                        if (DTData != null)
                        {
                            if (DTData.Rows.Count > 0)
                            {
                                CustDetailsRunTime = DTData.ToList<CustomerData>().ToArray();
                            }
                            else
                            {
                                return new CustomerData[0];
                            }
                        }
                        else
                        {
                            return new CustomerData[0];
                        }

                    }

                    CustDetailsRunTimeQuick = CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                    if (LRCMode == "MASSMARKET")
                    {
                        if (CustDetailsRunTimeQuick.Length != 0)
                        {
                            return CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        }
                        else
                        {
                            return CustDetailsRunTime.Where(x => x.AH_Doc_ID.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        }
                    }


                    switch (Mode)
                    {
                        case CustomerSearchMode.CustomerName:
                            return CustDetailsRunTime.Where(x => x.CustomerName.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.CustomerID:

                            return CustDetailsRunTime.Where(x => x.CustomerID.ToString().IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.CIFNUMBER:
                            return CustDetailsRunTime.Where(x => x.AH_CIF_No.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.ACCOUNTNUMBER:
                            return CustDetailsRunTime.Where(x => x.AccountNo.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();

                        case CustomerSearchMode.CUSTOMERTYPE:
                            return CustDetailsRunTime.Where(x => x.AH_Type_1.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        case CustomerSearchMode.DOCID:
                            return CustDetailsRunTime.Where(x => x.AH_Doc_ID.IndexOf(Query, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                        default:
                            return CustDetailsRunTime;

                    }
                    
                }
                
                return new CustomerData[0];

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Converts the MI number rows for a search term, entity, portfolio and customer directly,
        /// with no filtering here.
        /// </summary>
        public CDMINoDetails[] GetMINosForCustomer(string txtMINoSearchTerm, string EntityId, string Portfolio, string CustID)
        {
            CDMINoDetails[] CDMIDetails = null;
            try
            {
                DataTable dt = new DataTable("dtMINos");
                DBSearchEngine OBj = new DBSearchEngine();
                CDMIDetails = OBj.DB_GetMINosForCustomer(txtMINoSearchTerm, EntityId, Portfolio, CustID).ToList<CDMINoDetails>().ToArray();
                return CDMIDetails;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Added 20/10/2013 to get the Dealers
        /// </summary>
        Dealer_Ref[] ISearchEngine.Get_Dealers(string I_Entity_id, string strsearch)
        {
            // Dealer lookup for an entity and search text, stored in the static Dealer_Data. A
            // null table returns whatever an earlier call stored, and an empty table gives an
            // empty array.
            try
            {

                DBSearchEngine OBJ = new DBSearchEngine();
                DataTable oDealer_Data = OBJ.DB_Get_Dealers(I_Entity_id, strsearch);
                if (oDealer_Data != null)
                {
                    if (oDealer_Data.Rows.Count > 0)
                    {
                        Dealer_Data = oDealer_Data.ToList<Dealer_Ref>().ToArray();
                    }
                    else
                    {
                        Dealer_Data = oDealer_Data.ToList<Dealer_Ref>().ToArray();
                    }
                }
                return Dealer_Data;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

    }
}
