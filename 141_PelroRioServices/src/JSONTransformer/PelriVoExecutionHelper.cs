/*
 * Compiles caller-supplied C# script bodies into in-memory assemblies and caches the results in
 * process-wide dictionaries. Each script is wrapped in a fixed source template whose Evaluate
 * method takes dynamic JSON, or UCP and JSON in "Response" mode.
 * parsedExpressionDynamicDLLCreation checks the cache by key, compiles on a miss, turns compiler
 * errors into an exception and stores the CompilerResults. Two further static dictionaries hold
 * caller-supplied objects keyed by template or provider strings, with the same check, get and add
 * pattern. CreateEmailRowExpando pairs column names with row values into a DynamicOb.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;
using Newtonsoft.Json.Linq;

namespace PelroRio.Services.JSONTransformer
{
    public class PelriVoExecutionHelper
    {
        public int ScriptStart;
        /// <summary>
        /// Instance-level lock object. The check-then-add in each Add method runs while holding it.
        /// </summary>
        readonly Object LockDataInitialization;
        /// <summary>
        /// Static, so every instance shares one cache of compiled results keyed by a caller-chosen
        /// string.
        /// </summary>
        internal static ConcurrentDictionary<string, Object> DynamicDllLibrary;
        internal static ConcurrentDictionary<string, Object> staticEmailDicts;
        internal static ConcurrentDictionary<string, Object> EmailProductIdentifyDict;
        /// <summary>
        /// Prepended to every generated source, so scripts can use these namespaces without their
        /// own using directives.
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

        /// <summary>
        /// Opens the namespace, class, Evaluate(dynamic JSON) and a try block; the script text is
        /// appended straight after it.
        /// </summary>
        private string classDeclaration = @"
        namespace ScriptEvaluation
            {
                public class ScriptEvaluator
                     {            
                        public object Evaluate(dynamic JSON)
                            {
                                try{

                                            ";

        /// <summary>
        /// Same as classDeclaration, but Evaluate takes two dynamic parameters, UCP first and then
        /// JSON.
        /// </summary>
        private string responseClassDeclaration = @"
        namespace ScriptEvaluation
            {
                public class ScriptEvaluator
                     {            
                        public object Evaluate( dynamic UCP,dynamic JSON)
                            {
                                try{

                                            ";

        /// <summary>
        /// Closes the try, method, class and namespace. The trailing return "" gives scripts
        /// without their own return an empty-string result; the catch rethrows whatever the script
        /// raised.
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

        /// <summary>
        /// Only the first instance to find each static dictionary null creates it; later instances
        /// reuse the existing ones.
        /// </summary>
        public PelriVoExecutionHelper()
        {
            this.LockDataInitialization = new object();

            if (DynamicDllLibrary == null)
            {
                DynamicDllLibrary = new ConcurrentDictionary<string, Object>();
            }

            if (staticEmailDicts == null)
            {
                staticEmailDicts = new ConcurrentDictionary<string, Object>();
            }

            if (EmailProductIdentifyDict == null)
            {
                EmailProductIdentifyDict = new ConcurrentDictionary<string, Object>();
            }
        }

        internal bool IsDynamicDLLPresentInLibrary(String key)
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
        /// Throws when the key is absent, so callers check with IsDynamicDLLPresentInLibrary first.
        /// </summary>
        internal Object GetDynamicDLLFromLibrary(String key)
        {
            try
            {
                Object result;
                if (DynamicDllLibrary.TryGetValue(key, out result))
                {
                    return result;
                }

                throw new Exception("There is no DynamicDll present in Library for " + key);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// If the key already exists, nothing is replaced; the first stored value stays.
        /// </summary>
        internal void AddInDynamicDLLToLibrary(String key, Object compilerResults)
        {
            try
            {
                lock (LockDataInitialization)
                {
                    if (!this.IsDynamicDLLPresentInLibrary(key))
                    {
                        DynamicDllLibrary.TryAdd(key, compilerResults);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal bool IsStaticEmailDictPresentInLibrary(String strTemplate)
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
        /// Throws a generic Exception naming the key when no entry exists.
        /// </summary>
        internal Object GetEmailDictFromLibrary(String strTemplate)
        {
            try
            {
                Object result;
                if (staticEmailDicts.TryGetValue(strTemplate, out result))
                {
                    return result;
                }

                throw new Exception("There is no DynamicDll present in Library for " + strTemplate);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds only when the template key is absent, checked under the instance lock.
        /// </summary>
        internal void AddInEmailDictToLibrary(String strTemplate, Object compilerResults)
        {
            try
            {
                lock (LockDataInitialization)
                {
                    if (!this.IsStaticEmailDictPresentInLibrary(strTemplate))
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

        internal bool IsStaticProductIdentifyDictPresentInLibrary(String strPriceProvider)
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
        /// Throws a generic Exception naming the provider key when it is missing.
        /// </summary>
        internal Object GetProductIdentifyDictFromLibrary(String strPriceProvider)
        {
            try
            {
                Object result;
                if (EmailProductIdentifyDict.TryGetValue(strPriceProvider, out result))
                {
                    return result;
                }

                throw new Exception("There is no DynamicDll present in Library for " + strPriceProvider);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds only when the provider key is absent; an existing value is kept.
        /// </summary>
        internal void AddInProductIdentifyDictToLibrary(String strPriceProvider, Object compilerResults)
        {
            try
            {
                lock (LockDataInitialization)
                {
                    if (!this.IsStaticProductIdentifyDictPresentInLibrary(strPriceProvider))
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
        /// Builds in-memory library settings with the framework references, warnings ignored and
        /// debug info on. Unlike GetCompilerParameters, it adds no Newtonsoft.Json reference.
        /// </summary>
        CompilerParameters getCompilerParameters()
        {
            try
            {
                string executableLocation = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath);

                CompilerParameters compilerParams = new CompilerParameters();
                compilerParams.GenerateExecutable = false;
                compilerParams.GenerateInMemory = true;
                compilerParams.ReferencedAssemblies.Add("System.dll");
                compilerParams.ReferencedAssemblies.Add("System.Data.dll");
                compilerParams.ReferencedAssemblies.Add("System.Xml.dll");
                compilerParams.ReferencedAssemblies.Add("System.Linq.dll");
                compilerParams.ReferencedAssemblies.Add("System.Core.dll");
                compilerParams.ReferencedAssemblies.Add("System.Collections.dll");
                compilerParams.ReferencedAssemblies.Add("Microsoft.CSharp.dll");

                compilerParams.TreatWarningsAsErrors = false;
                compilerParams.WarningLevel = 0;
                compilerParams.IncludeDebugInformation = true;

                var currentAssembly = typeof(JSONTransformer).Assembly;
                return compilerParams;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// A call with exactly three arguments binds to this overload rather than the optional-mode
        /// one, because it needs no default. It therefore always uses the single-parameter Evaluate
        /// declaration.
        /// </summary>
        public CompilerResults GenerateRulePureDynamic(string init, string path, string output)
        {
            CSharpCodeProvider c = new CSharpCodeProvider();
            CompilerParameters cp = this.GetCompilerParameters();

            StringBuilder stringBuilder = new StringBuilder();
            try
            {
                // The source is assembled in this order: usings, class header, init, path, output,
                // footer. For example, path "return JSON.a;" becomes try{ return JSON.a; return
                // ""; }. The unreachable return compiles because warnings are not errors.
                stringBuilder.Append(this.usingList);
                stringBuilder.Append(this.classDeclaration);
                stringBuilder.Append(init);
                stringBuilder.AppendLine(path);
                stringBuilder.AppendLine(output);
                stringBuilder.Append(this.endOfFile);
                // Compile failures come back in CompilerResults.Errors instead of being thrown.
                return c.CompileAssemblyFromSource(cp, new string[] { stringBuilder.ToString() });
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// mode picks the Evaluate signature. Only the exact string "Response" selects the UCP,
        /// JSON form.
        /// </summary>
        public CompilerResults GenerateRulePureDynamic(string init, string path, string output, string mode = "")
        {
            CSharpCodeProvider c = new CSharpCodeProvider();
            CompilerParameters cp = this.GetCompilerParameters();
            StringBuilder stringBuilder = new StringBuilder();
            try
            {
                stringBuilder.Append(this.usingList);
                // Case-sensitive comparison; a null mode throws NullReferenceException here before
                // anything is compiled.
                if (mode.Equals("Response"))
                {
                    stringBuilder.Append(this.responseClassDeclaration);
                }
                else
                {
                    stringBuilder.Append(this.classDeclaration);
                }
                stringBuilder.Append(init);
                stringBuilder.AppendLine(path);
                stringBuilder.AppendLine(output);
                stringBuilder.Append(this.endOfFile);
                return c.CompileAssemblyFromSource(cp, new string[] { stringBuilder.ToString() });
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Same references as getCompilerParameters plus Newtonsoft.Json, so scripts can use JToken
        /// types passed in as JSON.
        /// </summary>
        CompilerParameters GetCompilerParameters()
        {
            CompilerParameters cp = new CompilerParameters();
            // LocalPath turns the assembly's file URI into an unescaped filesystem path.
            string executableLocation = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = true;
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Data.dll");
            cp.ReferencedAssemblies.Add("System.Xml.dll");
            cp.ReferencedAssemblies.Add("System.Linq.dll");
            cp.ReferencedAssemblies.Add("System.Core.dll");
            cp.ReferencedAssemblies.Add("System.Collections.dll");
            cp.ReferencedAssemblies.Add("Microsoft.CSharp.dll");
            cp.TreatWarningsAsErrors = false;
            // Expects Newtonsoft.Json.dll beside the executing assembly; the path is joined with a
            // backslash.
            cp.ReferencedAssemblies.Add(executableLocation + "\\Newtonsoft.Json.dll");
            cp.WarningLevel = 0;
            cp.IncludeDebugInformation = true;
            var currentAssembly = typeof(JSONTransformer).Assembly;
            return cp;
        }

        /// <summary>
        /// Walks columnData by index and pairs each name with the row value at the same index,
        /// stored as a string. Extra row entries are ignored.
        /// </summary>
        public DynamicOb CreateEmailRowExpando(List<object> rowData, List<string> columnData)
        {
            try
            {
                DynamicOb rowExpando = new DynamicOb();
                for (int i = 0; i < columnData.Count; i++)
                {
                    string columnName = columnData[i];
                    // A rowData shorter than columnData, or a null value, throws here.
                    rowExpando.Add(columnName, rowData[i].ToString());
                }
                return rowExpando;
            }
            catch (Exception err)
            {
                // Rewraps the failure so the new message is the full text of the original
                // exception, including its stack trace.
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Compiles parsedExpression as the whole Evaluate body and caches it under
        /// dynamicDLLExpressionKey. If the key is already cached, nothing is compiled and the
        /// stored result is kept even if the expression differs.
        /// </summary>
        public void parsedExpressionDynamicDLLCreation(string parsedExpression, string dynamicDLLExpressionKey, String mode = "")
        {
            CompilerResults compileDllRes;
            // A fresh helper still sees the shared static cache.
            PelriVoExecutionHelper fs = new PelriVoExecutionHelper();
            try
            {
                if (!fs.IsDynamicDLLPresentInLibrary(dynamicDLLExpressionKey))
                {
                    // init and output are empty, so the generated body is just parsedExpression
                    // plus the footer's return "".
                    compileDllRes = fs.GenerateRulePureDynamic("", parsedExpression, "", mode);
                    StringBuilder sCompilerErrors = new StringBuilder();
                    if (compileDllRes.Errors.HasErrors)
                    {
                        foreach (CompilerError err in compileDllRes.Errors)
                        {
                            sCompilerErrors.AppendLine("Script Line : " + err.Line.ToString() + err.ErrorText);
                        }
                        throw new Exception(sCompilerErrors.ToString());
                    }

                    // Stores only after a compile with no errors, so a failed script leaves no
                    // cache entry and is recompiled on the next call.
                    fs.AddInDynamicDLLToLibrary(dynamicDLLExpressionKey, compileDllRes);
                }

            }
            catch (Exception err)
            {
                // Compile errors and other failures are rethrown as a new Exception whose message
                // is the full text of the original.
                throw new Exception(err.ToString());
            }
        }

    }
}
