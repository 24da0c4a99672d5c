/*
 * Data contract gathering the trade-level details of one note deal: product and customer, the
 * asset traded, quantities, prices and proceeds, settlement currencies and dates, direction and
 * curve. All nineteen members are strings with Order 1 to 19. Dates such as Trade_Date and numbers
 * such as No_Of_Shares or Spot_Price therefore reach callers unparsed, in whatever format the
 * producer wrote.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_NoteDealDetails
    {
		[DataMember(Order = 1)]
        public string Note_Product_Name {get;set;}
		
		[DataMember(Order = 2)]
		public string Customer_Name { get; set; }
		
		[DataMember(Order = 3)]
		public string Trade_Date { get; set; }
		
		[DataMember(Order = 4)]
		public string Value_Date { get; set; }
		
		[DataMember(Order = 5)]
		public string Asset_Long_Name { get; set; }
		
		[DataMember(Order = 6)]
		public string Asset_Code { get; set; }
		
		[DataMember(Order = 7)]
		public string No_Of_Shares { get; set; }
		
		[DataMember(Order = 8)]
		public string Customer_Price { get; set; }
		
		[DataMember(Order = 9)]
		public string Proceeds { get; set; }
		
		[DataMember(Order = 10)]
		public string Note_Ccy { get; set; }
		
		[DataMember(Order = 11)]
		public string Spot_Price { get; set; }
		
		[DataMember(Order = 12)]
		public string Misc12 { get; set; }
		
		[DataMember(Order = 13)]
		public string Misc13 { get; set; }
		
		[DataMember(Order = 14)]
		public string BS_Direction { get; set; }
		
		[DataMember(Order = 15)]
		public string IPO_Order_Type { get; set; }
		
		[DataMember(Order = 16)]
		public string Sett_Currency { get; set; }
		
		/// <summary>
		/// Without an explicit Name, the property name is the serialized element name, so renaming
		/// settlement_date or fixing its casing changes the wire format even though Order stays 17.
		/// </summary>
		[DataMember(Order = 17)]
        public string settlement_date {get;set;}
		
		[DataMember(Order = 18)]
        public string Curve_Code {get;set;}
		
		[DataMember(Order = 19)]
        public string AmtMethod {get;set;}

	}
}
