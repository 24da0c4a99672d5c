/*
 * Carries one order record as 79 string properties in a fixed serialization sequence, and is the
 * element type of the array Get_OrderDetails returns. No values are parsed or checked here:
 * prices, quantities, dates and flags all travel as text in whatever format the producer writes.
 * The explicit Order values run from 1 to 79 without gaps or repeats and fix the element sequence
 * in each serialized record, so clients and service must share the same numbering.
 */
using System.Runtime.Serialization;

namespace PelroRio.ServicesMIFID.OrderManagement.DataContract
{
    /// <summary>
    /// No Name or Namespace is given, so the contract name is the class name and the namespace is
    /// derived from the CLR namespace; moving or renaming the class changes both and breaks
    /// existing clients.
    /// </summary>
    [DataContract]
    public class OrderDetails
    {
        /// <summary>
        /// The data contract serializer writes members in ascending Order and expects that sequence
        /// when reading; an element arriving out of sequence is skipped as unknown, leaving its
        /// property null. The blank line below does not detach the attribute from the property.
        /// </summary>
        [DataMember(Order = 1)]

        public string BS_indicator { get; set; }

        [DataMember(Order = 2)]

        public string Instrument_identification { get; set; }
		
		[DataMember(Order = 3)]

        public string Unit_price_and_price_notation { get; set; }

        [DataMember(Order = 4)]

        public string Price { get; set; }

        [DataMember(Order = 5)]

        public string Price_multiplier { get; set; }

        [DataMember(Order = 6)]

        public string Currency_1 { get; set; }

        [DataMember(Order = 7)]

        public string Currency_2 { get; set; }

        /// <summary>
        /// Quantities, like Remaining_quantity and Modified_quantity further down, are text, so any
        /// arithmetic on them needs parsing by the consumer.
        /// </summary>
        [DataMember(Order = 8)]

        public string Initial_quantity { get; set; }

        [DataMember(Order = 9)]

        public string Quantity_notation { get; set; }

        [DataMember(Order = 10)]

        public string Validity_period { get; set; }

        [DataMember(Order = 11)]

        public string Order_Type { get; set; }

        [DataMember(Order = 12)]

        public string Client_instruction { get; set; }

        /// <summary>
        /// No Name is set, so each property name becomes its element name verbatim; renaming a
        /// property such as this one renames its element on the wire.
        /// </summary>
        [DataMember(Order = 13)]

        public string Order_date_time { get; set; }

        [DataMember(Order = 14)]
		
        public string Aggregated_orders { get; set; }

        [DataMember(Order = 15)]
		
        public string Warning { get; set; }

        [DataMember(Order = 16)]
		
		public string Transmitted_date_time { get; set; }
		
        [DataMember(Order = 17)]

        public string Received_date_time { get; set; }

        [DataMember(Order = 18)]

        public string Message_from_or_to_trading_venue { get; set; }

        [DataMember(Order = 19)]

        public string Message_from_or_to_investment_firm { get; set; }

        [DataMember(Order = 20)]

        public string Order_sequence { get; set; }

        [DataMember(Order = 21)]

        public string Remaining_quantity { get; set; }

        [DataMember(Order = 22)]

        public string Modified_quantity { get; set; }

        /// <summary>
        /// Identifiers travel as strings too, so leading zeros or non-numeric ids are kept exactly
        /// as sent.
        /// </summary>
        [DataMember(Order = 23)]

        public string Order_id { get; set; }

        [DataMember(Order = 24)]

        public string Order_child_id { get; set; }

        [DataMember(Order = 25)]

        public string Client_Id { get; set; }

        [DataMember(Order = 26)]

        public string System_name { get; set; }

        [DataMember(Order = 27)]

        public string Expiry_date { get; set; }

        [DataMember(Order = 28)]

        public string Notional_1 { get; set; }

        [DataMember(Order = 29)]

        public string Notional_2 { get; set; }

        [DataMember(Order = 30)]

        public string Order_status { get; set; }

        [DataMember(Order = 31)]

        public string Delivery_type { get; set; }

        [DataMember(Order = 32)]

        public string Option_type { get; set; }

        [DataMember(Order = 33)]

        public string Cut_off { get; set; }

        [DataMember(Order = 34)]

        public string Waiver_indicator { get; set; }

        [DataMember(Order = 35)]

        public string Option_exercise_style { get; set; }

        [DataMember(Order = 36)]

        public string Portfolio { get; set; }
		
        /// <summary>
        /// From here the attributes sit at a different indentation directly above each property;
        /// layout has no effect, and each still applies to the property that follows.
        /// </summary>
        [DataMember(Order = 37)]
	public string Sales_margin { get; set; }
		
        [DataMember(Order = 38)]
	public string Sales_margin_unit { get; set; }
        [DataMember(Order = 39)]
	public string Sales_monetary_margin { get; set; }
		
        [DataMember(Order = 40)]
	public string Sales_monetary_margin_CCY { get; set; }
		
        [DataMember(Order = 41)]
	public string Salesperson_ID_Execution { get; set; }
		
        [DataMember(Order = 42)]
	public string LORVIRA_pricing_system { get; set; }
		
        [DataMember(Order = 43)]
	public string Short_selling_indicator { get; set; }
		
        [DataMember(Order = 44)]
	public string Option_strike_price { get; set; }
		
        [DataMember(Order = 45)]
	public string Option_strike_price_currency { get; set; }
		
        [DataMember(Order = 46)]
	public string Price_Market_Bid_price { get; set; }
		
        [DataMember(Order = 47)]
	public string Price_Market_Offer_price { get; set; }
	
        [DataMember(Order = 48)]
	public string BidForwardPoints { get; set; }
		
        [DataMember(Order = 49)]
	public string OfferForwardPoints { get; set; }
		
        [DataMember(Order = 50)]
	public string BidSwapPoints { get; set; }
		
        [DataMember(Order = 51)]
	public string OfferSwapPoints { get; set; }
	
        [DataMember(Order = 52)]
	public string Up_front_payment { get; set; }
		
        [DataMember(Order = 53)]
	public string Value_date { get; set; }
		
        [DataMember(Order = 54)]
	public string Price_Currency { get; set; }
	
        [DataMember(Order = 55)]
	public string Order_fill_type { get; set; }
		
        [DataMember(Order = 56)]
	public string Order_State_Change_Trigger { get; set; }
		
        [DataMember(Order = 57)]
	public string Order_Fill_Amount { get; set; }
	
        [DataMember(Order = 58)]
	public string Trade_Number { get; set; }
	
        [DataMember(Order = 59)]
	public string MIC_Code { get; set; }
	
        [DataMember(Order = 60)]
	public string Order_Transmitted_To { get; set; }
	
        [DataMember(Order = 61)]
	public string Buyer_Seller_Identification { get; set; }
	
        [DataMember(Order = 62)]
	public string Trading_Capacity { get; set; }
	
        [DataMember(Order = 63)]
	public string Ultimate_Underlying { get; set; }
	
        [DataMember(Order = 64)]
	public string Put_Call_Identifier { get; set; }
	
        [DataMember(Order = 65)]
	public string Maturity_Date { get; set; }
	
        [DataMember(Order = 66)]
	public string BC_Global_LEI { get; set; }
	
        [DataMember(Order = 67)]
	public string ValuationMethodorTrigger { get; set; }
	
        [DataMember(Order = 68)]
	public string ReturnorPayoutTrigger { get; set; }
	
        [DataMember(Order = 69)]
	public string UnderlyingAssetType { get; set; }
	
        [DataMember(Order = 70)]
	public string AssetClass { get; set; }
	
        [DataMember(Order = 71)]
	public string InstrumentType { get; set; }
	
        [DataMember(Order = 72)]
	public string Level { get; set; }
	
        [DataMember(Order = 73)]
	public string UseCase { get; set; }
	
        [DataMember(Order = 74)]
	public string Control_Id { get; set; }

        /// <summary>
        /// The double space in the declaration is only whitespace; the element name is still
        /// Counterparty.
        /// </summary>
        [DataMember(Order = 75)]
	public string  Counterparty { get; set; }

        [DataMember(Order = 76)]
	public string  Buyer { get; set; }

        [DataMember(Order = 77)]
	public string  Seller { get; set; }
	
        [DataMember(Order = 78)]
	public string  Premium { get; set; }
        /// <summary>
        /// Order 79 is the highest, so a new member should take 80 or above, because inserting a
        /// lower value shifts every later element and breaks readers built on the old sequence. If
        /// two members share an Order, ties are broken alphabetically by name.
        /// </summary>
        [DataMember(Order = 79)]
	public string  Instrument_Product_Type { get; set; }

    }
}
