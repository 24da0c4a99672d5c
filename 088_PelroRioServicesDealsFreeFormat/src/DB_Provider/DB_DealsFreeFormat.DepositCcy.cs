using System;

using System.ServiceModel;

namespace PelroRio.Services.DealsFreeFormat.DB_Provider
{
    public partial class DB_DealsFreeFormat
    {
        /// <summary>
        /// Get the deposit currency of the given currency-pair
        /// </summary>
        /// <param name="I_CcyPair">Currency Pair, i.e. USD-AUD</param>
        /// <returns>Deposit Currency, i.e. USD</returns>
        private string GetDepositCcy(string I_CcyPair)
        {
            string lsRtVal = null;

            // Empty, not null, is returned when no split happens.
            lsRtVal = string.Empty;

            // A dash at index 0 counts as no dash, so "-AUD" gives an empty string; only the first
            // dash splits, e.g. "USD-AUD" gives "USD".
            if (I_CcyPair.IndexOf("-") > 0)
            {
                lsRtVal = I_CcyPair.Substring(0, I_CcyPair.IndexOf("-"));
            }

            return lsRtVal;
        }
    }
}
