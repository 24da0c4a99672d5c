/*
 * Defines the WCF data contracts that carry the caller's inputs into the bond calculation service
 * and the calculated figures back out. Only properties marked DataMember are serialized, and since
 * none sets Name, each property name is its name on the wire; renaming a property therefore
 * changes the contract. Most prices, yields, dates and amounts travel as strings, so nothing
 * checks them as numbers or dates when a message is read. CalculateYieldRequest and
 * CalculateYieldResponse use double and int instead. The service creates each response empty and
 * passes it by ref to a wrapper that fills it.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.BondCalculation.DataContracts
{
#region Data Contract - Bond Calc

/// <summary>
/// Full quote result returned by PelroRioBondCalculations: prices and yields as text, the two
/// spread bounds as double, plus successFlag and warningMsg.
/// </summary>
[DataContract]
    public class BondCalculationResponse
    {
		/// <summary>
		/// scheduleYN is a bool despite its YN suffix, so it serializes as true or false rather
		/// than Y or N.
		/// </summary>
		[DataMember()]
		public bool scheduleYN { get; set; }

		[DataMember()]
		public string marketYield { get; set; }

		[DataMember()]
		public string targetCoverPrice { get; set; }

		[DataMember()]
		public string customerCleanPrice { get; set; }

		[DataMember()]
		public string dirtyPrice { get; set; }

		[DataMember()]
		public string marketCleanPrice { get; set; }

		[DataMember()]
		public string marketDirtyPrice { get; set; }

		[DataMember()]
		public string currentYield { get; set; }

		[DataMember()]
		public string YTWCallable { get; set; }

		[DataMember()]
		public string stripYield { get; set; }

		[DataMember()]
		public string YTC { get; set; }
		[DataMember()]
		public string YTP { get; set; }
		[DataMember()]
		public string YTN { get; set; }

		[DataMember()]
		public string customerCost { get; set; }

		[DataMember()]
		public string marginSpread { get; set; }

		[DataMember()]
		public string priceRounding { get; set; }

		[DataMember()]
		public string yieldRounding { get; set; }

		[DataMember()]
		public string marginAmount { get; set; }

		[DataMember()]
		public string modifiedDuration { get; set; }

		[DataMember()]
		public string convexity { get; set; }

		[DataMember()]
		public string YTM { get; set; }

		[DataMember()]
		public string accruedInterest { get; set; }

		[DataMember()]
		public string MarginPrice { get; set; }

		/// <summary>
		/// maxSpread and minSpread are the only double members of this response; a member absent
		/// from an incoming message keeps the default 0.
		/// </summary>
		[DataMember()]
		public double maxSpread { get; set; }

		[DataMember()]
		public double minSpread { get; set; }

		[DataMember()]
		public string Nominal { get; set; }

		[DataMember()]
		public string daysAccrued { get; set; }

		[DataMember()]
		public string AIFactor { get; set; }

		[DataMember()]
		public string warningMsg { get; set; }

		/// <summary>
		/// successFlag stays false on a new response until the calculation code sets it.
		/// </summary>
		[DataMember()]
		public bool successFlag { get; set; }

    }

    /// <summary>
    /// Input for PelroRioBondCalculations; every member, EntityID included, is a string.
    /// </summary>
    [DataContract]
    public class BondCalculationRequest
    {

        [DataMember()]
        public string productID { get; set; }
        [DataMember()]
		public string quantoFXRate { get; set; }
        [DataMember()]
        public string settlementDate { get; set; }
        [DataMember()]
        public string refixIndex { get; set; }
        [DataMember()]
        public string templateID { get; set; }
        [DataMember()]
        public string nominalAmount { get; set; }
        [DataMember()]
        public string bankBaseCurrency { get; set; }
        [DataMember()]
        public string baseCurrency { get; set; }
        [DataMember()]
        public string callDays { get; set; }
        [DataMember()]
        public string assumedRate { get; set; }
        [DataMember()]
        public string orderType { get; set; }
        [DataMember()]
        public string discountMargin { get; set; }
        [DataMember()]
        public string BuySellDirection { get; set; }
        [DataMember()]
        public string perpCheck { get; set; }
        [DataMember()]
        public string interbankLimitPrice { get; set; }
        [DataMember()]
        public string spreadBPS { get; set; }
        [DataMember()]
        public string EntityID { get; set; }

    }

    /// <summary>
    /// Input for UpdateYieldAndPrice. Prices and yields are doubles and EntityID is an int, unlike
    /// the string EntityID on the other requests.
    /// </summary>
    [DataContract]
    public class CalculateYieldRequest
    {
        /// <summary>
        /// strNotemasterID and settlementDate are the only strings in this otherwise numeric
        /// request.
        /// </summary>
        [DataMember()]
        public string strNotemasterID { get; set; }

        [DataMember()]
        public double askPrice { get; set; }

        [DataMember()]
        public double bidPrice { get; set; }

        [DataMember()]
        public double askYield { get; set; }

        [DataMember()]
        public double bidYield { get; set; }

        [DataMember()]
        public int EntityID { get; set; }

        [DataMember()]
        public string settlementDate { get; set; }
    }

   /// <summary>
   /// Result of UpdateYieldAndPrice, carrying ask and bid prices and yields together with
   /// successFlag and warningMsg.
   /// </summary>
   [DataContract]
    public class CalculateYieldResponse
    {
       [DataMember()]
       public double askPrice { get; set; }

       [DataMember()]
       public double bidPrice { get; set; }

       [DataMember()]
       public double askYield { get; set; }

       [DataMember()]
       public double bidYield { get; set; }

       [DataMember()]
       public string warningMsg { get; set; }

       [DataMember()]
       public bool successFlag { get; set; }
    }

	/// <summary>
	/// Input for GetQuoteBasedOnInputs. Besides the common quote fields it carries
	/// commissionTaboutValue, YTMTaboutValue, priceTaboutValue and traderPriceTaboutValue. It has
	/// no quantoFXRate or interbankLimitPrice.
	/// </summary>
	[DataContract]
	public class BondCalculationTaboutRequest
	{
		[DataMember()]
		public string productID { get; set; }
		[DataMember()]
		public string settlementDate { get; set; }
		[DataMember()]
		public string refixIndex { get; set; }
		[DataMember()]
		public string templateID { get; set; }
		[DataMember()]
		public string nominalAmount { get; set; }
		[DataMember()]
		public string bankBaseCurrency { get; set; }
		[DataMember()]
		public string baseCurrency { get; set; }
		[DataMember()]
		public string callDays { get; set; }
		[DataMember()]
		public string assumedRate { get; set; }
		[DataMember()]
		public string orderType { get; set; }
		[DataMember()]
		public string discountMargin { get; set; }
		[DataMember()]
		public string BuySellDirection { get; set; }
		[DataMember()]
		public string perpCheck { get; set; }
		[DataMember()]
		public string commissionTaboutValue { get; set; }
		[DataMember()]
		public string spreadBPS { get; set; }
		[DataMember()]
		public string YTMTaboutValue { get; set; }
		[DataMember()]
		public string priceTaboutValue { get; set; }
		[DataMember()]
		public string traderPriceTaboutValue { get; set; }
		[DataMember()]
		public string EntityID { get; set; }

	}

	/// <summary>
	/// Result of GetQuoteBasedOnInputs. It adds bankCost but has no scheduleYN, Nominal, warningMsg
	/// or successFlag member.
	/// </summary>
	[DataContract]
	public class BondCalculationTaboutResponse
	{
		[DataMember()]
		public string dirtyPrice { get; set; }

		[DataMember()]
		public string targetCoverPrice { get; set; }

		[DataMember()]
		public string marketYield { get; set; }

		[DataMember()]
		public string customerCleanPrice { get; set; }

		[DataMember()]
		public string marketCleanPrice { get; set; }

		[DataMember()]
		public string priceRounding { get; set; }

		[DataMember()]
		public string yieldRounding { get; set; }

		[DataMember()]
		public string marketDirtyPrice { get; set; }

		[DataMember()]
		public string currentYield { get; set; }

		[DataMember()]
		public string bankCost { get; set; }

		[DataMember()]
		public string YTWCallable { get; set; }

		[DataMember()]
		public string stripYield { get; set; }

		[DataMember()]
		public string YTC { get; set; }

		[DataMember()]
		public string YTN { get; set; }

		[DataMember()]
		public string customerCost { get; set; }

		[DataMember()]
		public string marginSpread { get; set; }

		[DataMember()]
		public string marginAmount { get; set; }

		[DataMember()]
		public string modifiedDuration { get; set; }

		[DataMember()]
		public string convexity { get; set; }

		[DataMember()]
		public string YTM { get; set; }

		[DataMember()]
		public string accruedInterest { get; set; }

		[DataMember()]
		public string MarginPrice { get; set; }

		/// <summary>
		/// As in BondCalculationResponse, the spread bounds are doubles while every other figure is
		/// a string.
		/// </summary>
		[DataMember()]
		public double maxSpread { get; set; }

		[DataMember()]
		public double minSpread { get; set; }
		[DataMember()]
		public string YTP { get; set; }
		[DataMember()]
		public string daysAccrued { get; set; }
		[DataMember()]
		public string AIFactor { get; set; }
	}
	/// <summary>
	/// Input for FinIQTSOXInterfaceCalculations. On top of the common quote fields and
	/// quantoFXRate, it carries accruedInterest, executionCleanPrice, multiplyDivide and bankCost,
	/// all as strings.
	/// </summary>
	[DataContract]
	public class TSOXCalculationRequest
	{
		[DataMember()]
		public string productID { get; set; }
		[DataMember()]
		public string quantoFXRate { get; set; }
		[DataMember()]
		public string accruedInterest { get; set; }
		[DataMember()]
		public string settlementDate { get; set; }
		[DataMember()]
		public string refixIndex { get; set; }
		[DataMember()]
		public string templateID { get; set; }
		[DataMember()]
		public string nominalAmount { get; set; }
		[DataMember()]
		public string bankBaseCurrency { get; set; }
		[DataMember()]
		public string baseCurrency { get; set; }
		[DataMember()]
		public string callDays { get; set; }
		[DataMember()]
		public string assumedRate { get; set; }
		[DataMember()]
		public string orderType { get; set; }
		[DataMember()]
		public string discountMargin { get; set; }
		[DataMember()]
		public string BuySellDirection { get; set; }
		[DataMember()]
		public string perpCheck { get; set; }
		[DataMember()]
		public string executionCleanPrice { get; set; }
		/// <summary>
		/// multiplyDivide is free text; nothing in the contract limits which values it holds.
		/// </summary>
		[DataMember()]
		public string multiplyDivide { get; set; }
		[DataMember()]
		public string spreadBPS { get; set; }
		[DataMember()]
		public string EntityID { get; set; }
		/// <summary>
		/// DataContractSerializer orders members that have no Order value alphabetically, so the
		/// position of bankCost in the class does not change the wire format.
		/// </summary>
		[DataMember()]
		public string bankCost { get; set; }
	}
	#endregion
}
