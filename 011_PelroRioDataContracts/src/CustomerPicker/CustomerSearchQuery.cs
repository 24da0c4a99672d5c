using PelroRio.DataContracts.Enums.CustomerPicker;
using System.ServiceModel;



namespace PelroRio.DataContracts.CustomerPicker
{

	/// <summary>
	/// this data structure stores the criteria on which the search will be performed.
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/CustomerPicker/15/SEP/2015/CustomerSearchQuery/")]
	public class CustomerSearchQuery : ICustomerSearchQuery
	{

		private SearchedFieldType _SearchedField;
		private string _SearchedFieldName;
		private string _SearchedText;
		private int _PageNumber;
		private bool _SearchForExactMatch;

		/// <summary>
		/// the field to search
		/// </summary>
		[MessageBodyMember]
		public SearchedFieldType SearchedField { get => _SearchedField; set => _SearchedField = value; }

		/// <summary>
		/// the database column name to search
		/// </summary>
		[MessageBodyMember]
		public string SearchedFieldName { get => _SearchedFieldName; set => _SearchedFieldName = value; }

		/// <summary>
		/// the String to search
		/// </summary>
		[MessageBodyMember]
		public string SearchedText { get => _SearchedText; set => _SearchedText = value; }

		/// <summary>
		/// Page number of the result set to return; it travels as a message body member with the
		/// other criteria.
		/// </summary>
		[MessageBodyMember]
		public int PageNumber { get => _PageNumber; set => _PageNumber = value; }

		/// <summary>
		/// When true the search text is matched as a whole value rather than as a fragment.
		/// </summary>
		[MessageBodyMember]
		public bool SearchForExactMatch { get => _SearchForExactMatch; set => _SearchForExactMatch = value; }
	}
}
