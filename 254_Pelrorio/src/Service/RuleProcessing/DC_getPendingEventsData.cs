/*
 * Data contract for one pending event row on a note, carrying its product, amount, event, schedule
 * dates, strategy, status and template references in the fixed serialization order 1 to 13. Only
 * note_master_id is numeric. Amounts, dates and ids are strings, so any parsing or formatting is
 * left to the code that fills or reads the row.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.RuleProcessing
{
    [DataContract]
    public class DC_getPendingEventsData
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
