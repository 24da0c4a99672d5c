/*
 * Builds or edits JSON documents from templates. TransformJSON walks a template recursively
 * through ProcessTemplate, ProcessArray and ProcessTemplateValue. String leaves starting with
 * "JSON." become input values, optionally converted by TransformValue, and leaves starting with
 * "F|" become the string a compiled script returns. ModifyJson instead applies a change set to the
 * input, deleting dotted keys or copying values from DataJson with the same conversions. Template,
 * InputJson and DataJson are set only by the constructors that take them, so each entry point
 * needs its matching constructor.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.JSONTransformer;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

public class JsonTransformerRecursive
{
    /// <summary>
    /// Every error path logs through this field, and no constructor checks it for null.
    /// </summary>
    private Logger oLogger;
    public string Template { get; set; }
    public string InputJson { get; set; }

    /// <summary>
    /// Set only by the four-argument constructor; ModifyJson parses it as the source of copied
    /// values.
    /// </summary>
    public string DataJson { get; set; }
    public JsonTransformerRecursive(string template, string inputJson, Logger objLogger)
    {
        Template = template;
        InputJson = inputJson;
        oLogger = objLogger;
    }
    /// <summary>
    /// Leaves Template null, so this constructor suits direct calls to PelriVoExecutionCaller;
    /// TransformJSON would fail its parse and return null.
    /// </summary>
    public JsonTransformerRecursive(string inputJson, Logger objLogger)
    {
        InputJson = inputJson;
        oLogger = objLogger;
    }

    /// <summary>
    /// Note the argument order: the change set comes last here, while the first constructor takes
    /// the template first.
    /// </summary>
    public JsonTransformerRecursive(string inputJson, string dataJSON, string modTemplateJSON, Logger objLogger)
    {
        Template = modTemplateJSON;
        InputJson = inputJson;
        DataJson = dataJSON;
        oLogger = objLogger;
    }

    /// <summary>
    /// A parse error, or any exception escaping the walk, is logged and turns the whole result into
    /// null rather than a partial document; output is compact.
    /// </summary>
    public string TransformJSON()
    {
        try
        {
            JObject inputObject = JObject.Parse(InputJson);
            JObject templateObject = JObject.Parse(Template);

            return JsonConvert.SerializeObject(ProcessTemplate(templateObject, inputObject), Newtonsoft.Json.Formatting.None);
        }
        catch (Exception ex)
        {
            oLogger.LogErrorMessage("Error during JSON transformation: " + ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Nested objects recurse with the same root input, so every path resolves from the input root:
    /// {"a":{"b":"JSON.x.y"}} reads input.x.y, never a path under a.
    /// </summary>
    private JObject ProcessTemplate(JToken template, JObject input)
    {
        var output = new JObject();

        foreach (var property in template.Children<JProperty>())
        {
            string key = property.Name;
            JToken value = property.Value;

            if (value.Type == JTokenType.Array)
            {
                output[key] = ProcessArray((JArray)value, input);
            }
            else if (value.Type == JTokenType.Object)
            {
                output[key] = ProcessTemplate(value, input);
            }
            else
            {
                output[key] = ProcessTemplateValue(value, input);
            }
        }

        return output;
    }

    /// <summary>
    /// An array nested directly in an array goes to ProcessTemplateValue, which only re-parses its
    /// text, so "JSON.a" inside [["JSON.a"]] is copied literally.
    /// </summary>
    private JArray ProcessArray(JArray array, JObject input)
    {
        var outputArray = new JArray();

        foreach (var item in array)
        {
            if (item.Type == JTokenType.Object)
            {
                outputArray.Add(ProcessTemplate(item, input));
            }
            else
            {
                outputArray.Add(ProcessTemplateValue(item, input));
            }
        }

        return outputArray;
    }

    /// <summary>
    /// The prefix checks are case-sensitive and run before the JSON test, so placeholder strings
    /// are never parsed as literal JSON; numbers and other scalars come back unchanged.
    /// </summary>
    private JToken ProcessTemplateValue(JToken value, JObject input)
    {
        if (value.Type == JTokenType.String && value.ToString().StartsWith("JSON."))
        {
            return ExtractValueFromTemplate(value.ToString(), input);
        }
        else if (value.Type == JTokenType.String && value.ToString().StartsWith("F|"))
        {
            return ExtractValueFromTemplate(value.ToString(), input, "F");
        }
        else if (IsValidJson(value.ToString()))
        {
            return JToken.Parse(value.ToString());
        }

        return value;

    }

    /// <summary>
    /// Checks only the outer brackets after trimming, so "[abc]" passes; real validation happens
    /// when the caller parses it.
    /// </summary>
    private bool IsValidJson(string value)
    {
        value = value.Trim();
        return (value.StartsWith("{") && value.EndsWith("}")) || (value.StartsWith("[") && value.EndsWith("]"));
    }

    /// <summary>
    /// Example: "JSON.Trade.Notional|decimal:4" yields path "Trade.Notional" and operation
    /// "decimal:4", because the path stops at the first pipe. "F|" passes all text after the pipe
    /// on as the formula. Any exception is logged and gives null.
    /// </summary>
    private JToken ExtractValueFromTemplate(string template, JObject input, string mode = "JSON")
    {
        try
        {
            // JSON.<path>[|<operation>] reads a value from the input, F|<formula> runs a PelriVo formula
            Regex regex;
            if (mode.Equals("JSON", StringComparison.OrdinalIgnoreCase))
            {
                regex = new Regex(@"JSON\.(?<path>[^|]*)(?:\|(?<other>.*))?");
            }
            else
            {
                regex = new Regex(@"F\|(?<path>.*)");
            }
            var match = regex.Match(template);

            if (match.Success)
            {
                var path = match.Groups["path"].Value;
                var operation = match.Groups["other"].Value;

                if (mode.Equals("JSON", StringComparison.OrdinalIgnoreCase))
                {
                    // A missing path gives a null token, which ends as null, except that an array
                    // step wraps it as [null].
                    var currentToken = input.SelectToken(path);
                    return JToken.FromObject(TransformValue(currentToken, operation));
                }

                // The script result is always a string, so a formula yielding 5 is written as "5".
                return PelriVoExecutionCaller(input, path);
            }

            return null;
        }
        catch (Exception ex)
        {
            oLogger.LogInformationMessage($"Error during extraction from template '{template}': {ex.Message}");
            return null;
        }
    }

    /// <summary>
    /// Compiles the formula once and caches the assembly, then calls Evaluate on
    /// ScriptEvaluation.ScriptEvaluator with the raw input JObject. Compile errors throw to the
    /// caller, while failures inside Evaluate are logged and give an empty string.
    /// </summary>
    public string PelriVoExecutionCaller(JObject input, string pelrivoFormula)
    {
        dynamic convertedinput = new DynamicOb(input);
        oLogger.LogInformationMessage("Starting JSON Formaul Parsing using PelriVo");
        PelriVoExecutionHelper oPelriVoExecutionHelper = new PelriVoExecutionHelper();
        string formula = "";
        oLogger.LogInformationMessage("strPelriVoScript-" + pelrivoFormula);
        // The formula text itself is the cache key, so any change, even in whitespace, compiles a
        // new assembly.
        string relativePath = pelrivoFormula ?? "";
        CompilerResults compilationResults;
        if (!oPelriVoExecutionHelper.IsDynamicDLLPresentInLibrary(relativePath))
        {
            compilationResults = oPelriVoExecutionHelper.GenerateRulePureDynamic("", pelrivoFormula, "");
            StringBuilder compilationErrors = new StringBuilder();
            if (compilationResults.Errors.HasErrors)
            {
                foreach (CompilerError err in compilationResults.Errors)
                    compilationErrors.AppendLine("Script Line : " + err.Line + err.ErrorText);
                throw new Exception(compilationErrors.ToString());
            }
            else
            {
                // Only successful compilations are cached, so a failing formula is recompiled on
                // every call.
                oPelriVoExecutionHelper.AddInDynamicDLLToLibrary(relativePath, compilationResults);
                oLogger.LogInformationMessage("Add In DynamicDLL To Library for " + relativePath);
            }
        }
        else
        {
            compilationResults = (CompilerResults)oPelriVoExecutionHelper.GetDynamicDLLFromLibrary(relativePath);
            oLogger.LogInformationMessage("GetInDynamicDLL from Library for " + relativePath);
        }

        // The script must define this exact type with a public Evaluate taking one argument. If
        // the type is absent, the null instance fails on the next line, outside the try below.
        object ScriptEvaluator = compilationResults.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
        MethodInfo dynaInvoke = ScriptEvaluator.GetType().GetMethod("Evaluate");
        object[] args = new object[1];
        try
        {
            args[0] = input;
            // A null result from Evaluate makes ToString throw, which the catch turns into an
            // empty string.
            formula += dynaInvoke.Invoke(ScriptEvaluator, args).ToString();
        }
        catch (Exception ex)
        {
            formula = "";
            oLogger.LogInformationMessage(ex.ToString());
        }
        return formula;
    }

    /// <summary>
    /// Applies pipe-separated steps left to right, each to the previous result, matching names by
    /// prefix and ignoring case, so "integer" acts as int and unknown names are skipped. Later
    /// steps see plain .NET values, which the int and decimal converters don't read: "string|int"
    /// on 5 yields "5", and "int|decimal" yields null.
    /// </summary>
    private object TransformValue(JToken value, string typeTransformation)
    {
        try
        {
            // Return raw value if no transformation is specified
            if (string.IsNullOrEmpty(typeTransformation))
            {
                return value.ToObject<object>();
            }

            var transformations = typeTransformation.Split('|');
            object result = value;

            foreach (var transformation in transformations)
            {
                if (transformation.StartsWith("int", StringComparison.OrdinalIgnoreCase))
                {
                    result = TransformToInt(result);
                }
                else if (transformation.StartsWith("decimal", StringComparison.OrdinalIgnoreCase))
                {
                    result = TransformToDecimal(result, transformation);
                }
                else if (transformation.StartsWith("string", StringComparison.OrdinalIgnoreCase))
                {
                    result = result?.ToString();
                }
                else if (transformation.StartsWith("array", StringComparison.OrdinalIgnoreCase))
                {
                    result = TransformToArray(result);
                }
                else if (transformation.StartsWith("bool", StringComparison.OrdinalIgnoreCase))
                {
                    result = TransformToBool(result);
                }
                else if (transformation.StartsWith("object", StringComparison.OrdinalIgnoreCase))
                {
                    result = TransformToObject(result);
                }
                else if (transformation.StartsWith("pelrivo", StringComparison.OrdinalIgnoreCase))
                {
                    result = result?.ToString(); // Just converting it back to string

                }
            }

            return result;
        }
        catch (Exception ex)
        {
            oLogger.LogInformationMessage("Error during value transformation: " + ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Only JValue input converts. Floats round half to even, so 2.5 gives 2 and 3.5 gives 4.
    /// Unparsable strings, booleans and plain values pass through unchanged; an integer beyond int
    /// range throws, which TransformValue turns into null.
    /// </summary>
    private object TransformToInt(object value)
    {
        if (value is JValue jValue)
        {
            if (jValue.Type == JTokenType.Integer)
            {
                return jValue.Value<int>();
            }
            else if (jValue.Type == JTokenType.Float)
            {
                return (int)Math.Round(jValue.Value<float>());
            }
            else if (jValue.Type == JTokenType.String && int.TryParse(jValue.Value<string>(), out int intValue))
            {
                return intValue;
            }
        }
        return value;
    }

    /// <summary>
    /// Rounds to two places unless the step reads like "decimal:4"; a non-numeric suffix keeps two,
    /// and a negative count makes Math.Round throw, which TransformValue turns into null.
    /// </summary>
    private object TransformToDecimal(object value, string transformation)
    {
        decimal result = default(decimal);
        int decimalPlaces = 2;
        if (transformation.Contains(":") &&
            int.TryParse(transformation.Split(':')[1], out int specifiedDecimalPlaces))
        {
            decimalPlaces = specifiedDecimalPlaces;
        }

        // Try to handle value types directly (float, int)
        if (value is JValue jValue)
        {
            // JValue kinds other than these three, such as a boolean or JSON null, leave result at
            // 0. Floats pass through single precision, so 1234567.891 becomes 1234568 before
            // rounding.
            if (jValue.Type == JTokenType.Float)
            {
                result = (decimal)jValue.Value<float>();
            }
            else if (jValue.Type == JTokenType.Integer)
            {
                result = (decimal)jValue.Value<int>();
            }
            else if (jValue.Type == JTokenType.String)
            {
                // A string decimal.TryParse rejects, like "abc", makes the step null, not zero.
                if (decimal.TryParse(jValue.Value<string>(), out var parsedValue))
                {
                    result = parsedValue;
                }
                else
                {
                    return null;
                }
            }
        }
        else
        {
            return null; // Value is not a JValue
        }

        // Separate check for raw float, int, decimal values (In case they're not parsed via JValue)
        if (value is float floatValue)
        {
            result = (decimal)floatValue;
        }
        else if (value is int intValue)
        {
            result = (decimal)intValue;
        }
        else if (value is decimal decimalValue)
        {
            result = decimalValue;
        }
        else if (value is double doubleValue)
        {
            result = (decimal)doubleValue;
        }
        else if (value is string stringValue)
        {
            if (decimal.TryParse(stringValue, out var parsedDecimal))
            {
                result = parsedDecimal;
            }
            else
            {
                return null;
            }
        }

        // Round the result based on the number of decimal places
        return Math.Round(result, decimalPlaces); // Return rounded decimal
    }



    /// <summary>
    /// A JArray becomes its element tokens; anything else, null included, becomes a single element,
    /// so 5 becomes [5].
    /// </summary>
    private object TransformToArray(object value)
    {
        if (value is JArray jArray)
        {
            return jArray.ToArray();
        }
        return new[] { value };
    }

    /// <summary>
    /// Numbers are true only when above zero after rounding, so -1 and 0.4 give false and 0.6 gives
    /// true. Strings must be "true" or "false" in any case, so "yes" or "1" give null, as does any
    /// other input.
    /// </summary>
    private object TransformToBool(object value)
    {
        if (value is JValue jValue)
        {
            if (jValue.Type == JTokenType.Integer)
            {
                return jValue.Value<int>() > 0;
            }
            else if (jValue.Type == JTokenType.Float)
            {
                return (int)Math.Round(jValue.Value<float>()) > 0;
            }
            else if (jValue.Type == JTokenType.Boolean)
            {
                return jValue.Value<bool>();
            }
            else if (jValue.Type == JTokenType.String && bool.TryParse(jValue.Value<string>(), out bool boolValue))
            {
                return boolValue;
            }
        }
        else if (value is double doubleValue)
        {
            return doubleValue != 0 ? true : false;
        }
        return null;
    }

    /// <summary>
    /// Deep-copies a JObject; any other non-null value is wrapped under a property named value, so
    /// 5 becomes {"value":5}.
    /// </summary>
    private object TransformToObject(object value)
    {
        if (value is JObject jObject)
        {
            return new JObject(jObject);
        }
        return value != null ? JToken.FromObject(new { value }) : null;
    }

    /// <summary>
    /// Applies the Template change set to InputJson in document order: "DELETE" removes the dotted
    /// key, and any other text is read as an action. A failing key is logged and skipped so later
    /// keys still apply, while a failed parse of any document is logged and rethrown. Output is
    /// indented, unlike TransformJSON.
    /// </summary>
    public string ModifyJson()
    {
        string modifiedJson = string.Empty;

        try
        {
            // Parse Input and Data JSON
            JObject input = JObject.Parse(InputJson);
            JObject data = JObject.Parse(DataJson);
            JObject changeSet = JObject.Parse(Template);

            // Loop through ChangeSet
            foreach (var property in changeSet.Properties())
            {
                var key = property.Name;
                // The DELETE match is case-sensitive, and non-string values arrive as JSON text
                // that never matches the action pattern, so such keys change nothing.
                var action = property.Value.ToString();

                try
                {
                    if (action == "DELETE")
                    {
                        RemoveProperty(input, key);
                    }
                    else
                    {
                        UpdateOrInsertProperty(input, data, key, action);
                    }
                }
                catch (Exception ex)
                {
                    oLogger.LogInformationMessage($"Error processing key '{key}': {ex.ToString()}");
                }
            }

            // Return modified JSON
            modifiedJson = input.ToString(Formatting.Indented);
            return modifiedJson;
        }
        catch (Exception ex)
        {
            oLogger.LogInformationMessage($"Error during Modify JSON: {ex.ToString()}");
            throw;
        }
        finally
        {
            oLogger.WriteMethodEndDebugSymbol();
        }
    }

    /// <summary>
    /// A missing or non-object step, such as the array in "Items.0", returns silently with no
    /// change.
    /// </summary>
    private void RemoveProperty(JObject input, string key)
    {
        try
        {
            if (input == null || string.IsNullOrEmpty(key))
            {
                oLogger.LogInformationMessage("Input or key is null or empty in RemoveProperty.");
                return;
            }

            // Split key by '.' to navigate to the correct level
            var keys = key.Split('.');
            JToken current = input;

            for (int i = 0; i < keys.Length - 1; i++)
            {
                var parentElement = current[keys[i]] as JObject;
                if (parentElement != null)
                {
                    current = parentElement;
                }
                else
                {
                    return;
                }
            }

            var targetParent = current as JObject;
            if (targetParent != null)
            {
                targetParent.Remove(keys.Last());
            }
        }
        catch (Exception ex)
        {
            oLogger.LogInformationMessage($"Error in RemoveProperty for key '{key}': {ex.ToString()}");
            throw;
        }
    }

    private void UpdateOrInsertProperty(JObject input, JObject data, string key, string action)
    {
        try
        {
            if (input == null || data == null || string.IsNullOrEmpty(key) || string.IsNullOrEmpty(action))
            {
                oLogger.LogInformationMessage("Input, data, key, or action is null or empty in UpdateOrInsertProperty.");
                return;
            }

            // Regex to parse action (U | path or I | path)
            var actionParts = Regex.Match(action, @"^(U|I)\|([^|]+)(?:\|(.+))?$");
            if (actionParts.Success)
            {
                var dataPath = actionParts.Groups[2].Value;
                var typeTransformation = actionParts.Groups[3].Success ? actionParts.Groups[3].Value : null;

                //"ResultJsonPath":"U|Response.Description.AssetDescription"
                if (data.SelectToken(dataPath) != null)
                {
                    var dataValue = data.SelectToken(dataPath);
                    var transformedValue = TransformValue(dataValue, typeTransformation);
                    SetNestedProperty(input, key, transformedValue);
                }
            }
        }
        catch (Exception ex)
        {
            oLogger.LogInformationMessage($"Error in UpdateOrInsertProperty for key '{key}': {ex.ToString()}");
            throw;
        }
    }

    /// <summary>
    /// Creates missing intermediate objects, so key "A.B.C" on {} gives {"A":{"B":{"C":value}}}. An
    /// existing intermediate that is not an object makes the indexer throw, which reaches
    /// ModifyJson's per-key catch.
    /// </summary>
    private void SetNestedProperty(JObject input, string key, object value)
    {
        try
        {
            if (input == null || string.IsNullOrEmpty(key))
            {
                oLogger.LogInformationMessage("Input or key is null or empty in SetNestedProperty.");
                return;
            }

            var keys = key.Split('.');
            JToken current = input;

            for (int i = 0; i < keys.Length - 1; i++)
            {
                if (current[keys[i]] == null)
                {
                    current[keys[i]] = new JObject();
                }
                current = current.SelectToken(keys[i]);
            }

            current[keys.Last()] = JToken.FromObject(value);
        }
        catch (Exception ex)
        {
            oLogger.LogInformationMessage($"Error in SetNestedProperty for key '{key}': {ex.ToString()}");
            throw;
        }
    }
}
