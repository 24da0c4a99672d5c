/*
 * Flattens a JSON object into an ordered list of KeyValueList entries. ConvertJsonToList passes
 * the text through InsertDataKeyValue to InsertDictionary, which walks the properties and recurses
 * through itself for nested objects and through InsertArrayList for arrays. All of them append to
 * the one ResultList passed by ref. A nested container is marked by an entry whose Value is
 * "Nested", and its contents follow under their own keys, so the hierarchy survives only as order.
 * Exceptions are rethrown to the caller.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace PelroRio.Services.Authentication
{
    public class PelroRioJsonToDictionaryServices
    {
        private Logger oLogger;

        /// <summary>
        /// Properties with these names are stored as the raw deserialized object instead of being
        /// flattened, so GetKeyValuePairs and GetValueFromList still see a dictionary value for
        /// them.
        /// </summary>
        internal List<string> PelroRioJsonKeys = new List<string>() { "PelroRioReqURL", "PelroRioReqHeader", "PelroRioReqBody" };

        public PelroRioJsonToDictionaryServices(Logger logger)
        {
            oLogger = logger;
        }

        /// <summary>
        /// Example: {"a":1,"b":{"c":"x"},"d":[2,3]} yields (a,1), (b,"Nested"), (c,"x"),
        /// (d,"Nested"), (d,2), (d,3). Invalid JSON makes the deserializer throw, and that
        /// exception reaches the caller.
        /// </summary>
        public List<KeyValueList> ConvertJsonToList(string JsonString)
        {
            KeyValueList oKeyValueList = new KeyValueList();
            List<KeyValueList> ResultList = new List<KeyValueList>();
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();

            try
            {
                InsertDataKeyValue(ref ResultList, JsonString);
                return ResultList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertDataKeyValue(ref List<KeyValueList> ResultList, string JsonString)
        {
            KeyValueList oKeyValueList = new KeyValueList();
            try
            {
                InsertDictionary(ref ResultList, JsonString);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertArrayList(ref List<KeyValueList> ResultList, string KeyText, object KeyValue)
        {
            System.Web.Script.Serialization.JavaScriptSerializer oSerializer;
            KeyValueList oKeyValueList = new KeyValueList();
            oSerializer = new JavaScriptSerializer();
            try
            {
                oKeyValueList = new KeyValueList();
                oKeyValueList.Key = KeyText;
                // The marker comes before the elements, and each scalar element is then added
                // under the array's own key.
                oKeyValueList.Value = "Nested";
                ResultList.Add(oKeyValueList);

                System.Collections.ArrayList ItemValue = new System.Collections.ArrayList();
                foreach (object detail in (System.Collections.ArrayList)KeyValue)
                {
                    oKeyValueList = new KeyValueList();
                    oKeyValueList.Key = KeyText;

                    if (detail is System.Collections.ArrayList)
                    {
                        // An inner array recurses with the same key and adds another "Nested"
                        // marker.
                        InsertArrayList(ref ResultList, KeyText, detail);
                    }
                    else if (detail is System.Collections.IDictionary)
                    {
                        // Here object is object inside array of dictionaries
                        // Convert our dictionary to Json to iterate key values

                        string Detail = oSerializer.Serialize(detail);
                        // An object element is re-serialized and flattened without a marker of its
                        // own, so its properties appear after the array marker under their own
                        // names.
                        InsertDataKeyValue(ref ResultList, Detail);
                    }
                    else
                    {
                        oKeyValueList.Value = detail;
                        ResultList.Add(oKeyValueList);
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
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            KeyValueList oKeyValueList = new KeyValueList();
            try
            {
                // A key is passed only on recursion, so the top-level object gets no marker entry.
                if (!string.IsNullOrWhiteSpace(KeyText))
                {
                    oKeyValueList = new KeyValueList();
                    oKeyValueList.Key = KeyText;
                    oKeyValueList.Value = "Nested";
                    ResultList.Add(oKeyValueList);
                }
                foreach (KeyValuePair<string, object> row in oSerializer.Deserialize<Dictionary<string, object>>(JsonString))
                {
                    oKeyValueList = new KeyValueList();
                    oKeyValueList.Key = row.Key;
                    if(PelroRioJsonKeys.Contains(row.Key))
                    {
                        oKeyValueList.Value = row.Value;
                        ResultList.Add(oKeyValueList);
                    }
                    else
                    {
                        if (row.Value != null)
                        {
                            if (row.Value is System.Collections.IDictionary)
                            {
                                // Here object is Dictionary
                                string d = string.Empty;
                                // The nested value is turned back into JSON text because
                                // InsertDictionary takes a string; the recursive call then adds
                                // the marker under row.Key.
                                d = oSerializer.Serialize(row.Value);
                                InsertDictionary(ref ResultList, d, row.Key);
                            }
                            else if (row.Value is System.Collections.ArrayList)
                            {
                                // Here object is Array
                                InsertArrayList(ref ResultList, row.Key, row.Value);
                            }
                            else
                            {
                                oKeyValueList.Value = row.Value;
                                ResultList.Add(oKeyValueList);
                            }
                        }
                        else
                        {
                            // A null value is kept as an entry with a null Value rather than
                            // dropped.
                            oKeyValueList.Value = row.Value;
                            ResultList.Add(oKeyValueList);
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
