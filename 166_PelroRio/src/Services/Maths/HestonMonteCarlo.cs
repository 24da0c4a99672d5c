/*
 * Prices a scripted product by Monte Carlo under the Heston model. The caller's init, path and
 * payoff C# snippets are spliced between fixed source fragments, compiled in memory, and the
 * generated method is invoked by reflection, with all market data passed as comma-joined strings.
 * getHestonPricingForGMC compiles once and runs the base spots and any bumped spot sets in
 * parallel on that one assembly. SolveForUsingHeston recompiles for every trial value of an init
 * variable and steps it with Newton's method. Results and failures both come back as strings, and
 * a failure begins with "ERROR".
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.CSharp;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// The GMC Monte Carlo under the Heston model: the caller's init, path and payoff expressions
    /// (C#) are compiled into one simulation method, as DoubleHestonCalculation does for the double
    /// Heston model, with its GMC helper functions. Each underlying follows Heston with the
    /// parameters stored for it (FX_HestonParams: Kappa, Theta, Sigma, V0, Rho), one Euler step a
    /// day with full truncation of the variance; the spots are correlated by the correlation list
    /// (upper triangle, row by row) and each variance with its spot by Rho. The init expression
    /// sets dayBasis; the payoff expression sets premium, averaged over the simulations.
    /// </summary>
    internal class HestonMonteCarlo
    {
        /// <summary>
        /// The try opened here is closed only in Footer, so the fragments compile only when joined
        /// in the order Compile uses: Header, counts, init, Declarations, path, PathEnd, payoff,
        /// Footer. The method's arguments are seed, spots, rates, dividends, correlations,
        /// startDay, totalTenor and Heston values; there is no args4. A seed of 0 gives an unseeded
        /// Random.
        /// </summary>
        private const string Header = @"
using System;
using System.Runtime.CompilerServices;
namespace HestonMonteCarloNamespace
{
    class HestonMonteCarloClass
    {
        public double boxMullerN2cached = 0;
        public double boxMullerN2cachedVol = 0;
        public readonly double twoPi = 2 * System.Math.PI;
        public int startDay = 1;
        public int tenor = 1;
        public bool oneJump = false;
        readonly int[] loopArr = { 1, -1 };
        public string HestonMonteCarlo(string args0, string args1, string args2, string args3, string args5, string args6, string args7, string args8)
        {
            try
            {
                int seed = Convert.ToInt32(args0);
                startDay = Convert.ToInt32(args6);
                int totalTenor = Convert.ToInt32(args7);
";
        /// <summary>
        /// dayBasis is not declared in any fragment, so the init expression must declare and set
        /// it. Heston values are read five per underlying, with column 0 as mean reversion, 1 as
        /// long-run variance, 2 as vol of vol, 3 as starting variance and 4 as spot/variance
        /// correlation. The correlations fill the upper triangle row by row; for three underlyings
        /// the order is (0,1), (0,2), (1,2). LowerMat is their Cholesky factor, so a matrix that is
        /// not positive definite yields NaN prices. Each day draws 2n normals (Box-Muller, cosine
        /// branch only). The first n are mixed through LowerMat into the spot shocks, and the last
        /// n give each variance its independent part. The variance is floored at 0 when used but is
        /// stored unfloored. The path expression runs inside the day loop after each step and sees
        /// spot_sim and tenor.
        /// </summary>
        private const string Declarations = @"
                string[] spots = args1.Split(',');
                string[] rates = args2.Split(',');
                string[] dividendYields = args3.Split(',');
                string[] hestonValues = args8.Split(',');
                double[] initSpot_list = new double[noOfUnderlying];
                double[] rateList = new double[noOfUnderlying];
                double[] dividendYield_list = new double[noOfUnderlying];
                double[,] HestonParameters = new double[noOfUnderlying, 5];
                for (int i = 0; i < noOfUnderlying; i++)
                {
                    initSpot_list[i] = Convert.ToDouble(spots[i]);
                    rateList[i] = Convert.ToDouble(rates[i]);
                    dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);
                    for (int j = 0; j < 5; j++)
                        HestonParameters[i, j] = Convert.ToDouble(hestonValues[5 * i + j]);
                }
                string[] correlations = args5.Split(',');
                double[,] LowerMat = new double[noOfUnderlying, noOfUnderlying];
                double[,] correlationMatrix = new double[noOfUnderlying, noOfUnderlying];
                int l = 0;
                for (int i = 0; i < noOfUnderlying; i++)
                {
                    correlationMatrix[i, i] = 1;
                    for (int j = i + 1; j < noOfUnderlying; j++)
                        correlationMatrix[i, j] = correlationMatrix[j, i] = Convert.ToDouble(correlations[l++]);
                }
                for (int i = 0; i < noOfUnderlying; i++)
                    for (int k = 0; k <= i; k++)
                    {
                        double temp = 0;
                        for (int j = 0; j < k; j++) temp += LowerMat[i, j] * LowerMat[k, j];
                        LowerMat[i, k] = i == k ? Math.Sqrt(correlationMatrix[i, i] - temp) : (correlationMatrix[i, k] - temp) / LowerMat[k, k];
                    }
                double dTenor = 1.0 / dayBasis;
                double sqrtDtenor = Math.Sqrt(dTenor);
                Random rnd = seed == 0 ? new Random() : new Random(Math.Abs(seed));
                double premium = 0;
                double totalPayoff = 0;
                double[] epsilon_arr = new double[2 * noOfUnderlying];
                double[] spot_sim = new double[noOfUnderlying];
                double[] spot_variance = new double[noOfUnderlying];
                for (int ithSim = 0; ithSim < Nsims; ++ithSim)
                {
                    initSpot_list.CopyTo(spot_sim, 0);
                    for (int i = 0; i < noOfUnderlying; i++) spot_variance[i] = HestonParameters[i, 3];
                    for (tenor = startDay; tenor <= totalTenor; ++tenor)
                    {
                        for (int i = 0; i < 2 * noOfUnderlying; i++)
                        {
                            double z = twoPi * rnd.NextDouble();
                            epsilon_arr[i] = Math.Sqrt(-2 * Math.Log(1 - rnd.NextDouble())) * Math.Cos(z);
                        }
                        for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)
                        {
                            double zs = 0;
                            for (int j = 0; j <= iSpot; j++) zs += LowerMat[iSpot, j] * epsilon_arr[j];
                            double rho = HestonParameters[iSpot, 4];
                            double zv = rho * zs + Math.Sqrt(1 - rho * rho) * epsilon_arr[noOfUnderlying + iSpot];
                            double v = Math.Max(spot_variance[iSpot], 0);
                            spot_sim[iSpot] *= Math.Exp((rateList[iSpot] - dividendYield_list[iSpot] - 0.5 * v) * dTenor + Math.Sqrt(v) * sqrtDtenor * zs);
                            spot_variance[iSpot] += HestonParameters[iSpot, 0] * (HestonParameters[iSpot, 1] - v) * dTenor + HestonParameters[iSpot, 2] * Math.Sqrt(v) * sqrtDtenor * zv;
                        }
";
        /// <summary>
        /// This closes the day loop, so the payoff expression runs once per path after the last day
        /// and must assign premium.
        /// </summary>
        private const string PathEnd = @"
                    }
";
        /// <summary>
        /// Each path's premium is summed and the total is divided by Nsims. Any exception,
        /// including a bad parse of the arguments, is returned as text starting with "ERROR". The
        /// class's closing braces are added in Compile, after the GMC helper functions.
        /// </summary>
        private const string Footer = @"
                    totalPayoff += premium;
                }
                return (totalPayoff / Nsims).ToString();
            }
            catch (Exception e)
            {
                return ""ERROR : "" + System.Environment.NewLine + e.ToString();
            }
        }
";

        /// <summary>
        /// The price of the scripted product; with DELTA (or ALL) in greekListcsv also the deltas
        /// ("price~delta1,delta2,..."), each the price difference for spot +1% and -1% over 2. A
        /// seeded run (seeded Y/YES/TRUE) seeds the random numbers with startDay.
        /// </summary>
        public string getHestonPricingForGMC(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string totalTenor,
            string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, string greekListcsv, string AssetList, string Method)
        {
            int n = Convert.ToInt32(noOfUnderlyings);
            // A seeded run uses the startDay text as the seed, so repeating the same startDay
            // repeats the random stream. Otherwise "0" is passed, which the generated code treats
            // as unseeded.
            string seed = (seeded ?? "").ToUpper() == "TRUE" || (seeded ?? "").ToUpper() == "YES" || (seeded ?? "").ToUpper() == "Y" ? startDay : "0";
            // Compile returns null both when checkUnsafeCode flags the snippets and when
            // compilation fails.
            CompilerResults res = Compile(n, simulations, init_Expression, path_Expression, payoff_Expression);
            if (res == null)
                return "ERROR : MONTE CARLO FAILED No DLL Generated";
            string hestonParams = HestonParams(AssetList, Method, n);

            string[] spotSets = new string[] { initialSpot };
            if ((greekListcsv ?? "").ToUpper().Contains("DELTA") || (greekListcsv ?? "").ToUpper().Contains("ALL"))
            {
                // Even k bumps underlying k/2 up 1% and odd k bumps it down 1%. For n = 2 the sets
                // are: base, spot0×1.01, spot0×0.99, spot1×1.01, spot1×0.99.
                double[] spots = initialSpot.Split(',').Select(Convert.ToDouble).ToArray();
                spotSets = spotSets.Concat(Enumerable.Range(0, 2 * n).Select(k =>
                    string.Join(",", spots.Select((s, j) => j == k / 2 ? s * (k % 2 == 0 ? 1.01 : 0.99) : s)))).ToArray();
            }
            string[] results = new string[spotSets.Length];
            // Run creates a new instance for each set, so the instance fields (tenor, startDay)
            // are not shared across threads. Seeded runs all use the same stream, which keeps the
            // bump differences from being swamped by noise.
            Parallel.For(0, spotSets.Length, k => results[k] = Run(res, seed, spotSets[k], rate, dividendYield, correlation, startDay, totalTenor, hestonParams));
            // Only the first error is reported, even if several sets failed.
            if (results.Any(r => r.StartsWith("ERROR")))
                return results.First(r => r.StartsWith("ERROR"));

            string result = Math.Round(Convert.ToDouble(results[0]), 4).ToString();
            if (spotSets.Length > 1)
                result += "~" + string.Join(",", Enumerable.Range(0, n).Select(i => Math.Round((Convert.ToDouble(results[1 + 2 * i]) - Convert.ToDouble(results[2 + 2 * i])) / 2, 4).ToString()));
            return result;
        }

        /// <summary>
        /// Back-solves the value of the init expression's variable varName ("varName = number")
        /// that gives targetPremium: Newton's method from solveForRoot (100 when not a number), the
        /// slope by central differences, the same random numbers for every price, until the price
        /// is within 0.001 of the target or after iterations steps. Returns "0" when it can't solve.
        /// </summary>
        public string SolveForUsingHeston(string initExpression, string pathExpression, string payoffExpression, string correlationString,
            string riskFreeRateString, string divYieldString, string spotList, string volatility, string hardTenor, string basketSize,
            string solveFor, string targetPremium, string varName, string flatVolYN, string assetList, string solveForRoot, int iterations, int numsim, string Method)
        {
            try
            {
                int n = Convert.ToInt32(basketSize);
                double target = Convert.ToDouble(targetPremium);
                double root;
                if (!double.TryParse(solveForRoot, out root))
                    root = 100;
                string hestonParams = HestonParams(assetList, Method, n);
                // Matches "varName = number" with an optional sign and decimal point, but not
                // exponent notation. Replace substitutes every match found.
                Regex varRegex = new Regex(@"\b" + Regex.Escape(varName) + @"\s*=\s*-?[0-9]*\.?[0-9]+");
                if (!varRegex.IsMatch(initExpression))
                    return "0";
                double price = double.MaxValue;
                // Runs at most iterations + 1 passes. It stops early once the price of the current
                // root is within 0.001 of the target.
                for (int i = 0; i <= iterations && Math.Abs(price - target) > 0.001; i++)
                {
                    // The bump is 1% of |root|, with a floor of 0.0001 for roots near zero. For
                    // root 100, dvar = 1 and the trial points are 100, 101 and 99.
                    double dvar = Math.Max(Math.Abs(root) * 0.01, 0.0001);
                    double[] x = { root, root + dvar, root - dvar };
                    double[] p = new double[3];
                    for (int k = 0; k < 3; k++)
                    {
                        // The "R" format writes the trial value so that it parses back to the same
                        // double.
                        CompilerResults res = Compile(n, numsim.ToString(), varRegex.Replace(initExpression, varName + " = " + x[k].ToString("R")), pathExpression, payoffExpression);
                        if (res == null)
                            return "0";
                        // Seed "1" and start day "1" give all three prices the same random stream,
                        // so their differences come from the variable alone.
                        p[k] = Convert.ToDouble(Run(res, "1", spotList, riskFreeRateString, divYieldString, correlationString, "1", hardTenor, hestonParams));
                    }
                    price = p[0];
                    // For example, price 12, target 10 and slope 0.5 move the root from 100 to 100
                    // − (12 − 10) / 0.5 = 96.
                    double slope = (p[1] - p[2]) / (2 * dvar);
                    if (double.IsNaN(slope) || double.IsInfinity(slope) || slope == 0)
                        return "0";
                    // Skipping the step once within tolerance keeps root matched to the price just
                    // computed.
                    if (Math.Abs(price - target) > 0.001)
                        root = root - (price - target) / slope;
                }
                // If the loop runs out of iterations without converging, the last root is returned
                // anyway.
                return root.ToString();
            }
            catch (Exception)
            {
                // Any exception, including a non-numeric premium, basket size or simulation count,
                // or an ERROR string that fails to convert, gives "0".
                return "0";
            }
        }

        /// <summary>
        /// One database lookup is made for each of the first n assets, and the results are joined
        /// with commas. The generated code reads 5n values from this text, five per underlying in
        /// asset order.
        /// </summary>
        private static string HestonParams(string assetList, string method, int n)
        {
            DBProvider db = new DBProvider(null);
            return string.Join(",", assetList.Split(',').Take(n).Select(a => db.RetrieveHestonParams(method, a)));
        }

        private static string Run(CompilerResults res, string seed, string spots, string rates, string divs, string correlation, string startDay, string totalTenor, string hestonParams)
        {
            // Invoke returns the generated method's string, which is either a price or an "ERROR"
            // message.
            object o = res.CompiledAssembly.CreateInstance("HestonMonteCarloNamespace.HestonMonteCarloClass");
            return o.GetType().GetMethod("HestonMonteCarlo").Invoke(o, new object[] { seed, spots, rates, divs, correlation, startDay, totalTenor, hestonParams }).ToString();
        }

        private CompilerResults Compile(int noOfUnderlying, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {
            DoubleHestonCalculation gmc = new DoubleHestonCalculation(null);
            // Unsafe snippets are treated like a failed compile: the caller sees null.
            if (gmc.checkUnsafeCode(init_Expression, path_Expression, payoff_Expression))
                return null;
            CompilerParameters cp = new CompilerParameters();
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = true;
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Core.dll");
            cp.CompilerOptions = "/optimize";
            // noOfUnderlying and Nsims are inlined as literals before the init expression, so the
            // init code can use them. Convert.ToInt32 throws on a non-integer simulation count
            // before anything is compiled.
            string source = Header
                + "int noOfUnderlying = " + noOfUnderlying + ";" + Environment.NewLine
                + "int Nsims = " + Convert.ToInt32(simulations) + ";" + Environment.NewLine
                + init_Expression + Declarations + path_Expression + PathEnd + payoff_Expression + Footer
                + gmc.GMCFunctions + Environment.NewLine + "    }" + Environment.NewLine + "}";
            CompilerResults res = new CSharpCodeProvider().CompileAssemblyFromSource(cp, source);
            // Only errors fail the build; warnings still yield a result.
            return res.Errors.HasErrors ? null : res;
        }
    }
}
