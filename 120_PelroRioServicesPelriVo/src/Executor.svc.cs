/*
 * Builds C# source from fixed preamble text, caller-supplied script fragments and a fixed library
 * of numeric helper methods, then compiles it in memory with CodeDom and returns the compiler
 * results. getCompilerParameters supplies framework references plus PELRORIO-named assemblies
 * expected beside the running assembly. generateRulePureDynamic places the fragments inside the
 * Evaluate method of a generated ScriptEvaluator class. The public ScriptStart field accumulates
 * the preamble's line count, measured by CountLinesInString. Nothing here instantiates the
 * compiled class or calls Evaluate, and a separate method writes a result row through a stored
 * procedure.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;

namespace PelroRio.Services.PelriVo
{
	/// <summary>
	/// Executor svc
	/// </summary>
	public class Executor
	{
		/// <summary>
		/// Running total of the lines in usingList plus classDeclaration, added by
		/// generateRulePureDynamic. It starts at 0 and is never reset here, so on one Executor it
		/// grows by the same amount with every call. Source lines after this offset belong to the
		/// caller's init text.
		/// </summary>
		public int ScriptStart;

		/// <summary>
		/// Builds a fresh CompilerParameters for each compile. Output is an in-memory library with
		/// debug information. References cover the listed framework DLLs plus the project
		/// assemblies found below.
		/// </summary>
		private System.CodeDom.Compiler.CompilerParameters getCompilerParameters()
		{
			try
			{
				string path = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
				System.CodeDom.Compiler.CompilerParameters objCompilerParameters = new System.CodeDom.Compiler.CompilerParameters();
				objCompilerParameters.GenerateExecutable = false;
				// GenerateInMemory with GenerateExecutable off produces a class library loaded
				// into the current process. CompiledAssembly on the results then gives it without
				// a file path.
				objCompilerParameters.GenerateInMemory = true;
				objCompilerParameters.ReferencedAssemblies.Add("System.dll");
				objCompilerParameters.ReferencedAssemblies.Add("System.Data.dll");
				objCompilerParameters.ReferencedAssemblies.Add("System.Xml.dll");
				objCompilerParameters.ReferencedAssemblies.Add("System.Linq.dll");
				objCompilerParameters.ReferencedAssemblies.Add("System.Core.dll");
				objCompilerParameters.ReferencedAssemblies.Add("System.Collections.dll");
				objCompilerParameters.ReferencedAssemblies.Add("Microsoft.CSharp.dll");
				// With warning level 0 and TreatWarningsAsErrors off, warnings are neither
				// reported nor fatal, so Errors on the results holds only real errors.
				objCompilerParameters.TreatWarningsAsErrors = false;
				objCompilerParameters.WarningLevel = 0;
				objCompilerParameters.IncludeDebugInformation = true;

				// Only assemblies that ScriptExecutor's own assembly references directly are
				// scanned. A reference whose name contains PELRORIO in any letter case is added as
				// path\Name.dll, so that file must exist in the same folder or the compile fails.
				foreach (AssemblyName item in typeof(ScriptExecutor).Assembly.GetReferencedAssemblies())
				{
					if (item.Name.ToUpper().Contains("PELRORIO"))
					{
						objCompilerParameters.ReferencedAssemblies.Add(path + "\\" + item.Name + ".dll");
					}
				}
				return objCompilerParameters;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public System.CodeDom.Compiler.CompilerResults generateRulePureDynamic(string init, string path, string output)
		{
			var oCodeProvider = new CSharpCodeProvider();
			System.CodeDom.Compiler.CompilerParameters objCompilerParameters = getCompilerParameters();

			System.CodeDom.Compiler.ICodeCompiler objCodeComplier = oCodeProvider.CreateCompiler();

			// The source is built in a fixed order. First come the using block and the class
			// header that opens Evaluate's try block. Next come init, path and output, all inside
			// that try. Last comes endOfFile, which closes the method and class and adds the
			// helper methods.
			StringBuilder oRuleProgram = new StringBuilder();
			try
			{
				oRuleProgram.Append(usingList);
				oRuleProgram.Append(classDeclaration);
				// init gets no trailing newline, so unless it ends with one, path starts on the
				// same source line as init's last line.
				oRuleProgram.Append(init);
				// The three fragments run inside Evaluate's try block, so they can call
				// GetMaxPerformance, Min, Average and the other helpers directly and may return
				// any object. If none returns, Evaluate returns an empty string.
				oRuleProgram.AppendLine(path);
				oRuleProgram.AppendLine(output);
				oRuleProgram.Append(endOfFile);
				// Compile errors do not throw. They come back in objResults.Errors, with line
				// numbers counted across the whole generated source, preamble included.
				System.CodeDom.Compiler.CompilerResults objResults = objCodeComplier.CompileAssemblyFromSource(objCompilerParameters, oRuleProgram.ToString());
				// The offset is added after compiling, whether or not compilation succeeded.
				ScriptStart += CountLinesInString(usingList);
				ScriptStart += CountLinesInString(classDeclaration);
				return objResults;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// Counts lines as one more than the number of '\n' characters. For example, "a\nb\n" has
		/// two newlines, giving 3, and an empty string gives 1. A null string throws on the first
		/// IndexOf call.
		/// </summary>
		private int CountLinesInString(string s)
		{
			int count = 1;
			int start = 0;
			while ((start = s.IndexOf('\n', start)) != -1)
			{
				count++;
				start++;     // Skip this character
			}
			return count;
		}



		/// <summary>
		/// Inserts the note master result for a token using PelriVo
		/// </summary>
		public bool DB_InsertNoteMasterUsingPelriVo(string Result, string TokenID, string NoteMasterID, string Misc1)
		{
			// Writes one row through USP_InsertNoteMasterUsingPelriVo on the database named by
			// DBN.CommonDBName. All four arguments go as string IN parameters named @Result,
			// @TokenID, @NoteMasterID and @Misc1.
			IFINIQDBAccess odbAccess = null;
			IDbDataParameter[] oPrm = null;
			try
			{
				odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				oPrm = new IDbDataParameter[]
					{
						odbAccess.GetINParameter("@Result", Result, DbType.String),
						odbAccess.GetINParameter("@TokenID", TokenID, DbType.String),
						odbAccess.GetINParameter("@NoteMasterID", NoteMasterID,DbType.String),
						odbAccess.GetINParameter("@Misc1", Misc1,DbType.String)
					};

				// Returns whatever bool ExecuteStoredProc reports. Exceptions from the factory,
				// parameter building or the call are rethrown, with the finally block clearing the
				// locals either way.
				return odbAccess.ExecuteStoredProc("USP_InsertNoteMasterUsingPelriVo", oPrm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				odbAccess = null;
				oPrm = null;
			}
		}

		/// <summary>
		/// Lists the namespaces visible to script code. The text starts with a newline and its last
		/// using line has none, so classDeclaration's leading newline ends that line. Being public,
		/// it can be replaced before generateRulePureDynamic, which both inserts it and adds its
		/// line count to ScriptStart.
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
		/// Opens namespace ScriptEvaluation, class ScriptEvaluator and its method object
		/// Evaluate(), then an open try block. Everything appended between this text and endOfFile
		/// becomes the body of that try, so braces in the caller's fragments must balance or the
		/// class will not compile.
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
		/// Supplies return "" for Evaluate, closes it, and adds helpers. Performance helpers take
		/// (numerator, denominator) pairs and return the index of the pair with the highest or
		/// lowest ratio: GetMaxPerformance(10, 2, 9, 1) compares 5 with 9 and returns 1. Odd-length
		/// lists return 0. Count variants use only the first count pairs, so a count above the pair
		/// total throws; the double overload rounds 2.5 to 2. Min and Max return the position of
		/// the first extreme non-null value. Average gives NaN when no value is non-null.
		/// GetValueAt returns list[index], or 0 or "" for an empty list.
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

        /*Added By : Alex P(4-Sep-2019) || Asked By : Sam K */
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

        /*Added By : Alex P(4-Sep-2019) || Asked By : Sam K */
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

           /*Added By : Alex P(4-Sep-2019) || Asked By : Sam K */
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
