using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ServiceModel;
using Microsoft.VisualBasic;

namespace PelroRio.DataContracts.CustomerPicker
{

	/// <summary>
	///  this representes a specific result item. 
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/CustomerPicker/15/SEP/2015/CustomerSearchResultDTO/")]
	public class CustomerSearchResultDTO: IEquatable<CustomerSearchResultDTO>
	{

		private long _ID;
		private string _Name;
		private string _CounterpartyCode;
		private string _DocType;
		private string _DocID;
		private string _SubStatus;
		private string _Type;
		private string _CIFNo;
		private string _CreditAccountNo;
		private string _AIOAccountNo;
		private string _EitherToSign;
		private string _RegisterDate;
		private string _LimitStatus;
		private string _SearchedFor;

		/// <summary>
		/// The Name values here, including spaces, are the element names on the wire; changing them
		/// breaks clients that expect the current names.
		/// </summary>
		[MessageBodyMember(Name = "ID")]
		public  long ID { get => _ID; set => _ID = value; }

		[MessageBodyMember(Name = "Name")]
		public  string Name { get => _Name; set => _Name = value; }

		[MessageBodyMember(Name = "Counterparty Code")]
		public  string CounterpartyCode { get => _CounterpartyCode; set => _CounterpartyCode = value; }

		[MessageBodyMember(Name = "Doc Type")]
		public  string DocType { get => _DocType; set => _DocType = value; }

		[MessageBodyMember(Name = "Doc Id")]
		public  string DocID { get => _DocID; set => _DocID = value; }

		[MessageBodyMember(Name = "Sub Status")]
		public  string SubStatus { get => _SubStatus; set => _SubStatus = value; }

		[MessageBodyMember(Name = "Type")]
		public  string Type { get => _Type; set => _Type = value; }

		[MessageBodyMember(Name = "CIF No")]
		public  string CIFNo { get => _CIFNo; set => _CIFNo = value; }

		[MessageBodyMember(Name = "Credit Account No")]
		public  string CreditAccountNo { get => _CreditAccountNo; set => _CreditAccountNo = value; }

		[MessageBodyMember(Name = "AIO Account no")]
		public  string AIOAccountNo { get => _AIOAccountNo; set => _AIOAccountNo = value; }

		/// <summary>
		/// No explicit Name, so the element uses the property name.
		/// </summary>
		[MessageBodyMember]
		public  string EitherToSign { get => _EitherToSign; set => _EitherToSign = value; }

		[MessageBodyMember]
		public  string RegisterDate { get => _RegisterDate; set => _RegisterDate = value; }

		[MessageBodyMember(Name = "Limit Status")]
		public  string LimitStatus { get => _LimitStatus; set => _LimitStatus = value; }

		[MessageBodyMember(Name = "Searched By")]
		public string SearchedFor { get => _SearchedFor; set => _SearchedFor = value; }

		/// <summary>
		/// Determines if the calling object is equal to the parameter. two objects are equal when the other is not nothing
		/// and either it is the same object reference, or its Name, ID and DocID have the same value.
		/// </summary>
		/// <param name="other">the object to compair two</param>
		/// <returns>True when both objects are equal and False when they are not</returns>
		public bool Equals(CustomerSearchResultDTO other)
		{
			// A null other is never equal, which also protects the comparisons below from a null
			// reference.
			if (Information.IsNothing(other))
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// Only Name, ID and DocID take part in equality; CompareString with false is
			// case-sensitive and treats null and empty string as equal. GetHashCode is not
			// overridden to match, so hash-based collections do not group equal items.
			if (Operators.CompareString(this.Name, other.Name, false) == 0 && this.ID == other.ID && Operators.CompareString(this.DocID, other.DocID, false) == 0)
				return true;
			return false;
		}

		/// <summary>
		/// Creates the string representation of this object.
		/// </summary>
		/// <returns> this is a customer name </returns>
		/// <remarks>this is a customer name</remarks>
		public override string ToString()
		{
			// May return null when Name has not been set.
			return Name;
		}
	}
}
