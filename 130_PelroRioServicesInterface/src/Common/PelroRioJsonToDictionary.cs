/*
 * Flattens a JSON object into an ordered list of KeyValueList entries, depth first.
 * JavaScriptSerializer reads each level as a dictionary. A nested object or array first adds an
 * entry with its key and the value "Nested", then adds its own entries right after. Nested entries
 * carry only their own key, not a path. Keys listed in PelroRioJsonKeys keep their whole value
 * without being expanded.
 */
using PelroRio.NDLib.Core.Com;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using PelroRio.Services.Interface.DataContracts;
using System.Collections;

namespace PelroRio.Services.Interface.Common
{
    internal class PelroRioJsonToDictionary
    {

        private Logger oLogger;

        /// <summary>
        /// Keys whose values are stored as they are, even when they are objects or arrays. The
        /// check applies at every nesting level.
        /// </summary>
        internal List<string> PelroRioJsonKeys = new List<string>(){
"PelroRioReqURL",
"PelroRioReqHeader",
"PelroRioReqBody"

    };

        /// <summary>
        /// PelroRioJsonToDictionary constructor for initializing loggercls
        /// </summary>
        public PelroRioJsonToDictionary(Logger logger)
        {
            oLogger = logger;
        }


        /// <summary>
        /// Used to convert Json to List
        /// </summary>
        internal List<KeyValueList> ConvertJsonToList(string JsonString)
        {
            KeyValueList KeyValueData = new KeyValueList();
            List<KeyValueList> resultingList = new List<KeyValueList>();
            JavaScriptSerializer JkS = new JavaScriptSerializer();

            try
            {
                // The list starts empty and every entry is appended through the ref parameter.
                InsertDataKeyValue(ref resultingList, JsonString);
                return resultingList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// For inserting data into KeyValueList.
        /// </summary>
        private void InsertDataKeyValue(ref List<KeyValueList> ResultList, string JsonString)
        {
            KeyValueList KeyValue = new KeyValueList();

            try
            {
                InsertDictionary(ref ResultList, JsonString);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// For inserting Data into array list 
        /// </summary>

        private void InsertArrayList(ref List<KeyValueList> ResultList, string KeyText, object KeyValue)
        {
            KeyValueList kv = new KeyValueList();
            JavaScriptSerializer JkS = new JavaScriptSerializer();

            try
            {
                // The marker entry with the array's key and "Nested" comes before the array's
                // elements.
                kv = new KeyValueList();
                kv.Key = KeyText;
                kv.Value = "Nested";
                ResultList.Add(kv);
                ArrayList kValueList = new ArrayList();
                // The caller reaches this method only after testing that the value is an
                // ArrayList.
                foreach (object obj in (ArrayList)KeyValue)
                {
                    kv = new KeyValueList();
                    kv.Key = KeyText;

                    if (obj is ArrayList)
                    {
                        // A nested array recurses with the same key and adds another "Nested"
                        // marker.
                        InsertArrayList(ref ResultList, KeyText, obj);

                    }
                    else if (obj is IDictionary)
                    {
                        // Object elements are re-serialized and flattened with no key text, so no
                        // marker is added for them. {"a":[{"x":1},2]} gives (a,Nested), (x,1),
                        // (a,2).
                        string myKeyValue = JkS.Serialize(obj);
                        InsertDataKeyValue(ref ResultList, myKeyValue);
                    }
                    else
                    {
                        kv.Value = obj;
                        ResultList.Add(kv);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertDictionary(ref List<KeyValueList> ResultList, string JsonString, string KeyText = "")
        {
            JavaScriptSerializer JkS = new JavaScriptSerializer();
            KeyValueList kv = new KeyValueList();


            try
            {
                // A marker is added only for a nested object; the top-level call passes an empty
                // key text.
                if (!string.IsNullOrWhiteSpace(KeyText))
                {
                    kv = new KeyValueList();
                    kv.Key = KeyText;
                    kv.Value = "Nested";
                    ResultList.Add(kv);
                }
                // The text must be a JSON object, since it is deserialized as a string-keyed
                // dictionary.
                Dictionary<string, object> dict = JkS.Deserialize<Dictionary<string, object>>(JsonString);

                foreach (KeyValuePair<string, object> row in dict)
                {
                    kv = new KeyValueList();
                    kv.Key = row.Key;
                    // The listed keys are checked before the type tests, so their objects and
                    // arrays are not expanded.
                    if (PelroRioJsonKeys.Contains(row.Key))
                    {
                        kv.Value = row.Value;
                        ResultList.Add(kv);
                    }
                    else
                    {
                        if (row.Value != null)
                        {
                            if (row.Value is IDictionary)
                            {
                                string jsonKeyValues = string.Empty;
                                jsonKeyValues = JkS.Serialize(row.Value);
                                // The nested object is re-serialized and flattened under its key,
                                // so {"h":{"k":"v"}} gives (h,Nested), (k,v).
                                InsertDictionary(ref ResultList, jsonKeyValues, row.Key);
                            }
                            else if (row.Value is ArrayList)
                            {
                                InsertArrayList(ref ResultList, row.Key, row.Value);

                            }
                            else
                            {
                                kv.Value = row.Value;
                                ResultList.Add(kv);
                            }
                        }
                        else
                        {
                            // A null JSON value is kept as an entry with a null value.
                            kv.Value = row.Value;
                            ResultList.Add(kv);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
