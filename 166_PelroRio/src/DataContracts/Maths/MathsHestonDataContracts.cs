/*
 * Defines the WCF wire contracts that a pricing service exchanges with its callers: request and
 * response shapes for Heston, double-Heston, calibration, Dupire, FXFP, FX collar, barrier and
 * accumulator operations. Most types are message contracts, where one member is placed in the SOAP
 * header and the rest go into the body. The FX collar types are data contracts instead and travel
 * as ordinary serialized parameters. Most responses pair a result value with a ProcessStatus flag
 * and a Boolean status. Many numeric inputs are carried as strings, so the contract does not
 * enforce a number format. The types hold no logic and no shared state.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Maths
{
	#region Barrier Response Application
		/// <summary>
		/// Response for a barrier pricing call. It carries the premium in its header and, in the
		/// body, spreads, rates, volatilities, Greeks and cost figures. Property names become
		/// element names on the wire, so a rename, including of spellings such as
		/// OptionPremiumPrecentage, breaks existing clients unless a Name is set on the attribute.
		/// </summary>
		[MessageContract()]
		public class BarrierResponse
		{
			  /// <summary>
			  /// MessageHeader and MessageHeaderAttribute are the same attribute. This Double
			  /// therefore goes into the SOAP header, unlike every other member of this class.
			  /// </summary>
			  [MessageHeader()]
			 public Double OptionPremiumAmount { get; set; }
			  [MessageBodyMember()]
			 public Double OptionPremiumPrecentage { get; set; }
				/// <summary>
				/// ProcessStatus is serialized as its own type here. It sits alongside the Boolean
				/// RequestStatus rather than replacing it, so callers receive both.
				/// </summary>
				[MessageBodyMember()]
			 public ProcessStatus ResponseFlag { get; set; }
				/// <summary>
				/// An unset Boolean stays false, so a response built without assigning this reads
				/// the same as a failed request.
				/// </summary>
				[MessageBodyMember()]
			 public Boolean RequestStatus { get; set; }
				[MessageBodyMember()]
			 public Double AdjPremiumAmount { get; set; }
				[MessageBodyMember()]
			 public Double UnAdjPremiumAmount { get; set; }
				[MessageBodyMember()]
			 public Double AdjPremiumPrecentage { get; set; }
				[MessageBodyMember()]
			 public Double UnAdjPremiumPercentage { get; set; }
				[MessageBodyMember()]
			 public Double BID_Spread { get; set; }
				[MessageBodyMember()]
			 public Double ASK_Spread { get; set; }
				[MessageBodyMember()]
			 public Double IR1 { get; set; }
				[MessageBodyMember()]
			 public Double IR2 { get; set; }
				[MessageBodyMember()]
			 public Double Compounded_IR1 { get; set; }
				[MessageBodyMember()]
			 public Double Compounded_IR2 { get; set; }
				[MessageBodyMember()]
			 public Double VOL_ATM_MID { get; set; }
				[MessageBodyMember()]
			 public Double VOL_25DP_MID { get; set; }
				[MessageBodyMember()]
			 public Double VOL_25DC_MID { get; set; }
				[MessageBodyMember()]
			 public Double Output_MID_Vol { get; set; }
				[MessageBodyMember()]
			 public Double Output_BID_Vol { get; set; }
				[MessageBodyMember()]
			 public Double Output_ASK_Vol { get; set; }
				[MessageBodyMember()]
			 public Double Delta { get; set; }
				[MessageBodyMember()]
			 public Double Vega { get; set; }
				[MessageBodyMember()]
			 public Double Gamma { get; set; }
				[MessageBodyMember()]
			 public Double VannaCost { get; set; }
				[MessageBodyMember()]
			 public Double VolgaCost { get; set; }
				[MessageBodyMember()]
			 public Double VegaCost { get; set; }
				[MessageBodyMember()]
			 public Double WeightedCost { get; set; }
				[MessageBodyMember()]
			 public Double TouchProbability { get; set; }
				[MessageBodyMember()]
			 public Double StealthCharge { get; set; }
				[MessageBodyMember()]
			 public Double StealthApply { get; set; }
				/// <summary>
				/// These percentage and amount pairs are independent doubles. No member ties one to
				/// the other, and any unset value goes out as 0.
				/// </summary>
				[MessageBodyMember()]
			 public Double DeltaPrecentage { get; set; }
                [MessageBodyMember()]
			 public Double DeltaAmount { get; set; }
                [MessageBodyMember()]
			 public Double VegaPrecentage { get; set; }
                [MessageBodyMember()]
			 public Double VegaAmount { get; set; }
       }
    #endregion
		
		#region  Heston options price request Application
		
			
		/// <summary>
		/// Request for a Heston price. Every input except ConnectionTest is a string, so spot,
		/// rate, tenor and counts arrive as text, and nothing in the contract checks their format.
		/// Unset strings are sent as null.
		/// </summary>
		[MessageContract()]
		public  class HestonPricingRequest
		{
				/// <summary>
				/// Seeded is the only header member of this request. The other members go into the
				/// body, which WCF orders alphabetically by default, not in the order they are
				/// declared here.
				/// </summary>
				[MessageHeaderAttribute()]
				public string Seeded { get; set; }
				[MessageBodyMember()]
				public string AP_User { get; set; }
				/// <summary>
				/// Defaults to false when a client does not set it, so an ordinary pricing call
				/// does not need to mention it.
				/// </summary>
				[MessageBodyMember()]
				public Boolean ConnectionTest { get; set; }
				[MessageBodyMember()]
				public string InitialSpot { get; set; }
				[MessageBodyMember()]
				public string StartDay { get; set; }
				[MessageBodyMember()]
				public string Rate { get; set; }
				[MessageBodyMember()]
				public string DividendYield { get; set; }
				[MessageBodyMember()]
				public string Volatility { get; set; }
				[MessageBodyMember()]
				public string TotalTenor { get; set; }
				[MessageBodyMember()]
				public string NumberOfUnderlyings { get; set; }
				[MessageBodyMember()]
				public string Correlation { get; set; }
				[MessageBodyMember()]
				public string Simulations { get; set; }
				/// <summary>
				/// The init, path and payoff expressions are opaque text to this contract. Whatever
				/// syntax they use is checked only by the code that reads them.
				/// </summary>
				[MessageBodyMember()]
				public string InitExpression { get; set; }
				[MessageBodyMember()]
				public string PathExpression { get; set; }
				[MessageBodyMember()]
				public string PayoffExpression { get; set; }
				[MessageBodyMember()]
				public string CurrencyStr { get; set; }
				[MessageBodyMember()]
				public string GreekListcsv { get; set; }
				[MessageBodyMember()]
				public string AssetList { get; set; }
				[MessageBodyMember()]
				public string Method { get; set; }

		}

		/// <summary>
		/// Same members as HestonPricingRequest plus CalibrateY_N. Because it is a separate type,
		/// it is a separate wire contract, and changes to one class do not carry over to the other.
		/// </summary>
		[MessageContract()]
		public class DoubleHestonPricingRequest
		{
				[MessageHeaderAttribute()]
				public string Seeded { get; set; }
				/// <summary>
				/// Carried as a string, not a Boolean, so the accepted spellings of yes and no are
				/// not fixed by this contract.
				/// </summary>
				[MessageBodyMember()]
				public string CalibrateY_N { get; set; }
				[MessageBodyMember()]
				public string AP_User { get; set; }
				[MessageBodyMember()]
				public Boolean ConnectionTest { get; set; }
				[MessageBodyMember()]
				public string InitialSpot { get; set; }
				[MessageBodyMember()]
				public string StartDay { get; set; }
				[MessageBodyMember()]
				public string Rate { get; set; }
				[MessageBodyMember()]
				public string DividendYield { get; set; }
				[MessageBodyMember()]
				public string Volatility { get; set; }
				[MessageBodyMember()]
				public string TotalTenor { get; set; }
				[MessageBodyMember()]
				public string NumberOfUnderlyings { get; set; }
				[MessageBodyMember()]
				public string Correlation { get; set; }
				[MessageBodyMember()]
				public string Simulations { get; set; }
				[MessageBodyMember()]
				public string InitExpression { get; set; }
				[MessageBodyMember()]
				public string PathExpression { get; set; }
				[MessageBodyMember()]
				public string PayoffExpression { get; set; }
				[MessageBodyMember()]
				public string CurrencyStr { get; set; }
				[MessageBodyMember()]
				public string GreekListcsv { get; set; }
				[MessageBodyMember()]
				public string AssetList { get; set; }
				[MessageBodyMember()]
				public string Method { get; set; }
	    	}
			
			/// <summary>
			/// The price is returned as a string header rather than a number. Clients must parse
			/// it, and any error or non-numeric text would pass through unchecked.
			/// </summary>
			[MessageContract()]
			public class HestonPricingResponse
			{
				[MessageHeaderAttribute()]
				public string HestonPrice { get; set; }
				[MessageBodyMember()]
      			public ProcessStatus ResponseFlag { get; set; }
				[MessageBodyMember()]
      			public Boolean RequestStatus { get; set; }

			}
			
			/// <summary>
			/// Same shape as HestonPricingResponse; only the header member name differs, which
			/// changes the header element name on the wire.
			/// </summary>
			[MessageContract()]
			public class DoubleHestonPricingResponse
			{
				[MessageHeaderAttribute()]
				public string DoubleHestonPrice { get; set; }
				[MessageBodyMember()]
      			public ProcessStatus ResponseFlag { get; set; }
				[MessageBodyMember()]
      			public Boolean RequestStatus { get; set; }

			}
			#endregion
			
			#region  Heston Options Back Solve Request Application

			/// <summary>
			/// Request for a back-solve on the Heston model. Member names are mostly lower camel
			/// case, and because XML names are case-sensitive, that casing is part of the contract.
			/// </summary>
			[MessageContract()]
			public class BackSolveHestonPricingRequest
			{
					/// <summary>
					/// The init expression, not a user or key field, is the header member for this
					/// request.
					/// </summary>
					[MessageHeaderAttribute()]
					public string initExpression { get; set; }
					[MessageBodyMember()]
					public string AP_User { get; set; }
					[MessageBodyMember()]
					public string pathExpression { get; set; }
					[MessageBodyMember()]
					public string payoffExpression { get; set; }
					[MessageBodyMember()]
					public string correlationString { get; set; }
					[MessageBodyMember()]
					public string riskFreeRateString { get; set; }
					[MessageBodyMember()]
					public string divYieldString { get; set; }
					[MessageBodyMember()]
					public string spotList { get; set; }
					[MessageBodyMember()]
					public string volatility { get; set; }
					[MessageBodyMember()]
					public string hardTenor { get; set; }
					[MessageBodyMember()]
					public string basketSize { get; set; }
					[MessageBodyMember()]
					public string solveFor { get; set; }
					[MessageBodyMember()]
					public string targetPremium { get; set; }
					[MessageBodyMember()]
					public string varName { get; set; }
					[MessageBodyMember()]
					public string flatVolYN { get; set; }
					[MessageBodyMember()]
					public string assetList { get; set; }
					[MessageBodyMember()]
					public string solveForRoot { get; set; }
					/// <summary>
					/// iterations and numsim are the only typed numbers here. Both are int, so an
					/// unset value arrives as 0, not null.
					/// </summary>
					[MessageBodyMember()]
					public int iterations { get; set; }
					[MessageBodyMember()]
					public int numsim { get; set; }
					[MessageBodyMember()]
					public string Method { get; set; }


			}
	
			/// <summary>
			/// Returns the solved value as a string header, together with the same ProcessStatus
			/// and Boolean status pair used by the other message responses.
			/// </summary>
			[MessageContract()]
			public class BackSolveHestonPricingResponse
			{
					[MessageHeaderAttribute()]
					public string BackSolveValue { get; set; }
					[MessageBodyMember()]
		  			public ProcessStatus ResponseFlag { get; set; }
					[MessageBodyMember()]
		  			public Boolean RequestStatus { get; set; }

			}
			#endregion
			
			#region Heston Calibration Request Application
			
			/// <summary>
			/// Calibration request that mixes types: start values as a string, spot and the two
			/// ratio and factor settings as double, and counts and day basis as int. Unset numbers
			/// arrive as 0.
			/// </summary>
			[MessageContract()]
			public class HestonDECalibritionRequest
			{
				/// <summary>
				/// The currency pair is the header for this request and for the Cui and Dupire
				/// requests below.
				/// </summary>
				[MessageHeaderAttribute()]
				public string CcyPair { get; set; }
				[MessageBodyMember()]
				public string AP_User { get; set; }
				[MessageBodyMember()]
				public string StartValues { get; set; }
				[MessageBodyMember()]
				public double Spot { get; set; }
				/// <summary>
				/// Abscissa2use is an int, so a missing value shows up as 0 rather than being
				/// rejected by the contract.
				/// </summary>
				[MessageBodyMember()]
				public int Abscissa2use { get; set; }
				[MessageBodyMember()]
				public int DayBasis { get; set; }
				[MessageBodyMember()]
				public Boolean CallsAndPuts { get; set; }
				[MessageBodyMember()]
				public int NumbersOfGenerations { get; set; }
				[MessageBodyMember()]
				public int NumbersOfPopulations { get; set; }
				[MessageBodyMember()]
				public double CrossOverRatio { get; set; }
				[MessageBodyMember()]
				public double MutationFactor { get; set; }
				[MessageBodyMember()]
				public Boolean ConnectionTest { get; set; }

			}
			#endregion
			
			#region Heston Calibration Response Application
			/// <summary>
			/// The calibrated parameters come back packed into one header string, so their layout
			/// is fixed only by whatever produces and reads that string.
			/// </summary>
			[MessageContract()]
			public class HestonDECalibritionResponse
			{
				[MessageHeaderAttribute()]
				public string DECalibratedParams { get; set; }
				[MessageBodyMember()]
      			public ProcessStatus ResponseFlag { get; set; }
				[MessageBodyMember()]
      			public Boolean RequestStatus { get; set; }
			}
			#endregion
			
			#region Heston Cui Calibration Request Application
			/// <summary>
			/// Holds the same members as HestonDECalibritionRequest except the generation,
			/// population, cross-over and mutation settings.
			/// </summary>
			[MessageContract()]
			public class HestonCuiCalibritionRequest
      		{
				[MessageHeaderAttribute()]
				public string CcyPair { get; set; }
				[MessageBodyMember()]
					public string AP_User { get; set; }
				[MessageBodyMember()]
					public string StartValues { get; set; }
				[MessageBodyMember()]
				public double Spot { get; set; }
				[MessageBodyMember()]
				public int Abscissa2use { get; set; }
				[MessageBodyMember()]
				public int DayBasis { get; set; }
				[MessageBodyMember()]
				public Boolean ConnectionTest { get; set; }

			}
			#endregion
			
			#region Heston Cui Calibration Response Application
			/// <summary>
			/// Mirrors HestonDECalibritionResponse, with its own header name.
			/// </summary>
			[MessageContract()]
			public class HestonCuiCalibritionResponse
			{
				[MessageHeaderAttribute()]
				public string CuiCalibratedParams { get; set; }
				[MessageBodyMember()]
      			public ProcessStatus ResponseFlag { get; set; }
				[MessageBodyMember()]
      			public Boolean RequestStatus { get; set; }
			}
			#endregion
			
			#region Dupire Request Application
      		/// <summary>
      		/// Its members match HestonCuiCalibritionRequest one for one, but as a distinct message
      		/// contract it has its own wire identity.
      		/// </summary>
      		[MessageContract()]
			public class DupireRequest
      		{
        		[MessageHeaderAttribute()]
        		public string CcyPair { get; set; }
				[MessageBodyMember()]
        		public string AP_User { get; set; }
				[MessageBodyMember()]
        		public string StartValues { get; set; }
				[MessageBodyMember()]
				public double Spot { get; set; }
				[MessageBodyMember()]
				public int Abscissa2use { get; set; }
				[MessageBodyMember()]
				public int DayBasis { get; set; }
				[MessageBodyMember()]
				public Boolean ConnectionTest { get; set; }

			}
			#endregion
			
			#region Dupire Response Application
			/// <summary>
			/// The result travels as a string header named PremiumValue.
			/// </summary>
			[MessageContract()]
			public class DupireResponse
			{
				[MessageHeaderAttribute()]
        		public string PremiumValue { get; set; }
				[MessageBodyMember()]
      			public ProcessStatus ResponseFlag { get; set; }
				[MessageBodyMember()]
      			public Boolean RequestStatus { get; set; }
			}
			#endregion
			
			#region FXFP Request Class
			/// <summary>
			/// FXFP pricing request. SoftTenorCode is the header and the remaining inputs are body
			/// strings, except ConnectionTest. Rates, amounts and the fixing count are all text.
			/// </summary>
			[MessageContract()]
			public class FXFPRequest
			{
				[MessageHeaderAttribute()]
		        public string SoftTenorCode { get; set; }
		        [MessageBodyMember()]
		        public string AP_User { get; set; }
		        [MessageBodyMember()]
		        public string currentDate { get; set; }
		        [MessageBodyMember()]
		        public string assetPair { get; set; }
		        [MessageBodyMember()]
		        public string buySell { get; set; }
		        [MessageBodyMember()]
		        public string conversionRate { get; set; }
		        [MessageBodyMember()]
		        public string referenceRate { get; set; }
		        [MessageBodyMember()]
		        public string barrierRate { get; set; }
		        [MessageBodyMember()]
		        public string settlementFrequency { get; set; }
		        [MessageBodyMember()]
		        public string fixingFrequency { get; set; }
		        [MessageBodyMember()]
		        public string investmentCurrency { get; set; }
		        [MessageBodyMember()]
		        public string yearBasis { get; set; }
		        [MessageBodyMember()]
		        public string TotalInvAmount { get; set; }
		        [MessageBodyMember()]
		        public string EntityID { get; set; }
		        [MessageBodyMember()]
		        public string solveFor { get; set; }
		        [MessageBodyMember()]
		        public string PricingModel { get; set; }
		        /// <summary>
		        /// The four TemplateCode_VegaRange members are separate strings. Any or all of them
		        /// may be null when a client leaves them unset.
		        /// </summary>
		        [MessageBodyMember()]
		        public string TemplateCode_VegaRangeByCcyPair { get; set; }
		        [MessageBodyMember()]
		        public string TemplateCode_VegaRangeByTenor { get; set; }
		        [MessageBodyMember()]
		        public string TemplateCode_VegaRangeByNotional { get; set; }
		        [MessageBodyMember()]
		        public string TemplateCode_VegaRangeByOption { get; set; }

		        /// <summary>
		        /// showDebugMsgYN and debugLogPath are plain strings. The contract enforces neither
		        /// a yes or no value nor a path format.
		        /// </summary>
		        [MessageBodyMember()]
		        public string showDebugMsgYN { get; set; }
		        [MessageBodyMember()]
		        public string debugLogPath { get; set; }
		        [MessageBodyMember()]
		        public string ReferencePrice { get; set; }
				[MessageBodyMember()]
				public string no_of_Fixings { get; set; }
				[MessageBodyMember()]
				public Boolean ConnectionTest { get; set; }

			}
			#endregion
			
			#region FX Collar Request Application

			/// <summary>
			/// A data contract rather than a message contract, so it has no header and body split.
			/// Only members marked DataMember are serialized, by default in alphabetical order and
			/// named after their properties.
			/// </summary>
			[DataContract]
			public class FXCollarRequest
			{
				[DataMember]
				public string SoftTenorCode { get; set; }
				[DataMember]
				public string lowerStrike { get; set; }
				[DataMember]
				public string upperStrike { get; set; }
				[DataMember]
				public string ProductType { get; set; }
				[DataMember]
				public string currentDate { get; set; }
				[DataMember]
				public string assetPair { get; set; }
				[DataMember]
				public string buySell { get; set; }
				[DataMember]
				public string settlementFrequency { get; set; }
				[DataMember]
				public string fixingFrequency { get; set; }
				[DataMember]
				public string notionalCurrency { get; set; }
				[DataMember]
				public string premiumCurrency { get; set; }
				[DataMember]
				public string yearBasis { get; set; }
				[DataMember]
				public string NotionalPerFix { get; set; }
				[DataMember]
				public string EntityID { get; set; }
				[DataMember]
				public string solveFor { get; set; }
				[DataMember]
				public string no_of_Fixings { get; set; }
				[DataMember]
				public string spot { get; set; }
				/// <summary>
				/// TodToSpotDays is the one typed number in this request; it is a double and
				/// defaults to 0.
				/// </summary>
				[DataMember]
				public double TodToSpotDays { get; set; }

			}
			#endregion

			#region FX Collar Response Application

			/// <summary>
			/// Unlike the message responses, it carries only the Boolean status and no
			/// ProcessStatus flag. The premium is a string.
			/// </summary>
			[DataContract]
			public class FXCollarResponse
			{
				[DataMember]
				public string FXCollarPremium { get; set; }
				[DataMember]
				public Boolean RequestStatus { get; set; }
			}
			#endregion

			#region FX Collar BackSolve Request Class
			/// <summary>
			/// Differs from FXCollarRequest by taking a single UpperorLowerStrike string in place
			/// of separate lower and upper strikes, and by adding Upfront.
			/// </summary>
			[DataContractAttribute]
			public class FXCollarBackSolveRequest
			{
				/// <summary>
				/// DataMember() with empty parentheses is the same as DataMember without them.
				/// </summary>
				[DataMember()]
				public string SoftTenorCode { get; set; }
				[DataMember]
				public string UpperorLowerStrike { get; set; }
				[DataMember]
				public string ProductType { get; set; }
				[DataMember]
				public string currentDate { get; set; }
				[DataMember]
				public string assetPair { get; set; }
				[DataMember]
				public string buySell { get; set; }
				[DataMember]
				public string settlementFrequency { get; set; }
				[DataMember]
				public string fixingFrequency { get; set; }
				[DataMember]
				public string notionalCurrency { get; set; }
				[DataMember]
				public string premiumCurrency { get; set; }
				[DataMember]
				public string yearBasis { get; set; }
				[DataMember]
				public string NotionalPerFix { get; set; }
				[DataMember]
				public string EntityID { get; set; }
				[DataMember]
				public string solveFor { get; set; }
				[DataMember]
				public string no_of_Fixings { get; set; }
				[DataMember]
				public string spot { get; set; }
				[DataMember]
				public string Upfront { get; set; }
				[DataMember]
				public double TodToSpotDays { get; set; }

			}
		#endregion

			#region FX Collar BackSolve Response Class
			/// <summary>
			/// Returns the solved result as a string together with the Boolean status only.
			/// </summary>
			[DataContractAttribute]
			public class FXCollarBackSolveResponse
			{
				[DataMember]
				public string FXCollarBackSolve { get; set; }
				[DataMember]
				public Boolean RequestStatus { get; set; }
	 
			}
			#endregion
 
			#region FX FORWARD RESPONSE APP(VersionVolProvider)

		    /// <summary>
		    /// Response to FXFPRequest. The value is a string header, with the usual ProcessStatus
		    /// and Boolean pair in the body.
		    /// </summary>
		    [MessageContract()]
			public class FXFPResponse
		    {
				[MessageHeaderAttribute()]
				public string FXFP_Value { get; set; }
				[MessageBodyMember()]
      			public ProcessStatus ResponseFlag { get; set; }
				[MessageBodyMember()]
      			public Boolean RequestStatus { get; set; }

			}
		#endregion
		#region FXFP BackSolve Request Class
		/// <summary>
		/// Same members as FXFPRequest, except that a single conversionRate is replaced by
		/// conversionRate1, conversionRate2 and conversionRate3.
		/// </summary>
		[MessageContract()]
		public class FXFPBackSolveRequest
		{
        [MessageHeaderAttribute()]
        public string SoftTenorCode { get; set; }
        [MessageBodyMember()]
        public string AP_User { get; set; }
        [MessageBodyMember()]
        public string currentDate { get; set; }
        [MessageBodyMember()]
        public string assetPair { get; set; }
        [MessageBodyMember()]
        public string buySell { get; set; }
        [MessageBodyMember()]
        public string conversionRate1 { get; set; }
		/// <summary>
		/// conversionRate3 is declared before conversionRate2. Body members are ordered
		/// alphabetically unless Order is set, so the declaration order does not change the wire
		/// layout.
		/// </summary>
		[MessageBodyMember()]
        public string conversionRate3 { get; set; }
		[MessageBodyMember()]
        public string conversionRate2 { get; set; }
        [MessageBodyMember()]
        public string referenceRate { get; set; }
        [MessageBodyMember()]
        public string barrierRate { get; set; }
        [MessageBodyMember()]
        public string settlementFrequency { get; set; }
        [MessageBodyMember()]
        public string fixingFrequency { get; set; }
        [MessageBodyMember()]
        public string investmentCurrency { get; set; }
        [MessageBodyMember()]
        public string yearBasis { get; set; }
        [MessageBodyMember()]
        public string TotalInvAmount { get; set; }
        [MessageBodyMember()]
        public string EntityID { get; set; }
        [MessageBodyMember()]
        public string solveFor { get; set; }
        [MessageBodyMember()]
        public string PricingModel { get; set; }
        [MessageBodyMember()]
        public string TemplateCode_VegaRangeByCcyPair { get; set; }
        [MessageBodyMember()]
        public string TemplateCode_VegaRangeByTenor { get; set; }
        [MessageBodyMember()]
        public string TemplateCode_VegaRangeByNotional { get; set; }
        [MessageBodyMember()]
        public string TemplateCode_VegaRangeByOption { get; set; }
        [MessageBodyMember()]
        public string showDebugMsgYN { get; set; }
        [MessageBodyMember()]
        public string debugLogPath { get; set; }
        [MessageBodyMember()]
        public string ReferencePrice { get; set; }
		[MessageBodyMember()]
		public string no_of_Fixings { get; set; }
		[MessageBodyMember()]
		public Boolean ConnectionTest { get; set; }
		}
		#endregion

		#region FXFP BackSolve Response Class
		/// <summary>
		/// The back-solved value is returned as a string header.
		/// </summary>
		[MessageContract()]
		public class FXFPBackSolveResponse
		{
			[MessageHeaderAttribute()]
			public string FXFPBackSolve_Value { get; set; }
			[MessageBodyMember()]
      		public ProcessStatus ResponseFlag { get; set; }
			[MessageBodyMember()]
      		public Boolean RequestStatus { get; set; }
		}
		#endregion

		#region FXBarrier BackSolve using BS formula Request Class
		/// <summary>
		/// Barrier back-solve request whose numeric inputs are typed doubles rather than strings.
		/// An omitted value therefore arrives as 0, which the receiver cannot tell apart from an
		/// explicit zero.
		/// </summary>
		[MessageContract()]
		public class FXBarrierBackSolveUsingBSRequest
		{
			/// <summary>
			/// OptionType is a string header, so the accepted option type values are not
			/// constrained by this contract.
			/// </summary>
			[MessageHeaderAttribute()]
			public string OptionType { get; set; }
			[MessageBodyMember()]
			public Double Spot { get; set; }
			[MessageBodyMember()]
			public Double Strike { get; set; }
			[MessageBodyMember()]
			public Double IR1 { get; set; }
			[MessageBodyMember()]
			public Double IR2 { get; set; }
			[MessageBodyMember()]
			public Double Volatility { get; set; }
			[MessageBodyMember()]
			public Double ExpiryDay { get; set; }
			[MessageBodyMember()]
			public Double ForwardDay { get; set; }
			[MessageBodyMember()]
			public Double UpperBarrier { get; set; }
			[MessageBodyMember()]
			public Double LowerBarrier { get; set; }
			/// <summary>
			/// CalculateOn is free text. No member here restricts which values it may hold.
			/// </summary>
			[MessageBodyMember()]
			public string CalculateOn { get; set; }
			[MessageBodyMember()]
			public Double PremiumPercentage { get; set; }
			[MessageBodyMember()]
			public string AP_User { get; set; }
        }
		#endregion

		#region FXBarrier BackSolve using BS formula Response Class
		/// <summary>
		/// Has two header members, a barrier and a strike, both doubles. Either one defaults to 0
		/// when the service fills only the one it solved.
		/// </summary>
		[MessageContract()]
		public class FXBarrierBackSolveUsingBSResponse
		{
			[MessageHeaderAttribute()]
			public Double BackSolveBarrier { get; set; }
			[MessageHeaderAttribute()]
			public Double BackSolveStrike { get; set; }
			[MessageBodyMember()]
      		public ProcessStatus ResponseFlag { get; set; }
			[MessageBodyMember()]
      		public Boolean RequestStatus { get; set; }
	    }
		#endregion

		#region FXAccum BackSolve using BS formula Response Class 
		/// <summary>
		/// Carries the same two double headers as FXBarrierBackSolveUsingBSResponse, declared in
		/// the opposite order, plus Delta and Vega in the body. It is a distinct type and shares no
		/// code with that response.
		/// </summary>
		[MessageContract()]
		public class FXAccumBackSolveResponse
		{
			[MessageHeaderAttribute()]
			public Double BackSolveStrike { get; set; }
			[MessageHeaderAttribute()]
			public Double BackSolveBarrier { get; set; }
			[MessageBodyMember()]
      		public ProcessStatus ResponseFlag { get; set; }
			[MessageBodyMember()]
      		public Boolean RequestStatus { get; set; }
			[MessageBodyMember()]
			public  Double Delta { get; set; }
			[MessageBodyMember()]
			 public Double Vega { get; set; }
	    }
		#endregion
}
