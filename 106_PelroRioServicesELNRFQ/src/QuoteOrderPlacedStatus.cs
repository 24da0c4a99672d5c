/*
 * Reports a quote's order-placement state as a data contract. The request, order and valid-until
 * times are DateTime values, and the remaining flags are strings. DateTime is a non-nullable value
 * type, so an unset time reads as DateTime.MinValue rather than null.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
	[DataContract]
	public class QuoteOrderPlacedStatus
	{
		[DataMember]
		public DateTime EP_Order_Requested_At { get; set; }

		[DataMember]
		public string EP_Active_YN { get; set; }

		[DataMember]
		public DateTime EP_ValidUntilTime { get; set; }

		[DataMember]
		public string EP_Quote_Ack_Status { get; set; }

		[DataMember]
		public string EP_Trade_Proceed_YN { get; set; }

		[DataMember]
		public string EP_RedirectYN { get; set; }

		[DataMember]
		public DateTime EP_Quote_Request_At { get; set; }

		[DataMember]
		public string EP_CouponPercentage { get; set; }

		[DataMember]
		public string EP_SuitablityRequestYN { get; set; }

		[DataMember]
		public string EP_Order_Requested_YN { get; set; }


	}
}
