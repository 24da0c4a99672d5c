/*
 * Exposes currency-pair reference data as a service. Every method builds a new Core.Market.Pair,
 * forwards its argument and returns the result, turning any exception into a FaultException with
 * the innermost exception's message. Most string results pass through the pairCode field on the
 * way out, and numeric or Boolean results are converted to text and back with the Visual Basic
 * Conversions helpers. Each method sets the fields it uses before reading them, so no call depends
 * on what an earlier call left behind. initialize runs on its own Pair instance, which later
 * methods do not reuse.
 */
using System;
using System.ServiceModel;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// Implements IPelroRioPairService with no logic of its own; lookups and filtering happen in
    /// Core.Market.Pair.
    /// </summary>
    public class PelroRioPairService : IPelroRioPairService
    {
        #region - Declarations -

        /// <summary>
        /// Replaced at the start of every method, so it only ever refers to the Pair created by the
        /// current or the latest call.
        /// </summary>
        private Core.Market.Pair _oDBClass;
        /// <summary>
        /// Scratch holder for string results, whatever the lookup; it is overwritten before it is
        /// returned, so it carries nothing from one call to the next.
        /// </summary>
        private string pairCode;

        #endregion

        #region - Constructor -

        public PelroRioPairService()
        {
            // Starts as an empty string so the field is not null before the first lookup.
            pairCode = string.Empty;
        }
        #endregion

        #region - Methods -

        /// <summary>
        /// Returns the core value directly, without going through pairCode.
        /// </summary>
        public bool GetActiveYN(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                return _oDBClass.GetActiveYN(i_PairCode);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        /// <summary>
        /// Pattern shared by the string getters below: store the core result in pairCode, then
        /// return it; a null from the core layer comes back as null.
        /// </summary>
        public string GetAskCalculationMethod(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetAskCalculationMethod(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public string GetAssetCrossFlag(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetAssetCrossFlag(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public string GetAssetOrder(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetAssetOrder(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public string GetBidCalculationMethod(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetBidCalculationMethod(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        public bool GetExoticTradableYN(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                // The core result is turned into text and parsed back with Conversions.ToBoolean.
                // Text such as "True" or "1" gives true. Text that is neither a Boolean nor a
                // number makes ToBoolean throw, and the client receives that as a fault.
                pairCode = Conversions.ToString(_oDBClass.GetExoticTradableYN(i_PairCode));
                return Conversions.ToBoolean(pairCode);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        /// <summary>
        /// The parameter is named LeftAsset but is forwarded as the lookup key to the core
        /// GetLeftAsset, and the core result is returned.
        /// </summary>
        public string GetLeftAsset(string LeftAsset)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetLeftAsset(LeftAsset);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public string GetLeftUSDPair(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetLeftUSDPair(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        public string GetLongName(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetLongName(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        /// <summary>
        /// The limit comes back as a string, not a number, so callers must parse it themselves.
        /// </summary>
        public string GetMaxExoticPointsAllowed(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetMaxExoticPointsAllowed(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public string GetMinExoticPointsAllowed(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetMinExoticPointsAllowed(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// The input is not echoed back; the value returned is whatever the core GetPairCode yields
        /// for it.
        /// </summary>
        public string GetPairCode(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetPairCode(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public int GetPairID(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                // Example: a core result of 42 becomes "42" in pairCode and 42 again on return.
                // Conversions.ToInteger rounds text with a fraction to the nearest integer, with
                // halves going to even. It throws OverflowException on text beyond the int range,
                // which surfaces as a fault.
                pairCode = Conversions.ToString(_oDBClass.GetPairID(i_PairCode));
                return Conversions.ToInteger(pairCode);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public int GetPointShift(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                // Same string round trip as GetPairID, applied to the core GetPointShift result.
                pairCode = Conversions.ToString(_oDBClass.GetPointShift(i_PairCode));
                return Conversions.ToInteger(pairCode);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public string GetQuoteType(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetQuoteType(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public int GetRateDecimalPlaces(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                // Same round trip as GetPairID; the core value comes back as an int.
                pairCode = Conversions.ToString(_oDBClass.GetRateDecimalPlaces(i_PairCode));
                return Conversions.ToInteger(pairCode);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        /// <summary>
        /// As with GetLeftAsset, the argument is forwarded as the lookup key whatever its name
        /// suggests.
        /// </summary>
        public string GetRightAsset(string RightAsset)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetRightAsset(RightAsset);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public string GetRightUSDPair(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                pairCode = _oDBClass.GetRightUSDPair(i_PairCode);
                return pairCode;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        public int GetSpotFactor(string i_PairCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                // Same string-to-int round trip as GetPairID.
                pairCode = Conversions.ToString(_oDBClass.GetSpotFactor(i_PairCode));
                return Conversions.ToInteger(pairCode);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Takes an asset code rather than a pair code and calls the core Get_TypeAsset; pairCode
        /// is left untouched.
        /// </summary>
        public string GetTypeAsset(string i_AssetCode)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                return _oDBClass.Get_TypeAsset(i_AssetCode);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        /// <summary>
        /// All three filters go to the core method exactly as given; the result is a single
        /// PelroRioPairInfo.
        /// </summary>
        public PelroRioPairInfo GetAllPairs(string i_TypeMarket, string i_TypeAsset, bool i_ActiveYN)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                return _oDBClass.GetAllPairs(i_TypeMarket, i_TypeAsset, i_ActiveYN);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }

        public PelroRioPairInfo GetAllPairs()
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                // Uses fixed filter values: market type "FX", asset type "FX" and ActiveYN set to
                // true.
                return _oDBClass.GetAllPairs("FX", "FX", true);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        /// <summary>
        /// initialize runs on a new Pair that the next method call here replaces, so later methods
        /// in this class never read that instance.
        /// </summary>
        public void initialize()
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                _oDBClass.initialize();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }

        }
        /// <summary>
        /// Forwards the underlying pair to Read_Deals_UnderlyingPair and returns its
        /// UnderlyingInfo; pairCode is not used.
        /// </summary>
        public UnderlyingInfo ReadDealsUnderlyingPair(string I_UnderlyingPair)
        {
            try
            {
                _oDBClass = new Core.Market.Pair();
                return _oDBClass.Read_Deals_UnderlyingPair(I_UnderlyingPair);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }


        }
        #endregion


    }
}
