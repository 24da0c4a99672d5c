using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CVP
{
	/// <summary>
	/// The code/value list returned for a CVP request.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/CVP/09/SEP/2015/CVPResponse/")]
	public class CVPResponse
	{
		[DataMember]
		public CVPair[] CVPData { get; set; }
	}
}
