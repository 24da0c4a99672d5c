using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A blotter's column and its data type (MPG_MetaData), as DB_GetBlotterColumnFromBCMId selects them.
    /// </summary>
    [DataContract]
    public class DC_BlotterColumns
    {
        [DataMember]
        public string Blotter_Column { get; set; }

        [DataMember]
        public string DataType { get; set; }
    }
}
