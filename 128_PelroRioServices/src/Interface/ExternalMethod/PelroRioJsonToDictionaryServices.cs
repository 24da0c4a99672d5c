/*
 * Flattens a JSON object into an ordered list of key/value pairs by walking nested objects and
 * arrays depth-first. Each nested object or array first adds a marker entry with its key and the
 * value "Nested", followed by its contents. Scalars and nulls become one pair under their own key.
 * Nested dictionaries are serialized back to JSON and parsed again by the same routines, and every
 * recursive call appends to the single ResultList passed by ref. Parse errors are rethrown to the
 * caller.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.ExternalMethod.DataContracts;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace PelroRio.Services.Interface.ExternalMethod
{
    public class PelroRioJsonToDictionaryServices
    {
        Logger oLogger;
        public PelroRioJsonToDictionaryServices(Logger logger)
        {
            oLogger = logger;
        }

        /// <summary>
        /// Builds a new list for each call. Keys are not paths, so the same key at different depths
        /// yields separate, indistinguishable entries, and no entry is ever deduplicated.
        /// </summary>
        internal List<KeyValueList> ConvertJsonToList(string JsonString)
        {
            KeyValueList SubKeyValueOut = new KeyValueList();
            List<KeyValueList> ResultList = new List<KeyValueList>();
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();

            try
            {
                InsertDataKeyValue(ref ResultList, JsonString);

                return ResultList;
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Starts parsing an object with no parent key, so no "Nested" marker is added for it; this
        /// is used both for the top level and for objects found inside arrays.
        /// </summary>
        private void InsertDataKeyValue(ref List<KeyValueList> ResultList, string JsonString)
        {
            KeyValueList SubKeyValueOut = new KeyValueList();

            try
            {
                InsertDictionary(ref ResultList, JsonString);
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Example: key d holding an ArrayList [3, {"e":4}] adds (d,Nested), then (d,3), then
        /// (e,4). The object element contributes pairs under its own keys only.
        /// </summary>
        private void InsertArrayList(ref List<KeyValueList> ResultList, string KeyText, object KeyValue)
        {
            KeyValueList TempKeyValue = new KeyValueList();
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();

            try
            {
                TempKeyValue = new KeyValueList();
                TempKeyValue.Key = KeyText;
                TempKeyValue.Value = "Nested";
                ResultList.Add(TempKeyValue);

                var oInputList = new ArrayList();

                // The cast relies on callers passing this only after an "is ArrayList" check; any
                // other type would throw InvalidCastException.
                foreach (var oIn in ((System.Collections.ArrayList)KeyValue))
                {
                    TempKeyValue = new KeyValueList();
                    TempKeyValue.Key = KeyText;

                    if (oIn is System.Collections.ArrayList)
                    {
                        // An inner array repeats the outer key, so [[1]] under d gives
                        // (d,Nested),(d,Nested),(d,1).
                        InsertArrayList(ref ResultList, KeyText, oIn);
                    }
                    else if (oIn is System.Collections.IDictionary)
                    {
                        // Goes through InsertDataKeyValue with no key, so the array's key is not
                        // attached to the object's pairs.
                        string rawJson = oSerializer.Serialize(oIn);
                        InsertDataKeyValue(ref ResultList, rawJson);
                    }
                    else
                    {
                        TempKeyValue.Value = oIn;
                        ResultList.Add(TempKeyValue);
                    }
                }
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// KeyText is the parent key of a nested object; when empty, the object is treated as top
        /// level and gets no marker.
        /// </summary>
        private void InsertDictionary(ref List<KeyValueList> ResultList, string JsonString, string KeyText = "")
        {
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            KeyValueList SubKeyValueOut = new KeyValueList();

            try
            {
                // A blank or whitespace-only parent key is treated like none, so no marker is
                // written for it.
                if (!String.IsNullOrWhiteSpace(KeyText))
                {
                    SubKeyValueOut = new KeyValueList();
                    SubKeyValueOut.Key = KeyText;
                    SubKeyValueOut.Value = "Nested";
                    ResultList.Add(SubKeyValueOut);
                }

                // Example: {"a":1,"b":{"c":2}} yields (a,1), then (b,Nested) from the recursive
                // call, then (c,2), keeping the source order.
                Dictionary<string, object> keyDictionary = oSerializer.Deserialize<Dictionary<string, object>>(JsonString);
                foreach (var KeyItem in keyDictionary)
                {
                    SubKeyValueOut = new KeyValueList();
                    SubKeyValueOut.Key = KeyItem.Key;
                    if (KeyItem.Value != null)
                    {
                        if (KeyItem.Value is IDictionary)
                        {
                            string rawJson = string.Empty;

                            rawJson = oSerializer.Serialize(KeyItem.Value);
                            // Passes the key so the recursive call writes the "Nested" marker
                            // before the child pairs.
                            InsertDictionary(ref ResultList, rawJson, KeyItem.Key);
                        }
                        else if (KeyItem.Value is ArrayList)
                        {
                            InsertArrayList(ref ResultList, KeyItem.Key, KeyItem.Value);
                        }
                        else
                        {
                            SubKeyValueOut.Value = KeyItem.Value;
                            ResultList.Add(SubKeyValueOut);
                        }
                    }
                    else
                    {
                        // A JSON null keeps its key with a null value rather than being dropped.
                        SubKeyValueOut.Value = KeyItem.Value;
                        ResultList.Add(SubKeyValueOut);
                    }
                }
            }
            catch (Exception ex)
            { throw ex; }
        }

    }
}
