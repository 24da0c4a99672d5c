using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Timezone
{
	/// <summary>
	/// An entity's business date and business date-time.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Timezone/09/SEP/2015/PelroRioTimeZoneInfo/")]
	public class PelroRioTimeZoneInfo
	{
		[DataMember]
		public DateTime BusinessDate { get; set; }
		[DataMember]
		public DateTime BusinessDateTime { get; set; }
	}
}
