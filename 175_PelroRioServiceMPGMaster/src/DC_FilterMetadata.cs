using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A filter column of a blotter (MPG_Filter_Metadata), as DB_Get_FilterMetadata selects it and DB_Update_FilterMetadata writes it.
    /// </summary>
    [DataContract]
    public class DC_FilterMetadata
    {
        [DataMember]
        public string MFM_ColumnName { get; set; }

        [DataMember]
        public long MFM_Id { get; set; }

        [DataMember]
        public string MFM_DataSource { get; set; }

        [DataMember]
        public string MFM_DefaultComparator { get; set; }

        [DataMember]
        public string MFM_BlotterCode { get; set; }
    }
}
