/*
 * Holds the mutable working values for a forward rate calculation as public fields, in three
 * parallel groups of the same shape: the requested pair, the fields prefixed LUSD, and the fields
 * prefixed RUSD. Each group keeps spot bid and ask, forward bid and ask, swap points, ON and TN
 * values, upper and lower pillar day counts and swap points, decimal places, and point shift. The
 * constructor sets FEBConfigValue and creates an empty SwapPointsTable. Copy gives a shallow clone
 * that shares the table, the dictionary and the row arrays.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Collections.Generic;

using PelroRio.DataContracts.FXCash;
using PelroRio.DataContracts.FXCashRates;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System.Runtime.Serialization.Json;

namespace PelroRio.Services.FXCashRates
{
    public class ForwardRateVariableSet
    {
        public string Ccypair = string.Empty;
        public string SoftTenor = string.Empty;

        public double Tenordays = 0;
        public double ValueDays = 0;
        public string BankDealDirection = string.Empty;
        public string ProductCode = string.Empty;
        public double SpotRateBid = 0;
        public double SpotRateAsk = 0;
        /// <summary>
        /// SpotFactor starts at 1, while LUSDSpotFactor and RUSDSpotFactor start at 0 and stay 0
        /// until assigned.
        /// </summary>
        public double SpotFactor = 1;
        public double ForwardRateBid = 0;
        public double ForwardRateAsk = 0;
        public double BidSwapPoint = 0;
        public double AskSwapPoint = 0;
        public double ONBidSwapPoint = 0;
        public double ONAskSwapPoint = 0;
        public double TNBidSwapPoint = 0;
        public double TNAskSwapPoint = 0;
        public double ONDays = 0;
        public double TNDays = 0;
        public Int64 EntityID = 0;
        public string RateSource = string.Empty;

        public double UpperPillarDayCount = 0;
        public double LowerPillarDayCount = 0;
        public double UpperPillarBidSwapPoint = 0;
        public double UpperPillarAskSwapPoint = 0;
        public double LowerPillarBidSwapPoint = 0;
        public double LowerPillarAskSwapPoint = 0;
        /// <summary>
        /// Each group defaults to 4 decimal places and a point shift of 4 until these fields are
        /// assigned.
        /// </summary>
        public double DecimalPlaceRates = 4;
        public double PointShift = 4;

        public string LeftCcy = string.Empty;
        public string RightCcy = string.Empty;
        public bool IsSpotFeedActiveForCrossPair = false;

        /// <summary>
        /// These two fields have no initializer and start null, unlike the other strings here,
        /// which start empty.
        /// </summary>
        public string BidCalculationMethod;
        public string AskCalculationMethod;

        //LC
        public string LUSDCcypair = string.Empty;
        public double LUSDSpotTenordays = 0;
        public double LUSDtenordays = 0;
        public double LUSDSpotBid = 0;
        public double LUSDSpotAsk = 0;
        public double LUSDSpotFactor = 0;
        public double LUSDForwardRateBid = 0;
        public double LUSDForwardRateAsk = 0;
        public double LUSDBidSwapPoint = 0;
        public double LUSDAskSwapPoint = 0;
        public double LUSDONBidSwapPoint = 0;
        public double LUSDONAskSwapPoint = 0;
        public double LUSDTNBidSwapPoint = 0;
        public double LUSDTNAskSwapPoint = 0;
        public double LUSDONDays = 0;
        public double LUSDTNDays = 0;
        public double LUSDUpperPillarDayCount = 0;
        public double LUSDLowerPillarDayCount = 0;
        public double LUSDUpperPillarBidSwapPoint = 0;
        public double LUSDUpperPillarAskSwapPoint = 0;
        public double LUSDLowerPillarBidSwapPoint = 0;
        public double LUSDLowerPillarAskSwapPoint = 0;
        public double LUSDDecimalPlaceRates = 4;                        
        public string LUSDLeftCcy = string.Empty;
        public string LUSDRightCcy = string.Empty;
        public double LUSDPointShift = 4;

        //RC
        public string RUSDCcypair = string.Empty;
        public double RUSDSpotTenordays = 0;
        public double RUSDtenordays = 0;
        public double RUSDSpotBid = 0;
        public double RUSDSpotAsk = 0;
        public double RUSDSpotFactor = 0;
        public double RUSDForwardRateBid = 0;
        public double RUSDForwardRateAsk = 0;
        public double RUSDBidSwapPoint = 0;
        public double RUSDAskSwapPoint = 0;
        public double RUSDONBidSwapPoint = 0;
        public double RUSDONAskSwapPoint = 0;
        public double RUSDTNBidSwapPoint = 0;
        public double RUSDTNAskSwapPoint = 0;
        public double RUSDONDays = 0;
        public double RUSDTNDays = 0;
        public double RUSDUpperPillarDayCount = 0;
        public double RUSDLowerPillarDayCount = 0;
        public double RUSDUpperPillarBidSwapPoint = 0;
        public double RUSDUpperPillarAskSwapPoint = 0;
        public double RUSDLowerPillarBidSwapPoint = 0;
        public double RUSDLowerPillarAskSwapPoint = 0;
        public double RUSDDecimalPlaceRates = 4;
        public string RUSDLeftCcy = string.Empty;
        public string RUSDRightCcy = string.Empty;
        public double RUSDPointShift = 4;

        public DataTable SwapPointsTable;
        /// <summary>
        /// Created empty for each instance; Copy shares it, so a key added through a copy is also
        /// visible in the original.
        /// </summary>
        public Dictionary<string, string> dictResponseCodeMapping = new Dictionary<string, string>();
        /// <summary>
        /// The three DataRow arrays start null, and the constructor does not create them.
        /// </summary>
        public DataRow[] drLeftCcySwapPoints;
        public DataRow[] drRightCcySwapPoints;
        public DataRow[] drSwapPoints;
        public String FEBConfigValue = string.Empty;
        public ForwardRateVariableSet()
        {
            // Field initializers run before this body, so FEBConfigValue is first empty and then
            // EXTRAPOLATE for every new instance.
            FEBConfigValue = "EXTRAPOLATE";
            SwapPointsTable = new DataTable("SwapPointsTable");
        }

        /// <summary>
        /// MemberwiseClone copies the numeric and string fields, so changing Tenordays on a copy
        /// leaves the original alone. SwapPointsTable, dictResponseCodeMapping and the DataRow
        /// arrays are the same objects in both, so adding a row to copy.SwapPointsTable adds it to
        /// the original too.
        /// </summary>
        public ForwardRateVariableSet Copy()
        {
            return (ForwardRateVariableSet)this.MemberwiseClone();
        }
    }    
}
