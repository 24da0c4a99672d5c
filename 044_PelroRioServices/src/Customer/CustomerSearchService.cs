/*
 * Serves the customer picker. It runs customer or account searches through
 * Customer_Search_DataProvider, maps each result row into a CustomerSearchResultDTO, and exposes
 * the provider's search fields, custom column names and per-entity settings. The total match count
 * comes from a TotalCount column on the first row and is returned with the entity's page size for
 * client paging. The picker's customer-or-account filter decides which column supplies each
 * record's ID and whether the name and document fields are filled. Failures are rethrown wrapped
 * in PelroRioServiceException and logged to disk.
 */
using PelroRio.DataContracts.CustomerPicker;
using PelroRio.DataContracts.Enums.CustomerPicker;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.Customer
{
    public class CustomerSearchService: ICustomerSearchService
    {
        public CustomerSearchService()
        {
            
        }        
    
        public CustomerSearchQueryReponse GetSearchResult(CustomerSearchRequest SearchRequest)
        {

            DataTable result = null;
            CustomerSearchQueryReponse theResponse;
            try
            {

                // The query supplies the search text, field name, page number and exact-match
                // flag, while the picker parameters go to the provider whole.
                result = Customer_Search_DataProvider.Get_Search_Result(SearchRequest.PickerParameters, SearchRequest.SearchQuery.SearchedText, SearchRequest.SearchQuery.SearchedFieldName, SearchRequest.SearchQuery.PageNumber, SearchRequest.SearchQuery.SearchForExactMatch);

                int nItem = 0;
                // TotalCount is read only from the first row and only if that column exists; when
                // the table is empty or lacks the column, TotalMatches stays 0 even if rows are
                // mapped.
                if (result != null && result.Rows.Count > 0)
                {
                    if (result.Columns.Contains("TotalCount"))
                        nItem = Conversions.ToInteger(result.Rows[Conversions.ToInteger("0")].GetRecordValue("TotalCount"));
                }

                var Records = new List<CustomerSearchResultDTO>();

                foreach (DataRow row in result.Rows)
                {
                    CustomerSearchResultDTO theRecord = new CustomerSearchResultDTO();

                    theRecord.AIOAccountNo = Conversions.ToString(row.GetRecordValue("AIO Account No"));
                    theRecord.CounterpartyCode = Conversions.ToString(row.GetRecordValue("Counterparty Code"));
                    theRecord.CreditAccountNo = Conversions.ToString(row.GetRecordValue("Credit Account No"));
                    theRecord.EitherToSign = Conversions.ToString(row.GetRecordValue("Either To Sign"));
                    theRecord.LimitStatus = Conversions.ToString(row.GetRecordValue("Limit Status"));
                    theRecord.SearchedFor = Conversions.ToString(row.GetRecordValue("Searched By"));
                    // ID defaults to 0 and is replaced only for the Account and AccountHolder
                    // filters; for any other filter, Name, CIFNo, DocID, DocType and Type are left
                    // unset.
                    theRecord.ID = 0;

                    if (SearchRequest.PickerParameters.CA_Filter == EN_Customer_Or_Account_Filter.Account)
                    {
                        long id;
                        // TryParse leaves id at 0 when PAN is empty or not a whole number, so the
                        // search does not fail on a bad value; for example, "12345" gives 12345
                        // and "12A" gives 0.
                        long.TryParse(Conversions.ToString(row.GetRecordValue("PAN")), out id);
                        theRecord.ID = id;
                        theRecord.Name = Conversions.ToString(row.GetRecordValue("Name"));
                        theRecord.CIFNo = Conversions.ToString(row.GetRecordValue("CIF No"));
                        theRecord.DocID = Conversions.ToString(row.GetRecordValue("Doc ID"));
                        theRecord.DocType = Conversions.ToString(row.GetRecordValue("Doc Type"));
                        theRecord.Type = Conversions.ToString(row.GetRecordValue("Type"));
                    }
                    else if (SearchRequest.PickerParameters.CA_Filter == EN_Customer_Or_Account_Filter.AccountHolder)
                    {
                        long id;
                        // Account holders take their ID from the AH Id column, parsed the same way
                        // with a fallback of 0.
                        long.TryParse(Conversions.ToString(row.GetRecordValue("AH Id")), out id);
                        theRecord.ID = id;
                        theRecord.Name = Conversions.ToString(row.GetRecordValue("Name"));
                        theRecord.CIFNo = Conversions.ToString(row.GetRecordValue("CIF No"));
                        theRecord.DocID = Conversions.ToString(row.GetRecordValue("Doc ID"));
                        theRecord.DocType = Conversions.ToString(row.GetRecordValue("Doc Type"));
                        theRecord.Type = Conversions.ToString(row.GetRecordValue("Type"));
                    }
                    theRecord.RegisterDate = Conversions.ToString(row.GetRecordValue("RegisterDate"));
                    theRecord.SubStatus = Conversions.ToString(row.GetRecordValue("Sub Status"));

                    Records.Add(theRecord);
                }
                // The page size is fetched from the provider by the picker's entity ID, in a call
                // separate from the search.
                theResponse = new CustomerSearchQueryReponse()
                {
                    Success = true,
                    FailureMessage = string.Empty,
                    Result = Records.ToArray(),
                    TotalMatches = nItem,
                    PageSize = Customer_Search_DataProvider.PageSizeOfCustomerSearch(SearchRequest.PickerParameters.Entity_Id)
                };
            
            } catch (Exception ex) {
                theResponse = new CustomerSearchQueryReponse() {
                    Success = false,
                    FailureMessage = "Error occurred while serving the customer search query!",
                    Result = null,
                    TotalMatches = 0,
                    PageSize = 1
                };
                // The exception is wrapped and rethrown for disk logging.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                result = null;
            }
            return theResponse;
        }

        public bool CaptureAdditionalCustomerDetails(int EntityID)
        {
            try
            {
                // Passes the entity ID to the provider and returns its flag unchanged.
                return Customer_Search_DataProvider.UseCustomerDetail_MiscTable(EntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
        
        public CustomerSearchFieldResponse SearchFieldList(CustomerSearchFieldRequest Request)
        {
            try
            {
                var DefaultSearchFieldIndex = 0;
                // The provider sets DefaultSearchFieldIndex by ref, so it stays 0 if the provider
                // leaves it alone. A null field list leaves SearchFields at its default, but the
                // index is still returned.
                var searchFieldList = Customer_Search_DataProvider.SearchFieldList(Request.EntityID, Request.C_Or_A_Filter, Request.AccountType, ref DefaultSearchFieldIndex);

                var res = new CustomerSearchFieldResponse();
                if (searchFieldList != null)
                {
                    res.SearchFields = searchFieldList.ToArray();
                }
                res.DefaultSearchFieldIndex = DefaultSearchFieldIndex;

                return res;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public SearchResultFieldNamesResponse CustomColumnNameList(SearchResultFieldNamesRequest Request)
        {
            try
            {
                // The request goes to the provider whole, and the provider's result is returned as
                // the KeyValuePair member.
                return new SearchResultFieldNamesResponse()
                {
                    KeyValuePair = Customer_Search_DataProvider.CustomColumnNameList(Request)
                };
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

    }
}
