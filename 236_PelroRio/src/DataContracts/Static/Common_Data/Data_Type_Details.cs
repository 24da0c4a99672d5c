/*
 * Carries a data type with action mode, updater and active flag; without a DataContract attribute
 * it serializes as a plain type.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.Common_Data
{
    public class Data_Type_Details
    {
        [DataMember]
        public string Data_Type { get; set; }
        [DataMember]
        public string ActionMode { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string ActiveYN { get; set; }
    }
}
