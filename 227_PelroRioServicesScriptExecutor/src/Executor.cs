/*
 * Builds C# source text around caller-supplied script fragments, compiles it in memory with the
 * CodeDOM C# provider, and returns the compiler results. The fragments become the body of a
 * generated Evaluate method. Before them sit a fixed block of using directives and a class header;
 * after them comes a tail that closes the method and adds numeric helper methods the scripts can
 * call. After compiling, ScriptStart is raised by the line counts of that prefix so a caller can
 * shift compiler error lines toward the script's own numbering.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Text;



namespace PelroRio.Services.ScriptExecutor
{
    public class Executor
    {
        /// <summary>
        /// Offset subtracted from compiler error line numbers. It starts at 0 and each
        /// generateRulePureDynamic call adds the prefix line count, 20 with the current strings,
        /// without resetting it. One call on a fresh instance leaves 20; two leave 40.
        /// </summary>
        public int ScriptStart = 0;

        /// <summary>
        /// Sets up a library compile held in memory, with warnings silenced and debug info on. It
        /// references standard framework assemblies plus the PelroRio assemblies this service
        /// itself references, so scripts can use those libraries.
        /// </summary>
        CompilerParameters getCompilerParameters()
        {           
                try
                {
                    // CodeBase is a URI, so it goes through Uri.LocalPath to become a file path
                    // before the directory is taken. The PelroRio DLLs are looked for in that
                    // directory.
                    string dllpath = Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);

                    CompilerParameters cp = new CompilerParameters();
                    cp.GenerateExecutable = false;
                    // No output file is written; the compiled assembly is loaded into the current
                    // process and reached through CompilerResults.CompiledAssembly.
                    cp.GenerateInMemory = true;
                    // Framework assemblies are given by bare file name, so the compiler resolves
                    // them itself rather than from dllpath.
                    cp.ReferencedAssemblies.Add("System.dll");
                    cp.ReferencedAssemblies.Add("System.Data.dll");
                    cp.ReferencedAssemblies.Add("System.Xml.dll");
                    cp.ReferencedAssemblies.Add("System.Linq.dll");
                    cp.ReferencedAssemblies.Add("System.Core.dll");
                    cp.ReferencedAssemblies.Add("System.Collections.dll");
                    cp.ReferencedAssemblies.Add("Microsoft.CSharp.dll");

                    cp.TreatWarningsAsErrors = false;
                    // Level 0 with warnings not treated as errors means only real errors reach
                    // results.Errors, so script warnings never make a compile fail.
                    cp.WarningLevel = 0;
                    cp.IncludeDebugInformation = true;

                    // Walks the assemblies referenced by the ScriptExecutor service's own assembly
                    // and adds each whose name contains PELRORIO in any letter case. A reference
                    // named N becomes dllpath + "\" + N + ".dll".
                    foreach (var currAssembly in typeof(ScriptExecutor).Assembly.GetReferencedAssemblies())
                    {

                        if (currAssembly.Name.ToUpper().Contains("PELRORIO"))
                        {
                            cp.ReferencedAssemblies.Add(dllpath + "\\" + currAssembly.Name + ".dll");
                        }

                    }


                    return cp;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
           
          
        }


        /// <summary>
        /// Joins the fragments into one source text, compiles it, then raises ScriptStart. The
        /// results come back whether or not compilation failed, so callers must check Errors before
        /// using CompiledAssembly.
        /// </summary>
        public CompilerResults generateRulePureDynamic(string init, string path, string output)
        {
            ICodeCompiler compiler = new CSharpCodeProvider().CreateCompiler();
            // Parameters are rebuilt on every call, so each compile gets its own reference list.
            CompilerParameters cp = getCompilerParameters(); 
           
            StringBuilder sb = new StringBuilder();

            try
            {

                sb.Append(usingList);
                sb.Append(classDeclaration);
                // Init is appended with no line break, so it continues the header's last line,
                // which sits just inside try{ of Evaluate. All three fragments are statements in
                // that method body and may return a value.
                sb.Append(init);
                // Path and output each end with a line break, so the tail always starts on a new
                // line.
                sb.AppendLine(path);
                sb.AppendLine(output);
              
                // The tail closes Evaluate with a fallback return "", so a script that never
                // returns still yields an empty string, then adds a catch that rethrows. Its
                // helpers include Min and Max, which return the index of the smallest or largest
                // non-null item, first on ties. Range returns max minus min, Average returns the
                // mean of the non-null items (NaN when there are none), and GetValueAt returns the
                // item at index, or 0 or "" for an empty list.
                sb.Append(endOfFile);
                
                // CompileAssemblyFromSource reports script mistakes in cr.Errors rather than
                // throwing, with line numbers counted over the whole generated text.
                CompilerResults cr = compiler.CompileAssemblyFromSource(cp, sb.ToString());
                // Counted after compiling, and only the prefix before init is counted. With the
                // current strings each part gives 10 (nine line breaks plus one), so a fresh
                // instance ends at 20.
                ScriptStart += CountLinesInString(usingList);
                ScriptStart += CountLinesInString(classDeclaration);
                return cr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the number of '\n' characters plus one: "" gives 1, "a\nb" gives 2, and text
        /// beginning with a newline counts that blank first line. Each match moves start one past
        /// the found character so IndexOf does not find it again.
        /// </summary>
        int CountLinesInString(string s)
        {
            int count = 1;
            int start = 0;
            while ((start = s.IndexOf('\n', start)) != -1)
            {
                count++;
                start++;
            }
            return count;
        }



        /// <summary>
        /// Placed first in the generated source. As a verbatim string it begins with a line break,
        /// followed by nine directives on their own lines, so CountLinesInString gives 10. It is
        /// public, so a caller could change it before compiling and ScriptStart would follow the
        /// new count.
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
        /// Opens namespace ScriptEvaluation, class ScriptEvaluator and a public parameterless
        /// Evaluate returning object, then opens try. These names must match what ScriptExecutor
        /// looks up by reflection.
        /// </summary>
        private string classDeclaration = @"
        namespace ScriptEvaluation
            {
                public class ScriptEvaluator
                     {            
                        public object Evaluate()
                            {
                                try{

                                            ";


        /// <summary>
        /// GetMaxPerformance and GetMinPerformance read the list as (value, divisor) pairs and
        /// return the zero-based index of the pair with the highest or lowest ratio. An odd length,
        /// or no pair beating the start value, gives 0, and ties keep the earlier pair. For (4, 2,
        /// 9, 3) the ratios are 2 and 3, so Max gives 1 and Min gives 0. Nulls are skipped but
        /// still advance the position. The Count variants look only at the first count pairs and
        /// return 0 for count 0; the double overload rounds count with Convert.ToInt32.
        /// </summary>
        private string endOfFile = @"
                        
                                                return """";
                                    }catch(Exception ex){
                                         throw ex;
                                    }
                            }


public  int GetMaxPerformance(params object[] list)
        {
            try
            {
                if (list.Length % 2 != 0)
                {
                    return 0;
                }                
                double perf = Double.NegativeInfinity;
                double tempCurrent = 0;
                int flag = 0;
                int retflag = 0;
             
                foreach (object o in list)
                {
                    if (o != null)
                    {
                        if (flag % 2 == 0)
                        {
                            tempCurrent=Convert.ToDouble(o);
                        }
                        else
                        {
                            if (perf < tempCurrent / Convert.ToDouble(o))
                            {
                                perf = tempCurrent / Convert.ToDouble(o);
                                retflag = flag-1;                               
                            }
                        }
                    }
                    flag++;
                }                
                return (retflag/2);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
 //####################################################################################################################################################################################

        public  int GetMinPerformance(params object[] list)
        {
            try
            {
                if (list.Length % 2 != 0)
                {
                    return 0;
                }
                double perf = Double.PositiveInfinity;
                double tempCurrent = 0;
                int flag = 0;
                int retflag = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        if (flag % 2 == 0)
                        {
                            tempCurrent = Convert.ToDouble(o);
                        }
                        else
                        {
                            if (perf > tempCurrent / Convert.ToDouble(o))
                            {
                                perf = tempCurrent / Convert.ToDouble(o);
                                retflag = flag - 1;
                            }
                        }
                    }
                    flag++;
                }
                return (retflag/2);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

 //####################################################################################################################################################################################

         public int GetMaxPerformanceCount(int count, params object[] list)
          {
            try
            {
                if (count == 0)
                {
                    //oLogger.LogErrorMessage(""Count sent as 0 to GetMaxPerformanceCount()"");
                    return 0;
                }
                if (list.Length % 2 != 0)
                {
                    //oLogger.LogErrorMessage(""Parameter length incorrect to GetMaxPerformanceCount()"");
                    return 0;
                }
              
                double perf = Double.NegativeInfinity;
                double tempCurrent = 0;
               // int flag = 0;
                int retflag = 0;

                for (int i = 0; i < (count * 2); i++)
                {
                    if (i % 2 == 0)
                    {
                        tempCurrent = Convert.ToDouble(list[i]);
                    }
                    else
                    {
                        if (perf < tempCurrent / Convert.ToDouble(list[i]))
                        {
                            perf = tempCurrent / Convert.ToDouble(list[i]);
                            retflag = ((i - 1 )/ 2);
                        }
                    }
                }
            
                return (retflag);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


 //####################################################################################################################################################################################

         public int GetMinPerformanceCount(int count, params object[] list)
          {
            try
            {
                if (count == 0)
                {
                    //oLogger.LogErrorMessage(""Count sent as 0 to GetMinPerformanceCount()"");
                    return 0;
                }
                if (list.Length % 2 != 0)
                {
                    //oLogger.LogErrorMessage(""Parameter length incorrect to GetMinPerformanceCount()"");
                    return 0;
                }
              
                double perf = Double.PositiveInfinity;
                double tempCurrent = 0;
               // int flag = 0;
                int retflag = 0;

                for (int i = 0; i < (count * 2); i++)
                {
                    if (i % 2 == 0)
                    {
                        tempCurrent = Convert.ToDouble(list[i]);
                    }
                    else
                    {
                        if (perf > tempCurrent / Convert.ToDouble(list[i]))
                        {
                            perf = tempCurrent / Convert.ToDouble(list[i]);
                            retflag = ((i - 1 )/ 2);
                        }
                    }
                }
            
                return (retflag);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

 //####################################################################################################################################################################################

         public int GetMinPerformanceCount(double countd, params object[] list)
          {
            try
            { 
                int count = Convert.ToInt32(countd);
                if (count == 0)
                {
                    //oLogger.LogErrorMessage(""Count sent as 0 to GetMinPerformanceCount()"");
                    return 0;
                }
                if (list.Length % 2 != 0)
                {
                    //oLogger.LogErrorMessage(""Parameter length incorrect to GetMinPerformanceCount()"");
                    return 0;
                }
              
                double perf = Double.PositiveInfinity;
                double tempCurrent = 0;
             //   int flag = 0;
                int retflag = 0;

                for (int i = 0; i < (count * 2); i++)
                {
                    if (i % 2 == 0)
                    {
                        tempCurrent = Convert.ToDouble(list[i]);
                    }
                    else
                    {
                        if (perf > tempCurrent / Convert.ToDouble(list[i]))
                        {
                            perf = tempCurrent / Convert.ToDouble(list[i]);
                            retflag = ((i - 1 )/ 2);
                        }
                    }
                }
            
                return (retflag);
            }
            catch (Exception ex)
            {
                  throw ex;
            }
        }
 //####################################################################################################################################################################################

        public  int Min(params object[] list)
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
            catch (Exception ex)
            {
                throw ex;
            }
        }
 //####################################################################################################################################################################################

        public int Max(params object[] list)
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
                return retVal ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
 //####################################################################################################################################################################################

        public double Range(params object[] list)
        {
            try
            {
                double minVal = Double.PositiveInfinity;
                double tempVal = 0;
                double maxVal = Double.NegativeInfinity;
                               
                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal = Convert.ToDouble(o);

                        if (minVal > tempVal)
                        {
                            minVal = tempVal;
                        }
                        if (maxVal < tempVal)
                        {
                            maxVal = tempVal;
                        }
                    }
                }

                return maxVal - minVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
 //####################################################################################################################################################################################

        public double Average(params object[] list)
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
            catch (Exception ex)
            {
                throw ex;
            }
        }
 //####################################################################################################################################################################################


//####################################################################################################################################################################################

        /*Added By : Developer A(4-Sep-2019) || Asked By : Analyst B */
        public int GetValueAt(int index, params int[] list)
        {
            try
            {
                int retValue=0;
                if (list.Length == 0)
                {
                    return 0;
                }                    
                if(Int32.TryParse(list[index].ToString(),out retValue))
                    return (retValue);

                return 0;
            }
            catch (Exception ex)
            {
            //   oLogger.LogErrorMessage(""Error occurred in library function GetValueAt() : "" + ex.ToString());
                throw ex;
            }
        }
 //####################################################################################################################################################################################

        /*Added By : Developer A(4-Sep-2019) || Asked By : Analyst B */
        public string GetValueAt(int index, params string[] list)
        {
            try
            {
                string retValue = """";
                if (list.Length == 0)
                {
                    return """";
                }

                return (list[index].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
 //####################################################################################################################################################################################

           /*Added By : Developer A(4-Sep-2019) || Asked By : Analyst B */
       public double GetValueAt(int index, params double[] list)
        {
            try
            {
                double retValue = 0;
                if (list.Length == 0)
                {
                    return 0;
                }
                if (Double.TryParse(list[index].ToString(), out retValue))
                    return (retValue);

                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

                    }
            }
            ";


    }
}
