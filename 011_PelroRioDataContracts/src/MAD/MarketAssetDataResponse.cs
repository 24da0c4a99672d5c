/*
 * Returns market assets as an array of code/value pairs, together with a status flag, a failure
 * message, and DisplayMember and ValueMember names.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.MAD
{
	/// <summary>
	/// The market assets as code/value pairs.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/MAD/09/SEP/2015/MarketAssetDataResponse/")]
	public class MarketAssetDataResponse
	{
		[DataMember]
		public PelroRio.DataContracts.CVP.CVPair[] CVPair { get; set; }
		/// <summary>
		/// This is false unless it is set.
		/// </summary>
		[DataMember]
		public bool StatusFlag { get; set; }
		[DataMember]
		public string DisplayMember { get; set; }
		[DataMember]
		public string ValueMember { get; set; }
		[DataMember]
		public string FailureMessage { get; set; }
	}
}
