/*
 * Returns the computed date as text with a status flag, which reads as false when the incoming
 * data omits it.
 */
namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
	using System.Runtime.Serialization;

    [DataContract()]
	public class AddWorkingDays_Response
	{
		[DataMember]
		public string sFinalDate { get; set; }
		[DataMember]
		public bool ResponseStatus { get; set; }
    }
}
