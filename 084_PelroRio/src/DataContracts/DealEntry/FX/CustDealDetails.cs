namespace PelroRio.DataContracts.DealEntry.FX
{
	#region Directives.

	using System;
	using System.Runtime.Serialization;

	#endregion

	/// <summary>
	/// This contains the data contract class that holds a customer's deal details.
	/// </summary>
	[DataContract]
	public class CustDealDetails
	{
		#region Class Properties.

		/// <summary>
		/// This property gets and sets ActiveYN_Flag.
		/// </summary>
		[DataMember]
		public string  ActiveYN_Flag { get; set; }

		/// <summary>
		/// This property gets and sets Deal_Status.
		/// </summary>
		[DataMember]
		public string  Deal_Status { get; set; }

		/// <summary>
		/// This property gets and sets Cust_Name.
		/// </summary>
		[DataMember]
		public string  Cust_Name { get; set; }

		/// <summary>
		/// This property gets and sets Deal_Pair.
		/// </summary>
		[DataMember]
		public string  Deal_Pair { get; set; }

		/// <summary>
		/// This property gets and sets Deal_No.
		/// </summary>
		[DataMember]
		public long  Deal_No { get; set; }

		/// <summary>
		/// This property gets and sets Deal_Type_Code.
		/// </summary>
		[DataMember]
		public string  Deal_Type_Code { get; set; }

		/// <summary>
		/// This property gets and sets Maturity_Date.
		/// </summary>
		[DataMember]
		public DateTime? Maturity_Date { get; set; }

		/// <summary>
		/// This property gets and sets Ccy1_Amt.
		/// </summary>
		[DataMember]
		public double? Ccy1_Amt { get; set; }

		/// <summary>
		/// This property gets and sets Ccy2_Amt.
		/// </summary>
		[DataMember]
		public double? Ccy2_Amt { get; set; }

		/// <summary>
		/// This property gets and sets Deal_Dir.
		/// </summary>
		[DataMember]
		public string  Deal_Dir { get; set; }

		/// <summary>
		/// This property gets and sets Time_Option_YN.
		/// </summary>
		[DataMember]
		public string  Time_Option_YN { get; set; }

		/// <summary>
		/// This property gets and sets FX_product_Code.
		/// </summary>
		[DataMember]
		public string  FX_product_Code { get; set; }

		/// <summary>
		/// This property gets and sets Flexi_YN.
		/// </summary>
		[DataMember]
		public string  Flexi_YN { get; set; }

		/// <summary>
		/// This property gets and sets Deal_Product.
		/// </summary>
		[DataMember]
		public string  Deal_Product { get; set; }

		/// <summary>
		/// This property gets and sets RemainingAmtCCY1.
		/// </summary>
		[DataMember]
		public double? RemainingAmtCCY1 { get; set; }

		/// <summary>
		/// This property gets and sets FWD_Contract_No.
		/// </summary>
		[DataMember]
		public string FWD_Contract_No { get; set; }

		#endregion
	}
}
