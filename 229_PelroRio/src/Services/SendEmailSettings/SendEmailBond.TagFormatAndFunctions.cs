/*
 * Resolves the values of bracketed email-template tags for the bond email sender and formats them
 * for display. InsertTagsInDatatableFixingReminder turns regex matches into tag_info rows holding
 * the raw tag, its bracket-free text and an alias-stripped name, removes duplicate rows and passes
 * the table on. Values are then written into each row's TAG_VALUE from the shared dtTagValue row,
 * from database functions named by FUNCTION tags, or from a UDATF column lookup keyed by deal
 * number. FormatValue renders raw values as dates, fixed decimals or currency-rounded numbers,
 * reading per-currency decimal places from a table that InsertCcyRoundingInDatatable fills. Most
 * methods log and swallow their exceptions, so a failure usually leaves TAG_VALUE as it was
 * instead of stopping the send.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Linq;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmailBond
    {
        /// <summary>
        /// Walks tag_info row by row and fills TAG_VALUE in place: a tag whose alias-free name is a
        /// column of the shared dtTagValue takes that column's value from its first row, and a
        /// special tag starting with FUNCTION is passed to EvaluateFunction with ENS_ID as param1
        /// and ENS_Action_Name as param2. A special tag without the FUNCTION prefix, or a tag
        /// CheckSpecialTag rejects, is left unchanged. Any exception is logged and ends the loop,
        /// so rows after the failing one keep their old values.
        /// </summary>
        void GetAllSpecialTagValues(DataTable tag_info
            , string _Deal_No
            , string _EmailSetting
            , string _dealType
            , string _FIXTAG
            , string _FIXTAG_REPLYTO
            , string ENS_ID
            , string ENS_Action_Name
            , PelroRio.NDLib.Core.Com.Logger Logit
            , long entity_id
            , string _EmailAlertName
            , string ens_id
            , DataSet dsCommonFunction)
        {
            SendEmailSettingBond_DB sm = null;
            try
            {
                DataTable dt1 = new DataTable();
                DataTable dt2 = new DataTable();

                sm = new SendEmailSettingBond_DB(Logit, LoginId);

                // Reads dtTagValue.Rows[0] for every matched column, so dtTagValue needs at least
                // one row; with none, the indexer throws and the catch below ends the whole loop.
                for (int d = 0; d < tag_info.Rows.Count; d++)
                {
                    Logit.LogDebugMessage("F2");
                    // Plain data tags are checked first, so a tag whose name is also a dtTagValue
                    // column never reaches the function evaluation below.
                    if (dtTagValue.Columns.Contains(tag_info.Rows[d]["WITHOUT_ALIAS_TAG_VALUE"].ToString()))
                    {
                        Logit.LogDebugMessage("F3");
                        Logit.LogDebugMessage("F4");
                        Logit.LogInformationMessage("_DealSubtype!=CustomerReport");

                        dtTagValue.Rows[0][tag_info.Rows[d]["WITHOUT_ALIAS_TAG_VALUE"].ToString()].ToString();
                        tag_info.Rows[d]["TAG_VALUE"] = dtTagValue.Rows[0][tag_info.Rows[d]["WITHOUT_ALIAS_TAG_VALUE"].ToString()].ToString();
                    }
                    else if (!CheckSpecialTag(tag_info.Rows[d]["without_alias_tag_value"].ToString(), Logit))
                    {
                        // Tags that are neither dtTagValue columns nor special keep whatever
                        // TAG_VALUE they already had.
                        Logit.LogDebugMessage("F6");
                    }
                    else
                    {
                        Logit.LogDebugMessage("F7");

                        // The check is case-sensitive, so only names beginning with upper-case
                        // FUNCTION are evaluated.
                        if (tag_info.Rows[d]["WITHOUT_ALIAS_TAG_VALUE"].ToString().StartsWith("FUNCTION"))
                        {
                            // The class field dtReferance_Number is passed rather than a
                            // parameter; EvaluateFunction writes its result straight into
                            // tag_info, so the string it returns is not needed here.
                            EvaluateFunction(tag_info,
                                tag_info.Rows[d]["WITHOUT_ALIAS_TAG_VALUE"].ToString(),
                                _Deal_No,
                                ENS_ID,
                                ENS_Action_Name,
                                Logit,
                                entity_id
                                , _EmailAlertName
                                , _dealType
                                , ens_id
                                , dtReferance_Number
                                , dsCommonFunction
                                );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Swallowed so that a failure in one tag does not stop the caller from continuing
                // with the email.
                Logit.LogErrorMessage(ex.ToString());
            }
            finally
            {
                sm = null;
            }
        }

        #region FormatValue
        /// <summary>
        /// Formats a raw tag value by formatStyle and returns the text, or an empty string if
        /// parsing or formatting throws. A null or empty value comes back unchanged; an integer
        /// style gives grouped numbers with that many decimals; named date, amount and currency
        /// styles are handled in the switch; any other style returns the value as it came in.
        /// DataType selects the currency row whose Rounding gives the decimal places for the
        /// currency styles.
        /// </summary>
        string FormatValue(string _dealNo, string _dealType, string value
            , string DataType, string formatStyle, DataTable dtFromatingValue, DataTable dtFormatingActualValue, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            string result = string.Empty;
            try
            {
                if (Email_Show_Limited_Log == "N") Logit.LogDebugMessage("_dealNo=" + _dealNo + ",Deal Type=" + _dealType + " value=" + value + " formatStyle=" + formatStyle);
                // Returning here keeps decimal.Parse and DateTime.Parse below from throwing on
                // empty input.
                if (string.IsNullOrEmpty(value))
                {
                    result = value;
                    return result;
                }
                int rounding = 0;
                // A purely numeric style is a decimal-place count: value "1234.5" with style "2"
                // gives "1,234.50" in a culture using comma grouping and point decimals.
                if ((formatStyle != "") && (Int32.TryParse(formatStyle, out rounding)))
                {
                    if (value != "")
                    {
                        decimal value_1 = decimal.Parse(value);
                        // The style is spliced into the format string, so "3" becomes "{0:n3}".
                        value = string.Format("{0:n" + formatStyle + "}", value_1);
                    }
                    else
                    {
                        value = "";
                    }

                    result = value;
                    return result;
                }

                DataRow[] _dr = null;
                string _Rounding = "0";

                // Without a Currency column no lookup happens and the rounding stays "0".
                if (dtFormatingActualValue.Columns.Contains("Currency"))
                {
                    // DataType is the key stored in the Currency column, such as DEP or ALT as
                    // added by InsertCcyRoundingInDatatable; only the first matching row is used.
                    _dr = dtFormatingActualValue.Select("Currency='" + DataType + "'");
                }
                if (_dr != null && _dr.Length > 0)
                {
                    _Rounding = _dr[0]["Rounding"].ToString();
                }
                else
                {
                    _Rounding = "0";
                }
                // The style is upper-cased first, so "dd-mmm-yyyy" matches the first case too;
                // DateTime.Parse reads the value in the current culture.
                switch (formatStyle.ToString().ToUpper())
                {
                    case "DD-MMM-YYYY":
                        if (value != "")
                        {
                            DateTime value_1 = DateTime.Parse(value);
                            value = (string.Format("{0:dd-MMM-yyyy}", value_1));
                        }
                        else
                        {
                            value = "";
                        }
                        break;
                    // The "TT" style gives a 12-hour clock with an AM/PM designator, because the
                    // output pattern uses "hh" and "tt".
                    case "DD-MMM-YYYY HH:MM:SS TT":
                        if (value != "")
                        {
                            DateTime value_1 = DateTime.Parse(value);
                            value = (string.Format("{0:dd-MMM-yyyy hh:mm:ss tt}", value_1));
                        }
                        else
                        {
                            value = "";
                        }
                        break;
                    case "DD-MMM-YY":
                        if (value != "")
                        {
                            DateTime value_1 = DateTime.Parse(value);
                            value = (string.Format("{0:dd-MMM-yy}", value_1));
                        }
                        else
                        {
                            value = "";
                        }
                        break;
                    // AMT always uses four decimals with thousands grouping, whatever the
                    // currency: "1234.5" becomes "1,234.5000".
                    case "AMT":
                        decimal d2 = decimal.Parse(value);
                        value = string.Format("{0:#,##0.0000}", d2);
                        break;
                    // NUMERIC gives four decimals without grouping: "1234.5" becomes "1234.5000".
                    case "NUMERIC":
                        decimal d3 = decimal.Parse(value);
                        if (IsNumeric(formatStyle))
                        {
                            value = d3.ToString("0.0000");
                        }
                        else
                        {
                            value = d3.ToString("0.0000");
                        }
                        break;
                    // The currency-based styles share one rule: with DataType "DEP" mapped to a
                    // Rounding of "2", value "1000" becomes "1,000.00"; with no matching row the
                    // value is rounded to a whole number.
                    case "ALT":
                        value = string.Format("{0:n" + _Rounding + "}", decimal.Parse(value));
                        break;
                    case "SET":
                        value = string.Format("{0:n" + _Rounding + "}", decimal.Parse(value));
                        break;
                    case "DEP":
                        value = string.Format("{0:n" + _Rounding + "}", decimal.Parse(value));
                        break;
                    case "RATE":
                        value = string.Format("{0:n" + _Rounding + "}", decimal.Parse(value));
                        break;
                    case "PREM":
                        value = string.Format("{0:n" + _Rounding + "}", decimal.Parse(value));
                        break;
                    // If the rounding table was filled by InsertCcyRoundingInDatatable it holds no
                    // PAIR row, so PAIR falls back to the "0" rounding set above.
                    case "PAIR":
                        value = string.Format("{0:n" + _Rounding + "}", decimal.Parse(value));
                        break;
                }

                result = value;
            }
            catch (Exception ex)
            {
                // Logs the inputs so that a value that failed to parse can be traced to its deal
                // and style before the empty result is returned.
                Logit.LogInformationMessage("_dealNo=" + _dealNo + ",Deal Type=" + _dealType + " value=" + value + " formatStyle=" + formatStyle);
                Logit.LogErrorMessage("GetTagValueFromDt " + ex.Message);
                result = "";
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Adds Currency and Rounding columns to dtFormatingValue and one row each for DEP, ALT,
        /// RATE, PREM and SET, taking the currencies and the option pair from the first row of
        /// dtFormatingValueFromCCYPair. The asset service supplies amount decimal places for the
        /// currencies and the pair service supplies rate decimal places for the pair; FormatValue
        /// later looks these rows up by Currency. Errors are logged and rethrown to the caller.
        /// </summary>
        void InsertCcyRoundingInDatatable(DataTable dtFormatingValueFromCCYPair
            , DataTable dtFormatingValue,
            PelroRio.NDLib.Core.Com.Logger Logit
                        )
        {
            PelroRio.Services.Market.PelroRioAssetService objPelroRioAssetService = new PelroRio.Services.Market.PelroRioAssetService();
            PelroRio.Services.Market.PelroRioPairService objPelroRioPairService = new PelroRio.Services.Market.PelroRioPairService();
            try
            {

                // Adding columns that already exist throws, so this method can be run only once
                // per table.
                dtFormatingValue.Columns.Add("Currency");
                dtFormatingValue.Columns.Add("Rounding");

                // Row values follow the column order just added: the style key first, then its
                // decimal places; an empty source table throws here.
                dtFormatingValue.Rows.Add(new Object[] {
                    "DEP", objPelroRioAssetService.GetAmtDecimalPlaces(System.Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Deposit_currency"]))
                });
                Logit.LogDebugMessage("DEP " + objPelroRioAssetService.GetAmtDecimalPlaces(System.Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Deposit_currency"])).ToString());

                dtFormatingValue.Rows.Add(new Object[] {
                    "ALT", objPelroRioAssetService.GetAmtDecimalPlaces(System.Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Alternate_currency"]))
                });
                Logit.LogDebugMessage("ALT " + objPelroRioAssetService.GetAmtDecimalPlaces(System.Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Alternate_currency"])).ToString());

                // RATE is the only entry taking its precision from the pair service rather than a
                // currency's amount precision.
                dtFormatingValue.Rows.Add(new Object[] {
                    "RATE", objPelroRioPairService.GetRateDecimalPlaces(System.Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Option_Pair"]))
                });
                Logit.LogDebugMessage("RATE " + objPelroRioPairService.GetRateDecimalPlaces(System.Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["Option_Pair"])).ToString());

                dtFormatingValue.Rows.Add(new Object[] {
                    "PREM", objPelroRioAssetService.GetAmtDecimalPlaces(System.Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["PREM_CURRENCY"]))
                });
                Logit.LogDebugMessage("PREM " + objPelroRioAssetService.GetAmtDecimalPlaces(System.Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["PREM_CURRENCY"])).ToString());

                dtFormatingValue.Rows.Add(new Object[] {
                    "SET", objPelroRioAssetService.GetAmtDecimalPlaces(System.Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["SET_CURRENCY"]))
                });
                Logit.LogDebugMessage("SET " + objPelroRioAssetService.GetAmtDecimalPlaces(System.Convert.ToString(dtFormatingValueFromCCYPair.Rows[0]["SET_CURRENCY"])).ToString());

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("InsertCcyRoundingInDatatable : " + ex.ToString());
                // Rethrown because a missing rounding table would make every currency-styled value
                // wrong, unlike the tag lookups that swallow errors.
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("End InsertCcyRoundingInDatatable function.");
            }
        }

        /// <summary>
        /// Runs a database function named inside a FUNCTION tag through the interface lookups and
        /// writes the result into every tag_info row whose TAGS_WITHOUT_BRACKETS equals
        /// functionTag. The part count of the tag after '#' becomes ':' chooses the call: two parts
        /// read the "output" column, three read a named column, and four also pass ens_id. The
        /// returned string is always empty, so callers get the value only through tag_info.
        /// </summary>
        string EvaluateInterfaceFunction(DataTable tag_info
            , string functionTag
            , string param1
            , string param2
            , string ens_id
            , PelroRio.NDLib.Core.Com.Logger Logit
            , string Deal_no
            , long Entity_ID
            , string _EmailAlertName
            , string _dealType
            , DataTable dtReferance_Number
           )
        {

            Logit.LogDebugMessage("Inside EvaluateFunction function");
            string TagValue = null;
            string[] tag_name = null;
            DataTable dtFunctionTagValue = null;
            string functionName = string.Empty;
            string functionColumnName = null;
            try
            {

                TagValue = "";
                Logit.LogDebugMessage("Function evaluate = " + functionTag);
                // The tag is normalised on a copy, so functionTag keeps its original '#' form for
                // the row comparison below.
                string normalisedTag = functionTag;
                ReplaceHashSymbolWithColonSymbol(ref normalisedTag, Logit);

                // Part 0 is the FUNCTION prefix and is not checked; "FUNCTION#Fn#Col" becomes
                // "FUNCTION:Fn:Col", three parts, naming function Fn and result column Col.
                tag_name = normalisedTag.Split(':');
                // A function or column name containing ':' or '#' changes the part count and
                // therefore the branch taken; counts other than two, three or four do nothing.
                if (tag_name.Length == 3)
                {
                    functionName = tag_name[1].Trim();
                    Logit.LogDebugMessage("Function name= " + functionName);
                    functionColumnName = tag_name[2].Trim();
                    Logit.LogDebugMessage("functionColumnName = " + functionColumnName);

                    SendEmailSettingBond_DB obj = new SendEmailSettingBond_DB(Logit, LoginId);
                    dtFunctionTagValue = obj.EvaluateFunctionForInterface(functionName);
                    Logit.LogDebugMessage("EvaluateFunction executed");
                    foreach (DataRow dr in tag_info.Rows)
                    {
                        if (dr["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
                        {
                            // Only the first result row is read; an empty result throws, which the
                            // catch turns into an empty return before any row is updated.
                            dr["TAG_VALUE"] = dtFunctionTagValue.Rows[0][functionColumnName];
                        }

                    }
                }
                else if (tag_name.Length == 2)
                {
                    Logit.LogDebugMessage("Function with 2 param " + tag_name);
                    functionName = tag_name[1].Trim();
                    SendEmailSettingBond_DB obj = new SendEmailSettingBond_DB(Logit, LoginId);
                    dtFunctionTagValue = obj.EvaluateFunctionForInterface(functionName);
                    foreach (DataRow dr in tag_info.Rows)
                    {
                        Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_2 " + functionTag);
                        if (dr["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
                        {
                            // Two-part tags carry no column name, so the function's result is
                            // expected in a column called "output".
                            dr["TAG_VALUE"] = dtFunctionTagValue.Rows[0]["output"];
                        }
                    }

                }
                else if (tag_name.Length == 4)
                {
                    Logit.LogDebugMessage("Function with 4 param " + tag_name);

                    functionName = tag_name[1].Trim();

                    functionColumnName = tag_name[2].Trim();
                    SendEmailSettingBond_DB obj = new SendEmailSettingBond_DB(Logit, LoginId);
                    // In the four-part form part 3 is not read; ens_id is passed as the function's
                    // second argument instead.
                    dtFunctionTagValue = obj.EvaluateFunctionForInterface(functionName, ens_id);
                    foreach (DataRow dr in tag_info.Rows)
                    {
                        Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_2 " + functionTag);
                        if (dr["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
                        {
                            dr["TAG_VALUE"] = dtFunctionTagValue.Rows[0][functionColumnName];
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("EvaluateFunction " + ex.Message);
                return "";
            }
            // Still the empty string set at the top of the try, since no branch assigns it.
            return TagValue;
        }

        /// <summary>
        /// Evaluates a FUNCTION tag against the deal and stores the result in TAG_VALUE of every
        /// matching tag_info row. As in EvaluateInterfaceFunction, the number of ':'-separated
        /// parts picks the database call and its arguments; the branches are exclusive because each
        /// tests a different count. Only the six- and seven-part forms also return the value; every
        /// other path returns an empty string, including failures, which are logged.
        /// </summary>
        string EvaluateFunction(DataTable tag_info
            , string functionTag
            , string Deal_no
            , string param1
            , string param2
            , PelroRio.NDLib.Core.Com.Logger Logit
            , long entity_id
            , string _EmailAlertName
            , string _dealType
            , string ens_id
            , DataTable dtReferance_Number
            , DataSet dsCommonFunction
            )
        {

            string TagValue = null;
            string[] tag_name = null;
            DataTable dtFunctionTagValue = null;
            string functionName = string.Empty;
            string functionColumnName = null;

            try
            {
                if (Email_Show_Limited_Log == "N") Logit.LogInformationMessage("Inside EvaluateFunction function");
                TagValue = "";
                if (Email_Show_Limited_Log == "N") Logit.LogInformationMessage("Function evaluate = " + functionTag);
                string normalisedTag = functionTag;
                ReplaceHashSymbolWithColonSymbol(ref normalisedTag, Logit);

                // Part counts select: 2 reads "output", 3 reads a named column, 4 passes part 3
                // through the interface lookup, 5 adds param1 and param2, 6 and 7 call the wider
                // overloads.
                tag_name = normalisedTag.Split(':');

                if (tag_name.Length == 3)
                {
                    functionName = tag_name[1].Trim();
                    if (Email_Show_Limited_Log == "N") Logit.LogInformationMessage("Function name= " + functionName);
                    functionColumnName = tag_name[2].Trim();
                    if (Email_Show_Limited_Log == "N") Logit.LogInformationMessage("functionColumnName = " + functionColumnName);
                    SendEmailSettingBond_DB obj = new SendEmailSettingBond_DB(Logit, LoginId);
                    // The three-part form passes only the deal number and function name; the
                    // result column comes from part 2.
                    dtFunctionTagValue = obj.EvaluateFunction(Deal_no, functionName);
                    if (Email_Show_Limited_Log == "N") Logit.LogInformationMessage("EvaluateFunction executed");
                    foreach (DataRow dr in tag_info.Rows)
                    {
                        if (Email_Show_Limited_Log == "N") Logit.LogInformationMessage("Function actual value replace into tag_info datatabel_1 " + functionTag);
                        // Every tag_info row whose bracket-free text equals the tag as written
                        // gets the value, so a stored tag written with '#' matches too.
                        if (dr["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
                        {
                            dr["TAG_VALUE"] = dtFunctionTagValue.Rows[0][functionColumnName];
                        }
                    }
                }
                else if (tag_name.Length == 2)
                {
                    Logit.LogDebugMessage("Function with 2 param " + tag_name);
                    functionName = tag_name[1].Trim();
                    SendEmailSettingBond_DB obj = new SendEmailSettingBond_DB(Logit, LoginId);
                    dtFunctionTagValue = obj.EvaluateFunction(Deal_no, functionName);
                    foreach (DataRow dr in tag_info.Rows)
                    {
                        Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_2 " + functionTag);
                        if (dr["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
                        {
                            dr["TAG_VALUE"] = dtFunctionTagValue.Rows[0]["output"];
                        }
                    }
                }
                else if (tag_name.Length == 5)
                {
                    string _param1 = string.Empty;
                    string _param2 = string.Empty;
                    string _productName = string.Empty;
                    Logit.LogDebugMessage("Function with 4 param " + tag_name);
                    functionName = tag_name[1].Trim();
                    // A null param1 or param2 throws here and ends in the catch; from
                    // GetAllSpecialTagValues these carry ENS_ID and ENS_Action_Name.
                    _param1 = param1.Trim();
                    _param2 = param2.Trim();
                    functionColumnName = tag_name[2].Trim();
                    SendEmailSettingBond_DB obj = new SendEmailSettingBond_DB(Logit, LoginId);
                    // Parts 3 and 4 of a five-part tag are not read; the column still comes from
                    // part 2.
                    dtFunctionTagValue = obj.EvaluateFunction(Deal_no, functionName, _param1, _param2);
                    foreach (DataRow dr in tag_info.Rows)
                    {
                        Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_2 " + functionTag);
                        if (dr["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
                        {
                            dr["TAG_VALUE"] = dtFunctionTagValue.Rows[0][functionColumnName];
                        }
                    }
                }
                // The four-part form uses the interface lookup with part 3 as its second argument,
                // not the deal number.
                if (tag_name.Length == 4)
                {
                    string _productName = string.Empty;
                    string _DealSubType = string.Empty;
                    string HOLIDAY = string.Empty;

                    functionName = tag_name[1].Trim();
                    Logit.LogDebugMessage("Function name= " + functionName);
                    functionColumnName = tag_name[2].Trim();
                    _productName = tag_name[3].Trim();
                    Logit.LogDebugMessage("functionColumnName = " + functionColumnName);
                    SendEmailSettingBond_DB obj = new SendEmailSettingBond_DB(Logit, LoginId);
                    dtFunctionTagValue = obj.EvaluateFunctionForInterface(functionName, _productName);
                    Logit.LogDebugMessage("EvaluateFunction executed");
                    foreach (DataRow dr in tag_info.Rows)
                    {
                        if (Email_Show_Limited_Log == "N") Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_1 " + functionTag);
                        if (dr["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
                        {
                            dr["TAG_VALUE"] = dtFunctionTagValue.Rows[0][functionColumnName];
                        }
                    }
                }
                // In the six-part form part 3 is both the function argument and the result column,
                // and part 2 is not read.
                if (tag_name.Length == 6)
                {

                    string _param1 = string.Empty;
                    string _param2 = string.Empty;
                    string _productName = string.Empty;
                    string rfqId = string.Empty;
                    Logit.LogDebugMessage("Function with 6 param " + tag_name);
                    functionName = tag_name[1].Trim();
                    _param2 = param2.Trim();
                    _param1 = tag_name[3].Trim();
                    rfqId = "RFQID".Trim();
                    functionColumnName = tag_name[3].Trim();
                    SendEmailSettingBond_DB obj = new SendEmailSettingBond_DB(Logit, LoginId);
                    // The arguments after the deal and function name are the trimmed param2, part
                    // 3, the constant "RFQID", the constant "Ens_Misc2" and the limited-log flag.
                    dtFunctionTagValue = obj.EvaluateFunction(Deal_no, functionName, _param2, _param1, rfqId, "Ens_Misc2", Email_Show_Limited_Log);
                    foreach (DataRow dr in tag_info.Rows)
                    {
                        Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_2 " + functionTag);
                        if (dr["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
                        {
                            dr["TAG_VALUE"] = dtFunctionTagValue.Rows[0][functionColumnName];
                        }
                    }
                    // Read again from the first result row so the caller also gets the value
                    // directly.
                    TagValue = dtFunctionTagValue.Rows[0][functionColumnName].ToString();
                }
                else if (tag_name.Length == 7)
                {

                    string _param1 = string.Empty;
                    string _param2 = string.Empty;
                    string _productName = string.Empty;
                    string rfqId = string.Empty;
                    Logit.LogDebugMessage("Function with 7 param " + tag_name);
                    functionName = tag_name[1].Trim();
                    _param2 = param2.Trim();
                    _param1 = tag_name[3].Trim();
                    rfqId = "RFQID".Trim();
                    functionColumnName = tag_name[3].Trim();
                    SendEmailSettingBond_DB obj = new SendEmailSettingBond_DB(Logit, LoginId);
                    // The seven-part form ignores param1 and param2 and sends the alert name, the
                    // entity id as text, the deal type and ens_id, ending with an empty string.
                    dtFunctionTagValue = obj.EvaluateFunction(Deal_no, functionName, _EmailAlertName, Convert.ToString(entity_id), _dealType, ens_id, Email_Show_Limited_Log, "");
                    foreach (DataRow dr in tag_info.Rows)
                    {
                        Logit.LogDebugMessage("Function actual value replace into tag_info datatabel_2 " + functionTag);
                        if (dr["TAGS_WITHOUT_BRACKETS"].ToString() == functionTag)
                        {
                            dr["TAG_VALUE"] = dtFunctionTagValue.Rows[0][functionColumnName];
                        }
                    }
                    // As in the six-part form, part 3 names the result column and the value is
                    // returned as well as stored.
                    TagValue = dtFunctionTagValue.Rows[0][functionColumnName].ToString();
                }
            }
            catch (Exception ex)
            {
                // Returning an empty string lets the caller go on; rows updated before the
                // exception keep their new values.
                Logit.LogErrorMessage("EvaluateFunction " + ex.Message);
                return "";
            }
            return TagValue;
        }

        /// <summary>
        /// Replaces every '#' in the tag with ':' so both separators split the same way; callers
        /// pass a copy so the original text stays available for matching. A null tag throws, is
        /// logged, and is rethrown to the caller's catch.
        /// </summary>
        void ReplaceHashSymbolWithColonSymbol(ref string functionTag, PelroRio.NDLib.Core.Com.Logger Logit)
        {
            try
            {
                functionTag = functionTag.Replace('#', ':');
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ReplaceHashSymbolWithColonSymbol " + ex.Message);
                throw ex;
            }
        }



        /// <summary>
        /// Appends the subject and body text of a spot-date report template to the builders passed
        /// in, after filling the report-date placeholder in the body. A missing file is logged and
        /// leaves both builders untouched; XML errors are logged and swallowed, so the builders may
        /// hold partial text.
        /// </summary>
        void readSpotDateReportEmailXml(string filePAth
            , ref StringBuilder Emailsubject
             , ref StringBuilder EmailBody
            , PelroRio.NDLib.Core.Com.Logger Logit)
        {
            try
            {
                Logit.LogInformationMessage("Inside readSpotDateReportEmailXml function");
                // The error message names the config setting that supplies this path, so a blank
                // or wrong setting is reported here rather than thrown.
                if (File.Exists(filePAth))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(filePAth);

                    // The absolute path "/EmailTemplate" matches only a document element with that
                    // name, so the loop runs at most once.
                    XmlNodeList nodeList = xmlDoc.DocumentElement.SelectNodes("/EmailTemplate");
                    Logit.LogInformationMessage("Template xml is read for EmailTemplate node " + nodeList.Count.ToString());

                    foreach (XmlNode node in nodeList)
                    {
                        // The indexer finds the first child element named subject; any further
                        // subject elements are skipped.
                        if (node["subject"] != null)
                        {
                            Emailsubject.AppendLine(node.SelectSingleNode("subject").InnerText);
                        }

                        if (node["body"] != null)
                        {
                            EmailBody.AppendLine(node.SelectSingleNode("body").InnerText);
                            // StringBuilder.Replace acts on the whole builder, so a "[ReportDate]"
                            // placeholder in text appended earlier is filled as well, using the
                            // current local time; the subject is not searched.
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
                // Only the message is logged, so an XML load failure ends here with whatever was
                // appended before it.
                Logit.LogErrorMessage("readSpotDateReportEmailXml : " + ex.Message);
            }
        }

        /// <summary>
        /// Builds tag_info from the regex matches of the template, then hands it to
        /// GetTagValueFromDtFixingReminder and returns that call's result. Each capture adds one
        /// row whose first column holds the trimmed upper-case tag, plus the bracket-free text and
        /// an alias-stripped name; tags starting with BMT are also collected in lstHTMLTableTag.
        /// tag_info is replaced by a de-duplicated copy, which the caller receives through the ref
        /// parameter. Returns false when no tags were found or on any exception.
        /// </summary>
        public bool InsertTagsInDatatableFixingReminder(ref MatchCollection matches
            , String _Deal_No
            , string _EmailSetting
            , ref DataTable tag_info
            , string _dealType
            , String _FIXTAG
            , String _FIXTAG_REPLYTO
            , String ENS_ID
            , String ENS_Action_Name
            , ref List<String> lstHTMLTableTag
            , PelroRio.NDLib.Core.Com.Logger Logit
            , long entity_id
            , DataSet dsCommonFunction)
        {
            // tag_info is expected to be empty on entry: i indexes the rows added here from zero,
            // so existing rows would be the ones written to.
            int i = 0;
            try
            {
                Logit.LogInformationMessage("Start executing InsertTagsInDatatable function.");
                foreach (Match match in matches)
                {
                    foreach (Capture capture in match.Captures)
                    {
                        // With a single value Rows.Add fills only the first column; the other
                        // columns are set through Rows[i] just below.
                        tag_info.Rows.Add(capture.Value.Trim().ToUpper());

                        // The BMT test runs after the brackets are removed but without trimming or
                        // upper-casing, so it is case-sensitive and leading spaces prevent a
                        // match.
                        if (capture.Value.ToString().Replace("[", "").Replace("]", "").ToString().StartsWith("BMT"))
                        {
                            lstHTMLTableTag.Add(capture.Value.ToString().Replace("[", "").Replace("]", ""));
                        }

                        // Brackets are removed but spaces and case are kept; the function
                        // evaluators compare against this text exactly.
                        tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"] = capture.Value.ToString().Replace("[", "").Replace("]", "");

                        string _tags_value = string.Empty;
                        _tags_value = capture.Value.ToString().Replace("[", "").Replace("]", "").Trim();

                        if (!CheckSpecialTag(_tags_value, Logit))
                        {
                            // For ordinary tags the alias is the text up to the first underscore:
                            // "AB_CD_EF" gives "CD_EF", and a tag without any underscore keeps its
                            // whole text because IndexOf returns -1.
                            tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"] = _tags_value.Substring(_tags_value.IndexOf("_") + 1);
                            Logit.LogDebugMessage("If part " + tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString());
                        }
                        else
                        {
                            tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"] = capture.Value.ToString().Replace("[", "").Replace("]", "");
                            Logit.LogDebugMessage("else part " + tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString());
                        }

                        i++;
                    }
                }

                // ToTable(true) keeps only rows that differ in some column, so a tag written
                // several times in the template is resolved once; the result is a new table, which
                // the ref parameter hands back.
                tag_info = tag_info.DefaultView.ToTable(true);
                tag_info.AcceptChanges();

                Logit.LogInformationMessage("tag_info total row count " + tag_info.Rows.Count.ToString());
                foreach (DataRow dr in tag_info.Rows)
                {
                    if (Email_Show_Limited_Log == "N") Logit.LogInformationMessage("TAGS_WITHOUT_BRACKETS column value : " + dr["TAGS_WITHOUT_BRACKETS"].ToString());
                }

                if (tag_info.Rows.Count > 0)
                {
                    // ENS_Action_Name is passed twice, also in the slot after the logger.
                    if (GetTagValueFromDtFixingReminder(tag_info, _Deal_No, _EmailSetting, _dealType, _FIXTAG, _FIXTAG_REPLYTO, ENS_ID, ENS_Action_Name, Logit, ENS_Action_Name, entity_id, dsCommonFunction))
                    {
                        return true;
                    }
                    else
                    {
                        Logit.LogErrorMessage("GetTagValueFromDt : return false");
                        return false;
                    }
                }
                // Reached only when the template contained no matched tags.
                Logit.LogErrorMessage("tag_info total row count zero");
                return false;
            }
            catch (Exception ex)
            {
                // Only the message is logged and false is returned, so the caller treats a failure
                // like finding no tag values.
                Logit.LogErrorMessage("InsertTagsInDatatable " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Resolves user-defined UDATF tags in one database call: it gathers their alias-free names
        /// into a comma list, asks getTagValueFromColumnName for those columns for the deal, and
        /// copies each returned column's first-row value into TAG_VALUE of the rows with that name.
        /// Errors are logged and swallowed, leaving the affected rows unchanged.
        /// </summary>
        void GetUdfTagValueFromDealNoFixingReminder(string deal_no, string _EmailSetting, string _dealType, ref DataTable tag_info, PelroRio.NDLib.Core.Com.Logger Logit, string _EmailAlertName)
        {
            string column = string.Empty;
            DataTable dtGetUdfTagValues = null;
            SendEmailSettingBond_DB sm = null;
            try
            {
                sm = new SendEmailSettingBond_DB(Logit, LoginId);
                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    // The prefix test is upper-cased, so "udatf_" tags are included too.
                    if (tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("UDATF_"))
                    {
                        column = column + tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString() + ",";
                    }
                }

                // "X,Y," is trimmed to "X,Y" at its last comma before the call; with no UDATF tags
                // there is no database call.
                if (column != "" && column.EndsWith(","))
                {
                    dtGetUdfTagValues = sm.getTagValueFromColumnName(deal_no, _EmailSetting, column.Substring(0, column.LastIndexOf(",")), _dealType, _EmailAlertName);
                    for (int i = 0; i < dtGetUdfTagValues.Columns.Count; i++)
                    {
                        string _FIXTAG = dtGetUdfTagValues.Columns[i].ColumnName.ToString();
                        // Every row whose WITHOUT_ALIAS_TAG_VALUE equals the column name is
                        // updated, including rows that are not UDATF tags but share that name.
                        tag_info.Select(string.Format("[WITHOUT_ALIAS_TAG_VALUE] = '{0}'", _FIXTAG)).ToList<DataRow>().ForEach(Myrow =>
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
                column = null;
                // The result table is disposed only after all values have been copied out as
                // strings.
                if (dtGetUdfTagValues != null) dtGetUdfTagValues.Dispose();
            }
        }
    }
}
