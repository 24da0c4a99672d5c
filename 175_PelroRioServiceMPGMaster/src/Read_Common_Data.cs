using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A Common_Data row of a data type, as DB_BOProcessing_CommonData selects it.
    /// </summary>
    [DataContract]
    public class Read_Common_Data
    {
        [DataMember]
        public string Data_Type { get; set; }

        [DataMember]
        public string Data_Value { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }
    }
}
