/*
 * Compiles a set of named C# expression bodies into one class in memory and runs them with
 * arguments built from a DataSet. GenerateDLL wraps each body in a public dynamic method that
 * takes the given parameter text, and stores the compiler results on this instance.
 * GenerateArgumentsList turns each table of the DataSet into an ExpandoObject built from its first
 * row and stores these in order. InvokeFunction needs both to have run first: it creates the
 * compiled class, finds the method by name and passes the stored arguments by position. Unlike
 * ExecutionRequestClass, cell values keep their own types instead of being converted.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Reflection;
using System.Runtime.CompilerServices;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.ConfigurableFixMessageGen
{
    class ExecutionResponseClass
    {
        public CompilerResults results;
        /// <summary>
        /// Holds one element per DataSet table, in table order, and its length must match the
        /// parameter count of the invoked method or Invoke throws.
        /// </summary>
        public Object[] arguments;
        private readonly Logger oLogger;

        internal ExecutionResponseClass(Logger oLogger)
        {
            this.oLogger = oLogger ?? throw new ArgumentNullException("oLogger");
        }
        internal String InvokeFunction(string methodName)
        {
            try
            {
                object evaluateObj = results.CompiledAssembly.CreateInstance("Expressions.Expressions");

                var EvaluateMethod = evaluateObj.GetType().GetMethod(methodName);

                if (EvaluateMethod == null)
                {
                    this.oLogger.LogErrorMessage("Function " + methodName + " : Not Found");
                    // A missing method is logged and returned as text rather than thrown.
                    return "Function Not found";
                }

                this.oLogger.LogDebugMessage("Invoking Method " + methodName);
                var ret = EvaluateMethod.Invoke(evaluateObj, arguments)?.ToString();
                this.oLogger.LogDebugMessage("Method " + methodName + " invoked successfully");

                return ret;
            }
            catch (Exception ex)
            {
                // Only the message text is carried into the new exception; the original exception
                // and its stack are not attached.
                throw new Exception("Error in InvokeFunction: " + ex.Message);
            }
        }

        /// <summary>
        /// The dictionary is only read, not replaced, even though it is passed by reference.
        /// parameterList is pasted word for word into every method signature, for example "dynamic
        /// Order, dynamic Quote", and must list one parameter for each table that
        /// GenerateArgumentsList will supply.
        /// </summary>
        internal void GenerateDLL(ref Dictionary<string,string> expressionDetails, string parameterList)
        {
            try
            {
                CodeDomProvider provider = CodeDomProvider.CreateProvider("CSharp");

                CompilerParameters cParam = new CompilerParameters
                {
                    GenerateExecutable = false,
                    GenerateInMemory = true,
                    CompilerOptions = "/optimize",
                    IncludeDebugInformation = true
                };

                cParam.ReferencedAssemblies.Add("System.dll");
                cParam.ReferencedAssemblies.Add("Microsoft.CSharp.dll");
                cParam.ReferencedAssemblies.Add("System.Runtime.dll");
                cParam.ReferencedAssemblies.Add("System.Data.dll");
                cParam.ReferencedAssemblies.Add("System.Linq.dll");
                cParam.ReferencedAssemblies.Add("System.Core.dll");
                cParam.ReferencedAssemblies.Add("System.Collections.dll");

                this.oLogger.LogDebugMessage("Generating the Expression Class String");
                string strMethod = String.Empty;

                foreach (KeyValuePair<String, String> kvp in expressionDetails)
                {
                    // Replace runs only on the literal pieces and not on kvp.Value, so an @ inside
                    // an expression, as in a verbatim string, is kept, while the @ markers in the
                    // template become line breaks.
                    strMethod = strMethod + ("public dynamic " + kvp.Key + "(" + parameterList + ") {@try {@").Replace("@", Environment.NewLine) + kvp.Value + "@return \"\";@}@catch (Exception e) {@throw e;@}@}@@".Replace("@", Environment.NewLine);
                }
                strMethod = ("using System;@" +
                            "using System.Data;@" +
                            "using Microsoft.CSharp;@" +
                            "using System.Collections.Generic;@" +
                            "using System.Dynamic;@" +
                            "using System.Linq;@" +
                            "using System.Text;@" +
                            "using System.Threading.Tasks;@" +
                            "using System.ComponentModel;@" +
                            "using System.Runtime.CompilerServices;@" +
                            "namespace Expressions@" +
                            "{@" +
                            "class Expressions {@").Replace("@", Environment.NewLine) +
                            strMethod +
                            "@}@}".Replace("@", Environment.NewLine);
                this.oLogger.LogDebugMessage("Generating the Expression Class String");

                this.oLogger.LogDebugMessage("START: Compiling the Expression Class DLL");
                CompilerResults results = provider.CompileAssemblyFromSource(cParam, strMethod);
                // Only errors cause the compile to fail, warnings are ignored; only the
                // first entry is logged.
                if (results.Errors.HasErrors)
                {
                    this.oLogger.LogDebugMessage("Compilation of Expression DLL Failed : " + results.Errors[0]?.ToString());
                    throw new Exception("Compilation of the Expression Class Failed!!");
                }
                this.oLogger.LogDebugMessage("END : Successful Compilation of Expression DLL");
                // Stored on this instance, replacing the results of any earlier compile, and
                // InvokeFunction reads it from here.
                this.results = results;
            }
            catch (Exception ex)
            {
                // Compile failures arrive here too, so callers see this outer message with the
                // compile exception as its inner one.
                throw new Exception("Error while generating the Expression DLLs", ex);
            }
        }

        internal void GenerateArgumentsList(ref DataSet FIXMessageDetails)
        {
            try
            {
                // Argument i is table i of the DataSet, so the table order must match the
                // parameter order given to GenerateDLL.
                var objectList = new object[FIXMessageDetails.Tables.Count];
                var i = 0;

                foreach (DataTable dt in FIXMessageDetails.Tables)
                {
                    objectList[i++]= ConvertDataTableToExpando(dt);
                }

                this.arguments = objectList;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in GenerateArgumentsList: " + ex.Message);
            }
        }
        
        /// <summary>
        /// Converts the data table to expando.
        /// </summary>
        /// <param name="dtVals">The dt vals.</param>
        /// <returns></returns>
        private ExpandoObject ConvertDataTableToExpando(DataTable dtVals)
        {
            dynamic expandoObject = new ExpandoObject();
            try
            {
                var ColCount = dtVals.Rows.Count;

                // A table with no rows gives an expando with no members.
                if (dtVals != null && ColCount > 0)
                {
                    foreach (DataColumn dc in dtVals.Columns)
                    {
                        var column = dc.ColumnName;
                        var dataType = dc.DataType;

                        // Only the first row is used, and each value keeps its own type, with
                        // DBNull turned into null.
                        var dataValue = dtVals.Rows[0][column];
                        AddProperty(expandoObject, column.ToString(),
                            DBNull.Value.Equals(dataValue) ? null : dataValue, dataType);
                    }
                }
                return (ExpandoObject)expandoObject;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in ConvertDataTableToExpando: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the property.
        /// </summary>
        /// <param name="expando">The expando.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        private void AddProperty(ExpandoObject expando, string propertyName, object propertyValue, Type type)
        {
            try
            {
                ExpandoObject expandoDic = expando;
                var obj = propertyValue;

                // A Dictionary<string, object> column is turned into a nested expando so that an
                // expression can read its keys as members, and a null value here becomes an empty
                // expando, not null. The Add that follows throws on a repeated name.
                if (type == typeof(Dictionary<string, object>)) 
                {
                    obj = ConvertDictToExpando(propertyValue);
                }
                ((IDictionary<string, object>)expandoDic).Add(propertyName, obj);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in AddProperty: " + ex.Message);
            }
        }

        /// <summary>
        /// converts the Dictionary to expando
        /// </summary>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        private object ConvertDictToExpando(object propertyValue)
        {
            try
            {
                // Only the top-level entries are copied, so dictionaries nested inside the values
                // stay dictionaries.
                IDictionary<string, object> ex = new ExpandoObject();
                var d = (IDictionary<string,object>)propertyValue;

                if (d != null)
                {
                    foreach (var kvp in d)
                    {
                        ex.Add(kvp);
                    }
                }                
                return ex;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in ConvertDictToExpando: " + ex.Message);
            }
        }
    }
}
