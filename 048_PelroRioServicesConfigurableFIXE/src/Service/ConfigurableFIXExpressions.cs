/*
 * Turns an XML list of named C# code snippets into an in-memory assembly and runs its methods
 * against data tables. GenerateDLL reads the snippets with Readexpression and wraps each one as a
 * public string method of Expressions.Expressions, with one dynamic parameter per view name built
 * by ToCSV. It compiles that source with the CodeDOM C# provider and returns an ExcutionClass
 * holding the compile results and a copy of the view names. InvokeFunction then hands the first
 * row of each matching DataTable to the method as an ExpandoObject and calls it by reflection. It
 * depends on both fields GenerateDLL fills, so GenerateDLL must run first.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.ConfigurableFIXExpressions.Logger;
using PelroRio.Services.ConfigurableFIXExpressions.ServiceContract;
using PelroRio.SVCLib.Core.Util;
using System;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Dynamic;
using System.Runtime.CompilerServices;


namespace PelroRio.Services.ConfigurableFIXExpressions.Service
{
    public class ExcutionClass
    {
        /// <summary>
        /// Set by GenerateDLL. InvokeFunction creates its instance from the CompiledAssembly, so
        /// calling it before this is set throws.
        /// </summary>
        public CompilerResults results1;
        /// <summary>
        /// The view names in the order they became method parameters; InvokeFunction places each
        /// converted table at the same index.
        /// </summary>
        public string[] views1;

        /// <summary>
        /// Builds one argument per view name from the DataTable whose TableName equals it exactly.
        /// A view with no matching table gets null, and when two tables share a name the later one
        /// wins. An unknown method name comes back as the text "Function Not found" rather than an
        /// exception.
        /// </summary>
        public string InvokeFunction(string methodName, DataTable[] dtViewsArr)
        {

            try
            {

                // The type name must match the namespace and class written into the source by
                // GenerateDLL.
                object instance = results1.CompiledAssembly.CreateInstance("Expressions.Expressions");
                MethodInfo methodInfo = instance.GetType().GetMethod(methodName);
                object[] methodParams = new object[views1.Length];
                for (int i = 0; i < views1.Length; i++)
                {
                    // Example: with views1 {"ord","cust"} and tables named "cust" and "ord", the
                    // arguments come out in the order ord, cust, matching the generated parameter
                    // list.
                    for (int j = 0; j < dtViewsArr.Length; j++)
                    {
                        if (views1[i] == dtViewsArr[j].TableName)
                        {
                            methodParams[i] = ConvertDataTableToExpando(dtViewsArr[j]);

                        }
                    }
                }
                // This check comes after the arguments are built, so conversion errors surface
                // even when the method name is unknown.
                if (methodInfo == null)
                {
                    return "Function Not found";
                }
                else
                {
                    // The argument count always equals views1.Length, which is the generated
                    // parameter count. An exception thrown inside the snippet reaches the caller
                    // wrapped in a TargetInvocationException.
                    return methodInfo.Invoke(instance, methodParams)?.ToString();
                }
            }
            catch (Exception)
            {

                throw;
            }

        }
        #region DataTable to ExpandoObject Converter
        /// <summary>
        /// Reads only the first row: each column becomes a property named after the column. Numbers
        /// are widened to Double or Int64, and a DBNull becomes a typed zero, an empty string or a
        /// default date. A null or empty table yields an expando with no properties. Example: a
        /// Decimal column holding 12.5 gives the Double 12.5, and an Int32 column holding DBNull
        /// gives the Int64 0.
        /// </summary>
        public ExpandoObject ConvertDataTableToExpando(DataTable dtVals)
        {

            ExpandoObject expando = new ExpandoObject();
            object value = null;
            Type type = Type.GetType("System.Int32");
            string colName = "";
            string valueString;

            try
            {
                if (dtVals != null && dtVals.Rows.Count > 0)
                {
                    foreach (System.Data.DataColumn dc in dtVals.Columns)
                    {
                        colName = dc.ColumnName;

                        // Rebuilds the type name under System. A column type that does not resolve
                        // leaves type null, so the switch throws and the catch below reports the
                        // column name.
                        type = Type.GetType("System." + dc.DataType.Name);

                        switch (type.FullName)
                        {
                            case "System.Double":
                            case "System.Decimal":
                                type = Type.GetType("System.Double");
                                valueString = "0.0";
                                break;
                            case "System.Int16":
                            case "System.Int32":
                            case "System.Int64":
                            case "System.SByte":
                            case "System.Byte":
                            case "System.UInt16":
                            case "System.UInt32":
                            case "System.UInt64":
                                type = Type.GetType("System.Int64");
                                valueString = "0";
                                break;
                            // A DBNull date becomes whatever Convert.ChangeType parses from
                            // Core_Date.PelroRioDate applied to the default DateTime.
                            case "System.DateTime":
                                type = Type.GetType("System.DateTime");
                                valueString = Core_Date.PelroRioDate(new DateTime());
                                break;
                            // A TimeSpan is passed on as a DateTime by parsing its text, so
                            // 01:30:00 becomes 01:30 on the current date. A DBNull becomes
                            // 00:00:00, which is midnight of the current date.
                            case "System.TimeSpan":
                                type = Type.GetType("System.DateTime");
                                TimeSpan time = new TimeSpan();
                                valueString = time.ToString();
                                break;

                            case "System.String":
                                valueString = string.Empty;
                                break;



                            // Any other column type, such as Boolean or Guid, is added as null
                            // whatever the row holds.
                            default:
                                valueString = null;
                                break;
                        }


                        value = dtVals.Rows[0][colName];


                        if (valueString == null)
                        {
                            AddProperty(expando, colName.ToString(), null);
                        }
                        else
                        {
                            // A TimeSpan value goes through its text because Convert.ChangeType
                            // cannot turn a TimeSpan straight into a DateTime.
                            AddProperty(expando, colName.ToString(), DBNull.Value.Equals(value) ? Convert.ChangeType(valueString, type) : Convert.ChangeType(value is TimeSpan ? value.ToString() : value, type));
                        }

                        valueString = "";

                    }
                }
                return expando;
            }
            catch (Exception ex)
            {
                // Wraps the original exception with the column, target type and raw value that
                // were being processed.
                throw new Exception(("Error in ConvertDataTableToExpando " + " Column Name " + colName + " type Name " +  (type == null ? null : type.ToString()) + " column Value" + (value == null ? "" : value.ToString())), ex);
            }

        }

        /// <summary>
        /// Works through the dictionary view of the expando. An existing key is overwritten, so a
        /// repeated name keeps the last value. Any failure is reported only as false.
        /// </summary>
        private bool AddProperty(ExpandoObject expando, string propertyName, object propertyValue)
        {

            try
            {
                var expandoDict = expando as IDictionary<string, object>;
                if (expandoDict.ContainsKey(propertyName))
                    expandoDict[propertyName] = propertyValue;
                else
                    expandoDict.Add(propertyName, propertyValue);
                return true;
            }
            catch (Exception )
            {

                return false;
            }

        }
        #endregion
    }
    public class Service_ConfigurableFIXExpressions : IService_ConfigurableFIXExpressions
    {
        /// <summary>
        /// Created once in the constructor and shared by every call on this instance.
        /// </summary>
        private readonly PelroRio.NDLib.Core.Com.Logger oLogger;
        #region  Initialize Objects
        public Service_ConfigurableFIXExpressions()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
        }
        #endregion
        #region V_1.0
        private string function_string;

        /// <summary>
        /// Compiles one method per expression in the XML. Compiler errors are thrown as an
        /// ApplicationException whose text lists each error's position, number and message.
        /// </summary>
        public ExcutionClass GenerateDLL(string XML, string[] Views)
        {


            try
            {
                string function_string = "";
                Dictionary<string, string> expressions = new Dictionary<string, string>();
                // Keys are the field name attributes and values are the raw snippet text.
                expressions = new Dictionary<string, string>(Readexpression(XML));
                var codeProvider = new CSharpCodeProvider();
                var icc = codeProvider.CreateCompiler();
                CompilerParameters compilerParameters = new CompilerParameters
                {
                    GenerateExecutable = false,
                    GenerateInMemory = true
                    
                };
                // These are the only assemblies the snippets can use.
                compilerParameters.ReferencedAssemblies.Add("System.dll");

                compilerParameters.ReferencedAssemblies.Add("Microsoft.CSharp.dll");
                compilerParameters.ReferencedAssemblies.Add("System.Runtime.dll");
                compilerParameters.ReferencedAssemblies.Add("System.Data.dll");
                compilerParameters.ReferencedAssemblies.Add("System.Linq.dll");
                compilerParameters.ReferencedAssemblies.Add("System.Core.dll");
                compilerParameters.ReferencedAssemblies.Add("System.Collections.dll");

                compilerParameters.CompilerOptions = "/optimize";

                //Generate Dynamic Method Declaration from Views 

                var strViews = ToCSV(Views);
                // Example: views {"ord","cust"} and the entry ("Total", "x=1;") produce public
                // string Total(dynamic ord,dynamic cust) with try{x=1;return "";}. A snippet
                // either returns its own string or falls through to the empty one. Names are
                // pasted in verbatim, so any name that is not a valid C# identifier fails the
                // compile.
                foreach (KeyValuePair<string, string> entry in expressions)
                {


                    function_string = function_string + "public string " + entry.Key + "(" + strViews +
                   ")" + Environment.NewLine + " {try{" + Environment.NewLine + entry.Value + "return \"\";" + Environment.NewLine + "}catch (Exception except){throw except;}}" + Environment.NewLine + Environment.NewLine;
                }




                expressions = expressions.ToDictionary(x=> x.Key, x => x.Value.Trim());


                // The class and namespace are both named Expressions, which gives the fixed type
                // name that InvokeFunction instantiates.
                string code = @"
using System;
using System.Data;
using Microsoft.CSharp;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace Expressions
{
class Expressions
{
" + function_string
    + @"} } // end of namespace";

                // Writes the full generated source to the console.
                Console.Write(code);

                CompilerResults results = icc.CompileAssemblyFromSource(compilerParameters, code);
                if (results.Errors.HasErrors)
                {
                    StringWriter matchigError = new StringWriter();
                    foreach (CompilerError CompErr in results.Errors)
                    {
                        if (CompErr.IsWarning == false)
                        {
                            matchigError.WriteLine("{0}({1},{2}: error {3}: {4}",
                                CompErr.FileName,
                                CompErr.Line, CompErr.Column,
                                CompErr.ErrorNumber, CompErr.ErrorText);
                        }
                    }
                    string strFinalError = matchigError.ToString();
                    Console.Write(strFinalError);
                    if (strFinalError.Length > 0)
                    {
                        throw new System.ApplicationException(strFinalError);

                    }
                    else
                    {
                        return null;

                    }


                }
                // A successful compile is logged through the error-message channel.
                oLogger.LogErrorMessage("\n" + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + "\t----------------------------------COMPILED SUCCESS------------------------------------ \n\n");
                // The view names are copied so that later changes to the caller's array do not
                // shift InvokeFunction's parameter order.
                ExcutionClass executionClass = new ExcutionClass { results1 = results, views1 = new string[Views.Length] };
                Views.CopyTo(executionClass.views1, 0);
                return executionClass;
            }
            catch (Exception except)
            {

                throw except;
            }
        }
        /// <summary>
        /// Builds the parameter list, for example {"a","b"} gives "dynamic a,dynamic b". An empty
        /// array leaves an empty string, so Remove(-1, 1) throws; at least one view is needed. A
        /// null array throws at the foreach.
        /// </summary>
        public static string ToCSV(string[] array)
        {
            try
            {
                string final_string = "";
                foreach (var item in array)
                {
                    final_string = final_string + "dynamic " + item + ",";
                }

                return final_string.Remove(final_string.Length - 1, 1);

            }
            catch (Exception except)
            {
                Console.Write("Error occured in showxml: " + except.Message.ToString());
                throw;
            }
        }
        #region Helper
        /// <summary>
        /// Expects a root expressionList element with field children, each carrying a name
        /// attribute, and maps each name to the field's inner text. Example:
        /// &lt;expressionList&gt;&lt;field name="Total"&gt;return
        /// "1";&lt;/field&gt;&lt;/expressionList&gt; gives {"Total": "return \"1\";"}.
        /// </summary>
        public IDictionary<string, string> Readexpression(string XML)
        {

            XmlDocument xmlDoc1;
            xmlDoc1 = new XmlDocument();
            try
            {
                bool IsDocumentLoaded = false;
                if (!string.IsNullOrEmpty(XML))
                {
                    IsDocumentLoaded = true;
                    xmlDoc1.LoadXml(XML);
                }
                XmlDocument xmlModded = new XmlDocument();
                // This load runs even when the input is null or empty, so such input throws here
                // and is rethrown.
                xmlModded.LoadXml(XML);
                Dictionary<string, string> expressions = new Dictionary<string, string>();
                if (IsDocumentLoaded && xmlDoc1.SelectSingleNode(@"expressionList") != null)
                {
                    foreach (XmlNode xNode in xmlDoc1.SelectNodes(@"expressionList/field"))
                    {
                        XmlNode nn = xmlModded.CreateNode(XmlNodeType.Element, "field", "");
                        nn.InnerText = xNode.InnerText;
                        XmlAttribute the_attribute1 = xmlModded.CreateAttribute("name");
                        // A field without a name attribute makes GetNamedItem return null, and
                        // this line throws.
                        the_attribute1.Value = xNode.Attributes.GetNamedItem("name").Value;
                        nn.Attributes.Append(the_attribute1);
                        xmlModded.SelectSingleNode(@"expressionList").AppendChild(nn);
                        // A repeated name makes Add throw, so expression names must be unique.
                        expressions.Add(the_attribute1.Value, xNode.InnerText);
                    }
                }


                return expressions;
            }
            catch (Exception except)
            {
                Console.Write("Error occured in showxml: " + except.Message.ToString());
                throw;
            }

        }

        /// <summary>
        /// Counts newline characters plus one: "a\nb\n" gives 3 and an empty string gives 1. A null
        /// string throws.
        /// </summary>
        public int CountLinesInString(string s)
        {
            try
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
            catch (Exception except)
            {
                Console.Write("Error occured in showxml: " + except.Message.ToString());
                throw;
            }
        }
        #endregion
        #endregion
    }
}
