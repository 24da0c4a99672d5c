using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CVP
{
	/// <summary>
	/// The filter of a code/value list request; each kind of filter gives the filter clause that
	/// PELRORIO_CVP_DATA applies.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/CVP/09/SEP/2015/CVPFilterArgs/")]
	public abstract class CVPFilterArgs
	{
		public abstract string FilterString();
	}
}
