/*
 * Compiles C# rule snippets passed in as strings into in-memory assemblies and caches them, along
 * with per-template email objects and per-provider lookup objects, in three static concurrent
 * dictionaries that every instance of the class shares. To compile, a snippet is wrapped in a
 * fixed block of using directives, a ScriptEvaluator class whose Evaluate method takes either
 * Email or UCP and Email, and a closing block that returns an empty string if the snippet has not
 * already returned. parsedExpressionDynamicDLLCreation looks in the cache, compiles only on a
 * miss, turns compiler errors into one exception and stores the result under the caller's key. The
 * Get methods then return cached entries and throw when a key is absent. CreateEmailRowExpando
 * turns one row of values and its column names into a DynamicOb of strings.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    public class PelriVoExecutionHelper
    {
        #region GLOBAL-DECLARATION

        /// <summary>
        /// Set only by the logger-taking constructor; with the parameterless constructor it stays
        /// null, and CreateEmailRowExpando uses it in its error path.
        /// </summary>
        private Logger oLogger;
        public int ScriptStart;
        /// <summary>
        /// Created per instance, so it only orders the check-then-add steps of calls made through
        /// the same instance; the dictionaries themselves are concurrent.
        /// </summary>
        private readonly object LockDataInitialization;
        /// <summary>
        /// Static, so every instance reads and writes one shared cache. It maps an expression key
        /// to the CompilerResults of its compiled script.
        /// </summary>
        internal static ConcurrentDictionary<String, Object> DynamicDllLibrary;
        /// <summary>
        /// Maps a template string to the DynamicOb built for it, which GetEmailDictFromLibrary
        /// casts back on read.
        /// </summary>
        internal static ConcurrentDictionary<String, Object> staticEmailDicts;
        /// <summary>
        /// Maps a price provider string to an object that is stored and returned uncast.
        /// </summary>
        internal static ConcurrentDictionary<String, Object> EmailProductIdentifyDict;
        /// <summary>
        /// Prepended to every generated script, so snippets can use these namespaces without
        /// declaring them.
        /// </summary>
        public string usingList = @"
        using System;
        using System.Data;
        using System.Collections.Generic;
        using System.Dynamic;
        using System.Linq;
        using System.Text;
        using System.Threading.Tasks;
        using System.ComponentModel;
        using System.Runtime.CompilerServices;";

        //class and program for the dynamic execution script
        private string classDeclaration = @"
        namespace ScriptEvaluation
            {
                public class ScriptEvaluator
                     {            
                        public object Evaluate( dynamic Email)
                            {
                                try{

                                            ";

        /// <summary>
        /// Same wrapper as classDeclaration except that Evaluate takes UCP before Email. It has the
        /// same number of lines, so compiler error line numbers have the same offset in both modes.
        /// </summary>
        private string responseClassDeclaration = @"
        namespace ScriptEvaluation
            {
                public class ScriptEvaluator
                     {            
                        public object Evaluate( dynamic UCP,dynamic Email)
                            {
                                try{

                                            ";

        /// <summary>
        /// Closes the try, method, class and namespace that the opening declarations leave open.
        /// The return of an empty string runs only when the snippet falls through without returning
        /// its own value.
        /// </summary>
        private string endOfFile = @"
                        
                                                return """";
                                    }catch(Exception ex){
                                         throw ex;
                                    }
                            }
                    }
            }
            ";

        #endregion GLOBAL-DECLARATION

        #region CONSTRUCTOR

        /// <summary>
        /// Chains to the parameterless constructor first, so the shared dictionaries exist before
        /// the logger is stored.
        /// </summary>
        public PelriVoExecutionHelper(Logger pelrivoLogger) : this()
        {
            oLogger = pelrivoLogger;
        }

        public PelriVoExecutionHelper()
        {
            LockDataInitialization = new object();
            // Each dictionary is created only when still null, so later instances reuse the
            // entries that earlier ones cached.
            if (DynamicDllLibrary == null)
            {
                DynamicDllLibrary = new ConcurrentDictionary<string, object>();
            }

            if (staticEmailDicts == null)
            {
                staticEmailDicts = new ConcurrentDictionary<string, object>();
            }

            if (EmailProductIdentifyDict == null)
            {
                EmailProductIdentifyDict = new ConcurrentDictionary<string, object>();
            }
        }

        #endregion CONSTRUCTOR

        #region PRIVATE-METHOD

        /// <summary>
        /// ConcurrentDictionary.ContainsKey throws ArgumentNullException for a null key; the catch
        /// rethrows it unchanged.
        /// </summary>
        internal Boolean IsDynamicDLLPresentInLibrary(String key)
        {
            try
            {
                if (DynamicDllLibrary.ContainsKey(key))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the compiled script cached under the key. A stored value that is not a
        /// CompilerResults causes an InvalidCastException at the cast.
        /// </summary>
        internal CompilerResults GetDynamicDLLFromLibrary(String key)
        {
            try
            {
                Object DynamicDll;
                if (DynamicDllLibrary.TryGetValue(key, out DynamicDll))
                {
                    return (CompilerResults)DynamicDll;
                }
                // A missing key is reported as a plain Exception rather than a null return, so
                // callers should check IsDynamicDLLPresentInLibrary first.
                throw new Exception("There is no DynamicDll present in Library for " + key);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds only when the key is absent. If the key already exists, the cached value is kept
        /// and the new one is silently dropped.
        /// </summary>
        internal void AddInDynamicDLLToLibrary(String key, Object compilerResults)
        {
            try
            {
                lock (LockDataInitialization)
                {
                    if (!IsDynamicDLLPresentInLibrary(key))
                    {
                        // TryAdd also returns false without replacing anything when another caller
                        // has added the key after the check, so the first stored value stays in
                        // place.
                        DynamicDllLibrary.TryAdd(key, compilerResults);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reports whether a DynamicOb has been cached for this template string.
        /// </summary>
        internal Boolean IsStaticEmailDictPresentInLibrary(String strTemplate)
        {
            try
            {
                if (staticEmailDicts.ContainsKey(strTemplate))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the cached DynamicOb for the template, or throws when none is stored.
        /// </summary>
        internal DynamicOb GetEmailDictFromLibrary(String strTemplate)
        {
            try
            {
                Object emailDictt;
                if (staticEmailDicts.TryGetValue(strTemplate, out emailDictt))
                {
                    return (DynamicOb)emailDictt;
                }
                throw new Exception("There is no DynamicDll present in Library for " + strTemplate);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same first-write-wins rule as AddInDynamicDLLToLibrary, applied to the
        /// template cache.
        /// </summary>
        internal void AddInEmailDictToLibrary(String strTemplate, Object compilerResults)
        {
            try
            {
                lock (LockDataInitialization)
                {
                    if (!IsStaticEmailDictPresentInLibrary(strTemplate))
                    {
                        staticEmailDicts.TryAdd(strTemplate, compilerResults);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reports whether an entry has been cached for this price provider.
        /// </summary>
        internal Boolean IsStaticProductIdentifyDictPresentInLibrary(String strPriceProvider)
        {
            try
            {
                if (EmailProductIdentifyDict.ContainsKey(strPriceProvider))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the stored object as it is, with no cast, and throws when the provider has no
        /// entry.
        /// </summary>
        internal Object GetProductIdentifyDictFromLibrary(String strPriceProvider)
        {
            try
            {
                Object productIdentifyDict;
                if (EmailProductIdentifyDict.TryGetValue(strPriceProvider, out productIdentifyDict))
                {
                    return productIdentifyDict;
                }
                throw new Exception("There is no DynamicDll present in Library for " + strPriceProvider);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same first-write-wins rule, applied to the provider cache.
        /// </summary>
        internal void AddInProductIdentifyDictToLibrary(String strPriceProvider, Object compilerResults)
        {
            try
            {
                lock (LockDataInitialization)
                {
                    if (!IsStaticProductIdentifyDictPresentInLibrary(strPriceProvider))
                    {
                        EmailProductIdentifyDict.TryAdd(strPriceProvider, compilerResults);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same base settings as GetCompilerParameters (in-memory library, framework
        /// references, warnings off, debug info) but adds none of the service's own assemblies.
        /// </summary>
        private CompilerParameters getCompilerParameters()
        {
            try
            {
                string strCommonWorkDir = Path.GetDirectoryName((new Uri(Assembly.GetExecutingAssembly().CodeBase)).AbsolutePath);

                CompilerParameters oCompilerParameters = new CompilerParameters();
                oCompilerParameters.GenerateExecutable = false;
                oCompilerParameters.GenerateInMemory = true;
                oCompilerParameters.ReferencedAssemblies.Add("System.dll");
                oCompilerParameters.ReferencedAssemblies.Add("System.Data.dll");
                oCompilerParameters.ReferencedAssemblies.Add("System.Xml.dll");
                oCompilerParameters.ReferencedAssemblies.Add("System.Linq.dll");
                oCompilerParameters.ReferencedAssemblies.Add("System.Core.dll");
                oCompilerParameters.ReferencedAssemblies.Add("System.Collections.dll");
                oCompilerParameters.ReferencedAssemblies.Add("Microsoft.CSharp.dll");

                oCompilerParameters.TreatWarningsAsErrors = false;
                oCompilerParameters.WarningLevel = 0;
                oCompilerParameters.IncludeDebugInformation = true;

                Assembly executAssembly = typeof(EmailPreProcessorWrapper).Assembly;

                return oCompilerParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion PRIVATE-METHOD

        #region COMMON-FUNCTIONS

        /// <summary>
        /// Wraps the pieces in usingList, classDeclaration and endOfFile, so the compiled Evaluate
        /// always takes only Email. A call with exactly three arguments binds here rather than to
        /// the overload with the optional mode, because C# prefers a candidate that needs no
        /// default values.
        /// </summary>
        public CompilerResults GenerateRulePureDynamic(string init, string path, string output)
        {
            //Pick the reference of the C# compiler class.
            CSharpCodeProvider csCompiler = new CSharpCodeProvider();

            //Get the compiler parameters.
            CompilerParameters oCompilerParameters = GetCompilerParameters();

            StringBuilder compileExpression = new StringBuilder();
            try
            {
                //Form the C# code at runtime.
                compileExpression.Append(usingList);
                compileExpression.Append(classDeclaration);
                // init goes on the same line as the wrapper's last indentation, while path and
                // output each end with a line break. For example, with init "", path "return
                // Email.From;" and output "", the method body is that one line.
                compileExpression.Append(init);
                compileExpression.AppendLine(path);
                compileExpression.AppendLine(output);
                compileExpression.Append(endOfFile);

                // A script that does not compile does not throw here: its errors come back in
                // CompilerResults.Errors, and the caller must inspect them.
                return csCompiler.CompileAssemblyFromSource(oCompilerParameters, compileExpression.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Choosing the wrapper with mode: exactly "Response", compared case-sensitively, gives
        /// Evaluate(UCP, Email); any other value, including "response" or the empty default, gives
        /// Evaluate(Email). A null mode throws NullReferenceException before compiling.
        /// </summary>
        public CompilerResults GenerateRulePureDynamic(string init, string path, string output, string mode = "")
        {
            //Pick the reference of the C# compiler class.
            CSharpCodeProvider csCompiler = new CSharpCodeProvider();

            //Get the compiler parameters.
            CompilerParameters oCompilerParameters = GetCompilerParameters();

            StringBuilder compileExpression = new StringBuilder();
            try
            {
                //Form the C# code at runtime.
                compileExpression.Append(usingList);
                if (mode.Equals("Response"))
                {
                    compileExpression.Append(responseClassDeclaration);
                }
                else
                {
                    compileExpression.Append(classDeclaration);
                }
                compileExpression.Append(init);
                compileExpression.AppendLine(path);
                compileExpression.AppendLine(output);
                compileExpression.Append(endOfFile);

                return csCompiler.CompileAssemblyFromSource(oCompilerParameters, compileExpression.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private CompilerParameters GetCompilerParameters()
        {
            CompilerParameters oCompilerParameters = new CompilerParameters();
            // CodeBase is a URI, so LocalPath turns it into a file path before taking its
            // directory.
            string strCommonWorkDir = Path.GetDirectoryName((new Uri(Assembly.GetExecutingAssembly().CodeBase)).LocalPath);
            oCompilerParameters.GenerateExecutable = false;
            oCompilerParameters.GenerateInMemory = true;
            oCompilerParameters.ReferencedAssemblies.Add("System.dll");
            oCompilerParameters.ReferencedAssemblies.Add("System.Data.dll");
            oCompilerParameters.ReferencedAssemblies.Add("System.Xml.dll");
            oCompilerParameters.ReferencedAssemblies.Add("System.Linq.dll");
            oCompilerParameters.ReferencedAssemblies.Add("System.Core.dll");
            oCompilerParameters.ReferencedAssemblies.Add("System.Collections.dll");
            oCompilerParameters.ReferencedAssemblies.Add("Microsoft.CSharp.dll");

            oCompilerParameters.TreatWarningsAsErrors = false;
            oCompilerParameters.WarningLevel = 0;
            oCompilerParameters.IncludeDebugInformation = true;

            // Adds every referenced assembly whose name contains "PELRORIO" in any letter case, so
            // scripts can use the service's own types. Each path is the directory of the executing
            // assembly plus the name plus ".dll", so those files must sit beside this assembly.
            Assembly executAssembly = typeof(EmailPreProcessorWrapper).Assembly;
            foreach (AssemblyName assembly in executAssembly.GetReferencedAssemblies())
            {
                if (assembly.Name.ToUpper().Contains("PELRORIO"))
                {
                    oCompilerParameters.ReferencedAssemblies.Add(strCommonWorkDir + "\\" + assembly.Name + ".dll");
                }
            }
            return oCompilerParameters;
        }

        /// <summary>
        /// Pairs columnData[i] with rowData[i].ToString() by index. rowData must have at least as
        /// many items as columnData: a shorter list throws ArgumentOutOfRangeException, extra
        /// values are ignored, and a null value throws. For example, columns ["From","Size"] with
        /// row ["a", 5] give From "a" and Size "5".
        /// </summary>
        public DynamicOb CreateEmailRowExpando(List<Object> rowData, List<String> columnData)
        {
            try
            {
                DynamicOb exObject = new DynamicOb();
                for (int i = 0; i < columnData.Count; i++)
                {
                    string colname = columnData[i];
                    exObject.Add(colname, rowData[i].ToString());
                }
                return exObject;
            }
            catch (Exception ex)
            {
                // Logs the message and then wraps the original exception, so the caller receives a
                // PelroRioServiceException that carries the cause.
                oLogger.LogErrorMessage("Error in creating expando object :" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "CreateEmailRowExpando()");
            }
        }

        /// <summary>
        /// Takes its logger as a parameter, which hides the oLogger field, so it works even on an
        /// instance built without one. A key that is already cached is not recompiled, and
        /// parsedExpression is then not checked at all.
        /// </summary>
        public void parsedExpressionDynamicDLLCreation(Logger oLogger, string parsedExpression, string dynamicDLLExpressionKey, string mode = "")
        {
            CompilerResults resultss;
            // A fresh instance is enough because the caches are static, so it sees and updates the
            // same library as every other instance.
            PelriVoExecutionHelper pelrivoExecutionHelper = new PelriVoExecutionHelper();
            StringBuilder outputErrors;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("Dynamic Dll Creation for key:" + dynamicDLLExpressionKey);
                if (!pelrivoExecutionHelper.IsDynamicDLLPresentInLibrary(dynamicDLLExpressionKey))
                {
                    oLogger.LogInformationMessage("Dynamic DLL for the key not found " + dynamicDLLExpressionKey);
                    // init and output are empty, so parsedExpression alone forms the body of
                    // Evaluate inside the wrapper's try block.
                    resultss = pelrivoExecutionHelper.GenerateRulePureDynamic("", parsedExpression, "", mode);
                    outputErrors = new StringBuilder();

                    //If any errors, writing them to the string builder.
                    if (resultss.Errors.HasErrors)
                    {
                        foreach (CompilerError error in resultss.Errors)
                        {
                            outputErrors.AppendLine("Script Line : " + error.Line.ToString() + error.ErrorText);
                        }
                        throw new Exception(outputErrors.ToString());
                    }

                    // Only scripts that compiled without errors reach the cache, so a failing key
                    // is compiled again on every call.
                    pelrivoExecutionHelper.AddInDynamicDLLToLibrary(dynamicDLLExpressionKey, resultss);
                    oLogger.LogInformationMessage("Add In DynamicDLL To Library for key" + dynamicDLLExpressionKey);
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in while creating dynamci dll for the header code:" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "headerCodeDynamicDLLCreation()");
            }
            finally
            {
                // Runs on both success and failure, so each begin debug symbol written above gets
                // a matching end symbol.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion COMMON-FUNCTIONS
    }
}
