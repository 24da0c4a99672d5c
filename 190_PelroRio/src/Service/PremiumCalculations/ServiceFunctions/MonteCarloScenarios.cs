/*
 * Builds C# source around caller-supplied init, path, payoff and output fragments, compiles it in
 * memory with CodeDOM, and runs the generated MonteCarloClass.MonteCarlo method by reflection to
 * get a five-slot array of what-if results. Three generators share one template and differ in how
 * the spot-price matrix reaches the generated code: pasted into the source as an array literal,
 * passed as a flattened comma list, or passed as a double[,] argument. Callers either compile and
 * run in one call, or compile once with getScenarioNewCommon and then call getWhatIfOutputCommon
 * as often as needed with that CompilerResults. Before a compiled result is accepted,
 * checkUnsafeCode screens the fragments by keyword, and compiler errors are traced back to the
 * fragment they came from by counting lines. Errors build up in the shared _finalResult string and
 * are appended to per-user log files.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Text;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Holds the per-user log settings and the _finalResult error text that every method shares. An
    /// instance is not reset between calls, so _finalResult keeps growing across failures.
    /// getScenarioNew, getScenarioNew1 and getScenarioNewMultiThread overwrite it with an empty
    /// string when they succeed. The compile-once path (getScenarioNewCommon, then
    /// getWhatIfOutputCommon) adds to it on failure but never clears it.
    /// </summary>
    public class MonteCarloScenarios
    {
        #region CommonVariables
        /// <summary>
        /// Folder for the compiler-error log. The generators append errors to
        /// CsharpMonteCarlo_ErrorLog plus _userID plus .txt inside it. The getScenario catch blocks
        /// do not use this folder: they write WhatIf_ErrorLog files by bare file name, which
        /// resolves against the process working directory.
        /// </summary>
        private string _logfilePath;
        /// <summary>
        /// Appended to both log file names, so each user id gets its own pair of error logs.
        /// </summary>
        private string _userID;
        /// <summary>
        /// Error text that builds up across calls. Compile errors, unsafe-code rejections, missing
        /// assemblies and caught exceptions each append a line starting with ERROR. A successful
        /// run in the three getScenario methods replaces it with the empty codestr.
        /// </summary>
        private string _finalResult;
        /// <summary>
        /// Source of GMCFunctions. That string is appended word for word inside the generated
        /// MonteCarloClass, after the MonteCarlo method. Whatever it declares becomes a member of
        /// the same class, so the user fragments can refer to those members by name.
        /// </summary>
        MonteCarloThreadingClass oThreadingClass;
        #endregion CommonDeclarations

        #region Constructor
        /// <summary>
        /// Stores the log folder and user id, starts _finalResult empty, and builds the threading
        /// helper with the same path and user. The helper must exist here because every generator
        /// reads its GMCFunctions property while assembling source.
        /// </summary>
        public MonteCarloScenarios(string logpath, string userID)
        {
            _logfilePath = logpath;
            _userID = userID;
            _finalResult = "";
            oThreadingClass = new MonteCarloThreadingClass(logpath, userID);
        }
        #endregion Constructor

        /// <summary>
        /// Receives the debug text that every other method builds, including timestamps, fragments
        /// and, in generateDLLVersion5New, the whole generated source. Its body is empty, so none
        /// of these calls writes anything, and the only persistent diagnostics are the
        /// File.AppendAllText logs and _finalResult.
        /// </summary>
        public void writeDebugLog(string text)
        {
        }

        #region DLL Generation
        /// <summary>
        /// DLL Generation with structural changes related to the common monte carlo use
        /// for Reconciliation as well.
        /// </summary>
        /// <param name="spotList"></param>
        /// <param name="noOfUnderlyings"></param>
        /// <param name="init_Expression"></param>
        /// <param name="path_Expression"></param>
        /// <param name="payoff_Expression"></param>
        /// <param name="output_Expression"></param>
        /// <returns></returns>
        private CompilerResults generateDLLVersion5(string spotList, string noOfUnderlyings, string init_Expression, string path_Expression, string payoff_Expression, string output_Expression)
        {
            // Every exception inside the generator is rethrown, not turned into a null result.
            // Examples are a FormatException from a non-numeric noOfUnderlyings, or a
            // NullReferenceException when a fragment is null and checkUnsafeCode calls Contains on
            // it. The getScenario callers catch these, log them and return their own failure
            // value.
            try
            {

                // start DLL Compile
                ICodeCompiler icc = new CSharpCodeProvider().CreateCompiler();
                // Asks for a class library kept in memory rather than an executable on disk. The
                // loaded assembly is reached later through CompilerResults.CompiledAssembly, so
                // the returned CompilerResults must be kept for as long as the compiled class is
                // needed.
                CompilerParameters cp = new CompilerParameters();
                cp.GenerateExecutable = false;
                cp.GenerateInMemory = true;
                // Types used by the generated template, by GMCFunctions and by the fragments
                // resolve against these referenced assemblies. A fragment that needs anything
                // beyond them fails to compile and goes through the error mapping below.
                cp.ReferencedAssemblies.Add("System.dll");
                cp.ReferencedAssemblies.Add("System.Linq.dll");
                cp.ReferencedAssemblies.Add("mscorlib.dll");
                cp.ReferencedAssemblies.Add("System.Core.dll");
                cp.ReferencedAssemblies.Add("System.Collections.dll");
                cp.CompilerOptions = "/optimize";

                // Holds the complete generated source. Pieces are appended in a fixed order:
                // namespaceDeclaration, init, declarationsString, path, the tenor-closing line,
                // payoff, output, endCode, GMCFunctions and the closing braces. The line-number
                // mapping for compiler errors depends on this order.
                StringBuilder codestr = new StringBuilder();

                // Starts false and is set from the keyword screen and, here, from the spotList
                // pattern. A true value makes the method return null even when compilation
                // succeeds.
                bool isCodeUnsafe = false;

                // Check For Unsafe Code;
                isCodeUnsafe = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression, output_Expression);
                // spotList is pasted into the source as an array initializer, so it may only
                // contain whitespace, digits, '.', ',', braces, '+', '-', 'e' and 'E'. For
                // example, {{100,101},{50,51}} passes, while any identifier, parenthesis or
                // semicolon marks the code unsafe. A null spotList is tested as an empty string,
                // so it passes the pattern; it then leaves nothing after the '=' and fails to
                // compile.
                isCodeUnsafe = isCodeUnsafe || !System.Text.RegularExpressions.Regex.IsMatch(spotList ?? "", @"^[\s\d\.,\{\}\+\-eE]*$");


                writeDebugLog("Spot List : " + spotList);
                writeDebugLog("No Of Underlyings : " + noOfUnderlyings);
                // Prepends the names that the init fragment and the template rely on:
                // noOfUnderlying, Nsims fixed at one simulation, and spotArray built from the
                // spotList literal. Convert.ToInt32 turns " 3" into 3, turns a null string into 0,
                // and throws for non-integer text. Because init_Expression is reassigned here, the
                // line counts used for error mapping include these injected lines.
                init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";\n" +
                                  "int Nsims =1; double[,]spotArray=" + spotList + ";\n" + init_Expression;

                // Opens the namespace, MonteCarloClass with its shared fields, and the MonteCarlo
                // method with an open try block. Doubled quotes inside this verbatim string become
                // single quotes in the output, so PayoffMode starts as WHATIF. The callers create
                // a fresh instance for each run, so every run starts from these field defaults.
                string namespaceDeclaration = @" 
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
                           //  public dynamic track = new ExpandoObject();                                          // tracker Object
                           public string outputList = string.Empty;
                           public string outputString = string.Empty;
                           public int AutocallDay = 0;
                           public double ROIPercentage = 0;
                           public bool KnockInYN = false;
                           public string PayoffMode = ""WHATIF"";
                           string[] WhatIfOutputValues = new string[5];
                                                     
                                   public string[] MonteCarlo(string args0,string args1,string args2,string args3,string args4)
                                              {
                                                try
                                                    {";

                // The init fragment lands directly after the opening try. It runs before the
                // declarations, so it cannot use initSpot_list, rateList, vol_list, premium or
                // spot_sim, which are declared later in the method.
                codestr.AppendLine(namespaceDeclaration);

                codestr.AppendLine(init_Expression);

                // Parses the five arguments and opens the simulation and tenor loops that the
                // remaining fragments sit in. args2, args3 and args4 must each split into at least
                // noOfUnderlying items. With 3 underlyings, an args3 of 0.01,0.02 throws at
                // rates[2]; the generated catch then reports that failure in slot 2. The tenor
                // loop runs inclusively from startDay to totalTenor, so spotArray needs at least
                // totalTenor+1 columns.
                string declarationsString = @"
                                                       //  DECLARATIONS
                                                          
                                                 //   ((INotifyPropertyChanged)track).PropertyChanged += new PropertyChangedEventHandler(HandlePropertyChanges);

                                                           
                                                          startDay = Convert.ToInt32(args0);  
                                                          int totalTenor=Convert.ToInt32(args1);                                                            
                                                          string[] spots = args2.Split(new Char[] { ',' });            
                                                          double[] initSpot_list = new double[noOfUnderlying];
                                                          
                for (int i = 0; i < noOfUnderlying; i++)
                                          {
                                              initSpot_list[i] = Convert.ToDouble(spots[i]);
                                            
                                          }                                                                            

                                                          string[] rates = args3.Split(new Char[] { ',' });
                                                          double[] rateList = new double[noOfUnderlying];
                                                          for (int i = 0; i < noOfUnderlying; i++)
                                                          {
                                                              rateList[i] = Convert.ToDouble(rates[i]);
                                                          }                                                         
                                                                                                               
                                                          string[] vols = args4.Split(new Char[] { ',' });
                                                          double[] vol_list = new double[noOfUnderlying];
                                                          for (int i = 0; i <noOfUnderlying; i++)
                                                          {
                                                              vol_list[i] = Convert.ToDouble(vols[i]);
                                                          }                                                       
                                                          
                 
		                                      double premium = 0;           
                                          double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 
                                          for (int ithSim = 0; ithSim < Nsims; ++ithSim )                                                                      // start of simulation loop
                                          {                                                                                                       
              
	                                        for (tenor = startDay; tenor<= totalTenor; ++tenor )                                       // start of tenor loop             
                                                     {                                                                                      
                                                       for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot )	                                    // A path function i.e. sample stock price for each share in the basket
                                                        {
                                                        spot_sim[iSpot] =   spotArray[iSpot,tenor];
                                                        }                                                                 ";

                // Appended as is. The string ends with the simulation and tenor loops still open
                // and with spot_sim already filled from column tenor of spotArray.
                codestr.AppendLine(declarationsString);

                // The path fragment sits inside the tenor loop, so it runs once per tenor step. At
                // that point tenor, spot_sim, the parsed lists and totalTenor are all in scope.
                codestr.AppendLine(path_Expression);

                // Closes the tenor loop, so the payoff and output fragments that follow run once
                // per simulation, after the last tenor step. Nsims is 1 here, so that means
                // exactly once per MonteCarlo call. The tenor field keeps its final value,
                // totalTenor+1, after the loop ends.
                codestr.AppendLine("                   }    // end of Tenor                                     \r\n");

                // Appended right after the tenor loop closes; it sees the last tenor's spot_sim
                // values and can set AutocallDay, ROIPercentage, KnockInYN or outputString for
                // endCode to pack.
                codestr.AppendLine(payoff_Expression);

                codestr.AppendLine(output_Expression);

                // Closes the simulation loop and packs the results as text. Slot 0 holds
                // outputString, slot 1 AutocallDay, slot 2 is empty on success, slot 3 holds
                // ROIPercentage and slot 4 KnockInYN. If anything in the generated body throws,
                // slot 2 gets ERROR : plus the exception text. The other slots keep whatever they
                // already hold, which is null unless a fragment assigned them.
                string endCode = @"     
                                           }    // end of Sims  
                                                                                                                                                                                   
                                            //return outputString;
                                            WhatIfOutputValues[0] = outputString;
                                            WhatIfOutputValues[1] = AutocallDay.ToString();
                                            WhatIfOutputValues[2] = """";
                                            WhatIfOutputValues[3] = ROIPercentage.ToString();
                                            WhatIfOutputValues[4] = KnockInYN.ToString();
                                            return WhatIfOutputValues;
                                        } // try end 

                                        catch(Exception e)
                                        {  
                                            //return ""ERROR :"" + e.ToString();
                                            WhatIfOutputValues[2] = ""ERROR :"" + e.ToString();
                                            return WhatIfOutputValues;
                                        }
                                   } //end of Function

";

                codestr.AppendLine(endCode);

                // GMCFunctions goes after the MonteCarlo method but before the class closes. Its
                // lines count toward whatever section the error mapping treats as the last one.
                codestr.AppendLine(oThreadingClass.GMCFunctions);

                codestr.AppendLine(@"
                            } // end of class
                     } // end of namespace;
                      ");

                // Compiles the full source. The result is only consulted below when isCodeUnsafe
                // is false; otherwise the method returns null whatever the compiler produced.
                CompilerResults cr = icc.CompileAssemblyFromSource(cp, codestr.ToString());

                if (!isCodeUnsafe)
                {
                    // HasErrors covers real errors only. The loop that follows, however, visits
                    // every entry in cr.Errors, so warnings are logged as well once at least one
                    // error exists.
                    if (cr.Errors.HasErrors) // Show Errors
                    {
                        foreach (CompilerError err in cr.Errors)
                        {
                            string errMsg = "";
                            if (err.Line > CountLinesInString(namespaceDeclaration) && err.Line <= CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression))
                            {
                                // The init line number reported here is err.Line minus the
                                // namespace count minus a further fixed 4. err.ErrorNumber and
                                // err.ErrorText are passed through from the compiler.
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------ERROR in Init Expression at line number " + (err.Line - CountLinesInString(namespaceDeclaration) - 4).ToString() + " ------------------------------------ \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tInit Expression\tLine number " + (err.Line - CountLinesInString(namespaceDeclaration) - 4).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else if (err.Line > CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) && err.Line <= CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression))
                            {
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------ERROR in Path Expression at line number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString))).ToString() + " ------------------------------------- \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tPath Expression\tLine number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString))).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else if (err.Line > CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) && err.Line <= CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) + CountLinesInString(payoff_Expression))
                            {
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------ERROR in Payoff Expression at line number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression))).ToString() + " ------------------------------------- \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tPayoff Expression\tLine number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression))).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else
                            {
                                // Any error past the payoff range lands here, including errors in
                                // the output fragment, endCode, GMCFunctions or the closing
                                // braces. The reported output line subtracts one more line than
                                // the payoff offset does.
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------ERROR in Output Expression at line number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) + 1 + CountLinesInString(payoff_Expression))).ToString() + " ------------------------------------- \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tOutput Expression\tLine number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) + 1 + CountLinesInString(payoff_Expression))).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }


                            // Each mapped message is added to _finalResult and appended to the
                            // per-user compile log. The log path joins _logfilePath and the file
                            // name with two backslash characters.
                            _finalResult = _finalResult + "\n\n ERROR " + errMsg;
                            File.AppendAllText(_logfilePath + "\\\\CsharpMonteCarlo_ErrorLog" + _userID + ".txt", errMsg);
                        }
                        // Returns null once every error has been logged. The callers take null to
                        // mean that no assembly was produced.
                        return null;

                    }
                    else
                    {
                        // Only reached with no compile errors and no unsafe match; the caller gets
                        // the CompilerResults and creates the class from its CompiledAssembly.
                        writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                        return cr;
                    }
                }
                else
                {
                    // The rejection message does not say which keyword rule or spotList character
                    // caused it. The same null is returned as for a compile failure, so callers
                    // can tell the two apart only through _finalResult.
                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n";
                    writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");

                    return null;
                }




            }
            catch (Exception ex3)
            {
                // Passes the exception up to the caller, which logs it in its own catch.
                throw ex3;
            }
        }

        /// <summary>
        /// DLL Generation with structural changes related to the common monte carlo use
        /// for Reconciliation as well.
        /// </summary>
        /// <param name="noOfUnderlyings"></param>
        /// <param name="init_Expression"></param>
        /// <param name="path_Expression"></param>
        /// <param name="payoff_Expression"></param>
        /// <param name="output_Expression"></param>
        /// <returns></returns>
        public CompilerResults generateDLLVersion5New(string noOfUnderlyings, string init_Expression, string path_Expression, string payoff_Expression, string output_Expression)
        {
            // Same rethrow behaviour as generateDLLVersion5. Here a null noOfUnderlyings becomes 0
            // underlyings instead of throwing, because Convert.ToInt32 maps a null string to 0.
            try
            {

                // start DLL Compile
                ICodeCompiler icc = new CSharpCodeProvider().CreateCompiler();
                // Compiler settings and references match the other generators, so a fragment that
                // compiles under one of them compiles under the others, apart from the spotArray
                // difference.
                CompilerParameters cp = new CompilerParameters();
                cp.GenerateExecutable = false;
                cp.GenerateInMemory = true;
                cp.ReferencedAssemblies.Add("System.dll");
                cp.ReferencedAssemblies.Add("System.Linq.dll");
                cp.ReferencedAssemblies.Add("mscorlib.dll");
                cp.ReferencedAssemblies.Add("System.Core.dll");
                cp.ReferencedAssemblies.Add("System.Collections.dll");
                cp.CompilerOptions = "/optimize";

                StringBuilder codestr = new StringBuilder();

                // Only the keyword screen sets this flag here. There is no spotList pattern check,
                // because spot values arrive at run time as an argument rather than as pasted
                // source.
                bool isCodeUnsafe = false;

                // Check For Unsafe Code;
                isCodeUnsafe = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression, output_Expression);


                writeDebugLog("No Of Underlyings : " + noOfUnderlyings);
                // Injects only noOfUnderlying and Nsims. spotArray is declared later in
                // declarationsString, so the init fragment cannot use spotArray, and its name must
                // not clash with it.
                init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";\n" +
                                  "int Nsims =1; " + init_Expression;

                // Same template as generateDLLVersion5, except that MonteCarlo takes a sixth
                // string, args5, which carries the spot matrix flattened as a comma list.
                string namespaceDeclaration = @" 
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
                           //  public dynamic track = new ExpandoObject();                                          // tracker Object
                           public string outputList = string.Empty;
                           public string outputString = string.Empty;
                           public int AutocallDay = 0;
                           public double ROIPercentage = 0;
                           public bool KnockInYN = false;
                           public string PayoffMode = ""WHATIF"";
                           string[] WhatIfOutputValues = new string[5];
                                                  
                                   public string[] MonteCarlo(string args0,string args1,string args2,string args3,string args4,string args5)
                                              {
                                                try
                                                    {";

                codestr.AppendLine(namespaceDeclaration);

                codestr.AppendLine(init_Expression);

                // Builds spotArray with noOfUnderlying rows and totalTenor+1 columns from args5,
                // in row-major order at index (totalTenor+1)*i+j. With 2 underlyings and a
                // totalTenor of 2, args5 of 100,101,102,50,51,52 gives spotArray[1,0] = 50. args5
                // needs at least noOfUnderlying*(totalTenor+1) items. It is split again for every
                // element.
                string declarationsString = @"
                                                       //  DECLARATIONS
                                                          
                                                 //   ((INotifyPropertyChanged)track).PropertyChanged += new PropertyChangedEventHandler(HandlePropertyChanges);

                                                           
                                                          startDay = Convert.ToInt32(args0);  
                                                          int totalTenor=Convert.ToInt32(args1);                                                            
                                                          string[] spots = args2.Split(new Char[] { ',' });            
                                                          double[] initSpot_list = new double[noOfUnderlying];
                                                          double[,] spotArray = new double[noOfUnderlying,totalTenor+1];  
                                                          
                                                          
                for (int i = 0; i < noOfUnderlying; i++)
                                          {
                                              initSpot_list[i] = Convert.ToDouble(spots[i]);
                                            
                                          }  
                for (int i = 0; i < noOfUnderlying; i++)
                {
                   
                    for (int j = 0; j < totalTenor+1; j++)
                    {
                        spotArray[i, j] = Convert.ToDouble(args5.Split(',')[(totalTenor + 1) * i + j]);
                    }
                    
                }                                                                          

                                                          string[] rates = args3.Split(new Char[] { ',' });
                                                          double[] rateList = new double[noOfUnderlying];
                                                          for (int i = 0; i < noOfUnderlying; i++)
                                                          {
                                                              rateList[i] = Convert.ToDouble(rates[i]);
                                                          }                                                         
                                                                                                               
                                                          string[] vols = args4.Split(new Char[] { ',' });
                                                          double[] vol_list = new double[noOfUnderlying];
                                                          for (int i = 0; i <noOfUnderlying; i++)
                                                          {
                                                              vol_list[i] = Convert.ToDouble(vols[i]);
                                                          }                                                       
                                                          
                 
		                                      double premium = 0;           
                                          double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 
                                          for (int ithSim = 0; ithSim < Nsims; ++ithSim )                                                                      // start of simulation loop
                                          {                                                                                                       
              
	                                        for (tenor = startDay; tenor<= totalTenor; ++tenor )                                       // start of tenor loop             
                                                     {                                                                                      
                                                       for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot )	                                    // A path function i.e. sample stock price for each share in the basket
                                                        {
                                                        spot_sim[iSpot] =   spotArray[iSpot,tenor];
                                                        }                                                                 ";

                // The declaration block keeps its own line count. The error mapping below measures
                // it in the same way as in generateDLLVersion5.
                codestr.AppendLine(declarationsString);

                // As in the other generators, the path fragment runs inside the tenor loop, and
                // the appended line after it closes that loop.
                codestr.AppendLine(path_Expression);

                codestr.AppendLine("                   }    // end of Tenor                                     \r\n");

                codestr.AppendLine(payoff_Expression);

                codestr.AppendLine(output_Expression);

                string endCode = @"     
                                           }    // end of Sims  
                                                                                                                                                                                   
                                            //return outputString;
                                            WhatIfOutputValues[0] = outputString;
                                            WhatIfOutputValues[1] = AutocallDay.ToString();
                                            WhatIfOutputValues[2] = """";
                                            WhatIfOutputValues[3] = ROIPercentage.ToString();
                                            WhatIfOutputValues[4] = KnockInYN.ToString();
                                            return WhatIfOutputValues;
                                        } // try end 

                                        catch(Exception e)
                                        {  
                                            //return ""ERROR :"" + e.ToString();
                                            WhatIfOutputValues[2] = ""ERROR :"" + e.ToString();
                                            return WhatIfOutputValues;
                                        }
                                   } //end of Function

";
               
                codestr.AppendLine(endCode);

                // GMCFunctions is appended after the MonteCarlo method, exactly as in the other
                // generators.
                codestr.AppendLine(oThreadingClass.GMCFunctions);

                codestr.AppendLine(@"
                            } // end of class
                     } // end of namespace;
                      ");

                // Sends the whole generated source to the debug log before compiling. With
                // writeDebugLog empty, this has no visible effect.
                writeDebugLog(codestr.ToString());

                // Compiled whatever the keyword screen found; isCodeUnsafe decides below whether
                // the result is returned.
                CompilerResults cr = icc.CompileAssemblyFromSource(cp, codestr.ToString());

                // Error mapping and logging from here on follow the same section arithmetic as
                // generateDLLVersion5. Only declarationsString is longer here, so the path and
                // later ranges move down by its extra lines.
                if (!isCodeUnsafe)
                {
                    if (cr.Errors.HasErrors) // Show Errors
                    {
                        foreach (CompilerError err in cr.Errors)
                        {
                            string errMsg = "";
                            // With the injected prefix shorter than in generateDLLVersion5, the
                            // same fixed offset of 4 is still subtracted from init error lines.
                            if (err.Line > CountLinesInString(namespaceDeclaration) && err.Line <= CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression))
                            {
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------ERROR in Init Expression at line number " + (err.Line - CountLinesInString(namespaceDeclaration) - 4).ToString() + " ------------------------------------ \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tInit Expression\tLine number " + (err.Line - CountLinesInString(namespaceDeclaration) - 4).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else if (err.Line > CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) && err.Line <= CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression))
                            {
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------ERROR in Path Expression at line number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString))).ToString() + " ------------------------------------- \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tPath Expression\tLine number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString))).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else if (err.Line > CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) && err.Line <= CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) + CountLinesInString(payoff_Expression))
                            {
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------ERROR in Payoff Expression at line number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression))).ToString() + " ------------------------------------- \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tPayoff Expression\tLine number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression))).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else
                            {
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------ERROR in Output Expression at line number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) + 1 + CountLinesInString(payoff_Expression))).ToString() + " ------------------------------------- \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tOutput Expression\tLine number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) + 1 + CountLinesInString(payoff_Expression))).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }


                            _finalResult = _finalResult + "\n\n ERROR " + errMsg;
                            // Writes to the same per-user compile log as the other generators, so
                            // errors from all three share one file.
                            File.AppendAllText(_logfilePath + "\\\\CsharpMonteCarlo_ErrorLog" + _userID + ".txt", errMsg);
                        }
                        return null;

                    }
                    else
                    {
                        writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                        // The returned CompilerResults expects six string arguments, which is the
                        // shape getScenarioNew1 passes.
                        return cr;
                    }
                }
                else
                {
                    // A keyword match is rejected the same way as in generateDLLVersion5: a
                    // generic message and a null result.
                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n";
                    writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");

                    return null;
                }




            }
            catch (Exception ex3)
            {
                // Rethrown unchanged for the caller to handle.
                throw ex3;
            }
        }

        #endregion DLL Generation

        #region What-If Function

        /// <summary>
        /// Compiles with generateDLLVersion5 and runs once, all in one call, so each call pays for
        /// a fresh compilation and loads a new in-memory assembly. spotList becomes source text,
        /// while initialSpot, rate and volatility are comma lists read by the generated code. It
        /// returns the five-slot result array, or null when compilation fails or anything here
        /// throws.
        /// </summary>
        public string[] getScenarioNew(string spotList, string initialSpot, string startDay, string rate, string volatility, string totalTenor, string noOfUnderlyings, string init_Expression,
                                      string path_Expression, string payoff_Expression, string output_Expression)
        {
            // Stays null unless the reflective call completes, so every failure path returns null.
            string[] subCode = null;
            try
            {
                int noOfPL = 0;
                // Parsing the count here means a non-integer noOfUnderlyings throws before
                // compilation and ends in the catch below, which returns null.
                noOfPL = Convert.ToInt32(noOfUnderlyings);
                // Remains empty throughout this method, so the debug line and the _finalResult
                // assignment after a successful run both use an empty string.
                string codestr = "";
                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO WHAT IF INITIATED ------------------------------------ \n\n");


                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- INIT EXPRESSION ------------------------------------ \n\n" + init_Expression + "\n\n");

                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------ PATH EXPRESSION ------------------------------------ \n\n" + path_Expression + "\n\n");

                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------ PAYOFF EXPRESSION ------------------------------------ \n\n" + payoff_Expression + "\n\n");

                // Null means a compile error or an unsafe-code match. The details were already
                // added to _finalResult and to the compile log by the generator.
                CompilerResults cr = generateDLLVersion5(spotList, noOfUnderlyings, init_Expression, path_Expression, payoff_Expression, output_Expression);


                if (cr != null)
                {
                    // Creates a new instance by its full type name, so every run starts with
                    // default field values. The name must match the namespace and class in the
                    // template.
                    Object objCC = cr.CompiledAssembly.CreateInstance("MonteCarloNamespace.MonteCarloClass");
                    MethodInfo method = objCC.GetType().GetMethod("MonteCarlo");


                    writeDebugLog("startDay" + startDay);
                    writeDebugLog("totalTenor" + totalTenor);
                    writeDebugLog("initialSpot" + initialSpot);
                    writeDebugLog("rate" + rate);
                    writeDebugLog("volatility" + volatility);
                    writeDebugLog("spotList" + spotList);

                    // Argument order must match the MonteCarlo parameters: start day, total tenor,
                    // initial spots, rates, volatilities. The generated code parses all five from
                    // strings.
                    object[] props = { startDay, totalTenor, initialSpot, rate, volatility };

                    // The generated method catches its own exceptions and reports them in slot 2,
                    // so a run-time failure in the fragments still returns an array rather than
                    // throwing here.
                    subCode = (string[])method.Invoke(objCC, props);

                    writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + codestr + "\n");

                    // Success clears any error text that earlier calls on this instance had added
                    // to _finalResult.
                    _finalResult = codestr.ToString();
                }
                else
                {
                    // Reached when the generator returned null; subCode stays null and is returned
                    // as is.
                    writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n");
                    writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n");


                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n";
                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n";
                }

                return subCode;
            }
            catch (Exception ex1)
            {
                string result1 = "\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t" + ex1.ToString() + "\n\n";
                // Uses a bare file name, so the WhatIf log goes to the process working directory
                // rather than to _logfilePath.
                File.AppendAllText("WhatIf_ErrorLog" + _userID + ".txt", result1);

                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + ex1.ToString() + "\n";
                
                // Returns the null subCode, because any exception occurs before subCode is
                // assigned.
                return subCode;
            }
        }

        /// <summary>
        /// Runs a CompilerResults made earlier by generateDLLVersion5New, which takes six string
        /// arguments, so no compilation happens here. spotList carries the spot matrix in the same
        /// brace literal form that generateDLLVersion5 accepts, for example {{100,101},{50,51}}. It
        /// is flattened to a comma list before the call.
        /// </summary>
        public string[] getScenarioNew1(string spotList, string initialSpot, string startDay, string rate, string volatility, string totalTenor, string noOfUnderlyings, string init_Expression,
                                     string path_Expression, string payoff_Expression, string output_Expression, CompilerResults dllGenerated)
        {
            string[] subCode = null;
            try
            {
                int noOfPL = 0;
                // A non-integer count still throws here and sends control to the catch, even
                // though no compilation takes place.
                noOfPL = Convert.ToInt32(noOfUnderlyings);
                string codestr = "";
                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO WHAT IF INITIATED ------------------------------------ \n\n");


                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- INIT EXPRESSION ------------------------------------ \n\n" + init_Expression + "\n\n");

                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------ PATH EXPRESSION ------------------------------------ \n\n" + path_Expression + "\n\n");

                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------ PAYOFF EXPRESSION ------------------------------------ \n\n" + payoff_Expression + "\n\n");

                // A null dllGenerated is treated like a failed compilation: it is logged to
                // _finalResult and null is returned.
                if (dllGenerated != null)
                {
                    // Creates a fresh instance from the previously loaded assembly, so repeated
                    // calls share the compiled code but not any field state.
                    Object objCC = dllGenerated.CompiledAssembly.CreateInstance("MonteCarloNamespace.MonteCarloClass");
                    MethodInfo method = objCC.GetType().GetMethod("MonteCarlo");

                    writeDebugLog("startDay" + startDay);
                    writeDebugLog("totalTenor" + totalTenor);
                    writeDebugLog("initialSpot" + initialSpot);
                    writeDebugLog("rate" + rate);
                    writeDebugLog("volatility" + volatility);
                    writeDebugLog("spotList" + spotList);

                    spotList =  spotList.Replace('{', ' ');
                    spotList = spotList.Replace('}', ' ');

                    // Six arguments. Passing this array to an assembly from generateDLLVersion5 or
                    // generateDLLVersion6 makes Invoke throw a parameter-count or type mismatch,
                    // which the catch turns into a null result.
                    object[] props = { startDay, totalTenor, initialSpot, rate, volatility, spotList};
                    subCode = (string[])method.Invoke(objCC, props);

                    writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + codestr + "\n");

                    // As in getScenarioNew, success resets _finalResult to the empty codestr.
                    _finalResult = codestr.ToString();
                }
                else
                {
                    writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n");
                    writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n");


                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n";
                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n";
                }

                return subCode;
            }
            catch (Exception ex1)
            {
                string result1 = "\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t" + ex1.ToString() + "\n\n";
                // Same working-directory WhatIf log as getScenarioNew.
                File.AppendAllText("WhatIf_ErrorLog" + _userID + ".txt", result1);

                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + ex1.ToString() + "\n";

                return subCode;
            }
        }

        /// <summary>
        /// Compiles with generateDLLVersion5 and runs like getScenarioNew, but returns one string
        /// instead of the array. The string is slot 0, then a tilde, then slot 1, then a trailing
        /// tilde. For example, outputString 12.5 and AutocallDay 3 give 12.5~3~. Slots 2 to 4,
        /// including any generated error text, are dropped. Any failure returns ~~.
        /// </summary>
        public string getScenarioNewMultiThread(string spotList, string initialSpot, string startDay, string rate, string volatility, string totalTenor, string noOfUnderlyings, string init_Expression,
                                        string path_Expression, string payoff_Expression, string output_Expression)
        {
            string[] subCode = null;
            string codestr = "";
            try
            {
                int noOfPL = 0;
                noOfPL = Convert.ToInt32(noOfUnderlyings);
                string strOutput = "";
                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO WHAT IF INITIATED ------------------------------------ \n\n");


                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- INIT EXPRESSION ------------------------------------ \n\n" + init_Expression + "\n\n");

                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------ PATH EXPRESSION ------------------------------------ \n\n" + path_Expression + "\n\n");

                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------ PAYOFF EXPRESSION ------------------------------------ \n\n" + payoff_Expression + "\n\n");

                CompilerResults cr = generateDLLVersion5(spotList, noOfUnderlyings, init_Expression, path_Expression, payoff_Expression, output_Expression);

                if (cr != null)
                {
                    Object objCC = cr.CompiledAssembly.CreateInstance("MonteCarloNamespace.MonteCarloClass");
                    MethodInfo method = objCC.GetType().GetMethod("MonteCarlo");

                    writeDebugLog("startDay" + startDay);
                    writeDebugLog("totalTenor" + totalTenor);
                    writeDebugLog("initialSpot" + initialSpot);
                    writeDebugLog("rate" + rate);
                    writeDebugLog("volatility" + volatility);

                    object[] props = { startDay, totalTenor, initialSpot, rate, volatility };

                    subCode = (string[])method.Invoke(objCC, props);

                    // Builds the joined string from slots 0 and 1 only. Concatenating null yields
                    // nothing, so when the generated catch has left both slots null the result is
                    // also ~~. In that case i=0 gives null, i=1 gives ~, and i=2 gives ~~.
                    for (int i = 0; i <= 2; i++)
                    {
                        if(i==0)
                        {
                            strOutput = subCode[i];
                        }
                        else if(i==2)
                        {
                            strOutput = strOutput + "~";
                        }
                        else
                        {
                            strOutput = strOutput + "~" + subCode[i];
                        }
                    }

                    writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + codestr + "\n");

                    _finalResult = codestr.ToString();
                }
                else
                {
                    writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n");
                    writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n");


                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n";
                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n";

                    // Compile failure or an unsafe match returns the same ~~ as a run whose first
                    // two slots are empty, so callers cannot tell the two apart from the return
                    // value alone.
                    return "~~";
                }

                return strOutput;
            }
            catch (Exception ex1)
            {
                string result1 = "\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t" + ex1.ToString() + "\n\n";
                // Exceptions are logged to the working-directory WhatIf file, and the same ~~ is
                // returned.
                File.AppendAllText("WhatIf_ErrorLog" + _userID + ".txt", result1);

                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + ex1.ToString() + "\n";
                return "~~";
            }
        }

        /// <summary>
        /// Generator used by getScenarioNewCommon. MonteCarlo takes the spot matrix as a double[,]
        /// argument, so the compiled assembly does not depend on any particular spot values and can
        /// be reused for many runs. Screening, compilation and error mapping match
        /// generateDLLVersion5, apart from its spotList pattern.
        /// </summary>
        private CompilerResults generateDLLVersion6(string noOfUnderlyings, string init_Expression, string path_Expression, string payoff_Expression, string output_Expression)
        {
            try
            {

                // start DLL Compile
                ICodeCompiler icc = new CSharpCodeProvider().CreateCompiler();
                CompilerParameters cp = new CompilerParameters();
                cp.GenerateExecutable = false;
                cp.GenerateInMemory = true;
                cp.ReferencedAssemblies.Add("System.dll");
                cp.ReferencedAssemblies.Add("System.Linq.dll");
                cp.ReferencedAssemblies.Add("mscorlib.dll");
                cp.ReferencedAssemblies.Add("System.Core.dll");
                cp.ReferencedAssemblies.Add("System.Collections.dll");
                // Same compiler settings and references as the other two generators.
                cp.CompilerOptions = "/optimize";

                StringBuilder codestr = new StringBuilder();

                bool isCodeUnsafe = false;

                // Check For Unsafe Code;
                isCodeUnsafe = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression, output_Expression);


                writeDebugLog("No Of Underlyings : " + noOfUnderlyings);
                // spotArray is declared as null in the injected prefix and only assigned from
                // ispotArray in declarationsString. The init fragment therefore sees null, while
                // path, payoff and output see the caller's array.
                init_Expression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings).ToString() + ";\n" +
                                  "int Nsims =1; double[,]spotArray= null ; " + init_Expression;

                // Same template fields as the other generators. The sixth parameter, ispotArray,
                // is a double[,] rather than a string, so callers must pass a real two-dimensional
                // array.
                string namespaceDeclaration = @" 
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
                           //  public dynamic track = new ExpandoObject();                                          // tracker Object
                           public string outputList = string.Empty;
                           public string outputString = string.Empty;
                           public int AutocallDay = 0;
                           public double ROIPercentage = 0;
                           public bool KnockInYN = false;
                           public string PayoffMode = ""WHATIF"";
                           string[] WhatIfOutputValues = new string[5];
                                                          
                                   public string[] MonteCarlo(string args0,string args1,string args2,string args3,string args4, double[,]ispotArray)
                                              {
                                                try
                                                    {";

                codestr.AppendLine(namespaceDeclaration);

                codestr.AppendLine(init_Expression);

                // Assigning ispotArray copies the reference, not the array. The fragments read the
                // caller's own array object, and any write through spotArray changes it for the
                // caller too. The tenor loop indexes column tenor up to totalTenor, so the array
                // needs noOfUnderlying rows and at least totalTenor+1 columns.
                string declarationsString = @"
                                                       //  DECLARATIONS
                                                          
                                                 //   ((INotifyPropertyChanged)track).PropertyChanged += new PropertyChangedEventHandler(HandlePropertyChanges);

                                                           
                                                          startDay = Convert.ToInt32(args0);  
                                                          int totalTenor=Convert.ToInt32(args1);                                                            
                                                          string[] spots = args2.Split(new Char[] { ',' });            
                                                          double[] initSpot_list = new double[noOfUnderlying];
                                                          



                                                          // Added by JDoe 31-Jul-2020
                                                          spotArray = ispotArray;
                                                          // Added by JDoe 31-Jul-2020
                                                          



                                                         for (int i = 0; i < noOfUnderlying; i++)
                                                           {
                                                               initSpot_list[i] = Convert.ToDouble(spots[i]);
                                                             
                                                           }                                                                            

                                                          string[] rates = args3.Split(new Char[] { ',' });
                                                          double[] rateList = new double[noOfUnderlying];
                                                          for (int i = 0; i < noOfUnderlying; i++)
                                                          {
                                                              rateList[i] = Convert.ToDouble(rates[i]);
                                                          }                                                         
                                                                                                               
                                                          string[] vols = args4.Split(new Char[] { ',' });
                                                          double[] vol_list = new double[noOfUnderlying];
                                                          for (int i = 0; i <noOfUnderlying; i++)
                                                          {
                                                              vol_list[i] = Convert.ToDouble(vols[i]);
                                                          }                                                       
                                                          
                 
		                                      double premium = 0;           
                                          double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 
                                          for (int ithSim = 0; ithSim < Nsims; ++ithSim )                                                                      // start of simulation loop
                                          {                                                                                                       
              
	                                        for (tenor = startDay; tenor<= totalTenor; ++tenor )                                       // start of tenor loop             
                                                     {                                                                                      
                                                       for (int iSpot = 0; iSpot < noOfUnderlying; ++iSpot )	                                    // A path function i.e. sample stock price for each share in the basket
                                                        {
                                                        spot_sim[iSpot] =   spotArray[iSpot,tenor];
                                                        }                                                                 ";

                // Appended as is; its line count sets the start of the path range in the error
                // mapping below.
                codestr.AppendLine(declarationsString);

                // The path fragment sits inside the tenor loop here as well, reading spot_sim for
                // the current tenor from the caller's array.
                codestr.AppendLine(path_Expression);

                codestr.AppendLine("                   }    // end of Tenor                                     \r\n");

                codestr.AppendLine(payoff_Expression);

                codestr.AppendLine(output_Expression);

                string endCode = @"     
                                           }    // end of Sims  
                                                                                                                                                                                   
                                            //return outputString;
                                            WhatIfOutputValues[0] = outputString;
                                            WhatIfOutputValues[1] = AutocallDay.ToString();
                                            WhatIfOutputValues[2] = """";
                                            WhatIfOutputValues[3] = ROIPercentage.ToString();
                                            WhatIfOutputValues[4] = KnockInYN.ToString();
                                            return WhatIfOutputValues;
                                        } // try end 

                                        catch(Exception e)
                                        {  
                                            //return ""ERROR :"" + e.ToString();
                                            WhatIfOutputValues[2] = ""ERROR :"" + e.ToString();
                                            return WhatIfOutputValues;
                                        }
                                   } //end of Function

";

                codestr.AppendLine(endCode);

                // GMCFunctions is appended in the same place as in the other generators, so the
                // line arithmetic below treats it as part of the last section.
                codestr.AppendLine(oThreadingClass.GMCFunctions);

                codestr.AppendLine(@"
                            } // end of class
                     } // end of namespace;
                      ");

                // Compiled before the isCodeUnsafe test, as in the other generators.
                CompilerResults cr = icc.CompileAssemblyFromSource(cp, codestr.ToString());

                if (!isCodeUnsafe)
                {
                    if (cr.Errors.HasErrors) // Show Errors
                    {
                        foreach (CompilerError err in cr.Errors)
                        {
                            string errMsg = "";
                            // Error lines are split into init, path, payoff and output exactly as
                            // in generateDLLVersion5, using the counts of this method's own
                            // pieces.
                            if (err.Line > CountLinesInString(namespaceDeclaration) && err.Line <= CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression))
                            {
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------ERROR in Init Expression at line number " + (err.Line - CountLinesInString(namespaceDeclaration) - 4).ToString() + " ------------------------------------ \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tInit Expression\tLine number " + (err.Line - CountLinesInString(namespaceDeclaration) - 4).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else if (err.Line > CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) && err.Line <= CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression))
                            {
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------ERROR in Path Expression at line number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString))).ToString() + " ------------------------------------- \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tPath Expression\tLine number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString))).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else if (err.Line > CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) && err.Line <= CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) + CountLinesInString(payoff_Expression))
                            {
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------ERROR in Payoff Expression at line number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression))).ToString() + " ------------------------------------- \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tPayoff Expression\tLine number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression))).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            else
                            {
                                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------ERROR in Output Expression at line number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) + 1 + CountLinesInString(payoff_Expression))).ToString() + " ------------------------------------- \n\n");
                                errMsg = DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\tOutput Expression\tLine number " + (err.Line - (CountLinesInString(namespaceDeclaration) + CountLinesInString(init_Expression) + CountLinesInString(declarationsString) + CountLinesInString(path_Expression) + 1 + CountLinesInString(payoff_Expression))).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }


                            _finalResult = _finalResult + "\n\n ERROR " + errMsg;
                            // All compile errors share the same per-user log file as the other
                            // generators.
                            File.AppendAllText(_logfilePath + "\\\\CsharpMonteCarlo_ErrorLog" + _userID + ".txt", errMsg);
                        }
                        return null;

                    }
                    else
                    {
                        writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                        // Returned to getScenarioNewCommon, which hands it to the caller for
                        // repeated use.
                        return cr;
                    }
                }
                else
                {
                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n";
                    writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------UNSAFE CODE FOUND------------------------------------\n\n");

                    // An unsafe match gives the same null as a compile failure.
                    return null;
                }




            }
            catch (Exception ex3)
            {
                // Rethrown; getScenarioNewCommon catches it and returns null.
                throw ex3;
            }
        }

        /// <summary>
        /// First step of the compile-once path. It compiles the fragments with generateDLLVersion6
        /// and returns the CompilerResults for later getWhatIfOutputCommon calls. On compile
        /// failure, an unsafe match or an exception it returns null and records the reason in
        /// _finalResult. Exceptions are also written to the working-directory WhatIf log.
        /// </summary>
        public CompilerResults getScenarioNewCommon(string noOfUnderlyings, string init_Expression, string path_Expression, string payoff_Expression, string output_Expression)
        {
            try
            {
                int noOfPL = 0;
                // A non-integer count throws here and goes to the catch. generateDLLVersion6 would
                // parse it again in any case.
                noOfPL = Convert.ToInt32(noOfUnderlyings);
                writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO WHAT IF INITIATED ------------------------------------ \n\n");


                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- INIT EXPRESSION ------------------------------------ \n\n" + init_Expression + "\n\n");

                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------ PATH EXPRESSION ------------------------------------ \n\n" + path_Expression + "\n\n");

                writeDebugLog(DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------ PAYOFF EXPRESSION ------------------------------------ \n\n" + payoff_Expression + "\n\n");

                CompilerResults cr = generateDLLVersion6(noOfUnderlyings, init_Expression, path_Expression, payoff_Expression, output_Expression);

                // Only the failure case adds to _finalResult. A successful compilation leaves
                // earlier error text in place.
                if (cr == null)
                {
                    writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n");
                    writeDebugLog("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n");


                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------ \n\n";
                    _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t------------------------------------------ Error in Code -------------------------------------------- \n\n";
                }

                return cr;
            }
            catch (Exception ex1)
            {
                string result1 = "\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t" + ex1.ToString() + "\n\n";
                File.AppendAllText("WhatIf_ErrorLog" + _userID + ".txt", result1);

                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + ex1.ToString() + "\n";

                // Exceptions from the generator, such as a null fragment, end here with a null
                // result.
                return null;
            }
        }

        /// <summary>
        /// Second step of the compile-once path. It runs one scenario on an assembly from
        /// getScenarioNewCommon, passing spotArray through unchanged as the double[,] argument.
        /// Each call creates a new instance, so results do not carry over between calls. It returns
        /// the five-slot array, or null if dllGenerated is null or invocation fails.
        /// </summary>
        public string[] getWhatIfOutputCommon(CompilerResults dllGenerated, string initialSpot, string startDay, string rate, string volatility, string totalTenor, double[,] spotArray)
        {
            string[] subCode = null;
            try
            {
                // A null dllGenerated throws a NullReferenceException here, which the catch turns
                // into a null return.
                Object objCC = dllGenerated.CompiledAssembly.CreateInstance("MonteCarloNamespace.MonteCarloClass");
                MethodInfo method = objCC.GetType().GetMethod("MonteCarlo");


                writeDebugLog("startDay" + startDay);
                writeDebugLog("totalTenor" + totalTenor);
                writeDebugLog("initialSpot" + initialSpot);
                writeDebugLog("rate" + rate);
                writeDebugLog("volatility" + volatility);

                // The order must match the generateDLLVersion6 signature: five strings, then the
                // matrix. An assembly from generateDLLVersion5 or generateDLLVersion5New rejects
                // this argument list and ends in the catch.
                object[] props = { startDay, totalTenor, initialSpot, rate, volatility,spotArray };

                // Failures inside the fragments come back in slot 2 of the array, not as an
                // exception, because the generated method catches them itself.
                subCode = (string[])method.Invoke(objCC, props);

                return subCode;
            }
            catch (Exception ex1)
            {
                string result1 = "\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t" + ex1.ToString() + "\n\n";
                // Unlike the compiled-and-run methods, this one never resets _finalResult on
                // success; it only adds to it here.
                File.AppendAllText("WhatIf_ErrorLog" + _userID + ".txt", result1);

                _finalResult = _finalResult + "\n\n ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + ex1.ToString() + "\n";

                return subCode;
            }
        }
        #endregion What-If Function

        #region Common Functions
        /// <summary>
        /// Returns true when any fragment matches one of the keyword rules. Matching is
        /// case-sensitive substring search, or regex search with word boundaries for the loop
        /// keywords. A fragment that only mentions a word in a comment or a string is rejected all
        /// the same. A null fragment throws a NullReferenceException, which the calling generator
        /// rethrows.
        /// </summary>
        private bool checkUnsafeCode(string init_Expression, string path_Expression, string payoff_Expression, string output_Expression)
        {
            if (init_Expression.Contains("System.") || path_Expression.Contains("System.") || payoff_Expression.Contains("System.IO") || output_Expression.Contains("System.IO"))
            {
                // Reached when init or path contains System. anywhere, or when payoff or output
                // contains System.IO. A fully qualified call such as System.Math.Sqrt in the path
                // fragment therefore rejects the code.
                return true;
            }
            else if (init_Expression.Contains("System.IO") || path_Expression.Contains("System.IO") || payoff_Expression.Contains("System.IO") || output_Expression.Contains("System.IO"))
            {
                // Reached when any of the four fragments contains System.IO.
                return true;

            }
            else if (init_Expression.Contains("File") || path_Expression.Contains("File") || payoff_Expression.Contains("File") || output_Expression.Contains("System.IO"))
            {
                // Reached when init, path or payoff contains File anywhere, for example a variable
                // named FileCount, or when output contains System.IO. Lower-case text such as
                // profile does not match, because Contains compares case-sensitively.
                return true;
            }
            else if (init_Expression.Contains("Console.") || path_Expression.Contains("Console.") || payoff_Expression.Contains("Console.") || output_Expression.Contains("System.IO"))
            {
                // Reached when init, path or payoff contains Console., or when output contains
                // System.IO.
                return true;
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(init_Expression, @"\bwhile\b") || System.Text.RegularExpressions.Regex.IsMatch(path_Expression, @"\bwhile\b") || System.Text.RegularExpressions.Regex.IsMatch(payoff_Expression, @"\bwhile\b") || System.Text.RegularExpressions.Regex.IsMatch(output_Expression, @"\bwhile\b"))
            {
                // Reached when any fragment contains while as a whole word. \b keeps awhile or
                // whileCount from matching.
                return true;
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(init_Expression, @"\bfor\b") || System.Text.RegularExpressions.Regex.IsMatch(path_Expression, @"\bfor\b") || System.Text.RegularExpressions.Regex.IsMatch(payoff_Expression, @"\bfor\b") || System.Text.RegularExpressions.Regex.IsMatch(output_Expression, @"\bwhile\b"))
            {
                // Reached when init, path or payoff contains for as a whole word, or output
                // contains while. Words such as format or forward do not match, but foreach does
                // not reach this rule either, since \bfor\b requires a boundary right after for.
                return true;
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(init_Expression, @"\bgoto\b") || System.Text.RegularExpressions.Regex.IsMatch(path_Expression, @"\bgoto\b") || System.Text.RegularExpressions.Regex.IsMatch(payoff_Expression, @"\bgoto\b") || System.Text.RegularExpressions.Regex.IsMatch(output_Expression, @"\bwhile\b"))
            {
                // Reached when init, path or payoff contains goto as a whole word, or output
                // contains while.
                return true;
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(init_Expression, @"\bforeach\b") || System.Text.RegularExpressions.Regex.IsMatch(path_Expression, @"\bforeach\b") || System.Text.RegularExpressions.Regex.IsMatch(payoff_Expression, @"\bforeach\b") || System.Text.RegularExpressions.Regex.IsMatch(output_Expression, @"\bwhile\b"))
            {
                // Reached when init, path or payoff contains foreach as a whole word, or output
                // contains while.
                return true;
            }



            // No rule matched; the fragments go on to compilation and are judged only by the
            // compiler.
            return false;

        }

        /// <summary>
        /// Counts lines as the number of newline characters plus one. An empty string gives 1, a\nb
        /// gives 2, and a\n also gives 2 because the trailing empty line counts. A \r\n pair counts
        /// once, since only \n is looked for. Null throws a NullReferenceException. The generators
        /// rely on this to find each section's line range in the compiled source.
        /// </summary>
        private int CountLinesInString(string s)
        {
            // Starts at 1, so text with no newline still counts as one line, matching the one line
            // AppendLine gives it.
            int count = 1;
            int position = 0;
            // Searches from position for the next newline until none is left. Each match adds a
            // line.
            while ((position = s.IndexOf('\n', position)) != -1)
            {
                count++;
                // Moves past the newline just found. Without this, IndexOf would find the same
                // character again and the loop would never end.
                position++; // Skip this occurrence!
            }
            return count;
        }
        #endregion Common Functions
    }
}
