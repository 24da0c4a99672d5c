/*
 * Prices FX vanilla calls and puts with separate settlement and volatility times, and takes a
 * finite-difference vega from them. Also converts simple rates to continuously compounded ones,
 * and interpolates curves and smiles, either linearly or with a shape-preserving cubic. The spline
 * path runs Monotonic_Cubicspline, then FindLowerIndexWithBinarySearch for the bracket, then
 * B_coefficients for node slopes, then C_coefficients and D_coefficients built on h and m.
 * Maturity helpers turn tenor labels into day counts, first by exact label match and then through
 * a tolerance window. The swap-point methods read the shared objIR_SWAP records under entity
 * configuration and pass the prepared arrays to a rate-interpolation routine, while
 * PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA_T5 alternates delta and smile lookups to settle a
 * volatility for a strike.
 */
using System;
using System.Data.OleDb;
using System.Data.Common; 
using System.Data.SqlClient;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.VolQuery;
using SVC = PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.VolQuery
{
    partial class DB_Provider
    {
        #region vegaBarrier
        /// <summary>
        /// Estimates vega by central difference. The call or put is revalued at Vol + 0.01 and Vol
        /// − 0.01, each price is divided by spot, and the gap is divided by the 0.02 spread, giving
        /// the change per unit of volatility. Expiry is passed as both settlement and maturity
        /// time, IR2 goes in as r and IR1 as q. Only spot, strike, IR1, IR2, Vol, Expiry and flag
        /// affect the result.
        /// </summary>
        public double vegaBarrier(double spot, double strike, double IR1, double IR2, double Vol, double Expiry, double B, double LB, double cashR, string flag, string misc1, double misc2)
        {
            double x1 = 0;
            double x2 = 0;

            flag = flag.ToUpper();

            // flag is matched case-insensitively against C or CALL and P or PUT; any other value
            // leaves both x1 and x2 at 0.
            if (string.Compare(flag, "C", true) == 0 || string.Compare(flag, "CALL", true) == 0)
            {
                x1 = Pcall_FXin(spot, strike, IR2, IR1, Vol + 0.01, Expiry, Expiry) / spot;
                // x1 is the per-spot price at the raised vol, and x2 becomes that price minus the
                // per-spot price at the lowered vol.
                x2 = x1 - Pcall_FXin(spot, strike, IR2, IR1, Vol - 0.01, Expiry, Expiry) / spot;
            }
            else if (string.Compare(flag, "P", true) == 0 || string.Compare(flag, "PUT", true) == 0)
            {
                x1 = Pput_FXin(spot, strike, IR2, IR1, Vol + 0.01, Expiry, Expiry) / spot;
                x2 = x1 - Pput_FXin(spot, strike, IR2, IR1, Vol - 0.01, Expiry, Expiry) / spot;
            }

            // A zero difference, including the unmatched-flag case, yields a tiny positive value
            // instead of 0.
            if (x2 == 0)
            {
                return 0.00000000001;
            }

            double vega = x2 / 0.02;
            return vega;
        }
        #endregion

        #region Pcall_FXin
        /// <summary>
        /// The spot term is discounted by exp(−q·T_Set) and the strike term by exp(−r·T_Set), while
        /// d1 and d2 take T_Mat for the variance, giving S·e^(−q·T_Set)·CND(d1) −
        /// X·e^(−r·T_Set)·CND(d2). With T_Set equal to T_Mat, as vegaBarrier passes them, the two
        /// times coincide.
        /// </summary>
        public double Pcall_FXin(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double P1 = S * Math.Exp(-q * T_Set) * CND(CPP_d1_FX_2T(S, X, r, q, v, T_Set, T_Mat));
            double P2 = -X * Math.Exp(-r * T_Set) * CND(CPP_d2_FX_2T(S, X, r, q, v, T_Set, T_Mat));

            return (P1 + P2);
        }
        #endregion

        #region Pput_FXin
        /// <summary>
        /// Put counterpart with the same discount factors: d1 and d2 are negated and the term signs
        /// swapped, giving X·e^(−r·T_Set)·CND(−d2) − S·e^(−q·T_Set)·CND(−d1).
        /// </summary>
        public double Pput_FXin(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double P1 = -S * Math.Exp(-q * T_Set) * CND(-1.0 * CPP_d1_FX_2T(S, X, r, q, v, T_Set, T_Mat));
            double P2 = X * Math.Exp(-r * T_Set) * CND(-1.0 * CPP_d2_FX_2T(S, X, r, q, v, T_Set, T_Mat));

            return (P1 + P2);
        }
        #endregion

        #region CPP_d1_FX_2T
        /// <summary>
        /// d1 = (ln(S/X) + (r − q)·T_Set + v²/2·T_Mat) / (v·√T_Mat), so drift accrues over T_Set
        /// and variance over T_Mat. Example: S = X, r = q, v = 0.1, T_Mat = 1 gives 0.005 / 0.1 =
        /// 0.05. S/X must be positive and v·√T_Mat nonzero for a finite value.
        /// </summary>
        public double CPP_d1_FX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double P1 = Math.Log(S / X) + (r - q) * T_Set + v * v / 2.0 * T_Mat;

            double P2 = (v * Math.Sqrt(T_Mat));

            return (P1 / P2);
        }
        #endregion

        #region CPP_d2_FX_2T
        /// <summary>
        /// Same as d1 with the variance half subtracted, so d2 = d1 − v·√T_Mat; the d1 example
        /// gives −0.05.
        /// </summary>
        public double CPP_d2_FX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double P1 = Math.Log(S / X) + (r - q) * T_Set - v * v / 2.0 * T_Mat;

            double P2 = (v * Math.Sqrt(T_Mat));

            return (P1 / P2);
        }
        #endregion

        #region IR_Annualized2Compounding_v2
        /// <summary>
        /// Turns a simple annual rate in percent, accrued over T_day days on YearBasis, into a
        /// continuously compounded percent on a 365-day year: ln(1 + T_day/YearBasis·r)·365/T_day.
        /// Example: 5 over 360 days on basis 360 gives ln(1.05)·365/360 ≈ 0.04947, returned as
        /// about 4.947.
        /// </summary>
        public double IR_Annualized2Compounding_v2(double T_day, double YearBasis, double IR_Annualized)
        {
            double P1 = IR_Annualized / 100;
            double P2 = Math.Log(1 + T_day / YearBasis * P1) * 365 / T_day;

            return P2 * 100;
        }
        #endregion

        #region Linear_Interpolation_IR
        /// <summary>
        /// Linear interpolation over x sorted ascending with at least two points. Below x[0] it
        /// extrapolates along the first segment. At or beyond the last x it returns the last y when
        /// irExtrapolation is FLAT in any case, or otherwise extrapolates along the last segment.
        /// </summary>
        public double Linear_Interpolation_IR(double[] x, double[] y, int xCount, int yCount, double tgtValue, string irExtrapolation)
        {
            //--------------------------------------------
            // variable declaration
            //--------------------------------------------
            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;
            int i = 0;
            int index = 0;


            //--------------------------------------------
            // test usage: input parameter check
            //--------------------------------------------
            if (xCount != yCount)
            {
                // −1 signals that xCount and yCount differ.
                return (-1);
            }

            //--------------------------------------------
            // out of range evaluation
            //--------------------------------------------
            if (tgtValue < x[0])
            {
                //------------
                // left extrap
                //------------
                x1 = x[0];
                y1 = y[0];
                x2 = x[1];
                y2 = y[1];
            }
            else if (tgtValue >= x[xCount - 1])
            {
                //-------------
                // right extrap
                //-------------
                if (string.Compare(irExtrapolation, "FLAT", true) == 0)
                {
                    // A target exactly equal to the last x also lands in this branch; without FLAT
                    // the formula below still returns y[last] there.
                    return (y[yCount - 1]);
                }
                else
                {
                    x1 = x[xCount - 2];
                    y1 = y[yCount - 2];
                    x2 = x[xCount - 1];
                    y2 = y[yCount - 1];
                }
            }
            else
            {
                //--------------------
                // normal interpolation
                //--------------------
                for (i = 0; i < xCount; i++)
                {
                    // index ends as the count of x values at or below the target, so x[index − 1]
                    // ≤ tgtValue < x[index]. Example: x = {30, 90, 180}, y = {1, 2, 3}, target 60
                    // gives index 1, the bracket 30..90 and 1 + (1/60)·30 = 1.5.
                    if (tgtValue >= x[i])
                    {
                        index++;
                    }
                }

                //Get nearest x
                x1 = x[index - 1];
                y1 = y[index - 1];
                x2 = x[index];
                y2 = y[index];
            }

            //--------------------------------------------
            // calculation
            //--------------------------------------------       
            double interpolatedValue = y1 + (y2 - y1) / (x2 - x1) * (tgtValue - x1);

            return interpolatedValue;
        }
        #endregion

        #region FindLowerIndexWithBinarySearch
        //+---------------------------------------+
        //|   The binary search algorithm         | 
        //+---------------------------------------+
        public int FindLowerIndexWithBinarySearch(double xInput, int nx, double[] x)
        {
            // Looks for the node at or just below xInput in ascending x; each probe halves the
            // range [first, last], and the loop also stops once the probed element equals 0.
            // Example: x = {10, 20, 30, 40}, xInput 25 probes index 1, then 2, and since 30 > 25
            // returns 1.
            int first = 0;
            int last = nx - 1;
            int location;

            do
            {
                location = (first + last) / 2;
                if (xInput > x[location])
                {
                    first = location + 1;
                }
                else
                {
                    last = location - 1;
                }

            } while (x[location] != 0 && first <= last);

            // The loop can stop on either side of xInput, so stepping back one when the last probe
            // is above it makes the result the lower bracket.
            if (x[location] > xInput)
            {
                return location - 1;
            }
            else
            {
                return location;
            }
        }
        #endregion

        #region h
        //+---------------------------------------+
        //|   The 'h' built-in function           |
        //+---------------------------------------+
        public double h(int lowerIndex, double[] x)
        {
            // Width of the interval starting at lowerIndex; lowerIndex + 1 must be a valid index.
            return (x[lowerIndex + 1] - x[lowerIndex]);
        }
        #endregion

        #region m
        //+---------------------------------------+
        //|   The 'm' built-in function           |
        //+---------------------------------------+
        public double m(int lowerIndex, double[] x, double[] y)
        {
            // Secant slope of that interval, (y[i+1] − y[i]) / h; repeated x values make h zero.
            return ((y[lowerIndex + 1] - y[lowerIndex]) / h(lowerIndex, x));
        }
        #endregion

        #region D_coefficients
        //+--------------------------------------------+
        //|   The quadratic coefficient, D             | 
        //+--------------------------------------------+
        public double D_coefficients(int lowerIndex, double[] m_b, double[] x, double[] y)
        {
            //--------------------------------------
            // variable declaration
            //--------------------------------------
            double P1;
            double P2;
            double P3;
            // Cubic coefficient (b[i+1] + b[i] − 2m) / h², where b holds node slopes from
            // B_coefficients. Together with C_coefficients it makes y[i] + b[i]t + Ct² + Dt³ reach
            // y[i+1] at t = h with slope b[i+1] there.
            P1 = m_b[lowerIndex + 1] + m_b[lowerIndex] - 2.0 * m(lowerIndex, x, y);
            P2 = h(lowerIndex, x) * h(lowerIndex, x);
            P3 = P1 / P2;
            
            return (P3);
        }
        #endregion

        #region C_coefficients
        //+-------------------------------------------+
        //|   The quadratic coefficient, C            | 
        //+-------------------------------------------+
        public double C_coefficients(int lowerIndex, double[] m_b, double[] x, double[] y)
        {
            //--------------------------------------
            // variable declaration
            //--------------------------------------
            double P1;
            double P2;
            // Quadratic coefficient (3m − b[i+1] − 2b[i]) / h; with m = 1 and slopes 0 and 1.5 it
            // gives 1.5.
            P1 = 3.0 * m(lowerIndex, x, y) - m_b[lowerIndex + 1] - 2.0 * m_b[lowerIndex];
            P2 = P1 / h(lowerIndex, x);
            
            return (P2);
        }
        #endregion

        #region B_coefficients
        //+-------------------------------------------+
        //|   The quadratic coefficient, B            | 
        //+-------------------------------------------+
        public void B_coefficients(int nx, double[] x, double[] y, double[] b)
        {
            // b must hold nx entries. Both end slopes are set to 0; for nx ≤ 2, kk stays 0, only
            // b[0] is written and the loop body never runs.
            int i = 0;
            int kk = 0;
            if (nx > 2)
            {
                kk = nx - 1;
            }
            b[0] = 0;
            b[kk] = 0;

            //--------------------------------------
            // variable declaration
            //--------------------------------------
            double max = 0;
            double min = 0;

            for (i = 1; i <= kk - 1; i++)
            {
                // Where neighbouring secant slopes differ in sign or one is zero, the node slope
                // is 0, so the curve is flat at a local peak or trough rather than overshooting
                // it.
                if ((m(i - 1, x, y) * m(i, x, y)) <= 0)
                {
                    b[i] = 0;
                }
                else
                {
                    max = Math.Max(m(i, x, y), m(i - 1, x, y));
                    min = Math.Min(m(i - 1, x, y), m(i, x, y));
                    // Otherwise the slope is 3·m0·m1/(max + 2·min), which lies between the two
                    // secant slopes; m0 = 1, m1 = 2 gives 6/4 = 1.5, and m0 = −1, m1 = −2 gives
                    // −1.2.
                    b[i] = 3 * m(i - 1, x, y) * m(i, x, y) / (max + 2.0 * min);
                }
            }
        }
        #endregion

        #region Monotonic_Cubicspline
        /// <summary>
        /// Fewer than three points return 0, and inputs outside [x[0], x[nx−1]) return the end y
        /// values flat. Example: x = {0, 1, 2}, y = {0, 1, 3}, xInput 0.5 brackets index 0 with
        /// slopes b = {0, 1.5, 0}, C = 1.5 and D = −0.5. That gives 1.5·0.25 − 0.5·0.125 = 0.3125.
        /// </summary>
        public double Monotonic_Cubicspline(double[] x, double[] y, int nx, double xInput)
        {
            double Monotonic_Cubicspline_ret = 0;

            if (nx < 3)
            {
                Monotonic_Cubicspline_ret = 0;
                return Monotonic_Cubicspline_ret;
            }

            if (xInput >= x[nx - 1])
            {
                Monotonic_Cubicspline_ret = y[nx - 1];
                return Monotonic_Cubicspline_ret;
            }
            if (xInput < x[0])
            {
                Monotonic_Cubicspline_ret = y[0];
                return Monotonic_Cubicspline_ret;
            }

            //---------------------------------
            // variable declaration
            //---------------------------------
            int location;
            // One slope per node is written into b, and it is rebuilt on every call.
            double[] b = new double[nx];

            location = FindLowerIndexWithBinarySearch(xInput, nx, x);

            B_coefficients(nx, x, y, b);

            // Evaluates the segment polynomial at t = xInput − x[location], which lies between 0
            // and the interval width.
            Monotonic_Cubicspline_ret = y[location] + b[location] * (xInput - x[location]) + 
                C_coefficients(location, b, x, y) * (xInput - x[location]) * (xInput - x[location]) + 
                D_coefficients(location, b, x, y) * (xInput - x[location]) * (xInput - x[location]) * (xInput - x[location]);

            return Monotonic_Cubicspline_ret;
        }
        #endregion

        #region QuotedDay_Daily_Var
        //Function to interpolate when the spot date are between the Today date...
        // For example if the todday date is 19-Jul-2007 and the Spot date is 23-Jul-2007 and the vol Q1 is 1-day then the Today date will comes nearer to spot date so this fn is used...
        public double QuotedDay_Daily_Var(ref int[] Quoted_expiry, ref double[] Quoted_Vol, int noofspldays, ref int[] SH_Expiry, ref double[] SH_Vol)
        {
            // Backs out a per-day variance. Total variance to the second quoted expiry (vol² ×
            // days) minus that to the first, minus one squared vol per special day, is spread over
            // the remaining ordinary days. Example: vols {10, 12}, expiries {1, 5} and one special
            // day at 15 give (720 − 100 − 225) / (5 − 1 − 1) ≈ 131.67, a variance rather than a
            // volatility.
            double QuotedDay_Daily_Var_ret = 0;
            double d_salVol2 = 0;
            for (int i = 0; i < noofspldays; i++)
            {
                // Each special day counts as a single day of its own variance, so SH_Vol needs at
                // least noofspldays entries.
                d_salVol2 = d_salVol2 + Math.Pow(SH_Vol[i], 2);
            }
            QuotedDay_Daily_Var_ret = Math.Pow(Quoted_Vol[1], 2) * Quoted_expiry[1] - Math.Pow(Quoted_Vol[0], 2) * Quoted_expiry[0] - d_salVol2;
            // The divisor is zero when the special days fill the whole gap between the two
            // expiries.
            QuotedDay_Daily_Var_ret = QuotedDay_Daily_Var_ret / (Quoted_expiry[1] - Quoted_expiry[0] - noofspldays);
            return QuotedDay_Daily_Var_ret;
        }
        #endregion

        #region FetchHardMaturities
        /// <summary>
        /// Resolves each of the first arraySize soft labels to a day count in hardMaturities. An
        /// exact case-insensitive match against the database labels wins; otherwise the tolerance
        /// lookup picks a value. Returns 1 when all resolve and −1 at the first failure, with
        /// earlier entries already written.
        /// </summary>
        public double FetchHardMaturities(string[] databaseSoftMaturities, double[] databaseHardMaturities, int databaseMaturitiesCount, string[] softMaturities, ref double[] hardMaturities, int arraySize)
        {
            bool flag = true;
            double retVal = 1;

            for (int i = 0; i < arraySize; i++)
            {
                // flag is reset for each label and cleared on a match, so only unmatched labels
                // take the tolerance path.
                flag = true;

                for (int j = 0; j < databaseMaturitiesCount; j++)
                {
                    if (string.Compare(softMaturities[i], databaseSoftMaturities[j], true) == 0)
                    {
                        hardMaturities[i] = databaseHardMaturities[j];
                        flag = false;
                        break;
                    }
                }

                if (flag)
                {
                    // Passing the array element by ref lets the fallback write straight into
                    // hardMaturities[i].
                    retVal = GetMaturityDaysUsingToleranceRange(ref hardMaturities[i], databaseHardMaturities, databaseMaturitiesCount, softMaturities[i]);
                    if (retVal == -1)
                    {
                        return retVal;
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// Splits the label into unit and count, and asks GetMinMaxDays for a window using a
        /// tolerance of 7. Takes the first database day count inside that window, bounds included;
        /// with none inside, GetDefaultMaturityDays supplies days. A −1 from either helper is
        /// passed up, and success returns 1.
        /// </summary>
        public double GetMaturityDaysUsingToleranceRange(ref double days, double[] databaseHardMaturities, int databaseMaturitiesCount, string softMaturity)
        {
            bool retry;
            retry = true;
            double tolerance = 7;
            double maxTenor = 0;
            double minTenor = 0;

            string tenorInTermsOf = "";
            double tenor = 0;
            double retVal = 0;

            SegregateMaturity(softMaturity, ref tenorInTermsOf, ref tenor);

            retVal = GetMinMaxDays(ref minTenor, ref maxTenor, tenorInTermsOf, tenor, tolerance);

            if (retVal == -1)
            {
                return retVal;
            }

            // The order of databaseHardMaturities decides the winner when several fall inside the
            // window.
            for (int j = 0; j < databaseMaturitiesCount; j++)
            {
                if ((minTenor <= databaseHardMaturities[j]) && (maxTenor >= databaseHardMaturities[j]))
                {
                    days = databaseHardMaturities[j];
                    retry = false;
                    break;
                }
            }

            if (retry)
            {
                //get the default maturity
                retVal = GetDefaultMaturityDays(ref days, tenor, tenorInTermsOf);

                if (retVal == -1)
                {
                    return retVal;
                }
            }

            return 1;
        }

        /// <summary>
        /// Maps a single letter m, y or d in either case to the DATEPART keyword month, year or
        /// day; any other string returns empty.
        /// </summary>
        public string ConvertTenorInTermsOfToSQLDatePartFormat(string tenorInTermsOf)
        {
            string tenorInTermsOfInSQLDatePartFormat = "";

            if (tenorInTermsOf == "m" || tenorInTermsOf == "M")
            {
                tenorInTermsOfInSQLDatePartFormat = "month";
            }
            else if (tenorInTermsOf == "y" || tenorInTermsOf == "Y")
            {
                tenorInTermsOfInSQLDatePartFormat = "year";
            }
            else if (tenorInTermsOf == "d" || tenorInTermsOf == "D")
            {
                tenorInTermsOfInSQLDatePartFormat = "day";
            }

            return tenorInTermsOfInSQLDatePartFormat;
        }

        public void SegregateMaturity(string softMaturity, ref string tenorInTermsOf, ref double tenor)
        {
            // check whether the softmaturity is all numeric, then it is day based
            bool retVal = IsNumericOnly(softMaturity);

            if (retVal)
            {
                // this represents as day based
                tenorInTermsOf = "D";
                tenor = Convert.ToDouble(softMaturity);
            }
            else
            {
                tenorInTermsOf = softMaturity.Substring(softMaturity.Length - 1, 1);
                tenor = Convert.ToDouble(softMaturity.Substring(0, softMaturity.Length - 1).ToString());
            }
        }

        /// <summary>
        /// Tests each character with char.IsDigit; an empty string has nothing to fail and returns
        /// true.
        /// </summary>
        public bool IsNumericOnly(string s)
        {
            string strValue = s;
            foreach (char value in strValue)
            {
                if (!char.IsDigit(value))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Chooses the surface table by flag, compared case-insensitively; unknown flags give an
        /// empty name.
        /// </summary>
        public string GetVolatilitySurfaceTableName(string TSDFlag)
        {
            string tableName = "";

            if (string.Compare(TSDFlag, "TRADER", true) == 0)
            {
                tableName = "VolatilitySurface";
            }
            else if (string.Compare(TSDFlag, "DCD", true) == 0)
            {
                tableName = "RatesVolatilitySmile";
            }
            else if (string.Compare(TSDFlag, "SALES", true) == 0)
            {
                tableName = "volatilitysurface_sales";
            }
            //RM-88858
            else if (string.Compare(TSDFlag, "XMLAPX", true) == 0)
            {
                tableName = "Volatility_Surface_Details";
            }

            return tableName;
        }

        /// <summary>
        /// Overwrites every element in place with string.Empty.
        /// </summary>
        public void InitWithDefaultValueStringArray(ref string[] strArr)
        {
            // initialize array with default value
            for (int i = 0; i < strArr.Length; i++)
            {
                strArr[i] = string.Empty;
            }
        }

        /// <summary>
        /// Scans only the first numberOfBuckets − 1 buckets for the first maturity at or above
        /// fixingDays; if none qualifies, the last bucket is used, so it covers everything longer.
        /// Maturities are expected ascending. Example: maturities {30, 365, 9999} and fixingDays
        /// 100 pick bucket 1. Returns 1 on every completed call.
        /// </summary>
        public double GetATMDeltaConventionsBasedOnTenorRange(double[] maturities, string[] atmConventions, string[] deltaConventions, int numberOfBuckets, double fixingDays, ref string ouputAtmConvention, ref string ouputDeltaConvention)
        {
            bool retry = true;

            for (int i = 0; i < numberOfBuckets - 1; i++)
            {
                if (fixingDays <= maturities[i])
                {
                    ouputAtmConvention = atmConventions[i].ToString();
                    ouputDeltaConvention = deltaConventions[i].ToString();

                    retry = false;

                    break;
                }
            }

            if (retry)
            {
                // pick last value
                ouputAtmConvention = atmConventions[numberOfBuckets - 1].ToString();
                ouputDeltaConvention = deltaConventions[numberOfBuckets - 1].ToString();
            }

            return 1;
        }
        #endregion

        #region PELRORIO_GET_IR_FROM_SWAP_POINTS_ForAdjSpot
        public ProcessStatus PELRORIO_GET_IR_FROM_SWAP_POINTS_ForAdjSpot(string CcyPair, double[] Forward_Days, ref double USDBasis, ref double ALTCcy_Basis, ref int Left_UBOUND, ref int USD_UBOUND, ref int USDPosition, ref double DecimalRate, string InterpolationMethod, ref double[] IR1, ref double[] IR2, ref int CcyCount, string CPFlag, string BSFlag, ref double IR_Day_Count, double originalUSDPosition, int whichIRNeeded, string Entity_Id, bool isO_N_Defined, bool isT_N_Defined, double todToSpotDays)
        {
            // USDBasis is a ref, so the caller's value becomes 360.
            USDBasis = 360;
            ProcessStatus retStatus = ProcessStatus.PS_SUCCESSFUL;

            double[] USD_BID_IR = new double[USD_UBOUND];
            double[] USD_ASK_IR = new double[USD_UBOUND];
            double[] USD_MID_IR = new double[USD_UBOUND];
            double[] USD_Maturity = new double[USD_UBOUND];
            double[] Left_BSP = new double[Left_UBOUND];
            double[] Left_ASP = new double[Left_UBOUND];
            double[] Left_MID_SP = new double[Left_UBOUND];
            double[] Left_Maturity = new double[Left_UBOUND];

            int k = 0;

            // Spot comes from record 0 only. objIR_SWAP must hold at least as many records as the
            // larger of USD_UBOUND and Left_UBOUND.
            double MID_SPOT = objIR_SWAP[0].MID_Spot;
            double BID_SPOT = objIR_SWAP[0].BID_Spot;
            double ASK_SPOT = objIR_SWAP[0].ASK_Spot;

            // Get First USD Rate and USD Maturity
            k = 0;
            for (; k < USD_UBOUND; k++)
            {
                USD_Maturity[k] = objIR_SWAP[k].Quoted_USD_IR_Days;
                USD_BID_IR[k] = objIR_SWAP[k].BID_USD_IR;
                USD_ASK_IR[k] = objIR_SWAP[k].ASK_USD_IR;
                USD_MID_IR[k] = objIR_SWAP[k].MID_USD_IR;
            }

            // Get First quoted SP and SP Maturity
            int nentityId = Convert.ToInt32(Entity_Id);

            // Entity_Id must parse as an integer for this lookup.
            string compareBAFlag = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CompareBidAskSwapPoints", nentityId, "");

            k = 0;
            for (; k < Left_UBOUND; k++)
            {
                Left_Maturity[k] = objIR_SWAP[k].Quoted_Swap_Points_Days;
                Left_BSP[k] = objIR_SWAP[k].BID_Swap_Points;
                Left_ASP[k] = objIR_SWAP[k].ASK_Swap_Points;
                Left_MID_SP[k] = objIR_SWAP[k].MID_Swap_Points;

                if (compareBAFlag.ToUpper() == "YES" || compareBAFlag.ToUpper() == "Y")
                {
                    // With CompareBidAskSwapPoints set to YES or Y, a tenor whose bid swap points
                    // exceed the ask has bid, ask and mid negated together.
                    if (Left_BSP[k] > Left_ASP[k])
                    {
                        Left_BSP[k] = Left_BSP[k] * (-1);
                        Left_ASP[k] = Left_ASP[k] * (-1);
                        Left_MID_SP[k] = Left_MID_SP[k] * (-1);
                    }
                }
            }


            double[] BID_IR = new double[100];
            double[] ASK_IR = new double[100];
            double[] MID_IR = new double[100];

            BID_IR = USD_BID_IR;
            ASK_IR = USD_ASK_IR;
            MID_IR = USD_MID_IR;

            double retVal;

            // Bid and ask rates, swap points and all three spots go to the routine that fills IR1
            // and IR2; IR_Day_Count is rounded to an int.
            retVal = calculateIRUsingIRInterpolation_ForAdjSpot(USD_Maturity, BID_IR, ASK_IR, USD_UBOUND, Forward_Days, Left_Maturity, Left_BSP, Left_ASP, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, BID_SPOT, MID_SPOT, ASK_SPOT, Convert.ToInt32(IR_Day_Count), CPFlag, BSFlag, CcyCount, ref IR1, ref IR2, Entity_Id, isO_N_Defined, isT_N_Defined, todToSpotDays);

            USD_BID_IR = null;
            USD_MID_IR = null;
            USD_ASK_IR = null;
            USD_Maturity = null;
            Left_BSP = null;
            Left_MID_SP = null;
            Left_ASP = null;
            Left_Maturity = null;

            return retStatus;
        }
        #endregion

        #region PELRORIO_GET_IR_FROM_SWAP_POINTS
        /// <summary>
        /// Builds USD rates and swap points from objIR_SWAP under per-entity configuration, and
        /// optionally turns the USD rates into continuously compounded ones. Then it dispatches to
        /// one of four routines that fill IR1 and IR2: CalculateIRUsingMid selects the mid-only
        /// variants, and CalculateInterpolateWithIRSwAP selects IR plus swap or IR-only
        /// interpolation.
        /// </summary>
        public ProcessStatus PELRORIO_GET_IR_FROM_SWAP_POINTS(string CcyPair, double[] Forward_Days, ref double USDBasis, ref double ALTCcy_Basis, ref int Left_UBOUND, ref int USD_UBOUND, ref int USDPosition, ref double DecimalRate, string InterpolationMethod, ref double[] IR1, ref double[] IR2, ref int CcyCount, string CPFlag, string BSFlag, ref double IR_Day_Count, double originalUSDPosition, int whichIRNeeded, string Entity_Id)
        {
            USDBasis = 360;

            //------------------------------
            // Variable declaration
            //------------------------------
                                              
            ProcessStatus retStatus = ProcessStatus.PS_SUCCESSFUL;

            double[] USD_BID_IR = new double[USD_UBOUND];
            double[] USD_ASK_IR = new double[USD_UBOUND];
            double[] USD_MID_IR = new double[USD_UBOUND];
            double[] USD_Maturity = new double[USD_UBOUND];
            double[] USD_Compound_BID_IR = new double[100];
            double[] USD_Compound_ASK_IR = new double[100];
            double[] USD_Compound_MID_IR = new double[100];

            double[] Left_BSP = new double[Left_UBOUND];
            double[] Left_ASP = new double[Left_UBOUND];
            double[] Left_MID_SP = new double[Left_UBOUND];
            double[] Left_Maturity = new double[Left_UBOUND];

            int k = 0;

            double MID_SPOT = objIR_SWAP[0].MID_Spot;
            double BID_SPOT = objIR_SWAP[0].BID_Spot;
            double ASK_SPOT = objIR_SWAP[0].ASK_Spot;

            //--------------------------------------
            // ------ Get First USD Rate and USD Maturity ------ //

            int nentityId = Convert.ToInt32(Entity_Id);

            string flag = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalculateIRUsingMid", nentityId, "");

            bool calcIRUsingMid = false;
            // Only a value starting with an upper-case Y turns mid mode on, because StartsWith
            // here is case-sensitive.
            if (flag.StartsWith("Y"))
            {
                calcIRUsingMid = true;
            }

            string flagufairuc = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("volquery_UseAverageIRForIRCalculation", Convert.ToInt32(Entity_Id), "");


            k = 0;
            for (; k < USD_UBOUND; k++)
            {
                if (calcIRUsingMid)
                {
                    // In mid mode with averaging enabled, bid, ask and mid are each set to (bid +
                    // ask)/2, ignoring the record's own mid; in every other case the raw quotes
                    // are copied.
                    if (flagufairuc.ToUpper() == "YES" || flagufairuc.ToUpper() == "Y")
                    {
                        USD_Maturity[k] = objIR_SWAP[k].Quoted_USD_IR_Days;
                        USD_BID_IR[k] = (objIR_SWAP[k].BID_USD_IR + objIR_SWAP[k].ASK_USD_IR) / 2;
                        USD_ASK_IR[k] = (objIR_SWAP[k].BID_USD_IR + objIR_SWAP[k].ASK_USD_IR) / 2;
                        USD_MID_IR[k] = (objIR_SWAP[k].BID_USD_IR + objIR_SWAP[k].ASK_USD_IR) / 2;
                    }
                    else
                    {
                        USD_Maturity[k] = objIR_SWAP[k].Quoted_USD_IR_Days;
                        USD_BID_IR[k] = objIR_SWAP[k].BID_USD_IR;
                        USD_ASK_IR[k] = objIR_SWAP[k].ASK_USD_IR;
                        USD_MID_IR[k] = objIR_SWAP[k].MID_USD_IR;
                    }
                }
                else
                {
                    USD_Maturity[k] = objIR_SWAP[k].Quoted_USD_IR_Days;
                    USD_BID_IR[k] = objIR_SWAP[k].BID_USD_IR;
                    USD_ASK_IR[k] = objIR_SWAP[k].ASK_USD_IR;
                    USD_MID_IR[k] = objIR_SWAP[k].MID_USD_IR;
                }
            }

            //--------------------------------------
            // Calculate USD Compounded IR

            k = 0;
            for (; k < USD_UBOUND; k++)
            {
                // Uses the IR_Annualized2Compounding_v2 formula on basis 360, so 5 over 360 days
                // gives about 4.947. These arrays hold 100 entries, so USD_UBOUND must not exceed
                // 100, and maturities must be nonzero.
                USD_Compound_BID_IR[k] = 365 / USD_Maturity[k] * Math.Log(1.0 + USD_BID_IR[k] / 100 * USD_Maturity[k] / USDBasis) * 100;
                USD_Compound_ASK_IR[k] = 365 / USD_Maturity[k] * Math.Log(1.0 + USD_ASK_IR[k] / 100 * USD_Maturity[k] / USDBasis) * 100;
                USD_Compound_MID_IR[k] = 365 / USD_Maturity[k] * Math.Log(1.0 + USD_MID_IR[k] / 100 * USD_Maturity[k] / USDBasis) * 100;
            }

            //--------------------------------------
            // ------ Get First quoted SP and SP Maturity ------ //

            string compareBAFlag = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CompareBidAskSwapPoints", nentityId, "");

            k = 0;
            for (; k < Left_UBOUND; k++)
            {
                if (calcIRUsingMid)
                {
                    if (flagufairuc.ToUpper() == "YES" || flagufairuc.ToUpper() == "Y")
                    {
                        Left_Maturity[k] = objIR_SWAP[k].Quoted_Swap_Points_Days;
                        // Swap points follow the same mid and averaging rule as the USD rates,
                        // tenor by tenor.
                        Left_BSP[k] = (objIR_SWAP[k].BID_Swap_Points + objIR_SWAP[k].ASK_Swap_Points) / 2;
                        Left_ASP[k] = (objIR_SWAP[k].BID_Swap_Points + objIR_SWAP[k].ASK_Swap_Points) / 2;
                        Left_MID_SP[k] = (objIR_SWAP[k].BID_Swap_Points + objIR_SWAP[k].ASK_Swap_Points) / 2;
                    }
                    else
                    {
                        Left_Maturity[k] = objIR_SWAP[k].Quoted_Swap_Points_Days;
                        Left_BSP[k] = objIR_SWAP[k].BID_Swap_Points;
                        Left_ASP[k] = objIR_SWAP[k].ASK_Swap_Points;
                        Left_MID_SP[k] = objIR_SWAP[k].MID_Swap_Points;
                    }
                }
                else
                {
                    Left_Maturity[k] = objIR_SWAP[k].Quoted_Swap_Points_Days;
                    Left_BSP[k] = objIR_SWAP[k].BID_Swap_Points;
                    Left_ASP[k] = objIR_SWAP[k].ASK_Swap_Points;
                    Left_MID_SP[k] = objIR_SWAP[k].MID_Swap_Points;
                }

                // This check runs after the averaging choice, so averaged points, whose bid equals
                // ask, are never negated.
                if (compareBAFlag.ToUpper() == "YES" || compareBAFlag.ToUpper() == "Y")
                {
                    if (Left_BSP[k] > Left_ASP[k])
                    {
                        Left_BSP[k] = Left_BSP[k] * (-1);
                        Left_ASP[k] = Left_ASP[k] * (-1);
                        Left_MID_SP[k] = Left_MID_SP[k] * (-1);
                    }
                }
            }

            //------------------------------------
            // Defining new variables for calculation as it will be overridden
            // due to conditional statement of IR

            double[] BID_IR = new double[100];
            double[] ASK_IR = new double[100];
            double[] MID_IR = new double[100];

            string CalcIRUsingContinuousSimple = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalculateIRUsingContinuousSimple", nentityId, "");

            // Contains is case-sensitive. The second test includes Contains(""), which is true for
            // any string, so every value without Continuous selects the simple rates.
            if (CalcIRUsingContinuousSimple.Contains("Continuous"))
            {
                BID_IR = USD_Compound_BID_IR;
                ASK_IR = USD_Compound_ASK_IR;
                MID_IR = USD_Compound_MID_IR;
            }
            else if (CalcIRUsingContinuousSimple.Contains("Simple") || CalcIRUsingContinuousSimple.Contains(""))
            {
                BID_IR = USD_BID_IR;
                ASK_IR = USD_ASK_IR;
                MID_IR = USD_MID_IR;
            }


            double retVal;


            string CalcIROrInperpolateWithIRSwAPFlag = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalculateInterpolateWithIRSwAP", nentityId, ""); // VOLQUERY_INTERPOLATE_WITH_IR/SWAPPOINTS

            if (Debug_ini)
            {
                oLogger.LogInformationMessage("Config Value of calculateIRUsingMid : " + flag.ToString());
                oLogger.LogInformationMessage("Config Value of volquery_UseAverageIRForIRCalculation : " + flagufairuc.ToString());
                oLogger.LogInformationMessage("Config Value of CompareBidAskSwapPoints : " + compareBAFlag.ToString());
                oLogger.LogInformationMessage("Config Value of CalculateIRUsingContinuousSimple : " + CalcIRUsingContinuousSimple.ToString());
                oLogger.LogInformationMessage("Config Value of CalculateInterpolateWithIRSwAP : " + CalcIROrInperpolateWithIRSwAPFlag.ToString());
            }

            // SWAP is tested first and case-insensitively through ToUpper, so a value naming both
            // modes takes the IR plus swap path. IR is tested next; anything else falls to the
            // default, which calls the same routines as the IR branch.
            if (CalcIROrInperpolateWithIRSwAPFlag.Trim().ToUpper().Contains("SWAP") || CalcIROrInperpolateWithIRSwAPFlag.Trim().Contains("swap") || CalcIROrInperpolateWithIRSwAPFlag.Trim().Contains("Swap"))
            {  // IR + Swap Interpolation

                if (calcIRUsingMid)
                {
                    // Mid mode passes only MID_IR, mid swap points and MID_SPOT, while the bid and
                    // ask routines receive both sides and all three spots.
                    retVal = calculateIRAndSwapInterpolationUsingSimpleMidIR(USD_Maturity, MID_IR, USD_UBOUND, Forward_Days, Left_Maturity, Left_MID_SP, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, MID_SPOT, Convert.ToInt32(IR_Day_Count), CPFlag, BSFlag, CcyCount, ref IR1, ref IR2, CalcIRUsingContinuousSimple, Entity_Id);
                }
                else
                {
                    retVal = calculateIRAndSwapInterpolationUsingSimpleBidAskIR(USD_Maturity, BID_IR, ASK_IR, USD_UBOUND, Forward_Days, Left_Maturity, Left_BSP, Left_ASP, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, BID_SPOT, MID_SPOT, ASK_SPOT, Convert.ToInt32(IR_Day_Count), CPFlag, BSFlag, CcyCount, ref IR1, ref IR2, CalcIRUsingContinuousSimple, Entity_Id);
                }
            }
            else if (CalcIROrInperpolateWithIRSwAPFlag.Trim().ToUpper().Contains("IR") || CalcIROrInperpolateWithIRSwAPFlag.Trim().Contains("ir") || CalcIROrInperpolateWithIRSwAPFlag.Trim().Contains("Ir"))
            {  // IR Interpolation

                if (calcIRUsingMid)
                {
                    retVal = calculateIRUsingIRInterpolationUsingSimpleMidIR(USD_Maturity, MID_IR, USD_UBOUND, Forward_Days, Left_Maturity, Left_MID_SP, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, MID_SPOT, Convert.ToInt32(IR_Day_Count), CPFlag, BSFlag, CcyCount, ref IR1, ref IR2, CalcIRUsingContinuousSimple, Entity_Id);
                }
                else
                {
                    retVal = calculateIRUsingIRInterpolation(USD_Maturity, BID_IR, ASK_IR, USD_UBOUND, Forward_Days, Left_Maturity, Left_BSP, Left_ASP, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, BID_SPOT, MID_SPOT, ASK_SPOT, Convert.ToInt32(IR_Day_Count), CPFlag, BSFlag, CcyCount, ref IR1, ref IR2, CalcIRUsingContinuousSimple, Entity_Id);
                }
            }
            else // Default
            {
                if (calcIRUsingMid)
                {
                    retVal = calculateIRUsingIRInterpolationUsingSimpleMidIR(USD_Maturity, MID_IR, USD_UBOUND, Forward_Days, Left_Maturity, Left_MID_SP, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, MID_SPOT, Convert.ToInt32(IR_Day_Count), CPFlag, BSFlag, CcyCount, ref IR1, ref IR2, CalcIRUsingContinuousSimple, Entity_Id);
                }
                else
                {
                    retVal = calculateIRUsingIRInterpolation(USD_Maturity, BID_IR, ASK_IR, USD_UBOUND, Forward_Days, Left_Maturity, Left_BSP, Left_ASP, Left_UBOUND, DecimalRate, ALTCcy_Basis, USDPosition, originalUSDPosition, whichIRNeeded, InterpolationMethod, BID_SPOT, MID_SPOT, ASK_SPOT, Convert.ToInt32(IR_Day_Count), CPFlag, BSFlag, CcyCount, ref IR1, ref IR2, CalcIRUsingContinuousSimple, Entity_Id);
                }
            }

            USD_BID_IR = null;
            USD_MID_IR = null;
            USD_ASK_IR = null;
            USD_Maturity = null;
            Left_BSP = null;
            Left_MID_SP = null;
            Left_ASP = null;
            Left_Maturity = null;

            return retStatus;
        }
        #endregion

        #region PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA_T5
        /// <summary>
        /// Finds the volatility for strike k by repeated substitution from ATM_Vol. Each pass takes
        /// the delta of k at the current vol, clamps it to the configured window, and reads a new
        /// vol off the five-point delta smile, up to newTimeInterpolation passes. delta1 and X are
        /// refs and change for the caller.
        /// </summary>
        public double PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA_T5(double k, double S, double ir1, double ir2, double T_Days, double ATM_Vol, ref double delta1, double Basis, double Basis2, ref double[] X, ref double[] Y, ref int recVSCount, string CPFlag, string interpolationMethod, double epsilon, string TSDFlag, string ccyPair, ref double[] forwardDays, string matchWithSandeepsExe, bool UseBisectionForStrikeFinding, string timeAxisInterpolation, string VolMethodType)
        {
            //RM-88858
            if (VolMethodType.Trim().Equals("1") && string.Compare(interpolationMethod, "2005", true) == 0)
            {
                interpolationMethod = "LINEAR";
            }

            //----------------------------
            // variable declaration
            //----------------------------
            double vol;
            string CcyPair1 = "";
            string CcyPair2 = "";
            string strTenor = "";
            string fp = "";
            double retVal;
            //-----------------------------------

            vol = ATM_Vol;

            // VolMethodType "1" selects the bucketted smile loader. Either loader fills CcyPair1,
            // CcyPair2 and fp for the later delta and strike calls, and return codes −1 and −2
            // abort with an exception.
            if (VolMethodType.Trim().Equals("1"))
            {
                retVal = getDeltaVolSmile_bucketted(ref X, ref Y, CPFlag, TSDFlag, ccyPair, ref CcyPair1, ref CcyPair2, ref fp, S, ir1, ir2, T_Days, "Y", Basis, Basis2, UseBisectionForStrikeFinding);
            }
            else
            {
                retVal = getDeltaVolSmile(ref X, ref Y, CPFlag, TSDFlag, ccyPair, ref CcyPair1, ref CcyPair2, ref fp, S, ir1, ir2, T_Days, "Y", Basis, Basis2, UseBisectionForStrikeFinding);
            }

            if (retVal == -1)
            {
              throw new System.Exception(); 
            }
            else if (retVal == -2)
            {
                throw new System.Exception();
            }

            string MinTenor;
            string MaxTenor;
            string VolMethod;
            MinTenor = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolMinimumDeltaForLookUp", 0, "");
            MaxTenor = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolMaximumDeltaForLookUp", 0, "");
            VolMethod = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableBackwardCompatibilityForVolMethod", 0, "");

            if (string.Compare(MinTenor, "", true) == 0)
            {
                MinTenor = "10";
            }

            if (string.Compare(MaxTenor, "", true) == 0)
            {
                MaxTenor = "90";
            }

            double DelMin = Convert.ToDouble(MinTenor);
            double DelMax = Convert.ToDouble(MaxTenor);
            double volLast = 0;
            double T1 = T_Days / Basis;
            int flag = string.Compare(CPFlag, "CALL", true) == 0 ? 1 : -1;
            double deltaFx = 0;
            bool UpperDelCheck = false;                              
            double iterationCount = 0;

            double newTimeInterpolation = 0;

            // VolMethodType "1" forces 5 passes; otherwise T2 to T5 give 2 to 5, matched
            // case-sensitively. Any other timeAxisInterpolation leaves 0, and the do-while still
            // runs once.
            if (VolMethodType.Trim().Equals("1"))
            {
                newTimeInterpolation = 5;
            }
            else if (string.Compare(timeAxisInterpolation, "T5") == 0)
            {
                newTimeInterpolation = 5;
            }
            else if (string.Compare(timeAxisInterpolation, "T2") == 0)
            {
                newTimeInterpolation = 2;
            }
            else if (string.Compare(timeAxisInterpolation, "T3") == 0)
            {
                newTimeInterpolation = 3;
            }
            else if (string.Compare(timeAxisInterpolation, "T4") == 0)
            {
                newTimeInterpolation = 4;
            }

            double t_day;
            double r_compd_1 = 0;
            double r_compd_2 = 0;
            // Continuous rates from the simple decimal rates ir1 and ir2 over forwardDays[0] feed
            // only the compatibility delta path; 0.05 over 360 days on basis 360 gives about
            // 0.04947.
            t_day = forwardDays[0];

            // The standard Excel sheet does not use the 'B' in the calculation

            r_compd_1 = Math.Log(1 + ir1 * t_day / Basis) * (365 / t_day);
            r_compd_2 = Math.Log(1 + ir2 * t_day / Basis2) * (365 / t_day);

            //*	Sorting YAxis in Asscedning order	*

            double[] Y1 = new double[5];
            // Y[0] pairs with delta 0.9 and Y[4] with 0.1 after the reversal, so Y needs at least
            // five entries.
            Y1[4] = Y[0];
            Y1[3] = Y[1];
            Y1[2] = Y[2];
            Y1[1] = Y[3];
            Y1[0] = Y[4];

            // X is overwritten with these delta nodes whatever it held before.
            X[0] = .1;
            X[1] = .25;
            X[2] = .50;
            X[3] = .75;
            X[4] = .90;

            do
            {
                iterationCount++;

                volLast = vol;

                // Delta of k at the current vol, with ir2 and ir1 in that order and time on a
                // 365-day year.
                delta1 = GD_S_EURC_F(S, k, ir2, ir1, vol, T_Days / 365);


                // With the default window, 0.04 becomes 0.10 and 0.95 becomes 0.90, and the sign
                // is dropped. A clamped delta ends the iteration after this pass's lookup.
                if (Math.Abs(delta1 * 100) < DelMin)
                {
                    delta1 = DelMin / 100;
                    UpperDelCheck = true;
                }
                if (Math.Abs(delta1 * 100) > DelMax)
                {
                    delta1 = DelMax / 100;
                    UpperDelCheck = true;
                }

                deltaFx = delta1;

                // The EnableBackwardCompatibilityForVolMethod setting overrides
                // interpolationMethod and uses the VB-matched spline over recVSCount − 1 points,
                // the only call that takes Y_Modified. Otherwise CUBICSPLINE, POLYNOMIAL or, for
                // anything else, linear interpolation reads Y1 at |delta|.
                var Y_Modified = new double[5];

                //----------------------
                // Backward compatibility change:
                // cubic spline is not in use in their interpolationmethod
                //----------------------
                if (string.Compare(VolMethod, "YES", true) == 0 || string.Compare(VolMethod, "Y", true) == 0)
                {
                    vol = Convert.ToDouble(objNumericalFunctions.CubicSpline_VBMatched(X, Y1, Y_Modified, recVSCount - 1, Math.Abs(deltaFx)));
                }
                else if (string.Compare(interpolationMethod, "CUBICSPLINE", true) == 0)
                {
                    vol = Convert.ToDouble(objNumericalFunctions.CubicSpline(X, Y1, recVSCount, Math.Abs(deltaFx)));
                }
                else if (string.Compare(interpolationMethod, "POLYNOMIAL", true) == 0)
                {
                    vol = Convert.ToDouble(getVolFromDeltaUsingPolynomialMethod(X, Y1, recVSCount, recVSCount, Math.Abs(deltaFx)));
                }
                else
                {
                    vol = Convert.ToDouble(objNumericalFunctions.Linear_Interpolation(X, Y1, recVSCount, recVSCount, Math.Abs(deltaFx)));
                }

                // Returning here skips strike recovery and the final delta recomputation, so
                // delta1 keeps the clamped value.
                if (UpperDelCheck)
                {
                    if (string.Compare(CPFlag, "CALL", true) != 0)
                    {
                        // For non-call flags the returned delta is restated as 1 minus it.
                        delta1 = 1 - delta1;
                    }

                    return vol;
                }
            } while (iterationCount < newTimeInterpolation);

            double strike;

            // After the loop, the delta of k is recomputed at the settled vol with C for CALL and
            // P otherwise. The compatibility flag, YES or Y, replaces CcyPair2 with SPOT and ir1,
            // ir2 with the continuous rates.
            if (string.Compare(CPFlag, "CALL", true) == 0)
            {
                if(VolMethodType.Trim().Equals("1"))
                {
                    // Both strike routines get P and |delta1|; VolMethodType "1" uses the
                    // convergence variant, passing strTenor, which is empty here.
                    strike = GetStrikeFromDelta_UseConvergence("P",CcyPair1, CcyPair2, Math.Abs(delta1), S, ir1, ir2, T_Days / 365, vol, UseBisectionForStrikeFinding, strTenor);
                }
                else
                {
                    strike = GetStrikeFromDelta("P", CcyPair1, CcyPair2, Math.Abs(delta1), S, ir1, ir2, T_Days / 365, vol, UseBisectionForStrikeFinding);
                }
                


                //----------------------
                // Compatibility change:
                // for put buy this variable is reversed
                //----------------------

                if (string.Compare(matchWithSandeepsExe, "YES", true) == 0 || string.Compare(matchWithSandeepsExe, "Y", true) == 0)
                {
                    delta1 = GeneralDelta(CcyPair1, "SPOT", "C", S, k, T_Days / 365, r_compd_1, r_compd_2, vol);
                }
                else
                {
                    delta1 = GeneralDelta(CcyPair1, CcyPair2, "C", S, k, T_Days / 365, ir1, ir2, vol);
                }
            }
            else
            {
                //----------------------
                // Compatibility change:
                // for put buy this variable is reversed
                //----------------------
                if (string.Compare(matchWithSandeepsExe, "YES", true) == 0 || string.Compare(matchWithSandeepsExe, "Y", true) == 0)
                {
                    delta1 = GeneralDelta(CcyPair1, "SPOT", "P", S, k, T_Days / 365, r_compd_1, r_compd_2, vol);
                }
                else
                {
                    delta1 = GeneralDelta(CcyPair1, CcyPair2, "P", S, k, T_Days / 365, ir1, ir2, vol);
                }
            }

            // The vol returned is the last smile lookup, and delta1 carries the recomputed delta.
            return vol;
        }
        #endregion
    }
}
