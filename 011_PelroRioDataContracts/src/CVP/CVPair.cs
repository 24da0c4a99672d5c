using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CVP
{
	/// <summary>
	/// One code and its display value.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/CVP/09/SEP/2015/CVPair/")]
	public class CVPair
	{
		[DataMember]
		public string Code { get; set; }
		[DataMember]
		public string Value { get; set; }
	}
}
