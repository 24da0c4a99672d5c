/*
 * Answers asset lookups for premium calculations: type, amount and interest-rate rounding places,
 * long and short day-count basis, and the asset each code is quoted against. The constructor
 * creates one PelroRioAssetService that every method on the same object reuses. GetAssetPair
 * builds an "A - B" text that GetLeftAsset and GetRightAsset split back into its two codes.
 * GetCurrencyString maps a comma-separated list of codes to their quoted-against assets. Each
 * catch block rethrows what it caught, so any service or parsing exception still reaches the
 * caller.
 */
using System;
using System.Linq;

using PelroRio.Services.Market;
namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Thin wrappers over PelroRioAssetService; each call builds its own service instance and
    /// passes lookups straight through.
    /// </summary>
    public class AssetFunctions
    {
        /// <summary>
        /// Created once in the constructor and shared by every lookup on this object.
        /// </summary>
        private PelroRioAssetService oAsset;
        public AssetFunctions()
        {
            oAsset = new PelroRioAssetService();
        }
        public string GetAssetType(string AssetCode) 
        {
            string strAssetType = String.Empty;
            try
            {
                strAssetType = oAsset.GetTypeAsset(AssetCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strAssetType;
        }

        public int GetAmountRoundingDecimalPlaces(string AssetCode)
        {
            try
            {
                return oAsset.GetAmtDecimalPlaces(AssetCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int GetInterestRateRoundingDecimalPlaces(string AssetCode)
        {
            try
            {
                return oAsset.GetIntRateDecimalPlaces(AssetCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int GetLongBasis(string AssetCode)
        {
            try
            {
                return oAsset.GetLongTermBasis(AssetCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int GetShortBasis(string AssetCode)
        {
            try
            {
                return oAsset.GetShortTermBasis(AssetCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// For a code "X" quoted against "Y" this returns "X - Y", the shape that GetLeftAsset and
        /// GetRightAsset expect.
        /// </summary>
        public string GetAssetPair(string AssetCode)
        {
            string strAssetPair = string.Empty;
            try
            {
                strAssetPair = AssetCode + " - " + oAsset.GetQuotedAgainst(AssetCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strAssetPair;
        }
        /// <summary>
        /// Splits on every '-' and trims, so "X - Y" gives "X". A null pair throws from Split and
        /// the exception is rethrown.
        /// </summary>
        public string GetLeftAsset(string assetPair)
        {
            String[] assetPairArr = null;
            try
            {
                assetPairArr = assetPair.Split(new char[] { '-' });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return assetPairArr[0].Trim();
        }
        /// <summary>
        /// Takes the second piece, so "X - Y" gives "Y". Text without '-' yields a one-element
        /// array, and the index outside the try then throws IndexOutOfRangeException.
        /// </summary>
        public string GetRightAsset(string assetPair)
        {
            String[] assetPairArr = null;
            try
            {
                assetPairArr = assetPair.Split(new char[] { '-' });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return assetPairArr[1].Trim();
        }
        /// <summary>
        /// "A, B" gives the quoted-against values of "A" and "B" joined by commas with no spaces.
        /// Each piece is trimmed before the lookup, but a single code without a comma is passed
        /// through untrimmed.
        /// </summary>
        public string GetCurrencyString(string underlyingList)
        {
            try
            {
                string currencyList = string.Empty;
                if (underlyingList.Contains(','))
                {
                    string[] underlyingArr = underlyingList.Split(new char[] { ',' });
                    for (int i = 0; i < underlyingArr.Length; i++)
                    {
                        currencyList += (i == 0 ? "" : ",") + oAsset.GetQuotedAgainst(underlyingArr[i].Trim());
                    }
                }
                else
                {
                    currencyList = oAsset.GetQuotedAgainst(underlyingList);
                }
                return currencyList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
