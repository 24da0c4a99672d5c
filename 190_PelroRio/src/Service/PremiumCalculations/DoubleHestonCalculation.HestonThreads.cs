/*
 * Holds shared settings and parameter shapes for the Double Heston and SLV pricing runs, plus a
 * worker that runs one already-compiled Monte Carlo assembly on a thread-pool thread. A caller
 * fills a threadArgs or threadArgsDoubleHeston struct with strings, passes it to the matching
 * HestonThreads callback, and waits on the ManualResetEvent, which is set only after the invoked
 * method's string result is stored in _premium. The private helpers test argument strings for
 * blanks, scan expression text for certain words, and count lines so compiler errors can be mapped
 * back to the user's text.
 */
using System;
using System.Linq;
using System.Threading;
using System.CodeDom;
using System.Numerics;
using System.Runtime;
using System.IO;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Reflection;
namespace PelroRio.Service.PremiumCalculations
{
    public partial class DoubleHestonCalculation
    {
        public static readonly Object sync = new Object();
        /// <summary>
        /// Ten matches the ten DHParam fields and the ten values per underlying that the generated
        /// Double Heston code reads from its flat parameter list.
        /// </summary>
        public static int parasize = 10;
        public static string optionType = "Call";
        /// <summary>
        /// Two five-value parameter sets, one per variance factor. In this field order, positions 3
        /// and 8 are v01 and v02, which the generated code uses as each path's starting variances.
        /// </summary>
        public struct DHParam
        {
            public double kappa1;
            public double theta1;
            public double sigma1;
            public double v01;
            public double rho1;
            public double kappa2;
            public double theta2;
            public double sigma2;
            public double v02;
            public double rho2;
        }

        /// <summary>
        /// Knot positions, values and slopes, in the same x/y/k shape that get_Interpolated_Value
        /// takes. Get_VolsurfSplines keeps one per simulated day.
        /// </summary>
        public struct InterpolatedData
        {
            public double[] x;
            public double[] y;
            public double[] k;
        }
        public static readonly Random U = new Random();
        /// <summary>
        /// One instance per job. It holds the compiled assembly and the event the caller waits on,
        /// and _premium stays "0" until a callback stores the result.
        /// </summary>
        private class HestonThreads
        {
            public CompilerResults _res;
            public ManualResetEvent _doneEvent;
            public string _premium;

            public HestonThreads(CompilerResults res, ManualResetEvent doneEvent)
            {
                _res = res;
                _doneEvent = doneEvent;
                _premium = "0";
            }

            // Wrapper method for use with thread pool.
            public void ThreadPoolCallback(Object tha)
            {
                Thread.CurrentThread.Priority = ThreadPriority.Highest;
                threadArgsDoubleHeston args = (threadArgsDoubleHeston)tha;
                // The type and method are found by name, so the names must match the source
                // emitted by generateDoubleHestonGMCdllEQ. If either lookup fails, instance or
                // start is null and the next call throws.
                object instance = _res.CompiledAssembly.CreateInstance("DoubleHestonMonteCarloNamespace.DoubleHestonMonteCarloClassQE");
                MethodInfo start = instance.GetType().GetMethod("DoubleHestonMonteCarlo");
                // The order must match the generated parameters args0..args8: seed, spots, rates,
                // dividend yields, volatility, correlations, start day, total tenor, then the flat
                // parameter list. _startDay goes before _totalTenor even though the struct
                // declares them the other way round.
                object[] parametersArray = new object[] { args._hashStr, args._initialSpot, args._rate, args._dividendYield, args._volatility, args._correlation, args._startDay, args._totalTenor, args._DoubleHestonParams };
                // The generated method catches its own exceptions and returns text that starts
                // with "ERROR : ", so _premium can hold an error message instead of a number.
                string hi = start.Invoke(instance, parametersArray).ToString();
                _premium = hi;

                // The event is set only after _premium is written, so a waiter sees the final
                // value. If Invoke throws, this line is not reached.
                _doneEvent.Set();
            }

            /// <summary>
            /// Follows the same flow for the SLV assembly and passes _MktIVString and
            /// _TenorInDaysString as two extra trailing arguments.
            /// </summary>
            public void ThreadPoolCallbackSLV(Object tha)
            {
                Thread.CurrentThread.Priority = ThreadPriority.Highest;

                // tha must be a boxed threadArgs. A threadArgsDoubleHeston here throws
                // InvalidCastException.
                threadArgs args = (threadArgs)tha;

                object instance = _res.CompiledAssembly.CreateInstance("SLVMonteCarloNamespace.SLVMonteCarloClassQE");
                MethodInfo start = instance.GetType().GetMethod("SLVMonteCarlo");
                object[] parametersArray = new object[] { args._hashStr, args._initialSpot, args._rate, args._dividendYield, args._volatility, args._correlation, args._startDay, args._totalTenor, args._HestonParams, args._MktIVString, args._TenorInDaysString };
                string hi = start.Invoke(instance, parametersArray).ToString();

                _premium = hi;

                _doneEvent.Set();
            }
        }

        private struct threadArgs
        {
            public string _hashStr;
            public string _initialSpot;
            public string _rate;
            public string _dividendYield;
            public string _volatility;
            public string _correlation;
            public string _totalTenor;
            public string _startDay;
            public string _HestonParams;
            public string _MktIVString;
            public string _TenorInDaysString;
        }
        /// <summary>
        /// The generated DoubleHestonMonteCarlo splits spots, rates, yields, correlations and
        /// parameters on commas, and parses seed, start day and tenor as integers.
        /// </summary>
        private struct threadArgsDoubleHeston
        {
            public string _hashStr;
            public string _initialSpot;
            public string _rate;
            public string _dividendYield;
            public string _volatility;
            public string _correlation;
            public string _totalTenor;
            public string _startDay;
            public string _DoubleHestonParams;
        }



        /// <summary>
        /// Returns true at the first argument that is null or all whitespace, and false when there
        /// are no arguments. For example, ("1", " ") gives true. A null array makes the foreach
        /// throw, and that exception is logged and rethrown.
        /// </summary>
        private bool checkIsBlank(params string[] list)
        {
            try
            {
                foreach (var str in list)
                {
                    if (str == null || str.ToString().Trim().Equals(string.Empty))
                        return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                writeDebugLog("checkIsBlank " + ex.Message);
                writeDebugLog(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns true if any of the three strings contains "System.IO", "File" or "Console." as a
        /// case-sensitive substring, or contains while, goto or foreach as a whole word. An
        /// identifier such as myFileCount also matches. A null argument throws.
        /// </summary>
        private bool checkUnsafeCode(string init_Expression, string path_Expression, string payoff_Expression)
        {
            if (init_Expression.Contains("System.IO") || path_Expression.Contains("System.IO") || payoff_Expression.Contains("System.IO"))
                return true;

            if (init_Expression.Contains("File") || path_Expression.Contains("File") || payoff_Expression.Contains("File"))
                return true;

            if (init_Expression.Contains("Console.") || path_Expression.Contains("Console.") || payoff_Expression.Contains("Console."))
                return true;

            if (System.Text.RegularExpressions.Regex.IsMatch(init_Expression, @"\bwhile\b") || System.Text.RegularExpressions.Regex.IsMatch(path_Expression, @"\bwhile\b") || System.Text.RegularExpressions.Regex.IsMatch(payoff_Expression, @"\bwhile\b"))
                return true;

            if (System.Text.RegularExpressions.Regex.IsMatch(init_Expression, @"\bgoto\b") || System.Text.RegularExpressions.Regex.IsMatch(path_Expression, @"\bgoto\b") || System.Text.RegularExpressions.Regex.IsMatch(payoff_Expression, @"\bgoto\b"))
                return true;

            if (System.Text.RegularExpressions.Regex.IsMatch(init_Expression, @"\bforeach\b") || System.Text.RegularExpressions.Regex.IsMatch(path_Expression, @"\bforeach\b") || System.Text.RegularExpressions.Regex.IsMatch(payoff_Expression, @"\bforeach\b"))
                return true;

            return false;
        }

        /// <summary>
        /// Counts lines as the number of '\n' characters plus one. So "" gives 1, "a\nb" gives 2, a
        /// trailing newline adds an empty line, and "\r\n" counts once.
        /// </summary>
        private int CountLinesInString(string s)
        {
            int start = 1;
            int loopTo = 0;
            while ((loopTo = s.IndexOf('\n', loopTo)) != -1)
            {
                start += 1;
                loopTo += 1;
            }
            return start;
        }

        private static readonly Random rand = new Random();
        /// <summary>
        /// Divisor that turns day counts into years in getTotalImpliedVariance and
        /// Get_VolsurfSplines. For example, 90 days becomes 0.25.
        /// </summary>
        public static int TradingDayBasis = 360;
        public static bool DeltaExtrapolation = true;
        public static int check = 0;
    }
}
