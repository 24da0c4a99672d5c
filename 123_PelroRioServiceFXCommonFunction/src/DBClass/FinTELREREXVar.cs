/*
 * Declares the rate side enum, with Bid 0, Ask 1 and Mid 2.
 */
using System;

namespace PelroRio.Service.FXCommonFunction.DBClass
{
    public class FinTELREREXVar
    {
        #region Enum
        public enum RateType : int { Bid, Ask, Mid }

        #endregion
    }
}
