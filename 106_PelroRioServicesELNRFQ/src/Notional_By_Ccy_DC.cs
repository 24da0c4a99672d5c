/*
 * Wraps a single optional Notional string, with no Order and not required.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.ELNRFQ
{
	[DataContract]
	public class Notional_By_Ccy_DC
	{
		[DataMember()]
		public string Notional { get; set; }
	}
}
