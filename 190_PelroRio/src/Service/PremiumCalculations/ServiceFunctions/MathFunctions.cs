/*
 * Gives a sample correlation, linear interpolation from string or array inputs, and three
 * approximations of the standard normal cumulative distribution. The methods share no state and
 * call none of each other, so they can be called in any order. Callers pick the variant tied to
 * their currency path.
 */
using System;
using System.Linq;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Math currently reside in several library or could be used for general calculation purposes.
    /// </summary>
    public class MathFunctions
    {
    	/// Math functions used in USD_CUR and other legacy code
        #region .NET Class Covar/Corr: start

        #region MethodInfo: GetCorrelation
        public double GetCorrelation(double[] Xs, double[] Ys)
        {
            // These three sums collect the co-deviation and the two squared deviations from each
            // mean; they are the parts of the Pearson coefficient.
            double XsAvg = 0;
            double YsAvg = 0;
            double xyBar = 0;
            double xBar = 0;
            double yBar = 0;

            try
            {
                // Arrays of unequal length are paired only up to the shorter length, but each mean
                // below is taken over its whole array. An empty array makes Average throw.
                int minLen = (Xs.Length < Ys.Length) ? Xs.Length : Ys.Length;
                XsAvg = Xs.Average();
                YsAvg = Ys.Average();

                for (int i = 0; i <= (minLen - 1); i++)
                {
                    xyBar += (Xs[i] - XsAvg) * (Ys[i] - YsAvg);
                    xBar += (Xs[i] - XsAvg) * (Xs[i] - XsAvg);
                    yBar += (Ys[i] - YsAvg) * (Ys[i] - YsAvg);
                }

                // For example, Xs={1,2,3} and Ys={2,4,6} give means 2 and 4, so xyBar=4, xBar=2,
                // yBar=8, and the result is 4/sqrt(16)=1. A constant series makes the denominator
                // zero, which gives NaN or infinity rather than an exception.
                return (xyBar / Math.Sqrt(xBar * yBar));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #endregion .NET Class Covar/Corr: end
        
        #region Math function: start
       #region MethodInfo: LinearInterpolation
        public double LinearInterpolation(string X1, string X2, string Y1, string Y2, string X)
        {
        	// These parses run outside the try, so a bad string throws straight from Convert.
        	// Parsing follows the current culture.
        	double x1 = Convert.ToDouble(X1);
        	double x2 = Convert.ToDouble(X2);
        	double y1 = Convert.ToDouble(Y1);
        	double y2 = Convert.ToDouble(Y2);
        	double x = Convert.ToDouble(X);
            try
            {
                // For example, X1=0, X2=10, Y1=0, Y2=100 and X=2.5 give 25. Equal X1 and X2 divide
                // by zero in double arithmetic, giving infinity or NaN.
                return (y1 + (y2 - y1) / (x2 - x1) * (x - x1));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        
        #region MethodInfo: LinearInterpolation for USD
        public double LinearInterpolationMathDLL(double[] x, double[] y, double xCnt, double yCnt, double tgtValue) {
            //USD specific function
            int intXCnt = (int)xCnt;
            int intYCnt = (int)yCnt;
            double x1 = 0;
            double x2 = 0;
            double y1 = 0;
            double y2 = 0;
            int i = 0;
            int j = 0;
            // The counts are truncated to int first. A count mismatch returns -1 instead of a
            // value.
            if (intXCnt != intYCnt)
                return -1;

            // A target left of the table returns the first y unchanged, so values are held flat,
            // not extrapolated.
            if (tgtValue < x[0])
            {
                x1 = x[0];
                y1 = y[0];
                x2 = x[1];
                y2 = y[1];

                return y1;

            }
            else if (tgtValue >= x[intXCnt - 1])
            {
                x1 = x[intXCnt - 2];
                y1 = y[intYCnt - 2];
                x2 = x[intXCnt - 1];
                y2 = y[intYCnt - 1];

                return y2;

            }
                i = 0;
                // j counts the x entries at or below the target. With ascending x this is the
                // index of the upper bracket point. It is at least 1, because the target is
                // already at or above x[0].
                for (; i < intXCnt; i++)
                {
                    if (tgtValue >= x[i])
                        j++;
                }
            
            x1 = x[j - 1];
            y1 = y[j - 1];
            x2 = x[j];
            y2 = y[j];

            // For example, x={1,2,4}, y={10,20,40} and a target of 3 give j=2, bracket
            // (2,20)-(4,40), and 20+10*1=30.
            return y1 + ((y2 - y1) / (x2 - x1) * (tgtValue - x1));
        }
        #endregion
        
        #region MethodInfo: CHCNORILLC for USD
        public double PHATRACND(double x) {
			/// Designed to mimic the PHATRACND excel function (RACLC lib)
			/// pulled from here: http://www.macroption.com/cumulative-normal-distribution-function/
			
            double temp = Math.Abs(x);
            double output = 0;
            double cd = 0;
            double n = 0;
            double d = 0;

            if (temp > 37) { /// Single precision.  Double precision set at 8.3. Will use 37 for now.
                output = 0;
            } else {
                // The tail is worked out for the absolute value and is flipped below for positive
                // x. The result is the lower-tail probability.
                cd = Math.Exp(-1.0 * (Math.Pow(temp, 2.0) / 2));

                if (temp < (7.07106781186547)) {
                    n = 0.0352624965998911 * temp + 0.700383064443688;
                    n = n * temp + 6.37396220353165;
                    n = n * temp + 33.912866078383;
                    n = n * temp + 112.079291497871;
                    n = n * temp + 221.213596169931;
                    // At x=0, cd is 1 and n/d is the ratio of the two constant terms, which is
                    // 0.5, so the method returns 0.5.
                    n = n * temp + 220.206867912376;

                    d = 0.0883883476483184 * temp + 1.75566716318264;
                    d = d * temp + 16.064177579207;
                    d = d * temp + 86.7807322029461;
                    d = d * temp + 296.564248779674;
                    d = d * temp + 637.333633378831;
                    d = d * temp + 793.826512519948;
                    d = d * temp + 440.413735824752;

                    output = cd * n / d;
                } else {
                    d = temp + 0.65;
                    d = temp + 4 / d;
                    d = temp + 3 / d;
                    d = temp + 2 / d;
                    d = temp + 1 / d;

                    output = cd / (d * 2.506628274631);
                }
            }

            // The computed value is the tail beyond temp, so positive inputs take its complement.
            // Beyond the cutoff this gives 1 for large positive x and 0 for large negative x.
            if (x > 0) {
                output = 1.0 - output;
            }

            return output;
        }
        #endregion
        
        #region MethodInfo: NORMSDIST for EUR
		//Calculates the standard normal cumulative distribution function
		public double NORMSDIST(double x) {
			double normSdist = 0;
			double k = 1 / (1 + 0.2316419 * Math.Abs(x));
			double phi = 0 + 0.3989423 * Math.Exp(-Math.Pow((x), 2) / 2);
			// At x=0, k is 1 and phi*polynomial is about 0.50001, so normSdist is about 0.49999
			// and the method returns about 0.50001.
			normSdist = 1-phi * (1.33027 * Math.Pow(k, 5) - 1.821256 * Math.Pow(k, 4) + 1.781478 * Math.Pow(k, 3) - 0.356538 * Math.Pow(k, 2) + 0.3193815 * (k));
			if (x > 0) return normSdist; else return 1 - normSdist;
		}
		#endregion
		
		//Performs cumulative normal distribution function
		#region MethodInfo: CNDF for AUD

		public double CND(double x)
		{
			// The steps below are the same as in PHATRACND, so both methods give identical results
			// for the same input.
			double normSdist = 0;
			double temp = 0;
			double cd = 0;
			double n = 0;
			double d = 0;

			temp = Math.Abs(x);

			if (temp > 37)
			{
				normSdist = 0;
			}
			else
			{
				cd = Math.Exp(-Math.Pow(temp, 2) / 2);
				if (temp < 7.07106781186547)
				{
					n = 0.0352624965998911 * temp + 0.700383064443688;
					n = n * temp + 6.37396220353165;
					n = n * temp + 33.912866078383;
					n = n * temp + 112.079291497871;
					n = n * temp + 221.213596169931;
					n = n * temp + 220.206867912376;

					d = 0.0883883476483184 * temp + 1.75566716318264;
					d = d * temp + 16.064177579207;
					d = d * temp + 86.7807322029461;
					d = d * temp + 296.564248779674;
					d = d * temp + 637.333633378831;
					d = d * temp + 793.826512519948;
					d = d * temp + 440.413735824752;

					normSdist = cd * n / d;

				}
				else
				{
					d = temp + 0.65;
					d = temp + 4 / d;
					d = temp + 3 / d;
					d = temp + 2 / d;
					d = temp + 1 / d;

					normSdist = cd / (d * 2.506628274631);
				}
			}

			if (x > 0)
			{
				normSdist = 1.0 - normSdist;
			}

			return normSdist;
		}
		#endregion MethodInfo: CNDF for AUD
        #endregion Math function: end
    }
}
