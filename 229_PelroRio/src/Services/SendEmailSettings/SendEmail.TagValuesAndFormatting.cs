/*
 * Resolves the bracketed placeholder tags of an email template into display values, working on a
 * tag_info DataTable with one row per tag. GetTagValueFromDt drives the main path. It matches tags
 * against format metadata from the database, fetches the deal's values with a built select list,
 * formats them through FormatValue and fills FUNCTION tags via EvaluateFunction. The
 * fixing-reminder methods build and dedupe tag_info from regex matches and fill UDATF_ tags. The
 * methods share the objDB field, recreated before each database call, and the dtTagValue field,
 * which GetTagValueFromDt assigns and GetAllSpecialTagValues reads. Most methods log and swallow
 * exceptions, reporting false or an empty string, while FormatValue, InsertCcyRoundingInDatatable
 * and ReplaceHashSymbolWithColonSymbol rethrow.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Market;
using PelroRio.Services.SendEmail_Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.SendEmailSettings
{
	public partial class SendEmail : ISendEmailSetting
	{
		/// <summary>
		/// Sets TAG_FORMAT, COLUMN_NAME and TAG_VALUE on the tag_info rows and returns true once
		/// values are resolved. It returns false when the value query yields no row or when
		/// anything throws, including a FormatValue parse error.
		/// </summary>
		private bool GetTagValueFromDt(DataTable tag_info, string _Deal_No, string _EmailSetting, string _dealType, string _FIXTAG, string _FIXTAG_REPLYTO, string template_id, string EmailAlertName, string RFQID, string ens_id)
		{
			try
			{
				Logit.LogInformationMessage("Function execution start GetTagValueFromDt. ");
				string tagList = string.Empty;
				// Aggregate without a seed throws on an empty tag_info, which the catch turns into
				// false; two tags give e.g. "D_AMT,D_CCY".
				tagList = (from row in tag_info.AsEnumerable()
							  select row["TAGS_WITHOUT_BRACKETS"].ToString()).Aggregate((string s1, string s2) => s1 + "," + s2);
				Logit.LogInformationMessage("l1");
				// Aggregate adds no trailing comma, so this trim only applies when the last tag
				// text is empty or itself ends with a comma.
				if (tagList != "" && tagList.EndsWith(","))
				{
					tagList = tagList.Substring(0, tagList.LastIndexOf(","));
					Logit.LogDebugMessage("Collect all tag present in template file using comma seperated value. " + tagList);
				}
				objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
				// The result supplies the TemplateColumn, DTI_Precision, COLUMN_NAME, ALIAS_NAME
				// and DTI_TAG_VALUE columns read here and by GetTableAliasTagValue.
				DataTable dtTagFormat = objDB.GetTagFormatValue(tagList, template_id);
				Logit.LogInformationMessage("dtTagFormat datatable total rows " + dtTagFormat.Rows.Count);
				DataRow[] drTagFormat;
				for (int j = 0; j < tag_info.Rows.Count; j++)
				{
					// Matches on the full bracketless tag. Column names in DataRow lookups are
					// case-insensitive when unique, so Tag_Format and TAG_FORMAT name the same
					// column.
					drTagFormat = dtTagFormat.Select("TemplateColumn='" + tag_info.Rows[j]["TAGS_WITHOUT_BRACKETS"].ToString() + "'");
					if (drTagFormat.Length != 0)
					{
						// Whatever DTI_Precision holds becomes the style FormatValue interprets
						// later: an integer decimal count or a keyword such as AMT or DD-MMM-YYYY.
						tag_info.Rows[j]["Tag_Format"] = drTagFormat[0]["DTI_Precision"];
						tag_info.Rows[j]["Column_Name"] = drTagFormat[0]["COLUMN_NAME"];
						continue;
					}
					// Unmatched tags for which CheckSpecialTag is false get TagNotFound in both
					// columns. This keeps them out of the select list below and leaves the marker
					// as their text. Special tags are left for EvaluateFunction.
					if (!CheckSpecialTag(tag_info.Rows[j]["without_alias_tag_value"].ToString()))
					{
						tag_info.Rows[j]["Tag_Format"] = "TagNotFound";
						tag_info.Rows[j]["Tag_Value"] = "TagNotFound";
						Logit.LogInformationMessage("For tag " + tag_info.Rows[j]["without_alias_tag_value"] + " value set as TagNotFound.");
					}
				}
				drTagFormat = null;
				dtTagFormat.Dispose();
				tag_info.AcceptChanges();
				Logit.LogInformationMessage("Tag_Format columns value is set into tag_info datatable");
				string aliasTagList = string.Empty;
				// Builds the select list for the remaining non-special tags, e.g. "d.Amount as
				// [D_AMT],d.Ccy as [D_CCY]", which getTagValueFromColumnName receives.
				for (int i = 0; i < tag_info.Rows.Count; i++)
				{
					if (!CheckSpecialTag(tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString()) && tag_info.Rows[i]["TAG_VALUE"].ToString().ToUpper() != "TagNotFound".ToUpper())
					{
						aliasTagList = aliasTagList + GetTableAliasTagValue(dtTagFormat, tag_info.Rows[i]["COLUMN_NAME"].ToString()) + ",";
					}
				}
				if (aliasTagList != "" && aliasTagList.EndsWith(","))
				{
					aliasTagList = aliasTagList.Substring(0, aliasTagList.LastIndexOf(","));
					Logit.LogInformationMessage("template tag list value which is use for getting actual record from database is " + aliasTagList);
				}
				// An empty list means no tag reached the select list, so the work goes to
				// GetAllSpecialTagValues instead.
				if (aliasTagList != "")
				{
					Logit.LogInformationMessage("tagList not blank");
					DataTable dtFormatingValueFromCCYPair = new DataTable();
					DataTable dtFormatingActualValue = new DataTable();
					objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
					// Rounding is loaded only for the DEAL type, in any case. For other types
					// dtFormatingActualValue gets no Currency column, and FormatValue uses zero
					// decimals for currency styles.
					if (_dealType.ToString().ToUpper() == "DEAL")
					{
						Logit.LogInformationMessage("_DealSubtype!=CustomerReport");
						dtFormatingValueFromCCYPair = objDB.GettCurrencyFormatingValue(_Deal_No, _dealType);
						if (dtFormatingValueFromCCYPair.Rows.Count > 0)
						{
							// Called only when the lookup returned a row, since
							// InsertCcyRoundingInDatatable reads row 0.
							InsertCcyRoundingInDatatable(dtFormatingValueFromCCYPair, dtFormatingActualValue);
						}
					}
					objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
					// Assigns the shared dtTagValue field; only its first row is ever read.
					dtTagValue = objDB.getTagValueFromColumnName(_Deal_No, _EmailSetting, aliasTagList, _dealType);
					dtTagValue.AcceptChanges();
					Logit.LogInformationMessage("dtTagValue total rows= " + dtTagValue.Rows.Count + " total column count " + dtTagValue.Columns.Count);
					if (dtTagValue.Rows.Count > 0)
					{
						Logit.LogDebugMessage("F1");
						for (int i = 0; i < tag_info.Rows.Count; i++)
						{
							if (Email_Show_Limited_Log == "N")
							{
								Logit.LogDebugMessage("F2");
							}
							// A tag is filled when a result column is named like its
							// WITHOUT_ALIAS_TAG_VALUE, and the value is formatted with the tag's
							// TAG_FORMAT.
							if (dtTagValue.Columns.Contains(tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString()))
							{
								Logit.LogDebugMessage("F3");
								Logit.LogDebugMessage("F4");
								Logit.LogInformationMessage("1!=2");
								string columnValue = dtTagValue.Rows[0][tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString()].ToString();
								tag_info.Rows[i]["TAG_VALUE"] = FormatValue(_Deal_No, _dealType, columnValue, tag_info.Rows[i]["TAG_FORMAT"].ToString(), dtFormatingValueFromCCYPair, dtFormatingActualValue);
							}
							else if (CheckSpecialTag(tag_info.Rows[i]["without_alias_tag_value"].ToString()))
							{
								Logit.LogDebugMessage("F7");
								// Only special tags starting with FUNCTION are evaluated; other
								// special tags keep their current value.
								if (tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString().StartsWith("FUNCTION"))
								{
									EvaluateFunction(tag_info, tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString(), _Deal_No, ens_id, EmailAlertName, RFQID);
								}
							}
							else
							{
								Logit.LogDebugMessage("F6");
							}
						}
						return true;
					}
					// A deal with no row in the value query fails the whole resolution, even
					// though special tags could have been filled.
					Logit.LogErrorMessage("getTagValueFromColumnName : Store proc USP_GET_EmailDetails return zero values");
					return false;
				}
				Logit.LogInformationMessage("tagList blank");
				GetAllSpecialTagValues(tag_info, _Deal_No, _EmailSetting, _dealType, _FIXTAG, _FIXTAG_REPLYTO, ens_id, EmailAlertName, RFQID);
				return true;
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("GetTagValueFromDt " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Returns a select-list entry built from the first format row whose Column_Name matches.
		/// For example, ALIAS_NAME d, DTI_TAG_VALUE Amount and TemplateColumn D_AMT give "d.Amount
		/// as [D_AMT]". It returns an empty string when nothing matches or the lookup throws.
		/// </summary>
		private string GetTableAliasTagValue(DataTable dtTagFormat, string tag_Info_Column_Name)
		{
			try
			{
				DataRow[] drTagFormat = dtTagFormat.Select("Column_Name='" + tag_Info_Column_Name + "'");
				if (drTagFormat.Length != 0)
				{
					Logit.LogDebugMessage("GetTableAliasTagValue : " + drTagFormat[0]["ALIAS_NAME"].ToString() + "." + drTagFormat[0]["DTI_TAG_VALUE"].ToString() + " as [" + drTagFormat[0]["TemplateColumn"].ToString() + "]");
					return drTagFormat[0]["ALIAS_NAME"].ToString() + "." + drTagFormat[0]["DTI_TAG_VALUE"].ToString() + " as [" + drTagFormat[0]["TemplateColumn"].ToString() + "]";
				}
				return "";
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("GetTableAliasTagValue " + ex.Message);
				return "";
			}
		}

		/// <summary>
		/// Copies values for tags matched by a dtTagValue column and sends FUNCTION special tags to
		/// EvaluateFunction. It reads the dtTagValue field as left by an earlier GetTagValueFromDt
		/// call. Any exception is logged and swallowed, leaving later rows unfilled.
		/// </summary>
		private void GetAllSpecialTagValues(DataTable tag_info, string _Deal_No, string _EmailSetting, string _dealType, string _FIXTAG, string _FIXTAG_REPLYTO, string ENS_ID, string ENS_Action_Name, string RFQID)
		{
			try
			{
				Logit.LogInformationMessage("START GetAllSpecialTagValues");
				objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
				for (int i = 0; i < tag_info.Rows.Count; i++)
				{
					if (dtTagValue.Columns.Contains(tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString()))
					{
						Logit.LogInformationMessage("F3");
						Logit.LogDebugMessage("F4");
						Logit.LogInformationMessage("_DealSubtype!=CustomerReport");
						// Unlike the main path, the raw string is stored with no FormatValue step.
						tag_info.Rows[i]["TAG_VALUE"] = dtTagValue.Rows[0][tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString()].ToString();
					}
					else if (CheckSpecialTag(tag_info.Rows[i]["without_alias_tag_value"].ToString()))
					{
						Logit.LogInformationMessage("F77");
						if (tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString().StartsWith("FUNCTION"))
						{
							Logit.LogInformationMessage("WITHOUT_ALIAS_TAG_VALUE : " + tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString());
							Logit.LogInformationMessage("_Deal_No : " + _Deal_No);
							Logit.LogInformationMessage("ENS_ID : " + ENS_ID);
							Logit.LogInformationMessage("ENS_Action_Name : " + ENS_Action_Name);
							Logit.LogInformationMessage("RFQID : " + RFQID.ToString());
							EvaluateFunction(tag_info, tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString(), _Deal_No, ENS_ID, ENS_Action_Name, RFQID);
						}
					}
					else
					{
						Logit.LogInformationMessage("F6");
					}
				}
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage(ex.ToString());
			}
			finally
			{
				Logit.LogInformationMessage("START GetAllSpecialTagValues");
			}
		}

		/// <summary>
		/// Turns a raw column string into display text according to formatStyle. An integer style
		/// is a decimal count, a keyword picks a date or number pattern, and currency keywords take
		/// their decimal count from dtFormatingActualValue. Unknown styles return the value
		/// unchanged, and any parse failure is logged and rethrown as PelroRioServiceException.
		/// </summary>
		private string FormatValue(string _dealNo, string _dealType, string value, string formatStyle, DataTable dtFromatingValue, DataTable dtFormatingActualValue)
		{
			try
			{
				int i = 0;
				// Style "2" with value "1234.5" gives "1,234.50" under a culture using comma
				// grouping. Parsing and formatting both follow the current culture, and an empty
				// value stays empty.
				if (formatStyle != "" && int.TryParse(formatStyle, out i))
				{
					if (value != "")
					{
						value = string.Format("{0:n" + formatStyle + "}", decimal.Parse(value));
					}
					else
					{
						value = "";
					}
					return value;
				}
				DataRow[] dr = null;
				string roundingValue = "0";
				// The Currency column exists only after InsertCcyRoundingInDatatable ran; the
				// filter matches the style name, e.g. DEP, against the rows that method adds.
				if (dtFormatingActualValue.Columns.Contains("Currency"))
				{
					dr = dtFormatingActualValue.Select("Currency='" + formatStyle + "'");
				}
				if (dr != null && dr.Length != 0)
				{
					roundingValue = dr[0]["Rounding"].ToString();
				}
				else
				{
					roundingValue = "0";
				}
				switch (formatStyle.ToString().ToUpper())
				{
					// Date styles use DateTime.Parse in the current culture; an empty value
					// becomes empty text and an unparsable one throws.
					case "DD-MMM-YYYY":
						if (value != "")
						{
							DateTime dt = DateTime.Parse(value);
							value = string.Format("{0:dd-MMM-yyyy}", dt);
						}
						else
						{
							value = "";
						}
						break;
					// hh with tt gives 12-hour time, so 14:05 becomes 02:05:00 PM under an English
					// culture.
					case "DD-MMM-YYYY HH:MM:SS TT":
						if (value != "")
						{
							DateTime dt2 = DateTime.Parse(value);
							value = string.Format("{0:dd-MMM-yyyy hh:mm:ss tt}", dt2);
						}
						else
						{
							value = "";
						}
						break;
					case "DD-MMM-YY":
						if (value != "")
						{
							DateTime dt3 = DateTime.Parse(value);
							value = string.Format("{0:dd-MMM-yy}", dt3);
						}
						else
						{
							value = "";
						}
						break;
					// Rounds to a whole number with grouping and at least two digits, so 1234.56
					// gives "1,235" and 7 gives "07". Unlike the date cases, an empty value throws
					// here and in every numeric case below.
					case "AMT":
						{
							decimal dciValue = decimal.Parse(value);
							value = string.Format("{0:#,##00}", dciValue);
							break;
						}
					case "NUMERIC":
						{
							decimal dciValue = decimal.Parse(value);
							value = dciValue.ToString("0.00");
							break;
						}
					case "FLOAT":
						{
							// Parses as single-precision float, unlike NUMERIC, which parses as
							// decimal before rounding to two places.
							float dou = float.Parse(value);
							value = dou.ToString("0.00");
							break;
						}
					// Currency and rate styles use the looked-up decimal count: with Rounding 3,
					// "1234.5" gives "1,234.500". PAIR gets no row from
					// InsertCcyRoundingInDatatable, so it formats with n0.
					case "ALT":
						value = string.Format("{0:n" + roundingValue + "}", decimal.Parse(value));
						break;
					case "SET":
						value = string.Format("{0:n" + roundingValue + "}", decimal.Parse(value));
						break;
					case "DEP":
						value = string.Format("{0:n" + roundingValue + "}", decimal.Parse(value));
						break;
					case "RATE":
						value = string.Format("{0:n" + roundingValue + "}", decimal.Parse(value));
						break;
					case "PREM":
						value = string.Format("{0:n" + roundingValue + "}", decimal.Parse(value));
						break;
					case "PAIR":
						value = string.Format("{0:n" + roundingValue + "}", decimal.Parse(value));
						break;
				}
				return value;
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("GetTagValueFromDt " + ex.Message);
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// Adds Currency and Rounding columns to the empty dtFormatingValue, plus one row each for
		/// DEP, ALT, RATE, PREM and SET. Each decimal count comes from row 0 of the lookup: asset
		/// decimal places for the amount currencies and the pair's rate decimal places for RATE.
		/// Because the columns are added here, a second call on the same table throws a duplicate
		/// name error. Errors are logged and rethrown.
		/// </summary>
		private void InsertCcyRoundingInDatatable(DataTable dtFormatingValueFromCCYPair, DataTable dtFormatingValue)
		{
			PelroRioAssetService objAsset = new PelroRioAssetService();
			PelroRioPairService objPair = new PelroRioPairService();
			try
			{
				Logit.LogInformationMessage("Inside InsertCcyRoundingInDatatable function.");
				dtFormatingValue.Columns.Add("Currency");
				dtFormatingValue.Columns.Add("Rounding");
				// Each decimal-place lookup runs a second time for the debug line that follows it.
				dtFormatingValue.Rows.Add("DEP", objAsset.GetAmtDecimalPlaces(Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Deposit_currency"])));
				Logit.LogDebugMessage("DEP " + objAsset.GetAmtDecimalPlaces(Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Deposit_currency"])));
				dtFormatingValue.Rows.Add("ALT", objAsset.GetAmtDecimalPlaces(Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Alternate_currency"])));
				Logit.LogDebugMessage("ALT " + objAsset.GetAmtDecimalPlaces(Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Alternate_currency"])));
				dtFormatingValue.Rows.Add("RATE", objPair.GetRateDecimalPlaces(Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Option_Pair"])));
				Logit.LogDebugMessage("RATE " + objPair.GetRateDecimalPlaces(Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Option_Pair"])));
				dtFormatingValue.Rows.Add("PREM", objAsset.GetAmtDecimalPlaces(Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["PREM_CURRENCY"])));
				Logit.LogDebugMessage("PREM " + objAsset.GetAmtDecimalPlaces(Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["PREM_CURRENCY"])));
				dtFormatingValue.Rows.Add("SET", objAsset.GetAmtDecimalPlaces(Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["SET_CURRENCY"])));
				Logit.LogDebugMessage("SET " + objAsset.GetAmtDecimalPlaces(Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["SET_CURRENCY"])));
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("InsertCcyRoundingInDatatable : " + ex.ToString());
				throw ex;
			}
		}

		/// <summary>
		/// Splits a FUNCTION tag into parts and calls the database function named in part 1 with
		/// the deal number and, depending on the part count, extra values. It writes a column of
		/// the first result row into the matching tag_info rows. param2 comes from the callers'
		/// alert name and RFQID is passed only in the six-part form. The four- and six-part forms
		/// return the value and the others return an empty string; callers here ignore the result.
		/// </summary>
		private string EvaluateFunction(DataTable tag_info, string functionTag, string _Deal_No, string param1, string param2, string RFQID)
		{
			if (Email_Show_Limited_Log.ToUpper() == "N")
			{
				Logit.LogDebugMessage("Inside EvaluateFunction1 function");
			}
			string functionResult = null;
			string functionName = null;
			string functionColumnName = null;
			DataTable dtFunctionActualValue = null;
			try
			{
				functionResult = "";
				Logit.LogDebugMessage("Function evaluate = " + functionTag);
				string normalisedTag = functionTag;
				// Works on a copy so functionTag keeps its original text for the row comparison.
				// Both '#' and ':' separate parts, so "FUNCTION#NAME#COL" splits into FUNCTION,
				// NAME and COL.
				ReplaceHashSymbolWithColonSymbol(ref normalisedTag);
				string[] function = normalisedTag.Split(':');
				// Three parts: marker, function name, result column.
				if (function.Length == 3)
				{
					Logit.LogInformationMessage("function with 3 params");
					functionName = function[1].Trim();
					Logit.LogDebugMessage("Function name= " + functionName);
					functionColumnName = function[2].Trim();
					Logit.LogDebugMessage("functionColumnName = " + functionColumnName);
					objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
					dtFunctionActualValue = objDB.EvaluateFunction(_Deal_No, functionName);
					Logit.LogDebugMessage("EvaluateFunction executed");
					// Every row whose bracketless tag equals the tag as written gets the value, so
					// repeated occurrences of one function tag are all filled from the first
					// result row.
					foreach (DataRow dr in tag_info.Rows)
					{
						Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_1 " + functionTag);
						if (dr["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
						{
							dr["TAG_VALUE"] = dtFunctionActualValue.Rows[0][functionColumnName];
						}
					}
					return functionResult;
				}
				// Two parts: only the function name is taken from the tag.
				if (function.Length == 2)
				{
					Logit.LogDebugMessage("Function with 2 param " + function);
					functionName = function[1].Trim();
					objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
					dtFunctionActualValue = objDB.EvaluateFunction(_Deal_No, functionName);
					foreach (DataRow dr3 in tag_info.Rows)
					{
						Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_2 " + functionTag);
						if (dr3["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
						{
							dr3["TAG_VALUE"] = dtFunctionActualValue.Rows[0][functionColumnName];
						}
					}
					return functionResult;
				}
				// Five parts: the name is part 1, the result column is part 3 and param2 is the
				// extra argument, so FUNCTION#NAME#x#COL#y reads COL.
				if (function.Length == 5)
				{
					string functionParam1 = string.Empty;
					string functionParam2 = string.Empty;
					Logit.LogDebugMessage("Function with 5 param " + function);
					functionName = function[1].Trim();
					functionParam1 = param1.Trim();
					functionParam2 = param2.Trim();
					functionColumnName = function[3].Trim();
					objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
					dtFunctionActualValue = objDB.EvaluateFunction(_Deal_No, functionName, functionParam2);
					foreach (DataRow dr4 in tag_info.Rows)
					{
						Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_2 " + functionTag);
						if (dr4["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
						{
							dr4["TAG_VALUE"] = dtFunctionActualValue.Rows[0][functionColumnName];
						}
					}
					return functionResult;
				}
				// Six parts: part 3 is both an argument and the result column, and param2, RFQID,
				// a fixed "Ens_Misc2" and the log flag are passed along.
				if (function.Length == 6)
				{
					string functionParam2 = string.Empty;
					string functionParam3 = string.Empty;
					string functionParam5 = string.Empty;
					Logit.LogDebugMessage("Function with 6 param " + function);
					functionName = function[1].Trim();
					functionParam2 = param2.Trim();
					functionParam3 = function[3].Trim();
					functionParam5 = RFQID.Trim();
					functionColumnName = function[3].Trim();
					objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
					dtFunctionActualValue = objDB.EvaluateFunction(_Deal_No, functionName, functionParam2, functionParam3, functionParam5, "Ens_Misc2", Email_Show_Limited_Log);
					foreach (DataRow dr5 in tag_info.Rows)
					{
						Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_2 " + functionTag);
						if (dr5["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
						{
							dr5["TAG_VALUE"] = dtFunctionActualValue.Rows[0][functionColumnName];
						}
					}
					functionResult = dtFunctionActualValue.Rows[0][functionColumnName].ToString();
				}
				else if (function.Length == 4)
				{
					// Four parts: part 3 is the result column and param2 is passed untrimmed. Any
					// part count without a branch writes nothing and returns an empty string.
					string functionParam2 = string.Empty;
					string functionParam3 = string.Empty;
					Logit.LogDebugMessage("Function with 4 param " + function);
					functionName = function[1].Trim();
					functionParam2 = param2;
					functionParam3 = function[3].Trim();
					functionColumnName = function[3].Trim();
					Logit.LogDebugMessage(functionName);
					Logit.LogDebugMessage("functionParam1:" + functionParam2);
					Logit.LogDebugMessage("functionParam2:" + functionParam3);
					objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
					dtFunctionActualValue = objDB.EvaluateFunction(_Deal_No, functionName, functionParam2);
					foreach (DataRow dr6 in tag_info.Rows)
					{
						Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_2 " + functionTag);
						if (dr6["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
						{
							dr6["TAG_VALUE"] = dtFunctionActualValue.Rows[0][functionColumnName];
						}
					}
					functionResult = dtFunctionActualValue.Rows[0][functionColumnName].ToString();
				}
			}
			catch (Exception ex)
			{
				// A failure such as an empty result or a missing column leaves the matching rows'
				// TAG_VALUE as it was.
				Logit.LogErrorMessage("EvaluateFunction " + ex.Message);
				return "";
			}
			return functionResult;
		}

		/// <summary>
		/// Rewrites the caller's variable through ref; a null tag throws, which is logged and
		/// rethrown.
		/// </summary>
		private void ReplaceHashSymbolWithColonSymbol(ref string functionTag)
		{
			try
			{
				functionTag = functionTag.Replace("#", ":");
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("ReplaceHashSymbolWithColonSymbol " + ex.Message);
				throw ex;
			}
		}

		/// <summary>
		/// Appends the subject and body text of the file's EmailTemplate root to the builders and
		/// replaces [ReportDate] with the current local time as dd-MMM-yyyy hh:mm:ss tt. A missing
		/// file or any error is only logged.
		/// </summary>
		private void readSpotDateReportEmailXml(string filePAth, ref StringBuilder Emailsubject, ref StringBuilder EmailBody)
		{
			try
			{
				Logit.LogInformationMessage("Inside readSpotDateReportEmailXml function");
				if (File.Exists(filePAth))
				{
					XmlDocument doc = new XmlDocument();
					// With no XmlResolver, external resources referenced by the file are not
					// fetched.
					doc.XmlResolver = null;
					doc.Load(filePAth);
					// The absolute path matches only when the root element is EmailTemplate, so at
					// most one node is processed.
					XmlNodeList nodes = doc.DocumentElement.SelectNodes("/EmailTemplate");
					Logit.LogInformationMessage("Template xml is read for EmailTemplate node " + nodes.Count);
					foreach (XmlNode node in nodes)
					{
						if (node["subject"] != null)
						{
							Emailsubject.AppendLine(node.SelectSingleNode("subject").InnerText);
						}
						if (node["body"] != null)
						{
							EmailBody.AppendLine(node.SelectSingleNode("body").InnerText);
							// StringBuilder.Replace returns the same instance and acts on
							// everything already in EmailBody, including text the caller put
							// there.
							EmailBody = EmailBody.Replace("[ReportDate]", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"));
						}
					}
				}
				else
				{
					Logit.LogErrorMessage("SpotDateReportTemplatePath config value is not set, Please set config value to valid template path. ");
				}
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("readSpotDateReportEmailXml : " + ex.Message);
			}
		}

		/// <summary>
		/// Turns each regex capture into a tag_info row, dedupes the rows and hands them to
		/// GetTagValueFromDtFixingReminder, returning its result. It returns false when there are
		/// no tags or anything throws. tag_info is replaced by a new table, hence ref, and
		/// lstHTMLTableTag collects tags starting with BMT.
		/// </summary>
		public bool InsertTagsInDatatableFixingReminder(ref MatchCollection matches, string _Deal_No, string _EmailSetting, ref DataTable tag_info, string _dealType, string _FIXTAG, string _FIXTAG_REPLYTO, string ENS_ID, string ENS_Action_Name, ref List<string> lstHTMLTableTag)
		{
			// iRowNo indexes the row just added, so tag_info must start empty.
			int iRowNo = 0;
			try
			{
				Logit.LogInformationMessage("Start executing InsertTagsInDatatable function.");
				foreach (Match m in matches)
				{
					foreach (Capture p in m.Captures)
					{
						// The new row's first column gets the trimmed, uppercased capture, while
						// the columns set below keep the untrimmed original case.
						tag_info.Rows.Add(p.Value.Trim().ToUpper());
						// The BMT test is case-sensitive on untrimmed text, and a repeated BMT tag
						// is added once per occurrence.
						if (p.Value.ToString().Replace("[", "").Replace("]", "")
							.ToString()
							.StartsWith("BMT"))
						{
							lstHTMLTableTag.Add(p.Value.ToString().Replace("[", "").Replace("]", ""));
						}
						tag_info.Rows[iRowNo]["TAGS_WITHOUT_BRACKETS"] = p.Value.ToString().Replace("[", "").Replace("]", "");
						string tag_values_without_alias_name = string.Empty;
						tag_values_without_alias_name = p.Value.ToString().Replace("[", "").Replace("]", "").Trim();
						if (!CheckSpecialTag(tag_values_without_alias_name))
						{
							// Drops everything up to the first underscore, so "[D_AMOUNT]" gives
							// AMOUNT and "[UDATF_X_Y]" gives X_Y. With no underscore IndexOf
							// returns -1 and the whole tag is kept.
							tag_info.Rows[iRowNo]["WITHOUT_ALIAS_TAG_VALUE"] = tag_values_without_alias_name.Substring(tag_values_without_alias_name.IndexOf("_") + 1);
							Logit.LogDebugMessage("If part " + tag_info.Rows[iRowNo]["WITHOUT_ALIAS_TAG_VALUE"].ToString());
						}
						else
						{
							tag_info.Rows[iRowNo]["WITHOUT_ALIAS_TAG_VALUE"] = p.Value.ToString().Replace("[", "").Replace("]", "");
							Logit.LogDebugMessage("else part " + tag_info.Rows[iRowNo]["WITHOUT_ALIAS_TAG_VALUE"].ToString());
						}
						iRowNo++;
					}
				}
				// Rows equal in every column collapse, so a tag used several times is resolved
				// once; the distinct copy is a new table that replaces the caller's reference.
				tag_info = tag_info.DefaultView.ToTable(distinct: true);
				tag_info.AcceptChanges();
				Logit.LogInformationMessage("tag_info total row count " + tag_info.Rows.Count);
				foreach (DataRow row in tag_info.Rows)
				{
					Logit.LogDebugMessage("TAGS_WITHOUT_BRACKETS column value : " + row["TAGS_WITHOUT_BRACKETS"]);
				}
				if (tag_info.Rows.Count > 0)
				{
					if (GetTagValueFromDtFixingReminder(tag_info, _Deal_No, _EmailSetting, _dealType, _FIXTAG, _FIXTAG_REPLYTO, ENS_ID, ENS_Action_Name))
					{
						return true;
					}
					Logit.LogErrorMessage("GetTagValueFromDt : return false");
					return false;
				}
				Logit.LogErrorMessage("tag_info total row count zero");
				return false;
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("InsertTagsInDatatable " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Sends the WITHOUT_ALIAS_TAG_VALUE names of UDATF_ tags as a comma list to
		/// getTagValueFromColumnName, so [UDATF_Region] and [UDATF_Desk] request "Region,Desk".
		/// Each returned column's first-row value goes to every tag row with that name. Errors,
		/// including a result with no rows, are logged and leave the values unset.
		/// </summary>
		private void GetUdfTagValueFromDealNoFixingReminder(string deal_no, string _EmailSetting, string _dealType, ref DataTable tag_info)
		{
			string tagValuesWithOutAlias = string.Empty;
			DataTable dtGetUdfTagValues = new DataTable("dtGetUdfTagValues");
			try
			{
				objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
				for (int i = 0; i < tag_info.Rows.Count; i++)
				{
					// The prefix test ignores case.
					if (tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("UDATF_"))
					{
						tagValuesWithOutAlias = tagValuesWithOutAlias + tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString() + ",";
					}
				}
				if (tagValuesWithOutAlias != "" && tagValuesWithOutAlias.EndsWith(","))
				{
					dtGetUdfTagValues = objDB.getTagValueFromColumnName(deal_no, _EmailSetting, tagValuesWithOutAlias.Substring(0, tagValuesWithOutAlias.LastIndexOf(",")), _dealType);
					for (int column_index = 0; column_index < dtGetUdfTagValues.Columns.Count; column_index++)
					{
						string _FIXTAG = dtGetUdfTagValues.Columns[column_index].ColumnName.ToString();
						// Every tag row carrying this name receives the value, so duplicate rows
						// for one UDF tag are all filled.
						tag_info.Select(string.Format("[WITHOUT_ALIAS_TAG_VALUE] = '{0}'", _FIXTAG)).ToList().ForEach(delegate (DataRow Myrow)
						{
							Myrow["TAG_VALUE"] = dtGetUdfTagValues.Rows[0][_FIXTAG].ToString();
						});
					}
				}
			}
			catch (Exception ex)
			{
				Logit.LogErrorMessage("GetUdfTagValueFromDealNo " + ex.ToString());
			}
			finally
			{
				tagValuesWithOutAlias = null;
				dtGetUdfTagValues = null;
			}
		}
	}
}
