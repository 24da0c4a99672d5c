/*
 * Wraps a single text value, Data_Value, in a class of its own.
 */
using System.Web;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.RuleSpread.SpecialSpreadContract
{
    public class GetDataVal
    {
        [DataMember]
        public string Data_Value { get; set; }
    }
}
