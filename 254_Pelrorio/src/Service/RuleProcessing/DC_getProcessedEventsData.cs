/*
 * Data contract for one processed event row. Its thirteen members have the same names, types and
 * Order values as DC_getPendingEventsData, so a row of one type can be copied member by member
 * into the other. Apart from the long note_master_id, every value is a string, and callers must
 * agree on date and amount formats.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.RuleProcessing
{
    [DataContract]
    public class DC_getProcessedEventsData
    {
		[DataMember(Order = 1)]
        public long note_master_id { get; set; }

		[DataMember(Order = 2)]
        public string Product_Name { get; set; }

		[DataMember(Order = 3)]
        public string currency { get; set; }

		[DataMember(Order = 4)]
        public string Nominal_Amount { get; set; }

		[DataMember(Order = 5)]
        public string Event_Name { get; set; }

		[DataMember(Order = 6)]
        public string RS_Schedule_Date { get; set; }

		[DataMember(Order = 7)]
        public string RS_Schedule_PreDate { get; set; }

		[DataMember(Order = 8)]
        public string Strategy_Code { get; set; }

		[DataMember(Order = 9)]
        public string PS_Status { get; set; }

		[DataMember(Order = 10)]
        public string ScheduleCode { get; set; }

		[DataMember(Order = 11)]
        public string PS_Id { get; set; }

		[DataMember(Order = 12)]
        public string Issuer { get; set; }

		[DataMember(Order = 13)]
        public string Template_ID { get; set; }

	}
}
