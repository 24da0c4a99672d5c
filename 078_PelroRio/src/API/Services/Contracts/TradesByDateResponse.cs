// Not in the code: written from the service's use of it (the GetTradesBy*Date operations: a trade a row of the RM log, each field a column of its name).
using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of TradesByDateResponse
    /// </summary>
    public class TradesByDateResponse
    {
        public PelroRio_MessageHeader Header;
        public List<TradeInfo> Body;
        public PelroRio_MessageFooter Trailer;

        /// <summary>
        /// The constructor fills all three parts, so a new response never has a null Header, Body
        /// or Trailer, and callers can add trades or set header fields without null checks.
        /// </summary>
        public TradesByDateResponse()
        {
            Header = new PelroRio_MessageHeader();
            // Starts empty, so a response with no trades carries an empty list rather than null;
            // each TradeInfo added is one trade.
            Body = new List<TradeInfo>();
            Trailer = new PelroRio_MessageFooter();
        }
    }

    /// <summary>
    /// Contains properties of TradeInfo
    /// </summary>
    public class TradeInfo
    {
        /// <summary>
        /// Every field is a string, so amounts, rates, dates and flags keep whatever text format
        /// the producer writes, and nothing here parses or checks them.
        /// </summary>
        public string OptionID;
        public string OptionDate;
        public string DepositCurrency;
        public string AlternateCurrency;
        public string OptionNotional;
        public string OptionSpotRate;
        public string OptionStrikeRate;
        public string OptionValueDate;
        public string OptionMaturity;
        public string MaturityDays;
        public string DealerName;
        public string BookName;
        public string MktPremium;
        public string MktYield;
        public string MMSpread;
        public string TotalPremium;
        public string AnnualPremium;
        public string RoundingFactor;
        public string TotalYield;
        public string OptionEnhancedYield;
        public string OptionUpperBarrier;
        public string OptionLowerBarrier;
        public string OptionActivationFlag;
        public string OptionFixingDate;
        public string InterestAtMat;
        public string Profit_Centre;
        public string Repayment1;
        public string Repayment2;
        /// <summary>
        /// The lower-case and underscored names are used as they stand, so renaming any field
        /// changes the member name that code elsewhere refers to.
        /// </summary>
        public string goodOrderStrikeRate;
        public string goodOrderSpotRate;
        public string OptionType;
        public string Deal_Type;
        public string CustomerName;
        public string Product_Type;
        public string DRM_BookName;
        public string Local_Equivalent_Deposit_Amount;
        public string InterestAmountBeforeTax;
        public string TaxAmount;
        public string Actual_RM_Margin_Pct;
        public string DC_Actual_RM_Margin_Amt;
        public string BC_Actual_RM_Margin_Amt;

        /// <summary>
        /// Leaves every field null until it is set, so an unset value stays null rather than empty.
        /// </summary>
        public TradeInfo()
        {
        }
    }
}
