using System;
using System.Collections.Generic;
using System.Dynamic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Formatting = Newtonsoft.Json.Formatting;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using System.Xml;
using System.Linq;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Resources;
using Newtonsoft.Json.Serialization;

namespace PelroRio.Services.JSONTransformer
{
    /// <summary>
    /// The JObject constructor and the dictionary constructors fill different stores. A member read
    /// looks in the upper-cased dictionary first and then in the JObject through SelectToken, while
    /// a member write goes to the upper-cased dictionary.
    /// </summary>
    public class DynamicOb : DynamicObject
    {
        private Dictionary<string, object> internalDictionary ;
        private JObject inputJobj =new JObject();

        #region constructors

        public DynamicOb()
        {
            internalDictionary = new Dictionary<string, object>();
        }
        /// <summary>
        /// This constructor starts with an empty internalDictionary alongside the given JObject.
        /// </summary>
        public DynamicOb(JObject inputJSON)
        {
            if (inputJSON == null)
            {
                throw new ArgumentNullException("inputJSON");
            }
            inputJobj = inputJSON;
            internalDictionary = new Dictionary<string, object>();
        }

        public DynamicOb(DynamicOb source)
        {
            internalDictionary = source.GetDictionaryCopy();
        }
        #endregion

        #region DynamicObject overrides

        /// <summary>
        /// Gets called when [DynamicOb] member is accessed.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            string propertyName = binder.Name;

            if (this.Contains(propertyName))
            {
                result = this.Get(propertyName);
                return true;
            }

            // Use JObject.SelectToken to access the value dynamically
            result = inputJobj.SelectToken(propertyName);

            return result != null;
        }

        /// <summary>
        /// Gets called when a member needs to be set.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            string propertyName = binder.Name;
            this.Add(propertyName, value);

            return true;
        }
        #endregion

        /// <summary>
        /// Check if the internal dictionary contains the specified key.
        /// </summary>
        public bool Contains(string keyName)
        {
            return internalDictionary.ContainsKey(keyName.ToUpper());
        }

        /// <summary>
        /// Adds the specified value to the internal dictionary.
        /// </summary>
        public void Add(string keyName, object value)
        {
            // Keys are stored upper-cased, which makes lookups case-insensitive; "rate" and "RATE"
            // overwrite each other.
            keyName = keyName.ToUpper();

            if (internalDictionary.ContainsKey(keyName))
            {
                internalDictionary[keyName] = value;
            }
            else
            {
                internalDictionary.Add(keyName, value);
            }
        }

        /// <summary>
        /// Returns the value present in the dictionary
        /// </summary>
        public object Get(string keyName)
        {
            keyName = keyName.ToUpper();

            if (internalDictionary.ContainsKey(keyName))
            {
                return internalDictionary[keyName];
            }

            // A missing key yields an empty string rather than null, so callers cannot tell it
            // apart from a stored empty string.
            return "";
        }

        /// <summary>
        /// Returns an internal dictionary copy.
        /// </summary>
        public Dictionary<string, object> GetDictionaryCopy()
        {
            // This is a shallow copy; the stored objects are shared with the source.
            return new Dictionary<string, object>(internalDictionary);
        }
    }
    #region JSONTransformerForLoop
   public class JSONTransformerForLoop
    {
        public string Template { get; set; }
        public string InputJson { get; set; }

        // Constructor to initialize the template and input JSON
        public JSONTransformerForLoop(string template, string inputJson)
        {
            Template = template;
            InputJson = inputJson;
        }

        // Main transformer function
        public string Transform()
        {
            try
            {
                // Parse the JSON input data and template
                JObject inputJObject = JObject.Parse(InputJson);
                JObject templateJObject = JObject.Parse(Template);
                JObject transformedJObject = new JObject();

                // Loop through each item in the template
                foreach (var templateItem in templateJObject)
                {
                    string localKeyName = templateItem.Key;

                    // Handle JToken types: Array, Object, and others
                    if (templateItem.Value.Type == JTokenType.Array)
                    {
                        // Handle arrays in the template
                        var templateArray = (JArray)templateItem.Value;
                        JArray transformedArray = new JArray();

                        foreach (var arrayItem in templateArray)
                        {
                            transformedArray.Add(ProcessTemplateValue(arrayItem, inputJObject));
                        }

                        transformedJObject[localKeyName] = transformedArray;
                    }
                    else if (templateItem.Value.Type == JTokenType.Object)
                    {
                        // Handle nested objects in the template
                        var templateObject = (JObject)templateItem.Value;
                        JObject transformedNestedObject = new JObject();

                        foreach (var nestedItem in templateObject)
                        {
                            transformedNestedObject[nestedItem.Key] = ProcessTemplateValue(nestedItem.Value, inputJObject);
                        }

                        transformedJObject[localKeyName] = transformedNestedObject;
                    }
                    else
                    {
                        // Handle leaf values
                        string templateValue = templateItem.Value.ToString();

                        // Contains matches "JSON." anywhere in the leaf, while
                        // ProcessTemplateValue requires it at the start, so a leaf like "x JSON.a"
                        // behaves differently at the top level and inside nested items.
                        if (templateValue.Contains("JSON."))
                        {
                            object extractedValue = ExtractValueFromTemplate(templateValue, inputJObject);
                            // If extraction yields null, the field is set to a JSON null.
                            transformedJObject[localKeyName] = extractedValue == null ? JValue.CreateNull() : JToken.FromObject(extractedValue);
                        }
                        else if (IsValidJson(templateValue))
                        {
                            transformedJObject[localKeyName] = JToken.Parse(templateValue);
                        }
                        else
                        {
                            transformedJObject[localKeyName] = templateValue;
                        }
                    }
                }

                return transformedJObject.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error during JSON transformation: " + ex.Message);
                // Any error discards all output and returns null; the message goes only to the
                // console, not to the logger.
                return null;
            }
        }

        // Helper function to process template values
        private JToken ProcessTemplateValue(JToken value, JObject input)
        {
            // Only strings are checked for "JSON."; numbers and booleans in the template are
            // copied unchanged.
            if (value.Type == JTokenType.String && value.ToString().StartsWith("JSON."))
            {
                object extractedValue = ExtractValueFromTemplate(value.ToString(), input);
                return extractedValue == null ? JValue.CreateNull() : JToken.FromObject(extractedValue);
            }
            if (value.Type == JTokenType.Object)
            {
                JObject transformedObject = new JObject();
                foreach (var item in (JObject)value)
                {
                    transformedObject[item.Key] = ProcessTemplateValue(item.Value, input);
                }
                return transformedObject;
            }
            if (value.Type == JTokenType.Array)
            {
                JArray transformedArray = new JArray();
                foreach (var item in (JArray)value)
                {
                    transformedArray.Add(ProcessTemplateValue(item, input));
                }
                return transformedArray;
            }
            // Text that starts with { and ends with } (or [ and ]) is parsed as JSON; if it is
            // malformed, the parse exception ends the whole Transform.
            if (IsValidJson(value.ToString()))
            {
                return JToken.Parse(value.ToString());
            }

            return value;
        }

        // Utility function to check if a string is valid JSON
        private bool IsValidJson(string value)
        {
            value = value.Trim();
            // This only checks the brackets, not the content, so "{abc}" passes and then fails in
            // JToken.Parse.
            return (value.StartsWith("{") && value.EndsWith("}")) || // Check for JSON object
                   (value.StartsWith("[") && value.EndsWith("]"));   // Check for JSON array
        }

        // Helper function to extract value from template with transformations
        private object ExtractValueFromTemplate(string template, JObject input)
        {
            try
            {
                // Regex pattern to capture the JSON path and any optional transformation
                string pattern = @"JSON\.(?<path>[^|]*)(?:\|(?<other>.*))?";
                Regex regex = new Regex(pattern);
                Match match = regex.Match(template);

                if (match.Success)
                {
                    // Numbered groups are used here; with named groups in the pattern, .NET
                    // numbers them 1 and 2 in pattern order, which matches path and other.
                    string jsonPath = match.Groups[1].Value;       // Path in the JSON input
                    string typeTransformation = match.Groups[2].Value; // Transformation specified (e.g., any possible transformation)

                    // Fetch the actual value using the path
                    JToken valueToken = input.SelectToken(jsonPath);

                    // Apply transformation if valid
                    return TransformValue(valueToken, typeTransformation);
                }

                return null;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error during extraction from template '{template}': " + ex.Message);
                return null;
            }
        }

        // Function to handle transformations on the extracted values
        private object TransformValue(JToken value, string typeTransformation)
        {
            try
            {
                if (string.IsNullOrEmpty(typeTransformation))
                {
                    return value.ToObject<object>(); // No transformation, return as is
                }

                string[] transformations = typeTransformation.Split('|'); // Allow multiple transformations
                // The value is converted to a CLR object before the chain runs, so the JValue
                // branches in the converters never see it. Integers arrive as long and decimals as
                // double.
                var transformedValue = value.ToObject<object>();

                // Conversions run left to right, each taking the previous result, so
                // "decimal|string" rounds first and then turns the value into text.
                foreach (var transform in transformations)
                {
                    // The names match by prefix and ignore case, so "integer" counts as int and
                    // "boolean" as bool; names that match nothing are skipped quietly.
                    if (transform.StartsWith("int", StringComparison.OrdinalIgnoreCase))
                    {
                        transformedValue = TransformToInt(transformedValue);
                    }
                    else if (transform.StartsWith("decimal", StringComparison.OrdinalIgnoreCase))
                    {
                        transformedValue = TransformToDecimal(transformedValue, transform);
                    }
                    else if (transform.StartsWith("string", StringComparison.OrdinalIgnoreCase))
                    {
                        transformedValue = transformedValue?.ToString();
                    }
                    else if (transform.StartsWith("array", StringComparison.OrdinalIgnoreCase))
                    {
                        transformedValue = TransformToArray(transformedValue);
                    }
                    else if (transform.StartsWith("bool", StringComparison.OrdinalIgnoreCase))
                    {
                        transformedValue = TransformToBool(transformedValue);
                    }
                    else if (transform.StartsWith("object", StringComparison.OrdinalIgnoreCase))
                    {
                        transformedValue = TransformToObject(transformedValue);
                    }
                    else if (transform.StartsWith("pelrivo", StringComparison.OrdinalIgnoreCase))
                    {
                        // For PelriVo transformation, leave the value as string
                        transformedValue = transformedValue?.ToString();
                    }
                }

                return transformedValue;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error during value transformation: " + ex.Message);
                return null;
            }
        }

        // Transform to Integer
        private object TransformToInt(object value)
        {
            // A long, double or string from ToObject is handled after the JValue forms.
            if (value is JValue jValue)
            {
                if (jValue.Type == JTokenType.Integer)
                    return jValue.Value<int>();
                else if (jValue.Type == JTokenType.Float)
                    return (int)Math.Round(jValue.Value<float>());
                else if (jValue.Type == JTokenType.String && int.TryParse(jValue.Value<string>(), out int intValue))
                    return intValue;
            }
            else if (value is long longValue)
                return Convert.ToInt32(longValue);
            else if (value is double doubleValue)
                return (int)Math.Round(doubleValue);
            else if (value is string stringValue && int.TryParse(stringValue, out int parsedInt))
                return parsedInt;
            return value; // Return as is if transformation failed
        }

        // Transform to Decimal with optional precision
        private object TransformToDecimal(object value, string transformation)
        {
            decimal decimalValue = 0;
            // Precision comes after a colon; for example "decimal:3" applied to 2.34567 gives
            // 2.346. A missing or unparsable precision means 2.
            int precision = 2; // Default precision

            // Check if transformation specifies precision (e.g., "decimal:3")
            if (transformation.Contains(":"))
            {
                string[] parts = transformation.Split(':');
                if (parts.Length > 1 && int.TryParse(parts[1], out int parsedPrecision))
                {
                    precision = parsedPrecision;
                }
            }

            if (value is JValue jValue)
            {
                if (jValue.Type == JTokenType.Float)
                    decimalValue = (decimal)jValue.Value<float>();
                else if (jValue.Type == JTokenType.Integer)
                    decimalValue = (decimal)jValue.Value<int>();
                else if (jValue.Type == JTokenType.String)
                {
                    if (decimal.TryParse(jValue.Value<string>(), out decimal parsedDecimal))
                        decimalValue = parsedDecimal;
                    else
                        return null;
                }
            }
            else if (value is float)
            {
                decimalValue = (decimal)(float)value;
            }
            else if (value is int)
            {
                decimalValue = (decimal)(int)value;
            }
            else if (value is long)
            {
                decimalValue = (decimal)(long)value;
            }
            else if (value is decimal)
            {
                decimalValue = (decimal)value;
            }
            else if (value is double)
            {
                decimalValue = (decimal)(double)value;
            }
            else if (value is string)
            {
                if (decimal.TryParse((string)value, out decimal parsedDecimal))
                {
                    decimalValue = parsedDecimal;
                }
                else
                {
                    return null; // Return null or default value if the string can't be parsed
                }
            }
            else
            {
                return null;
            }

            // Math.Round uses banker's rounding by default, so 2.345 at precision 2 becomes 2.34.
            // A precision outside 0–28 throws, and TransformValue then returns null.
            return Math.Round(decimalValue, precision);
        }

        // Transform to Array (convert single value to array)
        private object TransformToArray(object value)
        {
            if (value is JArray jArray)
            {
                // ToObject never produces a JArray for arrays in this path, so an array usually
                // reaches the wrapping branch as a single element.
                return jArray.ToArray(); // Convert JArray to a regular array
            }
            return new[] { value }; // Wrap single value in an array
        }

        // Transform to Boolean
        private object TransformToBool(object value)
        {
            // Doubles, longs, booleans, strings holding true or false, and the JValue forms are
            // handled; anything else gives null.
            if (value is JValue jValue)
            {
                if (jValue.Type == JTokenType.Integer)
                    return jValue.Value<int>() > 0;
                else if (jValue.Type == JTokenType.Float)
                    return (int)Math.Round(jValue.Value<float>()) > 0;
            }
            else if (value is double doubleValue)
            {
                return doubleValue == 0 ? false : true;
            }
            else if (value is long longValue)
            {
                return longValue > 0;
            }
            else if (value is bool boolValue)
            {
                return boolValue;
            }
            else if (value is string stringValue && bool.TryParse(stringValue, out bool parsedBool))
            {
                return parsedBool;
            }
            return null; // Return null if conversion fails
        }

        // Transform to Object
        private object TransformToObject(object value)
        {
            if (value is JObject jObject)
            {
                // The JObject copy constructor copies deeply, so later edits to the result do not
                // touch the input.
                return new JObject(jObject); // Return as is for object type
            }
            else if (value != null)
            {
                // A non-object value is wrapped as {"value": x}, so the property is always named
                // "value".
                return JToken.FromObject(new { value }); // Wrap value in an object if necessary
            }

            return null; // Return null if value is null
        }
    }
    #endregion
}
