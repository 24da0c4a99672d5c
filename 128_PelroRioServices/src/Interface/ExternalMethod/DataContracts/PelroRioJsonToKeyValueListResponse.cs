/*
 * Defines the key/value pair that flattened JSON is made of, and a response type holding an array
 * of such pairs.
 */
using System.ServiceModel;
using System.Web;

namespace PelroRio.Services.Interface.ExternalMethod.DataContracts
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
