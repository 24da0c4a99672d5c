using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CVP
{
	/// <summary>
	/// Which code/value list to fetch, its filter and sort order.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/CVP/09/SEP/2015/CVPRequest/")]
	public class CVPRequest
	{
		[DataMember]
		public PelroRio.DataContracts.Enums.CVP.CVPType TypeOfCVP { get; set; }
		[DataMember]
		public PelroRio.DataContracts.Enums.CVP.CVPSortType SortBy { get; set; }
		[DataMember]
		public CVPFilterArgs Filter { get; set; }
		[DataMember]
		public bool AddALLToListIfNoDataFound { get; set; }
	}
}
