/*
 * Carries one source system's SSM_Code and SSM_Name, the item type returned by
 * ISpreadsView.Get_SourceSystem.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SpreadsView
{
	[DataContract]
	public class SourceSystemDC
	{
		[DataMember]
		public string SSM_Code { get; set; }
		[DataMember]
		public string SSM_Name { get; set; }
	}
}
