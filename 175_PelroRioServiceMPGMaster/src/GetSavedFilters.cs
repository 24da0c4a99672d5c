using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A saved filter's name and where clause (Get_Filters_MPG), as DB_Get_Saved_Filters selects them.
    /// </summary>
    [DataContract]
    public class GetSavedFilters
    {
        [DataMember]
        public string GF_Filter_Name { get; set; }

        [DataMember]
        public string GF_WhereClause { get; set; }
    }
}
