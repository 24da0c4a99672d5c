/*
 * Carries the inputs for a working-day date calculation: three currency fields, a start date as
 * text, an integer day count, and entity and product IDs.
 */
namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
	using System.Runtime.Serialization;

    [DataContract()]
	public class AddWorkingDays_Request
	{
		[DataMember]
		public string DepoCcy { get; set; }
		[DataMember]
		public string AltCcy { get; set; }
		[DataMember()]
		public string LocalCcy { get; set; }
		[DataMember]
		public string sDate { get; set; }
		[DataMember]
		public int iDaysToAdd { get; set; }
		[DataMember]
		public string EntityId { get; set; }
		[DataMember]
		public string ProductId { get; set; }
	}
}
