using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
	/// <summary>
	/// An entity by its code, id and name.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioEntityDTO/")]
	public class PelroRioEntityDTO
	{
		[DataMember]
		public string EntityCode { get; set; }
		[DataMember]
		public long EntityID { get; set; }
		[DataMember]
		public string EntityName { get; set; }
	}
}
