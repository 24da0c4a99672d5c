/*
 * Carries one customer's identifying details as strings: ID, name, CIF number, document ID, type,
 * account number and dealer name. It holds no logic, checks or defaults, so every value arrives
 * exactly as the caller set it.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.Services.ELNRFQ
{
	public class CustomerInfo
	{
		[DataMember]
		public string ID
		{
			get;
			set;
		}

		[DataMember]
		public string CustomerName
		{
			get;
			set;
		}



		[DataMember]
		public string CIFNo
		{
			get;
			set;
		}


		[DataMember]
		public string DocId
		{
			get;
			set;
		}

		[DataMember]
		public string Type
		{
			get;
			set;
		}

		[DataMember]
		public string AccountNo
		{
			get;
			set;
		}

		[DataMember]
		public string DealerName
		{
			get;
			set;
		}

	}
}
