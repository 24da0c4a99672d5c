/*
 * Turns a set of named C# expressions into methods of a class compiled in memory, and runs those
 * methods against data tables. GenerateDLL reads the name and body pairs from an expressionList
 * XML and wraps each body in a public dynamic method whose parameters are named after the given
 * views. It then compiles the class Expressions.Expressions and returns a new instance that holds
 * the compiler results and a copy of the view names. InvokeFunction must be called on that
 * returned instance: it matches each view name to a DataTable by TableName, turns the table's
 * first row into an ExpandoObject of typed values, and passes those objects to the named method by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.CodeDom.Compiler;
using System.IO;
using System.Xml;
using System.Dynamic;
using PelroRio.NDLib.Core.Com;
using System.Text;
using Newtonsoft.Json;

namespace PelroRio.Services.ConfigurableFixMessageGen
{
    class ExecutionRequestClass
    {
        /// <summary>
        /// Set only on the instance that GenerateDLL returns, and InvokeFunction reads
        /// CompiledAssembly from it.
        /// </summary>
        internal CompilerResults results;
        /// <summary>
        /// Parameter names of every compiled method, in order; position i in this array decides
        /// which DataTable is passed as argument i.
        /// </summary>
        internal string[] views;
        private readonly Logger oLogger;

        internal ExecutionRequestClass(Logger oLogger)
        {
            this.oLogger = oLogger ?? throw new ArgumentNullException("oLogger");
        }

        internal ExecutionRequestClass GenerateDLL(string XML, string[] Views)
        {
            string str = "";

            try
            {
                var exprArr = new Dictionary<string, string>();
                // Keys become method names and values become method bodies word for word, so a
                // body must be complete C# statements, for example return Order.Px;.
                exprArr = new Dictionary<string, string>(Readexpression(XML));

                CompilerParameters objCompilerParameters = new CompilerParameters
                {
                    GenerateExecutable = false,
                    IncludeDebugInformation = false,
                    GenerateInMemory = true,
                    CompilerOptions = "/optimize"
                };
                objCompilerParameters.ReferencedAssemblies.Add("System.dll");
                objCompilerParameters.ReferencedAssemblies.Add("Microsoft.CSharp.dll");
                objCompilerParameters.ReferencedAssemblies.Add("System.Runtime.dll");
                objCompilerParameters.ReferencedAssemblies.Add("System.Data.dll");
                objCompilerParameters.ReferencedAssemblies.Add("System.Linq.dll");
                objCompilerParameters.ReferencedAssemblies.Add("System.Core.dll");
                objCompilerParameters.ReferencedAssemblies.Add("System.Collections.dll");

                
                // For the views Order and Quote this gives "dynamic Order,dynamic Quote", and an
                // empty array throws inside ToCSV.
                var viewsString = ToCSV(Views);
                // With the key Price, the view Order and the body return Order.Px;, the loop
                // yields public dynamic Price(dynamic Order) { try { return Order.Px; return ""; }
                // catch ... }, where the trailing return can't be reached and causes only a
                // warning.
                foreach (KeyValuePair<String, String> kvp in exprArr)
                {
                    // Each method body is followed by return "" so that an expression without its
                    // own return still compiles.
                    str = str + "public dynamic " + kvp.Key + "(" + viewsString + ")" + Environment.NewLine + " {try{" + Environment.NewLine + kvp.Value + "return \"\";" + Environment.NewLine + "}catch (Exception except){throw except;}}" + Environment.NewLine + Environment.NewLine;
                }

                exprArr = exprArr.ToDictionary(x => x.Key, x => x.Value.Trim());
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("  using System; ");
                sb.AppendLine("  using System.Data; ");
                sb.AppendLine("  using Microsoft.CSharp; ");
                sb.AppendLine("  using System.Collections.Generic; ");
                sb.AppendLine("  using System.Dynamic; ");
                sb.AppendLine("  using System.Linq; ");
                sb.AppendLine("  using System.Text; ");
                sb.AppendLine("  using System.Threading.Tasks; ");
                sb.AppendLine("  using System.ComponentModel; ");
                sb.AppendLine("  using System.Runtime.CompilerServices; ");
                sb.AppendLine("  namespace Expressions ");
                sb.AppendLine("  { ");

                sb.AppendLine("  class Expressions ");
                sb.AppendLine("  { ");

                // All methods sit in one class, and the dictionary keys are unique, so method
                // names can't repeat, but a key that is not a valid C# identifier makes the
                // compile fail.
                sb.Append(" ").AppendLine(str);
                sb.AppendLine("   } ");
                sb.AppendLine("   } ");

                // The full source is logged before compiling, so the line and column numbers in
                // any compile error can be matched to this text.
                oLogger.LogDebugMessage(sb.ToString());
                CompilerResults cr = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(objCompilerParameters, new string[] { sb.ToString() });
                // Only errors fail the compilation; warnings alone still give a compiled class.
                if (cr.Errors.HasErrors)
                {
                    // Each error is written as file(line,column: error number: text, one per line,
                    // and all of them are joined into a single exception message.
                    StringWriter error = new StringWriter();
                    foreach (CompilerError ce in cr.Errors)
                    {
                        if (!ce.IsWarning)
                        {
                            error.WriteLine("{0}({1},{2}: error {3}: {4}",
                            ce.FileName, ce.Line, ce.Column, ce.ErrorNumber, ce.ErrorText);
                        }
                    }

                    string errorLog = error.ToString();
                    if (errorLog.Length > 0)
                        throw new Exception(errorLog);

                    return null;
                }
                else
                {
                    oLogger.LogErrorMessage("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------COMPILED SUCCESS------------------------------------ \n\n");
                    // A new instance is returned and this one is left without results. The views
                    // array is copied, so later changes to the caller's array do not reach it.
                    ExecutionRequestClass returnClass = new ExecutionRequestClass(oLogger)
                    {
                        results = cr,
                        views = new string[Views.Length]
                    };
                    Views.CopyTo(returnClass.views, 0);
                    return returnClass;
                }

            }
            catch (Exception ex)
            {
                // Every failure, compile errors included, is logged here before it is rethrown.
                oLogger.LogErrorMessage(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Invokes the function.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="dtViewsArr">The dt views arr.</param>
        /// <returns></returns>
        public string InvokeFunction(string methodName, DataTable[] dtViewsArr)
        {
            try
            {
                // A fresh instance of the compiled class is created on every call, so the
                // generated methods keep no state from one call to the next.
                object objMeth = results.CompiledAssembly.CreateInstance("Expressions.Expressions");
                var d = objMeth.GetType().GetMethod(methodName);
                var vwCnt = views.Length;
                var args = new object[vwCnt];

                // Tables are matched by exact, case-sensitive name. When several tables share a
                // name the last one wins, and a view with no matching table is passed as null.
                for (int i = 0; i < vwCnt; i++)
                {
                    for (int j = 0; j < dtViewsArr.Length; j++)
                    {
                        if (views[i] == dtViewsArr[j].TableName)
                        {
                            args[i] = this.ConvertDataTableToExpando(dtViewsArr[j]);
                        }
                    }
                }
                if (d == null)
                {
                    // A missing method is reported as this text and not as an exception, so
                    // callers must compare the result with it.
                    return "Function Not found";
                }
                // Compiled bodies default to "", and an expression that returns null gives null.
                return d.Invoke(objMeth, args)?.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Converts the data table to expando.
        /// </summary>
        /// <param name="dtVals">The dt vals.</param>
        /// <returns></returns>
        private ExpandoObject ConvertDataTableToExpando(DataTable dtVals)
        {
            ExpandoObject expandoObject = new ExpandoObject();
            object dataValue = null;
            Type dataTypeName = Type.GetType("System.Int32");
            string column = "";
            try
            {
                
                // Only the first row is read, and a null or empty table gives an expando with no
                // members.
                if (dtVals != null && dtVals.Rows.Count > 0)
                {
                    foreach (DataColumn dc in dtVals.Columns)
                    {
                        column = dc.ColumnName;
                        // The column type is looked up again by its short name in the System
                        // namespace. A name that does not resolve gives null, reading FullName
                        // then throws, and the catch reports the error with the column name.
                        dataTypeName = Type.GetType("System." + dc.DataType.Name);
                        String defaultValue;
                        // Each case picks the type the value is converted to and a text default
                        // used when the cell is DBNull; for example a Decimal 12.5 becomes the
                        // Double 12.5, and a DBNull Int16 becomes the Int32 0.
                        switch (dataTypeName.FullName)
                        {
                            case "System.Decimal":
                            case "System.Double":
                                dataTypeName = Type.GetType("System.Double");
                                defaultValue = "0.0";
                                break;
                            // Int64, UInt32 and UInt64 are converted to Int64, so UInt64 values above
                            // 9223372036854775807 make Convert.ChangeType throw an OverflowException;
                            // the other integer types are converted to Int32.
                            case "System.Int64":
                            case "System.UInt32":
                            case "System.UInt64":
                                dataTypeName = Type.GetType("System.Int64");
                                defaultValue = "0";
                                break;
                            case "System.Int16":
                            case "System.SByte":
                            case "System.Int32":
                            case "System.Byte":
                            case "System.UInt16":
                                dataTypeName = Type.GetType("System.Int32");
                                defaultValue = "0";
                                break;
                            case "System.DateTime":
                                dataTypeName = Type.GetType("System.DateTime");
                                defaultValue = Core_Date.PelroRioDate(new DateTime());
                                break;
                            // The target type becomes DateTime; a TimeSpan value is converted
                            // through its text, as the DBNull default is, so it gives today's
                            // date at that time.
                            case "System.TimeSpan":
                                dataTypeName = Type.GetType("System.DateTime");
                                defaultValue = new TimeSpan().ToString();
                                break;
                            // String keeps the type it resolved to, so a DBNull cell gives an
                            // empty string.
                            case "System.String":
                                defaultValue = string.Empty;
                                break;
                            // Types that are not listed, Boolean and Guid among them, get a null
                            // default, and the branch below then stores null for the column
                            // whatever the row holds.
                            default:
                                defaultValue = null;
                                break;
                        }
                        dataValue = dtVals.Rows[0][column];
                        if (defaultValue == null)
                        {
                            AddProperty(expandoObject, column.ToString(),null);
                        }
                        else
                        {
                            // The default text is parsed by Convert.ChangeType, so each default
                            // must be text that the target type accepts; TimeSpan cells are also
                            // passed as text.
                            AddProperty(expandoObject, column.ToString(), DBNull.Value.Equals(dataValue)
                            ? Convert.ChangeType(defaultValue, dataTypeName)
                            : Convert.ChangeType(dataValue is TimeSpan ? dataValue.ToString() : dataValue, dataTypeName));
                        }

                    }
                    
                }
                return expandoObject;
            }
            catch (Exception ex)
            {
                // The wrapped message names the column, the target type and the raw value handled
                // last, and keeps the original exception as the inner one.
                throw new Exception("Error in ConvertDataTableToExpando  Column Name " + column + " type Name " + dataTypeName?.ToString() + " column Value" + (dataValue?.ToString() ?? ""), ex);
               
            }
            
        }

        /// <summary>
        /// Adds the property.
        /// </summary>
        /// <param name="expando">The expando.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        private void AddProperty(ExpandoObject expando, string propertyName, object propertyValue)
        {
            try
            {
                // Writing through the dictionary view lets a name known only at run time become a
                // member, and an existing member is overwritten instead of Add throwing.
                var expandoDic = (IDictionary<string, object>)expando;
                if (expandoDic.ContainsKey(propertyName))
                {
                    expandoDic[propertyName] = propertyValue;
                }
                else
                {
                    expandoDic.Add(propertyName, propertyValue);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads expressionList/field elements into a map from name to text; for example
        /// &lt;expressionList&gt;&lt;field name="Price"&gt;return
        /// Order.Px;&lt;/field&gt;&lt;/expressionList&gt; maps Price to return Order.Px;. A null or
        /// empty string reaches LoadXml on the second document and throws, and that failure, like
        /// any other, is logged and rethrown.
        /// </summary>
        private IDictionary<String, String> Readexpression(String XML)
        {
            XmlDocument childXmlDoc = new XmlDocument();
            bool ValidXml = false;
            
            childXmlDoc = new XmlDocument();
            try
            {

                if (!String.IsNullOrEmpty(XML))
               {
                   ValidXml = true; 
                   childXmlDoc.LoadXml(XML);
               }

               XmlDocument parentXmlDoc = new XmlDocument();
               parentXmlDoc.LoadXml(XML);
               Dictionary<string, string> commands = new Dictionary<string, string>();

               // Without a root element named expressionList the result is empty, and the compiled
               // class then has no methods.
               if (ValidXml && childXmlDoc.SelectSingleNode("expressionList") != null)
               {
                   XmlNode node_cmd;
                   foreach (XmlNode node in childXmlDoc.SelectNodes("expressionList/field"))
                   {
                       node_cmd = parentXmlDoc.CreateNode(XmlNodeType.Element, "field", "");
                       node_cmd.InnerText = node.InnerText; ;
                       XmlAttribute xa = parentXmlDoc.CreateAttribute("name");
                       xa.Value = node.Attributes.GetNamedItem("name").Value; 
                       node_cmd.Attributes.Append(xa);
                       parentXmlDoc.SelectSingleNode("expressionList").AppendChild(node_cmd);
                       // A repeated name makes Dictionary.Add throw, and a field without a name
                       // attribute fails when its value is read.
                       commands.Add(xa.Value, node.InnerText);
                   }
               }
               
               
                return commands;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occured in showxml: " + ex.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Builds the parameter list text by appending "dynamic name," for each entry and dropping
        /// the last comma, which is why an empty array makes Remove throw.
        /// </summary>
        private string ToCSV(string[] array)
        {
            try
            {
                int i = 0;
                string count = "";
                foreach (string j in array)
                {
                    count = count + "dynamic " + j + ",";
                    i++;
                }

                return count.Remove(count.Length - 1, 1);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occured in showxml: " + ex.Message.ToString());
                throw;
            }
        }
    }
}
