/*
 * Declares per-instance logger and result-string fields, plus static jagged double arrays that
 * every instance of this class shares.
 */
using PelroRio.NDLib.Core.Com;


namespace PelroRio.Service.PremiumCalculations
{
    public partial class DoubleHestonCalculation
    {
        private Logger olog;
        private string _finalResult;

        public static double[][] Tenor_Strikes;
        public static double[][] AntitheticZero;
        public static double[][] AntitheticOne;
        public static double[][] AntitheticTwo;
    }
}
