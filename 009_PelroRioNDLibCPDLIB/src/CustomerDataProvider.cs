/*
 * Serves customer searches and their supporting settings by forwarding each request through
 * CustomerSearchClientWrapper and reshaping the replies. GetSearchResult rejects blank search text
 * before any remote call. It then copies the service reply into the shared data-contract response
 * type. The other public methods pass an entity id and filters to the wrapper and return its data.
 * GetCustomGridColumnNames first asks whether custom column names are enabled. No state is kept
 * between calls.
 */
using PelroRio.NDLib.CPDLIB.SVCCustomerSearch;
using PelroRio.NDLib.CPDLIB.ProxyWrapper;
using PelroRio.DataContracts.CustomerPicker;
using System;
using System.Collections.Generic;


using CPD=PelroRio.DataContracts.CustomerPicker;
using ENC = PelroRio.DataContracts.Enums.CustomerPicker;



namespace PelroRio.NDLib.CPDLIB
{
    public class CustomerDataProvider
    {
        public CPD.CustomerSearchQueryReponse GetSearchResult(CPD.CustomerSearchQuery SearchQuery,
                CPD.CustomerPickerParams PickerParams)
        {
            // Exceptions from the wrapper call are rethrown, so service failures reach the caller
            // instead of becoming a failed response.
            try
            {
                #region - Validating search text -

                // A null query, null text or whitespace-only text such as "   ", which trims to
                // "", returns this failure without calling the service, with PageSize fixed at 10
                // and TotalMatches at 0.
                if (SearchQuery == null || SearchQuery.SearchedText == null || SearchQuery.SearchedText.Trim().Equals(""))
                    return new CPD.CustomerSearchQueryReponse()
                                {
                                    FailureMessage = "Search text should not be empty!",
                                    PageSize = 10,
                                    Result = null,
                                    Success = false,
                                    TotalMatches = 0
                                };


                #endregion

                #region - Calling Service -

                PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchQueryReponse
                    oRes = CustomerSearchClientWrapper.GetSearchResult(new SVCCustomerSearch.CustomerSearchRequest()
                                                                        {
                                                                            SearchQuery = SearchQuery,
                                                                            PickerParameters = PickerParams
                                                                        });
                #endregion

                // The reply is a message-contract type from the SVCCustomerSearch namespace, so
                // its five fields are copied one by one into the CPD response; Result is the same
                // array reference, not a copy.
                return new CPD.CustomerSearchQueryReponse()
                            {
                                FailureMessage = oRes.FailureMessage,
                                Result = oRes.Result,
                                TotalMatches = oRes.TotalMatches,
                                PageSize = oRes.PageSize,
                                Success = oRes.Success
                            };
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }
        }

        public bool UseCustomerDetail_MiscTable(
                            int EntityID)
        {
            return CustomerSearchClientWrapper.CaptureAdditionalCustomerDetails(EntityID);
        }

        public string[] SearchFieldList(
                                        ENC.EN_Account_Type AccountType,
                                        ENC.EN_Customer_Or_Account_Filter C_Or_A_Filter,
                                        int EntityID,
                                        ref int DefaultSearchFieldIndex)
        {
            PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchFieldResponse oRes =
                            CustomerSearchClientWrapper.SearchFieldList(new SVCCustomerSearch.CustomerSearchFieldRequest(){
                                AccountType = AccountType,
                                C_Or_A_Filter = C_Or_A_Filter,
                                EntityID = EntityID
                            });

            // The value passed in through the ref argument is ignored and replaced with the index
            // the service returns.
            DefaultSearchFieldIndex = oRes.DefaultSearchFieldIndex;

            return oRes.SearchFields;
        }


        public Dictionary<string,string> GetCustomGridColumnNames(
                                        int EntityID,
                                        ENC.EN_Account_Type AccountType,
                                        ENC.EN_Customer_Or_Account_Filter CAFilter)
        {
            Dictionary<string,string> dicCustomColumns = new Dictionary<string,string>();

               // If the entity does not use custom names, the result is an empty dictionary, not
               // null, after one remote call; otherwise a second call fetches the list.
               if (this.UseCustomNamesInCustomerSearchGridColumns(EntityID))
               {
                   SVCCustomerSearch.SearchResultFieldNamesRequest RESTreq = new SVCCustomerSearch.SearchResultFieldNamesRequest();
                   RESTreq.AccountType = AccountType;
                   RESTreq.C_Or_A_Filter = CAFilter;
                   RESTreq.EntityID = EntityID;

                   SVCCustomerSearch.CVPair[] cpArr = CustomerSearchClientWrapper.CustomColumnNameList(RESTreq).KeyValuePair;

                   foreach (SVCCustomerSearch.CVPair cpArrLoop in cpArr)
                       dicCustomColumns.Add(cpArrLoop.Code.Trim().ToUpper(), cpArrLoop.Value);
               }

               return dicCustomColumns;
        }


        private bool  UseCustomNamesInCustomerSearchGridColumns(int EntityID)
        {
            return CustomerSearchClientWrapper.UseCustomNamesInCustomerSearchGridColumns(EntityID);
        }
    }
}
