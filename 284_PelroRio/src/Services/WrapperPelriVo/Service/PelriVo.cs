/*
 * Turns a template's script text into an in-memory compiled class. For each template name it
 * caches both the compiled result and a dictionary of default field values. The script is spliced
 * between fixed source fragments that form ScriptEvaluation.ScriptEvaluator.Evaluate(dynamic
 * Email), then compiled against framework references plus the program's own PelroRio assemblies.
 * Both caches are static, so every instance shares them for the life of the process, and nothing
 * here removes or replaces an entry once it is added.
 */
using PelroRio.NDLib.Core.Com;

using System;
using System.IO;
using System.Text;
using Microsoft.CSharp;
using System.CodeDom;
using System.CodeDom.Compiler;
using PelroRio.SVCLib.Core.DB;
using System.Reflection;
using System.Collections.Generic;
using System.Dynamic;
using System.Collections.Concurrent;
using PelroRio.SVCLib.Core.Util;


namespace PelroRio.Services.WrapperPelriVo.Service
{
    public class PelriVo
    {

        /// <summary>
        /// Maps a template name to its CompilerResults. Entries are written only through
        /// AddInDynamicDLLToLibrary.
        /// </summary>
        internal static ConcurrentDictionary<string, Object> DynamicDllLibrary;
        /// <summary>
        /// Maps a template name to an ExpandoObject of default field values, which the service
        /// copies for each row.
        /// </summary>
        internal static ConcurrentDictionary<string, Object> staticEmailDicts;

        public int ScriptStart;

        /// <summary>
        /// This lock belongs to one instance, so it only orders adds made through the same PelriVo.
        /// Across instances, ConcurrentDictionary.TryAdd keeps whichever value arrives first.
        /// </summary>
        readonly object LockDataInitialization;

        /// <summary>
        /// The static caches are created on first construction and reused by every later instance.
        /// </summary>
        public PelriVo()
        {
            LockDataInitialization = new object();
            if (DynamicDllLibrary == null)
            {
                DynamicDllLibrary = new ConcurrentDictionary<string, Object>();
            }
            if (staticEmailDicts == null)
            {
                staticEmailDicts = new ConcurrentDictionary<string, Object>();
            }

        }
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
        /// The script is pasted inside this try block, so a return statement in the script becomes
        /// Evaluate's result. A script that falls through returns the empty string from endOfFile.
        /// </summary>
        private string classDeclaration = @"
        namespace ScriptEvaluation
            {
                public class ScriptEvaluator
                     {            
                        public object Evaluate( dynamic Email)
                            {
                                try{

                                            ";

        private string endOfFile = @"
                        
                                                return """";
                                    }catch(Exception ex){
                                         throw ex;
                                    }
                            }
                    }
            }
            ";


        internal Boolean IsDynamicDLLPresentInLibrary(string strTemplate)
        {
            try
            {
                if (DynamicDllLibrary.ContainsKey(strTemplate))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Throws a plain Exception when the template has no cached entry, so callers check or add
        /// first.
        /// </summary>
        internal object GetDynamicDLLFromLibrary(string strTemplate)
        {
            try
            {
                object retRes;
                if (DynamicDllLibrary.TryGetValue(strTemplate, out retRes))
                {
                    return retRes;
                }
                throw new Exception("There is no DynamicDll present in Library for " + strTemplate);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// A second add for the same template is skipped, so the first compiled result is the one
        /// kept.
        /// </summary>
        internal void AddInDynamicDLLToLibrary(string strTemplate, object compilerResults)
        {
            try
            {
                lock (LockDataInitialization)
                {
                    if (!IsDynamicDLLPresentInLibrary(strTemplate))
                    {
                        DynamicDllLibrary.TryAdd(strTemplate, compilerResults);
                    }
                }


            }
            catch (Exception)
            {

                throw;
            }
        }

        internal Boolean IsStaticEmailDictPresentInLibrary(string strTemplate)
        {
            try
            {
                if (staticEmailDicts.ContainsKey(strTemplate))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        internal object GetEmailDictFromLibrary(string strTemplate)
        {
            try
            {
                object retRes;
                if (staticEmailDicts.TryGetValue(strTemplate, out retRes))
                {
                    return retRes;
                }
                throw new Exception("There is no DynamicDll present in Library for " + strTemplate);
            }
            catch (Exception)
            {
                throw;
            }

        }

        internal void AddInEmailDictToLibrary(string strTemplate, object compilerResults)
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

        private CompilerParameters getCompilerParameters()
        {
            try
            {
                // This is the folder of the running assembly, taken from its CodeBase URI and
                // turned into a local path. Referenced program assemblies are looked up side by
                // side in it.
                string strCurrNMSvcPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
                CompilerParameters cp = new CompilerParameters();
                cp.GenerateExecutable = false;
                // The assembly is compiled into memory only, so no file is written.
                cp.GenerateInMemory = true;
                cp.ReferencedAssemblies.Add("System.dll");
                cp.ReferencedAssemblies.Add("System.Data.dll");
                cp.ReferencedAssemblies.Add("System.Xml.dll");
                cp.ReferencedAssemblies.Add("System.Linq.dll");
                cp.ReferencedAssemblies.Add("System.Core.dll");
                cp.ReferencedAssemblies.Add("System.Collections.dll");
                cp.ReferencedAssemblies.Add("Microsoft.CSharp.dll");
                cp.TreatWarningsAsErrors = false;
                cp.WarningLevel = 0; // Disable warnings
                cp.IncludeDebugInformation = true;

                // Every assembly referenced by the service's own assembly whose name contains
                // PELRORIO, in any letter case, is added by file path. For example, a reference
                // named PelroRio.Core becomes folder\PelroRio.Core.dll, which lets scripts use
                // those types.
                var assemblies = typeof(WrapperPelriVo).Assembly.GetReferencedAssemblies();
                foreach (var an in assemblies)
                {
                    if (an.Name.ToUpper().Contains("PELRORIO"))
                        {
                        cp.ReferencedAssemblies.Add(strCurrNMSvcPath + "\\" + an.Name + ".dll");
                    }
                }

                return cp;
            }
            catch (Exception )
            {
                throw ;
            }
        }

        /// <summary>
        /// The source is built in this order: usings, class header, init, path, output, then the
        /// closing fragment. Init is appended without a line break. Compile errors are not thrown
        /// here; they come back in CompilerResults.Errors, and their positions count from the top
        /// of the generated source, including the wrapper text before the script.
        /// </summary>
        public CompilerResults generateRulePureDynamic(string init, string path, string output)
        {
            ICodeCompiler compiler = new CSharpCodeProvider().CreateCompiler();
            CompilerParameters cp = getCompilerParameters();
            StringBuilder strBuilder = new StringBuilder();

            try
            {

                strBuilder.Append(usingList);
                strBuilder.Append(classDeclaration);
                strBuilder.Append(init);
                strBuilder.AppendLine(path);
                strBuilder.AppendLine(output);
                strBuilder.Append(endOfFile);

                return compiler.CompileAssemblyFromSource(cp, strBuilder.ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
    }
}
