/*
 * Builds an XML response from a FIX message, shaped by an XML template sent as the request's
 * MessageForParsing. The FIX text is validated with a QuickFix DataDictionary supplied in the
 * request and flattened into a DataSet. Top-level tags become columns of table FIX, repeating
 * groups become tables named after their chain of group tags, and any field value that parses as
 * XML becomes further tables. An optional expressionList in the template is compiled through
 * ExecutionResponseClass, cached per FIX session id in DynamicDllLibraryCache, and given the
 * DataSet as arguments. ProcessXMLResponse then walks the template recursively, repeating group
 * elements according to counts stored in the DataSet. The oLogger field is set and cleared by
 * GenerateXMLMessage, so concurrent calls on one instance would share it.
 */
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.ConfigurableFixMessageGen.DataContracts;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using QuickFix.DataDictionary;
using QuickFix.Fields;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using Logger = PelroRio.NDLib.Core.Com.Logger;
using QuickFIXMessage=QuickFix.Message;
using QuickFixGroup=QuickFix.Group;

namespace PelroRio.Services.ConfigurableFixMessageGen
{
	/// <summary>
	/// XML Message Generation Class
	/// </summary>
	public class XMLMessageGeneration
	{
		/// <summary>
		/// The log file:
		/// </summary>
		private Logger oLogger;

		/// <summary>
		/// Generate XML Message.
		/// </summary>
		/// <param name="oRequest">MessgeGenRequest</param>
		/// <returns>Generated text format</returns>
		internal MessageGenResponse GenerateXMLMessage(MessageGenRequest oRequest)
		{
			try
			{
				// The FIX session id serves as the logger's request id.
				this.oLogger = StaticMember.InitializeLogger("CfgFix_MsgParse", oRequest.LoginUser, oRequest.FIXSessionId);
				if (this.oLogger == null)
				{
					throw new Exception("Error in Initializing Logger for Configurable FIX Service!");
				}
				this.oLogger.WriteMethodBeginDebugSymbol();
				oLogger.LogDebugMessage("START : Assigning request paramters to local paramters");
				// Nulls are replaced with empty strings so the later IsNullOrWhiteSpace checks and
				// log concatenations always work on a string. ResponseFormat is copied unchanged.
				// TransactionNumber, FunctionNames, AppTableNames and NoteMasterID are not carried
				// into the internal request.
				MessageGenRequestInternal messageGenRequestInternal = new MessageGenRequestInternal
				{
					LoginEntityId = oRequest.LoginEntityId,
					LoginEntityName = oRequest.LoginEntityName ?? string.Empty,
					LoginUser = oRequest.LoginUser ?? string.Empty,
					MessageForParsing = oRequest.MessageForParsing ?? string.Empty,
					ResponseFormat = oRequest.ResponseFormat,
					FIXMessage = oRequest.FIXMessage ?? string.Empty,
					FIXSessionId = oRequest.FIXSessionId ?? string.Empty,
					FIXDataDictionary = oRequest.FIXDataDictionary ?? string.Empty,
					ConfigurableFixExcutionClass = null,
					MsgLogger = oLogger
				};
				oLogger.LogDebugMessage("END : Assigning request paramters to local paramters");

				oLogger.LogDebugMessage("===========================================================");
				oLogger.LogDebugMessage("Response Generation Request Parameters");
				oLogger.LogDebugMessage("LoginEntityId : " + Convert.ToString(messageGenRequestInternal.LoginEntityId));
				oLogger.LogDebugMessage("LoginEntityName : " + messageGenRequestInternal.LoginEntityName);
				oLogger.LogDebugMessage("LoginUser : " + messageGenRequestInternal.LoginUser);
				oLogger.LogDebugMessage("FIXSessionId : " + messageGenRequestInternal.FIXSessionId);
				oLogger.LogDebugMessage("ResponeFormat : " + messageGenRequestInternal.ResponseFormat);
				oLogger.LogDebugMessage("FIXMessage :" + messageGenRequestInternal.FIXMessage);
				oLogger.LogDebugMessage("MessageForParsing : " + messageGenRequestInternal.MessageForParsing);
				oLogger.LogDebugMessage("===========================================================");

				oLogger.LogDebugMessage("START : GenerateXMLMessageInternal(messageGenRequestInternal)");
				// GenerateXMLMessageInternal catches its own failures and returns them in Error
				// with code 1000. The catch below therefore sees only failures from logger setup
				// or from this method's own steps.
				MessageGenResponse response = this.GenerateXMLMessageInternal(messageGenRequestInternal);
				oLogger.LogDebugMessage("Service response Message : " + response.MessageResponse);
				oLogger.LogDebugMessage("END   : GenerateXMLMessageInternal(messageGenRequestInternal)");

				return response;
			}
			catch (Exception ex)
			{
				if (this.oLogger != null)
				{
					this.oLogger.LogErrorMessage("Error while XML Response Generation : " + ex.Message + Environment.NewLine + "Stack Trace : " + ex.StackTrace);
				}
				// The exception is rethrown so that GenerateMessage turns it into an error
				// response with code 9999.
				throw ex;
			}
			finally
			{
				if (this.oLogger != null)
				{
					this.oLogger.WriteMethodEndDebugSymbol();
				}
				// Clearing the field ends this request's use of the logger; the next call creates
				// a new one.
				this.oLogger = null;
			}
		}

		/// <summary>
		/// Function for generation of XML
		/// </summary>
		/// <param name="oRequest"></param>
		/// <returns>Method Return Value in MessageGenResponse</returns>
		private MessageGenResponse GenerateXMLMessageInternal(MessageGenRequestInternal oRequest)
		{
			MessageGenResponse response = null;
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();

				oLogger.LogDebugMessage("Fetching FIX Message Delimiter");
				// This is the per-entity separator between FIX fields in the incoming text. A
				// blank setting falls back to "|", so a message then looks like 8=FIX.4.4|35=D|.
				string fixDelimiter = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ConfigurableFIXDelimiter", oRequest.LoginEntityId, "");
				if (string.IsNullOrWhiteSpace(fixDelimiter))
				{
					fixDelimiter = "|";
				}
				oLogger.LogDebugMessage("ConfigurableFIXDelimiter = " + fixDelimiter);

				// Parse the Input FIX Message.
				oLogger.LogDebugMessage("START : Parsing the Input FIX Message");
				DataSet FIXMessageDetails = null;
				// Both the QuickFix dictionary XML and the FIX text are required; if either is
				// missing, the request fails with code 1000.
				if (!String.IsNullOrWhiteSpace(oRequest.FIXDataDictionary) && !String.IsNullOrWhiteSpace(oRequest.FIXMessage))
				{
					FIXMessageDetails = this.FIXMessageParse(oRequest.FIXMessage, fixDelimiter, oRequest.FIXDataDictionary);
				}
				else
				{
					throw new Exception("FIX Data is missing in request.");
				}
				oLogger.LogDebugMessage("END : Parsing the Input FIX Message");
				oLogger.LogDebugMessage("Fetching the Modified DataDictionary(XML)");
				XElement xElement = null;
				if (!String.IsNullOrWhiteSpace(oRequest.MessageForParsing))
				{
					// The template decides the layout of the response. If it contains an
					// expressionList, that element is removed from xElement when the expressions
					// are compiled.
					xElement = XElement.Parse(oRequest.MessageForParsing);
				}
				else
				{
					throw new Exception("Message for parsing is missing in request.");
				}
				oLogger.LogDebugMessage("Modified Data Dictionary = " + xElement.ToString());

				// Parse the ExpressionList.
				if (string.IsNullOrWhiteSpace(oRequest.FIXSessionId))
				{
					throw new Exception("Invalid FixSessionI!!");
				}
				ExecutionResponseClass objExecutionResponse;
				DynamicDllLibraryCache objDllCache = new DynamicDllLibraryCache(oLogger);
				// Compiled expressions are reused for each FIX session id. Only on a cache miss
				// are they built from the template.
				if (objDllCache.IsDynamicDLLPresentInLibrary(oRequest.FIXSessionId))
				{
					oLogger.LogDebugMessage("Fetching already present expression executables");
					objExecutionResponse = (ExecutionResponseClass)objDllCache.GetDynamicDLLFromLibrary(oRequest.FIXSessionId);
				}
				else
				{
					oLogger.LogDebugMessage("START : Expression Executables Generation");
					objExecutionResponse = GenerateExpressionExecutables(ref xElement, FIXMessageDetails);
					oLogger.LogDebugMessage("END : Expression Executables Generation");
				}

				// When there are no expressions, objExecutionResponse is null and this step is
				// skipped. Otherwise its arguments are rebuilt from this message's DataSet on
				// every call, and the object is handed to the cache under the session id.
				if (objExecutionResponse != null)
				{
					oLogger.LogDebugMessage("START : Generating Argument list for Expression Executables");
					objExecutionResponse.GenerateArgumentsList(ref FIXMessageDetails);
					objDllCache.AddInDynamicDLLToLibrary(oRequest.FIXSessionId, objExecutionResponse);
					oLogger.LogDebugMessage("END : Generation Argument list for Expression Executables");
				}

				oLogger.LogDebugMessage("START: XML Response Generation");
				// Rendering starts at the template root with row index 0. A null
				// objExecutionResponse matters only if a leaf has ValueType EXPRESSION.
				response = new MessageGenResponse
				{
					MessageResponse = ProcessXMLResponse(xElement, ref FIXMessageDetails, ref objExecutionResponse, 0)
				};
				oLogger.LogDebugMessage("END: XML Response Generation");

				return response;
			}
			catch (Exception ex)
			{
				if (this.oLogger != null)
				{
					this.oLogger.LogErrorMessage("Error in function : GenerateXMLMessageInternal : " + ex.Message + Environment.NewLine + "Stack Trace : " + ex.StackTrace);
				}
				// The response is always null here, because it is assigned only as the try's last
				// step. Code 1000 marks a failure inside XML generation, as distinct from the 9999
				// set by GenerateMessage.
				if (response == null)
				{
					response = new MessageGenResponse
					{
						Error = new PelroRioErrorMessage()
					};
				}
				response.Error.Message = ex.Message;
				response.Error.DetailError = ex.ToString();
				response.Error.Code = Convert.ToString(1000);
				return response;
			}
			finally
			{
				// This runs on both success and failure, since the catch returns rather than
				// rethrows.
				oLogger.LogInformationMessage("XML Generation Completed.");
				oLogger.WriteMethodEndDebugSymbol();
			}
		}

		/// <summary>
		/// Function for compiling generated C# code for expressions
		/// </summary>
		/// <param name="xElement"></param>
		/// <param name="FIXMessageDetails"></param>
		/// <returns>Method Return Value in ExecutionResponseClass</returns>
		private ExecutionResponseClass GenerateExpressionExecutables(ref XElement xElement, DataSet FIXMessageDetails)
		{
			try
			{
				#region Generate DLL for ExpressionList
				oLogger.LogDebugMessage("START: Processing ExpressionLists from the Modified DataDictionary");
				// The element is passed by ref because ProcessExpressionList detaches
				// expressionList from it. The template rendered later no longer contains that
				// element, and a null result means there is nothing to compile.
				Dictionary<string, string> expressionInputs = ProcessExpressionList(ref xElement);
				oLogger.LogDebugMessage("END: Processing ExpressionLists from the Modified DataDictionary");

				if (expressionInputs != null)
				{
					oLogger.LogDebugMessage("START: Generating Parameter list from from the table names for expression list handling");
					// The parameter list gives each compiled expression one dynamic argument per
					// DataSet table, in table order.
					string parameterList = GenerateParameterList(FIXMessageDetails);
					oLogger.LogDebugMessage("END: Generation of Parameter list");

					oLogger.LogDebugMessage("START: Generating DLLs for expressions");
					ExecutionResponseClass responseClassObject = new ExecutionResponseClass(oLogger);
					responseClassObject.GenerateDLL(ref expressionInputs, parameterList);
					oLogger.LogDebugMessage("END: Generating DLLs for expressions");
					return responseClassObject;
				}
				else
				{
					return null;
				}
				#endregion
			}
			catch (Exception ex)
			{
				throw new Exception("Error in GenerateExpressionExecutables : ",ex);
			}
		}

		/// <summary>
		/// Function for generating Parameter string using the datatable names.
		/// </summary>
		/// <param name="FIXMessageDetails"></param>
		/// <returns>Method Return Value in string.</returns>
		private string GenerateParameterList(DataSet FIXMessageDetails)
		{
			try
			{
				// Each table adds "dynamic <name>, " and the trailing ", " is cut off afterwards.
				// With tables FIX and FIXT453 the result is "dynamic FIX, dynamic FIXT453". With
				// no tables the list stays empty.
				string parameterList = string.Empty;
				foreach (DataTable dt in FIXMessageDetails.Tables)
				{
					parameterList += "dynamic " + dt.TableName + ", ";
				}
				if (!string.IsNullOrWhiteSpace(parameterList))
				{
					return parameterList.Remove(parameterList.Length - 2, 2);
				}
				oLogger.LogDebugMessage("No Parameters for Expression!");
				return parameterList;
			}
			catch (Exception ex)
			{
				throw new Exception("Error in Generating Parameter list for expressions : " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Function for processing Expression List in XML.
		/// </summary>
		/// <param name="xElement"></param>
		/// <returns>Method Return Value in dictionary containing each expression with expressionname as key.</returns>
		private Dictionary<string, string> ProcessExpressionList(ref XElement xElement)
		{
			try
			{
				XElement expressionList = xElement.Element("expressionList");
				if (expressionList != null)
				{
					// The element is detached before its children are read, so the response walk
					// never renders it. An expressionList with no child elements gives null, the
					// same as a missing one.
					expressionList.Remove();
					if (expressionList.HasElements)
					{
						Dictionary<string, string> expressionInputs = new Dictionary<string, string>();
						oLogger.LogDebugMessage("START: Preparing list of Expressions");
						ExpressionParse(expressionList, ref expressionInputs);
						oLogger.LogDebugMessage("END: Preparing list of Expressions");
						return expressionInputs;
					}
				}
				return null;
			}
			catch (Exception e)
			{
				throw new Exception("Error: Could not find expressionList in MDD : " + e.Message, e);
			}
		}

		/// <summary>
		/// Function for parsing xml for expressionlist data.
		/// </summary>
		/// <param name="xElement"></param>
		/// <param name="ValueDict"></param>
		private void ExpressionParse(XElement xElement, ref Dictionary<string, string> ValueDict)
		{
			try
			{
				foreach (XElement element in xElement.Elements())
				{
					// The key is each child's name attribute, or empty if that attribute is
					// absent, and the value is the child's text. Dictionary.Add throws on a
					// repeated name, and the catch reports that as an expression-list error.
					ValueDict.Add(GetAttributeValue("name", element), element.Value);
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Error in Expression Lists in the Modified Data Dictionary" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Function to generate outer XML Tag using tagName and tagValue
		/// </summary>
		/// <param name="tagName"></param>
		/// <param name="tagValue"></param>
		/// <returns>Method Return Value as complete xml tag wrapping tagValue.</returns>
		private string XMLOuterTagGenerate(string tagName, string tagValue)
		{
			try
			{
				// Blank content or a blank name returns the content unwrapped, so empty leaves and
				// groups leave nothing in the output rather than an empty tag. Otherwise
				// ("Price","10") gives "<Price>10</Price>" followed by a newline. tagValue is
				// joined as raw text, so markup built for child elements stays markup.
				if (string.IsNullOrWhiteSpace(tagValue) || string.IsNullOrWhiteSpace(tagName))
				{
					return tagValue;
				}
				else
				{
					return ("<" + tagName + ">" + tagValue + "</" + tagName + ">\n");
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Error in Generating Response XML Generation : " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Function to fetch Value from an Attribute of an Element
		/// </summary>
		/// <param name="attributename"></param>
		/// <param name="xElement"></param>
		/// <returns>Method Return Value of the attribute, Empty string if attribute is not found.</returns>
		private string GetAttributeValue(string attributename, XElement xElement)
		{
			try
			{
				// A missing element or attribute gives an empty string. Callers' ToUpper().Equals
				// checks then evaluate to false instead of throwing.
				if (xElement != null && xElement.Attribute(attributename) != null)
				{
					return xElement.Attribute(attributename).Value;
				}
				else
				{
					return string.Empty;
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Error in fetching Attribut value from XML" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Function for fetching Value from a Particular Table FIXMessageDetails at a particular row and column
		/// </summary>
		/// <param name="FIXMessageDetails"></param>
		/// <param name="TableName"></param>
		/// <param name="ColName"></param>
		/// <param name="rowindex"></param>
		/// <returns>Method Return Value of the field at that row and col.</returns>
		private object FetchDataFromTable(ref DataSet FIXMessageDetails, string TableName, string ColName, int rowindex)
		{
			try
			{
				// A missing table or column, or a row index out of range, returns null. That
				// includes -1, which ProcessXMLResponse passes for row 0's predecessor. A cell
				// that exists but was never set returns DBNull.Value, not null.
				if (FIXMessageDetails != null && FIXMessageDetails.Tables.Contains(TableName) && rowindex >= 0 &&
					FIXMessageDetails.Tables[TableName].Rows.Count > rowindex && FIXMessageDetails.Tables[TableName].Columns.Contains(ColName))
				{
					return FIXMessageDetails.Tables[TableName].Rows[rowindex][ColName];
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Error in fetching data from datatable" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Function for Adding Value to a Particular Table FIXMessageDetails at a particular row and column
		/// </summary>
		/// <param name="dtset"></param>
		/// <param name="TableName"></param>
		/// <param name="Value"></param>
		/// <param name="position"></param>
		/// <param name="column"></param>
		/// <param name="type"></param>
		private void AddDataToTable(ref DataSet dtset, string TableName, object Value, int position, string column, Type type)
		{
			try
			{
				// The table and column are created on first use. The column's type is fixed by the
				// first call that names it.
				if (!(dtset.Tables.Contains(TableName)))
				{
					dtset.Tables.Add(new DataTable(TableName));
				}
				if (!(dtset.Tables[TableName].Columns.Contains(column)))
				{
					dtset.Tables[TableName].Columns.Add(column, type);
				}
				// The table is padded with empty rows up to the target index. With 2 rows and
				// position 4, i is 2 and the loop adds 3 rows, with indexes 2, 3 and 4.
				if (dtset.Tables[TableName].Rows.Count <= position)
				{
					int i = position - dtset.Tables[TableName].Rows.Count;
					for (int j = 0; j <= i; j++)
						dtset.Tables[TableName].Rows.Add(dtset.Tables[TableName].NewRow());
				}
				dtset.Tables[TableName].Rows[position][column] = Value;
				dtset.Tables[TableName].AcceptChanges();
			}
			catch (Exception ex)
			{
				throw new Exception("Error in Adding Data to Table : " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Function for generation of the XML 
		/// </summary>
		/// <param name="xElement"></param>
		/// <param name="FIXMessageDetails"></param>
		/// <param name="execClass"></param>
		/// <param name="parentindex"></param>
		/// <returns>Method Return Value in xml response string.</returns>
		private string ProcessXMLResponse(XElement xElement, ref DataSet FIXMessageDetails, ref ExecutionResponseClass execClass, int parentindex)
		{
			try
			{
				string xmlString = string.Empty;
				object value = null;
				// Only elements with required="Y", in any case, produce output; others are skipped
				// along with their whole subtree.
				if (GetAttributeValue("required", xElement).ToUpper().Equals("Y"))
				{
					if (xElement.HasElements)
					{
						// By default the element is rendered once, with row 0, so children of a
						// non-repeating element always read row 0.
						int grpstart = 0;
						int grpend = 1;
						//start and end of the row values used for looping
						if (GetAttributeValue("repeatYN", xElement).ToUpper().Equals("Y"))
						{
							try
							{
								// For a repeating element, the cell at parentindex in table
								// RootTag, column TagName, holds a running end count. The cell at
								// parentindex - 1 holds the previous parent's end. For example,
								// stored counts 2 and 5 give rows 0-1 for parent 0 and rows 2-4
								// for parent 1.
								value = FetchDataFromTable(ref FIXMessageDetails, GetAttributeValue("RootTag", xElement), GetAttributeValue("TagName", xElement), parentindex);
								if (value != null)
								{
									grpend = int.Parse(value.ToString());
								}
								value = FetchDataFromTable(ref FIXMessageDetails, GetAttributeValue("RootTag", xElement), GetAttributeValue("TagName", xElement), parentindex - 1);
								if (value != null)
								{
									grpstart = int.Parse(value.ToString());
								}
							}
							catch (Exception ex)
							{
								throw new Exception("Error in Modified Data Dictionary for repeating group or field", ex);
							}
						}
						// Each row i renders every child with i as its row index, and the result
						// is wrapped in this element's name.
						for (int i = grpstart; i < grpend; i++) //loop used for repeating fields
						{
							string temp = string.Empty;
							foreach (XElement element in xElement.Elements())
							{
								temp += ProcessXMLResponse(element, ref FIXMessageDetails, ref execClass, i);
							}
							xmlString += XMLOuterTagGenerate(GetAttributeValue("name", xElement), temp);
						}
					}
					else
					{
						string tagName = GetAttributeValue("name", xElement);
						if (string.IsNullOrEmpty(tagName))
						{
							throw new Exception("Name Attribute Not Defined");
						}
						string tagValue = string.Empty;
						// GRID leaves take their value from a source chosen by TagType. CONSTANT
						// uses the element's text, and FIX uses the cell as a string. XML reads
						// "Value" from the dictionary that ParseXML stored, and ATTRIBUTE reads
						// the entry named by the element's text.
						if (GetAttributeValue("ValueType", xElement).ToUpper().Equals("GRID"))
						{
							string tagType = GetAttributeValue("TagType", xElement).ToUpper();
							if (tagType == "CONSTANT")
							{
								tagValue += xElement.Value;
							}
							else
							{
								value = FetchDataFromTable(ref FIXMessageDetails, GetAttributeValue("RootTag", xElement), GetAttributeValue("TagName", xElement), parentindex);
								// DBNull comes from a padded row whose cell was never set. A
								// missing value is logged, and the empty tagValue then drops the
								// tag.
								if (value != null && value != (object)DBNull.Value)
								{
									if (tagType == "FIX")
									{
										tagValue += value.ToString();
									}
									else if (tagType == "XML")
									{
										tagValue += ((Dictionary<string, object>)value)["Value"].ToString();
									}
									else if (tagType == "ATTRIBUTE")
									{
										tagValue += ((Dictionary<string, object>)value)[xElement.Value].ToString();
									}
								}
								else
								{
									oLogger.LogErrorMessage("Value not found for " + tagType + " : " + xElement.Value);
								}
							}
						}
						else if (GetAttributeValue("ValueType", xElement).ToUpper().Equals("EXPRESSION"))
						{
							// The function name is the text after the first ':' between the first
							// '[' and ']'. For "[EXPR:CalcPrice]" the substring is
							// "[EXPR:CalcPrice" and the name is "CalcPrice".
							string temp = xElement.Value;
							int start = temp.IndexOf("[");
							int end = temp.IndexOf("]");
							temp = temp.Substring(start, (end - start)).Split(new char[] { ':' }, 2)[1];
							tagValue += execClass.InvokeFunction(temp);
						}
						// Any other ValueType leaves tagValue empty, so no tag is written.
						xmlString += XMLOuterTagGenerate(tagName, tagValue);
					}
				}
				return xmlString;
			}
			catch (Exception ex)
			{
				throw new Exception("Error in Processing the Response : " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Function for Parsing the FIX Message into fields and groups and storing each fetched value into the dataset
		/// </summary>
		/// <returns>Method Return Value as Completely Parsed XML in DataSet</returns>
		private DataSet FIXMessageParse(string FIXMessage, string FIXDelimiter, string FIXDataDictionary)
		{
			try
			{

				// The dictionary XML arrives as text and is loaded from a UTF-8 stream. The custom
				// delimiter is replaced by SOH (0x01), the field separator QuickFix expects. The
				// message is then validated against the same dictionary for both its session and
				// application parts.
				DataDictionary quickDataDict = new DataDictionary(new MemoryStream(Encoding.UTF8.GetBytes(FIXDataDictionary)));
				QuickFIXMessage quickFixMessage = new QuickFIXMessage();
				quickFixMessage.FromString(FIXMessage.Replace(FIXDelimiter, "\x01"), true, quickDataDict, quickDataDict);

				// The raw text is also split on the delimiter so that fields are walked in their
				// original order. QuickFix supplies the tags that start repeating groups.
				string[] splitFIXMessage = FIXMessage.Split(new string[] { FIXDelimiter }, StringSplitOptions.RemoveEmptyEntries);
				List<int> tagsInMessage = quickFixMessage.GetGroupTags();

				DataSet DsFIXMsgDetails = new DataSet();
				string tableName = "FIX";

				for (int i = 0; i < splitFIXMessage.Length; i++)
				{
					string currentMessage = splitFIXMessage[i];

					if (!string.IsNullOrWhiteSpace(currentMessage))
					{
						string[] currentMessageSplit = currentMessage.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
						string fixfield = currentMessageSplit[0].Trim();

						if (currentMessageSplit.Length == 2)
						{
							string fixValue = currentMessageSplit[1].Trim();

							// Every top-level field goes into row 0 of table FIX, in a column
							// named "T" plus the tag number; for example, 55=ABC becomes FIX.T55 =
							// "ABC".
							AddDataToTable(ref DsFIXMsgDetails, tableName, fixValue, 0, "T" + fixfield, typeof(string));
							//check if the tag is a group.
							if (tagsInMessage.Contains(Int32.Parse(fixfield)))
							{
								oLogger.LogDebugMessage("START: Processing FIX Group : " + fixfield);
								// A group's entries go to table FIX plus "T" plus the tag, for
								// example FIXT453. The number of fields processed is added to i so
								// that those fields are not read again as top-level ones.
								i += ProcessFIXGroup(quickFixMessage, null, Int32.Parse(fixfield), Int32.Parse(fixValue), 0, ref DsFIXMsgDetails, tableName + "T" + fixfield);
								oLogger.LogDebugMessage("END: Processing FIX Group : " + fixfield);
							}
							else
							{
								try
								{
									// Values that are not group counts are tried as XML. Text that
									// fails to parse throws and is ignored, so plain values add no
									// extra tables.
									XElement element = XElement.Parse(fixValue);
									DataSet newDS = new DataSet();
									ParseXML(element, ref newDS, new Dictionary<string, int>(), "");
									DsFIXMsgDetails.Merge(newDS);
								}
								catch (Exception)
								{
								}
							}
						}
					}
				}
				return DsFIXMsgDetails;
			}
			catch (Exception ex)
			{
				throw new Exception("Error while Parsing the Input FIX Message : " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Function for processing the FIX Goup and Entering Parsed values into DataSetonto the Dataset
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="parentgrp"></param>
		/// <param name="tag"></param>
		/// <param name="currentGrpCnt"></param>
		/// <param name="globalGrpCnt"></param>
		/// <param name="DsFIXMsgDetails"></param>
		/// <param name="tableName"></param>
		/// <returns>Method Return Value is the Grand total of the total parsed fields and groups</returns>
		private int ProcessFIXGroup(QuickFIXMessage msg, QuickFixGroup parentgrp, int tag, int currentGrpCnt, int globalGrpCnt, ref DataSet DsFIXMsgDetails, string tableName)
		{
			try
			{
				// localCount totals every non-blank field stored, including fields of nested
				// groups, so the caller can skip that many split fields.
				int localCount = 0;
				//loop for group count.
				for (int i = 1; i <= currentGrpCnt; i++)
				{
					QuickFixGroup grp;
					//Check if the group is a subgroup of another group.
					if (parentgrp != null)
					{
						grp = parentgrp.GetGroup(i, tag);
					}
					else
					{
						// QuickFix numbers group entries from 1, which is why i starts at 1.
						grp = msg.GetGroup(i, tag);
					}

					//Fetch all tags in the Group.
					List<int> sub_tagsInMessage = grp.GetGroupTags();
					foreach (KeyValuePair<int, IField> item in grp)
					{

						int tag_key = item.Key;
						//fetch all fields in the Group.
						if (item.Value != null && !string.IsNullOrWhiteSpace(item.Value.ToString()))
						{
							string tag_value = item.Value.ToString();
							if (sub_tagsInMessage.Contains(tag_key))
							{
								int oldGroupcount = 0;
								//START: Fetching previous total counter of the tag
								object value = FetchDataFromTable(ref DsFIXMsgDetails, tableName, "T" + tag_key.ToString(), globalGrpCnt + i - 2);
								if (value != null)
								{
									oldGroupcount = Int32.Parse(value.ToString());
								}
								//END:
								// recursive call to this function.
								localCount += ProcessFIXGroup(msg, grp, tag_key, Int32.Parse(tag_value), oldGroupcount, ref DsFIXMsgDetails, tableName + "T" + tag_key.ToString());
								//+ the count of the individual tags with respect to globalcounter.
								int count = Int32.Parse(tag_value) + oldGroupcount;
								tag_value = count.ToString();
							}
							else
							{
								try
								{
									// As at the top level, a value that parses as XML adds its own
									// tables, and any other value is skipped silently.
									XElement element = XElement.Parse(tag_value);
									DataSet newDS = new DataSet();
									ParseXML(element, ref newDS, new Dictionary<string, int>(), "");
									DsFIXMsgDetails.Merge(newDS);
								}
								catch (Exception)
								{
								}
							}
							//Adding each item to the dataset with tablename and column as tagno (T suffix is added in table/column name to recognise it as fix tag in the mdd with expressions)
							AddDataToTable(ref DsFIXMsgDetails, tableName, tag_value, globalGrpCnt + i - 1, "T" + tag_key.ToString(), typeof(string));
							localCount++;
						}
					}
				}
				return localCount;
			}
			catch (Exception ex)
			{
				throw new Exception("Error while Parsing the FIX Group : " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Function for Parsing the XML Data inside a FIX Tag and Storing it inside DataSet.
		/// </summary>
		/// <param name="xElement"></param>
		/// <param name="XMLDataSet"></param>
		/// <param name="grpcnt"></param>
		/// <param name="roottag"></param>
		private void ParseXML(XElement xElement, ref DataSet XMLDataSet, Dictionary<string, int> grpcnt, string roottag)
		{
			try
			{
				// An element with children opens a group, and its table name is the chain of
				// ancestor local names. For <Order><Leg><Px>1</Px></Leg></Order>, Px is stored in
				// table OrderLeg and the Leg count in table Order.
				if (xElement.HasElements)
				{
					string tagName = xElement.Name.LocalName;
					string tableName = roottag;
					if (grpcnt.ContainsKey(tableName + tagName))
					{
						// Repeated siblings advance the counter, so the n-th occurrence (counting
						// from 0) writes its leaves to row n. It also records n + 1 at the
						// parent's row, so two <Leg> elements leave Order.Leg at 2.
						grpcnt[tableName + tagName]++;
					}
					else
					{
						grpcnt[tableName + tagName] = 0;
					}
					// The root element only starts the table name; no count is recorded for it.
					if (xElement.Parent != null)
					{
						AddDataToTable(ref XMLDataSet, roottag, grpcnt[tableName + tagName] + 1, grpcnt[roottag], tagName, typeof(int));
					}
					tableName += tagName;
					foreach (XElement element in xElement.Elements())
					{
						ParseXML(element, ref XMLDataSet, grpcnt, tableName);
					}
				}
				else
				{
					string tagName = xElement.Name.LocalName;
					// A leaf is stored as a dictionary of attribute local names to values, plus
					// "Value" for its text. Tag types XML and ATTRIBUTE read these entries back.
					Dictionary<string, object> tempDictionary = new Dictionary<string, object>();
					if (xElement.HasAttributes)
					{
						foreach (XAttribute item in xElement.Attributes())
						{
							tempDictionary.Add(item.Name.LocalName, item.Value);
						}
					}
					tempDictionary.Add("Value", xElement.Value);
					// The row is the current occurrence of the enclosing element, taken from
					// grpcnt[roottag].
					AddDataToTable(ref XMLDataSet, roottag, tempDictionary, grpcnt[roottag], tagName, typeof(Dictionary<string, object>));
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Error in XMLElementParse" + ex.Message, ex);
			}
		}
	}
}
