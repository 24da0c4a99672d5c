/*
 * Builds, compiles and checks an in-memory Monte Carlo pricing assembly from three caller-supplied
 * C# fragments. generateDLLVersion4 places the init, path and payoff fragments between fixed
 * template strings. The header opens a MonteCarloClass with a MonteCarlo(args0..args7) method, and
 * the init code runs first. The main loop then builds a Cholesky factor of the correlation matrix
 * and simulates correlated lognormal spots in antithetic pairs. The path code runs after every
 * time step, and the payoff code runs once per simulation before its premium is averaged. Compile
 * errors are mapped back to the fragment holding them and written to _finalResult and the debug
 * log, and null is returned on any error or when checkUnsafeCode flags the fragments.
 */
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;
using System.Text;
using System;
using System.Collections.Generic;
using System.ServiceModel;

    public partial class MonteCarloThreadingClass
    { 
        /// <summary>
        /// noOfUnderlyings and simulations arrive as numeric strings and are baked into the
        /// generated source as integer constants, so changing them means compiling again. The
        /// method returns the CompilerResults only when compilation has no errors and
        /// checkUnsafeCode did not flag the fragments; every other outcome returns null after
        /// recording a message. Callers must therefore treat null as failure and read _finalResult
        /// for the reason.
        /// </summary>
        private CompilerResults generateDLLVersion4(string noOfUnderlyings, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {
            // Any exception raised while building or compiling, such as a FormatException from
            // Convert.ToInt32 on a non-numeric count, reaches the catch at the end and is thrown
            // again to the caller.
            try
            {
                ICodeCompiler icc = (new CSharpCodeProvider()).CreateCompiler();
                // These parameters ask for a library rather than an executable, so the generated
                // MonteCarloClass has no entry point and its MonteCarlo method is reached through
                // the compiled assembly.
                CompilerParameters cp = new CompilerParameters();
                cp.GenerateExecutable = false;
                // With GenerateInMemory the assembly is loaded into memory and no output path is
                // set, so nothing here names or removes a file.
                cp.GenerateInMemory = true;
                // The generated header imports only System and System.Runtime.CompilerServices, so
                // these references decide which other namespaces the fragments may use through
                // fully qualified names or their own using-free code.
                cp.ReferencedAssemblies.Add("System.dll");
                cp.ReferencedAssemblies.Add("System.Linq.dll");
                cp.ReferencedAssemblies.Add("mscorlib.dll");
                cp.ReferencedAssemblies.Add("System.Core.dll");
                cp.ReferencedAssemblies.Add("System.Collections.dll");
                // /optimize is passed straight to the C# compiler, so the user fragments are
                // compiled with optimisation on, the same as the template.
                cp.CompilerOptions = "/optimize";
                // progText collects the source in a fixed order: header, init, main loop, path,
                // token3, payoff, tokenF. The error-line mapping further down depends on exactly
                // that order.
                StringBuilder progText = new StringBuilder();
                // The flag is computed before compiling, but it is only consulted after
                // compilation. A flagged input is still compiled, and its results are then
                // discarded.
                bool unsafeFlag = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression);
                // For example, inputs "2" and "10000" give "int noOfUnderlying=2;" and "int Nsims
                // =10000;" on two lines. Round-tripping through Convert.ToInt32 means only whole
                // numbers reach the source text, and any other text throws before compiling.
                string token = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";" + Environment.NewLine + "int Nsims =" + Convert.ToInt32(simulations).ToString() + ";" + Environment.NewLine;
                // An empty path expression switches the generated code to the single-jump branch
                // by assigning the header's oneJump field. A null path does not match this test,
                // so it keeps the stepwise branch.
                if (path_Expression == string.Empty)
                    token += "oneJump=true;" + Environment.NewLine;
                // Because init_Expression is reassigned here, every later
                // CountLinesInString(init_Expression) also counts the two or three prepended token
                // lines. The error ranges below therefore treat those lines as part of the init
                // fragment.
                init_Expression = token + init_Expression;

                // The header leaves the MonteCarlo method open inside a try block, so the init
                // code appended next runs once per MonteCarlo call, inside that try.
                // boxMullerN2cached uses zero to mean that no second Box-Muller variate is
                // waiting. The tenor and startDay fields are shared with the helper discounted and
                // with the fragments. loopArr holds the +1/-1 signs used for antithetic pairs.
                string header = @" 
            using System;     
            using System.Runtime.CompilerServices;
            namespace MonteCarloNamespace
            {
                class MonteCarloClass
                      {
            //############################################################################# Global Variables ###################################################################################
                           public double boxMullerN2cached = 0;                                                // used to cache the BoxMuller's random numbers       
                           public readonly double twoPi =   2 * System.Math.PI;                                // set value of PI
                           public int startDay = 1;                                                            // set start day for simulations   
                           public int tenor = 1;
                           public bool oneJump=false;
                           readonly int[] loopArr = { 1, -1 };
                           public string MonteCarlo(string args0,string args1,string args2,string args3,string args4,string args5,string args6, string args7)
                               {
                                    try
                                        {";

                // AppendLine adds a newline after each piece, and this newline is part of the line
                // count that CountLinesInString measures against the compiler's reported line
                // numbers.
                progText.AppendLine(header);
                // The init code sits before the main-loop declarations, so it cannot use seed, the
                // spot arrays or Drift. It must, however, declare dayBasis, because the main loop
                // divides by it and neither the header nor the loop declares it. Declaring it as a
                // double keeps 1 / dayBasis from being integer division; for example, dayBasis 365
                // gives dTenor of about 0.00274.
                progText.AppendLine(init_Expression);
                // The comma lists in args1 to args4 are read by index up to noOfUnderlying, so
                // shorter lists throw IndexOutOfRangeException and longer ones are ignored. args5
                // fills the upper triangle of the correlation matrix row by row: for three
                // underlyings "0.5,0.3,0.2" gives [0,1]=0.5, [0,2]=0.3 and [1,2]=0.2, mirrored
                // below the diagonal. For two underlyings with rho 0.5, the Cholesky step gives
                // L00=1, L10=0.5 and L11=sqrt(1-0.25)=0.866. A NaN or infinite entry returns the
                // non-positive-definite error string.
                string _mainPrimeLoop = @"
                                          //  DECLARATIONS
                                          bool allSingular = true;
                                          int seed = Convert.ToInt32(args0);
                                          startDay = Convert.ToInt32(args6);
                                          int totalTenor = Convert.ToInt32(args7);
                                          string[] spots = args1.Split(',');
                                          double[] initSpot_list = new double[noOfUnderlying];
                                          string[] vols = args4.Split(',');
                                          double[] vol_list = new double[noOfUnderlying];
                                          double[] vol_list_mulSqrtDtenor = new double[noOfUnderlying];
                                          string[] rates = args2.Split(',');
                                          double[] rateList = new double[noOfUnderlying];
                                          string[] dividendYields = args3.Split(',');
                                          double[] dividendYield_list = new double[noOfUnderlying];

                                          for (int i = 0; i < noOfUnderlying; i++)
                                          {
                                              initSpot_list[i] = Convert.ToDouble(spots[i]);
                                              vol_list[i] = Convert.ToDouble(vols[i]);
                                              rateList[i] = Convert.ToDouble(rates[i]);
                                              dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);
                                          }                                                                            

                                          string[] correlations = args5.Split(',');
                                          double[] correlation_list = new double[correlations.Length];                                                       
                                          for (int i = 0; i < correlation_list.Length; i++)
                                          {
                                              correlation_list[i] =  Convert.ToDouble(correlations[i]);
                                          }

                                          double dTenor = 1 / dayBasis;                                                             // calculate dTenor 
                                          double[] Drift = new double[noOfUnderlying];                                              // values of DRFIT                                                      
                                          Random rnd = new Random();
                                          if (seed == 0)
                                          {
                                              seed = rnd.Next();
                                          }
                                          else
                                          {                                                                                                                                            
                                              seed = Math.Abs(seed);                                                                // random object  with seed to generate random numbers 
                                          } 
                                          double[,] correlationMatrix = new double[noOfUnderlying, noOfUnderlying];                 // create a correlation matrix
                                          double[,] LowerMat = new double[noOfUnderlying, noOfUnderlying];                          // create a Cholesky matrix  
                                          double premium = 0;                                               
                                          double totalPayoff = 0;                                                                   // antithetic with original randoms                                               
                                          double[] epsilon_arr = new double[noOfUnderlying];                                        // to hold values of epsilon for randomnumbers
                                          double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 
                                          double[,] GaussRandom;                                                                    // Standard Error
                                          double sqrtDtenor = Math.Sqrt(dTenor);          
                                          double z = 0;
                                          double factor = 0;
                                          double sqrtTenor = Math.Sqrt((totalTenor - startDay +1) * dTenor); 
                          //              double totalSquaredPayoff = 0;                                                            // SE
                                                                                  
            //##################################################################  FOR BASKET #################################################################################################
                                          // Code:-- To build array of correlation for n elements 
                                          // This part creates a matrix of n by n size with correlations of each underlying with other                
                                          if (noOfUnderlying > 1)
                                          {
                                               int l = 0;
                                               for (int i = 0; i < noOfUnderlying; i++)
                                               {
                                                   for (int j = 0; j < noOfUnderlying; j++)
                                                   {
                                                       if (i == j)
                                                       {
                                                           correlationMatrix[i, j] = 1;                          // diagonal elementss
                                                       }
                                                       else if (j < i)
                                                       {
                                                           correlationMatrix[i, j] = correlationMatrix[j, i];    // lower triangle                          
                                                       }
                                                       else
                                                       {
                                                           correlationMatrix[i, j] = correlation_list[l];        // upper triangle 
                                                           l++;
                                                       }
                                                   }
                                               }
            //  ################################################################################ CHOLESKY MAIN LOGIC##############################################################################
            //  This Part makes a CHOLESKYdecomposition matrix which is a lower triangluar matrix 
            //  this matrix is used to getcorrelated random numbers further in the code
                                              double temp = 0;
                                              for (int i = 0; i < noOfUnderlying; i++)
                                              {
                                                  for (int k = 0; k <= i; k++)
                                                  {
                                                      temp = 0;
                                                      for (int j = 0; j <= k; j++)
                                                      {
                                                          temp = temp + (LowerMat[i, j] * LowerMat[k, j]);
                                                      }
                                                      if(i == k)
                                                      {
                                                          LowerMat[i, k] = Math.Sqrt(correlationMatrix[i, i] - temp);
                                                          if (Double.IsNaN(LowerMat[i, k]) || Double.IsInfinity(LowerMat[i, k]) || Double.IsNegativeInfinity(LowerMat[i, k]))
                                                          {
                                                               return ""ERROR : "" +System.Environment.NewLine + ""Non Positive Definite Matrix"";
                                                          }
                                                      }
                                                      else
                                                      {
                                                          LowerMat[i, k] = (1.0 / LowerMat[k, k]) * (correlationMatrix[i, k] - temp);
                                                          if (Double.IsNaN(LowerMat[i, k]) || Double.IsInfinity(LowerMat[i, k]) || Double.IsNegativeInfinity(LowerMat[i, k]))
                                                          {
                                                               return ""ERROR : "" +System.Environment.NewLine + ""Non Positive Definite Matrix"";
                                                          }
                                                      }
                                                  }
                                              } 
                                          }
                                          else
                                          {
                                             LowerMat[0,0]=1;
                                          }
                                   
                //####################################################################################################################################################################################
                //##################################################################### GaussRandom Array to store the epsilon  ######################################################################
                                          if (!oneJump)
                                          {
                                              GaussRandom = new double[noOfUnderlying, totalTenor + 1];                                                  // final value of epsilon in equation    
                                              for (int i = 0; i < noOfUnderlying; ++i )
                                              {
                                                  Drift[i] = ((rateList[i] - dividendYield_list[i]) - (0.5 * (vol_list[i] * vol_list[i]))) * dTenor;
                                                  vol_list_mulSqrtDtenor[i] = vol_list[i] * sqrtDtenor;
                                              }
                                          }
                                          else
                                          {
                                               GaussRandom = new double[noOfUnderlying, 1];                                                              // final value of epsilon in equation   
                                               tenor = 0;
                                               for (int i = 0; i < noOfUnderlying; i++ )
                                               {
                                                   Drift[i] = ((rateList[i] - dividendYield_list[i]) - (0.5 * (vol_list[i] * vol_list[i]))) * ((totalTenor-startDay+1)*dTenor);
                                                   vol_list_mulSqrtDtenor[i] = vol_list[i] * sqrtTenor;
                                               }
                                          }
                //####################################################################################################################################################################################
                                          rnd = new Random(seed);
                                          int loop = 1;            
                                          for (int ithSim = 0; ithSim < Nsims; ++ithSim )                                                     // start of simulation loop
                                          {                                                                                                    
                                               initSpot_list.CopyTo(spot_sim, 0);                                                             // inititalize the spot_sim                                
                                               if (!oneJump)
                                               {  
                                                     loop = loopArr[ithSim % 2];                                                              // inititalize the spot_sim
                                                     for (tenor = startDay; tenor<= totalTenor; ++tenor )                                     // start of tenor loop             
                                                     {                                                                                      
                                                       for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot )	                              // A path function i.e. sample stock price for each share in the basket
                                                        {
                                                            if (loop > 0)
                                                            {
                                                                if (boxMullerN2cached == 0)
                                                                {
                                                                    z = twoPi * rnd.NextDouble();
                                                                    factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2);
                                                                    epsilon_arr[iSpot] = factor * Math.Cos(z);
                                                                    boxMullerN2cached = factor * Math.Sin(z);                                                          
                                                                }
                                                                else
                                                                {   
                                                                    epsilon_arr[iSpot] = boxMullerN2cached;
                                                                    boxMullerN2cached = 0;                                                               
                                                                }  
                                                                GaussRandom[iSpot, tenor] = 0;                                                // set GAUSSRANDOM AS 0 for each share
                                                                for (int j = 0; j <= iSpot; ++j )
                                                                {
                                                                    GaussRandom[iSpot, tenor] += (LowerMat[iSpot, j] * epsilon_arr[j]);       // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                                                }
                                                                GaussRandom[iSpot, tenor] *= vol_list_mulSqrtDtenor[iSpot];                                                                                                                
                                                            }                                                            
                                                            spot_sim[iSpot] *= Math.Exp(Drift[iSpot] + GaussRandom[iSpot, tenor] * loop);                                        
                                                        }                                                                                     // End iSpot Loop
                                                                                                                                              // PATH EXP";

                // The appended loop text ends inside the tenor loop, just after each step's spot
                // update. A seed of 0 takes a seed from an unseeded Random, other seeds use their
                // absolute value, and int.MinValue makes Math.Abs throw into the generated catch.
                // Even simulations (loop=1) draw fresh normals with Box-Muller, correlate them
                // through LowerMat and scale them by vol*sqrt(dTenor) into GaussRandom. The
                // following odd simulation (loop=-1) reuses those stored values with the sign
                // flipped while keeping the same drift.
                progText.AppendLine(_mainPrimeLoop);
                // The path code runs once per time step of every stepwise simulation, after all
                // spots for that step are updated. At that point it sees tenor as the current day
                // and spot_sim as the current prices. When the path is empty, oneJump is true, so
                // this branch never runs.
                progText.AppendLine(path_Expression);

                // token3 closes the tenor loop and holds the single-jump branch. It moves each
                // spot in one step from initSpot_list over the horizon
                // (totalTenor-startDay+1)*dTenor, using the drift and scaled volatility prepared
                // earlier with sqrtTenor. Antithetic pairing and Box-Muller caching work as in the
                // stepwise branch. tenor is then set to totalTenor so that payoff code reading
                // tenor, for example through discounted, sees the final day.
                var token3 =
            @"             
                                                }                                                                                             //  End tenor loop  
                                            }
                                            else
                                            {    // One Jump                                  
                                                 loop = loopArr[ithSim % 2];
                                               
                                                     for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)	                                 // A path function i.e. sample stock price for each share in the basket
                                                     {
                                                         if (loop == 1)
                                                         {
                                                             if (boxMullerN2cached != 0)
                                                             {
                                                                 epsilon_arr[iSpot] = boxMullerN2cached;
                                                                 boxMullerN2cached = 0;                                                           
                                                             }
                                                             else
                                                             {   
                                                                 z = twoPi * rnd.NextDouble();
                                                                 factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2);
                                                                 epsilon_arr[iSpot] = factor * Math.Cos(z);
                                                                 boxMullerN2cached = factor * Math.Sin(z);
                                                             }                                                             
                                                             GaussRandom[iSpot, 0] = 0;                                                // set GAUSSRANDOM AS 0 for each share
                                                             for (int j = 0; j <= iSpot; j++ )
                                                             {
                                                                 GaussRandom[iSpot, 0] += (LowerMat[iSpot, j] * epsilon_arr[j]);       // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                                             }
                                                             GaussRandom[iSpot, 0] *= vol_list_mulSqrtDtenor[iSpot];                                                                                                                
                                                         }
                                                         spot_sim[iSpot] = initSpot_list[iSpot] * Math.Exp(Drift[iSpot] + GaussRandom[iSpot, 0] * loop);                             
                                                     }                                           
                                                 tenor = totalTenor;
                                            }
";

                // The text before and after the payoff fragment must stay brace-balanced with the
                // template, because the fragment is spliced inside the simulation loop and a stray
                // brace would close the loop or the method early.
                progText.AppendLine(token3);
                // The payoff code runs once per simulation after either branch, with spot_sim
                // holding the terminal prices. Whatever it leaves in premium is added to
                // totalPayoff by the text that follows.
                progText.AppendLine(payoff_Expression);

            #region(Functions)

                // tokenF closes the simulation loop and returns totalPayoff/Nsims as a string.
                // With Nsims of 0 this is 0/0, so it returns "NaN". The catch turns any runtime
                // exception into an "ERROR :" string rather than throwing. discounted applies
                // exp(-rate*(tenor-startDay+1)/dayBasis); for example, amount 100, rate 0.05, 365
                // days from day 1 on basis 365 gives about 95.12. getWorstPerforming returns the
                // index of the lowest spot/initial ratio, keeping the first on ties.
                var tokenF = @"     
                                          totalPayoff += premium;
                                        }                                                                                                // end sim loop                                                                                                                                            
                                         return (totalPayoff/Nsims).ToString();
                                        }                                                                                                // average of all payoffs
                                        catch(Exception e)
                                        {  
                                            return ""ERROR : "" +System.Environment.NewLine + e.ToString();
                                        }
                     }                                                                                                                  // end of MonteCarloClass


//######################################################################################################################################################################################################     
                                   [MethodImpl(MethodImplOptions.AggressiveInlining)]                                                        
                                   public  double discounted(double amount , int tenor,double rate,double dayBasis)
                                             {
                                                 return (amount * Math.Exp((-1 * rate) * ((tenor - startDay + 1)/dayBasis)));        
                                             }
//####################################################################################################################################################################################
                                   public  int getWorstPerforming( double[] initSpot_list,double[] spot_sim)
                                             {
                                                 double performance = 99999;
                                                 int index = 0;                                                 
                                                 for (int i = 0; i < initSpot_list.Length; i++)
                                                 {
                                                     if (spot_sim[i] / initSpot_list[i] < performance)
                                                     {
                                                         performance = spot_sim[i] / initSpot_list[i];
                                                         index = i;
                                                     }
                                                 }
                                                 return index;
                                             }
//####################################################################################################################################################################################
                                   public void divideList(double[] numerator, double[] denominator, double[] div)
                                   {
                                       if (numerator.Length == denominator.Length && numerator.Length == div.Length)
                                       {
                                           for (int i = 0; i < numerator.Length; i++)
                                           {
                                               if (denominator[i] != 0)
                                               {
                                                   div[i] = numerator[i] / denominator[i];
                                               }
                                           }
                                       }
                                       return;
                                   }
//####################################################################################################################################################################################

                                   public void addList(double[] numerator, double[] denominator, double[] div)
                                   {
                                       if (numerator.Length == denominator.Length && numerator.Length == div.Length)
                                       {
                                           for (int i = 0; i < numerator.Length; i++)
                                           {
                                               div[i] = numerator[i] + denominator[i];
                                           }
                                       }
                                       return;
                                   }
//####################################################################################################################################################################################
                                   public void subtractList(double[] numerator, double[] denominator, double[] div)
                                   {
                                       if (numerator.Length == denominator.Length && numerator.Length == div.Length)
                                       {
                                           for (int i = 0; i < numerator.Length; i++)
                                           {
                                               div[i] = numerator[i] - denominator[i];
                                           }
                                       }
                                       return;
                                   }
//####################################################################################################################################################################################

                                   public void multiplyList(double[] numerator, double[] denominator, double[] div)
                                   {
                                       if (numerator.Length == denominator.Length && numerator.Length == div.Length)
                                       {
                                           for (int i = 0; i < numerator.Length; i++)
                                           {
                                               div[i] = numerator[i] * denominator[i];
                                           }
                                       }
                                       return;
                                   }
//####################################################################################################################################################################################
                                   public static int Min(params int[] list)
                                   {
                                       try
                                       {
                                           double minVal = Double.PositiveInfinity;
                                           int flag = 0;
                                           int retVal = 0;
                                           double tempVal = 0;
                              
                                           foreach (object o in list)
                                           {
                                               if (o != null)
                                               {
                                                   tempVal = Convert.ToDouble(o);
                              
                                                   if (minVal > tempVal)
                                                   {
                                                       minVal = tempVal;
                                                       retVal = flag;
                                                   }
                                               }
                                               flag++;
                                           }
                                           return retVal;
                                       }
                                       catch (Exception)
                                       {
                                           throw;
                                       }
                                   }
//####################################################################################################################################################################################
                                   public static double Min(params double[] list)
                                   {
                                       try
                                       {
                                           double minVal = Double.PositiveInfinity;
                                           int flag = 0;
                                           int retVal = 0;
                                           double tempVal = 0;
                              
                                           foreach (object o in list)
                                           {
                                               if (o != null)
                                               {
                                                   tempVal = Convert.ToDouble(o);
                              
                                                   if (minVal > tempVal)
                                                   {
                                                       minVal = tempVal;
                                                       retVal = flag;
                                                   }
                                               }
                                               flag++;
                                           }
                                           return retVal;
                                       }
                                       catch (Exception)
                                       {
                                           throw;
                                       }
                                   }                              
//####################################################################################################################################################################################                              
                                   public static int Max(params int[] list)
                                   {
                                       try
                                       {
                                           double maxVal = Double.NegativeInfinity;
                                           int flag = 0;
                                           int retVal = 0;
                                           double tempVal = 0;
                              
                                           foreach (object o in list)
                                           {
                                               if (o != null)
                                               {
                                                   tempVal = Convert.ToDouble(o);
                              
                                                   if (maxVal < tempVal)
                                                   {
                                                       maxVal = tempVal;
                                                       retVal = flag;
                                                   }
                                               }
                                               flag++;
                                           }
                                           return retVal;
                                       }
                                       catch (Exception)
                                       {
                                           throw;
                                       }
                                   }
//####################################################################################################################################################################################
                                   public static double Max(params double[] list)
                                   {
                                       try
                                       {
                                           double maxVal = Double.NegativeInfinity;
                                           int flag = 0;
                                           double retVal = 0;
                                           double tempVal = 0;
                              
                                           foreach (object o in list)
                                           {
                                               if (o != null)
                                               {
                                                   tempVal = Convert.ToDouble(o);
                              
                                                   if (maxVal < tempVal)
                                                   {
                                                       maxVal = tempVal;
                                                       retVal = flag;
                                                   }
                                               }
                                               flag++;
                                           }
                                           return retVal;
                                       }
                                       catch (Exception)
                                       {
                                           throw;
                                       }
                                   }
//####################################################################################################################################################################################                              
                                   public static double Average(params int[] list)
                                   {
                                       try
                                       {
                                           int count = 0;
                                           double tempVal = 0;
                              
                                           foreach (object o in list)
                                           {
                                               if (o != null)
                                               {
                                                   tempVal += Convert.ToDouble(o);
                                                   count++;
                                               }
                              
                                           }
                                           return tempVal / count;
                                       }
                                       catch (Exception)
                                       {
                                           throw;
                                       }
                                   }
//####################################################################################################################################################################################                             
                                   public static double Average(params double[] list)
                                   {
                                       try
                                       {
                                           int count = 0;
                                           double tempVal = 0;
                              
                                           foreach (object o in list)
                                           {
                                               if (o != null)
                                               {
                                                   tempVal += Convert.ToDouble(o);
                                                   count++;
                                               }
                              
                                           }
                                           return tempVal / count;
                                       }
                                       catch (Exception)
                                       {
                                           throw;
                                       }
                                   }
//###########################################################Funtion to calcualte memory effect for a basket of shares###############################################################                    
                                   public int[] checkMemoryEffect(int[] memArray,int basketSize,double[] spot_sim,double[] InitialSpotList,double KOBarrierPerc)
                                   {
                                       try
                                       {
                                           int tempIndex = 0;
                                           double shareFinalPrice = 0;
                                           double shareInitialPrice = 0;
                                           int minVal = 0;
                                           bool returnVal = false;

                                           while(tempIndex < basketSize)
                                           {
                                                shareFinalPrice = spot_sim[tempIndex];
			                                    shareInitialPrice = InitialSpotList[tempIndex];
			                                    if((shareFinalPrice / shareInitialPrice) >= (KOBarrierPerc / 100))
				                                    memArray[tempIndex] = 1;
			                                    tempIndex = tempIndex + 1;
                                           }
                                           
                                           return memArray;
                                       }
                                       catch (Exception)
                                       {
                                           throw;
                                       }
                                   }
//####################################################################################################################################################################################
                        } // end of class
           } // end of namespace";

            #endregion(Functions)

                // The appended helpers are members of MonteCarloClass, callable from the
                // fragments. The list helpers write into the third array only when all three
                // lengths match, and divideList leaves zero-denominator slots unchanged. Min and
                // Max return the position of the extreme value, not the value, with the first kept
                // on ties. Average of an empty list returns NaN. checkMemoryEffect sets
                // memArray[i] to 1 when spot/initial reaches KOBarrierPerc/100 (90/100=0.9 meets a
                // barrier of 80), never resets a slot to 0, and returns the same array it was
                // given.
                progText.AppendLine(tokenF);
                // Compilation happens here whether or not the unsafe flag is set. The Errors
                // collection may also hold warnings, which is why the next check uses HasErrors
                // rather than the count.
                var results = icc.CompileAssemblyFromSource(cp, progText.ToString());



                // When checkUnsafeCode flagged the fragments, compile errors are not reported at
                // all. Only the unsafe-code message is recorded, and null is returned.
                if (!unsafeFlag)
                {
                    if (results.Errors.HasErrors)
                    {
                        // Each error is reported separately, so one bad fragment can add several
                        // remarks to _finalResult before null is returned.
                        foreach (CompilerError ce in results.Errors)
                        {
                            // tempRemark is filled by exactly one of the three branches below, so
                            // it is never left empty when it is appended.
                            string tempRemark = "";
                            // An error is placed in the init fragment when its source line lies
                            // after the header's lines and within the init lines, including the
                            // prepended token lines. Any error outside the init and path ranges
                            // falls to the last branch, including errors in the header, in token3
                            // or in the appended helpers.
                            if (ce.Line > CountLinesInString(header) && ce.Line <= CountLinesInString(header) + CountLinesInString(init_Expression))
                            {
                                writeDebugLog("\t----------------------------------ERROR in Init Expression at line number " + (ce.Line - CountLinesInString(header) - 4).ToString() + " ------------------------------------ \n\n");
                                // The remark starts with the current local time and a tab, so each
                                // entry in _finalResult and the log carries when the error was
                                // found.
                                tempRemark = System.DateTime.Now.ToString() + "\t" + "Init Expression" + "\t" + "Line number " + (ce.Line - CountLinesInString(header) - 4).ToString() + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else if (ce.Line > CountLinesInString(header) + CountLinesInString(init_Expression) && ce.Line <= (CountLinesInString(header) + CountLinesInString(init_Expression) + CountLinesInString(_mainPrimeLoop) + CountLinesInString(path_Expression)))
                            {
                                // The path range runs from the end of the init lines through the
                                // main-loop text and the path lines. The shown number is the
                                // compiler's line minus header, init and main-loop line counts, so
                                // an error on the path's first line usually appears as 1 or 2
                                // depending on how CountLinesInString counts the loop text.
                                writeDebugLog("\t----------------------------------ERROR in Path Expression at line number " + (ce.Line - (CountLinesInString(header) + CountLinesInString(init_Expression) + CountLinesInString(_mainPrimeLoop))).ToString() + " ------------------------------------- \n\n");
                                // The same offset as the debug line is repeated here, so changing
                                // one calculation without the other makes the log and _finalResult
                                // disagree.
                                tempRemark = System.DateTime.Now.ToString() + "\t" + "Path Expression" + "\t" + "Line number " + (ce.Line - (CountLinesInString(header) + CountLinesInString(init_Expression) + CountLinesInString(_mainPrimeLoop))).ToString() + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else
                            {
                                // The payoff offset subtracts the header, init, main-loop, path
                                // and token3 line counts plus 1. For errors in the header or in
                                // the helpers, this yields a zero, negative or past-the-end line
                                // number rather than a payoff line.
                                writeDebugLog("\t---------------------------------ERROR in Payoff Expression at line number " + (ce.Line - (CountLinesInString(header) + CountLinesInString(init_Expression) + CountLinesInString(_mainPrimeLoop) + CountLinesInString(path_Expression) + CountLinesInString(token3) + 1)).ToString() + " ------------------------------------- \n\n");
                                // ErrorNumber and ErrorText come straight from the compiler, so
                                // the remark names the compiler error code alongside the mapped
                                // line.
                                tempRemark = System.DateTime.Now.ToString() + "\t" + "Payoff Expression" + "\t" + "Line number " + (ce.Line - (CountLinesInString(header) + CountLinesInString(init_Expression) + CountLinesInString(_mainPrimeLoop) + CountLinesInString(path_Expression) + CountLinesInString(token3) + 1)).ToString() + ", Error Number: " + ce.ErrorNumber + ", '" + ce.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            // _finalResult accumulates across calls and errors, because it is only
                            // appended to here and never cleared.
                            _finalResult += "\n\n ERROR " + tempRemark;
                            // Each remark is logged after its banner line, so the debug log shows
                            // the section banner followed by the timestamped detail.
                            writeDebugLog(tempRemark);
                        }
                        // Returning null after the loop means a caller never receives a partly
                        // failed assembly; any compile error rejects the whole build.
                        return null;
                    }
                    else
                    {
                        // Success is logged only on this path, so a missing success line in the
                        // log means the build failed or was rejected as unsafe.
                        writeDebugLog("\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                        // The results hold the in-memory assembly, from which the caller can
                        // create MonteCarloNamespace.MonteCarloClass and call MonteCarlo with
                        // eight string arguments.
                        return results;
                    }
                }
                else
                {
                    // The unsafe-code message goes to _finalResult with the same "ERROR" prefix as
                    // compile errors, so callers reading that text see both kinds of rejection the
                    // same way.
                    _finalResult += "\n\n  ERROR " + System.DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n";
                    writeDebugLog(System.DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");
                    // null is returned here even when the compilation itself succeeded, because
                    // the unsafe flag overrides the compiler outcome.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The caught exception is thrown again unchanged in type, so callers see the
                // original exception type from Convert, StringBuilder or the compiler.
                throw ex;
            }
        }
    }
