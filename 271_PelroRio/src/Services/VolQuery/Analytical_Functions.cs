/*************************************************************************************
 Module/File Name		:	Analytical_Functions.cs        
 Description			:	Data structures for the volatility surface, special days, swap points and interest rates
***************************************************************************************/

using PelroRio.DataContracts;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.VolQuery
{
    /// <summary>Provides structures for getting calculated values of Premiums,Deltas and Strikes. Corresponding to each volatility qouted in Volatility Surface</summary>
    internal class VolPremGreek
    {
        /// <summary>
        /// Holds one quoted point of the surface: bid, mid and ask vols and premiums, plus the
        /// strike and deltas solved for that point.
        /// </summary>
        public double ATM_Vol;
        public double Bid_Vol;
        public double Mid_Vol;
        public double Ask_Vol;
        public double Bid_Premium;
        public double Mid_Premium;
        public double Ask_Premium;
        public double Strike;
        public double Raw_Delta;
        public double Market_Delta;
        /// <summary>
        /// The 50-character initializer never survives construction, because the constructor sets
        /// this field to an empty string.
        /// </summary>
        public string Premium_Ccy = new string(new char[50]);
        public string Delta_Ccy = new string(new char[50]);
        public double g;
        public double v;
        public VolPremGreek()
        {
            ATM_Vol = 0;
            Bid_Vol = 0;
            Mid_Vol = 0;
            Ask_Vol = 0;
            Bid_Premium = 0;
            Mid_Premium = 0;
            Ask_Premium = 0;
            Raw_Delta = 0;
            Market_Delta = 0;
            Strike = 0;
            g = 0;
            v = 0;
            Premium_Ccy = "";
            Delta_Ccy = "";
        }
    }
    /// <summary>Provides structures for getting the values used for Interpolation/Smoothening of Volatility Surface in res of TimeVariance.
    /// </summary>
    internal class DBStructItemForVolSurf
    {
        /// <summary>
        /// VS_Mat is a tenor in days. T5_TimeVarianceInterpolation uses it both as a day counter
        /// bound and as the time weight in total variance, so it must be a whole number of days.
        /// </summary>
        public double VS_Mat; // Volatility Tenor Days
        public string VS_SMat = new string(new char[10]);
        /// <summary>
        /// These vols are squared and multiplied by VS_Mat to give total variance, so they must be
        /// on the same scale as SD_DailyVol.
        /// </summary>
        public double VS_10DC; // 10D Call Volatility Input 
        public double VS_25DC; // 25D Call Volatility Input
        public double VS_ATM; // ATM Volatility Input
        public double VS_25DP; // 25D Put Volatility Input        
        public double VS_10DP; // 10D Put Volatility Input
        public string VS_Misc1 = new string(new char[50]);
        public double VS_PSBid;
        public double VS_PSAsk;
        public string VS_PSUse = new string(new char[10]);
        public double VS_ATM_Bid; // ATM Bid Volatility Input
        public double VS_ATM_Ask; // ATM Ask Volatility Input
        public string VS_DeltaCcy = new string(new char[10]);
        /// <summary>
        /// This contructor initializes all the class member variables.
        /// </summary>        
        public DBStructItemForVolSurf()
        {
            VS_Mat = 0;
            VS_10DC = 0;
            VS_25DC = 0;
            VS_ATM = 0;
            VS_25DP = 0;
            VS_10DP = 0;
            VS_PSBid = 0;
            VS_PSAsk = 0;
            VS_ATM_Bid = 0;
            VS_ATM_Ask = 0;
            VS_SMat = "";
            VS_Misc1 = "";
            VS_PSUse = "";
        }

    }
    /// <summary> Provides structures for getting the values used for Interpolation/Smoothening of Volatility Surface in res of TimeVariance for Special Days. </summary>
    internal class DBStructForSpecialDays
    {
        /// <summary>
        /// T5_TimeVarianceInterpolation compares this day count against a running day counter and
        /// checks only the next record. Records must be ascending by day for every special day to
        /// be matched.
        /// </summary>
        public int SD_ExpiryDays; // Number of Days to the type of day like holiday,news,life event.
        public string SD_ExpiryDate = new string(new char[16]);
        /// <summary>
        /// Squared and added as that single day's variance. Ordinary days share whatever variance
        /// is left over.
        /// </summary>
        public double SD_DailyVol; // Daily Vol Weightage for each day
        public double SD_DailyVol_Input;
        public double SD_VolWeightage;
        public string SD_DecayDays = new string(new char[50]);
        public string SD_HolidayType = new string(new char[50]);
        public string SD_VolDef = new string(new char[10]);
        public string SD_Daily_Period = new string(new char[50]);
        /// <summary>
        /// This contructor initializes all the class member variables.
        /// </summary>   
        public DBStructForSpecialDays()
        {
            SD_ExpiryDays = 0;
            SD_DailyVol = 0;
            SD_ExpiryDate = "";
            SD_DecayDays = "";
            SD_HolidayType = "";
            SD_VolDef = "";
            SD_Daily_Period = "";
            SD_DailyVol_Input = 0;
            SD_VolWeightage = 0;
        }

    }

    /// <summary>Provides structures for getting the Spot,Swap and Yield Details for all the Tenors of the Currency Pair combination.
    /// </summary>
    internal class IR_SWAP_POINTS
    {
        public double BID_Spot;
        public double ASK_Spot;
        public double MID_Spot;
        public double BID_Swap_Points;
        public double ASK_Swap_Points;
        public double MID_Swap_Points;
        public double Quoted_Swap_Points_Days;
        public double BID_Swap_Points_AddOn;
        public double ASK_Swap_Points_AddOn;
        public double MID_Swap_Points_AddOn;
        public double BID_USD_IR;
        public double ASK_USD_IR;
        public double MID_USD_IR;
        public double Quoted_USD_IR_Days;
        /// <summary>
        /// This contructor initializes all the class member variables.
        /// </summary>   
        public IR_SWAP_POINTS()
        {
            BID_Spot = 0;
            ASK_Spot = 0;
            MID_Spot = 0;
            BID_Swap_Points = 0;
            ASK_Swap_Points = 0;
            MID_Swap_Points = 0;
            Quoted_Swap_Points_Days = 0;
            BID_Swap_Points_AddOn = 0;
            ASK_Swap_Points_AddOn = 0;
            MID_Swap_Points_AddOn = 0;
            BID_USD_IR = 0;
            ASK_USD_IR = 0;
            MID_USD_IR = 0;
            Quoted_USD_IR_Days = 0;

        }
    }
    /// <summary>Provides structures for getting the Decay days and Volatality Values for the corresponding currency pair.</summary>
    internal class DBStructDecayDays
    {
        /// <summary>
        /// One decay day count paired with its volatility for the currency pair.
        /// </summary>
        public int DD_DecayDays;
        public double DD_Volatility;

        /// <summary>
        /// This contructor initializes all the class member variables.
        /// </summary>   
        public DBStructDecayDays()
        {
            DD_DecayDays = 0;
            DD_Volatility = 0;
        }

    }

    /// <summary>
    /// Mid yield curve rate and tenor in days for each of the two currencies.
    /// </summary>
    internal class structInterestRate
    {
        public double _IR1_YCTenorDays;
        public double _IR1_YCRateMid;
        public double _IR2_YCTenorDays;
        public double _IR2_YCRateMid;

        public structInterestRate()
        {
            _IR1_YCTenorDays = 0;
            _IR1_YCRateMid = 0;
            _IR2_YCTenorDays = 0;
            _IR2_YCRateMid = 0;
        }
    }
}
