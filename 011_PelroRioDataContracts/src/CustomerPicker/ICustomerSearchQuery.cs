/*
 * Defines a customer search request, implemented by CustomerSearchQuery: the text, the field or
 * column to search, the page and an exact-match flag.
 */
using PelroRio.DataContracts.Enums.CustomerPicker;

namespace PelroRio.DataContracts.CustomerPicker
{
	public interface ICustomerSearchQuery
	{
		string SearchedText { get; set; }


		SearchedFieldType SearchedField { get; set; }


		string SearchedFieldName { get; set; }

		int PageNumber { get; set; }

		bool SearchForExactMatch { get; set; }


	}
}
