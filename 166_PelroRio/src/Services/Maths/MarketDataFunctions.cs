/*
 * Fetches two interest rates for a currency and tenor through a database provider created on each
 * call, and writes them into the caller's ref arguments.
 */
using PelroRio.NDLib.Core.Com;
using System;

namespace PelroRio.Services.Maths
{
    internal class MarketDataFunctions
    {
        Logger oLogger;

        public MarketDataFunctions(Logger oLog)
        {
            this.oLogger = oLog;
        }

        public double GetFXInterestRate(int tenor, string investmentCurrency, ref double OutPut_IR1, ref double OutPut_IR2)
        {
            double irts = 0.0;
            DBProvider WS = null;
            try
            {
                WS = new DBProvider(oLogger);
                WS.IRDataFetchInDouble(investmentCurrency, Convert.ToDouble(tenor), ref OutPut_IR1, ref OutPut_IR2);
                // The return value is 1 on any call that does not throw; the rates come back only
                // through the ref arguments.
                irts = 1;
                return irts;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                WS = null;
            }

        }
    }
}
