/*
 * Data contract for one event-fixing rule result on a deal, linking the note and trade identifiers
 * to the template, the evaluated rule outcome, its dates and the counterparty details, in
 * serialization order 1 to 26. The int, float and DateTime members are value types. If the
 * serialized data omits one of them, the property keeps its default of 0 or DateTime.MinValue
 * rather than becoming null.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.RuleProcessing
{
    [DataContract]
    public class EVTFIX_Process_Details
    {
		[DataMember(Order = 1)]
        public int Note_Master_Id { get; set; }

		[DataMember(Order = 2)]
        public string deal { get; set; }

		[DataMember(Order = 3)]
        public string Template { get; set; }

		[DataMember(Order = 4)]
        public string Product_Name { get; set; }

		[DataMember(Order = 5)]
        public DateTime DATE { get; set; }

		[DataMember(Order = 6)]
        public DateTime Payment_Date { get; set; }

		[DataMember(Order = 7)]
        public string Field_Display_Name { get; set; }

		/// <summary>
		/// The rule result is a string, so numeric and textual outcomes share this one member, and
		/// the reader decides how to interpret it.
		/// </summary>
		[DataMember(Order = 8)]
        public string RUH_Rule_Result { get; set; }

		[DataMember(Order = 9)]
        public string Rule_Level { get; set; }

		[DataMember(Order = 10)]
        public string Event { get; set; }

		[DataMember(Order = 11)]
        public string NM_SN_Code_All { get; set; }

		[DataMember(Order = 12)]
        public int RUH_ID { get; set; }

		[DataMember(Order = 13)]
        public int PelroRioTradeNo { get; set; }

		[DataMember(Order = 14)]
        public int Template_ID { get; set; }

		[DataMember(Order = 15)]
        public int Template_Sr_No { get; set; }

		[DataMember(Order = 16)]
        public string Type { get; set; }

		[DataMember(Order = 17)]
        public string Customer_Name { get; set; }

		[DataMember(Order = 18)]
        public string Template_code { get; set; }

		[DataMember(Order = 19)]
        public string Link_No { get; set; }

		[DataMember(Order = 20)]
        public string IRS_Deal_No { get; set; }

		[DataMember(Order = 21)]
        public string Scheme { get; set; }

		/// <summary>
		/// A float holds only single precision, roughly seven significant digits, so longer
		/// percentage values are rounded when stored.
		/// </summary>
		[DataMember(Order = 22)]
        public float Strike_Price_Percentage { get; set; }

		[DataMember(Order = 23)]
        public string Verified_YN { get; set; }

		[DataMember(Order = 24)]
        public string Exchange { get; set; }

		[DataMember(Order = 25)]
        public string Counterparty { get; set; }

		[DataMember(Order = 26)]
        public DateTime Trade_Date { get; set; }

    }
}
