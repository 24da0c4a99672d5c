/*
 * Decides whether a mapping row applies to a deal, then builds the output message and writes it.
 * Get_Leg checks up to four condition slots of an INTMAP_Settings through Check_Conditions. Each
 * check tests a deal DataRow column, a price-provider lookup or an asset-group query against the
 * configured value. GetTagValues loads deal data with SQL from GetTagsSql and hands it to
 * InsertTagValuesinTagsDt. ReplaceTags puts the rows of dtTags_Info into
 * oIntMap_Settings.sourceFileContent and writes or appends the result to TargetFileName, keeping a
 * running count. GetTagvalue routes a tag by data type, and EvaluateJsonArray expands database
 * function rows into a JSON array.
 */
namespace PelroRio.Services.Interface.Service
{
    #region References
    using PelroRio.NDLib.Core.Com;
    using PelroRio.Services.Authentication;
    using PelroRio.Services.Interface.DatabaseClass;
    using PelroRio.Services.Interface.DataContracts;
    using PelroRio.SVCLib.Core;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.Services.Interface.Common;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Text.RegularExpressions;
    using System.Runtime.Serialization.Json;
    using Microsoft.VisualBasic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Web.Script.Serialization;
    #endregion

    public partial class PelroRio_Interface_Driver : IPelroRio_Interface_Driver
    {
        /// <summary>
        /// Returns true when the condition is switched off, that is when strConditionYN does not
        /// start with Y in any case. When it is on, the result depends on strConditionType. Most
        /// types compare one column of dr with strConditionValue, ignoring case. TRADE_TYPE and
        /// PRICE_PROVIDER_TYPE apply rule tables, the asset-group types query the database, and any
        /// type not listed passes. strConditionYN must be non-null and non-empty, since its first
        /// character is taken. Exceptions are rethrown after the end marker is logged in finally.
        /// </summary>
        private bool Check_Conditions(DataRow dr, string strConditionYN, string strConditionType, string strConditionValue, ref List<Interface_Price_Provider_Details> Price_Provider_Details)
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                this.oLogger.LogDebugMessage(" Condition YN : " + strConditionYN);
                this.oLogger.LogDebugMessage(" Condition Type : " + strConditionType);
                this.oLogger.LogDebugMessage(" Condition Value : " + strConditionValue);
                // Null type and value become empty strings so the ToUpper calls and the switch
                // below can read them. An empty type then reaches the default case and passes.
                if (string.IsNullOrEmpty(strConditionValue))
                {
                    strConditionValue = "";
                }
                if (string.IsNullOrEmpty(strConditionType))
                {
                    strConditionType = "";
                }
                if (strConditionYN.ToUpper().Substring(0, 1) == "Y")
                {
                    DataSet ds_Interface_Mapping = new DataSet();
                    // Provider_ID is read for every enabled condition, but only the
                    // PRICE_PROVIDER_TYPE case uses it.
                    var PP_ID = DB_Com_Methods.Get_Record_Value(dr, "Provider_ID");
                    switch (strConditionType)
                    {
                        // These four types break out of the switch without any test, so an enabled
                        // condition of any of them reaches the return false after the switch.
                        case "CURRENCY_LIKE":
                            break;
                        case "CURRENCY_NOT_LIKE":
                            break;
                        case "FAVORITE_CODE_LIKE":
                            break;
                        case "FAVORITE_CODE_NOT_LIKE":
                            break;
                        // An exact match of the Trade_Type column, ignoring case, passes at once;
                        // for example a column value abc with a configured value ABC returns true.
                        // Otherwise the configured value is read as one of the derived categories
                        // below.
                        case "TRADE_TYPE":
                            if (DB_Com_Methods.Get_Record_Value(dr, "Trade_Type").ToUpper() == strConditionValue.ToUpper())
                            {
                                return true;
                            }
                            // A metal currency together with the far-strike flag takes this branch
                            // and returns here. A metal deal without the flag takes the next
                            // branch, and a non-metal far-strike deal the one after. Each flag
                            // read must be non-empty, or Substring throws.
                            if ((DB_Com_Methods.Get_Record_Value(dr, "DepoCcyMetalYN").ToUpper().Substring(0, 1) == "Y" ||
                                DB_Com_Methods.Get_Record_Value(dr, "AltCcyMetalYN").ToUpper().Substring(0, 1) == "Y") &&
                                DB_Com_Methods.Get_Record_Value(dr, "FX_Far_Strike_Flag_YN").ToUpper().Substring(0, 1) == "Y")
                            {
                                if (strConditionValue == "METAL_PP_TRADE" || strConditionValue == "METAL_TRADE")
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else if (DB_Com_Methods.Get_Record_Value(dr, "DepoCcyMetalYN").ToUpper().Substring(0, 1) == "Y" ||
                                     DB_Com_Methods.Get_Record_Value(dr, "AltCcyMetalYN").ToUpper().Substring(0, 1) == "Y")
                            {
                                if (strConditionValue == "METAL_TRADE")
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else if (DB_Com_Methods.Get_Record_Value(dr, "FX_Far_Strike_Flag_YN").ToUpper().Substring(0, 1) == "Y")
                            {
                                if (strConditionValue == "NON_METAL_TRADE" || strConditionValue == "NON_METAL_PP_TRADE")
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            // Reached only for a deal with neither metal flag nor the far-strike
                            // flag set. Here only NON_METAL_PP_TRADE passes. For example, such a
                            // deal checked against NON_METAL_TRADE gives false, while the
                            // far-strike branch above accepts both values.
                            if (strConditionValue == "NON_METAL_PP_TRADE")
                            {
                                return true;
                            }
                            return false;
                        // Finds this deal's provider in the oLstPrice_Provider_Details field, not
                        // in the Price_Provider_Details argument, by comparing PP_ID with the
                        // row's Provider_ID. With several matches the last one wins. With none,
                        // the newly built object is used, and its PP_Type alone then decides the
                        // outcome.
                        case "PRICE_PROVIDER_TYPE":
                            Interface_Price_Provider_Details PP_Details = new Interface_Price_Provider_Details();
                            foreach (Interface_Price_Provider_Details O_PP_Details in oLstPrice_Provider_Details)
                            {
                                if (O_PP_Details.PP_ID == PP_ID)
                                {
                                    PP_Details = O_PP_Details;
                                }
                            }
                            var FX_Product_Type = DB_Com_Methods.Get_Record_Value(dr, "FX_Product_Type");
                            // The product type is matched exactly and case-sensitively. Any type
                            // not listed leaves the switch, and the method returns false.
                            switch (FX_Product_Type)
                            {
                                case "FXO":
                                case "FXB":
                                case "FBD":
                                case "FBS":
                                    // For these products an INTERNAL provider passes only the
                                    // value INTERNAL, while an EXTERNAL provider passes INTERNAL
                                    // or EXTERNAL. For example, an INTERNAL provider checked
                                    // against EXTERNAL gives false.
                                    switch (PP_Details.PP_Type)
                                    {
                                        case "INTERNAL":
                                            if (strConditionValue == "INTERNAL")
                                            {
                                                return true;
                                            }
                                            return false;
                                        case "EXTERNAL":
                                            if (strConditionValue == "INTERNAL" || strConditionValue == "EXTERNAL")
                                            {
                                                return true;
                                            }
                                            return false;
                                    }
                                    break;
                                // The same rule as above, with the INTERNAL_B2B and EXTERNAL_B2B
                                // constants also accepted. An INTERNAL provider passes INTERNAL or
                                // INTERNAL_B2B, and an EXTERNAL provider passes all four values. A
                                // provider type outside these two breaks out and gives false.
                                case "FXF":
                                    switch (PP_Details.PP_Type)
                                    {
                                        case "INTERNAL":
                                            if (strConditionValue == "INTERNAL" || strConditionValue == INTERNAL_B2B)
                                            {
                                                return true;
                                            }
                                            return false;
                                        case "EXTERNAL":
                                            if (strConditionValue == "INTERNAL" || strConditionValue == "EXTERNAL" || strConditionValue == INTERNAL_B2B || strConditionValue == EXTERNAL_B2B)
                                            {
                                                return true;
                                            }
                                            return false;
                                    }
                                    break;
                            }
                            break;
                        case "PAIRS_IN_ASSET_GROUP":
                        case "PAIRS_NOT_IN_ASSET_GROUP":
                            DB_Common_Function DB_Common = new DB_Common_Function(this.oLogger);
                            // This check uses the deal number and the group value only, not the
                            // row. The NOT_IN type takes the opposite of the lookup result.
                            if (DB_Common.DB_Get_Asset_Group_Master(this.STP_Deal_No, strConditionValue) == (strConditionType == "PAIRS_IN_ASSET_GROUP"))
                            {
                                return true;
                            }
                            return false;
                        // This case and those below each read one named column of dr. They pass
                        // when it equals the configured value after both are upper-cased, so
                        // SourceSystem abc matches ABC. A differing value returns false. The
                        // column is read twice, once for the log and once for the test.
                        case "SOURCE_SYSTEM":
                            this.oLogger.LogDebugMessage("Source System  : " + DB_Com_Methods.Get_Record_Value(dr, "SourceSystem").ToUpper());
                            if (DB_Com_Methods.Get_Record_Value(dr, "SourceSystem").ToUpper() == strConditionValue.ToUpper())
                            {
                                return true;
                            }
                            return false;

                        case "DEAL_FACING_TYPE":
                            this.oLogger.LogDebugMessage(" DEAL_FACING_TYPE : " + DB_Com_Methods.Get_Record_Value(dr, "DEAL_FACING_TYPE").ToUpper());
                            if (DB_Com_Methods.Get_Record_Value(dr, "DEAL_FACING_TYPE").ToUpper() == strConditionValue.ToUpper())
                            {
                                return true;
                            }
                            return false;
                        case "MARGIN_TRADE_TYPE":
                            this.oLogger.LogDebugMessage(" MARGIN_TRADE_TYPE : " + DB_Com_Methods.Get_Record_Value(dr, "MARGIN_TRADE_TYPE").ToUpper());
                            if (DB_Com_Methods.Get_Record_Value(dr, "MARGIN_TRADE_TYPE").ToUpper() == strConditionValue.ToUpper())
                            {
                                return true;
                            }
                            return false;
                        case "BOOKING_CENTER":

                            this.oLogger.LogDebugMessage(" BOOKING_CENTER : " + DB_Com_Methods.Get_Record_Value(dr, "BOOKING_CENTER").ToUpper());
                            if (DB_Com_Methods.Get_Record_Value(dr, "BOOKING_CENTER").ToUpper() == strConditionValue.ToUpper())
                            {
                                return true;
                            }
                            return false;
                        // The order, account and strategy cases log the configured value first and
                        // the column value only on a mismatch. Both values therefore appear in the
                        // debug log when one of these conditions fails.
                        case "ORDER_TYPE":
                            this.oLogger.LogDebugMessage("Order Type event template mapping configuration value " + strConditionValue.ToUpper());
                            if (DB_Com_Methods.Get_Record_Value(dr, "OrderType").ToUpper() == strConditionValue.ToUpper())
                            {
                                return true;
                            }
                            this.oLogger.LogDebugMessage("Db field value : " + DB_Com_Methods.Get_Record_Value(dr, "OrderType").ToUpper());
                            return false;
                        case "ACCOUNT_TYPE":
                            this.oLogger.LogDebugMessage("Account Type event template mapping configuration value " + strConditionValue.ToUpper());
                            if (DB_Com_Methods.Get_Record_Value(dr, "AccountType").ToUpper() == strConditionValue.ToUpper())
                            {
                                return true;
                            }
                            this.oLogger.LogDebugMessage("Db field value : " + DB_Com_Methods.Get_Record_Value(dr, "AccountType").ToUpper());
                            return false;
                        case "STRATEGY_TYPE":
                            this.oLogger.LogDebugMessage("UCP Strategy type : " + strConditionValue);
                            if (DB_Com_Methods.Get_Record_Value(dr, "Strategy_Type").ToUpper() == strConditionValue.ToUpper())
                            {
                                return true;
                            }
                            this.oLogger.LogDebugMessage("Db field value : " + DB_Com_Methods.Get_Record_Value(dr, "Strategy_Type").ToUpper());
                            return false;
                        // An unrecognised condition type, including an empty one, counts as
                        // satisfied.
                        default:
                            return true;
                    }
                    // Reached by the four currency and favorite-code types, and by any
                    // price-provider case that found no matching product or provider type.
                    return false;
                }
                // A condition flag that does not start with Y, such as N or NO, means no test is
                // made and the condition holds.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns true when the mapping row applies to the deal row. The four condition slots are
        /// combined with AND: each enabled slot is checked in order through Check_Conditions, and
        /// the first one that fails returns false at once. The Price_Provider_Details list is
        /// handed on to every check. Any exception is logged and becomes false.
        /// </summary>
        private bool Get_Leg(DataRow dr, INTMAP_Settings intmap, ref List<Interface_Price_Provider_Details> Price_Provider_Details)
        {
            bool Get_Leg_Flag = false;
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                // Empty flags are set to NO on intmap itself, so the shortcut below treats a
                // missing flag as off.
                if (string.IsNullOrEmpty(intmap.Condition_YN))
                {
                    intmap.Condition_YN = "NO";
                }
                if (string.IsNullOrEmpty(intmap.Condition_YN2))
                {
                    intmap.Condition_YN2 = "NO";
                }
                if (string.IsNullOrEmpty(intmap.Condition_YN3))
                {
                    intmap.Condition_YN3 = "NO";
                }
                if (string.IsNullOrEmpty(intmap.Condition_YN4))
                {
                    intmap.Condition_YN4 = "NO";
                }

                // The mapping row is taken without any tests only when all four flags are exactly
                // NO or N. Other off values fall through. For example, with Condition_YN set to
                // lower-case no and the rest NO, no slot starts with Y after upper-casing, no
                // check runs, and the method returns false.
                if (intmap.Condition_YN == "NO" || intmap.Condition_YN == "N")
                {
                    if (intmap.Condition_YN2 == "NO" || intmap.Condition_YN2 == "N")
                    {
                        if (intmap.Condition_YN3 == "NO" || intmap.Condition_YN3 == "N")
                        {
                            if (intmap.Condition_YN4 == "NO" || intmap.Condition_YN4 == "N")
                            {
                                Get_Leg_Flag = true;
                                return Get_Leg_Flag;
                            }
                        }
                    }
                }
                // From here the last enabled slot sets the result: true if its check passes, and
                // false if it lacks a type or value. A failing check in any slot returns false at
                // once.
                Get_Leg_Flag = false;
                // An enabled slot that lacks its type or value sets the flag to false but does not
                // return, so a later slot can set it back to true. For example, slot 1 enabled
                // with no type and slot 2 passing gives true. Slot 1 passing and slot 2 enabled
                // with no value gives false, unless slot 3 or 4 then passes.
                if (!string.IsNullOrEmpty(intmap.Condition_YN) && intmap.Condition_YN.ToUpper().Substring(0, 1) == "Y")
                {
                    if (!string.IsNullOrEmpty(intmap.Condition_Type) && !string.IsNullOrEmpty(intmap.Condition_Value))
                    {
                        if (Check_Conditions(dr, intmap.Condition_YN, intmap.Condition_Type, intmap.Condition_Value, ref Price_Provider_Details))
                        {
                            this.oLogger.LogDebugMessage("Check_Conditions : True");
                            Get_Leg_Flag = true;
                        }
                        else
                        {
                            this.oLogger.LogDebugMessage("Check_Conditions : False");
                            return false;
                        }
                    }
                    else
                    {
                        Get_Leg_Flag = false;
                    }
                }
                // Slots two to four repeat the same steps, each with its own type and value
                // fields.
                if (!string.IsNullOrEmpty(intmap.Condition_YN2) && intmap.Condition_YN2.ToUpper().Substring(0, 1) == "Y")
                {
                    if (!string.IsNullOrEmpty(intmap.Condition_Type2) && !string.IsNullOrEmpty(intmap.Condition_Value2))
                    {
                        if (Check_Conditions(dr, intmap.Condition_YN2, intmap.Condition_Type2, intmap.Condition_Value2, ref Price_Provider_Details))
                        {
                            this.oLogger.LogDebugMessage("Check_Conditions2 : True");
                            Get_Leg_Flag = true;
                        }
                        else
                        {
                            this.oLogger.LogDebugMessage("Check_Conditions2 : False");
                            return false;
                        }
                    }
                    else
                    {
                        Get_Leg_Flag = false;
                    }
                }
                if (!string.IsNullOrEmpty(intmap.Condition_YN3) && intmap.Condition_YN3.ToUpper().Substring(0, 1) == "Y")
                {
                    if (!string.IsNullOrEmpty(intmap.Condition_Type3) && !string.IsNullOrEmpty(intmap.Condition_Value3))
                    {
                        if (Check_Conditions(dr, intmap.Condition_YN3, intmap.Condition_Type3, intmap.Condition_Value3, ref Price_Provider_Details))
                        {
                            this.oLogger.LogDebugMessage("Check_Conditions3 : True");
                            Get_Leg_Flag = true;
                        }
                        else
                        {
                            this.oLogger.LogDebugMessage("Check_Conditions3 : False");
                            return false;
                        }
                    }
                    else
                    {
                        Get_Leg_Flag = false;
                    }
                }

                if (!string.IsNullOrEmpty(intmap.Condition_YN4) && intmap.Condition_YN4.ToUpper().Substring(0, 1) == "Y")
                {
                    if (!string.IsNullOrEmpty(intmap.Condition_Type4) && !string.IsNullOrEmpty(intmap.Condition_Value4))
                    {
                        if (Check_Conditions(dr, intmap.Condition_YN4, intmap.Condition_Type4, intmap.Condition_Value4, ref Price_Provider_Details))
                        {
                            this.oLogger.LogDebugMessage("Check_Conditions4 : True");
                            Get_Leg_Flag = true;
                        }
                        else
                        {
                            this.oLogger.LogDebugMessage("Check_Conditions4 : False");
                            return false;
                        }
                    }
                    else
                    {
                        Get_Leg_Flag = false;
                    }
                }
                return Get_Leg_Flag;
            }
            catch (Exception ex)
            {
                // A failure inside a check is logged here, and the mapping row is treated as not
                // applying instead of stopping the caller. For example, an empty metal flag makes
                // Substring throw in Check_Conditions and leads to false.
                this.oLogger.LogErrorMessage("Error while evaluating Get_Leg method : " + ex.ToString());
                return false;
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds the output message from the template in oIntMap_Settings.sourceFileContent and
        /// the tag rows in dtTags_Info, stores it in TargetFileContent and writes it to
        /// TargetFileName. When Documnet_Generation_Type is Y, records build up in one file. The
        /// first call writes the header, each call adds one record, and the count is written after
        /// the newest record. RecordCount carries that count between calls and rises by one for
        /// each record written. Exceptions are rethrown.
        /// </summary>
        private void ReplaceTags(ref int RecordCount)
        {
            string buff = string.Empty;
            string Format_File_Layout = string.Empty;
            string targetfilecontent = string.Empty;
            string tagname = string.Empty;

            List<FixedLengthFieldMapping> fixedLengthFieldMapping = new List<FixedLengthFieldMapping>();
            try
            {
                // In this mode the template's first line is the header and its second line is the
                // record layout. The template must have at least two lines, or indexing lines[1]
                // throws. Lines after the second are not used.
                if (this.oInterfaceParams.Documnet_Generation_Type == "Y")
                {
                    string[] lines = Regex.Split(this.oIntMap_Settings.sourceFileContent, "\r?\n|\r");
                    // A file that already exists has its header, so only the record layout is
                    // taken; a new file gets the header, a separator and the record. For example,
                    // a template with lines H and A gives buff H\r\nA for a new file and A for an
                    // existing one.
                    if (File.Exists(TargetFileName))
                    {
                        buff = lines[1];
                    }
                    else
                    {
                        // The separator is CONFIG_CARRIAGE_RETURN_CHARACTER when it holds
                        // non-space text, and CRLF otherwise. The same choice is made wherever a
                        // separator is written below.
                        if (!string.IsNullOrWhiteSpace(this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER))
                        {
                            buff = lines[0] + this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER;
                        }
                        else
                        {
                            buff = lines[0] + "\r\n";
                        }
                        buff = buff + lines[1];
                    }
                }
                else
                {
                    // Outside mode Y the whole template is the message.
                    buff = this.oIntMap_Settings.sourceFileContent;
                }
                // Fixed-length messages are built by FixedLengthFileFieldMapping from the REQUEST
                // field mappings and the tag table. The result replaces buff, so the header and
                // record split above does not carry into it. It is also written back into
                // sourceFileContent, which the blank check further down then tests.
                if (this.oIntMap_Settings.Interface_MessageType.ToUpper() == CONST_FIXED_LENGTH)
                {
                    fixedLengthFieldMapping = new List<FixedLengthFieldMapping>();
                    FixedLengthFileFieldMapping fixedLengthFileFieldMapper = new FixedLengthFileFieldMapping(oLogger);
                    fixedLengthFieldMapping = fixedLengthFileFieldMapper.GetFixedLengthFileFieldMapping(oIntMap_Settings, "REQUEST");
                    buff = fixedLengthFileFieldMapper.ReplaceFixedLengthFileValue(fixedLengthFieldMapping, ref dtTags_Info);
                    oIntMap_Settings.sourceFileContent = buff;
                }
                else
                {
                    // Each row's TAGS text is replaced by its TAG_VALUE everywhere in buff,
                    // case-sensitively. Rows run in table order, so a tag text that appears inside
                    // an earlier row's value is replaced as well. A DBNull value becomes an empty
                    // string through Convert.ToString.
                    foreach (DataRow Taginfo in this.dtTags_Info.Rows)
                    {

                        // A JSON-array tag sits in the template as a quoted string. Including the
                        // quotes in the search text lets the array text stand unquoted in the
                        // JSON. For example, "[JSONARRAY:T1]" in quotes with the value [1,2]
                        // becomes [1,2].
                        if (Taginfo["TAGS"].ToString().StartsWith("[JSONARRAY:"))
                        {
                            buff = Strings.Replace(buff, "\"" + Taginfo["TAGS"].ToString() + "\"", Convert.ToString(Taginfo["TAG_VALUE"]), 1, -1, CompareMethod.Binary);
                        }
                        else
                        {
                            buff = Strings.Replace(buff, Taginfo["TAGS"].ToString(), Convert.ToString(Taginfo["TAG_VALUE"]), 1, -1, CompareMethod.Binary);
                        }
                    }

                    // Evaluate XMl Tags inside the JSON.
                    if (oIntMap_Settings.Source_File_Extension.ToUpper() == "JSON")
                    {
                        var eval = new PelroRio.Services.Interface.Service.TagLib.EvaluateNestedTags(oLogger, STP_Deal_No);
                        buff = eval.EvaluateXMLTag(buff, ref dtTags_Info);
                    }


                }

                // Nothing is written or logged when the template text is empty or whitespace. This
                // tests sourceFileContent, not the built buff.
                if (!String.IsNullOrEmpty(Strings.Trim(this.oIntMap_Settings.sourceFileContent)))
                {
                    this.TargetFileContent = buff;
                    this.oLogger.LogDebugMessage("Document Generation type : " + this.oInterfaceParams.Documnet_Generation_Type);
                    // Type N writes the whole message and replaces any earlier file, while Y adds
                    // a record and the count. Any other type writes nothing, although
                    // TargetFileContent is already set.
                    switch (this.oInterfaceParams.Documnet_Generation_Type)
                    {
                        case "N":
                            File.WriteAllText(this.TargetFileName, buff);
                            this.oLogger.WriteLog(Core_Log.LogType.Info_Log, "File generated '" + TargetFileName + "' successfully.");
                            break;
                        case "Y":
                            if (File.Exists(this.TargetFileName))
                            {
                                targetfilecontent = string.Empty;
                                // The existing file ends with the separator and the old record
                                // count. The whole file is rewritten without the old count, then
                                // the separator is appended before the new record. For example,
                                // "H\r\nA\r\n1" becomes "H\r\nA", and
                                // then "\r\nB\r\n2" is added to give "H\r\nA\r\nB\r\n2". If no
                                // separator is found, LastIndexOf returns -1 and Substring throws.
                                targetfilecontent = File.ReadAllText(TargetFileName);
                                if (!string.IsNullOrWhiteSpace(this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER))
                                {
                                    File.WriteAllText(TargetFileName, targetfilecontent.Substring(0, targetfilecontent.LastIndexOf((this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER))));
                                    File.AppendAllText(this.TargetFileName, this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                }
                                else
                                {
                                    File.WriteAllText(TargetFileName, targetfilecontent.Substring(0, targetfilecontent.LastIndexOf(("\r\n"))));
                                    File.AppendAllText(this.TargetFileName, "\r\n");
                                }
                                File.AppendAllText(this.TargetFileName, buff);
                                // RecordCount is raised only after the record has been written.
                                // The file's old count is stripped, not read back, so the caller
                                // must keep passing the running total.
                                RecordCount = RecordCount + 1;
                                if (!string.IsNullOrWhiteSpace(this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER))
                                {
                                    File.AppendAllText(this.TargetFileName, this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                }
                                else
                                {
                                    File.AppendAllText(this.TargetFileName, "\r\n");
                                }
                                File.AppendAllText(this.TargetFileName, RecordCount.ToString());
                                this.oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + this.STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                            }
                            else
                            {
                                // A new file gets the header and record, then the separator and
                                // the count RecordCount plus one. For example, with RecordCount 0
                                // and buff H\r\nA the file holds H\r\nA\r\n1.
                                if (!string.IsNullOrEmpty(buff))
                                {
                                    File.WriteAllText(this.TargetFileName, buff);
                                    RecordCount = RecordCount + 1;
                                    if (!string.IsNullOrWhiteSpace(this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER))
                                    {
                                        File.AppendAllText(this.TargetFileName, this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                    }
                                    else
                                    {
                                        File.AppendAllText(this.TargetFileName, "\r\n");
                                    }
                                    File.AppendAllText(this.TargetFileName, RecordCount.ToString());
                                    this.oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + this.STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                                }
                                else
                                {
                                    // Reached only when buff is empty. The file then holds the
                                    // separator and the count, and a second separator follows only
                                    // when a separator is configured. With CRLF and RecordCount 0
                                    // the file holds \r\n1.
                                    File.WriteAllText(this.TargetFileName, buff);
                                    RecordCount = RecordCount + 1;
                                    if (!string.IsNullOrWhiteSpace(this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER))
                                    {
                                        File.AppendAllText(this.TargetFileName, this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                    }
                                    else
                                    {
                                        File.AppendAllText(this.TargetFileName, "\r\n");
                                    }
                                    File.AppendAllText(this.TargetFileName, RecordCount.ToString());
                                    if (!string.IsNullOrWhiteSpace(this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER))
                                    {
                                        File.AppendAllText(this.TargetFileName, this.oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                                    }
                                    this.oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + this.STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                                }
                            }
                            break;
                    }
                    this.oLogger.LogDebugMessage("Output interface message : " + this.TargetFileContent);
                }
            }
            catch (Exception ex)
            {
                // Errors from tag replacement or file access go back to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Returns true regardless of its arguments.
        /// </summary>
        public bool ReplyToUpstreamQueue(string targetFileContent, string targetFileName, string soureSystem, string dealNo)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Routes one tag to its evaluator by FilegenTagDataType, matched exactly and
        /// case-sensitively. UNIQUEID and UniqueMessageID share one evaluator, as do FUNCTION and
        /// TFUNCTION. SUBTEMPLATE and any unknown type give an empty string. The formatting value
        /// reaches only the system-date, date, formula and format-date evaluators.
        /// </summary>
        private string GetTagvalue(string FilegenTag, string FilegenTagDataType, string FileGenTagFormattingValue)
        {
            try
            {
                switch (FilegenTagDataType)
                {
                    case "IF":
                        return EvaluateIfCondition(FilegenTag);
                    case "VIEW":
                        return EvaluateView(FilegenTag);
                    case "FUNCTION":
                    case "TFUNCTION":
                        // FilegenTag is passed by reference, so any change EvaluateFunction makes
                        // lands only on this method's copy, not on the caller's string.
                        return EvaluateFunction(ref FilegenTag);
                    case "SYSTEM_DATE":
                        return EvaluateSystemDates(FilegenTag, FileGenTagFormattingValue);
                    case "DATE":
                        return EvaluateDate(FilegenTag, FileGenTagFormattingValue);
                    case "FORMULA":
                        return EvaluateFormula(FilegenTag, FileGenTagFormattingValue);
                    case "FORMATDATE":
                        return EvaluateUdfDate(FilegenTag, FileGenTagFormattingValue);
                    case "FORMATSTRING":
                        return EvaluateFormatString(FilegenTag);
                    case "STOREDPROC":
                        return EvaluateStoredProcedure(FilegenTag);
                    case "UNIQUEID":
                    case "UniqueMessageID":
                        return EvaluateUniqueId();
                    case "INTERFACELATESTSEQUENCENUMBER":
                        return EvaluateInterfaceLatestSequenceNumber();
                    case "CUSTOME_FUNCTION":
                        return EvaluateCustomeTableValuedFunction(FilegenTag);
                    case "INTMAP_SETTINGS":
                        return EvaluateInterfaceTemplateEventMappingConfiguration(FilegenTag);
                    case "CONFIG_SETTINGS":
                        return EvaluateConfigSettings(FilegenTag);
                    case "UPPER":
                        return ConvertToUpperCase(FilegenTag);
                    case "JSONARRAY":
                        return EvaluateJsonArray(FilegenTag);
                    case "SUBTEMPLATE":
                        return "";
                    default:
                        return "";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Finds the database function named in a tag. For a tag that starts with JSONARRAY and has
        /// more than three colon-separated parts, the fourth part is the name, so
        /// JSONARRAY:FUNCTION:A:F1:C1 gives F1. Otherwise the text inside the outer brackets is
        /// read as a JSON object. The first value that starts with FUNCTION or TFUNCTION in any
        /// case and has exactly four parts gives its third part, so FUNCTION:VALUE:F1:C1 gives F1.
        /// An empty string means nothing qualified.
        /// </summary>
        private string GetFunctionName(string jsoContent)
        {
            string functionName = string.Empty;
            JavaScriptSerializer js = new JavaScriptSerializer();

            if (jsoContent.StartsWith("JSONARRAY"))
            {
                if (jsoContent.Split(Convert.ToChar(":")).Length > 3)
                {
                    functionName = ((jsoContent.Split(Convert.ToChar(":"))[3].ToString()));
                    return functionName;
                }
            }
            else
            {
                foreach (var bb in js.Deserialize<Dictionary<string, object>>(jsoContent.TrimStart('[').TrimEnd(']')))
                {
                    if (bb.Value.ToString().ToUpper().StartsWith("FUNCTION") || bb.Value.ToString().ToUpper().StartsWith("TFUNCTION"))
                    {
                        if (bb.Value.ToString().Split((':')).Length == 4)
                        {
                            functionName = ((bb.Value.ToString().Split((':'))[2].ToString()));
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(functionName))
                    {
                        return functionName;
                    }

                }
            }

            return functionName;
        }

        /// <summary>
        /// Expands a JSON-array tag from the rows that the named database function returns for the
        /// current deal. The rows are read into ds, and the table must be named after the function.
        /// The colon form JSONARRAY:FUNCTION:A:F1:C1 needs exactly five parts and returns the value
        /// GetDelimiterSeparatedValueByColumn builds from column C1 with a comma. The object form
        /// yields one filled copy of the JSON object per row. Errors are logged and not rethrown,
        /// and whatever has been built so far is returned in brackets.
        /// </summary>
        private string EvaluateJsonArray(string filegenTag)
        {
            string tagvalue = string.Empty;
            string tagkeyValue = string.Empty;
            string replaceTag = string.Empty;
            JavaScriptSerializer js = new JavaScriptSerializer();
            string functionName = string.Empty;
            DataSet ds = new DataSet();
            DB_Common_Function common_function = null;
            string DataTypeValue = string.Empty;
            List<PelroRio.Services.Interface.DataContracts.TagLib.PelroRioNestedJsonTagEvaluationDTO> NestedTagEvaluationDTOs = new List<PelroRio.Services.Interface.DataContracts.TagLib.PelroRioNestedJsonTagEvaluationDTO>();
            try
            {
                tagvalue = filegenTag;
                tagkeyValue = filegenTag;
                functionName = GetFunctionName(filegenTag);

                if (common_function == null) { common_function = new DB_Common_Function(oLogger); }
                common_function.DB_GetFunctionDataFromDb(ref ds, functionName, STP_Deal_No);
                // A colon form whose column is not in the table leaves this block and reaches the
                // row loop, where its text is parsed as JSON. A colon form with any part count
                // other than five throws, and the catch turns that into [].
                if (filegenTag.StartsWith("JSONARRAY") && filegenTag.ToString().ToUpper().StartsWith("JSONARRAY:FUNCTION:"))
                {
                    if (filegenTag.ToString().Split(':').Length == 5)
                    {
                        var definedTagNumber = filegenTag.ToString().Split(':')[4].ToString();
                        DataTypeValue = filegenTag.ToString().Split(':')[1].ToString();
                        if (ds.Tables[functionName].Columns.Contains(definedTagNumber))
                        {
                            replaceTag = ds.Tables[functionName].GetDelimiterSeparatedValueByColumn(definedTagNumber, ',');
                            return replaceTag;
                        }
                    }
                    else
                    {
                        throw new Exception(string.Format("Invalid tag {0} format ", filegenTag));
                    }

                }
                // Each row starts from the original template text, so rows do not see each other's
                // values. A placeholder is FUNCTION:kind:name:column with exactly four parts. A
                // placeholder whose column is not in the table, or whose kind is not KEYVALUE,
                // VALUE or NUMBERVALUE, adds no entry and stays as written.
                foreach (DataRow dr in ds.Tables[functionName].Rows)
                {
                    DataTypeValue = "";
                    NestedTagEvaluationDTOs.Clear();
                    foreach (var kvp in js.Deserialize<Dictionary<string, object>>(filegenTag.TrimStart('[').TrimEnd(']')))
                    {
                        if (kvp.Value.ToString().ToUpper().StartsWith("FUNCTION") || kvp.Value.ToString().ToUpper().StartsWith("TFUNCTION"))
                        {
                            if (kvp.Value.ToString().Split(':').Length == 4)
                            {
                                var definedTagNumber = kvp.Value.ToString().Split(':')[3].ToString();
                                DataTypeValue = kvp.Value.ToString().Split(':')[1].ToString();
                                if (ds.Tables[functionName].Columns.Contains(definedTagNumber))
                                {
                                    // KEYVALUE replaces the bare placeholder, so the JSON quotes
                                    // around it remain: {"n":"FUNCTION:KEYVALUE:F1:N"} with N
                                    // equal to abc gives {"n":"abc"}. VALUE and NUMBERVALUE
                                    // replace the placeholder together with its quotes, so the
                                    // column value goes in unquoted. For example, NUMBERVALUE with
                                    // AMT equal to 5 gives {"a":5}.
                                    if (DataTypeValue.ToUpper() == "KEYVALUE")
                                    {
                                        NestedTagEvaluationDTOs.Add(new PelroRio.Services.Interface.DataContracts.TagLib.PelroRioNestedJsonTagEvaluationDTO() { Key = kvp.Key, Value = (string)kvp.Value, ReplaceValue = DB_Com_Methods.Get_Record_Value(dr, definedTagNumber), DataType = "STRING" });
                                    }
                                    if (DataTypeValue.ToUpper() == "VALUE")
                                    {
                                        NestedTagEvaluationDTOs.Add(new PelroRio.Services.Interface.DataContracts.TagLib.PelroRioNestedJsonTagEvaluationDTO() { Key = kvp.Key, Value = "\"" + (string)kvp.Value + "\"", ReplaceValue = DB_Com_Methods.Get_Record_Value(dr, definedTagNumber), DataType = "STRING" });
                                    }
                                    if (DataTypeValue.ToUpper() == "NUMBERVALUE")
                                    {
                                        NestedTagEvaluationDTOs.Add(new PelroRio.Services.Interface.DataContracts.TagLib.PelroRioNestedJsonTagEvaluationDTO() { Key = kvp.Key, Value = (string)kvp.Value, ReplaceValue = DB_Com_Methods.Get_Record_Value(dr, definedTagNumber), DataType = "NUMBER" });
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A value that is not a placeholder is recorded with itself as its
                            // replacement, so replacing it leaves the text unchanged.
                            NestedTagEvaluationDTOs.Add(new PelroRio.Services.Interface.DataContracts.TagLib.PelroRioNestedJsonTagEvaluationDTO() { Key = kvp.Key, Value = (string)kvp.Value, ReplaceValue = (string)kvp.Value });
                        }

                    }
                    tagkeyValue = tagvalue.TrimStart('[').TrimEnd(']');
                    foreach (var results in NestedTagEvaluationDTOs)
                    {
                        if (results.DataType.ToUpper() == "NUMBER")
                        {
                            tagkeyValue = tagkeyValue.Replace("\"" + results.Value + "\"", results.ReplaceValue);

                        }
                        else { tagkeyValue = tagkeyValue.Replace(results.Value, results.ReplaceValue); }

                    }

                    // Each filled object is followed by a comma. The final comma is trimmed when
                    // the brackets are added, so two rows give [{...},{...}] and no rows give [].
                    replaceTag = replaceTag + tagkeyValue + ",";

                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while evaluating JsonArray Tag : " + ex.ToString());
            }

            return "[" + replaceTag.TrimEnd(',') + "]";
        }

        /// <summary>
        /// Upper-cases the value that GetsplitTagValue resolves for the tag's second
        /// colon-separated part. For UPPER:X it returns GetsplitTagValue of X, trimmed and
        /// upper-cased, and any parts after the second are ignored. A tag with no colon, or any
        /// error in the lookup, is logged and gives an empty string.
        /// </summary>
        private string ConvertToUpperCase(string FilegenTag)
        {
            string[] Tags = null;
            try
            {
                Tags = FilegenTag.Split(':');
                return GetsplitTagValue(Tags[1].Trim()).ToUpper().Trim().ToUpper();
            }
            catch (Exception ex)
            {
                this.oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating condition tag :- " + FilegenTag + "\\N" + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Loads the tag values for the current deal. GetTagsSql supplies the query, and an empty
        /// query means nothing is loaded. DB_GetDealInfoFilGen runs the query with the deal number,
        /// product code, interface and deal types, and the product-wise stored procedure setting.
        /// On success the rows go to InsertTagValuesinTagsDt. A database error or an empty result
        /// is raised as an exception to the caller, and any other response leaves the tags as they
        /// were.
        /// </summary>
        private void GetTagValues()
        {
            string sql = string.Empty;
            DataTable dt_data_Info = null;
            DB_Common_Function Driver_Fun = null;
            try
            {
                sql = GetTagsSql();
                if (sql.Length > 0)
                {
                    this.oLogger.LogDebugMessage("SQL : " + sql);
                    Driver_Fun = new DB_Common_Function(this.oLogger);
                    switch (Driver_Fun.DB_GetDealInfoFilGen(ref dt_data_Info, this.STP_Deal_No, this.oInterfaceParams.Product_Code, sql, oInterfaceParams.InterfaceType, this.oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType))
                    {
                        case Database_Transaction_Response.Db_Successful:
                            oLogger.WriteLog(Core_Log.LogType.Debug_Log, " Data found for deal no " + this.STP_Deal_No);
                            InsertTagValuesinTagsDt(dt_data_Info);
                            break;
                        case Database_Transaction_Response.Db_Error:
                            throw new Exception("Error While Getting Tag values from Database");
                        case Database_Transaction_Response.Db_No_Data:
                            throw new Exception(" No data found.");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (Driver_Fun != null)
                {
                    Driver_Fun = null;
                }
            }

        }

    }

}
