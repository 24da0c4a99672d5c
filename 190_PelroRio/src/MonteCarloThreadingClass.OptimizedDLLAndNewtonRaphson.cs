/*
 * Turns three caller-supplied C# fragments (init, path and payoff) into an in-memory Monte Carlo
 * pricer. It splices them into a fixed source template, compiles the result, and maps any compile
 * errors back to the fragment and line they came from. Failures are appended to _finalResult and
 * written through writeDebugLog. A second routine back-solves one input variable so that the
 * simulated premium hits a target. It rewrites that variable's literal assignment in the init
 * fragment into a parameter, compiles once, and then on each Newton step runs three simulations in
 * parallel on the thread pool: at the current guess and at the guess plus and minus a bump.
 */
using System;
using System.CodeDom.Compiler;
using System.Threading;
using PelroRio.NDLib.Core.Com;
using Microsoft.CSharp;

public partial class MonteCarloThreadingClass
{

    /// <summary>
    /// Returns the compiled in-memory assembly on success, or null when compilation reports errors
    /// or checkUnsafeCode flags the fragments. noOfUnderlyings and simulations must be integer
    /// text, because both go through Convert.ToInt32. Any exception, including a FormatException
    /// from those parses, is logged by stack trace and then rethrown to the caller.
    /// </summary>
    private CompilerResults generateDLLOptimized(
    string noOfUnderlyings,
    string simulations,
    string init_Expression,
    string path_Expression,
    string payoff_Expression)
    {
        // Everything is inside one try, so the catch below only logs; it does not swallow any
        // failure.
        try
        {
            CSharpCodeProvider c = new CSharpCodeProvider();
            ICodeCompiler icc = c.CreateCompiler();
            System.CodeDom.Compiler.CompilerParameters cp = new System.CodeDom.Compiler.CompilerParameters();

            // A library is built and loaded straight into the running process, so no entry point
            // is needed and no file is written.
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = true;
            // The generated source imports only System and System.Runtime.CompilerServices; the
            // extra references just make more of the framework reachable from user fragments.
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Linq.dll");
            cp.ReferencedAssemblies.Add("mscorlib.dll");
            cp.ReferencedAssemblies.Add("System.Core.dll");
            cp.ReferencedAssemblies.Add("System.Collections.dll");
            // Optimisation is passed as a raw compiler switch because the generated simulation
            // loop is the hot path.
            cp.CompilerOptions = "/optimize";

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            //Check For Unsafe Code
            bool hasUnsafeCode = false;
            // The check runs on the raw fragments, before the two generated declarations are
            // prepended to the init text below. Its result is only consulted after compilation,
            // where it overrides whatever the compiler reported.
            hasUnsafeCode = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression);

            // Prepends the declarations noOfUnderlying and Nsims to the init fragment, so user
            // code and the template can both use them. The int round trip turns text such as "3"
            // into a literal, and non-integer text throws here. This adds two lines to
            // init_Expression, and the error-location arithmetic later counts lines on this
            // prefixed version.
            init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";\nint Nsims =" + Convert.ToInt32(simulations).ToString() + ";\n" + init_Expression; //specific to class
            // Template head for the MonteCarlo(args0..args7) method of MonteCarloClass, which
            // opens a try so that the init fragment lands at the start of the method body. Locals
            // declared in init are therefore in scope for the path and payoff fragments. The
            // fields are instance state shared by every simulation: startDay, tenor and oneJump
            // can be set by init. boxMullerN2cached carries the spare Box-Muller normal between
            // draws. loopArr's +1/-1 drives antithetic pairing.
            string tempBeforeInit = " using System;     \r\n" +
                                    "                              using System.Runtime.CompilerServices;\r\n" +
                                     "\r\n" +
"                            namespace MonteCarloNamespace\r\n" +
"                                  {\r\n" +
"                                      class MonteCarloClass\r\n" +
"                                            {\r\n" +
"                //############################################################################# Global Variables ###################################################################################\r\n" +
"                                   public double boxMullerN2cached = 0;                                                // used to cache the BoxMuller's random numbers       \r\n" +
"                                   public readonly double twoPi =   2 * System.Math.PI;                                         // set value of PI\r\n" +
"                                   public int startDay = 1;                                                            // set start day for simulations   \r\n" +
"                                   public int tenor = 1;\r\n" +
"                                   public bool oneJump=false;\r\n" +
"                                   readonly int[] loopArr = { 1, -1 };\r\n"+
"                                   public string MonteCarlo(string args0,string args1,string args2,string args3,string args4,string args5,string args6, string args7)\r\n" +
"                                              {\r\n" +
"                                                try\r\n" +
"                                                    {";
            // Append order matters: the error mapping below assumes the sequence head, init,
            // after-init, path, closing block, payoff, end.
            sb.AppendLine(tempBeforeInit);
            // The init fragment must define dayBasis, since the template divides by it to get
            // dTenor and never declares it.
            sb.AppendLine(init_Expression);
            // Parses the argument strings: args0 seed, args1 spots, args2 rates, args3 dividend
            // yields, args4 vols, args5 correlations, args6 startDay, args7 totalTenor, all
            // comma-separated. Correlations are the upper triangle in row order; for three
            // underlyings that is c01,c02,c12. Cholesky example for two underlyings with rho 0.5:
            // L00=1, L10=0.5, L11=sqrt(1-0.25)=0.866. Drift is precomputed as
            // (r-q-0.5*vol^2)*dTenor, so r=0.05, q=0.01, vol=0.2, dayBasis=365 gives 0.02/365,
            // about 5.48e-5 per day.
            string tempAfterInit =
            "\r\n                                                          //  DECLARATIONS\r\n" +
"\r\n" +
"                                                          int seed = Convert.ToInt32(args0);\r\n" +
"                                                          startDay = Convert.ToInt32(args6);  \r\n" +
"                                                          int totalTenor=Convert.ToInt32(args7);                                                            \r\n" +
"                                                          string[] spots = args1.Split(',');            \r\n" +
"                                                          double[] initSpot_list = new double[noOfUnderlying];\r\n" +
"                                                          string[] vols = args4.Split(',');\r\n" +
"                                                          double[] vol_list = new double[noOfUnderlying];\r\n" +
"                                                          double[] vol_list_mulSqrtDtenor = new double[noOfUnderlying];\r\n" +
"                                                          string[] rates = args2.Split(',');\r\n" +
"                                                          double[] rateList = new double[noOfUnderlying];\r\n" +
"                                                          string[] dividendYields = args3.Split(',');\r\n" +
"                                                          double[] dividendYield_list = new double[noOfUnderlying];\r\n" +
                                                           "\r\n" +
"                                                          for (int i = 0; i < noOfUnderlying; i++)\r\n" +
"                                                          {\r\n" +
"                                                              initSpot_list[i] = Convert.ToDouble(spots[i]);\r\n" +
"                                                              vol_list[i] = Convert.ToDouble(vols[i]);\r\n" +
"                                                              rateList[i] = Convert.ToDouble(rates[i]);\r\n" +
"                                                              dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);\r\n" +
"                                                          }                                                                            \r\n" +
"\r\n" +
"                                                          string[] correlations = args5.Split(',');\r\n" +
"                                                          double[] correlation_list = new double[correlations.Length];                                                       \r\n" +
"                                                          for (int i = 0; i < correlation_list.Length; i++)\r\n" +
"                                                          {\r\n" +
"                                                              correlation_list[i] =  Convert.ToDouble(correlations[i]);\r\n" +
"                                                          }\r\n" +
"\r\n" +
"                                                      double dTenor = 1.0 / dayBasis;                                                             // calculate dTenor \r\n" +
"                                                      double[] Drift = new double[noOfUnderlying];                                              // values of DRFIT \r\n" +
"                                                      double Diffusion = 0;                                                                     // to catch values of DIFFUSION\r\n" +
"                                                      Random rnd = new Random();\r\n" +
"                                                      if (seed == 0)\r\n" +
"                                                      {\r\n" +
"                                                          seed = rnd.Next();\r\n" +
"                                                      }\r\n" +
"                                                      else\r\n" +
"                                                      {                                                                                                                                            \r\n" +
"                                                          seed = Math.Abs(seed);                                                                // random object  with seed to generate random numbers \r\n" +
"                                                      } \r\n" +
"                                                      double[,] correlationMatrix = new double[noOfUnderlying, noOfUnderlying];                 // create a correlation matrix\r\n" +
"                                                      double[,] LowerMat = new double[noOfUnderlying, noOfUnderlying];                          // create a Cholesky matrix  \r\n" +
"                                                      double premium = 0;                                               \r\n" +
"                                                      double totalPayoff = 0;                                                                   // antithetic with original randoms                                               \r\n" +
"                                                      double[] epsilon_arr = new double[noOfUnderlying];                                        // to hold values of epsilon for randomnumbers\r\n" +
"                                                      double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 \r\n" +
"                                                      double[,] GaussRandom;                                                                    // Standard Error\r\n" +
"                                                      double sqrtDtenor = Math.Sqrt(dTenor);\r\n" +
"                                                      double res = 0;\r\n" +
"                                                      double z = 0;\r\n" +
"                                                      double factor = 0;\r\n" +
"                                                      double sqrtTenor = Math.Sqrt((totalTenor - startDay +1) * dTenor); \r\n" +
"                                                      double totalSquaredPayoff = 0;                                                           // SE\r\n" +
"                                                                                              \r\n" +
"            //##################################################################  FOR BASKET #################################################################################################\r\n" +
"                                          // Code:-- To build array of correlation for n elements \r\n" +
"                                          // This part creates a matrix of n by n size with correlations of each underlying with other                \r\n" +
"                                              if (noOfUnderlying > 1)\r\n" +
"                                               {\r\n" +
"                                                    int l = 0;\r\n" +
"                                                    for (int i = 0; i < noOfUnderlying; i++)\r\n" +
"                                                    {\r\n" +
"                                                        for (int j = 0; j < noOfUnderlying; j++)\r\n" +
"                                                        {\r\n" +
"                                                            if (i == j)\r\n" +
"                                                            {\r\n" +
"                                                                correlationMatrix[i, j] = 1;                          // diagonal elementss\r\n" +
"                                                            }\r\n" +
"                                                            else if (j < i)\r\n" +
"                                                            {\r\n" +
"                                                                correlationMatrix[i, j] = correlationMatrix[j, i];    // lower triangle                          \r\n" +
"                                                            }\r\n" +
"                                                            else\r\n" +
"                                                            {\r\n" +
"                                                                correlationMatrix[i, j] = correlation_list[l];        // upper triangle \r\n" +
"                                                                l++;\r\n" +
"                                                            }\r\n" +
"                                                        }\r\n" +
"                                                    }\r\n" +
"            //  ################################################################################# CHOLESKY MAIN LOGIC##############################################################################\r\n" +
"            //  This Part makes a CHOLESKY decomposition matrix which is a lower triangluar matrix \r\n" +
"            //  this matrix is used to get correlated random numbers further in the code\r\n" +
"                                                   double temp = 0;\r\n" +
"                                                   for (int i = 0; i < noOfUnderlying; i++)\r\n" +
"                                                   {\r\n" +
"                                                       for (int k = 0; k <= i; k++)\r\n" +
"                                                       {\r\n" +
"                                                           temp = 0;\r\n" +
"                                                           for (int j = 0; j <= k; j++)\r\n" +
"                                                           {\r\n" +
"                                                               temp = temp + (LowerMat[i, j] * LowerMat[k, j]);\r\n" +
"                                                           }\r\n" +
"                                                           if (i == k)\r\n" +
"                                                           {\r\n" +
"                                                               LowerMat[i, k] = Math.Sqrt(correlationMatrix[i, i] - temp);\r\n" +
"                                                           }\r\n" +
"                                                           else\r\n" +
"                                                           {\r\n" +
"                                                               LowerMat[i, k] =(1 / LowerMat[k, k]) * (correlationMatrix[i, k] - temp);\r\n" +
"                                                           }                                                   \r\n" +
"                                                       }\r\n" +
"                                                   }\r\n" +
"                                             }\r\n" +
"                                             else\r\n" +
"                                             {\r\n" +
"                                                LowerMat[0,0]=1;\r\n" +
"                                             }\r\n" +
"                //####################################################################################################################################################################################\r\n" +
"                //##################################################################### GaussRandom Array to store the epsilon  ######################################################################\r\n" +
"\r\n" +
"                if (!oneJump)\r\n" +
"                {\r\n" +
"                    GaussRandom = new double[noOfUnderlying, totalTenor + 1];                        // final value of epsilon in equation    \r\n" +
"                    for (int i = 0; i < noOfUnderlying; i++)\r\n" +
"                    {\r\n" +
"                        Drift[i] = ((rateList[i] - dividendYield_list[i]) - (0.5 * (vol_list[i] * vol_list[i]))) * dTenor;\r\n" +
"                        vol_list_mulSqrtDtenor[i] = vol_list[i] * sqrtDtenor;\r\n" +
"                    }\r\n" +
"                }\r\n" +
"                else\r\n" +
"                {\r\n" +
"                     GaussRandom = new double[noOfUnderlying, 1];                                  // final value of epsilon in equation   \r\n" +
"                     tenor = 0;\r\n" +
"                     for (int i = 0; i < noOfUnderlying; i++)\r\n" +
"                     {\r\n" +
"                         Drift[i] = ((rateList[i] - dividendYield_list[i]) - (0.5 * (vol_list[i] * vol_list[i]))) * ((totalTenor-startDay+1)*dTenor);\r\n" +
"                         vol_list_mulSqrtDtenor[i] = vol_list[i] * sqrtTenor;\r\n" +
"                     }\r\n" +
"                }\r\n" +
"                //####################################################################################################################################################################################\r\n" +
"                                      rnd = new Random(seed);                                    \r\n" +
"                                      int loop = 1;     \r\n" +
"\r\n" +
"                                        for (int ithSim = 0; ithSim < Nsims; ++ithSim)                                                  // start of simulation loop\r\n" +
"                                        {\r\n" +
"                                             initSpot_list.CopyTo(spot_sim, 0);                                                         // inititalize the spot_sim\r\n" +
"\r\n" +
"                                             // oneJump check if\r\n" +
"                                            if (!oneJump)\r\n" +
"                                            {  \r\n" +
"                                             // oneJump check if0\r\n" +
"                                                  \r\n" +
"                                                    loop = loopArr[ithSim % 2];                                                          // inititalize the spot_sim\r\n" +
"\r\n" +
"                                                    if (loop > 0)\r\n" +
"                                                      {\r\n" +
"                                                      for (tenor = startDay; tenor <= totalTenor; ++tenor)                                 // start of tenor loop             \r\n" +
"                                                        {                                                            \r\n" +
"                                                           for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot)\t                       // A path function i.e. sample stock price for each share in the basket\r\n" +
"                                                             {                                                             \r\n" +
"                                                                 if (boxMullerN2cached == 0)\r\n" +
"                                                                 {\r\n" +
"                                                                     z = twoPi * rnd.NextDouble();\r\n" +
"                                                                     factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2);\r\n" +
"                                                                     res = factor * Math.Cos(z);\r\n" +
"                                                                     boxMullerN2cached = factor * Math.Sin(z);\r\n" +
"                                                                 }\r\n" +
"                                                                 else\r\n" +
"                                                                 {\r\n" +
"                                                                     res = boxMullerN2cached;\r\n" +
"                                                                     boxMullerN2cached = 0;\r\n" +
"                                                                 }\r\n" +
"                                                                 epsilon_arr[iSpot] = res;\r\n\r\n" +
"\r\n" +
"                                                                GaussRandom[iSpot, tenor] = 0;                                                // set GAUSSRANDOM AS 0 for each share\r\n" +
"                                                                for (int j = 0; j <= iSpot; j++ )\r\n" +
"                                                                {\r\n" +
"                                                                    GaussRandom[iSpot, tenor] += (LowerMat[iSpot, j] * epsilon_arr[j]);       // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS \r\n" +
"                                                                }\r\n" +
"                                                                GaussRandom[iSpot, tenor] *= vol_list_mulSqrtDtenor[iSpot];     \r\n" +
"                                                           }                                                                                                                           \r\n" +
"                                                        }\r\n" +
"                                                      }\r\n" +
"                                                       for (tenor = startDay; tenor <= totalTenor; ++tenor)                                 // start of tenor loop             \r\n" +
"\t\t\t\t\t\t\t\t\t\t\t\t\t\t{\r\n" +
"                                                           for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot)                                                                   // Underlyings loop \r\n" +
"                                                           {\r\n" +
"                                                               // Note : Drift Part is Precalculated for optimization                                                                         \r\n" +
"                                                               Diffusion = GaussRandom[iSpot, tenor] * loop;\r\n" +
"                                                               spot_sim[iSpot] = spot_sim[iSpot] * Math.Exp(Drift[iSpot] + Diffusion);\r\n" +
"                                                           }   \r\n" +
"                                                        ";
            // The after-init text ends inside the day loop, just after each day's spot update. On
            // even simulations (loop +1) fresh correlated normals are drawn and stored already
            // scaled by vol*sqrt(dTenor). On odd simulations (loop -1) that stored GaussRandom
            // table is reused negated, which mirrors the previous path. A seed of 0 is replaced by
            // a random one; any other seed is taken in absolute value.
            sb.AppendLine(tempAfterInit);
            // The path fragment runs once per simulated day, for days startDay through totalTenor,
            // seeing that day's updated spot_sim and the current tenor. It does not run at all in
            // the one-jump branch.
            sb.AppendLine(path_Expression);
            // Closes the day loop and the multi-day branch, then emits the one-jump branch. That
            // branch draws one normal per underlying and correlates them through LowerMat, or uses
            // the single draw directly for one underlying. It scales each draw by vol times the
            // square root of the whole period, from startDay to totalTenor. It rebuilds spot_sim
            // from the initial spots and sets tenor to totalTenor, so the payoff sees the final
            // day.
            sb.AppendLine("" +
"                           }\r\n" +
"                          \r\n" +
"                                            }\r\n" +
"                                            else\r\n" +
"                                             {    // One Jump\r\n" +
"                                            \r\n" +
"                                                 loop = loopArr[ithSim % 2];\r\n" +
"                                                 if (loop > 0)\r\n" +
"                                                 {\r\n" +
"                                                     for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot)\t                                                             // A path function i.e. sample stock price for each share in the basket\r\n" +
"                                                     {\r\n" +
"                                                         if (boxMullerN2cached == 0)\r\n" +
"                                                         {\r\n" +
"                                                             z = twoPi * rnd.NextDouble();\r\n" +
"                                                             factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2);\r\n" +
"                                                             res = factor * Math.Cos(z);\r\n" +
"                                                             boxMullerN2cached = factor * Math.Sin(z);\r\n" +
"                                                         }\r\n" +
"                                                         else\r\n" +
"                                                         {\r\n" +
"                                                             res = boxMullerN2cached;\r\n" +
"                                                             boxMullerN2cached = 0;\r\n" +
"                                                         }\r\n" +
"                                                         epsilon_arr[iSpot] = res;\r\n" +
"                                                     }\r\n" +
"                                                    if (noOfUnderlying > 1)\r\n" +
"                                                     {\r\n" +
"                                                         for (int i = 0; i < noOfUnderlying; ++i)                                                                          // Underlying Loops\r\n" +
"                                                         {\r\n" +
"                                                             GaussRandom[i, 0] = 0;                                                                                    // set GAUSSRANDOM AS 0 for each share\r\n" +
"                                                             for (int j = 0; j <= i; j++)\r\n" +
"                                                             {\r\n" +
"                                                                 GaussRandom[i, 0] = GaussRandom[i, 0] + LowerMat[i, j] * epsilon_arr[j];                          // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS \r\n" +
"                                                             }\r\n" +
"                                                         }\r\n" +
"                                                     }\r\n" +
"                                                     else\r\n" +
"                                                     {\r\n" +
"                                                         GaussRandom[0, 0] = epsilon_arr[0];                                                                    // if only one share is present                              \r\n" +
"                                                     }\r\n" +
"                                                 }\r\n" +
"                                                 for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot)                                                            // Underlyings loop \r\n" +
"                                                 {\r\n" +
"                                                     // Note : Drift Part is Precalculated for optimization                                                                         \r\n" +
"                                                     Diffusion = vol_list_mulSqrtDtenor[iSpot] * GaussRandom[iSpot, 0] * loop;\r\n" +
"                                                     spot_sim[iSpot] = initSpot_list[iSpot] * Math.Exp(Drift[iSpot] + Diffusion);\r\n" +
"                                                 }                                                   \r\n" +
"                                                 tenor = totalTenor;\r\n" +
"                                             }\r\n");
            // The payoff fragment runs once per simulation after either branch. premium is
            // declared once before the loop and the template never resets it, so whatever value it
            // holds after this fragment is what gets accumulated.
            sb.AppendLine("" + payoff_Expression);
            // Returns "mean~stderr", each rounded to 6 places, with stderr = sqrt(|E[X^2] -
            // E[X]^2|)/sqrt(N). With four payoffs 1,2,3,4: mean 2.5, E[X^2] = 7.5, variance 1.25,
            // giving "2.5~0.559017". Runtime exceptions, such as too few correlation entries, come
            // back as an "ERROR :" string, not as a throw. discounted uses
            // (tenor-startDay+1)/dayBasis years, so 100 at rate 0.05, tenor 365, startDay 1,
            // dayBasis 365 gives about 95.12. getWorstPerforming returns the index with the lowest
            // spot/initial ratio below 999, otherwise 0.
            string end =
"     \r\n                                                 totalPayoff = totalPayoff + premium;\r\n" +
"                                                 totalSquaredPayoff = totalSquaredPayoff + ( premium * premium );\r\n" +
"                                        }                                                                                                       // end sim loop                                                                                                                                            \r\n" +
"                                            return Math.Round(totalPayoff/Nsims,6).ToString()+\"~\"+  Math.Round((Math.Sqrt(Math.Abs((totalSquaredPayoff / Nsims - (totalPayoff * totalPayoff) / ((double)Nsims * Nsims)))) / Math.Sqrt(Nsims)),6).ToString();  \r\n" +
"                                        } // average of all payoffs\r\n" +
"                                        catch(Exception e)\r\n" +
"                                        {  \r\n" +
"                                            return \"ERROR :\" + e.ToString();\r\n" +
"                                        }\r\n" +
"                                   }     // end of Main\r\n" +
"\r\n" +
"\r\n" +
"                //######################################################################################################################################################################################################                            \r\n" +
"                                            [MethodImpl(MethodImplOptions.AggressiveInlining)]\r\n" +
"                                            public  double discounted(double amount , int tenor,double rate,double dayBasis)\r\n" +
"                                                      {\r\n" +
"                                                          return (amount * Math.Exp((-1 * rate) * ((tenor - startDay + 1)/dayBasis)));        \r\n" +
"                                                      }\r\n" +
"                //####################################################################################################################################################################################\r\n" +
"                                            public  int getWorstPerforming( double[] initSpot_list,double[] spot_sim)\r\n" +
"                                                    {\r\n" +
"                                                        double performance = 999;\r\n" +
"                                                        int index = 0;\r\n" +
"                                                        \r\n" +
"                                                        for (int i = 0; i < initSpot_list.Length; i++)\r\n" +
"                                                        {\r\n" +
"                                                            if (spot_sim[i] / initSpot_list[i] < performance)\r\n" +
"                                                            {\r\n" +
"                                                                performance = spot_sim[i] / initSpot_list[i];\r\n" +
"                                                                index = i;\r\n" +
"                                                            }\r\n" +
"                                                        }\r\n" +
"                                                        return index;\r\n" +
"                                                    }\r\n" +
"                //####################################################################################################################################################################################\r\n" +
"                                                  } // end of class\r\n" +
"                                             } // end of namespace";

            sb.AppendLine(end);
            // The whole spliced source is compiled as a single unit, so a line number in an error
            // refers to the concatenated text.
            CompilerResults cr = icc.CompileAssemblyFromSource(cp, sb.ToString());
            // A flagged fragment makes the method return null even when the compile succeeded, so
            // the compiled result is then discarded.
            if (hasUnsafeCode == false)
            {
                if (cr.Errors.HasErrors)
                {
                    // Each error is attributed to a fragment by where its line falls. Let H, I, A
                    // and P be the line counts of the head, the prefixed init, the after-init text
                    // and the path fragment.
                    foreach (CompilerError ce in cr.Errors)
                    {
                        string err = "";
                        // The init range is (H, H+I] and the path range is (H+I, H+I+A+P]. Every
                        // other line falls to the payoff branch.
                        if (ce.Line > CountLinesInString(tempBeforeInit) && ce.Line <= CountLinesInString(tempBeforeInit) + CountLinesInString(init_Expression))
                        {
                            writeDebugLog("\t----------------------------------ERROR in Init Expression at line number " + (ce.Line - CountLinesInString(tempBeforeInit) - 4).ToString() + " ------------------------------------ \n\n");
                            err = System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\tInit Expression" + "\t" + "Line number " + (ce.Line - CountLinesInString(tempBeforeInit) - 4).ToString() + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        else if (ce.Line > CountLinesInString(tempBeforeInit) + CountLinesInString(init_Expression) && ce.Line <= CountLinesInString(tempBeforeInit) + CountLinesInString(init_Expression) + CountLinesInString(tempAfterInit) + CountLinesInString(path_Expression))
                        {
                            writeDebugLog("\t----------------------------------ERROR in Path Expression at line number " + (ce.Line - (CountLinesInString(tempBeforeInit) + CountLinesInString(init_Expression) + CountLinesInString(tempAfterInit))).ToString() + " ------------------------------------- \n\n");
                            err = System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\tPath Expression" + "\t" + "Line number " + (ce.Line - (CountLinesInString(tempBeforeInit) + CountLinesInString(init_Expression) + CountLinesInString(tempAfterInit))).ToString() + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        else
                        {
                            // The reported payoff line is ce.Line - (H+I+A+P+1). The count of the
                            // closing block between path and payoff is not part of this
                            // subtraction.
                            writeDebugLog("\t---------------------------------ERROR in Payoff Expression at line number " + (ce.Line -
                            (CountLinesInString(tempBeforeInit)
                            + CountLinesInString(init_Expression)
                            + CountLinesInString(tempAfterInit)
                            + CountLinesInString(path_Expression)
                            + 1)).ToString() + " ------------------------------------- \n\n");
                            err = System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\tPayoff Expression" + "\t" + "Line number " + (ce.Line - (CountLinesInString(tempBeforeInit) + CountLinesInString(init_Expression) + CountLinesInString(tempAfterInit) + CountLinesInString(path_Expression) + 1)).ToString() + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                        }
                        // The error text is appended, not assigned, so every compile error of this
                        // call accumulates in _finalResult after whatever it already held.
                        _finalResult += "\n\n ERROR " + err ;
                        writeDebugLog(err);
                    }
                    // Null is the only failure signal to the caller; the details are left in
                    // _finalResult and the debug log.
                    return null;
                }
                else
                {
                    writeDebugLog("\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");

                    return cr;
                }
            }
            else
            {
                // The unsafe-code flag is reported through the same two channels as compile
                // errors, both with a timestamp.
                _finalResult += "\n\n ERROR " + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n";
                writeDebugLog(System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");
                return null;
            }
        }
        catch (Exception ex)
        {
            // Only the stack trace is logged before the exception propagates, so callers must
            // handle the exception themselves.
            writeDebugLog(ex.StackTrace);
            throw ex;
        }
    }

    // Solves for target premium using Newton Raphson Approach
    public string SolveforUsingNewtonRaphson(
        string initExpression,
        string pathExpression,
        string payoffExpression,
        string correlationString,
        string riskFreeRateString,
        string divYieldString,
        string spotList,
        string volatility,
        string hardTenor,
        string basketSize,
        string solveFor,
        string targetPremium,
        string varName,
        string flatVolYN,
        string assetList,
        string solveForRoot,
        int iterations,
        int numsim)
    {
        // These hold the three premiums of each Newton step: upper at root+eps, lower at root-eps,
        // and mid at root.
        double prem_Upper = 0.0;
        double prem_Lower = 0.0;
        double prem_Mid = 0.0;

        string cleanedExp = string.Empty;

        int count = 0;
        double root = 0.0;
        double eps = 10;
        // The bump size is 1% of the first spot, so a first spot of 250 gives eps = 2.5. This
        // parse runs before the try, so a non-numeric first spot throws out of the method instead
        // of returning "0".
        eps = 0.01 * Convert.ToDouble(spotList.Split(',')[0]); // 1%
        // Absolute premium tolerance for stopping: the loop ends once the mid premium is within
        // 0.001 of the target.
        double thresh = 0.001;
        double solveForRootdbl = 0.00;
        double delta = 0.00;
        // Like the spot parse, the target and basket-size parses sit outside the try and throw to
        // the caller on bad text.
        double premiumNPV = Convert.ToDouble(targetPremium);
        int _basketSize = Convert.ToInt32(basketSize);

        string upperVol = "";
        string lowerVol = "";
        string midVol = "";

        // An unparseable starting guess falls back to 100 rather than failing.
        if (!double.TryParse(solveForRoot, out solveForRootdbl))
        {
            oLog.LogDebugMessage("Unable to parse root, setting as default 100");
            solveForRootdbl = 100;
        }

        PelroRio.Service.PremiumCalculations.PremiumCalculations prc = new PelroRio.Service.PremiumCalculations.PremiumCalculations();
        upperVol = volatility;
        lowerVol = volatility;
        midVol = volatility;
        try
        {
            writeDebugLog("SOLVE FOR USING NEWTON RAPHSON CALLED");
            // For STRIKE the starting vols come from interpolation at strike "100" for assetList,
            // and they are re-interpolated every iteration. Any other target forces flat vol and
            // uses the given volatility string for all three runs.
            if (solveFor.ToUpper() == "STRIKE")
            {
                upperVol = prc.GetVolInterpolatedString3Point(hardTenor, "100", assetList);
                lowerVol = upperVol;
                midVol = upperVol;

                writeDebugLog("SOLVE FOR " + varName);
                writeDebugLog("SPOT " + spotList);
                writeDebugLog("Vol " + volatility);
                writeDebugLog("Correlation " + correlationString);
                writeDebugLog("Tenor" + hardTenor);
                writeDebugLog("Risk free rate " + riskFreeRateString);
                writeDebugLog("Div yield" + divYieldString);
                writeDebugLog("Var name" + varName);
                writeDebugLog("Vol Upper" + upperVol);
                writeDebugLog("Vol Lower" + lowerVol);
                writeDebugLog("Vol Mid" + midVol);
            }
            else
            {
                flatVolYN = "Y";
                writeDebugLog("SOLVE FOR " + varName);
                writeDebugLog("SPOT " + spotList);
                writeDebugLog("Vol " + volatility);
                writeDebugLog("Correlation " + correlationString);
                writeDebugLog("Tenor" + hardTenor);
                writeDebugLog("Risk free rate " + riskFreeRateString);
                writeDebugLog("Div yield " + divYieldString);
                writeDebugLog("Var name " + varName);
                writeDebugLog("Vol Upper " + upperVol);
                writeDebugLog("Vol Lower " + lowerVol);
                writeDebugLog("Vol Mid " + midVol);
            }

            // Only reachable as empty in the STRIKE branch, since every other branch already
            // forced "Y". A null value throws here and the catch turns it into "0".
            if (flatVolYN.Equals(string.Empty)) { flatVolYN = "Y"; }

            root = solveForRootdbl;

            // There are exactly three runs per step, and index 0, 1 and 2 always mean upper, lower
            // and mid throughout the method.
            int iterationCounter = 3;
            double[] premiums = new double[iterationCounter];
            ManualResetEvent[] doneEvents = new ManualResetEvent[iterationCounter];
            MonteCarloThreadingClass.MonteCarloThreads[] objLog = new MonteCarloThreadingClass.MonteCarloThreads[iterationCounter];

            // The solved variable becomes a method parameter named i_ plus varName, so each run
            // can supply its own value without recompiling.
            string solveforVarName = "i_" + varName;
            cleanedExp = initExpression;
            // Replaces the text varName, a space, '=', optional spaces, a run of digits, any one
            // character and more digits with an assignment from the parameter. "strike = 105.5;"
            // becomes "strike = i_strike;;", where the trailing empty statement still compiles.
            cleanedExp = System.Text.RegularExpressions.Regex.Replace(initExpression, varName + " = *[0-9]*.[0-9]*", varName + " = " + solveforVarName + ";");

            // Compiled once, before the loop; the same result is shared by all three threads on
            // every iteration, and only the per-run parameter value changes.
            CompilerResults cr = generateDLLVersion5(basketSize, numsim.ToString(), cleanedExp, pathExpression, payoffExpression, ",double " + solveforVarName);

            // Each pass applies root_new = root - (P(root) - target)/delta, where delta is the
            // central difference. Example with eps 1: P(101)=4.8 and P(99)=5.2 give delta -0.2;
            // with P(100)=5.0 and target 4.5, the new root is 100 - 0.5/(-0.2) = 102.5.
            do
            {
                count++;
                solveForRootdbl = root;
                writeDebugLog("Iteration " + count.ToString());

                // An unchanged init text means the regex found no literal assignment for varName,
                // so the parameter would never be used; the method gives up with "0".
                if (cleanedExp.Equals(initExpression))
                {
                    writeDebugLog("Unable to find correct var name");
                    return "0";
                }

                // If any input is blank, _finalResult is overwritten rather than appended, and
                // that error text is returned instead of a number.
                if (checkIsBlank(new string[] { spotList, riskFreeRateString, volatility, divYieldString, hardTenor, basketSize, correlationString, numsim.ToString(), solveFor, assetList, solveForRoot }))
                {
                    writeDebugLog("Blank Values Passed Please check inputs :  ");
                    writeDebugLog("spotList : " + spotList);
                    writeDebugLog("riskFreeRateString : " + riskFreeRateString);
                    writeDebugLog("divYieldString : " + divYieldString);
                    writeDebugLog("volatility : " + volatility);
                    writeDebugLog("hardTenor : " + hardTenor);
                    writeDebugLog("basketSize : " + basketSize);
                    writeDebugLog("correlationString : " + correlationString);
                    writeDebugLog("numsim : " + numsim.ToString());
                    writeDebugLog("solveFor : " + solveFor);
                    writeDebugLog("assetList : " + assetList);
                    writeDebugLog("solveForRoot : " + solveForRoot);
                    _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";
                    return _finalResult;
                }

                writeDebugLog("Vol Upper " + upperVol);
                writeDebugLog("Vol Lower " + lowerVol);
                writeDebugLog("Vol Mid " + midVol);

                // A null compile result means generation failed and its reasons were already
                // logged, so the solve returns "0".
                if (cr == null)
                {
                    writeDebugLog("DLL NOT GENERATED ");
                    return "0";
                }

                /* Code for Parallel Porcessing
                 * Solve For Terms
                 * Upper    = Root + eps;
                 * Lower    = Root - eps;
                 * Mid      = Root;
                 * Delta     = {pv(upper) - pv(lower)} /
                 *             {2 * eps};
                 */
                MonteCarloThreadingClass.threadArgs[] args = new MonteCarloThreadingClass.threadArgs[3];

                // Set Threading arguments ( Set a dictionary type of args for a generic threading class)
                for (int threadCnt = 0; threadCnt < 3; threadCnt++)
                {
                    // All three runs share the same market data; only volatility and the dynamic
                    // value differ. startDay is always "1", and randomNums is the same class
                    // member for each run.
                    args[threadCnt]._initialSpot = spotList;
                    args[threadCnt]._hashStr = "1";
                    args[threadCnt]._rate = riskFreeRateString;
                    args[threadCnt]._dividendYield = divYieldString;
                    args[threadCnt]._correlation = correlationString;
                    args[threadCnt]._startDay = "1";
                    args[threadCnt]._totalTenor = hardTenor;
                    args[threadCnt]._randomNums = randomNums;
                }

                // Without STRIKE the three runs differ only in the solved value.
                if (solveFor.ToUpper() != ("STRIKE"))
                {
                    args[0]._volatility = volatility;
                    args[1]._volatility = volatility;
                    args[2]._volatility = volatility;
                }
                else
                {
                    // For STRIKE each run uses the vol interpolated at its own strike, so the
                    // slope includes the smile's change between root-eps and root+eps.
                    upperVol = prc.GetVolInterpolatedString3Point(hardTenor, (root + eps).ToString(), assetList);

                    lowerVol = prc.GetVolInterpolatedString3Point(hardTenor, (root - eps).ToString(), assetList);
                    midVol = prc.GetVolInterpolatedString3Point(hardTenor, root.ToString(), assetList);

                    args[0]._volatility = upperVol;
                    args[1]._volatility = lowerVol;
                    args[2]._volatility = midVol;
                }

                writeDebugLog("Strike  - " + (root + eps).ToString() + " Vol Upper " + upperVol);
                writeDebugLog("Strike  - " + (root - eps).ToString() + " Vol Lower " + lowerVol);
                writeDebugLog("Strike  - " + (root).ToString() + " Vol Mid " + midVol);

                // Each run gets its own event and worker object. The single dynamic value is the
                // solved input for that run, and the order of the three blocks fixes the
                // upper/lower/mid indices.
                doneEvents[0] = new ManualResetEvent(false);
                objLog[0] = new MonteCarloThreadingClass.MonteCarloThreads(cr, doneEvents[0]);
                args[0]._dynamicVars = new double[1];
                args[0]._dynamicVars[0] = root + eps;
                ThreadPool.QueueUserWorkItem(new WaitCallback(objLog[0].ThreadPoolCallback), args[0]);

                doneEvents[1] = new ManualResetEvent(false);
                objLog[1] = new MonteCarloThreadingClass.MonteCarloThreads(cr, doneEvents[1]);
                args[1]._dynamicVars = new double[1];
                args[1]._dynamicVars[0] = root - eps;
                ThreadPool.QueueUserWorkItem(new WaitCallback(objLog[1].ThreadPoolCallback), args[1]);

                doneEvents[2] = new ManualResetEvent(false);
                objLog[2] = new MonteCarloThreadingClass.MonteCarloThreads(cr, doneEvents[2]);
                args[2]._dynamicVars = new double[1];
                args[2]._dynamicVars[0] = root;
                ThreadPool.QueueUserWorkItem(new WaitCallback(objLog[2].ThreadPoolCallback), args[2]);

                // All three runs must finish before their premiums are read, because each worker's
                // _premium is only set by its own thread.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    doneEvent.WaitOne();
                }

                for (int i = 0; i < iterationCounter; i++)
                {
                    // A _premium that is not numeric text throws a FormatException, which the
                    // catch turns into "0".
                    premiums[i] = Convert.ToDouble(objLog[i]._premium);
                }

                prem_Upper = Convert.ToDouble(premiums[0]);
                prem_Lower = Convert.ToDouble(premiums[1]);
                prem_Mid = Convert.ToDouble(premiums[2]);

                writeDebugLog("Premium Upper " + prem_Upper.ToString());
                writeDebugLog("Premium Lower " + prem_Lower.ToString());
                writeDebugLog("Premium Mid " + prem_Mid.ToString());

                // Central-difference slope of premium against the solved input over a width of
                // 2*eps.
                delta = (prem_Upper - prem_Lower) / (2 * eps);
                // The root is updated before delta is validated, so a bad slope is caught only
                // after this step.
                root = root - ((prem_Mid - premiumNPV) / delta);
                writeDebugLog("Delta " + delta.ToString());
                writeDebugLog("new root  " + root.ToString());

                // This check tests delta alone. A first spot of 0 makes eps 0 and delta 0/0 = NaN,
                // which ends the solve with "0".
                if (double.IsInfinity(delta) || double.IsNaN(delta) || double.IsNegativeInfinity(delta) || double.IsPositiveInfinity(delta))
                {
                    writeDebugLog("Unable to backsolve");
                    return "0";
                }
            } while (Math.Abs(prem_Mid - premiumNPV) > thresh && count <= iterations);

            // The loop condition count <= iterations allows up to iterations+1 passes; with
            // iterations 5, six passes run. This message also appears when convergence came on one
            // of the last passes.
            if (count >= iterations)
            {
                writeDebugLog("BACK SOLVE COMPLETED ALL Iterations exhausted");
            }

            writeDebugLog("BACK SOLVE COMPLETED OUTPUT is :" + root.ToString());
            // The last root is returned whether or not the premium reached the tolerance.
            return root.ToString();
        }
        catch (Exception ex)
        {
            // Any exception inside the try, such as a failed vol lookup or a non-numeric premium,
            // makes the solve return "0" after its message and stack trace are logged.
            writeDebugLog("BACK SOLVE FAILED  ");
            writeDebugLog("REASON " + ex.Message);
            writeDebugLog("REASON " + ex.StackTrace);
            return "0";
        }
    }
}
