/*
 * Carries one customer segment value, the item type returned by ISpreadsView.Get_CustomerSegment.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SpreadsView
{
	[DataContract]
	public class CustomerSegmentDC
	{
		[DataMember]
		public string CustomerSegment { get; set; }
	}
}
