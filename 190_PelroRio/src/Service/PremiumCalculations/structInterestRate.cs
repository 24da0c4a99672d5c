/*
 * Holds two yield-curve points, each a tenor in days and a mid rate, all starting at zero.
 */
namespace PelroRio.Service.PremiumCalculations
{
	public class structInterestRate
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
