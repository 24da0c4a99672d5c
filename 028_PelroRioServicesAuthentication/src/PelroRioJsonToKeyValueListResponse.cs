/*
 * Key/value entry type used by the JSON flattener, plus an array wrapper that carries such
 * entries.
 */
namespace PelroRio.Services.Authentication
{
    public class PelroRioJsonToKeyValueListResponse
    {
        public KeyValueList[] Data;
    }

    public class KeyValueList
    {
        public string Key { get; set; }

        public object Value { get; set; }
    }
}
