/*
 * Pairs a template id, held as a string, with its name for a selection list; both default to null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_UDF_Template
    {
        [DataMember()]
        public string Template_id { get; set; }
        [DataMember()]
        public string Template_Name { get; set; }
    }
}
