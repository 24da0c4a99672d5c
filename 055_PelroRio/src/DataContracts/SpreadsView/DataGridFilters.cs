/*
 * Bundles the filters that ISpreadsView.DisplayGridData takes as a single argument. Every field,
 * EntityID included, is a string, and an unset filter arrives as null.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SpreadsView
{
	[DataContract]
	public class DataGridFilters
	{
		[DataMember]
		public string Channel { get; set; }
		[DataMember]
		public string Instrument { get; set; }
		[DataMember]
		public string Product { get; set; }
		[DataMember]
		public string TierCode { get; set; }
		[DataMember]
		public string CustomerSegment { get; set; }
		[DataMember]
		public string Event { get; set; }
		[DataMember]
		public String EntityID { get; set; }
		[DataMember]
		public string Ccy1 { get; set; }
		[DataMember]
		public string Ccy2 { get; set; }
	}
}
